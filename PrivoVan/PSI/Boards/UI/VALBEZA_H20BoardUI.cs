/*
 * Runs the window for one H20 board. The constructor builds the controls and sets up a
 * four-channel strip scope whose field channels are scaled by the selected probe ranges.
 * HookUpEvents subscribes a handler to each of six board reply events, and UnhookEvents removes
 * the same six. Each handler passes its reply data to a UI-side method through BeginInvokeSafe,
 * and ChannelReadback also decides whether the readouts refresh. InitializeThreads sets the update
 * flag and then starts a background thread. That thread makes three one-time requests and then
 * polls the temperature about once a second until Shutdown clears the flag.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>
    /// The H20 window's controls, its board, and the hook-ups and poll thread that feed the
    /// Update* methods from the board's replies.
    /// </summary>
    public partial class VALBEZA_H20BoardUI : VALBEZABoardUI
    {
        #region Controls
        /// <summary>
        /// Designer-declared control fields. The constructor uses InitiateButton, AbortButton,
        /// Scope and RANGE_P1/RANGE_P2 right after InitializeComponent, so those must already be
        /// assigned by then.
        /// </summary>
        private System.Windows.Forms.TabPage MainPage;
        private NationalInstruments.UI.WindowsForms.Switch switch4;
        private System.Windows.Forms.TabPage ConfigurationPage;
        private System.Windows.Forms.Button TriggerPointsInfiniteButton;
        private PrivoVan.Screen_Controls.InfiniteUINT32Input TriggerPointsInput;
        private PrivoVan.Screen_Controls.valbezaCombo PeriodCombo;
        private System.Windows.Forms.Label label76;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P1_integralTerm;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P1_proportionalTerm;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P2_proportionalTerm;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label55;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P2_maximumOutput;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P2_integralTerm;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P1_maximumOutput;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label58;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P1_derivativeTerm;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P2_minimumOutput;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P2_derivativeTerm;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P1_outputGaussToVolts;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P1_minimumOutput;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label57;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P2_outputGaussToVolts;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.GroupBox groupBox23;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label101;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayTarget1;
        private System.Windows.Forms.Label label68;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayField1;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.CheckBox DisplayChannel2CheckBox;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label72;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayDac1;
        private System.Windows.Forms.Label label73;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayAdc1;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayThermistor1;
        private System.Windows.Forms.GroupBox Channel1Group;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label103;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayTarget0;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label64;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayDac0;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayAdc0;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayField0;
        private NationalInstruments.UI.WindowsForms.NumericEdit DisplayThermistor0;
        private System.Windows.Forms.CheckBox DisplayChannel1CheckBox;
        private System.Windows.Forms.Label labelH1035;
        private NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.GroupBox groupBox115;
        private System.Windows.Forms.Label labelH106;
        private NationalInstruments.UI.WindowsForms.NumericEdit Temperature;
        private System.Windows.Forms.Label label60;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P2_calibrationTemp;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P1_calibrationTemp;
        private System.Windows.Forms.Label label37;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P2R2_voltsToGaussOffset;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P2R1_voltsToGaussOffset;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P1R2_voltsToGaussOffset;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P1R1_voltsToGaussOffset;
        private System.Windows.Forms.Label label36;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P2R2_voltsToGaussGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P2R1_voltsToGaussGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P1R2_voltsToGaussGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P1R1_voltsToGaussGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2_OutputDACOffset;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1_OutputDACOffset;
        private System.Windows.Forms.Label label35;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2_OutputDACGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1_OutputDACGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2_InputADCOffset;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1_InputADCOffset;
        private System.Windows.Forms.Label label6;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2_InputADCGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1_InputADCGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2_TempADCOffset;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1_TempADCOffset;
        private System.Windows.Forms.Label label2;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2_TempADCGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1_TempADCGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2R2_ProbeADCOffset;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2R1_ProbeADCOffset;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1R2_ProbeADCOffset;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1R1_ProbeADCOffset;
        private System.Windows.Forms.Label label53;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2R2_ProbeADCGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P2R1_ProbeADCGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1R2_ProbeADCGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit H20_P1R1_ProbeADCGain;
        /// <summary>
        /// Has four channels, set up in the constructor: field A, temperature A, field B,
        /// temperature B. SetFullScale passes its full-scale array in the same order.
        /// </summary>
        private PrivoVan.UI.WindowsForms.valbezaScope Scope;
        private NationalInstruments.UI.WindowsForms.Led FastModeLED;
        private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
        private System.Windows.Forms.Label labelH1066;
        private System.Windows.Forms.Label labelH1033;
        private System.Windows.Forms.Label labelH1061;
        private System.Windows.Forms.Button InitiateButton;
        private System.Windows.Forms.Button AbortButton;
        private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.RadioButton ChannelB;
        private System.Windows.Forms.RadioButton ChannelA;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_Ki;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_Kp;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_SlewLimit;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_SetpointGain;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_SetpointDigital;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_ControlLimit;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_ControlRB;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_SetpointRB;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_ErrorRB;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_FieldRB;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox AvailableM10Combo;
        private System.Windows.Forms.Label labelI3219;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label104;
        private NationalInstruments.UI.WindowsForms.Led SettingsSaved;
        private System.Windows.Forms.Button SetProbe2Defaults;
        private System.Windows.Forms.Button SaveSettings;
        private System.Windows.Forms.Button SetProbe1Defaults;
        private System.Windows.Forms.Button RecallSettings;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.CheckBox ApplyTempCorrection;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label93;
        private NationalInstruments.UI.WindowsForms.NumericEdit INFO_P2_SerialNumber;
        /// <summary>
        /// RANGE_P2's item text sets probe B's field scale through RangeGain. Each item must read
        /// as a number followed by optional 'x' characters, for example "10x", or the conversion in
        /// RangeGain throws.
        /// </summary>
        private PrivoVan.Screen_Controls.valbezaCombo MODE_P2;
        private PrivoVan.Screen_Controls.valbezaCombo RANGE_P2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label52;
        private NationalInstruments.UI.WindowsForms.NumericEdit INFO_P1_SerialNumber;
        /// <summary>
        /// Same rule as RANGE_P2: probe A's items must parse as a number once trailing 'x'
        /// characters are removed, because they scale scope channel 0.
        /// </summary>
        private PrivoVan.Screen_Controls.valbezaCombo RANGE_P1;
        private PrivoVan.Screen_Controls.valbezaCombo MODE_P1;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TabPage tabPage2;
        private NationalInstruments.UI.WindowsForms.Led SettingsSaved2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.TabPage tabPage3;
        private NationalInstruments.UI.WindowsForms.Led SettingsSaved3;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TabPage tabPage4;
        private NationalInstruments.UI.WindowsForms.Led SettingsSaved4;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Panel panel7;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P2_inputVoltsToGauss;
        private System.Windows.Forms.Label label92;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P2_outputSlewLimit;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P2_feedForwardTerm;
        private System.Windows.Forms.Panel panel6;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P1_inputVoltsToGauss;
        private System.Windows.Forms.Label label79;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P1_feedForwardTerm;
        private NationalInstruments.UI.WindowsForms.NumericEdit PID_P1_outputSlewLimit;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TabPage tabPage5;
        private NationalInstruments.UI.WindowsForms.Led SettingsSaved5;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label82;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P2_tempCoA2;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P2_tempCoA0;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P2_tempCoA1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label81;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P1_tempCoA1;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P1_tempCoA0;
        private NationalInstruments.UI.WindowsForms.NumericEdit PROBE_P1_tempCoA2;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        /// <summary>
        /// Stays null unless the designer creates components. Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>The board this window shows.</summary>
        private VALBEZA_H20Board H20;
        /// <summary>Cleared by Shutdown: stops the poll loop and the scope feed.</summary>
        private bool update = false;
        private VALBEZA_H20Board.DeviceCalibration _calibration;
        /// <summary>
        /// Runs UpdateLoop. It is started only by InitializeThreads, and it ends on its own once
        /// update turns false; Shutdown does not wait for it.
        /// </summary>
        private Thread UpdateThread;
        /// <summary>
        /// Millisecond time of the last readout refresh, used only by ChannelReadback. It starts at
        /// 0, so the first readback refreshes unless the clock reads under 200 ms. It moves forward
        /// only when a refresh happens, not on every reply.
        /// </summary>
        private long updateTime;

        /// <summary>Full scale of a field channel at 1x (the +/-10 V input) and of a temperature channel (deg C).</summary>
        private const double FieldFullScale = 10.0, TemperatureFullScale = 100.0;

        /// <summary>
        /// The board is passed to the base class and also kept in H20, so this class's handlers and
        /// poll loop can reach its H20-specific members.
        /// </summary>
        public VALBEZA_H20BoardUI(VALBEZA_H20Board H20)
            : base(H20)
        {
            // Must run first, because every later statement in the constructor touches controls
            // that it creates.
            InitializeComponent();

            this.H20 = H20;

            InitiateButton.Click += new System.EventHandler(InitiateButton_Click);
            AbortButton.Click += new System.EventHandler(AbortButton_Click);

            // Field A, temperature A, field B, temperature B.
            Scope.Initialize(4, PrivoVan.UI.PlotMode.Strip);
            // Must follow Scope.Initialize so that four channels exist to receive the four values.
            // At this point the range combos may have no selection, which gives gain 1 and full
            // scales of 10 and 100.
            this.SetFullScale();

            // Opens the window on its first tab.
            PagesTabControl.SelectedIndex = 0;

            AllowFpgaLoading();
        }

        /// <summary>
        /// Each delegate added here is removed in UnhookEvents by a new delegate over the same
        /// method and target. C# delegate equality matches those, so the two lists must stay
        /// identical or a handler will be left attached.
        /// </summary>
        protected override void HookUpEvents()
        {
            H20.DeviceStatusIn += new VALBEZA_H20Board.DeviceStatusInDelegate(H20_StatusIn);
            // The IO reply goes to ChannelReadback rather than straight to the UI, so that
            // refreshes can be throttled on the calling thread before they are queued.
            H20.DeviceIOIn += new VALBEZA_H20Board.DeviceIOInDelegate(ChannelReadback);
            H20.DeviceConfigurationIn += new VALBEZA_H20Board.GetConfigurationDelegate(H20_DeviceConfigurationIn);
            H20.DeviceCalibrationIn += new VALBEZA_H20Board.GetCalibrationDelegate(H20_DeviceCalibrationIn);
            H20.DeviceOutputIn += new VALBEZA_H20Board.GetOutputDelegate(H20_DeviceOutputIn);
            H20.GetTemperatureIn += new PSIElement.DataIn(H20_GetTemperatureIn);

            base.HookUpEvents();
        }

        /// <summary>
        /// Mirrors HookUpEvents line for line. An event added there but missing here would keep
        /// calling into this window after it unhooks.
        /// </summary>
        protected override void UnhookEvents()
        {
            H20.DeviceStatusIn -= new VALBEZA_H20Board.DeviceStatusInDelegate(H20_StatusIn);
            H20.DeviceIOIn -= new VALBEZA_H20Board.DeviceIOInDelegate(ChannelReadback);
            H20.DeviceConfigurationIn -= new VALBEZA_H20Board.GetConfigurationDelegate(H20_DeviceConfigurationIn);
            H20.DeviceCalibrationIn -= new VALBEZA_H20Board.GetCalibrationDelegate(H20_DeviceCalibrationIn);
            H20.DeviceOutputIn -= new VALBEZA_H20Board.GetOutputDelegate(H20_DeviceOutputIn);
            H20.GetTemperatureIn -= new PSIElement.DataIn(H20_GetTemperatureIn);

            base.UnhookEvents();
        }

        /// <summary>
        /// The anonymous delegate captures this reply's triggerCount and digital, so the queued UI
        /// call uses this reply's data even if later replies arrive before it runs.
        /// </summary>
        private void H20_StatusIn(uint triggerCount, VALBEZA_H20Board.DeviceDigital digital)
        {
            BeginInvokeSafe(delegate() { UpdateDigitalProbe(triggerCount, digital); });
        }

        /// <summary>
        /// Example: after a refresh at 1000 ms, a reply at 1150 ms gives 150 &lt; 200 and only
        /// feeds the scope. A reply at 1250 ms gives 250 and refreshes, setting updateTime to 1250.
        /// The 200 ms window is therefore counted from the last refresh, not from the last reply.
        /// </summary>
        private void ChannelReadback(VALBEZA_H20Board.DeviceDataOut io)
        {
            // The scope gets every sample; the readouts refresh at most every 200 ms.
            bool updateDisplay = true;
            long now = HighResClock.TicksToMs(HighResClock.NowTicks);
            if (now - updateTime < 200)
                updateDisplay = false;
            else
                updateTime = now;

            // updateDisplay is a local copy for each call, so the queued call keeps the decision
            // made for this sample even if updateTime changes before it runs.
            BeginInvokeSafe(delegate() { UpdateDataOut(io, updateDisplay); });
        }

        private void H20_DeviceConfigurationIn(VALBEZA_H20Board.DeviceConfiguration configuration)
        {
            BeginInvokeSafe(delegate() { UpdateConfiguration(configuration); });
        }

        private void H20_DeviceCalibrationIn(VALBEZA_H20Board.DeviceCalibration calibration)
        {
            BeginInvokeSafe(delegate() { UpdateCalibration(calibration); });
        }

        private void H20_DeviceOutputIn(VALBEZA_H20Board.DeviceOutput output)
        {
            BeginInvokeSafe(delegate() { UpdateSetup(output); });
        }

        /// <summary>
        /// Only the temperature value is passed on to SetTemp; errorCode is not forwarded.
        /// </summary>
        private void H20_GetTemperatureIn(VALBEZABoard.ErrorCodes errorCode, float data)
        {
            BeginInvokeSafe(delegate() { SetTemp(data); });
        }

        /// <summary>
        /// The base threads are started first, then this window's own poll thread.
        /// </summary>
        public override void InitializeThreads()
        {
            base.InitializeThreads();

            // Must be set before Start. update starts false, so a thread started without it would
            // skip the while loop and end after the three initial requests.
            update = true;
            UpdateThread = new Thread(UpdateLoop);
            UpdateThread.Start();
        }

        /// <summary>
        /// Only clears the flag. The poll thread sees it at its next loop check, which can be up to
        /// about a second later, plus the time of any temperature request already in progress.
        /// </summary>
        public override void Shutdown()
        {
            update = false;
        }

        /// <summary>
        /// Gets the configuration, calibration and output once, then polls the board temperature
        /// about once a second while IO is on, the board is connected and nothing is pending.
        /// </summary>
        private void UpdateLoop()
        {
            // These three requests run once, in this order, on the background thread before
            // polling starts, so their synchronous waits do not hold up the UI thread.
            H20.GetConfiguration(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
            H20.GetCalibration(0, PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);
            H20.GetOutput(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.NORMAL);

            while (update)
            {
                // When IO is off, the board is disconnected or a message is pending, this pass is
                // skipped, but the sleep below still runs, so the next attempt comes a second
                // later.
                if (H20.sendIO && H20.Connected && !H20.Pending)
                {
                    H20.GetTemperature(PSIMessageConcurrency.SYNCHRONOUS, PSIMessagePriority.LOW);
                }
                // This sleep sets both the polling interval and how long the loop can take to
                // notice that Shutdown has cleared update.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Sets the scope's full scale per channel: a field's full scale shrinks with its probe's
        /// range (the gain in the RANGE_P1/RANGE_P2 text: 1x, 4x, 10x, 40x).
        /// </summary>
        private void SetFullScale()
        {
            // Example: with RANGE_P1 on "4x" and RANGE_P2 unselected, the values are {10/4 = 2.5,
            // 100, 10, 100}. Only the constructor calls this here, so a later range change needs
            // another call to rescale the scope.
            Scope.SetFullScaleValues(new double[] { FieldFullScale / RangeGain(RANGE_P1), TemperatureFullScale, FieldFullScale / RangeGain(RANGE_P2), TemperatureFullScale });
        }

        private static double RangeGain(ComboBox range)
        {
            return range.SelectedIndex < 0 ? 1.0 : Convert.ToDouble(range.Items[range.SelectedIndex].ToString().TrimEnd('x'));
        }

        /// <summary>
        /// components is disposed only when disposing is true, meaning a call through Dispose()
        /// rather than a finalizer. The base class is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
