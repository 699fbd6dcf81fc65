/*
 * Runs a manual checklist tester for an ILK board: a Setup tab of identity fields and a Results
 * tab of pass checkboxes, where every checkbox's Click goes to UpdateTestResults to recompute
 * TestPassed and the Results tab colour. The constructor loads the procedure path and report
 * folder from the INI file, then Reset clears all inputs, recreates the tab colours and selects
 * the first tab. ValidateSetup gates on tester, serial, hardware revision, visual inspection and
 * burn-in. SaveReport fills an HTML template from the current field and checkbox values and writes
 * it next to a suffixed image folder holding a logo copy.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Security;
using System.Reflection;

using PrivoVan;
using PrivoVan.PSI.Boards.Test;

namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class VALBEZA_ILKBoardTester : VALBEZABoardTester
	{
		#region variables

		private System.ComponentModel.IContainer components = null;
		

		#endregion

		public VALBEZA_ILKBoardTester()
		{
			//Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			UpdateParameters();
			HasIntelligence();
			// Reset runs InitializeTabs, which creates the two-entry TabColors array that
			// ValidateSetup and EvaluateTestResults write into.
			Reset();
		}

		private void InitializeSetup()
		{
			// Off the UI thread this call clears nothing; it passes itself to BeginInvokeSafe and
			// returns.
			if (InvokeRequiredEx)
				this.BeginInvokeSafe(new MethodInvoker(InitializeSetup));
			else
			{
				TesterInput.Text = "";
				DeviceTypeInput.Text = "ILK";
				SerialNumberInput.Text = "";
				HardwareRevEdit.Text = "";
				// These stamps are taken at reset time and later feed both the report file name
				// and the PUT_DATE field.
				DateInput.Text = DateTime.Now.ToShortDateString();
				TimeInput.Text = DateTime.Now.ToShortTimeString();
				
				TestVisualInspection.Checked = false;
				Test24HourBurnIn.Checked = false;
				
				ILK_TestPowerUpDown.Checked = false;
				ILK_TestRotarySwitch.Checked = false;
				ILK_TestReadbacks.Checked = false;
				ILK_TestEnableOpen.Checked = false;
				ILK_TestA500Ready.Checked = false;
				ILK_TestSettingWDEnable.Checked = false;
				ILK_TestWaitForEnableClear.Checked = false;
				ILK_TestVerifyEnableOpen.Checked = false;
				ILK_TestEnableOutput.Checked = false;
				ILK_TestSetILOCKOutput.Checked = false;
				ILK_TestOpenILOCKOutput.Checked = false;
				ILK_TestWatchdogFault.Checked = false;
				ILK_TestCheckEnableOpen.Checked = false;
				ILK_CheckILOCKOpen.Checked = false;
				// Set directly because setting Checked from code does not raise Click, so
				// UpdateTestResults would not recompute it.
				TestPassed = false;
			}			
		}

		private void UpdateParameters()
		{
			try
			{
				// Both values come from the "ILK" section; any exception is swallowed, so earlier
				// values stay, and reportFileFolder keeps its StartupPath\Reports\ default.
				PrivoVan.IniFile ini = new IniFile(PSIApp.TestParametersIniFile);
				ProcedureFilePath = ini.IniReadValue("ILK", "procedureFilePath");
				reportFileFolder = ini.IniReadValue("ILK", "reportFileFolder");
			}
			catch (Exception)
			{
			}
		}

		private void InitializeTabs()
		{
			// Entry 0 reflects setup validity and entry 1 the overall result; both start at the
			// neutral control colour.
			TabColors = new Color[2] {Color.FromKnownColor(KnownColor.Control),
									 Color.FromKnownColor(KnownColor.Control)};
			
			TesterTabControl.Refresh();
		}

		private void UpdateTestResults(object sender, EventArgs e)
		{
			EvaluateTestResults();
		}

		protected override bool ValidateSetup()
		{
			// All five must hold, and && stops at the first failure, so a false ValidateTester
			// skips serial validation; a blank hardware revision fails even with both checkboxes
			// ticked.
			bool validSetup = ValidateTester() &&
							  ValidateSerialNumber() &&
							  HardwareRevEdit.Text != "" &&
							  TestVisualInspection.Checked &&
							  Test24HourBurnIn.Checked;

			TabColors[0] = validSetup ? Color.Lime : Color.FromKnownColor(KnownColor.Control);

			return validSetup;
		}

		private void EvaluateTestResults()
		{
			// All fourteen result boxes must be checked; visual inspection and burn-in are not
			// part of this, only of ValidateSetup.
			TestPassed = ILK_TestPowerUpDown.Checked &&
						 ILK_TestRotarySwitch.Checked &&
						 ILK_TestReadbacks.Checked &&
						 ILK_TestEnableOpen.Checked &&
						 ILK_TestA500Ready.Checked &&
						 ILK_TestSettingWDEnable.Checked &&
						 ILK_TestWaitForEnableClear.Checked &&
						 ILK_TestVerifyEnableOpen.Checked &&
						 ILK_TestEnableOutput.Checked &&
						 ILK_TestSetILOCKOutput.Checked &&
						 ILK_TestOpenILOCKOutput.Checked &&
						 ILK_TestWatchdogFault.Checked &&
						 ILK_TestCheckEnableOpen.Checked &&
						 ILK_CheckILOCKOpen.Checked;

			TabColors[1] = TestPassed ? Color.Lime : Color.FromKnownColor(KnownColor.Control);

			TesterTabControl.Refresh();
		}

		protected override bool Reset()
		{
			InitializeSetup();
			InitializeTabs();

			UpdateParameters();

			TesterTabControl.SelectedIndex = 0;

			return true;
		}

		/// <summary>
		/// Static, so a value read by UpdateParameters in any instance replaces it for every
		/// instance.
		/// </summary>
		private static string reportFileFolder = Application.StartupPath + @"\Reports\";

		protected override bool SaveReport()
		{
			// A null directory aborts the save before anything is created.
			string reportDirectory = GetReportDirectory(reportFileFolder);
			if (reportDirectory == null)
				return false;

			try
			{
				// Spaces and slashes are stripped from the date text so it adds no path separators
				// to the file name.
				string baseFileName = "ILK_" + SerialNumberInput.Text +
									  "_" + DateInput.Text.Replace(" ", "").Replace("/", "");

				ReportSave.FileName = baseFileName + ".html";

				string imageFolder = reportDirectory + @"\" + baseFileName + "_images";
				// A null suffix aborts; otherwise the same suffix goes on both the HTML name and
				// the image folder so each report stays paired with its images.
				string suffix = GetReportSuffix(imageFolder);
				if (suffix == null)
					return false;

				string reportFileName = baseFileName + suffix + ".html";
				string imagesFolderName = baseFileName + "_images" + suffix;
				imageFolder += suffix;

				Directory.CreateDirectory(imageFolder);

				// File.Copy does not overwrite, so if the logo already exists in that folder it
				// throws and the catch reports failure.
				System.IO.File.Copy(Application.StartupPath + @"\ReportTemplates\ptclogo.gif", imageFolder + @"\ptclogo.gif");

				StreamReader reader = new StreamReader(Application.StartupPath + @"\ReportTemplates\ILKReportTemplate.html");
				string reportText = reader.ReadToEnd();
				reader.Close();

				// The template's logo reference becomes a path relative to the report file, using
				// a forward slash as HTML expects.
				reportText = reportText.Replace("ptclogo.gif", imagesFolderName + @"/ptclogo.gif");
				reportText = reportText.Replace("<title>ILK Test Report</title>",
												"<title>ILK Test Report - serial number: " + SerialNumberInput.Text + "</title>");
				string procName = ProcedureFilePath;
				// With no backslash, LastIndexOf gives -1 and Substring(0) keeps the whole path; a
				// null ProcedureFilePath throws into the catch.
				procName = procName.Substring(procName.LastIndexOf('\\') + 1);

				reportText = reportText.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
				reportText = reportText.Replace("PUT_TEST_PROCEDURE", procName);
				reportText = reportText.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion);
				reportText = reportText.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
				reportText = reportText.Replace("PUT_SERIAL", SerialNumberInput.Text);
				reportText = reportText.Replace("PUT_HARDWARE_REVISION", HardwareRevEdit.Text);
				reportText = reportText.Replace("PUT_FPGA_VERSION", FPGARevEdit.Text);
				// The overall result comes from TestPassed, which is updated when a test box is
				// clicked and cleared by Reset.
				reportText = reportText.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));

				reportText = reportText.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");
				
				reportText = reportText.Replace("PUT_POWER_UP_DOWN_RESULT", ILK_TestPowerUpDown.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_ROTARY_SWITCH_RESULT", ILK_TestRotarySwitch.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_READBACKS_RESULT", ILK_TestReadbacks.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_ENABLE_OPEN_RESULT", ILK_TestEnableOpen.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_A500_READY_RESULT", ILK_TestA500Ready.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_SET_WATCHDOG_ENABLE_RESULT", ILK_TestSettingWDEnable.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_WAIT_FOR_ENABLE_CLEAR_RESULT", ILK_TestWaitForEnableClear.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_VERIFY_ENABLE_OPEN_RESULT", ILK_TestVerifyEnableOpen.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_ENABLE_OUTPUT_RESULT", ILK_TestEnableOutput.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_SET_ILOCK_OUTPUT_RESULT", ILK_TestSetILOCKOutput.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_OPEN_ILOCK_OUTPUT_RESULT", ILK_TestOpenILOCKOutput.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_WATCHDOG_FAULT_RESULT", ILK_TestWatchdogFault.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_CHECK_ENABLE_OPEN_RESULT", ILK_TestCheckEnableOpen.Checked ? "PASSED" : "FAILED");
				reportText = reportText.Replace("PUT_CHECK_ILOCK_OPEN_RESULT", ILK_CheckILOCKOpen.Checked ? "PASSED" : "FAILED");

				reportFileName = reportDirectory + @"\" + reportFileName;
				// The full written path is also kept in _reportPath.
				StreamWriter writer = new StreamWriter(_reportPath = reportFileName);
				writer.Write(reportText);
				writer.Close();

				MessageBox.Show(this, reportFileName + " written successfully.", "Success");

				return true;
			}
			catch (Exception)
			{
				// Any failure inside the try, such as a missing template or an existing logo, ends
				// here, even if the image folder was already created.
				MessageBox.Show(this, "Could not save report.", "Error");
				return false;
			}
		}
	}
}
