/*
 * Shows one channel of a scatter plot as a legend row: a colored check box numbered from one, and
 * a label with the channel's current value. The constructor ties the item to its plot and legend.
 * Each DataChanged event from the plot reformats the label from the newest point, or from point 1
 * in histogram mode. It also colors the label by the overrange flag and the value's size. Ticking
 * the box passes the channel and its state to the legend's SetChannel, while a change of the
 * plot's Visible property only updates the box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using PrivoVan.UI;

namespace PrivoVan.UI.WindowsForms
{
    internal class DataLegendItem : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Zero-based channel index. The setter also writes the one-based number into the check box
        /// text, so channel 0 shows as "1".
        /// </summary>
        public int ChannelNumber
        {
            get { return _channelNumber; }
            set 
            {
                _channelNumber = value; 
                checkBox.Text = (_channelNumber + 1).ToString();
            }
        }
        private int _channelNumber;

        /// <summary>
        /// Setting a new value marks the change, so the next data update restyles the label colors.
        /// Setting the same value again does nothing.
        /// </summary>
        public bool Overrange
        {
            get { return _overrange; }
            set 
            {
                if (value != _overrange)
                {
                    _overrange = value;
                    _overrangeChanged = true;
                }
            }
        }
        bool _overrange = false;
        bool _overrangeChanged = false;
        PlotMode _plotMode = PlotMode.Strip;

        /// <summary>
        /// The swatch color is the check box background, which the constructor sets from the plot's
        /// line color.
        /// </summary>
        [Category("Data")]
        public Color Color
        {
            get { return checkBox.BackColor; }
            set { checkBox.BackColor = value; }
        }
        [Category("Data")]
        public string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }
        [Category("Data")]
        public bool Checked
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }

        NationalInstruments.UI.ScatterPlot _plot;
        DataLegend _legend;
        EventHandler _checkedEventHandler;

        private System.Windows.Forms.CheckBox checkBox;
        private System.Windows.Forms.Label label;
        private IContainer components = null;

        /// <summary>
        /// Only stored here; the mode is read when the next DataChanged event formats the label.
        /// </summary>
        public void SetPlotMode(PlotMode plotMode)
        {
            if (plotMode != _plotMode)
            {
                _plotMode = plotMode;
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because ChannelNumber and Color write into the check
        /// box it creates. The checked handler is kept in a field so plot_PropertyChanged can
        /// detach and reattach the same delegate.
        /// </summary>
        public DataLegendItem(DataLegend legend, NationalInstruments.UI.ScatterPlot plot, int channelNumber)
        {
            InitializeComponent();

            _legend = legend;
            ChannelNumber = channelNumber;
            _plot = plot;
            Color = _plot.LineColor;
            _plot.DataChanged += new EventHandler(plot_DataChanged);
            _plot.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(plot_PropertyChanged);
            _checkedEventHandler = new EventHandler(checkBox_CheckedChanged);
            checkBox.CheckedChanged += _checkedEventHandler;
        }

        /// <summary>
        /// Mirrors the plot's visibility into the check box. The handler is detached around the
        /// update, so syncing from the plot doesn't call SetChannel back on the legend.
        /// </summary>
        void plot_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Visible")
            {
                checkBox.CheckedChanged -= _checkedEventHandler;
                Checked = _plot.Visible;
                checkBox.CheckedChanged += _checkedEventHandler;
            }
        }

        void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            _legend.SetChannel(_channelNumber, checkBox.Checked);
        }

        void plot_DataChanged(object sender, EventArgs e)
        {
            double x = 0, y = 0;

            // In histogram mode the value shown is data point 1, not the newest point. With fewer
            // than two points, x and y stay 0 and the label reads "0.000".
            if (_plotMode == PlotMode.Histogram)
            {
                if (_plot.HistoryCount > 1)
                {
                    _plot.GetDataPoint(1, out x, out y);
                }
            }
            else
            {
                if (_plot.HistoryCount > 0)
                {
                    _plot.GetDataPoint(_plot.HistoryCount - 1, out x, out y);
                }
            }
            Text = FormatValue(y);
            // Overrange shows white on red. When it clears, only the background goes back to
            // black; the range check below sets the foreground.
            if (_overrangeChanged)
            {
                if (_overrange)
                {
                    label.ForeColor = Color.White;
                    label.BackColor = Color.Red;
                }
                else
                {
                    label.BackColor = Color.Black;
                }
            }
            // Outside overrange, magnitudes above 1e9 show yellow and all others lime. For
            // example, 2e9 gives yellow and 5 gives lime.
            if (!_overrange)
            {
                if (y < -1e9 || y > 1e9)
                {
                    label.ForeColor = Color.Yellow;
                }
                else
                {
                    label.ForeColor = Color.Lime;
                }
            }
        }
        /// <summary>
        /// Formats a value with three decimals, or in exponent notation when its magnitude is 1000 or more, or 0.001 or less.
        /// </summary>
        /// <param name="val">The raw value to format.</param>
        /// <returns>The formatted value; values closer to zero than 1e-9 give "0.000".</returns>
        static string FormatValue(double val)
        {
            string ret;
            // For example, 2500 gives "2.500e3", 0.0005 gives "5.000e-4" and 0.5 gives "0.500".
            double v = Math.Abs(val);
            if (v < 1e-9) // == (v == 0.0) is unsafe due to floating-point comparison rules.
            {
                ret = "0.000";
            }
            else if (v >= 1000 || v <= 0.001)
            {
                ret = val.ToString("0.000e0");
            }
            else
            {
                ret = val.ToString("F3");
            }
            return ret;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBox
            // 
            this.checkBox.BackColor = Color.LawnGreen;
            this.checkBox.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox.Location = new Point(0, 0);
            this.checkBox.Margin = new Padding(0);
            this.checkBox.Name = "checkBox";
            this.checkBox.Padding = new Padding(3, 3, 0, 3);
            this.checkBox.Size = new Size(43, 22);
            this.checkBox.TabIndex = 0;
            this.checkBox.TextAlign = ContentAlignment.MiddleRight;
            this.checkBox.UseVisualStyleBackColor = false;
            // 
            // label
            // 
            this.label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label.BackColor = Color.Black;
            this.label.Font = new Font("DejaVu Sans Mono", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label.ForeColor = Color.Lime;
            this.label.Location = new Point(-251, 0);
            this.label.Margin = new Padding(0, 0, 1, 0);
            this.label.Name = "label";
            this.label.Padding = new Padding(0, 1, 0, 1);
            this.label.Size = new Size(400, 22);
            this.label.TabIndex = 2;
            this.label.Text = "0";
            this.label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // DataLegendItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.checkBox);
            this.Controls.Add(this.label);
            this.Margin = new Padding(0, 1, 0, 1);
            this.Name = "DataLegendItem";
            this.Size = new Size(150, 22);
            this.ResumeLayout(false);
        }
    }
}
