/*
 * Lays out graph tabs, quadrant current readouts, gain editors and reset timing inputs, and hooks
 * their change handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace PrivoVan.PSI.Boards.UI
{
    public partial class VALBEZA_I404BoardUI : VALBEZA_IBoardUI
    {
        #region Designer Created Code

        /// <summary>
        /// Timing inputs coerce entries into their range, so 300 typed into an SW1 time becomes
        /// 255.
        /// </summary>
        private void InitializeComponentPart3()
        {

            groupBox25.Text = "Zero";

            // 
            // GatedLED
            // 
            GatedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            GatedLED.Location = new System.Drawing.Point(0, 48);
            GatedLED.Margin = new System.Windows.Forms.Padding(0);
            GatedLED.Name = "GatedLED";
            GatedLED.Size = new System.Drawing.Size(24, 24);
            GatedLED.TabIndex = 66;
            // 
            // labelI40454
            // 
            this.labelI40454.AutoSize = true;
            this.labelI40454.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelI40454.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40454.Location = new System.Drawing.Point(24, 48);
            this.labelI40454.Margin = new System.Windows.Forms.Padding(0);
            this.labelI40454.Name = "labelI40454";
            this.labelI40454.Size = new System.Drawing.Size(43, 29);
            this.labelI40454.TabIndex = 67;
            this.labelI40454.Text = "Gated";
            this.labelI40454.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.GraphTabControl.Controls.Add(this.CurrentPlotTab);
            this.GraphTabControl.Controls.Add(this.PositionPlotTab);
            this.GraphTabControl.Controls.Add(this.XYPlotTab);
            this.GraphTabControl.Controls.Add(this.XandYPlotTab);
            this.GraphTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GraphTabControl.Location = new System.Drawing.Point(118, 3);
            this.GraphTabControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.GraphTabControl.Name = "GraphTabControl";
            this.GraphTabControl.SelectedIndex = 0;
            this.GraphTabControl.Size = new System.Drawing.Size(618, 521);
            this.GraphTabControl.TabIndex = 70;
            this.GraphTabControl.SelectedIndexChanged += new System.EventHandler(GraphTabControl_SelectedIndexChanged);
            // 
            // CurrentPlotTab
            // 
            this.CurrentPlotTab.Controls.Add(this.Scope);
            this.CurrentPlotTab.Location = new System.Drawing.Point(4, 25);
            this.CurrentPlotTab.Name = "CurrentPlotTab";
            this.CurrentPlotTab.Padding = new System.Windows.Forms.Padding(3);
            this.CurrentPlotTab.Size = new System.Drawing.Size(610, 492);
            this.CurrentPlotTab.TabIndex = 0;
            this.CurrentPlotTab.Text = "Current";
            this.CurrentPlotTab.UseVisualStyleBackColor = true;
            //
            // Scope
            //
            this.Scope.AveragingControlsVisible = false;
            this.Scope.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Scope.ColorHistogram = System.Drawing.Color.Yellow;
            this.Scope.CouplingControlsVisible = false;
            this.Scope.DataLegendVisible = false;
            this.Scope.DataScaleFactor = 1;
            this.Scope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Scope.Location = new System.Drawing.Point(3, 3);
            this.Scope.Margin = new System.Windows.Forms.Padding(0);
            this.Scope.Name = "Scope";
            this.Scope.RunSwitchVisible = false;
            this.Scope.Size = new System.Drawing.Size(604, 486);
            this.Scope.TabIndex = 0;
            this.Scope.ZeroingControlsVisible = false;
            // 
            // PositionPlotTab
            // 
            this.PositionPlotTab.Location = new System.Drawing.Point(4, 25);
            this.PositionPlotTab.Name = "PositionPlotTab";
            this.PositionPlotTab.Size = new System.Drawing.Size(349, 412);
            this.PositionPlotTab.TabIndex = 3;
            this.PositionPlotTab.Text = "Position";
            this.PositionPlotTab.UseVisualStyleBackColor = true;
            //
            // XYPlotTab
            // 
            this.XYPlotTab.BackColor = System.Drawing.Color.Black;
            this.XYPlotTab.Controls.Add(this.tableLayoutPanel11);
            this.XYPlotTab.Location = new System.Drawing.Point(4, 25);
            this.XYPlotTab.Name = "XYPlotTab";
            this.XYPlotTab.Padding = new System.Windows.Forms.Padding(3);
            this.XYPlotTab.Size = new System.Drawing.Size(610, 492);
            this.XYPlotTab.TabIndex = 1;
            this.XYPlotTab.Text = "XY";
            this.XYPlotTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 3;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 3;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(604, 486);
            this.tableLayoutPanel11.TabIndex = 80;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.QuadCurrent3Panel);
            this.panel1.Controls.Add(this.QuadCurrent1Panel);
            this.panel1.Controls.Add(this.QuadCurrent4Panel);
            this.panel1.Controls.Add(this.QuadCurrent2Panel);
            this.panel1.Controls.Add(this.QuadrantGraph);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.tableLayoutPanel11.SetRowSpan(this.panel1, 3);
            this.panel1.Size = new System.Drawing.Size(598, 480);
            this.panel1.TabIndex = 80;
            // 
            // QuadCurrent3Panel
            // 
            this.QuadCurrent3Panel.Controls.Add(this.QuadCurrent3Label);
            this.QuadCurrent3Panel.Controls.Add(this.QuadCurrent3);
            this.QuadCurrent3Panel.Location = new System.Drawing.Point(486, 424);
            this.QuadCurrent3Panel.Name = "QuadCurrent3Panel";
            this.QuadCurrent3Panel.Size = new System.Drawing.Size(122, 19);
            this.QuadCurrent3Panel.TabIndex = 83;
            //
            // QuadCurrent3Label
            // 
            this.QuadCurrent3Label.AutoSize = true;
            this.QuadCurrent3Label.BackColor = System.Drawing.Color.Lime;
            this.QuadCurrent3Label.Dock = System.Windows.Forms.DockStyle.Right;
            this.QuadCurrent3Label.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QuadCurrent3Label.ForeColor = System.Drawing.Color.Black;
            this.QuadCurrent3Label.Location = new System.Drawing.Point(103, 0);
            this.QuadCurrent3Label.Name = "QuadCurrent3Label";
            this.QuadCurrent3Label.Size = new System.Drawing.Size(19, 18);
            this.QuadCurrent3Label.TabIndex = 77;
            this.QuadCurrent3Label.Text = "C";
            // 
            // QuadCurrent3
            // 
            this.QuadCurrent3.BackColor = System.Drawing.Color.Black;
            this.QuadCurrent3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuadCurrent3.Dock = System.Windows.Forms.DockStyle.Left;
            this.QuadCurrent3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QuadCurrent3.ForeColor = System.Drawing.Color.Lime;
            this.QuadCurrent3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.QuadCurrent3.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.QuadCurrent3.Location = new System.Drawing.Point(0, 0);
            this.QuadCurrent3.Name = "QuadCurrent3";
            this.QuadCurrent3.Size = new System.Drawing.Size(99, 22);
            this.QuadCurrent3.TabIndex = 73;
            this.QuadCurrent3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // QuadCurrent1Panel
            // 
            this.QuadCurrent1Panel.Controls.Add(this.QuadCurrent1);
            this.QuadCurrent1Panel.Controls.Add(this.QuadCurrent1Label);
            this.QuadCurrent1Panel.Location = new System.Drawing.Point(486, 1);
            this.QuadCurrent1Panel.Name = "QuadCurrent1Panel";
            this.QuadCurrent1Panel.Size = new System.Drawing.Size(122, 19);
            this.QuadCurrent1Panel.TabIndex = 82;
            // 
            // QuadCurrent1
            // 
            this.QuadCurrent1.BackColor = System.Drawing.Color.Black;
            this.QuadCurrent1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuadCurrent1.Dock = System.Windows.Forms.DockStyle.Left;
            this.QuadCurrent1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QuadCurrent1.ForeColor = System.Drawing.Color.Lime;
            this.QuadCurrent1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.QuadCurrent1.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.QuadCurrent1.Location = new System.Drawing.Point(0, 0);
            this.QuadCurrent1.Name = "QuadCurrent1";
            this.QuadCurrent1.Size = new System.Drawing.Size(99, 22);
            this.QuadCurrent1.TabIndex = 71;
            this.QuadCurrent1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // QuadCurrent1Label
            // 
            this.QuadCurrent1Label.AutoSize = true;
            this.QuadCurrent1Label.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.QuadCurrent1Label.Dock = System.Windows.Forms.DockStyle.Right;
            this.QuadCurrent1Label.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QuadCurrent1Label.ForeColor = System.Drawing.Color.Black;
            this.QuadCurrent1Label.Location = new System.Drawing.Point(105, 0);
            this.QuadCurrent1Label.Name = "QuadCurrent1Label";
            this.QuadCurrent1Label.Size = new System.Drawing.Size(17, 18);
            this.QuadCurrent1Label.TabIndex = 78;
            this.QuadCurrent1Label.Text = "A";
            // 
            // QuadCurrent4Panel
            // 
            this.QuadCurrent4Panel.Controls.Add(this.QuadCurrent4Label);
            this.QuadCurrent4Panel.Controls.Add(this.QuadCurrent4);
            this.QuadCurrent4Panel.Location = new System.Drawing.Point(-1, 425);
            this.QuadCurrent4Panel.Name = "QuadCurrent4Panel";
            this.QuadCurrent4Panel.Size = new System.Drawing.Size(122, 19);
            this.QuadCurrent4Panel.TabIndex = 81;
            //
            // QuadCurrent4Label
            // 
            this.QuadCurrent4Label.AutoSize = true;
            this.QuadCurrent4Label.BackColor = System.Drawing.Color.Yellow;
            this.QuadCurrent4Label.Dock = System.Windows.Forms.DockStyle.Left;
            this.QuadCurrent4Label.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QuadCurrent4Label.ForeColor = System.Drawing.Color.Black;
            this.QuadCurrent4Label.Location = new System.Drawing.Point(0, 0);
            this.QuadCurrent4Label.Name = "QuadCurrent4Label";
            this.QuadCurrent4Label.Size = new System.Drawing.Size(19, 18);
            this.QuadCurrent4Label.TabIndex = 76;
            this.QuadCurrent4Label.Text = "D";
            //
            // QuadCurrent4
            // 
            this.QuadCurrent4.BackColor = System.Drawing.Color.Black;
            this.QuadCurrent4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuadCurrent4.Dock = System.Windows.Forms.DockStyle.Right;
            this.QuadCurrent4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QuadCurrent4.ForeColor = System.Drawing.Color.Lime;
            this.QuadCurrent4.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.QuadCurrent4.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.QuadCurrent4.Location = new System.Drawing.Point(23, 0);
            this.QuadCurrent4.Name = "QuadCurrent4";
            this.QuadCurrent4.Size = new System.Drawing.Size(99, 22);
            this.QuadCurrent4.TabIndex = 74;
            // 
            // QuadCurrent2Panel
            // 
            this.QuadCurrent2Panel.Controls.Add(this.QuadCurrent2Label);
            this.QuadCurrent2Panel.Controls.Add(this.QuadCurrent2);
            this.QuadCurrent2Panel.Location = new System.Drawing.Point(1, -2);
            this.QuadCurrent2Panel.Name = "QuadCurrent2Panel";
            this.QuadCurrent2Panel.Size = new System.Drawing.Size(122, 19);
            this.QuadCurrent2Panel.TabIndex = 80;
            //
            // QuadCurrent2Label
            // 
            this.QuadCurrent2Label.AutoSize = true;
            this.QuadCurrent2Label.BackColor = System.Drawing.Color.Red;
            this.QuadCurrent2Label.Dock = System.Windows.Forms.DockStyle.Left;
            this.QuadCurrent2Label.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QuadCurrent2Label.ForeColor = System.Drawing.Color.White;
            this.QuadCurrent2Label.Location = new System.Drawing.Point(0, 0);
            this.QuadCurrent2Label.Name = "QuadCurrent2Label";
            this.QuadCurrent2Label.Size = new System.Drawing.Size(19, 18);
            this.QuadCurrent2Label.TabIndex = 79;
            this.QuadCurrent2Label.Text = "B";
            //
            // QuadCurrent2
            // 
            this.QuadCurrent2.BackColor = System.Drawing.Color.Black;
            this.QuadCurrent2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuadCurrent2.Dock = System.Windows.Forms.DockStyle.Right;
            this.QuadCurrent2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QuadCurrent2.ForeColor = System.Drawing.Color.Lime;
            this.QuadCurrent2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.QuadCurrent2.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.QuadCurrent2.Location = new System.Drawing.Point(23, 0);
            this.QuadCurrent2.Name = "QuadCurrent2";
            this.QuadCurrent2.Size = new System.Drawing.Size(99, 22);
            this.QuadCurrent2.TabIndex = 72;
            // 
            // QuadrantGraph
            // 
            this.QuadrantGraph.BackColor = System.Drawing.Color.Transparent;
            this.QuadrantGraph.Border = NationalInstruments.UI.Border.None;
            this.QuadrantGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QuadrantGraph.InteractionMode = NationalInstruments.UI.GraphInteractionModes.ZoomX | NationalInstruments.UI.GraphInteractionModes.ZoomY;
            this.QuadrantGraph.Location = new System.Drawing.Point(0, 0);
            this.QuadrantGraph.Margin = new System.Windows.Forms.Padding(0);
            this.QuadrantGraph.Name = "QuadrantGraph";
            this.QuadrantGraph.PlotAreaBorder = NationalInstruments.UI.Border.None;
            this.QuadrantGraph.PlotAreaImage = global::PrivoVan.PSI.UI.WindowsForms.Properties.Resources.QuadBackdrop2;
            this.QuadrantGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this.QuadrantGraph.Size = new System.Drawing.Size(598, 480);
            this.QuadrantGraph.TabIndex = 0;
            this.QuadrantGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis2});
            this.QuadrantGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis2});
            //
            // scatterPlot1
            // 
            this.scatterPlot1.LineStyle = NationalInstruments.UI.LineStyle.None;
            this.scatterPlot1.LineWidth = 5F;
            this.scatterPlot1.PointSize = new System.Drawing.Size(130, 130);
            this.scatterPlot1.PointStyle = NationalInstruments.UI.PointStyle.Plus;
            this.scatterPlot1.XAxis = this.xAxis2;
            this.scatterPlot1.YAxis = this.yAxis2;
            // 
            // xAxis2
            // 
            this.xAxis2.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.None;
            this.xAxis2.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis2.Range = new NationalInstruments.UI.Range(-2, 2);
            this.xAxis2.Visible = false;
            // 
            // yAxis2
            // 
            this.yAxis2.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.None;
            this.yAxis2.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxis2.Range = new NationalInstruments.UI.Range(-2, 2);
            this.yAxis2.Visible = false;
            // 
            // XandYPlotTab
            // 
            this.XandYPlotTab.BackColor = System.Drawing.Color.Black;
            this.XandYPlotTab.Controls.Add(this.labelI40431);
            this.XandYPlotTab.Controls.Add(this.labelI40432);
            this.XandYPlotTab.Controls.Add(this.SplitCurrent2);
            this.XandYPlotTab.Controls.Add(this.SplitCurrent3);
            this.XandYPlotTab.Controls.Add(this.YSplitGraph);
            this.XandYPlotTab.Controls.Add(this.labelI40418);
            this.XandYPlotTab.Controls.Add(this.labelI40415);
            this.XandYPlotTab.Controls.Add(this.SplitCurrent1);
            this.XandYPlotTab.Controls.Add(this.SplitCurrent4);
            this.XandYPlotTab.Controls.Add(this.XSplitGraph);
            this.XandYPlotTab.Location = new System.Drawing.Point(4, 25);
            this.XandYPlotTab.Name = "XandYPlotTab";
            this.XandYPlotTab.Padding = new System.Windows.Forms.Padding(3);
            this.XandYPlotTab.Size = new System.Drawing.Size(610, 492);
            this.XandYPlotTab.TabIndex = 2;
            this.XandYPlotTab.Text = "X & Y";
            this.XandYPlotTab.UseVisualStyleBackColor = true;
            // 
            // labelI40431
            // 
            this.labelI40431.AutoSize = true;
            this.labelI40431.BackColor = System.Drawing.Color.Red;
            this.labelI40431.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40431.ForeColor = System.Drawing.Color.Black;
            this.labelI40431.Location = new System.Drawing.Point(442, 185);
            this.labelI40431.Name = "labelI40431";
            this.labelI40431.Size = new System.Drawing.Size(19, 18);
            this.labelI40431.TabIndex = 81;
            this.labelI40431.Text = "B";
            // 
            // labelI40432
            // 
            this.labelI40432.AutoSize = true;
            this.labelI40432.BackColor = System.Drawing.Color.Lime;
            this.labelI40432.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40432.ForeColor = System.Drawing.Color.Black;
            this.labelI40432.Location = new System.Drawing.Point(13, 185);
            this.labelI40432.Name = "labelI40432";
            this.labelI40432.Size = new System.Drawing.Size(19, 18);
            this.labelI40432.TabIndex = 80;
            this.labelI40432.Text = "C";
            // 
            // SplitCurrent2
            // 
            this.SplitCurrent2.BackColor = System.Drawing.Color.Black;
            this.SplitCurrent2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SplitCurrent2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SplitCurrent2.ForeColor = System.Drawing.Color.Lime;
            this.SplitCurrent2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.SplitCurrent2.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.SplitCurrent2.Location = new System.Drawing.Point(337, 192);
            this.SplitCurrent2.Name = "SplitCurrent2";
            this.SplitCurrent2.Size = new System.Drawing.Size(99, 22);
            this.SplitCurrent2.TabIndex = 79;
            this.SplitCurrent2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SplitCurrent3
            // 
            this.SplitCurrent3.BackColor = System.Drawing.Color.Black;
            this.SplitCurrent3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SplitCurrent3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SplitCurrent3.ForeColor = System.Drawing.Color.Lime;
            this.SplitCurrent3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.SplitCurrent3.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.SplitCurrent3.Location = new System.Drawing.Point(35, 192);
            this.SplitCurrent3.Name = "SplitCurrent3";
            this.SplitCurrent3.Size = new System.Drawing.Size(99, 22);
            this.SplitCurrent3.TabIndex = 78;
            // 
            // YSplitGraph
            // 
            this.YSplitGraph.BackColor = System.Drawing.Color.Gainsboro;
            this.YSplitGraph.Location = new System.Drawing.Point(13, 185);
            this.YSplitGraph.Name = "YSplitGraph";
            this.YSplitGraph.PlotAreaBorder = NationalInstruments.UI.Border.None;
            this.YSplitGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot3});
            this.YSplitGraph.Size = new System.Drawing.Size(443, 114);
            this.YSplitGraph.TabIndex = 77;
            this.YSplitGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis4});
            this.YSplitGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis4});
            // 
            // scatterPlot3
            // 
            this.scatterPlot3.LineStyle = NationalInstruments.UI.LineStyle.None;
            this.scatterPlot3.LineWidth = 5F;
            this.scatterPlot3.PointSize = new System.Drawing.Size(30, 30);
            this.scatterPlot3.PointStyle = NationalInstruments.UI.PointStyle.SolidDiamond;
            this.scatterPlot3.XAxis = this.xAxis4;
            this.scatterPlot3.YAxis = this.yAxis4;
            // 
            // xAxis4
            // 
            this.xAxis4.MajorDivisions.TickVisible = false;
            this.xAxis4.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis4.Range = new NationalInstruments.UI.Range(-1, 1);
            // 
            // yAxis4
            // 
            this.yAxis4.MajorDivisions.Base = 0.5;
            this.yAxis4.MajorDivisions.GridColor = System.Drawing.Color.Silver;
            this.yAxis4.MajorDivisions.GridVisible = true;
            this.yAxis4.MajorDivisions.LabelVisible = false;
            this.yAxis4.MajorDivisions.TickVisible = false;
            this.yAxis4.MinorDivisions.GridColor = System.Drawing.Color.Red;
            this.yAxis4.MinorDivisions.TickColor = System.Drawing.Color.Red;
            this.yAxis4.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxis4.Range = new NationalInstruments.UI.Range(-1, 1);
            // 
            // labelI40418
            // 
            this.labelI40418.AutoSize = true;
            this.labelI40418.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.labelI40418.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40418.ForeColor = System.Drawing.Color.White;
            this.labelI40418.Location = new System.Drawing.Point(442, 31);
            this.labelI40418.Name = "labelI40418";
            this.labelI40418.Size = new System.Drawing.Size(17, 18);
            this.labelI40418.TabIndex = 76;
            this.labelI40418.Text = "A";
            // 
            // labelI40415
            // 
            this.labelI40415.AutoSize = true;
            this.labelI40415.BackColor = System.Drawing.Color.Yellow;
            this.labelI40415.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40415.ForeColor = System.Drawing.Color.Black;
            this.labelI40415.Location = new System.Drawing.Point(13, 31);
            this.labelI40415.Name = "labelI40415";
            this.labelI40415.Size = new System.Drawing.Size(19, 18);
            this.labelI40415.TabIndex = 75;
            this.labelI40415.Text = "D";
            // 
            // SplitCurrent1
            // 
            this.SplitCurrent1.BackColor = System.Drawing.Color.Black;
            this.SplitCurrent1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SplitCurrent1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SplitCurrent1.ForeColor = System.Drawing.Color.Lime;
            this.SplitCurrent1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.SplitCurrent1.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.SplitCurrent1.Location = new System.Drawing.Point(336, 38);
            this.SplitCurrent1.Name = "SplitCurrent1";
            this.SplitCurrent1.Size = new System.Drawing.Size(99, 22);
            this.SplitCurrent1.TabIndex = 74;
            this.SplitCurrent1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SplitCurrent4
            // 
            this.SplitCurrent4.BackColor = System.Drawing.Color.Black;
            this.SplitCurrent4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SplitCurrent4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SplitCurrent4.ForeColor = System.Drawing.Color.Lime;
            this.SplitCurrent4.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.SplitCurrent4.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.SplitCurrent4.Location = new System.Drawing.Point(34, 38);
            this.SplitCurrent4.Name = "SplitCurrent4";
            this.SplitCurrent4.Size = new System.Drawing.Size(99, 22);
            this.SplitCurrent4.TabIndex = 73;
            // 
            // XSplitGraph
            // 
            this.XSplitGraph.BackColor = System.Drawing.Color.Gainsboro;
            this.XSplitGraph.InteractionMode = NationalInstruments.UI.GraphInteractionModes.ZoomX | NationalInstruments.UI.GraphInteractionModes.ZoomY;
            this.XSplitGraph.Location = new System.Drawing.Point(13, 31);
            this.XSplitGraph.Name = "XSplitGraph";
            this.XSplitGraph.PlotAreaBorder = NationalInstruments.UI.Border.None;
            this.XSplitGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot2});
            this.XSplitGraph.Size = new System.Drawing.Size(443, 114);
            this.XSplitGraph.TabIndex = 0;
            this.XSplitGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis3});
            this.XSplitGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis3});
            // 
            // scatterPlot2
            // 
            this.scatterPlot2.LineStyle = NationalInstruments.UI.LineStyle.None;
            this.scatterPlot2.LineWidth = 5F;
            this.scatterPlot2.PointSize = new System.Drawing.Size(30, 30);
            this.scatterPlot2.PointStyle = NationalInstruments.UI.PointStyle.SolidDiamond;
            this.scatterPlot2.XAxis = this.xAxis3;
            this.scatterPlot2.YAxis = this.yAxis3;
            // 
            // xAxis3
            // 
            this.xAxis3.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.None;
            this.xAxis3.MajorDivisions.TickVisible = false;
            this.xAxis3.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis3.Range = new NationalInstruments.UI.Range(-1, 1);
            // 
            // yAxis3
            // 
            this.yAxis3.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.None;
            this.yAxis3.MajorDivisions.Base = 0.5;
            this.yAxis3.MajorDivisions.GridColor = System.Drawing.Color.Silver;
            this.yAxis3.MajorDivisions.GridVisible = true;
            this.yAxis3.MajorDivisions.LabelVisible = false;
            this.yAxis3.MajorDivisions.TickVisible = false;
            this.yAxis3.MinorDivisions.GridColor = System.Drawing.Color.Red;
            this.yAxis3.MinorDivisions.TickColor = System.Drawing.Color.Red;
            this.yAxis3.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxis3.Range = new NationalInstruments.UI.Range(-1, 1);
            // 
            // XYGainGroupBox
            // 
            this.XYGainGroupBox.Controls.Add(this.labelI40413);
            this.XYGainGroupBox.Controls.Add(this.labelI40410);
            this.XYGainGroupBox.Controls.Add(this.YGainVal);
            this.XYGainGroupBox.Controls.Add(this.XGainVal);
            this.XYGainGroupBox.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.XYGainGroupBox.Location = new System.Drawing.Point(3, 344);
            this.XYGainGroupBox.Name = "XYGainGroupBox";
            this.XYGainGroupBox.Size = new System.Drawing.Size(109, 75);
            this.XYGainGroupBox.TabIndex = 71;
            this.XYGainGroupBox.TabStop = false;
            this.XYGainGroupBox.Text = "X/Y Gain";
            // 
            // labelI40413
            // 
            this.labelI40413.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40413.Location = new System.Drawing.Point(6, 50);
            this.labelI40413.Name = "labelI40413";
            this.labelI40413.Size = new System.Drawing.Size(15, 16);
            this.labelI40413.TabIndex = 74;
            this.labelI40413.Text = "Y";
            // 
            // labelI40410
            // 
            this.labelI40410.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40410.Location = new System.Drawing.Point(6, 24);
            this.labelI40410.Name = "labelI40410";
            this.labelI40410.Size = new System.Drawing.Size(15, 16);
            this.labelI40410.TabIndex = 72;
            this.labelI40410.Text = "X";
            // 
            // YGainVal
            // 
            this.YGainVal.BackColor = System.Drawing.Color.White;
            this.YGainVal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.YGainVal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.YGainVal.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.YGainVal.Location = new System.Drawing.Point(27, 47);
            this.YGainVal.Name = "YGainVal";
            this.YGainVal.Size = new System.Drawing.Size(68, 22);
            this.YGainVal.TabIndex = 73;
            this.YGainVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.YGainVal.Value = 1;
            this.YGainVal.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainOffset_AfterChangeValue);
            // 
            // XGainVal
            // 
            this.XGainVal.BackColor = System.Drawing.Color.White;
            this.XGainVal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.XGainVal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.XGainVal.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.XGainVal.Location = new System.Drawing.Point(27, 21);
            this.XGainVal.Name = "XGainVal";
            this.XGainVal.Size = new System.Drawing.Size(68, 22);
            this.XGainVal.TabIndex = 34;
            this.XGainVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.XGainVal.Value = 1;
            this.XGainVal.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainOffset_AfterChangeValue);
            //
            // MessageTrigger
            //
            this.MessageTrigger.BackColor = System.Drawing.Color.White;
            this.MessageTrigger.Location = new System.Drawing.Point(70, 51);
            this.MessageTrigger.Name = "MessageTrigger";
            this.MessageTrigger.Size = new System.Drawing.Size(25, 23);
            this.MessageTrigger.TabIndex = 93;
            this.MessageTrigger.UseVisualStyleBackColor = false;
            MessageTrigger.Click += new System.EventHandler(this.MessageTrigger_Click);
            // 
            // ResetPanel
            // 
            this.ResetPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ResetPanel.Controls.Add(this.labelI40448);
            this.ResetPanel.Controls.Add(this.labelI40447);
            this.ResetPanel.Controls.Add(this.SetupTime);
            this.ResetPanel.Controls.Add(this.BigCapGainLabel2);
            this.ResetPanel.Controls.Add(this.SmallCapGainLabel2);
            this.ResetPanel.Controls.Add(this.labelI40433);
            this.ResetPanel.Controls.Add(this.labelI40437);
            this.ResetPanel.Controls.Add(this.labelI40436);
            this.ResetPanel.Controls.Add(this.labelI40438);
            this.ResetPanel.Controls.Add(this.SettleTimeReadback0);
            this.ResetPanel.Controls.Add(this.Sw1TimeBackReadback);
            this.ResetPanel.Controls.Add(this.Sw1TimeBackInput);
            this.ResetPanel.Controls.Add(this.SettleTimeReadback1);
            this.ResetPanel.Controls.Add(this.ResetTimeReadback0);
            this.ResetPanel.Controls.Add(this.Sw1TimeFrontReadback);
            this.ResetPanel.Controls.Add(this.ResetTimeReadback1);
            this.ResetPanel.Controls.Add(this.Sw1TimeFrontInput);
            this.ResetPanel.Controls.Add(this.labelI40446);
            this.ResetPanel.Controls.Add(this.SettleTimeInput);
            this.ResetPanel.Controls.Add(this.labelI4047);
            this.ResetPanel.Controls.Add(this.ResetTimeInput);
            this.ResetPanel.Controls.Add(this.labelI4048);
            this.ResetPanel.Location = new System.Drawing.Point(516, 313);
            this.ResetPanel.Name = "ResetPanel";
            this.ResetPanel.Size = new System.Drawing.Size(426, 172);
            this.ResetPanel.TabIndex = 24;
            // 
            // labelI40448
            // 
            this.labelI40448.Location = new System.Drawing.Point(49, 58);
            this.labelI40448.Name = "labelI40448";
            this.labelI40448.Size = new System.Drawing.Size(53, 16);
            this.labelI40448.TabIndex = 140;
            this.labelI40448.Text = "Settle";
            // 
            // labelI40447
            // 
            this.labelI40447.Location = new System.Drawing.Point(49, 37);
            this.labelI40447.Name = "labelI40447";
            this.labelI40447.Size = new System.Drawing.Size(53, 16);
            this.labelI40447.TabIndex = 139;
            this.labelI40447.Text = "Reset";
            //
            // SetupTime
            //
            this.SetupTime.BackColor = System.Drawing.Color.Black;
            this.SetupTime.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SetupTime.ForeColor = System.Drawing.Color.Lime;
            this.SetupTime.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.SetupTime.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.SetupTime.Location = new System.Drawing.Point(161, 92);
            this.SetupTime.Name = "SetupTime";
            this.SetupTime.Range = new NationalInstruments.UI.Range(0, 65535);
            this.SetupTime.Size = new System.Drawing.Size(53, 22);
            this.SetupTime.TabIndex = 138;
            this.SetupTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BigCapGainLabel2
            // 
            this.BigCapGainLabel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BigCapGainLabel2.Location = new System.Drawing.Point(217, 16);
            this.BigCapGainLabel2.Name = "BigCapGainLabel2";
            this.BigCapGainLabel2.Size = new System.Drawing.Size(53, 16);
            this.BigCapGainLabel2.TabIndex = 137;
            this.BigCapGainLabel2.Text = "Large";
            this.BigCapGainLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SmallCapGainLabel2
            // 
            this.SmallCapGainLabel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SmallCapGainLabel2.Location = new System.Drawing.Point(163, 16);
            this.SmallCapGainLabel2.Name = "SmallCapGainLabel2";
            this.SmallCapGainLabel2.Size = new System.Drawing.Size(53, 16);
            this.SmallCapGainLabel2.TabIndex = 136;
            this.SmallCapGainLabel2.Text = "Small";
            this.SmallCapGainLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelI40433
            // 
            this.labelI40433.Location = new System.Drawing.Point(115, 16);
            this.labelI40433.Name = "labelI40433";
            this.labelI40433.Size = new System.Drawing.Size(42, 16);
            this.labelI40433.TabIndex = 135;
            this.labelI40433.Text = "Cmd";
            // 
            // labelI40437
            // 
            this.labelI40437.AutoSize = true;
            this.labelI40437.Location = new System.Drawing.Point(222, 147);
            this.labelI40437.Name = "labelI40437";
            this.labelI40437.Size = new System.Drawing.Size(50, 16);
            this.labelI40437.TabIndex = 134;
            this.labelI40437.Text = "(Width)";
            // 
            // labelI40436
            // 
            this.labelI40436.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40436.Location = new System.Drawing.Point(52, 19);
            this.labelI40436.Name = "labelI40436";
            this.labelI40436.Size = new System.Drawing.Size(50, 22);
            this.labelI40436.TabIndex = 102;
            this.labelI40436.Text = "T(uS)";
            // 
            // labelI40438
            // 
            this.labelI40438.AutoSize = true;
            this.labelI40438.Location = new System.Drawing.Point(222, 124);
            this.labelI40438.Name = "labelI40438";
            this.labelI40438.Size = new System.Drawing.Size(50, 16);
            this.labelI40438.TabIndex = 133;
            this.labelI40438.Text = "(Offset)";
            //
            // SettleTimeReadback0
            //
            this.SettleTimeReadback0.BackColor = System.Drawing.Color.Black;
            this.SettleTimeReadback0.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SettleTimeReadback0.ForeColor = System.Drawing.Color.Lime;
            this.SettleTimeReadback0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.SettleTimeReadback0.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.SettleTimeReadback0.Location = new System.Drawing.Point(163, 57);
            this.SettleTimeReadback0.Name = "SettleTimeReadback0";
            this.SettleTimeReadback0.Range = new NationalInstruments.UI.Range(0, 65535);
            this.SettleTimeReadback0.Size = new System.Drawing.Size(53, 22);
            this.SettleTimeReadback0.TabIndex = 89;
            this.SettleTimeReadback0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Sw1TimeBackReadback
            // 
            this.Sw1TimeBackReadback.BackColor = System.Drawing.Color.Black;
            this.Sw1TimeBackReadback.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Sw1TimeBackReadback.ForeColor = System.Drawing.Color.Lime;
            this.Sw1TimeBackReadback.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Sw1TimeBackReadback.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.Sw1TimeBackReadback.Location = new System.Drawing.Point(161, 146);
            this.Sw1TimeBackReadback.Name = "Sw1TimeBackReadback";
            this.Sw1TimeBackReadback.Range = new NationalInstruments.UI.Range(0, 65535);
            this.Sw1TimeBackReadback.Size = new System.Drawing.Size(53, 22);
            this.Sw1TimeBackReadback.TabIndex = 132;
            this.Sw1TimeBackReadback.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Sw1TimeBackInput
            // 
            this.Sw1TimeBackInput.BackColor = System.Drawing.Color.White;
            this.Sw1TimeBackInput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Sw1TimeBackInput.ForeColor = System.Drawing.Color.Black;
            this.Sw1TimeBackInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Sw1TimeBackInput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.Sw1TimeBackInput.Location = new System.Drawing.Point(107, 146);
            this.Sw1TimeBackInput.Name = "Sw1TimeBackInput";
            this.Sw1TimeBackInput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.Sw1TimeBackInput.Range = new NationalInstruments.UI.Range(0, 255);
            this.Sw1TimeBackInput.Size = new System.Drawing.Size(53, 22);
            this.Sw1TimeBackInput.TabIndex = 131;
            this.Sw1TimeBackInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Sw1TimeBackInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Sw1TimeBackInput_AfterChangeValue);
            //
            // SettleTimeReadback1
            //
            this.SettleTimeReadback1.BackColor = System.Drawing.Color.Black;
            this.SettleTimeReadback1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SettleTimeReadback1.ForeColor = System.Drawing.Color.Lime;
            this.SettleTimeReadback1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.SettleTimeReadback1.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.SettleTimeReadback1.Location = new System.Drawing.Point(221, 57);
            this.SettleTimeReadback1.Name = "SettleTimeReadback1";
            this.SettleTimeReadback1.Range = new NationalInstruments.UI.Range(0, 65535);
            this.SettleTimeReadback1.Size = new System.Drawing.Size(53, 22);
            this.SettleTimeReadback1.TabIndex = 94;
            this.SettleTimeReadback1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ResetTimeReadback0
            // 
            this.ResetTimeReadback0.BackColor = System.Drawing.Color.Black;
            this.ResetTimeReadback0.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetTimeReadback0.ForeColor = System.Drawing.Color.Lime;
            this.ResetTimeReadback0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ResetTimeReadback0.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.ResetTimeReadback0.Location = new System.Drawing.Point(163, 33);
            this.ResetTimeReadback0.Name = "ResetTimeReadback0";
            this.ResetTimeReadback0.Range = new NationalInstruments.UI.Range(0, 65535);
            this.ResetTimeReadback0.Size = new System.Drawing.Size(53, 22);
            this.ResetTimeReadback0.TabIndex = 87;
            this.ResetTimeReadback0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Sw1TimeFrontReadback
            // 
            this.Sw1TimeFrontReadback.BackColor = System.Drawing.Color.Black;
            this.Sw1TimeFrontReadback.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Sw1TimeFrontReadback.ForeColor = System.Drawing.Color.Lime;
            this.Sw1TimeFrontReadback.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Sw1TimeFrontReadback.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.Sw1TimeFrontReadback.Location = new System.Drawing.Point(161, 121);
            this.Sw1TimeFrontReadback.Name = "Sw1TimeFrontReadback";
            this.Sw1TimeFrontReadback.Size = new System.Drawing.Size(53, 22);
            this.Sw1TimeFrontReadback.TabIndex = 130;
            this.Sw1TimeFrontReadback.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // ResetTimeReadback1
            //
            this.ResetTimeReadback1.BackColor = System.Drawing.Color.Black;
            this.ResetTimeReadback1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetTimeReadback1.ForeColor = System.Drawing.Color.Lime;
            this.ResetTimeReadback1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ResetTimeReadback1.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(0));
            this.ResetTimeReadback1.Location = new System.Drawing.Point(221, 33);
            this.ResetTimeReadback1.Name = "ResetTimeReadback1";
            this.ResetTimeReadback1.Range = new NationalInstruments.UI.Range(0, 65535);
            this.ResetTimeReadback1.Size = new System.Drawing.Size(53, 22);
            this.ResetTimeReadback1.TabIndex = 93;
            this.ResetTimeReadback1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Sw1TimeFrontInput
            // 
            this.Sw1TimeFrontInput.BackColor = System.Drawing.Color.White;
            this.Sw1TimeFrontInput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Sw1TimeFrontInput.ForeColor = System.Drawing.Color.Black;
            this.Sw1TimeFrontInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Sw1TimeFrontInput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.Sw1TimeFrontInput.Location = new System.Drawing.Point(107, 121);
            this.Sw1TimeFrontInput.Name = "Sw1TimeFrontInput";
            this.Sw1TimeFrontInput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.Sw1TimeFrontInput.Range = new NationalInstruments.UI.Range(0, 255);
            this.Sw1TimeFrontInput.Size = new System.Drawing.Size(53, 22);
            this.Sw1TimeFrontInput.TabIndex = 129;
            this.Sw1TimeFrontInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Sw1TimeFrontInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Sw1TimeFrontInput_AfterChangeValue);
            // 
            // labelI40446
            // 
            this.labelI40446.Location = new System.Drawing.Point(55, 126);
            this.labelI40446.Name = "labelI40446";
            this.labelI40446.Size = new System.Drawing.Size(40, 35);
            this.labelI40446.TabIndex = 128;
            this.labelI40446.Text = "SW1 Time";
            //
            // SettleTimeInput
            //
            this.SettleTimeInput.BackColor = System.Drawing.Color.White;
            this.SettleTimeInput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SettleTimeInput.ForeColor = System.Drawing.Color.Black;
            this.SettleTimeInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.SettleTimeInput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.SettleTimeInput.Location = new System.Drawing.Point(106, 57);
            this.SettleTimeInput.Name = "SettleTimeInput";
            this.SettleTimeInput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.SettleTimeInput.Range = new NationalInstruments.UI.Range(0, 65535);
            this.SettleTimeInput.Size = new System.Drawing.Size(53, 22);
            this.SettleTimeInput.TabIndex = 96;
            this.SettleTimeInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SettleTimeInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.SettleTimeInput_AfterChangeValue);
            // 
            // labelI4047
            // 
            this.labelI4047.Location = new System.Drawing.Point(51, 93);
            this.labelI4047.Name = "labelI4047";
            this.labelI4047.Size = new System.Drawing.Size(53, 16);
            this.labelI4047.TabIndex = 92;
            this.labelI4047.Text = "Setup";
            //
            // ResetTimeInput
            //
            this.ResetTimeInput.BackColor = System.Drawing.Color.White;
            this.ResetTimeInput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetTimeInput.ForeColor = System.Drawing.Color.Black;
            this.ResetTimeInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ResetTimeInput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.ResetTimeInput.Location = new System.Drawing.Point(106, 33);
            this.ResetTimeInput.Name = "ResetTimeInput";
            this.ResetTimeInput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.ResetTimeInput.Range = new NationalInstruments.UI.Range(0, 65535);
            this.ResetTimeInput.Size = new System.Drawing.Size(53, 22);
            this.ResetTimeInput.TabIndex = 95;
            this.ResetTimeInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ResetTimeInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ResetTimeInput_AfterChangeValue);
            // 
            // labelI4048
            // 
            this.labelI4048.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI4048.Location = new System.Drawing.Point(0, 0);
            this.labelI4048.Name = "labelI4048";
            this.labelI4048.Size = new System.Drawing.Size(79, 24);
            this.labelI4048.TabIndex = 9;
            this.labelI4048.Text = "RESET";
            // 
            // labelI4045
            // 
            this.labelI4045.Location = new System.Drawing.Point(51, 46);
            this.labelI4045.Name = "labelI4045";
            this.labelI4045.Size = new System.Drawing.Size(50, 22);
            this.labelI4045.TabIndex = 88;
            this.labelI4045.Text = "Reset";
            // 
            // labelI4046
            // 
            this.labelI4046.Location = new System.Drawing.Point(51, 68);
            this.labelI4046.Name = "labelI4046";
            this.labelI4046.Size = new System.Drawing.Size(49, 22);
            this.labelI4046.TabIndex = 90;
            this.labelI4046.Text = "Settle";
            //
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(552, 447);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Current";
            
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.Black;
            this.tabPage4.Controls.Add(this.richTextBox1);
            this.tabPage4.Controls.Add(this.labelI40457);
            this.tabPage4.Controls.Add(this.labelI40459);
            this.tabPage4.Controls.Add(this.labelI40460);
            this.tabPage4.Controls.Add(this.labelI40463);
            this.tabPage4.Controls.Add(this.numericEdit1);
            this.tabPage4.Controls.Add(this.numericEdit2);
            this.tabPage4.Controls.Add(this.numericEdit3);
            this.tabPage4.Controls.Add(this.numericEdit4);
            this.tabPage4.Controls.Add(this.scatterGraph1);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(552, 447);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "Quadrant";
            //
            // richTextBox1
            //
            this.richTextBox1.BackColor = System.Drawing.Color.Black;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBox1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.ForeColor = System.Drawing.Color.Yellow;
            this.richTextBox1.Location = new System.Drawing.Point(119, 129);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new System.Drawing.Size(252, 76);
            this.richTextBox1.TabIndex = 80;
            this.richTextBox1.Text = "Cannot display quadrant plot.  Channels 1-4, X and Y must all be checked.";
            //
            // labelI40457
            //
            this.labelI40457.AutoSize = true;
            this.labelI40457.BackColor = System.Drawing.Color.Blue;
            this.labelI40457.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40457.ForeColor = System.Drawing.Color.White;
            this.labelI40457.Location = new System.Drawing.Point(46, 0);
            this.labelI40457.Name = "labelI40457";
            this.labelI40457.Size = new System.Drawing.Size(16, 18);
            this.labelI40457.TabIndex = 79;
            this.labelI40457.Text = "2";
            //
            // labelI40459
            //
            this.labelI40459.AutoSize = true;
            this.labelI40459.BackColor = System.Drawing.Color.Lime;
            this.labelI40459.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40459.ForeColor = System.Drawing.Color.Black;
            this.labelI40459.Location = new System.Drawing.Point(412, 0);
            this.labelI40459.Name = "labelI40459";
            this.labelI40459.Size = new System.Drawing.Size(16, 18);
            this.labelI40459.TabIndex = 78;
            this.labelI40459.Text = "1";
        }


        #endregion


    }
}
