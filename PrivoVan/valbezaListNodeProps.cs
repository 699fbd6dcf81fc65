/*
 * Shows a small properties dialog for a list node: a device combo filled from a board array shared
 * by every instance, three spinners labelled Loop, Address and Channel, and an OK button.
 * SetBoards stores the shared array before any dialog is built. The constructor keeps the node and
 * builds the controls. InitializeBoards then copies board names into the combo, so it must come
 * after construction, because DeviceCombo only exists once InitializeComponent has run.
 */
using PrivoVan.PSI.Boards;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrivoVan
{
    public class valbezaListNodeProps : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox DeviceCombo;
        private System.Windows.Forms.Label label1;
        private valbezaListNode node;
        /// <summary>
        /// The three spinners (numericEdit1 to numericEdit3) show no decimal places and coerce an
        /// out-of-range entry to their range instead of rejecting it.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit2;
        private System.Windows.Forms.Label label4;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit3;
        private System.Windows.Forms.Button OKButton;
        /// <summary>
        /// Static and shared by every instance. SetBoards must run first, or boards is null and
        /// InitializeBoards throws a NullReferenceException.
        /// </summary>
        private static VALBEZABoard[] boards;

        public valbezaListNodeProps(valbezaListNode node)
        {
            this.node = node;

            // Creates DeviceCombo, so InitializeBoards only works once this has run.
            InitializeComponent();
        }

        /// <summary>
        /// Set boards.
        /// This must be called before creating a new instance of valbezaListNodeProps.
        /// </summary>
        public static void SetBoards(VALBEZABoard[] boards)
        {
            // Stores the caller's array reference, so later changes to that array show up on the
            // next InitializeBoards.
            valbezaListNodeProps.boards = boards;
        }

        /// <summary>
        /// Initialize boards list.
        /// </summary>
        public void InitializeBoards()
        {
            // Names are added in array order, so combo index i names boards[i]. A second call
            // appends every name again.
            for (int i = 0; i < boards.Length; i++)
            {
                DeviceCombo.Items.Add(boards[i].Name);
            }
        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            // ControlBox is false, so there is no title-bar close button and this button is the
            // form's visible way to close.
            this.Close();
        }

        #region InitializeComponent
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DeviceCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericEdit1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericEdit2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.numericEdit3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.OKButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit3)).BeginInit();
            this.SuspendLayout();
            // 
            // DeviceCombo
            // 
            this.DeviceCombo.FormattingEnabled = true;
            this.DeviceCombo.Location = new System.Drawing.Point(76, 19);
            this.DeviceCombo.Name = "DeviceCombo";
            this.DeviceCombo.Size = new System.Drawing.Size(151, 21);
            this.DeviceCombo.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Device";
            // 
            // numericEdit1
            // 
            this.numericEdit1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numericEdit1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            this.numericEdit1.Location = new System.Drawing.Point(76, 46);
            this.numericEdit1.Name = "numericEdit1";
            this.numericEdit1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numericEdit1.Size = new System.Drawing.Size(41, 20);
            this.numericEdit1.TabIndex = 2;
            this.numericEdit1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(39, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Loop";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Address";
            // 
            // numericEdit2
            // 
            this.numericEdit2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numericEdit2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            this.numericEdit2.Location = new System.Drawing.Point(76, 72);
            this.numericEdit2.Name = "numericEdit2";
            this.numericEdit2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numericEdit2.Size = new System.Drawing.Size(41, 20);
            this.numericEdit2.TabIndex = 4;
            this.numericEdit2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Channel";
            // 
            // numericEdit3
            // 
            this.numericEdit3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numericEdit3.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            this.numericEdit3.Location = new System.Drawing.Point(76, 98);
            this.numericEdit3.Name = "numericEdit3";
            this.numericEdit3.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numericEdit3.Size = new System.Drawing.Size(41, 20);
            this.numericEdit3.TabIndex = 6;
            this.numericEdit3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(434, 150);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(61, 23);
            this.OKButton.TabIndex = 8;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // valbezaListNodeProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 185);
            this.ControlBox = false;
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericEdit3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericEdit2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericEdit1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DeviceCombo);
            this.Name = "valbezaListNodeProps";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Waveform Properties";
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
