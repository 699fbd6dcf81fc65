/*
 * Handles tab changes in the graph tab control by reconfiguring what is shown for the selected
 * view. The two scope views (current against time, and current against position) share one Scope
 * control. The handler moves Scope onto the selected tab, rebuilds the plot through SetupPlot when
 * the mode flips, and picks the data scale. The quadrant and split views hide Scope instead. They
 * plot the latest X/Y values only inside a window around each offset, then refresh the current
 * readouts.
 */
using System;
using System.Collections.Generic;
using PrivoVan.UI.WindowsForms;
using System.Windows.Forms;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.PSI;

namespace PrivoVan.PSI.Boards.UI
{
    public partial class VALBEZA_I404BoardUI : VALBEZA_IBoardUI
    {
        private void GraphTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (GraphTabControl.SelectedIndex)
            {
                case 0://current vs time
                    // _displayXY remembers which mode the plot was last built for, so SetupPlot
                    // runs only when the mode actually changes and reselecting a tab does not
                    // rebuild it.
                    if (_displayXY)
                    {
                        _displayXY = false;
                        SetupPlot(true);
                    }
                    // A WinForms control has one parent, so Scope is moved only when it currently
                    // sits on the other tab.
                    if (this.PositionPlotTab.Controls.Contains(this.Scope))
                    {
                        // Both tabs suspend layout while Scope changes parent, so each lays out
                        // once on resume rather than after every change.
                        this.CurrentPlotTab.SuspendLayout();

                        this.PositionPlotTab.SuspendLayout();
                        this.PositionPlotTab.Controls.Remove(this.Scope);
                        this.CurrentPlotTab.Controls.Add(this.Scope);

                        this.CurrentPlotTab.ResumeLayout();
                        this.PositionPlotTab.ResumeLayout();
                    }
                    Scope.DataScaleFactor = scaleFactor;
                    Scope.Visible = true;
                    break;
                case 1://current vs position
                    if (!_displayXY)
                    {
                        _displayXY = true;
                        SetupPlot(true);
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

                    // The position view plots unscaled data, while the time view applies
                    // scaleFactor.
                    Scope.DataScaleFactor = 1.0;
                    Scope.Visible = true;

                    break;
                case 2://quadrant XY
                    Scope.Visible = false;

                    // Reading and plotting are skipped entirely if either edit has been disposed,
                    // such as while the form is closing.
                    if (!this.XValEdit.IsDisposed && !this.YValEdit.IsDisposed)
                    {
                        double x = this.XValEdit.Value;
                        double y = this.YValEdit.Value;

                        // Accepts points within gain plus a 0.5 margin of each offset. For
                        // example, XOffset 0 and XGain 5 admit x from -5.5 up to just under 5.5,
                        // while the axis below is pinned to -5..5.
                        if (x >= this.XOffset - this.XGain - 0.5 && x < this.XOffset + this.XGain + 0.5 && y > this.YOffset - this.YGain - 0.5 && y < this.YOffset + this.YGain + 0.5)
                        {
                            QuadrantGraph.PlotXY(x, y);

                            this.QuadrantGraph.XAxes[0].Range = new NationalInstruments.UI.Range(this.XOffset - this.XGain, this.XOffset + this.XGain);
                            this.QuadrantGraph.YAxes[0].Range = new NationalInstruments.UI.Range(this.YOffset - this.YGain, this.YOffset + this.YGain);
                        }

                        // The quadrant readouts show raw readbacks, whereas the split view scales
                        // each channel by its calibration gain.
                        this.QuadCurrent1.Value = this.CurrentReadbacks[0].Value;
                        this.QuadCurrent2.Value = CurrentReadbacks[1].Value;
                        this.QuadCurrent3.Value = CurrentReadbacks[2].Value;
                        this.QuadCurrent4.Value = CurrentReadbacks[3].Value;
                    }
                    break;
                case 3://split position XY

                    Scope.Visible = false;
                    if (!this.XValEdit.IsDisposed && !this.YValEdit.IsDisposed)
                    {
                        double x = this.XValEdit.Value;
                        double y = this.YValEdit.Value;

                        // X and Y are windowed separately here, so one graph can update while the
                        // other is out of range. Each point is drawn at height 0 on its own graph.
                        if (x >= this.XOffset - this.XGain - 0.5 && x < this.XOffset + this.XGain + 0.5)
                        {
                            this.XSplitGraph.PlotXY(x, 0);
                            this.XSplitGraph.XAxes[0].Range = new NationalInstruments.UI.Range(this.XOffset - this.XGain, this.XOffset + this.XGain);
                        }
                        // Channels 1 and 4 go with X and channels 2 and 3 with Y, and they refresh
                        // even when the point is out of window. For example, current 2.0 with gain
                        // 1.5 shows 3.0.
                        this.SplitCurrent1.Value = this.Current1.Value * this.CalCompGain1.Value;
                        this.SplitCurrent4.Value = this.Current4.Value * this.CalCompGain4.Value;
                        if (y > this.YOffset - this.YGain - 0.5 && y < this.YOffset + this.YGain + 0.5)
                        {
                            this.YSplitGraph.PlotXY(y, 0);
                            this.YSplitGraph.XAxes[0].Range = new NationalInstruments.UI.Range(this.YOffset - this.YGain, this.YOffset + this.YGain);
                        }
                        this.SplitCurrent2.Value = this.Current2.Value * this.CalCompGain2.Value;
                        this.SplitCurrent3.Value = this.Current3.Value * this.CalCompGain3.Value;

                    }
                    break;
            }
        }
    }
}
