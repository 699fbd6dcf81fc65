/*
 * Drives the bench test of an I200 board from a Windows Forms tester: it resets the UI, runs seven
 * numbered tests on a worker thread, colors each tab by its result and then writes an HTML report
 * plus a CSV data row. Start and RunIndividualTest check that m10 and b10 exist and that no test
 * is running, then hand work to a new thread; ProcessTest calls RunTest, which stores each result
 * in its own field, and EvaluateTestResults combines those fields into TestPassed. Device replies
 * arrive through handlers that set shared flags such as ResponseIn, ResponseError and
 * m10IOCollected, which the waiting methods poll in 10 ms steps until a timeout. File saves only
 * after a run, through SaveReport and SaveDataFile.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.IO;

using PrivoVan;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_I200BoardTester : VALBEZABoardTester
    {
        #region I200 Methods
        private bool SetI200Password()
        {
            // Both flags are cleared before the request is sent, so the wait below only ends on a
            // reply to this request and not on one left over from an earlier call.
            ResponseIn = false;
            ResponseError = 0;

            I200.SetPassword(12345, PSIMessageConcurrency.Immediate, PSIMessagePriority.Immediate);

            // The timeout is MasterTimeout * 10 in milliseconds; for example a MasterTimeout of 50
            // gives a wait of up to 500 ms, checked every 10 ms.
            long start_time = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && HighResClock.TicksToMs(HighResClock.NowTicks) - start_time < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            // A missing reply and a reply carrying any error code other than None are both treated
            // as failure.
            if (!ResponseIn || ResponseError != VALBEZABoard.ErrorCodes.None)
                return false;

            // InitiateI200 is called only after the password reply succeeded, so its result
            // decides the final return value.
            if (!InitiateI200())
                return false;

            return true;
        
        }
        #endregion

        #region VALBEZABoardTester Methods
        protected override bool Reset()
        {
            // InitializeSetup returns early and leaves the setup fields as they are if the I200 or
            // its serial number is null.
            InitializeSetup();

            // Tab 0 goes back to the default control color; Start turns it lime when a run begins.
            TabColors[0] = SystemColors.Control;
            InitializeTabs();

            TestPassed = false;

            // Every per-test field is set to TestFail rather than None, so EvaluateTestResults
            // reports false until each test has been run again and passed.
            adcDacTestPassed = TestErrors.TestFail;
            actuatorTestPassed = TestErrors.TestFail;
            hvTestPassed = TestErrors.TestFail;
            gatesTestPassed = TestErrors.TestFail;
            calibrationtestPassed = TestErrors.TestFail;
            zeroCurrentNoizeTestPassed = TestErrors.TestFail;
            externalCalibrationTestPassed = TestErrors.TestFail;

            // The file button stays off until a full run in Test completes without being
            // cancelled.
            BeginInvokeSafe(delegate { FileButton.Enabled = false; });

            return true;
        }

        protected override bool File()
        {
            // SaveInProcess blocks a second save from starting while one is still writing.
            if (SaveInProcess) return false;
            SaveInProcess = true;
            UpdateParameters();
            // Both results are kept in locals before being combined, so the data file is still
            // written when the report fails.
            bool uut3_saved = SaveReport();
            bool datafile_saved = SaveDataFile();
            SaveInProcess = false;

            return uut3_saved && datafile_saved;
        }

        private bool SaveDataFile()
        {
            try
            {
                // Data File Strings
                setupHeaderString = "tester,device_type,serial_number,date,time,";

                // Each setup value is followed by a comma, so the next section's columns can be
                // appended directly; the header string above lists the same five fields in the
                // same order.
                setupDataString = TesterInput.Text + "," +
                                  DeviceTypeInput.Text + "," +
                                  SerialNumberInput.Text + "," +
                                  DateInput.Text + "," +
                                  TimeInput.Text + ",";

                // Data File Header Row
                string headerRow = setupHeaderString +
                                   AdcDacHeaderString +
                                   ActuatorHeaderString;
                // The high-voltage columns are added only for boards with external HV, and the
                // same test guards the data row below, so header and data keep the same column
                // count.
                if (I200.value.maxExternalHV != 0)
                    headerRow += HighVoltageHeaderString;
                // Sections are joined end to end; TrimEnd removes the trailing comma of the last
                // section so the row does not end with an empty column.
                headerRow += GatesHeaderString +
                             CalibrationCheckHeaderString +
                             ZeroCurrentNoiseHeaderString +
                             ExternalCalibrationHeaderString.TrimEnd(',');

                // Data File Data Row
                string dataRow = setupDataString +
                                 AdcDacDataString +
                                 ActuatorDataString;
                if (I200.value.maxExternalHV != 0)
                    dataRow += HighVoltageDataString;
                dataRow += GatesDataString +
                           CalibrationCheckDataString +
                           ZeroCurrentNoiseDataString +
                           ExternalCalibrationDataString.TrimEnd(',');

                // Write To File
                StreamWriter file = new StreamWriter(dataFilePath, true);
                // The file is opened in append mode, so each call adds one data row and, when
                // includeDataHeaders is set, a header row just before it.
                if (includeDataHeaders)
                    file.Write(headerRow + "\r\n");
                file.Write(dataRow + "\r\n");
                file.Close();
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Could not save data file.", "Error");
                return false;
            }

            return true;
        }

        private bool SaveReport()
        {
            // A report needs the loaded parameter file, so the save stops here with a warning and
            // returns false before any file is touched.
            if (!_parametersLoaded)
            {
                System.Windows.Forms.MessageBox.Show("Parameter File Not Loaded!", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // A null directory ends the save with false.
            string reportDirectory = GetReportDirectory(reportFileFolder);
            if (reportDirectory == null)
                return false;

            try
            {
                // Initialize File Name
                string reportFilename = "I200_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                // Spaces and slashes are stripped from the date text so it can form part of a file
                // name; the name is the prefix, the serial number and the cleaned date joined by
                // underscores.
                ReportSave.FileName = reportFilename + ".html";

                // Create Output Directory
                string workingPath = reportDirectory + "\\" + reportFilename + "_images";
                // The same suffix is added to the HTML file name and to the image folder, which
                // keeps a report paired with its own images; a null suffix ends the save.
                string suffix = GetReportSuffix(workingPath);
                if (suffix == null)
                    return false;
                string reportFile = reportFilename + suffix + ".html";
                string imageDirectory = reportFilename + "_images";
                imageDirectory = imageDirectory + suffix;
                workingPath = workingPath + suffix;
                Directory.CreateDirectory(workingPath);

                // Save Images
                PrivoVan.UI.WindowsForms.FormPrint.Save(AdcDacDataGrid, System.Drawing.Imaging.ImageFormat.Gif, workingPath + "\\AdcDacDataGrid.gif");
                // Each grid or graph is saved as a GIF inside the image folder under a fixed name,
                // which the template placeholders below are mapped onto.
                PrivoVan.UI.WindowsForms.FormPrint.Save(ActuatorDataGrid, System.Drawing.Imaging.ImageFormat.Gif, workingPath + "\\ActuatorDataGrid.gif");
                // The high-voltage grid image exists only for boards with external HV, matching
                // the conditional replacement of image003 further down.
                if (I200.value.maxExternalHV != 0)
                    PrivoVan.UI.WindowsForms.FormPrint.Save(HighVoltageDataGrid, System.Drawing.Imaging.ImageFormat.Gif, workingPath + "\\HighVoltageDataGrid.gif");
                PrivoVan.UI.WindowsForms.FormPrint.Save(GatesDataGrid, System.Drawing.Imaging.ImageFormat.Gif, workingPath + "\\GatesDataGrid.gif");
                PrivoVan.UI.WindowsForms.FormPrint.Save(CalibrationCheckGraph, System.Drawing.Imaging.ImageFormat.Gif, workingPath + "\\CalibrationCheckGraph.gif");
                PrivoVan.UI.WindowsForms.FormPrint.Save(ZeroCurrentNoiseSmallCapGraph, System.Drawing.Imaging.ImageFormat.Gif, workingPath + "\\ZeroCurrentNoiseSmallCapGraph.gif");
                PrivoVan.UI.WindowsForms.FormPrint.Save(ZeroCurrentNoiseBigCapGraph, System.Drawing.Imaging.ImageFormat.Gif, workingPath + "\\ZeroCurrentNoiseBigCapGraph.gif");
                PrivoVan.UI.WindowsForms.FormPrint.Save(ExternalCalibrationSmallCapGraph, System.Drawing.Imaging.ImageFormat.Gif, workingPath + "\\ExternalCalibrationSmallCapGraph.gif");
                PrivoVan.UI.WindowsForms.FormPrint.Save(ExternalCalibrationBigCapGraph, System.Drawing.Imaging.ImageFormat.Gif, workingPath + "\\ExternalCalibrationBigCapGraph.gif");
                // The logo is copied from the template folder next to the application into the new
                // image folder.
                System.IO.File.Copy(Application.StartupPath + "\\ReportTemplates\\ptclogo.gif", workingPath + "\\ptclogo.gif");

                // Load Report Template
                StreamReader file_reader = new StreamReader(Application.StartupPath + "\\ReportTemplates\\I200ReportTemplate.html");
                string fileString = file_reader.ReadToEnd();
                file_reader.Close();

                // Change Image Paths
                fileString = fileString.Replace("ptclogo.gif", imageDirectory + "/ptclogo.gif");
                fileString = fileString.Replace("<title>I200 Test Report</title>", "<title>I200 Test Report - serial number: " + SerialNumberInput.Text + "</title>");                
                fileString = fileString.Replace("I200ReportTemplate_files", imageDirectory);                
                fileString = fileString.Replace("image001.gif", "AdcDacDataGrid.gif");
                fileString = fileString.Replace("image002.gif", "ActuatorDataGrid.gif");
                // Without external HV the image003 reference is left unchanged, since no
                // high-voltage image was written.
                if (I200.value.maxExternalHV != 0)
                    fileString = fileString.Replace("image003.gif", "HighVoltageDataGrid.gif");
                fileString = fileString.Replace("image004.gif", "GatesDataGrid.gif");
                fileString = fileString.Replace("image005.gif", "CalibrationCheckGraph.gif");
                fileString = fileString.Replace("image006.gif", "ZeroCurrentNoiseSmallCapGraph.gif");
                fileString = fileString.Replace("image007.gif", "ZeroCurrentNoiseBigCapGraph.gif");
                fileString = fileString.Replace("image008.gif", "ExternalCalibrationSmallCapGraph.gif");
                fileString = fileString.Replace("image009.gif", "ExternalCalibrationBigCapGraph.gif");

                // Fill In Text Fields
                string testProcedureName = ProcedureFilePath;
                // Keeps only the text after the last backslash; if there is none, LastIndexOf
                // gives -1, the start index is 0 and the whole path is used.
                testProcedureName = testProcedureName.Substring(1 + testProcedureName.LastIndexOf('\\'));
                fileString = fileString.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                fileString = fileString.Replace("PUT_TEST_PROCEDURE", testProcedureName);
                fileString = fileString.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion);
                fileString = fileString.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                fileString = fileString.Replace("PUT_SERIAL", SerialNumberInput.Text);
                fileString = fileString.Replace("PUT_HARDWARE_VERSION", I200.HardwareVersion);

                System.String featuresString = "";
                // Builds the features text from jumper flags: both capacitor jumpers give "100AB
                // ", the PID jumper appends "PID", so both together give "100AB PID" and neither
                // gives an empty string.
                if (I200.value.jumper.capacitor1 && I200.value.jumper.capacitor2)
                    featuresString = "100AB ";
                if (I200.value.jumper.pid)
                    featuresString += "PID";
                fileString = fileString.Replace("PUT_FEATURES", featuresString);

                fileString = fileString.Replace("PUT_FPGA_VERSION", I200.FPGAVersion);
                fileString = fileString.Replace("PUT_DEVICE_VERSION", I200.DeviceVersion);

                // Fill In Result Fields
                string PASS = "PASS";
                string FAIL = "FAIL";
                string result = FAIL;
                // The overall result uses the TestPassed value as it stood when the save began,
                // formatted by ReportResult.
                fileString = fileString.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));

                // The four manual checks come from checkboxes and are written as PASSED or FAILED,
                // while the measured tests below use PASS or FAIL.
                fileString = fileString.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");

                fileString = fileString.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");

                fileString = fileString.Replace("PUT_USB_RESULT", TestUSB.Checked ? "PASSED" : "FAILED");

                fileString = fileString.Replace("PUT_RS232_RESULT", TestRS232.Checked ? "PASSED" : "FAILED");

                // The same pattern is used for each measured test: result is reset to FAIL and
                // switched to PASS only when that test's pass property is true.
                result = FAIL;
                if (AdcDacPass) result = PASS;
                fileString = fileString.Replace("PUT_ADC_DAC_RESULT", result);

                result = FAIL;
                if (ActuatorPass) result = PASS;
                fileString = fileString.Replace("PUT_ACTUATOR_RESULT", result);

                // Boards without external HV show N/A for the high-voltage result instead of PASS
                // or FAIL.
                if (I200.value.maxExternalHV != 0)
                {
                    result = FAIL;
                    if (HighVoltagePass) result = PASS;
                    fileString = fileString.Replace("PUT_HIGHVOLTAGE_RESULT", result);
                }
                else
                    fileString = fileString.Replace("PUT_HIGHVOLTAGE_RESULT", "N/A");

                result = FAIL;
                if (GatesPass) result = PASS;
                fileString = fileString.Replace("PUT_GATES_RESULT", result);

                result = FAIL;
                if (CalibrationCheckPass) result = PASS;
                fileString = fileString.Replace("PUT_CALIBRATION_CHECK_RESULT", result);

                result = FAIL;
                if (ZeroCurrentNoisePass) result = PASS;
                fileString = fileString.Replace("PUT_ZEROCURRENTNOISE_RESULT", result);

                result = FAIL;
                if (ExternalCalibrationPass) result = PASS;
                fileString = fileString.Replace("PUT_EXTERNALCALIBRATION_RESULT", result);

                string filepath = reportDirectory + "\\" + reportFile;
                // The full report path is kept in _reportPath once the template has been filled
                // in.
                _reportPath = filepath;
                StreamWriter file_out = new StreamWriter(filepath);
                file_out.Write(fileString);
                file_out.Close();

                // The success message is shown only after the report file has been written and
                // closed.
                MessageBox.Show(this, filepath + " written successfully.", "Success");
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }

            return true;
        }

        protected override void EnableControlButtons(bool enable)
        {
            base.EnableControlButtons(enable);
        }

        void EvaluateTestResults()
        {
            // All seven fields must equal None; when the board has no external HV, RunTest sets
            // hvTestPassed to None so it cannot block a pass.
            TestPassed = adcDacTestPassed == TestErrors.None &&
                         actuatorTestPassed == TestErrors.None &&
                         hvTestPassed == TestErrors.None &&
                         gatesTestPassed == TestErrors.None &&
                         calibrationtestPassed == TestErrors.None &&
                         zeroCurrentNoizeTestPassed == TestErrors.None &&
                         externalCalibrationTestPassed == TestErrors.None;
        }

        protected override bool Start()
        {
            // The three checks run in order and the first one that fails shows its message and
            // stops the start.
            if (m10 == null || b10 == null)
            {
                MessageBox.Show(this, "M10 or B10 object not initialized.", "Error");
                return false;
            }
            else if (testRunning)
            {
                MessageBox.Show(this, "Test in progress.", "Error");
                return false;
            }
            else if (!ValidateSetup())
            {
                MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                return false;
            }

            // UI state is set on the calling thread before the worker starts: the tab turns lime,
            // control buttons are disabled and _Cancel is cleared.
            TabColors[0] = Color.Lime;
            EnableControlButtons(false);
            InitializeTabs();
            _Cancel = false;
            UpdateParameters();

            // The sequence runs on a separate thread so the form stays responsive; Start returns
            // true as soon as the thread is launched.
            new Thread(this.Test).Start();

            return true;
        }

        /// <summary>
        /// Runs one test by index and shows its outcome as a tab color: yellow while running, lime
        /// on None, red on TestFail.
        /// </summary>
        private void ProcessTest(int test)
        {
            TabColors[test] = Color.Yellow;
            // The tab is changed before and after the test; the second call shows the color that
            // was set after the result came in.
            ChangeTab(test);
            TestErrors result = RunTest(test);

            // TestPassed is recomputed after every test, so it always reflects the fields set so
            // far.
            EvaluateTestResults();

            switch (result)
            {
                case TestErrors.None:
                    TabColors[test] = Color.Lime;
                    break;
                case TestErrors.TestFail:
                    TabColors[test] = Color.Red;
                    break;
                default:
                    // Any other result, such as a comms or Keithley error, is reported and sets
                    // _Cancel, and the tab stays yellow.
                    HandleTestErrors(result);
                    _Cancel = true;
                    break;
            }
            ChangeTab(test);
        }

        private void Test()
        {
            // Returns without touching testRunning when the boards are missing.
            if (m10 == null || b10 == null)
                return;
            
            testRunning = true;

            // Runs tests 1 to 7 in order, with a 2 s pause after each one, and stops right after a
            // test that set _Cancel.
            for (int i = 1; i < 8; i++)
            {
                ProcessTest(i);
                if (_Cancel)
                    break;
                Thread.Sleep(2000);
            }

            ChangeTab(0);
            EnableControlButtons(true);

            // This code runs on the worker thread, so the button change is sent to the UI thread;
            // the file button is enabled only for a run that was not cancelled.
            BeginInvokeSafe(delegate { if (!_Cancel) FileButton.Enabled = true; });

            testRunning = false;

        }

        #endregion

        #region VALBEZA_M10Board Methods

        /// <summary>
        /// Sends an initiate request to the M10 and waits for m10_ResponseIn to raise ResponseIn,
        /// using the same timeout as SetI200Password.
        /// </summary>
        private bool InitiateM10()
        {
            ResponseIn = false;
            ResponseError = 0;

            m10.Initiate(PSIMessagePriority.Immediate);
            
            long start_time = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && HighResClock.TicksToMs(HighResClock.NowTicks) - start_time < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            // Returns true only when a reply came in before the timeout and its error code is
            // None.
            return ResponseIn && ResponseError == VALBEZABoard.ErrorCodes.None;
        }

        /// <summary>
        /// Takes one I/O sample only while CollectM10IOSample has armed Collectm10IO; clearing that
        /// flag means later samples do not overwrite the stored state until the next request.
        /// </summary>
        void m10_DeviceIOIn(PrivoVan.PSI.Boards.VALBEZA_M10Board.DeviceDataOut io)
        {
            if (Collectm10IO)
            {
                m10IOState = io;
                Collectm10IO = false;
                m10IOCollected = true;
            }
        }

        void m10_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // The error code is stored before the flag is raised, the order the waiting loops rely
            // on when they read ResponseError after seeing ResponseIn.
            ResponseError = errorCode;
            ResponseIn = true;
        }

        #endregion

        #region Setup

        private void InitializeSetup()
        {
            if (I200 == null || I200.SystemConfiguration.serialNumber == null)
                return;

            // When called off the UI thread, the method queues itself on the UI thread and
            // returns, so the controls are only changed there.
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(InitializeSetup));
                return;
            }

            TesterInput.Text = "";
            DeviceTypeInput.Text = "I200";
            // The serial number is stored as bytes and is decoded as ASCII for the text box.
            SerialNumberInput.Text = Encoding.ASCII.GetString(I200.SystemConfiguration.serialNumber);
            // Date and time are filled from the local clock in short formats; SaveReport and
            // SaveDataFile later read these text boxes.
            DateInput.Text = System.DateTime.Now.ToShortDateString();
            TimeInput.Text = System.DateTime.Now.ToShortTimeString();
        }

        #endregion

        #region Actuator
        private void InitializeActuator()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(InitializeActuator));
                return;
            }

            // Resets the LED and leaves two empty rows in the grid.
            ActuatorLED.Value = false;
            ActuatorDataGrid.Rows.Clear();
            ActuatorDataGrid.Rows.Add(new String[] { "", "" });
            ActuatorDataGrid.Rows.Add(new String[] { "", "" });

            ActuatorDataGrid.ClearSelection();
        }
        #endregion

        #region ADC/DAC

        private void InitializeAdcDac()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(InitializeAdcDac));
                return;
            }

            AdcDacLED.Value = false;
            // Rebuilds the grid as thirteen empty two-column rows, added in groups of two, five,
            // two and four.
            AdcDacDataGrid.Rows.Clear();
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });

            AdcDacDataGrid.Rows.Add(new String[] { "", "" });
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });

            AdcDacDataGrid.Rows.Add(new String[] { "", "" });
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });

            AdcDacDataGrid.Rows.Add(new String[] { "", "" });
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });
            AdcDacDataGrid.Rows.Add(new String[] { "", "" });

            AdcDacDataGrid.ClearSelection();
        }
        #endregion

        #region HighVoltage
        void InitializeHighVoltage()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(InitializeHighVoltage));
                return;
            }

            HighVoltageLED.Value = false;
            HighVoltageDataGrid.Rows.Clear();
            // Adds ten empty rows of five cells each.
            for (int i = 0; i < 10; i++)
                HighVoltageDataGrid.Rows.Add(new String[] { "", "", "", "", "" });

            HighVoltageDataGrid.ClearSelection();
        }
        #endregion

        #region Calibration Check

        void InitializeCalibrationCheck()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(InitializeCalibrationCheck));
                return;
            }

            CalibrationCheckLED.Value = false;

            CalibrationCheckGraph.ClearData();

            // Each tolerance line is drawn as two points at x = 1 and x = 2 with the same y value,
            // which gives a flat line at the low and at the high limit.
            PlotXVals = new double[2];
            for (int i = 0; i < 2; i++) { PlotXVals[i] = i + 1; }
            PlotYVals = new double[2];
            for (int i = 0; i < 2; i++) { PlotYVals[i] = CalibrationCheck_LowTolerance; }
            CalibrationCheckLimitLowPlot.PlotXY(PlotXVals, PlotYVals);
            PlotYVals = new double[2];
            for (int i = 0; i < 2; i++) { PlotYVals[i] = CalibrationCheck_HighTolerance; }
            CalibrationCheckLimitHighPlot.PlotXY(PlotXVals, PlotYVals);
        }
        #endregion

        #region Gates
        void InitializeGates()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(InitializeGates));
                return;
            }

            GatesLED.Value = false;
            // The two rows are labeled with the gate inputs, Fiber Optic and BNC, with an empty
            // result cell next to each.
            GatesDataGrid.Rows.Clear();
            GatesDataGrid.Rows.Add(new String[] { "Fiber Optic", "" });
            GatesDataGrid.Rows.Add(new String[] { "BNC", "" });

            GatesDataGrid.ClearSelection();
        }
        #endregion

        #region Zero Current Noise

        void InitializeZeroCurrentNoise()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(InitializeZeroCurrentNoise));
                return;
            }

            // The LED is turned off, both graphs are cleared and their caption colors are reset to
            // the system caption color.
            ZeroCurrentNoiseLED.Value = false;

            ZeroCurrentNoiseSmallCapGraph.ClearData();
            ZeroCurrentNoiseBigCapGraph.ClearData();

            ZeroCurrentNoiseSmallCapGraph.CaptionBackColor = SystemColors.ActiveCaption;
            ZeroCurrentNoiseBigCapGraph.CaptionBackColor = SystemColors.ActiveCaption;

            PlotXVals = new double[2];
            double[] yach2 = new double[2];
            for (int i = 0; i < 2; i++) { PlotXVals[i] = i + 1; yach2[i] = 0; }
            PlotYVals = new double[2];
            for (int i = 0; i < 2; i++) { PlotYVals[i] = ZeroCurrentNoise_SmallCap_Tolerance; }
            PlotYVals = new double[2];
            for (int i = 0; i < 2; i++) { PlotYVals[i] = ZeroCurrentNoise_BigCap_Tolerance; }
        }
        #endregion

        #region External Calibration

        void InitializeExternalCalibration()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(InitializeExternalCalibration));
                return;
            }

            // Both graphs are given fixed captions naming the source and the capacitor used in
            // each case.
            ExternalCalibrationSmallCapGraph.Caption = "83.3 nA Source - 10 pF Capacitor";
            ExternalCalibrationBigCapGraph.Caption = "83.3 nA Source - 1000 pF Capacitor";

            ExternalCalibrationLED.Value = false;

            // The LED is turned off, both graphs are cleared and their caption colors are reset,
            // the same as in the zero current noise setup.
            ExternalCalibrationSmallCapGraph.ClearData();
            ExternalCalibrationBigCapGraph.ClearData();

            ExternalCalibrationSmallCapGraph.CaptionBackColor = SystemColors.ActiveCaption;
            ExternalCalibrationBigCapGraph.CaptionBackColor = SystemColors.ActiveCaption;

            PlotXVals = new double[2];
            double[] yach2 = new double[2];
            for (int i = 0; i < 2; i++) { PlotXVals[i] = i + 1; yach2[i] = 0; }
            PlotYVals = new double[2];
            for (int i = 0; i < 2; i++) { PlotYVals[i] = ZeroCurrentNoise_SmallCap_Tolerance; }
            PlotYVals = new double[2];
            for (int i = 0; i < 2; i++) { PlotYVals[i] = ZeroCurrentNoise_BigCap_Tolerance; }
        }
        #endregion

        #region Reset / Settle
        void InitializeResetSettle()
        {

        }
        #endregion

        #region Keithley

        private void KeithleyRunButton_Click(object sender, EventArgs e)
        {
            // A failed run is reported as a KeithleyError, which also makes HandleTestErrors
            // create a new keithley object.
            if (!keithley.Run())
                HandleTestErrors(TestErrors.KeithleyError);
        }

        private void KeithleyStopButton_Click(object sender, EventArgs e)
        {
            if (!keithley.Stop())
                HandleTestErrors(TestErrors.KeithleyError);
        }

        private void KeithleyModeSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            // On means source voltage and measure current; off means source current and measure
            // voltage.
            if (KeithleyModeSwitch.Value)
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceVoltage_MeasureCurrent;
            else
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
        }

        private void KeithleyOutputLevel_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // The new level goes to the instrument each time the numeric control changes.
            keithley.SourceLevel = KeithleyOutputLevel.Value;
        }

        #endregion

        #region Individual Tests

        /// <summary>
        /// Runs one test on a worker thread with the same setup as a full run, but does not change
        /// the file button, so a single test never enables saving.
        /// </summary>
        private void RunIndividualTestThread()
        {
            testRunning = true;
            EnableControlButtons(false);
            _Cancel = false;
            UpdateParameters();

            ProcessTest(individualTestIndex);

            EnableControlButtons(true);
            testRunning = false;
        }

        /// <summary>
        /// Guards like Start, except that the setup fields are not checked; the index goes into a
        /// field because the thread method takes no argument.
        /// </summary>
        private void RunIndividualTest(int index)
        {
            if (m10 == null || b10 == null)
            {
                MessageBox.Show(this, "M10 or B10 object not initialized.", "Error");
                return;
            }

            if (testRunning)
            {
                MessageBox.Show(this, "Test in progress.", "Error");
                return;
            }

            individualTestIndex = index;

            new Thread(RunIndividualTestThread).Start();
        }

        // run test at supplied index
        private TestErrors RunTest(int index)
        {
            switch (index)
            {
                case 1:
                    // Each case stores the result in its own field and returns it, which is what
                    // EvaluateTestResults then reads.
                    return adcDacTestPassed = RunAdcDacTest();
                case 2:
                    return actuatorTestPassed = RunActuatorTest();
                case 3:
                    // When the board has no external HV, the high-voltage test is skipped and
                    // counted as passed.
                    if (I200.value.maxExternalHV != 0)
                        return hvTestPassed = RunHighVoltageTest();
                    else
                        return hvTestPassed = TestErrors.None;
                case 4:
                    return gatesTestPassed = RunGatesTest();
                case 5:
                    return calibrationtestPassed = RunCalibrationCheck();
                case 6:
                    return zeroCurrentNoizeTestPassed = RunZeroCurrentNoise();
                case 7:
                    return externalCalibrationTestPassed = RunExternalCalibration();
                default:
                    // For any other index, TestPassed is worked out from the pass properties, with
                    // the high-voltage result checked only when the board has external HV, and
                    // None is returned.
                    TestPassed = AdcDacPass && ActuatorPass && GatesPass && CalibrationCheckPass && ZeroCurrentNoisePass;
                    if (I200.value.maxExternalHV != 0 && !HighVoltagePass)
                        TestPassed = false;
                    return TestErrors.None;
            }
        }

        void HandleTestErrors(TestErrors error)
        {
            // None and Cancelled are not shown; every other error gets a message, with set texts
            // for comms and Keithley errors and the enum name otherwise.
            if (error != TestErrors.None && error != TestErrors.Cancelled)
            {
                MethodInvoker action = delegate
                {
                    MessageBox.Show(this, error == TestErrors.CommsError ? "Communication with device failed." : error == TestErrors.KeithleyError ? "Communication with Keithley failed." : error.ToString(), "Error");
                };
                // The message box is posted to the UI thread because this method is called from
                // worker threads.
                BeginInvokeSafe(action);
                if (error == TestErrors.KeithleyError)
                    keithley = new PrivoVan.Keithley238(0, 16);
            }
        }

        private void RunAdcDacButton_Click(object sender, EventArgs e)
        {
            // Each button starts the matching RunTest index, one to five.
            RunIndividualTest(1);
        }

        private void RunActuator_Click(object sender, EventArgs e)
        {
            RunIndividualTest(2);
        }

        private void RunHighVoltageButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(3);
        }

        private void RunGatesButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(4);
        }

        private void CalibrationCheckButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(5);
        }
        #endregion

        #region Utility Methods

        bool CollectM10IOSample()
        {
            // The collected flag is cleared before collection is armed, so the wait below only
            // ends on a sample taken after this call.
            m10IOCollected = false;
            Collectm10IO = true;

            long start_time = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!m10IOCollected && HighResClock.TicksToMs(HighResClock.NowTicks) - start_time < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);
            // Returns false when no sample arrived within MasterTimeout * 10 ms.
            return m10IOCollected;
        }

        bool CollectI200IOSample()
        {
            // Follows the same pattern for the I200: the flag is cleared, collection is armed and
            // the flag is polled until it is set by an I/O handler or the timeout ends.
            I200IOCollected = false;
            CollectI200IO = true;

            long start_time = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!I200IOCollected && HighResClock.TicksToMs(HighResClock.NowTicks) - start_time < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);
            return I200IOCollected;

        }

        #endregion
    }
}
