/*
 * Event handlers for an electrometer board panel. They turn user edits to calibration current,
 * output voltage, trigger connector and PID setup into messages sent to I200, and adjust the
 * scope's units, scaling, zeroing and averaging. Most device-bound handlers return early while
 * SettingValues is set, so values written into controls by code are not echoed back to the board.
 * The PID servo and profile buttons read the board's current enable state, send its opposite, and
 * reconfigure the shared ProfilePlot axes for either a time trace or a DAC sweep. Scaling maps the
 * unit combo to a power-of-ten factor that the scope applies.
 */
using System;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.UI;

namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_I200BoardUI : VALBEZA_IBoardUI
	{
		private void CalCurrentSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			// Skipped while SettingValues is set, so code that fills the controls does not resend
			// the same values to the board.
			if (!SettingValues) {
				if (((NationalInstruments.UI.WindowsForms.Boolean)CalCurrentSwitch).Value) {
					// The checked cast throws OverflowException if the channel value lies outside
					// 0 to 255.
					I200.SetCalibrationCurrentChannel(checked((byte)CalCurrentChannel.Value), PrivoVan.PSI.PSIMessageConcurrency.SendOnly, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
				} else {
					// With the switch off, channel 0 is sent instead of the selected channel.
					I200.SetCalibrationCurrentChannel((byte)0, PrivoVan.PSI.PSIMessageConcurrency.SendOnly, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
				}
				// SendAndWait makes the handler wait for the setup reply before returning.
				I200.GetSetup(PrivoVan.PSI.PSIMessageConcurrency.SendAndWait);
			}
		}

		private void CalCurrentChannel_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues) {
				// A channel change is sent only while the switch is on. Otherwise the new number
				// is used the next time the switch is turned on.
				if (((NationalInstruments.UI.WindowsForms.Boolean)CalCurrentSwitch).Value) {
					I200.SetCalibrationCurrentChannel(checked((byte)CalCurrentChannel.Value), PrivoVan.PSI.PSIMessageConcurrency.SendOnly, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
					I200.GetSetup(PrivoVan.PSI.PSIMessageConcurrency.SendAndWait);
				}
			}
		}

		private void ModeSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is cast straight to the enum, so the combo's item order must match the
			// ElectrometerMode order.
			Mode = (ElectrometerMode)ModeSelectCombo.SelectedIndex;
			switch (Mode) {
				case ElectrometerMode.Current:
					// The items are relabelled in place, so the combo must already hold five
					// items. Both modes keep the same decade order, which the index switch in
					// UpdateScaling relies on.
					ScalingSelectCombo.Items[0] = "pA";
					ScalingSelectCombo.Items[1] = "nA";
					ScalingSelectCombo.Items[2] = "uA";
					ScalingSelectCombo.Items[3] = "mA";
					ScalingSelectCombo.Items[4] = "A";
					break;
				case ElectrometerMode.Charge:
					ScalingSelectCombo.Items[0] = "pC";
					ScalingSelectCombo.Items[1] = "nC";
					ScalingSelectCombo.Items[2] = "uC";
					ScalingSelectCombo.Items[3] = "mC";
					ScalingSelectCombo.Items[4] = "C";
					break;
			}
			UpdateScaling();
			SetScopeHeader();
			SetPlotRange();
			// Samples already plotted are cleared because they were taken in the previous mode's
			// units.
			Scope.ClearData(true);
		}

		private void ScalingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateScaling();
		}

		private void UpdateScaling()
		{
			for (int i = 0; i < CurrentReadbacks.Length; i = checked(i + 1)) {
				CurrentReadbacks[i].FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
			}
			// The factor converts base units to the chosen unit. For example, index 1 (nA) gives
			// 1E+09, so 2.5E-09 displays as 2.5. Any other index, such as -1, keeps the previous
			// factor.
			switch (ScalingSelectCombo.SelectedIndex) {
				case 0:
					scaleFactor = 1E+12;
					break;
				case 1:
					scaleFactor = 1E+09;
					break;
				case 2:
					scaleFactor = 1000000.0;
					break;
				case 3:
					scaleFactor = 1000.0;
					break;
				case 4:
					scaleFactor = 1.0;
					break;
			}
			Scope.DataScaleFactor = scaleFactor;
		}

		private void ZeroButton_Click(object sender, System.EventArgs e)
		{
			ClearZeroes();
			// The offsets are cleared first in either case, and zeroing starts only when
			// numZeroSamples is positive.
			if (numZeroSamples > 0) {
				Zeroing = true;
			} else {
				Zeroing = false;
			}
		}

		private void ClearZeroButton_Click(object sender, System.EventArgs e)
		{
			ClearZeroes();
		}

		private void ClearZeroes()
		{
			// Only the first two entries of Zeroes are reset.
			for (int i = 0; i < 2; i = checked(i + 1)) {
				Zeroes[i] = 0.0;
			}
			((NationalInstruments.UI.WindowsForms.Boolean)ZeroedLED).Value = false;
		}

		private void ResetAverageButton_Click(object sender, System.EventArgs e)
		{
			ResetAverage = true;
		}

		private void AveragingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The sample count is 10 raised to the index, so index 2 gives 100. Index 0 gives 1,
			// which leaves nothing to reset, so the button is disabled.
			_averaging = checked((int)System.Math.Pow(10.0, (double)AveragingSelectCombo.SelectedIndex));
			ResetAverageButton.Enabled = (AveragingSelectCombo.SelectedIndex != 0);
		}

		protected override void SelectText(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.SelectText(sender, e);
		}

		private void DacAux_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues) {
				I200.SetOutputVoltage((float)((NationalInstruments.UI.WindowsForms.NumericEdit)sender).Value, PrivoVan.PSI.PSIMessageConcurrency.SendOnly, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
			}
		}

		private void DisplayChannelCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.CheckBox checkBox = (System.Windows.Forms.CheckBox)sender;
			// The channel number is parsed from AccessibleDescription. A non-numeric value throws
			// FormatException.
			int num = System.Convert.ToInt32(checkBox.AccessibleDescription);
			Scope.SetChannel(num, checkBox.Checked);
			Scope.SetChannelHistogram(num, checkBox.Checked);
		}

		private void Connector_CheckedChanged(object sender, System.EventArgs e)
		{
			// BNC maps to 1 and optical to 2. If neither is checked, the value stays at 1. This
			// handler has no SettingValues guard.
			byte connector = 1;
			if (ConnectorBNC.Checked) {
				connector = 1;
			} else if (ConnectorOptical.Checked) {
				connector = 2;
			}
			I200.SetTriggerConnector(connector, PrivoVan.PSI.PSIMessageConcurrency.SendOnly, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
		}

		private void PIDSetup_ValueChanged(object sender, System.EventArgs e)
		{
			if (!SettingValues) {
				// An unselected mode (-1) is forced to 0 before sending. The checked casts throw
				// if rate, points or mode fall outside byte or ushort range.
				if (PIDMode.SelectedIndex < 0) {
					PIDMode.SelectedIndex = 0;
				}
				checked {
					I200.SetPidSetup((byte)PIDMode.SelectedIndex, (byte)PIDRate.Value, (float)PIDLowDacLimit.Value, (float)PIDHighDacLimit.Value, (float)PIDkProp.Value, (float)PIDkIntegral.Value, (float)PIDI1I2LowLimit.Value, (ushort)PIDPoints.Value, (float)PIDStartDAC.Value, (float)PIDStopDAC.Value, (float)PIDReference.Value, PrivoVan.PSI.PSIMessageConcurrency.SendOnly, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
				}
			}
		}

		private void PIDServo_Click(object sender, System.EventArgs e)
		{
			// The toggle is based on the board's reported state, so each click sends the opposite
			// of what the board last reported.
			bool enable = !I200.isPidEnabled();
			if (enable) {
				int dataMode = I200.pidSetup.dataMode;
				// For data modes below 3, the scale is output range times period. Otherwise it is
				// 1.0, and a product of 0 also falls back to 1.0.
				if (dataMode < 3)
				{
					_pidScale = ((VALBEZA_IBoard)I200).output.range * ((VALBEZA_IBoard)I200).output.period;
				}
				else
				{
					_pidScale = 1.0;
				}
				if (_pidScale == 0.0)
				{
					_pidScale = 1.0;
				}
				_pidDataError.Clear();
				_pidOutput.Clear();
				// The buffers are refilled with PidMaxPlot zeros, so the trace starts at full
				// length.
				for (int i = 0; i < PidMaxPlot; i = checked(i + 1))
				{
					_pidDataError.Add(0.0);
					_pidOutput.Add(0.0);
				}
				xAxis1.Caption = "Time";
				CurrentAxis.Caption = "Current - Green";
				MonitorAxis.Caption = "DAC (V) - Blue";
				ProfilePlot.Plots[0].ClearData();
				ProfilePlot.Plots[1].ClearData();
			}
			// Axis errors, such as a low DAC limit above the high one, are swallowed so SetPid is
			// still sent.
			try
			{
				xAxis1.Range = new NationalInstruments.UI.Range(0.0, 100.0);
				MonitorAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
				MonitorAxis.Range = new NationalInstruments.UI.Range((double)I200.pidSetup.dacLowLimit, (double)I200.pidSetup.dacHighLimit);
				SetPidScale(_pidZoom);
			}
			catch
			{
			}
			I200.SetPid(enable, PrivoVan.PSI.PSIMessageConcurrency.SendOnly, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
		}

		private void PIDProfile_Click(object sender, System.EventArgs e)
		{
			bool enable = !I200.isProfileEnabled();
			int dataMode = I200.pidSetup.dataMode;
			if (enable)
			{
				MonitorAxis.Caption = "Monitor (V) - Blue";
				((NationalInstruments.UI.WindowsForms.XYGraph)ProfilePlot).YAxes[0].Mode = NationalInstruments.UI.AxisMode.AutoScaleLoose;
				ProfilePlot.Plots[0].ClearData();
				ProfilePlot.Plots[1].ClearData();
			}
			try
			{
				xAxis1.Caption = "DAC (V)";
				CurrentAxis.Caption = "Current - Green";
				MonitorAxis.Mode = NationalInstruments.UI.AxisMode.AutoScaleLoose;
				// The x axis spans the start to stop DAC values. An invalid range is ignored by
				// the empty catch, and SetProfile still runs.
				xAxis1.Range = new NationalInstruments.UI.Range((double)PIDStartDAC.Value, (double)PIDStopDAC.Value);
			}
			catch
			{
			}
			I200.SetProfile(enable, PrivoVan.PSI.PSIMessageConcurrency.SendOnly, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
		}

		private void ZoomButton_Click(object sender, System.EventArgs e)
		{
			SetPidScale(checked(_pidZoom + 1));
		}

		private void SetPidScale(int zoom)
		{
			// Zoom cycles 0, 1, 2, 0 with half-widths 1, 0.1 and 10. For example, zoom 2 gives a
			// current axis from -10 to 10.
			if (zoom > 2)
			{
				zoom = 0;
			}
			_pidZoom = zoom;
			double num = 1.0;
			switch (zoom)
			{
			case 0:
				num = 1.0;
				break;
			case 1:
				num = 0.1;
				break;
			case 2:
				num = 10.0;
				break;
			}
			CurrentAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
			CurrentAxis.Range = new NationalInstruments.UI.Range(0.0 - num, num);
		}

		private void MessageTrigger_Click(object sender, System.EventArgs e)
		{
			((VALBEZABoard)I200).Loop.TriggerMessage(PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
		}

		/// <summary>
		/// Lights the LED that ClearZeroes switches off.
		/// </summary>
		private void SetZeroedLED()
		{
			((NationalInstruments.UI.WindowsForms.Boolean)ZeroedLED).Value = true;
		}
	}
}
