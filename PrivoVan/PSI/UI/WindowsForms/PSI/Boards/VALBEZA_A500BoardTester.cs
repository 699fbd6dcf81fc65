/*
 * A Windows Forms control that lets an operator record manual test outcomes for one A500 board,
 * decide pass or fail, and write an HTML report. SetA500 stores the board and calls Reset, which
 * refills the Setup tab from the board, clears the result checkboxes, resets both tab colours and
 * rereads the A500 section of the parameters INI. The tab control's Selecting handler calls
 * ValidateSetup and blocks the Results tab until setup is complete. Result checkboxes call
 * EvaluateTestResults, which stores TestPassed and colours the Results tab. SaveReport fills
 * placeholders in an HTML template from the control texts. The a500 field, the static report
 * folder and the inherited TabColors and TestPassed are shared by these methods, and those that
 * read a500 expect SetA500 to have been called first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using PrivoVan;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.UI.WindowsForms.PSI.Boards;

namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
    /// <summary>
    /// ToolboxItem(true) lets the designer toolbox offer this control. It extends the shared board
    /// tester with A500 revision and peripheral fields, a Results tab of checkboxes and an A500
    /// HTML report.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class VALBEZA_A500BoardTester : PrivoVan.PSI.Boards.Test.VALBEZABoardTester
    {
        /// <summary>
        /// The field is static, so every instance shares it, and an INI read by one instance
        /// changes the report folder for all of them. It starts as the application folder plus
        /// "Reports\" and is replaced on every UpdateParameters call that succeeds.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + @"\Reports\";

        /// <summary>
        /// This is null until SetA500 runs. ValidateSetup, EvaluateTestResults and SaveReport read
        /// its Type and loops without a null check.
        /// </summary>
        private VALBEZA_A500LoopController a500;
        private System.Windows.Forms.TabPage Results_Tab;
        private System.Windows.Forms.SaveFileDialog ReportSave;
        protected System.Windows.Forms.Label label16;
        protected System.Windows.Forms.TextBox A500_HardwareRev;
        private System.Windows.Forms.CheckBox A500_TestPOST;
        private System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.TextBox A500_FirmwareRev;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.TextBox A500_A30FirmwareRev;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.TextBox A500_FPGARev;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.TextBox A500_BootRev;
        private System.Windows.Forms.CheckBox A500_TestLoop1;
        private System.Windows.Forms.CheckBox A500_TestLoop10;
        private System.Windows.Forms.CheckBox A500_TestLoop9;
        private System.Windows.Forms.CheckBox A500_TestLoop8;
        private System.Windows.Forms.CheckBox A500_TestLoop7;
        private System.Windows.Forms.CheckBox A500_TestLoop6;
        private System.Windows.Forms.CheckBox A500_TestLoop5;
        private System.Windows.Forms.CheckBox A500_TestLoop4;
        private System.Windows.Forms.CheckBox A500_TestLoop3;
        private System.Windows.Forms.CheckBox A500_TestLoop2;
        protected System.Windows.Forms.Label A500_ILSerialNumberText;
        protected System.Windows.Forms.TextBox A500_ILSerialNumber;
        protected System.Windows.Forms.Label A500_GCSerialNumberText;
        protected System.Windows.Forms.TextBox A500_GCSerialNumber;
        private System.Windows.Forms.GroupBox groupBox2;
        protected System.Windows.Forms.Label label12;
        protected System.Windows.Forms.TextBox A500_A30HWRev;
        private System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Label label11;
        protected System.Windows.Forms.TextBox A500_A30SerialNumber;
        private System.Windows.Forms.CheckBox A500_TestGC;
        private System.Windows.Forms.CheckBox A500_TestIL;
        protected System.Windows.Forms.Label label13;

        /// <summary>
        /// This is the designer container that Dispose releases. Nothing in this class adds to it,
        /// so it stays null unless the designer does.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public VALBEZA_A500BoardTester()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Parameters are read here as well as in Reset, so ProcedureFilePath is set before any
            // board is assigned.
            UpdateParameters();
            HasIntelligence();
		}

        #region Board Initialization

        /// <summary>
        /// Assigning a board resets the whole panel, so fields from the previous board are never
        /// carried over.
        /// </summary>
        public void SetA500( VALBEZA_A500LoopController A500 )
        {
            // The board must be stored before Reset, because InitializeSetup reads it to fill the
            // Setup tab.
            a500 = A500;
            Reset();
        }

        #endregion

        private void InitializeSetup()
        {
            // Calls from other threads are re-posted to the UI thread, because the controls may
            // only be touched there.
            if (InvokeRequiredEx)
            {
                // The posted delegate runs InitializeSetup again on the UI thread. There
                // InvokeRequiredEx is false, so the else branch does the work.
                BeginInvokeSafe(new MethodInvoker(InitializeSetup));
            }
            else
            {
                this.TesterInput.Text = "";

                // Without a board, or with no serial in its configuration, only the result and
                // peripheral fields below are cleared. The board fields keep their previous
                // values.
                if (a500 != null && a500.configuration.serialNumber != null)
                {
                    // For DEVICE_TYPE_A500_GC, the first 12 characters are "DEVICE_TYPE_", so the
                    // field shows "A500_GC".
                    string tempType = a500.Type.ToString();
                    // Remove(0,12) drops the first 12 characters of the enum name for display, and
                    // throws if a board type name is ever shorter than that.
                    this.DeviceTypeInput.Text = tempType.Remove(0,12);

                    this.SerialNumberInput.ReadOnly = true;
                    // The serial number is stored as bytes and is shown as ASCII text. It is
                    // read-only so the report name matches the board.
                    this.SerialNumberInput.Text = System.Text.ASCIIEncoding.ASCII.GetString(a500.configuration.serialNumber);
                    // Both inspection boxes are cleared, so ValidateSetup fails for each new board
                    // until the operator ticks them again.
                    this.TestVisualInspection.Checked = false;


                    this.Test24HourBurnIn.Checked = false;
                    // The revision boxes are read-only in the designer and take their text from
                    // the board properties. The DSP field shows versionPSI, and the A30 firmware
                    // field shows versionComm.
                    this.A500_HardwareRev.Text = a500.properties.versionHardware;
                    this.A500_FirmwareRev.Text = a500.properties.versionPSI;
                    this.A500_FPGARev.Text = a500.properties.versionFPGA;
                    this.A500_A30FirmwareRev.Text = a500.properties.versionComm;
                    // The A30 serial and hardware revision are cleared for manual entry.
                    // A500_BootRev is not touched here, so its text stays from the previous board.
                    this.A500_A30SerialNumber.Text = "";
                    this.A500_A30HWRev.Text = "";

                    // The date text is reused by SaveReport in the report file name, with its
                    // spaces and slashes stripped.
                    this.DateInput.Text = System.DateTime.Now.ToShortDateString();
                    this.TimeInput.Text = System.DateTime.Now.ToShortTimeString();


                    // The GC serial is only shown for the A500E, which is also the only type that
                    // requires it in ValidateSetup.
                    A500_GCSerialNumber.Visible = A500_GCSerialNumberText.Visible = (a500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC);

                    // Each extra loop checkbox is shown only if the board has that many loops.
                    A500_TestLoop6.Visible = (a500.loops.Length > 5);
                    // For example, a board with 8 loops shows checkboxes 6 to 8 and hides 9 and
                    // 10.
                    A500_TestLoop7.Visible = (a500.loops.Length > 6);
                    A500_TestLoop8.Visible = (a500.loops.Length > 7);
                    A500_TestLoop9.Visible = (a500.loops.Length > 8);
                    A500_TestLoop10.Visible = (a500.loops.Length > 9);
                }

                // These steps run even without a board, so the peripheral serials and every result
                // box are cleared on each reset.
                this.A500_GCSerialNumber.Text = "";
                this.A500_ILSerialNumber.Text = "";
                this.A500_TestPOST.Checked = false;

                // Unticking a loop box that was ticked raises its CheckedChanged event, which runs
                // EvaluateTestResults. The POST, IL and GC boxes are wired to Click, which a
                // programmatic change does not raise.
                this.A500_TestLoop1.Checked = false;
                this.A500_TestLoop2.Checked = false;
                this.A500_TestLoop3.Checked = false;
                this.A500_TestLoop4.Checked = false;
                this.A500_TestLoop5.Checked = false;
                this.A500_TestLoop6.Checked = false;
                this.A500_TestLoop7.Checked = false;
                this.A500_TestLoop8.Checked = false;
                this.A500_TestLoop9.Checked = false;
                this.A500_TestLoop10.Checked = false;

                this.A500_TestIL.Checked = false;
                this.A500_TestGC.Checked = false;
            }
        }


        /// <summary>
        /// Both values are read from the "A500" section of the file named by
        /// PSIApp.TestParametersIniFile.
        /// </summary>
        private void UpdateParameters()
        {
            try
            {
                IniFile parametersIni = new IniFile(PSIApp.TestParametersIniFile);

                // SaveReport later takes the text after the last backslash of this path as the
                // procedure name.
                this.ProcedureFilePath = parametersIni.IniReadValue("A500", "procedureFilePath");

                // The INI value replaces the default report folder. Any read failure is swallowed,
                // which leaves the previous values in place.
                reportFileFolder = parametersIni.IniReadValue("A500", "reportFileFolder");
            }
            catch (Exception)
            {
            }
        }

        #region Tab Management

        /// <summary>
        /// ValidateSetup and EvaluateTestResults write indexes 0 and 1 of this array, so it needs
        /// these two entries before either of them runs.
        /// </summary>
        private void InitializeTabs()
        {
            // Both tabs start uncoloured until setup and results are evaluated.
            TabColors = new System.Drawing.Color[] { 
                System.Drawing.SystemColors.Control,
                System.Drawing.SystemColors.Control };

            // This repaint makes the reset colours visible at once.
            this.TesterTabControl.Refresh();
        }

        /// <summary>
        /// This handler is attached to the Results tab's Click, to Click on the POST, IL and GC
        /// boxes, and to CheckedChanged on each loop box. It ignores the sender and always
        /// re-evaluates every result.
        /// </summary>
        private void UpdateTestResults(object sender, EventArgs e)
        {
            EvaluateTestResults();
        }

        /// <summary>
        /// Unlike EvaluateTestResults, this does not repaint. The Selecting handler refreshes the
        /// tab control when setup is valid.
        /// </summary>
        protected override bool ValidateSetup()
        {
            // Setup is complete only when the tester fields are valid, a boot revision is entered,
            // and both inspection boxes are ticked.
            bool validSetup = ValidateTester()
                && A500_BootRev.Text != ""
                && TestVisualInspection.Checked
                && Test24HourBurnIn.Checked;
            // A500E boards also require a GC serial. The red background is set here but never
            // cleared in this class.
            if (a500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC && A500_GCSerialNumber.Text == "")
            {
                A500_GCSerialNumber.BackColor = System.Drawing.Color.Red;
                validSetup = false;
            }
            // TabColors index 0 colours the Setup tab and index 1 colours the Results tab.
            TabColors[0] = (validSetup) ? System.Drawing.Color.Lime : System.Drawing.SystemColors.Control;
            return validSetup;
        }

        /// <summary>
        /// Worked example: a board with 5 loops, a type other than DEVICE_TYPE_A500_GC, no IL
        /// serial, and POST plus loops 1 to 5 ticked gives TestPassed true. Typing an IL serial
        /// without ticking the IL box turns it false.
        /// </summary>
        private void EvaluateTestResults()
        {
            // POST and loops 1 to 5 must always pass.
            TestPassed = A500_TestPOST.Checked && A500_TestLoop1.Checked && A500_TestLoop2.Checked
                && A500_TestLoop3.Checked && A500_TestLoop4.Checked && A500_TestLoop5.Checked;
            // Boards with more than five loops must also pass loops 6 to 10, matching the
            // checkboxes made visible in InitializeSetup.
            if (a500.loops.Length > 5)
            {
                TestPassed &= A500_TestLoop6.Checked && A500_TestLoop7.Checked && A500_TestLoop8.Checked
                    && A500_TestLoop9.Checked && A500_TestLoop10.Checked;
            }
            // The IL test only counts when an IL serial has been entered, so an empty serial
            // treats IL as not fitted.
            if (A500_ILSerialNumber.Text != "")
            {
                // The &= steps can only keep or clear a pass, so once an earlier check fails,
                // later ticks cannot restore it.
                TestPassed &= A500_TestIL.Checked;
            }
            if (a500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC)
            {
                TestPassed &= A500_TestGC.Checked;
            }
            // Index 1 colours the Results tab. This method repaints straight away, so the colour
            // follows each click.
            TabColors[1] = (TestPassed) ? System.Drawing.Color.Lime : System.Drawing.SystemColors.Control;
            this.TesterTabControl.Refresh();

        }
        #endregion
        #region Base Methods
        /// <summary>
        /// Reset reloads the INI each time, so edits to the parameter file take effect without a
        /// restart.
        /// </summary>
        override protected bool Reset()
        {
            // Setup is cleared before the tab colours are reset. UpdateParameters runs last, so a
            // new report folder from the INI applies to the next save.
            InitializeSetup();
            InitializeTabs();
            UpdateParameters();

            // The Selecting handler never cancels a move to index 0, so this return to Setup is
            // not blocked by incomplete setup.
            this.TesterTabControl.SelectedIndex = 0;
            return true;
        }
        #endregion


        #region Report Methods
        /// <summary>
        /// Returns true only after the HTML file is written. Every exception inside the try block
        /// gives the same error message and returns false.
        /// </summary>
        protected override bool SaveReport()
        {
            // A null directory ends the save here, and this method shows no message for it.
            String directory = GetReportDirectory(reportFileFolder);
            if (directory == null)
                return false;

            try
            {
                // initialize filename
                String reportFilename = "A500_" + this.SerialNumberInput.Text + "_" + this.DateInput.Text.Replace(" ", "").Replace("/", "");
                // The unsuffixed name is kept because the template's image link must point at the
                // folder name without the path.
                String reportBaseName = reportFilename;
                this.ReportSave.FileName = reportFilename + ".html";

                // The suffix is appended to both the HTML name and this folder, so each report
                // keeps a matching images folder.
                String imageFolder = directory + @"\" + reportFilename + "_images";
                // A null suffix means no usable name was chosen, and the save is abandoned before
                // any folder or file is created.
                String reportSuffix = GetReportSuffix(imageFolder);
                if (reportSuffix == null)
                    return false;

                // The suffix goes before the extension, giving the base name plus the suffix plus
                // ".html".
                reportFilename += reportSuffix + ".html";
                imageFolder += reportSuffix;
                // CreateDirectory does nothing if the folder already exists.
                System.IO.Directory.CreateDirectory(imageFolder);
                // File.Copy throws if the logo already exists in the target folder; the catch
                // below turns that into the "Could not save report" message.
                System.IO.File.Copy(Application.StartupPath + @"\ReportTemplates\ptclogo.gif", imageFolder + @"\ptclogo.gif");

                // initialize report
                System.IO.StreamReader sr = new System.IO.StreamReader(Application.StartupPath + @"\ReportTemplates\A500ReportTemplate.html");
                String report = sr.ReadToEnd();
                sr.Close();

                // Example: for "C:\Procs\A500 Procedure.doc", the last backslash is found and the
                // procedure name becomes "A500 Procedure.doc".
                String procedureName = ProcedureFilePath;
                // When the path has no backslash, LastIndexOf returns -1, so Substring(0) keeps
                // the whole string. A null ProcedureFilePath throws here and is reported as a
                // failed save.
                procedureName = procedureName.Substring(1+procedureName.LastIndexOf('\\'));

                // This is a relative link with a forward slash, so the report only shows the logo
                // while the _images folder stays beside the HTML file.
                report = report.Replace("ptclogo.gif", (reportBaseName + "_images" + @"/ptclogo.gif"));
                // The title is only replaced if the template contains this exact tag text.
                // Otherwise the title stays unchanged without any error.
                report = report.Replace("<title>A500 Test Report</title>", "<title>A500 Test Report - serial number: " + this.SerialNumberInput.Text + "</title>");
                // Each Replace changes every occurrence of its placeholder. A placeholder missing
                // from the template leaves the text unchanged without error.
                report = report.Replace("PUT_DATE", this.DateInput.Text + " " + this.TimeInput.Text);
                report = report.Replace("PUT_TEST_PROCEDURE", procedureName);
                report = report.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion);
                report = report.Replace("PUT_TEST_ENGINEER", this.TesterInput.Text);
                report = report.Replace("PUT_A500_SERIAL", this.SerialNumberInput.Text);
                report = report.Replace("PUT_A500_HARDWARE_REVISION", this.A500_HardwareRev.Text);
                report = report.Replace("PUT_A30_SERIAL", this.A500_A30SerialNumber.Text);
                report = report.Replace("PUT_A30_HARDWARE_REVISION", this.A500_A30HWRev.Text);
                report = report.Replace("PUT_GC_SERIAL", this.A500_GCSerialNumber.Text);
                report = report.Replace("PUT_IL_SERIAL", this.A500_ILSerialNumber.Text);
                // The feature string is built from the board type plus an optional IL suffix. For
                // example, an A500E with an IL serial gives "-GC-R5T5-IL", and a type with neither
                // gives "NONE".
                String features = "";
                // A DEVICE_TYPE_A500_GC board already gets "-R5T5" inside its "-GC-R5T5", so the
                // else-if stops "-R5T5" from being added twice.
                if (a500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC)
                    features += "-GC-R5T5";
                else if (a500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_R5T5)
                    features += "-R5T5";
                if (this.A500_ILSerialNumber.Text != "")
                    features += "-IL";
                if (features == "")
                    features = "NONE";
                report = report.Replace("PUT_FEATURES", features);
                report = report.Replace("PUT_A500_BOOT_VERSION", this.A500_BootRev.Text);
                report = report.Replace("PUT_A500_DSP_VERSION", this.A500_FirmwareRev.Text);
                report = report.Replace("PUT_A500_FPGA_VERSION", this.A500_FPGARev.Text);
                report = report.Replace("PUT_A30_FIRMWARE_VERSION", this.A500_A30FirmwareRev.Text);
                // This uses TestPassed as last stored by EvaluateTestResults. The report does not
                // recompute it from the checkboxes.
                report = report.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));

                // The inspection results come from the same two boxes that ValidateSetup requires,
                // so on a valid setup they read PASSED.
                report = report.Replace("PUT_VISUAL_INSPECTION_RESULT", (this.TestVisualInspection.Checked) ? "PASSED" : "FAILED");
                report = report.Replace("PUT_24HR_BURN_RESULT", (this.Test24HourBurnIn.Checked) ? "PASSED" : "FAILED");
                report = report.Replace("PUT_POST_RESULT", (this.A500_TestPOST.Checked) ? "PASSED" : "FAILED");
                report = report.Replace("PUT_LOOP1_RESULT", (this.A500_TestLoop1.Checked) ? "PASSED" : "FAILED");
                report = report.Replace("PUT_LOOP2_RESULT", (this.A500_TestLoop2.Checked) ? "PASSED" : "FAILED");
                report = report.Replace("PUT_LOOP3_RESULT", (this.A500_TestLoop3.Checked) ? "PASSED" : "FAILED");
                report = report.Replace("PUT_LOOP4_RESULT", (this.A500_TestLoop4.Checked) ? "PASSED" : "FAILED");
                report = report.Replace("PUT_LOOP5_RESULT", (this.A500_TestLoop5.Checked) ? "PASSED" : "FAILED");
                // Loops 6 to 10 get real results only when the board reports at least 10 loops.
                // Otherwise all five placeholders become N/A.
                if (a500.loops.Length < 10)
                {
                    report = report.Replace("PUT_LOOP6_RESULT", "N/A");
                    report = report.Replace("PUT_LOOP7_RESULT", "N/A");
                    report = report.Replace("PUT_LOOP8_RESULT", "N/A");
                    report = report.Replace("PUT_LOOP9_RESULT", "N/A");
                    report = report.Replace("PUT_LOOP10_RESULT", "N/A");
                }
                else
                {
                    report = report.Replace("PUT_LOOP6_RESULT", (this.A500_TestLoop6.Checked) ? "PASSED" : "FAILED");
                    report = report.Replace("PUT_LOOP7_RESULT", (this.A500_TestLoop7.Checked) ? "PASSED" : "FAILED");
                    report = report.Replace("PUT_LOOP8_RESULT", (this.A500_TestLoop8.Checked) ? "PASSED" : "FAILED");
                    report = report.Replace("PUT_LOOP9_RESULT", (this.A500_TestLoop9.Checked) ? "PASSED" : "FAILED");
                    report = report.Replace("PUT_LOOP10_RESULT", (this.A500_TestLoop10.Checked) ? "PASSED" : "FAILED");
                }
                // The IL and GC results follow the same conditions as EvaluateTestResults, so the
                // report agrees with the pass/fail decision.
                if (A500_ILSerialNumber.Text != "")
                    report = report.Replace("PUT_IL_RESULT", (this.A500_TestIL.Checked) ? "PASSED" : "FAILED");
                else
                    report = report.Replace("PUT_IL_RESULT", "N/A");
                if (a500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC)
                    report = report.Replace("PUT_GC_RESULT", (this.A500_TestGC.Checked) ? "PASSED" : "FAILED");
                else
                    report = report.Replace("PUT_GC_RESULT", "N/A");

                // save report
                System.IO.StreamWriter sw = new System.IO.StreamWriter(reportFilename=(directory + @"\" + reportFilename));
                sw.Write(report);
                sw.Close();

                // inform user that report was saved
                MessageBox.Show(this, reportFilename + " written successfully.", "Success");
                return true;
            }
            catch (Exception)
            {
                // This also covers a null ProcedureFilePath, an existing logo file and an
                // unreadable template.
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Handles the inherited tab control's Selecting event. e.TabPageIndex is the tab being
        /// moved to.
        /// </summary>
        private void TesterTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Any tab change re-validates setup. While setup is incomplete, moving to a later tab
            // is cancelled with a message.
            if (!ValidateSetup())
            {
                TabColors[0] = System.Drawing.SystemColors.Control;
                // Only moves to the Results tab or later are blocked, so the operator can always
                // go back to Setup.
                if (e.TabPageIndex > 0)
                {
                    e.Cancel = true;
                    MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                }
            }
            else
            {
                TabColors[0] = System.Drawing.Color.Lime;
                // ValidateSetup does not repaint, so this refresh makes the Lime Setup tab
                // visible.
                this.TesterTabControl.Refresh();
            }
        }

        /// <summary>
        /// Releases the designer container when disposing from code, then lets the base class
        /// release its own controls.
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
        /// Designer-generated layout. It builds the Results tab with the POST, loop, IL and GC
        /// checkboxes and wires them to UpdateTestResults. It only repositions the inherited tab
        /// control, Setup page and buttons, and it hides StartButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.Results_Tab = new System.Windows.Forms.TabPage();
            this.A500_TestGC = new System.Windows.Forms.CheckBox();
            this.A500_TestIL = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop10 = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop9 = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop8 = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop7 = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop6 = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop5 = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop4 = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop3 = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop2 = new System.Windows.Forms.CheckBox();
            this.A500_TestLoop1 = new System.Windows.Forms.CheckBox();
            this.A500_TestPOST = new System.Windows.Forms.CheckBox();
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.label16 = new System.Windows.Forms.Label();
            this.A500_HardwareRev = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.A500_FirmwareRev = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.A500_A30FirmwareRev = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.A500_FPGARev = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.A500_BootRev = new System.Windows.Forms.TextBox();
            this.A500_GCSerialNumberText = new System.Windows.Forms.Label();
            this.A500_GCSerialNumber = new System.Windows.Forms.TextBox();
            this.A500_ILSerialNumberText = new System.Windows.Forms.Label();
            this.A500_ILSerialNumber = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.A500_A30HWRev = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.A500_A30SerialNumber = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.TesterTabControl.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.Results_Tab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Controls.Add(this.Results_Tab);
            this.TesterTabControl.Location = new System.Drawing.Point(0, 38);
            this.TesterTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.TesterTabControl.Size = new System.Drawing.Size(1000, 468);
            this.TesterTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TesterTabControl_Selecting);
            this.TesterTabControl.Controls.SetChildIndex(this.Results_Tab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.SetupTabPage, 0);
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(236, -1);
            this.StartButton.Margin = new System.Windows.Forms.Padding(4);
            this.StartButton.Size = new System.Drawing.Size(75, 29);
            this.StartButton.Visible = false;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(310, 0);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.CancelButton.Size = new System.Drawing.Size(75, 29);
            this.CancelButton.Visible = false;
            // 
            // FileButton
            // 
            this.FileButton.Location = new System.Drawing.Point(162, 0);
            this.FileButton.Margin = new System.Windows.Forms.Padding(4);
            this.FileButton.Size = new System.Drawing.Size(75, 29);
            // 
            // ResetButton
            // 
            this.ResetButton.Location = new System.Drawing.Point(88, -1);
            this.ResetButton.Margin = new System.Windows.Forms.Padding(4);
            this.ResetButton.Size = new System.Drawing.Size(75, 29);
            // 
            // SetupTabPage
            // 
            this.SetupTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.SetupTabPage.Controls.Add(this.groupBox2);
            this.SetupTabPage.Controls.Add(this.groupBox1);
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Size = new System.Drawing.Size(992, 439);
            this.SetupTabPage.Controls.SetChildIndex(this.groupBox1, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.groupBox2, 0);
            // 
            // ProcedureButton
            // 
            this.ProcedureButton.Location = new System.Drawing.Point(3, -1);
            this.ProcedureButton.Size = new System.Drawing.Size(86, 29);
            // 
            // Results_Tab
            // 
            this.Results_Tab.BackColor = System.Drawing.SystemColors.Control;
            this.Results_Tab.Controls.Add(this.A500_TestGC);
            this.Results_Tab.Controls.Add(this.A500_TestIL);
            this.Results_Tab.Controls.Add(this.A500_TestLoop10);
            this.Results_Tab.Controls.Add(this.A500_TestLoop9);
            this.Results_Tab.Controls.Add(this.A500_TestLoop8);
            this.Results_Tab.Controls.Add(this.A500_TestLoop7);
            this.Results_Tab.Controls.Add(this.A500_TestLoop6);
            this.Results_Tab.Controls.Add(this.A500_TestLoop5);
            this.Results_Tab.Controls.Add(this.A500_TestLoop4);
            this.Results_Tab.Controls.Add(this.A500_TestLoop3);
            this.Results_Tab.Controls.Add(this.A500_TestLoop2);
            this.Results_Tab.Controls.Add(this.A500_TestLoop1);
            this.Results_Tab.Controls.Add(this.A500_TestPOST);
            this.Results_Tab.Location = new System.Drawing.Point(4, 25);
            this.Results_Tab.Margin = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Name = "Results_Tab";
            this.Results_Tab.Padding = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Size = new System.Drawing.Size(992, 439);
            this.Results_Tab.TabIndex = 2;
            this.Results_Tab.Text = "Results";
            this.Results_Tab.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestGC
            // 
            this.A500_TestGC.AutoSize = true;
            this.A500_TestGC.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestGC.Location = new System.Drawing.Point(347, 61);
            this.A500_TestGC.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestGC.Name = "A500_TestGC";
            this.A500_TestGC.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestGC.Size = new System.Drawing.Size(122, 20);
            this.A500_TestGC.TabIndex = 32;
            this.A500_TestGC.Text = "-GC test passed";
            this.A500_TestGC.UseVisualStyleBackColor = true;
            this.A500_TestGC.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestIL
            // 
            this.A500_TestIL.AutoSize = true;
            this.A500_TestIL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestIL.Location = new System.Drawing.Point(347, 29);
            this.A500_TestIL.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestIL.Name = "A500_TestIL";
            this.A500_TestIL.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestIL.Size = new System.Drawing.Size(113, 20);
            this.A500_TestIL.TabIndex = 31;
            this.A500_TestIL.Text = "-IL test passed";
            this.A500_TestIL.UseVisualStyleBackColor = true;
            this.A500_TestIL.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop10
            // 
            this.A500_TestLoop10.AutoSize = true;
            this.A500_TestLoop10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop10.Location = new System.Drawing.Point(28, 313);
            this.A500_TestLoop10.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop10.Name = "A500_TestLoop10";
            this.A500_TestLoop10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop10.Size = new System.Drawing.Size(145, 20);
            this.A500_TestLoop10.TabIndex = 30;
            this.A500_TestLoop10.Text = "Loop 10 test passed";
            this.A500_TestLoop10.UseVisualStyleBackColor = true;
            this.A500_TestLoop10.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop9
            // 
            this.A500_TestLoop9.AutoSize = true;
            this.A500_TestLoop9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop9.Location = new System.Drawing.Point(28, 285);
            this.A500_TestLoop9.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop9.Name = "A500_TestLoop9";
            this.A500_TestLoop9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop9.Size = new System.Drawing.Size(138, 20);
            this.A500_TestLoop9.TabIndex = 29;
            this.A500_TestLoop9.Text = "Loop 9 test passed";
            this.A500_TestLoop9.UseVisualStyleBackColor = true;
            this.A500_TestLoop9.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop8
            // 
            this.A500_TestLoop8.AutoSize = true;
            this.A500_TestLoop8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop8.Location = new System.Drawing.Point(28, 257);
            this.A500_TestLoop8.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop8.Name = "A500_TestLoop8";
            this.A500_TestLoop8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop8.Size = new System.Drawing.Size(138, 20);
            this.A500_TestLoop8.TabIndex = 28;
            this.A500_TestLoop8.Text = "Loop 8 test passed";
            this.A500_TestLoop8.UseVisualStyleBackColor = true;
            this.A500_TestLoop8.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop7
            // 
            this.A500_TestLoop7.AutoSize = true;
            this.A500_TestLoop7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop7.Location = new System.Drawing.Point(28, 229);
            this.A500_TestLoop7.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop7.Name = "A500_TestLoop7";
            this.A500_TestLoop7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop7.Size = new System.Drawing.Size(138, 20);
            this.A500_TestLoop7.TabIndex = 27;
            this.A500_TestLoop7.Text = "Loop 7 test passed";
            this.A500_TestLoop7.UseVisualStyleBackColor = true;
            this.A500_TestLoop7.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop6
            // 
            this.A500_TestLoop6.AutoSize = true;
            this.A500_TestLoop6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop6.Location = new System.Drawing.Point(28, 201);
            this.A500_TestLoop6.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop6.Name = "A500_TestLoop6";
            this.A500_TestLoop6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop6.Size = new System.Drawing.Size(138, 20);
            this.A500_TestLoop6.TabIndex = 26;
            this.A500_TestLoop6.Text = "Loop 6 test passed";
            this.A500_TestLoop6.UseVisualStyleBackColor = true;
            this.A500_TestLoop6.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop5
            // 
            this.A500_TestLoop5.AutoSize = true;
            this.A500_TestLoop5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop5.Location = new System.Drawing.Point(28, 173);
            this.A500_TestLoop5.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop5.Name = "A500_TestLoop5";
            this.A500_TestLoop5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop5.Size = new System.Drawing.Size(138, 20);
            this.A500_TestLoop5.TabIndex = 25;
            this.A500_TestLoop5.Text = "Loop 5 test passed";
            this.A500_TestLoop5.UseVisualStyleBackColor = true;
            this.A500_TestLoop5.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop4
            // 
            this.A500_TestLoop4.AutoSize = true;
            this.A500_TestLoop4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop4.Location = new System.Drawing.Point(28, 145);
            this.A500_TestLoop4.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop4.Name = "A500_TestLoop4";
            this.A500_TestLoop4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop4.Size = new System.Drawing.Size(138, 20);
            this.A500_TestLoop4.TabIndex = 24;
            this.A500_TestLoop4.Text = "Loop 4 test passed";
            this.A500_TestLoop4.UseVisualStyleBackColor = true;
            this.A500_TestLoop4.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop3
            // 
            this.A500_TestLoop3.AutoSize = true;
            this.A500_TestLoop3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop3.Location = new System.Drawing.Point(28, 117);
            this.A500_TestLoop3.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop3.Name = "A500_TestLoop3";
            this.A500_TestLoop3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop3.Size = new System.Drawing.Size(138, 20);
            this.A500_TestLoop3.TabIndex = 23;
            this.A500_TestLoop3.Text = "Loop 3 test passed";
            this.A500_TestLoop3.UseVisualStyleBackColor = true;
            this.A500_TestLoop3.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop2
            // 
            this.A500_TestLoop2.AutoSize = true;
            this.A500_TestLoop2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop2.Location = new System.Drawing.Point(28, 89);
            this.A500_TestLoop2.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop2.Name = "A500_TestLoop2";
            this.A500_TestLoop2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop2.Size = new System.Drawing.Size(138, 20);
            this.A500_TestLoop2.TabIndex = 22;
            this.A500_TestLoop2.Text = "Loop 2 test passed";
            this.A500_TestLoop2.UseVisualStyleBackColor = true;
            this.A500_TestLoop2.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestLoop1
            // 
            this.A500_TestLoop1.AutoSize = true;
            this.A500_TestLoop1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestLoop1.Location = new System.Drawing.Point(28, 61);
            this.A500_TestLoop1.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestLoop1.Name = "A500_TestLoop1";
            this.A500_TestLoop1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestLoop1.Size = new System.Drawing.Size(138, 20);
            this.A500_TestLoop1.TabIndex = 21;
            this.A500_TestLoop1.Text = "Loop 1 test passed";
            this.A500_TestLoop1.UseVisualStyleBackColor = true;
            this.A500_TestLoop1.CheckedChanged += new System.EventHandler(this.UpdateTestResults);
            // 
            // A500_TestPOST
            // 
            this.A500_TestPOST.AutoSize = true;
            this.A500_TestPOST.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.A500_TestPOST.Location = new System.Drawing.Point(28, 29);
            this.A500_TestPOST.Margin = new System.Windows.Forms.Padding(4);
            this.A500_TestPOST.Name = "A500_TestPOST";
            this.A500_TestPOST.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.A500_TestPOST.Size = new System.Drawing.Size(178, 20);
            this.A500_TestPOST.TabIndex = 17;
            this.A500_TestPOST.Text = "Powerup-Self-Test passed";
            this.A500_TestPOST.UseVisualStyleBackColor = true;
            this.A500_TestPOST.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // ReportSave
            // 
            this.ReportSave.Filter = "VALBEZA A500 Report Files|*.html";
            this.ReportSave.Title = "Save M10 Report";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 29);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(92, 16);
            this.label16.TabIndex = 105;
            this.label16.Text = "A500 HW Rev";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A500_HardwareRev
            // 
            this.A500_HardwareRev.BackColor = System.Drawing.SystemColors.Control;
            this.A500_HardwareRev.Location = new System.Drawing.Point(115, 27);
            this.A500_HardwareRev.Margin = new System.Windows.Forms.Padding(4);
            this.A500_HardwareRev.Name = "A500_HardwareRev";
            this.A500_HardwareRev.ReadOnly = true;
            this.A500_HardwareRev.Size = new System.Drawing.Size(132, 22);
            this.A500_HardwareRev.TabIndex = 104;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(940, -1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 22);
            this.label4.TabIndex = 7;
            this.label4.Text = "A500";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(41, 51);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 16);
            this.label7.TabIndex = 107;
            this.label7.Text = "A500 DSP";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A500_FirmwareRev
            // 
            this.A500_FirmwareRev.BackColor = System.Drawing.SystemColors.Control;
            this.A500_FirmwareRev.Location = new System.Drawing.Point(115, 49);
            this.A500_FirmwareRev.Margin = new System.Windows.Forms.Padding(4);
            this.A500_FirmwareRev.Name = "A500_FirmwareRev";
            this.A500_FirmwareRev.ReadOnly = true;
            this.A500_FirmwareRev.Size = new System.Drawing.Size(132, 22);
            this.A500_FirmwareRev.TabIndex = 106;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(76, 103);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 16);
            this.label8.TabIndex = 109;
            this.label8.Text = "A30 ";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A500_A30FirmwareRev
            // 
            this.A500_A30FirmwareRev.BackColor = System.Drawing.SystemColors.Control;
            this.A500_A30FirmwareRev.Location = new System.Drawing.Point(115, 101);
            this.A500_A30FirmwareRev.Margin = new System.Windows.Forms.Padding(4);
            this.A500_A30FirmwareRev.Name = "A500_A30FirmwareRev";
            this.A500_A30FirmwareRev.ReadOnly = true;
            this.A500_A30FirmwareRev.Size = new System.Drawing.Size(132, 22);
            this.A500_A30FirmwareRev.TabIndex = 108;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(33, 77);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 16);
            this.label9.TabIndex = 111;
            this.label9.Text = "A500 FPGA";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A500_FPGARev
            // 
            this.A500_FPGARev.BackColor = System.Drawing.SystemColors.Control;
            this.A500_FPGARev.Location = new System.Drawing.Point(115, 75);
            this.A500_FPGARev.Margin = new System.Windows.Forms.Padding(4);
            this.A500_FPGARev.Name = "A500_FPGARev";
            this.A500_FPGARev.ReadOnly = true;
            this.A500_FPGARev.Size = new System.Drawing.Size(132, 22);
            this.A500_FPGARev.TabIndex = 110;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(41, 23);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 16);
            this.label10.TabIndex = 113;
            this.label10.Text = "A500 Boot";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A500_BootRev
            // 
            this.A500_BootRev.BackColor = System.Drawing.SystemColors.Window;
            this.A500_BootRev.Location = new System.Drawing.Point(115, 21);
            this.A500_BootRev.Margin = new System.Windows.Forms.Padding(4);
            this.A500_BootRev.Name = "A500_BootRev";
            this.A500_BootRev.Size = new System.Drawing.Size(132, 22);
            this.A500_BootRev.TabIndex = 112;
            // 
            // A500_GCSerialNumberText
            // 
            this.A500_GCSerialNumberText.AutoSize = true;
            this.A500_GCSerialNumberText.Location = new System.Drawing.Point(30, 140);
            this.A500_GCSerialNumberText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.A500_GCSerialNumberText.Name = "A500_GCSerialNumberText";
            this.A500_GCSerialNumberText.Size = new System.Drawing.Size(79, 16);
            this.A500_GCSerialNumberText.TabIndex = 115;
            this.A500_GCSerialNumberText.Text = "-GC Serial #";
            this.A500_GCSerialNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A500_GCSerialNumber
            // 
            this.A500_GCSerialNumber.BackColor = System.Drawing.SystemColors.Window;
            this.A500_GCSerialNumber.Location = new System.Drawing.Point(115, 138);
            this.A500_GCSerialNumber.Margin = new System.Windows.Forms.Padding(4);
            this.A500_GCSerialNumber.Name = "A500_GCSerialNumber";
            this.A500_GCSerialNumber.Size = new System.Drawing.Size(132, 22);
            this.A500_GCSerialNumber.TabIndex = 114;
            // 
            // A500_ILSerialNumberText
            // 
            this.A500_ILSerialNumberText.AutoSize = true;
            this.A500_ILSerialNumberText.Location = new System.Drawing.Point(42, 112);
            this.A500_ILSerialNumberText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.A500_ILSerialNumberText.Name = "A500_ILSerialNumberText";
            this.A500_ILSerialNumberText.Size = new System.Drawing.Size(67, 16);
            this.A500_ILSerialNumberText.TabIndex = 117;
            this.A500_ILSerialNumberText.Text = "-IL Serial#";
            this.A500_ILSerialNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A500_ILSerialNumber
            // 
            this.A500_ILSerialNumber.BackColor = System.Drawing.SystemColors.Window;
            this.A500_ILSerialNumber.Location = new System.Drawing.Point(115, 110);
            this.A500_ILSerialNumber.Margin = new System.Windows.Forms.Padding(4);
            this.A500_ILSerialNumber.Name = "A500_ILSerialNumber";
            this.A500_ILSerialNumber.Size = new System.Drawing.Size(132, 22);
            this.A500_ILSerialNumber.TabIndex = 116;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(25, 57);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(85, 16);
            this.label12.TabIndex = 120;
            this.label12.Text = "A30 HW Rev";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A500_A30HWRev
            // 
            this.A500_A30HWRev.BackColor = System.Drawing.SystemColors.Window;
            this.A500_A30HWRev.Location = new System.Drawing.Point(115, 55);
            this.A500_A30HWRev.Margin = new System.Windows.Forms.Padding(4);
            this.A500_A30HWRev.Name = "A500_A30HWRev";
            this.A500_A30HWRev.Size = new System.Drawing.Size(132, 22);
            this.A500_A30HWRev.TabIndex = 119;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.A500_FPGARev);
            this.groupBox1.Controls.Add(this.A500_FirmwareRev);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.A500_A30FirmwareRev);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.A500_BootRev);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Location = new System.Drawing.Point(276, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 134);
            this.groupBox1.TabIndex = 122;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Firmware";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.A500_A30SerialNumber);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.A500_HardwareRev);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.A500_GCSerialNumber);
            this.groupBox2.Controls.Add(this.A500_A30HWRev);
            this.groupBox2.Controls.Add(this.A500_GCSerialNumberText);
            this.groupBox2.Controls.Add(this.A500_ILSerialNumberText);
            this.groupBox2.Controls.Add(this.A500_ILSerialNumber);
            this.groupBox2.Location = new System.Drawing.Point(276, 142);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(264, 170);
            this.groupBox2.TabIndex = 123;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Peripherals";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(31, 85);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(79, 16);
            this.label13.TabIndex = 124;
            this.label13.Text = "A30 Serial #";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // A500_A30SerialNumber
            // 
            this.A500_A30SerialNumber.BackColor = System.Drawing.SystemColors.Window;
            this.A500_A30SerialNumber.Location = new System.Drawing.Point(115, 82);
            this.A500_A30SerialNumber.Margin = new System.Windows.Forms.Padding(4);
            this.A500_A30SerialNumber.Name = "A500_A30SerialNumber";
            this.A500_A30SerialNumber.Size = new System.Drawing.Size(132, 22);
            this.A500_A30SerialNumber.TabIndex = 121;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(34, 84);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(76, 16);
            this.label11.TabIndex = 122;
            this.label11.Text = "A30 Serial#";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // VALBEZA_A500BoardTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VALBEZA_A500BoardTester";
            this.Size = new System.Drawing.Size(1000, 506);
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
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
