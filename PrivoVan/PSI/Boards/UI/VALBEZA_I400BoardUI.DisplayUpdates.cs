/*
 * Refreshes the board's window from its data and replies. UpdatePlots draws the view for the
 * selected graph tab: tabs 0 and 1 move the one shared Scope control between the current and
 * position tabs, and tabs 2 and 3 hide it to plot the X/Y position with compensated channel
 * currents. The Got methods copy reply fields into controls between raising and lowering
 * SettingValues. GotOutput then calls SetupPlot(false) once the flag is down. UpdateStatus and the
 * write-only properties push digital state, trigger count and time to their indicators.
 */
namespace PrivoVan.PSI.Boards.UI
{
    using NationalInstruments.UI;
    using NationalInstruments.UI.WindowsForms;
    using PrivoVan.PSI;
    using PrivoVan.PSI.Boards;
    using PrivoVan.UI.WindowsForms;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>UI for a <see cref="PrivoVan.PSI.Boards.VALBEZA_I400Board">PSI Board</see> instance</summary>
    public partial class VALBEZA_I400BoardUI : VALBEZA_IBoardUI
    {
        #region Variables
        /// <summary>
        /// Static, so one value is shared by every instance of this window; it starts false.
        /// </summary>
        private static bool _enableTester = false;
        #endregion

        /// <summary>updates the plots on the selected tab</summary>
        private void UpdatePlots()
        {
            // Tabs 0 to 3 each have a view; any other index leaves the display unchanged.
            switch (this.GraphTabControl.SelectedIndex)
            {
                case 0:
                    // _displayXY records which mode the scope was last set up for, so
                    // SetupPlot(true) runs only when the mode actually changes and not on every
                    // refresh.
                    if (this._displayXY)
                    {
                        this._displayXY = false;
                        this.SetupPlot(true);
                    }
                    // A WinForms control has a single parent, so the scope is moved rather than
                    // shown on both tabs. Layout is suspended on both tabs so that the remove and
                    // the add are laid out together.
                    if (this.PositionPlotTab.Controls.Contains(this.Scope))
                    {
                        this.CurrentPlotTab.SuspendLayout();
                        this.PositionPlotTab.SuspendLayout();
                        this.PositionPlotTab.Controls.Remove(this.Scope);
                        this.CurrentPlotTab.Controls.Add(this.Scope);
                        this.CurrentPlotTab.ResumeLayout();
                        this.PositionPlotTab.ResumeLayout();
                    }
                    // The current view scales the data by scaleFactor, while the position view
                    // resets the factor to 1.0.
                    this.Scope.DataScaleFactor = this.scaleFactor;
                    this.Scope.Visible = true;
                    return;

                case 1:
                    if (!this._displayXY)
                    {
                        this._displayXY = true;
                        this.SetupPlot(true);
                    }
                    if (this.CurrentPlotTab.Controls.Contains(this.Scope))
                    {
                        this.CurrentPlotTab.SuspendLayout();
                        this.PositionPlotTab.SuspendLayout();
                        this.CurrentPlotTab.Controls.Remove(this.Scope);
                        this.PositionPlotTab.Controls.Add(this.Scope);
                        this.CurrentPlotTab.ResumeLayout();
                        this.PositionPlotTab.ResumeLayout();
                    }
                    this.Scope.DataScaleFactor = 1.0;
                    this.Scope.Visible = true;
                    return;

                case 2:
                    {
                        double xValue;
                        double yValue;
                        this.Scope.Visible = false;
                        // If either edit is disposed, nothing on the tab is updated, neither the
                        // graph nor the currents.
                        if (!this.XValEdit.IsDisposed && !this.YValEdit.IsDisposed)
                        {
                            xValue = this.XValEdit.Value;
                            yValue = this.YValEdit.Value;
                            // A point is plotted only inside offset ± gain widened by 0.5. For
                            // example, with XOffset 0 and XGain 10, x may run from -10.5 up to but
                            // not including 10.5, and y must lie strictly inside the same bounds.
                            // Points outside are dropped, but the currents below are still
                            // refreshed.
                            if ((((xValue >= (this.XOffset - this.XGain - 0.5)) && (xValue < ((this.XOffset + this.XGain) + 0.5))) && (yValue > ((this.YOffset - this.YGain) - 0.5))) && (yValue < ((this.YOffset + this.YGain) + 0.5)))
                            {
                                this.QuadrantGraph.PlotXY(xValue, yValue);
                            }
                            // Factor indices 0 to 3 apply to Current1 to Current4, so
                            // _compensationFactors needs at least four entries.
                            this.QuadCurrent1.Value = this.Current1.Value * this._compensationFactors[0];
                            this.QuadCurrent2.Value = this.Current2.Value * this._compensationFactors[1];
                            this.QuadCurrent3.Value = this.Current3.Value * this._compensationFactors[2];
                            this.QuadCurrent4.Value = this.Current4.Value * this._compensationFactors[3];
                        }
                        return;
                    }
                case 3:
                    {
                        double xValue;
                        double yValue;
                        this.Scope.Visible = false;
                        if (!this.XValEdit.IsDisposed && !this.YValEdit.IsDisposed)
                        {
                            xValue = this.XValEdit.Value;
                            yValue = this.YValEdit.Value;
                            // X and Y are tested separately, so one split graph can take a point
                            // while the other skips it.
                            if ((xValue >= (this.XOffset - this.XGain - 0.5)) && (xValue < ((this.XOffset + this.XGain) + 0.5)))
                            {
                                this.XSplitGraph.PlotXY(xValue, 0.0);
                                // The axis is set to offset ± gain without the 0.5 margin that the
                                // test above allows.
                                this.XSplitGraph.XAxes[0].Range = new Range(this.XOffset - this.XGain, this.XOffset + this.XGain);
                            }
                            // Channels 1 and 4 sit with the X split graph, and channels 2 and 3
                            // with the Y split graph.
                            this.SplitCurrent1.Value = this.Current1.Value * this._compensationFactors[0];
                            this.SplitCurrent4.Value = this.Current4.Value * this._compensationFactors[3];
                            if ((yValue > ((this.YOffset - this.YGain) - 0.5)) && (yValue < ((this.YOffset + this.YGain) + 0.5)))
                            {
                                this.YSplitGraph.PlotXY(yValue, 0.0);
                                this.YSplitGraph.XAxes[0].Range = new Range(this.YOffset - this.YGain, this.YOffset + this.YGain);
                            }
                            this.SplitCurrent2.Value = this.Current2.Value * this._compensationFactors[1];
                            this.SplitCurrent3.Value = this.Current3.Value * this._compensationFactors[2];
                        }
                        return;
                    }
            }
        }
        
