/*
 * Shows an H10 board's readings, status and calibration on a tabbed form, and sends the user's
 * edits back to the board. Board replies arrive through the events subscribed in HookUpEvents. The
 * handlers that touch controls wrap that work in BeginInvokeSafe and raise SettingValues, so the
 * change handlers below skip values that came from the board instead of sending them back.
 * InitializeThreads starts UpdateLoop, which requests value, configuration, output and calibration
 * once, then polls temperature every second until Shutdown clears update. Gain, offset and tempco
 * edits change the cached _calibration copy and are refused until a calibration reply has filled
 * it. The Zero button starts a two-batch sequence that ChannelReadback drives packet by packet
 * through CalibrateZero, with _rangeCount counting the replies it must wait for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>
    /// Provides the user interface for a VALBEZA_H10Board.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALBEZA_H10BoardUI : VALBEZABoardUI
    {
        #region private data
        TabPage MainPage;
        NationalInstruments.UI.WindowsForms.Switch switch4;
        /// <summary>
        /// Number of I/O packets averaged in each zero batch. It sizes both sample buffers and sets
        /// the starting value of _calibrationZero, so changing it changes the batch length and the
        /// buffer length together.
        /// </summary>
        const int _calibrationZeroCount = 500;

        /// <summary>
        /// The instance of the H10 class represented by this UI
        /// </summary>
        VALBEZA_H10Board H10;
        TabPage ConfigurationPage;
        Panel panel3;
        ComboBox[] RangeCombos;
        ComboBox comboBox1;
        ComboBox comboBox2;
        GroupBox groupBox23;
        NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay1;
        NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay0;
        CheckBox DisplayChannel1CheckBox;
        CheckBox DisplayChannel2CheckBox;
        System.Threading.Thread UpdateThread;
        SaveFileDialog saveFileDialog1;
        Label labelH1016;
        GroupBox groupBox115;
        Label labelH106;
        NationalInstruments.UI.WindowsForms.NumericEdit Temperature;
        Panel panel2;
        NationalInstruments.UI.WindowsForms.NumericEdit InputOffset1_2;
        NationalInstruments.UI.WindowsForms.NumericEdit InputGain1_2;
        NationalInstruments.UI.WindowsForms.NumericEdit InputOffset1_1;
        NationalInstruments.UI.WindowsForms.NumericEdit InputGain1_1;
        Label labelH107;
        Label labelH102;
        Label labelH1013;
        Label labelH1010;
        NationalInstruments.UI.WindowsForms.NumericEdit InputOffset2_2;
        NationalInstruments.UI.WindowsForms.NumericEdit InputGain2_2;
        NationalInstruments.UI.WindowsForms.NumericEdit InputOffset2_1;
        NationalInstruments.UI.WindowsForms.NumericEdit InputGain2_1;
        Label labelH1012;
        Label labelH1023;
        Label labelH1024;
        GroupBox groupBox19;
        Label labelH1041;
        PrivoVan.Screen_Controls.valbezaCombo PeriodCombo;
        PrivoVan.UI.WindowsForms.valbezaScope Scope;
        NationalInstruments.UI.WindowsForms.Led FastModeLED;
        NationalInstruments.UI.WindowsForms.Led MeasuringLED;
        Label labelH1066;
        Label labelH1033;
        Label labelH1061;
        Button InitiateButton;
        Button AbortButton;
        NationalInstruments.UI.WindowsForms.Led TriggeringLED;
        Label labelH1035;
        NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
        GroupBox groupBox18;
        Button TriggerPointsInfiniteButton;
        PrivoVan.Screen_Controls.InfiniteUINT32Input TriggerPointsInput;
        Button ZeroCalibration;
        Button ResetCalibration;
        /// <summary>
        /// Millisecond timestamp of the last numeric readout refresh in ChannelReadback. Starting
        /// at 0 means the first packet always refreshes the readouts.
        /// </summary>
        long updateTime;
        ProgressBar ZeroProgress;
        /// <summary>
        /// Replies counted since the last reset in the zero sequence. Both H10_SetRangeIn and
        /// H10_DeviceCalibrationIn increment it, and CalibrateZero bumps it once more past the
        /// target to mark that the settle delay has run.
        /// </summary>
        int _rangeCount;
        /// <summary>
        /// Reply count CalibrateZero must see before it samples: 3 at the start of the sequence and
        /// 2 for the high-range batch.
        /// </summary>
        int _rangeCountRequired;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private FlowLayoutPanel flowLayoutPanel3;
        private FlowLayoutPanel flowLayoutPanel2;
        private PrivoVan.PSI.Boards.Test.VALBEZA_H10BoardTester valbeZa_H10BoardTester1;
        private ComboBox AvailableM10Combo;
        private Label labelI3219;
        private GroupBox Channel2Group;
        private RadioButton Channel2Button2;
        private RadioButton Channel2Button1;
        private GroupBox Channel1Group;
        private RadioButton Channel1Button2;
        private RadioButton Channel1Button1;
        private Panel TemperatureCompensation;
        private Label label2;
        private NationalInstruments.UI.WindowsForms.NumericEdit ProbeNumber;
        private Label label5;
        private NationalInstruments.UI.WindowsForms.NumericEdit TempcoA2;
        private Label label6;
        private NationalInstruments.UI.WindowsForms.NumericEdit TempcoA1;
        private NationalInstruments.UI.WindowsForms.NumericEdit TempcoOffset;
        private NationalInstruments.UI.WindowsForms.Led ProbeValid;
        private Label label16;
        private Label label35;
        private Label label33;
        private Label label37;
        private Label label36;
        private NationalInstruments.UI.WindowsForms.NumericEdit CalTemp;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Run flag shared by UpdateLoop and ChannelReadback. Clearing it ends the polling loop and
        /// stops queued readback delegates from touching the scope.
        /// </summary>
        public bool update = false;

        #endregion

        /// <summary>
        /// Constructor.   Initialize the UI for the H10.
        /// </summary>
        /// <param name="H10">Instance this UI will manage.</param>
        public VALBEZA_H10BoardUI(VALBEZA_H10Board H10)
            : base(H10)
        {
            // Controls must exist before anything below reads or wires them.
            InitializeComponent();

            this.H10 = H10;

            // The Initiate and Abort buttons get their Click handlers here; the layout code sets
            // none for them.
            InitiateButton.Click += new System.EventHandler(InitiateButton_Click);
            AbortButton.Click += new System.EventHandler(AbortButton_Click);

            // Initialize scope.
            Scope.Initialize(2, PrivoVan.UI.PlotMode.STRIP_CHART);
            // Two traces in strip-chart mode, with the vertical axis fixed at -10 to +10.
            Scope.SetRange(-10, 10);

            // Channel 0 starts hidden on the scope.
            Scope.SetChannel(0, false);// MFP25 adjust

            // The second field range is selectable only in factory mode.
            Channel2Button2.Visible = PrivoVan.PSI.PSIApp.FactoryMode;
            

            // Index 0 is the first tab page.
            PagesTabControl.SelectedIndex = 0;   // show the Main tab at startup

            // Zero means no zero batch is in progress, so CalibrateZero ignores every packet until
            // the Zero button arms it.
            _calibrationZero = 0;

            // If the UI is used by the tester, pass the H10 to the tester UI element
            if (PrivoVan.PSI.PSIApp.TesterMode)
            {
                // The tester gets the same board instance this form controls, so its commands and
                // this form's go to one device.
                this.valbeZa_H10BoardTester1.SetH10(this.H10);
            }

            // Allow the FPGA to be loaded for this board.
            AllowFpgaLoading();
        }

        /// <summary>
        /// Subscribes every board reply this form handles, then lets the base class add its own
        /// handlers.
        /// </summary>
        protected override void HookUpEvents()
        {
            // Each handler is stored as a delegate built from a method of this instance.
            // UnhookEvents can remove it with a newly built delegate because delegates with the
            // same target and method compare equal.
            H10.DeviceStatusIn += new VALBEZA_H10Board.DeviceStatusInDelegate(H10_StatusIn);
            H10.DeviceIOIn += new VALBEZA_H10Board.DeviceIOInDelegate(ChannelReadback);
            H10.DeviceOutputIn += new VALBEZA_H10Board.GetOutputDelegate(H10_DeviceOutputIn);
            H10.DeviceConfigurationIn += new VALBEZA_H10Board.GetConfigurationDelegate(H10_DeviceConfigurationIn);
            H10.DeviceValueIn += new VALBEZA_H10Board.GetValueDelegate(H10_DeviceValueIn);
            H10.DeviceCalibrationIn += new VALBEZA_H10Board.GetCalibrationDelegate(H10_DeviceCalibrationIn);
            H10.GetTemperatureIn += new PrivoVan.PSI.PSIElement.DataIn(H10_GetTemperatureIn);
            H10.SetRangeIn += new PrivoVan.PSI.PSIElement.CommandReceived(H10_SetRangeIn);
            H10.CalibrateIn += new PrivoVan.PSI.PSIElement.CommandReceived(H10_CalibrateIn);
            H10.SetPeriodIn += new PrivoVan.PSI.PSIElement.CommandReceived(H10_SetPeriodIn);

            base.HookUpEvents();
        }

        /// <summary>
        /// Removes exactly the handlers added in HookUpEvents, in the same order, before the base
        /// class unhooks its own.
        /// </summary>
        protected override void UnhookEvents()
        {
            H10.DeviceStatusIn -= new VALBEZA_H10Board.DeviceStatusInDelegate(H10_StatusIn);
            H10.DeviceIOIn -= new VALBEZA_H10Board.DeviceIOInDelegate(ChannelReadback);
            H10.DeviceOutputIn -= new VALBEZA_H10Board.GetOutputDelegate(H10_DeviceOutputIn);
            H10.DeviceConfigurationIn -= new VALBEZA_H10Board.GetConfigurationDelegate(H10_DeviceConfigurationIn);
            H10.DeviceValueIn -= new VALBEZA_H10Board.GetValueDelegate(H10_DeviceValueIn);
            H10.DeviceCalibrationIn -= new VALBEZA_H10Board.GetCalibrationDelegate(H10_DeviceCalibrationIn);
            H10.GetTemperatureIn -= new PrivoVan.PSI.PSIElement.DataIn(H10_GetTemperatureIn);
            H10.SetRangeIn -= new PrivoVan.PSI.PSIElement.CommandReceived(H10_SetRangeIn);
            H10.CalibrateIn -= new PrivoVan.PSI.PSIElement.CommandReceived(H10_CalibrateIn);
            H10.SetPeriodIn -= new PrivoVan.PSI.PSIElement.CommandReceived(H10_SetPeriodIn);

            base.UnhookEvents();
        }

        // Callback when range call complete. 
        void H10_SetRangeIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // A failed range change neither refreshes the buttons nor counts. During a zero
            // sequence, _rangeCount then stays below _rangeCountRequired and CalibrateZero keeps
            // waiting.
            if (errorCode == VALBEZABoard.ErrorCodes.RETURNED_OK)
            {
                ((VALBEZABoard)H10).GetConfiguration(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
                // A successful range change requests the configuration again so the radio buttons
                // follow the board. It also counts toward the zero calibration's required reply
                // count.
                _rangeCount++;
            }
        }

        /// <summary>
        /// Runs when the board answers a SetPeriod request from SetPeriod.
        /// </summary>
        void H10_SetPeriodIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // Only a failed period change reads the output back, which restores the combo to the
            // board's real period. A successful change leaves the typed text as it is.
            if (errorCode != VALBEZABoard.ErrorCodes.RETURNED_OK)
            {
                ((VALBEZABoard)H10).GetOutput(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
            }
        }

        /// <summary>
        /// A failed temperature read leaves the previous reading on screen.
        /// </summary>
        private void H10_GetTemperatureIn(VALBEZABoard.ErrorCodes errorCode, float data)
        {
            if (errorCode == VALBEZABoard.ErrorCodes.RETURNED_OK)
            {
                BeginInvokeSafe(delegate(){
                    Temperature.Value = data;
                });
            }
        }

        /// <summary>
        /// Relabels the channel controls and calibration rows from the board's model code. Model
        /// 'A' gets the dBdT/field labels; every other model gets the temperature/compensation
        /// labels and shows the tempco panel.
        /// </summary>
        void H10_DeviceValueIn(VALBEZA_H10Board.DeviceValue value)
        {
            BeginInvokeSafe(delegate()
            {
                // SettingValues suppresses the control change handlers while values come from the
                // board, so they are not sent back as user edits.
                SettingValues = true;

                // The char compare is exact, so a lower-case 'a' falls into the other branch.
                if (value.model == 'A')
                {
                    // This text replaces the "H10 I/O Board" placeholder set in the layout code.
                    DeviceLabel.Text = "H10 w/MFP-2.5 probe";
                    AnalogInDisplay0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);

                    Channel1Group.Text = "dBdT (T/s)";
                    Channel2Group.Text = "Field";
                    Channel1Button1.Text = "1x";
                    Channel1Button2.Text = "10x";
                    Channel2Button1.Text = "2.5 kG";
                    Channel2Button2.Text = "0.25 kG";

                    labelH1010.Text = "dBdT, 1x";
                    labelH1012.Text = "10x";
                    labelH1024.Text = "Field, 1x";
                    labelH1023.Text = "10x";
                    // Hiding the panel matches H10_DeviceCalibrationIn, which does not load the
                    // tempco fields for model 'A'.
                    TemperatureCompensation.Visible = false;
                }
                else
                {
                    DeviceLabel.Text = "H10 w/MFP-25 probe";
                    // For models other than 'A', channel 1 shows temperature with 2 decimals when
                    // Button1 is selected, and 4 otherwise.
                    AnalogInDisplay0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(Channel1Button1.Checked ? 2 : 4);

                    Channel1Group.Text = "Info";
                    Channel2Group.Text = "Field";
                    Channel1Button1.Text = "Temp(C)";
                    Channel1Button2.Text = "Comp(V)";
                    Channel2Button1.Text = "25 kG";
                    Channel2Button2.Text = "6 kG";
                    labelH1010.Text = "Temp";
                    labelH1012.Text = "Comp voltage";
                    labelH1024.Text = "Field 25 kG range";
                    labelH1023.Text = "Field 6 kG range";
                    TemperatureCompensation.Visible = true;
                }
                // Cleared inside the same delegate, so relabelling and format changes do not reach
                // the CheckedChanged handlers as user edits.
                SettingValues = false;

            });
        }

        /// <summary>
        /// Copies the two range codes into the radio buttons. range[0] is channel 1 and range[1] is
        /// channel 2, the same channel numbering SetRange uses.
        /// </summary>
        void H10_DeviceConfigurationIn(VALBEZA_H10Board.DeviceConfiguration configuration)
        {
            BeginInvokeSafe(delegate()
            {
                SettingValues = true;

                // Range 1 selects Button2 (10x, Comp or low kG). Any other value selects Button1.
                Channel1Button1.Checked = configuration.range[0] != 1;
                Channel1Button2.Checked = configuration.range[0] == 1;
                Channel2Button1.Checked = configuration.range[1] != 1;
                Channel2Button2.Checked = (configuration.range[1] == 1);
                SettingValues = false;
            });
        }

        /// <summary>
        /// Shows the board's period and trigger-point setting in the configuration controls.
        /// </summary>
        void H10_DeviceOutputIn(VALBEZA_H10Board.DeviceOutput output)
        {
            BeginInvokeSafe(delegate()
            {
                SettingValues = true;
                // Scientific format with three decimals, for example 0.001 becomes "1.000E-003".
                // That matches the preset strings in PeriodCombo.
                PeriodCombo.Text = string.Format("{0:E3}", (double)output.period);
                // UInt32.MaxValue is the board's encoding for infinite trigger points.
                if (output.triggerPoints == System.UInt32.MaxValue)
                {
                    TriggerPointsInput.Text = "INFINITE";
                }
                else
                {
                    TriggerPointsInput.Text = output.triggerPoints.ToString();
                }
                SettingValues = false;
            });
        }

        /// <summary>
        /// Loads the 2x2 gain and offset tables into the edit controls. From CalibrateZero, the
        /// first index is the range (0 low, 1 high) and the second index is the channel.
        /// </summary>
        void H10_DeviceCalibrationIn(VALBEZA_H10Board.DeviceCalibration calibration)
        {
            BeginInvokeSafe(delegate()
            {
                SettingValues = true;

                // The layout places the controls so that range-0 channel-1 is at the top, then
                // range-1 channel-1, then range-0 and range-1 of channel 2, which is why the names
                // look crossed against their rows.
                InputGain1_1.Value = calibration.gainInput[0, 0];
                InputGain1_2.Value = calibration.gainInput[0, 1];
                InputGain2_1.Value = calibration.gainInput[1, 0];
                InputGain2_2.Value = calibration.gainInput[1, 1];
                InputOffset1_1.Value = calibration.zeroInput[0, 0];
                InputOffset1_2.Value = calibration.zeroInput[0, 1];
                InputOffset2_1.Value = calibration.zeroInput[1, 0];
                InputOffset2_2.Value = calibration.zeroInput[1, 1];

                // Tempco fields are loaded only for models other than 'A', where the compensation
                // panel is visible.
                if ((H10 != null) && (H10.value.model != 'A'))
                {
                    TempcoA1.Value = calibration.tempcoA1;
                    TempcoA2.Value = calibration.tempcoA2;
                    TempcoOffset.Value = calibration.tempcoOffset;
                    CalTemp.Value = calibration.calTemp;
                    ProbeNumber.Value = calibration.probeNumber;
                    ProbeValid.Value = (calibration.probeValid != 0);
                }
                // This copy is what Gain/Offset/Tempco edits modify and send back. The edits are
                // refused until a first reply sets _calibrationValid.
                _calibration = calibration;
                // From here on, Gain, Offset and Tempco edits are accepted.
                _calibrationValid = true;

                SettingValues = false;

                // Each calibration reply counts as a completed step for the zero sequence, the
                // same as a range reply.
                _rangeCount++;
            });
        }

        /// <summary>
        /// Requests the calibration whatever the error code, so the fields and _calibration follow
        /// what the board really holds after any Calibrate or CalibrateClear.
        /// </summary>
        void H10_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
        {
            ((VALBEZABoard)H10).GetCalibration(0, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
        }

        /// <summary>
        /// Starts background polling and, in tester mode, fills the M10 list. It then asks for
        /// value and configuration at high priority, so labels and buttons are set quickly.
        /// </summary>
        public override void InitializeThreads()
        {
            base.InitializeThreads();
            
            // Set before Start so the loop condition is already true when the thread begins.
            update = true;
            UpdateThread = new System.Threading.Thread(UpdateLoop);
            UpdateThread.Start();

            // Testing, populate M10 combo
            if (PrivoVan.PSI.PSIApp.TesterMode)
            {

                // Collects every M10 board in the selected system so the tester can be paired with
                // one.
                VALBEZABoard[] M10s = PrivoVan.PSI.PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10);

                BeginInvokeSafe(delegate()
                {
                    // The list is rebuilt on each call rather than appended to.
                    this.AvailableM10Combo.Items.Clear();
                    if (M10s != null)
                    {
                        for (int i = 0; i < M10s.Length; i++)
                        {
                            this.AvailableM10Combo.Items.Add(new PrivoVan.PSI.ComboObject(M10s[i].Name + " on " + M10s[i].Loop.Name, M10s[i]));
                        }
                        if (PrivoVan.PSI.PSIApp.TesterMode)
                        {
                            // In tester mode the first M10 found is handed to the tester.
                            this.valbeZa_H10BoardTester1.SetM10((PrivoVan.PSI.Boards.VALBEZA_M10Board)M10s[0]);
                        }
                    }
                    else
                    {
                        // A placeholder entry whose Value is null, which the selection handler
                        // ignores.
                        AvailableM10Combo.Items.Add(new PrivoVan.PSI.ComboObject("None Available", null));
                    }
                    // Selecting the first entry raises SelectedIndexChanged, so a real M10 is
                    // handed to the tester here too.
                    AvailableM10Combo.SelectedIndex = 0;
                });
            }


            // Get current values
            if (H10 != null)
            {
                ((VALBEZABoard)H10).GetValue(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.HIGH);
                ((VALBEZABoard)H10).GetConfiguration(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.HIGH);
            }
        }

        /// <summary>
        /// Only clears the run flag. UpdateLoop sees it within about a second, then sleeps one more
        /// second before its thread ends.
        /// </summary>
        public override void Shutdown()
        {
            update = false;
        }

        /// <summary>
        /// Hands the M10 picked in "Available M10s" to the tester; "None Available" changes nothing.
        /// </summary>
        private void AvailableM10Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The as-cast gives null for any item that is not a ComboObject, and null is ignored
            // below.
            PrivoVan.PSI.ComboObject item = AvailableM10Combo.SelectedItem as PrivoVan.PSI.ComboObject;
            if (item != null && item.Value != null)
            {
                this.valbeZa_H10BoardTester1.SetM10((PrivoVan.PSI.Boards.VALBEZA_M10Board)item.Value);
            }
        }

        /// <summary>
        /// Get value, configuration, output and calibration info, then poll the temperature
        /// </summary>
        private void UpdateLoop()
        {
            ((VALBEZABoard)H10).GetValue(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
            ((VALBEZABoard)H10).GetConfiguration(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
            ((VALBEZABoard)H10).GetOutput(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
            ((VALBEZABoard)H10).GetCalibration(0, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);

            // Temperature is polled about once a second, and only when I/O is enabled, the board
            // is connected and no request is pending.
            while (update)
            {
                // Skipping the request while a message is pending keeps the low-priority
                // temperature poll from queuing behind other traffic.
                if (((VALBEZABoard)H10).sendIO && ((VALBEZABoard)H10).Connected && !((VALBEZABoard)H10).Pending)
                {
                    H10.GetTemperature(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.LOW);
                }

                // Sets the poll interval and how quickly the loop notices Shutdown.
                System.Threading.Thread.Sleep(1000);
            }

            // After the loop ends, the extra second delays the thread's exit.
            System.Threading.Thread.Sleep(1000);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Fills each range combo with labelled range values. For example, a bipolar range of 10
        /// reads "-10/+10V" and a unipolar range of 5 reads "0/5V". Each item keeps the numeric
        /// range as its value. ranges and biPolar are read at the same index, so biPolar must be at
        /// least as long as ranges.
        /// </summary>
        private void InitializeRangeCombos(float[] ranges, bool[] biPolar)
        {
            BeginInvokeSafe(delegate()
            {
                for (int iRange = 0; iRange < RangeCombos.Length; iRange++)
                {
                    // The selection index is kept across the refill. It assumes the new list is at
                    // least as long as the old one.
                    int last = RangeCombos[iRange].SelectedIndex;
                    RangeCombos[iRange].Items.Clear();
                    for (int i = 0; i < ranges.Length; i++)
                    {
                        string rangeText = "";
                        if (biPolar[i])
                        {
                            rangeText += "-" + ranges[i].ToString() + "/+";
                        }
                        else
                        {
                            rangeText += "0/";
                        }
                        rangeText += ranges[i].ToString() + "V";
                        RangeCombos[iRange].Items.Add(new PrivoVan.PSI.AddValue(rangeText, ranges[i]));
                    }
                    RangeCombos[iRange].SelectedIndex = last;
                }
            });
        }

        /// <summary>
        /// Shows the trigger count and the status LEDs.
        /// </summary>
        /// <param name="triggerCount"></param>
        /// <param name="digital"></param>
        public void H10_StatusIn(uint triggerCount, VALBEZA_H10Board.DeviceDigital digital)
        {
            // The LEDs and the counter mirror the board's latest status report; nothing here sends
            // to the board.
            BeginInvokeSafe(delegate()
            {
                TriggerCount.Value = triggerCount;
                TriggeringLED.Value = digital.triggering;
                MeasuringLED.Value = digital.measuring;
                FastModeLED.Value = digital.fastmode;
            });
        }

        /// <summary>
        /// Handles each I/O data packet: it feeds the zero sequence, adds the samples to the scope
        /// and refreshes the numeric readouts at a throttled rate.
        /// </summary>
        public void ChannelReadback(VALBEZA_H10Board.DeviceDataOut io)
        {
            // A packet with a trigger count of zero is ignored entirely, both for the scope and
            // for zero sampling.
            if (io.triggerCount == 0)
            {
                return;
            }

            // Zero sampling runs before display throttling, so every packet is collected and not
            // only those shown.
            this.CalibrateZero(io);

            bool updateDisplay = true;
            // Current time converted from clock ticks to milliseconds, compared below with the
            // last refresh time.
            long now = PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks);
            // Numeric readouts refresh at most every 200 ms. The scope itself still gets every
            // packet.
            if (now - updateTime < 200)
            {
                // For example, with packets every 50 ms after a refresh at 1000 ms, the packets at
                // 1050, 1100 and 1150 only plot, and the packet at 1200 refreshes the readouts.
                updateDisplay = false;
            }
            else
            {
                updateTime = now;
            }

            BeginInvokeSafe(delegate()
            {
                // UI may still be updating when this thread is already in termination cycle
                if (update)
                {
                    // The board's timestamp is converted to scope time and the packet's samples
                    // are plotted with a scale of 1.0.
                    Scope.Add(H10.GetTimeFromA500Time(io.header.a500Time), 1.0f, io.data);

                    if (updateDisplay)
                    {
                        // The readouts show the values the scope last plotted, not the raw packet.
                        double[] data = Scope.LatestPlottedData;
                        if (data != null)
                        {
                            AnalogInDisplay0.Value = data[0];
                            AnalogInDisplay1.Value = data[1];
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Releases the component container on explicit disposal, then lets the base class dispose
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and layout. The AccessibleDescription values set here are read by
        /// the handlers: "0" and "1" on the display check boxes are scope channels, and "1" to "4"
        /// on the gain and offset edits pick a table cell. ZeroProgress starts with a maximum of
        /// 200, which the Zero button raises to 1000.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALBEZA_H10BoardUI));
            this.MainPage = new System.Windows.Forms.TabPage();
            this.switch4 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ConfigurationPage = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.TriggerPointsInfiniteButton = new System.Windows.Forms.Button();
            this.TriggerPointsInput = new PrivoVan.Screen_Controls.InfiniteUINT32Input();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.labelH1041 = new System.Windows.Forms.Label();
            this.PeriodCombo = new PrivoVan.Screen_Controls.valbezaCombo();
            this.labelH1016 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.Channel2Group = new System.Windows.Forms.GroupBox();
            this.Channel2Button2 = new System.Windows.Forms.RadioButton();
            this.AnalogInDisplay1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Channel2Button1 = new System.Windows.Forms.RadioButton();
            this.DisplayChannel2CheckBox = new System.Windows.Forms.CheckBox();
            this.Channel1Group = new System.Windows.Forms.GroupBox();
            this.Channel1Button2 = new System.Windows.Forms.RadioButton();
            this.Channel1Button1 = new System.Windows.Forms.RadioButton();
            this.AnalogInDisplay0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DisplayChannel1CheckBox = new System.Windows.Forms.CheckBox();
            this.labelH1035 = new System.Windows.Forms.Label();
            this.TriggerCount = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupBox115 = new System.Windows.Forms.GroupBox();
            this.labelH106 = new System.Windows.Forms.Label();
            this.Temperature = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.TemperatureCompensation = new System.Windows.Forms.Panel();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.CalTemp = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label35 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.ProbeValid = new NationalInstruments.UI.WindowsForms.Led();
            this.label2 = new System.Windows.Forms.Label();
            this.ProbeNumber = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.TempcoA2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.TempcoA1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.TempcoOffset = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ZeroProgress = new System.Windows.Forms.ProgressBar();
            this.ZeroCalibration = new System.Windows.Forms.Button();
            this.ResetCalibration = new System.Windows.Forms.Button();
            this.labelH1023 = new System.Windows.Forms.Label();
            this.labelH1024 = new System.Windows.Forms.Label();
            this.labelH1012 = new System.Windows.Forms.Label();
            this.labelH1010 = new System.Windows.Forms.Label();
            this.InputOffset2_2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.InputGain2_2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.InputOffset2_1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.InputGain2_1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.InputOffset1_2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.InputGain1_2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.InputOffset1_1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.InputGain1_1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.labelH107 = new System.Windows.Forms.Label();
            this.labelH102 = new System.Windows.Forms.Label();
            this.labelH1013 = new System.Windows.Forms.Label();
            this.Scope = new PrivoVan.UI.WindowsForms.valbezaScope();
            this.FastModeLED = new NationalInstruments.UI.WindowsForms.Led();
            this.MeasuringLED = new NationalInstruments.UI.WindowsForms.Led();
            this.labelH1066 = new System.Windows.Forms.Label();
            this.labelH1033 = new System.Windows.Forms.Label();
            this.labelH1061 = new System.Windows.Forms.Label();
            this.InitiateButton = new System.Windows.Forms.Button();
            this.AbortButton = new System.Windows.Forms.Button();
            this.TriggeringLED = new NationalInstruments.UI.WindowsForms.Led();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.valbeZa_H10BoardTester1 = new PrivoVan.PSI.Boards.Test.VALBEZA_H10BoardTester();
            this.AvailableM10Combo = new System.Windows.Forms.ComboBox();
            this.labelI3219 = new System.Windows.Forms.Label();
            this.PagesTabControl.SuspendLayout();
            this.MainTabPage.SuspendLayout();
            this.DiagnosticTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).BeginInit();
            this.TestTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch4)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.Channel2Group.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay1)).BeginInit();
            this.Channel1Group.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TriggerCount)).BeginInit();
            this.groupBox115.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Temperature)).BeginInit();
            this.panel2.SuspendLayout();
            this.TemperatureCompensation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProbeValid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProbeNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TempcoA2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TempcoA1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TempcoOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputOffset2_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGain2_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputOffset2_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGain2_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputOffset1_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGain1_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputOffset1_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGain1_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FastModeLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // PagesTabControl
            // 
            this.PagesTabControl.Size = new System.Drawing.Size(836, 502);
            this.PagesTabControl.TabIndex = 3;
            // 
            // DeviceLabel
            // 
            this.DeviceLabel.Location = new System.Drawing.Point(9, 6);
            this.DeviceLabel.Size = new System.Drawing.Size(188, 31);
            this.DeviceLabel.Text = "H10 I/O Board";
            // 
            // MainTabPage
            // 
            this.MainTabPage.Controls.Add(this.tableLayoutPanel3);
            this.MainTabPage.ForeColor = System.Drawing.Color.Black;
            this.MainTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MainTabPage.Size = new System.Drawing.Size(828, 466);
            // 
            // DiagnosticTabPage
            // 
            this.DiagnosticTabPage.Controls.Add(this.panel2);
            this.DiagnosticTabPage.Controls.Add(this.panel3);
            this.DiagnosticTabPage.Location = new System.Drawing.Point(4, 32);
            this.DiagnosticTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DiagnosticTabPage.Size = new System.Drawing.Size(828, 466);
            // 
            // ChecksumErrorCounter
            // 
            this.ChecksumErrorCounter.Location = new System.Drawing.Point(19, 23);
            this.ChecksumErrorCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChecksumErrorCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // EchoErrorCounter
            // 
            this.EchoErrorCounter.Location = new System.Drawing.Point(19, 21);
            this.EchoErrorCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EchoErrorCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // TimeoutErrorCounter
            // 
            this.TimeoutErrorCounter.Location = new System.Drawing.Point(19, 21);
            this.TimeoutErrorCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TimeoutErrorCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // MessagesSentCounter
            // 
            this.MessagesSentCounter.Location = new System.Drawing.Point(19, 24);
            this.MessagesSentCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MessagesSentCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // DevicePage
            // 
            this.DevicePage.Location = new System.Drawing.Point(4, 32);
            this.DevicePage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DevicePage.Size = new System.Drawing.Size(828, 466);
            // 
            // SafeOnTimeoutLED
            // 
            this.SafeOnTimeoutLED.Location = new System.Drawing.Point(187, 34);
            this.SafeOnTimeoutLED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SafeOnTimeoutLED.Size = new System.Drawing.Size(28, 30);
            // 
            // TerminalLED
            // 
            this.TerminalLED.Location = new System.Drawing.Point(187, 99);
            this.TerminalLED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TerminalLED.Size = new System.Drawing.Size(28, 30);
            // 
            // DeviceVersionLabel
            // 
            this.DeviceVersionLabel.Location = new System.Drawing.Point(31, 21);
            this.DeviceVersionLabel.Size = new System.Drawing.Size(93, 20);
            // 
            // HardwareVersionLabel
            // 
            this.HardwareVersionLabel.Location = new System.Drawing.Point(17, 20);
            this.HardwareVersionLabel.Size = new System.Drawing.Size(131, 20);
            // 
            // IOInputLengthLabel
            // 
            this.IOInputLengthLabel.Location = new System.Drawing.Point(25, 21);
            this.IOInputLengthLabel.Size = new System.Drawing.Size(121, 20);
            // 
            // IOOutputLengthLabel
            // 
            this.IOOutputLengthLabel.Location = new System.Drawing.Point(25, 20);
            this.IOOutputLengthLabel.Size = new System.Drawing.Size(121, 20);
            // 
            // FPGAVersionLabel
            // 
            this.FPGAVersionLabel.Location = new System.Drawing.Point(25, 22);
            this.FPGAVersionLabel.Size = new System.Drawing.Size(112, 20);
            // 
            // ChecksumASCIIButton
            // 
            this.ChecksumASCIIButton.Location = new System.Drawing.Point(19, 133);
            this.ChecksumASCIIButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChecksumASCIIButton.Size = new System.Drawing.Size(168, 28);
            // 
            // TerminalModeButton
            // 
            this.TerminalModeButton.Location = new System.Drawing.Point(19, 99);
            this.TerminalModeButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TerminalModeButton.Size = new System.Drawing.Size(168, 28);
            // 
            // SafeOnTimeoutButton
            // 
            this.SafeOnTimeoutButton.Location = new System.Drawing.Point(19, 34);
            this.SafeOnTimeoutButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SafeOnTimeoutButton.Size = new System.Drawing.Size(168, 28);
            // 
            // SerialNumberTextBox
            // 
            this.SerialNumberTextBox.Location = new System.Drawing.Point(12, 20);
            this.SerialNumberTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SerialNumberTextBox.Size = new System.Drawing.Size(149, 26);
            // 
            // ChecksumASCIILED
            // 
            this.ChecksumASCIILED.Location = new System.Drawing.Point(187, 133);
            this.ChecksumASCIILED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChecksumASCIILED.Size = new System.Drawing.Size(28, 30);
            // 
            // TimeoutSecInput
            // 
            this.TimeoutSecInput.Location = new System.Drawing.Point(12, 22);
            this.TimeoutSecInput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TimeoutSecInput.Size = new System.Drawing.Size(149, 26);
            // 
            // ResetDeviceButton
            // 
            this.ResetDeviceButton.Location = new System.Drawing.Point(13, 31);
            this.ResetDeviceButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ResetDeviceButton.Size = new System.Drawing.Size(159, 42);
            // 
            // FactoryTab
            // 
            this.FactoryTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FactoryTab.Size = new System.Drawing.Size(828, 466);
            // 
            // ResetCountersButton
            // 
            this.ResetCountersButton.Location = new System.Drawing.Point(28, 374);
            this.ResetCountersButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ResetCountersButton.Size = new System.Drawing.Size(159, 30);
            // 
            // TestTab
            // 
            this.TestTab.Controls.Add(this.AvailableM10Combo);
            this.TestTab.Controls.Add(this.labelI3219);
            this.TestTab.Controls.Add(this.valbeZa_H10BoardTester1);
            this.TestTab.Location = new System.Drawing.Point(4, 32);
            this.TestTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TestTab.Size = new System.Drawing.Size(828, 466);
            // 
            // AutoRecoverLED
            // 
            this.AutoRecoverLED.Location = new System.Drawing.Point(188, 66);
            this.AutoRecoverLED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.AutoRecoverLED.Size = new System.Drawing.Size(28, 30);
            // 
            // AutoRecoverButton
            // 
            this.AutoRecoverButton.Location = new System.Drawing.Point(19, 67);
            this.AutoRecoverButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.AutoRecoverButton.Size = new System.Drawing.Size(168, 28);
            // 
            // MainPage
            // 
            this.MainPage.BackColor = System.Drawing.SystemColors.Control;
            this.MainPage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainPage.Location = new System.Drawing.Point(4, 25);
            this.MainPage.Name = "MainPage";
            this.MainPage.Size = new System.Drawing.Size(832, 243);
            this.MainPage.TabIndex = 0;
            this.MainPage.Text = "Main";
            // 
            // switch4
            // 
            this.switch4.Location = new System.Drawing.Point(0, 0);
            this.switch4.Name = "switch4";
            this.switch4.Size = new System.Drawing.Size(32, 64);
            this.switch4.TabIndex = 0;
            // 
            // ConfigurationPage
            // 
            this.ConfigurationPage.Location = new System.Drawing.Point(4, 25);
            this.ConfigurationPage.Name = "ConfigurationPage";
            this.ConfigurationPage.Size = new System.Drawing.Size(832, 155);
            this.ConfigurationPage.TabIndex = 1;
            this.ConfigurationPage.Text = "Configuration";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.groupBox18);
            this.panel3.Controls.Add(this.groupBox19);
            this.panel3.Controls.Add(this.labelH1016);
            this.panel3.Location = new System.Drawing.Point(9, 6);
            this.panel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(388, 427);
            this.panel3.TabIndex = 19;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.TriggerPointsInfiniteButton);
            this.groupBox18.Controls.Add(this.TriggerPointsInput);
            this.groupBox18.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox18.Location = new System.Drawing.Point(8, 39);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(147, 62);
            this.groupBox18.TabIndex = 26;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Trigger Points";
            // 
            // TriggerPointsInfiniteButton
            // 
            this.TriggerPointsInfiniteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.TriggerPointsInfiniteButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerPointsInfiniteButton.Location = new System.Drawing.Point(102, 27);
            this.TriggerPointsInfiniteButton.Name = "TriggerPointsInfiniteButton";
            this.TriggerPointsInfiniteButton.Size = new System.Drawing.Size(40, 24);
            this.TriggerPointsInfiniteButton.TabIndex = 45;
            this.TriggerPointsInfiniteButton.Text = "INF";
            this.TriggerPointsInfiniteButton.Click += new System.EventHandler(this.TriggerPointsInfiniteButton_Click);
            // 
            // TriggerPointsInput
            // 
            this.TriggerPointsInput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerPointsInput.Location = new System.Drawing.Point(6, 28);
            this.TriggerPointsInput.Name = "TriggerPointsInput";
            this.TriggerPointsInput.Size = new System.Drawing.Size(96, 22);
            this.TriggerPointsInput.TabIndex = 44;
            this.TriggerPointsInput.Text = "0";
            this.TriggerPointsInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TriggerPointsInput.Value = 0u;
            this.TriggerPointsInput.UserChangeEvent += new PrivoVan.Screen_Controls.InfiniteUINT32Input.UserChange(this.TriggerPointsInput_UserChangeEvent);
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.labelH1041);
            this.groupBox19.Controls.Add(this.PeriodCombo);
            this.groupBox19.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox19.Location = new System.Drawing.Point(175, 37);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(147, 66);
            this.groupBox19.TabIndex = 24;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Avg.  Period";
            // 
            // labelH1041
            // 
            this.labelH1041.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelH1041.Location = new System.Drawing.Point(120, 42);
            this.labelH1041.Name = "labelH1041";
            this.labelH1041.Size = new System.Drawing.Size(16, 20);
            this.labelH1041.TabIndex = 21;
            this.labelH1041.Text = "s";
            this.labelH1041.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PeriodCombo
            // 
            this.PeriodCombo.Items.AddRange(new object[] {
            "1.000E-004",
            "1.000E-003",
            "1.000E-002",
            "1.000E-001",
            "1.000"});
            this.PeriodCombo.Location = new System.Drawing.Point(12, 25);
            this.PeriodCombo.Name = "PeriodCombo";
            this.PeriodCombo.Size = new System.Drawing.Size(107, 26);
            this.PeriodCombo.TabIndex = 28;
            this.PeriodCombo.TabStop = false;
            this.PeriodCombo.UserChangeEvent += new PrivoVan.Screen_Controls.valbezaCombo.UserChange(this.PeriodCombo_UserChangeEvent);
            // 
            // labelH1016
            // 
            this.labelH1016.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelH1016.Location = new System.Drawing.Point(3, 3);
            this.labelH1016.Name = "labelH1016";
            this.labelH1016.Size = new System.Drawing.Size(152, 23);
            this.labelH1016.TabIndex = 22;
            this.labelH1016.Text = "CONFiguration";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(312, 104);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.Text = "comboBox1";
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(358, 152);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(121, 21);
            this.comboBox2.TabIndex = 1;
            this.comboBox2.Text = "comboBox2";
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.Channel2Group);
            this.groupBox23.Controls.Add(this.Channel1Group);
            this.groupBox23.Controls.Add(this.labelH1035);
            this.groupBox23.Controls.Add(this.TriggerCount);
            this.groupBox23.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox23.Location = new System.Drawing.Point(3, 73);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(193, 244);
            this.groupBox23.TabIndex = 83;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "I/O";
            // 
            // Channel2Group
            // 
            this.Channel2Group.Controls.Add(this.Channel2Button2);
            this.Channel2Group.Controls.Add(this.AnalogInDisplay1);
            this.Channel2Group.Controls.Add(this.Channel2Button1);
            this.Channel2Group.Controls.Add(this.DisplayChannel2CheckBox);
            this.Channel2Group.Location = new System.Drawing.Point(3, 114);
            this.Channel2Group.Name = "Channel2Group";
            this.Channel2Group.Size = new System.Drawing.Size(187, 75);
            this.Channel2Group.TabIndex = 111;
            this.Channel2Group.TabStop = false;
            this.Channel2Group.Text = "Field";
            // 
            // Channel2Button2
            // 
            this.Channel2Button2.AutoSize = true;
            this.Channel2Button2.Location = new System.Drawing.Point(96, 18);
            this.Channel2Button2.Name = "Channel2Button2";
            this.Channel2Button2.Size = new System.Drawing.Size(61, 20);
            this.Channel2Button2.TabIndex = 111;
            this.Channel2Button2.TabStop = true;
            this.Channel2Button2.Text = "25 kG";
            this.Channel2Button2.UseVisualStyleBackColor = true;
            this.Channel2Button2.CheckedChanged += new System.EventHandler(this.Channel2Button2_CheckedChanged);
            // 
            // AnalogInDisplay1
            // 
            this.AnalogInDisplay1.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AnalogInDisplay1.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.AnalogInDisplay1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay1.Location = new System.Drawing.Point(53, 40);
            this.AnalogInDisplay1.Name = "AnalogInDisplay1";
            this.AnalogInDisplay1.Size = new System.Drawing.Size(93, 29);
            this.AnalogInDisplay1.TabIndex = 24;
            this.AnalogInDisplay1.TabStop = false;
            this.AnalogInDisplay1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Channel2Button1
            // 
            this.Channel2Button1.AutoSize = true;
            this.Channel2Button1.Location = new System.Drawing.Point(13, 18);
            this.Channel2Button1.Name = "Channel2Button1";
            this.Channel2Button1.Size = new System.Drawing.Size(54, 20);
            this.Channel2Button1.TabIndex = 110;
            this.Channel2Button1.TabStop = true;
            this.Channel2Button1.Text = "6 kG";
            this.Channel2Button1.UseVisualStyleBackColor = true;
            this.Channel2Button1.CheckedChanged += new System.EventHandler(this.Channel2Button1_CheckedChanged);
            // 
            // DisplayChannel2CheckBox
            // 
            this.DisplayChannel2CheckBox.AccessibleDescription = "1";
            this.DisplayChannel2CheckBox.BackColor = System.Drawing.Color.Lime;
            this.DisplayChannel2CheckBox.Checked = true;
            this.DisplayChannel2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel2CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayChannel2CheckBox.ForeColor = System.Drawing.Color.Black;
            this.DisplayChannel2CheckBox.Location = new System.Drawing.Point(12, 40);
            this.DisplayChannel2CheckBox.Name = "DisplayChannel2CheckBox";
            this.DisplayChannel2CheckBox.Size = new System.Drawing.Size(40, 29);
            this.DisplayChannel2CheckBox.TabIndex = 87;
            this.DisplayChannel2CheckBox.TabStop = false;
            this.DisplayChannel2CheckBox.Text = "2";
            this.DisplayChannel2CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel2CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // Channel1Group
            // 
            this.Channel1Group.Controls.Add(this.Channel1Button2);
            this.Channel1Group.Controls.Add(this.Channel1Button1);
            this.Channel1Group.Controls.Add(this.AnalogInDisplay0);
            this.Channel1Group.Controls.Add(this.DisplayChannel1CheckBox);
            this.Channel1Group.Location = new System.Drawing.Point(3, 33);
            this.Channel1Group.Name = "Channel1Group";
            this.Channel1Group.Size = new System.Drawing.Size(187, 75);
            this.Channel1Group.TabIndex = 112;
            this.Channel1Group.TabStop = false;
            this.Channel1Group.Text = "dBdT";
            // 
            // Channel1Button2
            // 
            this.Channel1Button2.AutoSize = true;
            this.Channel1Button2.Location = new System.Drawing.Point(96, 16);
            this.Channel1Button2.Name = "Channel1Button2";
            this.Channel1Button2.Size = new System.Drawing.Size(80, 20);
            this.Channel1Button2.TabIndex = 113;
            this.Channel1Button2.TabStop = true;
            this.Channel1Button2.Text = "Comp(V)";
            this.Channel1Button2.UseVisualStyleBackColor = true;
            this.Channel1Button2.CheckedChanged += new System.EventHandler(this.Channel1Button2_CheckedChanged);
            // 
            // Channel1Button1
            // 
            this.Channel1Button1.AutoSize = true;
            this.Channel1Button1.Location = new System.Drawing.Point(13, 16);
            this.Channel1Button1.Name = "Channel1Button1";
            this.Channel1Button1.Size = new System.Drawing.Size(78, 20);
            this.Channel1Button1.TabIndex = 112;
            this.Channel1Button1.TabStop = true;
            this.Channel1Button1.Text = "Temp(C)";
            this.Channel1Button1.UseVisualStyleBackColor = true;
            this.Channel1Button1.CheckedChanged += new System.EventHandler(this.Channel1Button1_CheckedChanged);
            // 
            // AnalogInDisplay0
            // 
            this.AnalogInDisplay0.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay0.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AnalogInDisplay0.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.AnalogInDisplay0.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay0.Location = new System.Drawing.Point(53, 40);
            this.AnalogInDisplay0.Name = "AnalogInDisplay0";
            this.AnalogInDisplay0.Size = new System.Drawing.Size(93, 29);
            this.AnalogInDisplay0.TabIndex = 23;
            this.AnalogInDisplay0.TabStop = false;
            this.AnalogInDisplay0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DisplayChannel1CheckBox
            // 
            this.DisplayChannel1CheckBox.AccessibleDescription = "0";
            this.DisplayChannel1CheckBox.BackColor = System.Drawing.Color.SlateBlue;
            this.DisplayChannel1CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayChannel1CheckBox.ForeColor = System.Drawing.Color.White;
            this.DisplayChannel1CheckBox.Location = new System.Drawing.Point(12, 40);
            this.DisplayChannel1CheckBox.Name = "DisplayChannel1CheckBox";
            this.DisplayChannel1CheckBox.Size = new System.Drawing.Size(40, 29);
            this.DisplayChannel1CheckBox.TabIndex = 88;
            this.DisplayChannel1CheckBox.TabStop = false;
            this.DisplayChannel1CheckBox.Text = "1";
            this.DisplayChannel1CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel1CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // labelH1035
            // 
            this.labelH1035.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelH1035.Location = new System.Drawing.Point(14, 208);
            this.labelH1035.Name = "labelH1035";
            this.labelH1035.Size = new System.Drawing.Size(56, 22);
            this.labelH1035.TabIndex = 109;
            this.labelH1035.Text = "Triggers";
            this.labelH1035.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TriggerCount
            // 
            this.TriggerCount.BackColor = System.Drawing.Color.Silver;
            this.TriggerCount.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerCount.ForeColor = System.Drawing.Color.Black;
            this.TriggerCount.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.TriggerCount.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.TriggerCount.Location = new System.Drawing.Point(79, 209);
            this.TriggerCount.Name = "TriggerCount";
            this.TriggerCount.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.TriggerCount.Size = new System.Drawing.Size(75, 21);
            this.TriggerCount.TabIndex = 108;
            this.TriggerCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            this.saveFileDialog1.Filter = "VALBEZA H10 Data Files(*.csv)|*.csv";
            this.saveFileDialog1.Title = "Save VALBEZA H10 Data File";
            // 
            // groupBox115
            // 
            this.groupBox115.Controls.Add(this.labelH106);
            this.groupBox115.Controls.Add(this.Temperature);
            this.groupBox115.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox115.Location = new System.Drawing.Point(3, 323);
            this.groupBox115.Name = "groupBox115";
            this.groupBox115.Size = new System.Drawing.Size(193, 65);
            this.groupBox115.TabIndex = 94;
            this.groupBox115.TabStop = false;
            this.groupBox115.Text = "Board Temperature";
            // 
            // labelH106
            // 
            this.labelH106.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelH106.Location = new System.Drawing.Point(103, 26);
            this.labelH106.Name = "labelH106";
            this.labelH106.Size = new System.Drawing.Size(16, 24);
            this.labelH106.TabIndex = 10;
            this.labelH106.Text = "C";
            this.labelH106.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Temperature
            // 
            this.Temperature.BackColor = System.Drawing.Color.Black;
            this.Temperature.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Temperature.ForeColor = System.Drawing.Color.Lime;
            this.Temperature.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.Temperature.Location = new System.Drawing.Point(28, 26);
            this.Temperature.Name = "Temperature";
            this.Temperature.Size = new System.Drawing.Size(72, 25);
            this.Temperature.TabIndex = 1;
            this.Temperature.TabStop = false;
            this.Temperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.TemperatureCompensation);
            this.panel2.Controls.Add(this.ZeroProgress);
            this.panel2.Controls.Add(this.ZeroCalibration);
            this.panel2.Controls.Add(this.ResetCalibration);
            this.panel2.Controls.Add(this.labelH1023);
            this.panel2.Controls.Add(this.labelH1024);
            this.panel2.Controls.Add(this.labelH1012);
            this.panel2.Controls.Add(this.labelH1010);
            this.panel2.Controls.Add(this.InputOffset2_2);
            this.panel2.Controls.Add(this.InputGain2_2);
            this.panel2.Controls.Add(this.InputOffset2_1);
            this.panel2.Controls.Add(this.InputGain2_1);
            this.panel2.Controls.Add(this.InputOffset1_2);
            this.panel2.Controls.Add(this.InputGain1_2);
            this.panel2.Controls.Add(this.InputOffset1_1);
            this.panel2.Controls.Add(this.InputGain1_1);
            this.panel2.Controls.Add(this.labelH107);
            this.panel2.Controls.Add(this.labelH102);
            this.panel2.Controls.Add(this.labelH1013);
            this.panel2.Location = new System.Drawing.Point(405, 6);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(409, 427);
            this.panel2.TabIndex = 24;
            // 
            // TemperatureCompensation
            // 
            this.TemperatureCompensation.Controls.Add(this.label37);
            this.TemperatureCompensation.Controls.Add(this.label36);
            this.TemperatureCompensation.Controls.Add(this.CalTemp);
            this.TemperatureCompensation.Controls.Add(this.label35);
            this.TemperatureCompensation.Controls.Add(this.label33);
            this.TemperatureCompensation.Controls.Add(this.label16);
            this.TemperatureCompensation.Controls.Add(this.ProbeValid);
            this.TemperatureCompensation.Controls.Add(this.label2);
            this.TemperatureCompensation.Controls.Add(this.ProbeNumber);
            this.TemperatureCompensation.Controls.Add(this.label5);
            this.TemperatureCompensation.Controls.Add(this.TempcoA2);
            this.TemperatureCompensation.Controls.Add(this.label6);
            this.TemperatureCompensation.Controls.Add(this.TempcoA1);
            this.TemperatureCompensation.Controls.Add(this.TempcoOffset);
            this.TemperatureCompensation.Location = new System.Drawing.Point(13, 253);
            this.TemperatureCompensation.Name = "TemperatureCompensation";
            this.TemperatureCompensation.Size = new System.Drawing.Size(371, 158);
            this.TemperatureCompensation.TabIndex = 126;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(245, 99);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(71, 19);
            this.label37.TabIndex = 135;
            this.label37.Text = "C";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(20, 100);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(117, 16);
            this.label36.TabIndex = 134;
            this.label36.Text = "Calibration temp";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CalTemp
            // 
            this.CalTemp.AccessibleDescription = "4";
            this.CalTemp.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.CalTemp.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalTemp.ForeColor = System.Drawing.Color.Black;
            this.CalTemp.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.CalTemp.Location = new System.Drawing.Point(147, 96);
            this.CalTemp.Name = "CalTemp";
            this.CalTemp.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.CalTemp.Size = new System.Drawing.Size(90, 25);
            this.CalTemp.TabIndex = 133;
            this.CalTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CalTemp.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Tempco_AfterChangeValue);
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(256, 14);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(71, 19);
            this.label35.TabIndex = 132;
            this.label35.Text = "a2";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(155, 14);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(71, 19);
            this.label33.TabIndex = 131;
            this.label33.Text = "a1";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(244, 69);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 19);
            this.label16.TabIndex = 130;
            this.label16.Text = "Gauss/C";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ProbeValid
            // 
            this.ProbeValid.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ProbeValid.Location = new System.Drawing.Point(242, 125);
            this.ProbeValid.Name = "ProbeValid";
            this.ProbeValid.OffColor = System.Drawing.Color.DarkGray;
            this.ProbeValid.Size = new System.Drawing.Size(26, 26);
            this.ProbeValid.TabIndex = 79;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 16);
            this.label2.TabIndex = 129;
            this.label2.Text = "Probe";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProbeNumber
            // 
            this.ProbeNumber.AccessibleDescription = "4";
            this.ProbeNumber.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.ProbeNumber.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProbeNumber.ForeColor = System.Drawing.Color.Black;
            this.ProbeNumber.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ProbeNumber.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.ProbeNumber.Location = new System.Drawing.Point(147, 126);
            this.ProbeNumber.Name = "ProbeNumber";
            this.ProbeNumber.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.ProbeNumber.Size = new System.Drawing.Size(90, 25);
            this.ProbeNumber.TabIndex = 25;
            this.ProbeNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ProbeNumber.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Tempco_AfterChangeValue);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(32, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 21);
            this.label5.TabIndex = 128;
            this.label5.Text = "Offset tempco";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TempcoA2
            // 
            this.TempcoA2.AccessibleDescription = "3";
            this.TempcoA2.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.TempcoA2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TempcoA2.ForeColor = System.Drawing.Color.Black;
            this.TempcoA2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
            this.TempcoA2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.TempcoA2.Location = new System.Drawing.Point(246, 36);
            this.TempcoA2.Name = "TempcoA2";
            this.TempcoA2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.TempcoA2.Size = new System.Drawing.Size(90, 25);
            this.TempcoA2.TabIndex = 24;
            this.TempcoA2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TempcoA2.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Tempco_AfterChangeValue);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(20, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 16);
            this.label6.TabIndex = 127;
            this.label6.Text = "Gain tempcos";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TempcoA1
            // 
            this.TempcoA1.AccessibleDescription = "3";
            this.TempcoA1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.TempcoA1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TempcoA1.ForeColor = System.Drawing.Color.Black;
            this.TempcoA1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
            this.TempcoA1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.TempcoA1.Location = new System.Drawing.Point(147, 36);
            this.TempcoA1.Name = "TempcoA1";
            this.TempcoA1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.TempcoA1.Size = new System.Drawing.Size(90, 25);
            this.TempcoA1.TabIndex = 23;
            this.TempcoA1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TempcoA1.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Tempco_AfterChangeValue);
            // 
            // TempcoOffset
            // 
            this.TempcoOffset.AccessibleDescription = "2";
            this.TempcoOffset.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.TempcoOffset.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TempcoOffset.ForeColor = System.Drawing.Color.Black;
            this.TempcoOffset.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
            this.TempcoOffset.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.TempcoOffset.Location = new System.Drawing.Point(147, 67);
            this.TempcoOffset.Name = "TempcoOffset";
            this.TempcoOffset.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.TempcoOffset.Size = new System.Drawing.Size(90, 25);
            this.TempcoOffset.TabIndex = 22;
            this.TempcoOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TempcoOffset.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Tempco_AfterChangeValue);
            // 
            // ZeroProgress
            // 
            this.ZeroProgress.Location = new System.Drawing.Point(250, 52);
            this.ZeroProgress.Maximum = 200;
            this.ZeroProgress.Name = "ZeroProgress";
            this.ZeroProgress.Size = new System.Drawing.Size(76, 23);
            this.ZeroProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ZeroProgress.TabIndex = 125;
            // 
            // ZeroCalibration
            // 
            this.ZeroCalibration.Location = new System.Drawing.Point(250, 24);
            this.ZeroCalibration.Name = "ZeroCalibration";
            this.ZeroCalibration.Size = new System.Drawing.Size(75, 23);
            this.ZeroCalibration.TabIndex = 124;
            this.ZeroCalibration.Text = "Zero";
            this.ZeroCalibration.UseVisualStyleBackColor = true;
            this.ZeroCalibration.Click += new System.EventHandler(this.ZeroCalibration_Click);
            // 
            // ResetCalibration
            // 
            this.ResetCalibration.Location = new System.Drawing.Point(169, 24);
            this.ResetCalibration.Name = "ResetCalibration";
            this.ResetCalibration.Size = new System.Drawing.Size(75, 23);
            this.ResetCalibration.TabIndex = 123;
            this.ResetCalibration.Text = "Reset";
            this.ResetCalibration.UseVisualStyleBackColor = true;
            this.ResetCalibration.Click += new System.EventHandler(this.ResetCalibration_Click);
            // 
            // labelH1023
            // 
            this.labelH1023.Location = new System.Drawing.Point(33, 215);
            this.labelH1023.Name = "labelH1023";
            this.labelH1023.Size = new System.Drawing.Size(117, 16);
            this.labelH1023.TabIndex = 122;
            this.labelH1023.Text = "10x";
            this.labelH1023.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelH1024
            // 
            this.labelH1024.Location = new System.Drawing.Point(10, 185);
            this.labelH1024.Name = "labelH1024";
            this.labelH1024.Size = new System.Drawing.Size(140, 21);
            this.labelH1024.TabIndex = 121;
            this.labelH1024.Text = "Field, 1x";
            this.labelH1024.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelH1012
            // 
            this.labelH1012.Location = new System.Drawing.Point(33, 154);
            this.labelH1012.Name = "labelH1012";
            this.labelH1012.Size = new System.Drawing.Size(117, 16);
            this.labelH1012.TabIndex = 118;
            this.labelH1012.Text = "10x";
            this.labelH1012.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelH1010
            // 
            this.labelH1010.Location = new System.Drawing.Point(33, 124);
            this.labelH1010.Name = "labelH1010";
            this.labelH1010.Size = new System.Drawing.Size(117, 19);
            this.labelH1010.TabIndex = 117;
            this.labelH1010.Text = "dBdT, 1x";
            this.labelH1010.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InputOffset2_2
            // 
            this.InputOffset2_2.AccessibleDescription = "4";
            this.InputOffset2_2.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.InputOffset2_2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputOffset2_2.ForeColor = System.Drawing.Color.Black;
            this.InputOffset2_2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.InputOffset2_2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.InputOffset2_2.Location = new System.Drawing.Point(260, 212);
            this.InputOffset2_2.Name = "InputOffset2_2";
            this.InputOffset2_2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.InputOffset2_2.Size = new System.Drawing.Size(90, 25);
            this.InputOffset2_2.TabIndex = 22;
            this.InputOffset2_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.InputOffset2_2.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Offset_AfterChangeValue);
            // 
            // InputGain2_2
            // 
            this.InputGain2_2.AccessibleDescription = "4";
            this.InputGain2_2.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.InputGain2_2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputGain2_2.ForeColor = System.Drawing.Color.Black;
            this.InputGain2_2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.InputGain2_2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.InputGain2_2.Location = new System.Drawing.Point(160, 212);
            this.InputGain2_2.Name = "InputGain2_2";
            this.InputGain2_2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.InputGain2_2.Size = new System.Drawing.Size(90, 25);
            this.InputGain2_2.TabIndex = 21;
            this.InputGain2_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.InputGain2_2.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Gain_AfterChangeValue);
            // 
            // InputOffset2_1
            // 
            this.InputOffset2_1.AccessibleDescription = "3";
            this.InputOffset2_1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.InputOffset2_1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputOffset2_1.ForeColor = System.Drawing.Color.Black;
            this.InputOffset2_1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.InputOffset2_1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.InputOffset2_1.Location = new System.Drawing.Point(260, 150);
            this.InputOffset2_1.Name = "InputOffset2_1";
            this.InputOffset2_1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.InputOffset2_1.Size = new System.Drawing.Size(90, 25);
            this.InputOffset2_1.TabIndex = 20;
            this.InputOffset2_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.InputOffset2_1.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Offset_AfterChangeValue);
            // 
            // InputGain2_1
            // 
            this.InputGain2_1.AccessibleDescription = "3";
            this.InputGain2_1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.InputGain2_1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputGain2_1.ForeColor = System.Drawing.Color.Black;
            this.InputGain2_1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.InputGain2_1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.InputGain2_1.Location = new System.Drawing.Point(160, 150);
            this.InputGain2_1.Name = "InputGain2_1";
            this.InputGain2_1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.InputGain2_1.Size = new System.Drawing.Size(90, 25);
            this.InputGain2_1.TabIndex = 19;
            this.InputGain2_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.InputGain2_1.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Gain_AfterChangeValue);
            // 
            // InputOffset1_2
            // 
            this.InputOffset1_2.AccessibleDescription = "2";
            this.InputOffset1_2.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.InputOffset1_2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputOffset1_2.ForeColor = System.Drawing.Color.Black;
            this.InputOffset1_2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.InputOffset1_2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.InputOffset1_2.Location = new System.Drawing.Point(260, 181);
            this.InputOffset1_2.Name = "InputOffset1_2";
            this.InputOffset1_2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.InputOffset1_2.Size = new System.Drawing.Size(90, 25);
            this.InputOffset1_2.TabIndex = 14;
            this.InputOffset1_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.InputOffset1_2.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Offset_AfterChangeValue);
            // 
            // InputGain1_2
            // 
            this.InputGain1_2.AccessibleDescription = "2";
            this.InputGain1_2.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.InputGain1_2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputGain1_2.ForeColor = System.Drawing.Color.Black;
            this.InputGain1_2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.InputGain1_2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.InputGain1_2.Location = new System.Drawing.Point(160, 181);
            this.InputGain1_2.Name = "InputGain1_2";
            this.InputGain1_2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.InputGain1_2.Size = new System.Drawing.Size(90, 25);
            this.InputGain1_2.TabIndex = 13;
            this.InputGain1_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.InputGain1_2.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Gain_AfterChangeValue);
            // 
            // InputOffset1_1
            // 
            this.InputOffset1_1.AccessibleDescription = "1";
            this.InputOffset1_1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.InputOffset1_1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputOffset1_1.ForeColor = System.Drawing.Color.Black;
            this.InputOffset1_1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.InputOffset1_1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.InputOffset1_1.Location = new System.Drawing.Point(260, 119);
            this.InputOffset1_1.Name = "InputOffset1_1";
            this.InputOffset1_1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.InputOffset1_1.Size = new System.Drawing.Size(90, 25);
            this.InputOffset1_1.TabIndex = 12;
            this.InputOffset1_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.InputOffset1_1.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Offset_AfterChangeValue);
            // 
            // InputGain1_1
            // 
            this.InputGain1_1.AccessibleDescription = "1";
            this.InputGain1_1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.InputGain1_1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputGain1_1.ForeColor = System.Drawing.Color.Black;
            this.InputGain1_1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.InputGain1_1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.InputGain1_1.Location = new System.Drawing.Point(160, 119);
            this.InputGain1_1.Name = "InputGain1_1";
            this.InputGain1_1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.InputGain1_1.Size = new System.Drawing.Size(90, 25);
            this.InputGain1_1.TabIndex = 11;
            this.InputGain1_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.InputGain1_1.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Gain_AfterChangeValue);
            // 
            // labelH107
            // 
            this.labelH107.AutoSize = true;
            this.labelH107.Location = new System.Drawing.Point(269, 96);
            this.labelH107.Name = "labelH107";
            this.labelH107.Size = new System.Drawing.Size(42, 16);
            this.labelH107.TabIndex = 92;
            this.labelH107.Text = "Offset";
            // 
            // labelH102
            // 
            this.labelH102.AutoSize = true;
            this.labelH102.Location = new System.Drawing.Point(187, 96);
            this.labelH102.Name = "labelH102";
            this.labelH102.Size = new System.Drawing.Size(35, 16);
            this.labelH102.TabIndex = 91;
            this.labelH102.Text = "Gain";
            // 
            // labelH1013
            // 
            this.labelH1013.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelH1013.Location = new System.Drawing.Point(3, 3);
            this.labelH1013.Name = "labelH1013";
            this.labelH1013.Size = new System.Drawing.Size(152, 23);
            this.labelH1013.TabIndex = 22;
            this.labelH1013.Text = "CALIBrate";
            // 
            // Scope
            // 
            this.Scope.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Scope.ColorHistogram = System.Drawing.Color.Yellow;
            this.Scope.DataLegendVisible = false;
            this.Scope.DataScaleFactor = 1D;
            this.Scope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Scope.Location = new System.Drawing.Point(3, 3);
            this.Scope.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.Scope.Name = "Scope";
            this.Scope.Size = new System.Drawing.Size(617, 441);
            this.Scope.TabIndex = 95;
            // 
            // FastModeLED
            // 
            this.FastModeLED.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.FastModeLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.FastModeLED.Location = new System.Drawing.Point(0, 48);
            this.FastModeLED.Margin = new System.Windows.Forms.Padding(0);
            this.FastModeLED.Name = "FastModeLED";
            this.FastModeLED.Size = new System.Drawing.Size(24, 24);
            this.FastModeLED.TabIndex = 111;
            // 
            // MeasuringLED
            // 
            this.MeasuringLED.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.MeasuringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.MeasuringLED.Location = new System.Drawing.Point(0, 0);
            this.MeasuringLED.Margin = new System.Windows.Forms.Padding(0);
            this.MeasuringLED.Name = "MeasuringLED";
            this.MeasuringLED.Size = new System.Drawing.Size(24, 24);
            this.MeasuringLED.TabIndex = 108;
            // 
            // labelH1066
            // 
            this.labelH1066.AutoSize = true;
            this.labelH1066.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelH1066.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelH1066.Location = new System.Drawing.Point(24, 48);
            this.labelH1066.Margin = new System.Windows.Forms.Padding(0);
            this.labelH1066.Name = "labelH1066";
            this.labelH1066.Size = new System.Drawing.Size(70, 24);
            this.labelH1066.TabIndex = 112;
            this.labelH1066.Text = "Fast Mode";
            this.labelH1066.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelH1033
            // 
            this.labelH1033.AutoSize = true;
            this.labelH1033.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelH1033.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelH1033.Location = new System.Drawing.Point(24, 24);
            this.labelH1033.Margin = new System.Windows.Forms.Padding(0);
            this.labelH1033.Name = "labelH1033";
            this.labelH1033.Size = new System.Drawing.Size(70, 24);
            this.labelH1033.TabIndex = 110;
            this.labelH1033.Text = "Triggering";
            this.labelH1033.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelH1061
            // 
            this.labelH1061.AutoSize = true;
            this.labelH1061.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelH1061.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelH1061.Location = new System.Drawing.Point(24, 0);
            this.labelH1061.Margin = new System.Windows.Forms.Padding(0);
            this.labelH1061.Name = "labelH1061";
            this.labelH1061.Size = new System.Drawing.Size(70, 24);
            this.labelH1061.TabIndex = 109;
            this.labelH1061.Text = "Measuring";
            this.labelH1061.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InitiateButton
            // 
            this.InitiateButton.BackColor = System.Drawing.SystemColors.Control;
            this.InitiateButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.InitiateButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InitiateButton.Location = new System.Drawing.Point(3, 3);
            this.InitiateButton.Name = "InitiateButton";
            this.InitiateButton.Size = new System.Drawing.Size(72, 24);
            this.InitiateButton.TabIndex = 106;
            this.InitiateButton.Text = "Initiate";
            this.InitiateButton.UseVisualStyleBackColor = false;
            // 
            // AbortButton
            // 
            this.AbortButton.BackColor = System.Drawing.SystemColors.Control;
            this.AbortButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AbortButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AbortButton.Location = new System.Drawing.Point(3, 33);
            this.AbortButton.Name = "AbortButton";
            this.AbortButton.Size = new System.Drawing.Size(72, 24);
            this.AbortButton.TabIndex = 107;
            this.AbortButton.Text = "Abort";
            this.AbortButton.UseVisualStyleBackColor = false;
            // 
            // TriggeringLED
            // 
            this.TriggeringLED.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TriggeringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.TriggeringLED.Location = new System.Drawing.Point(0, 24);
            this.TriggeringLED.Margin = new System.Windows.Forms.Padding(0);
            this.TriggeringLED.Name = "TriggeringLED";
            this.TriggeringLED.Size = new System.Drawing.Size(24, 24);
            this.TriggeringLED.TabIndex = 113;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.Scope, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel3, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(828, 466);
            this.tableLayoutPanel3.TabIndex = 114;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel3.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel3.Controls.Add(this.groupBox23);
            this.flowLayoutPanel3.Controls.Add(this.groupBox115);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(626, 3);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(199, 460);
            this.flowLayoutPanel3.TabIndex = 96;
            this.flowLayoutPanel3.WrapContents = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.InitiateButton);
            this.flowLayoutPanel2.Controls.Add(this.AbortButton);
            this.flowLayoutPanel2.Controls.Add(this.tableLayoutPanel9);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(168, 70);
            this.flowLayoutPanel2.TabIndex = 116;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.Controls.Add(this.labelH1061, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.labelH1033, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.FastModeLED, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.TriggeringLED, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.labelH1066, 1, 2);
            this.tableLayoutPanel9.Controls.Add(this.MeasuringLED, 0, 0);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(78, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 3;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.Size = new System.Drawing.Size(94, 72);
            this.tableLayoutPanel9.TabIndex = 115;
            // 
            // valbeZa_H10BoardTester1
            // 
            this.valbeZa_H10BoardTester1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valbeZa_H10BoardTester1.Enabled = false;
            this.valbeZa_H10BoardTester1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valbeZa_H10BoardTester1.Location = new System.Drawing.Point(0, 0);
            this.valbeZa_H10BoardTester1.Margin = new System.Windows.Forms.Padding(4);
            this.valbeZa_H10BoardTester1.Name = "valbeZa_H10BoardTester1";
            this.valbeZa_H10BoardTester1.Size = new System.Drawing.Size(828, 466);
            this.valbeZa_H10BoardTester1.TabIndex = 0;
            // 
            // AvailableM10Combo
            // 
            this.AvailableM10Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AvailableM10Combo.FormattingEnabled = true;
            this.AvailableM10Combo.Location = new System.Drawing.Point(549, 1);
            this.AvailableM10Combo.Name = "AvailableM10Combo";
            this.AvailableM10Combo.Size = new System.Drawing.Size(182, 24);
            this.AvailableM10Combo.TabIndex = 10;
            this.AvailableM10Combo.SelectedIndexChanged += new System.EventHandler(this.AvailableM10Combo_SelectedIndexChanged);
            // 
            // labelI3219
            // 
            this.labelI3219.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelI3219.AutoSize = true;
            this.labelI3219.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI3219.Location = new System.Drawing.Point(428, 4);
            this.labelI3219.Name = "labelI3219";
            this.labelI3219.Size = new System.Drawing.Size(115, 18);
            this.labelI3219.TabIndex = 11;
            this.labelI3219.Text = "Available M10s";
            // 
            // VALBEZA_H10BoardUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScrollMinSize = new System.Drawing.Size(751, 516);
            this.ClientSize = new System.Drawing.Size(836, 542);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VALBEZA_H10BoardUI";
            this.Text = "VALBEZA_H10BoardUI";
            this.PagesTabControl.ResumeLayout(false);
            this.MainTabPage.ResumeLayout(false);
            this.DiagnosticTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).EndInit();
            this.TestTab.ResumeLayout(false);
            this.TestTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch4)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox23.ResumeLayout(false);
            this.Channel2Group.ResumeLayout(false);
            this.Channel2Group.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay1)).EndInit();
            this.Channel1Group.ResumeLayout(false);
            this.Channel1Group.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TriggerCount)).EndInit();
            this.groupBox115.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Temperature)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.TemperatureCompensation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProbeValid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProbeNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TempcoA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TempcoA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TempcoOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputOffset2_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGain2_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputOffset2_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGain2_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputOffset1_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGain1_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputOffset1_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGain1_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FastModeLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows or hides one scope trace when its check box changes.
        /// </summary>
        private void DisplayChannelCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox display = ((CheckBox)sender);
            // AccessibleDescription holds the scope channel index, 0 or 1.
            int channel = Convert.ToInt32(display.AccessibleDescription);
            // Channel 1's check box starts unchecked, matching the hidden channel 0 set in the
            // constructor.
            Scope.SetChannel(channel, display.Checked);
        }

        /// <summary>
        /// Sends the whole calibration after one gain cell is edited by the user.
        /// </summary>
        private void Gain_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // Values written by H10_DeviceCalibrationIn arrive here too and must not be sent back.
            if (SettingValues)
            {
                return;
            }

            // Before the first calibration reply, _calibration holds only default values, so
            // sending it would overwrite the board. Instead the edit is refused and a fresh read
            // is requested.
            if (!_calibrationValid)
            {
                MessageBox.Show("Calibration not read in yet", "Error");
                ((VALBEZABoard)H10).GetCalibration(0, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
                return;
            }

            NationalInstruments.UI.WindowsForms.NumericEdit control = (NationalInstruments.UI.WindowsForms.NumericEdit)sender;
            // AccessibleDescription holds 1 to 4, which selects the [row,col] cell. 1 is [0,0], 2
            // is [0,1], 3 is [1,0] and 4 is [1,1]. Any other value sends the calibration
            // unchanged.
            byte channel = Convert.ToByte(control.AccessibleDescription);
            // The control's double value is narrowed to float to match the calibration fields.
            float newValue = (float)control.Value;

            switch (channel)
            {
                case 1:
                    _calibration.gainInput[0, 0] = newValue;
                    break;
                case 2:
                    _calibration.gainInput[0, 1] = newValue;
                    break;
                case 3:
                    _calibration.gainInput[1, 0] = newValue;
                    break;
                case 4:
                    _calibration.gainInput[1, 1] = newValue;
                    break;
            }
            // The full structure is sent, not just the changed cell, and H10_CalibrateIn then
            // reads the board's copy back into the fields.
            H10.Calibrate(_calibration, PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
        }

        /// <summary>
        /// Same flow as Gain_AfterChangeValue, but writes the zero offset table using the same 1 to
        /// 4 cell mapping.
        /// </summary>
        private void Offset_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
            {
                return;
            }

            if (!_calibrationValid)
            {
                MessageBox.Show("Calibration not read in yet", "Error");
                ((VALBEZABoard)H10).GetCalibration(0, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
                return;
            }

            NationalInstruments.UI.WindowsForms.NumericEdit control = (NationalInstruments.UI.WindowsForms.NumericEdit)sender;
            // For example, InputOffset2_1 carries "3" and so writes zeroInput[1,0], the high-range
            // offset of channel 1.
            byte channel = Convert.ToByte(control.AccessibleDescription);
            float newValue = (float)control.Value;

            switch (channel)
            {
                case 1:
                    _calibration.zeroInput[0, 0] = newValue;
                    break;
                case 2:
                    _calibration.zeroInput[0, 1] = newValue;
                    break;
                case 3:
                    _calibration.zeroInput[1, 0] = newValue;
                    break;
                case 4:
                    _calibration.zeroInput[1, 1] = newValue;
                    break;
            }
            // Sent asynchronously, so the handler returns before the board replies.
            H10.Calibrate(_calibration, PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
        }

        /// <summary>
        /// Sends the temperature compensation values after any tempco field is edited.
        /// </summary>
        private void Tempco_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
            {
                return;
            }

            if (!_calibrationValid)
            {
                MessageBox.Show("Calibration not read in yet", "Error");
                ((VALBEZABoard)H10).GetCalibration(0, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
                return;
            }

            // All tempco fields are read from the controls at once, whichever one changed.
            _calibration.tempcoA1 = (float)TempcoA1.Value;
            _calibration.tempcoA2 = (float)TempcoA2.Value;
            _calibration.tempcoOffset = (float)TempcoOffset.Value;
            _calibration.calTemp = (float)CalTemp.Value;
            // The double value is converted to an unsigned integer, which drops any fraction.
            // probeValid is not read from its LED and keeps the value of the last reply.
            _calibration.probeNumber = (uint)ProbeNumber.Value;

            // The gain and offset tables sent here are the cached ones, so earlier edits are kept.
            H10.Calibrate(_calibration, PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
        }

        /// <summary>
        /// Runs when the user changes the period combo.
        /// </summary>
        private void PeriodCombo_UserChangeEvent()
        {
            SetPeriod();
        }

        /// <summary>
        /// Turns the combo's text into a period in seconds, rewrites it in the same E3 format the
        /// board replies use, and sends it. For example, typed "0.01" becomes "1.000E-002" and 0.01
        /// is sent.
        /// </summary>
        private void SetPeriod()
        {
            if (!SettingValues)
            {
                // Determine new value
                float value;
                try
                {
                    // Text containing "s" is taken to come from an AddValue item. Otherwise it is
                    // parsed as a number.
                    if (PeriodCombo.Text.IndexOf("s") >= 0)
                    {
                        // If an AddValue was selected from the combo box
                        value = (float)((PrivoVan.PSI.AddValue)PeriodCombo.SelectedItem).Value;
                    }
                    else
                    {
                        // Otherwise, it is a number
                        value = Convert.ToSingle(PeriodCombo.Text);
                    }

                    // Reformat in scientific notation
                    SettingValues = true;
                    // The text is reformatted with SettingValues set so the combo does not treat
                    // it as a user change.
                    PeriodCombo.Text = string.Format("{0:E3}", value);
                    SettingValues = false;
                }
                catch (Exception)
                {
                    // On any conversion error the user sees a message and nothing is sent to the
                    // board.
                    PrivoVan.UI.WindowsForms.valbezaForm.displayException(new PrivoVan.valbezaException("Error formatting number"));
                    // Cleared here as well because the exception may come after SettingValues was
                    // raised.
                    SettingValues = false;
                    return;
                }

                // Set the period
                H10.SetPeriod(value, PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
            }
        }

        private void TriggerPointsInfiniteButton_Click(object sender, EventArgs e)
        {
            // Puts the input into its infinite state, which H10_DeviceOutputIn shows as "INFINITE"
            // and the board encodes as UInt32.MaxValue.
            TriggerPointsInput.SetInfinite();
        }

        /// <summary>
        /// Sets the number of samples which the A500 will accept.
        /// </summary>
        /// <param name="valid"></param>
        private void TriggerPointsInput_UserChangeEvent(bool valid)
        {
            // The input reports whether its text parsed. Only a valid value is sent, followed by a
            // synchronous setup read.
            if (!SettingValues)
            {
                if (valid)
                {
                    ((VALBEZABoard)H10).SetTriggerPoints(TriggerPointsInput.Value, PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
                    ((VALBEZABoard)H10).GetSetup(PSIMessageConcurrency.SYNCHRONOUS);
                }
                else
                {
                    PrivoVan.UI.WindowsForms.valbezaForm.displayException(
                        new PrivoVan.valbezaException("Error formatting number"));
                }
            }
        }
        #endregion


        /// <summary>
        /// Clears the board's calibration after confirmation, then reads it back so the fields and
        /// _calibration show the cleared values.
        /// </summary>
        private void ResetCalibration_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(
                "Calibration factors will be reset to factory defaults. Continue?",
                "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                H10.CalibrateClear(PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
                ((VALBEZABoard)H10).GetCalibration(0, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
            }
        }

        /// <summary>
        /// Step of the zero sequence: 0 while the low-range batch collects and 1 while the
        /// high-range batch collects. It is reset to 0 on each Zero click.
        /// </summary>
        private int _calibrationState;

        /// <summary>
        /// Local copy of the board calibration. Every user edit and the zero sequence change this
        /// copy and send it whole.
        /// </summary>
        VALBEZA_H10Board.DeviceCalibration _calibration = new VALBEZA_H10Board.DeviceCalibration();
        /// <summary>
        /// Gains saved at the start of a zero sequence and written back when it ends.
        /// </summary>
        float[,] _calibrationSave = new float[2,2];
        /// <summary>
        /// False until the first calibration reply arrives. No code in this form sets it back to
        /// false.
        /// </summary>
        bool _calibrationValid = false;
        /// <summary>
        /// Packets still to collect in the current zero batch. Zero means no batch is active.
        /// </summary>
        int _calibrationZero = 0;
        /// <summary>
        /// Per-channel sample buffers for one batch, reused by both batches.
        /// </summary>
        float[] _calibrationZeroData0 = new float[_calibrationZeroCount];
        float[] _calibrationZeroData1 = new float[_calibrationZeroCount];

        /// <summary>
        /// Starts the zero sequence. It needs a measuring board and model 'A'. The current gains
        /// are saved because CalibrateClear wipes them, and CalibrateZero restores them.
        /// </summary>
        private void ZeroCalibration_Click(object sender, EventArgs e)
        {
            // Zeroing needs live packets, and the Measuring LED mirrors the board's measuring flag
            // from the last status report.
            if (!MeasuringLED.Value)
            {
                MessageBox.Show("The device must be Initiated before Zeroing", "Error");
                return;
            }

            // Uses the model from the board's last value reply.
            if (H10.value.model != 'A')
            {
                MessageBox.Show("Only supported for MFP 2.5 model", "Error");
                return;
            }

            if (DialogResult.Yes == MessageBox.Show(
                "Calibration factors will modified. Continue?",
                "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                // Save current gain
                _calibrationSave[0, 0] = _calibration.gainInput[0, 0];
                _calibrationSave[0, 1] = _calibration.gainInput[0, 1];
                _calibrationSave[1, 0] = _calibration.gainInput[1, 0];
                _calibrationSave[1, 1] = _calibration.gainInput[1, 1];

                // The bar's maximum is 1000 for two batches of 500 samples, each sample adding one
                // step.
                ZeroProgress.Maximum = 1000;
                // The bar restarts for each sequence and counts both batches on one scale.
                ZeroProgress.Value = 0;
                // Magenta marks a sequence in progress; CalibrateZero turns it green when done.
                ZeroProgress.ForeColor = System.Drawing.Color.Magenta;

                // Three replies are awaited: the CalibrateClear reply (H10_DeviceCalibrationIn,
                // through H10_CalibrateIn) plus the two SetRange replies (H10_SetRangeIn). All of
                // them increment _rangeCount.
                _rangeCount = 0;
                // The counter is reset before the calls are sent, so no reply that arrives before
                // this method ends is lost.
                _rangeCountRequired = 3;

                // Zero out calibration gain since we will need at least 2 range calls for the zero protection
                // hardware to stabilize.
                H10.CalibrateClear(PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);

                // Set ranges
                H10.SetRange(0, 0, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.HIGH);
                // Range 0 on both channels selects the low range for the first batch.
                H10.SetRange(1, 0, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.HIGH);

                // Wait for I/O packet cycles
                _calibrationZero = _calibrationZeroCount;

                // Reset so the first completed batch writes the low-range offsets.
                _calibrationState = 0;
            }
        }

        /// <summary>
        /// Zero calibration state machine, run on the readback thread for every I/O packet. It only
        /// samples while _calibrationZero is above zero and enough range/calibration replies have
        /// come back (_rangeCount &gt;= _rangeCountRequired). State 0 fills the low-range offsets
        /// zeroInput[0,*], switches both channels to range 1, then state 1 fills zeroInput[1,*] and
        /// restores the saved gains.
        /// </summary>
        private void CalibrateZero(VALBEZA_H10Board.DeviceDataOut io)
        {
            // Both conditions are checked on each packet, so sampling starts on the first packet
            // after the last awaited reply.
            if ((_calibrationZero > 0) && (_rangeCount >= _rangeCountRequired))
            {
                // The first packet after the required reply count bumps _rangeCount past the
                // target, so the 2 s settle sleep runs once per state. It blocks the readback
                // thread, so packets arriving in that time are not sampled.
                if (_rangeCount == _rangeCountRequired)
                {
                    _rangeCount++;
                    System.Threading.Thread.Sleep(2000);
                }

                BeginInvokeSafe(delegate()
                {
                    // Each accepted packet advances the bar by one, so 500 packets fill half of
                    // the 1000 steps.
                    ZeroProgress.Value++;
                });

                // Index counts up from 0 as _calibrationZero counts down. With 500 samples, the
                // first packet goes to [0] and the last to [499].
                _calibrationZeroData0[_calibrationZeroCount - _calibrationZero] = io.data[0];
                // Only the first two samples of the packet are used, channel 1 and channel 2.
                _calibrationZeroData1[_calibrationZeroCount - _calibrationZero] = io.data[1];
                // The pre-decrement makes the average run on the packet that fills the last slot,
                // not one packet later.
                if (--_calibrationZero == 0)
                {
                    // Collected required zero cycles - compute average and set zero input
                    float ch0Total = 0.0F;
                    // Float totals over all 500 slots; every slot in the batch was written before
                    // the sum runs.
                    float ch1Total = 0.0F;
                    for (int index = 0; index < _calibrationZeroCount; index++)
                    {
                        ch0Total += _calibrationZeroData0[index];
                        ch1Total += _calibrationZeroData1[index];
                    }

                    // Post-increment: this pass uses the current state and the next completed
                    // batch uses the next one. No case matches values of 2 and above, so any later
                    // batch would leave the calibration alone.
                    switch (_calibrationState++)
                    {
                        // The low-range offsets are stored in the local copy only. They reach the
                        // board with the final Calibrate in state 1.
                        case 0:
                            // Average of 500 samples. For example, a channel total of 1.5 gives an
                            // offset of 0.003.
                            _calibration.zeroInput[0, 0] = ch0Total / _calibrationZeroCount;
                            // ch1Total is channel 2's sum, stored under the second index.
                            _calibration.zeroInput[0, 1] = ch1Total / _calibrationZeroCount;
                            // Re-arms sampling for the high-range batch. Only two replies are
                            // needed here because, unlike the start, no CalibrateClear reply is
                            // pending.
                            _calibrationZero = _calibrationZeroCount;

                            // Change ranges to cause zero protection hardware to switch to high range
                            _rangeCount = 0;
                            // Set after the reset and before the calls, so their replies are
                            // counted.
                            _rangeCountRequired = 2;
                            // Range 1 on both channels selects the high range for the second
                            // batch.
                            H10.SetRange(0, 1, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.HIGH);
                            H10.SetRange(1, 1, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.HIGH);
                            break;

                        // The high-range batch finishes the sequence.
                        case 1:

                            // Offsets are stored first, and the gains cleared at the start are
                            // restored in the same Calibrate call, so both reach the board
                            // together.
                            _calibration.zeroInput[1, 0] = ch0Total / _calibrationZeroCount;
                            // High-range offsets go to the first index 1, next to the low-range
                            // ones from state 0.
                            _calibration.zeroInput[1, 1] = ch1Total / _calibrationZeroCount;

                            // Restore gain but not until software calls have finished.  Thus the sleep.
                            _calibration.gainInput[0, 0] = _calibrationSave[0, 0];
                            _calibration.gainInput[0, 1] = _calibrationSave[0, 1];
                            _calibration.gainInput[1, 0] = _calibrationSave[1, 0];
                            _calibration.gainInput[1, 1] = _calibrationSave[1, 1];
                            // A synchronous call so the board has the full calibration before the
                            // progress bar reports success.
                            H10.Calibrate(_calibration, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.HIGH);
                            // Lets the synchronous calibrate and the GetCalibration it triggers in
                            // H10_CalibrateIn finish before the progress bar turns green.
                            System.Threading.Thread.Sleep(1000);

                            BeginInvokeSafe(delegate()
                            {
                                // Green tells the user the new offsets were sent.
                                ZeroProgress.ForeColor = System.Drawing.Color.Green;
                            });
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sends channel 1's range after a user click and sets the readout's decimal places to
        /// match what channel 1 now shows.
        /// </summary>
        private void Channel1Button1_CheckedChanged(object sender, EventArgs e)
        {
            if (SettingValues)
            {
                return;
            }

            // The range follows Button2's state. Both buttons of a pair fire when the selection
            // moves, so a single change sends the same range twice.
            H10.SetRange(0, (byte)(Channel1Button2.Checked ? 1 : 0), PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
            
            // Four decimals unless a non-'A' board is showing temperature, which uses two.
            int digits = 4;
            if ((H10.value.model != 'A') && Channel1Button1.Checked)
            {
                // Display temperature with 2 digits
                digits = 2;
            }
            // Only the readout format changes here; the scope scale is untouched.
            AnalogInDisplay0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(digits);
        }

        /// <summary>
        /// Same range and format logic as Channel1Button1, run in the other order, so either event
        /// gives the same result.
        /// </summary>
        private void Channel1Button2_CheckedChanged(object sender, EventArgs e)
        {
            if (SettingValues)
            {
                return;
            }

            int digits = 4;
            if ((H10.value.model != 'A') && Channel1Button1.Checked)
            {
                // Display temperature with 2 digits
                digits = 2;
            }
            AnalogInDisplay0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(digits);
            // Range 1 when Button2 is checked, otherwise 0.
            H10.SetRange(0, (byte)(Channel1Button2.Checked ? 1 : 0), PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
        }

        /// <summary>
        /// Sends channel 2's range after a user click. Channel 2's readout keeps the four decimals
        /// set in the layout code.
        /// </summary>
        private void Channel2Button1_CheckedChanged(object sender, EventArgs e)
        {
            if (SettingValues)
            {
                return;
            }

            H10.SetRange(1, (byte)(Channel2Button2.Checked ? 1 : 0), PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
        }

        private void Channel2Button2_CheckedChanged(object sender, EventArgs e)
        {
            if (SettingValues)
            {
                return;
            }

            // Reads Button2 whichever button fired, so both handlers send the same range code.
            H10.SetRange(1, (byte)(Channel2Button2.Checked ? 1 : 0), PSIMessageConcurrency.ASYNCHRONOUS, PSIMessagePriority.HIGH);
        }
    }
}
