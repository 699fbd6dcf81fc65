/*
 * Drives the test of an IC101 board together with an M10 and a B10 board, plus a Keithley 238
 * source that is created only in tester mode. The board setters route each board's reply events
 * into one shared pair of fields, ResponseIn and ResponseError, which SendAndWait clears, sends
 * through and then polls, so only one request may be outstanding at a time. I/O snapshots use
 * Collect/Collected flag pairs, set by a test and answered by the next DeviceIOIn from that board.
 * Start and RunIndividualTest run tests on a background thread through ProcessTest, which colours
 * the test's tab and recomputes TestPassed from the five pass flags. Reset clears the tables, tab
 * colours and flags, and File fills the HTML report from those flags.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.Test
{
    /// <summary>
    /// The IC101 tester's boards, their replies, the send-and-wait helpers the tests use, the tables, the run of the
    /// tests and the report, after the pattern of the I200 tester.
    /// </summary>
    public partial class VALBEZA_IC101BoardTester : VALBEZABoardTester
    {
        #region Fields
        private VALBEZA_IC101Board IC101 = null;
        private VALBEZA_M10Board m10 = null;
        private VALBEZA_B10Board b10 = null;
        private Keithley238 keithley = null;
        /// <summary>
        /// Every reply handler writes these two fields. SendAndWait clears them before each send,
        /// so a reply is matched to a request only by timing, never by content.
        /// </summary>
        private bool ResponseIn = false;
        private VALBEZABoard.ErrorCodes ResponseError = VALBEZABoard.ErrorCodes.None;
        private bool testRunning = false;
        private int individualTestIndex = 0;
        /// <summary>
        /// Each pair works the same way: a test sets Collect, the next DeviceIOIn from that board
        /// copies its state into the matching field, clears Collect and sets Collected. Later I/O
        /// messages are ignored until Collect is set again.
        /// </summary>
        private bool Collectm10IO = false, m10IOCollected = false;
        private bool Collectb10IO = false, b10IOCollected = false;
        private bool CollectIC101IO = false, IC101IOCollected = false;
        private VALBEZA_M10Board.DeviceDataOut m10IOState;
        private VALBEZA_B10Board.DeviceDataOut b10IOState;
        private VALBEZA_IC101Board.DeviceDataOut IC101IOState;
        /// <summary>
        /// Holds the last bias read back without error. An error reply leaves the previous value in
        /// place.
        /// </summary>
        private float IC101BiasReadback = 0.0f;
        /// <summary>
        /// One flag per test. ProcessTest combines them into TestPassed after each test, and Reset
        /// clears them all.
        /// </summary>
        private bool PulseRatePass = false, HighVoltagePass = false, GatesPass = false, CalibrationCheckPass = false, ZeroCurrentNoisePass = false;
        private double[] ZeroCurrentNoiseSmallCap, ZeroCurrentAvgSmallCap, ZeroCurrentNoiseBigCap, ZeroCurrentAvgBigCap;

        // The M10 reads the high voltage through a 1000:1 divider.
        private const double M10HVDivider = 1000.0;

        // Calibration check limits (target, min, max): the offsets in counts, the gains as factors, the HV in volts.
        private const double PSITest_CalibrationCheck_ZeroCurrent_Target = 0, PSITest_CalibrationCheck_ZeroCurrent_Min = -100, PSITest_CalibrationCheck_ZeroCurrent_Max = 100;
        /// <summary>
        /// The gains pass within a window of 0.9 to 1.1 around a target of 1, so the window's
        /// half-width is 0.1.
        /// </summary>
        private const double PSITest_CalibrationCheck_SmallGain_Target = 1, PSITest_CalibrationCheck_SmallGain_Min = 0.9, PSITest_CalibrationCheck_SmallGain_Max = 1.1;
        private const double PSITest_CalibrationCheck_LargeGain_Target = 1, PSITest_CalibrationCheck_LargeGain_Min = 0.9, PSITest_CalibrationCheck_LargeGain_Max = 1.1;
        private const int PSITest_CalibrationCheck_HVFullScale = 1000;

        // The tests by number (as the buttons run them) and the tab each is shown on.
        private static readonly int[] TestOrder = { 5, 6, 1, 2, 3 };
        /// <summary>
        /// Indexed by test number, so test 1 shows on tab 3, 2 on 4, 3 on 5, 5 on 1 and 6 on 2.
        /// Entries 0 and 4 point at tab 0 and have no test behind them in RunTest.
        /// </summary>
        private static readonly int[] TestTab = { 0, 3, 4, 5, 0, 1, 2 };

        /// <summary>Colours the tables mark a row with while it is measured or when it is within limits.</summary>
        private static class GroupColors
        {
            public static readonly Color RowSelected = Color.LightGreen;
        }

        /// <summary>How far a value lies from its target, in percent of the half-width of its window.</summary>
        private static class Global
        {
            /// <summary>
            /// At 100 percent a value may sit exactly on min or max of a window that is symmetric
            /// about its target.
            /// </summary>
            public const double Const_DeltaValuesPercentageTolerance = 100;

            public static double DeltaValuePercentage(double target, double value, double min, double max)
            {
                // Example: target 1, min 0.9, max 1.1 and value 1.05 give 0.05 / 0.1 * 100 = 50. A
                // value of 1.1 gives 100. If min equals max the division is by zero, giving
                // infinity, or NaN when the value equals the target.
                return Math.Abs(value - target) / ((max - min) / 2) * 100;
            }
        }
        #endregion

        public VALBEZA_IC101BoardTester()
        {
            InitializeComponent();
            // Outside tester mode no instrument is created and the control stays disabled.
            if (PSIApp.TesterMode)
            {
                // The source is created only in tester mode; otherwise keithley stays null.
                keithley = new Keithley238(0, Keithley238.Sense_Mode.Source_Output_Voltage);
                UpdateParameters();
                Enabled = true;
            }
            else
            {
                Enabled = false;
            }
            // Six colours, one for each tab index that TestTab can name (0 to 5).
            TabColors = new Color[] { SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control };
            HasIntelligence();
            HasUSB();
            HasRS232();
        }

        /// <summary>The limits and files from the IC101 section of the test parameters.</summary>
        protected override void UpdateParameters()
        {
            try
            {
                IniFile file = new IniFile(PSIApp.TestParametersIniFile);
                ProcedureFilePath = file.IniReadValue("IC101", "procedureFilePath");
                reportFileFolder = file.IniReadValue("IC101", "reportFileFolder");
                PulseRate_SmallCap_PercentTolerance = Convert.ToDouble(file.IniReadValue("IC101", "PulseRate_SmallCap_PercentTolerance"));
                PulseRate_LargeCap_PercentTolerance = Convert.ToDouble(file.IniReadValue("IC101", "PulseRate_LargeCap_PercentTolerance"));
                HV_Internal_FullScaleTolerance = Convert.ToDouble(file.IniReadValue("IC101", "HV_Internal_FullScaleTolerance"));
                HV_Internal_CommandTolerance = Convert.ToDouble(file.IniReadValue("IC101", "HV_Internal_CommandTolerance"));
                HV_External_FullScaleTolerance = Convert.ToDouble(file.IniReadValue("IC101", "HV_External_FullScaleTolerance"));
                HV_External_CommandTolerance = Convert.ToDouble(file.IniReadValue("IC101", "HV_External_CommandTolerance"));
                ZeroCurrentNoise_BigCap_Tolerance = Convert.ToDouble(file.IniReadValue("IC101", "ZeroCurrentNoise_BigCap_Tolerance"));
                ZeroCurrentNoise_SmallCap_Tolerance = Convert.ToDouble(file.IniReadValue("IC101", "ZeroCurrentNoise_SmallCap_Tolerance"));
                ZeroCurrentAverage_BigCap_HighTolerance = Convert.ToDouble(file.IniReadValue("IC101", "ZeroCurrentAverage_BigCap_HighTolerance"));
                ZeroCurrentAverage_BigCap_LowTolerance = Convert.ToDouble(file.IniReadValue("IC101", "ZeroCurrentAverage_BigCap_LowTolerance"));
                ZeroCurrentAverage_SmallCap_HighTolerance = Convert.ToDouble(file.IniReadValue("IC101", "ZeroCurrentAverage_SmallCap_HighTolerance"));
                ZeroCurrentAverage_SmallCap_LowTolerance = Convert.ToDouble(file.IniReadValue("IC101", "ZeroCurrentAverage_SmallCap_LowTolerance"));
                // Set only after every value has parsed. This method never clears it, so after a
                // failure the values assigned before the failing line stay in place and an earlier
                // success still counts.
                _parametersLoaded = true;
            }
            catch (Exception ex)
            {
                valbezaForm.displayException(new valbezaException("testparameters.ini file error: " + ex.Message, ex));
            }
        }

        #region Boards
        public void SetIC101(VALBEZA_IC101Board board)
        {
            // Returning on the same board keeps its handlers from being attached twice.
            if (IC101 == board)
                return;
            IC101 = board;
            // Only the I/O and bias readback have dedicated handlers; every command reply goes to
            // ResponseInHandler.
            IC101.DeviceIOIn += new VALBEZA_IBoard.DeviceIOInDelegate(IC101_DeviceIOIn);
            IC101.GetExternalBiasIn += new PSIElement.DataIn(IC101_ExternalBiasIn);
            IC101.SetExternalBiasIn += new PSIElement.CommandReceived(ResponseInHandler);
            IC101.SetExternalBiasMaxIn += new PSIElement.CommandReceived(ResponseInHandler);
            IC101.SetCapacitorIn += new PSIElement.CommandReceived(ResponseInHandler);
            IC101.SetPeriodIn += new PSIElement.CommandReceived(ResponseInHandler);
            IC101.SetCalibrationCurrentIn += new PSIElement.CommandReceived(ResponseInHandler);
            IC101.SaveCalibrationIn += new PSIElement.CommandReceived(ResponseInHandler);
            IC101.SetPasswordIn += new PSIElement.CommandReceived(ResponseInHandler);
            IC101.InitiateIn += new PSIElement.CommandReceived(ResponseInHandler);
            IC101.TriggerSourceIn += new PSIElement.CommandReceived(ResponseInHandler);
            // Calibration and value replies carry no error code here, so they always count as a
            // successful reply.
            IC101.DeviceCalibrationIn += delegate { ResponseError = VALBEZABoard.ErrorCodes.None; ResponseIn = true; };
            IC101.DeviceValueIn += delegate { ResponseError = VALBEZABoard.ErrorCodes.None; ResponseIn = true; };
        }

        public void SetM10(VALBEZA_M10Board board)
        {
            // Unlike SetIC101 there is no same-board check, so each call attaches the handlers
            // again.
            m10 = board;
            m10.SetDigitalIn += new PSIElement.CommandReceived(ResponseInHandler);
            m10.SetAnalogIn += new PSIElement.CommandReceived(ResponseInHandler);
            m10.SetRangeIn += new PSIElement.CommandReceived(ResponseInHandler);
            m10.CalibrateIn += new PSIElement.CommandReceived(ResponseInHandler);
            m10.InitiateIn += new PSIElement.CommandReceived(ResponseInHandler);
            m10.DeviceIOIn += delegate(VALBEZA_M10Board.DeviceDataOut io)
            {
                // I/O is kept only when a test has asked for it. The flag is cleared at once, so
                // only the first message after the request is stored.
                if (Collectm10IO) { m10IOState = io; Collectm10IO = false; m10IOCollected = true; }
            };
        }

        public void SetB10(VALBEZA_B10Board board)
        {
            b10 = board;
            b10.SetDigitalIn += new PSIElement.CommandReceived(ResponseInHandler);
            b10.InitiateIn += new PSIElement.CommandReceived(ResponseInHandler);
            b10.DeviceIOIn += delegate(VALBEZA_B10Board.DeviceDataOut io)
            {
                if (Collectb10IO) { b10IOState = io; Collectb10IO = false; b10IOCollected = true; }
            };
        }

        /// <summary>The tester takes the first M10 and the first B10 of the system unless one is picked.</summary>
        public void AddDeviceIfNecessary(VALBEZA_M10Board board)
        {
            // The first board offered is kept, and later ones are ignored while one is set.
            if (m10 == null)
                SetM10(board);
        }

        public void AddDeviceIfNecessary(VALBEZA_B10Board board)
        {
            if (b10 == null)
                SetB10(board);
        }

        private void ResponseInHandler(VALBEZABoard.ErrorCodes errorCode)
        {
            // The error is written before the flag that SendAndWait polls.
            ResponseError = errorCode;
            ResponseIn = true;
        }

        private void IC101_DeviceIOIn(IIDeviceDataOut io)
        {
            if (CollectIC101IO)
            {
                // The cast expects the IC101's own DeviceDataOut; any other type would throw
                // InvalidCastException.
                IC101IOState = (VALBEZA_IC101Board.DeviceDataOut)io;
                CollectIC101IO = false;
                IC101IOCollected = true;
            }
        }

        private void IC101_ExternalBiasIn(VALBEZABoard.ErrorCodes errorCode, float data)
        {
            // The reply is always signalled, but the readback is stored only when it has no error.
            if (errorCode == VALBEZABoard.ErrorCodes.None)
                IC101BiasReadback = data;
            ResponseInHandler(errorCode);
        }
        #endregion

        #region Send and wait
        /// <summary>Sends through send, then waits up to ten master timeouts for its reply; true for a reply without error.</summary>
        private bool SendAndWait(Action send)
        {
            // Clearing before sending keeps a late reply to an earlier request from being taken as
            // this one's.
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.None;
            send();
            long t0 = HighResClock.TicksToMs(HighResClock.NowTicks);
            // Polls every 10 ms for up to MasterTimeout * 10 ms. If MasterTimeout were 100, the
            // wait would end after about 1000 ms.
            while (!ResponseIn && HighResClock.TicksToMs(HighResClock.NowTicks) - t0 < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);
            // A timeout and an error reply both give false. A reply arriving after the timeout
            // only sets ResponseIn, which the next call clears.
            return ResponseIn && ResponseError == VALBEZABoard.ErrorCodes.None;
        }

        /// <summary>
        /// These helpers block the calling thread for up to the full wait, so they belong on the
        /// test thread rather than the UI thread.
        /// </summary>
        private bool InitiateM10() { return SendAndWait(() => m10.Initiate(PSIMessagePriority.MEDIUM)); }
        private bool InitiateB10() { return SendAndWait(() => b10.Initiate(PSIMessagePriority.MEDIUM)); }
        private bool InitiateIC101() { return SendAndWait(() => IC101.Initiate(PSIMessagePriority.MEDIUM)); }
        private bool SetIC101Capacitor(byte capacitor) { return SendAndWait(() => IC101.SetCapacitor(capacitor)); }
        private bool SetIC101Period(float period) { return SendAndWait(() => IC101.SetIntegrationPeriod(period, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM)); }
        private bool SetIC101TriggerSource(byte source) { return SendAndWait(() => IC101.SetTriggerSource(source)); }
        private bool SetIC101CalibrationCurrent(byte channel) { return SendAndWait(() => IC101.SetCalibrationCurrentChannel(channel)); }
        private bool GetIC101Value() { return SendAndWait(() => IC101.GetValue()); }
        private bool GetIC101Voltage() { return SendAndWait(() => IC101.GetExternalBias()); }
        private bool GetIC101Calibration() { return SendAndWait(() => IC101.GetCalibration(0)); }

        /// <summary>The maximum bias and the calibration save are protected: the password goes first.</summary>
        private bool SetIC101Voltage(bool max, short volts)
        {
            // The password goes only before the maximum. If it fails, the bias is not sent.
            if (max && !SendAndWait(() => IC101.SetPassword(12345, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM)))
                return false;
            return SendAndWait(() => IC101.SetBias(max ? VALBEZA_IC101Board.StandardBSMessageCodes.SET_EXTERNAL_MAX : VALBEZA_IC101Board.StandardBSMessageCodes.SET_EXTERNAL_BIAS, volts));
        }

        private bool SaveIC101Calibration()
        {
            // The && short-circuits, so the save is not sent when the password step fails.
            return SendAndWait(() => IC101.SetPassword(12345, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM))
                && SendAndWait(() => IC101.SaveCalibration());
        }
        #endregion

        #region Tables
        /// <summary>Clears a test's table to its empty rows and puts its lamp out; may be called from the test thread.</summary>
        private void InitializeTable(DataGridView table, int rows, Screen_Controls.valbezaLED led)
        {
            InvokeSafe(delegate()
            {
                led.Value = false;
                table.Rows.Clear();
                for (int i = 0; i < rows; i++)
                    table.Rows.Add();
                // Clears the selection the grid may give its first new row, so no row starts
                // marked.
                table.ClearSelection();
            });
        }

        private void InitializePulseRate() { InitializeTable(PulseRateTable, 5, PulseRateLED); }
        private void InitializeHighVoltage() { InitializeTable(HighVoltageTable, 10, HighVoltageLED); }
        private void InitializeGates() { InitializeTable(GatesTable, 2, GatesLED); }
        /// <summary>
        /// The calibration check table starts with no rows, unlike the others.
        /// </summary>
        private void InitializeCalibrationCheck() { InitializeTable(CalibrationCheckTable, 0, CalibrationCheckLED); }
        private void InitializeZeroCurrentNoise() { InitializeTable(ZeroCurrentTable, 1, ZeroCurrentNoiseLED); }
        #endregion

        #region Running the tests
        private TestErrors RunTest(int index)
        {
            // Test numbers other than 1, 2, 3, 5 and 6 return BadArgument, which ProcessTest
            // treats as an error that cancels the run.
            switch (index)
            {
                case 1: return RunGatesTest();
                case 2: return RunCalibrationCheck();
                case 3: return RunZeroCurrentNoise();
                case 5: return RunPulseRateTest();
                // Boards without an external HV supply skip the HV test.
                case 6: return IC101.value.maxExternalHV != 0 ? RunHighVoltageTest() : TestErrors.None;
                default: return TestErrors.BadArgument;
            }
        }

        /// <summary>Runs a test and colours its tab: yellow while it runs, lime or red after; any other error cancels the run.</summary>
        private void ProcessTest(int test)
        {
            // The test number indexes TestTab, so it must lie between 0 and 6.
            int tab = TestTab[test];
            TabColors[tab] = Color.Yellow;
            ChangeTab(tab);
            TestErrors result = RunTest(test);
            // Recomputed after every test from all five flags, so it becomes true only once every
            // test has passed since the last Reset. High voltage is excused when the board has no
            // external HV.
            TestPassed = PulseRatePass && (HighVoltagePass || IC101.value.maxExternalHV == 0) && GatesPass && CalibrationCheckPass && ZeroCurrentNoisePass;
            if (result == TestErrors.None)
                TabColors[tab] = Color.Lime;
            else if (result == TestErrors.TestFail)
                TabColors[tab] = Color.Red;
            else
            {
                TabColors[tab] = Color.Red;
                // Makes Start's loop stop after this test. A plain TestFail lets the run continue.
                _Cancel = true;
                // BeginInvokeSafe keeps the test thread from waiting on the dialog. A comms error
                // gets a fixed text, and any other error shows its enum name.
                BeginInvokeSafe(delegate() { MessageBox.Show(this, result == TestErrors.CommsError ? "Communication with device failed." : result.ToString(), "Error"); });
            }
            ChangeTab(tab);
        }

        /// <summary>
        /// Readies a run: refused, with the reason shown, without the IC101, M10 and B10, while a
        /// test runs, or for a whole run with Setup incomplete; else the run is marked started and
        /// the buttons that start something are disabled.
        /// </summary>
        private bool BeginRun(bool wholeRun)
        {
            // All three boards are needed, since the tests send to each of them.
            if (IC101 == null || m10 == null || b10 == null)
            {
                MessageBox.Show(this, "M10 or B10 object not initialized.", "Error");
                return false;
            }
            if (testRunning)
            {
                MessageBox.Show(this, "Test in progress.", "Error");
                return false;
            }
            if (wholeRun && !ValidateSetup())
            {
                MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                return false;
            }
            // These are set on the calling thread before the worker starts, so a second click
            // already sees testRunning.
            _Cancel = false;
            testRunning = true;
            EnableControlButtons(false);
            return true;
        }

        private void RunIndividualTest(int index)
        {
            if (!BeginRun(false))
                return;
            // The worker reads the index from this field, not from the parameter.
            individualTestIndex = index;
            new Thread(delegate()
            {
                ProcessTest(individualTestIndex);
                EnableControlButtons(true);
                // testRunning is cleared only after the buttons are enabled again.
                testRunning = false;
            }).Start();
        }

        protected override bool Start()
        {
            if (!BeginRun(true))
                return false;
            // Tab 0 is marked as passed when a whole run begins.
            TabColors[0] = Color.Lime;
            // Reloading the parameters at each run lets edited limits apply without restarting.
            UpdateParameters();
            new Thread(delegate()
            {
                foreach (int test in TestOrder)
                {
                    ProcessTest(test);
                    if (_Cancel)
                        break;
                }
                ChangeTab(0);
                EnableControlButtons(true);
                testRunning = false;
            }).Start();
            return true;
        }

        protected override bool Reset()
        {
            // The header fields are filled only when the IC101 has a serial number.
            if (IC101 != null && IC101.SystemConfiguration.serialNumber != null)
            {
                DeviceTypeInput.Text = "IC101";
                // The serial number bytes are decoded as ASCII.
                SerialNumberInput.Text = Encoding.ASCII.GetString(IC101.SystemConfiguration.serialNumber);
                DateInput.Text = DateTime.Now.ToShortDateString();
                TimeInput.Text = DateTime.Now.ToShortTimeString();
            }
            InitializePulseRate();
            InitializeHighVoltage();
            InitializeGates();
            InitializeCalibrationCheck();
            InitializeZeroCurrentNoise();
            for (int i = 0; i < TabColors.Length; i++)
                TabColors[i] = SystemColors.Control;
            TesterTabControl.Refresh();
            // A single chained assignment clears TestPassed and all five test flags.
            TestPassed = PulseRatePass = HighVoltagePass = GatesPass = CalibrationCheckPass = ZeroCurrentNoisePass = false;
            return true;
        }
        #endregion

        #region Report
        /// <summary>
        /// The HTML report: ReportTemplates\IC101ReportTemplate.html filled in, written to the report folder as
        /// IC101_serial_date.html with its logo in the folder beside it.
        /// </summary>
        protected override bool File()
        {
            // Reloads the parameters and refuses to write a report unless a load has succeeded at
            // some point.
            UpdateParameters();
            if (!_parametersLoaded)
            {
                MessageBox.Show("Parameter File Not Loaded!", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Each row pairs a placeholder in the template with its text. High voltage reads "N/A"
            // on boards without external HV, matching RunTest, which skips that test for them.
            return WriteReport("IC101", reportFileFolder, () => new string[,] {
                { "PUT_HARDWARE_VERSION", IC101.HardwareVersion }, { "PUT_FPGA_VERSION", IC101.FPGAVersion }, { "PUT_DEVICE_VERSION", IC101.DeviceVersion },
                { "PUT_TEST_RESULT", ReportResult(TestPassed) },
                { "PUT_VISUAL_INSPECTION_RESULT", ReportResult(TestVisualInspection.Checked) }, { "PUT_24HR_BURN_RESULT", ReportResult(Test24HourBurnIn.Checked) },
                { "PUT_USB_RESULT", ReportResult(TestUSB.Checked) }, { "PUT_RS232_RESULT", ReportResult(TestRS232.Checked) },
                { "PUT_PULSERATE_RESULT", ReportResult(PulseRatePass) },
                { "PUT_HIGHVOLTAGE_RESULT", IC101.value.maxExternalHV != 0 ? ReportResult(HighVoltagePass) : "N/A" },
                { "PUT_GATES_RESULT", ReportResult(GatesPass) }, { "PUT_CALIBRATION_CHECK_RESULT", ReportResult(CalibrationCheckPass) },
                { "PUT_ZEROCURRENTNOISE_RESULT", ReportResult(ZeroCurrentNoisePass) } });
        }
        #endregion
    }
}
