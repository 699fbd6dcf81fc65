/*
 * Moves data received from the M10 board onto the panel's controls and sends two kinds of user
 * edits back to the board. Each setter checks InvokeRequired, and when it is called off the UI
 * thread it re-runs itself, or a prepared delegate, through Invoke. That way every control write
 * happens on the thread that owns the panel. Four setters raise SettingValues while they write
 * controls and lower it afterward. SetCalibration also keeps a copy of the values in _calibration,
 * and SetInputs feeds the scope and can fill the analog displays from the scope's latest plotted
 * data. The two handlers read the channel index from each control's AccessibleDescription and call
 * into M10.
 */
namespace PrivoVan.PSI.Boards.UI
{
    using PrivoVan.PSI;
    using PrivoVan.PSI.Loops;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>A panel for UI for a VALBEZA M10 Board.</summary>
    public partial class VALBEZA_M10BoardUI : VALBEZABoardUI
    {
        #region Setter Functions

        /// <summary>Thread safe setting of measured temperature</summary>
        /// <param name="data">The measured temperature.</param>

        void SetTemperature(float data)
        {
            if (this.InvokeRequired)
            {
                // Writes the control inside the delegate instead of recursing. Invoke blocks until
                // the UI thread has run it, so data is set before this method returns.
                this.Invoke(new MethodInvoker(delegate { this.Temperature.Value = data; }));
                return;
            }
            else
            {
                this.Temperature.Value = data;
            }
        }

        /// <summary>Thread safe setting of device values</summary>
        /// <param name="value">A VALBEZA_M10Board.DeviceValue object to give values to UI.</param>

        void SetValue(VALBEZA_M10Board.DeviceValue value)
        {
            if (this.InvokeRequired)
            {
                // Re-enters SetValue on the UI thread, where InvokeRequired is false and the else
                // branch does the work.
                this.Invoke(new MethodInvoker(delegate { SetValue(value); }));
                return;
            }
            else
            {
                this.SettingValues = true;

                InitializeRangeCombos(value.inputRange, value.inputBipolar);

                // The label is built from the model, so a model of 16 shows "M10-16 I/O Board".
                this.DeviceLabel.Text = "M10-" + value.model + " I/O Board";

                this.SettingValues = false;
            }
        }

        /// <summary>Thread safe setting of VALBEZA_M10Board.DeviceConfiguration</summary>
        /// <param name="configuration">A VALBEZA_M10Board.DeviceConfiguration object to give values to UI.</param>

