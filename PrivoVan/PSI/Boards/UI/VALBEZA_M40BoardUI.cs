/*
 * Builds the control panel for an M40 board and keeps it in step with the board's replies. The
 * constructor gathers the designer's per-channel controls into eight-entry arrays indexed by
 * channel, seeds the scale gains, then loads calibration and units and sets up the scope.
 * HookUpEvents and UnhookEvents attach and detach the same ten board handlers. After a failed set
 * command, a handler asks the board for its output state again; other handlers pass received
 * values to BeginInvokeSafe, which fills the controls. While the controls for device value,
 * configuration, output and calibration are filled, SettingValues is raised, and a calibration
 * reply is also stored in _calibration.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Boards.Test;
using PrivoVan.Screen_Controls;
using PrivoVan.UI.WindowsForms;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;


namespace PrivoVan.PSI.Boards.UI 
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class VALBEZA_M40BoardUI : VALBEZABoardUI
    {
        /// <summary>
        /// Board this panel shows and commands; every handler in HookUpEvents is attached to its
        /// events, and the replies it sends drive all later control updates.
        /// </summary>
        private VALBEZA_M40Board M40;
        /// <summary>
        /// Each of these arrays is filled in the constructor in channel order, so index i always
        /// means channel i, and the reply handlers loop i from 0 to 7 over them; a new control must
        /// be put at its channel's position or its readback lands on another channel.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit[] AnaOuts;
        private NationalInstruments.UI.WindowsForms.NumericEdit[] AnaIns;
        private NationalInstruments.UI.WindowsForms.NumericEdit[] OutputGains;
        private NationalInstruments.UI.WindowsForms.NumericEdit[] OutputOffsets;
        private NationalInstruments.UI.WindowsForms.NumericEdit[] OutputScaleGains;
        private NationalInstruments.UI.WindowsForms.NumericEdit[] OutputScaleOffsets;
        private NationalInstruments.UI.WindowsForms.NumericEdit[] InputGains;
        private NationalInstruments.UI.WindowsForms.NumericEdit[] InputOffsets;
        private NationalInstruments.UI.WindowsForms.NumericEdit[] InputScaleGains;
        private NationalInstruments.UI.WindowsForms.NumericEdit[] InputScaleOffsets;
        private CheckBox[] DigOutChecks;
        private CheckBox[] DigInPolarities;
        /// <summary>
        /// Index i holds DisplayChannel(i+1)CheckBox, so the box named DisplayChannel1CheckBox
        /// belongs to channel 0 and to scope trace 0, whose color it is given.
        /// </summary>
        private CheckBox[] PlotSelect;
        private TextBox[] OutputScaleUnits;
        private TextBox[] InputScaleUnits;
        private NationalInstruments.UI.WindowsForms.Led[] DigIns;
        private Thread UpdateThread;
        private long updateTime;
        private TabPage MainPage;
        private NationalInstruments.UI.WindowsForms.Switch switch4;
        private TabPage ConfigurationPage;
        private Panel panel3;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private Label label2121;
        private Label label2122;
        private Label label137;
        private Label label138;
        /// <summary>
        /// Polarity0Check to Polarity3Check, with Polarity4Check to Polarity7Check declared further
        /// down, form DigInPolarities and are ticked from the board's configuration reply.
        /// </summary>
        private CheckBox Polarity0Check;
        private CheckBox Polarity1Check;
        private CheckBox Polarity2Check;
        private CheckBox Polarity3Check;
        private GroupBox groupBox23;
        private Label label140;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut0Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay1;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay0;
        private CheckBox DigOut0Check;
        private CheckBox DigOut2Check;
        private CheckBox DigOut1Check;
        private CheckBox DigOut3Check;
        private NationalInstruments.UI.WindowsForms.Led DigInLed3;
        private NationalInstruments.UI.WindowsForms.Led DigInLed1;
        private NationalInstruments.UI.WindowsForms.Led DigInLed0;
        private NationalInstruments.UI.WindowsForms.Led DigInLed2;
        private CheckBox DisplayChannel1CheckBox;
        private CheckBox DisplayChannel2CheckBox;
        private SaveFileDialog saveFileDialog1;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut1Edit;
        private Label label116;
        private GroupBox groupBox13;
        private GroupBox groupBox115;
        private Label label16;
        /// <summary>
        /// Shows the board temperature as text with three decimals; it is written only when a
        /// temperature reply reports no error.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit Temperature;
        /// <summary>
        /// Tester control; it receives the board through SetM40 in the constructor only when one of
        /// the two tester modes is on.
        /// </summary>
        private VALBEZA_M40BoardTester valbeZa_M40BoardTester1;
        private System.Windows.Forms.Panel calibPanel;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset1;
        private System.Windows.Forms.Label label217;
        private System.Windows.Forms.Label label212;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain1;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label218;
        private System.Windows.Forms.Button CalibrateClear;
        private GroupBox groupBox19;
        private Label label141;
        /// <summary>
        /// Its text is compared with the period in each output reply and overwritten only when the
        /// two differ.
        /// </summary>
        private valbezaCombo PeriodCombo;
        /// <summary>
        /// Eight-trace scope set to scroll mode with a range of -10 to 10; the PlotSelect boxes
        /// take their colors from it.
        /// </summary>
        private valbezaScope Scope;
        private TabControl TestTabControl;
        private TabPage M40TestTabPage;
        private Label label221;
        private Label label222;
        private Label label223;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleGain1;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleOffset1;
        private NationalInstruments.UI.WindowsForms.Led FastModeLED;
        private Label label166;
        private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
        private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
        private Label label133;
        private Label label161;
        private Label label2;
        private Label label5;
        private Label label33;
        private Label label6;
        private Label label35;
        private TextBox OutputScaleUnits1;
        private Label Input5Units;
        private Button InitiateButton;
        private Button AbortButton;
        private Label label135;
        private NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
        private GroupBox groupBox18;
        private Button TriggerPointsInfiniteButton;
        /// <summary>
        /// Receives the trigger point count from each output reply through ValueIn.
        /// </summary>
        private InfiniteUINT32Input TriggerPointsInput;
        /// <summary>
        /// Chooses how output replies are shown: ticked, the volts are converted into the user's
        /// scaled units; clear, the raw value is shown.
        /// </summary>
        private CheckBox UseTemporaryScaling;
        private TableLayoutPanel tableLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox ScaleScientific;
        private FlowLayoutPanel rightLayoutPanel;
        private TableLayoutPanel tableLayoutPanel5;
        private Button CalibrateSave;
        private TableLayoutPanel tableLayoutPanel6;
        private Button CalibrateLoad;
        private TableLayoutPanel tableLayoutPanelM6;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut2Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay2;
        private CheckBox DisplayChannel3CheckBox;
        private Label label37;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut6Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay6;
        private CheckBox DisplayChannel7CheckBox;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut5Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay5;
        private CheckBox DisplayChannel6CheckBox;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut4Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay4;
        private CheckBox DisplayChannel5CheckBox;
        private Label label145;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut3Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay3;
        private CheckBox DisplayChannel4CheckBox;
        private Label label36;
        private FlowLayoutPanel flowLayoutPanel3;
        private CheckBox DigOut7Check;
        private CheckBox DigOut6Check;
        private CheckBox DigOut5Check;
        private CheckBox DigOut4Check;
        private FlowLayoutPanel flowLayoutPanel4;
        private TableLayoutPanel tableLayoutPanelM7;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut7Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay7;
        private CheckBox DisplayChannel8CheckBox;
        private NationalInstruments.UI.WindowsForms.Led DigInLed7;
        private NationalInstruments.UI.WindowsForms.Led DigInLed5;
        private NationalInstruments.UI.WindowsForms.Led DigInLed4;
        private NationalInstruments.UI.WindowsForms.Led DigInLed6;
        private Button PlotAll;
        private Button PlotNone;
        private bool update = false;
        /// <summary>
        /// Starts as a default calibration object and is replaced by the board's reply in
        /// M40_DeviceCalibrationIn.
        /// </summary>
        private VALBEZA_M40Board.DeviceCalibration _calibration = new VALBEZA_M40Board.DeviceCalibration();
        /// <summary>
        /// Stays false until the first calibration reply arrives and is set true together with
        /// _calibration.
        /// </summary>
        private bool _calibrationValid = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain2;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain3;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain4;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain5;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain6;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain7;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain0;
        private Label label39;
        private Label label38;
        private Label label40;
        private Label label41;
        private Label label45;
        private Label label46;
        private Label label47;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputGain1;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputGain2;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputGain3;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputGain4;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputGain5;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputGain6;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputGain7;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputGain0;
        private Label label48;
        private Label label49;
        private Label label50;
        private Label label51;
        private Label label52;
        private Label label53;
        private Label label54;
        private Label label55;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset2;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset3;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset4;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset5;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset6;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset7;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset0;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset1;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset2;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset3;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset4;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset5;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset6;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset7;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset0;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleGain2;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleGain3;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleGain4;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleGain5;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleGain6;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleGain7;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleGain0;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleOffset2;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleOffset3;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleOffset4;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleOffset5;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleOffset6;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleOffset7;
        private NationalInstruments.UI.WindowsForms.NumericEdit OutputScaleOffset0;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleGain1;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleGain2;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleGain3;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleGain4;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleGain5;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleGain6;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleGain7;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleGain0;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleOffset1;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleOffset2;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleOffset3;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleOffset4;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleOffset5;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleOffset6;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleOffset7;
        private NationalInstruments.UI.WindowsForms.NumericEdit InputScaleOffset0;
        private System.Windows.Forms.TextBox OutputScaleUnits2;
        private System.Windows.Forms.TextBox OutputScaleUnits3;
        private System.Windows.Forms.TextBox OutputScaleUnits4;
        private System.Windows.Forms.TextBox OutputScaleUnits5;
        private System.Windows.Forms.TextBox OutputScaleUnits6;
        private System.Windows.Forms.TextBox OutputScaleUnits7;
        private System.Windows.Forms.TextBox OutputScaleUnits0;
        private System.Windows.Forms.TextBox InputScaleUnits1;
        private System.Windows.Forms.TextBox InputScaleUnits2;
        private System.Windows.Forms.TextBox InputScaleUnits3;
        private System.Windows.Forms.TextBox InputScaleUnits4;
        private System.Windows.Forms.TextBox InputScaleUnits5;
        private System.Windows.Forms.TextBox InputScaleUnits6;
        private System.Windows.Forms.TextBox InputScaleUnits7;
        private System.Windows.Forms.TextBox InputScaleUnits0;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private CheckBox Polarity4Check;
        private CheckBox Polarity5Check;
        private CheckBox Polarity6Check;
        private CheckBox Polarity7Check;
        private Label Input6Units;
        private Label Input7Units;
        private Label Input3Units;
        private Label Input4Units;
        private Label Input2Units;
        private Label Input1Units;
        private Label Input0Units;
        private Label Output6Units;
        private Label Output7Units;
        private Label Output3Units;
        private Label Output4Units;
        private Label Output2Units;
        private Label Output1Units;
        private Label Output5Units;
        private Label Output0Units;
        private Label label60;

		/// <summary>
		/// The base constructor receives the same board, and InitializeComponent must run before
		/// the arrays below are built, because they copy the control references and would hold
		/// nulls if the designer had not yet created the controls.
		/// </summary>
		public VALBEZA_M40BoardUI(VALBEZA_M40Board M40) : base(M40)
        {
            InitializeComponent();

            this.M40 = M40;

            InitiateButton.Click += new EventHandler(InitiateButton_Click);
            AbortButton.Click += new EventHandler(AbortButton_Click);

            // The position in each initializer fixes the channel number; AnalogOut0Edit at index 0
            // is channel 0.
            AnaOuts = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                AnalogOut0Edit, AnalogOut1Edit, AnalogOut2Edit, AnalogOut3Edit, AnalogOut4Edit, AnalogOut5Edit, AnalogOut6Edit, AnalogOut7Edit };

            AnaIns = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                AnalogInDisplay0, AnalogInDisplay1, AnalogInDisplay2, AnalogInDisplay3, AnalogInDisplay4, AnalogInDisplay5, AnalogInDisplay6, AnalogInDisplay7 };

            OutputGains = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                OutputGain0, OutputGain1, OutputGain2, OutputGain3, OutputGain4, OutputGain5, OutputGain6, OutputGain7 };


            OutputOffsets = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                OutputOffset0, OutputOffset1, OutputOffset2, OutputOffset3, OutputOffset4, OutputOffset5, OutputOffset6, OutputOffset7 };


            OutputScaleGains = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                OutputScaleGain0, OutputScaleGain1, OutputScaleGain2, OutputScaleGain3, OutputScaleGain4, OutputScaleGain5, OutputScaleGain6, OutputScaleGain7 };

            OutputScaleOffsets = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                OutputScaleOffset0, OutputScaleOffset1, OutputScaleOffset2, OutputScaleOffset3, OutputScaleOffset4, OutputScaleOffset5, OutputScaleOffset6, OutputScaleOffset7 };


            InputGains = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                InputGain0, InputGain1, InputGain2, InputGain3, InputGain4, InputGain5, InputGain6, InputGain7 };

            InputOffsets = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                InputOffset0, InputOffset1, InputOffset2, InputOffset3, InputOffset4, InputOffset5, InputOffset6, InputOffset7 };


            InputScaleGains = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                InputScaleGain0, InputScaleGain1, InputScaleGain2, InputScaleGain3, InputScaleGain4, InputScaleGain5, InputScaleGain6, InputScaleGain7 };

            InputScaleOffsets = new NationalInstruments.UI.WindowsForms.NumericEdit[8] { 
                InputScaleOffset0, InputScaleOffset1, InputScaleOffset2, InputScaleOffset3, InputScaleOffset4, InputScaleOffset5, InputScaleOffset6, InputScaleOffset7 };

            DigOutChecks = new CheckBox[8] { 
                DigOut0Check, DigOut1Check, DigOut2Check, DigOut3Check, DigOut4Check, DigOut5Check, DigOut6Check, DigOut7Check };


            DigIns = new NationalInstruments.UI.WindowsForms.Led[8] { 
                DigInLed0, DigInLed1, DigInLed2, DigInLed3, DigInLed4, DigInLed5, DigInLed6, DigInLed7 };

            DigInPolarities = new CheckBox[8] { 
                Polarity0Check, Polarity1Check, Polarity2Check, Polarity3Check, Polarity4Check, Polarity5Check, Polarity6Check, Polarity7Check };

            // Note the offset in naming: channel 0 maps to DisplayChannel1CheckBox and channel 7
            // to DisplayChannel8CheckBox.
            PlotSelect = new CheckBox[8] { 
                DisplayChannel1CheckBox, DisplayChannel2CheckBox, DisplayChannel3CheckBox, DisplayChannel4CheckBox, DisplayChannel5CheckBox, DisplayChannel6CheckBox, DisplayChannel7CheckBox, DisplayChannel8CheckBox };

            // These two arrays take their size from the initializer, which also gives eight
            // entries, matching the loops that run i from 0 to 7.
            OutputScaleUnits = new TextBox[] {
                OutputScaleUnits0, OutputScaleUnits1, OutputScaleUnits2, OutputScaleUnits3, OutputScaleUnits4, OutputScaleUnits5, OutputScaleUnits6, OutputScaleUnits7 };

            InputScaleUnits = new TextBox[] {
                InputScaleUnits0, InputScaleUnits1, InputScaleUnits2, InputScaleUnits3, InputScaleUnits4, InputScaleUnits5, InputScaleUnits6, InputScaleUnits7 };

            

            // The tester control is handed the board only in tester mode (or M40 tester mode, in
            // which the tester enables itself); otherwise it is left without one.
            if (PSIApp.TesterMode || PSIApp.TesterModeM40)
            {
                valbeZa_M40BoardTester1.SetM40(this.M40);
            }


            // A new scaling starts at gain 1 (not 0, which would divide the outputs by zero); a
            // saved one replaces it below.
            SettingValues = true;
            // The chained assignment gives the output and the input scale gain of each channel the
            // same value 1, for example OutputScaleGains[2] and InputScaleGains[2] both become 1.
            for (int i = 0; i < 8; i++)
                OutputScaleGains[i].Value = InputScaleGains[i].Value = 1;
            SettingValues = false;

            LoadCalibration();

            // Runs after LoadCalibration, so it sees whatever LoadCalibration has put into the
            // fields.
            SetUnits();

            // Eight traces, one per channel, matching the eight PlotSelect boxes.
            Scope.Initialize(8, PrivoVan.UI.PlotMode.Scroll);
            Scope.SetRange(-10, 10);
            
            // Runs after Scope.Initialize so each box is colored with the color of the trace of
            // the same index.
            for(int i=0; i<PlotSelect.Length; i++)
            {
                PlotSelect[i].BackColor = Scope.GetColor(i);
            }
            AllowFpgaLoading();
        }

        #region connections
        /// <summary>
        /// Adds this board's ten handlers, then lets the base add its own. Every += here has a
        /// matching -= in UnhookEvents; C# events call a handler once per subscription, so hooking
        /// twice without unhooking in between would run each handler twice per reply.
        /// </summary>
        protected override void HookUpEvents()
        {
            M40.DeviceStatusIn += new VALBEZA_M40Board.DeviceStatusInDelegate(M40_StatusIn);
            M40.DeviceIOIn += new VALBEZA_M40Board.DeviceIOInDelegate(ChannelReadback);
            M40.DeviceOutputIn += new VALBEZA_M40Board.GetOutputDelegate(M40_DeviceOutputIn);
            M40.DeviceConfigurationIn += new VALBEZA_M40Board.GetConfigurationDelegate(M40_DeviceConfigurationIn);

            M40.DeviceValueIn += new VALBEZA_M40Board.GetValueDelegate(M40_DeviceValueIn);
            M40.DeviceCalibrationIn += new VALBEZA_M40Board.GetCalibrationDelegate(M40_DeviceCalibrationIn);

            M40.SetAnalogIn += new PSIElement.CommandReceived(M40_SetAnalogIn);
            M40.GetTemperatureIn += new PSIElement.DataIn(M40_GetTemperatureIn);
            M40.CalibrateIn += new PSIElement.CommandReceived(M40_CalibrateIn);
            M40.SetPeriodIn += new PSIElement.CommandReceived(M40_SetPeriodIn);
            
            

            // Base handlers are attached after this board's own.
            base.HookUpEvents();
        }
        /// <summary>
        /// Removes the same ten handlers that HookUpEvents adds; removing a handler that is not
        /// attached leaves the event unchanged, so calling this without a prior hook is harmless.
        /// </summary>
        protected override void UnhookEvents()
        {
            M40.DeviceStatusIn -= M40_StatusIn;
            M40.DeviceIOIn -= ChannelReadback;
            M40.DeviceOutputIn -= M40_DeviceOutputIn;
            M40.DeviceConfigurationIn -= M40_DeviceConfigurationIn;
            M40.DeviceValueIn -= M40_DeviceValueIn;
            M40.DeviceCalibrationIn -= M40_DeviceCalibrationIn;
            M40.SetAnalogIn -= M40_SetAnalogIn;
            M40.GetTemperatureIn -= M40_GetTemperatureIn;
            M40.CalibrateIn -= M40_CalibrateIn;
            M40.SetPeriodIn -= M40_SetPeriodIn;

            base.UnhookEvents();
        }

        #endregion

        #region M6 methods and events

        private void M40_SetRangeIn(VALBEZABoard.ErrorCodes errorCode)
        {
            if (errorCode == VALBEZABoard.ErrorCodes.None)
            {
                M40.GetConfiguration(PSIMessageConcurrency.Workable, PSIMessagePriority.High);
            }
        }

        #endregion
        /// <summary>
        /// Reply to a period change. On an error the output state is requested again at high
        /// priority, so the controls can be refilled from what the board reports; on success
        /// nothing more is asked.
        /// </summary>
        private void M40_SetPeriodIn(VALBEZABoard.ErrorCodes errorCode)
        {
            if (errorCode != VALBEZABoard.ErrorCodes.None)
            {
                M40.GetOutput(PSIMessageConcurrency.Workable, PSIMessagePriority.High);
            }
        }
        /// <summary>
        /// Only a reply without an error changes the display, so a failed read keeps the last shown
        /// value. The float is formatted with "f3", so 36.5 appears as "36.500". Text is set
        /// directly, without raising SettingValues.
        /// </summary>
        private void M40_GetTemperatureIn(VALBEZABoard.ErrorCodes errorCode, float data)
        {
            if (errorCode == VALBEZABoard.ErrorCodes.None)
            {
                BeginInvokeSafe(delegate()
                {
                    Temperature.Text = data.ToString("f3");
                });
            }
        }
        /// <summary>
        /// Same pattern as the period reply: after a failed analog output change, the output state
        /// is read back so the fields show the board's values instead of the rejected ones.
        /// </summary>
        private void M40_SetAnalogIn(VALBEZABoard.ErrorCodes errorCode)
        {
            if (errorCode != VALBEZABoard.ErrorCodes.None)
            {
                M40.GetOutput(PSIMessageConcurrency.Workable, PSIMessagePriority.High);
            }
        }

        #region Page Update methods and events
        /// <summary>
        /// The reply's contents are not read; it only sets the device label to a fixed board name,
        /// with SettingValues raised around the write.
        /// </summary>
        private void M40_DeviceValueIn(VALBEZA_M40Board.DeviceValue value)
        {
            BeginInvokeSafe(delegate()
            {
                SettingValues = true;
                DeviceLabel.Text = "M40-High Density I/O Board";
                SettingValues = false;
            });
        }

        /// <summary>
        /// Copies the first eight digital polarity flags into the polarity boxes, so
        /// configuration.digitalPolarity must hold at least eight entries.
        /// </summary>
        private void M40_DeviceConfigurationIn(VALBEZA_M40Board.DeviceConfiguration configuration)
        {
            BeginInvokeSafe(delegate()
            {
                SettingValues = true;
                for (int i = 0; i < 8; i++)
                    DigInPolarities[i].Checked = configuration.digitalPolarity[i];
                SettingValues = false;
            });
        }

        /// <summary>
        /// Refills each channel's analog output, digital output, the trigger point count and the
        /// period from one output reply, all inside a single SettingValues window.
        /// </summary>
        private void M40_DeviceOutputIn(VALBEZA_M40Board.DeviceOutput output)
        {
            BeginInvokeSafe(delegate()
            {
                SettingValues = true;
                for (int i = 0; i < 8; i++)
                {
                    // With temporary scaling the output is shown in the user's units, as
                    // AnaOut_AfterChangeValue sends it: volts / gain - offset.
                    if (UseTemporaryScaling.Checked)
                        AnaOuts[i].Value = output.dac[i] / OutputScaleGains[i].Value - OutputScaleOffsets[i].Value;
                    else
                        AnaOuts[i].Value = output.dac[i];
                    // Digital outputs are copied as is; scaling applies only to the analog values.
                    DigOutChecks[i].Checked = output.digOut[i];
                }

                // Set outside the channel loop, since the trigger point count is one value for the
                // whole board.
                TriggerPointsInput.ValueIn = output.triggerPoints;
                
                // Compares string forms, so a combo showing "100" and a period of 100 count as
                // equal and the text is left alone.
                if (PeriodCombo.Text != output.period.ToString())
                {
                    //if period did not come from the interface, set it.
                    PeriodCombo.Text = output.period.ToString();
                }
                // Cleared only after the period combo is written, so that write also happens with
                // the flag raised.
                SettingValues = false;
            });
        }

        /// <summary>
        /// Stores the calibration and marks it valid before filling any field, then writes the
        /// board's offsets and gains into the four per-channel calibration arrays. The user's scale
        /// gains, offsets and unit texts are not touched by this reply.
        /// </summary>
        private void M40_DeviceCalibrationIn(VALBEZA_M40Board.DeviceCalibration calibration)
        {
            BeginInvokeSafe(delegate()
            {
                
                _calibration = calibration;
                _calibrationValid = true;
                
                // SettingValues stays true for the whole time the fields are filled from the board
                // and is reset afterwards, so the edits' handlers do not send the values back.
                SettingValues = true;
                // Every calibration array in the reply must hold at least eight entries, or this
                // loop throws and SettingValues is left true.
                for(int i=0; i<8; i++)
                {
                    // Mapping: zeroInput to InputOffsets, gainInput to InputGains, zeroOutput to
                    // OutputOffsets and gainOutput to OutputGains.
                    InputOffsets[i].Value = calibration.zeroInput[i];
                    InputGains[i].Value = calibration.gainInput[i];
                    OutputOffsets[i].Value = calibration.zeroOutput[i];
                    OutputGains[i].Value = calibration.gainOutput[i];
                }

                SettingValues = false;
            });
        }
        /// <summary>
        /// Requests calibration with argument 0 whatever errorCode says, so the fields are
        /// refreshed after a failed calibration as well as after a successful one.
        /// </summary>
        private void M40_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
        {
            //get calibration information for confirmation
            M40.GetCalibration(0, PSIMessageConcurrency.Workable, PSIMessagePriority.High);
        }
        #endregion
    }
}
