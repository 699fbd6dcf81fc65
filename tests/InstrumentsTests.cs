/*
 * Drives the instrument panels of the PassiveDevices window on the GUI thread, one device at a
 * time, and checks what each panel shows and sends. WithDevice opens the window, selects a device
 * in its list and hands the page named after that device to the test body. Find, Text, Number and
 * Settings read that page's controls, and WaitFor pumps events until a reading appears. Serial
 * simulators are started before the window and are reached through the page's settings object.
 * Tests that change the process-wide selected system, culture or error boxes put the old value
 * back in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrivoVan;
using PrivoVan.G3;
using PrivoVan.PSI;
using PrivoVan.PSI.Panels;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>
    /// Runs alone, after the other tests: its windows live for seconds with device threads behind
    /// them, and Mono's window layer is not safe with other GUI threads at work at the same time.
    /// </summary>
    [CollectionDefinition("Instruments", DisableParallelization = true)]
    public class InstrumentsCollection { }

    /// <summary>What a settings grid gives a type editor: here the editor's dialog is handed to the test.</summary>
    class EditorService : IServiceProvider, System.Windows.Forms.Design.IWindowsFormsEditorService, System.ComponentModel.ITypeDescriptorContext
    {
        /// <summary>
        /// The callback that drives the dialog; it runs while the dialog is shown and before it is
        /// closed.
        /// </summary>
        private readonly Action<Form> use;
        public EditorService(Action<Form> use) { this.use = use; }
        /// <summary>
        /// Only the editor-service interface is offered, and it is this object, so an editor asking
        /// for it gets ShowDialog below; any other service type gets null.
        /// </summary>
        public object GetService(Type type) { return type == typeof(System.Windows.Forms.Design.IWindowsFormsEditorService) ? this : null; }
        /// <summary>
        /// The dialog is shown modeless, so the callback can click its controls on this same
        /// thread; OK is returned whatever the callback did, so the editor keeps the edited value.
        /// </summary>
        public DialogResult ShowDialog(Form dialog) { dialog.Show(); use(dialog); dialog.Close(); return DialogResult.OK; }
        public void CloseDropDown() { }
        public void DropDownControl(Control control) { }
        /// <summary>
        /// The context members carry nothing: the editor gets no container, instance or descriptor.
        /// </summary>
        public System.ComponentModel.IContainer Container { get { return null; } }
        public object Instance { get { return null; } }
        public System.ComponentModel.PropertyDescriptor PropertyDescriptor { get { return null; } }
        /// <summary>
        /// Returning true lets every change the editor makes go ahead.
        /// </summary>
        public bool OnComponentChanging() { return true; }
        public void OnComponentChanged() { }
    }

    /// <summary>
    /// The passive devices, each opened from the PassiveDevices window as the system tree opens it.
    /// </summary>
    [Collection("Instruments")]
    public class InstrumentsTests
    {
        /// <summary>Opens the window, picks the device and runs the body on the GUI thread; closes it after.</summary>
        private static void WithDevice(string device, Action<PassiveDevices, Control> body)
        {
            // Everything from creating the window to closing it runs inside Gui.Run, so the body
            // reads and writes controls on the thread that owns the window.
            Gui.Run(delegate
            {
                PassiveDevices window = new PassiveDevices();
                window.Show();
                try
                {
                    // Selecting the name in DeviceList is what brings up the device's page, and
                    // the page is then found by the same name, so the list entry and the page's
                    // Name must match.
                    Find<ListBox>(window, "DeviceList").SelectedItem = device;
                    body(window, Find<Control>(window, device));
                }
                finally
                {
                    // Closing in finally means a failed assertion still closes the window, so
                    // later tests searching Application.OpenForms do not meet leftover forms.
                    window.Close();
                }
            });
        }

        /// <summary>
        /// Searches every level below root for controls with this Name and takes the first of the
        /// requested type; with no match First throws InvalidOperationException and the test fails
        /// there.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First(c => c is T);
        }

        private static void Click(Control page, string button)
        {
            Find<Button>(page, button).PerformClick();
        }

        /// <summary>
        /// UserClick needs these two native libraries and a running X display.
        /// </summary>
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);

        /// <summary>Clicks the middle of the control with the display's own pointer, as a user does (the window takes it from there).</summary>
        private static void UserClick(Control control)
        {
            // The middle in screen coordinates; for a 60 by 20 control it is client point (30,
            // 10), shifted by where the control sits on screen.
            System.Drawing.Point middle = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            // A null name opens the display named by the DISPLAY environment variable.
            IntPtr display = XOpenDisplay(null);
            // Screen -1 moves the pointer on the current screen; a zero delay sends each event at
            // once.
            XTestFakeMotionEvent(display, -1, middle.X, middle.Y, UIntPtr.Zero);
            // Button 1 pressed and then released is a left click at the pointer.
            XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
            XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
            // Closing the connection flushes the queued fake events to the server.
            XCloseDisplay(display);
        }

        /// <summary>
        /// Labels are found by Name, but their Text holds a caption too, such as "Position: 60", so
        /// tests compare whole strings.
        /// </summary>
        private static string Text(Control page, string label)
        {
            return Find<Label>(page, label).Text;
        }

        private static double Number(Control page, string label)
        {
            string text = Text(page, label);
            double value;
            // Parses what follows the first colon: "Position: 59.8" gives 59.8, and text with no
            // colon is parsed whole since IndexOf gives -1. A reading that does not parse gives
            // NaN, so any comparison with it is false and a wait goes on. TryParse uses the
            // current culture.
            return double.TryParse(text.Substring(text.IndexOf(':') + 1), out value) ? value : double.NaN;
        }

        private static object Settings(Control page)
        {
            // The page's PropertyGrid named Settings holds the device's settings object; tests
            // cast it to set a port or reach a private field.
            return Find<PropertyGrid>(page, "Settings").SelectedObject;
        }

        /// <summary>Pumps until the condition holds; on a time-out the page's readings tell what it showed.</summary>
        private static void WaitFor(Func<bool> condition, int milliseconds = 5000, Control page = null)
        {
            // On a time-out the message joins the texts of the labels directly on the page with "
            // | "; with no page it is empty.
            Assert.True(Gui.Pump(condition, milliseconds),
                page == null ? "" : string.Join(" | ", page.Controls.OfType<Label>().Select(l => l.Text)));
        }

        [Fact]
        public void PowerSupplyPanelSendsTheSetPointAndShowsTheSuppliedVoltage()
        {
            WithDevice("Power supply", delegate(PassiveDevices window, Control page)
            {
                NationalInstruments.UI.WindowsForms.NumericEdit voltageIn = Find<NationalInstruments.UI.WindowsForms.NumericEdit>(page, "VoltageIn");
                // The supply's readings are shown on the window's thread, not on the supply's.
                string shownOn = null;
                // The handler overwrites shownOn on every change, so after the wait for 12.5 it
                // names the thread of the latest change.
                voltageIn.ValueChanged += delegate { shownOn = System.Threading.Thread.CurrentThread.Name; };
                // The first reading of 15 must arrive before the set point changes, so the later
                // move to 12.5 follows the new set point.
                WaitFor(() => voltageIn.Value == 15);
                Find<NationalInstruments.UI.WindowsForms.NumericEdit>(page, "VoltageOut").Value = 12.5;
                WaitFor(() => voltageIn.Value == 12.5, 3000);
                Assert.Equal("GUI", shownOn);
                // Its 100 ohm load draws 125 mA; at 60 V, 600 mA is over the 500 mA limit and the fault lights.
                NationalInstruments.UI.WindowsForms.NumericEdit current = Find<NationalInstruments.UI.WindowsForms.NumericEdit>(page, "CurrentIn");
                NationalInstruments.UI.WindowsForms.Led fault = Find<NationalInstruments.UI.WindowsForms.Led>(page, "FaultLED");
                // Both currents are compared exactly: 12.5 / 100 = 0.125 and 60 / 100 = 0.6, so
                // the panel must show them unrounded.
                WaitFor(() => current.Value == 0.125 && !fault.Value, 3000);
                Find<NationalInstruments.UI.WindowsForms.NumericEdit>(page, "VoltageOut").Value = 60;
                WaitFor(() => current.Value == 0.6 && fault.Value, 3000);
                // The Enable switch can be seen and clicked: a click on its middle turns it on.
                NationalInstruments.UI.WindowsForms.Switch enable = Find<NationalInstruments.UI.WindowsForms.Switch>(page, "EnableSwitch");
                // A real pointer click, not PerformClick, proves the switch is visible and on top
                // where its middle lies.
                UserClick(enable);
                // Gui.Pump is asserted directly, so a time-out here fails with no list of
                // readings.
                Assert.True(Gui.Pump(() => enable.Value, 2000));
            });
        }

        [Fact]
        public void MotorMovesOnItsSimulatorAndTripsOnFollowingError()
        {
            WithDevice("Motion", delegate(PassiveDevices window, Control page)
            {
                // The simulated axis starts at 50; it is enabled before the move is ordered.
                WaitFor(() => Text(page, "Position") == "Position: 50");
                Click(page, "Enable");
                Find<NumericUpDown>(page, "Target").Value = 60;
                Click(page, "Move");
                // Both conditions are awaited together; 8 seconds leaves room for the 10-unit
                // move, which at 9 a second takes just over a second.
                WaitFor(() => Text(page, "In position") == "In position: True" && Math.Abs(Number(page, "Position") - 60) < 0.5, 8000, page);
                // The simulator stops on the target instead of stepping to and fro across it.
                WaitFor(() => Text(page, "Position") == "Position: 60", 3000, page);
                // After a move the axis could follow, the following-error flag stays false.
                Assert.Equal("Following error exceeded: False", Text(page, "Following error exceeded"));

                Click(page, "Graphs");
                // The graphs form is not part of the page; it is found among the application's
                // open forms by type.
                Form graphs = Application.OpenForms.Cast<Form>().First(f => f is MotionGraphs);
                Find<CheckBox>(graphs, "PositionActualCheck").Checked = true;
                // The plot is a private field of MotionGraphs reached by reflection, so renaming
                // that field breaks this test at run time, not at compile time.
                NationalInstruments.UI.ScatterPlot plot = (NationalInstruments.UI.ScatterPlot)typeof(MotionGraphs)
                    .GetField("PositionActualPlot", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(graphs);
                // A maximum above 55 shows the plotted actual position covers the move from 50
                // toward 60, not just the start.
                Assert.True(plot.GetYData().Max() > 55);
                // Closed before the next move, so only the device window stays open.
                graphs.Close();

                // A demand the axis cannot follow (the simulator moves at 9 a second) trips the servo.
                Find<NumericUpDown>(page, "Speed").Value = 40;
                // If the demand moves at the set 40 a second while the axis manages 9, the gap
                // grows by about 31 a second and passes 2 within a tenth of a second of the
                // 40-unit move from 60 to 20.
                Find<NumericUpDown>(page, "Fatal following error").Value = 2;
                Find<NumericUpDown>(page, "Target").Value = 20;
                Click(page, "Move");
                // The trip is seen both as the flag and as the axis reading Enabled: False.
                WaitFor(() => Text(page, "Following error exceeded") == "Following error exceeded: True" && Text(page, "Enabled") == "Enabled: False", 5000, page);
            });
        }

        /// <summary>Turns the error boxes of valbezaForm.displayException off while a test provokes one.</summary>
        private class ErrorBoxes : PrivoVan.UI.WindowsForms.valbezaForm
        {
            /// <summary>
            /// Setter only: assigning writes the base class's static HandleErrors, reached through
            /// this nested subclass; it is process-wide, so every test that clears it sets it back.
            /// </summary>
            public static bool Shown { set { HandleErrors = value; } }
        }

        [Fact]
        public void Keithley2000MeasuresOnItsRangesZeroesAndLightsItsLedUntilATimeout()
        {
            // The simulator serves a pseudo-terminal; its AC current of 2e-6 A is what the panel
            // shows once DC is unchecked.
            DeviceSim.Keithley2000 meter = new DeviceSim.Keithley2000();
            meter.AcCurrent = 2e-6;
            meter.Start();
            // Error boxes are off before the window opens, for the time-out provoked at the end,
            // and the finally turns them back on even when the test fails.
            ErrorBoxes.Shown = false;
            try
            {
                WithDevice("Keithley 2000 DMM", delegate(PassiveDevices window, Control page)
                {
                    ((RS232SerialPort)Settings(page)).ComPort = meter.SlavePath;
                    // The settings port was pointed at the simulator's slave path before Start
                    // opens it.
                    Click(page, "Start");
                    NationalInstruments.UI.WindowsForms.Led led = Find<NationalInstruments.UI.WindowsForms.Led>(page, "Connected");
                    string litOn = null;
                    // StateChanged records which thread changed the LED, so the assertion checks
                    // the connected state reaches the LED on the GUI thread.
                    led.StateChanged += delegate { litOn = System.Threading.Thread.CurrentThread.Name; };
                    WaitFor(() => Text(page, "Current (uA)") == "Current (uA): 12.5" && led.Value);
                    Assert.Equal("GUI", litOn);
                    // Before any range is chosen the meter reads back auto range.
                    Assert.Equal("Range: rangeAuto", Text(page, "Range reading"));
                    // Index 2 of the Range list reads back as the 100 mA range.
                    Find<ComboBox>(page, "Range").SelectedIndex = 2;
                    WaitFor(() => Text(page, "Range reading") == "Range: range100mA");
                    Find<CheckBox>(page, "DC").Checked = false;
                    // With DC unchecked the reading is the simulator's AC current, 2e-6 A shown as
                    // 2 microamps.
                    WaitFor(() => Text(page, "Current (uA)") == "Current (uA): 2");
                    // Integrated, the average is the mean current, not the charge per poll.
                    Find<CheckBox>(page, "Integrate").Checked = true;
                    // Against the steady 2 uA, the integrated average settles within 0.3 of 2.
                    WaitFor(() => Math.Abs(Number(page, "Average") - 2) < 0.3, 5000, page);
                    Find<CheckBox>(page, "Integrate").Checked = false;
                    // After Soft zero the same steady current shows as 0.
                    Click(page, "Soft zero");
                    WaitFor(() => Text(page, "Current (uA)") == "Current (uA): 0");

                    // With the simulator stopped nothing answers the polls, and the LED must go
                    // out within 3 seconds.
                    meter.Stop();
                    WaitFor(() => !led.Value, 3000);
                });
            }
            finally
            {
                ErrorBoxes.Shown = true;
            }
        }

        [Fact]
        public void CnmcReadsItsCalibrationChecksTheHighVoltageAndPollsBothCurrents()
        {
            DeviceSim.Cnmc electrometer = new DeviceSim.Cnmc();
            // Started before the window and stopped in finally, so its thread never outlives the
            // test.
            electrometer.Start();
            try
            {
                WithDevice("CNMC electrometer", delegate(PassiveDevices window, Control page)
                {
                    ((RS232SerialPort)Settings(page)).ComPort = electrometer.SlavePath;
                    Click(page, "Start");
                    // Signal less offset, per 50 ms interval: 200 counts on A, 100 on B.
                    WaitFor(() => Text(page, "Current A") == "Current A: 4" && Text(page, "Current B") == "Current B: 2", 60000, page);
                    // The EEPROM text is checked only after both currents showed.
                    Assert.Equal("CNMC 0001", Text(page, "EEPROM"));
                });
            }
            finally
            {
                electrometer.Stop();
            }
        }

        [Fact]
        public void IonChambersReadTheFourChannelsOfTheSystemsI400WithGainsChargeAndZero()
        {
            // The selected system is process-wide; it is set before the window opens and restored
            // in finally.
            VALBEZASystem selected = PSIApp.SelectedSystem;
            try
            {
                // The loop as Discover finds it, started as the system tree starts it.
                StandIns.WithSystem(new DeviceSim.SerialLoop(DeviceSim.LoopBoard.Parse("I400:2")), null, delegate(VALBEZASystem system)
                {
                    // The loops are started before the system is selected and the window opened,
                    // so the page finds the loop already polling.
                    system.StartAllLoops();
                    PSIApp.SelectedSystem = system;
                    WithDevice("Ion chambers", delegate(PassiveDevices window, Control page)
                    {
                        // The stand-in's inputs carry 1, 2, 3 and 4 nA.
                        WaitFor(() => Math.Abs(Number(page, "Chamber 4") - 4e-9) < 1e-11, 5000, page);
                        Assert.Equal("Message success: True", Text(page, "Message success"));
                        // A gain of 2 on channels 1 and 3 takes chamber 3 from 3 nA to 6 nA.
                        Find<NumericUpDown>(page, "Gain 1 and 3").Value = 2;
                        WaitFor(() => Math.Abs(Number(page, "Chamber 3") - 6e-9) < 1e-11, 5000, page);
                        Find<CheckBox>(page, "Integrate").Checked = true;
                        // With integration on, chamber 2's average is its steady 2 nA.
                        WaitFor(() => Math.Abs(Number(page, "Chamber 2 average") - 2e-9) < 1e-11, 5000, page);
                        // At 2 nA a charge over 3.9e-9 takes close to two seconds of integration.
                        WaitFor(() => Number(page, "Chamber 2 charge") > 3.9e-9, 5000, page);
                        Click(page, "Soft zero");
                        // After Soft zero, chamber 1's steady 1 nA reads under 1e-12.
                        WaitFor(() => Math.Abs(Number(page, "Chamber 1")) < 1e-12, 5000, page);
                    });
                });
            }
            finally
            {
                PSIApp.SelectedSystem = selected;
            }
        }

        [Fact]
        public void NodePropertiesDialogOffersTheSystemsBoardsAndCloses()
        {
            // The system is built in memory and never started; the test needs only its board
            // lists.
            VALBEZASystem system = new VALBEZASystem(), selected = PSIApp.SelectedSystem;
            PrivoVan.PSI.Loops.VALBEZALoop8Bit loop = new PrivoVan.PSI.Loops.VALBEZALoop8Bit();
            loop.Comms = new RS232SerialPort();
            system.AddLoop(loop);
            PrivoVan.PSI.Boards.VALBEZA_M10Board m10 = new PrivoVan.PSI.Boards.VALBEZA_M10Board();
            m10.Name = "Bench M10";
            loop.AddNewBoard(m10);
            // and one behind a loop controller
            PrivoVan.PSI.Loops.VALBEZA_A300LoopController a300 = new PrivoVan.PSI.Loops.VALBEZA_A300LoopController(new EthernetSocket());
            // The sub-loop is assigned straight to a300.loops, so the H10 is reachable only
            // through the controller.
            a300.loops = new PrivoVan.PSI.Loops.VALBEZALoop[] { new PrivoVan.PSI.Loops.VALBEZALoop9Bit() };
            PrivoVan.PSI.Boards.VALBEZA_H10Board h10 = new PrivoVan.PSI.Boards.VALBEZA_H10Board();
            h10.Name = "Controller H10";
            a300.loops[0].AddNewBoard(h10);
            system.AddLoop(a300);
            PSIApp.SelectedSystem = system;
            try
            {
                WithDevice("Node properties", delegate(PassiveDevices window, Control page)
                {
                    Click(page, "Properties");
                    // Single fails if the Properties click opened no dialog or more than one.
                    Form dialog = Application.OpenForms.Cast<Form>().Single(f => f is valbezaListNodeProps);
                    // Both boards are offered by Name in order: the one on the serial loop, then
                    // the one under the controller's sub-loop.
                    Assert.Equal(new object[] { "Bench M10", "Controller H10" }, Find<ComboBox>(dialog, "DeviceCombo").Items.Cast<object>());
                    Find<Button>(dialog, "OKButton").PerformClick();
                    // OK disposes the dialog, so it leaves Application.OpenForms before later
                    // tests search it.
                    Assert.True(dialog.IsDisposed);
                });
            }
            finally
            {
                PSIApp.SelectedSystem = selected;
            }
        }

        [Fact]
        public void Keithley238RunsAndStopsTheSourceOverGpib()
        {
            WithDevice("Keithley 238", delegate(PassiveDevices window, Control page)
            {
                // The page's settings object is the instrument itself.
                Keithley238 smu = (Keithley238)Settings(page);
                // Its private GPIB device is read by reflection to see the state the commands left
                // it in.
                NationalInstruments.NI4882.Device gpib = (NationalInstruments.NI4882.Device)typeof(Keithley238)
                    .GetField("keithley", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(smu);
                // Sourcing current at 0.25 shows after Run as SourceCurrent true and Level 0.25.
                smu.Mode = Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
                smu.SourceLevel = 0.25;
                Click(page, "Run");
                Assert.Equal("Run: True", Text(page, "Result"));
                Assert.True(gpib.Operating && gpib.SourceCurrent);
                Assert.Equal(0.25, gpib.Level);
                Assert.Equal(1.0, gpib.Compliance);
                Click(page, "Stop");
                Assert.False(gpib.Operating);
                // Where the decimal separator is a comma, the level still goes out as one argument.
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
                // Only this thread's culture changes; Click runs the Run handler on it, so the
                // level is formatted with a comma.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    smu.SourceLevel = 0.5;
                    Click(page, "Run");
                    Assert.Equal(0.5, gpib.Level);
                    // Compliance still at 1.0 shows the comma did not shift the level into the
                    // next argument.
                    Assert.Equal(1.0, gpib.Compliance);
                }
                finally
                {
                    // Restored in finally: Number parses readings with the current culture, so a
                    // leftover comma separator would misread later readings on this thread.
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
            });
        }

        [Fact]
        public void XRayImagerAcquiresThenSavesAnImage()
        {
            // A new folder named by a GUID, so the one file found can only come from this run.
            string folder = Path.Combine(Path.GetTempPath(), "xray-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The variable points the imager's saving at the folder before the window opens.
            Environment.SetEnvironmentVariable("XRAY_IMAGE_DIR", folder);
            try
            {
                WithDevice("X-ray imager", delegate(PassiveDevices window, Control page)
                {
                    Click(page, "Acquire then save");
                    // Checked right after the click with no wait, so the image is written by the
                    // time the click returns, and only one.
                    Assert.Single(Directory.GetFiles(folder, "xray_*.pgm"));
                });
            }
            finally
            {
                // The recursive delete removes the image too.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TargetGeometryEnablesTheDimensionsOfTheChosenShape()
        {
            WithDevice("Target geometry", delegate(PassiveDevices window, Control page)
            {
                // SelectedItem is given an enum value, so the list holds TargetGeometryTypes
                // values, not strings.
                Find<ComboBox>(page, "Geometry").SelectedItem = TargetGeometryTypes.cylinder;
                // A cylinder takes a length and a radius but no width.
                Assert.True(Find<Control>(page, "CargoLengthParam").Enabled);
                Assert.True(Find<Control>(page, "CargoRadiusParam").Enabled);
                Assert.False(Find<Control>(page, "CargoWidthParam").Enabled);
                Find<ComboBox>(page, "Geometry").SelectedItem = TargetGeometryTypes.rectangle;
                // A rectangle turns the radius off and the height on.
                Assert.False(Find<Control>(page, "CargoRadiusParam").Enabled);
                Assert.True(Find<Control>(page, "CargoHeightParam").Enabled);
                // The user can change a dimension with its spinner.
                NationalInstruments.UI.WindowsForms.NumericEdit height = Find<NationalInstruments.UI.WindowsForms.NumericEdit>(page, "CargoHeightParam");
                // UpButton steps the value as the spinner's up arrow does.
                height.UpButton();
                Assert.Equal(1, height.Value);
            });
        }

        [Fact]
        public void GaussmeterShowsReadingsInTheRangeAndUnitsChosen()
        {
            WithDevice("Gaussmeter", delegate(PassiveDevices window, Control page)
            {
                // The stand-in's probe sits in 1000 G; the meter starts on the 3K range.
                WaitFor(() => Text(page, "Reading") == "1.000 kG");
                ComboBox range = Find<ComboBox>(page, "Range");
                // Index 0 shows the same field as 1000.0 G; 4 seconds allows for the range change
                // and a new reading.
                range.SelectedIndex = 0;
                WaitFor(() => Text(page, "Reading") == "1000.0 G", 4000);
            });
        }

        [Fact]
        public void G3LoopPollsItsBoardsSetsOutputsAndSendsSerial()
        {
            WithDevice("G3 loop", delegate(PassiveDevices window, Control page)
            {
                // The settings object is the loop itself.
                G3Loop loop = (G3Loop)Settings(page);
                // The boards' editor as the settings grid opens it: a board of each type added, numbered 1 to 4.
                System.Drawing.Design.UITypeEditor editor = (System.Drawing.Design.UITypeEditor)System.ComponentModel.TypeDescriptor
                    .GetProperties(loop)["G3BoardCollection"].GetEditor(typeof(System.Drawing.Design.UITypeEditor));
                // The callback drives the boards' editor dialog: for each entry in its one type
                // list it selects it, clicks Add and numbers the board then shown in the grid, and
                // finally clicks OK.
                EditorService dialog = new EditorService(delegate(Form form)
                {
                    ComboBox types = form.Controls.OfType<ComboBox>().Single();
                    PropertyGrid board = form.Controls.OfType<PropertyGrid>().Single();
                    // board_no is i + 1, so four types give boards 1 to 4; the grid is read right
                    // after Add, when it shows the board just added.
                    for (int i = 0; i < types.Items.Count; i++)
                    {
                        types.SelectedIndex = i;
                        form.Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                        ((G3Board)board.SelectedObject).board_no = (byte)(i + 1);
                    }
                    form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                // The service goes in as both context and provider, as a settings grid passes it;
                // EditValue returns after OK because ShowDialog runs the callback before
                // returning.
                editor.EditValue(dialog, dialog, loop.G3BoardCollection);
                // Four boards prove the list offered four types and every Add took.
                Assert.Equal(4, loop.G3BoardCollection.Count);
                // Start follows the edit, so acquisition polls all four boards.
                Click(page, "Start");

                // Checking a set box writes that output, and the matching reading label shows it
                // once polled; Wire_1 staying False shows only the one channel was written.
                Find<CheckBox>(page, "B0.1 Wire_3 set").Checked = true;
                WaitFor(() => Text(page, "B0.1 Wire_3") == "B0.1 Wire_3: True");
                Assert.Equal("B0.1 Wire_1: False", Text(page, "B0.1 Wire_1"));
                Find<NumericUpDown>(page, "C0.2 Wire2 set").Value = 123;
                WaitFor(() => Text(page, "C0.2 Wire2") == "C0.2 Wire2: 123");
                Find<CheckBox>(page, "D0.3 Wire5").Checked = true;
                // getDigital reads the loop's stored value with no wait, straight after the box is
                // ticked.
                Assert.True((bool)loop.getDigital(3, 0, 4).data);
                Find<TextBox>(page, "F0.4 TransmitChannel").Text = "hello";
                Click(page, "Send F0.4");
                // The received text ends with a carriage return after the sent text, hence
                // StartsWith.
                WaitFor(() => Text(page, "F0.4 ReceiveChannel").StartsWith("F0.4 ReceiveChannel: hello\r"));
                // Stopped and started again, the loop still sends serial.
                loop.stopAcquisition();
                loop.startAcquisition();
                Find<TextBox>(page, "F0.4 TransmitChannel").Text = "again";
                Click(page, "Send F0.4");
                WaitFor(() => Text(page, "F0.4 ReceiveChannel").StartsWith("F0.4 ReceiveChannel: again\r"));
            });
        }
    }
}