        private void ShowZeroed()
        {
            // Only sets the LED; nothing in these methods turns it off again.
            this.ZeroedLED.Value = true;
        }

        // The board's replies shown on the window (run on the UI thread). SettingValues keeps the
        // change handlers from sending what was just read back to the board.

        /// <summary>Capacitors, bias supplies and the pressure gauge the board is fitted with.</summary>
        private void GotValue(VALBEZA_I400Board.DeviceValue value)
        {
            SettingValues = true;
            // The previous index is kept across the rebuild and clamped to the last entry. For
            // example, index 3 with two new entries becomes 1. An empty list gives -1, which
            // leaves nothing selected.
            int selected = CapacitorCombo.SelectedIndex;
            CapacitorCombo.Items.Clear();
            foreach (ushort capacitor in value.capacitor)
                CapacitorCombo.Items.Add(capacitor.ToString());
            CapacitorCombo.SelectedIndex = Math.Min(selected, CapacitorCombo.Items.Count - 1);
            // Entry 0 is shown as the small capacitor and entry 1 as the big one, so at least two
            // values are required.
            SmallCapGainLabel.Text = SmallCapGainLabel2.Text = value.capacitor[0] + " pF";
            BigCapGainLabel.Text = BigCapGainLabel2.Text = value.capacitor[1] + " pF";
            // A maximum of zero hides the matching bias group.
            SignalBiasGroup.Visible = value.maxSignalHV != 0;
            ExternalBiasGroup.Visible = value.maxExternalHV != 0;
            Pressure.Enabled = value.jumper.pressure;
            SettingValues = false;
        }

