using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DeviceSim;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.UI.WindowsForms.PSI.Boards;
using PrivoVan.Screen_Controls;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>
    /// The board windows (N2400, S100, E1223, M400, F3200, the I and F bases, D100), each opened as the system tree
    /// opens it, on a board of a running serial loop of stand-in boards (found with Discover, as the program finds them).
    /// </summary>
    public class BoardWindows1Tests
    {
        /// <summary>
        /// Finds the serial loop, puts it in a system and starts it, then runs body with the loop's first board; a
        /// saved system edited by edit (as a user's saved file names an M400) is loaded and started instead. With a port, the
        /// board is on the loop of an A500 loop controller on that UDP port instead.
        /// </summary>
        private static void WithBoard<T>(string board, Action<T, LoopBoard> body, Func<string, string> edit = null, int port = 0) where T : VALBEZABoard
        {
            LoopBoard stand = LoopBoard.Parse(board);
            StandIns.WithSystem(port == 0 ? new SerialLoop(stand) : null, port == 0 ? null
                : new DeviceSim.LoopController(port, DeviceSim.LoopController.A500, new[] { stand }), delegate(VALBEZASystem system)
            {
                // The round trip saves the system's own XML, rewrites it with edit and loads it
                // back, so the board comes from a saved file; the M400 test's edit turns
                // "<type>M40</type>" into "<type>M400</type>".
                if (edit != null)
                {
                    StringBuilder xml = new StringBuilder();
                    using (XmlWriter writer = XmlWriter.Create(xml))
                        system.SaveXML(writer);
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(edit(xml.ToString()));
                    system.LoadXML(document.DocumentElement);
                }
                // DiagnosticMode is set through the type name, so it is static and stays set for
                // every later test as well.
                VALBEZABoard.DiagnosticMode = true;     // as Program sets it
                // Loops start only after any reload, so the running loop is the one the edited XML
                // describes.
                system.StartAllLoops();
                // Assert.Single fails unless the system holds exactly one loop: the serial loop or
                // the loop controller.
                VALBEZALoop loop = Assert.Single(system.Loops);
                body((T)(port == 0 ? loop : ((VALBEZALoopController)loop).loops[0]).VALBEZABoardCollection[0], stand);
            });
        }

        /// <summary>Runs open; each modal window it (or the replies it causes) opens goes to the next of acts.</summary>
        private static void Modals(Action open, params Action<Form>[] acts)
        {
            // next indexes acts; seen keeps every form already handed out, so a dialog still open
            // on a later tick is not given to a second act.
            int next = 0;
            List<Form> seen = new List<Form>();
            // A WinForms timer ticks on the UI thread even while open() sits in a modal loop, so
            // the acts run inside that loop; every 50 ms it looks for the first visible modal form
            // not yet seen.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && f.Modal && !seen.Contains(f));
                // With no new modal form, or once every act has been used, the tick does nothing
                // and further dialogs are left alone.
                if (form == null || next == acts.Length) return;
                seen.Add(form);
                acts[next++](form);
            };
            timer.Start();
            // A modal dialog shown by open keeps open from returning until it closes, so each act
            // must close its form, by accepting it or by Close.
            open();
            // Disposing stops the timer; acts that never found a form are not checked here.
            timer.Dispose();
        }

        private static void Accept(Form dialog)
        {
            // Clicks the form's AcceptButton as a user pressing Enter would; the form must have
            // one.
            dialog.AcceptButton.PerformClick();
        }

        [Fact]
        public void N2400RelayToggledOnItsTileReachesTheBoardAndTheBoardsRelaysShowOnTheTiles()
        {
            WithBoard<VALBEZA_N2400Board>("N2400:4", delegate(VALBEZA_N2400Board n2400, LoopBoard board)
            {
                Gui.InWindow(() => new VALBEZA_N2400BoardUI(n2400), delegate(VALBEZA_N2400BoardUI ui)
                {
                    // tiles[2] and tiles[5] are the third and sixth relay tiles, bits 0x04 and
                    // 0x20 of the first output byte.
                    valbezaActuator[] tiles = Parts.Get<valbezaActuator[]>(ui, "actuators");
                    Switch relay3 = Parts.Get<Switch>(tiles[2], "RelaySwitch");
                    Switch relay6 = Parts.Get<Switch>(tiles[5], "RelaySwitch");
                    // The board's mode switches stand at Auto, so the tiles' relay switches are enabled.
                    Assert.True(Gui.Pump(() => relay3.Enabled && tiles[2].Mode == ActuatorModes.Auto));

                    // Switching relay 3 on must reach the board as bit 2 of Outputs[0], so that
                    // byte becomes 0x04.
                    relay3.Value = true;
                    Assert.True(Gui.Pump(() => board.Outputs[0] == 0x04));

                    // A relay switched on at the board is read back and shows on its tile, without being sent back.
                    int error;
                    board.Answer(1, new byte[] { 5, 1 }, false, out error);
                    Assert.True(Gui.Pump(() => relay6.Value));
                    Assert.True(relay3.Value);
                    // A condition that never holds makes this a plain 300 ms wait, time for any
                    // write the tile might send back to reach the board.
                    Gui.Pump(() => false, 300);
                    // 0x24 is relays 3 and 6 together (0x04 | 0x20); the other three output bytes
                    // stay 0.
                    Assert.Equal(new byte[] { 0x24, 0, 0, 0 }, board.Outputs);
                });
            });
        }

        [Fact]
        public void N2400TesterInTesterModeSwitchesEveryRelayOnAndOffAndChecksItsReadback()
        {
            // TesterMode is static and set before the window is built; it is turned off again once
            // the board run ends.
            PSIApp.TesterMode = true;
            WithBoard<VALBEZA_N2400Board>("N2400:4", delegate(VALBEZA_N2400Board n2400, LoopBoard board)
            {
                Gui.InWindow(() => new VALBEZA_N2400BoardUI(n2400), delegate(VALBEZA_N2400BoardUI ui)
                {
                    // The tester is a control inside the window, found by its field name;
                    // selecting TestTab shows it.
                    VALBEZA_N2400BoardTester tester = Parts.Get<VALBEZA_N2400BoardTester>(ui, "valbeZa_N2400BoardTester1");
                    Parts.Get<TabControl>(ui, "PagesTabControl").SelectedTab = Parts.Get<TabPage>(ui, "TestTab");
                    // Shown, the tester takes its setup from the board.
                    Assert.True(Gui.Pump(() => Parts.Get<TextBox>(tester, "SerialNumberInput").Text == "SIM011-004"));
                    Assert.Equal("1.0", Parts.Get<TextBox>(tester, "N2400_FirmwareRev").Text);
                    // The tester name and both inspection checks are filled as an operator would
                    // before pressing Start.
                    Parts.Get<TextBox>(tester, "TesterInput").Text = "QA";
                    Parts.Get<CheckBox>(tester, "TestVisualInspection").Checked = true;
                    Parts.Get<CheckBox>(tester, "Test24HourBurnIn").Checked = true;

                    Parts.Get<Button>(tester, "StartButton").PerformClick();
                    CheckBox on = Parts.Get<CheckBox>(tester, "N2400_TestRelaysOn"), off = Parts.Get<CheckBox>(tester, "N2400_TestRelaysOff");
                    // The run is over when the relays-off check is ticked and no longer
                    // highlighted yellow; up to 20 s is allowed to switch every relay on and off.
                    Assert.True(Gui.Pump(() => off.BackColor != Color.Yellow && off.Checked, 20000));
                    Assert.True(on.Checked);
                    // After the off pass every relay is off again, so all four output bytes are 0.
                    Assert.Equal(new byte[4], board.Outputs);
                });
            });
            PSIApp.TesterMode = false;
        }

        /// <summary>
        /// Port 0 puts the board on the serial loop, 5651 behind an A500 loop controller on that
        /// port; the window must behave the same either way.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(5651)]      // behind a loop controller, whose IO reply starts with its 12-byte header
        public void S100SendsALineOrNumbersShowsWhatItReceivesOnceAndSetsAndReadsBackItsPort(int port)
        {
            WithBoard<VALBEZA_S100Board>("S100:4", delegate(VALBEZA_S100Board s100, LoopBoard board)
            {
                Gui.InWindow(() => new VALBEZA_S100BoardUI(s100), delegate(VALBEZA_S100BoardUI ui)
                {
                    RichTextBox display = Parts.Get<RichTextBox>(ui, "DisplayBox");
                    Parts.Get<RadioButton>(ui, "DisplayHex").Checked = true;
                    // The stand-in's port is looped back: what is sent comes back as received bytes.
                    Parts.Get<ComboBox>(ui, "SendCombo1").Text = "AT";
                    Parts.Get<CheckBox>(ui, "AddCR1").Checked = true;
                    Parts.Get<CheckBox>(ui, "AddLF2").Checked = true;       // the other row's: not sent
                    // Row 1 sends "AT" with its own CR only, since AddLF2 belongs to row 2, so the
                    // bytes are 41 54 0d.
                    Parts.Get<Button>(ui, "SendASCIIButton1").PerformClick();
                    // After the first bytes appear, a further 300 ms lets a duplicate arrive; the
                    // text must still show them once.
                    Assert.True(Gui.Pump(() => display.Text.Length > 0));
                    Gui.Pump(() => false, 300);
                    Assert.Equal("41 54 0d ", display.Text);
                    // The second send must add exactly five bytes, 01 00 01 00 00, after the first
                    // reply, which stays shown once.
                    Parts.Get<ComboBox>(ui, "SendCombo2").Text = "1 256";
                    Parts.Get<Button>(ui, "SendNumbersButton2").PerformClick();
                    Assert.True(Gui.Pump(() => display.Text == "41 54 0d 01 00 01 00 00 "));

                    Label protocol = Parts.Get<Label>(ui, "Protocol");
                    Parts.Get<ComboBox>(ui, "BaudRateCombo").SelectedItem = "9600";
                    // Each setting is read back into the Protocol label, so every change is
                    // awaited there before the next.
                    Assert.True(Gui.Pump(() => protocol.Text.StartsWith("PROTOCOL: baud=9600 ")));
                    Parts.Get<ComboBox>(ui, "ParitySelect").SelectedItem = "Even";
                    Parts.Get<CheckBox>(ui, "XonSelect").Checked = true;
                    Parts.Get<ComboBox>(ui, "TxTerminatorSelect").SelectedIndex = 10;
                    Assert.True(Gui.Pump(() => protocol.Text == "PROTOCOL: baud=9600 Data=7 Parity=Even Stop=1 XON=On"));
                    // The terminator index set earlier survives the readbacks that followed the
                    // other settings.
                    Assert.Equal(10, Parts.Get<ComboBox>(ui, "TxTerminatorSelect").SelectedIndex);
                    // The first four configuration bytes are 9600 as a little-endian 32-bit value
                    // (0x2580 = 9600).
                    Assert.Equal(new byte[] { 0x80, 0x25, 0, 0, 0, 10, 2, 1 }, board.Configuration);
                });
            }, port: port);
        }

        [Fact]
        public void S100TesterInFactoryModePassesABaudRateOnTheLoopedBackPort()
        {
            // FactoryMode is static and set before the window is built; it is cleared once the
            // board run ends.
            PSIApp.FactoryMode = true;
            WithBoard<VALBEZA_S100Board>("S100:4", delegate(VALBEZA_S100Board s100, LoopBoard board)
            {
                Gui.InWindow(() => new VALBEZA_S100BoardUI(s100), delegate(VALBEZA_S100BoardUI ui)
                {
                    VALBEZA_S100BoardTester tester = Parts.Get<VALBEZA_S100BoardTester>(ui, "valbeZa_S100BoardTester1");
                    Parts.Get<TabControl>(ui, "PagesTabControl").SelectedTab = Parts.Get<TabPage>(ui, "TestTab");
                    Assert.True(Gui.Pump(() => Parts.Get<TextBox>(tester, "SerialNumberInput").Text == "SIM004-004"));
                    Parts.Get<TextBox>(tester, "TesterInput").Text = "QA";
                    Parts.Get<CheckBox>(tester, "TestVisualInspection").Checked = true;
                    Parts.Get<CheckBox>(tester, "Test24HourBurnIn").Checked = true;

                    // Cancelled while at the first rate, 1200 baud, the run ends after it; it passes.
                    Parts.Get<Button>(tester, "StartButton").PerformClick();
                    CheckBox first = Parts.Get<CheckBox>(tester, "S100_Test1200");
                    // Yellow marks the rate under test, so Cancel is pressed only once the 1200
                    // baud pass is running.
                    Assert.True(Gui.Pump(() => first.BackColor == Color.Yellow));
                    Parts.Get<Button>(tester, "CancelButton").PerformClick();
                    // Up to 15 s for the 1200 baud pass to finish and be ticked; its highlight
                    // then returns to the normal control colour.
                    Assert.True(Gui.Pump(() => first.Checked, 15000));
                    Assert.Equal(SystemColors.Control, first.BackColor);
                    // The board's configuration still starts with 1200 as a little-endian uint, so
                    // the cancel stopped the run before any later rate was set.
                    Assert.Equal(BitConverter.GetBytes(1200u), board.Configuration.Take(4));
                });
            });
            PSIApp.FactoryMode = false;
        }

        [Fact]
        public void E1223ShowsItsCurrentAveragedZeroedAndRecordedAndSetsRangePeriodTriggerAndBias()
        {
            // A unique file in the temp folder for the recorded samples, checked and deleted after
            // the window closes.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            WithBoard<VALBEZA_E1223Board>("E1223:7", delegate(VALBEZA_E1223Board e1223, LoopBoard board)
            {
                Gui.InWindow(() => new VALBEZA_E1223BoardUI(e1223), delegate(VALBEZA_E1223BoardUI ui)
                {
                    // The readout and every other control of the Main and Diagnostic pages lie within the page shown, inside the window.
                    TabControl pages = Parts.Get<TabControl>(ui, "PagesTabControl");
                    // The tab control must fit inside the window's client area.
                    Assert.True(ui.ClientRectangle.Contains(pages.Bounds));
                    foreach (TabPage page in new[] { Parts.Get<TabPage>(ui, "DiagnosticTabPage"), Parts.Get<TabPage>(ui, "MainTabPage") })
                    {
                        pages.SelectedTab = page;
                        Gui.ShownWithin(page);
                    }
                    Assert.True(Parts.Get<NumericEdit>(ui, "Current1").Visible);

                    // 2.5 nA on the input, shown in nA, then in pA.
                    NumericEdit current = Parts.Get<NumericEdit>(ui, "Current1");
                    Assert.True(Gui.Pump(() => Math.Abs(current.Value - 2.5) < 1e-4));
                    Assert.Equal("2.500", current.Text);
                    // Scaling index 0 shows the same 2.5 nA as 2500 pA.
                    Parts.Get<ComboBox>(ui, "ScalingSelectCombo").SelectedIndex = 0;
                    Parts.Get<ComboBox>(ui, "AveragingSelectCombo").SelectedIndex = 2;
                    Assert.True(Gui.Pump(() => Math.Abs(current.Value - 2500) < 0.1));
                    // Zero takes the present reading as the offset: ZeroedLED lights and the shown
                    // current drops to near 0.
                    Parts.Get<Button>(ui, "ZeroButton").PerformClick();
                    Assert.True(Gui.Pump(() => Parts.Get<Led>(ui, "ZeroedLED").Value && Math.Abs(current.Value) < 0.1));
                    Assert.Equal("Max (0V to 1000V)", Parts.Get<Label>(ui, "ExternalBiasMaxLabel").Text);
                    // Up to 5 s for the bias readback to show 25, before any bias has been set
                    // from the window.
                    Assert.True(Gui.Pump(() => Parts.Get<NumericEdit>(ui, "ExternalBiasReadback").Value == 25, 5000));

                    // Recorded samples are saved one a line.
                    Parts.Get<Button>(ui, "PlottingButton").PerformClick();
                    // At least three samples are collected before stopping, so the file holds the
                    // three or more lines checked at the end.
                    Assert.True(Gui.Pump(() => Parts.Get<System.Collections.ArrayList>(ui, "ChannelData").Count >= 3));
                    Parts.Get<Button>(ui, "StopPlottingButton").PerformClick();
                    Parts.Get<SaveFileDialog>(ui, "saveFileDialog1").FileName = file;
                    // The save dialog's FileName is already the temp file, so accepting it writes
                    // there.
                    Modals(() => Parts.Get<Button>(ui, "SavePlotButton").PerformClick(), Accept);

                    // Settings reach the board, and what it then holds is read back without being sent again.
                    int outputs = 0;
                    // The count is raised with Interlocked because the event may be raised off the
                    // UI thread while the test reads it.
                    e1223.DeviceOutputIn += delegate { Interlocked.Increment(ref outputs); };
                    ComboBox range = Parts.Get<ComboBox>(ui, "RangeCombo");
                    // Range index 4 goes to the board as range index 3, shown in RangeIndexLabel
                    // and held in Outputs[8].
                    range.SelectedIndex = 4;
                    Assert.True(Gui.Pump(() => outputs > 0 && Parts.Get<Label>(ui, "RangeIndexLabel").Text == "3"));
                    Assert.Equal(3, board.Outputs[8]);
                    // The board's gate polarity 0 is a rising edge, 1 a falling one.
                    RadioButton rising = Parts.Get<RadioButton>(ui, "RisingEdgeRadioButton");
                    Assert.True(rising.Checked);
                    Parts.Get<RadioButton>(ui, "FallingEdgeRadioButton").Checked = true;
                    Parts.Get<NumericEdit>(ui, "ExternalBias").Value = 300;
                    Parts.Get<ComboBox>(ui, "PeriodCombo").SelectedIndex = 5;
                    // All three settings must reach the board together: the float at Outputs[0..3]
                    // becomes 0.01 after period index 5, the 16-bit value at 22 becomes 300 and
                    // Outputs[18] becomes 1 for the falling edge.
                    Assert.True(Gui.Pump(() => BitConverter.ToSingle(board.Outputs, 0) == 0.01f && BitConverter.ToInt16(board.Outputs, 22) == 300));
                    Assert.Equal(1, board.Outputs[18]);
                    // Two 500 ms spans: the output count taken after the first must not grow in
                    // the second, showing readbacks are not sent out again as new settings.
                    Gui.Pump(() => false, 500);
                    int settled = outputs;
                    Gui.Pump(() => false, 500);
                    Assert.Equal(settled, outputs);
                    // The readback leaves the controls as set, and the range readback shows 16e-9,
                    // compared to 12 decimals.
                    Assert.Equal(4, range.SelectedIndex);
                    Assert.False(rising.Checked);
                    Assert.Equal(16e-9, Parts.Get<NumericEdit>(ui, "RangeReadback").Value, 12);

                    // A calibrate reply restarts the average once; the readings after it are averaged again (100x: a 10 nA
                    // step moves the zeroed average 0.1 nA).
                    int calibrated = 0, readbacks = 0, seen = -1;
                    e1223.CalibrateIn += delegate { Interlocked.Increment(ref calibrated); };
                    e1223.DeviceIOIn += delegate { Interlocked.Increment(ref readbacks); };
                    pages.SelectedTab = Parts.Get<TabPage>(ui, "DiagnosticTabPage");
                    Parts.Get<Button>(ui, "CalibrateButton").PerformClick();
                    // Waits for the calibrate reply, then 500 ms so the restarted average takes in
                    // new readings.
                    Assert.True(Gui.Pump(() => calibrated > 0));
                    Gui.Pump(() => false, 500);
                    // With sendIO off the readbacks are expected to stop; the loop waits until a
                    // 300 ms span brings none, so the average no longer moves.
                    e1223.sendIO = false;
                    while (seen != readbacks)
                    {
                        seen = readbacks;
                        Gui.Pump(() => false, 300);
                    }
                    // A single 12.5 nA reading, fed straight to the window, is 10 nA above the
                    // zeroed 2.5 nA; averaged 100 times it moves the shown value 0.1 nA, which is
                    // 100 in pA.
                    ui.ChannelReadback(new VALBEZA_E1223Board.DeviceDataOut { overRange = new bool[1], data = new[] { 12.5e-9f } });
                    Assert.Equal(100, current.Value, 0);
                });
            });
            string[] lines = File.ReadAllLines(file);
            Assert.True(lines.Length >= 3);
            // The file holds the raw reading in amps, 2.5e-9, though the display was zeroed and in
            // pA when recording started.
            Assert.All(lines, l => Assert.Equal(2.5e-9, double.Parse(l), 12));
            File.Delete(file);
        }

        [Fact]
        public void M400OfASavedSystemShowsAndRecordsItsInputsAndSendsItsOutputs()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            WithBoard<VALBEZA_M400Board>("M400:5", delegate(VALBEZA_M400Board m400, LoopBoard board)
            {
                Gui.InWindow(() => new VALBEZA_M400BoardUI(m400), delegate(VALBEZA_M400BoardUI ui)
                {
                    // The window is expected to register itself in the static _M400Object.
                    Assert.Same(ui, VALBEZA_M400BoardUI._M400Object);
                    ComboBox range = Parts.Get<ComboBox>(ui, "AnaIn1RangeCombo");
                    // The range box is waited on until it holds four ranges, the third of them
                    // "+/- 2.5V".
                    Assert.True(Gui.Pump(() => range.Items.Count == 4));
                    Assert.Equal("+/- 2.5V", range.Items[2].ToString());

                    // The stand-in wires its outputs back to its inputs.
                    Parts.Get<NumericEdit>(ui, "AnalogOut0Edit").Value = 3.5;
                    Parts.Get<CheckBox>(ui, "DigOut2Check").Checked = true;
                    // The 3.5 V on analog out 0 and digital out 2 must come back on analog in 0
                    // and digital LED 2.
                    Assert.True(Gui.Pump(() => Parts.Get<NumericEdit>(ui, "AnalogInDisplay0").Value == 3.5 && Parts.Get<Led>(ui, "DigInLed2").Value));
                    // Digital out 2 is bit 2, 0x04 of Outputs[0].
                    Assert.Equal(0x04, board.Outputs[0]);
                    range.SelectedIndex = 1;
                    // Range index 1 sends the float 5 in the first four configuration bytes.
                    Assert.True(Gui.Pump(() => BitConverter.ToSingle(board.Configuration, 0) == 5f));

                    Parts.Get<Button>(ui, "PlottingButton").PerformClick();
                    // At least three buffered samples and three plotted points before saving.
                    Assert.True(Gui.Pump(() => ui.Buffer[0].Count >= 3));
                    Assert.True(Gui.Pump(() => Parts.Get<NationalInstruments.UI.WaveformPlot>(ui, "waveformPlot1").GetYData().Length >= 3));
                    Parts.Get<SaveFileDialog>(ui, "saveFileDialog1").FileName = file;
                    // Saved where the decimal separator is a comma, the rows keep their columns.
                    System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    // The culture is restored in finally, so a failing save cannot leave later
                    // tests under de-DE.
                    try { Modals(() => Parts.Get<Button>(ui, "SavePlotButton").PerformClick(), Accept); }
                    finally { Thread.CurrentThread.CurrentCulture = culture; }
                });
            }, xml => xml.Replace("<type>M40</type>", "<type>M400</type>"));
            string[] lines = File.ReadAllLines(file);
            Assert.True(lines.Length >= 3);
            // Each line keeps eight comma-separated columns, 3.5 on input 0 and zero elsewhere,
            // with a dot as decimal separator despite de-DE.
            Assert.All(lines, l => Assert.Equal("3.5,0,0,0,0,0,0,0", l));
            File.Delete(file);
        }

        [Fact]
        public void F3200ScopesItsChannelsAndSetsRangePeriodTriggerBiasAndShowsItsCalibration()
        {
            WithBoard<VALBEZA_F3200Board>("F3200:12", delegate(VALBEZA_F3200Board f3200, LoopBoard board)
            {
                Gui.InWindow(() => new VALBEZA_F3200BoardUI(f3200), delegate(VALBEZA_F3200BoardUI ui)
                {
                    // The F base routes each reading to the window: channel n reads n+1 nA.
                    PrivoVan.UI.WindowsForms.valbezaScope scope = Parts.Get<PrivoVan.UI.WindowsForms.valbezaScope>(ui, "Scope");
                    Assert.True(Gui.Pump(() => scope.LatestData != null));
                    // 32 channels, channel n reading n+1 nA, so channel 31 shows 32e-9 A.
                    Assert.Equal(32, scope.LatestData.Length);
                    Assert.Equal(32e-9, scope.LatestData[31], 12);
                    Assert.True(Gui.Pump(() => Parts.Get<NumericEdit>(ui, "TriggerCount").Value > 0));

                    NumericEdit[] values = Parts.Get<NumericEdit[]>(ui, "CalValues");
                    // Channel 31's calibration box shows 1.31 (compared as a float) and every
                    // calibrated LED is lit.
                    Assert.True(Gui.Pump(() => values[31].Value == 1.31f && Parts.Get<Led[]>(ui, "CalibratedLEDs").All(l => l.Value)));
                    // The pages lie in the window; the Main page's status row and the whole Diagnostic page are seen.
                    TabControl pages = Parts.Get<TabControl>(ui, "PagesTabControl");
                    Assert.True(ui.ClientRectangle.Contains(pages.Bounds));
                    // Index 1 is the Diagnostic page.
                    pages.SelectedIndex = 1;
                    Gui.ShownWithin(Parts.Get<Led>(ui, "MeasuringLED").Parent, pages.SelectedTab);
                    Parts.Get<RadioButton>(ui, "ShowOffsets").Checked = true;
                    Assert.True(Gui.Pump(() => values[31].Value == 0));

                    ComboBox range = Parts.Get<ComboBox>(ui, "RangeCombo");
                    // 16 ranges, the first "2.00 uA"; selecting index 6 sets the resistor label at
                    // once, without waiting for the board.
                    Assert.True(Gui.Pump(() => range.Items.Count == 16));
                    Assert.Equal("2.00 uA", range.Items[0].ToString());
                    range.SelectedIndex = 6;
                    Assert.Equal("100K", Parts.Get<Label>(ui, "RangeResistor").Text);
                    Parts.Get<RadioButton>(ui, "FallingEdgeRadioButton").Checked = true;
                    Parts.Get<RadioButton>(ui, "ConnectorOptical").Checked = true;
                    Parts.Get<NumericEdit>(ui, "ExternalBias").Value = 250;
                    Parts.Get<ComboBox>(ui, "PeriodCombo").SelectedIndex = 5;
                    // Outputs[8] takes range 6, Outputs[9] 2 once the optical connector is chosen,
                    // Outputs[18] 1 for the falling edge, the 16-bit value at 26 the bias 250, and
                    // the float at 0 is 0.01 after period index 5.
                    Assert.True(Gui.Pump(() => board.Outputs[8] == 6 && board.Outputs[9] == 2 && board.Outputs[18] == 1
                        && BitConverter.ToInt16(board.Outputs, 26) == 250 && BitConverter.ToSingle(board.Outputs, 0) == 0.01f));
                    // Read back, the second range box follows.
                    Assert.True(Gui.Pump(() => Parts.Get<ComboBox>(ui, "RangeCombo2").SelectedIndex == 6));
                    Assert.Equal("Max (0V to 1000V)", Parts.Get<Label>(ui, "ExternalBiasMaxLabel").Text);
                    // The bias readback shows 25, as for the E1223.
                    Assert.True(Gui.Pump(() => Parts.Get<NumericEdit>(ui, "ExternalBiasReadback").Value == 25));
                });
            });
        }

        /// <summary>An I board window as the I200, I400, I404 and IC101 windows build on it, keeping what reaches it.</summary>
        private class IWindow : VALBEZA_IBoardUI
        {
            /// <summary>
            /// Readings is filled under a lock on itself; the test only reads its Count.
            /// </summary>
            public List<IIDeviceDataOut> Readings = new List<IIDeviceDataOut>();
            public IWindow(VALBEZA_IBoard board) : base(board) { }
            /// <summary>
            /// Overriding ChannelReadback keeps what the base window routes to a derived window.
            /// </summary>
            protected override void ChannelReadback(IIDeviceDataOut data) { lock (Readings) Readings.Add(data); }
        }

        [Fact]
        public void IBaseWindowRoutesTheBoardsReadingsToTheWindow()
        {
            WithBoard<VALBEZA_I200Board>("I200:9", delegate(VALBEZA_I200Board i200, LoopBoard board)
            {
                Gui.InWindow(() => new IWindow(i200), delegate(IWindow ui)
                {
                    Assert.Equal(ElectrometerMode.Current, ui.Mode);
                    // More than two readings must have been routed to the window.
                    Assert.True(Gui.Pump(() => ui.Readings.Count > 2));
                });
            });
        }

        [Fact]
        public void D100SetupsGoToTheBoardAreReadBackAndSavedDataRestoresThem()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            WithBoard<VALBEZA_D100Board>("D100:3", delegate(VALBEZA_D100Board d100, LoopBoard board)
            {
                Gui.InWindow(() => new VALBEZA_D100BoardUI(d100), delegate(VALBEZA_D100BoardUI ui)
                {
                    NumericEdit threshold = Parts.Get<NumericEdit>(ui, "KPTEdit");
                    NumericEdit gain = Parts.Get<NumericEdit>(ui, "GainEdit");
                    NumericEdit shaping = Parts.Get<NumericEdit>(ui, "KSTEdit");
                    NumericEdit decay = Parts.Get<NumericEdit>(ui, "KDTEdit");
                    threshold.Value = 17;
                    gain.Value = 200;
                    shaping.Value = 0.5;    // us: 40 counts of 12.5 ns
                    decay.Value = 40;       // %: 52429 of 131072
                    // saved holds when the board has all four setups: threshold in byte 22, gain
                    // as a 16-bit value at 12, shaping counts in byte 23 (0.5 us / 12.5 ns = 40)
                    // and decay as a 32-bit value at 7 (40% of 131072 = 52428.8, rounded to
                    // 52429).
                    Func<bool> saved = () => board.Outputs[22] == 17 && BitConverter.ToUInt16(board.Outputs, 12) == 200
                        && board.Outputs[23] == 40 && BitConverter.ToInt32(board.Outputs, 7) == 52429;
                    Assert.True(Gui.Pump(saved));

                    // A 12-bin ROI table is uploaded; saved once the board has sent its spectrum and that ROI, as the file holds both.
                    int roi = 0;
                    // roi keeps the bin count of the last ROI the board sent back.
                    d100.GetROIIn += (error, counts, current) => roi = counts.Length;
                    Action<int> upload = delegate(int bins)
                    {
                        File.WriteAllLines(file + ".roi", Enumerable.Range(1, bins).Select(b => (10 * b).ToString()));
                        Parts.Get<OpenFileDialog>(ui, "OpenROIFileDialog").FileName = file + ".roi";
                        string uploaded = null;
                        Modals(delegate
                        {
                            Parts.Get<Button>(ui, "UploadROIButton").PerformClick();
                            // The box may come only after the board replies, so open keeps pumping
                            // until the second act has seen it.
                            Gui.Pump(() => uploaded != null);
                        }, Accept, box => { uploaded = box.Text; box.Close(); });
                        Assert.Equal("ROI Uploaded", uploaded);
                        Assert.True(Gui.Pump(() => roi == bins, 10000));
                    };
                    upload(12);
                    SaveFileDialog dialog = Parts.Get<SaveFileDialog>(ui, "saveFileDialog1");
                    dialog.FileName = file;
                    Modals(() => Parts.Get<Button>(ui, "SavePlotButton").PerformClick(), Accept);
                    List<string> lines = File.ReadAllLines(file).ToList();
                    Assert.Contains("PeakThreshold,17", lines);
                    // The last line is the twelfth ROI bin, 120, with 0 counts.
                    Assert.Equal("120,0", lines.Last());
                    lines[lines.IndexOf("[Spectrum]") + 6] = "5,7";     // a peak in bin 5
                    File.WriteAllLines(file, lines);

                    threshold.Value = 3;
                    gain.Value = 100;
                    shaping.Value = 1;
                    decay.Value = 10;
                    // New setups differ from the file's: shaping 1 us is 80 counts of 12.5 ns, and
                    // the board must hold them before the file is read back.
                    Assert.True(Gui.Pump(() => board.Outputs[22] == 3 && BitConverter.ToUInt16(board.Outputs, 12) == 100 && board.Outputs[23] == 80));
                    upload(3);      // the file is loaded over another ROI on the board
                    // With OptionReadSetup checked the read is expected to restore the saved
                    // setups, as checked below.
                    Parts.Get<CheckBox>(ui, "OptionReadSetup").Checked = true;
                    string refusal = null;
                    // The first act accepts the open dialog; a second modal form would be a
                    // refusal, so its title is recorded and the form closed.
                    Modals(() => Parts.Get<Button>(ui, "ReadPlotData").PerformClick(), Accept, f => { refusal = f.Text; f.Close(); });
                    Assert.Null(refusal);
                    // The board takes the saved setups again, and the edits show what it holds; the plot shows the file's spectrum
                    // and the ROI its bins.
                    Assert.True(Gui.Pump(saved));
                    Assert.True(Gui.Pump(() => threshold.Value == 17 && gain.Value == 200 && shaping.Value == 0.5 && Math.Abs(decay.Value - 40) < 0.01));
                    // The ROI axis shows the file's 12 bins, 10 to 120, not the 3 just uploaded.
                    Assert.Equal(Enumerable.Range(1, 12).Select(b => 10.0 * b), Parts.Get<double[]>(ui, "ROIAxisValues"));
                    NationalInstruments.UI.ScatterPlot plot = Parts.Get<valbezaScatterGraph>(ui, "SpectrumGraph").Plots[0];
                    // Bin 5 holds the 7 written into the file.
                    Assert.Equal(7, plot.GetYData()[5]);

                    // Clear empties the plot as well as the board's spectrum.
                    Parts.Get<Button>(ui, "ClearAcquisitionButton").PerformClick();
                    // Right after the click every plotted point is 0.
                    Assert.All(plot.GetYData(), y => Assert.Equal(0, y));
                });
            });
            File.Delete(file);
            File.Delete(file + ".roi");
        }

        [Fact]
        public void D100UploadsAnAscendingRoiTableRefusesAnotherAndResetsItsCounters()
        {
            // A temp file for the ROI tables written below.
            string roi = Path.GetTempFileName();
            Gui.Run(delegate
            {
                // A loop not started: what the window sends stays in the loop's queue.
                VALBEZALoop8Bit loop = new VALBEZALoop8Bit();
                VALBEZA_D100Board d100 = new VALBEZA_D100Board();
                d100.Address = 3;
                // A D100 at address 3 on an unstarted 8-bit loop; sent dequeues everything the
                // window has queued since the last call.
                loop.AddNewBoard(d100);
                VALBEZA_D100BoardUI ui = new VALBEZA_D100BoardUI(d100);
                ui.Show();
                Func<List<VALBEZALoopOutMessage>> sent = delegate
                {
                    List<VALBEZALoopOutMessage> messages = new List<VALBEZALoopOutMessage>();
                    for (VALBEZALoopOutMessage m = loop.ExplicitMessageDequeue(); m != null; m = loop.ExplicitMessageDequeue())
                        messages.Add(m);
                    return messages;
                };
                // Drains what opening the window queued, so each later check sees only that step's
                // messages.
                sent();
                Parts.Get<OpenFileDialog>(ui, "OpenROIFileDialog").FileName = roi;

                // 10, 20, 5 is not ascending: an "Error" box is shown and nothing is queued.
                File.WriteAllLines(roi, new[] { "10", "20", "5" });
                string refusal = null;
                Modals(() => Parts.Get<Button>(ui, "UploadROIButton").PerformClick(), Accept, f => { refusal = f.Text; f.Close(); });
                Assert.Equal("Error", refusal);
                Assert.Empty(sent());

                File.WriteAllLines(roi, new[] { "10", "20", "30" });
                Modals(() => Parts.Get<Button>(ui, "UploadROIButton").PerformClick(), Accept);
                VALBEZALoopOutMessage upload = Assert.Single(sent());
                Assert.Equal((byte)VALBEZA_D100Board.StandardBSMessageCodes.SETROI, upload.Command);
                // Ascending 10, 20, 30 goes as one SETROI message: the bin count 3, then each bin
                // as a little-endian 16-bit value.
                Assert.Equal(new byte[] { 3, 10, 0, 20, 0, 30, 0 }, upload.Data);

                // Reset Counters, on the Factory page.
                Parts.Get<TabControl>(ui, "PagesTabControl").SelectedTab = Parts.Get<TabPage>(ui, "FactoryTab");
                Parts.Get<Button>(ui, "button2").PerformClick();
                // button2 is the Reset Counters button; one click queues a single DATACLEAR.
                Assert.Equal((byte)VALBEZABoard.StandardBLMessageCodes.DATACLEAR, Assert.Single(sent()).Command);

                // Factory debug: the Width and histogrammed Raw views open before any spectrum has come.
                Parts.Get<CheckBox>(ui, "OptionAllowWidthRaw").Checked = true;
                Parts.Get<RadioButton>(ui, "WidthModeRadio").Checked = true;
                // No assertion follows: these views must only open without throwing before any
                // spectrum exists.
                Parts.Get<RadioButton>(ui, "RawModeHRadio").Checked = true;

                // Setups in binary: the offset average goes as the board's 16-bit count, within 0..65535.
                Parts.Get<CheckBox>(ui, "OptionSetupsInBinary").Checked = true;
                // Drains what turning binary setups on queued.
                sent();
                NumericEdit koa = Parts.Get<NumericEdit>(ui, "KOAEdit");
                // 300 is 0x012C, so it goes as 44, 1, low byte first.
                koa.Value = 300;
                Assert.Equal(new byte[] { 44, 1 }, Assert.Single(sent()).Data);
                // -5 lies below the range, so 0 goes as 0, 0.
                koa.Value = -5;
                Assert.Equal(new byte[] { 0, 0 }, Assert.Single(sent()).Data);
                ui.Close();
            });
            File.Delete(roi);
        }
    }
}
