namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_IC101BoardTester
    {
        private System.Windows.Forms.TabPage PulseRateTab;
        private PrivoVan.Screen_Controls.valbezaLED PulseRateLED;
        private System.Windows.Forms.DataGridView PulseRateTable;
        private System.Windows.Forms.Button RunContinuityButton;
        private System.Windows.Forms.TabPage HighVoltageTab;
        private PrivoVan.Screen_Controls.valbezaLED HighVoltageLED;
        private System.Windows.Forms.DataGridView HighVoltageTable;
        private System.Windows.Forms.Button RunHighVoltageButton;
        private System.Windows.Forms.TabPage GatesTab;
        private PrivoVan.Screen_Controls.valbezaLED GatesLED;
        private System.Windows.Forms.DataGridView GatesTable;
        private System.Windows.Forms.Button RunGatesButton;
        private System.Windows.Forms.TabPage CalibrationCheckTab;
        private PrivoVan.Screen_Controls.valbezaLED CalibrationCheckLED;
        private System.Windows.Forms.DataGridView CalibrationCheckTable;
        private System.Windows.Forms.Button RunCalibrationCheckButton;
        private System.Windows.Forms.TabPage ZeroCurrentTab;
        private PrivoVan.Screen_Controls.valbezaLED ZeroCurrentNoiseLED;
        private System.Windows.Forms.DataGridView ZeroCurrentTable;

        private void InitializeComponent()
        {
            this.PulseRateTab = new System.Windows.Forms.TabPage();
            this.PulseRateLED = new PrivoVan.Screen_Controls.valbezaLED();
            this.PulseRateTable = new System.Windows.Forms.DataGridView();
            this.RunContinuityButton = new System.Windows.Forms.Button();
            this.HighVoltageTab = new System.Windows.Forms.TabPage();
            this.HighVoltageLED = new PrivoVan.Screen_Controls.valbezaLED();
            this.HighVoltageTable = new System.Windows.Forms.DataGridView();
            this.RunHighVoltageButton = new System.Windows.Forms.Button();
            this.GatesTab = new System.Windows.Forms.TabPage();
            this.GatesLED = new PrivoVan.Screen_Controls.valbezaLED();
            this.GatesTable = new System.Windows.Forms.DataGridView();
            this.RunGatesButton = new System.Windows.Forms.Button();
            this.CalibrationCheckTab = new System.Windows.Forms.TabPage();
            this.CalibrationCheckLED = new PrivoVan.Screen_Controls.valbezaLED();
            this.CalibrationCheckTable = new System.Windows.Forms.DataGridView();
            this.RunCalibrationCheckButton = new System.Windows.Forms.Button();
            this.ZeroCurrentTab = new System.Windows.Forms.TabPage();
            this.ZeroCurrentNoiseLED = new PrivoVan.Screen_Controls.valbezaLED();
            this.ZeroCurrentTable = new System.Windows.Forms.DataGridView();
            this.TesterTabControl.SuspendLayout();
            this.SuspendLayout();
            this.TesterTabControl.Controls.AddRange(new System.Windows.Forms.Control[] { this.PulseRateTab, this.HighVoltageTab, this.GatesTab, this.CalibrationCheckTab, this.ZeroCurrentTab });
            this.RunContinuityButton.Location = new System.Drawing.Point(8, 6);
            this.RunContinuityButton.Name = "RunContinuityButton";
            this.RunContinuityButton.Size = new System.Drawing.Size(75, 26);
            this.RunContinuityButton.Text = "Run";
            this.RunContinuityButton.Click += new System.EventHandler(this.RunContinuityButton_Click);
            // 
            // PulseRateTab
            // 
            this.PulseRateTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.RunContinuityButton, this.PulseRateLED, this.PulseRateTable });
            this.PulseRateTab.Name = "PulseRateTab";
            this.PulseRateTab.Text = "Pulse Rate";
            this.PulseRateLED.Location = new System.Drawing.Point(90, 7);
            this.PulseRateLED.Name = "PulseRateLED";
            this.PulseRateLED.Size = new System.Drawing.Size(24, 24);
            this.PulseRateTable.AllowUserToAddRows = false;
            this.PulseRateTable.ReadOnly = true;
            this.PulseRateTable.RowHeadersVisible = false;
            this.PulseRateTable.ColumnCount = 9;
            this.PulseRateTable.Location = new System.Drawing.Point(8, 38);
            this.PulseRateTable.Name = "PulseRateTable";
            this.PulseRateTable.Size = new System.Drawing.Size(749, 277);
            this.PulseRateTable.Columns[0].HeaderText = "Track";
            this.PulseRateTable.Columns[1].HeaderText = "Counts (small cap)";
            this.PulseRateTable.Columns[2].HeaderText = "Rate (small cap)";
            this.PulseRateTable.Columns[3].HeaderText = "";
            this.PulseRateTable.Columns[3].Visible = false;
            this.PulseRateTable.Columns[4].HeaderText = "";
            this.PulseRateTable.Columns[4].Visible = false;
            this.PulseRateTable.Columns[5].HeaderText = "";
            this.PulseRateTable.Columns[5].Visible = false;
            this.PulseRateTable.Columns[6].HeaderText = "";
            this.PulseRateTable.Columns[6].Visible = false;
            this.PulseRateTable.Columns[7].HeaderText = "Counts (large cap)";
            this.PulseRateTable.Columns[8].HeaderText = "Rate (large cap)";
            this.RunHighVoltageButton.Location = new System.Drawing.Point(8, 6);
            this.RunHighVoltageButton.Name = "RunHighVoltageButton";
            this.RunHighVoltageButton.Size = new System.Drawing.Size(75, 26);
            this.RunHighVoltageButton.Text = "Run";
            this.RunHighVoltageButton.Click += new System.EventHandler(this.RunHighVoltageButton_Click);
            // 
            // HighVoltageTab
            // 
            this.HighVoltageTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.RunHighVoltageButton, this.HighVoltageLED, this.HighVoltageTable });
            this.HighVoltageTab.Name = "HighVoltageTab";
            this.HighVoltageTab.Text = "High Voltage";
            this.HighVoltageLED.Location = new System.Drawing.Point(90, 7);
            this.HighVoltageLED.Name = "HighVoltageLED";
            this.HighVoltageLED.Size = new System.Drawing.Size(24, 24);
            this.HighVoltageTable.AllowUserToAddRows = false;
            this.HighVoltageTable.ReadOnly = true;
            this.HighVoltageTable.RowHeadersVisible = false;
            this.HighVoltageTable.ColumnCount = 5;
            this.HighVoltageTable.Location = new System.Drawing.Point(8, 38);
            this.HighVoltageTable.Name = "HighVoltageTable";
            this.HighVoltageTable.Size = new System.Drawing.Size(749, 277);
            this.HighVoltageTable.Columns[0].HeaderText = "Output (V)";
            this.HighVoltageTable.Columns[1].HeaderText = "External Readback (V)";
            this.HighVoltageTable.Columns[2].HeaderText = "External Error (V)";
            this.HighVoltageTable.Columns[3].HeaderText = "Result";
            this.HighVoltageTable.Columns[4].HeaderText = "Internal Error (V)";
            this.RunGatesButton.Location = new System.Drawing.Point(8, 6);
            this.RunGatesButton.Name = "RunGatesButton";
            this.RunGatesButton.Size = new System.Drawing.Size(75, 26);
            this.RunGatesButton.Text = "Run";
            this.RunGatesButton.Click += new System.EventHandler(this.RunGatesButton_Click);
            // 
            // GatesTab
            // 
            this.GatesTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.RunGatesButton, this.GatesLED, this.GatesTable });
            this.GatesTab.Name = "GatesTab";
            this.GatesTab.Text = "Gates";
            this.GatesLED.Location = new System.Drawing.Point(90, 7);
            this.GatesLED.Name = "GatesLED";
            this.GatesLED.Size = new System.Drawing.Size(24, 24);
            this.GatesTable.AllowUserToAddRows = false;
            this.GatesTable.ReadOnly = true;
            this.GatesTable.RowHeadersVisible = false;
            this.GatesTable.ColumnCount = 4;
            this.GatesTable.Location = new System.Drawing.Point(8, 38);
            this.GatesTable.Name = "GatesTable";
            this.GatesTable.Size = new System.Drawing.Size(749, 277);
            this.GatesTable.Columns[0].HeaderText = "Gate";
            this.GatesTable.Columns[1].HeaderText = "";
            this.GatesTable.Columns[1].Visible = false;
            this.GatesTable.Columns[2].HeaderText = "Reading";
            this.GatesTable.Columns[3].HeaderText = "Result";
            this.RunCalibrationCheckButton.Location = new System.Drawing.Point(8, 6);
            this.RunCalibrationCheckButton.Name = "RunCalibrationCheckButton";
            this.RunCalibrationCheckButton.Size = new System.Drawing.Size(75, 26);
            this.RunCalibrationCheckButton.Text = "Run";
            this.RunCalibrationCheckButton.Click += new System.EventHandler(this.CalibrationCheckButton_Click);
            // 
            // CalibrationCheckTab
            // 
            this.CalibrationCheckTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.RunCalibrationCheckButton, this.CalibrationCheckLED, this.CalibrationCheckTable });
            this.CalibrationCheckTab.Name = "CalibrationCheckTab";
            this.CalibrationCheckTab.Text = "Calibration Check";
            this.CalibrationCheckLED.Location = new System.Drawing.Point(90, 7);
            this.CalibrationCheckLED.Name = "CalibrationCheckLED";
            this.CalibrationCheckLED.Size = new System.Drawing.Size(24, 24);
            this.CalibrationCheckTable.AllowUserToAddRows = false;
            this.CalibrationCheckTable.ReadOnly = true;
            this.CalibrationCheckTable.RowHeadersVisible = false;
            this.CalibrationCheckTable.ColumnCount = 3;
            this.CalibrationCheckTable.Location = new System.Drawing.Point(8, 38);
            this.CalibrationCheckTable.Name = "CalibrationCheckTable";
            this.CalibrationCheckTable.Size = new System.Drawing.Size(749, 277);
            this.CalibrationCheckTable.Columns[0].HeaderText = "Item";
            this.CalibrationCheckTable.Columns[1].HeaderText = "Value";
            this.CalibrationCheckTable.Columns[2].HeaderText = "Delta (%)";
            // 
            // ZeroCurrentTab
            // 
            this.ZeroCurrentTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.ZeroCurrentNoiseLED, this.ZeroCurrentTable });
            this.ZeroCurrentTab.Name = "ZeroCurrentTab";
            this.ZeroCurrentTab.Text = "Zero Current";
            this.ZeroCurrentNoiseLED.Location = new System.Drawing.Point(90, 7);
            this.ZeroCurrentNoiseLED.Name = "ZeroCurrentNoiseLED";
            this.ZeroCurrentNoiseLED.Size = new System.Drawing.Size(24, 24);
            this.ZeroCurrentTable.AllowUserToAddRows = false;
            this.ZeroCurrentTable.ReadOnly = true;
            this.ZeroCurrentTable.RowHeadersVisible = false;
            this.ZeroCurrentTable.ColumnCount = 4;
            this.ZeroCurrentTable.Location = new System.Drawing.Point(8, 38);
            this.ZeroCurrentTable.Name = "ZeroCurrentTable";
            this.ZeroCurrentTable.Size = new System.Drawing.Size(749, 277);
            this.ZeroCurrentTable.Columns[0].HeaderText = "Noise small cap (nA)";
            this.ZeroCurrentTable.Columns[1].HeaderText = "Average small cap (nA)";
            this.ZeroCurrentTable.Columns[2].HeaderText = "Noise large cap (nA)";
            this.ZeroCurrentTable.Columns[3].HeaderText = "Average large cap (nA)";
            this.Name = "VALBEZA_IC101BoardTester";
            this.TesterTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
