/*
 * Runs the F100 board test sequence and writes its HTML report. Start validates the setup and
 * launches Test on a worker thread; Test walks the test tabs in order through ProcessTest and
 * RunTest, colours each tab by its result and folds the per-test pass flags into TestPassed. The
 * individual test buttons run a single test the same way on their own thread. The M10 helpers
 * clear the shared ResponseIn and ResponseError flags, send one request and poll until
 * m10_ResponseIn sets the flags or a timeout expires. SaveReport saves the result grids as GIF
 * images and fills placeholders in an HTML template.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Threading;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.Screen_Controls;

using NationalInstruments.UI;
using PrivoVan.UI.WindowsForms;


namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_F100BoardTester : VALBEZABoardTester
    {
        #region Save Report

        /// <summary>
        /// Returns true only after the HTML file has been written. Every early exit returns false,
        /// and any exception inside the try block ends in the single "Could not save report."
        /// message.
        /// </summary>
        private bool SaveReport()
        {
            // The report embeds results that depend on loaded parameters, so saving is refused
            // until they have been loaded.
            if (!_parametersLoaded)
            {
                MessageBox.Show("Parameter File Not Loaded!", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // A null directory aborts the save without a message at this point.
            string localReportDir = GetReportDirectory(reportFileFolder);

            if (localReportDir == null)
            {
                return false;
            }

            try
            {
                // Create html
                String desiredFileName = "F100_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                // The base name is "F100_", the serial number and the date text with spaces and
                // slashes removed. For example, serial "X1" with date text "1/2/3" gives
                // "F100_X1_123". ReportSave gets this base name without the suffix chosen below.
                ReportSave.FileName = desiredFileName + ".html";

                // Create image directory
                string imageDirectory = localReportDir + "\\" + desiredFileName + "_images";

                // The suffix is chosen from the unsuffixed image folder path, and a null suffix
                // cancels the save. The same suffix is appended to both the HTML name and the
                // image folder so the two stay paired.
                String desiredReportSuffix = GetReportSuffix(imageDirectory);
                if (desiredReportSuffix == null)
                {
                    return false;
                }

                // update file names based on suffix
                string desiredHtmlName = desiredFileName + desiredReportSuffix + ".html";
                // This is the folder name relative to the HTML file and is used in the report's
                // links. imageDirectory stays the full path used for writing files.
                string desiredImageDir = desiredFileName + "_images" + desiredReportSuffix;

                imageDirectory = imageDirectory + desiredReportSuffix;

                // The folder must exist before FormPrint.Save writes into it.
                Directory.CreateDirectory(imageDirectory);

                // Save images to directory
                FormPrint.Save(IODataGrid, System.Drawing.Imaging.ImageFormat.Gif, imageDirectory + "\\IODataGrid.gif");
                // Each GIF file name here must match a replacement target further down, or the
                // report links to a missing image.
                FormPrint.Save(InternalCalibrationGainDataGrid, System.Drawing.Imaging.ImageFormat.Gif, imageDirectory + "\\InternalCalibrationGainDataGrid.gif");
                FormPrint.Save(InternalCalibrationOffset1DataGrid, System.Drawing.Imaging.ImageFormat.Gif, imageDirectory + "\\InternalCalibrationOffset1DataGrid.gif");
                FormPrint.Save(InternalCalibrationOffset2DataGrid, System.Drawing.Imaging.ImageFormat.Gif, imageDirectory + "\\InternalCalibrationOffset2DataGrid.gif");
                FormPrint.Save(ExternalCalibrationDataGrid1, System.Drawing.Imaging.ImageFormat.Gif, imageDirectory + "\\ExternalCalibrationDataGrid1.gif");
                FormPrint.Save(ExternalCalibrationDataGrid2, System.Drawing.Imaging.ImageFormat.Gif, imageDirectory + "\\ExternalCalibrationDataGrid2.gif");
                FormPrint.Save(ZeroNoiseDataGrid1, System.Drawing.Imaging.ImageFormat.Gif, imageDirectory + "\\ZeroNoiseDataGrid1.gif");
                FormPrint.Save(ZeroNoiseDataGrid2, System.Drawing.Imaging.ImageFormat.Gif, imageDirectory + "\\ZeroNoiseDataGrid2.gif");

                // The high-voltage grid is captured only when the high-voltage test is part of the
                // run.
                if (runHV)
                {
                    FormPrint.Save(HighVoltageDataGrid, System.Drawing.Imaging.ImageFormat.Gif, imageDirectory + "\\HighVoltageDataGrid.gif");
                }

                // Open and insert logo into image directory
                System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\ReportTemplates\\ptclogo.gif", imageDirectory + "\\ptclogo.gif");

                // Open template and replace strings
                StreamReader fin = new StreamReader(System.Windows.Forms.Application.StartupPath + "\\ReportTemplates\\F100ReportTemplate.html");
                // The whole template is read into memory, and every substitution below is a plain
                // string replace on it.
                String fileContent = fin.ReadToEnd();
                fin.Close();

                // Update image links with images
                fileContent = fileContent.Replace("ptclogo.gif", desiredImageDir + "/ptclogo.gif");
                // This replace matches the exact title text. If the template's title differs, the
                // title is left unchanged.
                fileContent = fileContent.Replace("<title>F100 Test Report</title>", "<title>F100 Test Report - serial number: " + SerialNumberInput.Text + "</title>");
                // The template's own image folder reference is pointed at the per-report folder,
                // so links resolve relative to the HTML file saved beside it.
                fileContent = fileContent.Replace("F100ReportTemplate_files", desiredImageDir);
                // The template's image00N placeholders are mapped in order onto the grid GIFs
                // saved above. The template must use these numbers for these grids.
                fileContent = fileContent.Replace("image001.gif", "IODataGrid.gif");
                fileContent = fileContent.Replace("image002.gif", "InternalCalibrationGainDataGrid.gif");
                fileContent = fileContent.Replace("image003.gif", "InternalCalibrationOffset1DataGrid.gif");
                fileContent = fileContent.Replace("image004.gif", "InternalCalibrationOffset2DataGrid.gif");
                fileContent = fileContent.Replace("image005.gif", "ExternalCalibrationDataGrid1.gif");
                fileContent = fileContent.Replace("image006.gif", "ExternalCalibrationDataGrid2.gif");
                fileContent = fileContent.Replace("image007.gif", "ZeroNoiseDataGrid1.gif");
                fileContent = fileContent.Replace("image008.gif", "ZeroNoiseDataGrid2.gif");
                if (runHV)
                {
                    // When high voltage is skipped, "image009.gif" stays in the HTML unreplaced.
                    fileContent = fileContent.Replace("image009.gif", "HighVoltageDataGrid.gif");
                }

                // Update tester info
                string testProcedureFilename = ProcedureFilePath;
                // Keeps only the text after the last backslash, for example "C:\p\proc.xml"
                // becomes "proc.xml". With no backslash, LastIndexOf returns -1, so the substring
                // starts at 0 and the whole string is kept.
                testProcedureFilename = testProcedureFilename.Substring(1 + testProcedureFilename.LastIndexOf('\\'));
                // This cast throws if the F100 loop is not a VALBEZALoop9Bit, and the catch below
                // then reports that the report could not be saved.
                VALBEZALoopController lc = ((VALBEZALoop9Bit)F100.Loop).LoopController;
                // The placeholders are replaced wherever they occur. A placeholder absent from the
                // template is simply skipped.
                fileContent = fileContent.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                fileContent = fileContent.Replace("PUT_TEST_PROCEDURE", testProcedureFilename);
                fileContent = fileContent.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                fileContent = fileContent.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion + " Tester: 2.0");
                // The A500 line is built from the loop controller's reported properties. The M10
                // line on the next line comes from the m10 board object.
                fileContent = fileContent.Replace("PUT_A500_VERSION", "HW: " + lc.properties.versionHardware + " Device: " + lc.properties.versionPSI + " FPGA: " + lc.properties.versionFPGA + " SN: " + lc.SerialNumber());
                fileContent = fileContent.Replace("PUT_M10_VERSION", "HW: " + m10.HardwareVersion + " Device: " + m10.DeviceVersion + " FPGA: " + m10.FPGAVersion + " SN: " + m10.SerialNumber());
                fileContent = fileContent.Replace("PUT_SERIAL", SerialNumberInput.Text);
                fileContent = fileContent.Replace("PUT_HARDWARE_VERSION", F100.HardwareVersion);
                fileContent = fileContent.Replace("PUT_FPGA_VERSION", F100.FPGAVersion);
                fileContent = fileContent.Replace("PUT_DEVICE_VERSION", F100.DeviceVersion);

                // The overall result goes through ReportResult. The four manual checks use the
                // checkbox states directly as PASSED or FAILED.
                fileContent = fileContent.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));
                fileContent = fileContent.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked == true ? "PASSED" : "FAILED");
                fileContent = fileContent.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked == true ? "PASSED" : "FAILED");
                fileContent = fileContent.Replace("PUT_USB_RESULT", TestUSB.Checked == true ? "PASSED" : "FAILED");
                fileContent = fileContent.Replace("PUT_RS232_RESULT", TestRS232.Checked == true ? "PASSED" : "FAILED");

                // The per-test lines use PASS and FAIL. state is reset to fail before each test so
                // one test's result never carries into the next.
                String pass = "PASS";
                String fail = "FAIL";
                String state = fail;
                if (IOPass) state = pass;
                fileContent = fileContent.Replace("PUT_IO_RESULT", state);

                string results;
                state = fail;
                if (InternalCalibrationPass) state = pass;
                // F3 gives three decimals in the current culture, for example 1.23456 becomes
                // "1.235". The measured values are appended after the state in parentheses.
                results = String.Format(" (GainLow={0:F3} GainHigh={1:F3} Offset%={2:F3})", InternalCalibration_GainLow, InternalCalibration_GainHigh, InternalCalibration_OffsetPct);
                fileContent = fileContent.Replace("PUT_INTERNALCALIBRATION_RESULT", state + results);

                state = fail;
                if (ExternalCalibrationPass) state = pass;
                results = String.Format(" (% FS={0:F3})", ExternalCalibration_PctFullScale);
                fileContent = fileContent.Replace("PUT_EXTERNALCALIBRATION_RESULT", state + results );

                state = fail;
                if (ZeroNoisePass) state = pass;
                results = String.Format(" (Mean1uA={0:F3} MeanOther={1:F3} Rms1uA={2:F3} RmsOther={3:F3})", ZeroNoise_MeanPctFullScale1uA, ZeroNoise_MeanPctFullScale, ZeroNoise_RMSPctFullScale1uA, ZeroNoise_RMSPctFullScale);
                fileContent = fileContent.Replace("PUT_ZERONOISE_RESULT", state + results );

                if (runHV)
                {
                    state = fail;
                    if (HighVoltagePass) state = pass;
                    // High-voltage tolerances use two decimals, grouped as internal and external
                    // command and percentage pairs.
                    results = String.Format(" (Internal=[Cmd={0:F2}+Pct={1:F2}] External=[Cmd={2:F2}+Pct={3:F2}])", HV_Internal_CommandTolerance, HV_Internal_FullScaleTolerance, HV_External_CommandTolerance, HV_External_FullScaleTolerance);
                    fileContent = fileContent.Replace("PUT_HIGHVOLTAGE_RESULT", state + results);
                }
                else
                {
                    // Without the high-voltage test, the placeholder still gets replaced so no raw
                    // token remains in the report.
                    fileContent = fileContent.Replace("PUT_HIGHVOLTAGE_RESULT", "N/A");
                }

                // _reportPath is set before writing, so it holds the path even if the write below
                // throws.
                _reportPath = localReportDir + "\\" + desiredHtmlName;

                // Write final content to html
                StreamWriter fout = new StreamWriter(_reportPath);
                fout.Write(fileContent);
                fout.Close();
                MessageBox.Show(this, _reportPath + " written successfully.", "Success");

                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Adds nothing to the base behaviour. It only forwards the call.
        /// </summary>
        protected override void EnableControlButtons(bool enable)
		{
			base.EnableControlButtons(enable);
		}

		/// <summary>
		/// The checks run in order: M10 present, environment, no test running, setup complete. The
		/// method returns true as soon as the worker thread starts, not when the sequence finishes.
		/// </summary>
		protected override bool Start()
		{
            if (m10 == null)
            {
                MessageBox.Show(this, "M10 object not initialized.", "Error");
                return false;
            }

            if (!ValidateEnvironment())
            {
                return false;
            }

            // testRunning is set and cleared by Test and RunIndividualTestThread, which keeps a
            // second run from starting over the first.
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

            // Set initial tab index
			TabColors[(int)TestIndex.Setup] = Color.Lime;

            // Reset UI
			EnableControlButtons(false);
			// The tabs are reset on the UI side before the worker starts colouring them.
			InitializeTabs();

            // Start test
            _Cancel = false;
            // _Cancel is cleared and parameters are refreshed before the thread starts, so Test
            // sees both.
            UpdateParameters();
            // Test runs the whole sequence off the UI thread, including its two-second pauses.
            Thread testThread = new Thread(Test);
			testThread.Start();

            return true;
		}

		/// <summary>
		/// Marks the tab yellow while its test runs, then lime on success or red on a test failure.
		/// Any other error is reported through HandleTestErrors and sets _Cancel, which stops
		/// Test's loop after this test.
		/// </summary>
		void ProcessTest(int test)
		{
			TabColors[test] = Color.Yellow;
			ChangeTab(test);

			TestErrors te = RunTest(test);
			switch (te)
			{
			case TestErrors.None:
				TabColors[test] = Color.Lime;
				break;
			case TestErrors.TestFail:
				TabColors[test] = Color.Red;
				break;
			default:
				HandleTestErrors(te);
				_Cancel = true;
				break;
			}

			// TestPassed is recomputed after every test from all the pass flags, not only the one
			// just run, so it reflects whatever values the other flags hold at that moment.
			TestPassed = IOPass && InternalCalibrationPass && ExternalCalibrationPass && ZeroNoisePass;
			// The high-voltage flag counts only when that test is enabled.
			if (runHV && !HighVoltagePass)
			{
				TestPassed = false;
			}

			// The tab is selected again after its colour is updated.
			ChangeTab(test);
		}

		/// <summary>
		/// Runs every test from IO through HighVoltage in TestIndex order, which relies on those
		/// index values being contiguous with Setup outside the range.
		/// </summary>
		private void Test()
		{
			testRunning = true;

			// Skip setup tab
			for (int i = (int)TestIndex.IO; i <= (int)TestIndex.HighVoltage; i++)
			{
				ProcessTest(i);

				if (_Cancel)
				{
					// Breaking here skips the pause, so a cancelled run ends at once.
					break;
				}

				// Add delay between tests to give the board time to go to standby
				Thread.Sleep(2000);
			}

            // Reset setup tab
			ChangeTab((int)TestIndex.Setup);

			// Changing the controls on a window must be done
			// via the main UI thread. Use thread sync method.
			EnableControlButtons(true);
			// The file button is enabled on the UI thread, and only if the run was not cancelled,
			// so a report can be saved only after a complete sequence.
			BeginInvokeSafe(new MethodInvoker(delegate()
			{
				if (!_Cancel)
				{
					FileButton.Enabled = true;
				}
			}));

			// Cleared last, after the UI updates have been queued, so Start and the individual
			// test buttons accept a new run only from here on.
			testRunning = false;

		}

        /// <summary>
        /// Uses the same request-and-wait pattern as the SetM10 helpers below.
        /// </summary>
        private bool InitiateM10()
		{
			// Clear response flag
			ResponseIn = false;
            // The flags are cleared before sending so a response left over from an earlier request
            // is not taken as this one.
            ResponseError = VALBEZABoard.ErrorCodes.None;

            // Make message request
            m10.Initiate(PSIMessagePriority.High);

            // Wait for response in
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            // Polls every 10 ms for up to ten times VALBEZALoop.MasterTimeout in TicksToMs units.
            // For example, a MasterTimeout of 50 gives a 500 ms limit.
            while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            // A timeout returns false, and so does a response that carries any error code.
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None);
		}

        #region M10 I/O

        /// <summary>
        /// Stores a sample only while collection is armed. It disarms itself after the first sample
        /// so later updates cannot overwrite the one being waited for.
        /// </summary>
        private void m10_DeviceIOIn(VALBEZA_M10Board.DeviceDataOut io)
        {
            if (Collectm10IO)
            {
                m10IOState = io;
                Collectm10IO = false;
                m10IOCollected = true;
            }
        }

        /// <summary>
        /// The error is stored before the flag, the order in which the waiting loops read them
        /// after seeing ResponseIn.
        /// </summary>
        private void m10_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
        {
            ResponseError = errorCode;
            ResponseIn = true;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Each Initialize method called off the UI thread re-posts itself to the UI thread and
        /// returns at once, so the controls are only touched there.
        /// </summary>
        private void InitializeSetup()
		{
			if (InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(InitializeSetup));
				return;
			}

			TesterInput.Text = "";
			DeviceTypeInput.Text = "F100";
			SerialNumberInput.Text = "";
			// The date and time text use the current culture's short formats. The date text later
			// becomes part of the report file name.
			DateInput.Text = DateTime.Now.ToShortDateString();
			TimeInput.Text = DateTime.Now.ToShortTimeString();
		}

        private void InitializeInternalCalibration()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeInternalCalibration));
                return;
            }

            // Reset LED
            InternalCalibrationLED.Value = false;

            // Reset calibration grids
            InternalCalibrationGainDataGrid.Rows.Clear();
            InternalCalibrationOffset1DataGrid.Rows.Clear();
            InternalCalibrationOffset2DataGrid.Rows.Clear();

            // Add units and row headers
            InternalCalibrationGainDataGrid.Rows.Add("Gain", "");
            // Two grids of eight rows each cover ranges 1–8 and 9–16.
            for (int i = 0; i < 8; i++)
            {
                InternalCalibrationOffset1DataGrid.Rows.Add("Range " + (i + 1) + " Offset", "");
                InternalCalibrationOffset2DataGrid.Rows.Add("Range " + (i + 9) + " Offset", "");
            }
        }

        private void InitializeIO()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeIO));
                return;
            }

            // Reset LED
            IOLED.Value = false;

            // Reset grid
            IODataGrid.Rows.Clear();

            // Row headers for grid
            IODataGrid.Rows.Add("Actuator Out", "");
            IODataGrid.Rows.Add("Actuator In", "");
            IODataGrid.Rows.Add("Gate", "");
            IODataGrid.Rows.Add("Charge Monitor", "");
            IODataGrid.Rows.Add("Beam Absence", "");
            IODataGrid.ClearSelection();
        }

        private void InitializeHighVoltage()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeHighVoltage));
                return;
            }

            // Reset LED
            HighVoltageLED.Value = false;

            // Reset grid and add units and row headers
            HighVoltageDataGrid.Rows.Clear();
            // Ten blank rows of five cells each are prepared for the high-voltage results to fill.
            for (int i = 0; i < 10; i++)
            {
                HighVoltageDataGrid.Rows.Add("", "", "", "", "");
            }
            HighVoltageDataGrid.ClearSelection();
        }

        private void InitializeZeroNoise()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeZeroNoise));
                return;
            }

            // Reset LED
            ZeroNoiseLED.Value = false;

            // Reset grid
            ZeroNoiseDataGrid1.Rows.Clear();
            ZeroNoiseDataGrid2.Rows.Clear();

            // Row headers
            for (int i = 1; i < 9; i++)
            {
                ZeroNoiseDataGrid1.Rows.Add(i.ToString(), "");
                ZeroNoiseDataGrid2.Rows.Add((i + 8).ToString(), "");
            }
        }

        private void InitializeExternalCalibration()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeExternalCalibration));
                return;
            }

            // Reset LED
            ExternalCalibrationLED.Value = false;

            // Reset grid
            ExternalCalibrationDataGrid1.Rows.Clear();
            ExternalCalibrationDataGrid2.Rows.Clear();

            // Row headers
            for (int i = 1; i < 9; i++)
            {
                ExternalCalibrationDataGrid1.Rows.Add(i.ToString(), "");
                ExternalCalibrationDataGrid2.Rows.Add((i + 8).ToString(), "");
            }

        }

        #endregion

        #region Test

        #region Individual Test

        private void KeithleyRunButton_Click(object sender, EventArgs e)
        {
            // A failed run command goes to HandleTestErrors, which shows the connection message
            // and recreates the instrument object.
            if (!keithley.Run())
            {
                HandleTestErrors(TestErrors.KeithleyError);
            }
        }

        private void KeithleyStopButton_Click(object sender, EventArgs e)
        {
            if (!keithley.Stop())
            {
                HandleTestErrors(TestErrors.KeithleyError);
            }
        }

        private void KeithleyModeSwitch_StateChanged(object sender, ActionEventArgs e)
        {
            // The switch on means source voltage and measure current. Off means source current and
            // measure voltage.
            if (KeithleyModeSwitch.Value == true)
            {
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceVoltage_MeasureCurrent;
            }
            else
            {
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
            }
        }

        private void KeithleyOutputLevel_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // The instrument's source level follows the numeric control on every change.
            keithley.SourceLevel = KeithleyOutputLevel.Value;
        }

        /// <summary>
        /// Works like Test but for a single test. There is no tab reset, no pause, and FileButton
        /// is not enabled afterwards.
        /// </summary>
        private void RunIndividualTestThread()
        {
            testRunning = true;
            EnableControlButtons(false);

            _Cancel = false;
            UpdateParameters();
            // ProcessTest also recomputes TestPassed, combining this result with the flags left by
            // any earlier runs.
            ProcessTest(individualTestIndex);
	
			EnableControlButtons(true);

            testRunning = false;

        }

        /// <summary>
        /// The index is passed through a field because the thread start method takes no arguments.
        /// Nothing starts when m10 is null or a test is already running.
        /// </summary>
        private void RunIndividualTest(int index)
        {
            if (m10 != null)
            {
                if(!testRunning)
                {
                    individualTestIndex = index;
                    Thread individualTestThread = new Thread(RunIndividualTestThread);
                    individualTestThread.Start();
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

        #endregion

        /// <summary>
        /// Maps a tab index to its test. HighVoltage returns None when disabled, so its tab turns
        /// lime, and an unknown index also returns None.
        /// </summary>
        private TestErrors RunTest(int index)
        {
            switch(index)
            {
                case (int)TestIndex.IO:
                    return RunIOTest();
                case (int)TestIndex.InternalCalibration:
                    return RunInternalCalibrationTest();
                case (int)TestIndex.ExternalCalibration:
                    return RunExternalCalibration();
                case (int)TestIndex.ZeroNoise:
                    return RunZeroNoiseTest();
                case (int)TestIndex.HighVoltage:
                    if (runHV)
                    {
                        return RunHighVoltageTest();
                    }
                    else
                    {
                        return TestErrors.None;
                    }
                default:
                    return TestErrors.None;
            }
        }

        /// <summary>
        /// None and Cancelled are silent. Any other error posts a message to the UI thread, though
        /// only KeithleyError has text.
        /// </summary>
        private void HandleTestErrors(TestErrors error)
        {
            switch (error)
            {
                case TestErrors.None:
                case TestErrors.Cancelled:
                    break;
                default:
                    BeginInvokeSafe(new MethodInvoker(delegate()
                    {
                        switch (error)
                        {
                            case TestErrors.KeithleyError:
                                MessageBox.Show(this, "Can't find Keithley. Please check if it is powered on and connected to this PC.", "Error");
                                break;
                        }

                    }));
                    // The Keithley object is replaced immediately on the calling thread, before
                    // the posted message has been shown.
                    if (error == TestErrors.KeithleyError)
                    {
                        keithley = new Keithley238(0, 16);
                    }
                    break;
            }
        }

        #region Individual Test Buttons
        // Without an M10 the environment is not checked; RunIndividualTest reports the missing board.

        private void RunIOButton_Click(object sender, EventArgs e)
		{
            if (m10 == null || ValidateEnvironment())
            {
                RunIndividualTest((int)TestIndex.IO);

            }
        }

        private void RunInternalCalibration_Click(object sender, EventArgs e)
        {
            if (m10 == null || ValidateEnvironment())
            {
                RunIndividualTest((int)TestIndex.InternalCalibration);

            }
        }

        private void RunHighVoltageButton_Click(object sender, EventArgs e)
        {
            if (m10 == null || ValidateEnvironment())
            {
                RunIndividualTest((int)TestIndex.HighVoltage);

            }
        }

        private void RunZeroNoiseButton_Click(object sender, EventArgs e)
        {
            if (m10 == null || ValidateEnvironment())
            {
                RunIndividualTest((int)TestIndex.ZeroNoise);

            }
        }

        /// <summary>
        /// The external calibration check (the Run button of the External Calibration tab).
        /// </summary>
        private void CalibrationCheckButton_Click(object sender, EventArgs e)
		{
            if (m10 == null || ValidateEnvironment())
            {
                RunIndividualTest((int)TestIndex.ExternalCalibration);

            }
        }

        #endregion

        #region Collect samples and packets

        // M10 IO
        private bool CollectM10IOSample()
        {

            //Clear collection flag
            m10IOCollected = false;

            //Set collection flag
            Collectm10IO = true;

            //Wait for collection flag to clear
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            // Collected is cleared before arming, so a sample arriving right after arming is kept.
            // On timeout, Collectm10IO stays true, and the next incoming sample is still stored.
            while (!m10IOCollected && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
                
            // Success
            return m10IOCollected;
        }
        
        // F100 IO
        private bool CollectF100IOSample()
        {

            //Clear collection flag
            F100IOCollected = false;

            //Set collection flag
            CollectF100IO = true;

            //Wait for collection flag to clear
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            // Same wait as the M10 version, but F100IOCollected has to be set by code outside this
            // method once CollectF100IO is armed.
            while (!F100IOCollected && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            // Success
            return F100IOCollected;
        }

        #endregion
        #region Set M10
        
        //M10 RANGE
        private bool SetM10Range(byte channel, byte range)
        {
            // Clear response flag
            ResponseIn = false;
            // Every helper shares ResponseIn and ResponseError, so they rely on only one request
            // being in flight at a time.
            ResponseError = VALBEZABoard.ErrorCodes.None;
            
            // Make message request
            m10.SetRange(channel, range, PSIMessageConcurrency.Overlap, PSIMessagePriority.High);

            // Wait for response in
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            // Same polling limit as InitiateM10: up to ten times MasterTimeout, checked every 10
            // ms.
            while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            // True only when the board answered in time with no error.
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None);
        }

        //M10 DIGITAL
        private bool SetM10Digital(byte channel, bool value)
        {
            // Clear response flag
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.None;
            
            // Make message request
            m10.SetDigital(channel, value, PSIMessageConcurrency.Overlap, PSIMessagePriority.High);

            // Wait for response in
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            // False on timeout or on any returned error code.
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None);
        }
        
        //M10 ANALOG
        private bool SetM10Analog(byte channel, float value)
        {
            // Clear response flag
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.None;
            
            // Make message request
            m10.SetAnalog(channel, value, PSIMessageConcurrency.Overlap, PSIMessagePriority.High);

            // Wait for response in
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None);
        }

        //M10 CALIBRATION
        private bool SetM10Calibration(VALBEZA_M10Board.DeviceCalibration m10Calibration)
        {
            // Clear response flag
            ResponseIn = false;
            // A new calibration is sent with the same clear-send-wait sequence.
            ResponseError = VALBEZABoard.ErrorCodes.None;
            
            // Make message request
            m10.Calibrate(m10Calibration, PSIMessageConcurrency.Overlap, PSIMessagePriority.High);

            // Wait for response in
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            // A false result means the calibration was not confirmed.
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None);
        }

        //M10 CalibrateClear
        private bool ClearM10Calibration()
        {
            // Clear response flag
            ResponseIn = false;
            // Clearing the calibration also waits for the board's confirmation before returning.
            ResponseError = VALBEZABoard.ErrorCodes.None;
            
            // Make message request
            m10.CalibrateClear(PSIMessageConcurrency.Overlap, PSIMessagePriority.High);

            // Wait for response in
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }

            // True only on a confirmed, error-free response.
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None);
        }

        #endregion
        #endregion

    }
}
