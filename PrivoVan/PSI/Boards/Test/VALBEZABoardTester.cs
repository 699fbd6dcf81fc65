/*
 * Provides the shared frame for board test panels: a Setup page that gates every later tab, a row
 * of buttons that call overridable methods, and helpers that run tests, colour tabs and write HTML
 * reports. A derived tester calls ResetFromBoard, which fills Setup from the board and sizes
 * TabColors for two tabs. StartTests then runs each test on a worker thread, posts each box's
 * result back to the UI and ends with EvaluateTests. TabColors is read by the owner-drawn tabs and
 * written by the Selecting handler, EvaluateTests and StartTests, so it needs an entry for every
 * index they write. WriteReport picks a folder and a free suffix, copies the logo and fills in a
 * template for the device.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.Test
{
    /// <summary>
    /// The base of the production board testers: a Setup tab with the tester, device, serial
    /// number, date and time and the manual checks, the Procedure, Reset, File, Start and Cancel
    /// buttons, and the helpers the testers use to colour their tabs and write their reports.
    /// Derived testers add their own tabs after Setup and override the button actions.
    /// </summary>
    public class VALBEZABoardTester : valbezaUserControl
    {
        /// <summary>
        /// None is the first member and so the default value, 0.
        /// </summary>
        public enum TestErrors { None, CommsError, TestFail, KeithleyError, Cancelled, BadArgument }

        /// <summary>Indexes of the Setup and first results tab of TesterTabControl.</summary>
        public enum TestTabIndex { SetupTab = 0, ResultsTab = 1 }

        /// <summary>One colour per tab of TesterTabControl, Setup first.</summary>
        protected Color[] TabColors;
        /// <summary>
        /// Set only by EvaluateTests; it is true when every box passed to it was ticked.
        /// </summary>
        protected bool TestPassed = false;
        /// <summary>
        /// Written by Cancel on the UI thread and read by the test thread before each test.
        /// StartTests clears it before each run.
        /// </summary>
        protected bool _Cancel = false;
        protected bool _parametersLoaded = false;
        /// <summary>
        /// Filled by ReadTestParameters. The Procedure button opens this file, and its file name
        /// goes into the report.
        /// </summary>
        protected string ProcedureFilePath = "";
        /// <summary>
        /// Holds the full path of the last report WriteReport wrote.
        /// </summary>
        protected string _reportPath = "";

        protected TabControl TesterTabControl;
        protected TabPage SetupTabPage;
        protected Button ProcedureButton;
        protected Button ResetButton;
        protected Button FileButton;
        protected Button StartButton;
        protected Button CancelButton;
        protected Button ReloadParameters;
        protected TextBox TesterInput;
        protected TextBox DeviceTypeInput;
        protected TextBox SerialNumberInput;
        protected TextBox DateInput;
        protected TextBox TimeInput;
        protected CheckBox TestVisualInspection;
        protected CheckBox Test24HourBurnIn;
        protected CheckBox TestUSB;
        protected CheckBox TestRS232;
        private Label TesterLabel;
        private Label DeviceTypeLabel;
        private Label SerialNumberLabel;
        private Label DateLabel;
        private Label TimeLabel;
        protected System.ComponentModel.IContainer components = null;

        public VALBEZABoardTester()
        {
            InitializeComponent();
            // Holds a single colour until ResetFromBoard replaces it with two. EvaluateTests and
            // StartTests write index 1, so they need the larger array.
            TabColors = new Color[] { SystemColors.Control };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Virtuals the buttons call
        protected virtual bool Start()
        {
            return false;
        }

        protected virtual bool Cancel()
        {
            _Cancel = true;
            return true;
        }

        /// <summary>
        /// WriteReport shows dialogs and message boxes, and these pump messages, so a second File
        /// click can arrive while a save is still running. This flag turns that second click into a
        /// no-op.
        /// </summary>
        private bool SaveInProcess = false;

        /// <summary>Saves the report; a File while one is being saved does nothing.</summary>
        protected virtual bool File()
        {
            if (SaveInProcess)
            {
                return false;
            }
            SaveInProcess = true;
            bool result = SaveReport();
            SaveInProcess = false;
            return result;
        }

        protected virtual bool SaveReport()
        {
            return false;
        }

        protected virtual bool Reset()
        {
            return true;
        }

        protected virtual void UpdateParameters()
        {
        }

        /// <summary>
        /// Setup is complete with a tester, a serial number and every manual check shown ticked.
        /// </summary>
        protected virtual bool ValidateSetup()
        {
            // A check only counts when its Has method has been called. For example, a tester that
            // called only HasUSB needs a tester name, a serial number and a ticked USB box, and
            // the visual and burn-in boxes are ignored.
            return ValidateTester() && ValidateSerialNumber() &&
                (!hasIntelligence || (TestVisualInspection.Checked && Test24HourBurnIn.Checked)) &&
                (!hasUSB || TestUSB.Checked) &&
                (!hasRS232 || TestRS232.Checked);
        }

        /// <summary>
        /// Enables or disables the buttons that start something; Cancel stays as it is so a
        /// running test can be stopped. May be called from the test thread.
        /// </summary>
        protected virtual void EnableControlButtons(bool enable)
        {
            InvokeSafe(delegate()
            {
                ProcedureButton.Enabled = enable;
                ResetButton.Enabled = enable;
                FileButton.Enabled = enable;
                StartButton.Enabled = enable;
                ReloadParameters.Enabled = enable;
            });
        }
        #endregion

        #region Setup checks
        protected bool ValidateTester()
        {
            // Trimming makes a name of only spaces count as empty.
            return TesterInput.Text.Trim() != "";
        }

        protected bool ValidateSerialNumber()
        {
            return SerialNumberInput.Text.Trim() != "";
        }

        // Which of the manual checks the board has, as HasIntelligence, HasUSB and HasRS232 set.
        private bool hasIntelligence, hasUSB, hasRS232;

        /// <summary>The board runs firmware: it is inspected and burnt in.</summary>
        protected void HasIntelligence()
        {
            // The flag and the box's visibility are set together, so ValidateSetup asks only for
            // boxes the user can see. Nothing in this class sets the flags back to false.
            hasIntelligence = true;
            TestVisualInspection.Visible = true;
            Test24HourBurnIn.Visible = true;
        }

        protected void HasUSB()
        {
            hasUSB = true;
            TestUSB.Visible = true;
        }

        protected void HasRS232()
        {
            hasRS232 = true;
            TestRS232.Visible = true;
        }
        #endregion

        #region Testers with one results tab of test boxes
        /// <summary>
        /// Resets a tester with Setup and one results tab: Setup filled from the board, both tabs
        /// uncoloured and Setup shown.
        /// </summary>
        protected bool ResetFromBoard(VALBEZABoard board, string deviceType, TextBox hardwareRev, TextBox firmwareRev, TextBox fpgaRev, CheckBox[] tests)
        {
            // InitializeSetup may post its work and return before the fields are filled. The tab
            // colours and the selection below take effect at once.
            InitializeSetup(board, deviceType, hardwareRev, firmwareRev, fpgaRev, tests);
            // Replacing the array before the refresh makes both tabs redraw in the control colour.
            TabColors = new Color[] { SystemColors.Control, SystemColors.Control };
            TesterTabControl.Refresh();
            // The Selecting handler cancels only moves to an index above 0, so returning to Setup
            // is always allowed.
            TesterTabControl.SelectedIndex = 0;
            return true;
        }

        /// <summary>
        /// Fills Setup from a board that has its serial number: the device type, serial number and
        /// revisions, today's date and time; clears the tester, the manual checks and the tests.
        /// Called off the UI thread, it posts itself there.
        /// </summary>
        private void InitializeSetup(VALBEZABoard board, string deviceType, TextBox hardwareRev, TextBox firmwareRev, TextBox fpgaRev, CheckBox[] tests)
        {
            // With no board, or no serial number yet, nothing changes and Setup keeps its previous
            // values.
            if (board == null || board.SystemConfiguration.serialNumber == null)
            {
                // no board with a serial number yet
            }
            else if (InvokeRequiredEx)
            {
                // When the posted call runs on the UI thread, InvokeRequiredEx is false there, so
                // it takes the last branch and fills the fields.
                BeginInvokeSafe(new MethodInvoker(delegate() { InitializeSetup(board, deviceType, hardwareRev, firmwareRev, fpgaRev, tests); }));
            }
            else
            {
                TesterInput.Text = "";
                DeviceTypeInput.Text = deviceType;
                // Each byte of serialNumber becomes one character. Encoding.ASCII turns bytes
                // above 127 into '?'.
                SerialNumberInput.Text = System.Text.Encoding.ASCII.GetString(board.SystemConfiguration.serialNumber);
                hardwareRev.Text = board.HardwareVersion;
                firmwareRev.Text = board.DeviceVersion;
                fpgaRev.Text = board.FPGAVersion;
                // The short date follows the current culture. WriteReport strips its spaces and
                // slashes when it builds the file name.
                DateInput.Text = DateTime.Now.ToShortDateString();
                TimeInput.Text = DateTime.Now.ToShortTimeString();
                TestVisualInspection.Checked = false;
                Test24HourBurnIn.Checked = false;
                ClearTests(tests);
            }
        }

        /// <summary>Unticks the tests and takes their colour back to the control colour.</summary>
        private static void ClearTests(CheckBox[] tests)
        {
            // Only sets the boxes' state, so it must run on the UI thread, as both of its callers
            // do.
            foreach (CheckBox test in tests)
            {
                test.Checked = false;
                test.BackColor = SystemColors.Control;
            }
        }

        /// <summary>Waits, looking every 5 ms, until done: false if timeoutMs pass first.</summary>
        protected static bool WaitFor(Func<bool> done, long timeoutMs)
        {
            // Blocks the calling thread. Called on the UI thread, it stops the window from
            // repainting until it returns.
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            // done is checked before the timeout, so a condition that is already met returns true
            // even with a timeout of 0. With timeout 0 and a false condition, it sleeps once for 5
            // ms and then returns false.
            while (!done())
            {
                if (HighResClock.TicksToMs(HighResClock.NowTicks) - start > timeoutMs)
                {
                    return false;
                }
                Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>Passed when every test is ticked; the results tab turns lime when it is.</summary>
        protected void EvaluateTests(CheckBox[] tests)
        {
            // Starts as passed and is cleared by any unticked box, so an empty array counts as
            // passed.
            TestPassed = true;
            foreach (CheckBox test in tests)
            {
                if (!test.Checked)
                {
                    TestPassed = false;
                }
            }
            // Needs TabColors to have at least two entries. The refresh repaints the tab with its
            // new colour.
            TabColors[1] = TestPassed ? Color.Lime : SystemColors.Control;
            TesterTabControl.Refresh();
        }

        /// <summary>Keeps Setup shown until it is complete; the Setup tab turns lime when it is.</summary>
        protected void TesterTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // While Setup is incomplete, the user can stay on Setup but cannot move to a later
            // tab. Once Setup is complete, any move recolours Setup lime.
            if (!ValidateSetup())
            {
                TabColors[0] = SystemColors.Control;
                if (e.TabPageIndex > 0)
                {
                    e.Cancel = true;
                    MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                }
            }
            else
            {
                TabColors[0] = Color.Lime;
                TesterTabControl.Refresh();
            }
        }

        /// <summary>
        /// Once Setup is complete, runs test(0), test(1) ... on a thread of their own, one for
        /// each box: the box is yellow while its test runs, then ticked if it passed or red if
        /// not. _Cancel stops the run between tests. The results tab is yellow while it runs.
        /// </summary>
        protected bool StartTests(CheckBox[] tests, Func<int, bool> test)
        {
            if (!ValidateSetup())
            {
                MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                return false;
            }
            // The colour is set before ChangeTab, so the refresh inside ChangeTab already draws
            // the results tab yellow.
            TabColors[1] = Color.Yellow;
            ChangeTab(1);

            // Cleared here so that a Cancel from an earlier run does not stop this one before its
            // first test.
            _Cancel = false;
            // Runs on the UI thread before the worker starts, so no box still shows an earlier
            // result when the tests begin.
            ClearTests(tests);

            new Thread(delegate()
            {
                // _Cancel is read only between tests, so a running test always finishes. The boxes
                // that were not reached stay unticked, and EvaluateTests then marks the run as
                // failed.
                for (int i = 0; i < tests.Length && !_Cancel; i++)
                {
                    // Copying into per-iteration locals makes each posted lambda update its own
                    // box and result. A lambda reading the loop counter i could see a later value
                    // when it runs.
                    CheckBox box = tests[i];
                    BeginInvokeSafe(new MethodInvoker(() => { box.BackColor = Color.Yellow; }));
                    // The test runs on the worker thread, so it must not touch controls directly.
                    bool result = test(i);
                    // A pass ticks the box and keeps the control colour. A fail leaves the box
                    // unticked and turns it red.
                    BeginInvokeSafe(new MethodInvoker(() => { box.Checked = result; box.BackColor = result ? SystemColors.Control : Color.Red; }));
                }
                // Posted after every box's update, so the evaluation sees each box's final state.
                BeginInvokeSafe(new MethodInvoker(() =>
                {
                    EvaluateTests(tests);
                    TabColors[1] = SystemColors.Control;
                }));
            }).Start();
            // true means the run was started, not that it passed.
            return true;
        }
        #endregion

        #region Parameters
        /// <summary>
        /// Reads the procedure file and the report folder from the device's section of the test
        /// parameters file; where the file cannot be read the old values stay.
        /// </summary>
        protected void ReadTestParameters(string section, ref string reportFileFolder)
        {
            try
            {
                // The assignments below run in order, so if the second read throws,
                // ProcedureFilePath has already been replaced.
                IniFile init = new IniFile(PSIApp.TestParametersIniFile);
                ProcedureFilePath = init.IniReadValue(section, "procedureFilePath");
                reportFileFolder = init.IniReadValue(section, "reportFileFolder");
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Tabs
        /// <summary>Selects a tab and redraws the tab colours. May be called from the test thread.</summary>
        protected void ChangeTab(int tab)
        {
            InvokeSafe(delegate()
            {
                TesterTabControl.SelectedIndex = tab;
                TesterTabControl.Refresh();
            });
        }

        private void TesterTabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The tabs are owner-drawn, as set in InitializeComponent. A tab with no entry in
            // TabColors, such as a third tab while only two colours are set, is drawn in the
            // control colour.
            Color color = e.Index < TabColors.Length ? TabColors[e.Index] : SystemColors.Control;
            using (Brush back = new SolidBrush(color))
                e.Graphics.FillRectangle(back, e.Bounds);
            // The caption is drawn over the filled rectangle, in the standard control text colour.
            TextRenderer.DrawText(e.Graphics, TesterTabControl.TabPages[e.Index].Text, e.Font, e.Bounds, SystemColors.ControlText);
        }
        #endregion

        #region Page helpers for the testers' designers
        /// <summary>A test page with its Run button at the top left and its result lamp beside it.</summary>
        protected static TabPage TestPage(string text, out Button run, EventHandler click, out PrivoVan.Screen_Controls.valbezaLED led)
        {
            // The Run button spans x 8 to 83, and the lamp starts at x 90, so the two do not
            // overlap.
            TabPage page = new TabPage(text);
            run = PageButton(page, "Run", 8, click);
            led = new PrivoVan.Screen_Controls.valbezaLED();
            led.Location = new Point(90, 4);
            led.Size = new Size(30, 30);
            page.Controls.Add(led);
            return page;
        }

        protected static Button PageButton(Control parent, string text, int left, EventHandler click)
        {
            Button button = new Button();
            // Every button is placed at y 6 and sized 75 by 27; only the left edge varies, so
            // callers space a row by choosing the left values.
            button.Location = new Point(left, 6);
            button.Size = new Size(75, 27);
            button.Text = text;
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>A read-only result grid with the columns named, 140 high.</summary>
        protected static DataGridView Grid(Control parent, int left, int top, int width, params string[] columns)
        {
            DataGridView grid = new DataGridView();
            // Hiding the blank new-row line and making the grid read-only keeps it for display
            // only. Each string in columns is used as both the column name and its header.
            grid.AllowUserToAddRows = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.Location = new Point(left, top);
            grid.Size = new Size(width, 140);
            foreach (string column in columns)
                grid.Columns.Add(column, column);
            parent.Controls.Add(grid);
            return grid;
        }

        /// <summary>
        /// The Keithley's manual controls on a page: the source switch (on: source V, off: source
        /// I) at the top left and the output level beside it.
        /// </summary>
        protected static void KeithleyControls(Control page, out NationalInstruments.UI.WindowsForms.Switch modeSwitch, NationalInstruments.UI.ActionEventHandler modeChanged,
            out NationalInstruments.UI.WindowsForms.NumericEdit outputLevel, NationalInstruments.UI.AfterChangeNumericValueEventHandler levelChanged)
        {
            modeSwitch = new NationalInstruments.UI.WindowsForms.Switch();
            modeSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
            modeSwitch.OnLabel = "Source V";
            modeSwitch.OffLabel = "Source I";
            modeSwitch.Location = new Point(8, 8);
            modeSwitch.Size = new Size(90, 40);
            modeSwitch.StateChanged += modeChanged;
            outputLevel = new NationalInstruments.UI.WindowsForms.NumericEdit();
            outputLevel.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
            outputLevel.Location = new Point(110, 16);
            outputLevel.AfterChangeValue += levelChanged;
            page.Controls.AddRange(new Control[] { modeSwitch, outputLevel });
        }
        #endregion

        #region Report helpers
        protected string ReportResult(bool passed)
        {
            return passed ? "PASSED" : "FAILED";
        }

        /// <summary>
        /// The report folder, as a full path (Mono maps the backslashes the testers join to it
        /// only in a full path when it creates a folder): the given one if it exists, otherwise
        /// one the user picks; null if the user cancels or picks none.
        /// </summary>
        protected string GetReportDirectory(string folder)
        {
            // A relative folder is resolved against the process's current directory.
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                return Path.GetFullPath(folder);
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Select the folder for the test report";
                // An OK with an empty path is treated the same as a cancel.
                if (dialog.ShowDialog(this) == DialogResult.OK && dialog.SelectedPath != "")
                    return dialog.SelectedPath;
            }
            return null;
        }

        /// <summary>
        /// The suffix that keeps a report and its image folder from overwriting an earlier one:
        /// "" while the folder does not exist yet, else "_2", "_3" ...; null if none is free.
        /// </summary>
        protected string GetReportSuffix(string imageFolder)
        {
            if (!Directory.Exists(imageFolder))
                return "";
            // Only the images folder is checked. For example, if X_images and X_images_2 exist,
            // the suffix is "_3". When X_images_2 through X_images_999 all exist, the result is
            // null.
            for (int i = 2; i < 1000; i++)
            {
                if (!Directory.Exists(imageFolder + "_" + i))
                    return "_" + i;
            }
            return null;
        }

        /// <summary>
        /// Writes ReportTemplates\(device)ReportTemplate.html to the report folder as
        /// (device)_serial_date.html, with its logo in an images folder beside it, both with the
        /// suffix that spares an earlier report. The logo link, title, date, procedure, diagnostic
        /// version, tester and serial number are filled in, then the rows fields gives, each a
        /// placeholder and its value, in order.
        /// </summary>
        protected bool WriteReport(string device, string reportFileFolder, Func<string[,]> fields)
        {
            string directoryPath = GetReportDirectory(reportFileFolder);
            if (directoryPath == null)
            {
                return false;
            }
            try
            {
                // Removing spaces and slashes from the date keeps it from adding path separators
                // to the file name.
                string filename = device + "_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                string imagesPath = directoryPath + "\\" + filename + "_images";
                // The html file gets the same suffix as the images folder, so with suffix "_2" the
                // report links to X_images_2 and is written as X_2.html.
                string suffix = GetReportSuffix(imagesPath);
                if (suffix == null)
                {
                    return false;
                }
                // The folder was just created at a free name, so the logo copy is not blocked by
                // an existing file.
                Directory.CreateDirectory(imagesPath + suffix);
                System.IO.File.Copy(Application.StartupPath + "\\ReportTemplates\\ptclogo.gif", imagesPath + suffix + "\\ptclogo.gif");

                string report = System.IO.File.ReadAllText(Application.StartupPath + "\\ReportTemplates\\" + device + "ReportTemplate.html");
                // Every occurrence of the logo name becomes a relative link into the images
                // folder, with a forward slash as HTML expects.
                report = report.Replace("ptclogo.gif", filename + "_images" + suffix + "/ptclogo.gif");
                // The title is replaced only if the template's title reads exactly device followed
                // by " Test Report".
                report = report.Replace("<title>" + device + " Test Report</title>", "<title>" + device + " Test Report - serial number: " + SerialNumberInput.Text + "</title>");
                report = report.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                // Keeps the text after the last backslash, for example "dir\proc.pdf" becomes
                // "proc.pdf". A path with no backslash is kept whole.
                report = report.Replace("PUT_TEST_PROCEDURE", ProcedureFilePath.Substring(ProcedureFilePath.LastIndexOf('\\') + 1));
                report = report.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion);
                report = report.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                report = report.Replace("PUT_SERIAL", SerialNumberInput.Text);
                // Rows are applied in order, so a placeholder that is the start of a later one has
                // to come after it. For example, PUT_V10 must be replaced before PUT_V1, or the
                // text of PUT_V1 would be substituted inside PUT_V10.
                string[,] values = fields();
                for (int i = 0; i < values.GetLength(0); i++)
                    report = report.Replace(values[i, 0], values[i, 1]);

                // _reportPath is set as part of the call, so it holds the path even if the write
                // that follows throws.
                System.IO.File.WriteAllText(_reportPath = directoryPath + "\\" + filename + suffix + ".html", report);
                MessageBox.Show(this, _reportPath + " written successfully.", "Success");
                return true;
            }
            catch (Exception)
            {
                // If a later step fails, the images folder already exists, so the next attempt
                // uses the next suffix.
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }
        }
        #endregion

        #region Buttons
        private void StartButton_Click(object sender, EventArgs e)
        {
            // The button handlers ignore the return values of the methods they call.
            Start();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        private void FileButton_Click(object sender, EventArgs e)
        {
            File();
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            Reset();
        }

        private void ReloadParameters_Click(object sender, EventArgs e)
        {
            UpdateParameters();
        }

        private void ProcedureButton_Click(object sender, EventArgs e)
        {
            // An empty path fails the Exists check and shows the error message with no file name
            // after the colon.
            if (ProcedureFilePath != null && System.IO.File.Exists(ProcedureFilePath))
                Process.Start(ProcedureFilePath);
            else
                MessageBox.Show(this, "Test procedure not found: " + ProcedureFilePath, "Error");
        }
        #endregion

        /// <summary>
        /// The manual check boxes start hidden until HasIntelligence, HasUSB or HasRS232 shows
        /// them. OwnerDrawFixed hands all tab painting to TesterTabControl_DrawItem.
        /// </summary>
        private void InitializeComponent()
        {
            this.TesterTabControl = new System.Windows.Forms.TabControl();
            this.SetupTabPage = new System.Windows.Forms.TabPage();
            this.TesterLabel = new System.Windows.Forms.Label();
            this.TesterInput = new System.Windows.Forms.TextBox();
            this.DeviceTypeLabel = new System.Windows.Forms.Label();
            this.DeviceTypeInput = new System.Windows.Forms.TextBox();
            this.SerialNumberLabel = new System.Windows.Forms.Label();
            this.SerialNumberInput = new System.Windows.Forms.TextBox();
            this.DateLabel = new System.Windows.Forms.Label();
            this.DateInput = new System.Windows.Forms.TextBox();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.TimeInput = new System.Windows.Forms.TextBox();
            this.TestVisualInspection = new System.Windows.Forms.CheckBox();
            this.Test24HourBurnIn = new System.Windows.Forms.CheckBox();
            this.TestUSB = new System.Windows.Forms.CheckBox();
            this.TestRS232 = new System.Windows.Forms.CheckBox();
            this.ProcedureButton = new System.Windows.Forms.Button();
            this.ResetButton = new System.Windows.Forms.Button();
            this.FileButton = new System.Windows.Forms.Button();
            this.StartButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.ReloadParameters = new System.Windows.Forms.Button();
            this.TesterTabControl.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TesterTabControl.Controls.Add(this.SetupTabPage);
            this.TesterTabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TesterTabControl.Location = new System.Drawing.Point(0, 32);
            this.TesterTabControl.Name = "TesterTabControl";
            this.TesterTabControl.SelectedIndex = 0;
            this.TesterTabControl.Size = new System.Drawing.Size(773, 352);
            this.TesterTabControl.TabIndex = 6;
            this.TesterTabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TesterTabControl_DrawItem);
            // 
            // SetupTabPage
            // 
            this.SetupTabPage.Controls.Add(this.TesterLabel);
            this.SetupTabPage.Controls.Add(this.TesterInput);
            this.SetupTabPage.Controls.Add(this.DeviceTypeLabel);
            this.SetupTabPage.Controls.Add(this.DeviceTypeInput);
            this.SetupTabPage.Controls.Add(this.SerialNumberLabel);
            this.SetupTabPage.Controls.Add(this.SerialNumberInput);
            this.SetupTabPage.Controls.Add(this.DateLabel);
            this.SetupTabPage.Controls.Add(this.DateInput);
            this.SetupTabPage.Controls.Add(this.TimeLabel);
            this.SetupTabPage.Controls.Add(this.TimeInput);
            this.SetupTabPage.Controls.Add(this.TestVisualInspection);
            this.SetupTabPage.Controls.Add(this.Test24HourBurnIn);
            this.SetupTabPage.Controls.Add(this.TestUSB);
            this.SetupTabPage.Controls.Add(this.TestRS232);
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Name = "SetupTabPage";
            this.SetupTabPage.Size = new System.Drawing.Size(765, 323);
            this.SetupTabPage.TabIndex = 0;
            this.SetupTabPage.Text = "Setup";
            // 
            // TesterLabel
            // 
            this.TesterLabel.Location = new System.Drawing.Point(8, 9);
            this.TesterLabel.Name = "TesterLabel";
            this.TesterLabel.Size = new System.Drawing.Size(100, 20);
            this.TesterLabel.Text = "Tester";
            // 
            // TesterInput
            // 
            this.TesterInput.Location = new System.Drawing.Point(112, 6);
            this.TesterInput.Name = "TesterInput";
            this.TesterInput.Size = new System.Drawing.Size(170, 22);
            this.TesterInput.TabIndex = 0;
            // 
            // DeviceTypeLabel
            // 
            this.DeviceTypeLabel.Location = new System.Drawing.Point(8, 35);
            this.DeviceTypeLabel.Name = "DeviceTypeLabel";
            this.DeviceTypeLabel.Size = new System.Drawing.Size(100, 20);
            this.DeviceTypeLabel.Text = "Device Type";
            // 
            // DeviceTypeInput
            // 
            this.DeviceTypeInput.Location = new System.Drawing.Point(112, 32);
            this.DeviceTypeInput.Name = "DeviceTypeInput";
            this.DeviceTypeInput.ReadOnly = true;
            this.DeviceTypeInput.Size = new System.Drawing.Size(170, 22);
            this.DeviceTypeInput.TabIndex = 1;
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.Location = new System.Drawing.Point(8, 61);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(100, 20);
            this.SerialNumberLabel.Text = "Serial Number";
            // 
            // SerialNumberInput
            // 
            this.SerialNumberInput.Location = new System.Drawing.Point(112, 58);
            this.SerialNumberInput.Name = "SerialNumberInput";
            this.SerialNumberInput.Size = new System.Drawing.Size(170, 22);
            this.SerialNumberInput.TabIndex = 2;
            // 
            // DateLabel
            // 
            this.DateLabel.Location = new System.Drawing.Point(8, 87);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(100, 20);
            this.DateLabel.Text = "Date";
            // 
            // DateInput
            // 
            this.DateInput.Location = new System.Drawing.Point(112, 84);
            this.DateInput.Name = "DateInput";
            this.DateInput.Size = new System.Drawing.Size(170, 22);
            this.DateInput.TabIndex = 3;
            // 
            // TimeLabel
            // 
            this.TimeLabel.Location = new System.Drawing.Point(8, 113);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(100, 20);
            this.TimeLabel.Text = "Time";
            // 
            // TimeInput
            // 
            this.TimeInput.Location = new System.Drawing.Point(112, 110);
            this.TimeInput.Name = "TimeInput";
            this.TimeInput.Size = new System.Drawing.Size(170, 22);
            this.TimeInput.TabIndex = 4;
            // 
            // TestVisualInspection
            // 
            this.TestVisualInspection.Location = new System.Drawing.Point(8, 146);
            this.TestVisualInspection.Name = "TestVisualInspection";
            this.TestVisualInspection.Size = new System.Drawing.Size(274, 22);
            this.TestVisualInspection.TabIndex = 5;
            this.TestVisualInspection.Text = "Visual Inspection Passed";
            this.TestVisualInspection.Visible = false;
            // 
            // Test24HourBurnIn
            // 
            this.Test24HourBurnIn.Location = new System.Drawing.Point(8, 172);
            this.Test24HourBurnIn.Name = "Test24HourBurnIn";
            this.Test24HourBurnIn.Size = new System.Drawing.Size(274, 22);
            this.Test24HourBurnIn.TabIndex = 6;
            this.Test24HourBurnIn.Text = "24 Hour Burn-In Passed";
            this.Test24HourBurnIn.Visible = false;
            // 
            // TestUSB
            // 
            this.TestUSB.Location = new System.Drawing.Point(8, 198);
            this.TestUSB.Name = "TestUSB";
            this.TestUSB.Size = new System.Drawing.Size(274, 22);
            this.TestUSB.TabIndex = 7;
            this.TestUSB.Text = "USB Communication Passed";
            this.TestUSB.Visible = false;
            // 
            // TestRS232
            // 
            this.TestRS232.Location = new System.Drawing.Point(8, 224);
            this.TestRS232.Name = "TestRS232";
            this.TestRS232.Size = new System.Drawing.Size(274, 22);
            this.TestRS232.TabIndex = 8;
            this.TestRS232.Text = "RS232 Communication Passed";
            this.TestRS232.Visible = false;
            // 
            // ProcedureButton
            // 
            this.ProcedureButton.Location = new System.Drawing.Point(3, 0);
            this.ProcedureButton.Name = "ProcedureButton";
            this.ProcedureButton.Size = new System.Drawing.Size(86, 29);
            this.ProcedureButton.TabIndex = 0;
            this.ProcedureButton.Text = "Procedure";
            this.ProcedureButton.Click += new System.EventHandler(this.ProcedureButton_Click);
            // 
            // ResetButton
            // 
            this.ResetButton.Location = new System.Drawing.Point(88, 0);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new System.Drawing.Size(75, 29);
            this.ResetButton.TabIndex = 1;
            this.ResetButton.Text = "Reset";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // FileButton
            // 
            this.FileButton.Location = new System.Drawing.Point(162, 0);
            this.FileButton.Name = "FileButton";
            this.FileButton.Size = new System.Drawing.Size(75, 29);
            this.FileButton.TabIndex = 2;
            this.FileButton.Text = "File";
            this.FileButton.Click += new System.EventHandler(this.FileButton_Click);
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(237, 0);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(75, 29);
            this.StartButton.TabIndex = 3;
            this.StartButton.Text = "Start";
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(311, 0);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 29);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ReloadParameters
            // 
            this.ReloadParameters.Location = new System.Drawing.Point(385, 0);
            this.ReloadParameters.Name = "ReloadParameters";
            this.ReloadParameters.Size = new System.Drawing.Size(120, 29);
            this.ReloadParameters.TabIndex = 5;
            this.ReloadParameters.Text = "Reload Parameters";
            this.ReloadParameters.Click += new System.EventHandler(this.ReloadParameters_Click);
            // 
            // VALBEZABoardTester
            // 
            this.Controls.Add(this.TesterTabControl);
            this.Controls.Add(this.ProcedureButton);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.FileButton);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.ReloadParameters);
            this.Name = "VALBEZABoardTester";
            this.Size = new System.Drawing.Size(773, 384);
            this.TesterTabControl.ResumeLayout(false);
            this.SetupTabPage.ResumeLayout(false);
            this.SetupTabPage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
