// Stand-in for the National Instruments Measurement Studio library NationalInstruments.UI.WindowsForms (numeric edit, LED, switch, graphs), written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>Common base of the controls: caption (repaints when it or its colour changes), border, and ISupportInitialize (no events while initializing).</summary>
    public class ControlBase : Control, ISupportInitialize
    {
        string caption = "";
        Color captionBackColor = SystemColors.Control;
        protected bool Initializing { get; private set; }

        public ControlBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor, true);
        }

        public string Caption { get { return caption; } set { caption = value ?? ""; Invalidate(); } }
        public Color CaptionBackColor { get { return captionBackColor; } set { captionBackColor = value; Invalidate(); } }
        public Font CaptionFont { get; set; }
        /// <summary>
        /// Border is only stored: no control in this stub draws it, whereas Measurement Studio
        /// draws the chosen border around the control.
        /// </summary>
        public Border Border { get; set; }

        public virtual void BeginInit() { Initializing = true; }
        public virtual void EndInit() { Initializing = false; Invalidate(); }
    }

    /// <summary>A numeric text box: keeps Value, clamps or drops values outside Range per OutOfRangeMode,
    /// shows it per FormatMode, and raises ValueChanged and AfterChangeValue when it changes.</summary>
    public class NumericEdit : UpDownBase, ISupportInitialize
    {
        double value;
        bool initializing;
        NumericFormatMode formatMode = NumericFormatMode.CreateGenericMode("");
        NumericEditInteractionModes interactionMode = NumericEditInteractionModes.EditableWhenEnabled;

        public NumericEdit()
        {
            // Mono docks the base's text box (added last) to fill before its spinner, so it runs on under the spinner and
            // right-aligned text is drawn there; docked after the spinner, it ends where the spinner starts.
            Controls.SetChildIndex(Controls[Controls.Count - 1], 0);
            UpdateEditText();
        }

        public event AfterChangeNumericValueEventHandler AfterChangeValue;
        public event EventHandler ValueChanged;

        public Range Range { get; set; } = new Range(double.NegativeInfinity, double.PositiveInfinity);
        public NumericOutOfRangeMode OutOfRangeMode { get; set; } = NumericOutOfRangeMode.CoerceToRange;
        public double CoercionInterval { get; set; } = 1;
        public double CoercionIntervalBase { get; set; }
        public NumericFormatMode FormatMode { get { return formatMode; } set { formatMode = value; UpdateEditText(); } }

        public NumericEditInteractionModes InteractionMode
        {
            get { return interactionMode; }
            set { interactionMode = value; ReadOnly = (value & NumericEditInteractionModes.Text) == 0; }
        }

        public double Value { get { return value; } set { SetValue(value); } }

        void SetValue(double v)
        {
            if (!initializing && (v < Range.Minimum || v > Range.Maximum))
            {
                if (OutOfRangeMode == NumericOutOfRangeMode.Ignore) { UpdateEditText(); return; }
                v = Math.Max(Range.Minimum, Math.Min(Range.Maximum, v));
            }
            bool changed = !v.Equals(value);
            value = v;
            UpdateEditText();
            if (!changed || initializing) return;
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            if (AfterChangeValue != null) AfterChangeValue(this, new AfterChangeNumericValueEventArgs());
        }

        void Step(double delta)
        {
            if ((interactionMode & ~NumericEditInteractionModes.Text) == 0) return;
            if (UserEdit) ValidateEditText();
            SetValue(value + delta);
        }

        /// <summary>
        /// In this stub the buttons step by CoercionInterval, whereas Measurement Studio steps by
        /// IncDecValue and uses CoercionInterval only to round values to an interval.
        /// </summary>
        public override void UpButton() { Step(CoercionInterval); }
        public override void DownButton() { Step(-CoercionInterval); }

        protected override void UpdateEditText()
        {
            UserEdit = false;
            ChangingText = true;
            Text = formatMode.Format(value);
            ChangingText = false;
        }

        protected override void ValidateEditText()
        {
            UserEdit = false;
            double v;
            if (formatMode.TryParse(Text, out v)) SetValue(v);
            UpdateEditText();
        }

        /// <summary>A value typed and left (Tab, a click elsewhere) is taken, as on Return.</summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (UserEdit) ValidateEditText();
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; SetValue(value); }
    }

    /// <summary>An on/off control: keeps Value and raises StateChanged when it changes; repaints when Value or OnColor changes.</summary>
    public class Boolean : ControlBase
    {
        bool value;
        Color onColor = Color.Lime;

        public event ActionEventHandler StateChanged;

        public Color OnColor { get { return onColor; } set { onColor = value; Invalidate(); } }
        public Color OffColor { get; set; } = Color.DarkGreen;

        public bool Value
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                Invalidate();
                if (!Initializing && StateChanged != null) StateChanged(this, new ActionEventArgs());
            }
        }

        protected Color CurrentColor { get { return value ? OnColor : OffColor; } }
    }

    public class Led : Boolean
    {
        public LedStyle LedStyle { get; set; }

        /// <summary>The size a LED has when its form gives it none, as a control has one.</summary>
        protected override Size DefaultSize { get { return new Size(24, 24); } }

        /// <summary>
        /// LedStyle is ignored here, so every LED is a flat filled circle, whereas Measurement
        /// Studio draws the chosen style, such as a shaded round LED for Round3D.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int d = Math.Max(1, Math.Min(ClientSize.Width, ClientSize.Height) - 2);
            Rectangle r = new Rectangle((ClientSize.Width - d) / 2, (ClientSize.Height - d) / 2, d, d);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (Brush b = new SolidBrush(CurrentColor)) e.Graphics.FillEllipse(b, r);
            e.Graphics.DrawEllipse(Pens.Gray, r);
        }
    }

    /// <summary>A switch: a click toggles Value (Momentary: on while the mouse is held); Locked ignores the mouse.</summary>
    public class Switch : Boolean
    {
        public SwitchStyle SwitchStyle { get; set; }
        public BooleanInteractionMode InteractionMode { get; set; }
        public bool Locked { get; set; }
        public string OnLabel { get; set; } = "";
        public string OffLabel { get; set; } = "";

        /// <summary>The size a switch has when its form gives it none, as a control has one.</summary>
        protected override Size DefaultSize { get { return new Size(32, 64); } }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || Locked) return;
            if (InteractionMode == BooleanInteractionMode.Momentary) Value = true; else Value = !Value;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && !Locked && InteractionMode == BooleanInteractionMode.Momentary) Value = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            if (Caption.Length > 0)
            {
                Font cf = CaptionFont ?? Font;
                TextRenderer.DrawText(e.Graphics, Caption, cf, new Rectangle(0, 0, r.Width, cf.Height), ForeColor);
                r = new Rectangle(0, cf.Height, r.Width, Math.Max(1, r.Height - cf.Height));
            }
            r.Inflate(-2, -2);
            // Only HorizontalSlide has its own look in this stub. PushButton and PushButton3D are
            // drawn as the same raised or sunken box, whereas Measurement Studio draws each
            // SwitchStyle differently.
            if (SwitchStyle == SwitchStyle.HorizontalSlide)
            {
                e.Graphics.FillRectangle(SystemBrushes.ControlDark, r);
                r = new Rectangle(Value ? r.Left + r.Width / 2 : r.Left, r.Top, r.Width / 2, r.Height);
            }
            using (Brush b = new SolidBrush(CurrentColor)) e.Graphics.FillRectangle(b, r);
            ControlPaint.DrawBorder3D(e.Graphics, r, Value ? Border3DStyle.Sunken : Border3DStyle.Raised);
            TextRenderer.DrawText(e.Graphics, Value ? OnLabel : OffLabel, Font, r, ForeColor);
        }
    }

    /// <summary>A graph: plots drawn on X and Y axes inside the plot area, with cursors.</summary>
    public abstract class XYGraph : ControlBase
    {
        int updating;
        bool plotAreaMouse;

        protected XYGraph()
        {
            XAxes = new GraphElementCollection<XAxis>(this);
            YAxes = new GraphElementCollection<YAxis>(this);
            Cursors = new GraphElementCollection<XYCursor>(this);
            BackColor = SystemColors.Control;
        }

        public GraphElementCollection<XAxis> XAxes { get; private set; }
        public GraphElementCollection<YAxis> YAxes { get; private set; }
        public GraphElementCollection<XYCursor> Cursors { get; private set; }
        public Border PlotAreaBorder { get; set; }
        public Color PlotAreaColor { get; set; } = Color.Black;
        /// <summary>
        /// PlotAreaImage and PlotAreaImageAlignment are only stored. OnPaint never draws the image,
        /// whereas Measurement Studio shows it in the plot area.
        /// </summary>
        public Image PlotAreaImage { get; set; }
        public ImageAlignment PlotAreaImageAlignment { get; set; }
        /// <summary>
        /// InteractionMode is only stored. This stub never zooms or pans, whereas Measurement
        /// Studio lets the user zoom the plot area with the mouse when these flags allow it.
        /// </summary>
        public GraphInteractionModes InteractionMode { get; set; }
        public bool ImmediateUpdates { get; set; }

        public event MouseEventHandler PlotAreaMouseDown, PlotAreaMouseMove, PlotAreaMouseUp;
        public event BeforeDrawEventHandler BeforeDrawPlotArea;
        public event AfterDrawEventHandler AfterDrawPlotArea;

        protected abstract IEnumerable<XYPlot> AllPlots { get; }

        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (--updating <= 0) { updating = 0; Invalidate(); } }

        public void ClearData() { BeginUpdate(); foreach (XYPlot p in AllPlots) p.ClearData(); EndUpdate(); }

        /// <summary>Fits the X axes to the data once.</summary>
        public void AutoScaleX()
        {
            foreach (XAxis a in XAxes)
            {
                AxisMode mode = a.Mode;
                a.Mode = AxisMode.AutoScaleExact;
                Rescale();
                a.Mode = mode;
            }
        }

        /// <summary>A plot, axis or cursor changed: autoscale the axes and redraw.</summary>
        internal void ElementChanged(object element)
        {
            Rescale();
            if (updating == 0 && !Initializing) Invalidate();
        }

        void Rescale()
        {
            foreach (XAxis a in XAxes) a.AutoScale(Values(a, true));
            foreach (YAxis a in YAxes) a.AutoScale(Values(a, false));
        }

        IEnumerable<double> Values(Axis axis, bool x)
        {
            foreach (XYPlot p in AllPlots)
                if (p.Visible && (x ? (Axis)p.XAxis : p.YAxis) == axis)
                    foreach (double v in x ? p.XData : p.YData) yield return v;
        }

        int CaptionHeight { get { return Caption.Length > 0 ? (CaptionFont ?? Font).Height + 4 : 0; } }

        int AxisHeight(Axis a) { return Font.Height + 8 + (a.CaptionVisible && a.Caption.Length > 0 ? (a.CaptionFont ?? Font).Height : 0); }
        int AxisWidth(YAxis a) { return Math.Max(a.MinimumWidth, 45 + (a.CaptionVisible && a.Caption.Length > 0 ? (a.CaptionFont ?? Font).Height : 0)); }

        /// <summary>The area the plots are drawn in, inside the caption and the axes.</summary>
        public Rectangle PlotAreaBounds
        {
            get
            {
                int left = 8, bottom = 8;
                foreach (YAxis a in YAxes) if (a.Visible) left += AxisWidth(a);
                foreach (XAxis a in XAxes) if (a.Visible) bottom += AxisHeight(a);
                int top = CaptionHeight + 8;
                return new Rectangle(left, top, Math.Max(1, ClientSize.Width - left - 12), Math.Max(1, ClientSize.Height - top - bottom));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (CaptionHeight > 0)
            {
                Rectangle cr = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
                using (Brush b = new SolidBrush(CaptionBackColor)) g.FillRectangle(b, cr);
                TextRenderer.DrawText(g, Caption, CaptionFont ?? Font, cr, ForeColor);
            }
            Rectangle area = PlotAreaBounds;
            using (Brush b = new SolidBrush(PlotAreaColor)) g.FillRectangle(b, area);
            foreach (XAxis a in XAxes) a.DrawGrid(g, area);
            foreach (YAxis a in YAxes) a.DrawGrid(g, area);
            g.SetClip(area);
            if (BeforeDrawPlotArea != null) BeforeDrawPlotArea(this, new BeforeDrawEventArgs(g, area));
            foreach (XYPlot p in AllPlots) p.Draw(g, area);
            foreach (XYCursor c in Cursors) c.Draw(g, area);
            if (AfterDrawPlotArea != null) AfterDrawPlotArea(this, new AfterDrawEventArgs(g, area));
            g.ResetClip();
            int x = area.Left;
            foreach (YAxis a in YAxes)
                if (a.Visible) { int w = AxisWidth(a); a.Draw(new ComponentDrawArgs(g, new Rectangle(x - w, area.Top, w, area.Height))); x -= w; }
            int y = area.Bottom;
            foreach (XAxis a in XAxes)
                if (a.Visible) { int h = AxisHeight(a); a.Draw(new ComponentDrawArgs(g, new Rectangle(area.Left, y, area.Width, h))); y += h; }
            if (PlotAreaBorder != Border.None) g.DrawRectangle(Pens.Gray, area);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            plotAreaMouse = PlotAreaBounds.Contains(e.Location);
            if (plotAreaMouse && PlotAreaMouseDown != null) PlotAreaMouseDown(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if ((plotAreaMouse || PlotAreaBounds.Contains(e.Location)) && PlotAreaMouseMove != null) PlotAreaMouseMove(this, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if ((plotAreaMouse || PlotAreaBounds.Contains(e.Location)) && PlotAreaMouseUp != null) PlotAreaMouseUp(this, e);
            plotAreaMouse = false;
        }
    }

    public class ScatterGraph : XYGraph
    {
        public ScatterGraph() { Plots = new GraphElementCollection<ScatterPlot>(this); }

        public GraphElementCollection<ScatterPlot> Plots { get; private set; }
        protected override IEnumerable<XYPlot> AllPlots { get { foreach (ScatterPlot p in Plots) yield return p; } }

        /// <summary>Shows the single point (x, y) on the first plot.</summary>
        public void PlotXY(double x, double y) { Plots[0].PlotXY(new[] { x }, new[] { y }); }

        /// <summary>Plots the values against their index on the first plot.</summary>
        public void PlotXYMultiple(double[] yData) { Plots[0].ClearData(); Plots[0].AppendY(yData); }

        /// <summary>Adds the values to the first plot, continuing its index.</summary>
        public void PlotYAppend(double[] yData) { Plots[0].AppendY(yData); }
    }

    public class WaveformGraph : XYGraph
    {
        public WaveformGraph() { Plots = new GraphElementCollection<WaveformPlot>(this); }

        public GraphElementCollection<WaveformPlot> Plots { get; private set; }
        protected override IEnumerable<XYPlot> AllPlots { get { foreach (WaveformPlot p in Plots) yield return p; } }

        public void PlotY(double[] yData) { Plots[0].PlotY(yData); }
    }
}
