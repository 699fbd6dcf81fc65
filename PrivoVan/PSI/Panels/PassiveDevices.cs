/*
 * A fixed list of device names sits on the left, and selecting one builds a scrolling page for it
 * the first time through OpenDevice's switch, then swaps that page into the right-hand panel.
 * Later selections of the same name reuse the page along with the live objects behind it. Each
 * Open method creates drivers or simulators, connects them through fresh channels to labels,
 * numbers, checks and buttons made by the Add helpers, and hands anything that acquires to Start,
 * which records it. Readback events update labels through BeginInvokeSafe. Shutdown stops the
 * recorded objects in reverse start order and disconnects the gaussmeter.
 */
namespace PrivoVan.PSI.Panels {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using lib5100;
    using PrivoVan;
    using PrivoVan.G3;
    using PrivoVan.PSI.Boards;
    using PrivoVan.UI.WindowsForms;

    /// <summary>
    /// The instruments and panels that sit on no board loop. Picking one in the list creates it,
    /// wires it to what its code talks to and opens its controls; each stays open until the
    /// window closes.
    /// </summary>
    [ComVisible(false)]
    public class PassiveDevices : valbezaForm {
        private ListBox DeviceList;
        private Panel DevicePanel;
        /// <summary>
        /// Keyed by device name. An entry is stored before the device is opened, so a name whose
        /// open throws keeps its partly filled page and is not opened again on later selections.
        /// </summary>
        private Dictionary<string, FlowLayoutPanel> pages = new Dictionary<string, FlowLayoutPanel>();
        /// <summary>Everything started here, stopped when the window closes.</summary>
        private List<Hardware> started = new List<Hardware>();
        /// <summary>
        /// Kept in a field only so Shutdown can disconnect it, because the gaussmeter is never
        /// passed to Start and so is not in started.
        /// </summary>
        private MeterComm meter;

        public PassiveDevices() {
            this.InitializeComponent();
        }

        /// <summary>
        /// A necessary function to allow docking of windows.
        /// </summary>
        public void SetMdiParent(Form form) {
            this.MdiParent = form;
            // TopLevel is turned off so the form can be hosted inside its parent rather than as
            // its own window.
            this.TopLevel = false;
        }

        public override void Shutdown() {
            // Stopping in reverse order stops later objects, such as the motor after its simulator
            // or the DMM after its port, before the objects whose channels they use.
            for (int i = this.started.Count - 1; i >= 0; i--) {
                this.started[i].stopAcquisition();
                this.started[i].shutdownHardware();
            }
            // Emptying the list means a second Shutdown call stops nothing twice.
            this.started.Clear();
            if (this.meter != null)
                this.meter.disconnect();
            base.Shutdown();
        }

        private void DeviceList_SelectedIndexChanged(object sender, EventArgs e) {
            // Items are the strings added in InitializeComponent, so the cast matches the names
            // tested in OpenDevice.
            string name = (string)this.DeviceList.SelectedItem;
            FlowLayoutPanel page;
            // Only the first selection of a name builds its page. After that the device stays
            // running and the cached page is shown again.
            if (!this.pages.TryGetValue(name, out page)) {
                page = new FlowLayoutPanel();
                page.Name = name;
                page.Dock = DockStyle.Fill;
                page.AutoScroll = true;
                this.pages[name] = page;
                try {
                    this.OpenDevice(name, page);
                }
                catch (valbezaException exception) {
                    // Only valbezaException is caught here. The page stays cached and is still
                    // shown with whatever controls were added before the throw.
                    valbezaForm.displayException(exception);
                }
            }
            // Only one page is on screen at a time, but hidden pages are not disposed, so their
            // channels keep updating their labels off-screen.
            this.DevicePanel.Controls.Clear();
            this.DevicePanel.Controls.Add(page);
        }

