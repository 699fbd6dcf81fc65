/*
 * Runs a B10 board through six pass/fail checks on a worker thread, records each outcome in a
 * read-only checkbox, and writes the results into an HTML report built from a template. SetB10
 * attaches the board and subscribes to two of its events. Their handlers store the latest I/O
 * snapshot and each SetDigital acknowledgement in shared fields, and SetB10Digital polls those
 * fields. Start validates the setup page, clears the result boxes and starts Test, which runs
 * ProcessTest for each index in _testBoxes order and posts UI changes back with BeginInvokeSafe.
 * Reset refills the setup fields from the board and reloads the paths from the parameters file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Threading;

namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
    [ToolboxItem(true)]
    public partial class VALBEZA_B10BoardTester : PrivoVan.PSI.Boards.Test.VALBEZABoardTester
    {
        /// <summary>
        /// Stays null until SetB10 is called. The test methods use it without a null check, so
        /// SetB10 has to come before Start.
        /// </summary>
        private PrivoVan.PSI.Boards.VALBEZA_B10Board b10 = null;

        /// <summary>
        /// ResponseIn and ResponseError are set by b10_SetDigitalIn and cleared by SetB10Digital
        /// before every command; DataIn is set by b10_DeviceIOIn and cleared while waiting for
        /// fresh data.
        /// </summary>
        private bool ResponseIn = false;
        private bool DataIn = false;
        private PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes ResponseError = 0;
        /// <summary>
        /// Taken only by b10_DeviceIOIn, around the write of _data and DataIn.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// The position of each box is the index ProcessTest switches on: 0 all low, 1 all high, 2
        /// travelling low, 3 travelling high, 4 encoder channel 0, 5 encoder channel 1.
        /// </summary>
        private CheckBox[] _testBoxes;
        /// <summary>
        /// Latest snapshot from the board; the digital and encoder checks read digIn, encoderA and
        /// encoderB from it after each wait.
        /// </summary>
        private PrivoVan.PSI.Boards.VALBEZA_B10Board.DeviceDataOut _data;
        
        public VALBEZA_B10BoardTester()
        {
            // Must run before the array below is built, because the array copies the control
            // references that InitializeComponent creates.
            InitializeComponent();
            _testBoxes = new CheckBox[] { B10_TestDigitalAllLow, B10_TestDigitalAllHigh, B10_TestDigitalTravelLow, B10_TestDigitalTravellingHigh, B10_TestEncoder1, B10_TestEncoder2 };
            UpdateParameters();
            HasIntelligence();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing while no board is attached.
        /// </summary>
        private void HookUpB10Events()
        {
            if (b10 != null)
            {
                b10.DeviceIOIn += new PrivoVan.PSI.Boards.VALBEZA_B10Board.DeviceIOInDelegate(b10_DeviceIOIn);
                b10.SetDigitalIn += new PSIElement.CommandReceived(b10_SetDigitalIn);
            }
        }

        /// <summary>
        /// Removal matches by method and target, so it detaches exactly the handlers
        /// HookUpB10Events added.
        /// </summary>
        private void UnhookB10Events()
        {
            if (b10 != null)
            {
                b10.DeviceIOIn -= new PrivoVan.PSI.Boards.VALBEZA_B10Board.DeviceIOInDelegate(b10_DeviceIOIn);
                b10.SetDigitalIn -= new PSIElement.CommandReceived(b10_SetDigitalIn);
            }
        }

        /// <summary>
        /// Replaces the snapshot and raises DataIn, which ends the wait loop in SetB10Digital.
        /// </summary>
        private void b10_DeviceIOIn(PrivoVan.PSI.Boards.VALBEZA_B10Board.DeviceDataOut io)
        {
            lock (thisLock)
            {
                _data = io;
                DataIn = true;
            }
        }

        /// <summary>
        /// Records the acknowledgement of a SetDigital command; a nonzero code makes SetB10Digital
        /// return false.
        /// </summary>
        private void b10_SetDigitalIn(PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes errorCode)
        {
            ResponseError = errorCode;
            ResponseIn = true;
        }

        /// <summary>
        /// Only subscribes to events; the setup fields are filled later, when Reset runs
        /// InitializeSetup.
        /// </summary>
        public void SetB10(PrivoVan.PSI.Boards.VALBEZA_B10Board B10)
        {
            b10 = B10;
            HookUpB10Events();
        }

        /// <summary>
        /// With no board or no serial number the fields are left as they are. Called off the UI
        /// thread, it re-posts itself with BeginInvokeSafe and returns, so the fields are filled
        /// later and asynchronously.
        /// </summary>
        private void InitializeSetup()
        {
            if (b10 == null || (b10.SystemConfiguration.serialNumber == null))
            {
               
            }
            else
            {
                if (InvokeRequiredEx)
                {
                    BeginInvokeSafe(new MethodInvoker(InitializeSetup));
                    return;
                }

                TesterInput.Text = "";
                DeviceTypeInput.Text = "B10";

                // The serial number arrives as bytes and is decoded as ASCII.
                SerialNumberInput.Text = System.Text.Encoding.ASCII.GetString(b10.SystemConfiguration.serialNumber);
                B10_HardwareRev.Text = b10.HardwareVersion;
                B10_FirmwareRev.Text = b10.DeviceVersion;
                B10_FPGARev.Text = b10.FPGAVersion;
                DateInput.Text = DateTime.Now.ToShortDateString();
                TimeInput.Text = DateTime.Now.ToShortTimeString();               

                // Both manual checks are cleared, so the operator must tick them again before
                // ValidateSetup can pass.
                TestVisualInspection.Checked = false;
                Test24HourBurnIn.Checked = false;

                // Model 'A' keeps the encoder group visible, 'B' and 'C' hide it, and any other
                // value leaves its visibility unchanged. ProcessTestEncoder returns true for every
                // model except 'A', so hidden boxes still end up checked.
                switch (b10.value.model)
                {
                    case 'A':
                        break;

                    case 'B':
                        B10_TestEncoders.Visible = false;
                        break;

                    case 'C':
                         B10_TestEncoders.Visible = false;
                        break;
                }
                InitializeSetupTests();
            }
        }

        /// <summary>
        /// Clears the check and the colour of all six result boxes before a run.
        /// </summary>
        private void InitializeSetupTests()
        {
            for (int i = 0; i < _testBoxes.Length; i++)
            {
                _testBoxes[i].Checked = false;
                _testBoxes[i].BackColor = SystemColors.Control;
            }            
        }

        /// <summary>
        /// If reading the file throws, a warning is shown and _parametersLoaded is left as it was,
        /// which makes SaveReport refuse to write.
        /// </summary>
        private void UpdateParameters()
        {
            try
            {
                PrivoVan.IniFile f = new PrivoVan.IniFile(PSIApp.TestParametersIniFile);
                ProcedureFilePath = f.IniReadValue("B10", "procedureFilePath");
                // Overwrites the shared static default declared further down.
                reportFileFolder = f.IniReadValue("B10", "reportFileFolder");
                _parametersLoaded = true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Cannot Load Parameter File!", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Entry 0 colours the setup tab and entry 1 the results tab; Refresh repaints them with
        /// the new colours.
        /// </summary>
        private void InitializeTabs()
        {
            TabColors = new Color[] { SystemColors.Control, SystemColors.Control };
            TesterTabControl.Refresh();
        }

        /// <summary>
        /// Wired to the Click event of two result boxes. Their AutoCheck is off, so a click never
        /// toggles the box and only re-evaluates the overall result.
        /// </summary>
        private void UpdateTestResults(object sender, EventArgs e)
        {
            EvaluateTestResults();
        }

        protected override bool ValidateSetup()
        {
            // Every condition must hold: tester and serial number valid, all three revision boxes
            // non-empty, and both manual checks ticked. The setup tab turns lime only when they
            // all pass.
            bool setupPassed = ValidateTester() && ValidateSerialNumber() && B10_FirmwareRev.Text != "" && B10_FPGARev.Text != "" && B10_HardwareRev.Text != "" && TestVisualInspection.Checked && Test24HourBurnIn.Checked;
            TabColors[0] = setupPassed ? Color.Lime : SystemColors.Control;
            return setupPassed;
        }

        private void EvaluateTestResults()
        {
            // TestPassed stays true only if all six boxes are checked; a single unchecked box
            // fails the whole run.
            TestPassed = true;
            for (int i = 0; i < _testBoxes.Length; i++)
            {
                if (!_testBoxes[i].Checked)
                {
                    TestPassed = false;
                }
            }
            TabColors[1] = TestPassed ? Color.Lime : SystemColors.Control;
            TesterTabControl.Refresh();
        }

        protected override bool Reset()
        {
            // InitializeSetup may defer its work to the UI thread, while the tabs and parameters
            // are updated right away; the view then returns to the setup tab.
            InitializeSetup();
            InitializeTabs();
            UpdateParameters();
            TesterTabControl.SelectedIndex = 0;
            return true;
        }

        /// <summary>
        /// Default used until UpdateParameters reads a folder from the parameters file.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";


        protected override bool SaveReport()
        {
            if (!_parametersLoaded)
            {
                MessageBox.Show("Parameter File Not Loaded!", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // A null directory aborts the save with no message from this method.
            string rfp = GetReportDirectory(reportFileFolder);
            if (rfp == null)
            {
                return false;
            }
            try
            {
                // The name is "B10_", the serial number, "_" and the date text with spaces and
                // slashes removed.
                string reportfileNameBase = "B10_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                ReportSave.FileName = reportfileNameBase + ".html";

                string rfImages = rfp + "\\" + reportfileNameBase + "_images";
                // The same suffix goes on both the images folder and the html file name so the two
                // stay paired; a null suffix aborts.
                string suffix = GetReportSuffix(rfImages);
                if (suffix == null)
                {
                    return false;
                }

                string reportfile = reportfileNameBase + suffix + ".html";
                string reportImages = reportfileNameBase + "_images" + suffix;

                rfImages += suffix;
                Directory.CreateDirectory(rfImages);
                // File.Copy is called without overwrite, so it throws if the logo already exists
                // in that folder, and that lands in the catch below.
                System.IO.File.Copy(Application.StartupPath + "\\ReportTemplates\\ptclogo.gif", rfImages + "\\ptclogo.gif");

                StreamReader sr = new StreamReader(Application.StartupPath + "\\ReportTemplates\\B10ReportTemplate.html");
                string sOutput = sr.ReadToEnd();
                sr.Close();

                // Points the logo reference at the copied file, relative to the report, so the
                // html finds it beside the report file.
                sOutput = sOutput.Replace("ptclogo.gif", reportImages + "/ptclogo.gif");
                // Only an exact match of this title element is replaced; any other text leaves the
                // template title unchanged.
                sOutput = sOutput.Replace("<title>B10 Test Report</title>", "<title>B10 Test Report - serial number: " + SerialNumberInput.Text + "</title>");

                string testProcedure = ProcedureFilePath;
                // Keeps just the file name. With no backslash, LastIndexOf returns -1 and the
                // whole string is kept.
                testProcedure = testProcedure.Substring(testProcedure.LastIndexOf('\\') + 1);

                sOutput = sOutput.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                sOutput = sOutput.Replace("PUT_TEST_PROCEDURE", testProcedure);
                sOutput = sOutput.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion);
                sOutput = sOutput.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                sOutput = sOutput.Replace("PUT_SERIAL", SerialNumberInput.Text);
                sOutput = sOutput.Replace("PUT_HARDWARE_REVISION", B10_HardwareRev.Text + ", Model " + b10.value.model);
                sOutput = sOutput.Replace("PUT_FIRMWARE_VERSION", B10_FirmwareRev.Text);
                sOutput = sOutput.Replace("PUT_FPGA_VERSION", B10_FPGARev.Text);

                // TestPassed comes from the last EvaluateTestResults, so a report saved before any
                // run reports that state.
                sOutput = sOutput.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));
                sOutput = sOutput.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");
                sOutput = sOutput.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");
                sOutput = sOutput.Replace("PUT_DIGITAL_ALL_LOW_RESULT", B10_TestDigitalAllLow.Checked ? "PASSED" : "FAILED");
                sOutput = sOutput.Replace("PUT_DIGITAL_ALL_HIGH_RESULT", B10_TestDigitalAllHigh.Checked ? "PASSED" : "FAILED");
                sOutput = sOutput.Replace("PUT_DIGITAL_TRAVELLING_LOW_RESULT", B10_TestDigitalTravelLow.Checked ? "PASSED" : "FAILED");
                sOutput = sOutput.Replace("PUT_DIGITAL_TRAVELLING_HIGH_RESULT", B10_TestDigitalTravellingHigh.Checked ? "PASSED" : "FAILED");
                sOutput = sOutput.Replace("PUT_ENCODER1_RESULT", B10_TestEncoder1.Checked ? "PASSED" : "FAILED");
                sOutput = sOutput.Replace("PUT_ENCODER2_RESULT", B10_TestEncoder2.Checked ? "PASSED" : "FAILED");

                string file = rfp + "\\" + reportfile;
                // StreamWriter creates the file or replaces an existing one with the same name.
                StreamWriter sw = new StreamWriter(file);
                sw.Write(sOutput);
                sw.Close();
                MessageBox.Show(this, file + " written successfully.", "Success");
                return true;
            }
            catch (Exception e)
            {
                // Any exception in the block above ends here with a generic message; files already
                // created stay on disk.
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }
        }

        /// <summary>
        /// Returns as soon as the worker thread starts. The results tab stays yellow until Test
        /// posts EvaluateTestResults at the end.
        /// </summary>
        protected override bool Start()
        {
            if (!ValidateSetup())
            {
                MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                return false;
            }
            TabColors[1] = Color.Yellow;
            ChangeTab(1);
            _Cancel = false;
            InitializeSetupTests();
            new Thread(new ThreadStart(Test)).Start();
            return true;
        }

        /// <summary>
        /// Only sets the flag. The loops check it between steps, so a SetB10Digital call already
        /// waiting runs until its own timeout, and Test's final evaluation recolours the tab
        /// afterwards.
        /// </summary>
        protected override bool Cancel()
        {
            TabColors[1] = SystemColors.Control;
            _Cancel = true;
            return true;
        }

        /// <summary>
        /// Runs on the worker thread, so every UI change is posted with BeginInvokeSafe. box and
        /// result are declared inside the loop, so each posted delegate captures its own copy.
        /// </summary>
        private void Test()
        {
            for (int i = 0; i < _testBoxes.Length && !_Cancel; i++)
            {
                CheckBox box = _testBoxes[i];
                BeginInvokeSafe(new MethodInvoker(delegate { box.BackColor = Color.Yellow; }));
                bool result = ProcessTest(i);
                BeginInvokeSafe(new MethodInvoker(delegate { box.Checked = result; box.BackColor = result ? SystemColors.Control : Color.Red; }));
            }
            // Runs whether the loop finished or was cancelled; boxes never reached stay unchecked,
            // so a cancelled run evaluates as failed.
            BeginInvokeSafe(new MethodInvoker(delegate { EvaluateTestResults(); }));
        }

        /// <summary>
        /// The all-value checks repeat 50 times and the travel checks 10 times, stopping at the
        /// first failure. A cancel forces false even if the last pass succeeded.
        /// </summary>
        private bool ProcessTest(int index)
        {
            bool result = true;
            switch (index)
            {
                case 0:
                    for (int i = 0; i < 50 && result != false && !_Cancel; i++)
                    {
                        result = ProcessTestDigitalAllOneValue(false);
                    }
                    break;
                case 1:
                    for (int i = 0; i < 50 && result != false && !_Cancel; i++)
                    {
                        result = ProcessTestDigitalAllOneValue(true);
                    }
                    break;
                case 2:
                    for (int i = 0; i < 10 && result != false && !_Cancel; i++)
                    {
                        result = ProcessTestDigitalTravel(false);
                    }
                    break;
                case 3:
                    for (int i = 0; i < 10 && result != false && !_Cancel; i++)
                    {
                        result = ProcessTestDigitalTravel(true);
                    }
                    break;
                case 4:
                    result = ProcessTestEncoder(0);
                    break;
                case 5:
                    result = ProcessTestEncoder(1);
                    break;
            }
            return result && !_Cancel;
        }

        private bool ProcessTestDigitalAllOneValue(bool state)
        {
            // Waiting for fresh data here means _data reflects the inputs after the write.
            if (!SetB10Digital(255, state, true))
            {
                return false;
            }

            // Model 'A' checks inputs 0 to 7 and the others check 0 to 3. Model 'C' also checks i
            // + 4, so for state true it needs digIn[0] to digIn[7] all true.
            int range = b10.value.model == 'A' ? 8 : 4;
            for (int i = 0; i < range; i++)
            {
                if (_data.digIn[i] != state)
                {
                    return false;
                }
                if (b10.value.model == 'C')
                {
                    if (_data.digIn[i + 4] != state)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool ProcessTestDigitalTravel(bool state)
        {
            // For each i, channel 255 is first driven to the opposite level without waiting, then
            // channel i is driven to state with a wait. Only input i may read state. Example:
            // model 'B', state true, i = 2 expects false, false, true, false.
            int range = b10.value.model == 'A' ? 8 : 4;
            for (int i = 0; i < range; i++)
            {
                if (!SetB10Digital(255, !state, false))
                {
                    return false;
                }

                if (!SetB10Digital((byte)i, state, true))
                {
                    return false;
                }

                for (int j = 0; j < range; j++)
                {
                    if (i == j && _data.digIn[j] != state)
                    {
                        return false;
                    }
                    if (i != j && _data.digIn[j] == state)
                    {
                        return false;
                    }
                    if (b10.value.model == 'C')
                    {
                        if (i == j && _data.digIn[j + 4] != state)
                        {
                            return false;
                        }
                        if (i != j && _data.digIn[j + 4] == state)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        private bool ProcessTestEncoder(int channel)
        {
            // Models other than 'A' pass this check without touching the board.
            if (b10.value.model != 'A')
            {
                return true;
            }

            // The counter is reset first, so the totals compared below count only from this point.
            // Channel 1 uses outputs 4 to 6 and channel 0 uses outputs 0 to 2.
            b10.EncoderReset((byte)channel);
            int i = channel == 1 ? 4 : 0;
            if (!SetB10Digital(255, false, false))
            {
                return false;
            }
            if (!SetB10Digital((byte)(i + 2), true, false))
            {
                return false;
            }

            // Each pass makes four writes on outputs i and i+1, so 125 passes give 125 × 4 = 500
            // transitions, the count checked below.
            for (int j = 0; j < 125 && !_Cancel; j++)
            {
                if (!SetB10Digital((byte)(i), true, false))
                {
                    return false;
                }
                if (!SetB10Digital((byte)(i + 1), true, false))
                {
                    return false;
                }
                if (!SetB10Digital((byte)(i), false, false))
                {
                    return false;
                }
                if (!SetB10Digital((byte)(i + 1), false, false))
                {
                    return false;
                }
            }
            // These writes do not wait for data, so the pause gives the board time to send a
            // snapshot with the updated count.
            Thread.Sleep(500);
            if (channel == 0 && _data.encoderA != 500)
            {
                return false;
            }
            else if (channel == 1 && _data.encoderB != 500)
            {
                return false;
            }
            // The same four writes in reversed order, 250 times, give 1000 transitions the other
            // way: 500 − 1000 = −500.
            for (int j = 0; j < 250 && !_Cancel; j++)
            {
                if (!SetB10Digital((byte)(i + 1), true, false))
                {
                    return false;
                }
                if (!SetB10Digital((byte)(i), true, false))
                {
                    return false;
                }
                if (!SetB10Digital((byte)(i + 1), false, false))
                {
                    return false;
                }
                if (!SetB10Digital((byte)(i), false, false))
                {
                    return false;
                }
            }
            Thread.Sleep(500);
            if (channel == 0 && _data.encoderA != -500)
            {
                return false;
            }
            else if (channel == 1 && _data.encoderB != -500)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Resets whenever visibility changes while the serial number is still empty, that is,
        /// until InitializeSetup has filled it from a board.
        /// </summary>
        private void TesterTabControl_VisibleChanged(object sender, EventArgs e)
        {
            if (SerialNumberInput.Text == "")
            {
                Reset();
            }
        }

        /// <summary>
        /// Clears the acknowledgement flags, queues the command and polls every 10 ms for up to
        /// VALBEZALoop.MasterTimeout × 10 milliseconds.
        /// </summary>
        private bool SetB10Digital(byte channel, bool state, bool wait)
        {
            ResponseIn = false;
            ResponseError = 0;
            b10.SetDigital(channel, state, PSIMessageConcurrency.Queued, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
            long d = PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks);
            while (!ResponseIn && (PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks) - d < PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            // A timeout leaves ResponseIn false, so this returns false, as does an
            // acknowledgement carrying an error code.
            bool result = ResponseIn && (ResponseError == 0);
            // With wait set, two successive snapshots must arrive after the acknowledgement, each
            // within 2000 ms. A longer gap returns false even though the write was acknowledged.
            if (result && wait)
            {
                for (int i = 0; i < 2; i++)
                {
                    DataIn = false;
                    d = PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks);
                    while (!DataIn)
                    {
                        if ((PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks) - d) > 2000)
                        {
                            return false;
                        }
                        Thread.Sleep(5);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same rule as the tab control handler, applied when the tester itself changes visibility.
        /// </summary>
        private void VALBEZA_B10BoardTester_VisibleChanged(object sender, EventArgs e)
        {
            if(SerialNumberInput.Text == "")
            {
                Reset();
            }
        }
    }
}
