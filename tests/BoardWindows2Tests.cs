/*
 * Drives the F100, H10 and H20 board windows and the F100 and H10 testers against DeviceSim boards
 * on an A500 loop controller. The checks cover both what the windows show and the bytes and floats
 * that end up in the boards' own blocks. Each test goes through WithA500, which builds the system,
 * makes it PSIApp.SelectedSystem, turns on diagnostic mode and starts every loop. It then hands
 * over the A500's first loop and, when serial boards are given, the 8-bit serial loop. Block and
 * Float read a board's block directly, so assertions see what a window sent rather than what it
 * displays. Tests that set PSIApp.TesterMode reset it in finally, and temporary folders are
 * deleted only after every assertion has passed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceSim;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.Test;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.PSI.Loops;
using PrivoVan.Screen_Controls;
using PrivoVan.UI.WindowsForms;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>
    /// These tests set the program's shared settings (PSIApp: tester mode, selected system, test parameters file), so they
    /// run when no other test does.
    /// </summary>
    [CollectionDefinition("BoardWindows2", DisableParallelization = true)]
    public class BoardWindows2Collection
    {
    }

    /// <summary>
    /// The F100, H10 and H20 windows and the F100 and H10 testers, each opened as the system tree opens it, on
    /// the boards of a running loop controller stand-in (an A500 on 127.0.0.1, found with Discover as the program finds it).
    /// </summary>
    [Collection("BoardWindows2")]
    public class BoardWindows2Tests
    {
        /// <summary>
        /// Finds the A500 whose loop holds the given boards (and a serial loop of the serial boards, if any), makes their
        /// system the selected one and starts it; body runs with the A500's loop (and the serial loop).
        /// </summary>
        private static void WithA500(int port, LoopBoard[] boards, Action<VALBEZALoop> body)
        {
            // Passes an empty serial board list, so no serial loop is built, and drops the second
            // loop argument, which is then null.
            WithA500(port, boards, new LoopBoard[0], (loop, serial) => body(loop));
        }

        private static void WithA500(int port, LoopBoard[] boards, LoopBoard[] serialBoards, Action<VALBEZALoop, VALBEZALoop> body)
        {
            // With no serial boards, null goes in place of a SerialLoop.
            StandIns.WithSystem(serialBoards.Length > 0 ? new SerialLoop(serialBoards) : null,
                new DeviceSim.LoopController(port, DeviceSim.LoopController.A500, boards), delegate(VALBEZASystem system)
            {
                // The system is selected and diagnostic mode set before the loops start, so the
                // windows opened in body find this system already in place.
                PSIApp.SelectedSystem = system;
                VALBEZABoard.DiagnosticMode = true;     // as Program sets it
                system.StartAllLoops();
                // Single demands exactly one loop controller, and loops[0] is its first loop;
                // SingleOrDefault yields null when there is no 8-bit loop.
                body(system.Loops.OfType<VALBEZALoopController>().Single().loops[0], system.Loops.OfType<VALBEZALoop8Bit>().SingleOrDefault());
            });
        }

        /// <summary>A block of the stand-in board: 0xF9 output, 0xF8 configuration, 0xF6 calibration, 0xF0 IO (with header).</summary>
        private static byte[] Block(LoopBoard board, byte get)
        {
            // The error code from Answer is discarded; only the returned block bytes are used.
            int error;
            return board.Answer(get, new byte[2], true, out error);
        }

        private static float Float(LoopBoard board, byte get, int offset)
        {
            // Reads the 4-byte float starting at that byte offset, in the machine's byte order.
            // For example, Float(board, 0xF9, 26) reads bytes 26 to 29 of the output block.
            return BitConverter.ToSingle(Block(board, get), offset);
        }

        private static T Get<T>(object o, string name)
        {
            // Members are named by strings, so each name here must match the window's or tester's
            // member name exactly.
            return Parts.Get<T>(o, name);
        }

        private static string Cell(DataGridView grid, int row, int column)
        {
            // Convert.ToString turns a null cell value into an empty string, so an empty cell
            // compares as "".
            return Convert.ToString(grid.Rows[row].Cells[column].Value);
        }

        private static Color Paint(DataGridView grid, int row, int column)
        {
            // Reads the colour set on the cell's own style, which is where the testers paint pass
            // and fail.
            return grid.Rows[row].Cells[column].Style.BackColor;
        }

        [Fact]
        public void F100WindowShowsItsCurrentOnTheScopeZeroesItAndSendsRangePeriodTrimAndCalibrationSource()
        {
            LoopBoard board = LoopBoard.Parse("F100:1");
            WithA500(5721, new[] { board }, delegate(VALBEZALoop loop)
            {
                // The F100 is the loop's only board, so it sits at index 0.
                VALBEZA_F100Board f100 = (VALBEZA_F100Board)loop.VALBEZABoardCollection[0];
                Gui.InWindow(() => new VALBEZA_F100BoardUI(f100), delegate(VALBEZA_F100BoardUI ui)
                {
                    // The board's fitted ranges fill the range list after Auto; its calibration shows with its valid lamps.
                    valbezaCombo range = Get<valbezaCombo>(ui, "RangeCombo");
                    // Five range entries and a gain calibration of exactly 1 must both appear
                    // before the lamps are checked.
                    Assert.True(Gui.Pump(() => range.Items.Count == 5 && Get<NumericEdit>(ui, "GainCal").Value == 1));
                    Assert.True(Get<Led>(ui, "led110").Value && Get<Led>(ui, "GainLed").Value);
                    Assert.False(Get<GroupBox>(ui, "ExternalBiasGroup").Enabled);

                    // The 2.5 nA on the board's input: on the scope and in the readout (nA).
                    NumericEdit current = Get<NumericEdit>(ui, "Current1");
                    valbezaScope scope = Get<valbezaScope>(ui, "Scope");
                    // The readout must be within 0.001 of 2.5, and the scope's first channel must
                    // hold more than three points.
                    Assert.True(Gui.Pump(() => Math.Abs(current.Value - 2.5) < 1e-3 && scope.Data[0].Count > 3));

                    // Zero: the average becomes the board's trim offset; the board's output read back lights Zeroed.
                    Get<Button>(ui, "ZeroButton").PerformClick();
                    // The readout is in nA but the board holds amperes: 2.5 nA becomes 2.5e-9 at
                    // byte 26 of the output block, matched within 1e-12.
                    Assert.True(Gui.Pump(() => Math.Abs(Float(board, 0xF9, 26) - 2.5e-9f) < 1e-12f));
                    // After zeroing, the Zeroed lamp lights and the Zero button is disabled until
                    // the zero is cleared.
                    Assert.True(Gui.Pump(() => Get<Led>(ui, "ZeroedLED").Value && !Get<Button>(ui, "ZeroButton").Enabled));
                    Get<Button>(ui, "ClearZeroButton").PerformClick();
                    // Clearing puts the trim back to exactly 0 and re-enables Zero.
                    Assert.True(Gui.Pump(() => Float(board, 0xF9, 26) == 0 && Get<Button>(ui, "ZeroButton").Enabled));

                    // The triggered source, range 2 (index 1), the 1 ms period, a trim, and the internal calibration current;
                    // the outputs read back after the replies show the source the board keeps.
                    ComboBox source = Get<ComboBox>(ui, "TriggerSourceCombo");
                    // Each setting below changes one field of the output block; the combined
                    // assertion after them checks all of them together.
                    source.SelectedIndex = 1;
                    range.SelectedIndex = 2;
                    Get<valbezaCombo>(ui, "PeriodCombo").SelectedIndex = 4;
                    Get<NumericEdit>(ui, "TrimOffset").Value = 1e-9;
                    Get<Switch>(ui, "CalCurrentSwitch").Value = true;
                    // Byte 8 follows the trigger source index (1), the float at 0 holds the period
                    // in seconds (0.001 for 1 ms), the float at 26 holds the trim, byte 21 follows
                    // the calibration current switch, and byte 19 follows the range index (2).
                    Assert.True(Gui.Pump(() => Block(board, 0xF9)[8] == 1 && Float(board, 0xF9, 0) == 0.001f
                        && Float(board, 0xF9, 26) == 1e-9f && Block(board, 0xF9)[21] == 1 && Block(board, 0xF9)[19] == 2));
                    // Once the board has replied, the source combo still shows index 1, so the
                    // board's own setting is what the window keeps.
                    Assert.True(Gui.Pump(() => Get<Led>(ui, "CalCurrentLED").Value && source.SelectedIndex == 1));
                });
            });
        }
        [Fact]
        public void F100TesterWithAnM10AndTheKeithleyRunsEveryTestPaintsEachResultAndWritesTheReportAndTheCsvLine()
        {
            // The "N" format gives 32 hex digits with no dashes, so each run gets its own folder
            // for reports and the CSV.
            string dir = Path.Combine(Path.GetTempPath(), "BoardWindows2Tests" + Guid.NewGuid().ToString("N"));
            string reports = Path.Combine(dir, "reports");
            string csv = Path.Combine(dir, "F100Data.csv");
            Directory.CreateDirectory(reports);
            LoopBoard f100Board = LoopBoard.Parse("F100:1"), m10Board = LoopBoard.Parse("M10:2");
            // Tester mode is set before the system is built and is reset in finally even when an
            // assertion throws.
            PSIApp.TesterMode = true;
            try
            {
                // The F100 on the A500 (its tester asks for one), the bench's M10 on a serial loop.
                WithA500(5722, new[] { f100Board }, new[] { m10Board }, delegate(VALBEZALoop loop, VALBEZALoop serial)
                {
                    VALBEZA_F100Board f100 = (VALBEZA_F100Board)loop.VALBEZABoardCollection[0];
                    // The M10 is the only board on the serial loop.
                    VALBEZA_M10Board m10 = (VALBEZA_M10Board)serial.VALBEZABoardCollection[0];
                    // The bench's M10 is calibrated.
                    VALBEZA_M10Board.DeviceCalibration calibration = m10.calibration;
                    // Sets every gain to 1.01 and every zero to 0.01 before Calibrate sends them.
                    for (int i = 0; i < calibration.gainOutput.Length; i++)
                    {
                        calibration.gainOutput[i] = 1.01f;
                        calibration.zeroOutput[i] = 0.01f;
                    }
                    m10.Calibrate(calibration);
                    m10.GetCalibration(0);
                    // Waits up to 10000 for the calibration, serial number and FPGA version to
                    // come back, since the versions are written into the ini file just below.
                    Assert.True(Gui.Pump(() => m10.calibration.zeroOutput[0] == 0.01f && m10.SystemConfiguration.serialNumber != null && m10.FPGAVersion != "0.0.0", 10000));
                    // The A500 is reached through the 9-bit loop's controller; its reported
                    // versions become the expected A500 versions.
                    VALBEZALoopController a500 = ((VALBEZALoop9Bit)loop).LoopController;
                    PSIApp.TestParametersIniFile = Path.Combine(dir, "TestParameters.ini");
                    // The expected device versions are copied from the live A500 and M10, and the
                    // data file and report folder point into the temporary folder.
                    // includeDataHeaders=True makes the CSV start with a header line.
                    File.WriteAllText(PSIApp.TestParametersIniFile, "[F100]\r\nprocedureFilePath=C:\\Procedures\\F100 Procedure.doc\r\ndataFilePath=" + csv
                        + "\r\nreportFileFolder=" + reports + "\r\nincludeDataHeaders=True\r\nA500_Hardware=" + a500.properties.versionHardware
                        + "\r\nA500_Device=" + a500.properties.versionPSI + "\r\nA500_Fpga=" + a500.properties.versionFPGA + "\r\nM10_Hardware="
                        + m10.HardwareVersion + "\r\nM10_Device=" + m10.DeviceVersion + "\r\nM10_Fpga=" + m10.FPGAVersion
                        + "\r\nInternalCalibration_GainLow=0.9\r\nInternalCalibration_GainHigh=1.1\r\nInternalCalibration_OffsetPct=1"
                        + "\r\nExternalCalibration_PctFullScale=1\r\nExternalCalibration_KeithleyOutputPercentageFullScale=0.9"
                        + "\r\nZeroNoise_MeanPctFullScale1uA=1\r\nZeroNoise_RMSPctFullScale1uA=1\r\nZeroNoise_MeanPctFullScale=0.5\r\nZeroNoise_RMSPctFullScale=0.5"
                        + "\r\nHV_Internal_FullScaleTolerance=0.01\r\nHV_Internal_CommandTolerance=0.02\r\nHV_External_FullScaleTolerance=0.01"
                        + "\r\nHV_External_CommandTolerance=0.02\r\n");

                    Gui.InWindow(() => new VALBEZA_F100BoardUI(f100), delegate(VALBEZA_F100BoardUI ui)
                    {
                        // The Test tab hosts the tester, given this board and the system's M10.
                        TabControl pages = Get<TabControl>(ui, "PagesTabControl");
                        // The tester hosted on the Test tab is looked up by its member name.
                        pages.SelectedTab = Get<TabPage>(ui, "TestTab");
                        VALBEZA_F100BoardTester tester = Get<VALBEZA_F100BoardTester>(ui, "valbeZa_F100BoardTester1");
                        // The tester must be holding the very M10 object from the serial loop and
                        // be enabled before anything is clicked.
                        Assert.True(Gui.Pump(() => Get<VALBEZA_M10Board>(tester, "m10") == m10 && tester.Enabled));
                        // This tab order is also the order of TabColors checked further down.
                        Assert.Equal(new[] { "Setup", "I/O", "Internal Calibration", "External Calibration", "Zero/Noise", "High Voltage", "Keithley" },
                            Get<TabControl>(tester, "TesterTabControl").TabPages.Cast<TabPage>().Select(p => p.Text));

                        // Without a tester name the run does not start: the setup is asked for.
                        Button start = Get<Button>(tester, "StartButton");
                        // The serial number and the four checkboxes are filled, but the tester
                        // name is left blank, so Start must refuse to run.
                        Get<TextBox>(tester, "SerialNumberInput").Text = "F100-0042";
                        foreach (string check in new[] { "TestVisualInspection", "Test24HourBurnIn", "TestUSB", "TestRS232" })
                            Get<CheckBox>(tester, check).Checked = true;
                        Assert.Contains("Please fill in all fields in Setup.", Gui.Message(() => start.PerformClick()));
                        // The refused start leaves testRunning false.
                        Assert.False(Get<bool>(tester, "testRunning"));

                        Get<TextBox>(tester, "TesterInput").Text = "QA";
                        start.PerformClick();
                        // Allows 5000 for the run to start and then up to 120000 for every test to
                        // finish.
                        Assert.True(Gui.Pump(() => Get<bool>(tester, "testRunning"), 5000));
                        Assert.True(Gui.Pump(() => !Get<bool>(tester, "testRunning"), 120000));

                        // I/O: the F100's inputs are not wired to the M10's outputs here, so they fail; no enhanced checks.
                        DataGridView io = Get<DataGridView>(tester, "IODataGrid");
                        // Rows 0 to 2 fail because the inputs are not wired; rows 3 and 4 are not
                        // run.
                        Assert.Equal(new[] { "FAIL", "FAIL", "FAIL", "N/A", "N/A" }, Enumerable.Range(0, 5).Select(r => Cell(io, r, 1)));
                        Assert.Equal(Color.Red, Paint(io, 0, 1));
                        // Internal calibration: gain 1 and zero offsets on the four fitted ranges pass, and are saved.
                        DataGridView gain = Get<DataGridView>(tester, "InternalCalibrationGainDataGrid");
                        DataGridView offsets = Get<DataGridView>(tester, "InternalCalibrationOffset1DataGrid");
                        // Row 0 of the gain grid shows the gain to three decimals. Offset row 3,
                        // the fourth fitted range, passes, and row 4 has no range fitted, so it
                        // shows N/A.
                        Assert.Equal("1.000", Cell(gain, 0, 1));
                        Assert.Equal(Color.Lime, Paint(offsets, 3, 1));
                        Assert.Equal("N/A", Cell(offsets, 4, 1));
                        // External calibration: the Keithley's current does not reach the stand-in's input, so each range fails.
                        DataGridView external = Get<DataGridView>(tester, "ExternalCalibrationDataGrid1");
                        // The commanded current is 0.9 of the 1 uA full scale
                        // (ExternalCalibration_KeithleyOutputPercentageFullScale=0.9), so 0.9e-6,
                        // formatted with three decimals of exponent notation in the current
                        // culture.
                        Assert.Equal(string.Format("{0:E3}", 0.9e-6), Cell(external, 0, 1));
                        // The measured column shows the board's steady 2.5e-9 instead, and that
                        // cell is painted red.
                        Assert.Equal(string.Format("{0:E3}", 2.5e-9), Cell(external, 0, 2));
                        Assert.Equal(Color.Red, Paint(external, 0, 2));
                        // Zero/noise: the steady 2.5 nA is within 1 % of the 1 uA range.
                        DataGridView zero = Get<DataGridView>(tester, "ZeroNoiseDataGrid1");
                        // The zero reading is 2.5e-9 A. The limit, 1 % of 1 uA, is 1e-8, so the
                        // result passes and is painted lime.
                        Assert.Equal(string.Format("{0:E3}", 2.5e-9), Cell(zero, 0, 1));
                        Assert.Equal(Color.Lime, Paint(zero, 0, 2));
                        // In tab order, Setup, Internal Calibration, Zero/Noise and High Voltage
                        // pass, while I/O and External Calibration fail.
                        Assert.Equal(new[] { Color.Lime, Color.Red, Color.Lime, Color.Red, Color.Lime, Color.Lime },
                            Get<Color[]>(tester, "TabColors").Take(6));

                        // The report is written inside the Shipped scope, which names the HTML
                        // template and the logo; the message box must report success.
                        using (new Shipped("ReportTemplates/F100ReportTemplate.html", "ReportTemplates/ptclogo.gif"))
                            Assert.Contains("written successfully", Gui.Message(() => Get<Button>(tester, "FileButton").PerformClick()));
                    });
                });
            }
            finally
            {
                // Reset here so later tests do not run in tester mode.
                PSIApp.TesterMode = false;
            }

            // Exactly one report must match F100_<serial number>_*.html.
            string report = Assert.Single(Directory.GetFiles(reports, "F100_F100-0042_*.html"));
            string html = File.ReadAllText(report);
            // No PUT_ placeholder from the template may be left unfilled.
            Assert.DoesNotContain("PUT_", html);
            Assert.Contains("<title>F100 Test Report - serial number: F100-0042</title>", html);
            Assert.Contains("QA", html);
            Assert.Contains("F100 Procedure.doc", html);
            // The internal calibration pass line carries the ini limits (0.9, 1.1 and 1), each
            // with three decimals.
            Assert.Contains("PASS (GainLow=0.900 GainHigh=1.100 Offset%=1.000)", html);
            Assert.Contains("<td>N/A</td>", html);
            // Grid images go into a folder beside the report, named after the report path without
            // its extension plus _images.
            Assert.True(File.Exists(Path.Combine(Path.ChangeExtension(report, null) + "_images", "ZeroNoiseDataGrid1.gif")));
            string[] lines = File.ReadAllLines(csv);
            // With headers on, the CSV holds a header line and one data line with the same number
            // of fields.
            Assert.Equal(2, lines.Length);
            Assert.Equal(lines[0].Split(',').Length, lines[1].Split(',').Length);
            // The data line starts with the tester name, the board type and the serial number.
            Assert.StartsWith("QA,F100,F100-0042,", lines[1]);
            // Reached only when every assertion above passes, so a failing run leaves its folder
            // behind.
            Directory.Delete(dir, true);
        }
        [Fact]
        public void F100TesterWithoutAnM10ReportsItForARunAndForEachTestInsteadOfThrowing()
        {
            PSIApp.TesterMode = true;
            // Uses the TestParameters.ini found in the test's base directory.
            PSIApp.TestParametersIniFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestParameters.ini");   // as shipped
            try
            {
                WithA500(5726, new[] { LoopBoard.Parse("F100:1") }, loop => Gui.Run(delegate
                {
                    // The tester is built on its own and given only the F100, so it has no M10.
                    VALBEZA_F100BoardTester tester = new VALBEZA_F100BoardTester();
                    tester.SetF100((VALBEZA_F100Board)loop.VALBEZABoardCollection[0]);
                    // Hosts the tester in a form 800 by 470.
                    Form host = Parts.Host(tester, 800, 470);
                    // Start reports the missing M10 in a message instead of throwing.
                    Assert.Contains("M10 object not initialized.", Gui.Message(() => Get<Button>(tester, "StartButton").PerformClick()));
                    foreach (string run in new[] { "RunIOButton", "RunInternalCalibrationButton", "RunExternalCalibrationButton", "RunZeroNoiseButton" })
                    {
                        Button button = Get<Button>(tester, run);
                        // Each run button's parent is cast to a TabPage and selected, so the
                        // button is on the visible page when it is clicked.
                        Get<TabControl>(tester, "TesterTabControl").SelectedTab = (TabPage)button.Parent;
                        Assert.Contains("M10 or B10 object not initialized.", Gui.Message(() => button.PerformClick()));
                    }
                    // None of the refused runs leaves testRunning set.
                    Assert.False(Get<bool>(tester, "testRunning"));
                    host.Close();
                }));
            }
            finally
            {
                PSIApp.TesterMode = false;
            }
        }
        [Fact]
        public void H10WindowShowsItsTwoInputsAndTemperatureSendsGainAndOffsetAndZeroesItsInputsAutomatically()
        {
            LoopBoard board = LoopBoard.Parse("H10:1");
            WithA500(5723, new[] { board }, delegate(VALBEZALoop loop)
            {
                VALBEZA_H10Board h10 = (VALBEZA_H10Board)loop.VALBEZABoardCollection[0];
                Gui.InWindow(() => new VALBEZA_H10BoardUI(h10), delegate(VALBEZA_H10BoardUI ui)
                {
                    // The two inputs (0.001 and 0.002 on the stand-in) on the scope and in the readouts; the board temperature.
                    valbezaScope scope = Get<valbezaScope>(ui, "Scope");
                    // Both inputs must match within 1e-6, the scope's second channel must hold
                    // more than three points, the temperature must read 25, and the first gain
                    // must read 1.
                    Assert.True(Gui.Pump(() => Math.Abs(Get<NumericEdit>(ui, "AnalogInDisplay0").Value - 0.001) < 1e-6
                        && Math.Abs(Get<NumericEdit>(ui, "AnalogInDisplay1").Value - 0.002) < 1e-6 && scope.Data[1].Count > 3
                        && Get<NumericEdit>(ui, "Temperature").Value == 25 && Get<NumericEdit>(ui, "InputGain1_1").Value == 1));

                    // A gain and an offset edited on the Diagnostic page go to the board's calibration.
                    Get<NumericEdit>(ui, "InputGain1_1").Value = 1.5;
                    Get<NumericEdit>(ui, "InputOffset2_2").Value = -0.01;
                    // In the calibration block, the float at byte 0 takes the first gain (1.5) and
                    // the float at byte 28 takes the last offset (-0.01).
                    Assert.True(Gui.Pump(() => Float(board, 0xF6, 0) == 1.5f && Float(board, 0xF6, 28) == -0.01f));

                    // Zero: initiated, confirmed, 500 samples on each range become the offsets; the gains stay.
                    Get<Button>(ui, "InitiateButton").PerformClick();
                    // Zero calibration needs a measurement running, so Initiate must light
                    // MeasuringLED first.
                    Assert.True(Gui.Pump(() => Get<Led>(ui, "MeasuringLED").Value));
                    Get<TabControl>(ui, "PagesTabControl").SelectedTab = Get<TabPage>(ui, "DiagnosticTabPage");
                    // The confirmation is answered Yes so that the zero proceeds.
                    Assert.Contains("Calibration factors will modified. Continue?", Gui.Message(() => Get<Button>(ui, "ZeroCalibration").PerformClick(), DialogResult.Yes));
                    // Green on the progress bar marks the end of the zero, given up to 60000.
                    Assert.True(Gui.Pump(() => Get<ProgressBar>(ui, "ZeroProgress").ForeColor == Color.Green, 60000));
                    // The eight floats at bytes 0, 4 and so on up to 28 hold four gains and then
                    // four offsets. The edited 1.5 stays, and the offsets become the inputs' 0.001
                    // and 0.002, so byte 28 goes from -0.01 to 0.002. Rounding to 6 places absorbs
                    // float error.
                    Assert.Equal(new[] { 1.5, 1, 1, 1, 0.001, 0.002, 0.001, 0.002 }, Enumerable.Range(0, 8).Select(i => Math.Round(Float(board, 0xF6, 4 * i), 6)));
                });
            });
        }

        [Fact]
        public void H20WindowShowsBothProbesAndSendsDacTargetCalibrationRangeAndPid()
        {
            LoopBoard board = LoopBoard.Parse("H20:1");
            WithA500(5724, new[] { board }, delegate(VALBEZALoop loop)
            {
                VALBEZA_H20Board h20 = (VALBEZA_H20Board)loop.VALBEZABoardCollection[0];
                Gui.InWindow(() => new VALBEZA_H20BoardUI(h20), delegate(VALBEZA_H20BoardUI ui)
                {
                    // Probe A at 25 C in 1.5, probe B at 24 C in -0.5: readouts, scope (four channels) and board temperature.
                    valbezaScope scope = Get<valbezaScope>(ui, "Scope");
                    // The probe readouts are compared exactly, the scope's fourth channel must
                    // hold data, the calibration must have its probe part, and probe B's range
                    // must start at index 0.
                    Assert.True(Gui.Pump(() => Get<NumericEdit>(ui, "DisplayField0").Value == 1.5 && Get<NumericEdit>(ui, "DisplayThermistor0").Value == 25
                        && Get<NumericEdit>(ui, "DisplayField1").Value == -0.5 && Get<NumericEdit>(ui, "DisplayThermistor1").Value == 24
                        && scope.Data[3].Count > 3 && Get<NumericEdit>(ui, "Temperature").Value == 25
                        && Get<VALBEZA_H20Board.DeviceCalibration>(ui, "_calibration").probe != null && Get<valbezaCombo>(ui, "RANGE_P2").SelectedIndex == 0));

                    // DAC A and target B are sent when their boxes are left.
                    NumericEdit dac = Get<NumericEdit>(ui, "DisplayDac0"), target = Get<NumericEdit>(ui, "DisplayTarget1");
                    dac.Value = 2;
                    // The Leave handler is called directly, since setting the value alone does not
                    // send it and no focus change happens here.
                    Parts.Call(ui, "DisplayDac0_Leave", dac, EventArgs.Empty);
                    target.Value = 0.75;
                    Parts.Call(ui, "DisplayTarget1_Leave", target, EventArgs.Empty);
                    // Calibration (probe A's output DAC gain, its temperature coefficient A0) and settings (probe B's range 10x,
                    // probe A's proportional term).
                    Get<NumericEdit>(ui, "H20_P1_OutputDACGain").Value = 1.25;
                    Get<NumericEdit>(ui, "PROBE_P1_tempCoA0").Value = 0.5;
                    Get<valbezaCombo>(ui, "RANGE_P2").SelectedIndex = 2;
                    Get<NumericEdit>(ui, "PID_P1_proportionalTerm").Value = 0.3;
                    // The IO block holds DAC A at byte 20 and target B at byte 32. The calibration
                    // block holds the DAC gain at byte 32 and A0 at byte 76. The configuration
                    // block holds probe B's range index in byte 53 and the proportional term at
                    // byte 12.
                    Assert.True(Gui.Pump(() => Float(board, 0xF0, 20) == 2 && Float(board, 0xF0, 32) == 0.75f && Float(board, 0xF6, 32) == 1.25f
                        && Float(board, 0xF6, 76) == 0.5f && Block(board, 0xF8)[53] == 2 && Float(board, 0xF8, 12) == 0.3f));

                    // Read back from the board: probe B's field on the scope now runs to 1/10 of the 1x full scale.
                    Assert.True(Gui.Pump(() => Get<double[]>(scope, "fullScaleValues")[2] == Get<double[]>(scope, "fullScaleValues")[0] / 10
                        && Get<NumericEdit>(ui, "H20_P1_OutputDACGain").Value == 1.25));
                });
            });
        }

        [Fact]
        public void H10TesterServoesTheMagnetOnTheChosenM10ByTheGaussmeterRunsOffsetAndNoiseAndWritesTheReport()
        {
            // A fresh folder doubles as the report folder, since reportFileFolder below points at
            // it.
            string dir = Path.Combine(Path.GetTempPath(), "BoardWindows2Tests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PSIApp.TestParametersIniFile = Path.Combine(dir, "TestParameters.ini");
            // kP=0.5 and kI=0.1 here are the gains the tester falls back to when its boxes are
            // left invalid.
            File.WriteAllText(PSIApp.TestParametersIniFile, "[H10]\r\nprocedureFilePath=C:\\Procedures\\H10 Procedure.doc\r\nreportFileFolder=" + dir
                + "\r\nadcOffsetTolerance=0.05\r\nkP=0.5\r\nkI=0.1\r\nm10Max=10\r\nm10Min=0\r\nfieldTolerance=0.005\r\ncalibrationToleranceKGauss=0.005"
                + "\r\ncalibrationTolerancePercent=0.01\r\ndBdTNoisePPTolerance=0.01\r\nfieldNoisePPTolerance=0.01\r\ndBdTNoiseRmsTolerance=0.005"
                + "\r\nfieldNoiseRmsTolerance=0.005\r\n");
            // Two M10s on the serial loop, so the choice in the combo decides which one the tester
            // drives.
            LoopBoard h10Board = LoopBoard.Parse("H10:1"), firstM10 = LoopBoard.Parse("M10:2"), secondM10 = LoopBoard.Parse("M10:3");
            PSIApp.TesterMode = true;
            try
            {
                WithA500(5725, new[] { h10Board }, new[] { firstM10, secondM10 }, delegate(VALBEZALoop loop, VALBEZALoop serial)
                {
                    VALBEZA_H10Board h10 = (VALBEZA_H10Board)loop.VALBEZABoardCollection[0];
                    Gui.InWindow(() => new VALBEZA_H10BoardUI(h10), delegate(VALBEZA_H10BoardUI ui)
                    {
                        Get<TabControl>(ui, "PagesTabControl").SelectedTab = Get<TabPage>(ui, "TestTab");
                        VALBEZA_H10BoardTester tester = Get<VALBEZA_H10BoardTester>(ui, "valbeZa_H10BoardTester1");
                        // The M10 chosen in "Available M10s" is the tester's.
                        ComboBox m10s = Get<ComboBox>(ui, "AvailableM10Combo");
                        // Both M10s must be listed before index 1, the second one, is chosen.
                        Assert.True(Gui.Pump(() => m10s.Items.Count == 2));
                        m10s.SelectedIndex = 1;
                        // Assert.Same checks that the tester holds the very same object as the
                        // serial loop's second board.
                        Assert.Same(serial.VALBEZABoardCollection[1], Get<VALBEZA_M10Board>(tester, "m10"));

                        // The setup, with the board's serial number.
                        Assert.True(Gui.Pump(() => Get<TextBox>(tester, "SerialNumberInput").Text == "SIM013-001"));
                        Get<TextBox>(tester, "TesterInput").Text = "QA";
                        Get<TextBox>(tester, "ProbeSerialNumber").Text = "P-7";
                        Get<TextBox>(tester, "ProbeHWRev").Text = "B";
                        Get<CheckBox>(tester, "TestVisualInspection").Checked = true;
                        Get<CheckBox>(tester, "Test24HourBurnIn").Checked = true;

                        // Offset and noise, from their tabs: the small input offsets pass and become the board's zeros.
                        TabControl tabs = Get<TabControl>(tester, "TesterTabControl");
                        tabs.SelectedTab = Get<TabPage>(tester, "OffsetTab");
                        Get<Button>(tester, "RunOffsetCalibration").PerformClick();
                        DataGridView offsets = Get<DataGridView>(tester, "OffsetDataGrid");
                        // The second wait, up to 30000 for the end of the run, starts only after
                        // the run has been seen starting.
                        Assert.True(Gui.Pump(() => Get<bool>(tester, "testRunning")) && Gui.Pump(() => !Get<bool>(tester, "testRunning"), 30000));
                        // TabColors[1] is the Offset tab's colour.
                        Assert.Equal(Color.Lime, Get<Color[]>(tester, "TabColors")[1]);
                        // Column 2 shows the four input offsets to four decimals.
                        Assert.Equal(new[] { "0.0010", "0.0020", "0.0010", "0.0020" }, Enumerable.Range(0, 4).Select(r => Cell(offsets, r, 2)));
                        // Calibration floats 4 to 7, at bytes 16 to 28, now hold the measured
                        // offsets as the board's zeros.
                        Assert.Equal(new[] { 0.001, 0.002, 0.001, 0.002 }, Enumerable.Range(4, 4).Select(i => Math.Round(Float(h10Board, 0xF6, 4 * i), 6)));
                        tabs.SelectedTab = Get<TabPage>(tester, "NoiseTab");
                        Get<Button>(tester, "RunNoiseTestButton").PerformClick();
                        Assert.True(Gui.Pump(() => Get<bool>(tester, "testRunning")) && Gui.Pump(() => !Get<bool>(tester, "testRunning"), 30000));
                        // TabColors[5] is the Noise tab's colour.
                        Assert.Equal(Color.Lime, Get<Color[]>(tester, "TabColors")[5]);
                        Assert.Equal("0.0020", Cell(Get<DataGridView>(tester, "NoiseDataGrid"), 1, 2));

                        // Back on the Setup page, the servo drives the M10's analog output 0 toward 1.5 kG from the
                        // gaussmeter's 1.0 kG.
                        tabs.SelectedTab = Get<TabPage>(tester, "SetupTabPage");
                        Get<Button>(tester, "HallProbeInitialize").PerformClick();
                        // A gain box left empty or holding no number keeps, and shows again, the gain it had.
                        Get<TextBox>(tester, "kPInput").Text = "";
                        Get<TextBox>(tester, "kIInput").Text = "x";
                        Parts.Call(tester, "kPInput_Leave", null, EventArgs.Empty);
                        Parts.Call(tester, "kIInput_Leave", null, EventArgs.Empty);
                        Assert.Equal("0.5 0.1", Get<TextBox>(tester, "kPInput").Text + " " + Get<TextBox>(tester, "kIInput").Text);
                        Get<TextBox>(tester, "RequestedField").Text = "1.5";
                        // The requested field is taken on Leave, before Start reads it.
                        Parts.Call(tester, "RequestedField_Leave", null, EventArgs.Empty);
                        Get<Button>(tester, "RequestedFieldStart").PerformClick();
                        // The chosen second M10's output block, read as a float from byte 1, must
                        // rise above 0.3 as the servo drives it.
                        Assert.True(Gui.Pump(() => Float(secondM10, 0xF9, 1) > 0.3f));
                        // The servo is cancelled before the report is written.
                        Get<Button>(tester, "RequestedFieldCancel").PerformClick();

                        using (new Shipped("ReportTemplates/H10ReportTemplate.html", "ReportTemplates/ptclogo.gif"))
                            Assert.Contains("written successfully", Gui.Message(() => Get<Button>(tester, "FileButton").PerformClick()));
                    });
                });
            }
            finally
            {
                PSIApp.TesterMode = false;
            }

            // The report goes straight into the folder and is named H10_<serial number>_*.html.
            string html = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "H10_SIM013-001_*.html")));
            Assert.DoesNotContain("PUT_", html);
            Assert.Contains("<title>H10 Test Report - serial number: SIM013-001</title>", html);
            Assert.Contains("P-7", html);
            // Reached only when every assertion above passes.
            Directory.Delete(dir, true);
        }
    }
}
