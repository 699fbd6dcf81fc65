/*
 * Runs the I3200 board test station. It loads limits, file paths and expected versions from the
 * test-parameter INI file, checks the loop controller, B10 and M10 boards, and talks to the boards
 * through request methods that wait for a reply. Each request clears the shared ResponseIn and
 * ResponseError fields, sends a command, and then polls every 10 ms. The wait ends when a handler
 * hooked in SetM10, SetI3200 or SetB10 sets ResponseIn, or when ten times
 * VALBEZALoop.MasterTimeout milliseconds have passed. Because every board reply lands in the same
 * two fields, only one request may be outstanding at a time. The boards must be handed in through
 * the Set methods before any request method runs, since those dereference m10, b10 and i3200
 * directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.Test
{
	//***************************************************************************
	//***************************************************************************
	//Section 1: System Information And Setup
	//***************************************************************************
	//***************************************************************************
	[ToolboxItem(true)]
	public partial class VALBEZA_I3200BoardTester : VALBEZABoardTester
	{
		//*********************************************************************
		//Section 1.1
		//Data Fields and properties
		//*********************************************************************

		//Constants
		private const string Version_I3200 = "2.0";

		//Test instruments
		private PrivoVan.Keithley238 keithley = null;
		/// <summary>
		/// Board objects stored by SetI3200, SetB10 and SetM10. They are null until then;
		/// ValidateEnvironment checks only m10 and b10 for null.
		/// </summary>
		private VALBEZA_I3200Board i3200 = null;
		private VALBEZA_B10Board b10 = null;
		private VALBEZA_M10Board m10 = null;

		//Variables
		private bool testRunning = false;
		/// <summary>
		/// Completion flag shared by every request. It is cleared just before a command is sent and
		/// set by whichever hooked reply handler runs next, so two requests in flight at once
		/// cannot be told apart.
		/// </summary>
		private bool ResponseIn = false;
		/// <summary>
		/// Error code of the latest reply. It is reset to NoError together with ResponseIn before
		/// each request and is read only once ResponseIn is true. The two calibration handlers set
		/// ResponseIn without touching it.
		/// </summary>
		private VALBEZABoard.ErrorCodes ResponseError = VALBEZABoard.ErrorCodes.NoError;
		private int individualTestIndex = 0;

		//signal collection variables
		private bool Collectm10IO = false;
		private bool m10IOCollected = false;
		private VALBEZA_M10Board.DeviceDataOut m10IOState; //Signal states used to determined if the signal generators should update after the renewdata
		private bool Collectb10IO = false;
		private bool b10IOCollected = false;
		/// <summary>
		/// Snapshot handshake for i3200 I/O. Setting Collecti3200IO asks i3200_DeviceIOIn to keep
		/// the next DeviceIOIn packet in i3200IOState; the handler then clears the request and sets
		/// i3200IOCollected, so later packets are ignored until the request is set again.
		/// </summary>
		private bool Collecti3200IO = false;
		private bool i3200IOCollected = false;
		private VALBEZA_I3200Board.DeviceDataOut i3200IOState; //Signal states used to determined if the signal generators should update after the renewdata
		/// <summary>
		/// Last external bias reported by i3200_ExternalBiasIn. A reply carrying an error leaves
		/// the previous value here.
		/// </summary>
		private float i3200BiasReadback = 0;
		private float i3200BiasReadbackAvg = 0;
		/// <summary>
		/// Per-test pass flags, each false from construction.
		/// </summary>
		private bool ContinuityPass = false;
		private bool ActuatorPass = false;
		private bool HighVoltagePass = false;
		private bool GatesPass = false;
		private bool CalibrationCheckPass = false;
		private bool ZeroCurrentNoisePass = false;
		private bool OffsetPass = false;
		private bool ExternalCalibrationPass = false;
		private bool CrossTalkPass = false;

		private double[] CrossTalkSmallCap = new double[32];
		private double[] CrossTalkBigCap = new double[32];

		/// <summary>
		/// Header and data text for each test; unlike the ExternalCalibration pair below, these
		/// start null.
		/// </summary>
		private string ContinuityDataString;
		private string ContinuityHeaderString;
		private string ActuatorDataString;
		private string ActuatorHeaderString;
		private string HighVoltageDataString;
		private string HighVoltageHeaderString;
		private string GatesDataString;
		private string GatesHeaderString;
		private string CalibrationCheckDataString;
		private string CalibrationCheckHeaderString;
		/// <summary>
		/// Static, so this one pair of plot arrays is shared by every instance of the tester rather
		/// than held per instance.
		/// </summary>
		private static double[] PlotXVals;
		private static double[] PlotYVals;
		private string ZeroCurrentNoiseDataString;
		private string ZeroCurrentNoiseHeaderString;
		private double[] ZeroCurrentNoiseBigCap;
		private double[] ZeroCurrentAvgBigCap;
		private double[] ZeroCurrentNoiseSmallCap;
		private double[] ZeroCurrentAvgSmallCap;
		private string OffsetDataString;
		private string OffsetHeaderString;
		private double[] OffsetBigCap;
		private double[] OffsetSmallCap;
		// Empty until the test runs: the data file trims them, so a file saved before it (as for
		// the other sections) is written rather than refused.
		private string ExternalCalibrationDataString = "";
		private string ExternalCalibrationHeaderString = "";
		private double[] ExternalCalibrationAvgBigCap;
		private double[] ExternalCalibrationAvgSmallCap;
		private string CrossTalkDataString;
		private string CrossTalkHeaderString;
		
		private string setupHeaderString;
		private string setupDataString;
		private bool SaveInProcess = false;
		bool rev3 = true;

		//Designer controls
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabPage ContinuityTab;
		private System.Windows.Forms.TabPage ActuatorTab;
		private System.Windows.Forms.TabPage HighVoltageTab;
		private System.Windows.Forms.TabPage GatesTab;
		private System.Windows.Forms.Button KeithleyStopButton;
		private System.Windows.Forms.Button KeithleyRunButton;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private NationalInstruments.UI.WindowsForms.Switch KeithleyModeSwitch;
		private System.Windows.Forms.Label label9;
		private NationalInstruments.UI.WindowsForms.NumericEdit KeithleyOutputLevel;
		private System.Windows.Forms.TabPage KeithleyManualTab;
		private System.Windows.Forms.DataGridView ContinuityDataGrid;
		private PrivoVan.Screen_Controls.valbezaLED ContinuityLED;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button RunContinuityButton;
		private System.Windows.Forms.Button RunActuatorButton;
		private PrivoVan.Screen_Controls.valbezaLED ActuatorLED;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.DataGridView ActuatorDataGrid;
		private System.Windows.Forms.DataGridView HighVoltageDataGrid;
		private System.Windows.Forms.Button RunHighVoltageButton;
		private PrivoVan.Screen_Controls.valbezaLED HighVoltageLED;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TabPage CalibrationCheckTab;
		private System.Windows.Forms.DataGridView GatesDataGrid;
		private System.Windows.Forms.Button RunGatesButton;
		private PrivoVan.Screen_Controls.valbezaLED GatesLED;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button RunCalibrationCheckButton;
		private PrivoVan.Screen_Controls.valbezaLED CalibrationCheckLED;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.SaveFileDialog ReportSave;
		private System.Windows.Forms.TabPage ZeroCurrentTab;
		private System.Windows.Forms.DataGridViewTextBoxColumn ContinuitySourceColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ContinuityResultColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn HighVoltageOutputVoltageColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn HighVoltageInternalReadbackColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn HighVoltageInternalPctErrorColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn HighVoltageExternalReadbackColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn HighVoltageExternalPctErrorColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ActuatorTestColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ActuatorResultColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn GatesGateColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn GatesResultColumn;
		private NationalInstruments.UI.WindowsForms.ScatterGraph CalibrationCheckGraph;
		private NationalInstruments.UI.ScatterPlot CalibrationCheckDataPlot;
		private NationalInstruments.UI.XAxis xAxis1;
		private NationalInstruments.UI.YAxis yAxis1;
		private NationalInstruments.UI.ScatterPlot CalibrationCheckLimitHighPlot;
		private NationalInstruments.UI.ScatterPlot CalibrationCheckLimitLowPlot;
		private NationalInstruments.UI.WindowsForms.ScatterGraph ZeroCurrentNoiseSmallCapGraph;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentNoiseSmallCapDataPlot;
		private NationalInstruments.UI.XAxis xAxis2;
		private NationalInstruments.UI.YAxis yAxis2;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentNoiseSmallCapLimitHighPlot;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentNoiseSmallCapLimitLowPlot;
		private System.Windows.Forms.Button RunZeroCurrentNoiseButton;
		private PrivoVan.Screen_Controls.valbezaLED ZeroCurrentNoiseLED;
		private System.Windows.Forms.Label label15;
		private NationalInstruments.UI.WindowsForms.ScatterGraph ZeroCurrentNoiseBigCapGraph;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentNoiseBigCapDataPlot;
		private NationalInstruments.UI.XAxis xAxis3;
		private NationalInstruments.UI.YAxis yAxis3;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentNoiseBigCapLimitHighPlot;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentNoiseBigCapLimitLowPlot;
		private System.Windows.Forms.TabPage ExternalCalibrationTab;
		private NationalInstruments.UI.WindowsForms.ScatterGraph ExternalCalibrationBigCapGraph;
		private NationalInstruments.UI.ScatterPlot ExternalCalibrationBigCapDataPlot0;
		private NationalInstruments.UI.XAxis xAxis4;
		private NationalInstruments.UI.YAxis yAxis4;
		private NationalInstruments.UI.ScatterPlot ExternalCalibrationBigCapDataPlot1;
		private NationalInstruments.UI.WindowsForms.ScatterGraph ExternalCalibrationSmallCapGraph;
		private NationalInstruments.UI.ScatterPlot ExternalCalibrationSmallCapDataPlot0;
		private NationalInstruments.UI.XAxis xAxis5;
		private NationalInstruments.UI.YAxis yAxis5;
		private NationalInstruments.UI.ScatterPlot ExternalCalibrationSmallCapDataPlot1;
		private System.Windows.Forms.Button RunExternalCalibrationButton;
		private PrivoVan.Screen_Controls.valbezaLED ExternalCalibrationLED;
		private System.Windows.Forms.Label label16;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentAverageBigCapDataPlot;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentAverageBigCapLimitHighPlot;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentAverageBigCapLimitLowPlot;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentAverageSmallCapDataPlot;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentAverageSmallCapLimitHighPlot;
		private NationalInstruments.UI.ScatterPlot ZeroCurrentAverageSmallCapLimitLowPlot;
		private System.Windows.Forms.CheckBox Rev3Check;
		private NationalInstruments.UI.ScatterPlot CalibrationCheckDataPlotLarge;
		private System.Windows.Forms.TabPage OffsetTab;
		private System.Windows.Forms.Button RunOffsetButton;
		private PrivoVan.Screen_Controls.valbezaLED OffsetLED;
		private System.Windows.Forms.Label label17;
		private NationalInstruments.UI.WindowsForms.ScatterGraph OffsetBigCapGraph;
		private NationalInstruments.UI.ScatterPlot OffsetBigCapDataPlot;
		private NationalInstruments.UI.XAxis xAxis6;
		private NationalInstruments.UI.YAxis yAxis6;
		private NationalInstruments.UI.ScatterPlot scatterPlot2;
		private NationalInstruments.UI.ScatterPlot scatterPlot3;
		private NationalInstruments.UI.ScatterPlot scatterPlot4;
		private NationalInstruments.UI.ScatterPlot scatterPlot5;
		private NationalInstruments.UI.ScatterPlot scatterPlot6;
		private NationalInstruments.UI.WindowsForms.ScatterGraph OffsetSmallCapGraph;
		private NationalInstruments.UI.ScatterPlot OffsetSmallCapDataPlot;
		private NationalInstruments.UI.XAxis xAxis7;
		private NationalInstruments.UI.YAxis yAxis7;
		private NationalInstruments.UI.ScatterPlot scatterPlot8;
		private NationalInstruments.UI.ScatterPlot scatterPlot9;
		private NationalInstruments.UI.ScatterPlot scatterPlot10;
		private NationalInstruments.UI.ScatterPlot scatterPlot11;
		private NationalInstruments.UI.ScatterPlot scatterPlot12;
		private System.Windows.Forms.TabPage CrossTalkTab;
		private NationalInstruments.UI.WindowsForms.ScatterGraph CrossTalkBigCapGraph;
		private NationalInstruments.UI.ScatterPlot CrossTalkBigCapDataPlot;
		private NationalInstruments.UI.XAxis xAxis8;
		private NationalInstruments.UI.YAxis yAxis8;
		private NationalInstruments.UI.ScatterPlot scatterPlot7;
		private NationalInstruments.UI.ScatterPlot scatterPlot13;
		private NationalInstruments.UI.WindowsForms.ScatterGraph CrossTalkSmallCapGraph;
		private NationalInstruments.UI.ScatterPlot CrossTalkSmallCapDataPlot;
		private NationalInstruments.UI.XAxis xAxis9;
		private NationalInstruments.UI.YAxis yAxis9;
		private NationalInstruments.UI.ScatterPlot scatterPlot15;
		private NationalInstruments.UI.ScatterPlot scatterPlot16;
		private System.Windows.Forms.Button RunCrossTalkButton;
		private PrivoVan.Screen_Controls.valbezaLED CrossTalkLED;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label MaxNoiseSmall;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label MaxMeanBig;
		private System.Windows.Forms.Label MaxNoiseBig;
		private System.Windows.Forms.Label MaxMeanSmall;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label MaxExternalDeviationBig;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label MaxExternalDeviationSmall;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label VersionNumber;
		private System.Windows.Forms.Label OffsetChannelField;
		private System.Windows.Forms.Label ExternalChannelField;
		private System.Windows.Forms.Label CrossTalkChannelField;
		private System.Windows.Forms.Label ZeroCurrentChannelField;

		//*********************************************************************
		//Section 1.2
		//Constructor
		//*********************************************************************
		public VALBEZA_I3200BoardTester()
		{
			// VersionNumber is written right after this call, so the control must already exist by
			// then.
			InitializeComponent();
			// Shows "Version 2.0" from Version_I3200.
			VersionNumber.Text = "Version " + Version_I3200;
			// Outside tester mode no instrument is created and the control is disabled, so none of
			// the setup below runs.
			if (PSI.PSIApp.TesterMode)
			{
				// The instrument object is created before the tabs and parameters are set up.
				keithley = new Keithley238(0, 16);
				InitializeSetup();
				InitializeTabs();
				// Parameters are loaded after the tabs are built; a failure is reported by
				// UpdateParameters itself and construction carries on.
				UpdateParameters();
				Enabled = true;
			}
			else
			{ Enabled = false; }
			// These three calls run in both modes.
			HasIntelligence();
			HasUSB();
			HasRS232();
		}

		/// <summary>
		/// Reads every I3200 path, expected version string and tolerance from the I3200 section of
		/// the test-parameter INI file into base-class fields and testParameter. Any exception from
		/// a read or conversion is caught and shown to the user, not rethrown. Fields read before
		/// the failing key keep their new values, and the rest keep their old ones.
		/// </summary>
		protected override void UpdateParameters()
		{
			try
			{
				// Cleared first so that a failed reload cannot leave an earlier success flag
				// standing; it is set true only after the last read succeeds.
				_parametersLoaded = false;
				IniFile iniFile = new IniFile(global::PrivoVan.PSI.PSIApp.TestParametersIniFile);
				// get file paths from ini file
				// note: we are setting the ProcedureFilePath in the base class, because common set methods are used to load it
				ProcedureFilePath = iniFile.IniReadValue("I3200", "procedureFilePath");
				dataFilePath = iniFile.IniReadValue("I3200", "dataFilePath");
				reportFileFolder = iniFile.IniReadValue("I3200", "reportFileFolder");
				// Convert.ToBoolean parses only "true" or "false", in any letter case. Any other
				// text throws FormatException, which ends up in the catch below.
				includeDataHeaders = Convert.ToBoolean(iniFile.IniReadValue("I3200", "includeDataHeaders"));

				// Version entries are kept as text. ValidateEnvironment compares the A500 hardware
				// entry as a number and every other version by exact string match.
				A500_Hardware = iniFile.IniReadValue("I3200", "A500_Hardware");
				A500_Device = iniFile.IniReadValue("I3200", "A500_Device");
				A500_Fpga = iniFile.IniReadValue("I3200", "A500_Fpga");
				M10_Hardware = iniFile.IniReadValue("I3200", "M10_Hardware");
				M10_Device = iniFile.IniReadValue("I3200", "M10_Device");
				M10_Fpga = iniFile.IniReadValue("I3200", "M10_Fpga");
				B10_Hardware = iniFile.IniReadValue("I3200", "B10_Hardware");
				B10_Device = iniFile.IniReadValue("I3200", "B10_Device");
				B10_Fpga = iniFile.IniReadValue("I3200", "B10_Fpga");
				HV_Internal_FullScaleTolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "HV_Internal_FullScaleTolerance"));
				HV_Internal_CommandTolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "HV_Internal_CommandTolerance"));
				HV_External_FullScaleTolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "HV_External_FullScaleTolerance"));
				HV_External_CommandTolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "HV_External_CommandTolerance"));
				CalibrationCheck_HighTolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "CalibrationCheck_HighTolerance"));
				CalibrationCheck_LowTolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "CalibrationCheck_LowTolerance"));
				ZeroCurrentNoise_BigCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "ZeroCurrentNoise_BigCap_Tolerance"));
				ZeroCurrentNoise_SmallCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "ZeroCurrentNoise_SmallCap_Tolerance"));
				ZeroCurrentAverage_BigCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "ZeroCurrentAverage_BigCap_Tolerance"));
				ZeroCurrentAverage_SmallCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "ZeroCurrentAverage_SmallCap_Tolerance"));
				Offset_BigCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "Offset_BigCap_Tolerance"));
				Offset_SmallCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "Offset_SmallCap_Tolerance"));
				ExternalCalibration_BigCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "ExternalCalibration_BigCap_Tolerance"));
				ExternalCalibration_SmallCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "ExternalCalibration_SmallCap_Tolerance"));
				CrossTalk_SmallCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "CrossTalk_SmallCap_Tolerance"));
				CrossTalk_BigCap_Tolerance = Convert.ToDouble(iniFile.IniReadValue("I3200", "CrossTalk_BigCap_Tolerance"));
				// The continuity limits go onto testParameter rather than into fields of their
				// own.
				testParameter.contMeasureMin = Convert.ToDouble(iniFile.IniReadValue("I3200", "contMeasureMin"));
				testParameter.contMeasureMax = Convert.ToDouble(iniFile.IniReadValue("I3200", "contMeasureMax"));

				_parametersLoaded = true;
			}
			catch (Exception e)
			{
				// The error is only displayed, so the caller continues with _parametersLoaded
				// still false.
				PrivoVan.UI.WindowsForms.valbezaForm.displayException(new valbezaException("testparameters.ini file error: " + e.Message, e));
			}

		}

        /// <summary>
        /// Builds each test tab, then replaces the tab colour array with 13 entries. The first
        /// entry keeps its current colour and the other twelve are reset to SystemColors.Control.
        /// </summary>
        private void InitializeTabs()
        {
	        InitializeContinuity();
	        InitializeActuator();
	        InitializeHighVoltage();
	        InitializeGates();
	        InitializeCalibrationCheck();
	        InitializeZeroCurrentNoise();
	        InitializeOffset();
	        InitializeExternalCalibration();
	        InitializeCrossTalk();

	        // TabColors[0] is read before the array is replaced, so TabColors must already hold at
	        // least one entry.
	        TabColors = new Color[]{TabColors[0], SystemColors.Control, SystemColors.Control, SystemColors.Control,
	                                                              SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control,
	                                                              SystemColors.Control, SystemColors.Control};
	        // Repaints the tab control so the new colours show at once.
	        TesterTabControl.Refresh();
        }

		
        //***************************************************************************
        //***************************************************************************
        //Section 3: Hardware Interface - Data Record processing
        //***************************************************************************
        //***************************************************************************
        public void SetM10(VALBEZA_M10Board M10)
        {
            // Repeats the constructor's tester-mode setup, so every call creates a new Keithley238
            // object and rebuilds the tabs and parameters before the M10 is stored.
            if (PSI.PSIApp.TesterMode)
            {
	            keithley = new Keithley238(0, 16);
	            InitializeSetup();
	            InitializeTabs();
	            UpdateParameters();
	            Enabled = true;
            }
            else
            { Enabled = false; }
            m10 = M10;
            // The calibration reply reaches m10_DeviceCalibrationIn, which only sets ResponseIn.
            // ValidateEnvironment later reads m10.calibration to decide whether the M10 is
            // calibrated.
            m10.GetCalibration(0, PSIMessageConcurrency.Request, PSIMessagePriority.High);
            // Each call adds one more subscription to every M10 event, so calling SetM10 twice
            // makes each handler run twice per event; the same holds for SetI3200 and SetB10.
            HookM10Events();
        }
        public void SetI3200(VALBEZA_I3200Board i3200)
        {
            this.i3200 = i3200;
            HookI3200Events();
        }
        public void SetB10(VALBEZA_B10Board b10)
        {
            this.b10 = b10;
            HookB10Events();
        }
        //***************************************************************************
        //Section 3.2 All - Hook board events
        //***************************************************************************
        private void HookM10Events()
        {
            // Five command replies share the single handler m10_ResponseIn, while calibration and
            // device I/O each get their own delegate type and handler.
            m10.SetDigitalIn += new PSI.PSIElement.CommandReceived(m10_ResponseIn);
            m10.SetAnalogIn += new PSI.PSIElement.CommandReceived(m10_ResponseIn);
            m10.SetRangeIn += new PSI.PSIElement.CommandReceived(m10_ResponseIn);
            m10.CalibrateIn += new PSI.PSIElement.CommandReceived(m10_ResponseIn);
            m10.DeviceCalibrationIn += new VALBEZA_M10Board.GetCalibrationDelegate(m10_DeviceCalibrationIn);
            m10.InitiateIn += new PSI.PSIElement.CommandReceived(m10_ResponseIn);
            m10.DeviceIOIn += new VALBEZA_M10Board.DeviceIOInDelegate(m10_DeviceIOIn);
        }
        private void HookI3200Events()
        {
            // Eleven command replies share i3200_ResponseIn, which records the error and sets
            // ResponseIn, so whichever reply arrives first completes the current wait. Bias data,
            // device I/O and calibration each get a handler of their own.
            i3200.SetContinuityIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.DeviceIOIn += new VALBEZA_IBoard.DeviceIOInDelegate(i3200_DeviceIOIn);
            i3200.ActuateRelayIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.SetExternalBiasIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.SetExternalBiasMaxIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.ExternalBiasIn += new PSI.PSIElement.DataIn(i3200_ExternalBiasIn);
            i3200.SetPasswordIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.CalibrateIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.DeviceCalibrationIn += new VALBEZA_I3200Board.GetCalibrationDelegate(i3200_DeviceCalibrationIn);
            i3200.SetCapacitorIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.RangePeriodIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.SetResetTimeIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.InitiateIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
            i3200.SetTriggerConnectorIn += new PSI.PSIElement.CommandReceived(i3200_ResponseIn);
        }
        //***************************************************************************
        //Section 3.3 Environment Validation
        //***************************************************************************
        private bool ValidateEnvironment()
        {
            // The helper boards' versions are checked below, so a missing one is reported first.
            if ((m10 == null) || (b10 == null))
            {
                // Checks run in a fixed order and return false at the first failure, so each call
                // reports one problem in a message box. A true result means every check passed.
                MessageBox.Show(this, "M10 or B10 object not initialized.", "Error");
                return false;
            }
            // The A500 versions are read from the loop controller reached through the I3200's
            // loop. This assumes that loop is a VALBEZALoop9Bit; any other loop type throws
            // InvalidCastException.
            PrivoVan.PSI.Loops.VALBEZALoopController loopController = ((PrivoVan.PSI.Loops.VALBEZALoop9Bit)(object)i3200.Loop).LoopController;
            //Check A500
            if (Convert.ToInt32(loopController.properties.versionHardware) < Convert.ToInt32(A500_Hardware))
            {
	            // Reached when the controller's hardware number is below the INI minimum: for
	            // example, 3 against 4 fails and 5 against 4 passes. This is the only numeric
	            // comparison; Convert.ToInt32 throws FormatException on non-numeric text, and
	            // nothing here catches it.
	            MessageBox.Show("A500 hardware version must be at least" + A500_Hardware, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            // Device and FPGA versions must equal the INI strings exactly, so "1.0" and "1.00"
            // count as different.
            if (loopController.properties.versionPSI != A500_Device)
            {
	            MessageBox.Show("A500 device version must be " + A500_Device, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            if (loopController.properties.versionFPGA != A500_Fpga)
            {
	            MessageBox.Show("A500 FPGA version must be " + A500_Fpga, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }

            // Check B10
            if (b10.HardwareVersion != B10_Hardware)
            {
	            // The B10 and M10 hardware versions, unlike the A500's, must match exactly; a
	            // newer board fails here.
	            MessageBox.Show("B10 hardware version must be" + B10_Hardware, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            if (b10.DeviceVersion != B10_Device)
            {
	            MessageBox.Show("B10 device version must be " + B10_Device, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            if (b10.FPGAVersion != B10_Fpga )
            {
	            MessageBox.Show("B10 FPGA version must be " + B10_Fpga, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            if (!b10.IsSerialNumberValid())
            {
	            MessageBox.Show("B10 invalid serial number", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            
            //Check M10
            if (m10.HardwareVersion != M10_Hardware)
            {
	            MessageBox.Show("M10 hardware version must be " + M10_Hardware, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            if (m10.DeviceVersion != M10_Device)
            {
	            MessageBox.Show("M10 device version must be " + M10_Device, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            if (m10.FPGAVersion != M10_Fpga )
            {
	            MessageBox.Show("M10 FPGA version must be " + M10_Fpga, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            if (!m10.IsSerialNumberValid())
            {
	            MessageBox.Show("M10 invalid serial number", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            // The M10 counts as calibrated only if some zero offset is non-zero and some gain is
            // not 1. For example, zeros {0, 0} with gains {1, 1.02} fail because every zero is 0.
            // An empty zeroOutput leaves both flags false and also fails.
            bool CalZeroCheck = false;
            bool CalGainCheck = false;
            // gainOutput is read at the same indices as zeroOutput, so it must be at least as
            // long.
            for (int i = 0; i < m10.calibration.zeroOutput.Length; i++)
            {
	            if (m10.calibration.zeroOutput[i] != 0) { CalZeroCheck = true; }
	            if (m10.calibration.gainOutput[i] != 1) { CalGainCheck = true; }
            }
            if (!CalZeroCheck || !CalGainCheck)
            {
	            MessageBox.Show("M10 not calibrated", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
	            return false;
            }
            return true;
        }
        //***************************************************************************
        //Section 4.2 I3200 - Data Received
        //***************************************************************************
        private void i3200_DeviceCalibrationIn(VALBEZA_I3200Board.DeviceCalibrationPacked calibration)
        {
            // Only signals that a reply has arrived; ResponseError keeps the value the waiter last
            // set. m10_DeviceCalibrationIn below works the same way.
            ResponseIn = true;
        }
        private void m10_DeviceCalibrationIn(VALBEZA_M10Board.DeviceCalibration calibration)
        {
            ResponseIn = true;
        }
        private void i3200_ExternalBiasIn(VALBEZABoard.ErrorCodes errorCode, float data)
        {
            // On an error the previous i3200BiasReadback is kept, so a caller must check
            // ResponseError before trusting the value.
            if (errorCode == VALBEZABoard.ErrorCodes.NoError)
            {
                i3200BiasReadback = data;
            }
            ResponseError = errorCode;
            ResponseIn = true;
        }
        private void i3200_DeviceIOIn(IIDeviceDataOut io)
        {
            // Packets that arrive while no snapshot is requested are dropped.
            if (Collecti3200IO)
            {
                // A packet that is not a VALBEZA_I3200Board.DeviceDataOut throws
                // InvalidCastException here.
                i3200IOState = (VALBEZA_I3200Board.DeviceDataOut)(object)io;
                // The request is cleared before the done flag is set, so a waiter that sees
                // i3200IOCollected true gets this one packet and no later one.
                Collecti3200IO = false;
                i3200IOCollected = true;
            }
        }
        private void i3200_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
        {
            ResponseError = errorCode;
            ResponseIn = true;
        }
        //***************************************************************************
        //Section 4.4 B10 - Data Received
        //***************************************************************************
        private void b10_ResponselIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // Same handshake as i3200_ResponseIn, fed by the B10's SetDigital replies, which is
            // the only B10 event hooked.
            ResponseError = errorCode;
            ResponseIn = true;
        }

        //***************************************************************************
        //Section 4.5 Hook B10 Events
        //***************************************************************************
        private void HookB10Events()
        {
            b10.SetDigitalIn += new PSI.PSIElement.CommandReceived(b10_ResponselIn);
        }

        //***************************************************************************
        //Section 4.5 Set Mux
        //***************************************************************************
        private TestErrors SetTestMux(int channel)
        {
            if (channel < 0)
            {
                if (!SetB10Digital(Mux_Off_Channel, true)) { return TestErrors.CommsError; }
            }
            else
            {
                if (!SetB10Digital(Mux_Off_Channel, false)) { return TestErrors.CommsError; }
                // Indexed by channel; only the low five bits of each entry are written.
                byte[] channels = new byte[] { 20, 21, 22, 23, 19, 18, 17, 16, 28, 29, 30, 31, 27, 26, 25, 24, 04, 05, 06, 07, 03, 02, 01, 00, 12, 13, 14, 15, 11, 10, 09, 08 };
                byte bit = 0x01;
                for (byte b = 0; b < 5; b++)
                {
                    // Waits 10 ms before each of the five line writes.
                    Thread.Sleep(10);
                    bool data = (channels[channel] & bit) == bit;
                    // A failed write returns at once; the lines written before it stay in their
                    // new state and the rest keep their old ones.
                    if (!SetB10Digital(b, data)) { return TestErrors.CommsError; }
                    bit = (byte)(bit * 2);
                }
            }
            // Both branches wait 50 ms after their last write before reporting success.
            Thread.Sleep(50);
            return TestErrors.None;
        }
        /// <summary>
        /// Sends one B10 digital write at High priority and blocks the calling thread until a reply
        /// sets ResponseIn or ten times MasterTimeout milliseconds pass, polling every 10 ms. It
        /// returns true only when a reply arrived with NoError; a timeout returns false.
        /// </summary>
        private bool SetB10Digital(byte channel, bool data)
        {
            // Both fields are reset before sending so that a reply left over from an earlier
            // request cannot complete this wait.
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;
            b10.SetDigital(channel, data, PrivoVan.PSI.PSIMessageConcurrency.Request, PrivoVan.PSI.Loops.PSIMessagePriority.High);
            // HighResClock ticks are converted to milliseconds so the elapsed time is compared in
            // the same unit as the limit.
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
	            Thread.Sleep(10);
            }
            if (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError)) { return true; } else { return false; }
        }
        /// <summary>
        /// Returns true at once if i3200.value.capacitor is already set; nothing here clears it, so
        /// a request is sent only while it is null. Completion is judged by that field becoming
        /// non-null rather than by ResponseIn, with the same 10 ms polling and MasterTimeout times
        /// ten limit.
        /// </summary>
        private bool GetI3200Value()
        {
            if (i3200.value.capacitor != null) { return true; }
            i3200.GetValue(PrivoVan.PSI.PSIMessageConcurrency.Request, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((i3200.value.capacitor == null) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            // False after a timeout with no value received; a reply that arrives later still fills
            // the field, so the next call returns true at once.
            return (i3200.value.capacitor != null);
        }
        /// <summary>
        /// Same request-and-wait pattern as SetB10Digital. It sends the connector type cast to a
        /// byte at Normal priority, and the reply arrives through SetTriggerConnectorIn at
        /// i3200_ResponseIn.
        /// </summary>
        private bool SetI3200TriggerConnector(VALBEZA_IBoard.TriggerConnector type)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;
            i3200.SetTriggerConnector((byte)type, PrivoVan.PSI.PSIMessageConcurrency.Request, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            if (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError)) { return true; } else { return false; }
        }
	}
}
