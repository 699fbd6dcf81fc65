/*
 * A Windows Forms test panel for an XM02 board: the operator fills in setup fields and ticks two
 * manual test results, and the panel saves an HTML report built from a template. The constructor
 * reads test parameters and then calls Reset, which clears the fields, restores the tab colours
 * and selects the setup tab. Moving past the setup tab is refused until ValidateSetup passes, and
 * each checkbox click recomputes TestPassed. SaveReport fills the template placeholders with the
 * field values and writes the report beside a folder holding its logo image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards.Test;

namespace PrivoVan.SOLRENEX.UI.WindowsForms.SOLRENEX.Boards
{
	/// <summary>
	/// The XM02BoardTester records the setup and manual test results of an XM02 board
	/// and writes an HTML test report.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	public class VALBEZA_XM02BoardTester : VALBEZABoardTester
    {
        /// <summary>
        /// Static, so every instance shares it. UpdateParameters replaces it with the parameters
        /// file value, and if that read throws, the previous value is kept.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";

		private SaveFileDialog ReportSave;

		protected Label label16;
        protected TextBox HardwareRevEdit;
		private Label label4;
		private TabPage tabPage1;
		private CheckBox XM02_TestDigital;
		private CheckBox XM02_TestAnalog;
        private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Instantiates a new <see cref="VALBEZA_XM02BoardTester"/>
		/// </summary>
		public VALBEZA_XM02BoardTester()
		{
			InitializeComponent();
			UpdateParameters();
			HasIntelligence();
			Reset();
		}

		private void InitializeSetup()
		{
			// When called off the UI thread, the clearing is queued on the UI thread and this call
			// returns at once, before any field is cleared.
			if (this.InvokeRequiredEx)
			{
				this.BeginInvokeSafe(new MethodInvoker(InitializeSetup));
				return;
			}

			TesterInput.Text = "";
			DeviceTypeInput.Text = "XM02";
			SerialNumberInput.Text = "";
			HardwareRevEdit.Text = "";
			// The date text here is later used, without spaces and slashes, in the report file
			// name.
			DateInput.Text = System.DateTime.Now.ToShortDateString();
			TimeInput.Text = System.DateTime.Now.ToShortTimeString();
			TestVisualInspection.Checked = false;
			Test24HourBurnIn.Checked = false;
			XM02_TestAnalog.Checked = false;
			XM02_TestDigital.Checked = false;
			TestPassed = false;
		}

        private void UpdateParameters()
        {
            try
            {
                // Both values come from the XM02 section. Any exception is swallowed, so the
                // earlier procedure path and report folder stay in use.
                IniFile ini = new IniFile(PSIApp.TestParametersIniFile);
                ProcedureFilePath = ini.IniReadValue("XM02", "procedureFilePath");
                reportFileFolder = ini.IniReadValue("XM02", "reportFileFolder");
            }
            catch (System.Exception)
            {
                // Unable to read the test parameters file.  Do nothing.
            }
        }

		private void InitializeTabs()
		{
			// One colour per tab, indexed by TestTabIndex.SetupTab and ResultsTab. A new array
			// puts both tabs back to the default colour.
			TabColors = new System.Drawing.Color[] { SystemColors.Control, 
													 SystemColors.Control};

			TesterTabControl.Refresh();
		}

		private void UpdateTestResults(object sender, EventArgs e)
		{
			EvaluateTestResults();
		}

		protected override bool ValidateSetup()
		{
			// The && operators short-circuit, so the serial number is not validated when the
			// tester check fails. Hardware revision only has to be non-empty.
			bool validSetup = ValidateTester() &&
							  ValidateSerialNumber() &&
                              HardwareRevEdit.Text != string.Empty &&
							  TestVisualInspection.Checked &&
							  Test24HourBurnIn.Checked;

			TabColors[(int)TestTabIndex.SetupTab] = validSetup ? System.Drawing.Color.Lime : SystemColors.Control;
			return validSetup;
		}

        /// <summary>
        /// Determines if the board was tested successfully.
        /// </summary>
        private void EvaluateTestResults()
        {
			// Both manual checks must be ticked. The non-short-circuit & gives the same result
			// here as &&.
			TestPassed = XM02_TestAnalog.Checked & XM02_TestDigital.Checked;

			TabColors[(int)TestTabIndex.ResultsTab] = TestPassed ? System.Drawing.Color.Lime : SystemColors.Control;
	
			TesterTabControl.Refresh();
		}

		#region RESET
		protected override bool Reset()
		{
			InitializeSetup();
			InitializeTabs();
            UpdateParameters();

			// Returning to the setup tab is never cancelled by TesterTabControl_Selecting, because
			// only indexes above SetupTab are blocked.
			TesterTabControl.SelectedIndex = (int)TestTabIndex.SetupTab;

			return true;
		}
		#endregion

		protected override bool SaveReport()
		{
			string directory = GetReportDirectory(reportFileFolder);
			if (directory == null)
				return false;

			try
			{
				string reportFileName = "XM02_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
				ReportSave.FileName = reportFileName + ".html";

				string imageFile = directory + "\\" + reportFileName + "_images";
				// A null suffix aborts the save. The same suffix goes on both the HTML name and
				// the image folder, so each report stays paired with its own images.
				string suffix = GetReportSuffix(imageFile);
				if (suffix == null)
					return false;

				string baseName = reportFileName;
				reportFileName += suffix + ".html";
				// This relative folder name is what the HTML links to, because the report is
				// written into the same directory as the folder.
				string imageDirectory = baseName + "_images" + suffix;
				imageFile += suffix;
				Directory.CreateDirectory(imageFile);

				// File.Copy throws if the logo already exists there; that case ends in the catch
				// below.
				System.IO.File.Copy(Application.StartupPath + @"\ReportTemplates\ptclogo.gif", imageFile + @"\ptclogo.gif");
				StreamReader srTemplate = new StreamReader(Application.StartupPath + @"\ReportTemplates\XM02ReportTemplate.html");
				string stringReport = srTemplate.ReadToEnd();
				srTemplate.Close();

				stringReport = stringReport.Replace("ptclogo.gif", imageDirectory + "/ptclogo.gif");
				stringReport = stringReport.Replace("<title>XM02 Test Report</title>",
													"<title>XM02 Test Report - serial number: " + SerialNumberInput.Text + "</title>");

                // Keeps only the text after the last backslash. With no backslash, LastIndexOf
                // gives -1, so Substring(0) keeps the whole path.
                string testProcedureName = ProcedureFilePath.Substring(ProcedureFilePath.LastIndexOf('\\') + 1);
                stringReport = stringReport.Replace("PUT_TEST_PROCEDURE", testProcedureName);
				stringReport = stringReport.Replace("PUT_SERIAL", SerialNumberInput.Text);
				stringReport = stringReport.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
				stringReport = stringReport.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion);
                stringReport = stringReport.Replace("PUT_HARDWARE_REVISION", HardwareRevEdit.Text);
                stringReport = stringReport.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                stringReport = stringReport.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));
				stringReport = stringReport.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");
				stringReport = stringReport.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");
				stringReport = stringReport.Replace("PUT_ANALOG_RESULT", XM02_TestAnalog.Checked  ? "PASSED" : "FAILED");
				stringReport = stringReport.Replace("PUT_DIGITAL_RESULT", XM02_TestDigital.Checked  ? "PASSED" : "FAILED");


				// The chained assignment sets both _reportPath and reportFileName to the full path
				// shown in the success message.
				StreamWriter OutputFile = new StreamWriter(_reportPath = reportFileName = directory + "\\" + reportFileName);
				OutputFile.Write(stringReport);
				OutputFile.Close();

				MessageBox.Show(this, reportFileName + " written successfully.", "Success");
				return true;
			}
			catch (Exception)
			{
				// Any failure while building or writing the report, such as a missing template,
				// ends here with a generic message and false.
				MessageBox.Show(this, "Could not save report.", "Error");
				return false;
			}
		}

		#region SELECT TAB
		private void TesterTabControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// ValidateSetup also recolours the setup tab. Only moves to later tabs are cancelled,
			// so the operator can always stay on setup.
			if (ValidateSetup() == false)
			{
				TabColors[(int)TestTabIndex.SetupTab] = SystemColors.Control;
				if (e.TabPageIndex > (int)TestTabIndex.SetupTab)
				{
					e.Cancel = true;
					MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
				}
			}
			else
			{
				TabColors[(int)TestTabIndex.SetupTab] = System.Drawing.Color.Lime;
				// Refresh makes the tab control repaint with the new colour.
				TesterTabControl.Refresh();
			}
		}
		#endregion

		#region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Adds the Results tab and the hardware revision box to the base class's tab control, and
		/// wires both result checkboxes to UpdateTestResults.
		/// </summary>
		private void InitializeComponent()
		{
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.label16 = new System.Windows.Forms.Label();
            this.HardwareRevEdit = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.XM02_TestDigital = new System.Windows.Forms.CheckBox();
            this.XM02_TestAnalog = new System.Windows.Forms.CheckBox();
            this.TesterTabControl.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Controls.Add(this.tabPage1);
            this.TesterTabControl.Location = new System.Drawing.Point(0, 38);
            this.TesterTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.TesterTabControl.Size = new System.Drawing.Size(700, 368);
            this.TesterTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TesterTabControl_Selecting);
            this.TesterTabControl.Controls.SetChildIndex(this.tabPage1, 0);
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
            this.SetupTabPage.Controls.Add(this.label16);
            this.SetupTabPage.Controls.Add(this.HardwareRevEdit);
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Size = new System.Drawing.Size(692, 339);
            this.SetupTabPage.Controls.SetChildIndex(this.HardwareRevEdit, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label16, 0);
            // 
            // ProcedureButton
            // 
            this.ProcedureButton.Location = new System.Drawing.Point(3, -1);
            this.ProcedureButton.Size = new System.Drawing.Size(86, 29);
            // 
            // ReportSave
            // 
            this.ReportSave.Filter = "VALBEZA XM02 Report Files|*.html";
            this.ReportSave.Title = "Save M10 Report";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(292, 14);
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
            this.HardwareRevEdit.Location = new System.Drawing.Point(389, 12);
            this.HardwareRevEdit.Margin = new System.Windows.Forms.Padding(4);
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
            this.label4.Size = new System.Drawing.Size(62, 22);
            this.label4.TabIndex = 7;
            this.label4.Text = "XM02";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.XM02_TestDigital);
            this.tabPage1.Controls.Add(this.XM02_TestAnalog);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(517, 339);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "Results";
            // 
            // XM02_TestDigital
            // 
            this.XM02_TestDigital.AutoSize = true;
            this.XM02_TestDigital.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.XM02_TestDigital.Location = new System.Drawing.Point(30, 55);
            this.XM02_TestDigital.Margin = new System.Windows.Forms.Padding(4);
            this.XM02_TestDigital.Name = "XM02_TestDigital";
            this.XM02_TestDigital.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.XM02_TestDigital.Size = new System.Drawing.Size(354, 20);
            this.XM02_TestDigital.TabIndex = 20;
            this.XM02_TestDigital.Text = "Digital output /Relay closure tested with continuity meter";
            this.XM02_TestDigital.UseVisualStyleBackColor = true;
            this.XM02_TestDigital.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // XM02_TestAnalog
            // 
            this.XM02_TestAnalog.AutoSize = true;
            this.XM02_TestAnalog.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.XM02_TestAnalog.Location = new System.Drawing.Point(30, 26);
            this.XM02_TestAnalog.Margin = new System.Windows.Forms.Padding(4);
            this.XM02_TestAnalog.Name = "XM02_TestAnalog";
            this.XM02_TestAnalog.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.XM02_TestAnalog.Size = new System.Drawing.Size(584, 20);
            this.XM02_TestAnalog.TabIndex = 19;
            this.XM02_TestAnalog.Text = "Analog input was tested with 9.10V voltage source, both polarities. Readback agree" +
    "s within 0.1V";
            this.XM02_TestAnalog.UseVisualStyleBackColor = true;
            this.XM02_TestAnalog.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // VALBEZA_XM02BoardTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VALBEZA_XM02BoardTester";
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
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
