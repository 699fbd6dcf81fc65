using System.Windows.Forms;
using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_F100BoardTester : VALBEZABoardTester
    {
        /// <summary>
        /// The tabs of TesterTabControl, in order; TabColors holds one colour per tab.
        /// </summary>
        private enum TestIndex
        {
            Setup = 0,
            IO,
            InternalCalibration,
            ExternalCalibration,
            ZeroNoise,
            HighVoltage,
            KeithleyManual
        }

        #region Component Designer generated code

        private static DataGridView NewGrid(string name, int x, int y, int width, int height, params DataGridViewTextBoxColumn[] columns)
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.AddRange(columns);
            grid.Location = new System.Drawing.Point(x, y);
            grid.Name = name;
            grid.Size = new System.Drawing.Size(width, height);
            return grid;
        }

        private static DataGridViewTextBoxColumn NewColumn(string header)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.HeaderText = header;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            return column;
        }

        private static TabPage NewTab(string name, string text, params Control[] controls)
        {
            TabPage tab = new TabPage();
            tab.Name = name;
            tab.Text = text;
            tab.BackColor = System.Drawing.SystemColors.Control;
            tab.Controls.AddRange(controls);
            return tab;
        }

        private static Button NewButton(string name, string text, int x, int y, System.EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Location = new System.Drawing.Point(x, y);
            button.Size = new System.Drawing.Size(120, 29);
            button.Click += click;
            return button;
        }

        private static valbezaLED NewLED(string name, int x, int y)
        {
            valbezaLED led = new valbezaLED();
            led.Name = name;
            led.Location = new System.Drawing.Point(x, y);
            led.Size = new System.Drawing.Size(29, 29);
            return led;
        }

        private static Label NewLabel(string name, string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.Location = new System.Drawing.Point(x, y);
            label.Size = new System.Drawing.Size(width, 20);
            return label;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ReportSave = new SaveFileDialog();
            this.TesterTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // IOTab
            // 
            this.IOSourceColumn = NewColumn("Signal");
            this.IOResultColumn = NewColumn("Result");
            this.IODataGrid = NewGrid("IODataGrid", 8, 8, 360, 150, this.IOSourceColumn, this.IOResultColumn);
            this.IOLED = NewLED("IOLED", 380, 8);
            this.label10 = NewLabel("label10", "I/O", 414, 12, 100);
            this.RunIOButton = NewButton("RunIOButton", "Run I/O", 380, 44, new System.EventHandler(this.RunIOButton_Click));
            this.EnhancedStyle = new CheckBox();
            this.EnhancedStyle.Name = "EnhancedStyle";
            this.EnhancedStyle.Text = "Enhanced style";
            this.EnhancedStyle.Location = new System.Drawing.Point(380, 84);
            this.EnhancedStyle.Size = new System.Drawing.Size(200, 22);
            this.EnhancedStyle.CheckedChanged += new System.EventHandler(this.EnhancedStyle_CheckedChanged);
            this.ChargeMonitorTest = new CheckBox();
            this.ChargeMonitorTest.Name = "ChargeMonitorTest";
            this.ChargeMonitorTest.Text = "Charge monitor passed";
            this.ChargeMonitorTest.Location = new System.Drawing.Point(8, 20);
            this.ChargeMonitorTest.Size = new System.Drawing.Size(200, 22);
            this.BeamAbsenceTest = new CheckBox();
            this.BeamAbsenceTest.Name = "BeamAbsenceTest";
            this.BeamAbsenceTest.Text = "Beam absence passed";
            this.BeamAbsenceTest.Location = new System.Drawing.Point(8, 46);
            this.BeamAbsenceTest.Size = new System.Drawing.Size(200, 22);
            this.EnhancedStyleTests = new GroupBox();
            this.EnhancedStyleTests.Name = "EnhancedStyleTests";
            this.EnhancedStyleTests.Text = "Enhanced style tests";
            this.EnhancedStyleTests.Location = new System.Drawing.Point(380, 110);
            this.EnhancedStyleTests.Size = new System.Drawing.Size(220, 76);
            this.EnhancedStyleTests.Visible = false;
            this.EnhancedStyleTests.Controls.Add(this.ChargeMonitorTest);
            this.EnhancedStyleTests.Controls.Add(this.BeamAbsenceTest);
            this.IOTab = NewTab("IOTab", "I/O", this.IODataGrid, this.IOLED, this.label10, this.RunIOButton, this.EnhancedStyle, this.EnhancedStyleTests);
            // 
            // InternalCalibrationTab
            // 
            this.dataGridViewTextBoxColumn1 = NewColumn("Calibration");
            this.dataGridViewTextBoxColumn2 = NewColumn("Value");
            this.dataGridViewTextBoxColumn3 = NewColumn("Calibration");
            this.dataGridViewTextBoxColumn4 = NewColumn("Value");
            this.dataGridViewTextBoxColumn5 = NewColumn("Calibration");
            this.dataGridViewTextBoxColumn6 = NewColumn("Value");
            this.InternalCalibrationGainDataGrid = NewGrid("InternalCalibrationGainDataGrid", 8, 8, 240, 50, this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn2);
            this.InternalCalibrationOffset1DataGrid = NewGrid("InternalCalibrationOffset1DataGrid", 8, 64, 240, 210, this.dataGridViewTextBoxColumn3, this.dataGridViewTextBoxColumn4);
            this.InternalCalibrationOffset2DataGrid = NewGrid("InternalCalibrationOffset2DataGrid", 256, 64, 240, 210, this.dataGridViewTextBoxColumn5, this.dataGridViewTextBoxColumn6);
            this.InternalCalibrationLED = NewLED("InternalCalibrationLED", 510, 8);
            this.label11 = NewLabel("label11", "Internal calibration", 544, 12, 160);
            this.RunInternalCalibrationButton = NewButton("RunInternalCalibrationButton", "Run calibration", 510, 44, new System.EventHandler(this.RunInternalCalibration_Click));
            this.InternalCalibrationTab = NewTab("InternalCalibrationTab", "Internal Calibration", this.InternalCalibrationGainDataGrid, this.InternalCalibrationOffset1DataGrid, this.InternalCalibrationOffset2DataGrid, this.InternalCalibrationLED, this.label11, this.RunInternalCalibrationButton);
            // 
            // ExternalCalibrationTab
            // 
            this.Range = NewColumn("Range");
            this.dataGridViewTextBoxColumn7 = NewColumn("Output (A)");
            this.dataGridViewTextBoxColumn8 = NewColumn("Readback (A)");
            this.dataGridViewTextBoxColumn9 = NewColumn("Range");
            this.dataGridViewTextBoxColumn10 = NewColumn("Output (A)");
            this.dataGridViewTextBoxColumn11 = NewColumn("Readback (A)");
            this.ExternalCalibrationDataGrid1 = NewGrid("ExternalCalibrationDataGrid1", 8, 8, 240, 220, this.Range, this.dataGridViewTextBoxColumn7, this.dataGridViewTextBoxColumn8);
            this.ExternalCalibrationDataGrid2 = NewGrid("ExternalCalibrationDataGrid2", 256, 8, 240, 220, this.dataGridViewTextBoxColumn9, this.dataGridViewTextBoxColumn10, this.dataGridViewTextBoxColumn11);
            this.ExternalCalibrationLED = NewLED("ExternalCalibrationLED", 510, 8);
            this.label12 = NewLabel("label12", "External calibration", 544, 12, 160);
            this.RunExternalCalibrationButton = NewButton("RunExternalCalibrationButton", "Run calibration", 510, 44, new System.EventHandler(this.CalibrationCheckButton_Click));
            this.ExternalCalibrationTab = NewTab("ExternalCalibrationTab", "External Calibration", this.ExternalCalibrationDataGrid1, this.ExternalCalibrationDataGrid2, this.ExternalCalibrationLED, this.label12, this.RunExternalCalibrationButton);
            // 
            // ZeroNoiseTab
            // 
            this.dataGridViewTextBoxColumn12 = NewColumn("Range");
            this.dataGridViewTextBoxColumn13 = NewColumn("Mean (A)");
            this.dataGridViewTextBoxColumn14 = NewColumn("RMS (A)");
            this.dataGridViewTextBoxColumn15 = NewColumn("Range");
            this.dataGridViewTextBoxColumn16 = NewColumn("Mean (A)");
            this.dataGridViewTextBoxColumn17 = NewColumn("RMS (A)");
            this.ZeroNoiseDataGrid1 = NewGrid("ZeroNoiseDataGrid1", 8, 8, 240, 220, this.dataGridViewTextBoxColumn12, this.dataGridViewTextBoxColumn13, this.dataGridViewTextBoxColumn14);
            this.ZeroNoiseDataGrid2 = NewGrid("ZeroNoiseDataGrid2", 256, 8, 240, 220, this.dataGridViewTextBoxColumn15, this.dataGridViewTextBoxColumn16, this.dataGridViewTextBoxColumn17);
            this.ZeroNoiseLED = NewLED("ZeroNoiseLED", 510, 8);
            this.label13 = NewLabel("label13", "Zero and noise", 544, 12, 160);
            this.RunZeroNoiseButton = NewButton("RunZeroNoiseButton", "Run zero/noise", 510, 44, new System.EventHandler(this.RunZeroNoiseButton_Click));
            this.ZeroNoiseTab = NewTab("ZeroNoiseTab", "Zero/Noise", this.ZeroNoiseDataGrid1, this.ZeroNoiseDataGrid2, this.ZeroNoiseLED, this.label13, this.RunZeroNoiseButton);
            // 
            // HighVoltageTab
            // 
            this.ExternalCalibrationOutputVoltageColumn = NewColumn("Output (V)");
            this.ExternalCalibrationInternalReadbackColumn = NewColumn("Internal (V)");
            this.ExternalCalibrationInternalPctErrorColumn = NewColumn("Internal % error");
            this.ExternalCalibrationExternalReadbackColumn = NewColumn("External (V)");
            this.ExternalCalibrationExternalPctErrorColumn = NewColumn("External % error");
            this.HighVoltageDataGrid = NewGrid("HighVoltageDataGrid", 8, 8, 500, 250, this.ExternalCalibrationOutputVoltageColumn, this.ExternalCalibrationInternalReadbackColumn, this.ExternalCalibrationInternalPctErrorColumn, this.ExternalCalibrationExternalReadbackColumn, this.ExternalCalibrationExternalPctErrorColumn);
            this.HighVoltageLED = NewLED("HighVoltageLED", 520, 8);
            this.label15 = NewLabel("label15", "High voltage", 554, 12, 160);
            this.RunHighVoltageButton = NewButton("RunHighVoltageButton", "Run high voltage", 520, 44, new System.EventHandler(this.RunHighVoltageButton_Click));
            this.HighVoltageDetectLabel = NewLabel("HighVoltageDetectLabel", "", 8, 264, 500);
            this.HighVoltageMaxDetect = NewLabel("HighVoltageMaxDetect", "", 8, 288, 500);
            this.HighVoltageTab = NewTab("HighVoltageTab", "High Voltage", this.HighVoltageDataGrid, this.HighVoltageLED, this.label15, this.RunHighVoltageButton, this.HighVoltageDetectLabel, this.HighVoltageMaxDetect);
            // 
            // KeithleyManualTab
            // 
            this.KeithleyRunButton = NewButton("KeithleyRunButton", "Run", 8, 8, new System.EventHandler(this.KeithleyRunButton_Click));
            this.KeithleyStopButton = NewButton("KeithleyStopButton", "Stop", 136, 8, new System.EventHandler(this.KeithleyStopButton_Click));
            this.label7 = NewLabel("label7", "Source current", 8, 52, 120);
            this.KeithleyModeSwitch = new NationalInstruments.UI.WindowsForms.Switch();
            this.KeithleyModeSwitch.Name = "KeithleyModeSwitch";
            this.KeithleyModeSwitch.Location = new System.Drawing.Point(136, 44);
            this.KeithleyModeSwitch.Size = new System.Drawing.Size(64, 36);
            this.KeithleyModeSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.KeithleyModeSwitch_StateChanged);
            this.label8 = NewLabel("label8", "Source voltage", 208, 52, 120);
            this.label9 = NewLabel("label9", "Output level", 8, 92, 120);
            this.KeithleyOutputLevel = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.KeithleyOutputLevel.Name = "KeithleyOutputLevel";
            this.KeithleyOutputLevel.Location = new System.Drawing.Point(136, 90);
            this.KeithleyOutputLevel.Size = new System.Drawing.Size(120, 22);
            this.KeithleyOutputLevel.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
            this.KeithleyOutputLevel.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KeithleyOutputLevel_AfterChangeValue);
            this.KeithleyManualTab = NewTab("KeithleyManualTab", "Keithley", this.KeithleyRunButton, this.KeithleyStopButton, this.label7, this.KeithleyModeSwitch, this.label8, this.label9, this.KeithleyOutputLevel);
            // 
            // TesterTabControl: Setup, then the tests in TestIndex order
            // 
            this.TesterTabControl.Controls.Add(this.IOTab);
            this.TesterTabControl.Controls.Add(this.InternalCalibrationTab);
            this.TesterTabControl.Controls.Add(this.ExternalCalibrationTab);
            this.TesterTabControl.Controls.Add(this.ZeroNoiseTab);
            this.TesterTabControl.Controls.Add(this.HighVoltageTab);
            this.TesterTabControl.Controls.Add(this.KeithleyManualTab);
            // 
            // VersionNumber, and the button that opens the acceptance criteria (the test parameters file)
            // 
            this.VersionNumber = NewLabel("VersionNumber", "", 630, 6, 140);
            Button editAcceptanceCriteria = NewButton("EditAcceptanceCriteria", "Acceptance Criteria", 505, 0, new System.EventHandler(this.EditAcceptanceCriteriaFile_Click));
            // 
            // VALBEZA_F100BoardTester
            // 
            this.Controls.Add(this.VersionNumber);
            this.Controls.Add(editAcceptanceCriteria);
            this.Name = "VALBEZA_F100BoardTester";
            this.TesterTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