        private void OpenDevice(string name, FlowLayoutPanel page) {
            // Each case string must match a DeviceList item exactly; a name with no case leaves
            // its page empty.
            switch (name) {
                case "Power supply": this.OpenPowerSupply(page); break;
                case "Motion": this.OpenMotion(page); break;
                case "Keithley 2000 DMM": this.OpenKeithley2000(page); break;
                case "Keithley 238": this.OpenKeithley238(page); break;
                case "CNMC electrometer": this.OpenCNMC(page); break;
                case "Ion chambers": this.OpenIonizationChambers(page); break;
                case "X-ray imager": this.OpenXRayImager(page); break;
                case "Target geometry": this.OpenTargetGeometry(page); break;
                case "Gaussmeter": this.OpenGaussmeter(page); break;
                case "G3 loop": this.OpenG3Loop(page); break;
                case "Node properties": this.OpenNodeProperties(page); break;
            }
        }

        #region devices

        private void OpenPowerSupply(FlowLayoutPanel page) {
            // The supply and the PowerSupply panel share the same four channel objects, so
            // commands set in the panel reach the supply and the supply's readbacks show in the
            // panel.
            VirtualPowerSupply supply = new VirtualPowerSupply();
            supply.BaseVoltage = new CommandChannel();
            supply.ReadVoltage = new ReadbackChannel();
            supply.ReadCurrent = new ReadbackChannel();
            supply.Fault = new ReadbackChannel();
            PowerSupply panel = new PowerSupply();
            panel.PSName = "Virtual Power Supply";
            panel.VoltageOutChannel = supply.BaseVoltage;
            panel.VoltageInChannel = supply.ReadVoltage;
            panel.CurrentInChannel = supply.ReadCurrent;
            panel.FaultChannel = supply.Fault;
            // The virtual supply has no enable or reset lines.
            panel.EnableChannel = new CommandChannel();
            panel.ResetChannel = new CommandChannel();
            panel.LinkChannels();
            page.Controls.Add(panel);
            supply.assignChannels();
            supply.InitializeHardware();
            this.Start(supply);
        }

        private void OpenMotion(FlowLayoutPanel page) {
            // The simulator and the motor share the Position and DacOutput channels, closing a
            // loop: the motor writes its DAC output to the simulator and reads back the position
            // the simulator produces.
            MotorSimulator simulator = new MotorSimulator();
            simulator.Position = new ReadbackChannel();
            simulator.DacOutput = new CommandChannel();
            simulator.Velocity = 9;
            Motor motor = new Motor();
            motor.Position = simulator.Position;
            motor.DacOutput = simulator.DacOutput;
            motor.Enable = new CommandChannel();
            motor.UpdatesPerSecond = 10;
            motor.SimulationMode();
            motor.SetLimits(0, 100);
            motor.positionTolerance = 0.5;

            // These values are read only when Move is pressed, so editing a number alone changes
            // nothing. The following-error and tolerance fields start from the motor's current
            // values, for example a tolerance of 0.5.
            NumericUpDown target = this.AddNumber(page, "Target", 50, 1);
            NumericUpDown speed = this.AddNumber(page, "Speed", 9, 1);
            NumericUpDown accel = this.AddNumber(page, "Acceleration", 10, 1);
            NumericUpDown reverse = this.AddNumber(page, "Reverse limit", 0, 1);
            NumericUpDown forward = this.AddNumber(page, "Forward limit", 100, 1);
            NumericUpDown following = this.AddNumber(page, "Fatal following error", (decimal)motor.fatalFollowingError, 1);
            NumericUpDown tolerance = this.AddNumber(page, "Position tolerance", (decimal)motor.positionTolerance, 1);
            this.AddButton(page, "Enable", delegate { motor.EnableAll(true); });
            this.AddButton(page, "Move", delegate {
                // Every setting is applied before SetPosition starts the move, and the single
                // Acceleration field sets both acceleration and deceleration.
                motor.fatalFollowingError = (double)following.Value;
                motor.positionTolerance = (double)tolerance.Value;
                motor.SetSpeed((double)speed.Value);
                motor.SetAccel((double)accel.Value);
                motor.SetDecel((double)accel.Value);
                motor.SetLimits((double)reverse.Value, (double)forward.Value);
                motor.SetPosition((double)target.Value);
            });
            this.AddButton(page, "Abort", delegate { motor.Abort(); });
            this.AddButton(page, "Graphs", delegate { new MotionGraphs(motor.HistoryData, "Motion").Show(); });
            // A flow break after the last button starts the readings on a new row.
            page.SetFlowBreak(page.Controls[page.Controls.Count - 1], true);
            motor.ActualPosition = this.AddReading(page, "Position");
            motor.TargetPositionScreen = this.AddReading(page, "Target position");
            motor.VelocityActual = this.AddReading(page, "Velocity");
            motor.FollowingError = this.AddReading(page, "Following error");
            motor.DacOut = this.AddReading(page, "DAC");
            motor.SoftEnabled = this.AddReading(page, "Enabled");
            motor.InPosition = this.AddReading(page, "In position");
            motor.FFLExceeded = this.AddReading(page, "Following error exceeded");
            motor.LowLimitHit = this.AddReading(page, "Reverse limit hit");
            motor.HighLimitHit = this.AddReading(page, "Forward limit hit");

            // The simulator is started before the motor, so Shutdown's reverse loop stops the
            // motor first.
            simulator.assignChannels();
            simulator.InitializeHardware();
            motor.InitializeHardware();
            this.Start(simulator);
            this.Start(motor);
        }

