/*
 * A Windows Forms user control that records the manual pass/fail checks for one FOT board and
 * writes them into an HTML report. The constructor and Reset clear the form, reset the tab colours
 * and read the FOT folder paths from the test parameters ini file. The setup checks, and the Zero
 * and Calibrate check boxes on the Results tab, turn their tab lime when every check in it passes.
 * SaveReport fills a template's placeholders with the form's values and writes the page beside a
 * folder holding the logo. A generated resource class in the same file creates one ResourceManager
 * on first use and returns bitmaps by name.
 */
using System;
using System.Windows.Forms;
using PrivoVan;
using PrivoVan.PSI.Boards.Test;
using System.Reflection;
using System.IO;
using System.ComponentModel;
using System.Drawing;


namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
    [ToolboxItem(true)]
    public class VALBEZA_FOTBoardTester : VALBEZABoardTester
    {

        #region Private variables
        private TabPage Results_Tab;
        private SaveFileDialog ReportSave;
        private CheckBox FOT_Calibrate;
        private CheckBox FOT_Zero;
        private Label label4;

        /// <summary>
        /// Static, so every instance shares it, and each call to UpdateParameters overwrites this
        /// startup default with the ini value. SaveReport treats an empty string as "not
        /// configured".
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";

        // Prevents saving twice when values reset
        #endregion

        private System.ComponentModel.IContainer components = null;


        #region FOT Tester constructor
        public VALBEZA_FOTBoardTester()
        {
            // Initialize UI
            InitializeComponent();

            // Get parameters
            UpdateParameters();
            HasIntelligence();

            // Reset
            Reset();
        }
        #endregion

        #region Private functions

        /// <summary>
        /// When called off the UI thread it re-posts itself through BeginInvokeSafe and returns at
        /// once, so the fields may not be cleared yet when the caller continues.
        /// </summary>
        private void InitializeSetup()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeSetup));
            }
            else
            {
                TesterInput.Text = "";
                DeviceTypeInput.Text = "FOT";
                SerialNumberInput.Text = "";
                // The short date format follows the current culture; SaveReport later strips its
                // spaces and slashes to build the file name.
                DateInput.Text = DateTime.Now.ToShortDateString();
                TimeInput.Text = DateTime.Now.ToShortTimeString();

                TestVisualInspection.Checked = false;
                Test24HourBurnIn.Checked = false;
                FOT_Zero.Checked = false;
                FOT_Calibrate.Checked = false;
                // Setting Checked fires no Click, so the last board's result is cleared here too.
                TestPassed = false;
            }
        }

        /// <summary>
        /// Any failure is swallowed, leaving ProcedureFilePath and reportFileFolder as they were.
        /// Reset calls this again, so ini edits take effect on the next reset.
        /// </summary>
        private void UpdateParameters()
        {
            try
            {
                // Read values from testparameters.ini
                IniFile readIniFile = new IniFile(PSIApp.TestParametersIniFile);
                ProcedureFilePath = readIniFile.IniReadValue("FOT", "procedureFilePath");
                reportFileFolder = readIniFile.IniReadValue("FOT", "reportFileFolder");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Index 0 colours the setup tab and index 1 the Results tab. ValidateSetup and
        /// EvaluateTestResults write to those indexes of this new array.
        /// </summary>
        private void InitializeTabs()
        {
            // Set colors
            TabColors = new Color[] { SystemColors.Control, SystemColors.Control };

            // Refresh tab control
            TesterTabControl.Refresh();
        }

        /// <summary>
        /// Shared Click handler for both result check boxes and the Results tab itself.
        /// </summary>
        private void UpdateTestResults(object sender, EventArgs e)
        {
            EvaluateTestResults();
        }

        /// <summary>
        /// All four conditions must hold, and &amp;&amp; stops at the first failure. This only
        /// recolours tab 0 and does not refresh the tab control.
        /// </summary>
        protected override bool ValidateSetup()
        {
            bool passed;

            passed = ValidateTester() &&
                    ValidateSerialNumber() &&
                    TestVisualInspection.Checked &&
                    Test24HourBurnIn.Checked;

            // Set color
            TabColors[0] = passed ? Color.Lime : SystemColors.Control;

            // Return
            return passed;
        }

        /// <summary>
        /// Only Zero and Calibrate count here; the setup checks are not part of TestPassed.
        /// </summary>
        private void EvaluateTestResults()
        {
            // Check if all tests passed
            TestPassed = FOT_Zero.Checked && FOT_Calibrate.Checked;

            // Set color
            TabColors[1] = TestPassed ? Color.Lime : SystemColors.Control;

            // Refresh tab control
            TesterTabControl.Refresh();
        }
        #endregion

        #region Override functions
        /// <summary>
        /// Runs in this order: clear inputs, reset tab colours, then re-read the ini. It then shows
        /// the setup tab and always returns true.
        /// </summary>
        protected override bool Reset()
        {
            InitializeSetup();
            InitializeTabs();
            UpdateParameters();

            // Switch to setup tab
            TesterTabControl.SelectedIndex = 0;

            return true;
        }

        protected override bool SaveReport()
        {
            // Only the empty string is caught here. A null folder makes Path.GetFullPath throw
            // inside the try, which ends in the generic "Could not save report" message.
            if (reportFileFolder == "")
            {
                MessageBox.Show(this, "Could not save report - Directory not in testparameters.ini.", "Error");
                return false;
            }

            try
            {
                // Set file name
                string reportName = "FOT" + "_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                // The name is "FOT_", then the serial, "_", then the date text without spaces or
                // slashes. For serial A1 it starts "FOT_A1_", followed by the date digits.
                ReportSave.FileName = reportName + ".html";

                // Set path (a full one: Mono maps its backslashes only there when it creates the folder)
                string reportImagesFolder = Path.GetFullPath(reportFileFolder) + "\\" + reportName + "_images";

                // Check if directory exists - if so, rename until it doesn't
                string suffix = GetReportSuffix(reportImagesFolder);
                // A null suffix abandons the save and returns false without showing a message
                // here.
                if (suffix == null)
                {
                    return false;
                }
                // The same suffix goes on the HTML file name, the relative image folder name and
                // the absolute image folder, so the three stay paired.
                string reportFile = reportName + suffix + ".html";
                // This is the image folder's name relative to the report, so the page's image
                // links resolve when the HTML sits in reportFileFolder beside that folder.
                string dateTimeFTColon = reportName + "_images" + suffix;
                reportImagesFolder += suffix;

                // Create directory
                Directory.CreateDirectory(reportImagesFolder);

                // Copy logo
                System.IO.File.Copy(Application.StartupPath + "\\ReportTemplates\\ptclogo.gif", reportImagesFolder + "\\ptclogo.gif");

                // Read template
                StreamReader template = new StreamReader(Application.StartupPath + "\\ReportTemplates\\FOTReportTemplate.html");
                // The whole template is loaded into one string, and each Replace below swaps every
                // occurrence of its placeholder.
                string report = template.ReadToEnd();
                template.Close();

                // Replace default values
                report = report.Replace("ptclogo.gif", dateTimeFTColon + "/ptclogo.gif");
                // Only an exact match of this title tag is replaced. If the template's title
                // differs, the page keeps it unchanged.
                report = report.Replace("<title>FOT Test Report</title>", "<title>FOT Test Report - serial number: " + SerialNumberInput.Text + "</title>");
                string procedureFilePath = ProcedureFilePath;
                // Keeps the text after the last backslash, so "C:\procs\fot.doc" becomes
                // "fot.doc". With no backslash, LastIndexOf gives -1 and Substring(0) keeps the
                // whole string. A null path throws and is caught below.
                procedureFilePath = procedureFilePath.Substring(procedureFilePath.LastIndexOf('\\') + 1);
                report = report.Replace("PUT_TEST_PROCEDURE", procedureFilePath);
                report = report.Replace("PUT_SERIAL", SerialNumberInput.Text);
                report = report.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                report = report.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion);
                report = report.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                // TestPassed is whatever EvaluateTestResults last set, or false after a reset.
                report = report.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));

                report = report.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_ZERO_RESULT", FOT_Zero.Checked ? "PASSED" : "FAILED");
                report = report.Replace("PUT_CALIBRATE_RESULT", FOT_Calibrate.Checked ? "PASSED" : "FAILED");

                // _reportPath is assigned before the file is opened, so it holds the path even if
                // writing then fails.
                StreamWriter writer = new StreamWriter(_reportPath = reportFileFolder + "\\" + reportFile);
                writer.Write(report);
                writer.Close();

                MessageBox.Show(this, "Files written successfully.", "Success");
                return true;
            }
            catch (Exception)
            {
                // Any exception anywhere in the save ends here. A folder or logo copy made before
                // the failure is left in place.
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }
        }
        #endregion

        #region InitializeComponent
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.FOT_Calibrate = new System.Windows.Forms.CheckBox();
            this.FOT_Zero = new System.Windows.Forms.CheckBox();
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.TesterTabControl.SuspendLayout();
            this.Results_Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Controls.Add(this.Results_Tab);
            this.TesterTabControl.Location = new System.Drawing.Point(0, 38);
            this.TesterTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.TesterTabControl.Size = new System.Drawing.Size(700, 368);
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
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Size = new System.Drawing.Size(692, 339);
            // 
            // ProcedureButton
            // 
            this.ProcedureButton.Location = new System.Drawing.Point(3, -1);
            this.ProcedureButton.Size = new System.Drawing.Size(86, 29);
            // 
            // Results_Tab
            // 
            this.Results_Tab.BackColor = System.Drawing.SystemColors.Control;
            this.Results_Tab.Controls.Add(this.FOT_Calibrate);
            this.Results_Tab.Controls.Add(this.FOT_Zero);
            this.Results_Tab.Location = new System.Drawing.Point(4, 25);
            this.Results_Tab.Margin = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Name = "Results_Tab";
            this.Results_Tab.Padding = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Size = new System.Drawing.Size(692, 339);
            this.Results_Tab.TabIndex = 2;
            this.Results_Tab.Text = "Results";
            this.Results_Tab.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // FOT_Calibrate
            // 
            this.FOT_Calibrate.AutoSize = true;
            this.FOT_Calibrate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FOT_Calibrate.Location = new System.Drawing.Point(30, 57);
            this.FOT_Calibrate.Margin = new System.Windows.Forms.Padding(4);
            this.FOT_Calibrate.Name = "FOT_Calibrate";
            this.FOT_Calibrate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.FOT_Calibrate.Size = new System.Drawing.Size(571, 20);
            this.FOT_Calibrate.TabIndex = 18;
            this.FOT_Calibrate.Text = "Calibrate with 1’ foot glass fiberoptic cable to detect 20uW @ 650nM with accuracy" +
    " of +/- 10%";
            this.FOT_Calibrate.UseVisualStyleBackColor = true;
            this.FOT_Calibrate.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // FOT_Zero
            // 
            this.FOT_Zero.AutoSize = true;
            this.FOT_Zero.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FOT_Zero.Location = new System.Drawing.Point(30, 26);
            this.FOT_Zero.Margin = new System.Windows.Forms.Padding(4);
            this.FOT_Zero.Name = "FOT_Zero";
            this.FOT_Zero.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.FOT_Zero.Size = new System.Drawing.Size(79, 20);
            this.FOT_Zero.TabIndex = 17;
            this.FOT_Zero.Text = "Zero Unit";
            this.FOT_Zero.UseVisualStyleBackColor = true;
            this.FOT_Zero.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // ReportSave
            // 
            this.ReportSave.Filter = "VALBEZA FOT Report Files|*.html";
            this.ReportSave.Title = "Save M10 Report";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(634, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 22);
            this.label4.TabIndex = 7;
            this.label4.Text = "FOT";
            // 
            // VALBEZA_FOTBoardTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VALBEZA_FOTBoardTester";
            this.Size = new System.Drawing.Size(700, 406);
            this.Controls.SetChildIndex(this.TesterTabControl, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.StartButton, 0);
            this.Controls.SetChildIndex(this.FileButton, 0);
            this.Controls.SetChildIndex(this.ResetButton, 0);
            this.Controls.SetChildIndex(this.ProcedureButton, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.TesterTabControl.ResumeLayout(false);
            this.Results_Tab.ResumeLayout(false);
            this.Results_Tab.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #endregion
    }
}

namespace PrivoVan.PSI.UI.WindowsForms.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created lazily on the first access and then reused. No lock is taken.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PrivoVan.PSI.UI.WindowsForms.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DiscoverBanner_Image
        {
            get
            {
                // A null resourceCulture makes the ResourceManager use the thread's current UI
                // culture. A name missing from the resources gives null, and a non-bitmap object
                // makes the cast throw.
                object obj = ResourceManager.GetObject("DiscoverBanner.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pyramid
        {
            get
            {
                object obj = ResourceManager.GetObject("pyramid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap QuadBackdrop2
        {
            get
            {
                object obj = ResourceManager.GetObject("QuadBackdrop2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
