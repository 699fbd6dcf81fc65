/*
 * Manages the board UI's temporary-scaling settings: it sets the number format of the scaled
 * analog displays, and it saves and reloads those settings in an INI file whose name comes from
 * the board's serial number. Load and save use the same section and key names, so any key added to
 * one must be added to the other. The SettingValues flag is raised while the loader writes into
 * the controls, and the ramp handlers check it, so values loaded from the file are not sent on to
 * M10.
 */
using System;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.UI;
using PrivoVan;

namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_M10BoardUI : VALBEZABoardUI
	{
		private void SetScalingFormats()
		{
			// Both branches must update the same twelve controls: scientific notation with 3
			// digits or fixed notation with 4 decimals. A control left out of one branch keeps
			// whichever format it had before.
			if(ScaleScientific.Checked)
			{
				AnalogOut0Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				AnalogOut1Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				AnalogInDisplay0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				AnalogInDisplay1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				Output_ScaleGain1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				Output_ScaleGain2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				Output_ScaleOffset1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				Output_ScaleOffset2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				Input_ScaleGain1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				Input_ScaleGain2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				Input_ScaleOffset1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
				Input_ScaleOffset2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);
			}
			else
			{
				AnalogOut0Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				AnalogOut1Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				AnalogInDisplay0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				AnalogInDisplay1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				Output_ScaleGain1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				Output_ScaleGain2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				Output_ScaleOffset1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				Output_ScaleOffset2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				Input_ScaleGain1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				Input_ScaleGain2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				Input_ScaleOffset1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
				Input_ScaleOffset2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
			}
		}
		
		private void ScaleScientific_Click(object sender, System.EventArgs e)
		{
			// The same method is called after loading, so the formats match the checkbox whether
			// the user toggles it or it is set from the file.
			SetScalingFormats();
		}

        private string MakeCalibrationFileName()
        {
            string serialString = "";
            // Each element of serialNumber becomes one character, so the name has as many
            // characters as the serial has elements; an empty serial gives M10_.ini.
            for (int ind = 0; ind < M10.configureMessage.serialNumber.Length; ind++)
            {
                serialString += Convert.ToChar(M10.configureMessage.serialNumber[ind]);
            }

            // The file sits in the executable's folder; serial characters A, B, 7 give M10_AB7.ini
            // there, so each board keeps its own file.
            string calibrationPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\M10_" + serialString + ".ini";

            return calibrationPath;
        }

        private void LoadCalibration()
        {
            // The whole load runs inside the delegate handed to BeginInvokeSafe, so the control
            // updates happen there rather than directly in the caller.
            BeginInvokeSafe(
            new System.Windows.Forms.MethodInvoker(delegate
            {
                try
                {
                    // Raised before any control is written so that handlers checking
                    // SettingValues, such as the ramp handlers, ignore these programmatic changes.
                    SettingValues = true;
                    IniFile LoadIni = new IniFile(MakeCalibrationFileName());

                    // Only the exact text YES counts as checked; any other value, including NO,
                    // unchecks the box.
                    UseTemporaryScaling.Checked = LoadIni.IniReadValue("TemporaryScaling", "UseTemporaryScaling") == "YES";
                    ScaleScientific.Checked = LoadIni.IniReadValue("TemporaryScaling", "ScaleScientific") == "YES";
                    // Convert.ToSingle and the save path's ToString both use the current culture,
                    // so a file reads back as written when the culture has not changed.
                    Output_ScaleGain1.Value = Convert.ToSingle(LoadIni.IniReadValue("TemporaryScaling", "Output1Gain"));
                    Output_ScaleGain2.Value = Convert.ToSingle(LoadIni.IniReadValue("TemporaryScaling", "Output2Gain"));
                    Output_ScaleOffset1.Value = Convert.ToSingle(LoadIni.IniReadValue("TemporaryScaling", "Output1Offset"));
                    Output_ScaleOffset2.Value = Convert.ToSingle(LoadIni.IniReadValue("TemporaryScaling", "Output2Offset"));
                    Input_ScaleGain1.Value = Convert.ToSingle(LoadIni.IniReadValue("TemporaryScaling", "Input1Gain"));
                    Input_ScaleGain2.Value = Convert.ToSingle(LoadIni.IniReadValue("TemporaryScaling", "Input2Gain"));
                    Input_ScaleOffset1.Value = Convert.ToSingle(LoadIni.IniReadValue("TemporaryScaling", "Input1Offset"));
                    Input_ScaleOffset2.Value = Convert.ToSingle(LoadIni.IniReadValue("TemporaryScaling", "Input2Offset"));
                    Output_Units1.Text = LoadIni.IniReadValue("TemporaryScaling", "Output1Units");
                    Output_Units2.Text = LoadIni.IniReadValue("TemporaryScaling", "Output2Units");
                    Input_Units1.Text = LoadIni.IniReadValue("TemporaryScaling", "Input1Units");
                    Input_Units2.Text = LoadIni.IniReadValue("TemporaryScaling", "Input2Units");

                    // Setting ScaleScientific.Checked in code does not raise its Click event, so
                    // the formats are applied here directly.
                    SetScalingFormats();
                    // Nor does UseTemporaryScaling.Checked: the unit labels and plot range are set to match it here.
                    UseTemporaryScaling_Click(UseTemporaryScaling, EventArgs.Empty);

                    // Cleared only after the Click handler has run, so changes it makes are also
                    // ignored by the guarded handlers.
                    SettingValues = false;
                }
                catch
                {
                    // A failure on any line stops the load there: controls set earlier keep their
                    // new values and later ones keep their old ones. The flag is cleared on this
                    // path too, so the guarded handlers work again.
                    SettingValues = false;
                }		// Ignor error if ini file not found ot if invalid data in file
            }));
        }

        private void CalibrateSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The file name comes from the same method as the loader's, so a save followed by
                // a load touches the same file for the same serial.
                IniFile SaveIni = new IniFile(MakeCalibrationFileName());

                // Booleans are written as YES or NO because the loader compares against YES.
                SaveIni.IniWriteValue("TemporaryScaling", "UseTemporaryScaling", UseTemporaryScaling.Checked ? "YES" : "NO");
                SaveIni.IniWriteValue("TemporaryScaling", "ScaleScientific", ScaleScientific.Checked ? "YES" : "NO");
                // These values are written as text with ToString, and the loader parses them back
                // with Convert.ToSingle.
                SaveIni.IniWriteValue("TemporaryScaling", "Output1Gain", Output_ScaleGain1.Value.ToString());
                SaveIni.IniWriteValue("TemporaryScaling", "Output2Gain", Output_ScaleGain2.Value.ToString());
                SaveIni.IniWriteValue("TemporaryScaling", "Output1Offset", Output_ScaleOffset1.Value.ToString());
                SaveIni.IniWriteValue("TemporaryScaling", "Output2Offset", Output_ScaleOffset2.Value.ToString());
                SaveIni.IniWriteValue("TemporaryScaling", "Input1Gain", Input_ScaleGain1.Value.ToString());
                SaveIni.IniWriteValue("TemporaryScaling", "Input2Gain", Input_ScaleGain2.Value.ToString());
                SaveIni.IniWriteValue("TemporaryScaling", "Input1Offset", Input_ScaleOffset1.Value.ToString());
                SaveIni.IniWriteValue("TemporaryScaling", "Input2Offset", Input_ScaleOffset2.Value.ToString());
                SaveIni.IniWriteValue("TemporaryScaling", "Output1Units", Output_Units1.Text);
                SaveIni.IniWriteValue("TemporaryScaling", "Output2Units", Output_Units2.Text);
                SaveIni.IniWriteValue("TemporaryScaling", "Input1Units", Input_Units1.Text);
                SaveIni.IniWriteValue("TemporaryScaling", "Input2Units", Input_Units2.Text);
            }
            catch (Exception ex)
            {
                // Tell the user when the ini file cannot be written
                MessageBox.Show("Calibration could not be saved: " + ex.Message);
            }
        }

        private void CalibrateLoad_Click(object sender, System.EventArgs e)
        {
            // A load started from the button follows the same path, SettingValues guard included,
            // as any other call to LoadCalibration.
            LoadCalibration();
        }
        private void Anout1Ramp_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // Skipped while the loader is filling controls, so only user edits send a ramp value.
            if (!SettingValues)
            {
                // Anout1Ramp maps to channel 0 and Anout2Ramp to channel 1; the control's value is
                // narrowed to float before it is passed on.
                M10.SetRamp(0, (float)Anout1Ramp.Value, PSIMessageConcurrency.QUEUE_FOR_SERIAL_CONCURRENCY, PSI.Loops.PSIMessagePriority.QUEUE_PRIORITY);
            }
        }

        private void Anout2Ramp_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (!SettingValues)
            {
                M10.SetRamp(1, (float)Anout2Ramp.Value, PSIMessageConcurrency.QUEUE_FOR_SERIAL_CONCURRENCY, PSI.Loops.PSIMessagePriority.QUEUE_PRIORITY);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null when the form has no container-held components, so it is
				// checked before disposal.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called on both the disposing and the finalizer paths, so the base class always
			// releases its own resources.
			base.Dispose( disposing );
		}
	}
}
