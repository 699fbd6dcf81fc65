/*
 * A WinForms control that takes an X14 board through setup and results checks and writes an HTML
 * report. It builds on VALBEZABoardTester. The operator fills in setup fields and ticks
 * checkboxes, and the Setup and Results tabs turn lime once their checks pass. The constructor and
 * Reset clear the fields, rebuild the tab colors and reload the procedure path and report folder
 * from the "X14" section of the test parameters INI file. ValidateSetup and EvaluateTestResults
 * each write one slot of TabColors, so InitializeTabs must have run before either is called.
 * SaveReport fills placeholders in an HTML template with the current field and checkbox values.
 */
using PrivoVan.PSI.Boards.Test;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PrivoVan;
using PrivoVan.PSI.UI.WindowsForms;

namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
    /// <summary>
    /// Control for Performing X14 Board Tests
    /// </summary>
    [ToolboxItem(true)]
    public class VALBEZA_X14BoardTester : VALBEZABoardTester
    {
        private TabPage Results_Tab;

        /// <summary>
        /// Static, so every instance shares it; it starts at StartupPath plus "\Reports\" and
        /// UpdateParameters replaces it with the INI value when the read succeeds.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";

        private SaveFileDialog ReportSave;
        private System.ComponentModel.IContainer components = null;
        protected Label label16;
        protected TextBox HardwareRevEdit;
        private CheckBox X14_TestLatchup;
        private CheckBox X14_TestToggle;
        private Label label4;

        /// <summary>
        /// Constructor
        /// </summary>
        public VALBEZA_X14BoardTester()
        {
            // Controls must exist before Reset writes into them.
            InitializeComponent();
            UpdateParameters();
            HasIntelligence();

            // Reset fills the fields and creates TabColors; it also calls UpdateParameters a
            // second time.
            Reset();
        }

        /// <summary>
        /// Sets the Setup Parameters to defaults
        /// </summary>
        private void InitializeSetup()
        {
            // Off the UI thread the reset is only queued through BeginInvokeSafe, so the caller
            // returns before the fields are cleared.
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeSetup));
                return;
            }

            TesterInput.Text = "";
            DeviceTypeInput.Text = "X14";
            SerialNumberInput.Text = "";
            HardwareRevEdit.Text = "";
            // Date and time are taken at reset, not at save, and the report prints these text
            // values.
            DateInput.Text = DateTime.Now.ToShortDateString();

            TimeInput.Text = DateTime.Now.ToShortTimeString();

            TestVisualInspection.Checked = false;
            Test24HourBurnIn.Checked = false;
            X14_TestToggle.Checked = false;
            X14_TestLatchup.Checked = false;
            TestPassed = false;
        }

        /// <summary>
        /// Updates the Setup Parameters
        /// </summary>
        private void UpdateParameters()
        {
            try
            {
                // Both keys are read in order, so if the first read throws, the second is skipped
                // and the earlier values stay.
                IniFile ini = new IniFile(PSIApp.TestParametersIniFile);
                ProcedureFilePath = ini.IniReadValue("X14", "procedureFilePath");
                reportFileFolder = ini.IniReadValue("X14", "reportFileFolder");

            }
            catch (Exception)
            {
                //nothing to handle this exception here, exception is typically that an .ini file or 
                // a key value in the .ini file doesn't exist
            }
        }

        /// <summary>
        /// Initializes the tab colors
        /// </summary>
        private void InitializeTabs()
        {
            // Slot 0 colors the Setup tab and slot 1 the Results tab; Refresh repaints them.
            TabColors = new Color[] { SystemColors.Control, SystemColors.Control };
            TesterTabControl.Refresh();
        }

        /// <summary>
        /// Updates the test results
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Parameters</param>
        private void UpdateTestResults(object sender, EventArgs e)
        {
            EvaluateTestResults();
        }

        /// <summary>
        /// Validates the Setup Fields
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSetup()
        {
            // The && chain short-circuits, so ValidateSerialNumber runs only if ValidateTester
            // succeeds. Setup passes only with a valid tester and serial, a non-empty hardware
            // revision, and both the visual inspection and burn-in boxes checked.
            bool success = ValidateTester() && ValidateSerialNumber() &&
                            (HardwareRevEdit.Text != "") &&
                            TestVisualInspection.Checked &&
                            Test24HourBurnIn.Checked;

            TabColors[0] = success ? Color.Lime : SystemColors.Control;

            return success;
        }

        /// <summary>
        /// Evaluates the test results for pass/fail
        /// </summary>
        private void EvaluateTestResults()
        {
            // Both result checkboxes call this through their Click handler, so TestPassed is
            // recomputed on every click and needs both boxes checked.
            TestPassed = X14_TestToggle.Checked && X14_TestLatchup.Checked;

            TabColors[1] = TestPassed ? Color.Lime : SystemColors.Control;
            TesterTabControl.Refresh();
        }

        /// <summary>
        /// Resets the parameters and tabs
        /// </summary>
        /// <returns></returns>
        protected override bool Reset()
        {
            InitializeSetup();
            InitializeTabs();
            UpdateParameters();
            TesterTabControl.SelectedIndex = 0;

            return true;
        }

        /// <summary>
        /// Saves the report files
        /// </summary>
        /// <returns></returns>
        protected override bool SaveReport()
        {
            string reportDirectory = GetReportDirectory(reportFileFolder);
            // A null directory ends the save here without this method showing a message.
            if (null == reportDirectory)
                return false;

            try
            {
                // Spaces and slashes are removed from the date text so it can be part of a file
                // name.
                string reportBaseName = "X14_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                ReportSave.FileName = reportBaseName + ".html";

                string reportImageDirectory = reportDirectory + "\\" + reportBaseName + "_images";
                // The same suffix goes onto both the HTML name and the image folder, so each
                // report stays paired with its own images.
                string reportSuffix = GetReportSuffix(reportImageDirectory);
                if (null == reportSuffix)
                    return false;

                string reportFileName = reportBaseName + reportSuffix + ".html";
                string imageFileFolder = reportBaseName + "_images" + reportSuffix;
                reportImageDirectory += reportSuffix;
                // File.Copy is called without overwrite and throws if the logo already exists
                // there; the catch below turns that into the error message.
                Directory.CreateDirectory(reportImageDirectory);

                //copy over the images for the report
                System.IO.File.Copy(Application.StartupPath + "\\ReportTemplates\\ptclogo.gif", reportImageDirectory + "\\ptclogo.gif");

                //read the report template file
                StreamReader sr = new StreamReader(Application.StartupPath + "\\ReportTemplates\\X14ReportTemplate.html");
                string report = sr.ReadToEnd();
                sr.Close();

                // The logo reference in the template becomes a relative path into the images
                // folder, written with a forward slash for HTML.
                report = report.Replace("ptclogo.gif", imageFileFolder + "/ptclogo.gif");
                report = report.Replace("<title>X14 Test Report</title>", "<title>X14 Test Report - serial number: " + SerialNumberInput.Text + "</title>");

                String procedureName = ProcedureFilePath;
                // With no backslash, LastIndexOf returns -1 and the whole path is kept; a null
                // path throws and lands in the catch.
                procedureName = procedureName.Substring(procedureName.LastIndexOf('\\') + 1);


                report = report.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                report = report.Replace("PUT_TEST_PROCEDURE", procedureName);
                report = report.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion);
                report = report.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                report = report.Replace("PUT_SERIAL", SerialNumberInput.Text);
                report = report.Replace("PUT_HARDWARE_REVISION", HardwareRevEdit.Text);
                report = report.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));

                report = report.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");

                report = report.Replace("PUT_TOGGLE_RESULT", X14_TestToggle.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_LATCHUP_RESULT", X14_TestLatchup.Checked ? "PASSED" : "FAILED");

                string reportPath = reportDirectory + "\\" + reportFileName;
                // The path is stored before the file is written, so it is set even if the write
                // below throws.
                _reportPath = reportPath;
                StreamWriter sw = new StreamWriter(reportPath);
                sw.Write(report);
                sw.Close();

                MessageBox.Show(this, reportPath + " written successfully.", "Success");
                return true;

            }
            catch (Exception)
            {
                // Any exception in the steps above, including a missing template or logo, ends
                // here and the method returns false.
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Results_Tab = new System.Windows.Forms.TabPage();
            this.X14_TestLatchup = new System.Windows.Forms.CheckBox();
            this.X14_TestToggle = new System.Windows.Forms.CheckBox();
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.label16 = new System.Windows.Forms.Label();
            this.HardwareRevEdit = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TesterTabControl.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.Results_Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Controls.Add(this.Results_Tab);
            this.TesterTabControl.Location = new System.Drawing.Point(0, 38);
            this.TesterTabControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TesterTabControl.Size = new System.Drawing.Size(700, 368);
            this.TesterTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TesterTabControl_Selecting);
            this.TesterTabControl.Controls.SetChildIndex(this.Results_Tab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.SetupTabPage, 0);
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(236, -1);
            this.StartButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.StartButton.Size = new System.Drawing.Size(75, 29);
            this.StartButton.Visible = false;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(310, 0);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CancelButton.Size = new System.Drawing.Size(75, 29);
            this.CancelButton.Visible = false;
            // 
            // FileButton
            // 
            this.FileButton.Location = new System.Drawing.Point(162, 0);
            this.FileButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.FileButton.Size = new System.Drawing.Size(75, 29);
            // 
            // ResetButton
            // 
            this.ResetButton.Location = new System.Drawing.Point(88, -1);
            this.ResetButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ResetButton.Size = new System.Drawing.Size(75, 29);
            // 
            // SetupTabPage
            // 
            this.SetupTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.SetupTabPage.Controls.Add(this.label16);
            this.SetupTabPage.Controls.Add(this.HardwareRevEdit);
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SetupTabPage.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SetupTabPage.Size = new System.Drawing.Size(692, 339);
            this.SetupTabPage.Controls.SetChildIndex(this.HardwareRevEdit, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label16, 0);
            // 
            // ProcedureButton
            // 
            this.ProcedureButton.Location = new System.Drawing.Point(3, -1);
            this.ProcedureButton.Size = new System.Drawing.Size(86, 29);
            // 
            // Results_Tab            
            // 
            this.Results_Tab.BackColor = System.Drawing.SystemColors.Control;
            this.Results_Tab.Controls.Add(this.X14_TestLatchup);
            this.Results_Tab.Controls.Add(this.X14_TestToggle);
            this.Results_Tab.Location = new System.Drawing.Point(4, 25);
            this.Results_Tab.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Results_Tab.Name = "Results_Tab";
            this.Results_Tab.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Results_Tab.Size = new System.Drawing.Size(517, 339);
            this.Results_Tab.TabIndex = 2;
            this.Results_Tab.Text = "Results";
            // 
            // X14_TestLatchup
            // 
            this.X14_TestLatchup.AutoSize = true;
            this.X14_TestLatchup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.X14_TestLatchup.Location = new System.Drawing.Point(30, 54);
            this.X14_TestLatchup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.X14_TestLatchup.Name = "X14_TestLatchup";
            this.X14_TestLatchup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.X14_TestLatchup.Size = new System.Drawing.Size(145, 20);
            this.X14_TestLatchup.TabIndex = 18;
            this.X14_TestLatchup.Text = "Latchup test passed";
            this.X14_TestLatchup.UseVisualStyleBackColor = true;
            this.X14_TestLatchup.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // X14_TestToggle
            // 
            this.X14_TestToggle.AutoSize = true;
            this.X14_TestToggle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.X14_TestToggle.Location = new System.Drawing.Point(30, 26);
            this.X14_TestToggle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.X14_TestToggle.Name = "X14_TestToggle";
            this.X14_TestToggle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.X14_TestToggle.Size = new System.Drawing.Size(137, 20);
            this.X14_TestToggle.TabIndex = 17;
            this.X14_TestToggle.Text = "Toggle test passed";
            this.X14_TestToggle.UseVisualStyleBackColor = true;
            this.X14_TestToggle.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // ReportSave
            // 
            this.ReportSave.Filter = "VALBEZA X14 Report Files|*.html";
            this.ReportSave.Title = "Save M10 Report";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(282, 12);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 16);
            this.label16.TabIndex = 105;
            this.label16.Text = "Hardware Rev";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HardwareRevEdit
            // 
            this.HardwareRevEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HardwareRevEdit.Location = new System.Drawing.Point(379, 10);
            this.HardwareRevEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.HardwareRevEdit.Name = "HardwareRevEdit";
            this.HardwareRevEdit.Size = new System.Drawing.Size(132, 22);
            this.HardwareRevEdit.TabIndex = 104;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(635, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 22);
            this.label4.TabIndex = 7;
            this.label4.Text = "X14";
            // 
            // VALBEZA_X14BoardTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "VALBEZA_X14BoardTester";
            this.Size = new System.Drawing.Size(700, 406);
            this.Controls.SetChildIndex(this.TesterTabControl, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.StartButton, 0);
            this.Controls.SetChildIndex(this.FileButton, 0);
            this.Controls.SetChildIndex(this.ResetButton, 0);
            this.Controls.SetChildIndex(this.ProcedureButton, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.TesterTabControl.ResumeLayout(false);
            this.SetupTabPage.ResumeLayout(false);
            this.SetupTabPage.PerformLayout();
            this.Results_Tab.ResumeLayout(false);
            this.Results_Tab.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
