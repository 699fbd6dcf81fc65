/*
 * Connects an M40 board to its panel. User edits on checkboxes, numeric edits and combo boxes
 * become M40 set-commands. Status and channel readbacks from the board are pushed onto LEDs,
 * numeric readouts and the scope through BeginInvokeSafe. InitializeThreads starts a polling
 * thread that reads the board's initial state and then asks for temperature about once a second
 * until Shutdown clears update. Code that writes to controls raises SettingValues, and the
 * handlers that check it return early so those writes are not echoed to the board. Optional
 * per-channel temporary scaling (gain, offset, units) changes displayed inputs and sent outputs,
 * and is saved to and loaded from an ini file named after the board's serial number.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Threading;


using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.UI.WindowsForms;
using PrivoVan.Screen_Controls;
using PrivoVan.PSI.Loops;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;


namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_M40BoardUI : PrivoVan.PSI.Boards.UI.VALBEZABoardUI
	{
		public override void InitializeThreads()
		{
			base.InitializeThreads();

			// update must be true before the thread starts, or UpdateLoop would fail its first
			// while check and exit at once.
			update = true;

			UpdateThread = new Thread(new ThreadStart(UpdateLoop));
			UpdateThread.Start();

			M40.GetValue(PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
			M40.GetConfiguration(PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
		}

		/// <summary>
		/// Only clears the flag and does not join the thread, so UpdateLoop can run for up to one
		/// more sleep of about a second before it ends.
		/// </summary>
		public override void Shutdown()
		{
			update = false;
		}

		/// <summary>
		/// Initial value, configuration, output and calibration are read before polling starts so the
		/// controls show board state first (and a calibration edit is taken at once).
		/// </summary>
		void UpdateLoop()
		{
			M40.GetValue(PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
			M40.GetConfiguration(PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
			M40.GetOutput(PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
			M40.GetCalibration(0, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);

			while (update)
			{
				// Send periodic messages
				if (M40.sendIO && M40.Connected && !M40.Pending)
				{
					M40.GetTemperature(PSIMessageConcurrency.WAIT, PSIMessagePriority.MEDIUM);
				}

				// One second between polls, which also bounds how long the loop takes to notice
				// update going false.
				Thread.Sleep(1000);
			}

		}

		/// <summary>
		/// May be called off the UI thread, so the control writes are queued onto it with
		/// BeginInvokeSafe.
		/// </summary>
		public void M40_StatusIn(uint triggerCount, VALBEZA_M40Board.DeviceDigital digital)
		{
			BeginInvokeSafe(	delegate
			{
				TriggerCount.Value = triggerCount;
				TriggeringLED.Value = digital.triggering;
				MeasuringLED.Value = digital.measuring;
				FastModeLED.Value = digital.fastmode;
			}
			);

			
		}


		public void ChannelReadback(VALBEZA_M40Board.DeviceDataOut io)
		{
			float[] adcToPlot;

			bool updateDisplay;

			long time;

			MethodInvoker th = null;

			bool[] digitals = io.digIn;

			Single[] adc = io.volts;


			// A new buffer is made on each call and captured by the delegate, so each queued UI
			// update works on its own array.
			adcToPlot = new float[io.volts.Length];



			// A readback with trigger count 0 is dropped before the throttle, so it never moves
			// updateTime.
			if (io.triggerCount == 0)
			{
				return;
			}

			updateDisplay = true;
			time = HighResClock.TicksToMs(HighResClock.NowTicks);
			// Throttles only the numeric readouts to one refresh per 200 ms; the checked
			// subtraction throws OverflowException instead of wrapping. Example: with updateTime
			// 1000, a readback at 1150 gives 150 < 200, so no refresh; one at 1210 refreshes and
			// sets updateTime to 1210. This runs even when the trigger count then proves
			// unchanged.
			if (checked(time - updateTime) < 200)
			{
				updateDisplay = false;
			}
			else
			{
				updateTime = time;
			}


			// A readback that repeats the last trigger count queues no UI work. LastTriggerCount
			// is set on this thread right after queuing, not when the delegate runs.
			if (LastTriggerCount != io.triggerCount)
			{
				if (th == null) th = new MethodInvoker(delegate
					{
						// Temporary input scaling applies gain first, then offset.
						for (int i = 0; i < adcToPlot.Length; i++)
							adcToPlot[i] = UseTemporaryScaling.Checked ? (float)(adc[i] * InputScaleGains[i].Value + InputScaleOffsets[i].Value) : adc[i];

						// Each DigIns control reads digitals at the same index, so io.digIn must
						// have at least DigIns.Length entries.
						for (int i = 0; i < DigIns.Length; i++)
							DigIns[i].Value = digitals[i];

						// Plot
						Scope.SuspendUpdates();

						// Every new trigger is plotted whatever the 200 ms throttle decided.
						// SuspendUpdates and ResumeUpdates wrap the add so it is drawn in one
						// pass.
						Scope.AddSamples(adcToPlot, (uint)(adcToPlot.Length));

						Scope.ResumeUpdates();

						if (updateDisplay)
						{
							for (int i = 0; i < AnaIns.Length; i++)
								AnaIns[i].Value = adcToPlot[i];
						}

					});
				BeginInvokeSafe(th);


				LastTriggerCount = io.triggerCount;
			}
		}

		/// <summary>
		/// The channel comes from the checkbox's AccessibleDescription, which must parse as 0–255,
		/// or Convert.ToByte throws. The queued call reads checkBox.Checked when it runs, not when
		/// the event fired.
		/// </summary>
		void DigOutCheck_CheckedChanged(object sender, EventArgs e)
		{

			if (SettingValues)
			{
				return;
			}

			CheckBox checkBox = (CheckBox)sender;
			byte channel = Convert.ToByte(checkBox.AccessibleDescription);
			BeginInvokeSafe(
				delegate
				{
					M40.SetDigital(channel, checkBox.Checked, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);
				}
			);


		}

		/// <summary>
		/// Same pattern as DigOutCheck_CheckedChanged, sending the input polarity for the channel.
		/// </summary>
		void PolarityCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (SettingValues)
			{
				return;
			}

			CheckBox checkBox = (CheckBox)sender;
			byte channel = Convert.ToByte(checkBox.AccessibleDescription);
			BeginInvokeSafe(
				delegate
				{
					M40.SetInputPolarity(channel, checkBox.Checked, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);
				}
			);
		}

		void AnaOut_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (SettingValues)
			{
				return;
			}



			byte channel = System.Convert.ToByte(((NumericEdit)sender).AccessibleDescription);
			float volts;
			if (UseTemporaryScaling.Checked)
			{

				// Outputs add the offset before applying the gain, the reverse of the input path
				// in ChannelReadback. Example: shown value 2, offset 0.5, gain 1.5 sends (2 + 0.5)
				// × 1.5 = 3.75 V.
				volts = (float)((((NumericEdit)sender).Value + OutputScaleOffsets[channel].Value) * OutputScaleGains[channel].Value);
			}

			else
			{

				volts = (float)((NumericEdit)sender).Value;
			}






			// Sent straight from the event thread, not queued through BeginInvokeSafe like the
			// checkbox handlers.
			M40.SetAnalog(channel, volts, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);

		}


		/// <summary>
		/// Not guarded by SettingValues, so a checkbox changed from code still reaches
		/// Scope.SetChannel.
		/// </summary>
		void DisplayChannelCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkbox;
			int channel;


			checkbox = ((CheckBox)sender);
			channel = Convert.ToInt32(checkbox.AccessibleDescription);
			Scope.SetChannel(channel, checkbox.Checked);
		}



		void CalibrateClear_Click(object sender, EventArgs e)
		{
			if (SettingValues)
				return;
			BeginInvokeSafe(delegate
					{
						M40.CalibrateClear(PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);
					});
		}

		/// <summary>
		/// Any scale change re-reads the board's outputs with WAIT, so the handler blocks until
		/// that call returns.
		/// </summary>
		void Scale_AfterChangeValue(object sender, EventArgs e)
		{
			if (!SettingValues)
				M40.GetOutput(PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
		}

		/// <summary>
		/// Changes one entry of the shared _calibration and sends the whole structure. Until a
		/// calibration has been read, the edit is refused and a read is requested, so the user must
		/// enter it again afterwards.
		/// </summary>
		void GainOutput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (SettingValues)
				return;

			if (!_calibrationValid)
			{
				MessageBox.Show("Calibration not read in yet", "Error");
				M40.GetCalibration(0, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
				return;
			}



			NumericEdit n = (NumericEdit)sender;
			byte channel = Convert.ToByte(n.AccessibleDescription);
			float value = (float)n.Value;

			// The channel indexes the array directly, so a value past its length throws
			// IndexOutOfRangeException.
			_calibration.gainOutput[channel] = value;

			BeginInvokeSafe(delegate
				{
					M40.Calibrate(_calibration, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);
				});
		}

		/// <summary>
		/// Same pattern as GainOutput_AfterChangeValue, changing gainInput.
		/// </summary>
		void GainInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (SettingValues)
				return;

			if (!_calibrationValid)
			{
				MessageBox.Show("Calibration not read in yet", "Error");
				M40.GetCalibration(0, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
				return;
			}

			NumericEdit n = (NumericEdit)sender;
			byte channel = Convert.ToByte(n.AccessibleDescription);
			float value = (float)n.Value;

			_calibration.gainInput[channel] = value;

			BeginInvokeSafe(delegate
				{
					M40.Calibrate(_calibration, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);
				});
		}

		/// <summary>
		/// Same pattern as GainOutput_AfterChangeValue, changing zeroOutput.
		/// </summary>
		void OffsetOutput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{

			if (SettingValues)
				return;

			if (!_calibrationValid)
			{
				MessageBox.Show("Calibration not read in yet", "Error");
				M40.GetCalibration(0, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
				return;
			}



			NumericEdit n = (NumericEdit)sender;
			byte channel = Convert.ToByte(n.AccessibleDescription);
			float value = (float)n.Value;

			_calibration.zeroOutput[channel] = value;

			BeginInvokeSafe(delegate
				{
					M40.Calibrate(_calibration, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);
				});
		}

		/// <summary>
		/// Same pattern as GainOutput_AfterChangeValue, changing zeroInput.
		/// </summary>
		void OffsetInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (SettingValues)
				return;

			if (!_calibrationValid)
			{
				MessageBox.Show("Calibration not read in yet", "Error");
				M40.GetCalibration(0, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
				return;
			}


			NumericEdit n = (NumericEdit)sender;
			byte channel = Convert.ToByte(n.AccessibleDescription);
			float value = (float)n.Value;

			_calibration.zeroInput[channel] = value;

			BeginInvokeSafe(delegate
				{
					M40.Calibrate(_calibration, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);
				});
		}

		void PeriodCombo_UserChangeEvent()
		{
			SetPeriod();
		}

		private void SetPeriod()
		{
			float period;

			if (SettingValues)
				return;

			try
			{
				// Text containing "s" is taken as a preset item, and its value is read from the
				// selected AddValue; any other text is parsed as a number. Example: typing "0.001"
				// gives period 0.001, shown back as "1.000E-003".
				if (PeriodCombo.Text.IndexOf("s") >= 0)
					period = (float)((AddValue)PeriodCombo.SelectedItem).Value;
				else
					period = System.Convert.ToSingle(PeriodCombo.Text);
				// SettingValues is held around the Text write so that a change handler reached by
				// the write returns early instead of calling SetPeriod again.
				SettingValues = true;
				PeriodCombo.Text = String.Format("{0:E3}", period);
				SettingValues = false;
			}
			catch (System.Exception ex)
			{
				// A parse or cast failure clears the flag and returns before SetPeriod, so the
				// board keeps its old period.
				valbezaForm.displayException(new valbezaException("Error formatting number", ex));
				SettingValues = false;
				return;
			}

			M40.SetPeriod(period, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);
		}

		void TriggerPointsInfiniteButton_Click(object sender, EventArgs e)
		{
			TriggerPointsInput.SetInfinite();
		}

		void TriggerPointsInput_UserChangeEvent(bool valid)
		{



			if (SettingValues)
				return;

			if (valid)
			{
				// After the trigger points are sent, the setup is read back with WAIT so the panel
				// reflects what the board accepted.
				M40.SetTriggerPoints(TriggerPointsInput.Value, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.URGENT);
				M40.GetSetup(PSIMessageConcurrency.WAIT);
			}
			else
			{
				valbezaForm.displayException(new valbezaException("Error formatting number"));
			}
		}

		void TriggerPointsInfiniteButton_Click_1(object sender, EventArgs e)
		{
			TriggerPointsInput.SetInfinite();
		}


		/// <summary>
		/// Fixed at eight channels: each gets its scaled unit text when temporary scaling is on,
		/// otherwise "V".
		/// </summary>
		void SetUnits()
		{
			int i;
			string[] s = new string[8];


			for (i = 0; i < 8; i++)
			{
				s[i] = UseTemporaryScaling.Checked ? InputScaleUnits[i].Text : "V";
			}

			Scope.SetUnits(s);
		}

		void  UseTemporaryScaling_Click(object sender, EventArgs e)
		{
			if (UseTemporaryScaling.Checked)
			{
				Output0Units.Text = OutputScaleUnits[0].Text;
				Output1Units.Text = OutputScaleUnits[1].Text;
				Output2Units.Text = OutputScaleUnits[2].Text;
				Output3Units.Text = OutputScaleUnits[3].Text;
				Output4Units.Text = OutputScaleUnits[4].Text;
				Output5Units.Text = OutputScaleUnits[5].Text;
				Output6Units.Text = OutputScaleUnits[6].Text;
				Output7Units.Text = OutputScaleUnits[7].Text;

				Input0Units.Text = InputScaleUnits[0].Text;
				Input1Units.Text = InputScaleUnits[1].Text;
				Input2Units.Text = InputScaleUnits[2].Text;
				Input3Units.Text = InputScaleUnits[3].Text;
				Input4Units.Text = InputScaleUnits[4].Text;
				Input5Units.Text = InputScaleUnits[5].Text;
				Input6Units.Text = InputScaleUnits[6].Text;
				Input7Units.Text = InputScaleUnits[7].Text;

				double largest, wrap;

				int i;

				largest = 0;
				wrap = 0;
				for (i = 0; i < 8; i++)
				{
					largest = Math.Max(largest, InputScaleGains[i].Value);
					wrap = Math.Max(wrap, InputScaleOffsets[i].Value);
				}

				// The range is the unscaled ±10 scaled by the largest gain and shifted by the
				// largest offset over all channels. Example: gains 1 and 2 with offsets 0 and 3
				// give −17 to 23. Because both maxima start at 0, negative gains or offsets count
				// as 0.
				Scope.SetRange(-10 * largest + wrap, 10 * largest + wrap);
			}
			else
			{
				Output0Units.Text = "V";
				Output1Units.Text = "V";
				Output2Units.Text = "V";
				Output3Units.Text = "V";
				Output4Units.Text = "V";
				Output5Units.Text = "V";
				Output6Units.Text = "V";
				Output7Units.Text = "V";


				Input0Units.Text = "V";
				Input1Units.Text = "V";
				Input2Units.Text = "V";
				Input3Units.Text = "V";
				Input4Units.Text = "V";
				Input5Units.Text = "V";
				Input6Units.Text = "V";
				Input7Units.Text = "V";


				Scope.SetRange(-10, 10);
			}

			SetUnits();
		}

		/// <summary>
		/// Uses AnaOuts.Length for all four arrays, so AnaIns and both gain arrays must be at least
		/// that long.
		/// </summary>
		void SetScalingFormats()
		{
			int i;
			if (ScaleScientific.Checked)
			{
				for (i = 0; i < AnaOuts.Length; i++)
				{
					AnaOuts[i].FormatMode = NumericFormatMode.CreateScientificMode(3);
					AnaIns[i].FormatMode = NumericFormatMode.CreateScientificMode(3);
					OutputScaleGains[i].FormatMode = NumericFormatMode.CreateScientificMode(3);
					InputScaleGains[i].FormatMode = NumericFormatMode.CreateScientificMode(3);
				}
			}
			else
			{
				for (i = 0; i < AnaOuts.Length; i++)
				{
					AnaOuts[i].FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
					AnaIns[i].FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
					OutputScaleGains[i].FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
					InputScaleGains[i].FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
				}
			}
		}

		void ScaleScientific_Click(object sender, EventArgs e)
		{
			SetScalingFormats();
		}

		string MakeCalibrationFileName()
		{
			string strSerialNumber = "";


			// Each serial-number byte becomes one character, giving a file such as
			// M40_<serial>.ini in the executable's folder. It depends on configureMessage having
			// been filled by GetConfiguration.
			for (int i = 0; i < checked((int)M40.configureMessage.serialNumber.Length); i = checked(i + 1))
			{
				strSerialNumber = strSerialNumber + Convert.ToChar(M40.configureMessage.serialNumber[i]);
			}

			string fileName = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\M40_" + strSerialNumber + ".ini";

			return fileName;
		}

		void LoadCalibration()
		{
			MethodInvoker th;

			// Runs on the UI thread through BeginInvokeSafe. SettingValues stays true while
			// controls are written, so those writes do not send commands to the board.
			th = delegate
			{
				try
				{
					SettingValues = true;

					IniFile ini = new IniFile(MakeCalibrationFileName());


					UseTemporaryScaling.Checked = ini.IniReadValue("TemporaryScaling", "UseTemporaryScaling") == "YES";
					ScaleScientific.Checked = ini.IniReadValue("TemporaryScaling", "ScaleScientific") == "YES";

					for (int i = 0; i < AnaOuts.Length; i++)
					{
						OutputScaleGains[i].Value = (float)Convert.ToSingle(ini.IniReadValue("TemporaryScaling", "Output" + i.ToString() + "Gain"));
						OutputScaleOffsets[i].Value = (float)Convert.ToSingle(ini.IniReadValue("TemporaryScaling", "Output" + i.ToString() + "Offset"));
						InputScaleGains[i].Value = (float)Convert.ToSingle(ini.IniReadValue("TemporaryScaling", "Input" + i.ToString() + "Gain"));
						InputScaleOffsets[i].Value = (float)Convert.ToSingle(ini.IniReadValue("TemporaryScaling", "Input" + i.ToString() + "Offset"));

						OutputScaleUnits[i].Text = ini.IniReadValue("TemporaryScaling", "Output" + i.ToString() + "Units");
						InputScaleUnits[i].Text = ini.IniReadValue("TemporaryScaling", "Input" + i.ToString() + "Units");

					}
					SetScalingFormats();
					// Setting UseTemporaryScaling.Checked in code does not raise its Click handler, so
					// the unit labels, plot range and scope units are set to match it here.
					UseTemporaryScaling_Click(UseTemporaryScaling, EventArgs.Empty);
					M40.GetOutput(PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);

					SettingValues = false;
				}
				catch
				{
					// Any failure, such as a missing key or unparsable number, stops loading
					// silently and leaves the controls set so far with their new values.
					SettingValues = false;
					return;
				}
			};
			BeginInvokeSafe(th);
		}

		void CalibrateSave_Click(object sender, EventArgs e)
		{
			try
			{
				// Values are written with ToString, and LoadCalibration reads them back with
				// Convert.ToSingle, so the file round-trips under the same culture.
				IniFile ini = new IniFile(MakeCalibrationFileName());



				ini.IniWriteValue("TemporaryScaling", "UseTemporaryScaling", UseTemporaryScaling.Checked ? "YES" : "NO");
				ini.IniWriteValue("TemporaryScaling", "ScaleScientific", ScaleScientific.Checked ? "YES" : "NO");

				for (int i = 0; i < AnaOuts.Length; i++)
				{
					ini.IniWriteValue("TemporaryScaling", "Output" + i.ToString() + "Gain", OutputScaleGains[i].Value.ToString());
					ini.IniWriteValue("TemporaryScaling", "Output" + i.ToString() + "Offset", OutputScaleOffsets[i].Value.ToString());
					ini.IniWriteValue("TemporaryScaling", "Input" + i.ToString() + "Gain", InputScaleGains[i].Value.ToString());
					ini.IniWriteValue("TemporaryScaling", "Input" + i.ToString() + "Offset", InputScaleOffsets[i].Value.ToString());

					ini.IniWriteValue("TemporaryScaling", "Output" + i.ToString() + "Units", OutputScaleUnits[i].Text);
					ini.IniWriteValue("TemporaryScaling", "Input" + i.ToString() + "Units", InputScaleUnits[i].Text);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Calibration could not be saved: " + ex.Message);
			}
		}

		void CalibrateLoad_Click(object sender, EventArgs e)
		{
			LoadCalibration();
		}

		/// <summary>
		/// Sets both the scope channel and its checkbox for all eight channels.
		/// </summary>
		void PlotAll_Click(object sender, EventArgs e)
		{
			int i;

			for (i = 0; i < 8; i++)
			{
				Scope.SetChannel(i, true);
				PlotSelect[i].Checked = true;
			}
		}

		void PlotNone_Click(object sender, EventArgs e)
		{
			int i;

			for (i = 0; i < 8; i++)
			{
				Scope.SetChannel(i, false);
				PlotSelect[i].Checked = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The designer's components container is released only on an explicit dispose, not
				// from a finalizer.
				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
