/*
 * Wraps a TreeView that fills the control and turns its node mouse events into three events
 * carrying the clicked node as a PSITreeNode. Both handlers store the click location before
 * raising anything, so ClickCoordinates is already current when subscribers run. Clicks on nodes
 * that are not PSITreeNode update the location but raise no event.
 */
using System.Drawing;
using System.Windows.Forms;
using PrivoVan.PSI;

namespace PrivoVan.UI.WindowsForms
{
    /// <summary>
    /// A tree view of PSITreeNode items that reports single, double and right clicks on a node,
    /// and where the last click fell.
    /// </summary>
    public class valbezaTreeControl : UserControl
    {
        public delegate void NodeClickedHandler(PSITreeNode node);

        public event NodeClickedHandler NodeSingleClicked;
        public event NodeClickedHandler NodeDoubleClicked;
        public event NodeClickedHandler NodeRightClicked;

        private TreeView tree = new TreeView();
        private Point clickCoordinates;

        public valbezaTreeControl()
        {
            tree.Dock = DockStyle.Fill;
            tree.NodeMouseClick += tree_NodeMouseClick;
            tree.NodeMouseDoubleClick += tree_NodeMouseDoubleClick;
            Controls.Add(tree);
        }

        public TreeView Tree
        {
            // Callers fill and change the inner TreeView through this property.
            get { return tree; }
        }

        /// <summary>Where the last click fell, relative to the tree.</summary>
        public Point ClickCoordinates
        {
            get { return clickCoordinates; }
        }

        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            clickCoordinates = e.Location;
            PSITreeNode node = e.Node as PSITreeNode;
            // A right click goes to NodeRightClicked. Any other button, including the middle one,
            // goes to NodeSingleClicked.
            NodeClickedHandler handler = e.Button == MouseButtons.Right ? NodeRightClicked : NodeSingleClicked;
            // Copying the delegate into handler before the null test means an unsubscribe between
            // the test and the call cannot cause a null call.
            if (node != null && handler != null)
                handler(node);
        }

        private void tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            clickCoordinates = e.Location;
            PSITreeNode node = e.Node as PSITreeNode;
            // Only left double clicks are raised; other buttons still update ClickCoordinates.
            if (node != null && e.Button == MouseButtons.Left && NodeDoubleClicked != null)
                NodeDoubleClicked(node);
        }
    }
}
