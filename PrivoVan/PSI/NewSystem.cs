/*
 * A fixed-size dialog whose OK button, or Enter through AcceptButton, hands the typed name
 * ("System" unless edited) to the system UI given at construction and then closes; Cancel closes
 * without calling it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrivoVan.PSI
{
    /// <summary>
    /// Asks the name of a new, empty system and makes it the system tree's.
    /// </summary>
    public class NewSystem : Form
    {
        /// <summary>
        /// Supplied by the caller and used only when OK is pressed, so it must be set by then.
        /// </summary>
        private VALBEZASystemUI systemUI;
        private TextBox NameInput = new TextBox();
        private Button OkButton = new Button();
        private Button CancelButton_ = new Button();

        public NewSystem(VALBEZASystemUI systemUI)
        {
            this.systemUI = systemUI;
            Text = "New System";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(300, 90);
            Label label = new Label { Text = "System name:", Location = new Point(10, 15), AutoSize = true };
            NameInput.Location = new Point(100, 12);
            NameInput.Width = 190;
            NameInput.Text = "System";
            OkButton.Text = "OK";
            OkButton.Location = new Point(130, 50);
            OkButton.Click += OkButton_Click;
            CancelButton_.Text = "Cancel";
            CancelButton_.Location = new Point(215, 50);
            CancelButton_.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { label, NameInput, OkButton, CancelButton_ });
            AcceptButton = OkButton;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The text is passed as typed, with no check here, so an empty or repeated name
            // reaches the system UI unchanged.
            systemUI.NewSystem(NameInput.Text);
            Close();
        }
    }
}
