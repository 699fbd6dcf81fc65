/*
 * Forwards edits made in the board's diagnostic settings controls to the IC101 board object, each
 * handler turning a control's value or selected index into the byte or float the matching IC101
 * call takes. While SettingValues is true, the guarded handlers return without calling the board,
 * so values loaded into the controls are not sent back. The M10 and B10 combos hand the selected
 * board to the tester control, and expert mode shows or hides the advanced controls.
 */
using System;
using System.Windows.Forms;

namespace PrivoVan.PSI.Boards.UI
{
	/// <summary>
	/// Summary description for VALBEZA_IC101BoardUI.
	/// </summary>
	public partial class VALBEZA_IC101BoardUI : VALBEZA_IBoardUI
	{
		private void Sw1TimeFrontInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(this.SettingValues)
				return;
			// SetResetTime runs before the setup is requested, and the request uses the
			// Synchronous concurrency option.
			SetResetTime();
            IC101.GetSetup(PSI.PSIMessageConcurrency.Synchronous);
		}

		private void Sw1TimeBackInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(this.SettingValues)
				return;
			SetResetTime();
            IC101.GetSetup(PSI.PSIMessageConcurrency.Synchronous);
		}

		private void AveragingCount_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(this.SettingValues)
				return;
            // Both averaging values are sent in one call, so changing either one re-sends the
            // other's current value.
            IC101.SetAveraging((byte)IntegrationAverage.Value, (byte)ReadAverage.Value);
		}

		private void Resolution_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(this.SettingValues)
				return;

            IC101.SetAveraging((byte)IntegrationAverage.Value, (byte)ReadAverage.Value);
		}

		private void AvailableM10Combo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Items that are not a ComboObject, or whose Value is null, are ignored, and the
			// tester keeps the M10 it already had.
			if(AvailableM10Combo.SelectedItem is PSI.ComboObject &&
			   ((PSI.ComboObject)AvailableM10Combo.SelectedItem).Value != null)
			{
				VALBEZA_M10Board m10 = (VALBEZA_M10Board)((PSI.ComboObject)AvailableM10Combo.SelectedItem).Value;
				valbeZa_IC101BoardTester1.SetM10(m10);
			}
		}

		private void AvailableB10Combo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same check as for the M10 combo: an item without a usable Value leaves the tester's
			// B10 unchanged.
			if(AvailableB10Combo.SelectedItem is PrivoVan.PSI.ComboObject &&
			   ((PrivoVan.PSI.ComboObject)AvailableB10Combo.SelectedItem).Value != null)
			{
				VALBEZA_B10Board b10 = (VALBEZA_B10Board)((PSI.ComboObject)AvailableB10Combo.SelectedItem).Value;
				valbeZa_IC101BoardTester1.SetB10(b10);
			}
		}

		private void CalibrationDefaultsButton_Click(object sender, System.EventArgs e)
		{
			this.IC101.RecallCalibration();
		}
		protected void PSILib_SetExpertModeIn(bool state)
		{
			// One flag drives every advanced control, so each is enabled or shown exactly when
			// expert mode is on.
			IntegrationPeriodCombo.Enabled = state;
			IntegrationAverage.Enabled = state;
			ReadAverage.Enabled = state;
			CapacitorCombo.Enabled = state;
			ResetPanel.Visible = state;
		}

		private void Resolution_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.SettingValues)
				return;
			// The list starts at 16, so index 0 sends 16 and index 2 sends 18.
			byte resolution = (byte)(16 + Resolution.SelectedIndex);
            IC101.SetResolution(resolution);
		}

		private void FrequencyInputRange_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.SettingValues)
				return;
            // Indices are shifted by one, so the first entry sends 1 and never 0.
            IC101.SetFrequencyInputRange((byte)(FrequencyInputRange.SelectedIndex + 1));
		}

		private void MonitorGain_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(this.SettingValues)
				return;
            IC101.SetMonitorGain((float)MonitorGain.Value);
		}

		private void MonitorFrequency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.SettingValues)
				return;
            // The selected index is sent unchanged, so index 0 sends 0.
            IC101.SetMonitor((byte)MonitorFrequency.SelectedIndex);
		}

		private void LogMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.SettingValues)
				return;
            // The state is read from LogOutputMode rather than from the sender: checked sends 1,
            // unchecked 0.
            IC101.SetLogOutputMode((byte)(LogOutputMode.Checked ? 1 : 0));
		}

		private void SetZeroedIndicator()
		{
			// This only turns the LED on; nothing in this code turns it off.
			this.ZeroedLED.Value = true;
		}
	}
}
