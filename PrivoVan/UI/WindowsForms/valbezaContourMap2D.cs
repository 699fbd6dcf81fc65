/*
 * Renders a grid of float values as a colored bitmap and lets the user toggle overlay cells by
 * dragging a rectangle. SetDataEx colors each data point into a bitmap, in grayscale or five color
 * levels, with set colors for overrange and below-threshold values. It then scales the bitmap by
 * the zoom, draws the overlay cell rectangles, rotates it and repaints; OnPaint stretches that
 * bitmap into the client area beside the axes. SetOverlay must be called before selection works,
 * because it sizes the selection list to the overlay's rows. The mouse handlers draw a reversible
 * rubber band and, on release, toggle each overlay rectangle the drag overlaps.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.UI;
using PrivoVan.UI;
using System.Drawing.Imaging;

namespace PrivoVan.UI.WindowsForms
{
    [ToolboxItem(true)]
    public class valbezaContourMap2D : UserControl
    {
        const int _axisWidth = 30;

        /// <summary>
        /// Levels for multicolor mode, lowest first; a value's share of full scale picks one of the
        /// five.
        /// </summary>
        private static readonly Color[] LevelColors = new Color[] {
            Color.Turquoise, 
            Color.Green, 
            Color.Yellow, 
            Color.Orange, 
            Color.Red};
        
        private static readonly Color _overrangeColorGrayscale = Color.Blue;        
        private static readonly Color _overrangeColorMulticolor = Color.Red;
        private static readonly Color _negativeColorGrayscale = Color.Red;
        private static readonly Color _negativeColorMulticolor = Color.Black;

        /// <summary>
        /// Current overrange and negative colors. The ContourMapMode setter swaps them between the
        /// grayscale pair and the multicolor pair.
        /// </summary>
        private Color _overrangeColor = _overrangeColorGrayscale;
        private Color _negativeColor = _negativeColorGrayscale;
        
        /// <summary>
        /// _data, _angle and _zoom keep the last SetDataEx arguments, so a mode change can redraw
        /// with them.
        /// </summary>
        private List<float[]> _data = null;
        private float _angle = 0;
        private int _zoom = 1;
        private Bitmap _bitmap = null;
        /// <summary>
        /// One rectangle per overlay cell, in bitmap pixels before rotation and in the same order
        /// as the _cells rows and _selectedCells. Mouse-up tests the drag against these.
        /// </summary>
        private List<Rectangle> _rectangles = new List<Rectangle>();
        private List<int> _selectedCells = new List<int>();
        /// <summary>
        /// Each row's column 0 and column 1 are read as a cell's x and y in data points.
        /// </summary>
        private int[,] _cells = null;
        /// <summary>
        /// Indexed by a cell's selection state, 0 or 1.
        /// </summary>
        private Pen[] _cellPens = null;
        /// <summary>
        /// _ptLast at -1 means no rubber band has been drawn yet for the current drag.
        /// </summary>
        private Point _ptOriginal = new Point();
        private Point _ptLast = new Point();
        private bool _bHaveMouse = false;
        private bool _bMouseInField = false;
        private bool _bAlwaysShowSelected = false;

        // Properties

        [Browsable(false)]
        public Bitmap Image
        {
            get { return _bitmap; }
        }

        /// <summary>
        /// When true, selected cells are drawn even with the mouse outside the control. Otherwise
        /// cells are drawn only while the mouse is inside, and then all of them are drawn.
        /// </summary>
        public bool AlwaysShowOverlay
        {
            get { return _bAlwaysShowSelected; }
            set { _bAlwaysShowSelected = value; }
        }

        /// <summary>
        /// When true, SetDataEx scales to the largest value in the data; when false, it scales to
        /// FullScale.
        /// </summary>
        private bool _autoScale = true;
        [DefaultValue(true)]
        [Category("Data")]
        public bool AutoScale
        {
            get { return _autoScale; }
            set { _autoScale = value; }
        }

        private double _fullScale = 1;
        [DefaultValue(1)]
        [Category("Data")]
        public double FullScale
        {
            get { return _fullScale; }
            set { _fullScale = value; }
        }

        /// <summary>
        /// Values below this threshold, but above the overrange marker, get the negative color.
        /// </summary>
        private double _negativeThreshold = 0;
        [DefaultValue(0)]
        [Category("Data")]
        public double NegativeThreshold
        {
            get { return _negativeThreshold; }
            set { _negativeThreshold = value; }
        }

        private IContainer components = null;

        private XAxis _xAxis = new XAxis();
        [Category("Appearance")]
        public XAxis XAxis
        {
            get { return _xAxis; }
            set { _xAxis = value; }
        }

        private YAxis _yAxis = new YAxis();
        [Category("Appearance")]
        public YAxis YAxis
        {
            get { return _yAxis; }
            set { _yAxis = value; }
        }

        private ContourMapMode _contourMapMode = ContourMapMode.Grayscale;
        [Category("Appearance")]
        [DefaultValue(ContourMapMode.Grayscale)]
        public ContourMapMode ContourMapMode
        {
            get { return _contourMapMode; }
            // A change redraws at once from the stored data. Before any data is set, SetDataEx
            // returns on the null list.
            set
            {
                if (value != _contourMapMode)
                {
                    _contourMapMode = value;
                    if (value == PrivoVan.UI.ContourMapMode.Grayscale)
                    {
                        _overrangeColor = _overrangeColorGrayscale;
                        _negativeColor = _negativeColorGrayscale;
                    }
                    else if (value == PrivoVan.UI.ContourMapMode.Muliticolor)
                    {
                        _overrangeColor = _overrangeColorMulticolor;
                        _negativeColor = _negativeColorMulticolor;
                    }
                    SetDataEx(_data, _angle, _zoom);
                }
            }
        }

        // Public methods

        public valbezaContourMap2D()
        {
            InitializeComponent();
            DoubleBuffered = true;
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
            this.SuspendLayout();
            // 
            // valbezaContourMap2D
            // 
            this.DoubleBuffered = true;
            this.Name = "valbezaContourMap2D";
            this.MouseDown += new MouseEventHandler(this.valbezaContourMap2D_MouseDown);
            this.MouseEnter += new EventHandler(this.valbezaContourMap2D_MouseEnter);
            this.MouseLeave += new EventHandler(this.valbezaContourMap2D_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.valbezaContourMap2D_MouseMove);
            this.MouseUp += new MouseEventHandler(this.valbezaContourMap2D_MouseUp);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Draws with no rotation and a zoom of 1.
        /// </summary>
        public void SetData(List<float[]> data)
        {
            SetDataEx(data, 0, 1);
        }

        /// <summary>
        /// Rotates about the bitmap's center into a new bitmap of the same size. Corners that turn
        /// past the edges are cut off, and areas the image no longer covers stay empty.
        /// </summary>
        private Bitmap RotateImage(Bitmap bmp, float angle)
        {
            Bitmap returnBitmap = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(returnBitmap))
            {
                g.TranslateTransform((float)(bmp.Width / 2), (float)(bmp.Height / 2));
                g.RotateTransform(angle);
                g.TranslateTransform((float)(-bmp.Width / 2), (float)(-bmp.Height / 2));
                g.DrawImage(bmp, new Point(0, 0));
            }
            return returnBitmap;
        }

        /// <summary>
        /// Packs the selection into an int, with bit i for cell i. For example, cells 0 and 2
        /// selected give 5. Cells past the 32nd add no bits.
        /// </summary>
        public int GetSelectedCells()
        {
            int ret = 0;
            for (int i = 0, bit = 1; i < _selectedCells.Count; ++i, bit <<= 1)
            {
                if (_selectedCells[i] != 0)
                {
                    ret |= bit;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reverses GetSelectedCells. A cell whose bit is clear becomes unselected, and the change
        /// shows at the next SetDataEx.
        /// </summary>
        public void SetSelectedCells(int selection)
        {
            for (int i = 0, bit = 1; i < _selectedCells.Count; ++i, bit <<= 1)
            {
                _selectedCells[i] = (selection & bit) == 0 ? 0 : 1;
            }
        }

        /// <summary>
        /// Replaces the overlay and clears every selection, with one entry per row of cells.
        /// </summary>
        public void SetOverlay(int[,] cells, Pen[] cellPens)
        {
            _cells = cells;
            _cellPens = cellPens;
            _selectedCells.Clear();
            for (int j = 0; j < _cells.GetLength(0); ++j)
            {
                _selectedCells.Add(0);
            }
        }

        /// <summary>
        /// Null or empty data is ignored and the previous image is kept. Data is indexed as
        /// data[x][y], so the list count is the width and each array's length is the height; every
        /// array is assumed to be as long as the first.
        /// </summary>
        public void SetDataEx(List<float[]> data, float angle, int zoom)
        {
            if (data == null || data.Count < 1 || data[0].Length < 1)
            {
                return;
            }
            else
            {
                _data = data;
                _angle = angle;
                _zoom = zoom;
            }

            double maxVal = 0.0;
            double ratio = 0.0;
            int height = data[0].Length;
            int width = data.Count;

            // A bitmap of the data's exact size is reused; a zoomed or rotated one from the last
            // call is replaced.
            if (_bitmap == null || height != _bitmap.Height || width != _bitmap.Width)
            {
                if (_bitmap != null) _bitmap.Dispose();
                _bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            }

            if (_autoScale)
            {
                maxVal = 0.0;

                for (int y = 0; y < height; ++y)
                {
                    for (int x = 0; x < width; ++x)
                    {
                        if (maxVal < data[x][y])
                        {
                            maxVal = data[x][y];
                        }
                    }
                }
                // When every value is zero or below, there is nothing to scale against. The huge
                // full scale then draws every in-range value at the lowest level.
                if (maxVal <= 0.0)
                {
                    maxVal = double.MaxValue;
                }
            }
            else
            {
                maxVal = _fullScale;
            }

            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    Color color = Color.Black;

                    // Values at or below -1e19 mark overrange and are checked before the
                    // threshold.
                    if (data[x][y] <= -1e19)
                    {
                        color = _overrangeColor;
                    }
                    else if (data[x][y] < _negativeThreshold)
                    {
                        color = _negativeColor;
                    }
                    else if (_contourMapMode == ContourMapMode.Grayscale)
                    {
                        // Example: with maxVal 200, a value of 100 gives 127, and a value of 300
                        // is clipped to 255.
                        ratio = 255.0 * (1.0 / maxVal);

                        int tmp = (int)(data[x][y] * ratio);
                        if (tmp > 255)
                            tmp = 255;
                        // A negative tmp can only come from a negative value that passed the
                        // threshold, and it leaves the pixel black.
                        if (tmp >= 0)
                            color = Color.FromArgb(tmp, tmp, tmp);
                    }
                    else if (_contourMapMode == ContourMapMode.Muliticolor)
                    {
                        int numColors = LevelColors.Length;
                        // Example with maxVal 100: a value of 50 gives index 2 (Yellow), and
                        // ratio2 = (50 - 40) / 20 = 0.5 dims it to half brightness. Values at or
                        // above maxVal get full Red.
                        int index = data[x][y] < maxVal ? (int)((data[x][y] / maxVal) * numColors) : numColors - 1;
                        index = Math.Max(0, index);
                        index = Math.Min(index, numColors - 1);
                        color = LevelColors[index];
                        double ratio2 = ((data[x][y] - ((maxVal / numColors) * index)) / (maxVal / numColors));
                        ratio2 = Math.Max(0.0, Math.Min(1.0, ratio2));
                        color = Color.FromArgb((int)(color.R * ratio2), (int)(color.G * ratio2), (int)(color.B * ratio2));
                    }
                    _bitmap.SetPixel(x, y, color);
                }
            }

            double actualRatio = 1.0;
            double actualWidth = 1.0;
            double actualHeight = 1.0;
            int anchorX = 0;
            int anchorY = 0;

            // A zoom of 0 or below skips scaling and keeps one pixel per data point.
            if (zoom > 0)
            {
                Bitmap newBitmap = new Bitmap(width * zoom, height * zoom, PixelFormat.Format24bppRgb);
                Graphics g = Graphics.FromImage(newBitmap);
                // Nearest-neighbor scaling keeps each data point a solid block of zoom by zoom
                // pixels.
                g.InterpolationMode = InterpolationMode.NearestNeighbor;

                if (angle == 0 || angle == 90 || angle == -90 || angle == 180)
                {
                    g.DrawImage(_bitmap, 0, 0, width * zoom, height * zoom);
                }
                else
                {
                    // For other angles the image is shrunk by 1/1.42 and centered, so its corners
                    // stay inside the frame after RotateImage. anchorX and anchorY hold the offset
                    // the overlay must add. Example: width 100 at zoom 2 draws about 140 pixels
                    // wide, starting at x 29.
                    actualRatio = 1 / 1.42;
                    actualWidth = width * zoom * actualRatio;
                    actualHeight = height * zoom * actualRatio;
                    anchorX = (int)(width * zoom - actualWidth) / 2;
                    anchorY = (int)(height * zoom - actualHeight) / 2;
                    g.DrawImage(_bitmap, anchorX, anchorY, (int)actualWidth, (int)actualHeight);
                }

                g.Dispose();
                _bitmap.Dispose();
                _bitmap = newBitmap;
            }

            // Cells are drawn and their rectangles rebuilt only while the mouse is inside or
            // AlwaysShowOverlay is set. Otherwise _rectangles keeps its earlier contents.
            if (_cells != null && (_bMouseInField || _bAlwaysShowSelected))
            {
                Graphics g = Graphics.FromImage(_bitmap);
                // One cell per data point: the width divides by the column count, the height by
                // the row count.
                double rectWidth = actualRatio * _bitmap.Width / _data.Count;
                double rectHeight = actualRatio * _bitmap.Height / _data[0].Length;
                Rectangle rect = new Rectangle(0, 0, (int)rectWidth, (int)rectHeight);
                _rectangles.Clear();
                for (int j = 0; j < _cells.GetLength(0); ++j)
                {
                    // Each cell is centered on its data coordinate. For example, with zoom 4 and
                    // no rotation, cell (3, 5) spans 10 to 14 across and 18 to 22 down.
                    int acutalX = (int)(_cells[j, 0] * rectWidth);
                    int actualY = (int)(_cells[j, 1] * rectHeight);
                    Rectangle rect2 = new Rectangle(anchorX + acutalX - (int)rectWidth / 2, anchorY + actualY - (int)rectHeight / 2, (int)rectWidth, (int)rectHeight);
                    // Selected cells are always drawn, and unselected ones only while the mouse is
                    // inside; each uses the pen for its state.
                    if (_selectedCells[j] == 1 || _bMouseInField)
                    {
                        g.DrawRectangle(_cellPens[_selectedCells[j]], rect2);
                    }
                    _rectangles.Add(rect2);
                }
                g.Dispose();
            }

            // Rotation comes last, so the overlay turns with the image.
            if (angle != 0)
            {
                Bitmap unrotated = _bitmap;
                _bitmap = RotateImage(_bitmap, angle);
                unrotated.Dispose();
            }

            Invalidate();
        }

        // Event handlers

        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception while painting is swallowed, leaving whatever was drawn up to that
            // point.
            Rectangle clientRect = ClientRectangle;
            Graphics g = e.Graphics;

            try
            {
                if (YAxis.Visible)
                {
                    clientRect.X += _axisWidth;
                    clientRect.Width -= _axisWidth;
                    // The Y axis takes a strip on the left, and the X axis a strip of _axisWidth
                    // pixels on top.
                    YAxis.Draw(new ComponentDrawArgs(g, new Rectangle(0, 0, _axisWidth, clientRect.Height)));
                }

                if (XAxis.Visible)
                {
                    int xCenter;
                    clientRect.Y += _axisWidth;
                    clientRect.Height -= _axisWidth;
                    if (YAxis.Visible)
                        xCenter = 10; // Offset to match this spot to that: x .-------.- .
                    else
                        xCenter = 0;
                    XAxis.Draw(new ComponentDrawArgs(g, new Rectangle(xCenter, 0, ClientRectangle.Width - xCenter, _axisWidth)));
                    clientRect.Width -= xCenter;
                }

                // The bitmap is stretched to fill the remaining area without keeping its aspect
                // ratio; the black fill shows only where no bitmap exists yet or where rotation
                // left empty corners.
                g.FillRectangle(Brushes.Black, clientRect);
                if (_bitmap != null)
                {
                    g.DrawImage(_bitmap, clientRect);
                }
                base.OnPaint(e);
            }
            catch { }
        }

        /// <summary>
        /// A drag starts only once an image exists. _ptLast set to -1 tells the later handlers that
        /// no band is on screen yet.
        /// </summary>
        private void valbezaContourMap2D_MouseDown(object sender, MouseEventArgs e)
        {
            if (_bitmap != null)
            {
                _ptOriginal.X = e.X;
                _ptOriginal.Y = e.Y;
                _ptLast.X = -1;
                _ptLast.Y = -1;
                _bHaveMouse = true;
            }
        }

        private void valbezaContourMap2D_MouseUp(object sender, MouseEventArgs e)
        {
            if (_bitmap != null)
            {
                _bHaveMouse = false;
                Point ptCurrent = new Point(e.X, e.Y);
                // Erases the last rubber band, because drawing the same reversible frame twice
                // restores the screen.
                if (_ptLast.X != -1)
                {
                    this.RubberBand(_ptOriginal, _ptLast);
                }

                if (_rectangles != null)
                {
                    // Maps client pixels into bitmap pixels, assuming the image area is the client
                    // area minus the strip of each visible axis: Y axis on the left, X axis on top.
                    int imageLeft = YAxis.Visible ? _axisWidth : 0;
                    int imageTop = XAxis.Visible ? _axisWidth : 0;
                    // Example: with a bitmap 400 wide, a client 430 wide and the Y axis shown,
                    // xRatio is 1, so a click at x 130 maps to bitmap x 100.
                    double xRatio = 1.0 * _bitmap.Width / (this.ClientRectangle.Width - imageLeft);
                    double yRatio = 1.0 * _bitmap.Height / (this.ClientRectangle.Height - imageTop);
                    double x1 = ((_ptOriginal.X - imageLeft) * xRatio);
                    double y1 = ((_ptOriginal.Y - imageTop) * yRatio);
                    double x2 = ((e.X - imageLeft) * xRatio);
                    double y2 = ((e.Y - imageTop) * yRatio);
                    double left = x1 < x2 ? x1 : x2;
                    double top = y1 < y2 ? y1 : y2;
                    // Width and height are at least 1, so a plain click still covers a one-pixel
                    // span.
                    double width = Math.Max(1, x1 > x2 ? x1 - x2 : x2 - x1);
                    double height = Math.Max(1, y1 > y2 ? y1 - y2 : y2 - y1);
                    for (int i = 0; i < _rectangles.Count; ++i)
                    {
                        bool exclusiveIntersectionXAxis = false;
                        bool exclusiveIntersectionYAxis = false;

                        // A cell counts as hit when it overlaps the dragged span on both axes, so a
                        // click inside a cell hits it too. Each hit toggles that cell.
                        if (_rectangles[i].Left < left + width && _rectangles[i].Right >= left)
                        {
                        }
                        else
                        {
                            exclusiveIntersectionXAxis = true;
                        }

                        if (_rectangles[i].Top < top + height && _rectangles[i].Bottom >= top)
                        {
                        }
                        else
                        {
                            exclusiveIntersectionYAxis = true;
                        }

                        if (!exclusiveIntersectionXAxis && !exclusiveIntersectionYAxis)
                        {
                            _selectedCells[i] = (_selectedCells[i] == 0) ? 1 : 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// While dragging, this erases the previous band and draws a new one to the current point.
        /// </summary>
        private void valbezaContourMap2D_MouseMove(object sender, MouseEventArgs e)
        {
            if (_bitmap != null)
            {
                Point ptCurrent = new Point(e.X, e.Y);
                if (_bHaveMouse)
                {
                    if (_ptLast.X != -1)
                    {
                        this.RubberBand(_ptOriginal, _ptLast);
                    }
                    _ptLast = ptCurrent;
                    this.RubberBand(_ptOriginal, ptCurrent);
                }
            }
        }

        /// <summary>
        /// DrawReversibleFrame works in screen coordinates, so both corners are converted and then
        /// ordered so the width and height are never negative.
        /// </summary>
        private void RubberBand(Point p1, Point p2)
        {
            Rectangle rect = new Rectangle();
            p1 = PointToScreen(p1);
            p2 = PointToScreen(p2);
            if (p1.X < p2.X)
            {
                rect.X = p1.X;
                rect.Width = p2.X - p1.X;
            }
            else
            {
                rect.X = p2.X;
                rect.Width = p1.X - p2.X;
            }
            if (p1.Y < p2.Y)
            {
                rect.Y = p1.Y;
                rect.Height = p2.Y - p1.Y;
            }
            else
            {
                rect.Y = p2.Y;
                rect.Height = p1.Y - p2.Y;
            }
            ControlPaint.DrawReversibleFrame(rect, Color.Red, FrameStyle.Dashed);
        }

        /// <summary>
        /// Entering or leaving only sets the flag; the overlay changes at the next SetDataEx.
        /// </summary>
        private void valbezaContourMap2D_MouseEnter(object sender, EventArgs e)
        {
            _bMouseInField = true;
        }

        private void valbezaContourMap2D_MouseLeave(object sender, EventArgs e)
        {
            _bMouseInField = false;
        }
    }
}
