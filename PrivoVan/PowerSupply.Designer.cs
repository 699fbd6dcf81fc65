/* @type COMPONENT
 =====================================================================
 MODIFICATION: Custom control to monitor and control a power supply.
 */
namespace PrivoVan 
{
    partial class PowerSupply 
    {
        #region Component Designer generated code
        private System.Windows.Forms.Label PowerSupplyLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel MainPanel;

        private ReadbackChannel _EnabledChannel = null;
        private ReadbackChannel _VoltageInChannel = null;
        private ReadbackChannel _CurrentInChannel = null;
        private ReadbackChannel _FaultChannel = null;

        private CommandChannel _EnableChannel = null;
        private CommandChannel _ResetChannel = null;
        private CommandChannel _VoltageOutChannel = null;

        private NationalInstruments.UI.WindowsForms.NumericEdit VoltageIn;
        private NationalInstruments.UI.WindowsForms.NumericEdit VoltageOut;
        private System.Windows.Forms.Label VoltageInLabel;
        private System.Windows.Forms.Label VoltageOutLabel;
        private System.Windows.Forms.Button ResetButton;
        private System.Windows.Forms.Label CurrentInLabel;
        private NationalInstruments.UI.WindowsForms.NumericEdit CurrentIn;
        private NationalInstruments.UI.WindowsForms.Led FaultLED;
        private NationalInstruments.UI.WindowsForms.Led EnabledLED;
        private NationalInstruments.UI.WindowsForms.Switch EnableSwitch;
        private string _PSName;

