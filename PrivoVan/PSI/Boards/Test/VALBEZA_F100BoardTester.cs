/*
 * Drives bench tests of an F100 board from a Windows Forms tester control, working alongside an
 * M10 board, a Keithley238 object and an A500 loop controller. Test limits, file paths and
 * required versions come from the F100 section of the test-parameters ini file, and the version
 * checks against those values gate a run. Each command helper clears the shared ResponseIn and
 * ResponseError fields, sends one F100 command, then polls until a board event handler sets
 * ResponseIn or a timeout expires, so only one command can be awaited at a time. File saves a
 * report and appends one comma-separated data record built from the setup fields and each test
 * section's strings.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics.Contracts;
using Microsoft.Win32;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards.Test;
using System.Xml.Serialization;
using PrivoVan.UI.WindowsForms;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards.Test
{
    // VALBEZA_F100BoardTester is a user control for displaying the status of a board and accepting user input.
    public partial class VALBEZA_F100BoardTester : VALBEZABoardTester
    {
        // Operational Fields

        private IContainer components = null;
        /// <summary>
        /// Created in tester mode by the constructor and again by SetM10; its two constructor
        /// arguments are passed as they stand.
        /// </summary>
        private Keithley238 keithley = null;
        private VALBEZA_F100Board F100 = null;
        private VALBEZA_M10Board m10 = null;
        private bool testRunning = false;
        /// <summary>
        /// Set by the board event handlers when a reply arrives and cleared by each command helper
        /// just before it sends; the helpers poll this flag until it turns true or their timeout
        /// passes.
        /// </summary>
        private bool ResponseIn = false;
        /// <summary>
        /// Error code of the latest reply, reset to NONE before each command; a reply whose handler
        /// leaves it alone, such as value or calibration data, therefore counts as success.
        /// </summary>
        private VALBEZABoard.ErrorCodes ResponseError = VALBEZABoard.ErrorCodes.NONE;
        private int individualTestIndex = 0;
        private bool Collectm10IO = false;
        private bool m10IOCollected = false;
        /// <summary>
        /// While true, the next F100 IO reply is copied into F100IOState and the flag is cleared,
        /// so each capture needs it set again; starting true means the first IO reply after
        /// construction is captured.
        /// </summary>
        private bool CollectF100IO = true;
        private bool F100IOCollected = false;
        /// <summary>
        /// Gates the high-voltage capability labels and the runHV decision in the load and value
        /// handlers.
        /// </summary>
        private bool detectHV = true;
        /// <summary>
        /// Last external bias reading from a reply without error; an error reply leaves the
        /// previous reading in place.
        /// </summary>
        private float F100BiasReadback = 0.0F;

        private bool IOPass = false;
        private bool InternalCalibrationPass = false;
        private bool ExternalCalibrationPass = false;
        private bool ZeroNoisePass = false;
        /// <summary>
        /// True when the board reported a non-zero maximum external high voltage at load; decides
        /// whether high-voltage columns join the data record.
        /// </summary>
        private bool runHV = false;
        private bool HighVoltagePass = false;

        #region Constructor

        /// <summary>
        /// Sets up the tester only when PSIApp.TesterMode is on; otherwise the control is disabled,
        /// while the three capability calls at the end run in both cases.
        /// </summary>
        public VALBEZA_F100BoardTester()
        {
            InitializeComponent();
            VersionNumber.Text = "Version 2.0";

            if (PSIApp.TesterMode)
            {
                keithley = new Keithley238(0, 16);

                InitializeSetup();
                InitializeTabs();
                UpdateParameters();
                // Load fires after the constructor returns, so SetF100 can supply the board first;
                // if F100 is still null at load the handler does nothing.
                this.Load += new EventHandler(F100BoardTester_Load);

                Enabled = true;
            }
            else Enabled = false;
            HasIntelligence();
            HasUSB();
            HasRS232();
        }

        /// <summary>
        /// Reads high-voltage capability from the board value held at load time and enables or
        /// disables every control on the high-voltage tab to match; a maxExternalHV of -500 or 500
        /// counts as capable, 0 does not. It then asks for configuration and value at high
        /// priority; the value reply reaches F100_DeviceValueIn, which refreshes the same labels
        /// from the new data but leaves runHV as set here.
        /// </summary>
        private void F100BoardTester_Load(object sender, EventArgs e)
        {
            if (F100 != null)
            {
                if (detectHV)
                {
                    runHV = Math.Abs(F100.value.maxExternalHV) > 0;
                    HighVoltageDetectLabel.Text = (Math.Abs(F100.value.maxExternalHV) > 0) ? "This F100 has high voltage capability" : "This F100 does NOT have high voltage capability";
                    HighVoltageMaxDetect.Visible = (Math.Abs(F100.value.maxExternalHV) > 0);
                    HighVoltageMaxDetect.Text = "Max High Voltage: " + F100.value.maxExternalHV + " V";
                    for (int i = 0; i < HighVoltageTab.Controls.Count; i++)
                    {
                        HighVoltageTab.Controls[i].Enabled = (Math.Abs(F100.value.maxExternalHV) > 0);
                    }
                }
                F100.GetConfigurationSystem(PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.High);
                F100.GetValue(PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.High);
            }
            
            
        }

        #endregion
        #region Parameter Update

        /// <summary>
        /// Rereads every F100 limit and path from the ini file. _parametersLoaded is false during
        /// the read and turns true only if every value was read and converted; a malformed number
        /// or boolean makes Convert throw, the exception is shown as a valbezaException, and fields
        /// read before the bad key keep their new values while later ones keep their old ones.
        /// </summary>
        protected override void UpdateParameters()
        {
            try
            {
                _parametersLoaded = false;

                IniFile fetchTestParameters = new IniFile(PSIApp.TestParametersIniFile);

                ProcedureFilePath = fetchTestParameters.IniReadValue("F100", "procedureFilePath");
                dataFilePath = fetchTestParameters.IniReadValue("F100", "dataFilePath");
                reportFileFolder = fetchTestParameters.IniReadValue("F100", "reportFileFolder");
                includeDataHeaders = Convert.ToBoolean(fetchTestParameters.IniReadValue("F100", "includeDataHeaders"));
                A500_Hardware = fetchTestParameters.IniReadValue("F100", "A500_Hardware");
                A500_Device = fetchTestParameters.IniReadValue("F100", "A500_Device");
                A500_Fpga = fetchTestParameters.IniReadValue("F100", "A500_Fpga");
                M10_Hardware = fetchTestParameters.IniReadValue("F100", "M10_Hardware");
                M10_Device = fetchTestParameters.IniReadValue("F100", "M10_Device");
                M10_Fpga = fetchTestParameters.IniReadValue("F100", "M10_Fpga");
                InternalCalibration_GainLow = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "InternalCalibration_GainLow"));
                InternalCalibration_GainHigh = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "InternalCalibration_GainHigh"));
                InternalCalibration_OffsetPct = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "InternalCalibration_OffsetPct"));
                ExternalCalibration_PctFullScale = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "ExternalCalibration_PctFullScale"));
                ZeroNoise_MeanPctFullScale1uA = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "ZeroNoise_MeanPctFullScale1uA"));
                ZeroNoise_RMSPctFullScale1uA = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "ZeroNoise_RMSPctFullScale1uA"));
                ZeroNoise_MeanPctFullScale = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "ZeroNoise_MeanPctFullScale"));
                ZeroNoise_RMSPctFullScale = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "ZeroNoise_RMSPctFullScale"));
                HV_Internal_FullScaleTolerance = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "HV_Internal_FullScaleTolerance"));
                HV_Internal_CommandTolerance = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "HV_Internal_CommandTolerance"));
                HV_External_FullScaleTolerance = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "HV_External_FullScaleTolerance"));
                HV_External_CommandTolerance = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "HV_External_CommandTolerance"));
                ExternalCalibration_KeithleyOutputPercentageFullScale = Convert.ToDouble(fetchTestParameters.IniReadValue("F100", "ExternalCalibration_KeithleyOutputPercentageFullScale"));

                _parametersLoaded = true;
            }
            catch (Exception e)
            {
                valbezaForm.displayException(new valbezaException("testparameters.ini file error: " + e.Message, e));
            }
        }
        
        #endregion // Parameter Update
        #region Tab Initialization

        /// <summary>
        /// Calls each tab initializer in turn, then rebuilds the tab colors and repaints the tab
        /// control so they show.
        /// </summary>
        private void InitializeTabs()
        {
            InitializeIO();
            InitializeInternalCalibration();
            InitializeExternalCalibration();
            InitializeZeroNoise();
            InitializeHighVoltage();
            
            // The new array has seven entries: entry 0 keeps whatever color it held and entries 1
            // to 6 become the system control color. TabColors must already hold an entry 0 or the
            // indexing throws.
            TabColors = new Color[] { TabColors[0], SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control };

            TesterTabControl.Refresh();
        }

        /// <summary>
        /// Attaches the M10 board and hooks its events; in tester mode it also recreates the
        /// Keithley238 object and repeats the setup, tab and parameter initialization that the
        /// constructor does.
        /// </summary>
        public void SetM10(VALBEZA_M10Board M10)
        {
            m10 = M10;

            HookUpM10Events();

            if (PSIApp.TesterMode)
            {
                keithley = new Keithley238(0, 16);

                InitializeSetup();
                InitializeTabs();
                UpdateParameters();

                Enabled = true;
            }
            else Enabled = false;
        }

        /// <summary>
        /// Stores the board and subscribes this tester's handlers to its events; call it before the
        /// control loads so the load handler has a board to read.
        /// </summary>
        public void SetF100(VALBEZA_F100Board F100)
        {
            this.F100 = F100;

            HookUpF100Events();
        }

        /// <summary>
        /// Routes every M10 command acknowledgement to m10_ResponseIn and IO data to
        /// m10_DeviceIOIn; a null m10 leaves nothing hooked.
        /// </summary>
        private void HookUpM10Events()
        {
            if (m10 != null)
            {
                m10.SetDigitalIn += new PSIElement.CommandReceived(m10_ResponseIn);
                m10.SetAnalogIn += new PSIElement.CommandReceived(m10_ResponseIn);
                m10.SetRangeIn += new PSIElement.CommandReceived(m10_ResponseIn);
                m10.CalibrateIn += new PSIElement.CommandReceived(m10_ResponseIn);
                m10.DeviceIOIn += new VALBEZA_M10Board.DeviceIOInDelegate(m10_DeviceIOIn);
                m10.InitiateIn += new PSIElement.CommandReceived(m10_ResponseIn);
            }
        }

        private void UnhookM10Events()
        {
            if (m10 != null)
            {
                m10.SetDigitalIn -= new PSIElement.CommandReceived(m10_ResponseIn);
                m10.SetAnalogIn -= new PSIElement.CommandReceived(m10_ResponseIn);
                m10.SetRangeIn -= new PSIElement.CommandReceived(m10_ResponseIn);
                m10.CalibrateIn -= new PSIElement.CommandReceived(m10_ResponseIn);
                m10.DeviceIOIn -= new VALBEZA_M10Board.DeviceIOInDelegate(m10_DeviceIOIn);
                m10.InitiateIn -= new PSIElement.CommandReceived(m10_ResponseIn);
            }
        }

        /// <summary>
        /// Eight command acknowledgements share F100_ResponseIn, so a waiting helper cannot tell
        /// which command replied and depends on only one being outstanding. Value, calibration,
        /// bias, IO and configuration replies each go to their own handler.
        /// </summary>
        private void HookUpF100Events()
        {
            if (F100 != null)
            {
                F100.InitiateIn += new PSIElement.CommandReceived(F100_ResponseIn);
                F100.DeviceIOIn += new VALBEZA_FBoard.DeviceIOInDelegate(F100_DeviceIOIn);
                F100.ActuateRelayIn += new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetExternalBiasIn += new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetExternalBiasMaxIn += new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetPasswordIn += new PSIElement.CommandReceived(F100_ResponseIn);
                F100.CalibrateIn += new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetPeriodIn += new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetRangeIn += new PSIElement.CommandReceived(F100_ResponseIn);
                F100.DeviceCalibrationIn += new VALBEZA_F100Board.GetCalibrationDelegate(F100_DeviceCalibrationIn);
                F100.DeviceValueIn += new VALBEZA_F100Board.GetValueDelegate(F100_DeviceValueIn);
                F100.ExternalBiasIn += new PSIElement.DataIn(F100_ExternalBiasIn);
                F100.ConfigurationSystemIn += new PSIElement.ConfigurationSystemDelegate(F100_ConfigurationSystemIn);
            }
        }

        /// <summary>
        /// A newly built delegate for the same method and target compares equal to the one added
        /// earlier, so each -= detaches the matching handler.
        /// </summary>
        private void UnhookF100Events()
        {
            if (F100 != null)
            {
                F100.InitiateIn -= new PSIElement.CommandReceived(F100_ResponseIn);
                F100.DeviceIOIn -= new VALBEZA_FBoard.DeviceIOInDelegate(F100_DeviceIOIn);
                F100.ActuateRelayIn -= new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetExternalBiasIn -= new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetExternalBiasMaxIn -= new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetPasswordIn -= new PSIElement.CommandReceived(F100_ResponseIn);
                F100.CalibrateIn -= new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetPeriodIn -= new PSIElement.CommandReceived(F100_ResponseIn);
                F100.SetRangeIn -= new PSIElement.CommandReceived(F100_ResponseIn);
                F100.DeviceCalibrationIn -= new VALBEZA_F100Board.GetCalibrationDelegate(F100_DeviceCalibrationIn);
                F100.DeviceValueIn -= new VALBEZA_F100Board.GetValueDelegate(F100_DeviceValueIn);
                F100.ExternalBiasIn -= new PSIElement.DataIn(F100_ExternalBiasIn);
                F100.ConfigurationSystemIn -= new PSIElement.ConfigurationSystemDelegate(F100_ConfigurationSystemIn);
            }
        }

        /// <summary>
        /// Checks the A500 loop controller and the M10 against the versions from the ini file,
        /// stopping at the first mismatch with an error box and returning false. F100.Loop must be
        /// a VALBEZALoop9Bit, otherwise the cast throws.
        /// </summary>
        private bool ValidateEnvironment()
        {
            VALBEZALoopController loopController = ((VALBEZALoop9Bit)F100.Loop).LoopController;

            // Only the hardware version is compared as a number and as a minimum: controller
            // version 3 against a required 2 passes, 1 fails. Both strings must parse as integers
            // or Convert.ToInt32 throws; the remaining checks need exact string equality.
            if (Convert.ToInt32(loopController.properties.versionHardware) < Convert.ToInt32(A500_Hardware))
            {
                MessageBox.Show("A500 hardware version must be at least" + A500_Hardware, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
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
            if (m10.FPGAVersion != M10_Fpga)
            {
                MessageBox.Show("M10 FPGA version must be " + M10_Fpga, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!m10.IsSerialNumberValid())
            {
                MessageBox.Show("M10 invalid serial number", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The loop walks zeroOutput's length and indexes gainOutput with the same index. The
            // M10 passes only if at least one zero factor is non-zero and at least one gain factor
            // differs from 1: zeros {0,0} with gains {1.02,0.98} fail, as do zeros {0.1,0} with
            // gains {1,1}.
            bool calibrationFactorZeroNonZero = false;
            bool calibrationFactorGainNonOne = false;
            for (int i = 0; i < m10.calibration.zeroOutput.Length; i++)
            {
                if(m10.calibration.zeroOutput[i] != 0)
                {
                    calibrationFactorZeroNonZero = true;
                }
                if (m10.calibration.gainOutput[i] != 1)
                {
                    calibrationFactorGainNonOne = true;
                }
            }
            if (!calibrationFactorZeroNonZero || !calibrationFactorGainNonOne)
            {
                MessageBox.Show("M10 not calibrated", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        #endregion // Tab Initialization
        #region Base Class Abstracts

        /// <summary>
        /// Posts an empty delegate to the UI thread; the configuration is not kept and ResponseIn
        /// is not touched, so no helper waits on this reply.
        /// </summary>
        private void F100_ConfigurationSystemIn(VALBEZABoard.PSI_CONFIGURE configuration)
        {
            BeginInvokeSafe(delegate
            {
            });
        }

        /// <summary>
        /// Label and tab updates run later on the UI thread through BeginInvokeSafe, while
        /// ResponseIn is set at once, so GetF100Value can return before the labels change.
        /// ResponseError is not written and keeps the NONE set by the caller.
        /// </summary>
        private void F100_DeviceValueIn(VALBEZA_F100Board.DeviceValue value)
        {
            if (detectHV)
            {
                BeginInvokeSafe(delegate
                {
                    HighVoltageDetectLabel.Text = (Math.Abs(value.maxExternalHV) > 0) ? "This F100 has high voltage capability" : "This F100 does NOT have high voltage capability";
                    HighVoltageMaxDetect.Visible = (Math.Abs(value.maxExternalHV) > 0);
                    HighVoltageMaxDetect.Text = "Max High Voltage: " + value.maxExternalHV + " V";
                    for (int i = 0; i < HighVoltageTab.Controls.Count; i++)
                    {
                        HighVoltageTab.Controls[i].Enabled = (Math.Abs(value.maxExternalHV) > 0);
                    }
                });
            }
            ResponseIn = true;
        }

        /// <summary>
        /// Marks the calibration reply as arrived without storing its data or an error code, so the
        /// last wait in GetF100Calibration succeeds on arrival alone.
        /// </summary>
        private void F100_DeviceCalibrationIn(VALBEZA_F100Board.DeviceCalibration calibration)
        {
            ResponseIn = true;
        }

        /// <summary>
        /// Completes GetF100Voltage; the reading is kept only on success, while the error code is
        /// recorded either way.
        /// </summary>
        private void F100_ExternalBiasIn(VALBEZABoard.ErrorCodes errorCode, float data)
        {
            if (errorCode == VALBEZABoard.ErrorCodes.NONE)
            {
                F100BiasReadback = data;
            }
            ResponseError = errorCode;
            ResponseIn = true;
        }

        /// <summary>
        /// A reply arriving while CollectF100IO is false is dropped; F100IOCollected tells the
        /// waiting code a copy is ready.
        /// </summary>
        private void F100_DeviceIOIn(VALBEZA_FBoard.DeviceDataOut io)
        {
            if (CollectF100IO)
            {
                // Copy response
                F100IOState = (VALBEZA_F100Board.DeviceDataOut)io;
                CollectF100IO = false;

                F100IOCollected = true;
            }
        }

        /// <summary>
        /// Records the error code, then flags the reply as arrived.
        /// </summary>
        private void F100_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
        {
            ResponseError = errorCode;
            ResponseIn = true;
        }

        /// <summary>
        /// Clearing both fields before sending keeps a stale reply from an earlier command from
        /// ending this wait.
        /// </summary>
        private bool GetF100Value()
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.GetValue(PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);

            // The limit is VALBEZALoop.MasterTimeout times ten, in milliseconds since both sides
            // use TicksToMs; with MasterTimeout at 50 the wait gives up after 500 ms, checking
            // every 10 ms.
            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            // True only if a reply arrived in time and carried no error; a timeout returns false
            // with ResponseError still NONE.
            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// Same send-and-poll pattern; Initiate takes only a priority and its reply comes through
        /// F100_ResponseIn.
        /// </summary>
        private bool InitiateF100()
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.Initiate(PSIMessagePriority.Normal);

            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// Sends the period and waits for its acknowledgement through F100_ResponseIn.
        /// </summary>
        private bool SetF100Period(float period)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.SetPeriod(period, PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);

            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// Sends the range byte and waits for its acknowledgement through F100_ResponseIn.
        /// </summary>
        private bool SetF100Range(byte range)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.SetRange(range, PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);

            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// Sends either the external bias or, when max is true, the maximum external bias; the
        /// maximum needs the password step first and returns false at once if that fails.
        /// </summary>
        private bool SetF100Voltage(bool max, short volts)
        {
            if (max)
            {
                if (!SetF100Password())
                {
                    return false;
                }
            }

            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            if (max)
            {
                F100.SetBias(VALBEZA_F100Board.StandardBSMessageCodes.SetExternalBiasMax, volts, PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);
            }
            else
            {
                F100.SetBias(VALBEZA_F100Board.StandardBSMessageCodes.SetExternalBias, volts, PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);
            }

            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            // After an error reply it waits, with no time limit, until F100.Pending is false
            // before returning false. A timeout with no reply skips this wait because
            // ResponseError is still NONE.
            if (ResponseError != VALBEZABoard.ErrorCodes.NONE)
            {
                while (F100.Pending)
                {
                    Thread.Sleep(1);
                }
            }

            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// Two steps in order: the password must be acknowledged without error before the save
        /// command is sent, and each step has its own timeout and early false.
        /// </summary>
        private bool SaveF100Calibration()
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.SetPassword(12345, PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);

            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(1);
            }

            if (!ResponseIn || (ResponseError != VALBEZABoard.ErrorCodes.NONE))
            {
                return false;
            }

            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.SaveCalibration(PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);
            startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(1);
            }

            if (!ResponseIn || (ResponseError != VALBEZABoard.ErrorCodes.NONE))
            {
                return false;
            }

            // Reached only after both steps succeeded, so this always yields true.
            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// Starts an on-board calibration, waits for its acknowledgement, pauses three seconds,
        /// polls F100.Pending for up to 20000 ms, then requests the calibration with argument 0x00
        /// and waits for F100_DeviceCalibrationIn.
        /// </summary>
        private bool GetF100Calibration()
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.Calibrate(true, PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);

            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(1);
            }

            if (!ResponseIn || (ResponseError != VALBEZABoard.ErrorCodes.NONE))
            {
                return false;
            }
            // Delay while calibration is running
            Thread.Sleep(3000);
            // This wait does not fail on timeout; after 20000 ms the request is sent anyway.
            startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (F100.Pending && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < 20000))
            {
                Thread.Sleep(1);
            }
            // Reset here so the acknowledgement from Calibrate does not count as the calibration
            // reply.
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;

            F100.GetCalibration(0x00, PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);

            startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(1);
            }

            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// On true the reading is in F100BiasReadback, set by F100_ExternalBiasIn.
        /// </summary>
        private bool GetF100Voltage()
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.GetExternalBias(PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);

            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// Acknowledged through F100_ResponseIn; SetF100Voltage calls this before a maximum-bias
        /// change.
        /// </summary>
        private bool SetF100Password()
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.SetPassword(12345, PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);

            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            
            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// Switches the relay to the given state and waits for the acknowledgement through
        /// F100_ResponseIn.
        /// </summary>
        private bool ActuateF100Relay(bool state)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NONE;
            F100.ActuateRelay(state, PSIMessageConcurrency.UniqueCommand, PSIMessagePriority.Normal);

            long startTicks1 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks1 < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NONE));
        }

        /// <summary>
        /// TabColors[0] is cleared before InitializeTabs because that method copies entry 0 into
        /// the new array; in this order every tab ends up with the control color. The file button
        /// is disabled through BeginInvokeSafe, so it may change after this returns true.
        /// </summary>
        protected override bool Reset()
        {
            InitializeSetup();

            TabColors[0] = SystemColors.Control;
            InitializeTabs();

            BeginInvokeSafe(delegate()
            {
                FileButton.Enabled = false;
            });
            
            return true;
        }

        /// <summary>
        /// Guards File against being entered again while a save runs.
        /// </summary>
        private bool SaveInProcess = false;

        /// <summary>
        /// Rereads the ini parameters so the current paths are used, then runs both saves even if
        /// the report fails; it returns false if either failed or a save is already running.
        /// </summary>
        protected override bool File()
        {
            if(SaveInProcess)
            {
                return false;
            }

            SaveInProcess = true;
            UpdateParameters();

            bool result1 = SaveReport();
            bool result2 = SaveDataFile();

            SaveInProcess = false;

            if (!result1) return false;
            if (!result2) return false;

            return true;
        }

        /// <summary>
        /// Appends one comma-separated record to dataFilePath, preceded by a header row on every
        /// call when includeDataHeaders is true.
        /// </summary>
        private bool SaveDataFile()
        {
            try
            {
                setupHeaderString = "tester,device_type,serial_number,date,time,max_high_voltage,";
                setupDataString = TesterInput.Text + "," + DeviceTypeInput.Text + "," + SerialNumberInput.Text + "," + DateInput.Text + "," + TimeInput.Text + "," + F100.value.maxExternalHV + ",";
                // The setup strings end with a comma so they join directly to the section strings
                // that follow; high-voltage columns join only when runHV is set.
                string Headers = setupHeaderString + IOHeaderString + InternalCalibrationHeaderString + ExternalCalibrationHeaderString + ZeroNoiseHeaderString;
                string Data = setupDataString + IODataString + InternalCalibrationDataString + ExternalCalibrationDataString + ZeroNoiseDataString;
                if (runHV)
                {
                    Headers += HighVoltageHeaderString;
                    Data += HighVoltageDataString;
                }
                
                // TrimEnd drops every trailing comma: "a,b," becomes "a,b", and "a,b,," also
                // becomes "a,b", so empty trailing fields vanish from the row.
                Headers = Headers.TrimEnd(',');
                Data = Data.TrimEnd(',');

                // The second argument true opens the file for appending and creates it if absent.
                StreamWriter Writer = new StreamWriter(dataFilePath, true);

                if (includeDataHeaders)
                {
                    Writer.Write(Headers + "\r\n");
                }
                Writer.Write(Data + "\r\n");
                Writer.Close();
                return true;
            }
            catch (Exception)
            {
                // Any failure, including an unwritable path or a null F100 while building the
                // setup string, is reported with this one generic message.
                MessageBox.Show(this, "Could not save data file.", "Error");
                return false;
            }

        }

        #endregion // Base Class Abstracts
    }
}
