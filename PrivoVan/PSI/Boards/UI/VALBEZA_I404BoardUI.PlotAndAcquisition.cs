/*
 * Displays data from a four-channel electrometer board and forwards user control changes to it. A
 * polling loop on a worker thread posts a refresh of the selected graph tab to the GUI thread
 * every 100 ms. Meanwhile ChannelReadback turns each readback into six running averages: four
 * currents normalised by the integration period, and X and Y positions mapped through gain and
 * offset. DisplayValues then limits on-screen updates to one per 200 ms. Control handlers send
 * board commands only while SettingValues is false, so values written from device state are not
 * echoed back. Plot setup, scaling and the tab refresh share _displayXY, scaleFactor, the gain and
 * offset fields and one Scope control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PrivoVan; 
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Boards;
using PrivoVan.UI.WindowsForms;
using NationalInstruments.UI;

namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>
    /// User Interface for I404 Electrometer.
    /// </summary>
    public partial class VALBEZA_I404BoardUI : VALBEZA_IBoardUI
    {
        /// <summary>
        /// Runs until Shutdown clears update. It sleeps between passes, so it must run on its own
        /// thread rather than the GUI thread. Any exception is swallowed so one failed pass does
        /// not end the loop.
        /// </summary>
        public void PlotLoop()
        {
            // Declare a MethodInvoker to do the updating of the display, so we
            // are locked into the GUI thread for this operation
            System.Windows.Forms.MethodInvoker inv = null;

            // Poll queue for data to display till we are told to quit
            while (update)
            {
                // Sets a posting rate of about ten refreshes per second. Without it the loop would
                // flood the GUI message queue.
                System.Threading.Thread.Sleep(100);

                try
                {
                    // The delegate is built once and reused. It reads fields such as scaleFactor
                    // and XGain when it runs, not when it is created, so the cached instance
                    // always sees current state.
                    if (inv == null) inv = delegate {

                        double x, y;
                        // Tab 0 shows currents on Scope, tab 1 shows positions on Scope, and tabs
                        // 2 and 3 hide Scope and draw quadrant or split graphs. Any other index
                        // changes nothing.
                        switch (GraphTabControl.SelectedIndex)
                        {
                            // Current
                            case 0:

                                // SetupPlot runs only on the change from the XY view, because
                                // SetupPlot(true) clears Scope's data. Calling it on every 100 ms
                                // pass would erase the trace each time.
                                if (_displayXY)
                                {
                                    _displayXY = false;
                                    SetupPlot(true);
                                }
                                // One Scope control is shared by two tabs and moved into whichever
                                // is selected. Layout is suspended on both tabs so neither lays
                                // out mid-move.
                                if (PositionPlotTab.Controls.Contains(Scope))
                                {
                                    CurrentPlotTab.SuspendLayout();
                                    PositionPlotTab.SuspendLayout();
                                    PositionPlotTab.Controls.Remove(Scope);
                                    CurrentPlotTab.Controls.Add(Scope);
                                    CurrentPlotTab.ResumeLayout();
                                    PositionPlotTab.ResumeLayout();
                                }
                                // Applies the unit factor chosen in UpdateScaling, for example 1E9
                                // so a reading of 2.5e-9 A plots as 2.5 in nA.
                                Scope.DataScaleFactor = scaleFactor;
                                Scope.Visible = true;
                                break;

                            // X-Y Position
                            case 1:

                                // On entering XY, SetupPlot(true) re-initialises Scope with two
                                // channels and ranges covering both axes.
                                if (!_displayXY)
                                {
                                    _displayXY = true;
                                    SetupPlot(true);
                                }
                                if (CurrentPlotTab.Controls.Contains(Scope))
                                {
                                    CurrentPlotTab.SuspendLayout();
                                    PositionPlotTab.SuspendLayout();
                                    CurrentPlotTab.Controls.Remove(Scope);
                                    PositionPlotTab.Controls.Add(Scope);
                                    CurrentPlotTab.ResumeLayout();
                                    PositionPlotTab.ResumeLayout();
                                }
                                // Position values already come out of ChannelReadback in position
                                // units, so no current-unit scaling is applied here.
                                Scope.DataScaleFactor = 1;
                                Scope.Visible = true;
                                break;

                            // Quad Graph
                            case 2:

                                Scope.Visible = false;
                                // The delegate runs some time after it was posted, so the form's
                                // controls may already be disposed. Both edits are checked before
                                // being read.
                                if (!XValEdit.IsDisposed && !YValEdit.IsDisposed)
                                {
                                    x = XValEdit.Value;
                                    y = YValEdit.Value;
                                    // A point counts only inside offset ± gain plus 0.5 of margin.
                                    // For example, with XOffset 0 and XGain 5, x is accepted from
                                    // -5.5 up to, but not including, 5.5. A point outside the
                                    // window skips plotting and axis setting, but the four
                                    // quadrant labels are still updated below.
                                    if ((x >= XOffset - XGain - 0.5) && (x < XOffset + XGain + 0.5) && (y > YOffset - YGain - 0.5) && (y < YOffset + YGain + 0.5))
                                    {
                                        QuadrantGraph.PlotXY(x, y);
                                        // Axes are set again on each accepted point, so gain or
                                        // offset edits take effect on the next refresh.
                                        QuadrantGraph.XAxes[0].Range = new Range(XOffset - XGain, XOffset + XGain);
                                        QuadrantGraph.YAxes[0].Range = new Range(YOffset - YGain, YOffset + YGain);
                                    }

                                    // Copies the first four readback displays, so CurrentReadbacks
                                    // must hold at least four entries.
                                    QuadCurrent1.Value = CurrentReadbacks[0].Value;
                                    QuadCurrent2.Value = CurrentReadbacks[1].Value;
                                    QuadCurrent3.Value = CurrentReadbacks[2].Value;
                                    QuadCurrent4.Value = CurrentReadbacks[3].Value;
                                }
                                break;

                            case 3:

                                Scope.Visible = false;
                                if (!XValEdit.IsDisposed && !YValEdit.IsDisposed)
                                {
                                    x = XValEdit.Value;
                                    y = YValEdit.Value;

                                    // The split view windows each axis on its own, so an
                                    // out-of-window Y value does not stop X from being plotted.
                                    if ((x >= XOffset - XGain - 0.5) && (x < XOffset + XGain + 0.5))
                                    {
                                        // Each split graph shows a single coordinate along its X
                                        // axis, with the other plot coordinate held at 0.
                                        XSplitGraph.PlotXY(x, 0);
                                        XSplitGraph.XAxes[0].Range = new Range(XOffset - XGain, XOffset + XGain);
                                    }

                                    // Unlike the quad view, these labels are the channel values
                                    // multiplied by each channel's calibration compensation gain.
                                    SplitCurrent1.Value = this.Current1.Value * this.CalCompGain1.Value;
                                    SplitCurrent4.Value = this.Current4.Value * this.CalCompGain4.Value;

                                    if ((y > YOffset - YGain - 0.5) && (y < YOffset + YGain + 0.5))
                                    {
                                        YSplitGraph.PlotXY(y, 0);
                                        YSplitGraph.XAxes[0].Range = new Range(YOffset - YGain, YOffset + YGain);
                                    }

                                    SplitCurrent2.Value = this.Current2.Value * this.CalCompGain2.Value;
                                    SplitCurrent3.Value = this.Current3.Value * this.CalCompGain3.Value;
                                }
                                break;
                        }
                    };


                    // The loop posts the refresh and does not wait for it to run.
                    this.BeginInvokeSafe(inv);
                }
                catch { }
            }
        }


        /// <summary>
        /// Clearing update ends PlotLoop after its current sleep. This method does not wait for
        /// that to happen.
        /// </summary>
        public override void Shutdown()
        {
            // Kill the update loop thread
            update = false;
            Plotting = false;
        }

        /// <summary>
        /// Overrange wins over underrange when both are set for a channel. Both arrays need at
        /// least four entries. ForeColor is set directly without BeginInvokeSafe, so the caller
        /// must already be on the GUI thread.
        /// </summary>
        public void Overrange(bool[] underrange, bool[] overrange)
        {
            for (int i = 0; i < 4; i++)
            {
                if (overrange[i])
                {
                    CurrentReadbacks[i].ForeColor = System.Drawing.Color.Red;
                }
                else if (underrange[i])
                {
                    CurrentReadbacks[i].ForeColor = System.Drawing.Color.Yellow;
                }
                else
                {
                    CurrentReadbacks[i].ForeColor = System.Drawing.Color.Lime;
                }
            }
        }

        public void I404_StatusIn(UInt32 triggerCount, VALBEZA_I404Board.DeviceDigital digital)
        {
            // Device status arrives off the GUI thread, so the three LEDs are set through
            // BeginInvokeSafe.
            this.BeginInvokeSafe(delegate
            {
                MeasuringLED.Value = digital.measuring;
                TriggeringLED.Value = digital.triggering;
                GatedLED.Value = digital.gate;
            });
        }

        /// <summary>
        /// Each readback goes through normalisation, averaging, optional zero capture and a
        /// throttled display. The polarity radio buttons are also refreshed from the board's output
        /// state, and the trigger count is recorded last.
        /// </summary>
        protected override void ChannelReadback(IIDeviceDataOut IOData)
        {
            // Cast out the supplied data to the type displayed by this
            // user interface. For boards which read back numerous different 
            // types, this routine usually tests the type and does a display 
            // update for each different type.
            VALBEZA_I404Board.DeviceDataOut data = (VALBEZA_I404Board.DeviceDataOut)IOData;

            // Don't display old readbacks
            if (data.triggerCount == 0) return;

            // Averaging weight. With _averaging 4, alpha is 0.75 and each new average is 0.25 ×
            // sample + 0.75 × old. With _averaging 1, alpha is 0 and each sample replaces the
            // average.
            double alpha = 1.0 - 1.0/_averaging;
            double norm = 1;
            double temp;

            // In current mode, accumulated values are divided by the integration period to give a
            // rate. A zero period is replaced by 1 to avoid an infinite result. Charge mode keeps
            // norm at 1, so values are shown raw.
            if (Mode == ElectrometerMode.Current) 
            {
                norm = I404.output.period;
                if (norm == 0) norm = 1;
            }

            // Slots 0–3 are the four channels and slots 4 and 5 are X and Y position, so AvgVal
            // and Zeroes must hold six entries.
            for (int i = 0; i < 6; i++)
            {
                if (i < 4)
                {
                    temp = data.data[i] / norm;
                }
                else
                {
                    temp = data.position[i - 4];

                    if (i == 4)
                    {
                        // For example, a raw position of 0.2 with XGain 5 and XOffset 1 becomes
                        // 2.0.
                        temp = (temp * XGain) + XOffset;
                    }
                    else
                    {
                        temp = (temp * YGain) + YOffset;
                    }
                }

                // A reset seeds the average with this sample and drops the history. The flag is
                // cleared only after the loop, so all six slots are seeded.
                if (ResetAverage)
                {
                    AvgVal[i] = temp;
                }
                else
                {
                    AvgVal[i] = (1 - alpha) * temp + alpha * AvgVal[i];
                }

                // A NaN would carry through every later average because it is multiplied into each
                // update. Forcing it to 0 lets the average recover.
                if (Double.IsNaN(AvgVal[i]))
                {
                    AvgVal[i] = 0;
                }

                // Calculate the zeroing values if we are collecting them
                if (Zeroing)
                {
                    // Captures all six current averages as zeros on the first readback after the
                    // zero button is pressed. ClearZeroes only resets the first four.
                    Zeroes[i] = AvgVal[i];
                }
            }

            if (Zeroing) 
            {
                // If we are zeroing, set that indicator
                this.BeginInvokeSafe(delegate
                {
                    ZeroedLED.Value = true;
                });

                // Cleared after all six slots are recorded, so one button press captures exactly
                // one readback.
                Zeroing = false;
            }

            // Switch off ResetAverage if it's on
            if (ResetAverage) ResetAverage = false;


            // Display the values
            DisplayValues(data);

            // Update the LEDs
            this.BeginInvokeSafe(delegate
            {
                // SettingValues is raised while the radio buttons are set from the device state.
                // Otherwise setting Checked would fire the change handler and send a polarity
                // command back to the board.
                SettingValues = true;
                // Casts to the board-specific output type to reach triggerPolarity. True checks
                // the rising-edge button, false checks the falling-edge one.
                if (((VALBEZA_I404Board.DeviceOutput)this.I404.output).triggerPolarity == true)
                {
                    RisingEdgeRadioButton.Checked = true;
                }
                else
                {
                    FallingEdgeRadioButton.Checked = true;
                }
                SettingValues = false;
            });


            LastTriggerCount = data.triggerCount;
        }


        /// <summary>
        /// Display all values from the I404 Device Data Out structure. Note that calling any system
        /// function from here (such as Invoke) may cause blocking because this routine is called within
        /// a message inbound construct
        /// </summary>
        public void DisplayValues(VALBEZA_I404Board.DeviceDataOut data)
        {
            // Make sure we update display no faster than 5x/sec

            long ms = HighResClock.TicksToMs(HighResClock.NowTicks);

            // Readbacks within 200 ms of the last shown update are not displayed. Averaging in
            // ChannelReadback has already included them, so no samples are lost from the averages.
            if (ms - updateTime < 200) return;

            updateTime = ms;

            this.BeginInvokeSafe(delegate
                {
                    // Any overrange flag restarts a countdown of divisor / 10 display updates, for
                    // example 5 updates, about one second, when divisor is 50. The indicator is
                    // cleared only when the count reaches exactly zero. The count then goes
                    // negative, so the clear call is not repeated.
                    if (Array.IndexOf(data.overrangeFlags, true) >= 0) 
                    {
                        positionOverrange = divisor / 10;
                        SetPositionOverrange(positionOverrange);
                    }
                    else 
                    {
                        positionOverrange--;
                        if (positionOverrange == 0) SetPositionOverrange(0);
                    }
                    // Converts the trigger count to a time before showing the readings.
                    ShowReadings(I404.GetTime(data.triggerCount, 0));
                });
        }



        // Zero currents
        private void ZeroButton_Click(object sender, EventArgs e)
        {
            // Zeros are cleared first. Zeroing is armed only when numZeroSamples is positive, so a
            // zero count just clears them.
            ClearZeroes();

            if (numZeroSamples > 0)
            {
                Zeroing = true;
            }
            else
            {
                Zeroing = false;
            }
        }


        private void ClearZeroButton_Click(object sender, EventArgs e)
        {
            ClearZeroes();
        }


        private void ClearZeroes()
        {
            for (int i = 0; i < 4; i++)
            {
                Zeroes[i] = 0;
            }

            // Reset here, and set again in ChannelReadback once a new zero is captured.
            ZeroedLED.Value = false;
        }


        /// <summary>
        /// Adds each packet's four channels into Zeroes until the count reaches numZeroSamples. On
        /// the next call it divides by the actual count and stops zeroing. The count rises per
        /// packet, so a batch can overshoot. For example, with a target of 10 and batches of 4, the
        /// count goes 4, 8, 12, and the average is taken over 12 samples.
        /// </summary>
        private void CalculateZero(DataStreamPacket[] data)
        {
            if (numZeroSamplesTaken < numZeroSamples)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        Zeroes[j] += data[i].data[j];
                    }
                    numZeroSamplesTaken++;
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    Zeroes[i] = Zeroes[i] / numZeroSamplesTaken;
                }
                Zeroing = false;
                numZeroSamplesTaken = 0;
            }
        }


        private void InitializeCurrentRanges()
        {
            // Entries are in ascending ampere order.
            CurrentRanges = new List<AddValue>();

            CurrentRanges.Add(new AddValue("1 nA", 1e-9));
            CurrentRanges.Add(new AddValue("8 nA", 8e-9));
            CurrentRanges.Add(new AddValue("10 nA", 1e-8));
            CurrentRanges.Add(new AddValue("100 nA", 1e-7));
            CurrentRanges.Add(new AddValue("1 uA", 1e-6));
            CurrentRanges.Add(new AddValue("10 uA", 1e-5));
            CurrentRanges.Add(new AddValue("100 uA", 1e-4));
            CurrentRanges.Add(new AddValue("200 uA", 2e-4));
        }


        private void InitializeCurrentTimes()
        {
            // Entries are in ascending order in seconds. GetRangeTimeList slices by index and
            // relies on this order.
            CurrentTimes = new List<AddValue>();

            CurrentTimes.Add(new AddValue("1 ps", 1e-12));
            CurrentTimes.Add(new AddValue("10 ps", 1e-11));
            CurrentTimes.Add(new AddValue("100 ps", 1e-10));
            CurrentTimes.Add(new AddValue("1 ns", 1e-9));
            CurrentTimes.Add(new AddValue("10 ns", 1e-8));
            CurrentTimes.Add(new AddValue("100 ns", 1e-7));
            CurrentTimes.Add(new AddValue("1 us", 1e-6));
            CurrentTimes.Add(new AddValue("10 us", 1e-5));
            CurrentTimes.Add(new AddValue("100 us", 1e-4));
            CurrentTimes.Add(new AddValue("1 ms", 1e-3));
            CurrentTimes.Add(new AddValue("10 ms", 1e-2));
            CurrentTimes.Add(new AddValue("100 ms", 1e-1));
            CurrentTimes.Add(new AddValue("1 s", 1));
            CurrentTimes.Add(new AddValue("10 s", 10));
            CurrentTimes.Add(new AddValue("100 s", 100));
        }


        /// <summary>
        /// Finds the entry nearest min and the entry nearest max by absolute difference. Ties go to
        /// the earlier entry because the test is strict. It returns the inclusive run between them.
        /// The list must be ascending and non-empty so that high is not below low. Distance is
        /// linear, so for min 3e-5 in CurrentTimes, 10 us (off by 2e-5) beats 100 us (off by 7e-5).
        /// </summary>
        private AddValue[] GetRangeTimeList(List<AddValue> List, Double min, Double max)
        {
            int low = 0;
            int high = 0;
            Double currentMin = Double.MaxValue;
            Double currentMax = Double.MaxValue;
            for (int i = 0; i < List.Count; i++)
            {
                if (Math.Abs(List[i].Value - min) < currentMin)
                {
                    currentMin = Math.Abs(List[i].Value - min);
                    low = i;
                }
                if (Math.Abs(List[i].Value - max) < currentMax)
                {
                    currentMax = Math.Abs(List[i].Value - max);
                    high = i;
                }
            }
            AddValue[] Array = List.ToArray();
            // Length is the inclusive span. For example, low 7 (10 us) and high 12 (1 s) gives 6
            // entries.
            AddValue[] temp = new AddValue[high - low + 1];
            System.Array.Copy(Array, low, temp, 0, temp.Length);
            return temp;
        }


        private void GenerateSelectableRanges()
        {
            // With no capacitor table yet, the method only asks the board for its values and
            // output. It has to be called again once they arrive before any lists are built.
            if (this.I404.value.capacitor == null)
            {
                I404.GetValue();
                I404.GetOutput();
            }
            else
            {
                // Looks up the selected capacitor's table entry and uses integer division by 10.
                // An entry of 100 gives 10, while an entry below 10 gives 0.
                int capacitor = this.I404.value.capacitor[this.I404.output.capacitor] / 10;

                double minRange = 0;
                double maxRange = 0;

                // The current range passed on is fixed at 1 pA to 200 uA, whatever the capacitor.
                minRange = 1e-12;
                maxRange = 2e-4;
                this.BeginInvokeSafe(delegate
                {
                    CurrentRangeDelegate(minRange, maxRange);
                });

                // 10E-6 is 1e-5. With capacitor 10, the list runs from nearest 1e-4 (100 us) to
                // nearest 10 (10 s). With capacitor 0, both ends fall on the first entry, 1 ps.
                double t_min = (capacitor * 10E-6);
                double t_max = capacitor;

                AddValue[] CurrentTimesAll = GetRangeTimeList(CurrentTimes, t_min, t_max);
                // The list is built on the calling thread, and only the combo update is posted to
                // the GUI thread.
                this.BeginInvokeSafe(delegate
                {
                    CurrentPeriodDelegate(CurrentTimesAll);
                });
            }
        }


        public override void ConnectIn(VALBEZABoard.PSI_CONNECT connection)
        {
            // Adds nothing to the base connection handling.
            base.ConnectIn(connection);
        }

        public void UpdateExternalBias(VALBEZABoard.ErrorCodes errorCode, float bias)
        {
            // The bias arrives as a float and is shown as a double on the GUI thread.
            this.BeginInvokeSafe(delegate { ExternalBiasReadback.Value = Convert.ToDouble(bias); });
        }

        private void IOButton_Click(object sender, EventArgs e)
        {
            // Each click flips the board's sendIO flag.
            I404.sendIO = !I404.sendIO;
        }

        private void CalibrateButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("The automatic internal calibration routine will replace the existing calibration factors. Continue?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            // DialogResult.Yes converts to the string "Yes", so calibration runs only when the Yes
            // button is chosen.
            if (result.ToString() == "Yes")
            {
                I404.Calibrate(true);
            }
        }

        private void ExternalBias_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues == false)
            {
                // The cast to short truncates toward zero, so 12.7 V is sent as 12.
                I404.SetBias(VALBEZA_I404Board.StandardBSMessageCodes.CMD_SET_EXTERNAL_BIAS_VOLTAGE, (short)ExternalBias.Value, PSIMessageConcurrency.Concurrent);
            }
        }
        /// <summary>
        /// Runs calibration without the confirmation prompt, but only for user changes, not while
        /// SettingValues is set.
        /// </summary>
        private void CalibrateButton_Click_1(object sender, EventArgs e)
        {
            if (SettingValues == false)
            {
                I404.Calibrate(true);
            }
        }

        protected override void  InitiateButton_Click(object sender, System.EventArgs e)
        {
            // Forwards the button press to the board's Initiate call.
            I404.Initiate();
        }

        private void ModeSelectCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo order must match the ElectrometerMode values. The new Mode also decides
            // whether ChannelReadback divides by the integration period.
            Mode = (ElectrometerMode)ModeSelectCombo.SelectedIndex;

            switch (Mode)
            {
                case ElectrometerMode.Current:

                    // Only relabels the five unit entries. UpdateScaling then applies the factor
                    // for the still-selected index.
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
        }

        private void CalibrationSaveButton_Click(object sender, EventArgs e)
        {
            I404.SaveCalibration();
        }

        private void ExternalBiasMax_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues == false)
            {
                I404.SetBias(VALBEZA_I404Board.StandardBSMessageCodes.CMD_SET_EXTERNAL_BIAS_VOLTAGE_MAX, (short)ExternalBiasMax.Value, PSIMessageConcurrency.Concurrent);
            }
        }

        private void CalCurrentSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            if (SettingValues == false)
            {
                if (CalCurrentLED.Value)
                {
                    I404.SetCalibrationCurrentChannel(0);
                }
                else
                {
                    I404.SetCalibrationCurrentChannel((byte)CalCurrentChannel.Value);
                }
            }
        }

        private void UpdateScaling()
        {
            bool scientific = false;
            // Index 1 (nA) gives 1E9, so 2.5e-9 A shows as 2.5. The base unit uses four-digit
            // scientific notation and the others use three decimals. An index of -1 keeps the
            // previous factor and uses the decimal format.
            switch (ScalingSelectCombo.SelectedIndex)
            {
                case 0:
                    scaleFactor = 1E12;
                    break;
                case 1:
                    scaleFactor = 1E9;
                    break;
                case 2:
                    scaleFactor = 1E6;
                    break;
                case 3:
                    scaleFactor = 1E3;
                    break;
                case 4:
                    scaleFactor = 1E0;
                    scientific = true;
                    break;
            }

            if (scientific)
            {
                for (int i = 0; i < CurrentReadbacks.Length; i++)
                {
                    CurrentReadbacks[i].FormatMode = NumericFormatMode.CreateScientificMode(4);
                }
                SplitCurrent1.FormatMode = NumericFormatMode.CreateScientificMode(4);
                SplitCurrent2.FormatMode = NumericFormatMode.CreateScientificMode(4);
                SplitCurrent3.FormatMode = NumericFormatMode.CreateScientificMode(4);
                SplitCurrent4.FormatMode = NumericFormatMode.CreateScientificMode(4);
                QuadCurrent1.FormatMode = NumericFormatMode.CreateScientificMode(4);
                QuadCurrent2.FormatMode = NumericFormatMode.CreateScientificMode(4);
                QuadCurrent3.FormatMode = NumericFormatMode.CreateScientificMode(4);
                QuadCurrent4.FormatMode = NumericFormatMode.CreateScientificMode(4);
            }
            else
            {
                for (int i = 0; i < CurrentReadbacks.Length; i++)
                {
                    CurrentReadbacks[i].FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
                }
                SplitCurrent1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
                SplitCurrent2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
                SplitCurrent3.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
                SplitCurrent4.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
                QuadCurrent1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
                QuadCurrent2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
                QuadCurrent3.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
                QuadCurrent4.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
            }
            // In XY view Scope shows positions at factor 1. The new factor is only stored, and
            // PlotLoop applies it when the current tab is shown again.
            if (_displayXY == false)
            {
                Scope.DataScaleFactor = scaleFactor;
            }
        }

        private void ScalingSelectCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateScaling();
        }

        private void groupBox7_Enter(object sender, EventArgs e)
        {

        }

        private void DiagnosticTabPage_Click(object sender, EventArgs e)
        {

        }

        private void IntegrationPeriodCombo_UserChangeEvent()
        {
            SetIntegrationPeriod();
        }

        private void SetIntegrationPeriod()
        {
            if (SettingValues == false)
            {
                float value;
                try
                {
                    // Text without "s" is a typed number. Text with "s" is a listed label such as
                    // "10 ms", whose value comes from the selected item. The E3 reformat below
                    // contains no "s", so it parses back as a number.
                    if (IntegrationPeriodCombo.Text.IndexOf("s") < 0)
                    {
                        value = Convert.ToSingle(IntegrationPeriodCombo.Text);
                    }
                    else
                    {
                        value = Convert.ToSingle(((AddValue)IntegrationPeriodCombo.SelectedItem).Value);
                    }

                    // Rewriting Text with SettingValues raised stops this handler from running
                    // again on its own edit. For example, 0.01 becomes "1.000E-002".
                    SettingValues = true;
                    IntegrationPeriodCombo.Text = String.Format("{0:E3}", value);
                    SettingValues = false;
                }
                catch (Exception ex)
                {
                    // A parse failure shows an error and returns before anything is sent to the
                    // board.
                    valbezaForm.displayException(new valbezaException("Error formatting number", ex));
                    SettingValues = false;
                    return;
                }
                I404.SetIntegrationPeriod(value);
            }
        }

        private void RangeCombo_UserChangeEvent()
        {
            SetRange();
        }

        private void SetRange()
        {
            if (SettingValues == false)
            {
                float value;
                try
                {
                    // Listed range labels end in "A", as in "10 nA". Typed values and the E3
                    // reformat do not contain "A", so they are parsed as numbers.
                    if (RangeCombo.Text.IndexOf("A") < 0)
                    {
                        value = Convert.ToSingle(RangeCombo.Text);
                    }
                    else
                    {
                        value = Convert.ToSingle(((AddValue)RangeCombo.SelectedItem).Value);
                    }

                    SettingValues = true;
                    RangeCombo.Text = String.Format("{0:E3}", value);
                    SettingValues = false;
                }
                catch (Exception ex)
                {
                    valbezaForm.displayException(new valbezaException("Error formatting number", ex));
                    SettingValues = true;
                    SettingValues = false;
                    return;
                }
                // Sent only after the text has parsed and been reformatted.
                I404.SetRange(value);
            }        
        }


        private void TriggerPointsInput_UserChangeEvent(bool valid)
        {
            // The input control reports whether its text parsed. Only valid values are sent.
            if (SettingValues == false)
            {
                if (valid)
                {
                    I404.SetTriggerPoints(TriggerPointsInput.Value);
                }
                else
                {
                    valbezaForm.displayException(new valbezaException("Error formatting number"));
                }
            }
        }

        private void TriggerPointsInfiniteButton_Click(object sender, EventArgs e)
        {
            if (SettingValues == false)
            {
                // Changes only the input control's state and sends nothing here directly.
                TriggerPointsInput.SetInfinite();
            }
        }

        private void TriggerSourceCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SettingValues == false)
            {
                int value = 1;
                // Maps each listed label to its board code. Text matching none of the labels keeps
                // the default code of 1, the same as "Internal".
                switch (TriggerSourceCombo.Text)
                {
                    case "Internal":
                        value = 1;
                        break;
                    case "External Start":
                        value = 2;
                        break;
                    case "External Start-Stop":
                        value = 5;
                        break;
                    case "External Start Hold":
                        value = 6;
                        break;
                }
                I404.SetTriggerSource((byte)value);
            }
        }

        private void CapacitorCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SettingValues == false)
            {
                // The combo position is sent as the capacitor index, so combo order must match the
                // board's table.
                I404.SetCapacitor((byte)CapacitorCombo.SelectedIndex);
            }
        }

        private void DataClearButton_Click(object sender, EventArgs e)
        {
            // Convert.ToBoolean(1) is true, so each click requests a data clear.
            I404.SetDataClear(Convert.ToBoolean(1));
        }

        private void SetupPlot(bool reset)
        {
            // XY view uses one common Scope range covering both axes. For example, X at 0 ± 5 and
            // Y at 2 ± 3 give a Scope range of -5 to 5. Each separate axis keeps its own range.
            if (_displayXY)
            {
                if (reset == true)
                {
                    Scope.Initialize(2, PrivoVan.UI.PlotMode.Sweep);
                }

                double XMax = XOffset + XGain;
                double XMin = XOffset - XGain;
                double YMax = YOffset + YGain;
                double YMin = YOffset - YGain;

                double GraphMax = Math.Max(XMax, YMax);
                double GraphMin = Math.Min(XMin, YMin);

                Scope.SetRange(GraphMin, GraphMax);
                xAxis2.Range = new Range(XMin, XMax);
                yAxis2.Range = new Range(YMin, YMax);
                xAxis3.Range = new Range(XMin, XMax);
                xAxis4.Range = new Range(YMin, YMax);
            }
            else
            {
                // Before the board's output is known, Scope is left as it was. The quadrant layout
                // and channel settings below still run.
                if (I404 != null && I404.output != null) 
                {
                    if (reset == true)
                    {
                        Scope.Initialize(4, PrivoVan.UI.PlotMode.Sweep);
                    }
                    // Range is symmetric about zero at the board's current range setting.
                    Scope.SetRange(-I404.output.range, I404.output.range);
                }
            }
            // Split mode puts the current panels at the middle of the right, top, bottom and left
            // edges. Otherwise they go in the four corners. Every position uses
            // QuadCurrent1Panel's size, so all four panels are assumed to share it.
            if (_xyMode == XYMode._Split)
            {
                QuadCurrent1Panel.Location = new Point(QuadrantGraph.Width - QuadCurrent1Panel.Width, (QuadrantGraph.Height / 2) - QuadCurrent1Panel.Height);
                QuadCurrent2Panel.Location = new Point((QuadrantGraph.Width / 2) - (QuadCurrent1Panel.Width / 2), 0);
                QuadCurrent3Panel.Location = new Point((QuadrantGraph.Width / 2) - (QuadCurrent1Panel.Width / 2), QuadrantGraph.Height - QuadCurrent1Panel.Height);
                QuadCurrent4Panel.Location = new Point(0, (QuadrantGraph.Height / 2) - QuadCurrent1Panel.Height);
            }
            else
            {
                QuadCurrent1Panel.Location = new Point(QuadrantGraph.Width - QuadCurrent1Panel.Width, 0);
                QuadCurrent2Panel.Location = new Point(0, 0);
                QuadCurrent3Panel.Location = new Point(QuadrantGraph.Width - QuadCurrent1Panel.Width, QuadrantGraph.Height - QuadCurrent1Panel.Height);
                QuadCurrent4Panel.Location = new Point(0, QuadrantGraph.Height - QuadCurrent1Panel.Height);   
            }
            SetChannelsToDisplay();
            // Clearing comes last, after channels are set, so the reset view starts empty. Calls
            // with reset false only re-range.
            if (reset == true)
            {
                Scope.ClearData(true);
            }
        }

        private void SetChannelsToDisplay()
        {
            // XY view shows channels 0 and 1, X and Y, with histograms and hides 2 and 3. Current
            // view follows the four checkboxes. Colours are set only for channels 0 and 1.
            if (_displayXY)
            {
                Scope.SetColorSpecific(Color.Orange, 0);
                Scope.SetColorSpecific(Color.Magenta, 1);
                Scope.SetChannel(0, true);
                Scope.SetChannelHistogram(0, true);
                Scope.SetChannel(1, true);
                Scope.SetChannelHistogram(1, true);
                Scope.SetChannel(2, false);
                Scope.SetChannelHistogram(2, false);
                Scope.SetChannel(3, false);
                Scope.SetChannelHistogram(3, false);
            }
            else
            {
                Scope.SetColorSpecific(Color.DeepSkyBlue, 0);
                Scope.SetColorSpecific(Color.Red, 1);
                Scope.SetChannel(0, DisplayChannel1CheckBox.Checked);
                Scope.SetChannelHistogram(0, DisplayChannel1CheckBox.Checked);
                Scope.SetChannel(1, DisplayChannel2CheckBox.Checked);
                Scope.SetChannelHistogram(1, DisplayChannel2CheckBox.Checked);
                Scope.SetChannel(2, DisplayChannel3CheckBox.Checked);
                Scope.SetChannelHistogram(2, DisplayChannel3CheckBox.Checked);
                Scope.SetChannel(3, DisplayChannel4CheckBox.Checked);
                Scope.SetChannelHistogram(3, DisplayChannel4CheckBox.Checked);
            }
        }

        private void SetResetTime()
        {
            // All four timing values are sent together whenever any one changes. The casts
            // truncate fractions and wrap values outside each type's range.
            I404.SetResetTime((UInt16)ResetTimeInput.Value, (UInt16)SettleTimeInput.Value, (byte)Sw1TimeFrontInput.Value, (byte)Sw1TimeBackInput.Value);
        }
        private void ResetTimeInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues == false)
            {
                SetResetTime();
            }
        }

        private void SettleTimeInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues == false)
            {
                SetResetTime();
            }
        }

        private void SetupTimeInput_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues == false)
            {
                SetResetTime();
            }
        }

        private void RisingEdgeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when the button is unchecked, for example when the
            // falling-edge button is picked. Only a user check of this button sends rising
            // polarity.
            if (SettingValues == true || RisingEdgeRadioButton.Checked == false) return;

            I404.SetGatePolarity(true);
        }
    }
}
