/*
 * Tree node that carries a PSIElement and a Form alongside its text. Both constructors call
 * InitializeComponent, which only creates an empty components container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PrivoVan.PSI
{
	[ComVisible(false)]
	public class PSITreeNode : TreeNode
	{
		public PSITreeNode(string text) : base(text)
		{
			InitializeComponent();
		}

		public PSITreeNode(string text, TreeNode[] nodes) : base(text, nodes)
		{
			InitializeComponent();
		}

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Null until assigned; the node never creates or shows the form itself.
		/// </summary>
		private System.Windows.Forms.Form _UI=null;

		public System.Windows.Forms.Form UI
		{
			get { return _UI; }
			set { _UI = value; }
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#region instance fields

		private PSIElement _element;

		#endregion instence fields

		#region properties

		public PSIElement element
		{
			set { _element = value; }
			get { return _element; }
		}

		#endregion properties


	}
}
