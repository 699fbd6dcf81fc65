// Stand-in for the National Instruments Measurement Studio library NationalInstruments.UI (plots, axes, cursors, formats, enums), written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI
{
    public enum LedStyle { Round3D }
    public enum SwitchStyle { PushButton, PushButton3D, HorizontalSlide }
    public enum Border { None, Solid, SolidBlack, Etched }
    public enum ColorPrecedence { UserDefinedColor, ApplicationColor }
    public enum BooleanInteractionMode { Toggle, Momentary }
    public enum LineStyle { Solid, None, Dot, Dash }
    public enum PointStyle { None, Plus, SolidDiamond, SolidSquare, SolidTriangleUp }
    public enum PlotFillMode { None, ToBaseline, ToBaseLine = ToBaseline, Lines, Width50Pixels }
    public enum AxisMode { AutoScaleLoose, AutoScaleExact, AutoScaleEveryUpdate, Changing, Fixed }
    public enum ScaleType { Linear, Logarithmic }
    public enum ScaleInteractionMode { None, Off = None }
    [Flags] public enum GraphInteractionModes { None = 0, ZoomX = 1, ZoomY = 2 }
    public enum ImageAlignment { TopLeft, Center }
    public enum CursorSnapMode { None }
    public enum FormatStringMode { Numeric }
    public enum ActionMode { None, Notify }

    /// <summary>Ignore drops a value outside the range; the other names clamp it to the range.</summary>
    public enum NumericOutOfRangeMode { Ignore, CoerceToRange, Coerce = CoerceToRange, CoerceValue = CoerceToRange, Clip = CoerceToRange }

    /// <summary>0 (Indicator) shows the value only; Text lets the user type it; the other flags let the
    /// buttons, arrow keys and wheel step it.</summary>
    [Flags]
    public enum NumericEditInteractionModes
    {
        Indicator = 0, None = 0, ReadOnly = 0, EventsOnly = 0, NoEdit = 0,
        Buttons = 1, Text = 2, ArrowKeys = 4, MouseWheel = 8, DragWithMouse = 16, SnapAndJump = 32,
        EditOnly = Text, EditControlsOnly = Buttons | Text, EditableWhenEnabled = Buttons | Text | ArrowKeys | MouseWheel
    }

    public class Range
    {
        public Range(double minimum, double maximum) { Minimum = minimum; Maximum = maximum; }
        public double Minimum { get; private set; }
        public double Maximum { get; private set; }
    }

    /// <summary>How a numeric control shows its value and reads back what is typed.</summary>
    public class NumericFormatMode
    {
        const string Prefixes = "pnµm kMGT";
        readonly string format, unit;
        readonly bool engineering, siPrefixes;

        NumericFormatMode(string format, bool engineering, string unit, bool siPrefixes)
        { this.format = format; this.engineering = engineering; this.unit = unit; this.siPrefixes = siPrefixes; }

        public static NumericFormatMode CreateSimpleDoubleMode(int digits) { return new NumericFormatMode("F" + digits, false, "", false); }
        public static NumericFormatMode CreateScientificMode(int digits) { return new NumericFormatMode((digits > 0 ? "0." + new string('0', digits) : "0") + "E+0", false, "", false); }
        public static NumericFormatMode CreateGenericMode(string format) { return new NumericFormatMode(string.IsNullOrEmpty(format) ? "G" : format, false, "", false); }

        /// <summary>format: S stands for the SI prefix, text in single quotes is the unit (e.g. "S'A'").</summary>
        public static NumericFormatMode CreateEngineeringMode(string format, bool siPrefixes)
        {
            int q = format.IndexOf('\'');
            string unit = q < 0 ? "" : format.Substring(q + 1).TrimEnd('\'');
            return new NumericFormatMode("0.###", true, unit, siPrefixes);
        }

        internal string Format(double value)
        {
            if (!engineering || value == 0 || double.IsNaN(value) || double.IsInfinity(value)) return value.ToString(format) + unit;
            int exp = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3) * 3;
            exp = Math.Max(-12, Math.Min(12, exp));
            string mantissa = (value / Math.Pow(10, exp)).ToString(format);
            if (!siPrefixes) return mantissa + (exp != 0 ? "E" + exp : "") + unit;
            return mantissa + Prefixes[(exp + 12) / 3].ToString().Trim() + unit;
        }

        internal bool TryParse(string text, out double value)
        {
            string s = text.Trim();
            if (unit.Length > 0 && s.EndsWith(unit)) s = s.Substring(0, s.Length - unit.Length).Trim();
            double scale = 1;
            int p = s.Length > 0 && engineering ? Prefixes.IndexOf(s[s.Length - 1] == 'u' ? 'µ' : s[s.Length - 1]) : -1;
            if (p >= 0 && s[s.Length - 1] != ' ') { scale = Math.Pow(10, p * 3 - 12); s = s.Substring(0, s.Length - 1); }
            if (!double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value)) return false;
            value *= scale;
            return true;
        }
    }

    public class FormatString
    {
        readonly string format;
        public FormatString(FormatStringMode mode, string format) { this.format = format; }
        internal string Format(double value) { return value.ToString(format); }
    }

    /// <summary>
    /// These event args carry no data in this stub, whereas Measurement Studio's
    /// AfterChangeNumericValueEventArgs report the old and new value.
    /// </summary>
    public class AfterChangeNumericValueEventArgs : EventArgs { }
    public delegate void AfterChangeNumericValueEventHandler(object sender, AfterChangeNumericValueEventArgs e);
    public class ActionEventArgs : EventArgs { }
    public delegate void ActionEventHandler(object sender, ActionEventArgs e);

    public class AfterDrawEventArgs : EventArgs
    {
        public AfterDrawEventArgs(Graphics graphics, Rectangle bounds) { Graphics = graphics; Bounds = bounds; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
    public delegate void AfterDrawEventHandler(object sender, AfterDrawEventArgs e);
    public class BeforeDrawEventArgs : AfterDrawEventArgs { public BeforeDrawEventArgs(Graphics g, Rectangle bounds) : base(g, bounds) { } }
    public delegate void BeforeDrawEventHandler(object sender, BeforeDrawEventArgs e);

    public class ComponentDrawArgs
    {
        public ComponentDrawArgs(Graphics graphics, Rectangle bounds) { Graphics = graphics; Bounds = bounds; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    /// <summary>A part of a graph (plot, axis, cursor): asks its graph to redraw when it changes.</summary>
    public abstract class GraphElement
    {
        internal XYGraph Graph;
        protected void Changed() { if (Graph != null) Graph.ElementChanged(this); }

        internal static Pen MakePen(Color color, float width, LineStyle style)
        {
            Pen pen = new Pen(color, width);
            if (style == LineStyle.Dot) pen.DashStyle = DashStyle.Dot;
            if (style == LineStyle.Dash) pen.DashStyle = DashStyle.Dash;
            return pen;
        }
    }

    /// <summary>The parts of a graph; adding one ties it to the graph.</summary>
    public class GraphElementCollection<T> : Collection<T> where T : GraphElement
    {
        readonly XYGraph graph;
        internal GraphElementCollection(XYGraph graph) { this.graph = graph; }
        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        protected override void InsertItem(int index, T item) { item.Graph = graph; base.InsertItem(index, item); graph.ElementChanged(item); }
        protected override void RemoveItem(int index) { this[index].Graph = null; base.RemoveItem(index); graph.ElementChanged(null); }
        protected override void ClearItems() { foreach (T item in this) item.Graph = null; base.ClearItems(); graph.ElementChanged(null); }
    }

    public class ScaleMajorDivisions
    {
        public double Base { get; set; }
        public double Interval { get; set; }
        public Color GridColor { get; set; } = Color.DimGray;
        public LineStyle GridLineStyle { get; set; }
        public bool GridVisible { get; set; }
        public bool LabelVisible { get; set; } = true;
        public bool TickVisible { get; set; } = true;
        public Font LabelFont { get; set; }
        public float TickLength { get; set; } = 5;
        public float LineWidth { get; set; } = 1;
    }

    public class ScaleMinorDivisions
    {
        public Color GridColor { get; set; }
        public Color TickColor { get; set; }
    }

    public class AxisCustomDivision
    {
        public AxisCustomDivision(double value, string text) { Value = value; Text = text; }
        public double Value { get; private set; }
        public string Text { get; private set; }
        public Color TickColor { get; set; } = SystemColors.ControlText;
    }

    public class AxisCustomDivisionCollection : Collection<AxisCustomDivision>
    {
        public void AddRange(IEnumerable<AxisCustomDivision> items) { foreach (AxisCustomDivision d in items) Add(d); }
    }

    /// <summary>A scale: maps values on its Range to pixels, autoscales to the data unless Fixed, draws itself.</summary>
    public abstract class Axis : GraphElement
    {
        Range range = new Range(0, 10);
        AxisMode mode;
        ScaleType scaleType;
        bool visible = true;
        string caption = "";

        public Range Range { get { return range; } set { range = value; Changed(); } }
        public AxisMode Mode { get { return mode; } set { mode = value; Changed(); } }
        public ScaleType ScaleType { get { return scaleType; } set { scaleType = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public bool CaptionVisible { get; set; } = true;
        public Font CaptionFont { get; set; }
        public bool AutoSpacing { get; set; } = true;
        public int AutoMinorDivisionFrequency { get; set; }
        public ScaleInteractionMode InteractionMode { get; set; }
        public ScaleMajorDivisions MajorDivisions { get; } = new ScaleMajorDivisions();
        /// <summary>
        /// Minor divisions are kept but never drawn in this stub, and AutoMinorDivisionFrequency is
        /// ignored, whereas Measurement Studio draws minor ticks and grid lines when they are made
        /// visible.
        /// </summary>
        public ScaleMinorDivisions MinorDivisions { get; } = new ScaleMinorDivisions();
        public AxisCustomDivisionCollection CustomDivisions { get; } = new AxisCustomDivisionCollection();

        internal abstract bool Horizontal { get; }
        bool Log { get { return scaleType == ScaleType.Logarithmic; } }

        /// <summary>Position of value along the scale, 0 at Minimum and 1 at Maximum.</summary>
        internal double Fraction(double value)
        {
            double a = range.Minimum, b = range.Maximum;
            if (Log) { a = Math.Log10(a); b = Math.Log10(b); value = Math.Log10(value); }
            return b == a ? 0.5 : (value - a) / (b - a);
        }

        internal double FromFraction(double f)
        {
            double a = range.Minimum, b = range.Maximum;
            if (!Log) return a + f * (b - a);
            a = Math.Log10(a); b = Math.Log10(b);
            return Math.Pow(10, a + f * (b - a));
        }

        /// <summary>Pixel for value inside bounds: left to right for an X axis, bottom to top for a Y axis.</summary>
        internal float ToPixel(double value, Rectangle bounds)
        {
            double f = Fraction(value);
            double p = Horizontal ? bounds.Left + f * bounds.Width : bounds.Bottom - f * bounds.Height;
            return (float)Math.Max(-1e6, Math.Min(1e6, p));
        }

        /// <summary>Sets Range from the data when the mode is not Fixed.</summary>
        internal void AutoScale(IEnumerable<double> values)
        {
            if (mode == AxisMode.Fixed) return;
            double min = double.PositiveInfinity, max = double.NegativeInfinity;
            foreach (double v in values)
                if (!double.IsNaN(v) && !double.IsInfinity(v) && (!Log || v > 0)) { min = Math.Min(min, v); max = Math.Max(max, v); }
            if (min > max) return;
            if (min == max) { if (Log) { min /= 10; max *= 10; } else { min -= 0.5; max += 0.5; } }
            if (mode == AxisMode.AutoScaleLoose && !Log)
            {
                double step = NiceStep((max - min) / 5);
                min = Math.Floor(min / step) * step;
                max = Math.Ceiling(max / step) * step;
            }
            range = new Range(min, max);
        }

        static double NiceStep(double raw)
        {
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / mag;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
        }

        /// <summary>Values of the major divisions inside the Range.</summary>
        internal List<double> Divisions()
        {
            List<double> list = new List<double>();
            double a = Math.Min(range.Minimum, range.Maximum), b = Math.Max(range.Minimum, range.Maximum);
            if (Log)
            {
                if (a <= 0 || b <= 0) return list;
                for (double d = Math.Pow(10, Math.Ceiling(Math.Log10(a))); d <= b * 1.000001 && list.Count < 50; d *= 10) list.Add(d);
                return list;
            }
            if (b == a || double.IsInfinity(b - a) || double.IsNaN(b - a)) return list;
            double step = !AutoSpacing && MajorDivisions.Interval > 0 ? MajorDivisions.Interval : NiceStep((b - a) / 6);
            double origin = AutoSpacing ? 0 : MajorDivisions.Base;
            for (double d = origin + Math.Ceiling((a - origin) / step - 1e-9) * step; d <= b + step * 1e-9 && list.Count < 200; d += step)
                list.Add(Math.Abs(d) < step * 1e-9 ? 0 : d);
            return list;
        }

        internal void DrawGrid(Graphics g, Rectangle area)
        {
            if (!visible || !MajorDivisions.GridVisible) return;
            using (Pen pen = MakePen(MajorDivisions.GridColor, 1, MajorDivisions.GridLineStyle))
                foreach (double d in Divisions())
                {
                    float p = ToPixel(d, area);
                    if (Horizontal) g.DrawLine(pen, p, area.Top, p, area.Bottom);
                    else g.DrawLine(pen, area.Left, p, area.Right, p);
                }
        }

        /// <summary>Draws the scale in bounds: an X axis along its top edge, a Y axis along its right edge.</summary>
        public void Draw(ComponentDrawArgs args)
        {
            Graphics g = args.Graphics;
            Rectangle r = args.Bounds;
            Color fore = Graph != null ? Graph.ForeColor : SystemColors.ControlText;
            Font font = MajorDivisions.LabelFont ?? (Graph != null ? Graph.Font : SystemFonts.DefaultFont);
            float tick = MajorDivisions.TickLength;
            using (Pen pen = new Pen(fore, MajorDivisions.LineWidth))
            using (Brush brush = new SolidBrush(fore))
            {
                if (Horizontal) g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top); else g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom);
                Action<double, string, Color> mark = (v, text, color) =>
                {
                    float p = ToPixel(v, r);
                    using (Pen tp = new Pen(color))
                        if (MajorDivisions.TickVisible || color != fore)
                        {
                            if (Horizontal) g.DrawLine(tp, p, r.Top, p, r.Top + tick); else g.DrawLine(tp, r.Right - 1 - tick, p, r.Right - 1, p);
                        }
                    if (text == null) return;
                    SizeF size = g.MeasureString(text, font);
                    if (Horizontal) g.DrawString(text, font, brush, p - size.Width / 2, r.Top + tick + 1);
                    else g.DrawString(text, font, brush, r.Right - 2 - tick - size.Width, p - size.Height / 2);
                };
                foreach (double d in Divisions()) mark(d, MajorDivisions.LabelVisible ? d.ToString("G5") : null, fore);
                foreach (AxisCustomDivision c in CustomDivisions) mark(c.Value, c.Text, c.TickColor);
                if (CaptionVisible && caption.Length > 0)
                {
                    Font cf = CaptionFont ?? font;
                    SizeF size = g.MeasureString(caption, cf);
                    if (Horizontal) g.DrawString(caption, cf, brush, r.Left + (r.Width - size.Width) / 2, r.Bottom - size.Height);
                    else using (StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical))
                            g.DrawString(caption, cf, brush, r.Left, r.Top + (r.Height - size.Width) / 2, sf);
                }
            }
        }
    }

    public class XAxis : Axis { internal override bool Horizontal { get { return true; } } }

    public class YAxis : Axis
    {
        public int MinimumWidth { get; set; }
        internal override bool Horizontal { get { return false; } }
    }

    /// <summary>A plot: keeps the points it is given and draws them on its X and Y axes.</summary>
    public abstract class XYPlot : GraphElement
    {
        double[] xData = new double[0], yData = new double[0];
        bool visible = true;
        XAxis xAxis;
        YAxis yAxis;

        public event EventHandler DataChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public Color LineColor { get; set; } = Color.Red;
        public ColorPrecedence LineColorPrecedence { get; set; }
        public LineStyle LineStyle { get; set; }
        public float LineWidth { get; set; } = 1;
        public Color PointColor { get; set; } = Color.Red;
        public Size PointSize { get; set; } = new Size(5, 5);
        public PointStyle PointStyle { get; set; }
        public PlotFillMode FillMode { get; set; }
        public Color FillToBaseColor { get; set; } = Color.Red;
        public Color LineToBaseColor { get; set; } = Color.Red;
        public float LineToBaseWidth { get; set; } = 1;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Visible"));
                Changed();
            }
        }
        public XAxis XAxis { get { return xAxis ?? (Graph != null && Graph.XAxes.Count > 0 ? Graph.XAxes[0] : null); } set { xAxis = value; Changed(); } }
        public YAxis YAxis { get { return yAxis ?? (Graph != null && Graph.YAxes.Count > 0 ? Graph.YAxes[0] : null); } set { yAxis = value; Changed(); } }

        public int HistoryCount { get { return xData.Length; } }
        internal double[] XData { get { return xData; } }
        internal double[] YData { get { return yData; } }
        public double[] GetXData() { return (double[])xData.Clone(); }
        public double[] GetYData() { return (double[])yData.Clone(); }

        public void GetDataPoint(int index, out double x, out double y)
        {
            if (index < 0 || index >= xData.Length) throw new ArgumentOutOfRangeException("index");
            x = xData[index];
            y = yData[index];
        }

        public void ClearData() { SetData(new double[0], new double[0]); }

        /// <summary>Data values of a pixel point inside bounds, on this plot's axes.</summary>
        public void InverseMapDataPoint(Rectangle bounds, PointF point, out double x, out double y)
        {
            x = XAxis.FromFraction((point.X - bounds.Left) / (double)bounds.Width);
            y = YAxis.FromFraction((bounds.Bottom - point.Y) / (double)bounds.Height);
        }

        protected void SetData(double[] x, double[] y)
        {
            xData = x;
            yData = y;
            if (Graph != null) Graph.ElementChanged(this);
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }

        /// <summary>x values 0, 1, 2 ... for y, continuing after the first values.</summary>
        protected static double[] Index(int first, int count)
        {
            double[] x = new double[count];
            for (int i = 0; i < count; i++) x[i] = first + i;
            return x;
        }

        protected static double[] Join(double[] a, double[] b)
        {
            double[] r = new double[a.Length + b.Length];
            a.CopyTo(r, 0);
            b.CopyTo(r, a.Length);
            return r;
        }

        /// <summary>
        /// Appended points are kept here without limit, whereas Measurement Studio keeps at most
        /// HistoryCapacity points (1000 by default) and drops the oldest.
        /// </summary>
        internal void AppendY(double[] y) { SetData(Join(xData, Index(xData.Length, y.Length)), Join(yData, y)); }
        internal void SetXY(double[] x, double[] y)
        {
            int n = Math.Min(x.Length, y.Length);
            double[] cx = new double[n], cy = new double[n];
            Array.Copy(x, cx, n);
            Array.Copy(y, cy, n);
            SetData(cx, cy);
        }

        internal void Draw(Graphics g, Rectangle area)
        {
            XAxis xa = XAxis;
            YAxis ya = YAxis;
            if (!visible || xa == null || ya == null || xData.Length == 0) return;
            List<PointF> pts = new List<PointF>();
            for (int i = 0; i < xData.Length; i++)
            {
                double fx = xa.Fraction(xData[i]), fy = ya.Fraction(yData[i]);
                if (double.IsNaN(fx) || double.IsInfinity(fx) || double.IsNaN(fy) || double.IsInfinity(fy)) continue;
                pts.Add(new PointF(xa.ToPixel(xData[i], area), ya.ToPixel(yData[i], area)));
            }
            if (pts.Count == 0) return;
            float baseY = Math.Max(area.Top, Math.Min(area.Bottom, ya.Fraction(0) >= 0 && ya.Fraction(0) <= 1 ? ya.ToPixel(0, area) : area.Bottom));
            if (FillMode == PlotFillMode.ToBaseline && pts.Count > 1)
            {
                List<PointF> poly = new List<PointF>(pts);
                poly.Add(new PointF(pts[pts.Count - 1].X, baseY));
                poly.Add(new PointF(pts[0].X, baseY));
                using (Brush b = new SolidBrush(FillToBaseColor)) g.FillPolygon(b, poly.ToArray());
            }
            else if (FillMode == PlotFillMode.Lines)
            {
                using (Pen p = new Pen(LineToBaseColor, LineToBaseWidth)) foreach (PointF pt in pts) g.DrawLine(p, pt.X, pt.Y, pt.X, baseY);
            }
            else if (FillMode == PlotFillMode.Width50Pixels)
            {
                float w = pts.Count > 1 ? Math.Min(50, Math.Abs(pts[1].X - pts[0].X)) : 50;
                using (Brush b = new SolidBrush(FillToBaseColor))
                    foreach (PointF pt in pts) g.FillRectangle(b, pt.X - w / 2, Math.Min(pt.Y, baseY), w, Math.Abs(baseY - pt.Y));
            }
            if (LineStyle != LineStyle.None && pts.Count > 1)
                using (Pen p = MakePen(LineColor, LineWidth, LineStyle)) g.DrawLines(p, pts.ToArray());
            if (PointStyle != PointStyle.None)
                using (Brush b = new SolidBrush(PointColor))
                using (Pen p = new Pen(PointColor))
                    foreach (PointF pt in pts) DrawPoint(g, b, p, pt);
        }

        void DrawPoint(Graphics g, Brush b, Pen p, PointF c)
        {
            float w = PointSize.Width / 2f, h = PointSize.Height / 2f;
            switch (PointStyle)
            {
                case PointStyle.Plus: g.DrawLine(p, c.X - w, c.Y, c.X + w, c.Y); g.DrawLine(p, c.X, c.Y - h, c.X, c.Y + h); break;
                case PointStyle.SolidSquare: g.FillRectangle(b, c.X - w, c.Y - h, 2 * w, 2 * h); break;
                case PointStyle.SolidDiamond: g.FillPolygon(b, new[] { new PointF(c.X, c.Y - h), new PointF(c.X + w, c.Y), new PointF(c.X, c.Y + h), new PointF(c.X - w, c.Y) }); break;
                case PointStyle.SolidTriangleUp: g.FillPolygon(b, new[] { new PointF(c.X, c.Y - h), new PointF(c.X + w, c.Y + h), new PointF(c.X - w, c.Y + h) }); break;
            }
        }
    }

    public class ScatterPlot : XYPlot
    {
        public void PlotXY(double[] xData, double[] yData) { SetXY(xData, yData); }
    }

    public class WaveformPlot : XYPlot
    {
        public void PlotY(double[] yData) { SetXY(Index(0, yData.Length), yData); }
    }

    /// <summary>A cross-hair at (XPosition, YPosition) on its plot's axes, with an optional label.</summary>
    public class XYCursor : GraphElement, ISupportInitialize
    {
        double x, y;
        bool visible = true;

        public XYPlot Plot { get; set; }
        public double XPosition { get { return x; } set { x = value; Changed(); } }
        public double YPosition { get { return y; } set { y = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public Color Color { get; set; } = Color.White;
        public LineStyle LineStyle { get; set; }
        public Size PointSize { get; set; } = new Size(5, 5);
        public CursorSnapMode SnapMode { get; set; }
        public bool LabelVisible { get; set; }
        public Color LabelBackColor { get; set; } = Color.Transparent;
        public Font LabelFont { get; set; }
        public FormatString LabelXFormat { get; set; } = new FormatString(FormatStringMode.Numeric, "G5");
        public FormatString LabelYFormat { get; set; } = new FormatString(FormatStringMode.Numeric, "G5");

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// In this stub the cross-hair is drawn only at the stored position: the user cannot drag
        /// it and SnapMode is not applied, whereas Measurement Studio cursors can be moved with the
        /// mouse and snap to their plot.
        /// </summary>
        internal void Draw(Graphics g, Rectangle area)
        {
            if (!visible || Plot == null || Plot.XAxis == null || Plot.YAxis == null) return;
            float px = Plot.XAxis.ToPixel(x, area), py = Plot.YAxis.ToPixel(y, area);
            using (Pen pen = MakePen(Color, 1, LineStyle))
            {
                g.DrawLine(pen, px, area.Top, px, area.Bottom);
                g.DrawLine(pen, area.Left, py, area.Right, py);
            }
            if (LabelVisible) DrawLabel(new ComponentDrawArgs(g, area));
        }

        /// <summary>Writes "x, y" with the label formats at the top left of bounds.</summary>
        public void DrawLabel(ComponentDrawArgs args)
        {
            if (!LabelVisible) return;
            string text = LabelXFormat.Format(x) + ", " + LabelYFormat.Format(y);
            Font font = LabelFont ?? SystemFonts.DefaultFont;
            SizeF size = args.Graphics.MeasureString(text, font);
            using (Brush back = new SolidBrush(LabelBackColor)) args.Graphics.FillRectangle(back, args.Bounds.Left + 2, args.Bounds.Top + 2, size.Width, size.Height);
            using (Brush fore = new SolidBrush(Color)) args.Graphics.DrawString(text, font, fore, args.Bounds.Left + 2, args.Bounds.Top + 2);
        }
    }
}
