using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceSim;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.PSI.Loops;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>
    /// The I404, M10, M40, I3200 and B10 windows and their testers, each opened as the system tree opens it,
    /// against boards on a stand-in serial loop (and the Keithley 238 stand-in on GPIB).
    /// </summary>
    public class BoardWindows4Tests
    {
        /// <summary>
        /// Opens a serial loop of stand-in boards (if any) and an A500 loop controller stand-in on UDP 127.0.0.1 port (if any
        /// loops), with a sub-loop per entry of loops; the system finds and starts them as the program does, and the body runs
        /// while they poll.
        /// </summary>
        private static void WithSystem(string serialBoards, int port, string[] loops, Action<VALBEZASystem> body)
        {
            SerialLoop serial = serialBoards == null ? null : new SerialLoop(serialBoards.Split(' ').Select(LoopBoard.Parse).ToArray());
            DeviceSim.LoopController a500 = loops.Length == 0 ? null : new DeviceSim.LoopController(port, DeviceSim.LoopController.A500,
                loops.Select(l => l.Split(' ').Select(LoopBoard.Parse).ToArray()).ToArray());
            StandIns.WithSystem(serial, a500, delegate(VALBEZASystem system)
            {
                system.StartAllLoops();
                PSIApp.SelectedSystem = system;
                body(system);
            });
        }

        private static void WithLoop(string boards, Action<VALBEZALoop8Bit> body)
        {
            WithSystem(boards, 0, new string[0], system => body((VALBEZALoop8Bit)Assert.Single(system.Loops)));
        }

        private static void WithController(int port, Action<VALBEZALoopController> body, params string[] loops)
        {
            WithSystem(null, port, loops, system => body((VALBEZALoopController)Assert.Single(system.Loops)));
        }

        /// <summary>The messages the window put up (title: text), each answered with its default button.</summary>
        private static readonly List<string> Messages = new List<string>();

        /// <summary>The folder a folder dialog gets picked before its OK (none if null).</summary>
        private static string Folder;

        /// <summary>
        /// Opens the board's window as the system tree does, runs the body on the GUI thread and closes it. Message boxes are
        /// answered as they come up and kept in Messages; a folder dialog gets Folder.
        /// </summary>
        private static void InWindow<T>(Func<T> open, Action<T> body) where T : VALBEZABoardUI
        {
            Gui.Run(delegate
            {
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
                answer.Interval = 50;
                answer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.OfType<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        TreeView folders = box.Controls.OfType<TreeView>().FirstOrDefault();
                        if (folders != null)
                        {
                            if (Folder != null)
                                Get<FolderBrowserDialog>(folders, "parentDialog").SelectedPath = Folder;
                            ((IButtonControl)box.AcceptButton).PerformClick();
                            continue;
                        }
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        lock (Messages) Messages.Add(box.Text + ": " + (text != null ? text.GetValue(box) : ""));
                        box.Close();
                    }
                };
                answer.Start();
                T ui = open();
                ui.Show();
                try { body(ui); }
                finally { ui.Close(); answer.Dispose(); }
            });
        }

        /// <summary>A folder for a test's files, with a test-parameters file holding the section given.</summary>
        private static string Parameters(string section, params string[] keys)
        {
            string dir = Path.Combine(Path.GetTempPath(), "BoardWindows4Tests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Reports"));
            File.WriteAllText(Path.Combine(dir, "TestParameters.ini"), "[" + section + "]\r\nprocedureFilePath=C:\\Procedures\\" + section
                + " Procedure.doc\r\nreportFileFolder=" + Path.Combine(dir, "Reports") + "\r\ndataFilePath=" + Path.Combine(dir, "data.csv")
                + "\r\nincludeDataHeaders=True\r\n" + string.Join("\r\n", keys) + "\r\n");
            PSIApp.TestParametersIniFile = Path.Combine(dir, "TestParameters.ini");
            return dir;
        }

        /// <summary>Fills in the tester's Setup page as the test engineer does.</summary>
        private static void FillSetup(Control tester, string serial)
        {
            Get<TextBox>(tester, "TesterInput").Text = "QA";
            Get<TextBox>(tester, "SerialNumberInput").Text = serial;
            Get<TextBox>(tester, "DateInput").Text = "1/2/2030";
            Get<TextBox>(tester, "TimeInput").Text = "08:00";
            Get<CheckBox>(tester, "TestVisualInspection").Checked = true;
            Get<CheckBox>(tester, "Test24HourBurnIn").Checked = true;
            Get<CheckBox>(tester, "TestRS232").Checked = true;
        }

        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(10);
            Assert.True(condition());
        }

        /// <summary>The board's serial number once its system configuration has been read, else null.</summary>
        private static string Serial(VALBEZABoard board)
        {
            return board.SystemConfiguration.serialNumber == null ? null : board.SerialNumber();
        }

        private static T Get<T>(object o, string name) { return Parts.Get<T>(o, name); }

        [Fact]
        public void M10WindowDrivesItsOutputsShowsItsInputsCalibratesAndKeepsItsScaling()
        {
            WithLoop("M10:1", loop => InWindow(() => new VALBEZA_M10BoardUI((VALBEZA_M10Board)loop.VALBEZABoardCollection[0]), ui =>
            {
                VALBEZA_M10Board m10 = (VALBEZA_M10Board)loop.VALBEZABoardCollection[0];
                // The stand-in loops its outputs back to its inputs.
                Get<NumericEdit>(ui, "AnalogOut1Edit").Value = 2.5;
                Get<CheckBox>(ui, "DigOut3Check").Checked = true;
                Assert.True(Gui.Pump(() => Get<NumericEdit>(ui, "AnalogInDisplay1").Value == 2.5 && Get<Led>(ui, "DigInLed3").Value
                    && Get<NumericEdit>(ui, "Temperature").Value == 25 && Get<NumericEdit>(ui, "TriggerCount").Value > 0));
                // The label names the model the board reports.
                Assert.True(Gui.Pump(() => Get<Label>(ui, "DeviceLabel").Text == "M10-4 I/O Board"));
                // The temperature, right-aligned, is seen: its lime digits show on screen, not drawn under its spin buttons.
                Assert.True(Gui.Pump(() => Gui.ShowsColor(Get<NumericEdit>(ui, "Temperature"), System.Drawing.Color.Lime)), "temperature");

                // Range: the board's configuration comes back into the combo.
                ComboBox range = Get<ComboBox>(ui, "AnaIn2RangeCombo");
                Assert.True(Gui.Pump(() => range.Items.Count == 4));
                range.SelectedIndex = 2;
                Assert.True(Gui.Pump(() => m10.configuration.range != null && m10.configuration.range[1] == 2));

                // Factory calibration: read when the window opens, so an edited gain goes out in the whole record.
                Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 1;
                Assert.True(Gui.Pump(() => (bool)typeof(VALBEZA_M10BoardUI).GetField("_calibrationValid",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ui)));
                // Typed and left with Tab (the next field takes the focus), the gain is taken.
                Get<NumericEdit>(ui, "InputGain2_3").Focus();
                Get<NumericEdit>(ui, "InputGain2_3").Controls.OfType<TextBox>().Single().Text = "1.25";
                Get<NumericEdit>(ui, "InputGain2_4").Focus();
                Assert.True(Gui.Pump(() => m10.calibration.gainInput[2, 1] == 1.25f));

                // Temporary scaling is kept in M10_<serial>.ini beside the program.
                Assert.True(Gui.Pump(() => Serial(m10) == "SIM008-001"));
                string ini = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "M10_SIM008-001.ini");
                Get<NumericEdit>(ui, "Output_ScaleGain1").Value = 2;
                Get<TextBox>(ui, "Output_Units1").Text = "mA";
                Get<CheckBox>(ui, "UseTemporaryScaling").Checked = true;
                Get<Button>(ui, "CalibrateSave").PerformClick();
                Get<NumericEdit>(ui, "Output_ScaleGain1").Value = 1;
                Get<TextBox>(ui, "Output_Units1").Text = "";
                Get<Button>(ui, "CalibrateLoad").PerformClick();
                Assert.True(Gui.Pump(() => Get<NumericEdit>(ui, "Output_ScaleGain1").Value == 2 && Get<TextBox>(ui, "Output_Units1").Text == "mA"));
                // Loaded with its scaling on, the window shows the scaled units.
                Assert.Equal("mA", Get<Label>(ui, "Output1Units").Text);
                File.Delete(ini);
                // Where the file cannot be written, the user is told.
                Directory.CreateDirectory(ini);
                Messages.Clear();
                Get<Button>(ui, "CalibrateSave").PerformClick();
                Directory.Delete(ini);
                Assert.Single(Messages, m => m.Contains("Calibration could not be saved"));
            }));
        }

        [Fact]
        public void M40WindowDrivesEightChannelsCalibratesAndKeepsItsScalingWhilePolling()
        {
            WithLoop("M40:2", loop => InWindow(() => new VALBEZA_M40BoardUI((VALBEZA_M40Board)loop.VALBEZABoardCollection[0]), ui =>
            {
                VALBEZA_M40Board m40 = (VALBEZA_M40Board)loop.VALBEZABoardCollection[0];
                Get<NumericEdit>(ui, "AnalogOut6Edit").Value = -3.5;
                Get<CheckBox>(ui, "DigOut5Check").Checked = true;
                Get<CheckBox>(ui, "Polarity7Check").Checked = true;
                Assert.True(Gui.Pump(() => Get<NumericEdit>(ui, "AnalogInDisplay6").Value == -3.5 && Get<Led>(ui, "DigInLed5").Value
                    && Get<NumericEdit>(ui, "TriggerCount").Value > 0));
                m40.GetConfiguration(PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
                Assert.True(Gui.Pump(() => m40.configuration.digitalPolarity != null && m40.configuration.digitalPolarity[7]));

                // The calibration is read at open, before the temperature poll starts, so an edit is taken.
                Get<NumericEdit>(ui, "Temperature").Value = 0;
                Assert.True(Gui.Pump(() => Get<NumericEdit>(ui, "Temperature").Value == 25, 4000), "temperature");
                Get<NumericEdit>(ui, "OutputGain4").Value = 1.5;
                Assert.True(Gui.Pump(() => m40.calibration.gainOutput[4] == 1.5f));

                Assert.True(Gui.Pump(() => Serial(m40) == "SIM002-002"));
                string ini = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "M40_SIM002-002.ini");
                Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 1;
                // Scaling on a new window starts at gain 1: switched on, an output of 2 sends 2 V, and the input shows it.
                Get<CheckBox>(ui, "UseTemporaryScaling").Checked = true;
                Get<NumericEdit>(ui, "AnalogOut6Edit").Value = 2;
                Assert.True(Gui.Pump(() => Get<NumericEdit>(ui, "AnalogInDisplay6").Value == 2), "scaling");
                // Its Save, Load and Clear buttons are in view: inside the panel that holds them, on the page.
                Application.DoEvents();
                TabPage diagnostic = Get<TabPage>(ui, "DiagnosticTabPage");
                Func<Control, System.Drawing.Rectangle> onPage = c => diagnostic.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
                foreach (string name in new[] { "CalibrateSave", "CalibrateLoad", "CalibrateClear" })
                    Assert.True(onPage(Get<Control>(ui, "flowLayoutPanel3")).Contains(onPage(Get<Button>(ui, name))) && diagnostic.ClientRectangle.Contains(onPage(Get<Button>(ui, name))), name);
                Get<NumericEdit>(ui, "InputScaleGain3").Value = 4;
                Get<TextBox>(ui, "OutputScaleUnits0").Text = "mA";
                Get<Button>(ui, "CalibrateSave").PerformClick();
                Get<NumericEdit>(ui, "InputScaleGain3").Value = 1;
                Get<CheckBox>(ui, "UseTemporaryScaling").Checked = false;
                Get<Button>(ui, "CalibrateLoad").PerformClick();
                Assert.True(Gui.Pump(() => Get<NumericEdit>(ui, "InputScaleGain3").Value == 4));
                // Loaded with its scaling on, the window shows the scaled units and range.
                Assert.Equal("mA", Get<Label>(ui, "Output0Units").Text);
                Assert.Equal(40, Get<double>(Get<object>(ui, "Scope"), "_rangeHigh"));
                File.Delete(ini);
            }));
        }

        [Fact]
        public void M40TesterRunsTheDigitalLoopbackFromTheWindowAndWritesItsReportAndDataLine()
        {
            string dir = Parameters("M40", "A500_Hardware=1", "A500_Device=1.0", "A500_Fpga=1.0.0", "adcPPNoiseTolerance=0.01", "adcSlopeTolerance=0.01",
                "adcOffsetTolerance=0.01", "dacPPNoiseTolerance=0.01", "dacSlopeTolerance=0.01", "dacOffsetTolerance=0.01", "calibrationCheckTolerance=0.01", "xTalkTolerance=0.01");
            PSIApp.TesterModeM40 = true;
            try
            {
                WithController(5631, controller => InWindow(() => new VALBEZA_M40BoardUI((VALBEZA_M40Board)controller.loops[0].VALBEZABoardCollection[0]), ui =>
                {
                    Control tester = Get<Control>(ui, "valbeZa_M40BoardTester1");
                    Assert.True(tester.Enabled);
                    Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 4;
                    FillSetup(tester, "M40-7");
                    TabControl tabs = Get<TabControl>(tester, "TesterTabControl");
                    tabs.SelectedIndex = 1;
                    Get<Button>(tester, "RunDigitalIOLoopbackButton").PerformClick();
                    DataGridView grid = Get<DataGridView>(tester, "DigitalIOLoopbackDataGrid");
                    Assert.True(Gui.Pump(() => "Pass".Equals(grid.Rows[1].Cells[1].Value), 30000), "loopback");
                    Assert.Equal("Pass", grid.Rows[0].Cells[1].Value);
                    Assert.True(Gui.Pump(() => Get<Button>(tester, "StartButton").Enabled));
                    using (new Shipped("ReportTemplates/M40ReportTemplate.html", "ReportTemplates/ptclogo.gif"))
                        Get<Button>(tester, "FileButton").PerformClick();

                    // Cancelled while its patterns run, the loopback is not recorded as passed; run again, it runs and passes.
                    Button start = Get<Button>(tester, "StartButton");
                    Get<Button>(tester, "RunDigitalIOLoopbackButton").PerformClick();
                    Assert.True(Gui.Pump(() => grid.Rows[0].Cells[1].Style.BackColor == System.Drawing.Color.Yellow, 30000), "running");
                    Get<Button>(tester, "CancelButton").PerformClick();
                    Assert.True(Gui.Pump(() => start.Enabled, 30000), "cancelled");
                    Assert.NotEqual(System.Drawing.Color.Lime, Get<System.Drawing.Color[]>(tester, "TabColors")[1]);
                    Get<Button>(tester, "RunDigitalIOLoopbackButton").PerformClick();
                    Assert.True(Gui.Pump(() => "Pass".Equals(grid.Rows[1].Cells[1].Value), 30000), "run again");
                    Assert.True(Gui.Pump(() => start.Enabled));
                }), "M40:2");
                string report = File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(dir, "Reports"), "M40_M40-7_122030*.html")));
                Assert.Contains("<tr><td>Digital IO Loopback</td><td>PASS</td></tr>", report);
                Assert.Contains("HW: 1 Device: 1.0 FPGA: 1.0.0 SN: SIMCTRL001", report);
                Assert.Contains("M40_M40-7_122030_images/DigitalIOLoopbackDataGrid.gif", report);
                Assert.EndsWith("QA,M40,M40-7,1/2/2030,08:00,PASS,PASS,\r\n", File.ReadAllText(Path.Combine(dir, "data.csv")));
            }
            finally
            {
                PSIApp.TesterModeM40 = false;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void B10WindowShowsWhatItsBoardReportsAndItsTesterRunsItsChecksCancelsAndReports()
        {
            string dir = Parameters("B10");
            PSIApp.TesterMode = true;
            try
            {
                WithLoop("B10:3", loop => InWindow(() => new VALBEZA_B10BoardUI((VALBEZA_B10Board)loop.VALBEZABoardCollection[0]), ui =>
                {
                    VALBEZA_B10Board b10 = (VALBEZA_B10Board)loop.VALBEZABoardCollection[0];
                    Assert.True(Gui.Pump(() => Get<Label>(ui, "DeviceLabel").Text == "B10-A Board" && Serial(b10) == "SIM010-003"));
                    // Shown, the tester takes its setup from the board.
                    Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 4;
                    Control tester = Get<Control>(ui, "valbeZa_B10BoardTester1");
                    Assert.True(Gui.Pump(() => Get<TextBox>(tester, "B10_FirmwareRev").Text == "1.0"));
                    Assert.Equal("SIM010-003", Get<TextBox>(tester, "SerialNumberInput").Text);
                    FillSetup(tester, "B10-5");
                    Get<Button>(tester, "StartButton").PerformClick();
                    // The encoder checks turn the phases 1500 times each: the run is cancelled once the first has passed.
                    Assert.True(Gui.Pump(() => Get<CheckBox>(tester, "B10_TestEncoder1").Checked, 120000), "run");
                    Assert.All(new[] { "B10_TestDigitalAllLow", "B10_TestDigitalAllHigh", "B10_TestDigitalTravelLow", "B10_TestDigitalTravellingHigh" },
                        box => Assert.True(Get<CheckBox>(tester, box).Checked, box));
                    // The window follows the encoder the tester turned.
                    Assert.True(Gui.Pump(() => Get<NumericEdit>(ui, "EncoderA").Value == -500));
                    Get<Button>(tester, "CancelButton").PerformClick();
                    CheckBox encoder2 = Get<CheckBox>(tester, "B10_TestEncoder2");
                    Assert.True(Gui.Pump(() => encoder2.BackColor == System.Drawing.Color.Red, 10000));
                    Assert.False(encoder2.Checked);
                    // No report folder: File asks for one. OK with none picked writes nothing; the folder picked gets the report.
                    Directory.Delete(Path.Combine(dir, "Reports"));
                    Messages.Clear();
                    using (new Shipped("ReportTemplates/B10ReportTemplate.html", "ReportTemplates/ptclogo.gif"))
                        foreach (string folder in new[] { null, dir })
                        {
                            Folder = folder;
                            Get<Button>(tester, "FileButton").PerformClick();
                        }
                    Assert.Single(Messages, m => m.StartsWith("Success: "));
                }));
                string report = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "B10_B10-5_122030*.html")));
                Assert.Contains("<tr><td>Test Result</td><td>FAILED</td></tr>", report);
                Assert.Contains("<tr><td>Encoder 1</td><td>PASSED</td></tr>", report);
                Assert.Contains("<tr><td>Encoder 2</td><td>FAILED</td></tr>", report);
            }
            finally
            {
                PSIApp.TesterMode = false;
                Directory.Delete(dir, true);
            }
        }

        private static readonly string[] I3200Limits = { "A500_Hardware=1", "A500_Device=1.0", "A500_Fpga=1.0.0", "M10_Hardware=1", "M10_Device=1.0",
            "M10_Fpga=1.0.0", "B10_Hardware=1", "B10_Device=1.0", "B10_Fpga=1.0.0", "HV_Internal_FullScaleTolerance=0.01", "HV_Internal_CommandTolerance=0.01",
            "HV_External_FullScaleTolerance=0.01", "HV_External_CommandTolerance=0.01", "CalibrationCheck_HighTolerance=1.2", "CalibrationCheck_LowTolerance=0.85",
            "ZeroCurrentNoise_BigCap_Tolerance=5E-12", "ZeroCurrentNoise_SmallCap_Tolerance=5E-12", "ZeroCurrentAverage_BigCap_Tolerance=1E-12",
            "ZeroCurrentAverage_SmallCap_Tolerance=1E-12", "Offset_BigCap_Tolerance=1E-12", "Offset_SmallCap_Tolerance=1E-12",
            "ExternalCalibration_BigCap_Tolerance=5E-12", "ExternalCalibration_SmallCap_Tolerance=5E-12", "CrossTalk_SmallCap_Tolerance=1E-12",
            "CrossTalk_BigCap_Tolerance=1E-12", "contMeasureMin=-0.5", "contMeasureMax=0.5" };

        [Fact]
        public void I3200WindowOpensItsTesterWhichRefusesWithoutHelpersAndRunsItsTestsIntoTheirOwnPages()
        {
            string dir = Parameters("I3200", I3200Limits);
            PSIApp.TesterMode = true;
            try
            {
                WithSystem("M10:2 B10:3", 5633, new[] { "I3200:1" }, system =>
                {
                    VALBEZALoopController controller = system.Loops.OfType<VALBEZALoopController>().Single();
                    VALBEZA_M10Board m10 = (VALBEZA_M10Board)system.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10)[0];
                    VALBEZA_I3200Board i3200 = (VALBEZA_I3200Board)controller.loops[0].VALBEZABoardCollection[0];
                    WaitFor(() => Serial(i3200) == "SIM005-001" && Serial(m10) == "SIM008-002" && Serial(system.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_B10)[0]) == "SIM010-003");
                    // A factory-calibrated M10.
                    VALBEZA_M10Board.DeviceCalibration calibration = m10.calibration;
                    calibration.gainOutput[0] = 1.01f;
                    calibration.zeroOutput[0] = 0.02f;
                    m10.Calibrate(calibration);
                    // In a system with no M10 and B10 a run is refused with a message.
                    PSIApp.SelectedSystem = new VALBEZASystem();
                    InWindow(() => new VALBEZA_I3200BoardUI(i3200), ui =>
                    {
                        Control tester = Get<Control>(ui, "valbeZa_I3200BoardTester1");
                        Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 4;
                        Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 4;
                        Assert.Equal("None Available", Get<ComboBox>(ui, "AvailableB10Combo").Text);
                        Messages.Clear();
                        Get<Button>(tester, "RunGatesButton").PerformClick();
                        Assert.Equal(new[] { "Error: M10 or B10 object not initialized." }, Messages);
                    });
                    // In the system that holds them, the first M10 and B10 are handed to the tester.
                    PSIApp.SelectedSystem = system;
                    InWindow(() => new VALBEZA_I3200BoardUI(i3200), ui =>
                    {
                        Control tester = Get<Control>(ui, "valbeZa_I3200BoardTester1");
                        Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 4;
                        Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 4;
                        Assert.True(Gui.Pump(() => tester.Enabled && Get<TextBox>(tester, "SerialNumberInput").Text == "SIM005-001", 10000), "helpers");
                        FillSetup(tester, "I3200-9");
                        // The stand-ins are not wired to each other: the gate follows no M10 output, so each connector fails, in its own row.
                        Messages.Clear();
                        Get<Button>(tester, "RunGatesButton").PerformClick();
                        DataGridView gates = Get<DataGridView>(tester, "GatesDataGrid");
                        Assert.True(Gui.Pump(() => "FAIL".Equals(gates.Rows[1].Cells[1].Value), 20000), "gates");
                        Assert.Equal("FAIL", gates.Rows[0].Cells[1].Value);
                        Assert.All(Get<DataGridView>(tester, "ActuatorDataGrid").Rows.Cast<DataGridViewRow>(), r => Assert.Equal("", r.Cells[1].Value));
                        Assert.True(Gui.Pump(() => Get<Button>(tester, "StartButton").Enabled));
                        // Continuity: the ON and OFF reading of each connector the M10 reads, for the data line.
                        Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 1;
                        Get<Button>(tester, "RunContinuityButton").PerformClick();
                        Assert.True(Gui.Pump(() => Get<DataGridView>(tester, "ContinuityDataGrid").Rows[1].Cells["OFFValue"].Value != null
                            && Get<Button>(tester, "StartButton").Enabled, 20000), "continuity");
                        // Zero current: each channel's current over the sample time the board reports, for the data line.
                        Get<TabControl>(tester, "TesterTabControl").SelectedTab = Get<TabPage>(tester, "ZeroCurrentTab");
                        Get<Button>(tester, "RunZeroCurrentNoiseButton").PerformClick();
                        PrivoVan.Screen_Controls.valbezaLED zero = Get<PrivoVan.Screen_Controls.valbezaLED>(tester, "ZeroCurrentNoiseLED");
                        Assert.True(Gui.Pump(() => zero.Value && zero.OnColor != System.Drawing.Color.Yellow && Get<Button>(tester, "StartButton").Enabled, 30000), "zero current");
                        // On screen its graphs' captions show the result, as its LED does: the 10 pF one passes.
                        Assert.True(Gui.Pump(() => Gui.ShowsColor(Get<Control>(tester, "ZeroCurrentNoiseSmallCapGraph"), System.Drawing.Color.Lime)), "caption");
                        Assert.Empty(Messages);
                        using (new Shipped("ReportTemplates/I3200ReportTemplate.html", "ReportTemplates/ptclogo.gif"))
                            Get<Button>(tester, "FileButton").PerformClick();
                    });
                });
                string report = File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(dir, "Reports"), "I3200_I3200-9_122030*.html")));
                Assert.Contains("<tr><td>Gates</td><td>FAIL</td></tr>", report);
                Assert.Contains("<tr><td>High Voltage</td><td>N/A</td></tr>", report);
                Assert.Contains("SN: SIM010-003", report);
                Assert.Contains("I3200_I3200-9_122030_images/GatesDataGrid.gif", report);
                // The data line has a field for each column of its header.
                string[] data = File.ReadAllLines(Path.Combine(dir, "data.csv"));
                Assert.Equal(2, data.Length);
                Assert.Equal(data[0].Split(',').Length, data[1].Split(',').Length);
                Assert.Contains("ZeroCurrent_BigCap_Channel32_Noise", data[0]);
                Assert.DoesNotContain("NaN", data[1]);
            }
            finally
            {
                PSIApp.TesterMode = false;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void I404WindowShowsItsCurrentsPositionAndCalibrationAndSendsSettingsWithoutEchoingThem()
        {
            WithLoop("I404:4", loop => InWindow(() => new VALBEZA_I404BoardUI((VALBEZA_I404Board)loop.VALBEZABoardCollection[0]), ui =>
            {
                VALBEZA_I404Board i404 = (VALBEZA_I404Board)loop.VALBEZABoardCollection[0];
                // The stand-in reads n+1 nA on channel n and the beam at (0.25, -0.5); shown in nA.
                Assert.True(Gui.Pump(() => Math.Abs(Get<NumericEdit>(ui, "Current4").Value - 4) < 1e-6 && Math.Abs(Get<NumericEdit>(ui, "Current1").Value - 1) < 1e-6
                    && Get<NumericEdit>(ui, "XValEdit").Value == 0.25 && Get<NumericEdit>(ui, "YValEdit").Value == -0.5), "currents");
                // Its calibration: all channels valid, gain 1.
                Assert.True(Gui.Pump(() => Get<Led>(ui, "Calibrated3LED").Value && Get<NumericEdit>(ui, "CalGainCap1_2").Value == 1), "calibration");
                // The Main page's right column holds its Low Pass Filter and Data groups in view.
                Gui.ShownWithin(Get<Control>(ui, "flowLayoutPanel2"));
                Assert.True(Get<Control>(ui, "groupBox211").Visible && Get<Control>(ui, "groupBox115").Visible);

                // A period entered goes to the board once; read back, it is shown and not sent again.
                int periodReplies = 0;
                i404.SetPeriodIn += delegate { Interlocked.Increment(ref periodReplies); };
                PrivoVan.Screen_Controls.valbezaCombo period = Get<PrivoVan.Screen_Controls.valbezaCombo>(ui, "IntegrationPeriodCombo");
                period.Text = "0.02";
                Parts.Call(ui, "IntegrationPeriodCombo_UserChangeEvent");
                Assert.True(Gui.Pump(() => periodReplies == 1), "period");
                i404.GetOutput();
                Assert.True(Gui.Pump(() => ((VALBEZA_I404Board.DeviceOutput)i404.output).period == 0.02f && period.Text == "2.000E-002"), "output");
                Gui.Pump(() => false, 500);
                Assert.Equal(1, periodReplies);
                // In current mode the charge per period is shown: 4 nC over 20 ms is 200 nA.
                Assert.True(Gui.Pump(() => Math.Abs(Get<NumericEdit>(ui, "Current4").Value - 200) < 1e-3), "current mode");
                // The readings go to the scope at the times the period gives them.
                PrivoVan.UI.WindowsForms.valbezaScope scope = Get<PrivoVan.UI.WindowsForms.valbezaScope>(ui, "Scope");
                // Drawn as a strip, it plots them as the readouts show them.
                NationalInstruments.UI.ScatterPlot plot = Get<NationalInstruments.UI.WindowsForms.ScatterGraph>(scope, "scatterGraph1").Plots[2];
                Get<Button>(scope, "PlotModeStripButton").PerformClick();
                Assert.True(Gui.Pump(() => scope.LatestPlottedData != null && Math.Abs(scope.LatestPlottedData[2] - 150e-9) < 1e-12
                    && plot.GetYData().Length > 1 && Math.Abs(plot.GetYData().Last() - 150) < 1e-3), "plot");

                // The bias set point goes out; its readback lands in the readback field, not in the set point. Both lie clear of
                // the calibration tabs at the foot of the Diagnostic page.
                Get<TabControl>(ui, "PagesTabControl").SelectedTab = Get<TabPage>(ui, "DiagnosticTabPage");
                Application.DoEvents();
                System.Drawing.Rectangle bias = Get<GroupBox>(ui, "ExternalBiasGroup").Bounds;
                Assert.False(bias.IntersectsWith(Get<TabControl>(ui, "tabControl1").Bounds));
                Assert.True(Get<TabPage>(ui, "DiagnosticTabPage").ClientRectangle.Contains(bias));
                // So do the CONFIGURATION and Expert RESET panels; the Calibration tab holds gain rows 3 and 4, and the Compensation
                // tab's map check box and X/Y offsets lie clear of its table.
                foreach (string name in new[] { "panel2", "ResetPanel" })
                    Assert.False(Get<Panel>(ui, name).Bounds.IntersectsWith(Get<TabControl>(ui, "tabControl1").Bounds), name);
                Gui.ShownWithin(Get<TabPage>(ui, "tabPage1"));
                Assert.True(Get<Control>(ui, "CalGainCap0_3").Visible && Get<Control>(ui, "CalGainCap1_3").Visible);
                foreach (string name in new[] { "MapCompensatedValues", "groupBox26" })
                    Assert.False(Get<Control>(ui, name).Bounds.IntersectsWith(Get<Control>(ui, "tableLayoutPanel13").Bounds), name);
                Get<NumericEdit>(ui, "ExternalBias").Value = 300;
                Assert.True(Gui.Pump(() => Get<NumericEdit>(ui, "ExternalBiasReadback").Value == 300, 4000), "bias");
                Assert.Equal(300, Get<NumericEdit>(ui, "ExternalBias").Value);
                i404.GetOutput();
                Assert.True(Gui.Pump(() => ((VALBEZA_I404Board.DeviceOutput)i404.output).externalBias == 300), "bias set");
            }));
        }

        [Fact]
        public void I404TesterGetsItsHelpersFromTheWindowsListsRunsTheGatesTestAndReports()
        {
            string dir = Parameters("I404");
            PSIApp.TesterMode = true;
            try
            {
                WithLoop("I404:4 M10:5 B10:6", loop => InWindow(() => new VALBEZA_I404BoardUI((VALBEZA_I404Board)loop.VALBEZABoardCollection[0]), ui =>
                {
                    Control tester = Get<Control>(ui, "valbeZa_I404BoardTester1");
                    Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 4;
                    FillSetup(tester, "I404-3");
                    Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 1;
                    // No helper boards picked yet: a run is refused with a message.
                    Messages.Clear();
                    Get<Button>(tester, "RunGatesButton").PerformClick();
                    Assert.Equal(new[] { "Error: M10 or B10 object not initialized." }, Messages);

                    // The system's M10 and B10 are listed; picked, they go to the tester.
                    ComboBox m10s = Get<ComboBox>(ui, "AvailableM10Combo"), b10s = Get<ComboBox>(ui, "AvailableB10Combo");
                    Assert.True(Gui.Pump(() => m10s.Items.Count == 1 && b10s.Items.Count == 1));
                    m10s.SelectedIndex = 0;
                    b10s.SelectedIndex = 0;
                    // The M10's line 3 is not wired to the stand-in I404's gate: the gate stays low, so the inactive state passes and the active one fails.
                    Get<Button>(tester, "RunGatesButton").PerformClick();
                    ListBox active = Get<ListBox>(tester, "GatesTrueStateLB");
                    Assert.True(Gui.Pump(() => active.Items.Count == 1, 10000), "gates");
                    Assert.Equal("FAIL", active.Items[0]);
                    Assert.Equal("PASS", Get<ListBox>(tester, "GatesFalseStateLB").Items[0]);
                    // The Gates grid's Result column (Active, Inactive) and its LED are painted.
                    DataGridView gates = Get<DataGridView>(tester, "GatesDataGrid");
                    Assert.Equal(new object[] { "FAIL", "PASS" }, gates.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                    Assert.Equal(System.Drawing.Color.Red, gates.Rows[0].Cells[1].Style.BackColor);
                    Assert.Equal(System.Drawing.Color.Red, Get<PrivoVan.Screen_Controls.valbezaLED>(tester, "GatesLED").OnColor);
                    // On screen the LED turns from the run's yellow to the result's red.
                    Control led = Get<Control>(Get<PrivoVan.Screen_Controls.valbezaLED>(tester, "GatesLED"), "led1");
                    Assert.True(Gui.Pump(() => Gui.ShowsColor(led, System.Drawing.Color.Red)), "LED");
                    Assert.True(Gui.Pump(() => Get<Button>(tester, "StartButton").Enabled));
                    // No report folder: File asks for one and writes into the folder picked.
                    Directory.Delete(Path.Combine(dir, "Reports"));
                    Folder = dir;
                    using (new Shipped("ReportTemplates/I404ReportTemplate.html", "ReportTemplates/ptclogo.gif"))
                        Get<Button>(tester, "FileButton").PerformClick();
                    Assert.Contains(Messages, m => m.StartsWith("Success: ") && m.Contains("I404_I404-3_122030"));
                }));
                string report = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "I404_I404-3_122030*.html")));
                Assert.Contains("<tr><td>Gates</td><td>FAIL</td></tr>", report);
                Assert.Contains("I404_I404-3_122030_images/GatesDataGrid.gif", report);
            }
            finally
            {
                PSIApp.TesterMode = false;
                Directory.Delete(dir, true);
            }
        }
    }
}
