namespace PrivoVan.PSI.Boards.UI
{
    using NationalInstruments.UI;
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
        private static bool _enableTester = false;
        #endregion

        /// <summary>updates the plots on the selected tab</summary>
        private void UpdatePlots()
        {
            // Tab indices other than 0 to 3 fall through and update nothing.
            switch (this.GraphTabControl.SelectedIndex)
            {
                case 0:
                    // SetupPlot runs only when the display mode actually changes, not on every
                    // refresh.
                    if (this._displayXY)
                    {
                        this._displayXY = false;
                        this.SetupPlot(true);
                    }
                    if (this.PositionPlotTab.Controls.Contains(this.Scope))
                    {
                        // Both tabs suspend layout while the shared Scope is moved, so neither
                        // lays out a half-moved control. The move happens only when the Scope is
                        // on the other tab, so repeated refreshes don't re-parent it.
                        this.CurrentPlotTab.SuspendLayout();
                        this.PositionPlotTab.SuspendLayout();
                        this.PositionPlotTab.Controls.Remove(this.Scope);
                        this.CurrentPlotTab.Controls.Add(this.Scope);
                        this.CurrentPlotTab.ResumeLayout();
                        this.PositionPlotTab.ResumeLayout();
                    }
                    // The current tab scales scope data by scaleFactor. The position tab resets
                    // the scale to 1.0, so position values are plotted unscaled.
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
                        // The quadrant and split tabs don't use the shared Scope, so it is hidden
                        // there.
                        this.Scope.Visible = false;
                        // The value edits are read only while neither has been disposed, so a
                        // refresh that arrives during form teardown writes nothing.
                        if (!this.XValEdit.IsDisposed && !this.YValEdit.IsDisposed)
                        {
                            xValue = this.XValEdit.Value;
                            yValue = this.YValEdit.Value;
                            // Accepts a point only within half a unit outside the span Offset ±
                            // Gain on each axis. With XOffset 0 and XGain 10, x from -10.5 up to
                            // just under 10.5 is plotted. X includes its lower bound while Y
                            // excludes it. A point outside the span leaves the previous plot in
                            // place.
                            if ((((xValue >= (this.XOffset - this.XGain - 0.5)) && (xValue < ((this.XOffset + this.XGain) + 0.5))) && (yValue > ((this.YOffset - this.YGain) - 0.5))) && (yValue < ((this.YOffset + this.YGain) + 0.5)))
                            {
                                this.QuadrantGraph.PlotXY(xValue, yValue);
                            }
                            // Each displayed current is the raw channel value times its own
                            // compensation factor, so _compensationFactors needs at least four
                            // entries, indexed in channel order.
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
                            if ((xValue >= (this.XOffset - this.XGain - 0.5)) && (xValue < ((this.XOffset + this.XGain) + 0.5)))
                            {
                                this.XSplitGraph.PlotXY(xValue, 0.0);
                                // The axis is pinned to Offset ± Gain, without the half-unit
                                // margin, so a point in the margin can fall just off the drawn
                                // axis.
                                this.XSplitGraph.XAxes[0].Range = new Range(this.XOffset - this.XGain, this.XOffset + this.XGain);
                            }
                            // Channels 1 and 4 are shown beside the X split, and channels 2 and 3
                            // beside the Y split. They are updated even when that axis's point is
                            // out of range.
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
            this.ZeroedLED.Value = true;
        }

        /// <summary>Enumeration of <see cref="PrivoVan.PSI.Boards.VALBEZA_I400Board">I400 Board</see> visualization modes</summary>
        private enum XYMode
        {
            /// <summary>visualizes 4-Quadrant position data</summary>
            _Quadrant,
            /// <summary>visualizes Split position data</summary>
            _Split
        }
    }
}
