/*
 * A panel for entering a target's length, height, width and radius, each with its own numeric
 * editor and a units label. The four Target properties read and write the editors' values
 * directly, so the panel keeps no separate copy of the numbers. SetGeometry switches which editors
 * accept input for a chosen shape, and ResetParams clears all four values. As built, the radius
 * editor starts disabled and the other three enabled, which matches the rectangle case of
 * SetGeometry until that method is first called.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrivoVan
{
	/// <summary>
	/// Summary description for TargetGeometryPanel.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TargetGeometryPanel : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label CargoLengthLabel;
        /// <summary>
        /// Each editor is set to show two decimal places and to accept its spin buttons, the arrow
        /// keys and typed text.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit CargoLengthParam;
        private System.Windows.Forms.Label CargoHeightLabel;
        private NationalInstruments.UI.WindowsForms.NumericEdit CargoHeightParam;
        private System.Windows.Forms.Label CargoWidthLabel;
        private NationalInstruments.UI.WindowsForms.NumericEdit CargoWidthParam;
        private System.Windows.Forms.Label CargoRadiusLabel;
        private NationalInstruments.UI.WindowsForms.NumericEdit CargoRadiusParam;
        private System.Windows.Forms.Label TargetGeometryLengthUnitsLabel;
        private System.Windows.Forms.Label TargetGeometryHeightUnitsLabel;
        private System.Windows.Forms.Label TargetGeometryWidthUnitsLabel;
        private System.Windows.Forms.Label TargetGeometryRadiusUnitsLabel;

        /// <summary>
        /// All four values are in centimetres, matching the "cm" labels, and the editors limit them
        /// to the range 0 to positive infinity.
        /// </summary>
        [Category("Target Geometry Parameters")]
        public double TargetLength
        {
            // The getter returns whatever the editor currently holds, so a value typed by the user
            // is visible here without any extra event handling.
            get { return CargoLengthParam.Value; }
            set { CargoLengthParam.Value = value; }
        }

        /// <summary>
        /// Height, width and radius follow the same pattern as length: each property passes
        /// straight through to its own editor.
        /// </summary>
        [Category("Target Geometry Parameters")]
        public double TargetHeight
        {
            get { return CargoHeightParam.Value; }
            set { CargoHeightParam.Value = value; }
        }

        [Category("Target Geometry Parameters")]
        public double TargetWidth
        {
            get { return CargoWidthParam.Value; }
            set { CargoWidthParam.Value = value; }
        }

        [Category("Target Geometry Parameters")]
        public double TargetRadius
        {
            get { return CargoRadiusParam.Value; }
            set { CargoRadiusParam.Value = value; }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Every property and method dereferences the editor fields, which exist only after
        /// InitializeComponent has run here.
        /// </summary>
        public TargetGeometryPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Zero is the lower bound of every editor's range, so a reset can never be rejected by the
        /// controls.
        /// </summary>
        public void ResetParams()
        {
            CargoLengthParam.Value = 0;
            CargoWidthParam.Value = 0;
            CargoHeightParam.Value = 0;
            CargoRadiusParam.Value = 0;
        }

        /// <summary>
        /// This only toggles which editors the user can change; the values of disabled fields are
        /// kept and still returned by the Target properties. A rectangle uses length, width and
        /// height, a sphere radius alone, a cylinder length and radius. Any other type leaves the
        /// current enabled states as they were.
        /// </summary>
        public void SetGeometry(TargetGeometryTypes type)
        {
            // Only the Enabled flags change in this switch; no value is cleared or validated.
            switch (type)
            {
                case TargetGeometryTypes.rectangle:
                    CargoLengthParam.Enabled = true;
                    CargoWidthParam.Enabled = true;
                    CargoHeightParam.Enabled = true;
                    CargoRadiusParam.Enabled = false;
                    break;
                case TargetGeometryTypes.sphere:
                    CargoLengthParam.Enabled = false;
                    CargoWidthParam.Enabled = false;
                    CargoHeightParam.Enabled = false;
                    CargoRadiusParam.Enabled = true;
                    break;
                case TargetGeometryTypes.cylinder:
                    CargoLengthParam.Enabled = true;
                    CargoWidthParam.Enabled = false;
                    CargoHeightParam.Enabled = false;
                    CargoRadiusParam.Enabled = true;
                    break;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call disposes the control itself, and WinForms disposes its child labels
            // and editors along with it.
            base.Dispose(disposing);
        }


        #region	Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CargoLengthLabel = new System.Windows.Forms.Label();
            this.CargoLengthParam = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.CargoHeightLabel = new System.Windows.Forms.Label();
            this.CargoHeightParam = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.CargoWidthLabel = new System.Windows.Forms.Label();
            this.CargoWidthParam = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.CargoRadiusLabel = new System.Windows.Forms.Label();
            this.CargoRadiusParam = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.TargetGeometryLengthUnitsLabel = new System.Windows.Forms.Label();
            this.TargetGeometryHeightUnitsLabel = new System.Windows.Forms.Label();
            this.TargetGeometryWidthUnitsLabel = new System.Windows.Forms.Label();
            this.TargetGeometryRadiusUnitsLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.CargoLengthParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CargoHeightParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CargoWidthParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CargoRadiusParam)).BeginInit();
            this.SuspendLayout();
            // 
            // CargoLengthLabel
            // 
            this.CargoLengthLabel.BackColor = System.Drawing.Color.Transparent;
            this.CargoLengthLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CargoLengthLabel.ForeColor = System.Drawing.Color.Black;
            this.CargoLengthLabel.Location = new System.Drawing.Point(8, 8);
            this.CargoLengthLabel.Name = "CargoLengthLabel";
            this.CargoLengthLabel.Size = new System.Drawing.Size(64, 24);
            this.CargoLengthLabel.TabIndex = 88;
            this.CargoLengthLabel.Text = "Length";
            this.CargoLengthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CargoLengthParam
            // 
            this.CargoLengthParam.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CargoLengthParam.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.CargoLengthParam.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.CargoLengthParam.Location = new System.Drawing.Point(72, 8);
            this.CargoLengthParam.Name = "CargoLengthParam";
            this.CargoLengthParam.Range = new NationalInstruments.UI.Range(0, System.Double.PositiveInfinity);
            this.CargoLengthParam.Size = new System.Drawing.Size(72, 22);
            this.CargoLengthParam.TabIndex = 0;
            this.CargoLengthParam.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // 
            // CargoHeightLabel
            // 
            this.CargoHeightLabel.BackColor = System.Drawing.Color.Transparent;
            this.CargoHeightLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CargoHeightLabel.ForeColor = System.Drawing.Color.Black;
            this.CargoHeightLabel.Location = new System.Drawing.Point(8, 32);
            this.CargoHeightLabel.Name = "CargoHeightLabel";
            this.CargoHeightLabel.Size = new System.Drawing.Size(64, 24);
            this.CargoHeightLabel.TabIndex = 90;
            this.CargoHeightLabel.Text = "Height";
            this.CargoHeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CargoHeightParam
            // 
            this.CargoHeightParam.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CargoHeightParam.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.CargoHeightParam.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.CargoHeightParam.Location = new System.Drawing.Point(72, 32);
            this.CargoHeightParam.Name = "CargoHeightParam";
            this.CargoHeightParam.Range = new NationalInstruments.UI.Range(0, System.Double.PositiveInfinity);
            this.CargoHeightParam.Size = new System.Drawing.Size(72, 22);
            this.CargoHeightParam.TabIndex = 1;
            this.CargoHeightParam.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CargoWidthLabel
            // 
            this.CargoWidthLabel.BackColor = System.Drawing.Color.Transparent;
            this.CargoWidthLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CargoWidthLabel.ForeColor = System.Drawing.Color.Black;
            this.CargoWidthLabel.Location = new System.Drawing.Point(8, 56);
            this.CargoWidthLabel.Name = "CargoWidthLabel";
            this.CargoWidthLabel.Size = new System.Drawing.Size(64, 24);
            this.CargoWidthLabel.TabIndex = 92;
            this.CargoWidthLabel.Text = "Width";
            this.CargoWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CargoWidthParam
            // 
            this.CargoWidthParam.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CargoWidthParam.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.CargoWidthParam.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.CargoWidthParam.Location = new System.Drawing.Point(72, 56);
            this.CargoWidthParam.Name = "CargoWidthParam";
            this.CargoWidthParam.Range = new NationalInstruments.UI.Range(0, System.Double.PositiveInfinity);
            this.CargoWidthParam.Size = new System.Drawing.Size(72, 22);
            this.CargoWidthParam.TabIndex = 2;
            this.CargoWidthParam.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CargoRadiusLabel
            // 
            this.CargoRadiusLabel.BackColor = System.Drawing.Color.Transparent;
            this.CargoRadiusLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CargoRadiusLabel.ForeColor = System.Drawing.Color.Black;
            this.CargoRadiusLabel.Location = new System.Drawing.Point(8, 80);
            this.CargoRadiusLabel.Name = "CargoRadiusLabel";
            this.CargoRadiusLabel.Size = new System.Drawing.Size(64, 24);
            this.CargoRadiusLabel.TabIndex = 94;
            this.CargoRadiusLabel.Text = "Radius";
            this.CargoRadiusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CargoRadiusParam
            // 
            this.CargoRadiusParam.Enabled = false;
            this.CargoRadiusParam.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CargoRadiusParam.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.CargoRadiusParam.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.CargoRadiusParam.Location = new System.Drawing.Point(72, 80);
            this.CargoRadiusParam.Name = "CargoRadiusParam";
            this.CargoRadiusParam.Range = new NationalInstruments.UI.Range(0, System.Double.PositiveInfinity);
            this.CargoRadiusParam.Size = new System.Drawing.Size(72, 22);
            this.CargoRadiusParam.TabIndex = 3;
            this.CargoRadiusParam.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TargetGeometryLengthUnitsLabel
            // 
            this.TargetGeometryLengthUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.TargetGeometryLengthUnitsLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TargetGeometryLengthUnitsLabel.ForeColor = System.Drawing.Color.DimGray;
            this.TargetGeometryLengthUnitsLabel.Location = new System.Drawing.Point(144, 8);
            this.TargetGeometryLengthUnitsLabel.Name = "TargetGeometryLengthUnitsLabel";
            this.TargetGeometryLengthUnitsLabel.Size = new System.Drawing.Size(32, 24);
            this.TargetGeometryLengthUnitsLabel.TabIndex = 159;
            this.TargetGeometryLengthUnitsLabel.Text = "cm";
            this.TargetGeometryLengthUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TargetGeometryHeightUnitsLabel
            // 
            this.TargetGeometryHeightUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.TargetGeometryHeightUnitsLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TargetGeometryHeightUnitsLabel.ForeColor = System.Drawing.Color.DimGray;
            this.TargetGeometryHeightUnitsLabel.Location = new System.Drawing.Point(144, 32);
            this.TargetGeometryHeightUnitsLabel.Name = "TargetGeometryHeightUnitsLabel";
            this.TargetGeometryHeightUnitsLabel.Size = new System.Drawing.Size(32, 24);
            this.TargetGeometryHeightUnitsLabel.TabIndex = 160;
            this.TargetGeometryHeightUnitsLabel.Text = "cm";
            this.TargetGeometryHeightUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TargetGeometryWidthUnitsLabel
            // 
            this.TargetGeometryWidthUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.TargetGeometryWidthUnitsLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TargetGeometryWidthUnitsLabel.ForeColor = System.Drawing.Color.DimGray;
            this.TargetGeometryWidthUnitsLabel.Location = new System.Drawing.Point(144, 56);
            this.TargetGeometryWidthUnitsLabel.Name = "TargetGeometryWidthUnitsLabel";
            this.TargetGeometryWidthUnitsLabel.Size = new System.Drawing.Size(32, 24);
            this.TargetGeometryWidthUnitsLabel.TabIndex = 161;
            this.TargetGeometryWidthUnitsLabel.Text = "cm";
            this.TargetGeometryWidthUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TargetGeometryRadiusUnitsLabel
            // 
            this.TargetGeometryRadiusUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.TargetGeometryRadiusUnitsLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TargetGeometryRadiusUnitsLabel.ForeColor = System.Drawing.Color.DimGray;
            this.TargetGeometryRadiusUnitsLabel.Location = new System.Drawing.Point(144, 80);
            this.TargetGeometryRadiusUnitsLabel.Name = "TargetGeometryRadiusUnitsLabel";
            this.TargetGeometryRadiusUnitsLabel.Size = new System.Drawing.Size(32, 24);
            this.TargetGeometryRadiusUnitsLabel.TabIndex = 162;
            this.TargetGeometryRadiusUnitsLabel.Text = "cm";
            this.TargetGeometryRadiusUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TargetGeometryPanel
            // 
            this.Controls.Add(this.TargetGeometryRadiusUnitsLabel);
            this.Controls.Add(this.TargetGeometryWidthUnitsLabel);
            this.Controls.Add(this.TargetGeometryHeightUnitsLabel);
            this.Controls.Add(this.TargetGeometryLengthUnitsLabel);
            this.Controls.Add(this.CargoRadiusLabel);
            this.Controls.Add(this.CargoRadiusParam);
            this.Controls.Add(this.CargoLengthLabel);
            this.Controls.Add(this.CargoLengthParam);
            this.Controls.Add(this.CargoHeightLabel);
            this.Controls.Add(this.CargoHeightParam);
            this.Controls.Add(this.CargoWidthLabel);
            this.Controls.Add(this.CargoWidthParam);
            this.Name = "TargetGeometryPanel";
            this.Size = new System.Drawing.Size(184, 112);
            ((System.ComponentModel.ISupportInitialize)(this.CargoLengthParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CargoHeightParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CargoWidthParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CargoRadiusParam)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
