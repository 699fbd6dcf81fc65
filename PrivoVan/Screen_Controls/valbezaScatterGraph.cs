/*
 * Extends a National Instruments ScatterGraph so the user can drag across the plot to mark a
 * horizontal span, fit a Gaussian peak on a quadratic baseline to the points of Plots[0] inside
 * it, and keep spans as permanent regions. The mouse handlers record pixel bounds in unzoomed
 * coordinates. On mouse-up those bounds become axis values, the points inside them are gathered,
 * and the fit runs. The BeforeDrawPlotArea handler then paints the selection, puts the fit into
 * Plots[1] to Plots[3] and writes a readout, so the graph needs at least four plots. A context
 * menu adds calibration through an optional D100 board, log scaling, zoom to the selection and
 * region management, and arrow keys nudge or resize the selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using PrivoVan.PSI.Boards;

namespace PrivoVan.Screen_Controls
{
    /// <summary>
    /// Graph control with drag selection, peak fitting, permanent regions of interest and zooming,
    /// all driven by its own mouse, key, paint and context-menu handlers.
    /// </summary>
    [ToolboxItem(true)]
    public class valbezaScatterGraph : ScatterGraph
    {
        /// <summary>
        /// Pixel bounds of the selection in unzoomed coordinates. Whenever OriginPointX equals
        /// DragPointX there is no selection, and the key and paint handlers do nothing with it.
        /// </summary>
        public int OriginPointX = 0;
        public int OriginPointY = 0;
        public int DragPointX = 0;
        public int DragPointY = 0;

        /// <summary>
        /// True between a left-button press and release. While it is set, the paint handler draws
        /// the selection rectangle without the fit.
        /// </summary>
        private bool _MouseDown = false;
        private bool _SelectionMode = false;

        private bool Initialized = false;

        /// <summary>
        /// Result of GetSelectedData: the axis range of the selection and the points of Plots[0]
        /// that fall inside it.
        /// </summary>
        public struct SelectedData
        {
            public double minX;
            public double maxX;
            public double minY;
            public double maxY;
            public float[] xVals;
            public float[] yVals;
        }
        /// <summary>
        /// Filled by GetSelectedData and read straight after by the mouse-up handler, which passes
        /// its arrays to ComputeROI.
        /// </summary>
        private SelectedData selectedData;

        public delegate void SelectionHandler();
        /// <summary>
        /// Raised through UpdateForm after calibration is cleared or toggled and after zoom is
        /// toggled, not after a mouse selection.
        /// </summary>
        public event SelectionHandler SelectionComplete;

        public delegate void CursorHandler(double energy, int bin);
        /// <summary>
        /// Raised on every pointer move over the plot area with the axis value and the 0 to 1023
        /// bin under the pointer.
        /// </summary>
        public event CursorHandler CursorComplete;

        #region "settings"
        [CategoryAttribute("Selection Box Parameters")]
        public Color SelectionColor
        {
            // Fill colour of the selection while it is still the cursor; it is not used for stored
            // regions.
            get { return _SelectionColor; }
            set { _SelectionColor = value; }
        }
        private Color _SelectionColor = Color.LightBlue;
        [CategoryAttribute("Selection Box Parameters")]
        public Color ROIColor
        {
            // Fill colour used for regions stored with Set ROI.
            get { return _ROIColor; }
            set { _ROIColor = value; }
        }
        private Color _ROIColor = Color.Yellow;

        [CategoryAttribute("Selection Box Parameters")]
        public int SelectionBorderSize
        {
            // Pen width of the selection outline, also used to inset the left edge of every
            // overlay rectangle.
            get { return _SelectionBorderSize; }
            set { _SelectionBorderSize = value; }
        }
        private int _SelectionBorderSize = 1;

        [CategoryAttribute("Selection Box Parameters")]
        public byte Translucence
        {
            // Alpha channel (0 to 255) applied to both the selection and region fill colours.
            get { return _Translucence; }
            set { _Translucence = value; }
        }
        private byte _Translucence = 75;

        [CategoryAttribute("Selection Box Parameters")]
        public bool SelectionMode
        {
            get { return _SelectionMode; }
            set { _SelectionMode = value; }
        }
        #endregion

        /// <summary>
        /// Indices into every coeff array; the model is a Gaussian (amplitude, centre, width) plus
        /// a quadratic baseline (offset, linear, quadratic).
        /// </summary>
        public const int COEFF_Offset = 0;  // y offset of fitted gaussian
        public const int COEFF_Linear = 1;  // linear baseline term
        public const int COEFF_Quadratic = 2;   // quadratic baseline term
        public const int COEFF_Amplitude = 3;   // peak amplitude
        public const int COEFF_PeakCenter = 4;  // peak center x value
        public const int COEFF_PeakWidth = 5;   // peak width
        /// <summary>
        /// Length that every coeff array must have; CreateROI allocates exactly this many.
        /// </summary>
        public const int COEFF_Count = 6;

        /// <summary>
        /// One span of the plot: pixel bounds x0 to x1 (x0 not greater than x1), their axis values
        /// xf0 and xf1, the points inside, the fitted curves, fit coefficients and a summed count.
        /// </summary>
        public class RoiStruct
        {
            public bool valid;
            public int x0;
            public int x1;
            public double xf0;
            public double xf1;
            public float[] xData;
            public float[] yData;
            public float[] yDataFit;
            public float[] yDataFitBg;
            public float[] coeff;
            /// <summary>
            /// Set only by DrawROICountsAll, from the data array that caller supplies.
            /// </summary>
            public UInt32 counts;
        }
        /// <summary>
        /// Stored regions. Each entry is a former cursor object, handed over by Set ROI.
        /// </summary>
        private List<RoiStruct> _Roi = new List<RoiStruct>();
        /// <summary>
        /// Set by Set ROI and never cleared in this class. Stored regions are painted only once it
        /// is true.
        /// </summary>
        private bool _RoiChanged = false;

        // access to D100 board for calibration
        public VALBEZA_D100Board _D100 = null;

        /// <summary>
        /// The live selection. ComputeROI fills it and ClearCursor empties it, but the same object
        /// is kept until Set ROI hands it to _Roi.
        /// </summary>
        private RoiStruct _roiCursor = new RoiStruct();

        private ContextMenuStrip _Menu;
        private ToolStripMenuItem _MenuLogDisplay;
        private ToolStripMenuItem _MenuZoomDisplay;
        private ToolStripMenuItem _MenuRoiSet;
        private ToolStripMenuItem _MenuRoiClear;
        private ToolStripMenuItem _MenuCalibrate;
        private ToolStripMenuItem _MenuCalibrateApply;
        private ToolStripMenuItem _MenuCalibrateClear;

        /// <summary>
        /// Zoom state set by Menu_Zoom. _zoomFactor is display pixels per unzoomed pixel, and
        /// _zoomOffset is the unzoomed pixel shown at the plot's left edge.
        /// </summary>
        public bool _zoomed = false;
        public float _zoomFactor = 0.0f;
        public float _zoomedX0 = 0.0f;
        public float _zoomedX1 = 0.0f;
        public int _zoomOffset = 0;

        public valbezaScatterGraph()
        {
            // initialize
            OriginPointX = 0;
            // These resets repeat the field initialisers, so a new instance starts with no
            // selection, no regions and no board.
            OriginPointY = 0;
            DragPointX = 0;
            DragPointY = 0;
            _MouseDown = false;
            _SelectionMode = false;
            Initialized = false;
            _SelectionColor = Color.LightBlue;
            _ROIColor = Color.Yellow;
            _SelectionBorderSize = 1;
            _Translucence = 75;
            _Roi = new List<RoiStruct>();
            _RoiChanged = false;
            _D100 = null;
            _roiCursor = new RoiStruct();

            // All interaction arrives through these handlers. PlotArea mouse events give positions
            // in control pixels, which the handlers convert to unzoomed positions before storing
            // them.
            this.PlotAreaMouseMove += new System.Windows.Forms.MouseEventHandler(this.valbezaScatterGraph_MouseMove);
            this.PlotAreaMouseDown += new System.Windows.Forms.MouseEventHandler(this.valbezaScatterGraph_PlotAreaMouseDown);
            this.PlotAreaMouseUp += new System.Windows.Forms.MouseEventHandler(this.valbezaScatterGraph_PlotAreaMouseUp);
            this.KeyDown += new KeyEventHandler(this.valbezaScatterGraph_KeyDown);
            this.BeforeDrawPlotArea += new NationalInstruments.UI.BeforeDrawEventHandler(this.valbezaScatterGraph_BeforeDrawPlotArea);

            // create context menu handling
            _Menu = new ContextMenuStrip();
            // The calibration items start enabled. Menu_Opening resets every item's Enabled state
            // each time the menu opens.
            _MenuCalibrate = (ToolStripMenuItem)_Menu.Items.Add("Calibrate", null, Menu_Calibrate);
            _MenuCalibrateApply = (ToolStripMenuItem)_Menu.Items.Add("Apply", null, Menu_CalibrateApply);
            _MenuCalibrateClear = (ToolStripMenuItem)_Menu.Items.Add("Clear", null, Menu_CalibrateClear);
            _Menu.Items.Add("-");
            _MenuLogDisplay = (ToolStripMenuItem)_Menu.Items.Add("Log display", null, Menu_LogDisplay);
            _MenuZoomDisplay = (ToolStripMenuItem)_Menu.Items.Add("Zoom", null, Menu_Zoom);
            _Menu.Items.Add("-");
            _MenuRoiSet = (ToolStripMenuItem)_Menu.Items.Add("Set ROI", null, Menu_ROISet);
            _MenuRoiClear = (ToolStripMenuItem)_Menu.Items.Add("Clear All", null, Menu_ROIClear);
            _Menu.Opening += new System.ComponentModel.CancelEventHandler(Menu_Opening);
            this.ContextMenuStrip = _Menu;

            // Gives the cursor its coeff array before any selection can reach ComputeROI.
            CreateROI();
        }

        /// <summary>
        /// Replaces the cursor with a fresh object. Set ROI needs this so that later drags don't
        /// overwrite the region it has just stored.
        /// </summary>
        private void CreateROI()
        {
            _roiCursor = new RoiStruct();
            _roiCursor.coeff = new float[COEFF_Count];
        }

        #region context menu

        //---------------------------------------------------------------------
        private void Menu_Opening(object sender, System.EventArgs e)
        {
            // disable menu item if overlaps existing ROI
            if (_roiCursor.valid)
            {
                // A cursor may be stored only if neither of its ends lies inside an existing
                // region, bounds inclusive. For example, with a region at 100 to 200, a cursor at
                // 150 to 260 disables Set ROI because 150 falls inside it.
                bool bOk = true;
                for (int i = 0; i < _Roi.Count; i++)
                {
                    if (((_roiCursor.x0 >= _Roi[i].x0) && (_roiCursor.x0 <= _Roi[i].x1)) ||
                        ((_roiCursor.x1 >= _Roi[i].x0) && (_roiCursor.x1 <= _Roi[i].x1)))
                    {
                        bOk = false;
                        break;
                    }
                }
                _MenuRoiSet.Enabled = bOk;
            }
            else
            {
                _MenuRoiSet.Enabled = false;
            }
            // Zoom stays enabled while zoomed even without a cursor, so the view can still be
            // toggled back.
            _MenuZoomDisplay.Enabled = (_roiCursor.valid || _zoomed);
            _MenuRoiClear.Enabled = (_Roi.Count > 0);
            _MenuCalibrateClear.Enabled = (_D100 != null) && (_D100.calibration.count > 0);
            _MenuCalibrateApply.Enabled = (_D100 != null) && (_D100.calibration.count > 0);
            // Calibrate is unavailable while the Apply check mark is on.
            _MenuCalibrate.Enabled = (_MenuCalibrateApply.Checked == false);
        }
        //---------------------------------------------------------------------
        private void Menu_Calibrate(object sender, System.EventArgs e)
        {
            // open calibration form
            if (_D100 != null)
            {
                // Opens the board's calibration form modally and gives it the fitted peak centre,
                // or 0 when no valid fit exists.
                VALBEZA_D100BoardCalibrate form = new VALBEZA_D100BoardCalibrate(this, (_roiCursor.valid ? _roiCursor.coeff[COEFF_PeakCenter] : 0.0f));
                form.ShowDialog();
            }
        }
        //---------------------------------------------------------------------
        private void Menu_CalibrateClear(object sender, System.EventArgs e)
        {
            // clear calibration data
            if (_D100 != null)
            {
                // The menu check mark and the board's apply state are both reset so they keep
                // matching. The cursor is cleared and listeners are told through
                // SelectionComplete.
                _D100.CalibrateDelete(-1);
                _MenuCalibrateApply.Checked = false;
                _D100.CalibrateApply(false);
                ClearCursor();
                UpdateForm();
            }
        }
        //---------------------------------------------------------------------
        private void Menu_CalibrateApply(object sender, System.EventArgs e)
        {
            // toggle calibration apply
            if (_D100 != null)
            {
                // The check mark is the only record of whether calibration is applied. The board
                // is told the new state straight away.
                _MenuCalibrateApply.Checked = !_MenuCalibrateApply.Checked;
                _D100.CalibrateApply(_MenuCalibrateApply.Checked);
                ClearCursor();
                UpdateForm();
            }
        }
        //---------------------------------------------------------------------
        private void Menu_LogDisplay(object sender, System.EventArgs e)
        {
            // Toggles the first Y axis between logarithmic and linear scaling; the check mark
            // holds the current state.
            _MenuLogDisplay.Checked = !_MenuLogDisplay.Checked;

            // log display
            YAxes[0].ScaleType = _MenuLogDisplay.Checked ? ScaleType.Logarithmic : ScaleType.Linear;
        }
        //---------------------------------------------------------------------
        private void Menu_Zoom(object sender, System.EventArgs e)
        {
            // The check mark and _zoomed are set together and so always agree after this handler.
            _MenuZoomDisplay.Checked = !_MenuZoomDisplay.Checked;

            // zoom to roi
            _zoomed = _MenuZoomDisplay.Checked;
            if (_zoomed)
            {
                // Recorded only on the way in. After zooming out these values stay as they were,
                // but the coordinate helpers ignore them once _zoomed is false.
                _zoomedX0 = (float)_roiCursor.xf0;
                _zoomedX1 = (float)_roiCursor.xf1;
                _zoomOffset = _roiCursor.x0;
                // Stretches the cursor span over the full plot width. For example, a 500-pixel
                // plot and a cursor from 200 to 300 give a factor of 5. A valid cursor spans more
                // than 15 pixels, so the divisor is non-zero in that case.
                _zoomFactor = (float)PlotAreaBounds.Width / (float)(_roiCursor.x1 - _roiCursor.x0);
            }
            ClearCursor();
            UpdateForm();
        }
        //---------------------------------------------------------------------
        private void Menu_ROISet(object sender, System.EventArgs e)
        {
            // add roi
            _Roi.Add(_roiCursor);
            // The cursor object itself goes into the list, so CreateROI must follow to give the
            // next selection its own object.
            _RoiChanged = true;
            // Must come before ClearCursor, which then resets the new object and leaves the stored
            // region untouched.
            CreateROI();
            ClearCursor();
        }
        //---------------------------------------------------------------------
        private void Menu_ROIClear(object sender, System.EventArgs e)
        {
            // Replaces the list and clears the cursor. _RoiChanged stays set, which does no harm
            // because an empty list paints nothing.
            _Roi = new List<RoiStruct>();
            ClearCursor();
        }

        #endregion


        #region "private utils"
        //---------------------------------------------------------------------
        private int GetX_Bin(int x)
        {
            // convert mouseX to bin
            x -= this.PlotAreaBounds.Left;
            // Scales the offset inside the plot to a bin from 0 to 1023. For example, with the
            // plot left at 40 and width 512, x = 296 gives 256 / 512 = 0.5 and bin 512. Callers
            // pass unzoomed positions.
            double d = (double)x / PlotAreaBounds.Width;
            return (int)(d * 1024.0);
        }
        //---------------------------------------------------------------------
        private double GetX_Energy(int x)
        {
            // convert mouseX to energy
            double xVal;
            // Only the X value is used. The Y argument is the plot bottom, and its result is
            // thrown away.
            double yVal;
            // Takes an unzoomed pixel, moves it to where it is shown now, and asks the data plot
            // which X axis value lies at that pixel.
            Plots[0].InverseMapDataPoint(PlotAreaBounds, new PointF(GetX_Zoomed(x), PlotAreaBounds.Bottom), out xVal, out yVal);
            return xVal;
        }
        //---------------------------------------------------------------------
        private int GetX_UnZoomed(int x)
        {
            // mouse clicked position to unzoomed graph position
            if (_zoomed && (_zoomFactor > 0.0f))
            {
                // Undoes the zoom stretch. With the plot left at 40, a factor of 5 and an offset
                // of 200, a click at 290 gives 250 / 5 + 200 = 250.
                x = (int)(((x - PlotAreaBounds.Left) / _zoomFactor) + _zoomOffset);
            }
            return x;
        }
        //---------------------------------------------------------------------
        private int GetX_Zoomed(int x)
        {
            // unzoomed graph position to displayed position
            if (_zoomed)
            {
                // Inverse of GetX_UnZoomed. Continuing the same example, 250 maps back to (250 -
                // 200) * 5 + 40 = 290.
                x = (int)((((float)(x - _zoomOffset)) * _zoomFactor) + PlotAreaBounds.Left);
            }
            return x;
        }

        //---------------------------------------------------------------------
        private void ComputeROI(ref RoiStruct roi, float[] x, float[] y)
        {
            // Spans of 15 pixels or less, or with no samples, are not fitted. The cursor stays
            // invalid, so no fit or readout is drawn and Set ROI stays disabled.
            roi.valid = ((roi.x1 - roi.x0) > 15) && (y.Length > 0);
            // The fit needs the cursor's coeff array of COEFF_Count entries. An array made
            // anywhere other than CreateROI must have that length.
            if (roi.valid)
            {
                // The arrays are kept by reference. ComputeROIFit and DrawROI later read them and
                // require yData to be as long as xData.
                roi.xData = x;
                roi.yData = y;

                // find peak amplitude
                float amplitude = 0.0f;
                // Amplitude starts at 0. If no sample is positive, iMax stays 0 and the amplitude
                // guess is 0.
                int iMax = 0;
                for (int i = 0; i < y.Length; i++)
                {
                    if (amplitude < y[i])
                    {
                        amplitude = y[i];
                        iMax = i;
                    }
                }
                // find x for half height
                float height = amplitude / 2;
                // Walks outward from the peak to the first sample below half height on each side,
                // or stops at the array end. For example, y = 1, 4, 10, 6, 2 at x = 100 to 104
                // gives i0 = 1 (4 is below 5). i1 runs off the end to 4, because 6 is not below 5.
                // So the centre is 102.5 and the width is 1.5.
                int i0 = iMax;
                for (; i0 > 0; i0--)
                {
                    if (y[i0] < height)
                    {
                        break;
                    }
                }
                int i1 = iMax;
                for (; i1 < (y.Length - 1); i1++)
                {
                    if (y[i1] < height)
                    {
                        break;
                    }
                }
                height = (x[i1] - x[i0]) / 2;

                // Starting guesses: a baseline of a tenth of the peak with a slight downward
                // slope, no curvature, and the half-height estimates for centre and width.
                roi.coeff[COEFF_Offset] = 0.1f * amplitude;
                roi.coeff[COEFF_Linear] = roi.coeff[COEFF_Offset] * -0.001f;
                roi.coeff[COEFF_Quadratic] = 0;
                roi.coeff[COEFF_Amplitude] = amplitude;
                roi.coeff[COEFF_PeakCenter] = (x[i0] + x[i1]) / 2;
                roi.coeff[COEFF_PeakWidth] = height;

                Fit.FitError fn = new Fit.FitError(FunctionError);
                // The starting guesses in roi.coeff go to Fit.ComputeFit with FunctionError as the
                // error measure. ComputeROIFit then evaluates whatever values coeff holds
                // afterwards.
                Fit.ComputeFit(20, x, y, roi.coeff, fn);

                ComputeROIFit(ref roi);
            }
        }

        //---------------------------------------------------------------------
        static private float FunctionError(float[] x, float[] y, float[] coeff)
        {
            // determine sum of errors squared
            float errorSum = 0;
            // The model at each point is the Gaussian plus the quadratic baseline, both taken from
            // the COEFF_ indices. The return is the plain sum of squared residuals over all
            // points.
            for (int i = 0; i < x.Length; i++)
            {
                float e = y[i] - (Fit.FunctionGaussian(x[i], coeff[COEFF_Amplitude], coeff[COEFF_PeakCenter], coeff[COEFF_PeakWidth]) + Fit.FunctionQuadratic(x[i], coeff[COEFF_Offset], coeff[COEFF_Linear], coeff[COEFF_Quadratic]));
                errorSum += e * e;
            }
            return errorSum;
        }

        //---------------------------------------------------------------------
        public void ComputeROIFit(ref RoiStruct roi)
        {
            // fit
            roi.yDataFit = new float[roi.xData.Length];
            // Both curves are sampled at the region's own X values, so they line up point for
            // point with xData and yData.
            roi.yDataFitBg = new float[roi.xData.Length];
            for (int i = 0; i < roi.xData.Length; i++)
            {
                // The baseline is kept apart from the full curve so that DrawROI can plot it on
                // its own in Plots[2].
                roi.yDataFitBg[i] = Fit.FunctionQuadratic(roi.xData[i], roi.coeff[COEFF_Offset], roi.coeff[COEFF_Linear], roi.coeff[COEFF_Quadratic]);
                roi.yDataFit[i] = Fit.FunctionGaussian(roi.xData[i], roi.coeff[COEFF_Amplitude], roi.coeff[COEFF_PeakCenter], roi.coeff[COEFF_PeakWidth]) + roi.yDataFitBg[i];
            }
        }

        //---------------------------------------------------------------------
        private Rectangle GetROIRectangle(RoiStruct roi)
        {
            // find coords of overlay
            int x0 = GetX_Zoomed(roi.x0);
            // Region bounds are unzoomed pixels, so they are mapped to their current screen
            // position before drawing.
            int x1 = GetX_Zoomed(roi.x1);
            // The left edge is pushed right by the border width and the width is reduced by the
            // same amount, so the fill sits just inside the outline.
            Rectangle rect = new Rectangle(x0 + SelectionBorderSize, PlotAreaBounds.Top, x1 - x0 - SelectionBorderSize, PlotAreaBounds.Bottom);
            return rect;
        }
        
        //---------------------------------------------------------------------
        private void DrawROI(Graphics g, bool permanent, bool fit, RoiStruct roi)
        {
            // find coords of overlay
            Rectangle rect = GetROIRectangle(roi);

            // fill in the rectangle with translucent color
            Brush brush = new SolidBrush(Color.FromArgb(this._Translucence, permanent ? ROIColor : SelectionColor));
            // Stored regions take ROIColor and the live selection takes SelectionColor, both with
            // Translucence as alpha. Only the live selection gets a dark grey outline.
            g.FillRectangle(brush, rect);
            if (!permanent)
            {
                Pen pen = new Pen(Color.DarkGray, SelectionBorderSize);
                g.DrawRectangle(pen, rect);
            }

            // The fit is drawn only for a valid region and only when asked. The paint handler asks
            // for it on the cursor once the mouse is released, and never for stored regions.
            if (roi.valid && fit)
            {
                // The fit curves are copied into double arrays for PlotXY. Every array is sized
                // from xData, so yData and both fit arrays must be at least that long.
                double[] x = new double[roi.xData.Length];
                double[] y = new double[roi.yDataFit.Length];
                double[] z = new double[roi.yDataFit.Length];
                double sum = 0.0;
                for (int i = 0; i < roi.xData.Length; i++)
                {
                    x[i] = roi.xData[i];
                    y[i] = roi.yDataFit[i];
                    z[i] = roi.yDataFitBg[i];
                    sum += roi.yData[i];
                }
                // plot the fitted gaussian
                Plots[1].PlotXY(x, y);
                // The fitted Gaussian with its baseline goes to Plots[1] and the baseline alone to
                // Plots[2].
                Plots[2].PlotXY(x, z);

                // plot center of peak
                double[] cx = new double[2];
                double[] cy = new double[2];
                // A vertical line in Plots[3] at the fitted centre, from 0 up to the model's
                // height there (amplitude plus baseline).
                cx[0] = cx[1] = roi.coeff[COEFF_PeakCenter];
                cy[0] = 0.0;
                cy[1] = roi.coeff[COEFF_Amplitude] + Fit.FunctionQuadratic(roi.coeff[COEFF_PeakCenter], roi.coeff[COEFF_Offset], roi.coeff[COEFF_Linear], roi.coeff[COEFF_Quadratic]);
                Plots[3].PlotXY(cx, cy);

                // draw overlay stuff
                rect.Height = 15;
                // Two text lines at the top of the region, 11 pixels apart.
                brush = new SolidBrush(Color.AntiqueWhite);
                Font font = new System.Drawing.Font(FontFamily.GenericSansSerif, 8.0f);
                string s1, s2;
                // A centre of zero or below would make the ratio meaningless, so "???" is shown
                // instead.
                if (roi.coeff[COEFF_PeakCenter] > 0.0f)
                {
                    // R is the fitted width as a percentage of the centre, and E is the centre.
                    // For example, a width of 1.5 and a centre of 102.5 give "R: 1.5%" and "E:
                    // 102.5".
                    s1 = String.Format("R: {0:f1}%", (100.0f * roi.coeff[COEFF_PeakWidth]) / roi.coeff[COEFF_PeakCenter]);
                    s2 = String.Format("E: {0:f1}", roi.coeff[COEFF_PeakCenter]);
                }
                else
                {
                    s1 = "???";
                    s2 = "???";
                }
                g.DrawString(s1, font, brush, rect.Left + 1, rect.Top + 1);
                rect.Offset(0, 11);
                g.DrawString(s2, font, brush, rect.Left + 1, rect.Top + 1);
            }
        }

        //---------------------------------------------------------------------
        public void DrawROICountsAll(Graphics g, double[] data)
        {
            // sum counts in roi and display
            for (int i = 0; i < _Roi.Count; i++)
            {
                // Counts are summed only for valid regions, but the label is drawn for every
                // region.
                if (_Roi[i].valid)
                {
                    // Reset before summing so that repeated redraws do not accumulate. Array index
                    // j is compared with the bins at the ROI's bounds, both inclusive.
                    _Roi[i].counts = 0;
                    // Region pixel bounds become bin indices into data. A 1024-entry data array
                    // therefore spans the full plot width.
                    int bin0 = GetX_Bin(_Roi[i].x0);
                    int bin1 = GetX_Bin(_Roi[i].x1);
                    for (int j = 0; j < data.Length; j++)
                    {
                        if ((j >= bin0) && (j <= bin1))
                        {
                            // Each value is cast to UInt32 before it is added, so fractions are
                            // dropped.
                            _Roi[i].counts += (UInt32)data[j];
                        }
                    }
                }
                // Draws the region's current counts value, whether just summed or left as it was.
                DrawROICounts(g, _Roi[i]);
            }
        }

        //---------------------------------------------------------------------
        public void DrawROICounts(Graphics g, RoiStruct roi)
        {
            // write above roi
            Rectangle rect = GetROIRectangle(roi);
            // The label sits in a 15-pixel strip at the top of the region rectangle.
            rect.Height = 15;
            Brush brush = new SolidBrush(Color.AntiqueWhite);
            Font font = new System.Drawing.Font(FontFamily.GenericSansSerif, 8.0f);
            // The formatting is done by the board class's static FormatNumber, and no board
            // instance is needed.
            string s = VALBEZA_D100Board.FormatNumber(roi.counts, 3);
            g.DrawString(s, font, brush, rect.Left + 1, rect.Top + 1);
        }

        //---------------------------------------------------------------------
        public void ClearCursor()
        {
            // clear out marker
            OriginPointX = DragPointX = 0;
            // Setting both points to 0 ends the selection for the key and paint handlers. Dropping
            // the arrays and marking the cursor invalid stops any fit or readout from being drawn.
            _roiCursor.valid = false;
            _roiCursor.xData = null;
            _roiCursor.yData = null;
            _roiCursor.yDataFit = null;
            _roiCursor.yDataFitBg = null;
            // Two-point zero arrays collapse the fit, baseline and centre-line plots to a single
            // point at the origin.
            double[] d = new double[2];
            Plots[1].PlotXY(d, d);
            Plots[2].PlotXY(d, d);
            Plots[3].PlotXY(d, d);

            Invalidate();
        }

        #endregion

        //---------------------------------------------------------------------
        private void valbezaScatterGraph_KeyDown(object sender, KeyEventArgs e)
        {
            // if selection in progress...
            if (OriginPointX != DragPointX)
            {
                // left, right, up, down arrow control of selection bounds
                switch (e.KeyData)
                {
                    // Keys act only while a selection exists. Only the bounds change; the fit and
                    // data are recomputed on the next mouse-up.
                    case Keys.Escape:
                        // cancel ROI
                        ClearCursor();
                        break;

                    // Moves both ends one pixel, stopping when DragPointX reaches the plot's left
                    // edge.
                    case Keys.Left:
                        // move bounds left
                        if (DragPointX > PlotAreaBounds.Left)
                        {
                            OriginPointX--;
                            DragPointX--;
                        }
                        break;

                    // Moves both ends one pixel, stopping when DragPointX reaches the plot's right
                    // edge minus one.
                    case Keys.Right:
                        // move bounds right
                        if (DragPointX < PlotAreaBounds.Right - 1)
                        {
                            OriginPointX++;
                            DragPointX++;
                        }
                        break;

                    // Moves each end one pixel outward. Which point moves which way depends on
                    // whether the drag went right or left.
                    case Keys.Up:
                        // expand ROI
                        if (DragPointX > OriginPointX)
                        {
                            // Grows only if both ends can move, so the span stays centred.
                            if ((OriginPointX > PlotAreaBounds.Left) && (DragPointX < PlotAreaBounds.Right - 1))
                            {
                                OriginPointX--;
                                DragPointX++;
                            }
                        }
                        else
                        {
                            if ((DragPointX > PlotAreaBounds.Left) && (OriginPointX < PlotAreaBounds.Right - 1))
                            {
                                OriginPointX++;
                                DragPointX--;
                            }
                        }
                        break;

                    // Moves each end one pixel inward. When the two points meet they become equal,
                    // and the selection is then treated as gone.
                    case Keys.Down:
                        // shrink ROI
                        if (DragPointX > OriginPointX)
                        {
                            OriginPointX++;
                            DragPointX--;
                        }
                        else
                        {
                            OriginPointX--;
                            DragPointX++;
                        }
                        break;
                }
            }
            // Repaints after any key, selection or not.
            Invalidate();
        }

        //---------------------------------------------------------------------
        private void valbezaScatterGraph_BeforeDrawPlotArea(object sender, NationalInstruments.UI.BeforeDrawEventArgs e)
        {
            // if selection in progress...
            if (OriginPointX != DragPointX)
            {
                // compute new coords
                _roiCursor.x0 = (DragPointX > OriginPointX) ? OriginPointX : DragPointX;
                // The paint handler keeps the cursor bounds in step with the points, so drags and
                // key moves show without a mouse-up.
                _roiCursor.x1 = (DragPointX > OriginPointX) ? DragPointX : OriginPointX;
                // While the button is held only the rectangle is drawn. The fit follows once it is
                // released.
                DrawROI(e.Graphics, false, !_MouseDown, _roiCursor);
            }

            // if new roi
            for (int i = 0; i < _Roi.Count; i++)
            {
                // Stored regions are painted only after Set ROI has been used once, and then on
                // every repaint.
                if (_RoiChanged)
                {
                    DrawROI(e.Graphics, true, false, _Roi[i]);
                }
            }
        }
        //---------------------------------------------------------------------
        private void valbezaScatterGraph_PlotAreaMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button ends a selection. Other buttons leave it and the cursor clip
            // unchanged.
            if (e.Button == MouseButtons.Left)
            {
                // Releases the cursor confinement set on mouse-down by widening it to the whole
                // primary screen.
                Cursor.Clip = Screen.PrimaryScreen.Bounds;

                // Orders the ends so that x0 is never greater than x1, whichever way the drag
                // went.
                _roiCursor.x0 = (DragPointX > OriginPointX) ? OriginPointX : DragPointX;
                _roiCursor.x1 = (DragPointX > OriginPointX) ? DragPointX : OriginPointX;
                // Axis values of the ends, recorded for Menu_Zoom.
                _roiCursor.xf0 = GetX_Energy(_roiCursor.x0);
                _roiCursor.xf1 = GetX_Energy(_roiCursor.x1);

                // select data from plot
                GetSelectedData(_roiCursor);
                // Cleared before the fit so that the next repaint draws the fit and readout.
                _MouseDown = false;

                // compute fit
                ComputeROI(ref _roiCursor, selectedData.xVals, selectedData.yVals);
            }
        }
        //---------------------------------------------------------------------
        private void valbezaScatterGraph_PlotAreaMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Starts a new selection: any earlier cursor, fit and readout are cleared first.
            if (e.Button == MouseButtons.Left)
            {
                // clear out marker
                ClearCursor();

                // record first select coordinate
                Cursor = new Cursor(Cursor.Current.Handle);
                // Confines the pointer to the plot area for the drag, in screen coordinates.
                // Mouse-up releases it.
                Cursor.Clip = RectangleToScreen(PlotAreaBounds);    // limit cursor movement to graph

                // Both points start at the same unzoomed position, so nothing is drawn until the
                // pointer moves.
                OriginPointX = GetX_UnZoomed(e.X);
                DragPointX = OriginPointX;
                OriginPointY = e.Y;
                DragPointY = OriginPointY;
                _MouseDown = true;
            }
        }
        //---------------------------------------------------------------------
        private void GetSelectedData(RoiStruct roi)
        {
            // The pixel bounds become X axis values, and points are chosen by comparing against
            // these values, not pixels.
            selectedData.minX = GetX_Energy(roi.x0);
            selectedData.maxX = GetX_Energy(roi.x1);

            // X and Y data of the main plot are read by index together, so they must be the same
            // length.
            double[] p = Plots[0].GetXData();
            double[] q = Plots[0].GetYData();

            List<float> lx = new List<float>();
            List<float> ly = new List<float>();

            // Inclusive range test. The loop stops at the first X beyond maxX, so it relies on X
            // data in ascending order.
            for (int i = 0; i < p.Length; i++)
            {
                if ((p[i] >= selectedData.minX) && (p[i] <= selectedData.maxX))
                {
                    lx.Add((float)p[i]);
                    ly.Add((float)q[i]);
                }
                if (p[i] > selectedData.maxX)
                {
                    break;
                }
            }
            // An empty selection gives empty arrays. ComputeROI then marks the cursor invalid.
            selectedData.xVals = lx.ToArray();
            selectedData.yVals = ly.ToArray();
        }

        //---------------------------------------------------------------------
        private void valbezaScatterGraph_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // if mouse button down...
            if (_MouseDown)
            {
                // ...update graph
                DragPointX = GetX_UnZoomed(e.X);
                // Only the X position matters for selection. The Y position is stored but never
                // used here.
                DragPointY = e.Y;
                // Repainting calls BeforeDrawPlotArea, which redraws the rectangle at the new
                // bounds.
                Invalidate();
            }
            // Raised on every move over the plot area, with or without a button held. Both take
            // the unzoomed position.
            if (CursorComplete != null)
            {
                // The event gets the unzoomed position, so the bin is the same zoomed or not.
                int x = GetX_UnZoomed(e.X);
                CursorComplete(GetX_Energy(x), GetX_Bin(x));
            }
        }
        //---------------------------------------------------------------------
        private void UpdateForm()
        {
            // Called only by the calibration clear, calibration apply and zoom handlers. Nothing
            // happens when there are no subscribers.
            if (SelectionComplete != null)
            {
                SelectionComplete();
            }
        }
    }
}
