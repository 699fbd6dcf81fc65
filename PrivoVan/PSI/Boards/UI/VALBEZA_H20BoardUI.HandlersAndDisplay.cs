/*
 * Links the two-probe board's form controls to the H20 device object in both directions. User
 * edits go out as queued H20 configuration, calibration, PID and output commands; each probe is
 * index 0 or 1, read from the sending control's AccessibleDescription or fixed per handler. The
 * Update methods copy device configuration, setup, calibration, digital state and output samples
 * back into the controls. They set SettingValues to true while they write, so change handlers that
 * check the flag do not echo those values back to the device. Controls for probe 1 and probe 2 are
 * mirrored pairs (P1/P2, R1/R2 ranges), and index 0 of each device array belongs to probe 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PrivoVan;
using PrivoVan.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Boards.UI;

namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_H20BoardUI : VALBEZABoardUI
	{
		private void DisplayChannelCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Several checkboxes share this handler, and each one's AccessibleDescription holds
			// its channel number; Convert.ToInt32 throws if that text is not an integer.
			CheckBox Check = (CheckBox)sender;
			int number = Convert.ToInt32(Check.AccessibleDescription);
			Scope.SetChannel(number, Check.Checked);
			this.SetFullScale();
		}

		private void PeriodCombo_UserChangeEvent()
		{
			this.SetPeriod();
		}

		private void SetPeriod()
		{
			// While SettingValues is true, the text change came from code (here or in
			// UpdateConfiguration), so nothing is sent.
			if (!SettingValues)
			{
				float period;
				try
				{
					// If "s" is in the string, there was a listed value selected, so use the value
					// Otherwise, an item was typed in so get the text and paste it back in the edit box.
					if (PeriodCombo.Text.IndexOf("s") >= 0)
					{
						period = (float)((AddValue)PeriodCombo.SelectedItem).Value;
					}
					else
					{
						period = Convert.ToSingle(PeriodCombo.Text);
					}
					// Rewriting the text with the flag raised makes any handler reached from the
					// edit return at its SettingValues check. Example: typed "0.001" is
					// reformatted to "1.000E-003".
					SettingValues = true;
					PeriodCombo.Text = String.Format("{0:E3}", period);
					SettingValues = false;
				}
				catch (Exception)
				{
					// A bad cast or parse lands here. The error is shown and the method returns
					// before ConfigurePeriod, so nothing reaches the device.
					valbezaForm.displayException(new valbezaException("Error formatting number"));
					SettingValues = false;
					return;
				}
				H20.ConfigurePeriod(period, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
			}
		}

		private void TriggerPointsInfiniteButton_Click(object sender, System.EventArgs e)
		{
			TriggerPointsInput.SetInfinite();
		}

		private void TriggerPointsInput_UserChangeEvent(bool valid)
		{
			if (!SettingValues)
			{
				if (valid)
				{
					// The value is sent queued, then GetSetup waits for the board's reply, so the
					// setup is read back after the new trigger count is queued.
					H20.SetTriggerPoints(TriggerPointsInput.Value, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
					H20.GetSetup(PSIMessageConcurrency.WaitForReply);
				}
				else
				{
					valbezaForm.displayException(new valbezaException("Error formatting number"));
				}
			}
		}

		private void SaveSettings_Click(object sender, System.EventArgs e)
		{
			H20.SaveSettings(PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
		}

		private void RecallSettings_Click(object sender, System.EventArgs e)
		{
			H20.RecallSettings(PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
		}

		private void SetProbe1Defaults_Click(object sender, System.EventArgs e)
		{
			// Probe indices are zero-based: 0 is probe 1 and 1 is probe 2, as in every handler
			// below.
			H20.SetDefaults(0, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
		}

		private void SetProbe2Defaults_Click(object sender, System.EventArgs e)
		{
			H20.SetDefaults(1, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
		}

		private void Change_SerialNumber(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues)
			{
				NumericEdit numbox = (NumericEdit)sender;
				// Convert.ToByte throws on text that is not a number from 0 to 255. The probe
				// index comes from the serial-number box that raised the event.
				byte probe = Convert.ToByte(numbox.AccessibleDescription);
				Change_Info(probe);
			}
		}
		private void Change_ProbeType1()
		{
			if (!SettingValues)
			{
				Change_Info(0);
			}
		}
		private void Change_ProbeType2()
		{
			if (!SettingValues)
			{
				Change_Info(1);
			}
		}
		private void Change_Info(byte probe)
		{
			uint serialnumber = 0;
			int type = 0;
			if (probe == 0)
			{
				// The checked conversion truncates a fractional value (12345.7 becomes 12345) and
				// throws OverflowException for a negative value or one above UInt32.MaxValue;
				// nothing here catches it.
				serialnumber = checked((uint)INFO_P1_SerialNumber.Value);
			}
			if (probe == 1)
			{
				serialnumber = checked((uint)INFO_P2_SerialNumber.Value);
			}
			if (type >= 0)
			{
				// The identification message carries this probe's serial number and the type byte
				// together.
				H20.ConfigureIdentification(probe, serialnumber, Convert.ToByte(type), PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
			}
		}

		private void Change_Range1()
		{
			if (!SettingValues)
			{
				Configure_Range(0);
			}
		}
		private void Change_Range2()
		{
			if (!SettingValues)
			{
				Configure_Range(1);
			}
		}
		private void Configure_Range(byte probe)
		{
			int range = 0;
			if (probe == 0)
			{
				// SelectedIndex is -1 when nothing is selected, and the test below then skips the
				// send. Otherwise the list position itself is the range code, so the list order
				// must match the device's codes.
				range = RANGE_P1.SelectedIndex;
			}
			if (probe == 1)
			{
				range = RANGE_P2.SelectedIndex;
			}
			if (range >= 0)
			{
				H20.ConfigureRange(probe, Convert.ToByte(range), PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
			}
		}

		private void Change_Mode1()
		{
			if (!SettingValues)
			{
				Configure_Mode(0);
			}
		}
		private void Change_Mode2()
		{
			if (!SettingValues)
			{
				Configure_Mode(1);
			}
		}
		private void Configure_Mode(byte probe)
		{
			int mode = 0;
			if (probe == 0)
			{
				// As in Configure_Range, the list position is the mode code, and -1 (no selection)
				// sends nothing.
				mode = MODE_P1.SelectedIndex;
			}
			if (probe == 1)
			{
				mode = MODE_P2.SelectedIndex;
			}
			if (mode >= 0)
			{
				H20.ConfigureMode(probe, Convert.ToByte(mode), PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
			}
		}

		private void Change_H20(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues)
			{
				// The device takes all ten H20 calibration values for a probe in one message, so
				// one edited box resends the whole set. Array positions are fixed: 0–1 range
				// gains, 2–3 range offsets, 4–5 temperature ADC, 6–7 input ADC, 8–9 output DAC,
				// gain before offset.
				float[] data = new float[10];
				NumericEdit numbox = (NumericEdit)sender;
				byte probe = Convert.ToByte(numbox.AccessibleDescription);
				if (probe == 0)
				{
					data[0] = (float)(H20_P1R1_ProbeADCGain.Value);
					data[1] = (float)(H20_P1R2_ProbeADCGain.Value);
					data[2] = (float)(H20_P1R1_ProbeADCOffset.Value);
					data[3] = (float)(H20_P1R2_ProbeADCOffset.Value);
					data[4] = (float)(H20_P1_TempADCGain.Value);
					data[5] = (float)(H20_P1_TempADCOffset.Value);
					data[6] = (float)(H20_P1_InputADCGain.Value);
					data[7] = (float)(H20_P1_InputADCOffset.Value);
					data[8] = (float)(H20_P1_OutputDACGain.Value);
					data[9] = (float)(H20_P1_OutputDACOffset.Value);
				}
				if (probe == 1)
				{
					data[0] = (float)(H20_P2R1_ProbeADCGain.Value);
					data[1] = (float)(H20_P2R2_ProbeADCGain.Value);
					data[2] = (float)(H20_P2R1_ProbeADCOffset.Value);
					data[3] = (float)(H20_P2R2_ProbeADCOffset.Value);
					data[4] = (float)(H20_P2_TempADCGain.Value);
					data[5] = (float)(H20_P2_TempADCOffset.Value);
					data[6] = (float)(H20_P2_InputADCGain.Value);
					data[7] = (float)(H20_P2_InputADCOffset.Value);
					data[8] = (float)(H20_P2_OutputDACGain.Value);
					data[9] = (float)(H20_P2_OutputDACOffset.Value);
				}
				H20.CalibrateH20(probe, data, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
			}
				
		}
		private void Change_Probe(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues)
			{
				// Layout: 0 calibration temperature, 1–2 volts-to-gauss gains for ranges 1 and 2,
				// 3–4 the matching offsets.
				float[] data = new float[5];
				NumericEdit numbox = (NumericEdit)sender;
				byte probe = Convert.ToByte(numbox.AccessibleDescription);
				if (probe == 0)
				{
					data[0] = (float)(PROBE_P1_calibrationTemp.Value);
					data[1] = (float)(PROBE_P1R1_voltsToGaussGain.Value);
					data[2] = (float)(PROBE_P1R2_voltsToGaussGain.Value);
					data[3] = (float)(PROBE_P1R1_voltsToGaussOffset.Value);
					data[4] = (float)(PROBE_P1R2_voltsToGaussOffset.Value);
				}
				if (probe == 1)
				{
					data[0] = (float)(PROBE_P2_calibrationTemp.Value);
					data[1] = (float)(PROBE_P2R1_voltsToGaussGain.Value);
					data[2] = (float)(PROBE_P2R2_voltsToGaussGain.Value);
					data[3] = (float)(PROBE_P2R1_voltsToGaussOffset.Value);
					data[4] = (float)(PROBE_P2R2_voltsToGaussOffset.Value);
				}
				H20.CalibrateProbe(probe, data, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
			}
		}
		private void Change_PID(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues)
			{
				// Layout: P, I, D, minimum output, maximum output, slew limit, input
				// volts-to-gauss, output gauss-to-volts, feed-forward. This order differs from the
				// one UpdateConfiguration reads, so each index must be matched by name.
				float[] data = new float[9];
				NumericEdit numbox = (NumericEdit)sender;
				byte probe = Convert.ToByte(numbox.AccessibleDescription);
				if (probe == 0)
				{
					data[0] = (float)(PID_P1_proportionalTerm.Value);
					data[1] = (float)(PID_P1_integralTerm.Value);
					data[2] = (float)(PID_P1_derivativeTerm.Value);
					data[3] = (float)(PID_P1_minimumOutput.Value);
					data[4] = (float)(PID_P1_maximumOutput.Value);
					data[5] = (float)(PID_P1_outputSlewLimit.Value);
					data[6] = (float)(PID_P1_inputVoltsToGauss.Value);
					data[7] = (float)(PID_P1_outputGaussToVolts.Value);
					data[8] = (float)(PID_P1_feedForwardTerm.Value);
				}
				if (probe == 1)
				{
					data[0] = (float)(PID_P2_proportionalTerm.Value);
					data[1] = (float)(PID_P2_integralTerm.Value);
					data[2] = (float)(PID_P2_derivativeTerm.Value);
					data[3] = (float)(PID_P2_minimumOutput.Value);
					data[4] = (float)(PID_P2_maximumOutput.Value);
					data[5] = (float)(PID_P2_outputSlewLimit.Value);
					data[6] = (float)(PID_P2_inputVoltsToGauss.Value);
					data[7] = (float)(PID_P2_outputGaussToVolts.Value);
					data[8] = (float)(PID_P2_feedForwardTerm.Value);
				}
				H20.ConfigurePID(probe, data, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
			}
		}
		private void Change_Temperature(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues)
			{
				// Only elements 0–2 (the A0, A1, A2 coefficients) are filled from the form; the
				// rest of the seven-element array stays 0.
				float[] data = new float[7];
				NumericEdit numbox = (NumericEdit)sender;
				byte probe = Convert.ToByte(numbox.AccessibleDescription);
				if (probe == 0)
				{
					data[0] = (float)(PROBE_P1_tempCoA0.Value);
					data[1] = (float)(PROBE_P1_tempCoA1.Value);
					data[2] = (float)(PROBE_P1_tempCoA2.Value);
				}
				if (probe == 1)
				{
					data[0] = (float)(PROBE_P2_tempCoA0.Value);
					data[1] = (float)(PROBE_P2_tempCoA1.Value);
					data[2] = (float)(PROBE_P2_tempCoA2.Value);
				}
				H20.CalibrateTemperature(probe, data, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
			}
		}
		private void DisplayDac0_Leave(object sender, System.EventArgs e)
		{
			// The value is sent when focus leaves the box, not on each keystroke. UpdateDataOut
			// does not overwrite the box while it has focus.
			H20.SetDac(0, (float)DisplayDac0.Value, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
		}

		private void DisplayDac1_Leave(object sender, System.EventArgs e)
		{
			H20.SetDac(1, (float)DisplayDac1.Value, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
		}

		private void DisplayTarget0_Leave(object sender, System.EventArgs e)
		{
			H20.SetTargetField(0, (float)DisplayTarget0.Value, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
		}

		private void DisplayTarget1_Leave(object sender, System.EventArgs e)
		{
			H20.SetTargetField(1, (float)DisplayTarget1.Value, PSIMessageConcurrency.Queued, PSIMessagePriority.Normal);
		}
		
		private void ApplyTempCorrection_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Checked maps to 1 and unchecked to 0. This handler does not check SettingValues, so
			// it also runs when UpdateSetup changes Checked.
			H20.SetTemperatureCorrection((byte)(ApplyTempCorrection.Checked == true ? 1 : 0), PSIMessageConcurrency.Queued ,PSIMessagePriority.Normal);
		}

		private void SetTemp(float data)
		{
			Temperature.Value = data;
		}

		private void UpdateConfiguration(VALBEZA_H20Board.DeviceConfiguration configuration)
		{
			// Each assignment below can raise the controls' change events; the flag makes those
			// handlers do nothing.
			SettingValues = true;
			try
			{
				PeriodCombo.Text = String.Format("{0:E3}", (double)(configuration.period));
				// Probe 1 values
				PID_P1_inputVoltsToGauss.Value = configuration.probe[0].pid.voltsToGauss;
				PID_P1_outputGaussToVolts.Value = configuration.probe[0].pid.gaussToVolts;
				PID_P1_minimumOutput.Value =configuration.probe[0].pid.dacMin;
				PID_P1_maximumOutput.Value =configuration.probe[0].pid.dacMax;
				PID_P1_outputSlewLimit.Value = configuration.probe[0].pid.slewLimit;
				PID_P1_proportionalTerm.Value =configuration.probe[0].pid.proportional;
				PID_P1_integralTerm.Value = configuration.probe[0].pid.integral;
				PID_P1_derivativeTerm.Value = configuration.probe[0].pid.derivative;
				PID_P1_feedForwardTerm.Value = configuration.probe[0].pid.feedForward;
				PID_P2_inputVoltsToGauss.Value = configuration.probe[1].pid.voltsToGauss;
				PID_P2_outputGaussToVolts.Value = configuration.probe[1].pid.gaussToVolts;
				PID_P2_minimumOutput.Value = configuration.probe[1].pid.dacMin;
				PID_P2_maximumOutput.Value = configuration.probe[1].pid.dacMax;
				PID_P2_outputSlewLimit.Value = configuration.probe[1].pid.slewLimit;
				PID_P2_proportionalTerm.Value = configuration.probe[1].pid.proportional;
				PID_P2_integralTerm.Value = configuration.probe[1].pid.integral;
				PID_P2_derivativeTerm.Value = configuration.probe[1].pid.derivative;
				PID_P2_feedForwardTerm.Value = configuration.probe[1].pid.feedForward;
				INFO_P1_SerialNumber.Value = configuration.probe[0].probeSerialNumber;
				INFO_P2_SerialNumber.Value = configuration.probe[1].probeSerialNumber;
				// An index outside a list's items throws. The empty catch then swallows it,
				// leaving every later control unchanged, and the flag is still cleared.
				RANGE_P1.SelectedIndex = configuration.probe[0].range;
				RANGE_P2.SelectedIndex = configuration.probe[1].range;
				// SetFullScale runs once both range selections hold the device's values.
				this.SetFullScale();
				MODE_P1.SelectedIndex = configuration.probe[0].mode;
				MODE_P2.SelectedIndex = configuration.probe[1].mode;
				// The shared PID boxes show probe 1's terms when ChannelA is checked, and probe
				// 2's otherwise.
				PID_Kp.Value = (ChannelA.Checked ? configuration.probe[0].pid.proportional : configuration.probe[1].pid.proportional);
				PID_Ki.Value = (ChannelA.Checked ? configuration.probe[0].pid.integral : configuration.probe[1].pid.integral);
				PID_SlewLimit.Value = (ChannelA.Checked ?configuration.probe[0].pid.slewLimit : configuration.probe[1].pid.slewLimit);
			}
			catch
			{
			}
			SettingValues = false;
		}

		private void UpdateSetup(VALBEZA_H20Board.DeviceOutput output)
		{
			SettingValues = true;
			try
			{
				// UInt32.MaxValue (4294967295) is shown as the text "INFINITE" instead of the
				// number.
				if (output.triggerPoints == UInt32.MaxValue)
				{
					TriggerPointsInput.Text = "INFINITE";
				}
				else
				{
					TriggerPointsInput.Text = output.triggerPoints.ToString();
				}
				// Any nonzero byte counts as enabled.
				ApplyTempCorrection.Checked = (output.applyTemperatureCorrection == 0 ? false : true);
			}
			catch
			{
			}
			SettingValues = false;
		}
		private void UpdateCalibration(VALBEZA_H20Board.DeviceCalibration calibration)
		{
			SettingValues = true;
			try
			{
				// The per-range ADC gain and offset arrays are copied only when the probe array is
				// present.
				if (calibration.probe != null)
				{
					// Probe 1 values
					H20_P1R1_ProbeADCGain.Value = (double)(calibration.probe[0].h20.probeAdcGain[0]);
					H20_P1R1_ProbeADCOffset.Value = (double)(calibration.probe[0].h20.probeAdcOffset[0]);
					H20_P1R2_ProbeADCGain.Value = (double)(calibration.probe[0].h20.probeAdcGain[1]);
					H20_P1R2_ProbeADCOffset.Value = (double)(calibration.probe[0].h20.probeAdcOffset[1]);

					// Probe 2 values
					H20_P2R1_ProbeADCGain.Value = (double)(calibration.probe[1].h20.probeAdcGain[0]);
					H20_P2R1_ProbeADCOffset.Value = (double)(calibration.probe[1].h20.probeAdcOffset[0]);
					H20_P2R2_ProbeADCGain.Value = (double)(calibration.probe[1].h20.probeAdcGain[1]);
					H20_P2R2_ProbeADCOffset.Value = (double)(calibration.probe[1].h20.probeAdcOffset[1]);
				}

				// Probe 1 values
				H20_P1_TempADCGain.Value = (double)(calibration.probe[0].h20.temperatureAdcGain);
				H20_P1_TempADCOffset.Value = (double)(calibration.probe[0].h20.temperatureAdcOffset);
				H20_P1_InputADCGain.Value = (double)(calibration.probe[0].h20.inputAdcGain);
				H20_P1_InputADCOffset.Value = (double)(calibration.probe[0].h20.inputAdcOffset);
				H20_P1_OutputDACGain.Value = (double)(calibration.probe[0].h20.outputDacGain);
				H20_P1_OutputDACOffset.Value = (double)(calibration.probe[0].h20.outputDacOffset);
				// Probe 2 values
				H20_P2_TempADCGain.Value = (double)(calibration.probe[1].h20.temperatureAdcGain);
				H20_P2_TempADCOffset.Value = (double)(calibration.probe[1].h20.temperatureAdcOffset);
				H20_P2_InputADCGain.Value = (double)(calibration.probe[1].h20.inputAdcGain);
				H20_P2_InputADCOffset.Value = (double)(calibration.probe[1].h20.inputAdcOffset);
				H20_P2_OutputDACGain.Value = (double)(calibration.probe[1].h20.outputDacGain);
				H20_P2_OutputDACOffset.Value = (double)(calibration.probe[1].h20.outputDacOffset);

				// Probe 1 values
				PROBE_P1_calibrationTemp.Value = (double)(calibration.probe[0].probe.calibrationTemp);
				PROBE_P1R1_voltsToGaussGain.Value = (double)(calibration.probe[0].probe.voltsToGaussGain[0]);
				PROBE_P1R2_voltsToGaussGain.Value = (double)(calibration.probe[0].probe.voltsToGaussGain[1]);
				PROBE_P1R1_voltsToGaussOffset.Value = (double)(calibration.probe[0].probe.voltsToGaussOffset[0]);
				PROBE_P1R2_voltsToGaussOffset.Value = (double)(calibration.probe[0].probe.voltsToGaussOffset[1]);

				// Probe 2 values
				PROBE_P2_calibrationTemp.Value = (double)(calibration.probe[1].probe.calibrationTemp);
				PROBE_P2R1_voltsToGaussGain.Value = (double)(calibration.probe[1].probe.voltsToGaussGain[0]);
				PROBE_P2R2_voltsToGaussGain.Value = (double)(calibration.probe[1].probe.voltsToGaussGain[1]);
				PROBE_P2R1_voltsToGaussOffset.Value = (double)(calibration.probe[1].probe.voltsToGaussOffset[0]);
				PROBE_P2R2_voltsToGaussOffset.Value = (double)(calibration.probe[1].probe.voltsToGaussOffset[1]);

				//Probe 1 values
				PROBE_P1_tempCoA0.Value = (double)(calibration.probe[0].temperature.tempCoA0);
				PROBE_P1_tempCoA1.Value = (double)(calibration.probe[0].temperature.tempCoA1);
				PROBE_P1_tempCoA2.Value = (double)(calibration.probe[0].temperature.tempCoA2);

				// Probe 2 values
				PROBE_P2_tempCoA0.Value = (double)(calibration.probe[1].temperature.tempCoA0);
				PROBE_P2_tempCoA1.Value = (double)(calibration.probe[1].temperature.tempCoA1);
				PROBE_P2_tempCoA2.Value = (double)(calibration.probe[1].temperature.tempCoA2);
				// The calibration is stored only after every assignment above succeeds; an
				// exception skips this line.
				_calibration = calibration;

			}
			catch
			{
			}
			SettingValues = false;
		}
		private void UpdateDigitalProbe(uint triggerCount, VALBEZA_H20Board.DeviceDigital digital)
		{
			// Takes no SettingValues guard, since it writes only counters and indicator LEDs.
			TriggerCount.Value = triggerCount;
			TriggeringLED.Value = digital.triggering;
			MeasuringLED.Value = digital.measuring;
			FastModeLED.Value = (digital.fastmode ? true : false);
		}
		private void UpdateDataOut(VALBEZA_H20Board.DeviceDataOut io, bool updateDisplay)
		{
			if (update)
			{

				Led saved1 = this.SettingsSaved;
				Led saved2 = this.SettingsSaved2;
				Led saved3 = this.SettingsSaved3;
				Led saved4 = this.SettingsSaved4;
				Led saved5 = this.SettingsSaved5;
				// One settingsSaved flag drives all five LEDs, so every tab shows the same saved
				// state.
				saved5.Value = saved2.Value = saved4.Value = saved3.Value = saved1.Value = io.digital.settingsSaved;
				// Allocate memory for the passed arrays.
				float[] scopeData = new float[4];

				// The scope receives four traces in this order: field A, temperature A, field B,
				// temperature B.
				scopeData[0] = (float)io.fieldA;	// field 1
				scopeData[1] = (float)io.temperatureA;	// temperature 1
				scopeData[2] = (float)io.fieldB;	// field 2
				scopeData[3] = (float)io.temperatureB;	// temperature 2
				// The sample's board timestamp is converted through H20 to the scope's time axis.
				Scope.Add(H20.GetTimeFromA500Time(io.header.a500Time), 1f, scopeData); // Adds data to the scope
				// When updateDisplay is false, only the scope and saved LEDs are refreshed and the
				// numeric displays keep their old values.
				if (updateDisplay)
				{
					// Bit 0 of overrange flags probe 1 and bit 1 flags probe 2. For example, 0x03
					// turns both field displays red, while 0x02 turns only DisplayField1 red.
					if ((io.overrange & 0x01) != 0)
					{
						DisplayField0.BackColor = System.Drawing.Color.Red;
					}
					else
					{
						DisplayField0.BackColor = System.Drawing.Color.Black;
					}
					if ((io.overrange & 0x02) != 0)
					{
						DisplayField1.BackColor = System.Drawing.Color.Red;
					}
					else
					{
						DisplayField1.BackColor = System.Drawing.Color.Black;
					}
					DisplayThermistor0.Value = (double)io.temperatureA;
					DisplayField0.Value = (double)io.fieldA;
					DisplayThermistor1.Value = (double)io.temperatureB;
					DisplayField1.Value = (double)io.fieldB;
					DisplayAdc0.Value = (double)io.externalA;
					DisplayAdc1.Value = (double)io.externalB;
					// A DAC or target box that has focus is being edited, so it is left alone
					// here; its Leave handler sends the typed value.
					if (!DisplayDac0.ContainsFocus)
					{
						DisplayDac0.Value = (double)io.dacA;
					}
					if (!DisplayDac1.ContainsFocus)
					{
						DisplayDac1.Value = (double)io.dacB;
					}
					if (!DisplayTarget0.ContainsFocus)
					{
						DisplayTarget0.Value = (double)io.fieldCommandA;
					}
					if (!DisplayTarget1.ContainsFocus)
					{
						DisplayTarget1.Value = (double)io.fieldCommandB;
					}
					// Follows the same ChannelA choice as the PID boxes in UpdateConfiguration.
					PID_FieldRB.Value = (double)(ChannelA.Checked ? io.fieldA : io.fieldB);
				}
			}
		}

	}
}