        /// <summary>The settings the board runs with.</summary>
        private void GotOutput(VALBEZA_I400Board.DeviceOutput output)
        {
            SettingValues = true;
            // Shown in scientific notation with three decimals; for example, 1.5e-9 becomes
            // "1.500E-009".
            RangeCombo.Text = String.Format("{0:E3}", output.range);
            IntegrationPeriodCombo.Text = String.Format("{0:E3}", output.period);
            SubsamplesInput.Value = output.subSamples;
            // An index beyond the list leaves the current selection unchanged, and the same holds
            // for accumulation.
            if (output.capacitor < CapacitorCombo.Items.Count)
                CapacitorCombo.SelectedIndex = output.capacitor;
            if (output.accumulation < AccumulateCombo.Items.Count)
                AccumulateCombo.SelectedIndex = output.accumulation;
            // Source 1 is the first entry (see TriggerSourceCombo_SelectedIndexChanged).
            if (output.triggerSource >= 1 && output.triggerSource <= TriggerSourceCombo.Items.Count)
                TriggerSourceCombo.SelectedIndex = output.triggerSource - 1;
            // True means rising edge; the two radio buttons are always set to opposite states.
            RisingEdgeRadioButton.Checked = output.triggerPolarity;
            FallingEdgeRadioButton.Checked = !output.triggerPolarity;
            TriggerPointsInput.Value = output.triggerPoints;
            // Bit i of dataFeed drives feed i+1. For example, 5 (binary 101) checks feeds 1 and 3
            // and clears feeds 2 and 4.
            CheckBox[] feeds = { DataFeed1Check, DataFeed2Check, DataFeed3Check, DataFeed4Check };
            for (int i = 0; i < feeds.Length; i++)
                feeds[i].Checked = (output.dataFeed & (1 << i)) != 0;
            DataPointsInput.Value = output.dataPoints;
            CalCurrentLED.Value = output.calibrationSource;
            SignalBias.Value = output.signalBias;
            ExternalBias.Value = output.externalBias;
            ResetTimeReadback0.Value = output.resetTime[0];
            ResetTimeReadback1.Value = output.resetTime[1];
            SettleTimeReadback0.Value = output.settleTime[0];
            SettleTimeReadback1.Value = output.settleTime[1];
            SetupTimeReadback.Value = output.setupTime;
            SettingValues = false;
            // Rebuilds the plot from the new settings after the guarded section has ended.
            SetupPlot(false);
        }

        /// <summary>
        /// Shows the bias maximums from the configuration, again with SettingValues raised.
        /// </summary>
        private void GotConfiguration(VALBEZA_I400Board.DeviceConfiguration configuration)
        {
            SettingValues = true;
            ExternalBiasMax.Value = configuration.externalBiasMax;
            SignalBiasMax.Value = configuration.signalBiasMax;
            SettingValues = false;
        }

        /// <summary>Gains per capacitor and channel: the user's, or the factory's after a factory calibration.</summary>
        private void GotCalibration(VALBEZA_I400Board.DeviceCalibration calibration)
        {
            // userCalibration picks the gain table and the validity flags together, so the two
            // always come from the same set.
            float[,] gain = userCalibration ? calibration.gain : calibration.gainFactory;
            bool[] valid = userCalibration ? calibration.valid : calibration.validFactory;
            // Rows are capacitors 0 and 1 and columns are channels 0 to 3. The gain array must be
            // at least 2 by 4 and the valid array at least 4 long.
            NumericEdit[,] gains = { { CalGainCap0_0, CalGainCap0_1, CalGainCap0_2, CalGainCap0_3 }, { CalGainCap1_0, CalGainCap1_1, CalGainCap1_2, CalGainCap1_3 } };
            Led[] leds = { Calibrated0LED, Calibrated1LED, Calibrated2LED, Calibrated3LED };
            for (int channel = 0; channel < 4; channel++)
            {
                gains[0, channel].Value = gain[0, channel];
                gains[1, channel].Value = gain[1, channel];
                // There is one validity flag per channel, shared by both capacitor rows.
                leds[channel].Value = valid[channel];
            }
        }

        /// <summary>
        /// Shows the measuring, triggering and gate bits of the digital state on three LEDs.
        /// </summary>
        private void UpdateStatus(uint triggerCount, VALBEZA_I400Board.DeviceDigital digital)
        {
            MeasuringLED.Value = digital.measuring;
            TriggeringLED.Value = digital.triggering;
            GatedLED.Value = digital.gate;
        }

        /// <summary>
        /// Write-only; assigning it updates the TriggerCount display.
        /// </summary>
        private uint Triggers
        {
            set { TriggerCount.Value = value; }
        }

        private float Time
        {
            set { Time1.Value = value; }
        }
    }
}
