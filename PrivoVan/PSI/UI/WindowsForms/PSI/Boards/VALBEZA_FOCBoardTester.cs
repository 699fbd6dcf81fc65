/*
 * Provides a Windows Forms test panel on which an operator records a manual pass or fail for
 * sixteen channels, plus visual inspection and burn-in, and saves the result as an HTML report.
 * The constructor builds the controls, reads the procedure path and report folder from the
 * test-parameters ini file, and calls Reset, which clears every input, recolors the tabs and
 * selects the Setup tab. Each channel click recomputes TestPassed and colors the Results tab,
 * while ValidateSetup colors the Setup tab. SaveReport fills the placeholders of an HTML template
 * from the current control values and writes it, with a copied logo, into the report folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrivoVan;
using PrivoVan.PSI.Boards.Test;
using System.IO;

namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
    [ToolboxItem(true)]
	public class VALBEZA_FOCBoardTester : VALBEZABoardTester
	{
		#region Private Properties
        /// <summary>
        /// Static, so an ini read by any instance of this panel changes the report folder for every
        /// instance.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + @"\Reports\";
        #endregion

		#region Form Objects
        private IContainer components = null;
        private TabPage Results_Tab;
        private SaveFileDialog ReportSave;
        private Label label4;
        private CheckBox FOC_Channel1;
        private CheckBox FOC_Channel16;
        private CheckBox FOC_Channel15;
        private CheckBox FOC_Channel14;
        private CheckBox FOC_Channel13;
        private CheckBox FOC_Channel12;
        private CheckBox FOC_Channel11;
        private CheckBox FOC_Channel10;
        private CheckBox FOC_Channel9;
        private CheckBox FOC_Channel8;
        private CheckBox FOC_Channel7;
        private CheckBox FOC_Channel6;
        private CheckBox FOC_Channel5;
        private CheckBox FOC_Channel4;
        private CheckBox FOC_Channel3;
        private CheckBox FOC_Channel2;
        #endregion

		#region VALBEZA_TestBoard Class Definition
        /// <summary>
        /// InitializeComponent has to run first, because Reset clears the checkboxes and creates
        /// the TabColors array that the channel click handler indexes.
        /// </summary>
        public VALBEZA_FOCBoardTester()
        {
            InitializeComponent();
            // Parameters are loaded before Reset, and Reset loads them again; both reads use the
            // same ini file.
            UpdateParameters();
            HasIntelligence();
            Reset();
        }
        #endregion

		#region Component Designer generated code
        /// <summary>
        /// Channels 1 to 8 sit in a column at x 18 and channels 9 to 16 at x 191, in rows 28 pixels
        /// apart from y 24 to y 220. Every channel's Click is wired to UpdateTestResults. The Start
        /// and Cancel buttons are hidden. SetupTabPage is moved to child index 0 after Results_Tab,
        /// so Setup is the first tab and Results the second, matching TabColors[0] and
        /// TabColors[1].
        /// </summary>
        private void InitializeComponent()
        {
            Results_Tab = new TabPage();
            FOC_Channel16 = new CheckBox();
            FOC_Channel15 = new CheckBox();
            FOC_Channel14 = new CheckBox();
            FOC_Channel13 = new CheckBox();
            FOC_Channel12 = new CheckBox();
            FOC_Channel11 = new CheckBox();
            FOC_Channel10 = new CheckBox();
            FOC_Channel9 = new CheckBox();
            FOC_Channel8 = new CheckBox();
            FOC_Channel7 = new CheckBox();
            FOC_Channel6 = new CheckBox();
            FOC_Channel5 = new CheckBox();
            FOC_Channel4 = new CheckBox();
            FOC_Channel3 = new CheckBox();
            FOC_Channel2 = new CheckBox();
            FOC_Channel1 = new CheckBox();
            ReportSave = new SaveFileDialog();
            label4 = new Label();
            TesterTabControl.SuspendLayout();
            Results_Tab.SuspendLayout();
            SuspendLayout();
            // 
            // TesterTabControl
            // 
            TesterTabControl.Controls.Add(Results_Tab);
            TesterTabControl.Location = new Point(0, 38);
            TesterTabControl.Margin = new Padding(4);
            TesterTabControl.Size = new Size(700, 368);
            TesterTabControl.Selecting += new TabControlCancelEventHandler(TesterTabControl_Selecting);
            TesterTabControl.Controls.SetChildIndex(Results_Tab, 0);
            TesterTabControl.Controls.SetChildIndex(SetupTabPage, 0);
            // 
            // StartButton
            // 
            StartButton.Location = new Point(236, -1);
            StartButton.Margin = new Padding(4);
            StartButton.Size = new Size(75, 29);
            StartButton.Visible = false;
            // 
            // CancelButton
            // 
            CancelButton.Location = new Point(310, 0);
            CancelButton.Margin = new Padding(4);
            CancelButton.Size = new Size(75, 29);
            CancelButton.Visible = false;
            // 
            // FileButton
            // 
            FileButton.Location = new Point(162, 0);
            FileButton.Margin = new Padding(4);
            FileButton.Size = new Size(75, 29);
            // 
            // ResetButton
            // 
            ResetButton.Location = new Point(88, -1);
            ResetButton.Margin = new Padding(4);
            ResetButton.Size = new Size(75, 29);
            // 
            // SetupTabPage
            // 
            SetupTabPage.BackColor = SystemColors.Control;
            SetupTabPage.Location = new Point(4, 25);
            SetupTabPage.Margin = new Padding(4);
            SetupTabPage.Padding = new Padding(4);
            SetupTabPage.Size = new Size(692, 339);
            // 
            // ProcedureButton
            // 
            ProcedureButton.Location = new Point(3, -1);
            ProcedureButton.Size = new Size(86, 29);
            // 
            // Results_Tab
            // 
            Results_Tab.BackColor = SystemColors.Control;
            Results_Tab.Controls.Add(FOC_Channel16);
            Results_Tab.Controls.Add(FOC_Channel15);
            Results_Tab.Controls.Add(FOC_Channel14);
            Results_Tab.Controls.Add(FOC_Channel13);
            Results_Tab.Controls.Add(FOC_Channel12);
            Results_Tab.Controls.Add(FOC_Channel11);
            Results_Tab.Controls.Add(FOC_Channel10);
            Results_Tab.Controls.Add(FOC_Channel9);
            Results_Tab.Controls.Add(FOC_Channel8);
            Results_Tab.Controls.Add(FOC_Channel7);
            Results_Tab.Controls.Add(FOC_Channel6);
            Results_Tab.Controls.Add(FOC_Channel5);
            Results_Tab.Controls.Add(FOC_Channel4);
            Results_Tab.Controls.Add(FOC_Channel3);
            Results_Tab.Controls.Add(FOC_Channel2);
            Results_Tab.Controls.Add(FOC_Channel1);
            Results_Tab.Location = new Point(4, 25);
            Results_Tab.Margin = new Padding(4);
            Results_Tab.Name = "Results_Tab";
            Results_Tab.Padding = new Padding(4);
            Results_Tab.Size = new Size(692, 339);
            Results_Tab.TabIndex = 2;
            Results_Tab.Text = "Results";
            // 
            // FOC_Channel16
            // 
            FOC_Channel16.AutoSize = true;
            FOC_Channel16.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel16.Location = new Point(191, 220);
            FOC_Channel16.Margin = new Padding(4);
            FOC_Channel16.Name = "FOC_Channel16";
            FOC_Channel16.RightToLeft = RightToLeft.No;
            FOC_Channel16.Size = new Size(115, 20);
            FOC_Channel16.TabIndex = 37;
            FOC_Channel16.Text = "Channel 16 OK";
            FOC_Channel16.UseVisualStyleBackColor = true;
            FOC_Channel16.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel15
            // 
            FOC_Channel15.AutoSize = true;
            FOC_Channel15.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel15.Location = new Point(191, 192);
            FOC_Channel15.Margin = new Padding(4);
            FOC_Channel15.Name = "FOC_Channel15";
            FOC_Channel15.RightToLeft = RightToLeft.No;
            FOC_Channel15.Size = new Size(115, 20);
            FOC_Channel15.TabIndex = 36;
            FOC_Channel15.Text = "Channel 15 OK";
            FOC_Channel15.UseVisualStyleBackColor = true;
            FOC_Channel15.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel14
            // 
            FOC_Channel14.AutoSize = true;
            FOC_Channel14.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel14.Location = new Point(191, 164);
            FOC_Channel14.Margin = new Padding(4);
            FOC_Channel14.Name = "FOC_Channel14";
            FOC_Channel14.RightToLeft = RightToLeft.No;
            FOC_Channel14.Size = new Size(115, 20);
            FOC_Channel14.TabIndex = 35;
            FOC_Channel14.Text = "Channel 14 OK";
            FOC_Channel14.UseVisualStyleBackColor = true;
            FOC_Channel14.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel13
            // 
            FOC_Channel13.AutoSize = true;
            FOC_Channel13.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel13.Location = new Point(191, 136);
            FOC_Channel13.Margin = new Padding(4);
            FOC_Channel13.Name = "FOC_Channel13";
            FOC_Channel13.RightToLeft = RightToLeft.No;
            FOC_Channel13.Size = new Size(115, 20);
            FOC_Channel13.TabIndex = 34;
            FOC_Channel13.Text = "Channel 13 OK";
            FOC_Channel13.UseVisualStyleBackColor = true;
            FOC_Channel13.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel12
            // 
            FOC_Channel12.AutoSize = true;
            FOC_Channel12.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel12.Location = new Point(191, 108);
            FOC_Channel12.Margin = new Padding(4);
            FOC_Channel12.Name = "FOC_Channel12";
            FOC_Channel12.RightToLeft = RightToLeft.No;
            FOC_Channel12.Size = new Size(115, 20);
            FOC_Channel12.TabIndex = 33;
            FOC_Channel12.Text = "Channel 12 OK";
            FOC_Channel12.UseVisualStyleBackColor = true;
            FOC_Channel12.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel11
            // 
            FOC_Channel11.AutoSize = true;
            FOC_Channel11.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel11.Location = new Point(191, 80);
            FOC_Channel11.Margin = new Padding(4);
            FOC_Channel11.Name = "FOC_Channel11";
            FOC_Channel11.RightToLeft = RightToLeft.No;
            FOC_Channel11.Size = new Size(114, 20);
            FOC_Channel11.TabIndex = 32;
            FOC_Channel11.Text = "Channel 11 OK";
            FOC_Channel11.UseVisualStyleBackColor = true;
            FOC_Channel11.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel10
            // 
            FOC_Channel10.AutoSize = true;
            FOC_Channel10.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel10.Location = new Point(191, 52);
            FOC_Channel10.Margin = new Padding(4);
            FOC_Channel10.Name = "FOC_Channel10";
            FOC_Channel10.RightToLeft = RightToLeft.No;
            FOC_Channel10.Size = new Size(115, 20);
            FOC_Channel10.TabIndex = 31;
            FOC_Channel10.Text = "Channel 10 OK";
            FOC_Channel10.UseVisualStyleBackColor = true;
            FOC_Channel10.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel9
            // 
            FOC_Channel9.AutoSize = true;
            FOC_Channel9.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel9.Location = new Point(191, 24);
            FOC_Channel9.Margin = new Padding(4);
            FOC_Channel9.Name = "FOC_Channel9";
            FOC_Channel9.RightToLeft = RightToLeft.No;
            FOC_Channel9.Size = new Size(108, 20);
            FOC_Channel9.TabIndex = 30;
            FOC_Channel9.Text = "Channel 9 OK";
            FOC_Channel9.UseVisualStyleBackColor = true;
            FOC_Channel9.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel8
            // 
            FOC_Channel8.AutoSize = true;
            FOC_Channel8.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel8.Location = new Point(18, 220);
            FOC_Channel8.Margin = new Padding(4);
            FOC_Channel8.Name = "FOC_Channel8";
            FOC_Channel8.RightToLeft = RightToLeft.No;
            FOC_Channel8.Size = new Size(108, 20);
            FOC_Channel8.TabIndex = 29;
            FOC_Channel8.Text = "Channel 8 OK";
            FOC_Channel8.UseVisualStyleBackColor = true;
            FOC_Channel8.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel7
            // 
            FOC_Channel7.AutoSize = true;
            FOC_Channel7.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel7.Location = new Point(18, 192);
            FOC_Channel7.Margin = new Padding(4);
            FOC_Channel7.Name = "FOC_Channel7";
            FOC_Channel7.RightToLeft = RightToLeft.No;
            FOC_Channel7.Size = new Size(108, 20);
            FOC_Channel7.TabIndex = 28;
            FOC_Channel7.Text = "Channel 7 OK";
            FOC_Channel7.UseVisualStyleBackColor = true;
            FOC_Channel7.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel6
            // 
            FOC_Channel6.AutoSize = true;
            FOC_Channel6.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel6.Location = new Point(18, 164);
            FOC_Channel6.Margin = new Padding(4);
            FOC_Channel6.Name = "FOC_Channel6";
            FOC_Channel6.RightToLeft = RightToLeft.No;
            FOC_Channel6.Size = new Size(108, 20);
            FOC_Channel6.TabIndex = 27;
            FOC_Channel6.Text = "Channel 6 OK";
            FOC_Channel6.UseVisualStyleBackColor = true;
            FOC_Channel6.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel5
            // 
            FOC_Channel5.AutoSize = true;
            FOC_Channel5.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel5.Location = new Point(18, 136);
            FOC_Channel5.Margin = new Padding(4);
            FOC_Channel5.Name = "FOC_Channel5";
            FOC_Channel5.RightToLeft = RightToLeft.No;
            FOC_Channel5.Size = new Size(108, 20);
            FOC_Channel5.TabIndex = 26;
            FOC_Channel5.Text = "Channel 5 OK";
            FOC_Channel5.UseVisualStyleBackColor = true;
            FOC_Channel5.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel4
            // 
            FOC_Channel4.AutoSize = true;
            FOC_Channel4.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel4.Location = new Point(18, 108);
            FOC_Channel4.Margin = new Padding(4);
            FOC_Channel4.Name = "FOC_Channel4";
            FOC_Channel4.RightToLeft = RightToLeft.No;
            FOC_Channel4.Size = new Size(108, 20);
            FOC_Channel4.TabIndex = 25;
            FOC_Channel4.Text = "Channel 4 OK";
            FOC_Channel4.UseVisualStyleBackColor = true;
            FOC_Channel4.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel3
            // 
            FOC_Channel3.AutoSize = true;
            FOC_Channel3.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel3.Location = new Point(18, 80);
            FOC_Channel3.Margin = new Padding(4);
            FOC_Channel3.Name = "FOC_Channel3";
            FOC_Channel3.RightToLeft = RightToLeft.No;
            FOC_Channel3.Size = new Size(108, 20);
            FOC_Channel3.TabIndex = 24;
            FOC_Channel3.Text = "Channel 3 OK";
            FOC_Channel3.UseVisualStyleBackColor = true;
            FOC_Channel3.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel2
            // 
            FOC_Channel2.AutoSize = true;
            FOC_Channel2.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel2.Location = new Point(18, 52);
            FOC_Channel2.Margin = new Padding(4);
            FOC_Channel2.Name = "FOC_Channel2";
            FOC_Channel2.RightToLeft = RightToLeft.No;
            FOC_Channel2.Size = new Size(108, 20);
            FOC_Channel2.TabIndex = 23;
            FOC_Channel2.Text = "Channel 2 OK";
            FOC_Channel2.UseVisualStyleBackColor = true;
            FOC_Channel2.Click += new EventHandler(UpdateTestResults);
            // 
            // FOC_Channel1
            // 
            FOC_Channel1.AutoSize = true;
            FOC_Channel1.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FOC_Channel1.Location = new Point(18, 24);
            FOC_Channel1.Margin = new Padding(4);
            FOC_Channel1.Name = "FOC_Channel1";
            FOC_Channel1.RightToLeft = RightToLeft.No;
            FOC_Channel1.Size = new Size(108, 20);
            FOC_Channel1.TabIndex = 22;
            FOC_Channel1.Text = "Channel 1 OK";
            FOC_Channel1.UseVisualStyleBackColor = true;
            FOC_Channel1.Click += new EventHandler(UpdateTestResults);
            // 
            // ReportSave
            // 
            ReportSave.Filter = "VALBEZA FOC Report Files|*.html";
            ReportSave.Title = "Save M10 Report";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label4.ForeColor = Color.Blue;
            label4.Location = new Point(635, 4);
            label4.Name = "label4";
            label4.Size = new Size(51, 22);
            label4.TabIndex = 7;
            label4.Text = "FOC";
            // 
            // VALBEZA_FOCBoardTester
            // 
            AutoScaleDimensions = new SizeF(8f, 16f);
            Controls.Add(label4);
            Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(4);
            Name = "VALBEZA_FOCBoardTester";
            Size = new Size(700, 406);
            Controls.SetChildIndex(TesterTabControl, 0);
            Controls.SetChildIndex(CancelButton, 0);
            Controls.SetChildIndex(StartButton, 0);
            Controls.SetChildIndex(FileButton, 0);
            Controls.SetChildIndex(ResetButton, 0);
            Controls.SetChildIndex(ProcedureButton, 0);
            Controls.SetChildIndex(label4, 0);
            TesterTabControl.ResumeLayout(false);
            Results_Tab.ResumeLayout(false);
            Results_Tab.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

		#region Private Methodss

        private void InitializeSetup()
        {
            // The fields can be reset from a non-UI thread, so the call is queued onto the UI
            // thread and this invocation returns without touching the controls.
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeSetup));
                return;
            }

            TesterInput.Text = "";

            DeviceTypeInput.Text = "FOC";
            SerialNumberInput.Text = "";

            // DateInput and TimeInput feed both PUT_DATE and the report file name, so the
            // timestamp is the one taken at reset, not at save.
            DateInput.Text = DateTime.Now.ToShortDateString();
            TimeInput.Text = DateTime.Now.ToShortTimeString();

            TestVisualInspection.Checked = false;

            Test24HourBurnIn.Checked = false;

            FOC_Channel1.Checked = false;
            FOC_Channel2.Checked = false;
            FOC_Channel3.Checked = false;
            FOC_Channel4.Checked = false;
            FOC_Channel5.Checked = false;
            FOC_Channel6.Checked = false;
            FOC_Channel7.Checked = false;
            FOC_Channel8.Checked = false;
            FOC_Channel9.Checked = false;
            FOC_Channel10.Checked = false;
            FOC_Channel11.Checked = false;
            FOC_Channel12.Checked = false;
            FOC_Channel13.Checked = false;
            FOC_Channel14.Checked = false;
            FOC_Channel15.Checked = false;
            FOC_Channel16.Checked = false;
            // Clearing TestPassed here does not recolor the Results tab; InitializeTabs, which
            // Reset runs next, does that.
            TestPassed = false;

        }

        private void UpdateParameters()
        {
            try
            {
                // Any failure to read the ini file is swallowed, so ProcedureFilePath and
                // reportFileFolder keep their previous values; on first use the folder stays
                // Application.StartupPath plus "\Reports\".
                IniFile iniFileR = new IniFile(PSIApp.TestParametersIniFile);

                ProcedureFilePath = iniFileR.IniReadValue("FOC", "procedureFilePath");
                reportFileFolder = iniFileR.IniReadValue("FOC", "reportFileFolder");
            }
            catch (Exception)
            {
            }
        }

        private void InitializeTabs()
        {
            // A new array is assigned on each reset, which drops any Lime left from a previous
            // pass. Refresh repaints the tab headers so the cleared colors show at once.
            TabColors = new Color[] { SystemColors.Control, SystemColors.Control };
            TesterTabControl.Refresh();
        }

        /// <summary>
        /// Shared by all sixteen checkboxes; the sender is ignored because every channel is re-read
        /// anyway.
        /// </summary>
        private void UpdateTestResults(object sender, EventArgs e)
        {
            EvaluateTestResults();
        }

        protected override bool ValidateSetup()
        {
            // The && chain short-circuits, so once ValidateTester returns false,
            // ValidateSerialNumber and the checkbox tests are not evaluated.
            bool valid = (ValidateTester() && ValidateSerialNumber() && TestVisualInspection.Checked && Test24HourBurnIn.Checked);
            // TabColors[0] tracks the Setup tab and TabColors[1] the Results tab. InitializeTabs
            // creates exactly two entries, so adding a tab needs a larger array.
            TabColors[0] = valid ? Color.Lime : SystemColors.Control;
            return valid;
        }

        private void EvaluateTestResults()
        {
            // The result passes only when all sixteen channels are ticked; clicking any one
            // channel re-evaluates the whole set.
            TestPassed = (FOC_Channel1.Checked && FOC_Channel2.Checked && FOC_Channel3.Checked && FOC_Channel4.Checked &&
                          FOC_Channel5.Checked && FOC_Channel6.Checked && FOC_Channel7.Checked && FOC_Channel8.Checked &&
                          FOC_Channel9.Checked && FOC_Channel10.Checked && FOC_Channel11.Checked && FOC_Channel12.Checked &&
                          FOC_Channel13.Checked && FOC_Channel14.Checked && FOC_Channel15.Checked && FOC_Channel16.Checked);
            TabColors[1] = TestPassed ? Color.Lime : SystemColors.Control;        
            // Refresh repaints the tab strip immediately, so the Results tab turns Lime on the
            // click that ticks the last channel.
            TesterTabControl.Refresh();
        }

        protected override bool Reset()
        {
            InitializeSetup();
            InitializeTabs();
            // Parameters are re-read on every reset, so edits to the ini file take effect without
            // restarting the panel.
            UpdateParameters();
            // Changing SelectedIndex raises TesterTabControl's Selecting event, so the
            // TesterTabControl_Selecting handler wired in InitializeComponent can run during a
            // reset.
            TesterTabControl.SelectedIndex = 0;
            // Reset has no failure path and returns true in every case.
            return true;
        }

        protected override bool SaveReport()
        {
            // This call is outside the try block, so an exception from it is not caught here. A
            // null return ends the save with no message and nothing written.
            string sourceDir = GetReportDirectory(reportFileFolder);
            if (sourceDir == null)
                return false;

            try
            {
                // The default name joins the serial number with the short date with spaces and
                // slashes removed, e.g. serial 1234 on "3/7/2024" gives "FOC_1234_372024". The
                // date format follows the current culture.
                string defaultName = "FOC" + "_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                ReportSave.FileName = defaultName + ".html";
                // The image folder sits beside the report file, in the same directory, and is
                // named after the file.
                string imageDir = sourceDir + "\\" + defaultName + "_images";

                // The suffix is appended to the image folder, the HTML file name and the relative
                // image path together, so all three stay matched when an earlier report for the
                // same serial and date already exists. A null suffix aborts the save.
                string suffix = GetReportSuffix(imageDir);
                if (suffix == null)
                    return false;

                string fileName = defaultName + suffix + ".html";
                string newImageDir = defaultName + "_images" + suffix;
                imageDir += suffix;

                // The folder and logo copy come before the template is read. An exception in any
                // later step still leaves the folder on disk, while the catch reports the save as
                // failed.
                Directory.CreateDirectory(imageDir);
                System.IO.File.Copy(Application.StartupPath + @"\ReportTemplates\ptclogo.gif", imageDir + @"\ptclogo.gif");

                // The whole template is read into memory, and each placeholder below is replaced
                // in turn.
                StreamReader r = new StreamReader(Application.StartupPath + @"\ReportTemplates\FOCReportTemplate.html");
                string report = r.ReadToEnd();
                r.Close();

                // The logo reference is rewritten as a path relative to the report file, so the
                // HTML and its "_images" folder must stay side by side when moved.
                report = report.Replace("ptclogo.gif", newImageDir + @"/ptclogo.gif");
                // Only an exact match of this title string is replaced; a template whose title
                // differs keeps its own title.
                report = report.Replace("<title>FOC Test Report</title>", "<title>FOC Test Report - serial number: " + SerialNumberInput.Text + "</title>");

                string testProcedure = ProcedureFilePath;
                // Only the file name of the procedure path is kept, e.g. "C:\Docs\FOC.pdf" becomes
                // "FOC.pdf"; a path with no backslash is kept whole because LastIndexOf returns
                // -1.
                testProcedure = testProcedure.Substring(testProcedure.LastIndexOf('\\') + 1);

                // string.Replace substitutes every occurrence, so a placeholder used more than
                // once in the template is filled everywhere.
                report = report.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                report = report.Replace("PUT_TEST_PROCEDURE", testProcedure);
                report = report.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion);
                report = report.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                report = report.Replace("PUT_SERIAL", SerialNumberInput.Text);
                // TestPassed is recomputed only when a channel is clicked, and Reset sets it to
                // false, so it reflects the checkboxes as of the last click or reset.
                report = report.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));
                report = report.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");
                // The power up/down result is taken from channel 1 alone, so it reads PASSED
                // whenever channel 1 is ticked, whatever the other channels show.
                report = report.Replace("PUT_POWER_UP_DOWN_RESULT", FOC_Channel1.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL1_RESULT", FOC_Channel1.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL2_RESULT", FOC_Channel2.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL3_RESULT", FOC_Channel3.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL4_RESULT", FOC_Channel4.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL5_RESULT", FOC_Channel5.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL6_RESULT", FOC_Channel6.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL7_RESULT", FOC_Channel7.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL8_RESULT", FOC_Channel8.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL9_RESULT", FOC_Channel9.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL10_RESULT", FOC_Channel10.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL11_RESULT", FOC_Channel11.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL12_RESULT", FOC_Channel12.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL13_RESULT", FOC_Channel13.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL14_RESULT", FOC_Channel14.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL15_RESULT", FOC_Channel15.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CHANNEL16_RESULT", FOC_Channel16.Checked ? "PASSED" : "FAILED");

                // The assignment makes fileName the full path, so the success message shows where
                // the report went.
                StreamWriter w = new StreamWriter(fileName = sourceDir + "\\" + fileName);
                w.Write(report);
                w.Close();
                MessageBox.Show(this, fileName + " written successfully.", "Success");

                return true;
            }
            catch (Exception)
            {
                // Any exception from folder creation, the logo copy, the template read or the
                // write ends here with one generic message and false.
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }
        }

		#endregion

		#region Event Handlers
        #endregion

		#region Clean up any resources being used.
        /// <summary>
        /// The components container is disposed only on an explicit Dispose call (disposing true).
        /// base.Dispose runs in both cases so the inherited controls are released too.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }                
            }
            base.Dispose( disposing );
        }
		#endregion
	}
}