        private void OpenKeithley2000(FlowLayoutPanel page) {
            // The port settings stay editable in the grid until Start is pressed, and only then
            // are channels created and shared, so grid edits made before Start apply to the
            // connection.
            RS232SerialPort port = new RS232SerialPort();
            port.BaudRate = 9600;
            Keithley2000DMM dmm = new Keithley2000DMM();
            dmm.UpdatesPerSecond = 4;
            dmm.useTimeouts = true;
            dmm.Timeout_ms = 1000;
            this.AddSettings(page, port);
            // Order inside Start: the DMM and the port are initialised, the port's channels are
            // assigned, then the port is started before the DMM that reads through it.
            this.AddButton(page, "Start", delegate {
                port.ReceiveChannel = new SerialReadbackChannel();
                port.TransmitChannel = new SerialCommandChannel();
                dmm.ReceiveChannel = port.ReceiveChannel;
                dmm.TransmitChannel = port.TransmitChannel;
                dmm.InitializeHardware();
                port.InitializeHardware();
                port.assignChannels();
                this.Start(port);
                this.Start(dmm);
            });
            // The box starts checked, but the DMM is told only when it changes, so the initial
            // state is not sent.
            CheckBox dc = this.AddCheck(page, "DC", true);
            dc.CheckedChanged += delegate {
                dmm.DC_Current = dc.Checked;
                dmm.currentMode(dc.Checked);
            };
            // The selected index goes to currentRange unchanged: 0 is Auto, 1 is 10 mA, and so on
            // up to 4 for 3 A. No item is selected at first, so nothing is sent until the user
            // picks one.
            ComboBox range = this.AddChoice(page, "Range", new object[] { "Auto", "10 mA", "100 mA", "1 A", "3 A" });
            range.SelectedIndexChanged += delegate { dmm.currentRange(range.SelectedIndex); };
            this.AddButton(page, "Soft zero", delegate { dmm.SoftZero(); });
            CheckBox integrate = this.AddCheck(page, "Integrate", false);
            integrate.CheckedChanged += delegate { dmm.integrate = integrate.Checked; };
            this.AddButton(page, "Reset charge", delegate { dmm.ResetCharge(); });
            this.AddButton(page, "Reset acquisition", delegate { dmm.resetAcquisition(); });
            NationalInstruments.UI.WindowsForms.Led led = new NationalInstruments.UI.WindowsForms.Led();
            led.Name = "Connected";
            led.Size = new Size(24, 24);
            page.Controls.Add(led);
            page.SetFlowBreak(led, true);
            dmm.ConnectedLED = led;
            Label rangeLabel = this.AddLabel(page, "Range reading", "Range:");
            // The event can be raised off the UI thread, so the label text is set through
            // BeginInvokeSafe.
            dmm.updateRange += delegate(Keithley_Ranges value) {
                this.BeginInvokeSafe(delegate { rangeLabel.Text = "Range: " + value; });
            };
            dmm.ReadValue = this.AddReading(page, "Current (uA)");
            dmm.AverageValue = this.AddReading(page, "Average");
            dmm.IntegratedValue = this.AddReading(page, "Charge");
        }

