/*
 * Shows a small window where the user picks a .hex firmware file and passes its path to the board
 * for upload, then reflects the board's upload state in its controls. The constructor subscribes
 * three handlers to board events, and each handler uses BeginInvoke so the controls are changed on
 * the thread that owns the form's handle, whatever thread raises the event. Closing the window
 * only hides it, so the instance and its subscriptions stay alive until Dispose removes them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>
    /// Form that enables the user to upgrade the firmware on the board.
    /// </summary>
	[ComVisible(false)]
	public class UploadApplication : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Button that allows the user to select the desired firmware file.
		/// </summary>
        public System.Windows.Forms.Button UploadCodeButton;

		/// <summary>
		/// The progress bar displaying the firmware file upload status.
		/// </summary>
		public ColorProgressBar FileUploadProgressBar;

		/// <summary>
		/// Label displaying completion text.
		/// </summary>
		public System.Windows.Forms.Label FileUploadProgressLabel;

		private System.Windows.Forms.OpenFileDialog UploadCodeDialog;

		private System.Windows.Forms.RichTextBox UserMessage;

        VALBEZABoard board;
        /// <summary>
        /// Local board object.
        /// </summary>
        public VALBEZABoard Board
        {
            get { return board; }
            set { board = value; }
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of the class with the specified board.
        /// </summary>
        public UploadApplication(VALBEZABoard board)
		{
            this.board = board;

			// Controls must exist before the handlers below can run against them.
			InitializeComponent();

            // The board reports the upload's progress, and a file it refuses, here.
            board.ProgramUploadActiveToggled += UploadActive;
            board.ProgramUploadProgressChanged += UploadProgress;
            board.HexFileParseError += UploadRefused;
        }

        private void UploadActive(bool active)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                // While an upload runs, the button is disabled so no second file can be started,
                // and the bar and label show only for that time.
                UploadCodeButton.Enabled = !active;
                FileUploadProgressBar.Visible = active;
                FileUploadProgressLabel.Visible = active;
            });
        }

        private void UploadProgress(int percent)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                FileUploadProgressBar.Value = percent;
                // For example, a report of 42 sets the bar to 42 of its 0–100 range and the label
                // to "42% complete".
                FileUploadProgressLabel.Text = percent + "% complete";
            });
        }

        private void UploadRefused(string error)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                // Replaces the default red prompt with the board's error text.
                UserMessage.Text = error;
            });
        }



        /// <summary>
        /// Hides the form instead of closing it when the close button is pressed.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int SC_CLOSE = 0xF060;
            const int WM_SYSCOMMAND = 0x0112;

            // The title-bar close button, Alt+F4 and the system menu's Close all arrive as this
            // command.
            if (m.Msg == WM_SYSCOMMAND && (int)m.WParam == SC_CLOSE)
            {
                this.Hide();
                // Returning without calling the base handler swallows the close.
                return;
            }

            base.WndProc(ref m);
        }        

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
                // Unsubscribing drops the board's references to this disposed form so its handlers
                // are no longer called.
                board.ProgramUploadActiveToggled -= UploadActive;
                board.ProgramUploadProgressChanged -= UploadProgress;
                board.HexFileParseError -= UploadRefused;
                if(components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.FileUploadProgressBar = new PrivoVan.Screen_Controls.ColorProgressBar();
            this.FileUploadProgressLabel = new System.Windows.Forms.Label();
            this.UploadCodeButton = new System.Windows.Forms.Button();
            this.UploadCodeDialog = new System.Windows.Forms.OpenFileDialog();
            this.UserMessage = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // FileUploadProgressBar
            // 
            this.FileUploadProgressBar.BackColor = System.Drawing.Color.White;
            this.FileUploadProgressBar.BarColor = System.Drawing.Color.Yellow;
            this.FileUploadProgressBar.BorderColor = System.Drawing.Color.White;
            this.FileUploadProgressBar.FillStyle = PrivoVan.Screen_Controls.ColorProgressBar.FillStyles.Dashed;
            this.FileUploadProgressBar.ForeColor = System.Drawing.Color.White;
            this.FileUploadProgressBar.Location = new System.Drawing.Point(88, 160);
            this.FileUploadProgressBar.Maximum = 100;
            this.FileUploadProgressBar.Minimum = 0;
            this.FileUploadProgressBar.Name = "FileUploadProgressBar";
            this.FileUploadProgressBar.Size = new System.Drawing.Size(136, 16);
            this.FileUploadProgressBar.Step = 1;
            this.FileUploadProgressBar.TabIndex = 16;
            this.FileUploadProgressBar.Value = 0;
            this.FileUploadProgressBar.Visible = false;
            // 
            // FileUploadProgressLabel
            // 
            this.FileUploadProgressLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileUploadProgressLabel.Location = new System.Drawing.Point(104, 184);
            this.FileUploadProgressLabel.Name = "FileUploadProgressLabel";
            this.FileUploadProgressLabel.Size = new System.Drawing.Size(112, 16);
            this.FileUploadProgressLabel.TabIndex = 30;
            this.FileUploadProgressLabel.Text = "0% complete";
            this.FileUploadProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FileUploadProgressLabel.Visible = false;
            // 
            // UploadCodeButton
            // 
            this.UploadCodeButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.UploadCodeButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UploadCodeButton.Location = new System.Drawing.Point(80, 128);
            this.UploadCodeButton.Name = "UploadCodeButton";
            this.UploadCodeButton.Size = new System.Drawing.Size(152, 24);
            this.UploadCodeButton.TabIndex = 2;
            this.UploadCodeButton.Text = "Select .hex file";
            this.UploadCodeButton.Click += new System.EventHandler(this.UploadCodeButton_Click);
            // 
            // UploadCodeDialog
            // 
            this.UploadCodeDialog.Filter = "SOLRENEX Device Firmware (*.hex)|*.hex";
            // 
            // UserMessage
            // 
            this.UserMessage.BackColor = System.Drawing.SystemColors.Control;
            this.UserMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UserMessage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserMessage.ForeColor = System.Drawing.Color.Red;
            this.UserMessage.Location = new System.Drawing.Point(8, 8);
            this.UserMessage.Name = "UserMessage";
            this.UserMessage.ReadOnly = true;
            this.UserMessage.Size = new System.Drawing.Size(296, 112);
            this.UserMessage.TabIndex = 31;
            this.UserMessage.Text = "Please upload valid firmware version";
            // 
            // UploadApplication
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(314, 214);
            this.Controls.Add(this.UserMessage);
            this.Controls.Add(this.UploadCodeButton);
            this.Controls.Add(this.FileUploadProgressLabel);
            this.Controls.Add(this.FileUploadProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "UploadApplication";
            this.Text = "Upload Application";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// A cancelled dialog uploads nothing; progress from an accepted file arrives through the
		/// handlers above.
		/// </summary>
		private void UploadCodeButton_Click(object sender, System.EventArgs e)
		{
			// prompt the user to select the firmware file
			if(UploadCodeDialog.ShowDialog() == DialogResult.OK)
                board.UploadProgram(UploadCodeDialog.FileName);
        }
	}
}
