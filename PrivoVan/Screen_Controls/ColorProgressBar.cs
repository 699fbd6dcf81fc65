/*
 * Draws a custom progress bar whose Value is always held inside the Minimum–Maximum range. Every
 * change of value, color or fill style calls Invalidate, so OnPaint redraws a bar whose width is
 * proportional to Value's share of the range, inside a one-pixel border. Minimum and Maximum store
 * the new limit and then pass the current value back through the Value setter, so it is clamped
 * again whenever the range changes. Oscillate adds a signed multiple of Step and flips the stored
 * direction when the result reaches either end, so repeated calls bounce between the limits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrivoVan.Screen_Controls
{
    /// <summary>
    /// A progress bar drawn in BarColor, solid or in blocks. Oscillate moves the bar back and forth
    /// between Minimum and Maximum to show activity.
    /// </summary>
    [ToolboxItem(true)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ColorProgressBar : Control
    {
        public enum FillStyles
        {
            Solid,
            Dashed
        }

        private int _minimum = 0;
        private int _maximum = 100;
        private int _value = 0;
        private int _step = 10;
        /// <summary>
        /// Either 1 or -1; only Oscillate flips it, and it survives Value being set directly.
        /// </summary>
        private int _direction = 1;
        private Color _barColor = Color.LightBlue;
        private Color _borderColor = Color.Black;
        private FillStyles _fillStyle = FillStyles.Solid;

        public ColorProgressBar()
        {
            // User painting with double buffering stops the bar flickering on each Invalidate, and
            // ResizeRedraw repaints the whole control on resize so the bar width follows the new
            // ClientSize.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        [Category("ColorProgressBar")]
        public int Minimum
        {
            get { return _minimum; }
            // If Minimum is set above Maximum, the clamp below yields Minimum. For example,
            // Minimum 50 with Maximum 40 gives Value 50.
            set { _minimum = value; Value = _value; }
        }

        [Category("ColorProgressBar")]
        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; Value = _value; }
        }

        /// <summary>
        /// Held between Minimum and Maximum.
        /// </summary>
        [Category("ColorProgressBar")]
        public int Value
        {
            get { return _value; }
            set
            {
                _value = Math.Max(_minimum, Math.Min(_maximum, value));
                Invalidate();
            }
        }

        [Category("ColorProgressBar")]
        public int Step
        {
            get { return _step; }
            // Step does not repaint, because only Oscillate reads it.
            set { _step = value; }
        }

        [Category("ColorProgressBar")]
        public Color BarColor
        {
            get { return _barColor; }
            set { _barColor = value; Invalidate(); }
        }

        [Category("ColorProgressBar")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        [Category("ColorProgressBar")]
        public FillStyles FillStyle
        {
            get { return _fillStyle; }
            set { _fillStyle = value; Invalidate(); }
        }

        /// <summary>
        /// Moves the bar count steps in its current direction, turning back at either end.
        /// </summary>
        public void Oscillate(int count)
        {
            int next = _value + _direction * _step * count;
            // Reaching an end exactly also turns the bar. For example, with range 0–100, Step 10,
            // Value 95 rising and count 1: next is 105, the direction flips, Value clamps to 100,
            // and the next call gives 90.
            if (next >= _maximum || next <= _minimum)
                _direction = -_direction;
            Value = next;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int range = _maximum - _minimum;
            // The width comes from the inner width (ClientSize.Width - 2, inside the border) times
            // the fraction of the range. The long cast keeps the product from overflowing int. For
            // example, a 202 px control at Value 25 of 0–100 gives 200·25/100 = 50 px. A zero or
            // negative range draws no bar.
            int width = range > 0 ? (int)((long)(ClientSize.Width - 2) * (_value - _minimum) / range) : 0;
            using (Brush brush = new SolidBrush(_barColor))
            {
                if (_fillStyle == FillStyles.Solid)
                {
                    g.FillRectangle(brush, 1, 1, width, ClientSize.Height - 2);
                }
                else
                {
                    // Blocks as wide as two thirds of the height, 2 px apart.
                    int block = Math.Max(2, (ClientSize.Height - 2) * 2 / 3);
                    // Blocks start at x = 1, one block plus 2 px apart, and the last block is cut
                    // to width + 1 - x so it never passes the bar's end. For example, a 32 px
                    // height gives 20 px blocks at x = 1, 23, 45 and so on.
                    for (int x = 1; x < width + 1; x += block + 2)
                        g.FillRectangle(brush, x, 1, Math.Min(block, width + 1 - x), ClientSize.Height - 2);
                }
            }
            using (Pen pen = new Pen(_borderColor))
            {
                // Using Width - 1 and Height - 1 puts the 1 px border on the last pixel column and
                // row instead of outside the client area.
                g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
            // Runs after the custom drawing, so Paint subscribers draw on top of the bar.
            base.OnPaint(e);
        }
    }
}