        private void OpenKeithley238(FlowLayoutPanel page) {
            // The SMU is created with its page, and its settings are edited directly in the grid.
            // Each button writes the value its call returns into the result label, prefixed with
            // the call's name.
            Keithley238 smu = new Keithley238(0, 16);
            this.AddSettings(page, smu);
            Label result = this.AddLabel(page, "Result", "");
            this.AddButton(page, "Run", delegate { result.Text = "Run: " + smu.Run(); });
            this.AddButton(page, "Update", delegate { result.Text = "Update: " + smu.Update(); });
            this.AddButton(page, "Stop", delegate { result.Text = "Stop: " + smu.Stop(); });
        }

        private void OpenCNMC(FlowLayoutPanel page) {
            // No baud rate is set here, unlike the DMM, so the connection uses whatever the grid
            // shows when Start is pressed.
            RS232SerialPort port = new RS232SerialPort();
            CNMC_PWS cnmc = new CNMC_PWS();
            this.AddSettings(page, port);
            Label eeprom = this.AddLabel(page, "EEPROM", "");
            this.AddButton(page, "Start", delegate {
                port.ReceiveChannel = new SerialReadbackChannel();
                port.TransmitChannel = new SerialCommandChannel();
                cnmc.ReceiveChannel = port.ReceiveChannel;
                cnmc.TransmitChannel = port.TransmitChannel;
                cnmc.InitializeHardware();
                port.InitializeHardware();
                port.assignChannels();
                this.Start(port);
                this.Start(cnmc);
                // initalizeCNMC runs only after both the port and the electrometer have been
                // started.
                cnmc.initalizeCNMC();
            });
            cnmc.CurrentA = this.AddReading(page, "Current A");
            cnmc.CurrentB = this.AddReading(page, "Current B");
            // The EEPROM label is refreshed on every Current A reading, reading the model and
            // serial from cnmc.electrometerEEPROM each time.
            cnmc.CurrentA.updateControls += delegate {
                this.BeginInvokeSafe(delegate { eeprom.Text = cnmc.electrometerEEPROM.model + " " + cnmc.electrometerEEPROM.serial; });
            };
        }

