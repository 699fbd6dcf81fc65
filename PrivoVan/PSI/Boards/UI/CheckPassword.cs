/*
 * Modal dialog that asks for a numeric board password and sends it to the owning board UI.
 * Clicking OK or pressing Enter in the text box both run Accept. Accept parses the text as an
 * unsigned 16-bit value and calls SetBoardPassword as a blocking message. Invalid input shows an
 * error and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.UI {
	/// <summary>
	/// Summary description for CheckPassword.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CheckPassword : System.Windows.Forms.Form {
		private System.Windows.Forms.TextBox PasswordInput;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelButton1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The board UI that receives the password; it is stored before the controls are built.
		/// </summary>
		private VALBEZABoardUI UI;

		public CheckPassword(VALBEZABoardUI UI) {
			//
			// Required for Windows Form Designer support
			//
			this.UI = UI;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Util Functions
		/// <summary>
		/// Opens the form modally with ShowDialog, which returns once Accept or Cancel sets
		/// DialogResult.
		/// </summary>
		public void ShowPrompt(IWin32Window owner)  {           
			ShowDialog();
		}
		#endregion

		#region Windows Designer stuff
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.PasswordInput = new System.Windows.Forms.TextBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelButton1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// PasswordInput
			// 
			this.PasswordInput.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PasswordInput.Location = new System.Drawing.Point(16, 24);
			this.PasswordInput.Name = "PasswordInput";
			this.PasswordInput.Size = new System.Drawing.Size(160, 29);
			this.PasswordInput.TabIndex = 0;
			this.PasswordInput.Text = "";
			this.PasswordInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PasswordInput_KeyDown);
			// 
			// OKButton
			// 
			this.OKButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OKButton.Location = new System.Drawing.Point(192, 16);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(72, 24);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CancelButton1
			// 
			this.CancelButton1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CancelButton1.Location = new System.Drawing.Point(192, 40);
			this.CancelButton1.Name = "CancelButton";
			this.CancelButton1.Size = new System.Drawing.Size(72, 24);
			this.CancelButton1.TabIndex = 2;
			this.CancelButton1.Text = "Cancel";
			this.CancelButton1.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// CheckPassword
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(282, 88);
			this.ControlBox = false;
			this.Controls.Add(this.CancelButton1);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.PasswordInput);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CheckPassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Command protected, please enter password";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void OKButton_Click(object sender, System.EventArgs e) {
			Accept();
		}

		private void Accept () {
			UInt16 tmp;

            // Convert.ToUInt16 throws for empty, non-numeric, negative or over-65535 text such as
            // "70000"; "1234" passes through as 1234.
            try
            {
                tmp = Convert.ToUInt16(this.PasswordInput.Text);
            }
            catch (Exception)
            {
                valbezaForm.displayException(new valbezaException("Password must be a unsigned 16 bit integer"));
                // Returning here leaves DialogResult unset, so the dialog stays open for another
                // attempt.
                return;
            }
			this.UI.SetBoardPassword(tmp, PSIMessageConcurrency.BlockingMessage);
            // Ending the dialog hides it without closing it, so the same form instance can be
            // shown again.
            this.DialogResult = DialogResult.OK;
			}

		private void CancelButton_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
		}

		private void PasswordInput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Return in the text box submits the same way as the OK button.
			if (e.KeyCode == Keys.Return) {
				Accept();
			}
			}
	}
}