        void SetConfiguration(VALBEZA_M10Board.DeviceConfiguration configuration)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { this.SetConfiguration(configuration); }));
                return;
            }
            else
            {
                this.SettingValues = true;

                // Digital Input Polarities

                for (int i = 0; i < this.DigInPolarities.Length; i++)
                {
                    // configuration.digitalPolarity needs at least as many entries as there are
                    // polarity check boxes, or the indexing throws.
                    this.DigInPolarities[i].Checked = configuration.digitalPolarity[i];
                }

                // Range

                if (this.M10.value.inputRange != null)
                {
                    // Range combos are set only once the board's own input ranges are known in
                    // M10.value.inputRange. The incoming configuration is not checked for this.
                    for (int i = 0; i < this.RangeCombos.Length; i++)
                    {
                        // A combo with no items is skipped, because a ComboBox rejects any
                        // SelectedIndex of 0 or more while its list is empty.
                        if (this.RangeCombos[i].Items.Count > 0)
                        {
                            this.RangeCombos[i].SelectedIndex = configuration.range[i];
                        }
                    }

                    // deviceConfigFlag is set only on this path. A configuration that arrives
                    // before the ranges are known leaves it unchanged.
                    deviceConfigFlag = true;
                }

                // Ramp

                this.Anout1Ramp.Value = configuration.ramp[0];
                // Only two ramp entries are read, one for each analog output ramp control.
                this.Anout2Ramp.Value = configuration.ramp[1];

                this.SettingValues = false;
            }
        }

        /// <summary>Thread safe setting of output values</summary>
        /// <param name="output">A VALBEZA_M10Board.DeviceOutput object to give values to UI.</param>

        void SetOutput(VALBEZA_M10Board.DeviceOutput output)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { this.SetOutput(output); }));
                return;
            }
            else
            {
                // Trigger Points

                if (output.triggerPoints == UInt32.MaxValue)
                {
                    // UInt32.MaxValue marks an unbounded trigger count and is shown as text rather
                    // than as 4294967295.
                    this.TriggerPointsInput.Text = "INFINITE";
                }
                else
                {
                    this.TriggerPointsInput.Text = output.triggerPoints.ToString();
                }

                // SettingValues is raised only after the trigger text has been written, so that
                // write happens with the flag unchanged.
                this.SettingValues = true;

                // Analog Out

                if (this.UseTemporaryScaling.Checked)
                {
                    // The displayed value is dac / gain - offset. For example, dac 5, gain 2 and
                    // offset 0.5 show 2.0. Only channels 0 and 1 are handled on this path.
                    AnalogOut0Edit.Value = output.dac[0] / this.Output_ScaleGain1.Value - this.Output_ScaleOffset1.Value;
                    AnalogOut1Edit.Value = output.dac[1] / this.Output_ScaleGain2.Value - this.Output_ScaleOffset2.Value;
                }
                else
                {
                    // Without temporary scaling, the raw DAC values fill every analog output
                    // control. output.dac needs at least AnaOuts.Length entries.
                    for (int i = 0; i < this.AnaOuts.Length; i++)
                    {
                        this.AnaOuts[i].Value = output.dac[i];
                    }
                }

                // Digital Out

                for (int i = 0; i < this.DigOutChecks.Length; i++)
                {
                    this.DigOutChecks[i].Checked = output.digOut[i];
                }

                // Period

                this.PeriodCombo.Text = string.Format("{0:E3}", (double)output.period);

                // The period text written just above uses three-decimal exponent form, so 0.001
                // appears as 1.000E-003.
                this.SettingValues = false;
            }
        }

        /// <summary>Thread safe setting of calibration values</summary>
        /// <param name="calibration">A VALBEZA_M10Board.DeviceCalibration object to give values to UI.</param>

        void SetCalibration(VALBEZA_M10Board.DeviceCalibration calibration)
        {
            // Builds one delegate and runs it either in place or through Invoke, instead of
            // recursing as SetValue does.
            MethodInvoker setter = delegate
            {
                this.SettingValues = true;

                // Output Calibration

                _calibration.gainOutput = new float[2];
                // Each call replaces the cached arrays with fresh ones: two output entries, and a
                // 4 by 2 grid each for input gains and offsets.
                _calibration.zeroOutput = new float[2];
                _calibration.gainInput = new float[4, 2];
                _calibration.zeroInput = new float[4, 2];

                // Each chained assignment stores the incoming value in _calibration and shows the
                // same value on the control.
                OutputGain1.Value = _calibration.gainOutput[0] = calibration.gainOutput[0];
                OutputGain2.Value = _calibration.gainOutput[1] = calibration.gainOutput[1];
                OutputOffset1.Value = _calibration.zeroOutput[0] = calibration.zeroOutput[0];
                OutputOffset2.Value = _calibration.zeroOutput[1] = calibration.zeroOutput[1];

                // Input Calibration

                InputGain1_1.Value = _calibration.gainInput[0, 0] = calibration.gainInput[0, 0];
                // Control InputGainA_B reads gainInput[B-1, A-1]: the second index picks the
                // channel and the first runs over four entries. For example, InputGain2_3 shows
                // gainInput[2, 1], and the offset controls follow the same pattern.
                InputGain1_2.Value = _calibration.gainInput[1, 0] = calibration.gainInput[1, 0];
                InputGain1_3.Value = _calibration.gainInput[2, 0] = calibration.gainInput[2, 0];
                InputGain1_4.Value = _calibration.gainInput[3, 0] = calibration.gainInput[3, 0];

                InputGain2_1.Value = _calibration.gainInput[0, 1] = calibration.gainInput[0, 1];
                InputGain2_2.Value = _calibration.gainInput[1, 1] = calibration.gainInput[1, 1];
                InputGain2_3.Value = _calibration.gainInput[2, 1] = calibration.gainInput[2, 1];
                InputGain2_4.Value = _calibration.gainInput[3, 1] = calibration.gainInput[3, 1];

                InputOffset1_1.Value = _calibration.zeroInput[0, 0] = calibration.zeroInput[0, 0];
                InputOffset1_2.Value = _calibration.zeroInput[1, 0] = calibration.zeroInput[1, 0];
                InputOffset1_3.Value = _calibration.zeroInput[2, 0] = calibration.zeroInput[2, 0];
                InputOffset1_4.Value = _calibration.zeroInput[3, 0] = calibration.zeroInput[3, 0];

                InputOffset2_1.Value = _calibration.zeroInput[0, 1] = calibration.zeroInput[0, 1];
                InputOffset2_2.Value = _calibration.zeroInput[1, 1] = calibration.zeroInput[1, 1];
                InputOffset2_3.Value = _calibration.zeroInput[2, 1] = calibration.zeroInput[2, 1];
                InputOffset2_4.Value = _calibration.zeroInput[3, 1] = calibration.zeroInput[3, 1];

                // _calibrationValid is set only after every value has been copied into the cache.
                _calibrationValid = true;
                this.SettingValues = false;
            };

            if (this.InvokeRequired)
            {
                this.Invoke(setter);
            }
            else
            {
                setter();
            }
        }

        /// <summary>Sets the RangeCombos and retains the previous selected index/ranges</summary>
        /// <param name="ranges">Array of floats in longhand.  [0.1, 0.2, 0.5, 1, 2, 5, 10, ...]</param>
        /// <param name="biPolar">Array of bools.  [false, true, true, true, true, true, true, ...]</param>

        void SetRanges(float[] ranges, bool[] biPolar)
        {
            MethodInvoker setter = delegate
            {
                for (int i = 0; i < this.RangeCombos.Length; i++)
                {
                    // The old selection is saved before Items.Clear resets it and is restored once
                    // the list is rebuilt. A previous -1 restores cleanly, but any other index
                    // needs the new list to be long enough, since ComboBox rejects an index past
                    // its items.
                    int selectedIndex = this.RangeCombos[i].SelectedIndex;

                    this.RangeCombos[i].Items.Clear();
                    for (int j = 0; j < ranges.Length; j++)
                    {
                        string text = "";

                        // biPolar needs an entry for each range. With ranges[j] = 10, bipolar
                        // gives "-10/+10V" and unipolar gives "0/10V".
                        if (biPolar[j])
                        {
                            text += "-" + ranges[j].ToString() + "/+";
                        }
                        else
                        {
                            text += "0/";
                        }

                        text += ranges[j].ToString() + "V";
                        this.RangeCombos[i].Items.Add(new AddValue(text, ranges[j]));
                    }

                    this.RangeCombos[i].SelectedIndex = selectedIndex;
                }
            };

            if (this.InvokeRequired)
            {
                this.Invoke(setter);
            }
            else
            {
                setter();
            }
        }

        /// <summary>Thread safe setting of digital values</summary>
        /// <param name="triggerCount">The number of triggers counted.</param>
        /// <param name="digital">A VALBEZA_M10Board.DeviceDigital object to give values to UI.</param>

        void SetDigital(uint triggerCount, VALBEZA_M10Board.DeviceDigital digital)
        {
            MethodInvoker setter = delegate
            {
                // triggerCount and the three digital flags are captured by the delegate and
                // written together in one pass.
                this.TriggerCount.Value = triggerCount;
                this.TriggeringLED.Value = digital.triggering;
                this.MeasuringLED.Value = digital.measuring;
                this.FastModeLED.Value = digital.fastmode;
            };

            if (this.InvokeRequired)
            {
                this.Invoke(setter);
            }
            else
            {
                setter();
            }
        }

        /// <summary>Thread safe setting of Inputs</summary>
        /// <param name="io">A VALBEZA_M10Board.DeviceDataOut object to give values to UI.</param>

        void SetInputs(VALBEZA_M10Board.DeviceDataOut io, float[] adc, float[] adcToPlot, bool[] digitals, bool updateDisplay)
        {
            if (this.InvokeRequired)
            {
                // Forwards every argument, including adcToPlot, so the UI-thread call fills the
                // same array the caller passed in.
                this.Invoke(new MethodInvoker(delegate { this.SetInputs(io, adc, adcToPlot, digitals, updateDisplay); }));
                return;
            }
            else
            {
                // The update field, not the updateDisplay argument, gates all work here. When
                // update is false the call does nothing, not even feed the scope.
                if (update == true)
                {
                    // Fill in values for scope in case we are using temporary scaling.

                    if (this.UseTemporaryScaling.Checked)
                    {
                        // Scaled plot value = adc * gain + offset, so adc 1.5, gain 2 and offset
                        // 0.5 plot 3.5. Only channels 0 and 1 are written on this path, into the
                        // caller's array.
                        adcToPlot[0] = (float)(adc[0] * this.Input_ScaleGain1.Value + this.Input_ScaleOffset1.Value);
                        adcToPlot[1] = (float)(adc[1] * this.Input_ScaleGain2.Value + this.Input_ScaleOffset2.Value);
                    }
                    else
                    {
                        // Unscaled values are copied for as many channels as there are analog
                        // displays. Both adc and adcToPlot need that many entries.
                        for (int i = 0; i < this.AnaIns.Length; i++)
                        {
                            adcToPlot[i] = adc[i];
                        }
                    }

                    // Digital

                    for (int i = 0; i < this.DigIns.Length; i++)
                    {
                        this.DigIns[i].Value = digitals[i];
                    }

                    // Scope

                    this.Scope.Add(this.M10.GetTimeFromA500Time(io.header.a500Time), 1, adcToPlot);
                    // The scope sample above is timestamped from the message header through
                    // M10.GetTimeFromA500Time. When updateDisplay is true, the numeric displays
                    // show the scope's latest plotted data rather than adc directly, and a null
                    // result leaves them unchanged.
                    if (updateDisplay)
                    {
                        double[] nums = this.Scope.LatestPlottedData;
                        if (nums != null)
                        {
                            for (int i = 0; i < this.AnaIns.Length; i++)
                            {
                                this.AnaIns[i].Value = nums[i];
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>Handles CheckedChanged messages of the four digital input polarity check boxes</summary>
        /// <param name="sender">The object that fired this event (the check box)</param>
        /// <param name="e">The event arguments (unused)</param>

        private void DigIn1Polarity_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            // Each check box must carry its input index as text in AccessibleDescription. Text
            // that isn't a number throws, while a null description converts to 0.
            byte inputIndex = Convert.ToByte(checkBox.AccessibleDescription);
            M10.SetInputPolarity(inputIndex, checkBox.Checked);
        }

        /// <summary>Handles SelectedIndexChanged messages of the four range combo boxes</summary>
        /// <param name="sender">The object that fired this event (the combo box)</param>
        /// <param name="e">The event arguments (unused)</param>

        private void AnalogInputRangeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte inputIndex = Convert.ToByte(((ComboBox)sender).AccessibleDescription);
            // The selected list position is sent as the range code. A SelectedIndex of -1 (no
            // selection) becomes 255 under the default unchecked cast.
            M10.SetRange(inputIndex, (byte)((ComboBox)sender).SelectedIndex);
        }

        #endregion
    }
}
