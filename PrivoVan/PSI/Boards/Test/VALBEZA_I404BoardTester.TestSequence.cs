/*
 * Drives an I404 board test station. The Start path and the single-test buttons launch worker
 * threads that run numbered tests, color each tab by outcome and fold the per-test pass flags into
 * an overall result. Board commands share one pattern: clear ResponseIn and ResponseError, send a
 * command, then poll until the response handler sets ResponseIn or ten times the loop's master
 * timeout, in milliseconds, passes. Because those two fields are shared, only one such command can
 * be awaited at a time. After a run, the File path captures the result grids as GIF images and
 * fills an HTML template to write a report.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.UI;
using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;



namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_I404BoardTester : VALBEZABoardTester
    {

    #region --- Board Commands ---

        /// <summary>
        /// Runs calibration in three stages and returns true only if both the calibrate command and
        /// the final calibration read are acknowledged without error. The middle wait on Pending is
        /// bounded at 60 s, and the read is sent once Pending clears or that limit passes.
        /// </summary>
        private bool GetI404Calibration()
        {          
            // Clearing the shared flags first means this wait starts from a clean state rather
            // than from a previous command's leftover response.
            ResponseIn = false;
            ResponseError = PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError;
            I404.Calibrate();
            // Times are in milliseconds, and the loop gives up after MasterTimeout*10 ms; if
            // MasterTimeout were 200, that is 2000 ms. The 1 ms sleeps keep the thread from
            // spinning.
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while((!ResponseIn) && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks <(VALBEZALoop.MasterTimeout*10)))
                Thread.Sleep(1);
            // A timeout and an error code from the board both count as failure, and in either case
            // the calibration values are not requested.
            if((!ResponseIn) || (ResponseError != PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError))
                return false;

            // wait 3 seconds for calibration values to propagate
            Thread.Sleep(3000);
            startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            // Waits while the board reports pending work, for up to 60000 ms.
            while (I404.Pending && HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < 60000)
                Thread.Sleep(1);

            /* now get that calibration data */
            ResponseIn = false;
            ResponseError = PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError;
            I404.GetCalibration(0);
            startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < (VALBEZALoop.MasterTimeout * 10)))
                Thread.Sleep(1);
            // Success needs both an acknowledgement within the timeout and NoError. A reply that
            // arrives after the timeout still yields false here.
            return (ResponseIn && (ResponseError == PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError));

        }

        /// <summary>
        /// Requests the external bias and returns only whether the request was acknowledged without
        /// error, not the value itself. It polls in 10 ms steps, coarser than the calibration
        /// waits.
        /// </summary>
        private bool GetI404Voltage()
        {
            ResponseIn = false;
            ResponseError = PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError;
            I404.GetExternalBias();
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < (VALBEZALoop.MasterTimeout * 10)))
                Thread.Sleep(10);

            return (ResponseIn && (ResponseError == PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError));
        }

        /// <summary>
        /// Sends the password command, waits for its acknowledgement, then re-initiates the board.
        /// Because &amp;&amp; short-circuits, InitiateI404 runs only when the password step
        /// succeeded, and the result is true only if both steps did.
        /// </summary>
        private bool SetI404Password()
        {
            ResponseIn = false;
            ResponseError = PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError;
            I404.SetPassword(12345);
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < (VALBEZALoop.MasterTimeout * 10)))
                Thread.Sleep(10);
            return (ResponseIn && (ResponseError == PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError) && InitiateI404());
        }

    #endregion

    #region --- User Controls ---

        /// <summary>
        /// Returns the window to its pre-test state: the setup fields are refilled from the board,
        /// the setup tab loses its highlight and the tabs are reinitialized. The File button stays
        /// disabled until a later full run finishes without cancellation. Always returns true.
        /// </summary>
        protected override bool Reset()
        {
            InitializeSetup();            
            TabColors[0] = SystemColors.Control;
            InitializeTabs();
            // The change goes through BeginInvokeSafe, the same route the Initialize methods use
            // when they are called off the UI thread.
            BeginInvokeSafe((MethodInvoker)delegate { FileButton.Enabled = false; });
            return true;
        }

        /// <summary>
        /// SaveInProcess guards against reentry, so a second File call during a save returns false
        /// at once. Parameters are refreshed before saving so the report uses current values.
        /// </summary>
        protected override bool File()
        {
            if (SaveInProcess)
                return false;

            SaveInProcess = true;
            UpdateParameters();
            var success = SaveReport();
            SaveInProcess = false;
            return success;
        }

    #endregion

    #region --- Commands ---

        /// <summary>
        /// Writes the HTML report and its image folder. Returns false when no parameter file is
        /// loaded or when the report directory or suffix helper returns null. Any exception inside
        /// the try is shown to the user instead of propagating and also yields false.
        /// </summary>
        private bool SaveReport()
        {
            if (!_parametersLoaded)
            {
                MessageBox.Show("Parameter File Not Loaded!", "WARNING!", MessageBoxButtons.OK,  MessageBoxIcon.Hand);
                return false;
            }

            var directory = GetReportDirectory(reportFileFolder);
            if (directory == null) return false;
            
            try
            {
                // The base name is "I404_", the serial text, "_" and the date text with spaces and
                // slashes stripped, so a date shaped "d/m/y" contributes "dmy" and adds no path
                // separators.
                string filename = "I404_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                // ReportSave gets the unsuffixed name. The file actually written uses the suffixed
                // name built below.
                ReportSave.FileName = filename + ".html";
                string path = directory + "\\" + filename + "_images";
                // The suffix is chosen against the images folder path, and null aborts the save.
                // The folder and the HTML file then carry the same suffix, so template links built
                // from _filename_images match the folder on disk.
                string suffix = GetReportSuffix(path);
                if (suffix == null) return false;

                var _filename_images = filename + "_images" + suffix;
                filename += suffix + ".html";
                path = path + suffix;

                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(path);

                // save large cap calibration table
                ExternalCalibrationTabControl.TabPages.Remove(ExternalCalibrationSmallCapTabPage);
                // With the small-cap page removed, the tab control shows only the large-cap page,
                // so the captured image holds that table alone.
                FormPrint.Save(ExternalCalibrationTabControl, ImageFormat.Gif, path + "\\ExternalCalLargeCapGrid.gif");
                // The removed page is added back right after capture so that both pages exist for
                // the next step. Add appends each page at the end of the tab collection.
                ExternalCalibrationTabControl.TabPages.Add(ExternalCalibrationSmallCapTabPage);

                // save small cap calibration table
                ExternalCalibrationTabControl.TabPages.Remove(ExternalCalibrationLargeCapTabPage);
                FormPrint.Save(ExternalCalibrationTabControl, ImageFormat.Gif, path + "\\ExternalCalSmallCapGrid.gif");
                ExternalCalibrationTabControl.TabPages.Add(ExternalCalibrationLargeCapTabPage);

                // save high voltage results if test ran
                if (runHV)
                    FormPrint.Save(HighVoltageDataGrid, ImageFormat.Gif, path + "\\HighVoltageDataGrid.gif");

                // save gates results
                FormPrint.Save(GatesDataGrid, ImageFormat.Gif, path + "\\GatesDataGrid.gif");

                // save calibration check results
                FormPrint.Save(CalibrationDataGrid, ImageFormat.Gif, path + "\\CalibrationDataGrid.gif");
    
                // save zero current noise results
                FormPrint.Save(ZeroCurrentSmallCapGroupBox, ImageFormat.Gif, path + "\\ZeroCurrentSmallCapDataGrid.gif");
                FormPrint.Save(ZeroCurrentLargeCapGroupBox, ImageFormat.Gif, path + "\\ZeroCurrentLargeCapDataGrid.gif");
                
                // save pulse rate results
                FormPrint.Save(PulseRateSmallCapTabControl, ImageFormat.Gif, path + "\\PulseRateSmallCapDataGrid.gif");
                FormPrint.Save(PulseRateLargeCapTabControl, ImageFormat.Gif, path + "\\PulseRateLargeCapDataGrid.gif");
               
                // replicate original directory structure
                System.IO.File.Copy(Application.StartupPath + "\\ReportTemplates\\ptclogo.gif",  path + "\\ptclogo.gif");

                // put report contents into string
                StreamReader sr = new StreamReader(Application.StartupPath + "\\ReportTemplates\\I404ReportTemplate.html");
                string html = sr.ReadToEnd();
                sr.Close();

                // modify image links
                html = html.Replace("ptclogo.gif", _filename_images + "/ptclogo.gif");
                html = html.Replace("<title>I404 Test Report</title>", "<title>I404 Test Report - serial number: " + SerialNumberInput.Text + "</title>");
                // The template's image folder name becomes the suffixed images folder, and each
                // numbered image placeholder below maps to one captured grid. String.Replace swaps
                // every occurrence.
                html = html.Replace("I404ReportTemplate_files", _filename_images);
                html = html.Replace("image002.gif", "GatesDataGrid.gif");
                html = html.Replace("image003.gif", "CalibrationDataGrid.gif");
                html = html.Replace("image004.gif", "ZeroCurrentSmallCapDataGrid.gif");
                html = html.Replace("image005.gif", "ZeroCurrentLargeCapDataGrid.gif");
                html = html.Replace("image006.gif", "ExternalCalSmallCapGrid.gif");
                html = html.Replace("image007.gif", "ExternalCalLargeCapGrid.gif");
                html = html.Replace("image008.gif", "PulseRateSmallCapDataGrid.gif");
                html = html.Replace("image009.gif", "PulseRateLargeCapDataGrid.gif");
                // The high voltage image placeholder is replaced only when that test was enabled,
                // matching the capture step above.
                if (runHV)
                    html = html.Replace("image010.gif", "HighVoltageDataGrid.gif");

                // get current test procedure file
                var path_array = ProcedureFilePath.Split('\\');
                // Takes the text after the last backslash, which is the procedure file name. A
                // path with no backslash yields the whole string.
                var _currentTestProcedure = path_array[path_array.Length - 1];

                // modify html fields
                html = html.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                html = html.Replace("PUT_TEST_PROCEDURE", _currentTestProcedure);
                html = html.Replace("PUT_DIAGNOSTIC_VERSION", PrivoVan.PSI.PSIApp.DiagnosticVersion);
                html = html.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                html = html.Replace("PUT_SERIAL", SerialNumberInput.Text);
                html = html.Replace("PUT_HARDWARE_VERSION", I404.HardwareVersion);
                html = html.Replace("PUT_FPGA_VERSION", I404.FPGAVersion);
                html = html.Replace("PUT_DEVICE_VERSION", I404.DeviceVersion);
                html = html.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));
                // The checkbox items are written as PASSED or FAILED, while the per-test results
                // below use PASS or FAIL.
                html = html.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");
                html = html.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");
                html = html.Replace("PUT_RS232_RESULT", TestRS232.Checked ? "PASSED" : "FAILED");

                const string yes = "PASS";
                const string no = "FAIL";
                // Each result starts as FAIL and becomes PASS only when its flag is set.
                var result = no;
                if (GatesPass)
                    result = yes;
                html = html.Replace("PUT_GATES_RESULT", result);

                // When the high voltage test was not enabled, its field reads N/A rather than
                // FAIL, consistent with RunTest skipping test 6 in that case.
                if (runHV)
                {
                    result = no;
                    if (HighVoltagePass)
                        result = yes;
                    html = html.Replace("PUT_HIGHVOLTAGE_RESULT", result);
                }else
                    html = html.Replace("PUT_HIGHVOLTAGE_RESULT", "N/A");

                result = no;
                if (GatesPass)
                    result = yes;
                html = html.Replace("PUT_GATES_RESULT", result);

                result = no;
                if (CalibrationCheckPass)
                    result = yes;
                html = html.Replace("PUT_CALIBRATION_RESULT", result);

                result = no;
                if (ZeroCurrentNoisePass)
                    result = yes;
                html = html.Replace("PUT_ZEROCURRENTNOISE_RESULT", result);
                
                result = no;
                if (ExternalCalibrationPass)
                    result = yes;
                html = html.Replace("PUT_EXTERNALCURRENT_CHECK_RESULT", result);
                
                result = no;
                if (PulseRatePass)
                    result = yes;
                html = html.Replace("PUT_PULSERATE_RESULT", result);

                // write report to file
                var filenameUsed = directory + "\\" + filename;
                // _reportPath keeps the full path of the last report written.
                _reportPath = filenameUsed;
                var sw = new StreamWriter(filenameUsed);
                sw.Write(html);
                sw.Close();

                MessageBox.Show(this, filenameUsed + " written successfully.", "Success");
                return true;
            }
            catch (Exception e)
            {
                // Failures in image capture, the logo copy, the template read or the report write
                // all end here. File.Copy without overwrite throws if the logo already exists in
                // the images folder, and that case also lands here.
                MessageBox.Show(this, "Could not save report:\n" + e.Message, "Error");
                return false;
            }
        }

    #endregion

    #region --- Test Sequence Commands ---

        protected override void EnableControlButtons(bool enable)
        {
            base.EnableControlButtons(enable);
            BeginInvokeSafe( (MethodInvoker)delegate
                                 {
                                 });
        }

        /// <summary>
        /// Entry point for a full run. It refuses with a message box when the M10 object is
        /// missing, a test is running or setup validation fails. Otherwise it highlights the setup
        /// tab, locks the buttons, clears cancellation, refreshes parameters and starts Test on a
        /// new named thread, returning before the tests finish.
        /// </summary>
        protected override bool Start()
        {
            if (m10 == null)
            {
                MessageBox.Show(this, "M10 object not initialized.", "Error");
                return false;
            }

            if (testRunning)
            {
                MessageBox.Show(this, "Test in progress.", "Error");
                return false;
            }

            if (!ValidateSetup())
            {
                MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                return false;
            }

            TabColors[0] = Color.Lime;
            EnableControlButtons(false);
            InitializeTabs();
            _Cancel = false;
            UpdateParameters();
            new Thread(Test) {Name = "IC404_Test"}.Start();
            return true;
        }

        /// <summary>
        /// Runs one numbered test and shows its outcome: the tab is yellow while running, lime on
        /// None and red on TestFail. Any other error is reported through HandleTestErrors and sets
        /// _Cancel, which stops a full sequence after this test; the tab then stays yellow.
        /// </summary>
        private void ProcessTest(int test)
        {
            TabColors[test] = Color.Yellow;
            ChangeTab(test);
            // RunTest turns exceptions into TestFail, so a test that throws marks its tab red
            // rather than cancelling the run.
            var error = RunTest(test);

            switch (error)
            {
                case TestErrors.None:
                    TabColors[test] = Color.Lime;
                    break;
                case TestErrors.TestFail:
                    TabColors[test] = Color.Red;
                    break;
                default:
                    HandleTestErrors(error);
                    _Cancel = true;
                    break;
            }

            // The overall result is recomputed after every test and is true only when all five
            // flags hold. The high voltage flag counts only when runHV is set.
            TestPassed = (GatesPass) &&
                         (CalibrationCheckPass) &&
                         (ZeroCurrentNoisePass) &&
                         (ExternalCalibrationPass) &&
                         (PulseRatePass);
            if (runHV && (!HighVoltagePass))
                TestPassed = false;
            ChangeTab(test);    
        }

        /// <summary>
        /// Worker-thread body for a full run. It runs tests 1 to 6 in order with a 2 s pause
        /// between them and stops early when a test sets _Cancel. The File button is enabled only
        /// when the run was not cancelled, and testRunning is cleared last.
        /// </summary>
        private void Test()
        {
            testRunning = true;

            // The indices match RunTest's switch: 1 gates, 2 calibration check, 3 zero current
            // noise, 4 external calibration, 5 pulse rate and 6 high voltage.
            for (int test = 1; test < 7; test++)
            {
                ProcessTest(test);
                if (_Cancel)
                    break;
                Thread.Sleep(2000);
            }

            ChangeTab(0);
            EnableControlButtons(true);
            if (!_Cancel) BeginInvokeSafe((MethodInvoker)delegate { FileButton.Enabled = true; });
            testRunning = false;
        }

        /// <summary>
        /// Uses the same send-and-poll pattern on the I404 Initiate command. SetI404Password calls
        /// it after the password is acknowledged.
        /// </summary>
        private bool InitiateI404()
        {
            ResponseIn = false;
            ResponseError = PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError;
            I404.Initiate();
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < (VALBEZALoop.MasterTimeout * 10)))
                Thread.Sleep(10);
            return (ResponseIn && (ResponseError == PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError));
        }

        /// <summary>
        /// Uses the same send-and-poll pattern on the B10 Initiate command and returns true only
        /// for an acknowledgement with NoError within the timeout.
        /// </summary>
        private bool InitiateB10()
        {
            ResponseIn = false;
            ResponseError = PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError;
            b10.Initiate();
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < (VALBEZALoop.MasterTimeout * 10)))
                Thread.Sleep(10);
            return (ResponseIn && (ResponseError == PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError));
        }

        /// <summary>
        /// Uses the same send-and-poll pattern on the M10 Initiate command and has the same timeout
        /// and success rule.
        /// </summary>
        private bool InitiateM10()
        {
            ResponseIn = false;
            ResponseError = PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError;
            m10.Initiate();
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < (VALBEZALoop.MasterTimeout * 10)))
                Thread.Sleep(10);
            return (ResponseIn && (ResponseError == PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes.NoError));
        }

       
        

        /// <summary>
        /// Captures one IO sample on request. CollectM10IOSample sets Collectm10IO, the next
        /// arriving sample is stored in m10IOState, and the flag is cleared so that later samples
        /// don't overwrite it until another request.
        /// </summary>
        void m10_DeviceIOIn(VALBEZA_M10Board.DeviceDataOut io)
        {
            if (Collectm10IO)
            {
                m10IOState = io;
                Collectm10IO = false;
                m10IOCollected = true;
            }
        }

        /// <summary>
        /// Completion callback for board commands. The error code is stored first and ResponseIn
        /// last, because ResponseIn is the flag the wait loops check.
        /// </summary>
        void m10_ResponseIn(PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes errorCode)
        {
            ResponseError = errorCode;
            ResponseIn = true;
        }

        /// <summary>
        /// Fills the setup fields from the board and does nothing without a board or a serial
        /// number. Off the UI thread, it requeues itself there. The serial bytes are decoded as
        /// ASCII, the tester field is cleared, and the date and time take the current local values.
        /// </summary>
        private void InitializeSetup()
        {
            if ((I404 == null) || (I404.SystemConfiguration.serialNumber == null))
                return;           
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe((MethodInvoker)InitializeSetup);
                return;
            }
            
            TesterInput.Text = "";
            DeviceTypeInput.Text = "I404";
            SerialNumberInput.Text = Encoding.ASCII.GetString(I404.SystemConfiguration.serialNumber);
            DateInput.Text = DateTime.Now.ToShortDateString();
            TimeInput.Text = DateTime.Now.ToShortTimeString();
        }

        /// <summary>
        /// Builds the pulse rate grids: 5 reference levels times 4 rows gives 20 rows. The outer
        /// loop steps i by 4, so i/4 picks the level; for example, i=8 gives index 2, which is "900
        /// nA" on the small-cap grid. That row is labeled 1, and the next three rows carry 2 to 4
        /// with a blank level.
        /// </summary>
        private void InitializePulseRate()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe((MethodInvoker)InitializePulseRate);
                return;
            }

            PulseRateSmallCapDataGrid.Rows.Clear();
            PulseRateLargeCapDataGrid.Rows.Clear();

            string[] PulseRateSmallCaprefLevels = { "0 A", "100 nA", "900 nA", "1 nA", "9 nA"};
            string[] PulseRateLargeCaprefLevels = { "0 A", "3.3 uA", "29.7 uA", "33 nA", "297 nA" };

            for (int i = 0; i < 20; i += 4)
            {
                PulseRateSmallCapDataGrid.Rows.Add(PulseRateSmallCaprefLevels[i / 4], "1", "");
                PulseRateLargeCapDataGrid.Rows.Add(PulseRateLargeCaprefLevels[i / 4], "1", "");

                for (int j = 2; j < 5; ++j)
                {
                    PulseRateSmallCapDataGrid.Rows.Add("", j.ToString(), "");
                    PulseRateLargeCapDataGrid.Rows.Add("", j.ToString(), "");
                }
            }

            // set font
            for ( int i = 0; i < 20; ++i )
                for (int j = 0; j < 3; ++j)
                {
                    // The bounds of 20 rows and 3 columns must match the rows and cells added
                    // above, or the indexer throws.
                    PulseRateSmallCapDataGrid.Rows[i].Cells[j].Style.Font = new Font("Arial", 9);
                    PulseRateLargeCapDataGrid.Rows[i].Cells[j].Style.Font = new Font("Arial", 9);
                }
        }

        /// <summary>
        /// Clears the high voltage LED and grid, then adds ten blank five-cell rows for results.
        /// </summary>
        private void InitializeHighVoltage()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe((MethodInvoker)InitializeHighVoltage);
                return;
            }

            HighVoltageLED.Value = false;
            HighVoltageDataGrid.Rows.Clear();
            for ( int i = 0; i < 10; ++i )
                HighVoltageDataGrid.Rows.Add("", "", "", "", "");
            HighVoltageDataGrid.ClearSelection();
        }

        /// <summary>
        /// Clears the calibration check LED and grid, then adds four rows labeled 1 to 4 with empty
        /// result cells.
        /// </summary>
        private void InitializeCalibrationCheck()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe((MethodInvoker)InitializeCalibrationCheck);
                return;
            }

            CalibrationCheckLED.Value = false;
            CalibrationDataGrid.Rows.Clear();
            CalibrationDataGrid.Rows.Add("1", "", "");
            CalibrationDataGrid.Rows.Add("2", "", "");
            CalibrationDataGrid.Rows.Add("3", "", "");
            CalibrationDataGrid.Rows.Add("4", "", "");
            CalibrationDataGrid.ClearSelection();
        }

        /// <summary>
        /// Clears the gates LED and grid, then adds one row for the active state and one for the
        /// inactive state.
        /// </summary>
        private void InitializeGates()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe((MethodInvoker)InitializeGates);
                return;
            }

            GatesLED.Value = false;
            GatesDataGrid.Rows.Clear();
            GatesDataGrid.Rows.Add("Active", "");
            GatesDataGrid.Rows.Add("Inactive", "");
            GatesDataGrid.ClearSelection();
        }

        /// <summary>
        /// Clears the zero current LED and both grids, then gives each grid four rows labeled 1 to
        /// 4.
        /// </summary>
        private void InitializeZeroCurrentNoise()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe((MethodInvoker)InitializeZeroCurrentNoise);
                return;
            }

            ZeroCurrentNoiseLED.Value = false;
            ZeroCurrentSmallCapDataGrid.Rows.Clear();
            ZeroCurrentLargeCapDataGrid.Rows.Clear();
            for ( int i = 1; i < 5; ++i )
            {
                ZeroCurrentSmallCapDataGrid.Rows.Add(i.ToString(), "", "");
                ZeroCurrentLargeCapDataGrid.Rows.Add(i.ToString(), "", "");
            }
        }

        /// <summary>
        /// Works like the pulse rate grids but without the 0 A level: 4 levels times 4 rows gives
        /// 16 rows of four cells. For example, i=12 selects index 3, which is "9 nA" small-cap and
        /// "297 nA" large-cap.
        /// </summary>
        private void InitializeExternalCalibration()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe((MethodInvoker)InitializeExternalCalibration);
                return;
            }

            ExternalCalibrationSmallCapDataGrid.Rows.Clear();
            ExternalCalibrationLargeCapDataGrid.Rows.Clear();

            string[] SmallCaprefLevels = { "100 nA", "900 nA", "1 nA", "9 nA"};
            string[] LargeCaprefLevels = { "3.3 uA", "29.7 uA", "33 nA", "297 nA"};

            for (int i = 0; i < 16; i += 4)
            {
                ExternalCalibrationSmallCapDataGrid.Rows.Add(SmallCaprefLevels[i / 4], "1", "", "");
                ExternalCalibrationLargeCapDataGrid.Rows.Add(LargeCaprefLevels[i / 4], "1", "", "");

                for (int j = 2; j < 5; ++j)
                {
                    ExternalCalibrationSmallCapDataGrid.Rows.Add("", j.ToString(), "", "");
                    ExternalCalibrationLargeCapDataGrid.Rows.Add("", j.ToString(), "", "");
                }
            }

            // set font
            for ( int i = 0; i < 16; ++i )
                for (int j = 0; j < 4; ++j)
                {
                   ExternalCalibrationSmallCapDataGrid.Rows[i].Cells[j].Style.Font = new Font("Arial", 9);
                   ExternalCalibrationLargeCapDataGrid.Rows[i].Cells[j].Style.Font = new Font("Arial", 9);
                }
        }

    #endregion

    #region --- Event Handlers ---

        /// <summary>
        /// Run and Stop failures go through HandleTestErrors, which reports them and replaces the
        /// driver object.
        /// </summary>
        private void KeithleyRunButton_Click( object sender, EventArgs e )
        {
            if ( !keithley.Run() )
                HandleTestErrors( TestErrors.KeithleyError );
        }

        private void KeithleyStopButton_Click( object sender, EventArgs e )
        {
            if ( !keithley.Stop() )
                HandleTestErrors( TestErrors.KeithleyError );
        }

        /// <summary>
        /// Switch on selects source voltage and measure current, and off selects the reverse.
        /// </summary>
        private void KeithleyModeSwitch_StateChanged( object sender, ActionEventArgs e )
        {
            if (KeithleyModeSwitch.Value)
                keithley.Mode = Keithley238.SourceModes.SourceVoltage_MeasureCurrent;
            else
                keithley.Mode = Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
        }

        /// <summary>
        /// Each value change is written straight to the driver's source level.
        /// </summary>
        private void KeithleyOutputLevel_AfterChangeValue( object sender, AfterChangeNumericValueEventArgs e )
        {
            keithley.SourceLevel = KeithleyOutputLevel.Value;
        }

    #endregion

    #region --- Individual Test Commands ---

        /// <summary>
        /// Thread body for a single test. It uses the same locking and parameter refresh as a full
        /// run but runs only individualTestIndex and leaves the File button unchanged.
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
        /// Starts one test on a new thread when both the M10 and B10 objects exist and no test is
        /// running. The index is passed through the individualTestIndex field, which the thread
        /// reads.
        /// </summary>
        private void RunIndividualTest(int index)
        {
            if ((m10 != null) && (b10 != null))
            {
                if (!testRunning)
                {
                    individualTestIndex = index;
            
                    new Thread(RunIndividualTestThread).Start();
                }
                else
                {
                    MessageBox.Show(this, "Test in progress.", "Error");
                }
            }
            else
            {
                MessageBox.Show(this, "M10 or B10 object not initialized.", "Error");
            }
        }

        /// <summary>
        /// Maps an index to its test. Unknown indices and a skipped high voltage test return None.
        /// Any exception is shown through the form's exception display and reported as TestFail.
        /// </summary>
        private TestErrors RunTest(int index)
        {
            try
            {
                switch (index)
                {
                    case 1:
                        return RunGatesTest();
                    case 2:
                        return RunCalibrationCheck();
                    case 3:
                        return RunZeroCurrentNoise();
                    case 4:
                        return RunExternalCalibration();
                    case 5:
                        return RunPulseRateTest();
                    case 6:
                        if (runHV)
                            return RunHighVoltageTest();
                        else
                            return TestErrors.None;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                valbezaForm.displayException(new valbezaException("Test error: " + e.Message + "\nTrace:" + e.StackTrace, e));
                return TestErrors.TestFail;
            }

            return TestErrors.None;
        }

        /// <summary>
        /// Reports errors other than None and Cancelled. A queued UI delegate shows a message and
        /// calls UnSelectButton with a button and tab chosen by error kind. A driver error also
        /// replaces the driver object at once on the calling thread, without waiting for the
        /// message.
        /// </summary>
        private void HandleTestErrors(TestErrors error)
        {
            MethodInvoker test_failed = null;
            if ( error != TestErrors.None && error != TestErrors.Cancelled )
            {
                if (test_failed == null) test_failed = delegate
                {
                    Button _tmpb; TabType _tmpt;
                    switch ( error )
                    {
                        case TestErrors.CommsError:
                            _tmpb = LoadProcedureButton; _tmpt = TabType.M10;
                            break;
                        case TestErrors.KeithleyError:
                            _tmpb = RunGatesButton; _tmpt = TabType.Gates;
                            break;
                        case TestErrors.M10Error:
                            _tmpb = RunContinuityButton; _tmpt = TabType.Continuity;
                            break;
                        case TestErrors.I404Error:
                            _tmpb = RunActuator; _tmpt = TabType.Setup;
                            break;
                        case TestErrors.FileError:
                            _tmpb = RunContinuityButton; _tmpt = TabType.M10;
                            break;
                        default:
                            _tmpb = LoadProcedureButton; _tmpt = TabType.M10;
                            break;
                    }
                    MessageBox.Show
                    (
                        this, 
                        error.ToString() + " occurred. Test cancelled.", 
                        error.ToString()
                    );
                    UnSelectButton(_tmpb, _tmpt);
                };
                BeginInvokeSafe(test_failed);
                if (error == TestErrors.KeithleyError)
                {
                    keithley = new Keithley238(0, 16);
                }
            }
        }

        private void RunContinuityButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(5);
        }

        private void RunActuator_Click(object sender, EventArgs e)
        {
            RunIndividualTest(2);
        }

        private void RunHighVoltageButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(6);
        }

        /// <summary>
        /// Runs test 1, the gates test, as a single test.
        /// </summary>
        private void RunGatesButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(1);
        }

        private void CalibrationCheckButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(2);
        }
    #endregion

    #region --- Helper functions ---
        
        /// <summary>
        /// Arms sample collection and waits up to MasterTimeout*10 ms for m10_DeviceIOIn to store a
        /// sample, returning whether one arrived. m10IOCollected is cleared before arming so a
        /// stale sample can't satisfy this wait. On timeout Collectm10IO stays set, so a later
        /// sample is still stored.
        /// </summary>
        private bool CollectM10IOSample()
        {
            m10IOCollected = false;
            Collectm10IO = true;
            long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!m10IOCollected) && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < (VALBEZALoop.MasterTimeout * 10)))
                Thread.Sleep(1);
            return m10IOCollected;
        }

    #endregion
    }
}
