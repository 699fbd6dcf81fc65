namespace PrivoVan.PSI.Boards.UI
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using NationalInstruments.UI;
    using PrivoVan.PSI.Loops;
    using PrivoVan.UI.WindowsForms;

    /// <summary>
    /// Class that handles the electrometer UI.
    /// </summary>
    public partial class VALBEZA_I400BoardUI : VALBEZA_IBoardUI
    {
        #region Clock Frequency Selection & Range Selection

		/// <summary>
		/// Initialize the addable current times.
		/// </summary>
		private void InitializeCurrentTimes()
		{
			CurrentTimes = new ArrayList();

			CurrentTimes.Add(new AddValue("1 ps", 1.0E-12));
			CurrentTimes.Add(new AddValue("10 ps", 1.0E-11));
			CurrentTimes.Add(new AddValue("100 ps", 1.0E-10));
			CurrentTimes.Add(new AddValue("1 ns", 1.0E-9));
			CurrentTimes.Add(new AddValue("10 ns", 1.0E-8));
			CurrentTimes.Add(new AddValue("100 ns", 1.0E-7));
			CurrentTimes.Add(new AddValue("1 us", 1.0E-6));
			CurrentTimes.Add(new AddValue("10 us", 1.0E-5));
			CurrentTimes.Add(new AddValue("100 us", 1.0E-4));
			CurrentTimes.Add(new AddValue("1 ms", 1.0E-3));
			CurrentTimes.Add(new AddValue("10 ms", 1.0E-2));
			CurrentTimes.Add(new AddValue("100 ms", 1.0E-1));
			CurrentTimes.Add(new AddValue("1 s", 1.0));
			CurrentTimes.Add(new AddValue("10 s", 10.0));
			CurrentTimes.Add(new AddValue("100 s", 100.0));
		}


		/// <summary>
		/// Get periods between minimum and maximum.
		/// </summary>
		/// <param name="List"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <returns></returns>
		private AddValue[] GetRangeTimeList( ArrayList List, double min, double max)
		{
			int			minIndex	= 0;
			int			maxIndex	= 0;
			double		minDiff		= double.MaxValue;
			double		maxDiff		= double.MaxValue;

			// Each bound independently picks the entry with the smallest absolute distance.
			// Because the comparison is strict, a tie keeps the earlier, smaller entry.
			for(int i = 0; i < List.Count; i++)
			{
				//get looking for minimum
				if(Math.Abs(((AddValue)List[i]).Value - min) < minDiff)
				{
					minDiff = Math.Abs(((AddValue)List[i]).Value - min);
					minIndex = i;
				}

				//get looking for maximum
				if(Math.Abs(((AddValue)List[i]).Value - max) < maxDiff)
				{
					maxDiff = Math.Abs(((AddValue)List[i]).Value - max);
					maxIndex = i;
				}
			}

			//transfer the ArrayList to an array
			AddValue[] array1 = (AddValue[]) List.ToArray(new AddValue("", 0.0).GetType());

			//Create the new array which is only valid between the appropriate values
			AddValue[] array2 = new AddValue[maxIndex - minIndex + 1];

			//copy the correct portion of array1 into array2
			Array.Copy(array1, minIndex, array2, 0, array2.Length);

			//return the result
			return array2;
		}


		/// <summary>
		/// Updates the PeriodCombo and RangeCombo comboboxes.
		/// <para>Intended to be invoked.</para>
		/// </summary>
		private void GenerateSelectableRanges()
		{
            //there is a chance to get here without a capacitor object
            //if this is true we request new values from the device
            if (I400.value.capacitor == null)
            {
                I400.GetValue(PSIMessageConcurrency.Unique, PSIMessagePriority.Normal);
                I400.GetOutput(PSIMessageConcurrency.Unique, PSIMessagePriority.Normal);
            }
            else
            {
		        // The capacitor table is indexed by the selected capacitor, so both must be
		        // present. For example, a capacitance of 10 gives ranges from 1E-11 to 1E-6, which
		        // admits the 10 pA to 1 uA entries.
		        int capacitance = this.I400.value.capacitor[(int)this.I400.output.capacitor];

                double minRange = capacitance*1E-12;
                double maxRange = capacitance*1E-7;


                //updates range combo box
                BeginInvokeSafe(delegate
                                 {
						
                                     // Index 1 is selected before the list is cleared.
                                     // SettingValues is raised around the selection so that the
                                     // range change handler does not send a second range to the
                                     // device.
                                     if (RangeCombo.Items.Count > 1)
                                     {
                                         try
                                         {
                                             //use ignoreEvents to temporarily store the old value
                                             bool ignoreEvents = SettingValues;

                                             SettingValues = true;
                                             RangeCombo.Text = RangeCombo.Items[1].ToString();
                                             RangeCombo.SelectedIndex = 1;
                                             SettingValues = ignoreEvents;
                                         }
                                         catch (Exception exception)
                                         {
                                             valbezaForm.displayException(new valbezaException("Error switching range values",
                                                                                       exception));
                                         }
                                         finally
                                         {
                                             // This runs even if the selection throws, so the
                                             // device is always told the new minimum range
                                             // whenever the combo held more than one item.
                                             this.I400.SetRange((float) minRange, (byte) SubsamplesInput.Value);
                                         }
                                     }

                                     // Only table entries between minRange and maxRange inclusive
                                     // are offered. minRange and maxRange are captured from this
                                     // call, not read again when the delegate runs.
                                     RangeCombo.RemoveAll();
								
                                     //the RangeCombo object shows A/D counts but selection references readback values
                                     for (int k = 0; k < CurrentRanges.Count; k++)
                                     {
                                         AddValue v = ((AddValue) CurrentRanges[k]);
                                         if (minRange <= v.Value && maxRange >= v.Value)
                                         {
                                             RangeCombo.AddItems(v);
                                         }
                                     }

                                 });

		        double minClock = capacitance * 10E-6;
		        double maxClock = capacitance;

                // The period list snaps to the nearest entries rather than filtering, so its ends
                // always come from the table. For example, a capacitance of 10 gives a minClock of
                // 1E-4 (10E-6 is 1E-5) and a maxClock of 10, which yields the 100 us to 10 s
                // entries.
                AddValue[] periods = GetRangeTimeList(CurrentTimes, minClock, maxClock);

                //update clock combo
                BeginInvokeSafe(delegate
                                         {
								

                                             if (IntegrationPeriodCombo.Items.Count > 1)
                                             {
                                                 try
                                                 {
                                                     //use ignoreEvents to temporarily store the old value
                                                     bool ignoreEvents = SettingValues;

                                                     SettingValues = true;
                                                     IntegrationPeriodCombo.Text = IntegrationPeriodCombo.Items[1].ToString();
                                                     IntegrationPeriodCombo.SelectedIndex = 1;
                                                     SettingValues = ignoreEvents;
                                                     // This is called after SettingValues is restored, so
                                                     // it only sends a period if SettingValues was
                                                     // already false on entry.
                                                     SetIntegrationPeriod();
                                                 }
                                                 catch (Exception exception)
                                                 {
                                                     // SettingValues is forced false here rather than
                                                     // restored, because the exception may have left it
                                                     // raised.
                                                     SettingValues = false;
                                                     valbezaForm.displayException(new valbezaException("Error switching range values",
                                                                                               exception));
                                                 }
                                             }

                                             //show the allowable range of integration periods
                                             IntegrationPeriodCombo.RemoveAll();
                                             IntegrationPeriodCombo.AddItems(periods);

                                         }
                    );
            }
		}


        #endregion 

        #region Connection Pin-Outs

		/// <summary>
		/// Connect a name in the UI to a selected connection. Delegats to base and does I400 specific
		/// initialization and monitoring actions.
		/// </summary>
		public override void ConnectIn(VALBEZABoard.PSI_CONNECT connection)
		{
			//delegate (the board is on its loop from discovery; there is nothing more to connect)
			base.ConnectIn(connection);
			
			

		}


		/// <summary>
		/// Handle device extra events: the HV supplies' calibration (offset and gain).
		/// </summary>
		private void I400_DeviceExtraIn(VALBEZA_I400Board.DeviceExtra extra)
		{
			BeginInvokeSafe(delegate
			{
				//use ignoreEvents to temporarily store the old value
				bool ignoreEvents = SettingValues;

				// Shown with SettingValues raised, so the change handlers do not send them back.
				SettingValues = true;
				SignalInputOffset.Value = extra.hvOffsetSignal;
				SignalInputGain.Value = extra.hvGainSignal;
				ExternalInputOffset.Value = extra.hvOffsetExternal;
				ExternalInputGain.Value = extra.hvGainExternal;
				SettingValues = ignoreEvents;
			});
		}

		#endregion
		#region Gauges


		/// <summary>
		/// Update the temperature readback. Used as a callback.
		/// </summary>
		/// <param name="errorCode"></param>
		/// <param name="temperature"></param>
		public void UpdateTemperature(VALBEZABoard.ErrorCodes errorCode, float temperature)
		{
			BeginInvokeSafe(delegate{Temperature.Value = temperature;});
			
		}


		/// <summary>
		/// Update the pressure readback. Used as a callback. 
		/// </summary>
		/// <param name="errorCode"></param>
		/// <param name="pressure"></param>
		public void UpdatePressure(VALBEZABoard.ErrorCodes errorCode, float pressure)
		{
			//the electrometer only can read pressures up to 5
			if(pressure <= 5)
				BeginInvokeSafe(delegate{Pressure.Value = pressure;});
            else
				BeginInvokeSafe(delegate{Pressure.Value = 5;});
		}


        /// <summary>
        /// Update the monitor readback. Used as a callback.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="voltage"></param>
        public void UpdateMonitorVoltage(VALBEZABoard.ErrorCodes errorCode, float voltage)
        {
            BeginInvokeSafe(delegate { MonitorVoltage.Value = voltage; });
        }


        /// <summary>
        /// Update the signal bias readback. Used as a callback.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="bias"></param>
        public void UpdateSignalBias(VALBEZABoard.ErrorCodes errorCode, float bias)
        {
            BeginInvokeSafe(delegate{SignalBiasReadback.Value = SignalBiasReadbackFront.Value = bias;});
        }


        /// <summary>
        /// Update the external bias readback. Used as a callback.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="bias"></param>
        public void UpdateExternalBias(VALBEZABoard.ErrorCodes errorCode, float bias)
        {
            BeginInvokeSafe(delegate{ExternalBiasReadback.Value = ExternalBiasReadbackFront.Value = bias;});
        }


		/// <summary>
		/// Open or close the digital channel.
		/// </summary>
		private void IOButton_Click(object sender, System.EventArgs e)
		{
			I400.sendIO = !I400.sendIO;
		}

		#endregion
		#region Calibration

		/// <summary>
		/// Calibrate the electrometer.
		/// </summary>
		private void CalibrateButton_Click(object sender, System.EventArgs e)
		{
			// check to see if the user wants to calibrate first
			if(MessageBox.Show("The automatic internal calibration routine will replace the existing calibration factors. Continue?", "WARNING", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				I400.Calibrate();
				// userCalibration is set only after the user confirms the prompt.
				userCalibration = true;
			}
		}


		/// <summary>
		/// Modifiy the signal input bias. Sends a new bias to the device.
		/// </summary>
		private void SignalBias_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
                // The bias value is cast to short, so any fractional part of the control value is
                // dropped before it is sent.
                this.I400.SetBias(VALBEZA_I400Board.StandardBSMessageCodes.SIGNAL_BIAS, (short)this.SignalBias.Value);
				
			}
		}


			
		/// <summary>
		/// Modify the  external input bias. Sends a new bias to the device.
		/// </summary>
		private void ExternalBias_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
                this.I400.SetBias(VALBEZA_I400Board.StandardBSMessageCodes.EXTERN_BIAS, (short)this.ExternalBias.Value);
                this.I400.GetExtra(PSIMessageConcurrency.Unique, PSIMessagePriority.Low);
                
			}
		}


		/// <summary>
		/// Modify the current input offset. Sends a new offset to the device.
		/// </summary>
		private void SignalInputOffset_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues && I400 != null)
			{
                // All four calibration values are always sent together, so changing one control
                // resends the other three as currently shown.
                this.I400.SetCalibrationHV((short)this.SignalInputOffset.Value, (float)this.SignalInputGain.Value,
                    (short)this.ExternalInputOffset.Value, (float)this.ExternalInputGain.Value);
                this.I400.GetExtra(PSIMessageConcurrency.Unique, PSIMessagePriority.Low);
			}
		}


		/// <summary>
		/// Modify the current input gain. Sends a new gain to the device.
		/// </summary>
		private void SignalInputGain_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues && I400 != null)
			{
                this.I400.SetCalibrationHV((short)this.SignalInputOffset.Value, (float)this.SignalInputGain.Value,
                   (short)this.ExternalInputOffset.Value, (float)this.ExternalInputGain.Value);
                this.I400.GetExtra(PSIMessageConcurrency.Unique, PSIMessagePriority.Low);
			}
		}
		

		/// <summary>
		/// Modify the external input offset. Sends a new offset to the device.
		/// </summary>
		private void ExternalInputOffset_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues && I400 != null)
			{
                this.I400.SetCalibrationHV((short)this.SignalInputOffset.Value, (float)this.SignalInputGain.Value,
                   (short)this.ExternalInputOffset.Value, (float)this.ExternalInputGain.Value);
                this.I400.GetExtra(PSIMessageConcurrency.Unique, PSIMessagePriority.Low);
			}
		}


		/// <summary>
		/// Modify the external input gain. Sends a new gain to the device.
		/// </summary>
		private void ExternallInputGain_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues && I400 != null)
			{
                this.I400.SetCalibrationHV((short)this.SignalInputOffset.Value, (float)this.SignalInputGain.Value,
                   (short)this.ExternalInputOffset.Value, (float)this.ExternalInputGain.Value);
			}
		}


		private void CalibrateButton_Click_1(object sender, System.EventArgs e)
		{
			if(!SettingValues)
			{
				I400.Calibrate();
			}
		}


		private void CalibrationDefaultsButton_Click_1(object sender, System.EventArgs e)
		{
			if(!SettingValues)
			{
				// Factory defaults clear userCalibration, while recalling the stored calibration
				// sets it.
				if(FactoryCalRadio.Checked)
				{
					I400.CalibrateFactory();
					userCalibration			= false;
				}
				else
				{
					I400.RecallCalibration();
					userCalibration			= true;
				}
			}
		}
		#endregion
		#region Data Logging


		/// <summary>
		/// Begin an electrometer sweep. Used for the casual initiate button.
		/// </summary>
		protected override void InitiateButton_Click(object sender, System.EventArgs e)
		{
			I400.Initiate();
		}


		/// <summary>
		/// Change the electrometer mode.
		/// </summary>
		private void ModeSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo index is cast straight to ElectrometerMode, so the item order must match
			// the enum order.
			this.Mode			= (ElectrometerMode)ModeSelectCombo.SelectedIndex;

			switch(Mode)
			{
				case ElectrometerMode.Current:
				{
					// The five unit labels must stay in the same positions as the scale factors in
					// UpdateScaling: index 0 is pico (1E12) and index 4 is the base unit (1).
					ScalingSelectCombo.Items[0]			= "pA";
					ScalingSelectCombo.Items[1]			= "nA";
					ScalingSelectCombo.Items[2]			= "uA";
					ScalingSelectCombo.Items[3]			= "mA";
					ScalingSelectCombo.Items[4]			= "A";

					break;
				}
				case ElectrometerMode.Charge:
				{
					ScalingSelectCombo.Items[0]			= "pC";
					ScalingSelectCombo.Items[1]			= "nC";
					ScalingSelectCombo.Items[2]			= "uC";
					ScalingSelectCombo.Items[3]			= "mC";
					ScalingSelectCombo.Items[4]			= "C";
					break;
				}
			}
			UpdateScaling();
		}

		#endregion 

		/// <summary>
		/// Save the current calibration to the device.
		/// </summary>
		private void CalibrationSaveButton_Click(object sender, System.EventArgs e)
		{
			I400.SaveCalibration(FactoryCalRadio.Checked);
		}

		#region Bias Controlouts

		/// <summary>
		/// Change the range of allowable external biases.
		/// </summary>
		private void ExternalBiasMax_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
                this.I400.SetBias(VALBEZA_I400Board.StandardBSMessageCodes.EXTERN_MAX, (short)ExternalBiasMax.Value);
			}
		}
		

		/// <summary>
		/// Change the range of allowable sources.
		/// </summary>
		private void SignalBiasMax_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
                this.I400.SetBias(VALBEZA_I400Board.StandardBSMessageCodes.SIGNAL_MAX, (short)SignalBiasMax.Value);
			}
		}
		#endregion 

		#region Utilities


		/// <summary>
		/// Set the internal calibration current channel.
		/// </summary>
		private void CalCurrentSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			if(!SettingValues)
			{
				// With the LED on, channel 0 is sent; otherwise the value of the channel control
				// is sent.
				if(CalCurrentLED.Value)
					I400.SetCalibrationCurrentChannel(0);
				else
					I400.SetCalibrationCurrentChannel((byte)CalCurrentChannel.Value);
			}
		}
		#endregion 

		#region Current Readouts


		/// <summary>
		/// Update the measurement readbacks based on the units selected.
		/// </summary>
		private void UpdateScaling()
		{
			bool baseCurrent				= false;

			// get the scaling factor
			switch(ScalingSelectCombo.SelectedIndex)
			{
				case 0:
				{
					scaleFactor = 1E12;
					break;
				}
				case 1:
				{
					scaleFactor = 1E9;
					break;
				}
				case 2:
				{
					scaleFactor = 1E6;
					break;
				}
				case 3:
				{
					scaleFactor = 1E3;
					break;
				}
				case 4:
				{
					scaleFactor = 1;
					baseCurrent = true;
					break;
				}
			}

			// update read backs
			for(int i = 0; i < CurrentReadbacks.Length; i++)
			{
				if(baseCurrent)
				{
					// The base unit shows small values, so scientific notation with 4 digits is
					// used. The prefixed units use 3 decimals.
					CurrentReadbacks[i].FormatMode		= NumericFormatMode.CreateScientificMode(4);
				}
				else
				{
					CurrentReadbacks[i].FormatMode		= NumericFormatMode.CreateSimpleDoubleMode(3);
				}
			}
			
			// scattergram scaling
			if(baseCurrent)
			{
				SplitCurrent1.FormatMode				= NumericFormatMode.CreateScientificMode(4);
				SplitCurrent2.FormatMode				= NumericFormatMode.CreateScientificMode(4);
				SplitCurrent3.FormatMode				= NumericFormatMode.CreateScientificMode(4);
				SplitCurrent4.FormatMode				= NumericFormatMode.CreateScientificMode(4);

				QuadCurrent1.FormatMode				= NumericFormatMode.CreateScientificMode(4);
				QuadCurrent2.FormatMode				= NumericFormatMode.CreateScientificMode(4);
				QuadCurrent3.FormatMode				= NumericFormatMode.CreateScientificMode(4);
				QuadCurrent4.FormatMode				= NumericFormatMode.CreateScientificMode(4);
			}
			else
			{
				SplitCurrent1.FormatMode				= NumericFormatMode.CreateSimpleDoubleMode(3);
				SplitCurrent2.FormatMode				= NumericFormatMode.CreateSimpleDoubleMode(3);
				SplitCurrent3.FormatMode				= NumericFormatMode.CreateSimpleDoubleMode(3);
				SplitCurrent4.FormatMode				= NumericFormatMode.CreateSimpleDoubleMode(3);

				QuadCurrent1.FormatMode				= NumericFormatMode.CreateSimpleDoubleMode(3);
				QuadCurrent2.FormatMode				= NumericFormatMode.CreateSimpleDoubleMode(3);
				QuadCurrent3.FormatMode				= NumericFormatMode.CreateSimpleDoubleMode(3);
				QuadCurrent4.FormatMode				= NumericFormatMode.CreateSimpleDoubleMode(3);
			}

			// don't set the waveform scaling if a meter is active since the X axis unists are of a different type than the waveform Y units
			if(!_displayXY)
			{
				// The scope scale is left alone in XY display mode, because there the X axis units
				// differ from the waveform Y units.
				Scope.DataScaleFactor				= scaleFactor;;
			}
		}


		/// <summary>
		/// Scale the readbacks using the scaling factor.
		/// <para>Intended to be invoked.</para>
		/// </summary>
		private void ScalingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateScaling();
		}

		#endregion 

		/// <summary>
		/// Make UI changes as a response to an initiate.
		/// </summary>
		protected override void board_InitiateIn(VALBEZABoard.ErrorCodes errorCode)
		{
			Scope.ClearData(true);
			// The trigger count restarts at zero on each initiate, along with the cleared scope.
			I400._triggerCountLast = 0;
		}


		/// <summary>
		/// Empty group box entry.
		/// </summary>
		private void groupBox7_Enter(object sender, System.EventArgs e)
		{

		}


		/// <summary>
		/// Empty diagnostic tab page entry.
		/// </summary>
		private void DiagnosticTabPage_Click(object sender, System.EventArgs e)
		{		
		}


		#region Controlouts

		private void IntegrationPeriodCombo_UserChangeEvent()
		{
			SetIntegrationPeriod();
		}


		/// <summary>
		/// Modifies the integration period as a response to user input.
		/// </summary>
		private void SetIntegrationPeriod()
		{
			if(!SettingValues)
			{

				float t;


				try
				{
					// this is the integration period readout
					if(IntegrationPeriodCombo.Text.IndexOf("s") < 0)
					{
						t				= Convert.ToSingle(IntegrationPeriodCombo.Text);
					}
					else
					{
						t				= (float)(((AddValue)IntegrationPeriodCombo.SelectedItem).Value);
					}


					SettingValues							= true;
					// This rewrites the text in E3 form, for example 0.001 becomes "1.000E-003".
					// SettingValues is raised so the rewrite does not re-enter this method.
					IntegrationPeriodCombo.Text		= String.Format("{0:E3}", t);				
					SettingValues							= false;
				}
				catch(Exception exc)
				{
					valbezaForm.displayException(new valbezaException("Error formatting number", exc));
					SettingValues							= false;
					// The period is only sent to the device when parsing succeeds.
					return;
				}

                I400.SetIntegrationPeriod(t, (byte)SubsamplesInput.Value);
			}
		}


		/// <summary>
		/// Set the range as a result of user interaction.
		/// </summary>
		private void RangeCombo_UserChangeEvent()
		{
			SetRange();
		}


		/// <summary>
		/// Modify the electrometer range.
		/// </summary>
		private void SetRange()
		{
			if(!SettingValues)
			{
				float t;

				try
				{
					// this is a value combo box
					if(RangeCombo.Text.IndexOf("A") < 0)
					{
						t				= Convert.ToSingle(RangeCombo.Text);
					}
					else
					{
						t				= (float)((AddValue)RangeCombo.SelectedItem).Value;
					}

					SettingValues							= true;
					RangeCombo.Text		= String.Format("{0:E3}", t);
					SettingValues							= false;
				}
				catch(Exception exception)
				{
					valbezaForm.displayException(new valbezaException("Error formatting number", exception));
					SettingValues							= true;
					SettingValues							= false;
					return;
				} 

                // The current subsample count is sent along with every range change.
                I400.SetRange(t, (byte)SubsamplesInput.Value);
			}
		}


		/// <summary>
		/// Set the number of triggers expected as a result of user interaction.
		/// </summary>
		private void TriggerPointsInput_UserChangeEvent(bool valid)
		{
			if(!SettingValues)
			{
				if(valid)
			        I400.SetTriggerPoints(TriggerPointsInput.Value);
			    else 
                    valbezaForm.displayException(new valbezaException("Error formatting number")); 
			}
		}


		/// <summary>
		/// Make the trigger points infinite as a response to user interaction.
		/// </summary>
		private void TriggerPointsInfiniteButton_Click(object sender, System.EventArgs e)
		{
			if(!SettingValues)
			{
				TriggerPointsInput.SetInfinite();
			}
		}


		/// <summary>
		/// Set the trigger source as a result of user interaction.
		/// </summary>
		private void TriggerSourceCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!SettingValues)
			{
                // Combo index 0 maps to device trigger source 1.
                I400.SetTriggerSource((byte)(this.TriggerSourceCombo.SelectedIndex + 1));
			}
		}


		/// <summary>
		/// Set number of sub samples as a result of user interaction.
		/// </summary>
		private void SubsamplesInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
                // The current period is resent so that only the subsample count changes.
                I400.SetIntegrationPeriod(I400.output.period, (byte)SubsamplesInput.Value);
			}
		}


		/// <summary>
		/// Set the capacitor as a result of user interaction.
		/// </summary>
		private void CapacitorCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!SettingValues)
			{
                I400.SetCapacitor((byte)this.CapacitorCombo.SelectedIndex);
			}
		}


		/// <summary>
		/// Clear the electrometer data as a result of user interaction.
		/// </summary>
		private void DataClearButton_Click(object sender, System.EventArgs e)
		{
            I400.SetDataClear(true);
		}


		/// <summary>
		/// Set the maximum number of points as a result of user interaction.
		/// </summary>
		private void DataPointsInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
                I400.SetDataPoints((byte)DataPointsInput.Value);
			}
		}


		/// <summary>
		/// Set the data feed as a result of user interaction.
		/// </summary>
		private void DataFeed1Check_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!SettingValues)
				I400.SetDataFeed(new bool[] { DataFeed1Check.Checked, DataFeed2Check.Checked, DataFeed3Check.Checked, DataFeed4Check.Checked});
		}


		/// <summary>
		/// Set the accumulation mode as a result of user interaction.
		/// </summary>
		private void AccumulateCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!SettingValues)
			{
                I400.SetDeviceMode((byte)AccumulateCombo.SelectedIndex);
			}
		}


		/// <summary>
		/// Set the mechanical delay times as a result of user interaction.
		/// </summary>
		private void SetResetTime()
		{
            // All three delay times are always sent together, so each of the three inputs calls
            // this shared method.
            I400.SetResetTime((ushort)ResetTimeInput.Value, (ushort)SettleTimeInput.Value, (ushort)SetupTimeInput.Value);
		}


		/// <summary>
		/// Set the delay time as a result of user interaction.
		/// </summary>
		private void ResetTimeInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
				SetResetTime();
			}
		}


		/// <summary>
		/// Set the settle time as a result of user interaction.
		/// </summary>
		private void SettleTimeInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
				SetResetTime();
			}
		}


		/// <summary>
		/// Set the setup time as a result of user interaction.
		/// </summary>
		private void SetupTimeInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
				SetResetTime();
			}
		}


		/// <summary>
		/// Set the gate polarity as a result of user interaction.
		/// </summary>
		private void RisingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the button that became checked sends a polarity. The uncheck event of the other
			// button returns early, so the device gets one message per change.
			if(SettingValues || !RisingEdgeRadioButton.Checked) return;

            I400.SetGatePolarity(true);
		}


		/// <summary>
		/// Set the gate polarity as a result of user interaction.
		/// </summary>
		private void FallingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SettingValues || !FallingEdgeRadioButton.Checked) return;

            I400.SetGatePolarity(false);
		}


		/// <summary>
		/// Restart averaging as a result of user interaction.
		/// </summary>
		private void ResetAverageButton_Click(object sender, System.EventArgs e)
		{
			ResetAverage		= true;
		}


		/// <summary>
		/// Set the device averaging as a result of user interaction.
		/// </summary>
		private void AveragingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Averaging is 10 raised to the combo index. For example, index 3 gives 1000, and
			// index 0 gives 1, which means no averaging, so the reset button is disabled.
			_averaging			= (int)System.Math.Pow(10, AveragingSelectCombo.SelectedIndex);

			ResetAverageButton.Enabled	= (AveragingSelectCombo.SelectedIndex == 0) ? false : true;
		}


		private void EchoOffButton_Click(object sender, System.EventArgs e)
		{
			I400.Loop.GetDeviceIDs();
		}


		/// <summary>
		/// Intercepting the control output selection routine.
		/// </summary>
		/// <param name="sender">reference to the control</param>
		/// <param name="e">event arguments</param>
		protected override void SelectText(object sender, MouseEventArgs e)
		{
			base.SelectText(sender, e);
		}


		/// <summary>
		/// Trigger the electrometer as a result of user interaction.
		/// </summary>
		private void TriggerMessageButton_Click(object sender, System.EventArgs e)
		{
			I400.Loop.TriggerMessage();
		}
		#endregion

		#region Controlins


		/// <summary>
		/// Indicate active calibration as a result of user interaction.
		/// </summary>
		private void CalCurrentChannel_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)
			{
				// see whether to calibrate internally or set the value in the device
				if(CalCurrentLED.Value)
					I400.SetCalibrationCurrentChannel((byte)CalCurrentChannel.Value);
			}
		}


		/// <summary>
		/// Is all of the plotting activated/
		/// </summary>
		private bool AllPlotsEnabled()
		{
			return true;
		}


		/// <summary>
		/// Clear the current calibration as a result of user interaction.
		/// </summary>
		private void ClearCalibrationButton_Click(object sender, System.EventArgs e)
		{
			userCalibration		= true;
			// userCalibration is set before the calibration call.
			I400.Calibrate(false);
		}
		#endregion

		#region Scattergram


		/// <summary>
		/// Set the plot gains as a result of user interaction.
		/// </summary>
		private void GainOffset_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			// only update the gains if event handling isn't disabled
			if(!SettingValues)
			{
				// get x gain
				if((XGain = XGainVal.Value) <= 0)
				{
					XGainVal.Value									= XGain = 1;
				}

				// get y gain
				if((YGain = YGainVal.Value) <= 0)
				{
					YGainVal.Value									= YGain = 1;
				}

				// get x offset
				XOffset													= XOffsetVal.Value;

				// get y offset
				YOffset													= YOffsetVal.Value;

				// since we can't rely on on groups of 8 records there may be a puddle in the display, so redisplay it
				SetupPlot(false);
			}
		}
		#endregion


		/// <summary>
		/// The tester takes the M400 whose window is open (it reads that window's buffers).
		/// </summary>
		private void AvailableM400Combo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			valbeZa_I400BoardTester1.InitializeM400();
		}


		/// <summary>
		/// Trigger the electrometer as a result of user interaction.
		/// </summary>
		private void MessageTrigger_Click(object sender, System.EventArgs e)
		{
			I400.Loop.TriggerMessage();
		}

        public enum XYMode
        {
            _Quadrant,
            _Split
        };

        private void ModeXY_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;

            // The match is on the displayed text. Any other text leaves _xyMode unchanged, but the
            // plot is still rebuilt.
            switch (cb.Text)
            {
                case "Quadrant":
                    {
                        _xyMode = XYMode._Quadrant;
                        break;
                    }
                case "Split":
                    {
                        _xyMode = XYMode._Split;
                        break;
                    }
                default:
                    {
                        break;
                    }

            }
            SetupPlot(false);
        }

        private void CalCompGain_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // The four compensation gains are copied by position, channel 1 to index 0 and so on,
            // whichever control fired.
            _compensationFactors[0] = CalCompGain1.Value;
            _compensationFactors[1] = CalCompGain2.Value;
            _compensationFactors[2] = CalCompGain3.Value;
            _compensationFactors[3] = CalCompGain4.Value;
        }

        private void DisplayChannelCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The sender's AccessibleDescription must hold an integer, or Convert.ToInt32 throws
            // before the channels are refreshed.
            int channelID = Convert.ToInt32(((CheckBox)sender).AccessibleDescription);
            SetChannelsToDisplay();
        }

	}
}
