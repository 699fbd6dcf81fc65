/*
 * A WinForms tester control runs an attached M40 board through four checks: digital IO loopback,
 * ADC calibration, DAC calibration and crosstalk. It then writes an HTML report and appends a CSV
 * line. SetM40 stores the board and subscribes to its reply events. Start or a tab's Run button
 * validates the setup and launches a worker thread, which walks the tabs through ProcessTest and
 * RunTest. Each board command clears the shared ResponseIn and ResponseError flags, sends, and
 * polls until the event callback sets them. Results reach the grids and LEDs through the invoke
 * helpers, and File uses the tolerances that UpdateParameters read from the parameter file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Drawing.Imaging;
using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;



namespace PrivoVan.PSI.Boards.Test
{
    /// <summary>
    /// ToolboxItem(true) lets the designer offer this control in its toolbox.
    /// </summary>
    [ToolboxItem(true)]
	public class VALBEZA_M40BoardTester : VALBEZABoardTester
	{
        /// <summary>
        /// The board stays null until SetM40 supplies it. Start and RunIndividualTest refuse to run
        /// while it is null, and the test methods dereference it without further checks on that
        /// basis.
        /// </summary>
        private VALBEZA_M40Board m40 = null;

        /// <summary>
        /// In the constructor m40 is still null, so InitializeSetup and UpdateParameters return
        /// without effect. The real setup happens again in SetM40.
        /// </summary>
        public VALBEZA_M40BoardTester()
        {			
			// The designer layout must exist before InitializeTabs runs below, because that method
			// clears and refills the result grids and reads TabColors[0].
			InitializeComponent();
            // The same Version_M40 text also appears in the report's diagnostic version line, so
            // the label and the report always agree.
            VersionNumber.Text = "Version " + Version_M40;;

            // Either tester-mode flag enables the control. Otherwise the whole control is
            // disabled, and WinForms then disables every child button and input with it.
            if (PSIApp.TesterMode || PSIApp.TesterModeM40)
			{
				// SetM40 and HandleTestErrors build this instrument object with the same
				// arguments, so a change here must be made in all three places.
				this.keithley = new PrivoVan.Keithley238(0, 16);
				InitializeSetup();
                InitializeTabs();
                UpdateParameters();
				// Enabling comes last, after the tabs are reset, so the user never sees stale grid
				// contents on an enabled control.
				this.Enabled = true;
			}
			else
			{
                this.Enabled = false;
			}
            
            HasIntelligence();
		}

        #region Validation

        /// <summary>
        /// The version string goes into the label text and into the report's PUT_DIAGNOSTIC_VERSION
        /// field.
        /// </summary>
        private const string Version_M40 = "2.1";

        #endregion

        /// <summary>
        /// Test and RunIndividualTestThread set this for the length of a run on their worker
        /// threads. Start and RunIndividualTest read it on the UI thread to refuse a second run.
        /// </summary>
        private bool testRunning = false;

        #region Validation
        /// <summary>
        /// The hardware version is compared as an integer minimum, while device and FPGA versions
        /// must match their strings exactly. The required values come from the parameter file, so
        /// UpdateParameters must have run first. A non-numeric hardware value makes Convert.ToInt32
        /// throw.
        /// </summary>
        private bool ValidateEnvironment()
        {
            // With no board there is nothing to compare, so validation passes and Start's own null
            // check then reports the missing board.
            if (m40 == null)
            {
                return true;
            }
            // The cast assumes the board's Loop is a VALBEZALoop9Bit. Any other loop type throws
            // InvalidCastException out of the button handler or Start.
            VALBEZALoopController LoopController = ((VALBEZALoop9Bit)m40.Loop).LoopController;
            // This is a numeric comparison. For example, a parameter of 3 with a board reporting 4
            // passes, while a board reporting 2 shows the error and returns false.
            if (Convert.ToInt32(LoopController.properties.versionHardware) < Convert.ToInt32(A500_Hardware))
            {
                // The message is shown with MessageBox on the calling thread, which is the UI
                // thread for both Start and the Run buttons.
                MessageBox.Show("A500 hardware version must be at least" + A500_Hardware, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (LoopController.properties.versionPSI != A500_Device)
            {
                // The device and FPGA checks use ordinal string equality, so a version such as 1.0
                // does not match 1.00, and case differences also fail.
                MessageBox.Show("A500 device version must be " + A500_Device, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (LoopController.properties.versionFPGA != A500_Fpga)
            {
                // Only the first mismatch is reported. A board failing both device and FPGA checks
                // shows only the device message.
                MessageBox.Show("A500 FPGA version must be " + A500_Fpga, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Reached only when the hardware minimum and both exact string matches hold.
            return true;
        }
        #endregion

        #region Parameter Loader

        /// <summary>
        /// The flag is cleared before reading, so any missing or badly formatted value leaves it
        /// false. SaveReport then refuses to write. Nothing is read while no board is attached.
        /// </summary>
        protected override void UpdateParameters()
        {
            // Without a board, nothing is read and _parametersLoaded keeps whatever value it had
            // before.
            if (m40 != null)
            {
                try
                {
                    _parametersLoaded = false;
                    // Every value comes from the M40 section of the file named by
                    // PSIApp.TestParametersIniFile. The Edit button opens that same file.
                    IniFile acceptanceCriteriaIniFile = new IniFile(PSIApp.TestParametersIniFile);
                    ProcedureFilePath = acceptanceCriteriaIniFile.IniReadValue("M40", "procedureFilePath");
                    dataFilePath = acceptanceCriteriaIniFile.IniReadValue("M40", "dataFilePath");
                    reportFileFolder = acceptanceCriteriaIniFile.IniReadValue("M40", "reportFileFolder");
                    // Convert.ToBoolean accepts True or False in any letter case. Any other text
                    // throws FormatException, which the catch below reports.
                    includeDataHeaders = Convert.ToBoolean(acceptanceCriteriaIniFile.IniReadValue("M40", "includeDataHeaders"));
                    A500_Hardware = acceptanceCriteriaIniFile.IniReadValue("M40", "A500_Hardware");
                    A500_Device = acceptanceCriteriaIniFile.IniReadValue("M40", "A500_Device");
                    A500_Fpga = acceptanceCriteriaIniFile.IniReadValue("M40", "A500_Fpga");
                    adcPPNoiseTolerance = Convert.ToDouble(acceptanceCriteriaIniFile.IniReadValue("M40", "adcPPNoiseTolerance"));
                    adcSlopeTolerance = Convert.ToDouble(acceptanceCriteriaIniFile.IniReadValue("M40", "adcSlopeTolerance"));
                    adcOffsetTolerance = Convert.ToDouble(acceptanceCriteriaIniFile.IniReadValue("M40", "adcOffsetTolerance"));
                    dacPPNoiseTolerance = Convert.ToDouble(acceptanceCriteriaIniFile.IniReadValue("M40", "dacPPNoiseTolerance"));
                    dacSlopeTolerance = Convert.ToDouble(acceptanceCriteriaIniFile.IniReadValue("M40", "dacSlopeTolerance"));
                    dacOffsetTolerance = Convert.ToDouble(acceptanceCriteriaIniFile.IniReadValue("M40", "dacOffsetTolerance"));
                    calibrationCheckTolerance = Convert.ToDouble(acceptanceCriteriaIniFile.IniReadValue("M40", "calibrationCheckTolerance"));
                    xTalkTolerance = Convert.ToDouble(acceptanceCriteriaIniFile.IniReadValue("M40", "xTalkTolerance"));
                    // This line is reached only when every read and conversion above succeeded.
                    _parametersLoaded = true;
                }
                catch (Exception ex)
                {
                    // The error is shown and not rethrown. Fields assigned before the failing key
                    // keep their new values, and fields after it keep the values from the previous
                    // load.
                    valbezaForm.displayException(new valbezaException("testparameters.ini file error: " + ex.Message, ex));
                }
            }
        }
        #endregion       

        #region Initialization
        /// <summary>
        /// Each Initialize method posts itself to the UI thread when called from a worker, so the
        /// grids may still be clearing after this method returns.
        /// </summary>
        private void InitializeTabs()
        {
            // The order here does not matter for correctness. Each call only touches its own grid
            // and LED.
            InitializeDigitalIOLoopback();
            InitializeADCCalibration();
            InitializeDACCalibration();
            InitializeCrosstalk();            

            // There are seven entries. Entry 0 keeps its current colour, and the remaining entries
            // are reset to the default control colour.
            this.TabColors = new Color[] {  this.TabColors[0], SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control,
                                            SystemColors.Control, SystemColors.Control};
            // Refresh repaints the tab strip so the colour changes made just above show
            // immediately.
            TesterTabControl.Refresh();
        }

        /// <summary>
        /// This repeats the constructor's setup now that a board exists, then subscribes to its
        /// events. Event handlers are added on every call.
        /// </summary>
        public void SetM40(VALBEZA_M40Board M40)
        {
            // The board is stored before the setup calls, so InitializeSetup and UpdateParameters
            // find it non-null and actually run.
            m40 = M40;            
            
            // The same tester-mode rule as the constructor applies, now with a board attached.
            if(PSIApp.TesterMode || PSIApp.TesterModeM40)
            {
                // Each call replaces the instrument object with a new one built from the same
                // arguments.
                this.keithley = new PrivoVan.Keithley238(0, 16);
                InitializeSetup();
                InitializeTabs();
                UpdateParameters();
                // A board that arrives while neither tester mode is set still leaves the control
                // disabled.
                this.Enabled = true;
            }
            else
            {
                this.Enabled = false;
            }
            // Hooking runs whatever the tester mode is. With a null board it does nothing.
            HookUpM40Events();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// All replies arrive on the board's side, not the UI thread. The handlers only set flags
        /// that the worker thread polls.
        /// </summary>
        private void HookUpM40Events()
        {
            // A null board leaves nothing to subscribe to, so nothing happens.
            if(m40 != null)
            {
                // Five reply events share one handler, which writes a single ResponseIn and
                // ResponseError pair. Only one command may be outstanding at a time, because a
                // reply carries no indication of which command it answers.
                m40.SetDigitalIn += new PSIElement.CommandReceived(m40_ResponseIn);
                m40.SetAnalogIn += new PSIElement.CommandReceived(m40_ResponseIn);
                m40.SetPeriodIn += new PSIElement.CommandReceived(m40_ResponseIn);
                m40.CalibrateIn += new PSIElement.CommandReceived(m40_ResponseIn);
                // IO samples use their own delegate type and handler, so sample data never
                // disturbs the command-reply flags.
                m40.DeviceIOIn += new VALBEZA_M40Board.DeviceIOInDelegate(m40_DeviceIOIn);
                m40.InitiateIn += new PSIElement.CommandReceived(m40_ResponseIn);
            }
        }

        /// <summary>
        /// Dispose calls this to detach the control from the board.
        /// </summary>
        private void UnhookM40Events()
        {
            if(m40 != null)
            {
                // Removing with a new delegate instance works because delegate equality compares
                // target and method. Each removal takes away one matching subscription.
                m40.SetDigitalIn -= new PSIElement.CommandReceived(m40_ResponseIn);
                m40.SetAnalogIn -= new PSIElement.CommandReceived(m40_ResponseIn);
                m40.SetPeriodIn -= new PSIElement.CommandReceived(m40_ResponseIn);
                m40.CalibrateIn -= new PSIElement.CommandReceived(m40_ResponseIn);
                // This removal mirrors the DeviceIOIn subscription made in HookUpM40Events.
                m40.DeviceIOIn -= new VALBEZA_M40Board.DeviceIOInDelegate(m40_DeviceIOIn);
                m40.InitiateIn -= new PSIElement.CommandReceived(m40_ResponseIn);
            }
        }
        #endregion

        #region Button Click Events     
        /// <summary>
        /// The setup fields and tabs are rebuilt, and saving stays disabled until another full run
        /// completes.
        /// </summary>
        protected override bool Reset()
        {
            // InitializeSetup refills the setup inputs from the board and clears the tester name,
            // so the operator must enter it again before Start passes ValidateSetup.
            InitializeSetup();
            // The first entry is cleared before InitializeTabs, because that method copies entry 0
            // into the rebuilt colour array.
            TabColors[0] = SystemColors.Control;
            InitializeTabs();
            // The change is posted to the UI thread, so the file button may still be enabled
            // briefly after Reset returns.
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                FileButton.Enabled = false;
            }));           
            // Reset always reports success. Nothing above returns a failure value.
            return true;
        }

        /// <summary>
        /// SaveInProcess blocks re-entry while a save is underway. The result is true only if both
        /// the report and the data file are saved.
        /// </summary>
        protected override bool File()
        {
            // A second request during a save returns false silently, with no message.
            if (SaveInProcess)
            {
                return false;
            }
            // The flag is set on the calling thread and cleared after both writes. The guard
            // covers reentry during the message boxes that the saves show.
            SaveInProcess = true;
            // Parameters are re-read so the report shows the current tolerances and paths. A
            // failed read leaves _parametersLoaded false, and SaveReport then refuses.
            UpdateParameters();
            bool reportSaveSuccessful = SaveReport();
            // The data file is written even when the report failed, because both calls run before
            // their results are combined.
            bool dataSaveSuccessful = SaveDataFile();
            SaveInProcess = false;

            // This is the same as reportSaveSuccessful && dataSaveSuccessful.
            return !reportSaveSuccessful ? false : dataSaveSuccessful;
        }

        /// <summary>
        /// This field is the reentry guard used by File.
        /// </summary>
        private bool SaveInProcess = false;

        /// <summary>
        /// Appends one line of results to the data file, after a header line when the parameter
        /// file asks for headers.
        /// </summary>
        private bool SaveDataFile()
        {
            try
            {
                // Opening with append set to true creates the file if it is absent and otherwise
                // adds to its end.
                StreamWriter dataWriter = new StreamWriter(dataFilePath, true);
                // The header row is written on every save while includeDataHeaders is true, so
                // each appended record gets its own header line.
                if (includeDataHeaders)
                    dataWriter.Write("tester,device_type,serial_number,date,time,Travelling_Bit,Travelling_Zero," + xTalkHeaderString + "\r\n");
                // The line holds the five setup fields, then the loopback results and the
                // crosstalk values. For example, a loopback string of PASS,FAIL, follows the time
                // field as ,PASS,FAIL, before the crosstalk text.
                dataWriter.Write(TesterInput.Text + "," + DeviceTypeInput.Text + "," + SerialNumberInput.Text + "," + DateInput.Text + "," + TimeInput.Text + "," + digitalIOLoopbackDataString + xTalkDataString + "\r\n");
                // Close flushes the buffered text to disk. Until this runs, nothing is guaranteed
                // to be written.
                dataWriter.Close();
                // Success means the whole line was written and the file closed.
                return true;
            }
            catch (Exception)
            {
                // Every failure, whether a bad path, a locked file or a write error, shows this
                // one message.
                MessageBox.Show(this, "Could not save data file.", "Error");
                return false;
            }
        }

        private bool SaveReport()
        {
            // Ensure parameters are loaded
            if (!_parametersLoaded)
            {
                // This blocks the report whenever the last UpdateParameters did not finish,
                // including the case where no board was attached when it ran.
                MessageBox.Show("Parameter File Not Loaded!", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            // Directory and file name selection
            string reportFilePath = GetReportDirectory(reportFileFolder);
            // A null directory ends the save. Any message is left to GetReportDirectory.
            if (reportFilePath == null)
            {
                return false;
            }

            try
            {
                // Spaces and slashes are stripped from the date so it can sit in a file name. The
                // serial is taken as typed.
                string reportFileBase = "M40_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                // FileName only receives the default name. The path actually written below is
                // built separately from reportFilePath.
                ReportSave.FileName = reportFileBase + ".html";
                // Directory and file name selection
                string reportFileDirectory = reportFilePath + "\\" + reportFileBase + "_images";
                // A null suffix means the user cancelled. The same suffix is added to the HTML
                // file and the images folder so the two stay paired.
                string reportSuffix = GetReportSuffix(reportFileDirectory);
                if(reportSuffix == null)
                {
                    // Break if report generation was cancelled
                    return false;
                }

                // For a suffix X, the HTML becomes reportFileBase + X + .html, and the images go
                // into reportFileBase + _images + X.
                string baseReportFileName = reportFileBase + reportSuffix + ".html";
                // This name is relative and used inside the HTML, so the report and its images
                // folder must stay in the same directory.
                string imagesHtmlForm = reportFileBase + "_images" + reportSuffix;
                reportFileDirectory = reportFileDirectory + reportSuffix;
                // CreateDirectory does nothing when the folder already exists, and it creates any
                // missing parent folders.
                Directory.CreateDirectory(reportFileDirectory);

                // The file names here must match the names substituted into the template below, or
                // the report shows broken images.
                FormPrint.Save(DigitalIOLoopbackDataGrid, ImageFormat.Gif, reportFileDirectory + "\\DigitalIOLoopbackDataGrid.gif");
                FormPrint.Save(ADCCalibrationDataGrid, ImageFormat.Gif, reportFileDirectory + "\\ADCCalibrationDataGrid.gif");  
                FormPrint.Save(DACCalibrationDataGrid, ImageFormat.Gif, reportFileDirectory + "\\DACCalibrationDataGrid.gif"); 
                FormPrint.Save(CrosstalkDataGrid, ImageFormat.Gif, reportFileDirectory + "\\CrosstalkDataGrid.gif");

                // File.Copy without an overwrite flag throws if a logo is already in the folder.
                // That lands in the catch and shows "Could not save report."
                System.IO.File.Copy(Application.StartupPath + "\\ReportTemplates\\ptclogo.gif", reportFileDirectory + "\\ptclogo.gif");

                // Copy and replace the images & etc.
                // Read the file
                StreamReader htmlFile = new StreamReader(Application.StartupPath + "\\ReportTemplates\\M40ReportTemplate.html");
                // The whole template is read into memory, and every placeholder is replaced with
                // plain string substitution.
                string templateText = htmlFile.ReadToEnd();
                // The template reader is closed before any writing, so the template file is never
                // held open during the save.
                htmlFile.Close();

                // Replace image paths and test name
                templateText = templateText.Replace("ptclogo.gif", imagesHtmlForm + "/ptclogo.gif");
                // Replace leaves the text unchanged when the exact title tag is absent, so the
                // title line must match the template character for character.
                templateText = templateText.Replace("<title>M40 Test Report</title>", "<title>M40 Test Report - serial number: " + SerialNumberInput.Text + "</title>");
                // Every reference to the template's own image folder is redirected to the relative
                // images folder made above.
                templateText = templateText.Replace("M40ReportTemplate_files", imagesHtmlForm);
                // The template's numbered images map to the four grid snapshots in tab order.
                // image001 is not remapped.
                templateText = templateText.Replace("image002.gif", "DigitalIOLoopbackDataGrid.gif");
                templateText = templateText.Replace("image003.gif", "ADCCalibrationDataGrid.gif");
                templateText = templateText.Replace("image004.gif", "DACCalibrationDataGrid.gif");
                templateText = templateText.Replace("image005.gif", "CrosstalkDataGrid.gif");

                // Replace the shared fields
                string filename = ProcedureFilePath;
                // Only the part after the last backslash is kept. For C:\Procs\M40.pdf this gives
                // M40.pdf. With no backslash, LastIndexOf returns -1 and the whole string is kept.
                filename = filename.Substring(filename.LastIndexOf('\\') + 1);
                templateText = templateText.Replace("PUT_TEST_PROCEDURE", filename);
                // This is the same cast as in ValidateEnvironment, used here to put the controller
                // versions and serial number in the report.
                VALBEZALoopController lc = ((VALBEZALoop9Bit)m40.Loop).LoopController;
                // Set the result in style
                templateText = templateText.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));
                // An unchecked box is reported as FAILED. No third state is possible.
                templateText = templateText.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");
                templateText = templateText.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");
                // The date and time are the setup inputs as typed, not the moment of saving.
                templateText = templateText.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                templateText = templateText.Replace("PUT_SERIAL", SerialNumberInput.Text);
                templateText = templateText.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion + " Tester: " + Version_M40);
                // The controller serial number is fetched at save time, so the board must still be
                // attached when the report is saved.
                templateText = templateText.Replace("PUT_A500_VERSION", "HW: " + lc.properties.versionHardware + " Device: " + lc.properties.versionPSI + " FPGA: " + lc.properties.versionFPGA + " SN: " + lc.SerialNumber());
                templateText = templateText.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                // The M40's own versions come from the board object, separate from the controller
                // versions above.
                templateText = templateText.Replace("PUT_HARDWARE_VERSION", m40.HardwareVersion);
                templateText = templateText.Replace("PUT_FPGA_VERSION", m40.FPGAVersion);
                templateText = templateText.Replace("PUT_DEVICE_VERSION", m40.DeviceVersion);
                
                // Each flag holds the result of the last run of that test, whether that run was a
                // full run or an individual one.
                templateText = templateText.Replace("PUT_DIGITAL_IO_LOOPBACK_RESULT", digitalIOLoopbackPass ? "PASS" : "FAIL");
                // Tolerances print with four decimals. For example, 0.00052 prints as 0.0005, so
                // very small limits lose precision in the report only.
                templateText = templateText.Replace("PUT_ADC_CALIBRATION_RESULT", (adcCalibrationPass ? "PASS" : "FAIL") + string.Format(" (Noise={0:F4} Slope={1:F4} Offset={2:F4})", adcPPNoiseTolerance, adcSlopeTolerance, adcOffsetTolerance));
                templateText = templateText.Replace("PUT_DAC_CALIBRATION_RESULT", (dacCalibrationPass ? "PASS" : "FAIL") + string.Format(" (Noise={0:F4} Slope={1:F4} Offset={2:F4})", dacPPNoiseTolerance, dacSlopeTolerance, dacOffsetTolerance));
                templateText = templateText.Replace("PUT_CROSSTALK_RESULT", (xTalkPass ? "PASS" : "FAIL") + string.Format(" (Tolerance={0:F4})", xTalkTolerance));
                                            
                // This is the full path of the written report, used for the file and for the
                // success message.
                string fname = reportFilePath + "\\" + baseReportFileName;
                baseReportFileName = fname;

                // _reportPath is set to the written file even before the write completes. An
                // exception from this point reports "Could not save report."
                StreamWriter sw = new StreamWriter(_reportPath = fname);
                sw.Write(templateText);
                sw.Close();
                // The message names the full path, so the operator can find the report.
                MessageBox.Show(this, baseReportFileName + " written successfully.", "Success");
                
                return true;
            }
            catch (Exception)
            {
                // Any failure, from snapshot, copy, template read or write, ends here. Folders and
                // images already made stay on disk.
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }
        }
        /// <summary>
        /// The checks run in order: environment, board present, not already running, setup
        /// complete. Only after all of them pass is state reset and the worker thread started.
        /// </summary>
        protected override bool Start()
        {
            // M40 must be configured to certain environment 
            if(!ValidateEnvironment())
            {
                // ValidateEnvironment has already shown its own message, so no second one is
                // needed.
                return false;
            }
            if (m40 == null)
            {
                // This check comes after ValidateEnvironment, which passes when the board is null,
                // so a missing board is reported here.
                MessageBox.Show(this, "M40 object not initialized.", "Error");
                return false;
            }
            if (testRunning)
            {
                // A run started from a tab's Run button also blocks Start, because both set
                // testRunning.
                MessageBox.Show(this, "Test in progress.", "Error");
                return false;
            }
            if (!ValidateSetup())
            {
                // ValidateSetup is not shown, and its rules decide which empty inputs block a run.
                MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                return false;
            }
            // Tab 0 turns lime to mark a run in progress. InitializeTabs rebuilds the array and
            // keeps only this first entry.
            TabColors[0] = Color.Lime;            
            // The buttons stay disabled until Test re-enables them at the end of the worker
            // thread.
            EnableControlButtons(false);
            // The grids and LEDs are cleared before the thread starts, so results from the
            // previous run are not mistaken for new ones.
            InitializeTabs();
            // _Cancel is cleared before the parameters are reloaded and the thread starts, so a
            // cancel from a previous run cannot stop this one.
            _Cancel = false;
            // Parameters are reloaded on the UI thread before the worker starts, so every test in
            // the run uses the same tolerances.
            UpdateParameters();

            // A Thread created this way is a foreground thread, so the process stays alive until
            // the run finishes or is cancelled.
            new Thread(this.Test).Start();
            return true;
        }
        
        /// <summary>
        /// Every test, whether from a full run or an individual button, goes through here. Tab
        /// colour, error handling and TestPassed therefore stay consistent.
        /// </summary>
        private void ProcessTest(int test)
        {
             // Yellow marks the tab in progress, lime a pass and red a fail. Any other error shows
             // a message and sets _Cancel, which stops a full run after this test.
             TabColors[test] = System.Drawing.Color.Yellow;
             // The colour entry is set before RunTest, so the tab is yellow while the test works.
             ChangeTab(test);   
             // RunTest runs the chosen test on this worker thread. It blocks for the whole
             // measurement, including every sleep and reply wait.
             TestErrors error = RunTest(test);
             switch(error)
             {
                case TestErrors.None:
                    // Only None and TestFail give a final colour. Other outcomes leave the tab
                    // yellow.
                    TabColors[test] = System.Drawing.Color.Lime;
                    break;
                case TestErrors.TestFail:
                    TabColors[test] = System.Drawing.Color.Red;
                    break;
                case TestErrors.CommsError:
                default:
                    // Cancelled also falls here. HandleTestErrors ignores it silently, _Cancel is
                    // already true, and the tab stays yellow.
                    HandleTestErrors(error);
                    _Cancel = true;
                    break;
             }
             // TestPassed is recomputed after every test from the loopback, ADC, DAC and crosstalk
             // flags. Flags from earlier runs count until their test runs again.
             TestPassed = digitalIOLoopbackPass && adcCalibrationPass && dacCalibrationPass && xTalkPass;
             // The second call follows the final colour change. For error outcomes it repeats the
             // yellow state.
             ChangeTab(test);
        }

        private void Test()
        {
            testRunning = true;
            // Index 0 is the setup tab, so tests start at 1. Each tab index maps to a case in
            // RunTest.
            for (int i = 1; i < TesterTabControl.TabPages.Count; i++)
            {
                // With the setup tab plus four test tabs, this calls ProcessTest with 1 through 4,
                // the indexes that RunTest knows.
                ProcessTest(i);
                if (_Cancel)
                {
                    // A cancel or error ends the loop before the pause, so the remaining tabs keep
                    // the colours InitializeTabs gave them.
                    break;
                }
                // There is a 2 s pause between tests. No pause follows a cancel, because the break
                // comes first.
                Thread.Sleep(2000);
            }
            // After the loop the view returns to the setup tab, whether the run finished or was
            // stopped.
            ChangeTab(0);
            // The buttons come back whether the run passed, failed or was cancelled.
            EnableControlButtons(true);
            // The file button is enabled only after an uncancelled full run. Individual test runs
            // never enable it.
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // _Cancel is read when the posted delegate runs on the UI thread, not when it was
                // posted.
                if (!_Cancel)
                {
                    FileButton.Enabled = true;
                }
            }));
            // The flag is cleared last, after the buttons are re-enabled, so a very quick Start
            // can still see it set and refuse.
            testRunning = false;
        }
        #endregion
        
        #region Tests       
        /// <summary>
        /// This holds the sample last stored by m40_DeviceIOIn. It is written on the board's event
        /// thread and read by the worker after CollectIOSample returns true.
        /// </summary>
        private VALBEZA_M40Board.DeviceDataOut IOState;
        void m40_DeviceIOIn(VALBEZA_M40Board.DeviceDataOut io)
        {
            // Callback function for receiving IO state.
            
            // If we expect to collect some IO state, gather it.
            if (CollectIO)
            {
                // Only the first callback after arming is kept. Later callbacks are ignored until
                // the next CollectIOSample arms CollectIO again.
                IOState = io;
                CollectIO = false;
                IOCollected = true;
            }
        }
        /// <summary>
        /// Initiate makes the board act on the states set before it. Its reply arrives through
        /// InitiateIn and m40_ResponseIn.
        /// </summary>
        private bool InitiateM40()
        {
            // The flags must be cleared before Initiate is sent, or a reply arriving during the
            // send would be lost.
            PrepareForCommand();
            m40.Initiate(PSIMessagePriority.High);
            // This polls every 10 ms up to ten MasterTimeouts and needs a reply with error code 0.
            return WaitForResponse(10);
        }

        /// <summary>
        /// RunTest returns None or TestFail for a completed test. CommsError and Cancelled stop it
        /// early, and KeithleyError comes only from the instrument buttons.
        /// </summary>
        public enum TestErrors
        {
            None,
            CommsError,
            TestFail,
            KeithleyError,
            Cancelled,
        }
        #endregion
        
        /// <summary>
        /// This runs on whatever thread raises the board's reply events. It only writes the two
        /// fields that the waiting loops poll.
        /// </summary>
        void m40_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // Callback function for generic responses.
            ResponseError = errorCode;
            // Setting ResponseIn ends the current WaitForResponse or SetPeriod loop on its next
            // poll.
            ResponseIn = true;
        }
        
        #region Initialization
        /// <summary>
        /// The setup fields are filled only when a board with a serial number is attached. The
        /// serial bytes are read as ASCII.
        /// </summary>
        private void InitializeSetup()
        {
            // Without a board or a serial number the inputs keep their current text, which is
            // empty after construction.
            if(m40 == null || m40.SystemConfiguration.serialNumber == null)
            {
                return;
            }

            // Off the UI thread, the call is posted back to itself. The caller returns before the
            // fields change.
            if(InvokeRequiredEx)
            {
                // This recursive post runs the same method again on the UI thread, where
                // InvokeRequiredEx is false.
                BeginInvokeSafe(new MethodInvoker(InitializeSetup));
            }
            else
            {
                // The tester name is cleared every time, so a Reset forces the operator to type it
                // again.
                TesterInput.Text = "";
                DeviceTypeInput.Text = "M40";
                // The serial bytes are decoded as ASCII. Bytes above 127 become question marks,
                // and any trailing padding bytes stay in the text.
                SerialNumberInput.Text = System.Text.Encoding.ASCII.GetString(m40.SystemConfiguration.serialNumber);
                // Short date and time use the current culture. The date later goes into the report
                // file name after spaces and slashes are removed.
                DateInput.Text = DateTime.Now.ToShortDateString();
                TimeInput.Text = DateTime.Now.ToShortTimeString();
            }
        }

        /// <summary>
        /// Posting is asynchronous when called from a test thread. The rows are rebuilt as eight
        /// channels, ADC1 to ADC8, matching indexes 0–7 used by the test.
        /// </summary>
        private void InitializeADCCalibration()
        {
            // Off the UI thread, the method posts itself and returns at once.
            if(InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeADCCalibration));
            }
            else
            {
                // LED Value false turns it off. The tests turn it on in yellow and then set the
                // final colour through OnColor.
                ADCCalibrationLED.Value = false;
                // All rows are removed first, so a repeat call never doubles the table.
                ADCCalibrationDataGrid.Rows.Clear();
                // Each row has five cells for the Channel, Gain, Offset, Noise and Max Dev
                // columns. The test later writes cells 1 to 4 by index.
                ADCCalibrationDataGrid.Rows.Add(new string[] {  "ADC1", "", "", "", ""});
                ADCCalibrationDataGrid.Rows.Add(new string[] {  "ADC2", "", "", "", ""});
                ADCCalibrationDataGrid.Rows.Add(new string[] {  "ADC3", "", "", "", ""});
                ADCCalibrationDataGrid.Rows.Add(new string[] {  "ADC4", "", "", "", ""});
                ADCCalibrationDataGrid.Rows.Add(new string[] {  "ADC5", "", "", "", ""});
                ADCCalibrationDataGrid.Rows.Add(new string[] {  "ADC6", "", "", "", ""});
                ADCCalibrationDataGrid.Rows.Add(new string[] {  "ADC7", "", "", "", ""});
                ADCCalibrationDataGrid.Rows.Add(new string[] {  "ADC8", "", "", "", ""});
                // Clearing selection keeps a highlighted cell from showing in the grid snapshot
                // saved with the report.
                ADCCalibrationDataGrid.ClearSelection();
            }
        }

        private void InitializeDigitalIOLoopback()
        {
            if (InvokeRequiredEx)
            {
                // This posts and returns like the other Initialize methods.
                BeginInvokeSafe(new MethodInvoker(InitializeDigitalIOLoopback));
            }
            else
            {
                DigitalIOLoopbackLED.Value = false;
                DigitalIOLoopbackDataGrid.Rows.Clear();
                // Row 0 receives the travelling-bit result and row 1 the travelling-zero result,
                // indexed by pass number in RunDigitalIOLoopbackTest.
                DigitalIOLoopbackDataGrid.Rows.Add(new string[] { "Travelling Bit", "" });
                DigitalIOLoopbackDataGrid.Rows.Add(new string[] { "Travelling Zero", "" });
                DigitalIOLoopbackDataGrid.ClearSelection();
            }
        }

        private void InitializeDACCalibration()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeDACCalibration));
            }
            else
            {
                // The LED goes off until the DAC test turns it on in yellow.
                DACCalibrationLED.Value = false;
                DACCalibrationDataGrid.Rows.Clear();
                // Eight rows with five cells match the five DAC grid columns. The test writes
                // cells 1 to 4 by row index 0 to 7.
                DACCalibrationDataGrid.Rows.Add(new string[] { "DAC1", "", "", "", "" });
                DACCalibrationDataGrid.Rows.Add(new string[] { "DAC2", "", "", "", "" });
                DACCalibrationDataGrid.Rows.Add(new string[] { "DAC3", "", "", "", "" });
                DACCalibrationDataGrid.Rows.Add(new string[] { "DAC4", "", "", "", "" });
                DACCalibrationDataGrid.Rows.Add(new string[] { "DAC5", "", "", "", "" });
                DACCalibrationDataGrid.Rows.Add(new string[] { "DAC6", "", "", "", "" });
                DACCalibrationDataGrid.Rows.Add(new string[] { "DAC7", "", "", "", "" });
                DACCalibrationDataGrid.Rows.Add(new string[] { "DAC8", "", "", "", "" });
                DACCalibrationDataGrid.ClearSelection();
            }
        }

        private void InitializeCrosstalk()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeCrosstalk));
            }
            else
            {
                // The crosstalk LED is cleared the same way as the other tabs.
                CrosstalkLED.Value = false;           
                CrosstalkDataGrid.Rows.Clear();
                // One row per ADC channel, so row index equals the channel index used in
                // RunCrosstalkTest.
                for(int i=0; i<8; i++)
                {
                    // Two values fill the two columns, the channel label and an empty result cell
                    // that the test fills with the crosstalk value.
                    CrosstalkDataGrid.Rows.Add("ADC" + (i+1), "");
                }
                CrosstalkDataGrid.ClearSelection();
            }
        }
        #endregion

        #region Button Click Event Handlers
        /// <summary>
        /// The instrument object is not checked for null. The tester modes create it in the
        /// constructor or in SetM40.
        /// </summary>
        private void KeithleyRunButton_Click(object sender, EventArgs e)
        {
            if (!keithley.Run())
            {
                // On a false return, HandleTestErrors shows KeithleyError and replaces the
                // instrument object.
                HandleTestErrors(TestErrors.KeithleyError);
            }
        }

        private void KeithleyStopButton_Click(object sender, EventArgs e)
        {
            if (!keithley.Stop())
            {
                // Stop failures are handled like Run failures, which also gives a fresh instrument
                // object.
                HandleTestErrors(TestErrors.KeithleyError);
            }
        }

        /// <summary>
        /// This runs on its own thread. testRunning guards against a second start, but only the
        /// button handlers check it before starting.
        /// </summary>
        private void RunIndividualTestThread()
        {
            // testRunning is set on the new thread, after RunIndividualTest has already returned
            // on the UI thread.
            testRunning = true;
            // The buttons are disabled for the single test, as in a full run.
            EnableControlButtons(false);            
            // A cancel from an earlier run is cleared so it does not stop this test at its first
            // check.
            _Cancel = false;
            // Parameters are reloaded on this worker thread before the test, so an edited
            // parameter file applies to single runs too.
            UpdateParameters();
            // A single test updates its tab colour and TestPassed through ProcessTest, but never
            // enables the file button.
            ProcessTest(individualTestIndex);
            EnableControlButtons(true);
            testRunning = false;
        }
        /// <summary>
        /// Runs only when a board is attached and no test is running. The index is handed to the
        /// thread through a field because the thread entry takes no arguments.
        /// </summary>
        private void RunIndividualTest(int index)
        {
            if (m40 != null)
            {
                if (!testRunning)
                {
                    // The field is written before the thread starts, so the new thread reads the
                    // intended index.
                    individualTestIndex = index;
                    new Thread(this.RunIndividualTestThread).Start();
                }
                else
                {
                    // A running test, full or individual, blocks another individual one.
                    MessageBox.Show(this, "Test in progress.", "Error");
                }
            }
            else
            {
                // Without a board no thread is started.
                MessageBox.Show(this, "M40 object not initialized.", "Error");
            }
        }
        #endregion

        #region Tests
        /// <summary>
        /// This holds the index handed from RunIndividualTest to RunIndividualTestThread.
        /// </summary>
        private int individualTestIndex = 0;
        /// <summary>
        /// Indexes outside 1–4, including 5 from the calibration check button, run nothing and
        /// report None.
        /// </summary>
        private TestErrors RunTest(int index)
        {
            // The case numbers follow the tab order. If the tab order or the button indexes
            // change, this switch must change with them.
            switch (index)
            {
                case 1:
                    return RunDigitalIOLoopbackTest();   
                case 2:
                    return RunADCCalibrationTest();
                case 3:
                    return RunDACCalibrationTest();
                case 4:
                    return RunCrosstalkTest();               
                default:
                    return TestErrors.None;
            } 
        }

        /// <summary>
        /// None and Cancelled are silent. A Keithley error replaces the instrument object, so the
        /// next Run or Stop uses a fresh one.
        /// </summary>
        private void HandleTestErrors(TestErrors error)
        {
            // None and Cancelled produce no message and no instrument replacement.
            if (error != TestErrors.None && error != TestErrors.Cancelled)
            {
                // The message is posted, so a worker thread does not wait for the operator to
                // close it.
                BeginInvokeSafe(new MethodInvoker(delegate()
                    {
                        // ToString gives the enum name. For example, CommsError is shown as
                        // CommsError.
                        MessageBox.Show(this, error.ToString(), "Error");
                    }));
                if (error == TestErrors.KeithleyError)
                {
                    // A new object with the same arguments as in the constructor replaces the one
                    // that failed.
                    keithley = new PrivoVan.Keithley238(0, 16);
                }
            }
        }

        /// <summary>
        /// Each tab's Run button validates the environment and then passes its tab index, here 1
        /// for the loopback test.
        /// </summary>
        private void RunDigitalIOLoopbackButton_Click(object sender, EventArgs e)
        {
            if(ValidateEnvironment())
            {
                RunIndividualTest(1);
            }
        }

        /// <summary>
        /// Index 2 selects the ADC calibration case in RunTest.
        /// </summary>
        private void RunADCCalibration_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
            {
                RunIndividualTest(2);
            }
        }

        /// <summary>
        /// Index 3 selects the DAC calibration case in RunTest.
        /// </summary>
        private void RunDACCalibrationButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
            {
                RunIndividualTest(3);
            }
        }

        /// <summary>
        /// Index 4 selects the crosstalk case in RunTest.
        /// </summary>
        private void RunCrosstalkButton_Click_1(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
            {
                RunIndividualTest(4);
            }
        }

        /// <summary>
        /// Index 5 falls through RunTest's default case.
        /// </summary>
        private void CalibrationCheckButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
            {
                RunIndividualTest(5);
            }
        }
        #endregion        
        
        #region M40 Commands
        private bool CollectIOSample()
        {
            // IOCollected is cleared before CollectIO is armed, so a reply already in flight
            // cannot leave a stale true. The callback on the board's thread sets both flags.
            IOCollected = false;
            CollectIO = true;
            // The reference time is taken after arming, so the wait covers the whole time the
            // callback may take.
            long referenceTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            // Wait for the board to make its data callback.
            while (!IOCollected && HighResClock.TicksToMs(HighResClock.NowTicks) - referenceTime < VALBEZALoop.MasterTimeout * 10)
            {
                // This polls every 10 ms for up to ten MasterTimeouts. On a timeout, CollectIO is
                // left armed.
                Thread.Sleep(10);
            }

            // False means no sample arrived in time. The callers turn that into CommsError.
            return IOCollected;
        }
        /// <summary>
        /// The channel is a byte from 0 to 7 in the callers. The command is synchronous and high
        /// priority.
        /// </summary>
        private bool SetM40Digital(byte channel, bool value)
        {
            // The reply flags are cleared before the send, as every command here requires.
            PrepareForCommand();
            // The reply arrives through SetDigitalIn and m40_ResponseIn.
            m40.SetDigital(channel, value, PSIMessageConcurrency.Synchronous, PSIMessagePriority.High);

            return WaitForResponse(10);
        }

        /// <summary>
        /// Analog writes are sent at low priority, unlike the other commands here, and wait for the
        /// same reply flags.
        /// </summary>
        private bool SetM40Analog(byte channel, float value)
        {
            PrepareForCommand();
            m40.SetAnalog(channel, value, PSIMessageConcurrency.Synchronous, PSIMessagePriority.Low);

            // Failure means no reply within ten MasterTimeouts or a non-zero error code.
            return WaitForResponse(10);
        }

        /// <summary>
        /// The struct is passed whole. The board receives all four arrays, input and output, in one
        /// command.
        /// </summary>
        private bool SetM40Calibration(VALBEZA_M40Board.DeviceCalibration m40Calibration)
        {
            PrepareForCommand();
            m40.Calibrate(m40Calibration, PSIMessageConcurrency.Synchronous, PSIMessagePriority.High);

            // The reply arrives through CalibrateIn.
            return WaitForResponse(10);
        }

        private bool ClearM40Calibration(bool dacOnly)
        {
            // DAC-only clearing keeps the input calibration active. The DAC test therefore reads
            // its outputs through the ADC calibration written earlier.
            if (dacOnly)
            {
                // DeviceCalibration is a struct holding arrays, so this copy shares the same array
                // instances. The writes below also change m40.calibration's output arrays before
                // the command is sent.
                VALBEZA_M40Board.DeviceCalibration calibration = m40.calibration;

                // Eight entries are assumed, one per analog channel, as everywhere else in this
                // class.
                for (int i = 0; i < 8; i++)
                {
                    // Gain 1.0 and zero 0.0 are written for the outputs, and the input arrays are
                    // sent unchanged.
                    calibration.gainOutput[i] = 1.0f;
                    calibration.zeroOutput[i] = 0.0f;
                }

                // The modified struct is sent through the same path as a new calibration.
                return SetM40Calibration(calibration);
            }
            else
            {
                // The full clear goes through a separate board command and waits for its reply
                // like every other command.
                PrepareForCommand();
                // This is used only by the ADC test, before it measures the raw inputs.
                m40.CalibrateClear(PSIMessageConcurrency.Synchronous, PSIMessagePriority.High);

                return WaitForResponse(10);
            }
        }

        /// <summary>
        /// This uses the same flags as PrepareForCommand but waits only one MasterTimeout, a tenth
        /// of the limit used by WaitForResponse.
        /// </summary>
        private bool SetPeriod()
        {
            // These lines inline PrepareForCommand.
            ResponseIn = false;
            ResponseError = 0;
            // The reply arrives through SetPeriodIn, which also feeds m40_ResponseIn.
            m40.SetPeriodToLineFrequency(PSIMessageConcurrency.Synchronous, PSIMessagePriority.High);
            long referenceTime = HighResClock.TicksToMs(HighResClock.NowTicks);
            // This waits for one MasterTimeout. For example, if MasterTimeout were 50, this would
            // allow 50 ms where WaitForResponse allows 500 ms.
            while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - referenceTime) < VALBEZALoop.MasterTimeout))
            {
                Thread.Sleep(10);
            }
            // Success needs both a reply and error code 0.
            return ResponseIn && ResponseError == 0;
        }
        #endregion

        #region Digital IO Loopback
        /// <summary>
        /// Rows of the pattern are successive runs and columns are digital channels. The byte
        /// counters limit a pattern to 255 rows and 255 channels.
        /// </summary>
        private TestErrors RunBitTest(bool[,] testPattern)
        {
            // Loopback the output state. 
            for (byte run = 0; run < testPattern.GetLength(0); run++)
            {
                // Set M40 digital outputs to this state.
                for (byte channel = 0; channel < testPattern.GetLength(1); channel++)
                {
                    // Each channel is set with its own command and reply wait, so a row of eight
                    // channels costs eight round trips.
                    if (!SetM40Digital(channel, testPattern[run, channel]))
                    {
                        // The first failed write ends the pattern. Channels already set keep their
                        // new states.
                        return TestErrors.CommsError;
                    }
                }

                    // Wait for cancel, if so request
                if (_Cancel)
                {
                    // Cancel is checked once per row, after all outputs are set and before
                    // Initiate.
                    return TestErrors.Cancelled;
                }

                // Clock in new state.
                if (!InitiateM40())
                {
                    // Initiate makes the board act on the states just written before the sample is
                    // taken.
                    return TestErrors.CommsError;
                }

                // Wait for synchronization.
                Thread.Sleep(100);

                // Collect sample.
                if (!CollectIOSample())
                {
                    // A missing sample is treated as a communication failure, not a test failure.
                    return TestErrors.CommsError;
                }

                // Validate sample.
                for (byte channel = 0; channel < testPattern.GetLength(1); channel++)
                {
                    // Any single channel mismatch ends the whole pattern as TestFail. The
                    // remaining rows are not run.
                    if(IOState.digIn[channel] != testPattern[run, channel])
                    {
                        // The sample's digIn array is indexed by the same channel numbers that
                        // were written.
                        return TestErrors.TestFail;
                    }
                }
            }
            // None is returned only if every row matched on every channel.
            return TestErrors.None;
        }

        private TestErrors RunDigitalIOLoopbackTest()
        {
            // runPass collects the two pass results. It starts true and only ever goes false.
            bool runPass = true;

            // The grid is rebuilt first, so the row indexes used below exist.
            InitializeDigitalIOLoopback();
            // The initial Initiate confirms the board answers before any pattern is written.
            if (!InitiateM40())
            {
                return TestErrors.CommsError;
            }

            // Yellow shows the test in progress. The final colour is set at the end.
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                DigitalIOLoopbackLED.OnColor = Color.Yellow;
                DigitalIOLoopbackLED.Value = true;
            }));

            // Wait for cancel, if so request
            if (_Cancel)
            {
                // A cancel before any pattern leaves the LED yellow and the pass flag unchanged.
                return TestErrors.Cancelled;
            }

            // Only row 0 is pre-coloured. Row 1 receives its colour when its own pass finishes.
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                DigitalIOLoopbackDataGrid.Rows[0].Cells[1].Style.BackColor = System.Drawing.Color.Yellow;                
            }));

            // Row 0 sets every channel low. Each later row sets one channel high, moving from the
            // last column to the first.
            bool[,] travellingBitPattern = {{false, false, false, false, false, false, false, false},
                                            {false, false, false, false, false, false, false, true},
                                            {false, false, false, false, false, false, true, false},
                                            {false, false, false, false, false, true, false, false},
                                            {false, false, false, false, true, false, false, false},
                                            {false, false, false, true, false, false, false, false},
                                            {false, false, true, false, false, false, false, false},
                                            {false, true, false, false, false, false, false, false},
                                            {true, false, false, false, false, false, false, false}};
                                            
            // This is the complement of the travelling-bit pattern. Each row drives one channel
            // low while the rest are high.
            bool[,] travellingZeroPattern = {{true, true, true, true, true, true, true, true},
                                             {true, true, true, true, true, true, true, false},
                                             {true, true, true, true, true, true, false, true},
                                             {true, true, true, true, true, false, true, true},
                                             {true, true, true, true, false, true, true, true},
                                             {true, true, true, false, true, true, true, true},
                                             {true, true, false, true, true, true, true, true},
                                             {true, false, true, true, true, true, true, true},
                                             {false, true, true, true, true, true, true, true}};

            // The error from each pass is kept so CommsError or Cancelled can be returned as is.
            TestErrors error;
            // Pass 0 must finish before pass 1, because a comms error or cancel in pass 0 returns
            // at once.
            for(int test = 0; test < 2; test++)
            {
                // Pass 0 runs the travelling-bit pattern and pass 1 the travelling-zero pattern,
                // as the grid rows are labelled. The grid row updated is the pass index.
                switch(error = RunBitTest(test == 0 ? travellingBitPattern : travellingZeroPattern))                
                {
                    case TestErrors.None:
                        // The delegate reads the loop variable test, which a for loop shares
                        // across iterations, so the grid update must finish before the loop moves
                        // on.
                        InvokeSafe(new MethodInvoker(delegate() { DigitalIOLoopbackDataGrid.Rows[test].Cells[1].Value = "Pass"; DigitalIOLoopbackDataGrid.Rows[test].Cells[1].Style.BackColor = Color.Lime; }));
                        // The result is appended on every run, so the string grows across repeated
                        // runs until something resets it.
                        digitalIOLoopbackDataString += "PASS,";
                        break;
                    case TestErrors.TestFail:
                        InvokeSafe(new MethodInvoker(delegate() { DigitalIOLoopbackDataGrid.Rows[test].Cells[1].Value = "Fail"; DigitalIOLoopbackDataGrid.Rows[test].Cells[1].Style.BackColor = Color.Red; }));
                        // A failed pass does not stop the second pass. Both rows are always filled
                        // unless the run is cut short.
                        runPass = false;
                        digitalIOLoopbackDataString += "FAIL,";
                        break;
                    case TestErrors.CommsError:
                    case TestErrors.Cancelled:
                        // These outcomes return at once, leaving digitalIOLoopbackPass at its
                        // previous value and the LED yellow.
                        return error;
                }
            }

            // This is set only when both passes completed.
            digitalIOLoopbackPass = runPass;

            if (runPass)
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    // Only OnColor changes here. The LED was turned on at the start of the test.
                    DigitalIOLoopbackLED.OnColor = System.Drawing.Color.Lime;
                }));
                // None marks the tab lime in ProcessTest.
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    DigitalIOLoopbackLED.OnColor = System.Drawing.Color.Red;
                }));
                // TestFail marks the tab red in ProcessTest.
                return TestErrors.TestFail;
            }
        }

        /// <summary>
        /// These tolerances are static, so every tester instance shares the values from the last
        /// load.
        /// </summary>
        private static double adcPPNoiseTolerance = 0.0;
        /// <summary>
        /// This static is set by UpdateParameters and shared by all tester instances.
        /// </summary>
        private static double adcSlopeTolerance = 0.0;
        private static double adcOffsetTolerance = 0.0;
        private static double calibrationCheckTolerance = 0.0;
        /// <summary>
        /// Noise is the spread across one channel's zero-input readings. A spread equal to the spec
        /// passes, because only a greater value fails.
        /// </summary>
        private bool ValidatePPNoise(System.Collections.Generic.List<double> data, double noiseSpec, out double ppNoise)
        {
            // The whole list is used, so every reading kept by CollectADCData affects the result.
            PrivoVan.statistics dataStats = new PrivoVan.statistics(data.ToArray());
            // Peak-to-peak is max minus min over every sample in the list. For example, readings
            // between -0.0008 and 0.0012 give 0.002.
            ppNoise = dataStats.max() - dataStats.min();

            // The measured spread is returned through the out parameter whether the check passes
            // or fails.
            if (ppNoise > noiseSpec)
            {
                return false;
            }

            return true;
        }

        private bool ValidateValue(double[] set, int channel, System.Collections.Generic.List<System.Collections.Generic.List<double>>[] data, double offsetSpec, out double offset)
        {
            // The per-point errors are kept only to find their maximum. The set array and the
            // outer index of data must line up one to one, so set.Length must not exceed
            // data.Length.
            double[] offsetError = new double[set.Length];
            // Starting at 0 lets the Math.Max below hold the largest absolute error seen.
            offset = 0f;

            for (int i = 0; i < set.Length; i++)
            {
                // This removes from the caller's list, so every call drops one more sample from
                // each set. Only one ValidateValue call is made per channel, so each list loses
                // exactly its first reading.
                data[i][channel].RemoveAt(0); // remove first value as it possibly could be off due to time lag.
                // The mean is taken over the readings left after that removal.
                PrivoVan.statistics dataStats = new PrivoVan.statistics(data[i][channel].ToArray());
                // A positive error means the channel read high at that set point.
                offsetError[i] = dataStats.mean() - set[i];
                // The result is the worst absolute error over all set points, not an average. For
                // example, means of -9.998, 0.001 and 10.003 against -10, 0 and 10 give 0.003.
                offset = Math.Max(offset, Math.Abs(offsetError[i]));
            }

            // An error equal to the spec passes.
            if (offset > offsetSpec)
            {
                return false;
            }

            return true;
        }

        private bool ValidateOffset(System.Collections.Generic.List<double> data, double offsetSpec, out double offset)
        {
            // All readings in the list count toward the mean, unlike ValidateValue, which drops
            // the first.
            PrivoVan.statistics dataStats = new PrivoVan.statistics(data.ToArray());
            // The offset is the signed mean of the zero-input readings. The tolerance is applied
            // to its absolute value, so -0.004 and +0.004 pass or fail alike.
            offset = dataStats.mean();

            // For example, an offset of 0.004 with a spec of 0.005 passes.
            if (Math.Abs(offset) > offsetSpec)
            {
                return false;
            }

            return true;
        }

        private bool ValidateGain(double span, System.Collections.Generic.List<double> dataLow, System.Collections.Generic.List<double> dataHigh, double gainSpec, double gainNominal, out double gain)
        {
            // The low list is the negative set point and the high list the positive one, as the
            // callers pass them.
            PrivoVan.statistics dataStatsLow = new PrivoVan.statistics(dataLow.ToArray());
            PrivoVan.statistics dataStatsHigh = new PrivoVan.statistics(dataHigh.ToArray());

            // Gain is reported as span divided by the measured change, so a reading that spans too
            // little gives a value above 1. For example, span 20 V with means of -9.65 and +9.65
            // gives 20 / 19.3 = 1.0363. Equal low and high means make the divisor zero, and the
            // result is then infinite or NaN.
            gain = (dataStatsHigh.mean() - dataStatsLow.mean()) / span;
            // This inversion turns the measured-to-span ratio into a correction factor. That
            // factor is what gets written back as the calibration gain.
            gain = 1.0f / gain;

            // Only the distance from the nominal is tested, in either direction. With nominal
            // 1.0362 and gain 1.0363 the error is 0.0001, which is then compared against the slope
            // tolerance from the parameter file.
            double gainError = Math.Abs(gainNominal - gain);

            // A distance equal to the spec passes.
            if (gainError > gainSpec)
            {
                return false;
            }

            return true;
        }

        private TestErrors CollectADCData(out System.Collections.Generic.List<System.Collections.Generic.List<double>> data)
        {
            // The sample count per channel and set point is fixed here. Raising it lengthens every
            // measurement step in every analog test.
            int samples = 100;
            // The out list has eight inner lists, one per ADC channel, indexed 0 to 7.
            data = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
            for (int i = 0; i < 8; i++)
            {
                data.Add(new System.Collections.Generic.List<double>());
            }

            // This takes samples + 2 readings per channel and keeps the last 100: the first two may
            // still show the state before the change. The first kept reading of a set is
            // discarded later in ValidateValue.
            for (int i = 0; i < samples + 2; i++)
            {
                // Cancel is polled before every sample, so a cancel request stops collection
                // within one sample's wait.
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                // Synchronous receive.
                if (!CollectIOSample())
                {
                    return TestErrors.CommsError;
                }

                // Readings 0 and 1 are taken but never stored, so each inner list ends with
                // exactly 100 values.
                if (i >= 2)
                {
                    for (int channel = 0; channel < 8; channel++)
                    {
                        // Each sample copies volts from the IOState that the callback last stored.
                        // IOState must therefore not be replaced between CollectIOSample returning
                        // and this loop.
                        data[channel].Add((double)IOState.volts[channel]);
                    }
                }
            }

            // On Cancelled or CommsError, the out list holds only the readings gathered so far,
            // and the callers return without using it.
            return TestErrors.None;
        }

        private TestErrors CalibrateM40DAC(double[] offset, double[] gain)
        {
            // Fresh arrays are allocated so the values sent never alias m40.calibration. The input
            // half is copied across unchanged, so writing the DAC calibration keeps the ADC
            // calibration.
            VALBEZA_M40Board.DeviceCalibration calibration;
            // The struct is declared without new, so all four array fields must be assigned before
            // use, which these lines do.
            calibration.gainOutput = new float[8];
            calibration.zeroOutput = new float[8];
            calibration.gainInput = new float[8];
            calibration.zeroInput = new float[8];
            for (int channel = 0; channel < 8; channel++)
            {
                // The input values are copied element by element into new arrays, not shared with
                // m40.calibration.
                calibration.gainInput[channel] = m40.calibration.gainInput[channel];
                calibration.zeroInput[channel] = m40.calibration.zeroInput[channel];
            }

            for (int channel = 0; channel < 8; channel++)
            {
                // The doubles are narrowed to float for the board's calibration arrays.
                calibration.gainOutput[channel] = (float)gain[channel];
                calibration.zeroOutput[channel] = (float)offset[channel];
            }

            // Apply DAC calibration to M40.
            if (!SetM40Calibration(calibration))
            {
                // A failure here leaves the board with whatever calibration it held before.
                return TestErrors.CommsError;
            }

            // Force presentation of results.
            if (!InitiateM40())
            {
                // Initiate makes the new calibration take effect before the deviation sweep reads
                // from it.
                return TestErrors.CommsError;
            }

            return TestErrors.None;
        }

        private TestErrors CalibrateM40ADC(double[] offset, double[] gain)
        {
            // This mirrors CalibrateM40DAC: the output half is copied from the board's current
            // calibration and only the input gain and zero are replaced.
            VALBEZA_M40Board.DeviceCalibration calibration;
            // These are fresh arrays, as in CalibrateM40DAC, so the sent values never alias the
            // board's stored calibration.
            calibration.gainOutput = new float[8];
            calibration.zeroOutput = new float[8];
            calibration.gainInput = new float[8];
            calibration.zeroInput = new float[8];
            for (int channel = 0; channel < 8; channel++)
            {
                // The output half is copied unchanged, so writing the ADC calibration keeps the
                // DAC calibration.
                calibration.gainOutput[channel] = m40.calibration.gainOutput[channel];
                calibration.zeroOutput[channel] = m40.calibration.zeroOutput[channel];
            }

            for (int channel = 0; channel < 8; channel++)
            {
                // The gain and offset are the values measured against the cleared calibration.
                calibration.gainInput[channel] = (float)gain[channel];
                calibration.zeroInput[channel] = (float)offset[channel];
            }

            // Apply ADC calibration to M40.
            if (!SetM40Calibration(calibration))
            {
                // On failure the board keeps its previous calibration.
                return TestErrors.CommsError;
            }

            // Force presentation of results.
            if (!InitiateM40())
            {
                // This makes the new input calibration active before the sweep.
                return TestErrors.CommsError;
            }

            return TestErrors.None;
        }

        private TestErrors RunADCCalibrationTest()
        {
            // runPass gathers the gain, offset and noise results first, then the deviation
            // results.
            bool runPass = true;

            // The grid is rebuilt so rows 0 to 7 exist before any cell is written.
            InitializeADCCalibration();

            // Flag tests that are underway.
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // The LED shows yellow while the ADC test runs.
                ADCCalibrationLED.OnColor = System.Drawing.Color.Yellow;
                ADCCalibrationLED.Value = true;
            }));

            // Clear M40 calibration
            if (!ClearM40Calibration(false))
            {
                // The full clear removes both calibrations, so gain and offset below are measured
                // on raw readings.
                return TestErrors.CommsError;
            }

            // Force clear results to appear
            if (!InitiateM40())
            {
                // Initiate makes the cleared calibration take effect before any reading.
                return TestErrors.CommsError;
            }

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // Columns 1 to 4 turn yellow while their values are pending. Column 0 keeps the
                // channel label.
                for (int i = 0; i < 8; i++)
                {
                    for (byte j = 1; j <= 4; j++)
                    {
                        ADCCalibrationDataGrid.Rows[i].Cells[j].Style.BackColor = System.Drawing.Color.Yellow;
                    }
                }
                ADCCalibrationDataGrid.Update();
            }));
            
            // Set M40 period.
            if (!SetPeriod())
            {
                // The period command is sent before any analog measurement.
                return TestErrors.CommsError;
            }

            // Set the M40 to reflect 0V against all ADC channels.
            if (!SetM40TestState(6))
            {
                // By SetM40TestState's bit rule, state 6 drives channels 1 and 2 high.
                return TestErrors.CommsError;
            }

            System.Collections.Generic.List<System.Collections.Generic.List<double>> adcDataZero;
            // These readings serve both the noise and the offset checks.
            TestErrors testError = CollectADCData(out adcDataZero);
            if (testError != TestErrors.None)
            {
                return testError;
            }

            // Set the M40 to reflect +10V against all ADC channels.
            if (!SetM40TestState(22))
            {
                // State 22 drives channels 1, 2 and 4 high.
                return TestErrors.CommsError;
            }

            System.Collections.Generic.List<System.Collections.Generic.List<double>> adcDataPlus10V;
            testError = CollectADCData(out adcDataPlus10V);
            if (testError != TestErrors.None)
            {
                // Any failure stops the test before the calibration is written, leaving the board
                // cleared.
                return testError;
            }

            // Set the M40 to reflect -10V against all ADC channels.
            if (!SetM40TestState(18))
            {
                // State 18 drives channels 1 and 4 high.
                return TestErrors.CommsError;
            }

            System.Collections.Generic.List<System.Collections.Generic.List<double>> adcDataMinus10V;
            testError = CollectADCData(out adcDataMinus10V);
            if (testError != TestErrors.None)
            {
                return testError;
            }

            // Gain, offset and noise are filled per channel and later passed to CalibrateM40ADC.
            double[] gain = new double[8];
            double[] offset = new double[8];
            double[] noise = new double[8];

            for (int x = 0; x < 8; x++)
            {
                // A cancel here leaves the board cleared, with no new calibration written.
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                // Validate noise.
                bool noisePass = ValidatePPNoise(adcDataZero[x], adcPPNoiseTolerance, out noise[x]);

                // Validate offset.
                bool offsetPass = ValidateOffset(adcDataZero[x], adcOffsetTolerance, out offset[x]);

                // Validate gain.
                bool gainPass = ValidateGain(20.0, adcDataMinus10V[x], adcDataPlus10V[x], adcSlopeTolerance, 1.0362, out gain[x]);

                // Any one failing check marks the whole run as failed, but the loop still fills
                // every channel.
                if (!noisePass || !offsetPass || !gainPass)
                {
                    runPass = false;
                }

                // The delegate reads the loop variable x, which is shared across iterations, so
                // the update must finish before x changes.
                InvokeSafe(new MethodInvoker(delegate()
                    {
                        // Gain is shown in column 1, offset in column 2 and noise in column 3,
                        // matching the grid's header order.
                        ADCCalibrationDataGrid.Rows[x].Cells[1].Style.BackColor = gainPass ? Color.Lime : Color.Red;
                        ADCCalibrationDataGrid.Rows[x].Cells[1].Value = string.Format("{0:F5}", gain[x]);
                        ADCCalibrationDataGrid.Rows[x].Cells[2].Style.BackColor = offsetPass ? Color.Lime : Color.Red;
                        ADCCalibrationDataGrid.Rows[x].Cells[2].Value = string.Format("{0:F5}", offset[x]);
                        ADCCalibrationDataGrid.Rows[x].Cells[3].Style.BackColor = noisePass ? Color.Lime : Color.Red;
                        ADCCalibrationDataGrid.Rows[x].Cells[3].Value = string.Format("{0:F5}", noise[x]);
                    }));
            }

            // The new input calibration is written before the check sweep, so the deviation column
            // reflects the calibrated channels, not the raw ones.
            testError = CalibrateM40ADC(offset, gain);
            // Calibration is written even when some checks failed, so the board always receives
            // the values just measured.
            if (testError != TestErrors.None)
            {
                return testError;
            }

            // The flag is first set from the noise, offset and gain results alone. It is then
            // overwritten after the deviation check.
            adcCalibrationPass = runPass;

            // This array and testVoltage below are paired by index: state 18 is checked against
            // -10 V, 14 against -5 V, 6 against 0 V, 10 against 5 V and 22 against 10 V.
            // Reordering one array without the other breaks the deviation check.
            uint[] testStates = { 18, 14, 6, 10, 22 };
            // adcData has one entry per test state. Each entry holds eight channel lists.
            System.Collections.Generic.List<System.Collections.Generic.List<double>>[] adcData = new System.Collections.Generic.List<System.Collections.Generic.List<double>>[testStates.Length];
            for (int x = 0; x < testStates.Length; x++)
            {
                // Each state is set, then sampled, before moving on to the next.
                if (!SetM40TestState(testStates[x]))
                {
                    return TestErrors.CommsError;
                }

                // Collect ADC IO.
                testError = CollectADCData(out adcData[x]);
                // A failure here leaves the new calibration already written.
                if (testError != TestErrors.None)
                {
                    return testError;
                }
            }

            // These values must stay in the same order as testStates above.
            double[] testVoltage = { -10.0, -5.0, 0.0, 5.0, 10.0 };
            // The deviation for each channel is its worst set-point error across the five states.
            double[] deviation = new double[8];
            for(int x = 0; x < 8; x++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                // Validate calibration M40 state.
                bool deviationPass = ValidateValue(testVoltage, x, adcData, calibrationCheckTolerance, out deviation[x]);
                // A deviation failure lowers runPass, which already holds the earlier gain, offset
                // and noise results.
                if (!deviationPass)
                {
                    runPass = false;
                }

                // The delegate captures x from the loop, so the synchronous call must finish
                // before the next iteration.
                InvokeSafe(new MethodInvoker(delegate()
                {
                    ADCCalibrationDataGrid.Rows[x].Cells[4].Style.BackColor = deviationPass ? Color.Lime : Color.Red;
                    ADCCalibrationDataGrid.Rows[x].Cells[4].Value = string.Format("{0:F5}", deviation[x]);
                }));
            }

            // This overwrites the provisional flag with the combined result of all four checks.
            adcCalibrationPass = runPass;

            // The LED colour follows runPass, which combines the gain, offset, noise and deviation
            // checks.
            if (runPass)
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                    {
                        ADCCalibrationLED.OnColor = System.Drawing.Color.Lime;
                    }));
                // Returns None so ProcessTest marks the tab lime.
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                    {
                        ADCCalibrationLED.OnColor = System.Drawing.Color.Red;
                    }));
                // Returns TestFail so ProcessTest marks the tab red.
                return TestErrors.TestFail;
            }
        }
        #endregion

        #region DAC Calibration

        /// <summary>
        /// These DAC statics are filled by UpdateParameters and shared by all instances.
        /// </summary>
        private static double dacPPNoiseTolerance = 0.0;
        private static double dacSlopeTolerance = 0.0;
        private static double dacOffsetTolerance = 0.0;

        /// <summary>
        /// This settle time in milliseconds is used after every batch of DAC changes before ADC
        /// readings start.
        /// </summary>
        const int M40SetDelay = 150;

        private TestErrors RunDACCalibrationTest()
        {
            // runPass collects the offset, noise, gain and deviation checks for all eight DAC
            // channels.
            bool runPass = true;

            // The grid is rebuilt before any of its cells are coloured.
            InitializeDACCalibration();

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // The LED shows yellow while the DAC test runs.
                DACCalibrationLED.OnColor = System.Drawing.Color.Yellow;
                DACCalibrationLED.Value = true;
            }));

            // Clear M40 calibration
            if (!ClearM40Calibration(true))
            {
                // Only the output calibration is cleared. The ADC calibration stays in place for
                // the readings below.
                return TestErrors.CommsError;
            }

            // Force clear results to appear
            if (!InitiateM40())
            {
                // Initiate makes the cleared output calibration take effect.
                return TestErrors.CommsError;
            }

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // Columns 1 to 4 turn yellow until each value arrives.
                for (int i = 0; i < 8; i++)
                {
                    for (byte j = 1; j <= 4; j++)
                    {
                        DACCalibrationDataGrid.Rows[i].Cells[j].Style.BackColor = System.Drawing.Color.Yellow;
                    }
                }
                DACCalibrationDataGrid.Update();
            }));
            
            // Set M40 period.
            if (!SetPeriod())
            {
                // The period is set before analog sampling, as in the ADC test.
                return TestErrors.CommsError;
            }            
                        
            // Assert channel 0 tristate
            if (!SetM40TestState(1))
            {
                // State 1 drives only channel 0 high, by SetM40TestState's bit rule.
                return TestErrors.CommsError;
            }
            
            // set DAC values to all 0 and fetch ADC readings
            for (int i = 0; i < 8; i++)
            {
                // All eight outputs are set to 0 V, one command each, before any reading.
                if (!SetM40Analog((byte)i, 0.0f))
                {
                    return TestErrors.CommsError;
                }
            }
            // M40SetDelay gives the outputs time to settle after the last SetAnalog before
            // sampling starts.
            Thread.Sleep(M40SetDelay);
            System.Collections.Generic.List<System.Collections.Generic.List<double>> adcReadingsAllZeros;
            // These zero-output readings feed both the noise and the offset checks.
            TestErrors testError = CollectADCData(out adcReadingsAllZeros);
            if (testError != TestErrors.None)
            {
                return testError;
            }

            double[] offset = new double[8];
            double[] noise = new double[8];
            // Offset and noise are checked per channel. The offsets are then reused to set the end
            // points below.
            for (int x = 0; x < 8; x++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                // Validate noise.
                bool noisePass = ValidatePPNoise(adcReadingsAllZeros[x], dacPPNoiseTolerance, out noise[x]);

                // Validate offset.
                bool offsetPass = ValidateOffset(adcReadingsAllZeros[x], dacOffsetTolerance, out offset[x]);

                // A failure lowers runPass but does not stop the measurement.
                if (!noisePass || !offsetPass)
                {
                    runPass = false;
                }

                // Set offset and noise values for this channel.
                InvokeSafe(new MethodInvoker(delegate()
                {
                    DACCalibrationDataGrid.Rows[x].Cells[2].Style.BackColor = offsetPass ? Color.Lime : Color.Red;
                    DACCalibrationDataGrid.Rows[x].Cells[2].Value = string.Format("{0:F5}", offset[x]);
                    DACCalibrationDataGrid.Rows[x].Cells[3].Style.BackColor = noisePass ? Color.Lime : Color.Red;
                    DACCalibrationDataGrid.Rows[x].Cells[3].Value = string.Format("{0:F5}", noise[x]);
                }));
            }

            // The end points are +- 9.5V less the measured offset, so the set span is 19 volts.
            for (int x = 0; x < 8; x++)
            {
                // For example, an offset of 0.02 sets +9.48 V here and -9.52 V below, keeping the
                // span at 19 V.
                if (!SetM40Analog((byte)x, (float)(9.5 - offset[x])))
                {
                    return TestErrors.CommsError;
                }
            }
            // The settle delay applies after the last of the eight writes, not after each one.
            Thread.Sleep(M40SetDelay);
            System.Collections.Generic.List<System.Collections.Generic.List<double>> adcReadingsPlus;
            // The positive-end readings become dataHigh in ValidateGain.
            testError = CollectADCData(out adcReadingsPlus);
            if (testError != TestErrors.None)
            {
                return testError;
            }

            for (int x = 0; x < 8; x++)
            {
                // This applies the same offset-corrected end point on the negative side.
                if (!SetM40Analog((byte)x, (float)(-9.5 - offset[x])))
                {
                    return TestErrors.CommsError;
                }
            }
            Thread.Sleep(M40SetDelay);
            System.Collections.Generic.List<System.Collections.Generic.List<double>> adcReadingsMinus;
            // The negative-end readings become dataLow in ValidateGain.
            testError = CollectADCData(out adcReadingsMinus);
            if (testError != TestErrors.None)
            {
                return testError;
            }

            // The gains computed here are written to the board by CalibrateM40DAC along with the
            // offsets.
            double[] gain = new double[8];
            for (int x = 0; x < 8; x++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                // Validate gain.
                bool gainPass = ValidateGain(19.0, adcReadingsMinus[x], adcReadingsPlus[x], dacSlopeTolerance, 0.98039, out gain[x]);
                // A gain failure marks the run failed, but the loop still fills every channel.
                if (!gainPass)
                {
                    runPass = false;
                }

                // The delegate captures x from the loop, so the grid update must finish before the
                // next pass.
                InvokeSafe(new MethodInvoker(delegate()
                {
                    DACCalibrationDataGrid.Rows[x].Cells[1].Style.BackColor = gainPass ? Color.Lime : Color.Red;
                    DACCalibrationDataGrid.Rows[x].Cells[1].Value = string.Format("{0:F5}", gain[x]);
                }));
            }

            // The output calibration is written before the 21-point sweep, so the deviation check
            // runs through the new DAC gain and offset.
            testError = CalibrateM40DAC(offset, gain);
            // The calibration is written whatever the check results, so the board always holds the
            // latest measured values.
            if (testError != TestErrors.None)
            {
                return testError;
            }

            // The sweep uses 21 points from -10 V to +10 V in 1 V steps, with all eight channels
            // driven to the same value. Each point waits M40SetDelay and then collects 102
            // readings per channel.
            double[] testVoltage = { -10.0, -9.0, -8.0, -7.0, -6.0, -5.0, -4.0, -3.0, -2.0, -1.0, 0.0, 1.0, 2.0, 3.0, 4.0, 5.0, 6.0, 7.0, 8.0, 9.0, 10.0 };
            // Twenty-one sets of eight lists each are needed, one set per sweep point.
            System.Collections.Generic.List<System.Collections.Generic.List<double>>[] adcData = new System.Collections.Generic.List<System.Collections.Generic.List<double>>[testVoltage.Length];
            for (int x = 0; x < testVoltage.Length; x++)
            {
                for (int i = 0; i < 8; i++)
                {
                    // All eight outputs take the same voltage, so every channel is checked at the
                    // same point.
                    if (!SetM40Analog((byte)i, (float)testVoltage[x]))
                    {
                        return TestErrors.CommsError;
                    }
                }
                // The settle time follows the last of the eight writes at each sweep point.
                Thread.Sleep(M40SetDelay);

                // Each point collects 102 readings per channel and keeps the last 100.
                testError = CollectADCData(out adcData[x]);
                if (testError != TestErrors.None)
                {
                    return testError;
                }
            }

            // The deviation is each channel's largest absolute error across the 21 points.
            double[] deviation = new double[8];
            for (int x = 0; x < 8; x++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                // Validate calibration M40 state.
                bool deviationPass = ValidateValue(testVoltage, x, adcData, calibrationCheckTolerance, out deviation[x]);
                // Deviation failures combine with the earlier checks in runPass.
                if (!deviationPass)
                {
                    runPass = false;
                }

                // The captured x must not advance before this update finishes.
                InvokeSafe(new MethodInvoker(delegate()
                {
                    DACCalibrationDataGrid.Rows[x].Cells[4].Style.BackColor = deviationPass ? Color.Lime : Color.Red;
                    DACCalibrationDataGrid.Rows[x].Cells[4].Value = string.Format("{0:F5}", deviation[x]);
                }));                
            }

            // This is set only when every step completed without a comms error or cancel.
            dacCalibrationPass = runPass;

            if (runPass)
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    DACCalibrationLED.OnColor = System.Drawing.Color.Lime;
                }));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    DACCalibrationLED.OnColor = System.Drawing.Color.Red;
                }));
                return TestErrors.TestFail;
            }
        }

        #endregion
                
        #region Crosstalk Test

        /// <summary>
        /// Filled by UpdateParameters. Crosstalk passes only below this value.
        /// </summary>
        private static double xTalkTolerance = 0.0;
        /// <summary>
        /// This header text is appended to the CSV header line by SaveDataFile.
        /// </summary>
        private string xTalkHeaderString;
        /// <summary>
        /// This crosstalk text is appended to each CSV data line.
        /// </summary>
        private string xTalkDataString;

        private TestErrors RunCrosstalkTest()
        {
            // runPass is true until a channel's crosstalk reaches the tolerance.
            bool runPass = true;
            // The grid's eight rows must exist before the results are written into them.
            InitializeCrosstalk();
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                CrosstalkLED.OnColor = Color.Yellow;
                CrosstalkLED.Value = true;
            }));

            // Set M40 period.
            if (!SetPeriod())
            {
                // The period is set first, as in the other analog tests.
                return TestErrors.CommsError;
            }

            // Clear M40 state.
            if (!SetM40TestState(1))
            {
                // State 1 drives only channel 0 high.
                return TestErrors.CommsError;
            }

            // Force clear results to appear
            if (!InitiateM40())
            {
                // Initiate makes that state take effect before the outputs change.
                return TestErrors.CommsError;
            }

            // Set the output to zero
            double[] xTalk = new double[8];
            // Every output starts at 0 V so the baseline sees no driven source.
            for (int channel = 0; channel < 8; channel++)
            {
                if (!SetM40Analog((byte)channel, 0.0f))
                {
                    return TestErrors.CommsError;
                }
            }
            // This test settles for 100 ms rather than M40SetDelay.
            Thread.Sleep(100);

            // The array starts at zeros, so += below stores just the mean.
            double[] baseLine = new double[8];
            System.Collections.Generic.List<System.Collections.Generic.List<double>> dataZero;
            // The baseline readings are taken with every output at 0 V.
            TestErrors testError = CollectADCData(out dataZero);
            if (testError != TestErrors.None)
            {
                return testError;
            }

            // The baseline is each channel's mean with every output at 0 V. Crosstalk is measured
            // as the shift away from this, so a constant channel offset does not count against the
            // tolerance.
            for (int channel = 0; channel < 8; channel++)
            {
                // The mean over that channel's 100 kept readings becomes its baseline.
                PrivoVan.statistics dataStats = new PrivoVan.statistics(dataZero[channel].ToArray());
                baseLine[channel] += dataStats.mean();
            }

            // A new zeroed array is made, so Math.Max below starts from 0.
            xTalk = new double[8];
            for (int channel = 0; channel < 8; channel++)
            {
                // Output 10.0V on active channel.
                if (!SetM40Analog((byte)channel, 10.0f))
                {
                    // Only one output is driven at a time. It goes back to 0 V before the next
                    // channel.
                    return TestErrors.CommsError;
                }
                // Each source settles for 100 ms before sampling.
                Thread.Sleep(100);

                System.Collections.Generic.List<System.Collections.Generic.List<double>> dataReadings;
                // All eight channels are sampled, including the driven one, which is skipped
                // below.
                testError = CollectADCData(out dataReadings);
                if (testError != TestErrors.None)
                {
                    return testError;
                }

                // Return output to 0.0V.
                if (!SetM40Analog((byte)channel, 0.0f))
                {
                    // The output returns to 0 V before processing, so the next channel starts from
                    // the baseline state.
                    return TestErrors.CommsError;
                }

                // Process results.
                for (int monitoringChannel = 0; monitoringChannel < 8; monitoringChannel++)
                {
                    // The driven channel is skipped because it reads its own 10 V. Every other
                    // channel keeps the largest shift seen while any one source was driven. For
                    // example, shifts of 0.001 and 0.003 on two runs leave 0.003.
                    if (monitoringChannel != channel) // skip feedback on active channel
                    {
                        // The mean of this channel's readings is compared against its own
                        // baseline.
                        PrivoVan.statistics dataStats = new PrivoVan.statistics(dataReadings[monitoringChannel].ToArray());
                        xTalk[monitoringChannel] = Math.Max(xTalk[monitoringChannel], Math.Abs(dataStats.mean() - baseLine[monitoringChannel]));
                    }
                }
            }

            // The flag starts from runPass, which is true at this point, and is lowered below for
            // any failing channel.
            xTalkPass = runPass;

            // Update UI.
            bool[] passed = new bool[8];
            for (int channel = 0; channel < 8; channel++)
            {
                // The comparison is strict: a value exactly equal to the tolerance fails.
                passed[channel] = xTalk[channel] < xTalkTolerance ? true : false;
                // Any failing channel fails the whole test.
                if (!passed[channel])
                {
                    xTalkPass = false;
                    runPass = false;
                }
            }

            // The arrays captured here are not written after this point, so posting asynchronously
            // still shows the final values.
            BeginInvokeSafe(new MethodInvoker(delegate()
            { 
                for (int channel = 0; channel < 8; channel++)
                {
                    // The value is formatted to five decimals before display.
                    CrosstalkDataGrid.Rows[channel].Cells[1].Value = string.Format("{0:F5}", xTalk[channel]);
                    CrosstalkDataGrid.Rows[channel].Cells[1].Style.BackColor = passed[channel] ? Color.Lime : Color.Red;
                }
            }));
          
            // export file format
            xTalkHeaderString = "Xtalk_adc2,Xtalk_adc1,";
            xTalkDataString = "";

            // The LED colour and return value follow runPass.
            if (runPass)
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    CrosstalkLED.OnColor = System.Drawing.Color.Lime;
                }));
                // None marks the tab lime.
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    CrosstalkLED.OnColor = System.Drawing.Color.Red;
                }));
                
                // TestFail marks the tab red.
                return TestErrors.TestFail;
            }
        }
        #endregion
        
        #region Helper Functions

        private void EditAcceptanceCriteriaFile_Click(object sender, EventArgs e)
        {
            // Process.Start with a file path opens it in the application the shell associates with
            // that file type.
            Process.Start(PSIApp.TestParametersIniFile);            
        }     

		/// <summary>
		/// This must run before each command is sent. A reply arriving before the flags are reset
		/// would otherwise be lost, or a previous reply would be taken as this one.
		/// </summary>
		private void PrepareForCommand()
		{			
			// A reply from an earlier command that arrives after this point would be taken as the
			// reply to the new command.
			ResponseIn = false;
			// Zero means no error, matching the success test in WaitForResponse.
			ResponseError = 0;
		}			

		/// <summary>
		/// The argument is the polling interval, not the limit. The limit is always ten times
		/// MasterTimeout. Success needs both a reply and ErrorCodes value 0.
		/// </summary>
		private bool WaitForResponse(int timeout)
		{
			// The clock is read after the command was sent, so the wait is measured from that
			// point.
			long referenceTime = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - referenceTime) < VALBEZALoop.MasterTimeout * 10))
			{
				// For example, if MasterTimeout were 50, the limit would be 500 ms, checked about
				// every 10 ms.
				Thread.Sleep(timeout);
			}
			// A timeout returns false even if a late reply arrives afterwards.
			return ResponseIn && ResponseError == 0;
		}

        /// <summary>
        /// Bit n of the mask drives digital channel n, for n from 0 to 7. For example, 22 is binary
        /// 10110, which sets channels 1, 2 and 4 high and the rest low. Bits above 7 are ignored.
        /// </summary>
        private bool SetM40TestState(uint stateMask)
        {
            // The mask starts at bit 0 and doubles each pass: 1, 2, 4 and so on up to 128.
            uint mask = 0x01;
            for (byte bit = 0; bit < 8; bit++, mask <<= 1)
            {
                // For stateMask 6, bits 1 and 2 test non-zero, so channels 1 and 2 are set high.
                bool value = ((stateMask & mask) != 0x00);
                // A failed write stops the loop. Channels already set keep their new values.
                if (!SetM40Digital(bit, value))
                {
                    return false;
                }

                // Force some time for the M40 to apply new state.
                Thread.Sleep(100);
            }

            // Setting one state costs eight commands and at least 800 ms of sleep.
            return true;
        }

		#endregion

        #region Private Members

        // Paths of the data file and the report folder.
        private static string dataFilePath = Application.StartupPath + "\\M40Data.csv";
        /// <summary>
        /// This default is used until UpdateParameters reads the file.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";
        /// <summary>
        /// Static, so this setting is shared by all tester instances.
        /// </summary>
        private static bool includeDataHeaders = false;
        /// <summary>
        /// These required versions stay at their defaults until the parameter file is read.
        /// </summary>
        private static string A500_Hardware = "";
        private static string A500_Device = "";
        private static string A500_Fpga = "";
        // Keithley controller
        private PrivoVan.Keithley238 keithley = null;
        // Response state of the last command sent to the M40.
        private bool ResponseIn = false;
        /// <summary>
        /// ResponseError is written by the reply handler and read by the wait loops on the worker
        /// thread.
        /// </summary>
        private VALBEZABoard.ErrorCodes ResponseError = 0;
        
        // Flag set when collecting IO, cleared once its finished.
        private bool CollectIO = false;
        /// <summary>
        /// This is set by m40_DeviceIOIn and read by CollectIOSample.
        /// </summary>
        private bool IOCollected = false;
        
        // Flags indicating overall test status.
        private bool digitalIOLoopbackPass = false;
        /// <summary>
        /// Each flag is false until its test first completes, so TestPassed stays false until all
        /// four have passed.
        /// </summary>
        private bool adcCalibrationPass = false;
        private bool dacCalibrationPass = false;
        /// <summary>
        /// xTalkPass feeds TestPassed together with the other three flags.
        /// </summary>
        private bool xTalkPass = false;

        /// <summary>
        /// The loopback test appends to this string on each run. It is null until first used, and
        /// concatenation treats null as empty.
        /// </summary>
        private string digitalIOLoopbackDataString;   
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds designer-created components. Dispose releases them when present.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Events are unhooked first so the board stops calling into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unhooking comes first, while the board reference is still set.
            UnhookM40Events();
            if (disposing && (components != null))
            {
                // components is disposed only when called with disposing true.
                components.Dispose();
            }
            // The base class then disposes the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetChildIndex places the tabs in order: setup at 0, then loopback, ADC, DAC and
        /// crosstalk at 4, matching RunTest's cases.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DigitalIOLoopbackTab = new System.Windows.Forms.TabPage();
            this.RunDigitalIOLoopbackButton = new System.Windows.Forms.Button();
            this.DigitalIOLoopbackLED = new PrivoVan.Screen_Controls.valbezaLED();
            this.label10 = new System.Windows.Forms.Label();
            this.DigitalIOLoopbackDataGrid = new System.Windows.Forms.DataGridView();
            this.DigitalIOLoopbackTestColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DigitalIOLoopbackResultColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ADCCalibrationTab = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.ADCCalibrationDataGrid = new System.Windows.Forms.DataGridView();
            this.ADCCalibrationTestColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ADCCalibrationADC1SlopeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ADCCalibrationADC1OffsetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ADCCalibrationADC1NoiseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Deviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RunADCCalibrationButton = new System.Windows.Forms.Button();
            this.ADCCalibrationLED = new PrivoVan.Screen_Controls.valbezaLED();
            this.label11 = new System.Windows.Forms.Label();
            this.DACCalibrationTab = new System.Windows.Forms.TabPage();
            this.DACCalibrationDataGrid = new System.Windows.Forms.DataGridView();
            this.DACCalibrationDAC1SlopeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DACCalibrationDAC1OffsetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DACCalibrationDAC1NoiseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DACCalibrationDAC2SlopeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RunDACCalibrationButton = new System.Windows.Forms.Button();
            this.DACCalibrationLED = new PrivoVan.Screen_Controls.valbezaLED();
            this.label12 = new System.Windows.Forms.Label();
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.VersionNumber = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.CrosstalkDataGrid = new System.Windows.Forms.DataGridView();
            this.RunCrosstalkButton = new System.Windows.Forms.Button();
            this.CrosstalkLED = new PrivoVan.Screen_Controls.valbezaLED();
            this.label13 = new System.Windows.Forms.Label();
            this.CrosstalkxTalk1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CrosstalkxTalk2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TesterTabControl.SuspendLayout();
            this.DigitalIOLoopbackTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DigitalIOLoopbackDataGrid)).BeginInit();
            this.ADCCalibrationTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ADCCalibrationDataGrid)).BeginInit();
            this.DACCalibrationTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DACCalibrationDataGrid)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CrosstalkDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Controls.Add(this.DigitalIOLoopbackTab);
            this.TesterTabControl.Controls.Add(this.ADCCalibrationTab);
            this.TesterTabControl.Controls.Add(this.DACCalibrationTab);
            this.TesterTabControl.Controls.Add(this.tabPage1);
            this.TesterTabControl.Dock = System.Windows.Forms.DockStyle.None;
            this.TesterTabControl.Location = new System.Drawing.Point(0, 35);
            this.TesterTabControl.Size = new System.Drawing.Size(722, 363);
            this.TesterTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.DACCalibrationTab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.ADCCalibrationTab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.DigitalIOLoopbackTab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.SetupTabPage, 0);
            // 
            // StartButton
            // 
            this.StartButton.Size = new System.Drawing.Size(75, 29);
            // 
            // CancelButton
            // 
            this.CancelButton.Size = new System.Drawing.Size(75, 29);
            // 
            // FileButton
            // 
            this.FileButton.Size = new System.Drawing.Size(75, 29);
            // 
            // ResetButton
            // 
            this.ResetButton.Size = new System.Drawing.Size(75, 29);
            // 
            // SetupTabPage
            // 
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Size = new System.Drawing.Size(714, 334);
            // 
            // ProcedureButton
            // 
            this.ProcedureButton.Size = new System.Drawing.Size(75, 29);
            // 
            // DigitalIOLoopbackTab
            // 
            this.DigitalIOLoopbackTab.BackColor = System.Drawing.SystemColors.Control;
            this.DigitalIOLoopbackTab.Controls.Add(this.RunDigitalIOLoopbackButton);
            this.DigitalIOLoopbackTab.Controls.Add(this.DigitalIOLoopbackLED);
            this.DigitalIOLoopbackTab.Controls.Add(this.label10);
            this.DigitalIOLoopbackTab.Controls.Add(this.DigitalIOLoopbackDataGrid);
            this.DigitalIOLoopbackTab.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DigitalIOLoopbackTab.Location = new System.Drawing.Point(4, 25);
            this.DigitalIOLoopbackTab.Name = "DigitalIOLoopbackTab";
            this.DigitalIOLoopbackTab.Padding = new System.Windows.Forms.Padding(3);
            this.DigitalIOLoopbackTab.Size = new System.Drawing.Size(714, 334);
            this.DigitalIOLoopbackTab.TabIndex = 2;
            this.DigitalIOLoopbackTab.Text = "Digital IO Loopback";
            // 
            // RunDigitalIOLoopbackButton
            // 
            this.RunDigitalIOLoopbackButton.Location = new System.Drawing.Point(3, 265);
            this.RunDigitalIOLoopbackButton.Name = "RunDigitalIOLoopbackButton";
            this.RunDigitalIOLoopbackButton.Size = new System.Drawing.Size(75, 25);
            this.RunDigitalIOLoopbackButton.TabIndex = 105;
            this.RunDigitalIOLoopbackButton.Text = "Run";
            this.RunDigitalIOLoopbackButton.UseVisualStyleBackColor = true;
            this.RunDigitalIOLoopbackButton.Click += new System.EventHandler(this.RunDigitalIOLoopbackButton_Click);
            // 
            // DigitalIOLoopbackLED
            // 
            this.DigitalIOLoopbackLED.Border = NationalInstruments.UI.Border.None;
            this.DigitalIOLoopbackLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DigitalIOLoopbackLED.channel = null;
            this.DigitalIOLoopbackLED.channelUniqueID = null;
            this.DigitalIOLoopbackLED.LEDStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigitalIOLoopbackLED.Location = new System.Drawing.Point(6, 24);
            this.DigitalIOLoopbackLED.Name = "DigitalIOLoopbackLED";
            this.DigitalIOLoopbackLED.OffColor = System.Drawing.Color.DarkGreen;
            this.DigitalIOLoopbackLED.OnColor = System.Drawing.Color.Lime;
            this.DigitalIOLoopbackLED.Readback = false;
            this.DigitalIOLoopbackLED.ReadbackChannel = null;
            this.DigitalIOLoopbackLED.Size = new System.Drawing.Size(35, 37);
            this.DigitalIOLoopbackLED.TabIndex = 104;
            this.DigitalIOLoopbackLED.Value = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(3, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(162, 16);
            this.label10.TabIndex = 103;
            this.label10.Text = "Digital IO Loopback Test";
            // 
            // DigitalIOLoopbackDataGrid
            // 
            this.DigitalIOLoopbackDataGrid.AllowUserToAddRows = false;
            this.DigitalIOLoopbackDataGrid.AllowUserToDeleteRows = false;
            this.DigitalIOLoopbackDataGrid.AllowUserToResizeColumns = false;
            this.DigitalIOLoopbackDataGrid.AllowUserToResizeRows = false;
            this.DigitalIOLoopbackDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.DigitalIOLoopbackDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DigitalIOLoopbackDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.DigitalIOLoopbackDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DigitalIOLoopbackDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DigitalIOLoopbackDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DigitalIOLoopbackDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DigitalIOLoopbackTestColumn,
            this.DigitalIOLoopbackResultColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DigitalIOLoopbackDataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.DigitalIOLoopbackDataGrid.Enabled = false;
            this.DigitalIOLoopbackDataGrid.EnableHeadersVisualStyles = false;
            this.DigitalIOLoopbackDataGrid.GridColor = System.Drawing.Color.Black;
            this.DigitalIOLoopbackDataGrid.Location = new System.Drawing.Point(170, 24);
            this.DigitalIOLoopbackDataGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DigitalIOLoopbackDataGrid.Name = "DigitalIOLoopbackDataGrid";
            this.DigitalIOLoopbackDataGrid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DigitalIOLoopbackDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DigitalIOLoopbackDataGrid.RowHeadersVisible = false;
            this.DigitalIOLoopbackDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.DigitalIOLoopbackDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DigitalIOLoopbackDataGrid.RowTemplate.DefaultCellStyle.Format = "E2";
            this.DigitalIOLoopbackDataGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.DigitalIOLoopbackDataGrid.Size = new System.Drawing.Size(229, 65);
            this.DigitalIOLoopbackDataGrid.TabIndex = 101;
            // 
            // DigitalIOLoopbackTestColumn
            // 
            this.DigitalIOLoopbackTestColumn.HeaderText = "Test";
            this.DigitalIOLoopbackTestColumn.Name = "DigitalIOLoopbackTestColumn";
            this.DigitalIOLoopbackTestColumn.ReadOnly = true;
            this.DigitalIOLoopbackTestColumn.Width = 150;
            // 
            // DigitalIOLoopbackResultColumn
            // 
            this.DigitalIOLoopbackResultColumn.HeaderText = "Result";
            this.DigitalIOLoopbackResultColumn.Name = "DigitalIOLoopbackResultColumn";
            this.DigitalIOLoopbackResultColumn.ReadOnly = true;
            this.DigitalIOLoopbackResultColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DigitalIOLoopbackResultColumn.Width = 75;
            // 
            // ADCCalibrationTab
            // 
            this.ADCCalibrationTab.BackColor = System.Drawing.SystemColors.Control;
            this.ADCCalibrationTab.Controls.Add(this.label15);
            this.ADCCalibrationTab.Controls.Add(this.ADCCalibrationDataGrid);
            this.ADCCalibrationTab.Controls.Add(this.RunADCCalibrationButton);
            this.ADCCalibrationTab.Controls.Add(this.ADCCalibrationLED);
            this.ADCCalibrationTab.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ADCCalibrationTab.Location = new System.Drawing.Point(4, 25);
            this.ADCCalibrationTab.Name = "ADCCalibrationTab";
            this.ADCCalibrationTab.Padding = new System.Windows.Forms.Padding(3);
            this.ADCCalibrationTab.Size = new System.Drawing.Size(714, 334);
            this.ADCCalibrationTab.TabIndex = 3;
            this.ADCCalibrationTab.Text = "ADC Calibration ";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(6, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(109, 16);
            this.label15.TabIndex = 112;
            this.label15.Text = "ADC Calibration";
            // 
            // ADCCalibrationDataGrid
            // 
            this.ADCCalibrationDataGrid.AllowUserToAddRows = false;
            this.ADCCalibrationDataGrid.AllowUserToDeleteRows = false;
            this.ADCCalibrationDataGrid.AllowUserToResizeColumns = false;
            this.ADCCalibrationDataGrid.AllowUserToResizeRows = false;
            this.ADCCalibrationDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.ADCCalibrationDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ADCCalibrationDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.ADCCalibrationDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9.75F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ADCCalibrationDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.ADCCalibrationDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ADCCalibrationDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ADCCalibrationTestColumn,
            this.ADCCalibrationADC1SlopeColumn,
            this.ADCCalibrationADC1OffsetColumn,
            this.ADCCalibrationADC1NoiseColumn,
            this.Deviation});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 9.75F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ADCCalibrationDataGrid.DefaultCellStyle = dataGridViewCellStyle5;
            this.ADCCalibrationDataGrid.Enabled = false;
            this.ADCCalibrationDataGrid.EnableHeadersVisualStyles = false;
            this.ADCCalibrationDataGrid.GridColor = System.Drawing.Color.Black;
            this.ADCCalibrationDataGrid.Location = new System.Drawing.Point(83, 24);
            this.ADCCalibrationDataGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ADCCalibrationDataGrid.Name = "ADCCalibrationDataGrid";
            this.ADCCalibrationDataGrid.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 9.75F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ADCCalibrationDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.ADCCalibrationDataGrid.RowHeadersVisible = false;
            this.ADCCalibrationDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.ADCCalibrationDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ADCCalibrationDataGrid.RowTemplate.DefaultCellStyle.Format = "E2";
            this.ADCCalibrationDataGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.ADCCalibrationDataGrid.Size = new System.Drawing.Size(517, 204);
            this.ADCCalibrationDataGrid.TabIndex = 110;
            // 
            // ADCCalibrationTestColumn
            // 
            this.ADCCalibrationTestColumn.HeaderText = "Channel";
            this.ADCCalibrationTestColumn.Name = "ADCCalibrationTestColumn";
            this.ADCCalibrationTestColumn.ReadOnly = true;
            this.ADCCalibrationTestColumn.Width = 75;
            // 
            // ADCCalibrationADC1SlopeColumn
            // 
            this.ADCCalibrationADC1SlopeColumn.HeaderText = "Gain";
            this.ADCCalibrationADC1SlopeColumn.Name = "ADCCalibrationADC1SlopeColumn";
            this.ADCCalibrationADC1SlopeColumn.ReadOnly = true;
            this.ADCCalibrationADC1SlopeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ADCCalibrationADC1SlopeColumn.Width = 110;
            // 
            // ADCCalibrationADC1OffsetColumn
            // 
            this.ADCCalibrationADC1OffsetColumn.HeaderText = "Offset(V)";
            this.ADCCalibrationADC1OffsetColumn.Name = "ADCCalibrationADC1OffsetColumn";
            this.ADCCalibrationADC1OffsetColumn.ReadOnly = true;
            this.ADCCalibrationADC1OffsetColumn.Width = 110;
            // 
            // ADCCalibrationADC1NoiseColumn
            // 
            this.ADCCalibrationADC1NoiseColumn.HeaderText = "Noise(V P-P)";
            this.ADCCalibrationADC1NoiseColumn.Name = "ADCCalibrationADC1NoiseColumn";
            this.ADCCalibrationADC1NoiseColumn.ReadOnly = true;
            this.ADCCalibrationADC1NoiseColumn.Width = 110;
            // 
            // Deviation
            // 
            this.Deviation.HeaderText = "Max Dev(V)";
            this.Deviation.Name = "Deviation";
            this.Deviation.ReadOnly = true;
            this.Deviation.Width = 110;
            // 
            // RunADCCalibrationButton
            // 
            this.RunADCCalibrationButton.Location = new System.Drawing.Point(6, 265);
            this.RunADCCalibrationButton.Name = "RunADCCalibrationButton";
            this.RunADCCalibrationButton.Size = new System.Drawing.Size(75, 25);
            this.RunADCCalibrationButton.TabIndex = 109;
            this.RunADCCalibrationButton.Text = "Run";
            this.RunADCCalibrationButton.UseVisualStyleBackColor = true;
            this.RunADCCalibrationButton.Click += new System.EventHandler(this.RunADCCalibration_Click);
            // 
            // ADCCalibrationLED
            // 
            this.ADCCalibrationLED.Border = NationalInstruments.UI.Border.None;
            this.ADCCalibrationLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ADCCalibrationLED.channel = null;
            this.ADCCalibrationLED.channelUniqueID = null;
            this.ADCCalibrationLED.LEDStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ADCCalibrationLED.Location = new System.Drawing.Point(9, 24);
            this.ADCCalibrationLED.Name = "ADCCalibrationLED";
            this.ADCCalibrationLED.OffColor = System.Drawing.Color.DarkGreen;
            this.ADCCalibrationLED.OnColor = System.Drawing.Color.Lime;
            this.ADCCalibrationLED.Readback = false;
            this.ADCCalibrationLED.ReadbackChannel = null;
            this.ADCCalibrationLED.Size = new System.Drawing.Size(35, 37);
            this.ADCCalibrationLED.TabIndex = 108;
            this.ADCCalibrationLED.Value = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(6, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(109, 16);
            this.label11.TabIndex = 107;
            this.label11.Text = "ADC Calibration";
            // 
            // DACCalibrationTab
            // 
            this.DACCalibrationTab.BackColor = System.Drawing.SystemColors.Control;
            this.DACCalibrationTab.Controls.Add(this.DACCalibrationDataGrid);
            this.DACCalibrationTab.Controls.Add(this.RunDACCalibrationButton);
            this.DACCalibrationTab.Controls.Add(this.DACCalibrationLED);
            this.DACCalibrationTab.Controls.Add(this.label12);
            this.DACCalibrationTab.Location = new System.Drawing.Point(4, 25);
            this.DACCalibrationTab.Name = "DACCalibrationTab";
            this.DACCalibrationTab.Padding = new System.Windows.Forms.Padding(3);
            this.DACCalibrationTab.Size = new System.Drawing.Size(714, 334);
            this.DACCalibrationTab.TabIndex = 4;
            this.DACCalibrationTab.Text = "DAC Calibration ";
            // 
            // DACCalibrationDataGrid
            // 
            this.DACCalibrationDataGrid.AllowUserToAddRows = false;
            this.DACCalibrationDataGrid.AllowUserToDeleteRows = false;
            this.DACCalibrationDataGrid.AllowUserToResizeColumns = false;
            this.DACCalibrationDataGrid.AllowUserToResizeRows = false;
            this.DACCalibrationDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.DACCalibrationDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DACCalibrationDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.DACCalibrationDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DACCalibrationDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.DACCalibrationDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DACCalibrationDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DACCalibrationDAC1SlopeColumn,
            this.DACCalibrationDAC1OffsetColumn,
            this.DACCalibrationDAC1NoiseColumn,
            this.DACCalibrationDAC2SlopeColumn,
            this.Column1});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DACCalibrationDataGrid.DefaultCellStyle = dataGridViewCellStyle8;
            this.DACCalibrationDataGrid.Enabled = false;
            this.DACCalibrationDataGrid.EnableHeadersVisualStyles = false;
            this.DACCalibrationDataGrid.GridColor = System.Drawing.Color.Black;
            this.DACCalibrationDataGrid.Location = new System.Drawing.Point(83, 24);
            this.DACCalibrationDataGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DACCalibrationDataGrid.Name = "DACCalibrationDataGrid";
            this.DACCalibrationDataGrid.ReadOnly = true;
            this.DACCalibrationDataGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DACCalibrationDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.DACCalibrationDataGrid.RowHeadersVisible = false;
            this.DACCalibrationDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.DACCalibrationDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DACCalibrationDataGrid.RowTemplate.DefaultCellStyle.Format = "E2";
            this.DACCalibrationDataGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.DACCalibrationDataGrid.Size = new System.Drawing.Size(518, 204);
            this.DACCalibrationDataGrid.TabIndex = 114;
            // 
            // DACCalibrationDAC1SlopeColumn
            // 
            this.DACCalibrationDAC1SlopeColumn.HeaderText = "Channel";
            this.DACCalibrationDAC1SlopeColumn.Name = "DACCalibrationDAC1SlopeColumn";
            this.DACCalibrationDAC1SlopeColumn.ReadOnly = true;
            this.DACCalibrationDAC1SlopeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DACCalibrationDAC1SlopeColumn.Width = 75;
            // 
            // DACCalibrationDAC1OffsetColumn
            // 
            this.DACCalibrationDAC1OffsetColumn.HeaderText = "Gain";
            this.DACCalibrationDAC1OffsetColumn.Name = "DACCalibrationDAC1OffsetColumn";
            this.DACCalibrationDAC1OffsetColumn.ReadOnly = true;
            this.DACCalibrationDAC1OffsetColumn.Width = 110;
            // 
            // DACCalibrationDAC1NoiseColumn
            // 
            this.DACCalibrationDAC1NoiseColumn.HeaderText = "Offset(V)";
            this.DACCalibrationDAC1NoiseColumn.Name = "DACCalibrationDAC1NoiseColumn";
            this.DACCalibrationDAC1NoiseColumn.ReadOnly = true;
            this.DACCalibrationDAC1NoiseColumn.Width = 110;
            // 
            // DACCalibrationDAC2SlopeColumn
            // 
            this.DACCalibrationDAC2SlopeColumn.HeaderText = "Noise(V P-P)";
            this.DACCalibrationDAC2SlopeColumn.Name = "DACCalibrationDAC2SlopeColumn";
            this.DACCalibrationDAC2SlopeColumn.ReadOnly = true;
            this.DACCalibrationDAC2SlopeColumn.Width = 110;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Max Dev(V)";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 110;
            // 
            // RunDACCalibrationButton
            // 
            this.RunDACCalibrationButton.Location = new System.Drawing.Point(6, 265);
            this.RunDACCalibrationButton.Name = "RunDACCalibrationButton";
            this.RunDACCalibrationButton.Size = new System.Drawing.Size(75, 25);
            this.RunDACCalibrationButton.TabIndex = 113;
            this.RunDACCalibrationButton.Text = "Run";
            this.RunDACCalibrationButton.UseVisualStyleBackColor = true;
            this.RunDACCalibrationButton.Click += new System.EventHandler(this.RunDACCalibrationButton_Click);
            // 
            // DACCalibrationLED
            // 
            this.DACCalibrationLED.Border = NationalInstruments.UI.Border.None;
            this.DACCalibrationLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DACCalibrationLED.channel = null;
            this.DACCalibrationLED.channelUniqueID = null;
            this.DACCalibrationLED.LEDStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DACCalibrationLED.Location = new System.Drawing.Point(9, 24);
            this.DACCalibrationLED.Name = "DACCalibrationLED";
            this.DACCalibrationLED.OffColor = System.Drawing.Color.DarkGreen;
            this.DACCalibrationLED.OnColor = System.Drawing.Color.Lime;
            this.DACCalibrationLED.Readback = false;
            this.DACCalibrationLED.ReadbackChannel = null;
            this.DACCalibrationLED.Size = new System.Drawing.Size(35, 37);
            this.DACCalibrationLED.TabIndex = 112;
            this.DACCalibrationLED.Value = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(6, 3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(109, 16);
            this.label12.TabIndex = 111;
            this.label12.Text = "DAC Calibration";
            // 
            // ReportSave
            // 
            this.ReportSave.Filter = "VALBEZA M40 Report Files|*.html";
            this.ReportSave.Title = "Save M40 Report";
            // 
            // VersionNumber
            // 
            this.VersionNumber.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionNumber.Location = new System.Drawing.Point(596, 0);
            this.VersionNumber.Name = "VersionNumber";
            this.VersionNumber.Size = new System.Drawing.Size(126, 22);
            this.VersionNumber.TabIndex = 8;
            this.VersionNumber.Text = "Version";
            this.VersionNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.CrosstalkDataGrid);
            this.tabPage1.Controls.Add(this.RunCrosstalkButton);
            this.tabPage1.Controls.Add(this.CrosstalkLED);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(714, 334);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "Crosstalk";
            // 
            // CrosstalkDataGrid
            // 
            this.CrosstalkDataGrid.AllowUserToAddRows = false;
            this.CrosstalkDataGrid.AllowUserToDeleteRows = false;
            this.CrosstalkDataGrid.AllowUserToResizeColumns = false;
            this.CrosstalkDataGrid.AllowUserToResizeRows = false;
            this.CrosstalkDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.CrosstalkDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CrosstalkDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.CrosstalkDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CrosstalkDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.CrosstalkDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CrosstalkDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CrosstalkxTalk1Column,
            this.CrosstalkxTalk2Column});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.Format = "N5";
            dataGridViewCellStyle11.NullValue = null;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.CrosstalkDataGrid.DefaultCellStyle = dataGridViewCellStyle11;
            this.CrosstalkDataGrid.Enabled = false;
            this.CrosstalkDataGrid.EnableHeadersVisualStyles = false;
            this.CrosstalkDataGrid.GridColor = System.Drawing.Color.Black;
            this.CrosstalkDataGrid.Location = new System.Drawing.Point(186, 26);
            this.CrosstalkDataGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CrosstalkDataGrid.Name = "CrosstalkDataGrid";
            this.CrosstalkDataGrid.ReadOnly = true;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CrosstalkDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.CrosstalkDataGrid.RowHeadersVisible = false;
            this.CrosstalkDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.CrosstalkDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CrosstalkDataGrid.RowTemplate.DefaultCellStyle.Format = "E2";
            this.CrosstalkDataGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.CrosstalkDataGrid.Size = new System.Drawing.Size(203, 203);
            this.CrosstalkDataGrid.TabIndex = 122;
            // 
            // RunCrosstalkButton
            // 
            this.RunCrosstalkButton.Location = new System.Drawing.Point(7, 267);
            this.RunCrosstalkButton.Name = "RunCrosstalkButton";
            this.RunCrosstalkButton.Size = new System.Drawing.Size(75, 25);
            this.RunCrosstalkButton.TabIndex = 121;
            this.RunCrosstalkButton.Text = "Run";
            this.RunCrosstalkButton.UseVisualStyleBackColor = true;
            this.RunCrosstalkButton.Click += new System.EventHandler(this.RunCrosstalkButton_Click_1);
            // 
            // CrosstalkLED
            // 
            this.CrosstalkLED.Border = NationalInstruments.UI.Border.None;
            this.CrosstalkLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CrosstalkLED.channel = null;
            this.CrosstalkLED.channelUniqueID = null;
            this.CrosstalkLED.LEDStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.CrosstalkLED.Location = new System.Drawing.Point(10, 26);
            this.CrosstalkLED.Name = "CrosstalkLED";
            this.CrosstalkLED.OffColor = System.Drawing.Color.DarkGreen;
            this.CrosstalkLED.OnColor = System.Drawing.Color.Lime;
            this.CrosstalkLED.Readback = false;
            this.CrosstalkLED.ReadbackChannel = null;
            this.CrosstalkLED.Size = new System.Drawing.Size(35, 37);
            this.CrosstalkLED.TabIndex = 120;
            this.CrosstalkLED.Value = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(7, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 16);
            this.label13.TabIndex = 119;
            this.label13.Text = "Crosstalk";
            // 
            // CrosstalkxTalk1Column
            // 
            dataGridViewCellStyle13.Format = "N5";
            this.CrosstalkxTalk1Column.DefaultCellStyle = dataGridViewCellStyle13;
            this.CrosstalkxTalk1Column.HeaderText = "Channel";
            this.CrosstalkxTalk1Column.Name = "CrosstalkxTalk1Column";
            this.CrosstalkxTalk1Column.ReadOnly = true;
            this.CrosstalkxTalk1Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CrosstalkxTalk1Column.Width = 75;
            // 
            // CrosstalkxTalk2Column
            // 
            dataGridViewCellStyle14.Format = "N5";
            this.CrosstalkxTalk2Column.DefaultCellStyle = dataGridViewCellStyle14;
            this.CrosstalkxTalk2Column.HeaderText = "xTalk (V)";
            this.CrosstalkxTalk2Column.Name = "CrosstalkxTalk2Column";
            this.CrosstalkxTalk2Column.ReadOnly = true;
            this.CrosstalkxTalk2Column.Width = 125;
            // 
            // VALBEZA_M40BoardTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.VersionNumber);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "VALBEZA_M40BoardTester";
            this.Size = new System.Drawing.Size(725, 401);
            this.Controls.SetChildIndex(this.TesterTabControl, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.ReloadParameters, 0);
            this.Controls.SetChildIndex(this.StartButton, 0);
            this.Controls.SetChildIndex(this.FileButton, 0);
            this.Controls.SetChildIndex(this.ResetButton, 0);
            this.Controls.SetChildIndex(this.ProcedureButton, 0);
            this.Controls.SetChildIndex(this.VersionNumber, 0);
            this.TesterTabControl.ResumeLayout(false);
            this.DigitalIOLoopbackTab.ResumeLayout(false);
            this.DigitalIOLoopbackTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DigitalIOLoopbackDataGrid)).EndInit();
            this.ADCCalibrationTab.ResumeLayout(false);
            this.ADCCalibrationTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ADCCalibrationDataGrid)).EndInit();
            this.DACCalibrationTab.ResumeLayout(false);
            this.DACCalibrationTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DACCalibrationDataGrid)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CrosstalkDataGrid)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This tab is the second page, index 1, in the tab control.
        /// </summary>
        private System.Windows.Forms.TabPage DigitalIOLoopbackTab;
        private System.Windows.Forms.TabPage ADCCalibrationTab;
        private System.Windows.Forms.TabPage DACCalibrationTab;
        /// <summary>
        /// Row 0 shows the travelling-bit result and row 1 the travelling-zero result.
        /// </summary>
        private System.Windows.Forms.DataGridView DigitalIOLoopbackDataGrid;
        private PrivoVan.Screen_Controls.valbezaLED DigitalIOLoopbackLED;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button RunDigitalIOLoopbackButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn DigitalIOLoopbackTestColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DigitalIOLoopbackResultColumn;
        private System.Windows.Forms.Button RunADCCalibrationButton;
        private PrivoVan.Screen_Controls.valbezaLED ADCCalibrationLED;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// The five columns are Channel, Gain, Offset, Noise and Max Dev, in the index order the
        /// test writes.
        /// </summary>
        private System.Windows.Forms.DataGridView ADCCalibrationDataGrid;
        /// <summary>
        /// Column 0 is Channel. Columns 1 to 4 show Gain, Offset, Noise and Max Dev, whatever the
        /// column field names say.
        /// </summary>
        private System.Windows.Forms.DataGridView DACCalibrationDataGrid;
        private System.Windows.Forms.Button RunDACCalibrationButton;
        private PrivoVan.Screen_Controls.valbezaLED DACCalibrationLED;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// The save dialog's filter limits files to the html type.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog ReportSave;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DataGridViewTextBoxColumn ADCCalibrationTestColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ADCCalibrationADC1SlopeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ADCCalibrationADC1OffsetColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ADCCalibrationADC1NoiseColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Deviation;
        /// <summary>
        /// HeaderText is Channel, column 0 of the DAC grid.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn DACCalibrationDAC1SlopeColumn;
        /// <summary>
        /// HeaderText is Gain, column 1.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn DACCalibrationDAC1OffsetColumn;
        /// <summary>
        /// HeaderText is Offset, column 2.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn DACCalibrationDAC1NoiseColumn;
        /// <summary>
        /// HeaderText is Noise, column 3.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn DACCalibrationDAC2SlopeColumn;
        /// <summary>
        /// HeaderText is Max Dev, column 4.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// The constructor sets this label's text from Version_M40.
        /// </summary>
        private System.Windows.Forms.Label VersionNumber;
        /// <summary>
        /// This page is the Crosstalk tab, index 4 in the tab order.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Eight rows, one per ADC channel, are added by InitializeCrosstalk.
        /// </summary>
        private System.Windows.Forms.DataGridView CrosstalkDataGrid;
        private System.Windows.Forms.Button RunCrosstalkButton;
        private PrivoVan.Screen_Controls.valbezaLED CrosstalkLED;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DataGridViewTextBoxColumn CrosstalkxTalk1Column;
        /// <summary>
        /// This column holds the crosstalk value written as text with five decimals.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn CrosstalkxTalk2Column;

        #endregion
	}
}
