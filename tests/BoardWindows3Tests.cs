using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceSim;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.Test;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.PSI.Loops;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>
    /// The I200, I400 and IC101 windows and their testers, each on a serial loop of stand-in boards that is
    /// found and started as the program does it.
    /// </summary>
    public class BoardWindows3Tests
    {
        /// <summary>
        /// Finds the serial loop, adds it to the selected system and starts it; the body runs while it polls. Boards
        /// that discovery cannot tell apart (an M400 answers as an M40) are added to the loop as the user adds them.
        /// </summary>
        private static void WithLoop(SerialLoop serial, Action<VALBEZALoop> body, params VALBEZABoard[] added)
        {
            try
            {
                StandIns.WithSystem(serial, null, delegate(VALBEZASystem system)
                {
                    PSIApp.SelectedSystem = system;
                    foreach (VALBEZABoard board in added)
                    {
                        serial.Boards.Add(LoopBoard.Parse(board.GetType().Name.Substring(8, 4) + ":" + board.Address));
                        system.Loops[0].AddNewBoard(board);
                    }
                    system.StartAllLoops();
                    body(Assert.Single(system.Loops));
                });
            }
            finally
            {
                PSIApp.TesterMode = false;
            }
        }

        [Fact]
        public void I200WindowShowsItsReadoutSendsItsSettingsAndShowsThePidReadback()
        {
            LoopBoard board = LoopBoard.Parse("I200:1");
            WithLoop(new SerialLoop(board), loop => Gui.Run(delegate
            {
                VALBEZA_I200Board i200 = (VALBEZA_I200Board)loop.VALBEZABoardCollection[0];
                VALBEZA_I200BoardUI ui = new VALBEZA_I200BoardUI(i200);
                ui.Show();
                // The IO polls give the currents (2.5 and 5 nA, shown in nA) and count triggers; the slow polls read the
                // bias and the monitor (the stand-in gives 25).
                Assert.True(Gui.Pump(() => Parts.Get<NumericEdit>(ui, "TriggerCount").Value > 0 && Math.Abs(Parts.Get<NumericEdit>(ui, "Current2").Value - 5) < 1e-6
                    && Parts.Get<NumericEdit>(ui, "ExternalBiasReadback").Value == 25 && Parts.Get<NumericEdit>(ui, "MonitorAdc").Value == 25));
                // The window shows its pages with no scroll bars over them, and the Main page's right column (status, readout,
                // zero, averaging, DAC, ADC and digitals) is seen whole.
                Assert.False(ui.HorizontalScroll.Visible || ui.VerticalScroll.Visible);
                Gui.ShownWithin(Parts.Get<FlowLayoutPanel>(ui, "flowLayoutPanel2"));

                // Settings go to the board, which keeps them; its outputs come back to the Diagnostic page.
                Parts.Get<ComboBox>(ui, "RangeCombo").SelectedIndex = 1;
                Parts.Get<NumericEdit>(ui, "ResetTimeInput").Value = 20;
                Assert.True(Gui.Pump(() => Parts.Get<NumericEdit>(ui, "ResetTimeReadback0").Value == 20 && i200.output.range == 1e-9f));
                Assert.Equal("1.000E-009", Parts.Get<ComboBox>(ui, "RangeCombo").Text);
                // The SW1 front time takes the board's whole byte, as its back time does.
                Parts.Get<NumericEdit>(ui, "Sw1TimeFrontInput").Value = 200;
                Assert.True(Gui.Pump(() => Parts.Get<NumericEdit>(ui, "Sw1TimeFrontReadback").Value == 200));

                // Two subsamples of a 0.5 s period, infinite trigger points, current mode: each subsample's own charge (the
                // stand-in's steady 2.5 nC less the one before it) over 0.25 s is plotted, 10 nA and then none.
                Parts.Get<NumericEdit>(ui, "SubsamplesInput").Value = 2;
                Assert.True(Gui.Pump(() => i200.output.subSamples == 2));
                Parts.Get<PrivoVan.Screen_Controls.valbezaCombo>(ui, "IntegrationPeriodCombo").Text = "0.5";
                Parts.Call(ui, "IntegrationPeriodCombo_UserChangeEvent");
                TabControl pages = Parts.Get<TabControl>(ui, "PagesTabControl");
                pages.SelectedTab = Parts.Get<TabPage>(ui, "DiagnosticTabPage");
                Parts.Get<Button>(ui, "TriggerPointsInfiniteButton").PerformClick();
                pages.SelectedTab = Parts.Get<TabPage>(ui, "MainTabPage");
                Assert.True(Gui.Pump(() => i200.output.period == 0.5f && i200.output.triggerPoints == uint.MaxValue));
                CircularBuffer<double> plotted = Parts.Get<PrivoVan.UI.WindowsForms.valbezaScope>(ui, "Scope").Data[0];
                int from = plotted.Count;
                Assert.True(Gui.Pump(() => plotted.Count > from + 3));
                Assert.Contains(plotted.Skip(from + 1), v => Math.Abs(v - 1e-8) < 1e-12);
                Assert.Contains(0.0, plotted.Skip(from + 1));

                // The PID setup is read back as the board stored it; the servo's PID data is plotted, the profile turns on.
                // With no profile points yet, the profile is not turned on at the board.
                Parts.Get<TabControl>(ui, "TabData").SelectedIndex = 1;
                Parts.Get<Button>(ui, "PIDProfile").PerformClick();
                Parts.Get<NumericEdit>(ui, "PIDPoints").Value = 20;
                Assert.True(Gui.Pump(() => i200.pidSetup.profilePoints == 20));
                Assert.Equal(0, board.Outputs[44]);
                ScatterGraph profile = Parts.Get<ScatterGraph>(ui, "ProfilePlot");
                bool offGui = false;
                profile.Plots[0].DataChanged += delegate { offGui |= profile.InvokeRequired; };
                Parts.Get<Button>(ui, "PIDServo").PerformClick();
                Assert.True(Gui.Pump(() => Parts.Get<Led>(ui, "PIDServoLED").Value && profile.Plots[0].HistoryCount > 0));
                Assert.False(offGui, "PID data plotted off the GUI thread");
                Parts.Get<Button>(ui, "PIDProfile").PerformClick();
                Assert.True(Gui.Pump(() => Parts.Get<Led>(ui, "PIDProilfeLED").Value));
                ui.Close();
            }));
        }

        [Fact]
        public void I400WindowShowsFourCurrentsThePositionItsGaugesBiasReadbacksAndCalibrationAndSendsItsSettings()
        {
            WithLoop(new SerialLoop(LoopBoard.Parse("I400:1")), loop => Gui.Run(delegate
            {
                VALBEZA_I400Board i400 = (VALBEZA_I400Board)loop.VALBEZABoardCollection[0];
                VALBEZA_I400BoardUI ui = new VALBEZA_I400BoardUI(i400);
                ui.Show();
                Func<string, double> value = name => Parts.Get<NumericEdit>(ui, name).Value;
                // 1, 2, 3 and 4 nC per period, shown in nA; quadrant position X = (1 + 3 - 2 - 4) / 10, Y = (1 + 2 - 3 - 4) / 10.
                Assert.True(Gui.Pump(() => i400.output.period > 0 && Math.Abs(value("Current4") - 4 / i400.output.period) < 1e-3 / i400.output.period
                    && Math.Abs(value("XValEdit") + 0.2) < 1e-6 && Math.Abs(value("YValEdit") + 0.4) < 1e-6), "step 1");
                // Gauges and bias readbacks (the stand-in answers 25) go to the readouts; the set values keep the board's (0).
                Assert.True(Gui.Pump(() => value("Temperature") == 25 && value("MonitorVoltage") == 25 && value("SignalBiasReadback") == 25 && value("ExternalBiasReadback") == 25), "step 2");
                Assert.Equal(0, value("SignalBias"));
                // The user gains per capacitor and channel, valid.
                Assert.True(Gui.Pump(() => Math.Abs(value("CalGainCap1_3") - 1.07) < 1e-6 && Parts.Get<Led>(ui, "Calibrated3LED").Value), "step 3");
                Parts.Get<TabControl>(ui, "GraphTabControl").SelectedIndex = 2;
                Assert.True(Gui.Pump(() => Parts.Get<ScatterGraph>(ui, "QuadrantGraph").Plots[0].HistoryCount > 0), "step 4");

                // Bias and its maximum, and the HV calibration, reach the board, which keeps them; the window reads them back.
                Parts.Get<NumericEdit>(ui, "SignalBiasMax").Value = 500;
                Assert.True(Gui.Pump(() => i400.configuration.signalBiasMax == 500), "step 5");
                Parts.Get<NumericEdit>(ui, "ExternalBias").Value = 100;
                Assert.True(Gui.Pump(() => i400.output.externalBias == 100), "step 6");
                Assert.Equal(100, value("ExternalBias"));
                Parts.Get<NumericEdit>(ui, "SignalInputGain").Value = 2;
                Parts.Call(ui, "I400_DeviceExtraIn", new VALBEZA_I400Board.DeviceExtra { hvGainSignal = 3 });
                Assert.True(Gui.Pump(() => value("SignalInputGain") == 3), "step 7");
                i400.GetExtra(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                Assert.True(Gui.Pump(() => value("SignalInputGain") == 2), "step 8");

                // A period typed and a range picked from its list stay set when the outputs are read again.
                PrivoVan.Screen_Controls.valbezaCombo period = Parts.Get<PrivoVan.Screen_Controls.valbezaCombo>(ui, "IntegrationPeriodCombo");
                PrivoVan.Screen_Controls.valbezaCombo range = Parts.Get<PrivoVan.Screen_Controls.valbezaCombo>(ui, "RangeCombo");
                period.Text = "0.002";
                Parts.Call(ui, "IntegrationPeriodCombo_UserChangeEvent");
                range.SelectedIndex = range.FindStringExact("1 nA");
                Parts.Call(ui, "RangeCombo_UserChangeEvent");
                Assert.True(Gui.Pump(() => i400.output.period == 2e-3f && i400.output.range == 1e-9f), "step 9");
                i400.GetOutput();
                Gui.Pump(() => false, 1000);
                Assert.Equal(new[] { 2e-3f, 1e-9f }, new[] { i400.output.period, i400.output.range });
                Assert.Equal("2.000E-003 1.000E-009", period.Text + " " + range.Text);
                ui.Close();
            }));
        }

        [Fact]
        public void I400TesterWantsAnM400RunsATestPaintsTheResultAndFilesItsTextReport()
        {
            string dir = Path.Combine(Path.GetTempPath(), "BoardWindows3Tests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PSIApp.TestParametersIniFile = Parameters(dir, "I400");
            PSIApp.TesterMode = true;
            VALBEZA_M400BoardUI._M400Object = null;
            VALBEZA_M400Board m400 = new VALBEZA_M400Board();
            m400.Address = 2;
            LoopBoard board = LoopBoard.Parse("I400:1");
            VALBEZABoard.DiagnosticMode = true;     // as Program sets it
            SerialLoop serial = new SerialLoop(board);
            WithLoop(serial, loop => Gui.Run(delegate
            {
                VALBEZA_I400Board i400 = (VALBEZA_I400Board)loop.VALBEZABoardCollection[0];
                VALBEZA_I400BoardUI ui = new VALBEZA_I400BoardUI(i400);
                ui.Show();
                Parts.Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 4;
                VALBEZA_I400BoardTester tester = Parts.Get<VALBEZA_I400BoardTester>(ui, "valbeZa_I400BoardTester1");
                ComboBox m400s = Parts.Get<ComboBox>(ui, "AvailableM400Combo");
                Assert.True(Gui.Pump(() => m400s.Items.Count == 1));

                // The M400 is picked while no M400 window is open: the tester has nothing to read it through.
                m400s.SelectedIndex = 0;
                DataGridView setup = Parts.Get<DataGridView>(tester, "SetupDataGrid");
                Assert.True(Gui.Pump(() => setup.Rows.Count == 5));
                Parts.Get<Button>(tester, "ResetButton").PerformClick();    // every result back to untested
                Parts.Get<TextBox>(tester, "TesterInput").Text = "QA";
                foreach (string check in new[] { "TestVisualInspection", "Test24HourBurnIn", "TestUSB", "TestRS232" })
                    Parts.Get<CheckBox>(tester, check).Checked = true;
                // The operator confirms the HV supplies the board reports (no supply: not in the shipped lists).
                setup.Rows[2].Cells[2].Value = setup.Rows[2].Cells[1].Value;
                setup.Rows[3].Cells[2].Value = setup.Rows[3].Cells[1].Value;
                Assert.Contains("No M400 selected!", Gui.Message(() => Parts.Get<Button>(tester, "StartButton").PerformClick()));
                Assert.True(Parts.Get<Button>(tester, "StartButton").Enabled && Parts.Get<Button>(tester, "FileButton").Enabled, "refused, buttons left enabled");

                // With the M400's window open the tester takes the M400; the zero-current test runs and passes.
                VALBEZA_M400BoardUI m400ui = new VALBEZA_M400BoardUI(m400);
                m400ui.Show();
                m400s.SelectedIndex = -1;
                m400s.SelectedIndex = 0;
                Parts.Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 2;
                Parts.Get<Button>(tester, "RunZeroCurrentButton").PerformClick();
                Assert.True(Gui.Pump(() => Parts.Get<Color[]>(tester, "TabColors")[2] == Color.Lime, 30000));
                // Filed now, the report's Board Status line gives the initial state's (calibration) result, not run, not the zero current's.
                Assert.True(Gui.Pump(() => Parts.Get<Button>(tester, "FileButton").Enabled));
                Parts.Get<SaveFileDialog>(tester, "ReportSave").InitialDirectory = dir;
                Parts.WithModal<Form>(() => Parts.Get<Button>(tester, "FileButton").PerformClick(), f => f.AcceptButton.PerformClick());
                string early = Assert.Single(Directory.GetFiles(dir, "I400_SIM001-001_*.txt"));
                Assert.Contains("PASSED\tInitial Zero Current\nFAILED\tBoard Status\n", File.ReadAllText(early));
                File.Delete(early);
                // A full run asks for the cables off before the HV zero current and ends once that is answered.
                Button start = Parts.Get<Button>(tester, "StartButton");
                Assert.True(Gui.Pump(() => start.Enabled));
                Assert.Equal("Remove cables for HV Zero Current Test", Gui.Message(delegate
                {
                    start.PerformClick();
                    Assert.True(Gui.Pump(() => !start.Enabled) && Gui.Pump(() => start.Enabled, 120000), "the run did not end");
                }).Trim());
                DataGridView zero = Parts.Get<DataGridView>(tester, "ZeroCurrentDataGrid");
                Assert.IsType<AddValue>(zero.Rows[7].Cells[2].Value);
                Assert.Equal("10", zero.Rows[0].Cells[0].Value);

                Assert.True(Gui.Pump(() => Parts.Get<Button>(tester, "FileButton").Enabled));
                Parts.WithModal<Form>(() => Parts.Get<Button>(tester, "FileButton").PerformClick(), f => f.AcceptButton.PerformClick());

                // A board with a 1000 V external supply: its test cancelled at the 100 V step drives the supply back to 0 V.
                BitConverter.GetBytes((short)1000).CopyTo(Parts.Get<byte[][]>(board, "blocks")[2], 8);
                i400.GetValue();
                Assert.True(Gui.Pump(() => i400.value.maxExternalHV == 1000), "maximum");
                Parts.Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 4;
                Button runExternal = Parts.Get<Button>(tester, "RunExternalHVPSButton");
                runExternal.PerformClick();
                // The window's poll of a bias readback, five times a second, so each step gets its ten readings in time.
                DateTime poll = DateTime.MinValue;
                Func<Action, Func<bool>, int, bool> pumpPolling = (getBias, done, timeout) => Gui.Pump(delegate
                {
                    if (DateTime.Now > poll)
                    {
                        getBias();
                        poll = DateTime.Now.AddMilliseconds(200);
                    }
                    return done();
                }, timeout);
                Assert.True(pumpPolling(() => i400.GetExternalBias(PSIMessageConcurrency.Delayed, PSIMessagePriority.Normal),
                    () => BitConverter.ToInt16(board.Outputs, 24) == 100, 30000), "100 V step");
                Parts.Get<Button>(tester, "CancelButton").PerformClick();
                Assert.True(Gui.Pump(() => runExternal.Enabled, 10000), "cancelled");
                Assert.Equal(0, BitConverter.ToInt16(board.Outputs, 24));
                // Run after that cancel, the temperature test runs: the reading with the M400's outputs 12 and 13 high goes to the
                // row of the Output1 limits (row 1) and is checked against them; the one with them low goes to the Output0 row.
                DataGridView temperature = Parts.Get<DataGridView>(tester, "TemperatureDataGrid");
                List<string> readings = new List<string>();
                temperature.CellValueChanged += (sender, e) =>
                {
                    if (e.ColumnIndex == 1 && (string)temperature[1, e.RowIndex].Value != "---")
                        readings.Add(e.RowIndex + ":" + (serial.Boards[1].Outputs[1] >> 4 & 3));
                };
                Parts.Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 7;
                Button runTemperature = Parts.Get<Button>(tester, "RunTemperatureButton");
                runTemperature.PerformClick();
                Assert.True(Gui.Pump(() => readings.Count == 2 && runTemperature.Enabled, 30000), "temperature");
                Assert.Equal(new[] { "1:3", "0:0" }, readings);
                // A 1000 V signal supply whose readback stays at 25 V fails its steps: its LED, which the report reads, ends red.
                BitConverter.GetBytes((short)1000).CopyTo(Parts.Get<byte[][]>(board, "blocks")[2], 6);
                i400.GetValue();
                Assert.True(Gui.Pump(() => i400.value.maxSignalHV == 1000), "signal maximum");
                Parts.Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 5;
                Button runInternal = Parts.Get<Button>(tester, "RunInternalHVPSButton");
                runInternal.PerformClick();
                Assert.True(Gui.Pump(() => !runInternal.Enabled) && pumpPolling(() => i400.GetSignalBias(PSIMessageConcurrency.Delayed, PSIMessagePriority.Normal),
                    () => runInternal.Enabled, 120000), "internal HVPS");
                Assert.Equal(Color.Red, Parts.Get<PrivoVan.Screen_Controls.valbezaLED>(tester, "InternalHVPSLED").OnColor);
                m400ui.Close();
                ui.Close();
            }), m400);
            string report = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "I400_SIM001-001_*.txt")));
            Assert.Contains("I400 Tester Report", report);
            Assert.Contains("---Zero Current---PASSED", report);
            Assert.Contains("10\t\t0\t\t", report);
            Assert.Contains("PASSED\tTemperature\n", report);
            Assert.Contains("Test engineer: QA", report);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void IC101WindowShowsItsReadoutCapacitorsBiasAndCalibrationAndSendsItsSettings()
        {
            WithLoop(new SerialLoop(LoopBoard.Parse("IC101:1")), loop => Gui.Run(delegate
            {
                VALBEZA_IC101Board ic101 = (VALBEZA_IC101Board)loop.VALBEZABoardCollection[0];
                VALBEZA_IC101BoardUI ui = new VALBEZA_IC101BoardUI(ic101);
                ui.Show();
                Func<string, double> value = name => Parts.Get<NumericEdit>(ui, name).Value;
                // The calibration read at the start shows, and the display is zeroed with it.
                Assert.True(Gui.Pump(() => value("CalGainCap1_0") == 1 && Parts.Get<Led>(ui, "Calibrated0LED").Value && Parts.Get<Led>(ui, "ZeroedLED").Value));
                ComboBox capacitors = Parts.Get<ComboBox>(ui, "CapacitorCombo");
                Assert.Equal(new[] { "10", "1000" }, capacitors.Items.Cast<object>().Select(o => o.ToString()));
                // Unzeroed: 2.5 nC in a 1 s period, shown in nA; the bias readback (the stand-in answers 25) in its readout only.
                Parts.Get<Button>(ui, "ClearZeroButton").PerformClick();
                Assert.True(Gui.Pump(() => Math.Abs(value("Current1") - 2.5) < 1e-4 && value("TriggerCount") > 0 && value("ExternalBiasReadback") == 25));
                Assert.Equal(0, value("ExternalBias"));
                // The LEDs are seen, and on the Diagnostic page the bias group's set, max and readback edits are seen whole.
                Parts.Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 1;
                Gui.ShownWithin(new[] { "ZeroedLED", "MeasuringLED", "TriggeringLED", "GatedLED", "Calibrated0LED", "CalCurrentLED" }
                    .Select(name => Parts.Get<Led>(ui, name)).ToArray());
                Gui.ShownWithin(Parts.Get<GroupBox>(ui, "ExternalBiasGroup"));

                // Capacitor, resolution and switch time go to the board; the switch time reads its setup back.
                capacitors.SelectedIndex = 1;
                Parts.Get<ComboBox>(ui, "Resolution").SelectedIndex = 2;
                Parts.Get<NumericEdit>(ui, "Sw1TimeFrontInput").Value = 7;
                Assert.True(Gui.Pump(() => value("Sw1TimeFrontReadback") == 7));
                VALBEZA_IC101Board.DeviceOutput output = (VALBEZA_IC101Board.DeviceOutput)ic101.output;
                Assert.Equal(1, output.capacitor);
                Assert.Equal(18, output.resolution);
                Assert.Equal(2, Parts.Get<ComboBox>(ui, "Resolution").SelectedIndex);
                ui.Close();
            }));
        }

        [Fact]
        public void IC101TesterWantsItsM10AndB10ChecksTheCalibrationAndFilesItsReport()
        {
            string dir = Path.Combine(Path.GetTempPath(), "BoardWindows3Tests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PSIApp.TestParametersIniFile = Parameters(dir, "IC101");
            PSIApp.TesterMode = true;
            // Without a B10 on the loop a run is refused.
            WithLoop(new SerialLoop(LoopBoard.Parse("IC101:1"), LoopBoard.Parse("M10:2")), loop => Gui.Run(delegate
            {
                VALBEZA_IC101BoardUI ui = new VALBEZA_IC101BoardUI((VALBEZA_IC101Board)loop.VALBEZABoardCollection[0]);
                ui.Show();
                Parts.Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 4;
                Assert.True(Gui.Pump(() => Parts.Get<ComboBox>(ui, "AvailableM10Combo").Items.Count == 1));
                VALBEZA_IC101BoardTester tester = Parts.Get<VALBEZA_IC101BoardTester>(ui, "valbeZa_IC101BoardTester1");
                Assert.Contains("M10 or B10 object not initialized.", Gui.Message(() => Parts.Get<Button>(tester, "StartButton").PerformClick()));
                ui.Close();
            }));
            PSIApp.TesterMode = true;
            WithLoop(new SerialLoop(LoopBoard.Parse("IC101:1"), LoopBoard.Parse("M10:2"), LoopBoard.Parse("B10:3")), loop => Gui.Run(delegate
            {
                VALBEZA_IC101BoardUI ui = new VALBEZA_IC101BoardUI((VALBEZA_IC101Board)loop.VALBEZABoardCollection[0]);
                ui.Show();
                Parts.Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 4;
                Assert.True(Gui.Pump(() => Parts.Get<ComboBox>(ui, "AvailableB10Combo").Items.Count == 1));
                VALBEZA_IC101BoardTester tester = Parts.Get<VALBEZA_IC101BoardTester>(ui, "valbeZa_IC101BoardTester1");
                Parts.Get<Button>(tester, "ResetButton").PerformClick();

                // The board's stored calibration is within limits: the check passes and saves it.
                Parts.Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 4;
                Parts.Get<Button>(tester, "RunCalibrationCheckButton").PerformClick();
                Assert.True(Gui.Pump(() => Parts.Get<Color[]>(tester, "TabColors")[4] == Color.Lime, 20000));
                DataGridView table = Parts.Get<DataGridView>(tester, "CalibrationCheckTable");
                Assert.Equal(4, table.Rows.Count);
                Assert.Equal(1000, table.Rows[3].Cells[1].Value);

                Parts.Get<TextBox>(tester, "TesterInput").Text = "QA";
                Assert.True(Gui.Pump(() => Parts.Get<Button>(tester, "FileButton").Enabled));
                Parts.WithModal<Form>(() => Parts.Get<Button>(tester, "FileButton").PerformClick(), f => f.Close());
                ui.Close();
            }));
            string report = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "IC101_SIM015-001_*.html")));
            Assert.Contains("<td>Calibration Check</td><td>PASSED</td>", report);
            Assert.Contains("<td>Gates</td><td>FAILED</td>", report);
            Assert.Contains("<td>Test Engineer</td><td>QA</td>", report);
            Directory.Delete(dir, true);
        }

        // Where the build puts the shipped data files (beside the exe and this assembly).
        private static readonly string Shipped = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// A test-parameters file with the shipped section of a tester, its report and data files put in dir; the shipped
        /// report templates are put where the tester looks for them (Application.StartupPath, the test host's folder).
        /// </summary>
        private static string Parameters(string dir, string section)
        {
            new Shipped(Directory.GetFiles(Path.Combine(Shipped, "ReportTemplates")).Select(file => "ReportTemplates/" + Path.GetFileName(file)).ToArray());
            string[] lines = File.ReadAllLines(Path.Combine(Shipped, "TestParameters.ini"));
            int start = Array.IndexOf(lines, "[" + section + "]");
            List<string> ini = new List<string>();
            for (int i = start; i < lines.Length && (i == start || !lines[i].StartsWith("[")); i++)
                ini.Add(lines[i].StartsWith("reportFileFolder=") ? "reportFileFolder=" + dir
                    : lines[i].StartsWith("dataFilePath=") ? "dataFilePath=" + Path.Combine(dir, "data.csv") : lines[i]);
            string path = Path.Combine(dir, "TestParameters.ini");
            File.WriteAllLines(path, ini);
            return path;
        }

        [Fact]
        public void I200TesterWantsItsM10AndB10RunsATestWithTheKeithleyPaintsTheResultAndFilesItsReport()
        {
            string dir = Path.Combine(Path.GetTempPath(), "BoardWindows3Tests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PSIApp.TestParametersIniFile = Parameters(dir, "I200");
            PSIApp.TesterMode = true;
            WithLoop(new SerialLoop(LoopBoard.Parse("I200:1"), LoopBoard.Parse("M10:2"), LoopBoard.Parse("B10:3")), loop => Gui.Run(delegate
            {
                VALBEZA_I200BoardUI ui = new VALBEZA_I200BoardUI((VALBEZA_I200Board)loop.VALBEZABoardCollection[0]);
                ui.Show();
                Parts.Get<TabControl>(ui, "PagesTabControl").SelectedIndex = 4;
                VALBEZA_I200BoardTester tester = Parts.Get<VALBEZA_I200BoardTester>(ui, "valbeZa_I200BoardTester1");
                ComboBox m10s = Parts.Get<ComboBox>(ui, "AvailableM10Combo"), b10s = Parts.Get<ComboBox>(ui, "AvailableB10Combo");
                Assert.True(Gui.Pump(() => m10s.Items.Count == 1 && b10s.Items.Count == 1));

                // With the M10 picked and no B10 the tester is enabled, but a run is refused.
                m10s.SelectedIndex = 0;
                Assert.Contains("M10 or B10 object not initialized.", Gui.Message(() => Parts.Get<Button>(tester, "StartButton").PerformClick()));
                b10s.SelectedIndex = 0;

                // The ADC/DAC test shows its readings on the GUI thread; it is cancelled after its first point.
                DataGridView adcDac = Parts.Get<DataGridView>(tester, "AdcDacDataGrid");
                int readings = 0;
                bool offGui = false;
                adcDac.CellValueChanged += (sender, e) => { readings++; offGui |= adcDac.InvokeRequired; };
                Parts.Get<TabControl>(tester, "TesterTabControl").SelectedIndex = 1;
                Parts.Get<Button>(tester, "RunAdcDacButton").PerformClick();
                Assert.True(Gui.Pump(() => readings > 0, 30000), "ADC/DAC reading");
                Parts.Get<Button>(tester, "CancelButton").PerformClick();
                Assert.True(Gui.Pump(() => Parts.Get<Button>(tester, "StartButton").Enabled, 30000), "ADC/DAC cancelled");
                Assert.False(offGui, "ADC/DAC reading shown off the GUI thread");

                // The external calibration sources 83.3 nA with the Keithley; the stand-in I200 reads 2.5 nA: failed.
                TabControl tabs = Parts.Get<TabControl>(tester, "TesterTabControl");
                tabs.SelectedIndex = 7;
                Parts.Get<Button>(tester, "RunExternalCalibrationButton").PerformClick();
                Assert.True(Gui.Pump(() => Parts.Get<Color[]>(tester, "TabColors")[7] == Color.Red, 30000));
                Assert.True(Gui.Pump(() => Parts.Get<Button>(tester, "FileButton").Enabled));
                Assert.Equal(Color.Red, Parts.Get<ScatterGraph>(tester, "ExternalCalibrationSmallCapGraph").CaptionBackColor);
                Assert.Equal(2, Parts.Get<ScatterGraph>(tester, "ExternalCalibrationSmallCapGraph").Plots[0].HistoryCount);

                Parts.Get<TextBox>(tester, "TesterInput").Text = "QA";
                Parts.WithModal<Form>(() => Parts.Get<Button>(tester, "FileButton").PerformClick(), f => f.Close());
                ui.Close();
            }));
            string report = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "I200_SIM009-001_*.html")));
            Assert.Contains("<td>External Calibration</td><td>FAIL</td>", report);
            Assert.Contains("<td>Test Engineer</td><td>QA</td>", report);
            string[] data = File.ReadAllLines(Path.Combine(dir, "data.csv"));
            Assert.Equal(2, data.Length);
            Assert.Equal(data[0].Split(',').Length, data[1].Split(',').Length);
            Assert.EndsWith("ExternalCalibration_BigCap_Result", data[0]);
            Assert.EndsWith("FAIL", data[1]);
            Directory.Delete(dir, true);
        }
    }
}