        [System.ComponentModel.Category("VALBEZA Hardware Parameters")]
        public string PSName 
        {
            get { return _PSName; }
            set 
            {
                _PSName = value;
                PowerSupplyLabel.Text = value;
            }
        }
        [System.ComponentModel.Category("VALBEZA Channels")]
        public CommandChannel VoltageOutChannel 
        { 
            get { return _VoltageOutChannel; }
            set { _VoltageOutChannel = value; }
        }
        [System.ComponentModel.Category("VALBEZA Channels")]
        public CommandChannel EnableChannel 
        { 
            get { return _EnableChannel; }
            set { _EnableChannel = value; }
        }
        [System.ComponentModel.Category("VALBEZA Channels")]
        public CommandChannel ResetChannel 
        { 
            get { return _ResetChannel; }
            set { _ResetChannel = value; }
        }
        [System.ComponentModel.Category("VALBEZA Channels")]
        public ReadbackChannel EnabledChannel 
        { 
            get { return _EnabledChannel; }
            set { _EnabledChannel = value; }
        }
        [System.ComponentModel.Category("VALBEZA Channels")]
        public ReadbackChannel VoltageInChannel 
        { 
            get { return _VoltageInChannel; }
            set { _VoltageInChannel = value; }
        }
        [System.ComponentModel.Category("VALBEZA Channels")]
        public ReadbackChannel CurrentInChannel 
        {
            get { return _CurrentInChannel; }
            set { _CurrentInChannel = value; }
        }
        [System.ComponentModel.Category("VALBEZA Channels")]
        public ReadbackChannel FaultChannel 
        { 
            get { return _FaultChannel; }
            set { _FaultChannel = value; }
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainPanel = new System.Windows.Forms.Panel();
            this.CurrentIn = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.CurrentInLabel = new System.Windows.Forms.Label();
            this.ResetButton = new System.Windows.Forms.Button();
            this.VoltageIn = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.VoltageOut = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.FaultLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.EnableSwitch = new NationalInstruments.UI.WindowsForms.Switch();
            this.EnabledLED = new NationalInstruments.UI.WindowsForms.Led();
            this.VoltageInLabel = new System.Windows.Forms.Label();
            this.PowerSupplyLabel = new System.Windows.Forms.Label();
            this.VoltageOutLabel = new System.Windows.Forms.Label();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VoltageIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VoltageOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaultLED)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EnableSwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledLED)).BeginInit();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainPanel.Controls.Add(this.CurrentIn);
            this.MainPanel.Controls.Add(this.CurrentInLabel);
            this.MainPanel.Controls.Add(this.ResetButton);
            this.MainPanel.Controls.Add(this.VoltageIn);
            this.MainPanel.Controls.Add(this.VoltageOut);
            this.MainPanel.Controls.Add(this.FaultLED);
            this.MainPanel.Controls.Add(this.label3);
            this.MainPanel.Controls.Add(this.panel1);
            this.MainPanel.Controls.Add(this.VoltageInLabel);
            this.MainPanel.Controls.Add(this.PowerSupplyLabel);
            this.MainPanel.Controls.Add(this.VoltageOutLabel);
            this.MainPanel.Location = new System.Drawing.Point(8, 8);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(264, 280);
            this.MainPanel.TabIndex = 0;
            // 
            // CurrentIn
            // 
            this.CurrentIn.BackColor = System.Drawing.Color.Black;
            this.CurrentIn.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentIn.ForeColor = System.Drawing.Color.Lime;
            this.CurrentIn.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.CurrentIn.Location = new System.Drawing.Point(120, 240);
            this.CurrentIn.Name = "CurrentIn";
            this.CurrentIn.TabIndex = 23;
            this.CurrentIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CurrentInLabel
            // 
            this.CurrentInLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentInLabel.Location = new System.Drawing.Point(16, 240);
            this.CurrentInLabel.Name = "CurrentInLabel";
            this.CurrentInLabel.Size = new System.Drawing.Size(96, 32);
            this.CurrentInLabel.TabIndex = 22;
            this.CurrentInLabel.Text = "Current In";
            this.CurrentInLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ResetButton
            // 
            this.ResetButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetButton.Location = new System.Drawing.Point(152, 56);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new System.Drawing.Size(80, 32);
            this.ResetButton.TabIndex = 21;
            this.ResetButton.Text = "Reset";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // VoltageIn
            // 
            this.VoltageIn.BackColor = System.Drawing.Color.Black;
            this.VoltageIn.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VoltageIn.ForeColor = System.Drawing.Color.Lime;
            this.VoltageIn.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.VoltageIn.Location = new System.Drawing.Point(120, 208);
            this.VoltageIn.Name = "VoltageIn";
            this.VoltageIn.TabIndex = 20;
            this.VoltageIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // VoltageOut
            // 
            this.VoltageOut.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VoltageOut.Location = new System.Drawing.Point(120, 160);
            this.VoltageOut.Name = "VoltageOut";
            this.VoltageOut.TabIndex = 19;
            this.VoltageOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.VoltageOut.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.VoltageOut_AfterChangeValue);
            // 
            // FaultLED
            // 
            this.FaultLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.FaultLED.Location = new System.Drawing.Point(200, 104);
            this.FaultLED.Name = "FaultLED";
            this.FaultLED.OffColor = System.Drawing.Color.DarkGray;
            this.FaultLED.OnColor = System.Drawing.Color.Yellow;
            this.FaultLED.Size = new System.Drawing.Size(32, 32);
            this.FaultLED.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(144, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 32);
            this.label3.TabIndex = 16;
            this.label3.Text = "Fault";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.EnableSwitch);
            this.panel1.Controls.Add(this.EnabledLED);
            this.panel1.Location = new System.Drawing.Point(16, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(104, 96);
            this.panel1.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 32);
            this.label2.TabIndex = 14;
            this.label2.Text = "Enable";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EnableSwitch
            // 
            this.EnableSwitch.Location = new System.Drawing.Point(16, 24);
            this.EnableSwitch.Name = "EnableSwitch";
            this.EnableSwitch.TabIndex = 18;
            this.EnableSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.EnableSwitch_StateChanged);
            // 
            // EnabledLED
            // 
            this.EnabledLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.EnabledLED.Location = new System.Drawing.Point(48, 40);
            this.EnabledLED.Name = "EnabledLED";
            this.EnabledLED.OffColor = System.Drawing.Color.DarkGray;
            this.EnabledLED.Size = new System.Drawing.Size(40, 40);
            this.EnabledLED.TabIndex = 17;
            // 
            // VoltageInLabel
            // 
            this.VoltageInLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VoltageInLabel.Location = new System.Drawing.Point(16, 208);
            this.VoltageInLabel.Name = "VoltageInLabel";
            this.VoltageInLabel.Size = new System.Drawing.Size(96, 32);
            this.VoltageInLabel.TabIndex = 10;
            this.VoltageInLabel.Text = "Voltage In";
            this.VoltageInLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PowerSupplyLabel
            // 
            this.PowerSupplyLabel.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PowerSupplyLabel.Location = new System.Drawing.Point(8, 0);
            this.PowerSupplyLabel.Name = "PowerSupplyLabel";
            this.PowerSupplyLabel.Size = new System.Drawing.Size(280, 40);
            this.PowerSupplyLabel.TabIndex = 8;
            this.PowerSupplyLabel.Text = "Power Supply";
            this.PowerSupplyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VoltageOutLabel
            // 
            this.VoltageOutLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VoltageOutLabel.Location = new System.Drawing.Point(16, 160);
            this.VoltageOutLabel.Name = "VoltageOutLabel";
            this.VoltageOutLabel.Size = new System.Drawing.Size(96, 32);
            this.VoltageOutLabel.TabIndex = 1;
            this.VoltageOutLabel.Text = "Voltage Out";
            this.VoltageOutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PowerSupply
            // 
            this.Controls.Add(this.MainPanel);
            this.Name = "PowerSupply";
            this.Size = new System.Drawing.Size(280, 296);
            this.MainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VoltageIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VoltageOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaultLED)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EnableSwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledLED)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