        private void OpenIonizationChambers(FlowLayoutPanel page) {
            IonizationChambers chambers = new IonizationChambers();
            // Only the first I400 board of the selected system is used. With no selected system,
            // I400 and IODevice are left unset.
            VALBEZABoard[] boards = PSIApp.SelectedSystem == null ? null : PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I400);
            if (boards != null) {
                chambers.I400 = (VALBEZA_I400Board)boards[0];
                // A loop on another link has no USB device to watch: an unopened one never reads
                // as connected, so the chambers never reset the board.
                chambers.IODevice = chambers.I400.Loop.Comms as USBPort ?? new USBPort();
            }
            // Both gains start at 1 with three decimal places, but the chambers receive a value
            // only when the number is changed.
            NumericUpDown gain1 = this.AddNumber(page, "Gain 1 and 3", 1, 3);
            gain1.ValueChanged += delegate { chambers.GainFactor1 = (double)gain1.Value; };
            NumericUpDown gain2 = this.AddNumber(page, "Gain 2 and 4", 1, 3);
            gain2.ValueChanged += delegate { chambers.GainFactor2 = (double)gain2.Value; };
            this.AddButton(page, "Soft zero", delegate { chambers.SoftZero(); });
            CheckBox integrate = this.AddCheck(page, "Integrate", false);
            integrate.CheckedChanged += delegate { chambers.Integrate = integrate.Checked; };
            this.AddButton(page, "Reset charge", delegate { chambers.ResetCharge(); });
            // A flow break after the last button places the chamber readings on the rows below.
            page.SetFlowBreak(page.Controls[page.Controls.Count - 1], true);
            chambers.Channel1 = this.AddReading(page, "Chamber 1");
            chambers.Channel1Average = this.AddReading(page, "Chamber 1 average");
            chambers.Channel1Integrated = this.AddReading(page, "Chamber 1 charge");
            chambers.Channel2 = this.AddReading(page, "Chamber 2");
            chambers.Channel2Average = this.AddReading(page, "Chamber 2 average");
            chambers.Channel2Integrated = this.AddReading(page, "Chamber 2 charge");
            chambers.Channel3 = this.AddReading(page, "Chamber 3");
            chambers.Channel3Average = this.AddReading(page, "Chamber 3 average");
            chambers.Channel3Integrated = this.AddReading(page, "Chamber 3 charge");
            chambers.Channel4 = this.AddReading(page, "Chamber 4");
            chambers.Channel4Average = this.AddReading(page, "Chamber 4 average");
            chambers.Channel4Integrated = this.AddReading(page, "Chamber 4 charge");
            chambers.MessageSuccess = this.AddReading(page, "Message success");
            // Channels are assigned before the hardware is initialised and started, matching the
            // order used for the power supply.
            chambers.assignChannels();
            chambers.InitializeHardware();
            this.Start(chambers);
        }

        private void OpenXRayImager(FlowLayoutPanel page) {
            // The imager is created once with the page, and its only control is a button that
            // acquires and then saves.
            HIS_XRAYImager imager = new HIS_XRAYImager();
            this.AddButton(page, "Acquire then save", delegate { imager.AcquireThenSave(); });
        }

        private void OpenTargetGeometry(FlowLayoutPanel page) {
            TargetGeometryPanel panel = new TargetGeometryPanel();
            // The choices are the enum's own values, so SelectedItem can be cast straight back to
            // TargetGeometryTypes.
            ComboBox geometry = this.AddChoice(page, "Geometry", Enum.GetValues(typeof(TargetGeometryTypes)).Cast<object>().ToArray());
            geometry.SelectedIndexChanged += delegate { panel.SetGeometry((TargetGeometryTypes)geometry.SelectedItem); };
            this.AddButton(page, "Reset", delegate { panel.ResetParams(); });
            page.SetFlowBreak(page.Controls[page.Controls.Count - 1], true);
            page.Controls.Add(panel);
        }

