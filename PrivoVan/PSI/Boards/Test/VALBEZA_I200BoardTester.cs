/*
 * Runs a Windows Forms test station for one I200 board. In tester mode it loads tolerances from an
 * INI file and builds its test tabs, then works with the I200, M10 and B10 boards through their
 * events. Each hardware helper clears the shared ResponseIn flag and ResponseError, sends an
 * asynchronous message, and polls every 1 or 10 ms. The poll ends when a board callback sets the
 * flag or when ten times VALBEZALoop.MasterTimeout milliseconds have passed. Callbacks store
 * readbacks such as bias, monitor voltage and device I/O snapshots in fields that the waiting
 * helper reads after its loop. SetM10, SetI200 and SetB10 must attach the boards before any helper
 * runs, because the helpers dereference those fields.
 */
namespace PrivoVan.PSI.Boards.Test
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using NationalInstruments.UI;
    using PrivoVan;
    using PrivoVan.PSI;
    using PrivoVan.PSI.Loops;
    using PrivoVan.Screen_Controls;
    using PrivoVan.UI.WindowsForms;

    [ToolboxItem(true)]
    public partial class VALBEZA_I200BoardTester : VALBEZABoardTester
    {
        /// <summary>
        /// Latest device I/O snapshots; I200IOState is written by I200_DeviceIOIn only while a
        /// capture is armed through CollectI200IO.
        /// </summary>
        private VALBEZA_M10Board.DeviceDataOut m10IOState;
        private VALBEZA_I200Board.DeviceDataOut I200IOState;
        private bool b10IOCollected;
        private bool Collectb10IO;
        /// <summary>
        /// Per-test outcomes held as TestErrors codes.
        /// </summary>
        private TestErrors adcDacTestPassed;
        private TestErrors actuatorTestPassed;
        private TestErrors hvTestPassed;
        private TestErrors gatesTestPassed;
        private TestErrors calibrationtestPassed;
        private TestErrors zeroCurrentNoizeTestPassed;
        private TestErrors externalCalibrationTestPassed;
        /// <summary>
        /// Stays null unless tester mode builds it in the constructor or in SetM10.
        /// </summary>
        private Keithley238 keithley = null;
        private VALBEZA_I200Board I200 = null;
        private VALBEZA_B10Board b10 = null;
        private VALBEZA_M10Board m10 = null;
        private bool testRunning = false;
        /// <summary>
        /// Handshake shared by every request helper and every response callback. A helper clears
        /// both fields before sending. A callback on the board's thread stores the error code and
        /// then sets ResponseIn, and that ends the helper's poll loop.
        /// </summary>
        private bool ResponseIn = false;
        private VALBEZABoard.ErrorCodes ResponseError = VALBEZABoard.ErrorCodes.NoError;
        private int individualTestIndex = 0;
        private bool Collectm10IO = false;
        private bool m10IOCollected = false;
        /// <summary>
        /// CollectI200IO arms a one-shot capture; I200_DeviceIOIn clears it and sets
        /// I200IOCollected once the snapshot is stored.
        /// </summary>
        private bool CollectI200IO = false;
        private bool I200IOCollected = false;
        /// <summary>
        /// Written by I200_ExternalBiasIn and I200_MonitorIn only when the reply carries no error,
        /// so a failed reply leaves the previous reading in place.
        /// </summary>
        private float I200BiasReadback = 0.0f;
        private float I200MonitorVoltage = 0.0f;
        /// <summary>
        /// Each test keeps a header line, a data line and a pass flag, used when its results are
        /// written out.
        /// </summary>
        private string AdcDacDataString;
        private string AdcDacHeaderString;
        private bool AdcDacPass = false;
        private string ActuatorDataString;
        private string ActuatorHeaderString;
        private bool ActuatorPass = false;
        private string HighVoltageDataString;
        private string HighVoltageHeaderString;
        private bool HighVoltagePass = false;
        private string GatesDataString;
        private string GatesHeaderString;
        private bool GatesPass = false;
        private string CalibrationCheckDataString;
        private string CalibrationCheckHeaderString;
        private bool CalibrationCheckPass = false;
        /// <summary>
        /// Static, so these plot arrays are shared by every tester instance.
        /// </summary>
        private static double[] PlotXVals;
        private static double[] PlotYVals;
        private string ZeroCurrentNoiseDataString;
        private string ZeroCurrentNoiseHeaderString;
        private bool ZeroCurrentNoisePass = false;
        private double[] ZeroCurrentNoiseBigCap;
        private double[] ZeroCurrentAvgBigCap;
        private double[] ZeroCurrentNoiseSmallCap;
        private double[] ZeroCurrentAvgSmallCap;
        private string ExternalCalibrationDataString;
        private string ExternalCalibrationHeaderString;
        private bool ExternalCalibrationPass = false;
        /// <summary>
        /// Static and assigned in UpdateParameters, so whichever instance last loads parameters
        /// sets this tolerance for all instances.
        /// </summary>
        private static double DAC_ADC_Tolerance_V;
        private double[] ExternalCalibrationAvgBigCap;
        private double[] ExternalCalibrationAvgSmallCap;
        private bool SaveInProcess = false;
        private string setupHeaderString;
        private string setupDataString;
        private IContainer components = null;
        // test tabs
        private TabPage ContinuityTab;
        private TabPage ActuatorTab;
        private TabPage HighVoltageTab;
        private TabPage GatesTab;
        private Button KeithleyStopButton;
        private Button KeithleyRunButton;
        private Label label7;
        private Label label8;
        private NationalInstruments.UI.WindowsForms.Switch KeithleyModeSwitch;
        private Label label9;
        private NationalInstruments.UI.WindowsForms.NumericEdit KeithleyOutputLevel;
        // manual testing tab
        private TabPage KeithleyManualTab;
        // ADC/DAC testing
        private DataGridView AdcDacDataGrid;
        private valbezaLED AdcDacLED;
        private Label label10;
        private Button RunAdcDacButton;
        // actuator testing
        private Button RunActuatorButton;
        private valbezaLED ActuatorLED;
        private Label label11;
        private DataGridView ActuatorDataGrid;
        // high voltage testing
        private DataGridView HighVoltageDataGrid;
        private Button RunHighVoltageButton;
        private valbezaLED HighVoltageLED;
        private Label label12;
        // calibration check
        private TabPage CalibrationCheckTab;
        private DataGridView GatesDataGrid;
        private Button RunGatesButton;
        private valbezaLED GatesLED;
        private Label label13;
        private Button RunCalibrationCheckButton;
        private valbezaLED CalibrationCheckLED;
        private Label label14;
        // report
        private SaveFileDialog ReportSave;
        // zero current
        private TabPage ZeroCurrentTab;
        private DataGridViewTextBoxColumn HighVoltageOutputVoltageColumn;
        private DataGridViewTextBoxColumn HighVoltageInternalReadbackColumn;
        private DataGridViewTextBoxColumn HighVoltageInternalPctErrorColumn;
        private DataGridViewTextBoxColumn HighVoltageExternalReadbackColumn;
        private DataGridViewTextBoxColumn HighVoltageExternalPctErrorColumn;
        private DataGridViewTextBoxColumn ActuatorTestColumn;
        private DataGridViewTextBoxColumn ActuatorResultColumn;
        private DataGridViewTextBoxColumn GatesGateColumn;
        private DataGridViewTextBoxColumn GatesResultColumn;
        private NationalInstruments.UI.WindowsForms.ScatterGraph CalibrationCheckGraph;
        private XAxis xAxis1;
        private YAxis yAxis1;
        private ScatterPlot CalibrationCheckLimitHighPlot;
        private ScatterPlot CalibrationCheckLimitLowPlot;
        private NationalInstruments.UI.WindowsForms.ScatterGraph ZeroCurrentNoiseSmallCapGraph;
        private ScatterPlot ZeroCurrentNoiseSmallCapDataPlot;
        private XAxis xAxis2;
        private YAxis yAxis2;
        private ScatterPlot ZeroCurrentNoiseSmallCapLimitHighPlot;
        private ScatterPlot ZeroCurrentNoiseSmallCapLimitLowPlot;
        private Button RunZeroCurrentNoiseButton;
        private valbezaLED ZeroCurrentNoiseLED;
        private Label label15;
        private NationalInstruments.UI.WindowsForms.ScatterGraph ZeroCurrentNoiseBigCapGraph;
        private ScatterPlot ZeroCurrentNoiseBigCapDataPlot;
        private XAxis xAxis3;
        private YAxis yAxis3;
        private ScatterPlot ZeroCurrentNoiseBigCapLimitHighPlot;
        private ScatterPlot ZeroCurrentNoiseBigCapLimitLowPlot;
        private TabPage ExternalCalibrationTab;
        private NationalInstruments.UI.WindowsForms.ScatterGraph ExternalCalibrationBigCapGraph;
        private ScatterPlot ExternalCalibrationBigCapDataPlot;
        private XAxis xAxis4;
        private YAxis yAxis4;
        private ScatterPlot ExternalCalibrationBigCapLimitHighPlot;
        private ScatterPlot ExternalCalibrationBigCapLimitLowPlot;
        private NationalInstruments.UI.WindowsForms.ScatterGraph ExternalCalibrationSmallCapGraph;
        private ScatterPlot ExternalCalibrationSmallCapDataPlot;
        private XAxis xAxis5;
        private YAxis yAxis5;
        private ScatterPlot ExternalCalibrationSmallCapLimitHighPlot;
        private ScatterPlot ExternalCalibrationSmallCapLimitLowPlot;
        private Button RunExternalCalibrationButton;
        private valbezaLED ExternalCalibrationLED;
        private Label label16;
        private ScatterPlot ZeroCurrentAverageBigCapDataPlot;
        private ScatterPlot ZeroCurrentAverageBigCapLimitHighPlot;
        private ScatterPlot ZeroCurrentAverageBigCapLimitLowPlot;
        private ScatterPlot ZeroCurrentAverageSmallCapDataPlot;
        private ScatterPlot ZeroCurrentAverageSmallCapLimitHighPlot;
        private ScatterPlot ZeroCurrentAverageSmallCapLimitLowPlot;
        private ScatterPlot CalibrationCheckDataPlot;
        private DataGridViewTextBoxColumn ContinuitySourceColumn;
        private DataGridViewTextBoxColumn ContinuityResultColumn;

        /// <summary>
        /// Tester-mode setup runs only when PSIApp.TesterMode is true; otherwise the control is
        /// disabled and no Keithley238 instance or tabs are built.
        /// </summary>
        public VALBEZA_I200BoardTester()
        {
            InitializeComponent();
            if (PrivoVan.PSI.PSIApp.TesterMode)
            {
                this.keithley = new Keithley238(0, Keithley238.Sense_Mode.Source_Output_Voltage);
                this.InitializeSetup();
                this.InitializeTabs();
                // Parameters are loaded after the tabs are initialised, so the tab setup cannot
                // rely on the tolerances read here.
                this.UpdateParameters();
                this.Enabled = true;
            }
            else
            {
                this.Enabled = false;
            }
            // These three calls run in either mode.
            this.HasIntelligence();
            this.HasUSB();
            this.HasRS232();
        }

        /// <summary>
        /// Reads every setting from the "I200" section of the test parameters INI file into
        /// inherited fields. A missing or malformed value raises an exception from Convert, which
        /// is caught and shown to the user.
        /// </summary>
        protected override void UpdateParameters()
        {
            try
            {
                IniFile file = new IniFile(PSIApp.TestParametersIniFile);
                this.ProcedureFilePath = file.IniReadValue("I200", "procedureFilePath");
                dataFilePath = file.IniReadValue("I200", "dataFilePath");
                reportFileFolder = file.IniReadValue("I200", "reportFileFolder");
                // Convert.ToBoolean accepts only "True" or "False", in any letter case, and throws
                // FormatException for anything else.
                includeDataHeaders = Convert.ToBoolean(file.IniReadValue("I200", "includeDataHeaders"));
                HV_Internal_FullScaleTolerance = Convert.ToDouble(file.IniReadValue("I200", "HV_Internal_FullScaleTolerance"));
                HV_Internal_CommandTolerance = Convert.ToDouble(file.IniReadValue("I200", "HV_Internal_CommandTolerance"));
                HV_External_FullScaleTolerance = Convert.ToDouble(file.IniReadValue("I200", "HV_External_FullScaleTolerance"));
                HV_External_CommandTolerance = Convert.ToDouble(file.IniReadValue("I200", "HV_External_CommandTolerance"));
                CalibrationCheck_HighTolerance = Convert.ToDouble(file.IniReadValue("I200", "CalibrationCheck_HighTolerance"));
                CalibrationCheck_LowTolerance = Convert.ToDouble(file.IniReadValue("I200", "CalibrationCheck_LowTolerance"));
                ZeroCurrentNoise_BigCap_Tolerance = Convert.ToDouble(file.IniReadValue("I200", "ZeroCurrentNoise_BigCap_Tolerance"));
                ZeroCurrentNoise_SmallCap_Tolerance = Convert.ToDouble(file.IniReadValue("I200", "ZeroCurrentNoise_SmallCap_Tolerance"));
                ZeroCurrentAverage_BigCap_HighTolerance = Convert.ToDouble(file.IniReadValue("I200", "ZeroCurrentAverage_BigCap_HighTolerance"));
                ZeroCurrentAverage_BigCap_LowTolerance = Convert.ToDouble(file.IniReadValue("I200", "ZeroCurrentAverage_BigCap_LowTolerance"));
                ZeroCurrentAverage_SmallCap_HighTolerance = Convert.ToDouble(file.IniReadValue("I200", "ZeroCurrentAverage_SmallCap_HighTolerance"));
                ZeroCurrentAverage_SmallCap_LowTolerance = Convert.ToDouble(file.IniReadValue("I200", "ZeroCurrentAverage_SmallCap_LowTolerance"));
                ExternalCalibration_BigCap_Tolerance = Convert.ToDouble(file.IniReadValue("I200", "ExternalCalibration_BigCap_Tolerance"));
                ExternalCalibration_SmallCap_Tolerance = Convert.ToDouble(file.IniReadValue("I200", "ExternalCalibration_SmallCap_Tolerance"));
                DAC_ADC_Tolerance_V = Convert.ToDouble(file.IniReadValue("I200", "DAC_ADC_Tolerance_V"));
                // The value is parsed as a double and then cast in a checked context. The cast
                // truncates toward zero, so "7.9" gives 7, and anything outside 0 to 255 throws
                // OverflowException.
                Mux_Off_Channel = checked((byte)Convert.ToDouble(file.IniReadValue("I200", "Mux_Off_Channel")));
                
                // Reached only if every key parsed. A failure part way leaves the earlier fields
                // updated and _parametersLoaded unchanged.
                _parametersLoaded = true;
            }
            catch (Exception ex)
            {
                // The exception is reported rather than rethrown, so construction continues with
                // whatever values were read.
                valbezaForm.displayException(new valbezaException("testparameters.ini file error: " + ex.Message, ex));
            }
        }
        /// <summary>
        /// Runs every per-test initialiser and then resets the tab header colours. It is called
        /// from both the constructor and SetM10.
        /// </summary>
        private void InitializeTabs()
        {
            this.InitializeAdcDac();
            this.InitializeActuator();
            this.InitializeHighVoltage();
            this.InitializeGates();
            this.InitializeCalibrationCheck();
            this.InitializeZeroCurrentNoise();
            this.InitializeExternalCalibration();
            this.InitializeResetSettle();

            // set tab text colors
            this.TabColors = new Color[] { base.TabColors[0],
                                           SystemColors.Control,
                                           SystemColors.Control,
                                           SystemColors.Control,
                                           SystemColors.Control,
                                            SystemColors.Control,
                                            SystemColors.Control,
                                            SystemColors.Control,
                                            SystemColors.Control,
                                            SystemColors.Control,
                                            SystemColors.Control};
            // The colour array above has eleven entries: the first is kept from the base class's
            // array and the other ten are set to SystemColors.Control. The refresh makes the
            // control redraw with the new colours.
            this.TesterTabControl.Refresh();
        }

        /// <summary>
        /// Repeats the constructor's tester-mode setup, creating a new Keithley238 instance and
        /// re-running setup, tab and parameter loading, before attaching the M10 board.
        /// </summary>
        public void SetM10(VALBEZA_M10Board M10)
        {
            if (PrivoVan.PSI.PSIApp.TesterMode)
            {
                this.keithley = new Keithley238(0, Keithley238.Sense_Mode.Source_Output_Voltage);
                this.InitializeSetup();
                this.InitializeTabs();
                this.UpdateParameters();
                this.Enabled = true;
            }
            else
            {
                this.Enabled = false;
            }                

            this.m10 = M10;
            // Event subscriptions accumulate, so attaching the same board a second time makes each
            // handler run twice per event.
            this.HookM10Events();
        }

        public void SetI200(VALBEZA_I200Board I200)
        {
            this.I200 = I200;
            this.HookI200Events();
        }
        public void SetB10(VALBEZA_B10Board b10)
        {
            this.b10 = b10;
            this.HookB10Events();
        }
        private void HookM10Events()
        {
            // All five M10 command acknowledgements share one handler, so the handshake cannot
            // tell which command replied; callers must send one at a time.
            this.m10.SetDigitalIn += new PSIElement.CommandReceived(this.m10_ResponseIn);
            this.m10.SetAnalogIn += new PSIElement.CommandReceived(this.m10_ResponseIn);
            this.m10.SetRangeIn += new PSIElement.CommandReceived(this.m10_ResponseIn);
            this.m10.CalibrateIn += new PSIElement.CommandReceived(this.m10_ResponseIn);
            this.m10.InitiateIn += new PSIElement.CommandReceived(this.m10_ResponseIn);
            this.m10.DeviceIOIn += new VALBEZA_M10Board.DeviceIOInDelegate(this.m10_DeviceIOIn);
        }
        private void HookI200Events()
        {
            // Command acknowledgements go to I200_ResponseIn. Bias and monitor data replies go to
            // their own handlers, which also complete the handshake.
            this.I200.DeviceIOIn += new VALBEZA_IBoard.DeviceIOInDelegate(this.I200_DeviceIOIn);
            this.I200.SetExternalBiasIn += new PSIElement.CommandReceived(this.I200_ResponseIn);
            this.I200.SetExternalBiasMaxIn += new PSIElement.CommandReceived(this.I200_ResponseIn);
            this.I200.ExternalBiasIn += new PSIElement.DataIn(this.I200_ExternalBiasIn);
            this.I200.SetPasswordIn += new PSIElement.CommandReceived(this.I200_ResponseIn);
            this.I200.CalibrateIn += new PSIElement.CommandReceived(this.I200_ResponseIn);
            this.I200.RangePeriodIn += new PSIElement.CommandReceived(this.I200_ResponseIn);
            this.I200.InitiateIn += new PSIElement.CommandReceived(this.I200_ResponseIn);
            this.I200.MonitorIn += new PSIElement.DataIn(this.I200_MonitorIn);
        }

        /// <summary>
        /// Completes a GetI200MonitorVoltage request. The error code and ResponseIn are set even on
        /// failure, so the waiting loop exits at once and sees the error.
        /// </summary>
        private void I200_MonitorIn(VALBEZABoard.ErrorCodes errorCode, float data)
        {
            if (errorCode == VALBEZABoard.ErrorCodes.NoError)
            {
                this.I200MonitorVoltage = (float)data;
            }
            this.ResponseError = errorCode;
            this.ResponseIn = true;
        }

        /// <summary>
        /// Completes a GetI200Voltage request in the same way, storing the reading only on success.
        /// </summary>
        private void I200_ExternalBiasIn(VALBEZABoard.ErrorCodes errorCode, float data)
        {
            if (errorCode == VALBEZABoard.ErrorCodes.NoError)
            {
                this.I200BiasReadback = (float)data;
            }
            this.ResponseError = errorCode;
            this.ResponseIn = true;
        }

        /// <summary>
        /// One-shot capture: frames arriving while CollectI200IO is false are ignored. Clearing the
        /// flag stops later frames from overwriting the stored snapshot.
        /// </summary>
        private void I200_DeviceIOIn(IIDeviceDataOut io)
        {
            if (this.CollectI200IO)
            {
                // The cast throws InvalidCastException if the board delivers a different
                // IIDeviceDataOut type.
                this.I200IOState = (VALBEZA_I200Board.DeviceDataOut)io;
                this.CollectI200IO = false;
                this.I200IOCollected = true;
            }
        }

        /// <summary>
        /// Shared by all I200 command acknowledgements. The order matters: the error is stored
        /// before ResponseIn is raised, so the poller never reads a stale code after seeing the
        /// flag.
        /// </summary>
        private void I200_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
        {
            this.ResponseError = errorCode;
            this.ResponseIn = true;
        }
        /// <summary>
        /// provides the callback when a response is received from the B10 board.
        /// </summary>        
        /// <param name="errorCode"></param>
        private void b10_ResponselIn(VALBEZABoard.ErrorCodes errorCode)
        {
            this.ResponseError = errorCode;
            this.ResponseIn = true;
        }
        /// <summary>
        /// enables the events from the B10 board.
        /// </summary>
        private void HookB10Events()
        {
            this.b10.SetDigitalIn += new PSIElement.CommandReceived(this.b10_ResponselIn);
        }
        // general functions
        private TestErrors SetTestMux(int channel)
        {
            if (channel < 0)
            {
                // Each line is acknowledged before the next is sent. The first failure returns
                // CommsError and leaves the lines already set in their new state.
                if (!this.SetB10Digital(5, true))
                { return TestErrors.CommsError; }
                if (!this.SetB10Digital(Mux_Off_Channel, true))
                { return TestErrors.CommsError; }
            }
            else
            {
                if (!this.SetB10Digital(5, false))
                { return TestErrors.CommsError; }
                // Only channel 0 or 1 indexes this array; any larger value throws
                // IndexOutOfRangeException.
                byte[] muxOn = new byte[] { 20, 21 };
                byte bitValue = 1;
                // 5 lines
                for (byte i = 0; i < 5; i++)
                {
                    if (!this.SetB10Digital(i, (muxOn[channel] & bitValue) == bitValue))
                    { return TestErrors.CommsError; }
                    bitValue *= 2;
                }
            }

            return TestErrors.None;
        }

        /// <summary>
        /// Sets one B10 digital line and waits for its acknowledgement through b10_ResponselIn.
        /// Returns true only if a reply arrived before the timeout and carried no error.
        /// </summary>
        private bool SetB10Digital(byte channel, bool data)
        {
            // Clearing the handshake before sending means the poll below reacts only to a callback
            // that arrives after this point.
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            // Sent at Supervisor priority, unlike the I200 requests, which use Technician.
            this.b10.SetDigital(channel, data, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Supervisor);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            // The timeout is ten times VALBEZALoop.MasterTimeout, in milliseconds from the
            // high-resolution clock. ResponseIn is set by the board's callback on another thread,
            // and this loop polls it every 10 ms.
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            // A timeout leaves ResponseIn false and returns false, even if ResponseError was never
            // changed.
            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError));
        }

        /// <summary>
        /// Returns true if the I200 station value is already known. Otherwise it requests the value
        /// and waits for it.
        /// </summary>
        private bool GetI200Value()
        {
            // if we havent read the station value yet
            if (this.I200.value.capacitor == null)
            {
                // Completion is detected by I200.value.capacitor becoming non-null, not by the
                // ResponseIn handshake, so this relies on the board filling its value object.
                this.I200.GetValue(PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
                long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
                while ((this.I200.value.capacitor == null) && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
                {
                    Thread.Sleep(10);
                }
                // True only if the capacitor field was filled before the timeout. With a
                // MasterTimeout of 100, for example, the wait lasts up to 1000 ms.
                return (!(this.I200.value.capacitor == null));                
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Sends an output voltage command and waits for its acknowledgement through
        /// I200_ResponseIn. Returns true only on an error-free reply in time.
        /// </summary>
        private bool SetI200DAC(float volts)
        {
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            this.I200.SetOutputVoltage(volts, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError));
        }
        private bool SetI200TriggerConnector(VALBEZA_IBoard.TriggerConnector type)
        {
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            // The enum is sent as its byte value, so the enum's underlying numbers must match what
            // the board expects.
            this.I200.SetTriggerConnector((byte)type, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError));
        }

        /// <summary>
        /// Sends Initiate and waits for its acknowledgement. The period, capacitor and voltage
        /// setters call it only after their own command succeeded.
        /// </summary>
        private bool InitiateI200()
        {
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            this.I200.Initiate(PSIMessagePriority.Technician);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError));
        }

        /// <summary>
        /// Saving takes two acknowledged steps: a password message, then SaveCalibration. The
        /// second is sent only if the first replied without error, and a failure or timeout at
        /// either step returns false.
        /// </summary>
        private bool SaveI200Calibration()
        {
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            this.I200.SetPassword(12345, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                // This helper and GetI200Calibration poll every 1 ms instead of 10 ms; the timeout
                // is the same.
                Thread.Sleep(1);
            }
            if (!this.ResponseIn || (this.ResponseError != VALBEZABoard.ErrorCodes.NoError))
            {
                return false;
            }
            else
            {
                // The handshake is cleared again so the password reply cannot be mistaken for the
                // save reply.
                this.ResponseIn = false;
                this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
                this.I200.SaveCalibration(PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
                ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
                while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
                {
                    Thread.Sleep(1);
                }
                if (!this.ResponseIn || (this.ResponseError != VALBEZABoard.ErrorCodes.NoError))
                {
                    return false;
                }
            }

            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError));
        }
        /// <summary>
        /// Sets the integration period and then re-initiates the board. Because &amp;&amp;
        /// short-circuits, Initiate is sent only if the period command was acknowledged without
        /// error.
        /// </summary>
        private bool SetI200Period(float period)
        {
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            this.I200.SetIntegrationPeriod(period, 0, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError) && (this.InitiateI200()));
        }
        /// <summary>
        /// Same pattern as SetI200Period: the capacitor command, then Initiate only on success.
        /// </summary>
        private bool SetI200Capacitor(byte capacitor)
        {
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            this.I200.SetCapacitor(capacitor, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError) && (this.InitiateI200()));
        }

        /// <summary>
        /// Sets the external bias, or its maximum when max is true. Setting the maximum first
        /// requires an accepted password, and the method returns false without sending if that step
        /// fails.
        /// </summary>
        private bool SetI200Voltage(bool max, short volts)
        {
            if (max)
            {
                if (!this.SetI200Password())
                {
                    return false;
                }
            }
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            // The message code picks which bias value the board applies: the maximum limit or the
            // bias itself.
            if (max)
            {
                this.I200.SetBias(VALBEZA_I200Board.StandardBSMessageCodes.QueryExternalBiasMax, volts, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            }
            else
            {
                this.I200.SetBias(VALBEZA_I200Board.StandardBSMessageCodes.QueryExternalBias, volts, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            }
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            // After an error reply, the method waits with no time limit until the board has no
            // pending messages, then returns false; InitiateI200 is not reached.
            if (this.ResponseError != VALBEZABoard.ErrorCodes.NoError) while (this.I200.Pending) Thread.Sleep(1);
            // ResponseIn is checked because a timeout leaves ResponseError at NoError.
            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError) && (this.InitiateI200()));
        }

        /// <summary>
        /// Starts a calibration run and then reads back the calibration data. The second request is
        /// sent only after the start command was acknowledged without error.
        /// </summary>
        private bool GetI200Calibration()
        {
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            this.I200.Calibrate(false, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(1);
            }
            if (!this.ResponseIn || (this.ResponseError != VALBEZABoard.ErrorCodes.NoError))
            {
                return false;
            }
            else
            {
                // A fixed 3 s pause follows the acknowledgement. Then the loop below waits up to
                // 60000 ms for the board's pending messages to clear before the calibration is
                // requested.
                System.Threading.Thread.Sleep(3000);
                ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
                while (this.I200.Pending && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks) < 60000) Thread.Sleep(1);
                this.ResponseIn = false;
                this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
                // A new handshake covers the read request. The final result reflects only this
                // reply, not the outcome of the pending-wait above, which ends silently on its 60
                // s limit.
                this.I200.GetCalibration(0, PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
                ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
                while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
                {
                    Thread.Sleep(1);
                }
                return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError));
            }
        }

        /// <summary>
        /// Requests the external bias readback. On success I200_ExternalBiasIn has stored it in
        /// I200BiasReadback before this returns true; on failure the field keeps its previous
        /// value.
        /// </summary>
        private bool GetI200Voltage()
        {
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            this.I200.GetExternalBias(PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError));
        }

        /// <summary>
        /// Requests the monitor voltage. On success I200_MonitorIn has stored it in
        /// I200MonitorVoltage before this returns true; on failure or timeout the field keeps its
        /// previous value.
        /// </summary>
        private bool GetI200MonitorVoltage()
        {
            this.ResponseIn = false;
            this.ResponseError = VALBEZABoard.ErrorCodes.NoError;
            this.I200.GetMonitorVoltage(PSIMessageConcurrency.Asynchronous, PSIMessagePriority.Technician);
            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!this.ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - ticks < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ((this.ResponseIn) && (this.ResponseError == VALBEZABoard.ErrorCodes.NoError));
        }
    }
}
