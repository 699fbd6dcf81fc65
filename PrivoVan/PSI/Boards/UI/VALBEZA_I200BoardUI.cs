/*
 *	I200BoardUI.cs -- Edit/Draw Gui for I200 board UI
 */

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using PrivoVan;
using PrivoVan.UI;
using PrivoVan.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;

using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Boards.UI;

namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_I200BoardUI : VALBEZA_IBoardUI
	{
		/// <summary>
		/// Drives the I200 board's Windows Forms page. It turns user edits into board commands, and
		/// it turns the board's replies, status and data into control values and plots. Board
		/// events arrive off the UI thread, so each handler posts its control updates through
		/// BeginInvokeSafe. While SettingValues is true, the change handlers send nothing, so code
		/// that fills controls from board data does not echo commands back. A background loop
		/// started by InitializeThreads first requests the board's values, configuration, outputs
		/// and PID setup, then polls bias, monitor and PID or profile data. ChannelReadback
		/// averages and zeroes the two channels, throttles the numeric display, and plots each new
		/// trigger.
		/// </summary>
		private System.ComponentModel.Container components = null;
        bool _pidSetupFlag = false;
        bool userCalibration = true;
        long updateTime = 0;
        /// <summary>
        /// Multiplier applied only to the two numeric readbacks in DisplayValues; the scope plots
        /// unscaled values.
        /// </summary>
        double scaleFactor = 1e9;
        /// <summary>
        /// One-shot request for ChannelReadback: the next sample replaces the running average
        /// instead of blending into it, then the flag clears.
        /// </summary>
        bool ResetAverage = false;
        /// <summary>
        /// One-shot request for ChannelReadback: the next averaged values become the offsets in
        /// Zeroes, ZeroedLED lights, and the flag clears.
        /// </summary>
        bool Zeroing = false;
        int numZeroSamples = 1;
        /// <summary>
        /// Rolling PID histories, kept in step: one error entry and one DAC entry per PID packet,
        /// trimmed together in I200_GetPidIn.
        /// </summary>
        List<double> _pidDataError = new List<double>();
        List<double> _pidOutput = new List<double>();
        double _pidScale = 1;
        int _pidZoom = 0;

        /// <summary>
        /// Last raw reading per channel, used to turn cumulative subsampled readings into
        /// per-subsample differences.
        /// </summary>
        float[] _dataLast = new float[2];

        /// <summary>
        /// Divisor for the running-average weight in ChannelReadback; at 1 the weight on the old
        /// average is 0, so each sample replaces it.
        /// </summary>
        int _averaging = 1;

		public VALBEZA_I200BoardUI(VALBEZA_I200Board board) :
			base(board)
		{
			InitializeComponent();

			I200 = board;

			InitiateButton.Click += new System.EventHandler(InitiateButton_Click);
			AbortButton.Click	 += new System.EventHandler(AbortButton_Click);

			// The per-channel arrays are indexed 0 and 1 to match the two data channels.
			CurrentReadbacks = new NumericEdit[] { Current1, Current2 };
			DisplayChecks = new CheckBox[] { DisplayChannel1CheckBox, DisplayChannel2CheckBox };
			CalGains = new NumericEdit[] { CalGain0_0, CalGain0_1 };
			GainLabels = new Label[] { GainLabel1, GainLabel2 };
			CalibratedLEDs = new Led[] { Calibrated0LED, Calibrated1LED };

			AvgVal = new double[2];
			Zeroes = new double[2];

			// The index assignments below raise the combos' change events; SettingValues keeps
			// those handlers from sending commands during construction.
			SettingValues = true;

			ScalingSelectCombo.SelectedIndex = 1;
			ModeSelectCombo.SelectedIndex = 0;
			AveragingSelectCombo.SelectedIndex = 0;

			SettingValues = false;
			// The tester control must get the board before the Test page is used.
			valbeZa_I200BoardTester1.SetI200(I200);

			Scope.Initialize(2, PlotMode.continuousSignal);
			AllowFpgaLoading();

			PagesTabControl.SelectedIndex = 0;
		}

		protected override void HookUpEvents()
		{
            // Each subscription here must be mirrored exactly in UnhookEvents, or handlers stay
            // attached to the board after the UI is unhooked.
            I200.DeviceStatusIn += new VALBEZA_I200Board.DeviceStatusInDelegate(I200_StatusIn);
            I200.SetExternalBiasMaxIn += new PSIElement.CommandReceived(I200_SetMaxBiasIn);
            I200.ExternalBiasIn += new PSIElement.DataIn(I200_ExternalBiasIn);
            I200.SetExternalBiasIn += new PSIElement.CommandReceived(I200_SetExternalBiasIn);
            I200.SetResetIn += new PSIElement.CommandReceived(I200_SetResetIn);
            I200.SetOutputVoltageIn += new PSIElement.CommandReceived(I200_SetOutputVoltageIn);
            I200.DeviceCalibrationIn += new VALBEZA_I200Board.GetCalibrationDelegate(I200_DeviceCalibrationIn);
            I200.DeviceConfigurationIn += new VALBEZA_I200Board.GetConfigurationDelegate(I200_DeviceConfigurationIn);
            I200.DeviceOutputIn += new VALBEZA_I200Board.GetOutputDelegate(I200_DeviceOutputIn);
            I200.DeviceValueIn += new VALBEZA_I200Board.GetValueDelegate(I200_DeviceValueIn);
            I200.CalibrateIn += new PSIElement.CommandReceived(I200_CalibrateIn);
            I200.RangePeriodIn += new PSIElement.CommandReceived(I200_RangePeriodIn);
            I200.MonitorIn += new PSIElement.DataIn(I200_MonitorIn);
            // A calibration recall reply is handled like a calibrate reply: both re-read the
            // calibration.
            I200.CalibrationRclIn += new PSIElement.CommandReceived(I200_CalibrateIn);
            I200.ProfileIn += new PSIElement.CommandReceived(I200_SetProfileIn);
            I200.PidIn += new PSIElement.CommandReceived(I200_SetPidIn);
            I200.GetProfileIn += new VALBEZA_I200Board.GetProfileDelegate(I200_GetProfileIn);
            I200.DevicePidIn += new VALBEZA_I200Board.GetPidDelegate(I200_GetPidIn);
            I200.DevicePidSetupIn += new VALBEZA_I200Board.GetPidSetupDelegate(I200_GetPidSetupIn);

            base.HookUpEvents();
		}

		protected override void UnhookEvents()
		{
            // Unsubscribing with a new delegate works because delegate removal matches on target
            // and method, not instance.
            I200.DeviceStatusIn -= new VALBEZA_I200Board.DeviceStatusInDelegate(I200_StatusIn);
            I200.SetExternalBiasMaxIn -= new PSIElement.CommandReceived(I200_SetMaxBiasIn);
            I200.ExternalBiasIn -= new PSIElement.DataIn(I200_ExternalBiasIn);
            I200.SetExternalBiasIn -= new PSIElement.CommandReceived(I200_SetExternalBiasIn);
            I200.SetResetIn -= new PSIElement.CommandReceived(I200_SetResetIn);
            I200.SetOutputVoltageIn -= new PSIElement.CommandReceived(I200_SetOutputVoltageIn);
            I200.DeviceCalibrationIn -= new VALBEZA_I200Board.GetCalibrationDelegate(I200_DeviceCalibrationIn);
            I200.DeviceConfigurationIn -= new VALBEZA_I200Board.GetConfigurationDelegate(I200_DeviceConfigurationIn);
            I200.DeviceOutputIn -= new VALBEZA_I200Board.GetOutputDelegate(I200_DeviceOutputIn);
            I200.DeviceValueIn -= new VALBEZA_I200Board.GetValueDelegate(I200_DeviceValueIn);
            I200.CalibrateIn -= new PSIElement.CommandReceived(I200_CalibrateIn);
            I200.RangePeriodIn -= new PSIElement.CommandReceived(I200_RangePeriodIn);
            I200.MonitorIn -= new PSIElement.DataIn(I200_MonitorIn);
            I200.CalibrationRclIn -= new PSIElement.CommandReceived(I200_CalibrateIn);
            I200.ProfileIn -= new PSIElement.CommandReceived(I200_SetProfileIn);
            I200.PidIn -= new PSIElement.CommandReceived(I200_SetPidIn);
            I200.GetProfileIn -= new VALBEZA_I200Board.GetProfileDelegate(I200_GetProfileIn);
            I200.DevicePidIn -= new VALBEZA_I200Board.GetPidDelegate(I200_GetPidIn);
            I200.DevicePidSetupIn -= new VALBEZA_I200Board.GetPidSetupDelegate(I200_GetPidSetupIn);

			base.UnhookEvents();
		}

        private void I200_MonitorIn(VALBEZABoard.ErrorCodes errorCode, float data)
        {
            // Failed monitor reads leave the last shown value in place.
            if (errorCode == VALBEZABoard.ErrorCodes.noError)
            {
                BeginInvokeSafe(delegate
                {
                    MonitorAdc.Value = data;
                });
            }
        }

        private void SetScopeHeader()
        {
            // Charge mode plots integrated charge, so the header unit follows the mode set in
            // I200_DeviceOutputIn.
            string modeString = (Mode == ElectrometerMode.Current) ? "(Ampere)" : "(Coulomb)";
            Scope.Header("I200 Data " + modeString);
        }

        private void I200_RangePeriodIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // A failed range or period command re-reads the outputs so the combos show the board's
            // real settings, not the rejected entry.
            if (errorCode != VALBEZABoard.ErrorCodes.noError)
            {
            	Board.GetOutput();
            }
        }

		private void I200_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
		{		
			// Re-reads calibration whatever the error code, so the gain fields always reflect the
			// board after a calibrate, clear or recall.
			Board.GetCalibration(0);
		}
		
		private void I200_DeviceValueIn(VALBEZA_I200Board.DeviceValue value)
		{
			BeginInvokeSafe(delegate
			{
				// The board's two capacitors (pF) name the capacitor choices and the gain columns.
				SettingValues = true;
				// The old selection is kept, clamped to the new item count. If the list comes back
				// empty, Math.Min gives -1, which clears the selection.
				int selected = CapacitorCombo.SelectedIndex;
				CapacitorCombo.Items.Clear();
				foreach (ushort capacitor in value.capacitor)
					CapacitorCombo.Items.Add(capacitor.ToString());
				CapacitorCombo.SelectedIndex = Math.Min(selected, CapacitorCombo.Items.Count - 1);
				SmallCapGainLabel.Text = SmallCapGainLabel2.Text = value.capacitor[0] + " pF";
				BigCapGainLabel.Text = BigCapGainLabel2.Text = value.capacitor[1] + " pF";
				// The external bias controls are shown only when the board reports a nonzero
				// maximum external HV.
				ExternalBiasGroup.Visible = value.maxExternalHV != 0;
				SettingValues = false;
			});
		}
		
		private void I200_DeviceOutputIn(VALBEZA_I200Board.DeviceOutput output)
		{
			BeginInvokeSafe(delegate
			{
				SettingValues = true;
				RangeCombo.Text = String.Format("{0:E3}", output.range);
				IntegrationPeriodCombo.Text = String.Format("{0:E3}", output.period);
				// The SettingValues guard keeps these assignments from reaching
				// SubsamplesInput_AfterChangeValue and the combo handlers, which would resend the
				// same values.
				SubsamplesInput.Value = (int)output.subSamples;

                // Set I200 mode combo
				if (output.accumulation == 0)
				{
                    Mode = ElectrometerMode.Current;

					AccumulateCombo.SelectedIndex = 0;
					TriggerPointsInput.Enabled = false;
					CapacitorCombo.Enabled = false;
                }
                else
                {
                    Mode = ElectrometerMode.Charge;

                    AccumulateCombo.SelectedIndex = 1;
					TriggerPointsInput.Enabled = true;
					CapacitorCombo.Enabled = true;
				}

                // Set scope type
                SetScopeHeader();

				// Set range and integration period
                SetPlotRange();
				
				// Set cal current
				CalCurrentLED.Value = output.calibrationSource != 0;
				// The capacitor index is decoded from the low four bits of output.capacitor. It is
				// applied only if the combo has that many items, since I200_DeviceValueIn may not
				// have filled it yet.
				if (VALBEZA_IBoard.DecodeBoardData(output.capacitor, 0x0F) < CapacitorCombo.Items.Count)
					CapacitorCombo.SelectedIndex = VALBEZA_IBoard.DecodeBoardData(output.capacitor, 0x0F);
				
				// Set Polarity (SetGatePolarity sends 0 for a rising edge)
                if (!output.triggerPolarity)
				{
					RisingEdgeRadioButton.Checked = true;
				}
				else
				{
					FallingEdgeRadioButton.Checked = true;
				}
					
                // Set Trigger Source
                switch (output.triggerSource)
                {
                    // This switch must stay the inverse of
                    // TriggerSourceCombo_SelectedIndexChanged. Any code not listed here shows as
                    // "External Start Stop", because default falls into case 5.
                    case 1: // Internal
                        TriggerSourceCombo.Text = "Internal";
                        break;
                    case 2: // External GS
                        TriggerSourceCombo.Text = "External Start";
                        break;
                    default:
                    case 5: // External Start-Stop
                        TriggerSourceCombo.Text = "External Start Stop";
                        break;
                    case 6: // External Start-Hold
                        TriggerSourceCombo.Text = "External Start Hold";
                        break;
                }
				
				// Set Trigger points
				TriggerPointsInput.Value = output.triggerPoints;

				// Only two connectors exist here: anything other than optical is shown as BNC.
				ConnectorOptical.Checked = output.triggerConnector == (byte)VALBEZA_IBoard.TriggerConnector.Optical;
				ConnectorBNC.Checked = !ConnectorOptical.Checked;
				DacAux.Value = output.dacAux;

				// Reset timing: commanded values and the board's readback per capacitor
				ResetTimeReadback0.Value = output.resetTime[0];
				ResetTimeReadback1.Value = output.resetTime[1];
				SettleTimeReadback0.Value = output.settleTime[0];
				SettleTimeReadback1.Value = output.settleTime[1];
				SetupTimeReadback.Value = output.setupTime;
				Sw1TimeFrontReadback.Value = output.sw1Time[0];
				Sw1TimeBackReadback.Value = output.sw1Time[1];
				// These LEDs report the enable flags as read back with the outputs; the polling
				// loop decides separately whether to fetch PID or profile data.
				PIDServoLED.Value = output.pidEnable == 1;
				PIDProilfeLED.Value = output.profileEnable == 1;
				SettingValues = false;
			});

            // Set outside the posted delegate, so the next tenth pass of UpdateLoop re-reads the
            // PID setup even before the UI update runs.
            _pidSetupFlag = true;
		}
		
		private void I200_DeviceConfigurationIn(VALBEZA_I200Board.DeviceConfiguration configuration)
		{
			BeginInvokeSafe(delegate
			{
				SettingValues = true;
				ExternalBiasMax.Value = configuration.externalBiasMax;
				SettingValues = false;
			});
		}
		
		private void I200_DeviceCalibrationIn(VALBEZA_I200Board.DeviceCalibration calibration)
		{
			UpdateCalibration(calibration);
		}
		
		private void I200_SetExternalBiasIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// Failed bias, reset or output voltage commands all re-read the outputs to
			// resynchronise the controls.
			if (errorCode != VALBEZABoard.ErrorCodes.noError)
				Board.GetOutput();
		}
		
		private void I200_SetResetIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if (errorCode != VALBEZABoard.ErrorCodes.noError)
				Board.GetOutput();
		}

        private void I200_SetPidIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // Raising the flag makes the polling loop refresh the PID setup fields on its next
            // tenth pass.
            _pidSetupFlag = true;
            // The enable flags come back with the outputs.
            I200.GetSetup();
        }

        private void I200_SetProfileIn(VALBEZABoard.ErrorCodes errorCode)
        {
            _pidSetupFlag = true;
            // The enable flags come back with the outputs.
            I200.GetSetup();
        }

        private void I200_GetProfileIn(int count, double[] dac, double[] current, double[] monitor)
        {
            // Copies the first count points into fresh arrays, so the plot gets its own data; each
            // source array must hold at least count values.
            double[] dacP = new double[count];
            double[] currentP = new double[count];
            double[] monitorP = new double[count];

            for (int i = 0; i < count; i++)
            {
                dacP[i] = dac[i];
                currentP[i] = current[i];
                monitorP[i] = monitor[i];
            }
            // Once the profile reaches the configured number of points, the PID setup is re-read
            // on the next poll.
            if (count >= I200.pidSetup.profilePoints)
            {
                _pidSetupFlag = true;
            }

            BeginInvokeSafe(delegate
            {
                CurrentPlot.PlotXY(dacP, currentP);
                MonitorPlot.PlotXY(dacP, monitorP);
                ProfilePlot.AutoScaleX();
            });
        }

        private void I200_GetPidIn(VALBEZA_I200Board.DevicePidData pidData)
        {
            // Tracking error as a percentage of _pidScale: with target 10, actual 9 and scale 1,
            // the stored value is 100 * (10 - 9) / 1 = 100.
            double error = (((double)pidData.currentTarget - (double)pidData.currentActual) / _pidScale);

            _pidDataError.Add(100 * error);
            _pidOutput.Add((double)pidData.dacActual);

            // plot
            double[] x = new double[_pidDataError.Count];
            // The plot arrays are built here, before posting to the UI thread, so the delegate
            // never reads the lists while the next packet changes them.
            double[] y = new double[_pidDataError.Count];
            double[] dac = new double[_pidDataError.Count];

            for (int i = 0; i < _pidDataError.Count; i++)
            {
                x[i] = (double)i;
                y[i] = _pidDataError[i];
                dac[i] = _pidOutput[i];
            }
            // The trim happens after the copy, so a plot can show up to PidMaxPlot points, and the
            // lists settle at PidMaxPlot - 1 between packets.
            if (_pidDataError.Count >= PidMaxPlot)
            {
                _pidDataError.RemoveAt(0);
                _pidOutput.RemoveAt(0);
            }

            BeginInvokeSafe(delegate
            {
                PIDActualCurrent.Value = pidData.currentActual;
                PIDTargetCurrent.Value = pidData.currentTarget;
                PIDErrorSum.Value = pidData.errorSum;
                PIDFollowError.Value = pidData.followingError;
                ProfilePlot.Plots[0].PlotXY(x, y);
                ProfilePlot.Plots[1].PlotXY(x, dac);
            });
        }

        private void I200_GetPidSetupIn(VALBEZA_I200Board.DevicePidSetup pidSetup)
        {
            BeginInvokeSafe(delegate
            {
                SettingValues = true;
                // A data mode beyond the combo's items leaves the current selection unchanged
                // instead of throwing.
                if (pidSetup.dataMode < PIDMode.Items.Count)
                    PIDMode.SelectedIndex = pidSetup.dataMode;
                PIDRate.Value = pidSetup.rate;
                PIDLowDacLimit.Value = pidSetup.dacLowLimit;
                PIDHighDacLimit.Value = pidSetup.dacHighLimit;
                PIDkProp.Value = pidSetup.kP;
                PIDkIntegral.Value = pidSetup.kI;
                PIDI1I2LowLimit.Value = pidSetup.I1I2LowLimit;
                PIDReference.Value = pidSetup.reference;
                PIDPoints.Value = pidSetup.profilePoints;
                PIDStartDAC.Value = pidSetup.profileDacLowLimit;
                PIDStopDAC.Value = pidSetup.profileDacHighLimit;
                SettingValues = false;
            });
        }

		private void I200_ExternalBiasIn(VALBEZABoard.ErrorCodes errorCode, float data)
		{
			if (errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				UpdateExternalBias(data);
			}
		}
		
		private void I200_SetMaxBiasIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// Re-reads the configuration whatever the reply, so ExternalBiasMax always shows the
			// board's stored limit.
			Board.GetConfiguration();
		}
		
		private void I200_SetOutputVoltageIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if (errorCode != VALBEZABoard.ErrorCodes.noError)
				Board.GetOutput();
		}

        /// <summary>
        /// Status In gets device information and status, overwrite it to give more detail
        /// </summary>
        public void I200_StatusIn(uint triggerCount, VALBEZA_I200Board.DeviceDigital digital)
        {
            BeginInvokeSafe(delegate
            {
                // The trigger count passed with the status is not shown here; TriggerCount is
                // updated from channel data in DisplayValues.
                MeasuringLED.Value = digital.measuring;
                TriggeringLED.Value = digital.triggering;
                GatedLED.Value = digital.gate;
                FastModeLED.Value = digital.fastmode;
                OptoA.Value = digital.actuatorA;
                OptoB.Value = digital.actuatorB;
            });
        }

        protected override void ChannelReadback(IIDeviceDataOut data)
        {
            /*
             * I200 averages and plots the normalized value per second.
             * Average = (1 - 1/floor(Averaging / period)) * Last + (1 / floor(Averaging / period)) * Current
             */

            double timeMs;
            // Example with _averaging 4: average = 0.75, so each new value gets weight 0.25.
            // Starting from 0, a steady reading of 8 gives 2, then 3.5, then 4.625.
            double currentNormal;

            double average;

            // A zero trigger count means no measurement has been taken yet, so nothing is
            // averaged, shown or plotted.
            if (data.triggerCount == 0)
                return;

            // normalize the value
            timeMs = 1;

            // Only current mode divides by the reported time. A zero time is replaced by 1 so the
            // division cannot blow up. Charge mode divides by 1 and keeps the raw value.
            if (Mode == ElectrometerMode.Current)
            {
                timeMs = data.time;
                if (timeMs == 0)
                {
                    timeMs = 1;
                }
            }

            average = 1 - (1.0 / (double)_averaging);
            for (int i = 0; i < 2; i++)
            {
                currentNormal = (double)data.data[i] / timeMs;

                // calculate the average
                if (ResetAverage)
                {
                    AvgVal[i] = currentNormal;
                }
                else
                {
                    // Exponential average: with average 0 (at _averaging 1) this keeps only
                    // currentNormal.
                    AvgVal[i] = (1 - average) * currentNormal + average  * AvgVal[i];
                }

                // check for and average reset, divide by zero
                if (double.IsNaN(AvgVal[i]))
                {
                    AvgVal[i] = 0;
                }

                // zero the readback offset
                if (Zeroing)
                {
                    // Zeroes store the averaged, normalised value, so offsets are in the same
                    // units that the display and the plot subtract them from.
                    Zeroes[i] = AvgVal[i];
                }
            }

            if (Zeroing)
            {
                BeginInvokeSafe(delegate
                {
                    ZeroedLED.Value = true;
                });
                // The flags are cleared only after both channels are handled, so each request
                // applies to exactly one sample on both channels.
                Zeroing = false;
            }

            if (ResetAverage)
            {
                ResetAverage = false; 
            }

            // Runs before the subsample step below, which rewrites data.data in place.
            DisplayValues(data);

            // Plotting happens once per new trigger; repeated readbacks of the same trigger only
            // refresh the averages and display.
            if (LastTriggerCount != data.triggerCount)
            {
                // I200 ONLY
                // skip data
                bool subSampled = false;
                // Subsample differencing applies only in current mode, with more than one
                // subsample and trigger points at UInt32.MaxValue.
                if (I200.output.subSamples > 1 && 
					I200.output.triggerPoints == UInt32.MaxValue && 
					Mode == ElectrometerMode.Current)
                {
                    // With 4 subsamples, triggers 1, 5, 9 start groups and are stored as they are.
                    // Triggers 2–4 become the change from the previous raw reading, which turns
                    // cumulative readings into per-subsample amounts.
                    if ((data.triggerCount - 1) % I200.output.subSamples == 0)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            _dataLast[i] = data.data[i];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            float temp = data.data[i];

                            data.data[i] -= _dataLast[i];
                            _dataLast[i] = temp;
                        }
                    }

                    // Each subsample spans period / subSamples. For example, period 0.1 with 4
                    // subsamples gives 0.025, which divides each subsample's own amount below.
                    timeMs = I200.output.period / I200.output.subSamples;
                    subSampled = true;
                }

                double[] scopeData;
                scopeData = new double[AvgVal.Length];
                for (int i = 0; i < AvgVal.Length; i++)
                {
                    // Subsampled, the plot takes each subsample's own charge over the subsample time.
                    scopeData[i] = (subSampled ? data.data[i] / timeMs : AvgVal[i]) - Zeroes[i];
                }
                BeginInvokeSafe(delegate
                {
                    Scope.PlotData(scopeData);
                });

                // Recorded only after plotting, so a later readback with the same trigger count is
                // not plotted again.
                LastTriggerCount = data.triggerCount;
            }
        }

        void DisplayValues(IIDeviceDataOut data)
        {
            // Limits control refreshes to one every 200 ms; samples in between still feed the
            // averages and the plot.
            if (((HighResClock.TicksToMs(HighResClock.NowTicks) - updateTime)) < 200)
                return;
            updateTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            BeginInvokeSafe(delegate
            {
                TriggerCount.Value = data.triggerCount;
                Time1.Value = data.time;

                if (DisplayChecks[0].Checked)
                {
                    // Unchecked channels keep their last displayed value.
                    Current1.Value = (AvgVal[0] - Zeroes[0]) * scaleFactor;
                }

                if (DisplayChecks[1].Checked)
                {
                    Current2.Value = (AvgVal[1] - Zeroes[1]) * scaleFactor;
                }
            });
        }
		#region ------------------------------------- Basic Thread Functions ------------------------------

		public override void InitializeThreads()
		{
			base.InitializeThreads();

			// The update flag must be true before Start, or UpdateLoop's while condition would end
			// the thread at once.
			UpdateThread = new System.Threading.Thread(UpdateLoop);
			update = true;
			UpdateThread.Start();

			if (PSIApp.TesterMode)
			{
				VALBEZABoard[] M10s, B10s;
				// GetAllBoards gives null when the system has none of a type.
				M10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10) ?? new VALBEZABoard[0];
				B10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_B10) ?? new VALBEZABoard[0];

				BeginInvokeSafe(delegate
				{
					// The M10s and B10s the tester can use
					AvailableM10Combo.Items.Clear();
					AvailableM10Combo.Items.AddRange(M10s);
					AvailableB10Combo.Items.Clear();
					AvailableB10Combo.Items.AddRange(B10s);

					// if a connection path exists, remove
					PSIApp.SelectedSystem.ClearConnections();
					
					foreach (VALBEZA_M10Board M10 in M10s)
					{
					    // Each board gets routes in both directions, so traffic flows from it to
					    // the I200 and from the I200 back to it.
					    PSIApp.SelectedSystem.Connect(M10, 7, I200, 5);
					    PSIApp.SelectedSystem.Connect(I200, 5, M10, 7);
					}
					
					foreach (VALBEZA_B10Board B10 in B10s)
					{
					    PSIApp.SelectedSystem.Connect(B10, 0xFF, I200, 5);
					    PSIApp.SelectedSystem.Connect(I200, 5, B10, 0xFF);
					}
				});
			}
		}

		private void UpdateLoop()
		{
			int num = 0;

			// Get initial board values
			I200.GetValue();
			I200.GetConfiguration();
			I200.GetOutput();
            I200.GetPidSetup();

			while (update)
			{
				// PidMaxPlot serves as the poll interval in milliseconds here, as well as the PID
				// history length in I200_GetPidIn.
				System.Threading.Thread.Sleep(PidMaxPlot);

                // sendIO not set by BMB Heart Beat
				if ((I200.sendIO == true) && (I200.Connected == true) && (I200.Pending == false))
				{
					// Post-increment makes passes 0, 10, 20 and so on fetch bias and monitor, one
					// pass in ten.
					if(((num++) % 10) == 0)
					{
                        // Board has no hardware level heart beat, so get external bias as heart beat.
						I200.GetExternalBias();
                        I200.GetMonitorVoltage();

                        // The PID setup is re-read while _pidSetupFlag is set. The flag is raised
                        // by output, PID and profile replies and is never cleared in this class.
                        if (_pidSetupFlag == true)
                        {
                            I200.GetPidSetup();
                        }
					}

                    // PID and profile data are fetched on every eligible pass, not just one in
                    // ten, while their enables are on.
                    if (I200.isPidEnabled())
                    {
                        I200.GetPid();
                    }
                    if (I200.isProfileEnabled())
                    {
                        I200.GetProfile();
                    }
				}
			}
		}

		#endregion
		
		public void UpdateExternalBias(float bias)
		{
			BeginInvokeSafe(delegate
			{
				ExternalBiasReadback.Value = bias;
			});
		}

		#region ------------------------------------- Events ------------------------------

		// Set Reset Times
		private void ResetTimeInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (SettingValues)
			{
				return;
			}
			else
			{
				// Any one of the five timing fields sends all five together, so each change
				// resends the current values of the others.
				SetResetTime();
				// Re-reading the setup brings the reset timing readbacks back from the board.
				I200.GetSetup();
			}
		}

		private void SettleTimeInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (SettingValues)
			{
				return;
			}
			else
			{
				SetResetTime();
				I200.GetSetup();
			}
		}

		private void SetupTimeInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (SettingValues)
			{
				return;
			}
			else
			{
				SetResetTime();
				I200.GetSetup();
			}
		}

		private void Sw1TimeFrontInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (SettingValues)
			{
				return;
			}
			else
			{
				SetResetTime();
				I200.GetSetup();
			}
		}

		private void Sw1TimeBackInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (SettingValues)
			{
				return;
			}
			else
			{
				SetResetTime();
				I200.GetSetup();
			}
		}

		private void SetResetTime()
		{
            if (!SettingValues)
            {
                // The inputs are cast straight to UInt16 and byte to fit the board command's field
                // sizes.
                I200.SetResetTime((UInt16)ResetTimeInput.Value, (UInt16)SettleTimeInput.Value, (UInt16)SetupTimeInput.Value,
                    (byte)Sw1TimeFrontInput.Value, (byte)Sw1TimeBackInput.Value);
            }
		}

		// Update calibration GUI
		private void UpdateCalibration(VALBEZA_I200Board.DeviceCalibration calibration)
        {
            BeginInvokeSafe(delegate
            {
                // gain[capacitor, channel]
                CalGain0_0.Value = calibration.gain[0, 0];
                // The validity LEDs take valid[0] and valid[1]; the second capacitor's gains are
                // shown without LEDs of their own.
                Calibrated0LED.Value = calibration.valid[0];

                CalGain0_1.Value = calibration.gain[0, 1];
                Calibrated1LED.Value = calibration.valid[1];

                CalGain1_0.Value = calibration.gain[1, 0];
                CalGain1_1.Value = calibration.gain[1, 1];
            });
        }
        private void IntegrationPeriodCombo_UserChangeEvent()
        {
            if (!SettingValues)
            {
                SetIntegrationPeriod();
            }
        }

		private void SetIntegrationPeriod()
		{
            // The combo holds either free text or a preset item. Text with no "s" is parsed as a
            // number. Text with "s" is taken as a preset, and the selected item's value is used.
            if (!SettingValues)
            {
                float value = 0;

                // kludge, this control's also a fricken combo
                try
                {
                    if (IntegrationPeriodCombo.Text.IndexOf("s") < 0)
                    {
                        value = System.Convert.ToSingle(IntegrationPeriodCombo.Text);
                    }
                    else
                    {
                        value = (float)((AddValue)IntegrationPeriodCombo.SelectedItem).Value;
                    }

                    SettingValues = true;
                    // Rewrites the text in E3 form under SettingValues, so the change does not
                    // re-enter this method. For example, "0.001" becomes "1.000E-003".
                    IntegrationPeriodCombo.Text = String.Format("{0:E3}", value);
                    SettingValues = false;

                }
                catch (Exception ex)
                {
                    valbezaForm.displayException(new valbezaException("Error formatting number", ex));
                    SettingValues = true;
                    // On a bad entry the text goes back to the board's last reported period, and
                    // no command is sent.
                    IntegrationPeriodCombo.Text = String.Format("{0:E3}", (double)I200.output.period);
                    SettingValues = false;
                    return;
                }

                // The current subsample count goes with every period command.
                I200.SetIntegrationPeriod((float)value, (byte)SubsamplesInput.Value);
            }
		}

        private void RangeCombo_UserChangeEvent()
        {
            if (!SettingValues)
            {
                SetRange();
            }
        }
        private void SetPlotRange()
        {
            double range;
            range = I200.output.range;
            if (Mode != ElectrometerMode.Current)
            {
                // In charge mode the plot limit is the current range times the integration period.
                // For example, range 2E-9 with period 0.5 gives a scale of ±1E-9.
                range *= I200.output.period;
            }
            Scope.SetRange(-range, range);
        }
        private void SetRange()
        {
            if (!SettingValues)
            {
                float value = 0;

                // kludge, this control's also a fricken combo
                try
                {
                    // Same rule as the period combo, with "A" marking a preset range item instead
                    // of "s".
                    if (RangeCombo.Text.IndexOf("A") < 0)
                    {
                        value = System.Convert.ToSingle(RangeCombo.Text);
                    }
                    else
                    {
                        value = (float)((AddValue)RangeCombo.SelectedItem).Value;
                    }

                    SettingValues = true;
                    RangeCombo.Text = String.Format("{0:E3}", value);
                    SettingValues = false;

                }
                catch (Exception)
                {
                    valbezaForm.displayException(new valbezaException("Error formatting number"));
                    SettingValues = true;
                    // On a bad entry the text goes back to the board's last reported range, and no
                    // command is sent.
                    RangeCombo.Text = String.Format("{0:E3}", (double)I200.output.range);
                    SettingValues = false;
                    return;
                }

                I200.SetRange((float)value, (byte)SubsamplesInput.Value);
            }
        }

        private void SubsamplesInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues)
			{
				// Changing only the subsample count resends the board's current period with the
				// new count.
				I200.SetIntegrationPeriod(I200.output.period, (byte)SubsamplesInput.Value);
			}
		}
		
		private void AccumulateCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!SettingValues)
            {
                // The combo index is sent as the mode byte: index 0 is current mode, matching
                // accumulation 0 in I200_DeviceOutputIn.
                I200.SetDeviceMode((byte)AccumulateCombo.SelectedIndex);
			}
		}

		private void CapacitorCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!SettingValues)
			{
				// The combo index is sent as the capacitor number, the same index decoded from
				// output.capacitor on readback.
				I200.SetCapacitor((byte)CapacitorCombo.SelectedIndex);
				I200.GetSetup();
			}
		}

		private void ExternalBiasMax_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues)
			{
				I200.SetBias(VALBEZA_I200Board.StandardBSMessageCodes.cmdSetExtBiasMax, (short)ExternalBiasMax.Value);
			}
		}

		private void ExternalBias_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			if (!SettingValues)
			{
				I200.SetBias(VALBEZA_I200Board.StandardBSMessageCodes.cmdSetExtBias, (short)ExternalBias.Value);
			}
		}

		private void TriggerSourceCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!SettingValues)
			{
				byte triggerSource;
				// Set Trigger Source
				switch (TriggerSourceCombo.Text)
				{
					// Unrecognised text is sent as source 1, Internal.
					default:
					case "Internal":
						triggerSource = 1;
						break;
					case "External Start":
						triggerSource = 2;
						break;
					case "External Start Stop":
						triggerSource = 5;
						break;
					case "External Start Hold":
						triggerSource = 6;
						break;
				}
                I200.SetTriggerSource(triggerSource);
				I200.GetSetup();
			}
		}

		private void RisingEdgeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (!SettingValues)
			{
				// Both radio buttons raise CheckedChanged on a switch. Acting only on the checked
				// one sends one polarity command per change.
				if (RisingEdgeRadioButton.Checked)
				{
					I200.SetGatePolarity(true);
					I200.GetSetup();
				}
			}
		}

		private void FallingEdgeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (!SettingValues)
			{
				if (FallingEdgeRadioButton.Checked)
				{
					I200.SetGatePolarity(false);
					I200.GetSetup();
				}
			}
		}

		private void TriggerPointsInfiniteButton_Click(object sender, EventArgs e)
		{
			// Sets the input to infinite; whether a command follows depends on the control raising
			// its change event.
			TriggerPointsInput.SetInfinite();
		}

		private void TriggerPointsInput_UserChangeEvent(bool valid)
		{
			if (!SettingValues)
			{
				if (valid)
				{
					I200.SetTriggerPoints(TriggerPointsInput.Value);
					I200.GetSetup();
				}
				else
				{
					valbezaForm.displayException(new valbezaException("Error formatting number"));
				}
			}
		}
		
		private void CalibrateButton_Click_1(object sender, EventArgs e)
		{
			if (!SettingValues)
			{
				// Calibration only runs after the user confirms, because it overwrites the stored
				// factors.
				if (DialogResult.Yes == MessageBox.Show("The automatic internal calibration routine will replace the existing calibration factors. Continue?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
				{
					// Calibrate(false) runs the calibration. The Clear button calls the same
					// method with true.
					I200.Calibrate(false);
				}
			}
		}

		private void CalibrationRecallButton_Click(object sender, EventArgs e)
		{
			I200.RecallCalibration();
			userCalibration = true;
		}
		
		private void CalibrationSaveButton_Click(object sender, EventArgs e)
		{
			I200.SaveCalibration();
		}

		private void CalibrationClearButton_Click(object sender, EventArgs e)
		{
			I200.Calibrate(true);
		}

		// The tester's M10 and B10 are the ones picked on the Test page.
		private void AvailableM10Combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combos hold board objects, so the selected item is cast back to its board type
			// for the tester.
			valbeZa_I200BoardTester1.SetM10((VALBEZA_M10Board)AvailableM10Combo.SelectedItem);
		}

		private void AvailableB10Combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			valbeZa_I200BoardTester1.SetB10((VALBEZA_B10Board)AvailableB10Combo.SelectedItem);
		}
		#endregion
	}
}