        private void OpenGaussmeter(FlowLayoutPanel page) {
            // The LCD loads its images before it is added to the page, and each reading redraws it
            // from the bit pattern carried in the event.
            LCD lcd = new LCD();
            lcd.Name = "LCD";
            lcd.Size = new Size(400, 120);
            lcd.LoadImages();
            page.Controls.Add(lcd);
            page.SetFlowBreak(lcd, true);
            Label reading = this.AddLabel(page, "Reading", "");
            this.meter = new MeterComm();
            // The handlers below capture this local rather than the field.
            MeterComm meter = this.meter;
            meter.ReadingAvailable += delegate(object sender, ReadingAvailableEventArgs e) {
                this.BeginInvokeSafe(delegate {
                    // Invalidate follows Update so the LCD repaints with the new bits.
                    lcd.Update(e.lcdBits);
                    lcd.Invalidate();
                    reading.Text = e.ReadingString + " " + e.UnitsString;
                });
            };
            ComboBox units = this.AddChoice(page, "Units", new object[] { "Gauss", "Tesla", "A/m" });
            CheckBox ac = this.AddCheck(page, "AC", false);
            // A units change sends the AC/DC state too. The AC box clamps the unit index with
            // Math.Max because SelectedIndex is -1 until a unit is picked, so ticking AC first
            // sends index 0, Gauss.
            units.SelectedIndexChanged += delegate { meter.SetUnitsAcDc(units.SelectedIndex, ac.Checked ? MeterComm.AcMode : MeterComm.DcMode); };
            ac.CheckedChanged += delegate { meter.SetUnitsAcDc(Math.Max(0, units.SelectedIndex), ac.Checked ? MeterComm.AcMode : MeterComm.DcMode); };
            ComboBox range = this.AddChoice(page, "Range", new object[] { "300", "3K", "30K" });
            range.SelectedIndexChanged += delegate { meter.SetRange(range.SelectedIndex); };
            CheckBox auto = this.AddCheck(page, "Auto range", false);
            auto.CheckedChanged += delegate { meter.SetAutoRange(auto.Checked); };
            ComboBox hold = this.AddChoice(page, "Hold", new object[] { "Off", "Min", "Max", "Peak" });
            hold.SelectedIndexChanged += delegate {
                // MeterComm.HoldOff marks the Off entry, which clears the hold; every other index
                // is passed as the hold mode.
                if (hold.SelectedIndex == MeterComm.HoldOff)
                    meter.ResetHold();
                else
                    meter.SetHoldMode(hold.SelectedIndex);
            };
            this.AddButton(page, "Zero", delegate { meter.DoAutoZero(); });
            this.AddButton(page, "Relative", delegate { meter.DoAutoRelative(); });
        }

        private void OpenG3Loop(FlowLayoutPanel page) {
            // The loop's boards are configured in the grid, and Start builds controls for whatever
            // boards the collection holds at that moment before starting the loop.
            G3Loop loop = new G3Loop();
            this.AddSettings(page, loop);
            this.AddButton(page, "Start", delegate {
                for (int i = 0; i < loop.G3BoardCollection.Count; i++)
                    this.AddBoard(page, loop.G3BoardCollection[i]);
                loop.InitializeHardware();
                loop.assignChannels();
                this.Start(loop);
            });
        }

