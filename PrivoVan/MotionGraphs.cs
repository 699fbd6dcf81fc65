/*
 * Draws up to five motion traces (actual and demanded position, actual and demanded velocity, and
 * DAC output) from a shared history object on one scatter graph. Only samples whose time falls
 * within a user-chosen window starting at zero are drawn. A 500 ms timer and every checkbox change
 * call PlotData, which copies the leading samples into x and y buffers and then replots or clears
 * each trace according to its checkbox. RefreshPlots lets the owner trigger the same redraw, and
 * the Exit button hides the form rather than closing it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PrivoVan
{
	[ComVisible(false)]
	public class MotionGraphs : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label DataAcquisitionControlLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox PositionActualCheck;
        private System.Windows.Forms.CheckBox PositionDemandCheck;
        private System.Windows.Forms.CheckBox VelocityActualCheck;
        private System.Windows.Forms.CheckBox VelocityDemandCheck;
        private System.Windows.Forms.CheckBox DacOutCheck;
        /// <summary>
        /// The history is only read by this form. PlotData scans data.time for up to data.count
        /// entries and reads each trace array for up to lastCount entries, so every array must hold
        /// at least that many values.
        /// </summary>
        private MotionControl.HistoryData data;
        private System.Windows.Forms.Button ExitButton;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private NationalInstruments.UI.ScatterPlot PositionActualPlot;
        private NationalInstruments.UI.ScatterPlot PositionDemandPlot;
        private NationalInstruments.UI.ScatterPlot VelocityActualPlot;
        private NationalInstruments.UI.ScatterPlot VelocityDemandPlot;
        private NationalInstruments.UI.ScatterPlot DacOutPlot;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Window length in seconds. It starts at 2, accepts zero to positive infinity, and is
        /// shown with no decimals. No handler is wired to it, so a new value takes effect at the
        /// next PlotData call, within one timer interval at most.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit TimeToDisplay;
        /// <summary>
        /// Number of samples drawn by the most recent PlotData call. It is recomputed at the start
        /// of each call and is read only inside that call.
        /// </summary>
        private int lastCount;
		
        /// <summary>
        /// data must not be null, because PlotData reads it on the first timer tick.
        /// </summary>
        public MotionGraphs(MotionControl.HistoryData data, string title)
        {
            // InitializeComponent already enables the timer while data is still null. Windows
            // Forms timer ticks are delivered through the UI thread's message loop, so no tick can
            // be handled before this constructor returns and data is set.
            InitializeComponent();
            this.data = data;
            this.Text = title;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // timer1 was created with this container, so disposing the container also disposes
                // the timer and stops further PlotData calls.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.DataAcquisitionControlLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DacOutCheck = new System.Windows.Forms.CheckBox();
            this.VelocityDemandCheck = new System.Windows.Forms.CheckBox();
            this.VelocityActualCheck = new System.Windows.Forms.CheckBox();
            this.PositionDemandCheck = new System.Windows.Forms.CheckBox();
            this.PositionActualCheck = new System.Windows.Forms.CheckBox();
            this.ExitButton = new System.Windows.Forms.Button();
            this.scatterGraph1 = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.PositionActualPlot = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.PositionDemandPlot = new NationalInstruments.UI.ScatterPlot();
            this.VelocityActualPlot = new NationalInstruments.UI.ScatterPlot();
            this.VelocityDemandPlot = new NationalInstruments.UI.ScatterPlot();
            this.DacOutPlot = new NationalInstruments.UI.ScatterPlot();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.TimeToDisplay = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeToDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.Silver;
            this.panel14.Location = new System.Drawing.Point(0, 16);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(48, 8);
            this.panel14.TabIndex = 107;
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.Silver;
            this.panel15.Location = new System.Drawing.Point(184, 16);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(520, 8);
            this.panel15.TabIndex = 106;
            // 
            // DataAcquisitionControlLabel
            // 
            this.DataAcquisitionControlLabel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataAcquisitionControlLabel.Location = new System.Drawing.Point(48, 8);
            this.DataAcquisitionControlLabel.Name = "DataAcquisitionControlLabel";
            this.DataAcquisitionControlLabel.Size = new System.Drawing.Size(232, 24);
            this.DataAcquisitionControlLabel.TabIndex = 105;
            this.DataAcquisitionControlLabel.Text = "Motion Graphs";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(552, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 24);
            this.label1.TabIndex = 108;
            this.label1.Text = "Display";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DacOutCheck);
            this.groupBox1.Controls.Add(this.VelocityDemandCheck);
            this.groupBox1.Controls.Add(this.VelocityActualCheck);
            this.groupBox1.Controls.Add(this.PositionDemandCheck);
            this.groupBox1.Controls.Add(this.PositionActualCheck);
            this.groupBox1.Location = new System.Drawing.Point(544, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(160, 160);
            this.groupBox1.TabIndex = 109;
            this.groupBox1.TabStop = false;
            // 
            // DacOutCheck
            // 
            this.DacOutCheck.BackColor = System.Drawing.Color.White;
            this.DacOutCheck.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DacOutCheck.Location = new System.Drawing.Point(24, 120);
            this.DacOutCheck.Name = "DacOutCheck";
            this.DacOutCheck.Size = new System.Drawing.Size(120, 24);
            this.DacOutCheck.TabIndex = 4;
            this.DacOutCheck.Text = "Dac Out";
            this.DacOutCheck.CheckedChanged += new System.EventHandler(this.DacOutCheck_CheckedChanged);
            // 
            // VelocityDemandCheck
            // 
            this.VelocityDemandCheck.BackColor = System.Drawing.Color.SkyBlue;
            this.VelocityDemandCheck.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VelocityDemandCheck.Location = new System.Drawing.Point(24, 96);
            this.VelocityDemandCheck.Name = "VelocityDemandCheck";
            this.VelocityDemandCheck.Size = new System.Drawing.Size(120, 24);
            this.VelocityDemandCheck.TabIndex = 3;
            this.VelocityDemandCheck.Text = "Velocity Demand";
            this.VelocityDemandCheck.CheckedChanged += new System.EventHandler(this.VelocityDemandCheck_CheckedChanged);
            // 
            // VelocityActualCheck
            // 
            this.VelocityActualCheck.BackColor = System.Drawing.Color.Violet;
            this.VelocityActualCheck.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VelocityActualCheck.ForeColor = System.Drawing.Color.Black;
            this.VelocityActualCheck.Location = new System.Drawing.Point(24, 72);
            this.VelocityActualCheck.Name = "VelocityActualCheck";
            this.VelocityActualCheck.Size = new System.Drawing.Size(120, 24);
            this.VelocityActualCheck.TabIndex = 2;
            this.VelocityActualCheck.Text = "Velocity Actual";
            this.VelocityActualCheck.CheckedChanged += new System.EventHandler(this.VelocityActualCheck_CheckedChanged);
            // 
            // PositionDemandCheck
            // 
            this.PositionDemandCheck.BackColor = System.Drawing.Color.Yellow;
            this.PositionDemandCheck.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PositionDemandCheck.ForeColor = System.Drawing.Color.Black;
            this.PositionDemandCheck.Location = new System.Drawing.Point(24, 48);
            this.PositionDemandCheck.Name = "PositionDemandCheck";
            this.PositionDemandCheck.Size = new System.Drawing.Size(120, 24);
            this.PositionDemandCheck.TabIndex = 1;
            this.PositionDemandCheck.Text = "Position Demand";
            this.PositionDemandCheck.CheckedChanged += new System.EventHandler(this.PositionDemandCheck_CheckedChanged);
            // 
            // PositionActualCheck
            // 
            this.PositionActualCheck.BackColor = System.Drawing.Color.Lime;
            this.PositionActualCheck.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PositionActualCheck.ForeColor = System.Drawing.Color.Black;
            this.PositionActualCheck.Location = new System.Drawing.Point(24, 24);
            this.PositionActualCheck.Name = "PositionActualCheck";
            this.PositionActualCheck.Size = new System.Drawing.Size(120, 24);
            this.PositionActualCheck.TabIndex = 0;
            this.PositionActualCheck.Text = "Position Actual";
            this.PositionActualCheck.CheckedChanged += new System.EventHandler(this.PositionActualCheck_CheckedChanged);
            // 
            // ExitButton
            // 
            this.ExitButton.BackColor = System.Drawing.Color.Silver;
            this.ExitButton.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitButton.ForeColor = System.Drawing.Color.Blue;
            this.ExitButton.Location = new System.Drawing.Point(576, 336);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new System.Drawing.Size(88, 32);
            this.ExitButton.TabIndex = 288;
            this.ExitButton.Text = "Exit";
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // scatterGraph1
            // 
            this.scatterGraph1.Location = new System.Drawing.Point(16, 40);
            this.scatterGraph1.Name = "scatterGraph1";
            this.scatterGraph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.PositionActualPlot,
            this.PositionDemandPlot,
            this.VelocityActualPlot,
            this.VelocityDemandPlot,
            this.DacOutPlot});
            this.scatterGraph1.Size = new System.Drawing.Size(512, 328);
            this.scatterGraph1.TabIndex = 289;
            this.scatterGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.scatterGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // PositionActualPlot
            // 
            this.PositionActualPlot.LineWidth = 2F;
            this.PositionActualPlot.Visible = false;
            this.PositionActualPlot.XAxis = this.xAxis1;
            this.PositionActualPlot.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Caption = "Time (sec)";
            // 
            // PositionDemandPlot
            // 
            this.PositionDemandPlot.LineColor = System.Drawing.Color.Yellow;
            this.PositionDemandPlot.LineWidth = 2F;
            this.PositionDemandPlot.Visible = false;
            this.PositionDemandPlot.XAxis = this.xAxis1;
            this.PositionDemandPlot.YAxis = this.yAxis1;
            // 
            // VelocityActualPlot
            // 
            this.VelocityActualPlot.LineColor = System.Drawing.Color.Violet;
            this.VelocityActualPlot.LineWidth = 2F;
            this.VelocityActualPlot.Visible = false;
            this.VelocityActualPlot.XAxis = this.xAxis1;
            this.VelocityActualPlot.YAxis = this.yAxis1;
            // 
            // VelocityDemandPlot
            // 
            this.VelocityDemandPlot.LineColor = System.Drawing.Color.SkyBlue;
            this.VelocityDemandPlot.LineWidth = 2F;
            this.VelocityDemandPlot.Visible = false;
            this.VelocityDemandPlot.XAxis = this.xAxis1;
            this.VelocityDemandPlot.YAxis = this.yAxis1;
            // 
            // DacOutPlot
            // 
            this.DacOutPlot.LineColor = System.Drawing.Color.White;
            this.DacOutPlot.LineWidth = 2F;
            this.DacOutPlot.Visible = false;
            this.DacOutPlot.XAxis = this.xAxis1;
            this.DacOutPlot.YAxis = this.yAxis1;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(560, 272);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 16);
            this.label2.TabIndex = 291;
            this.label2.Text = "sec:";
            // 
            // TimeToDisplay
            // 
            this.TimeToDisplay.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.TimeToDisplay.Location = new System.Drawing.Point(592, 272);
            this.TimeToDisplay.Name = "TimeToDisplay";
            this.TimeToDisplay.Range = new NationalInstruments.UI.Range(0, double.PositiveInfinity);
            this.TimeToDisplay.Size = new System.Drawing.Size(56, 20);
            this.TimeToDisplay.TabIndex = 292;
            this.TimeToDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TimeToDisplay.Value = 2;
            // 
            // MotionGraphs
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 390);
            this.ControlBox = false;
            this.Controls.Add(this.TimeToDisplay);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.scatterGraph1);
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.panel15);
            this.Controls.Add(this.DataAcquisitionControlLabel);
            this.Name = "MotionGraphs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MotionGraphs";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MotionGraphs_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeToDisplay)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void ExitButton_Click(object sender, System.EventArgs e)
        {
            // Hiding keeps the form and its history reference alive so it can be shown again with
            // its checkbox and window settings intact; the timer is not stopped here.
            this.Hide();
        }

        /// <summary>
        /// Rebuilds every trace from the first data.count samples of the shared history. It runs on
        /// each timer tick and on each checkbox change, so the graph picks up new samples without
        /// any other call.
        /// </summary>
        private void PlotData()
        {
            // The value is read once here, so one rebuild uses a single window even if the user
            // edits the box while it runs.
            double TimeToPlot = TimeToDisplay.Value;

            // The count is copied once, so all traces in this pass are cut at the same length even
            // if the history grows meanwhile.
            int count = data.count;
            int i;
            for (i = 0; i < count; ++i)
            {
                // The scan stops at the first sample whose time exceeds the chosen window, so
                // samples are assumed to be in rising time order; a NaN time also stops it, since
                // the negated test is true for NaN. With times 0, 0.5, 1.0, 1.5, 2.5 and a window
                // of 2 seconds, lastCount becomes 4.
                if (!(data.time[i] <= TimeToPlot)) break;
            }
            lastCount = i;

            // Both arrays have length lastCount, so every trace is plotted against the same x
            // values; a window of zero or an empty history gives empty arrays.
            double[] x = new double[lastCount];
            double[] y = new double[lastCount];

            // x is filled once and shared by every trace below, so all plotted traces line up on
            // the same time points.
            for (i = 0; i < lastCount; ++i)
            {
                x[i] = data.time[i];
            }

            // The single y buffer is refilled for each checked trace before plotting it. A trace
            // that is unchecked has its data cleared rather than only being hidden.
            if (PositionActualCheck.Checked == true)
            {
                // Only the first lastCount entries of y are written. The buffer was allocated at
                // exactly that size, so no values from an earlier trace remain.
                for (i = 0; i < lastCount; ++i)
                {
                    y[i] = data.positionActual[i];
                }
                PositionActualPlot.PlotXY(x, y);
            }
            else
            {
                PositionActualPlot.ClearData();
            }

            if (PositionDemandCheck.Checked == true)
            {
                for (i = 0; i < lastCount; ++i)
                {
                    y[i] = data.positionDemand[i];
                }
                PositionDemandPlot.PlotXY( x, y);
            }
            else
            {
                PositionDemandPlot.ClearData();
            }

            if (VelocityActualCheck.Checked == true)
            {
                for (i = 0; i < lastCount; ++i)
                {
                    y[i] = data.velocityActual[i];
                }
                VelocityActualPlot.PlotXY(x, y);
            }
            else
            {
                VelocityActualPlot.ClearData();
            }

            if (VelocityDemandCheck.Checked == true)
            {
                for (i = 0; i < lastCount; ++i)
                {
                    y[i] = data.velocityDemand[i];
                }
                VelocityDemandPlot.PlotXY(x, y);
            }
            else
            {
                VelocityDemandPlot.ClearData();
            }

            if (DacOutCheck.Checked == true)
            {
                for (i = 0; i < lastCount; ++i)
                {
                    y[i] = data.dacOutput[i];
                }
                DacOutPlot.PlotXY(x, y);
            }
            else
            {
                DacOutPlot.ClearData();
            }
        }
        /// <summary>
        /// Lets the owner force an immediate redraw, for example after new history has been
        /// recorded, instead of waiting for the next tick.
        /// </summary>
        public void RefreshPlots()
        {
            PlotData();
        }

        private void PositionActualCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // The Visible flag is set first, and then PlotData runs at once, so the trace appears
            // or disappears without waiting for the next timer tick.
            PositionActualPlot.Visible = PositionActualCheck.Checked;
            PlotData();
        }

        private void PositionDemandCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the position-actual handler: visibility follows the box and the data
            // is rebuilt at once. Unchecking therefore both hides the plot and clears its points.
            PositionDemandPlot.Visible = PositionDemandCheck.Checked;
            PlotData();
        }

        private void VelocityActualCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same show-and-rebuild step for the actual velocity trace.
            VelocityActualPlot.Visible = VelocityActualCheck.Checked;
            PlotData();
        }

        private void VelocityDemandCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same show-and-rebuild step for the demanded velocity trace.
            VelocityDemandPlot.Visible = VelocityDemandCheck.Checked;
            PlotData();
        }

        private void DacOutCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same show-and-rebuild step for the DAC output trace.
            DacOutPlot.Visible = DacOutCheck.Checked;
            PlotData();
        }

        /// <summary>
        /// The timer is enabled at construction with a 500 ms interval, so this handler fires twice
        /// a second, including before the form is shown.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            PlotData();
        }

        /// <summary>
        /// Nothing happens on load; the first drawing comes from the timer or a checkbox change.
        /// All plots start hidden and every box starts unchecked, so the graph is empty until the
        /// user ticks one.
        /// </summary>
        private void MotionGraphs_Load(object sender, System.EventArgs e)
        {
        }
	}
}