        /// <summary>
        /// Gives each channel property of a board a channel and a control: inputs show what is
        /// read back (and a write goes to the same wire), outputs are set, a serial board sends a
        /// line and shows what it receives.
        /// </summary>
        private void AddBoard(FlowLayoutPanel page, G3Board board) {
            // For example, a board whose type prints as "Xyz", with di_addr 3 and board_no 2, is
            // named "X3.2".
            string name = board.boardType.ToString().Substring(0, 1) + board.di_addr + "." + board.board_no;
            // Only properties in the "Channels" category are wired; everything else on the board
            // is left as it is.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(board)) {
                if (property.Category != "Channels")
                    continue;
                string wire = name + " " + property.Name;
                // A flow break after the last control already on the page starts each channel on a
                // new row. The grid and the Start button are always present, so the page is never
                // empty here.
                page.SetFlowBreak(page.Controls[page.Controls.Count - 1], true);
                if (property.PropertyType == typeof(SerialCommandChannel)) {
                    SerialCommandChannel transmit = new SerialCommandChannel();
                    property.SetValue(board, transmit);
                    TextBox line = new TextBox();
                    line.Name = wire;
                    page.Controls.Add(line);
                    // The button sends the text box's current contents as StringData on the
                    // transmit channel given to the board.
                    this.AddButton(page, "Send " + name, delegate { transmit.setValue(new StringData(line.Text)); });
                } else if (property.PropertyType == typeof(CommandChannel)) {
                    CommandChannel output = new CommandChannel();
                    property.SetValue(board, output);
                    CheckBox value = this.AddCheck(page, wire, false);
                    value.CheckedChanged += delegate { output.setValue(new DigitalData(value.Checked)); };
                } else {
                    // Any channel property that is not one of the two command types is treated as
                    // an input. Serial readback properties get a SerialReadbackChannel, all others
                    // a plain ReadbackChannel.
                    ReadbackChannel input = property.PropertyType == typeof(SerialReadbackChannel) ? new SerialReadbackChannel() : new ReadbackChannel();
                    property.SetValue(board, input);
                    this.ShowChannel(page, wire, input);
                    // For C and B boards, an extra control writes straight into the input channel:
                    // an analog number for C boards and a digital check for B boards. This lets a
                    // value be injected and seen through the readback label.
                    if (board is G3_CBoard) {
                        NumericUpDown value = this.AddNumber(page, wire + " set", 0, 0);
                        value.ValueChanged += delegate { input.setValue(new AnalogData((double)value.Value)); };
                    } else if (board is G3_BBoard) {
                        CheckBox value = this.AddCheck(page, wire + " set", false);
                        value.CheckedChanged += delegate { input.setValue(new DigitalData(value.Checked)); };
                    }
                }
            }
        }

        private void OpenNodeProperties(FlowLayoutPanel page) {
            this.AddButton(page, "Properties", delegate {
                // Boards are gathered each time the button is pressed, from every loop of the
                // selected system plus one level of loops under each loop controller. With no
                // selected system the list is empty.
                List<VALBEZABoard> boards = new List<VALBEZABoard>();
                if (PSIApp.SelectedSystem != null)
                    foreach (PrivoVan.PSI.Loops.VALBEZALoop loop in PSIApp.SelectedSystem.Loops) {
                        boards.AddRange(loop.VALBEZABoardCollection);
                        // A loop controller's boards are on its own loops.
                        if (loop is PrivoVan.PSI.Loops.VALBEZALoopController)
                            foreach (PrivoVan.PSI.Loops.VALBEZALoop subLoop in ((PrivoVan.PSI.Loops.VALBEZALoopController)loop).loops)
                                boards.AddRange(subLoop.VALBEZABoardCollection);
                    }
                // The static SetBoards runs before the window is created, and InitializeBoards
                // runs after, so the window works from this list.
                valbezaListNodeProps.SetBoards(boards.ToArray());
                valbezaListNodeProps properties = new valbezaListNodeProps(new valbezaListNode());
                properties.InitializeBoards();
                properties.Show();
            });
        }

        #endregion

        #region controls

        /// <summary>
        /// startAcquisition runs before the object is recorded, so an object whose start throws
        /// never reaches the list and is not stopped by Shutdown.
        /// </summary>
        private void Start(Hardware hardware) {
            hardware.startAcquisition();
            this.started.Add(hardware);
        }

        private Button AddButton(FlowLayoutPanel page, string text, EventHandler click) {
            Button button = new Button();
            button.Name = text;
            button.Text = text;
            button.AutoSize = true;
            // Each click handler is wrapped so a valbezaException is shown in a dialog; any other
            // exception still propagates.
            button.Click += delegate(object sender, EventArgs e) {
                try {
                    click(sender, e);
                }
                catch (valbezaException exception) {
                    valbezaForm.displayException(exception);
                }
            };
            page.Controls.Add(button);
            return button;
        }

        private Label AddLabel(FlowLayoutPanel page, string name, string text) {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.AutoSize = true;
            page.Controls.Add(label);
            // Every label ends its row, so readings stack one per line.
            page.SetFlowBreak(label, true);
            return label;
        }

        /// <summary>
        /// A channel whose every value is shown as "name: value".
        /// </summary>
        private ReadbackChannel AddReading(FlowLayoutPanel page, string name) {
            ReadbackChannel channel = new ReadbackChannel();
            this.ShowChannel(page, name, channel);
            return channel;
        }

        private void ShowChannel(FlowLayoutPanel page, string name, ReadbackChannel channel) {
            Label label = this.AddLabel(page, name, name + ":");
            channel.connectedToControl = true;
            // Updates can arrive off the UI thread, so the label is changed through
            // BeginInvokeSafe and shows the value as "name: value".
            channel.updateControls += delegate(DataType data) {
                this.BeginInvokeSafe(delegate { label.Text = name + ": " + data.data; });
            };
        }

        private NumericUpDown AddNumber(FlowLayoutPanel page, string name, decimal value, int decimals) {
            page.Controls.Add(new Label { Text = name, AutoSize = true });
            NumericUpDown number = new NumericUpDown();
            number.Name = name;
            number.DecimalPlaces = decimals;
            // The range is widened before Value is set, because NumericUpDown rejects a value
            // outside its range and its default range is 0 to 100. For example, a starting value
            // of -5 would otherwise fail.
            number.Minimum = -100000;
            number.Maximum = 100000;
            number.Value = value;
            number.Width = 80;
            page.Controls.Add(number);
            return number;
        }

        private CheckBox AddCheck(FlowLayoutPanel page, string text, bool value) {
            CheckBox check = new CheckBox();
            check.Name = text;
            check.Text = text;
            check.AutoSize = true;
            check.Checked = value;
            page.Controls.Add(check);
            return check;
        }

        private ComboBox AddChoice(FlowLayoutPanel page, string name, object[] items) {
            page.Controls.Add(new Label { Text = name, AutoSize = true });
            ComboBox choice = new ComboBox();
            choice.Name = name;
            // DropDownList prevents typed text, so SelectedIndex is either -1, before any pick, or
            // a valid item index.
            choice.DropDownStyle = ComboBoxStyle.DropDownList;
            choice.Items.AddRange(items);
            page.Controls.Add(choice);
            return choice;
        }

        /// <summary>
        /// The grid edits the given object's properties directly, so changes take effect on that
        /// object as soon as they are entered.
        /// </summary>
        private PropertyGrid AddSettings(FlowLayoutPanel page, object settings) {
            PropertyGrid grid = new PropertyGrid();
            grid.Name = "Settings";
            grid.Size = new Size(360, 260);
            grid.SelectedObject = settings;
            page.Controls.Add(grid);
            page.SetFlowBreak(grid, true);
            return grid;
        }

        #endregion

        /// <summary>
        /// The list items must match the OpenDevice cases exactly. DevicePanel is added before
        /// DeviceList so the left-docked list is laid out first and the filling panel takes the
        /// remaining space.
        /// </summary>
        private void InitializeComponent() {
            this.DeviceList = new System.Windows.Forms.ListBox();
            this.DevicePanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // DeviceList
            // 
            this.DeviceList.Dock = System.Windows.Forms.DockStyle.Left;
            this.DeviceList.Items.AddRange(new object[] {
            "Power supply",
            "Motion",
            "Keithley 2000 DMM",
            "Keithley 238",
            "CNMC electrometer",
            "Ion chambers",
            "X-ray imager",
            "Target geometry",
            "Gaussmeter",
            "G3 loop",
            "Node properties"});
            this.DeviceList.Name = "DeviceList";
            this.DeviceList.Width = 150;
            this.DeviceList.SelectedIndexChanged += new System.EventHandler(this.DeviceList_SelectedIndexChanged);
            // 
            // DevicePanel
            // 
            this.DevicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DevicePanel.Name = "DevicePanel";
            // 
            // PassiveDevices
            // 
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.DevicePanel);
            this.Controls.Add(this.DeviceList);
            this.Name = "PassiveDevices";
            this.Text = "Passive Devices";
            this.ResumeLayout(false);
        }
    }
}
