/*
 * A Windows Forms control that stores multi-channel sample streams and draws them on a
 * NationalInstruments scatter graph as a strip chart, a scope sweep or a bar histogram. Initialize
 * sizes a raw and an exponentially averaged circular buffer for each channel, plus time, index,
 * overrange and timestamp buffers that the channels share. Samples enter through the Add family,
 * which moves work onto the UI thread, thins samples by time, averages them and appends them. Plot
 * runs on each timer tick, or from Add in Scope mode. It reads the newest window of samples,
 * applies zero offsets, scale, derivative, AC coupling and percent display, and passes the arrays
 * to the plots. Toolbar handlers change the mode fields that Plot and SetRangeEstblish read, and
 * the CSV export writes the buffers row by row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using NationalInstruments.UI;
using System.IO;

namespace PrivoVan.UI.WindowsForms {
	/// <summary>
	/// Channel i is matched by position to the plot at _plots[i], to bit i of the channel masks and
	/// to entry i of _zeroes, _colors and fullScaleValues.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	public class valbezaScope:System.Windows.Forms.UserControl {
		System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Raw samples, with one buffer per channel. The field stays null until Initialize runs,
		/// and the PlotMode setter and ClearData test for that null.
		/// </summary>
		CircularBuffer<double>[] _data = null;
		/// <summary>
		/// The same shape as _data, but holding the running average. Plot, the histogram bars,
		/// zeroing and the plotted export all read this buffer rather than the raw one.
		/// </summary>
		CircularBuffer<double>[] _averagedData = null;
		/// <summary>
		/// Per-channel offsets that are subtracted before scaling. ZeroNowButton fills them from
		/// the newest averaged values, and ZeroClearButton resets them to zero.
		/// </summary>
		double[] _zeroes = null;
		Color[] _colors = null;
		Color _colorHistogram = Color.Yellow;
		/// <summary>
		/// This is null until SetFullScaleValues runs. FilterDisplayData does no percentage
		/// conversion while it is null.
		/// </summary>
		double[] fullScaleValues;
		/// <summary>
		/// This multiplies zero-corrected values in Plot. It also multiplies the SetRange limits
		/// when SetRangeEstblish builds a fixed Y range.
		/// </summary>
		double _dataScaleFactor = 1;
		AxisCustomDivisionCollection _histogramDivisions = null;
		/// <summary>
		/// Holds one time per stored sample, shared by all channels. Add appends to it after every
		/// channel has been appended, so position t here matches position t in each channel buffer.
		/// </summary>
		CircularBuffer<double> _time = null;
		/// <summary>
		/// _index and _overrange grow only through AddDataEx, so they advance only for samples that
		/// are added with an index.
		/// </summary>
		CircularBuffer<uint>	_index = null;
		CircularBuffer<uint> _overrange = null;
		CircularBuffer<uint> _a500TimeStamp = null;
		/// <summary>
		/// Only SetRangeX sets this, and no code here sets it back to false.
		/// </summary>
		bool _rangeFixed = false;
		/// <summary>
		/// These are the full-range limits from SetRange. The percentage entries of ScaleY scale
		/// them to build a fixed Y range.
		/// </summary>
		double _rangeLow, _rangeHigh;
		/// <summary>
		/// Optional unit names. SaveDataToFile appends them in brackets to the channel column
		/// headers.
		/// </summary>
		string[] _units = null;

		ScatterPlot[] _plots;
		/// <summary>
		/// The weight divisor for the running average: 1, 10, 100 or 1000 from the combo. A value
		/// of 1 stores raw values.
		/// </summary>
		int _averaging = 1;
		/// <summary>
		/// Set by ResetAveraging. Add clears it after the next stored sample.
		/// </summary>
		bool _resetAverage = false;
		/// <summary>
		/// When not null, this is written as the first line of the CSV export. Initialize sets it
		/// back to null.
		/// </summary>
		string _header;
		Button[] _plotModeButtons;

		/// <summary>
		/// The capacity of every buffer. ScrollX also uses it as its maximum while running.
		/// </summary>
		const int BufferSize = 65535;
		/// <summary>
		/// The fraction of each one-unit slot on the histogram X axis that a bar occupies.
		/// </summary>
		const double _histogramBarWidth = 0.8;
		/// <summary>
		/// Raised from AddDataEx on the UI thread, carrying the overrange mask of the sample just
		/// stored.
		/// </summary>
		public event MaskChangedEventHandler OverrangeChanged;

		/// <summary>
		/// DispatchedInvoke has the same underlying value as FullScalePercentage, so the switch in
		/// FilterDisplayData and the comparisons in SetRangeEstblish treat the two as one mode.
		/// </summary>
		public enum DisplayMode {
			Standard,
			FullScalePercentage,
			// The A500 window's name, set right after it gives the full-scale values.
			DispatchedInvoke = FullScalePercentage
		}
		DisplayMode _displayMode = DisplayMode.Standard;
		/// <summary>
		/// The number of samples shown in one window, which is also the sweep length in Scope mode.
		/// SetPlotXCount changes it.
		/// </summary>
		int _plotXCount = 256;
		bool _acCoupled = false;
		bool _derivativeMode = false;
		/// <summary>
		/// Mirrors RunSwitch. While this is false, Add still moves _xTimeLast forward but stores
		/// nothing, so samples that arrive during a pause are lost rather than queued.
		/// </summary>
		bool _run = true;
		/// <summary>
		/// _xTime is the decimation interval chosen in ScaleX. _xTimeLast is the time of the last
		/// sample that passed the interval check, whether or not it was stored.
		/// </summary>
		double  _xTime = 0, _xTimeLast = 0;
		/// <summary>
		/// _xScrollAnchor is the ScrollX value captured when the run switch is turned off.
		/// ScrollX_ValueChanged measures _xOffset back from it.
		/// </summary>
		int _xOffset = 0, _xScrollAnchor = 0;
		/// <summary>
		/// These are bit masks of enabled channels, one for the line modes and one for histogram
		/// mode. The PlotMode setter chooses which one drives plot visibility.
		/// </summary>
		uint _channels = 0;
		uint _channelsHistogram = 0;
		/// <summary>
		/// Only SetLog sets this, and it then stays set. SetRangeEstblish takes the log branch from
		/// that point on.
		/// </summary>
		bool _log = false;
		PlotMode _plotMode = PlotMode.Strip;
		// Times the samples added without a time of their own (PlotData and the like).
		System.Diagnostics.Stopwatch _clock = System.Diagnostics.Stopwatch.StartNew();
		// The time of each channel's latest AddValue; 0 while it has none.
		double[] _channelX = null;
		/// <summary>
		/// The setter only stores the mode. The Y range follows it at the next SetRangeEstblish
		/// call, and the data follows it at the next Plot.
		/// </summary>
		[DefaultValue(DisplayMode.Standard)]
		[Category("VALBEZA Properties")]
		public DisplayMode displayMode {
			get {
				return _displayMode;
			}
			set {
				_displayMode = value;
			}
		}
		/// <summary>
		/// The setter is private, so only the constructor, Initialize and the three mode buttons
		/// change the mode.
		/// </summary>
		[DefaultValue(PrivoVan.UI.PlotMode.Strip)]
		[Category("VALBEZA Properties")]
		public PlotMode PlotMode {
			get {
				return _plotMode;
			}
			// SetPlotModeButton indexes the buttons by the enum value, so the order Strip, Scope,
			// Histogram must match _plotModeButtons.
			private set {
				_plotMode = value;
				SetPlotModeButton(value);
				// Before Initialize, only the button state changes.
				if (_data == null) return;
				// Histogram bars are filled down to the baseline, while strip and scope traces are
				// drawn as unfilled lines.
				NationalInstruments.UI.PlotFillMode pfm = _plotMode == PlotMode.Histogram ? NationalInstruments.UI.PlotFillMode.ToBaseLine : NationalInstruments.UI.PlotFillMode.None;
				// The delegate touches controls, so it runs on the UI thread. When the setter is
				// called from another thread, it is queued and may run after the setter returns.
				System.Windows.Forms.MethodInvoker modeChanged = delegate() {
					this.scatterGraph1.BeginUpdate();
					for (int i = 0; (i < _data.Length) && (i < _plots.Length); i++) {
						_plots[i].FillMode = pfm;
						// Histogram mode and the line modes keep separate channel masks, with one
						// bit per channel.
						if ((_plotMode == PlotMode.Histogram && ((_channelsHistogram >> i) & 1) != 0) || (_plotMode != PlotMode.Histogram && ((_channels >> i) & 1) != 0))
							_plots[i].Visible = true;
						else
							_plots[i].Visible = false;
					}
					// The old traces are cleared so that line data does not show up as bars and
					// bars do not show up as lines. The next Plot redraws in the new form.
					PlotClear();
					valbezaDataLegend1.SetPlotMode(_plotMode);
					// A range set through SetRangeX leaves the X axis alone in every mode.
					if (!_rangeFixed) {
						if (value == PlotMode.Histogram) {
							// Bar i is centred on X = i + 1. With 4 channels the axis runs from
							// 0.5 to 4.5, one unit per bar.
							xAxis1.Range = new Range(0.5, _data.Length + 0.5); // X-axis is fixed
							xAxis1.MajorDivisions.LabelVisible = false;
							xAxis1.MajorDivisions.TickVisible = false;
							xAxis1.CustomDivisions.Clear();
							xAxis1.CustomDivisions.AddRange(_histogramDivisions); // Axis the divisions
						} else {
							xAxis1.MajorDivisions.LabelVisible = true;
							xAxis1.MajorDivisions.TickVisible = true;
							xAxis1.CustomDivisions.Clear();
						}
					}
					this.scatterGraph1.EndUpdate();
				};
				if (InvokeRequired) { BeginInvoke(modeChanged); } else modeChanged();

			}
		}
		[Category("VALBEZA Properties")]
		[DefaultValue(false)]
		public bool DerivativeMode {
			get {
				return _derivativeMode;
			}
			set {
				_derivativeMode = value;
				DerivativeModeButton.FlatStyle = _derivativeMode ? FlatStyle.Flat : FlatStyle.Standard;
			}
		}
		/// <summary>
		/// This returns the combo index, not the weight. Selecting "10x avg" gives 1 and "1000x
		/// avg" gives 3.
		/// </summary>
		public int Averaging {
			get {
				return AveragingSelectCombo.SelectedIndex;
			}
		}
		[DefaultValue(1)]
		[Category("VALBEZA Properties")]
		public double DataScaleFactor {
			get {
				return _dataScaleFactor;
			}
			set {
				_dataScaleFactor = value;
				SetRangeEstblish();
			}
		}
		[Category("VALBEZA Properties")]
		public Color ColorHistogram {
			get {
				return _colorHistogram;
			}
			set {
				_colorHistogram = value;
			}
		}
		[Category("VALBEZA Properties")]
		[DefaultValue(true)]
		public bool RunSwitchVisible {
			get {
				return RunSwitch.Visible;
			}
			set {
				RunSwitch.Visible = value;
			}
		}
		[DefaultValue(true)]
		[Category("VALBEZA Properties")]
		public bool DataLegendVisible {
			get {
				return valbezaDataLegend1.Visible;
			}
			set {
				valbezaDataLegend1.Visible = value;
			}
		}
		[DefaultValue(true)]
		[Category("VALBEZA Properties")]
		public bool AveragingControlsVisible {
			get {
				return averagingPanel.Visible;
			}
			set {
				averagingPanel.Visible = value;
			}
		}
		[Category("VALBEZA Properties")]
		[DefaultValue(true)]
		public bool ZeroingControlsVisible {
			get {
				return ZeroNowButton.Visible;
			}
			set {
				ZeroNowButton.Visible = value;
				ZeroClearButton.Visible = value;
			}
		}
		[Category("VALBEZA Properties")]
		[DefaultValue(true)]
		public bool CouplingControlsVisible {
			get {
				return CouplingButton.Visible;
			}
			set {
				CouplingButton.Visible = value;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null )  {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ScrollX = new System.Windows.Forms.HScrollBar();
            this.ScaleY = new System.Windows.Forms.ComboBox();
            this.ScaleX = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.scatterGraph1 = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.scatterPlot2 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot3 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot4 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot5 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot6 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot7 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot8 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot9 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot10 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot11 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot12 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot13 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot14 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot15 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot16 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot17 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot18 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot19 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot20 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot21 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot22 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot23 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot24 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot25 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot26 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot27 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot28 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot29 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot30 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot31 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot32 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot33 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot34 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot35 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot36 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot37 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot38 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot39 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot40 = new NationalInstruments.UI.ScatterPlot();
            this.CouplingButton = new System.Windows.Forms.Button();
            this.SaveData = new System.Windows.Forms.SaveFileDialog();
            this.Timer = new System.Windows.Forms.Timer(this.components);
            this.BufferActual = new System.Windows.Forms.Label();
            this.RunSwitch = new NationalInstruments.UI.WindowsForms.Switch();
            this.bufferLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanelS1 = new System.Windows.Forms.TableLayoutPanel();
            this.YPositiveButton = new System.Windows.Forms.Button();
            this.Clear = new System.Windows.Forms.Button();
            this.averagingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.AveragingSelectCombo = new System.Windows.Forms.ComboBox();
            this.AveragingClearButton = new System.Windows.Forms.Button();
            this.zeroingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ZeroNowButton = new System.Windows.Forms.Button();
            this.ZeroClearButton = new System.Windows.Forms.Button();
            this.Save = new System.Windows.Forms.Button();
            this.plotModePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.PlotModeStripButton = new System.Windows.Forms.Button();
            this.PlotModeScopeButton = new System.Windows.Forms.Button();
            this.PlotModeHistButton = new System.Windows.Forms.Button();
            this.DerivativeModeButton = new System.Windows.Forms.Button();
            this.tableLayoutPanelS2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanelS4 = new System.Windows.Forms.TableLayoutPanel();
            this.valbezaDataLegend1 = new PrivoVan.UI.WindowsForms.DataLegend();
            this.tableLayoutPanelSM = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ScopeButtonsToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunSwitch)).BeginInit();
            this.tableLayoutPanelS1.SuspendLayout();
            this.averagingPanel.SuspendLayout();
            this.zeroingPanel.SuspendLayout();
            this.plotModePanel.SuspendLayout();
            this.tableLayoutPanelS2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanelS4.SuspendLayout();
            this.tableLayoutPanelSM.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ScrollX
            // 
            this.ScrollX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScrollX.Enabled = false;
            this.ScrollX.Location = new System.Drawing.Point(123, 0);
            this.ScrollX.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ScrollX.Name = "ScrollX";
            this.ScrollX.Size = new System.Drawing.Size(545, 13);
            this.ScrollX.TabIndex = 6;
            this.ScrollX.ValueChanged += new System.EventHandler(this.ScrollX_ValueChanged);
            // 
            // ScaleY
            // 
            this.ScaleY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ScaleY.FormattingEnabled = true;
            this.ScaleY.Items.AddRange(new object[] {
            "Auto",
            "100%",
            "50%",
            "20%",
            "10%",
            "5%",
            "2%",
            "1%",
            "0.5%",
            "0.2%",
            "0.1%",
            "0.05%",
            "0.02%",
            "0.01%",
            "Log"});
            this.ScaleY.Location = new System.Drawing.Point(20, 2);
            this.ScaleY.Margin = new System.Windows.Forms.Padding(0, 2, 0, 3);
            this.ScaleY.Name = "ScaleY";
            this.ScaleY.Size = new System.Drawing.Size(62, 21);
            this.ScaleY.TabIndex = 14;
            this.ScopeButtonsToolTip.SetToolTip(this.ScaleY, "Y Range of the plot");
            this.ScaleY.SelectionChangeCommitted += new System.EventHandler(this.ScaleY_SelectionChangeCommitted);
            // 
            // ScaleX
            // 
            this.ScaleX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ScaleX.FormattingEnabled = true;
            this.ScaleX.Items.AddRange(new object[] {
            "Fast",
            "100ms",
            "1s",
            "10s"});
            this.ScaleX.Location = new System.Drawing.Point(128, 2);
            this.ScaleX.Margin = new System.Windows.Forms.Padding(0, 2, 3, 3);
            this.ScaleX.Name = "ScaleX";
            this.ScaleX.Size = new System.Drawing.Size(69, 21);
            this.ScaleX.TabIndex = 16;
            this.ScopeButtonsToolTip.SetToolTip(this.ScaleX, "Set the update interval of the plot");
            this.ScaleX.SelectionChangeCommitted += new System.EventHandler(this.ScaleX_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(111, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "X:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 7);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Y:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // scatterGraph1
            // 
            this.scatterGraph1.Border = NationalInstruments.UI.Border.None;
            this.scatterGraph1.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor1});
            this.scatterGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scatterGraph1.ImmediateUpdates = true;
            this.scatterGraph1.Location = new System.Drawing.Point(0, 0);
            this.scatterGraph1.Margin = new System.Windows.Forms.Padding(0);
            this.scatterGraph1.MinimumSize = new System.Drawing.Size(200, 160);
            this.scatterGraph1.Name = "scatterGraph1";
            this.scatterGraph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1,
            this.scatterPlot2,
            this.scatterPlot3,
            this.scatterPlot4,
            this.scatterPlot5,
            this.scatterPlot6,
            this.scatterPlot7,
            this.scatterPlot8,
            this.scatterPlot9,
            this.scatterPlot10,
            this.scatterPlot11,
            this.scatterPlot12,
            this.scatterPlot13,
            this.scatterPlot14,
            this.scatterPlot15,
            this.scatterPlot16,
            this.scatterPlot17,
            this.scatterPlot18,
            this.scatterPlot19,
            this.scatterPlot20,
            this.scatterPlot21,
            this.scatterPlot22,
            this.scatterPlot23,
            this.scatterPlot24,
            this.scatterPlot25,
            this.scatterPlot26,
            this.scatterPlot27,
            this.scatterPlot28,
            this.scatterPlot29,
            this.scatterPlot30,
            this.scatterPlot31,
            this.scatterPlot32,
            this.scatterPlot33,
            this.scatterPlot34,
            this.scatterPlot35,
            this.scatterPlot36,
            this.scatterPlot37,
            this.scatterPlot38,
            this.scatterPlot39,
            this.scatterPlot40});
            this.scatterGraph1.Size = new System.Drawing.Size(689, 361);
            this.scatterGraph1.TabIndex = 23;
            this.scatterGraph1.TabStop = false;
            this.scatterGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.scatterGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.scatterGraph1.PlotAreaMouseDown += new System.Windows.Forms.MouseEventHandler(this.scatterGraph1_PlotAreaMouseDown);
            this.scatterGraph1.AfterDrawPlotArea += new NationalInstruments.UI.AfterDrawEventHandler(this.scatterGraph1_AfterDrawPlotArea);
            // 
            // xyCursor1
            // 
            this.xyCursor1.LabelBackColor = System.Drawing.Color.DimGray;
            this.xyCursor1.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xyCursor1.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "Channel 0");
            this.xyCursor1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "g4");
            this.xyCursor1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.xyCursor1.Plot = this.scatterPlot1;
            this.xyCursor1.PointSize = new System.Drawing.Size(2, 2);
            this.xyCursor1.SnapMode = NationalInstruments.UI.CursorSnapMode.None;
            this.xyCursor1.XPosition = 1;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot1.LineColor = System.Drawing.Color.SlateBlue;
            this.scatterPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.AutoSpacing = false;
            this.xAxis1.CaptionVisible = false;
            this.xAxis1.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.None;
            this.xAxis1.MajorDivisions.Base = 1;
            this.xAxis1.MajorDivisions.GridColor = System.Drawing.Color.DimGray;
            this.xAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.xAxis1.MajorDivisions.GridVisible = true;
            this.xAxis1.MajorDivisions.Interval = 1;
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis1
            // 
            this.yAxis1.CaptionVisible = false;
            this.yAxis1.MajorDivisions.GridColor = System.Drawing.Color.DimGray;
            this.yAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxis1.MajorDivisions.GridVisible = true;
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.Changing;
            // 
            // scatterPlot2
            // 
            this.scatterPlot2.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot2.XAxis = this.xAxis1;
            this.scatterPlot2.YAxis = this.yAxis1;
            // 
            // scatterPlot3
            // 
            this.scatterPlot3.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot3.LineColor = System.Drawing.Color.Red;
            this.scatterPlot3.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot3.XAxis = this.xAxis1;
            this.scatterPlot3.YAxis = this.yAxis1;
            // 
            // scatterPlot4
            // 
            this.scatterPlot4.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot4.LineColor = System.Drawing.Color.Yellow;
            this.scatterPlot4.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot4.XAxis = this.xAxis1;
            this.scatterPlot4.YAxis = this.yAxis1;
            // 
            // scatterPlot5
            // 
            this.scatterPlot5.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot5.LineColor = System.Drawing.Color.Pink;
            this.scatterPlot5.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot5.PointColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.scatterPlot5.XAxis = this.xAxis1;
            this.scatterPlot5.YAxis = this.yAxis1;
            // 
            // scatterPlot6
            // 
            this.scatterPlot6.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot6.LineColor = System.Drawing.Color.Magenta;
            this.scatterPlot6.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot6.XAxis = this.xAxis1;
            this.scatterPlot6.YAxis = this.yAxis1;
            // 
            // scatterPlot7
            // 
            this.scatterPlot7.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot7.LineColor = System.Drawing.Color.Silver;
            this.scatterPlot7.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot7.XAxis = this.xAxis1;
            this.scatterPlot7.YAxis = this.yAxis1;
            // 
            // scatterPlot8
            // 
            this.scatterPlot8.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot8.LineColor = System.Drawing.Color.DarkGoldenrod;
            this.scatterPlot8.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot8.XAxis = this.xAxis1;
            this.scatterPlot8.YAxis = this.yAxis1;
            // 
            // scatterPlot9
            // 
            this.scatterPlot9.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot9.LineColor = System.Drawing.Color.SkyBlue;
            this.scatterPlot9.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot9.XAxis = this.xAxis1;
            this.scatterPlot9.YAxis = this.yAxis1;
            // 
            // scatterPlot10
            // 
            this.scatterPlot10.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot10.LineColor = System.Drawing.Color.White;
            this.scatterPlot10.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot10.XAxis = this.xAxis1;
            this.scatterPlot10.YAxis = this.yAxis1;
            // 
            // scatterPlot11
            // 
            this.scatterPlot11.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot11.LineColor = System.Drawing.Color.Teal;
            this.scatterPlot11.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot11.XAxis = this.xAxis1;
            this.scatterPlot11.YAxis = this.yAxis1;
            // 
            // scatterPlot12
            // 
            this.scatterPlot12.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot12.LineColor = System.Drawing.Color.DarkKhaki;
            this.scatterPlot12.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot12.XAxis = this.xAxis1;
            this.scatterPlot12.YAxis = this.yAxis1;
            // 
            // scatterPlot13
            // 
            this.scatterPlot13.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot13.LineColor = System.Drawing.Color.DarkMagenta;
            this.scatterPlot13.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot13.XAxis = this.xAxis1;
            this.scatterPlot13.YAxis = this.yAxis1;
            // 
            // scatterPlot14
            // 
            this.scatterPlot14.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot14.LineColor = System.Drawing.Color.RosyBrown;
            this.scatterPlot14.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot14.XAxis = this.xAxis1;
            this.scatterPlot14.YAxis = this.yAxis1;
            // 
            // scatterPlot15
            // 
            this.scatterPlot15.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot15.LineColor = System.Drawing.Color.DarkTurquoise;
            this.scatterPlot15.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot15.XAxis = this.xAxis1;
            this.scatterPlot15.YAxis = this.yAxis1;
            // 
            // scatterPlot16
            // 
            this.scatterPlot16.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot16.LineColor = System.Drawing.Color.Orange;
            this.scatterPlot16.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot16.XAxis = this.xAxis1;
            this.scatterPlot16.YAxis = this.yAxis1;
            // 
            // scatterPlot17
            // 
            this.scatterPlot17.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot17.LineColor = System.Drawing.Color.Blue;
            this.scatterPlot17.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot17.XAxis = this.xAxis1;
            this.scatterPlot17.YAxis = this.yAxis1;
            // 
            // scatterPlot18
            // 
            this.scatterPlot18.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot18.XAxis = this.xAxis1;
            this.scatterPlot18.YAxis = this.yAxis1;
            // 
            // scatterPlot19
            // 
            this.scatterPlot19.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot19.LineColor = System.Drawing.Color.Red;
            this.scatterPlot19.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot19.XAxis = this.xAxis1;
            this.scatterPlot19.YAxis = this.yAxis1;
            // 
            // scatterPlot20
            // 
            this.scatterPlot20.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot20.LineColor = System.Drawing.Color.Yellow;
            this.scatterPlot20.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot20.XAxis = this.xAxis1;
            this.scatterPlot20.YAxis = this.yAxis1;
            // 
            // scatterPlot21
            // 
            this.scatterPlot21.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot21.LineColor = System.Drawing.Color.Pink;
            this.scatterPlot21.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot21.XAxis = this.xAxis1;
            this.scatterPlot21.YAxis = this.yAxis1;
            // 
            // scatterPlot22
            // 
            this.scatterPlot22.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot22.LineColor = System.Drawing.Color.Magenta;
            this.scatterPlot22.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot22.XAxis = this.xAxis1;
            this.scatterPlot22.YAxis = this.yAxis1;
            // 
            // scatterPlot23
            // 
            this.scatterPlot23.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot23.LineColor = System.Drawing.Color.Silver;
            this.scatterPlot23.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot23.XAxis = this.xAxis1;
            this.scatterPlot23.YAxis = this.yAxis1;
            // 
            // scatterPlot24
            // 
            this.scatterPlot24.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot24.LineColor = System.Drawing.Color.DarkGoldenrod;
            this.scatterPlot24.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot24.XAxis = this.xAxis1;
            this.scatterPlot24.YAxis = this.yAxis1;
            // 
            // scatterPlot25
            // 
            this.scatterPlot25.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot25.LineColor = System.Drawing.Color.SkyBlue;
            this.scatterPlot25.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot25.XAxis = this.xAxis1;
            this.scatterPlot25.YAxis = this.yAxis1;
            // 
            // scatterPlot26
            // 
            this.scatterPlot26.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot26.LineColor = System.Drawing.Color.White;
            this.scatterPlot26.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot26.XAxis = this.xAxis1;
            this.scatterPlot26.YAxis = this.yAxis1;
            // 
            // scatterPlot27
            // 
            this.scatterPlot27.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot27.LineColor = System.Drawing.Color.Teal;
            this.scatterPlot27.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot27.XAxis = this.xAxis1;
            this.scatterPlot27.YAxis = this.yAxis1;
            // 
            // scatterPlot28
            // 
            this.scatterPlot28.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot28.LineColor = System.Drawing.Color.DarkKhaki;
            this.scatterPlot28.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot28.XAxis = this.xAxis1;
            this.scatterPlot28.YAxis = this.yAxis1;
            // 
            // scatterPlot29
            // 
            this.scatterPlot29.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot29.LineColor = System.Drawing.Color.DarkMagenta;
            this.scatterPlot29.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot29.XAxis = this.xAxis1;
            this.scatterPlot29.YAxis = this.yAxis1;
            // 
            // scatterPlot30
            // 
            this.scatterPlot30.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot30.LineColor = System.Drawing.Color.RosyBrown;
            this.scatterPlot30.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot30.XAxis = this.xAxis1;
            this.scatterPlot30.YAxis = this.yAxis1;
            // 
            // scatterPlot31
            // 
            this.scatterPlot31.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot31.LineColor = System.Drawing.Color.DarkTurquoise;
            this.scatterPlot31.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot31.XAxis = this.xAxis1;
            this.scatterPlot31.YAxis = this.yAxis1;
            // 
            // scatterPlot32
            // 
            this.scatterPlot32.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot32.LineColor = System.Drawing.Color.Orange;
            this.scatterPlot32.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot32.XAxis = this.xAxis1;
            this.scatterPlot32.YAxis = this.yAxis1;
            // 
            // scatterPlot33
            // 
            this.scatterPlot33.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot33.XAxis = this.xAxis1;
            this.scatterPlot33.YAxis = this.yAxis1;
            // 
            // scatterPlot34
            // 
            this.scatterPlot34.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot34.XAxis = this.xAxis1;
            this.scatterPlot34.YAxis = this.yAxis1;
            // 
            // scatterPlot35
            // 
            this.scatterPlot35.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot35.XAxis = this.xAxis1;
            this.scatterPlot35.YAxis = this.yAxis1;
            // 
            // scatterPlot36
            // 
            this.scatterPlot36.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot36.XAxis = this.xAxis1;
            this.scatterPlot36.YAxis = this.yAxis1;
            // 
            // scatterPlot37
            // 
            this.scatterPlot37.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot37.XAxis = this.xAxis1;
            this.scatterPlot37.YAxis = this.yAxis1;
            // 
            // scatterPlot38
            // 
            this.scatterPlot38.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot38.XAxis = this.xAxis1;
            this.scatterPlot38.YAxis = this.yAxis1;
            // 
            // scatterPlot39
            // 
            this.scatterPlot39.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot39.XAxis = this.xAxis1;
            this.scatterPlot39.YAxis = this.yAxis1;
            // 
            // scatterPlot40
            // 
            this.scatterPlot40.FillToBaseColor = System.Drawing.Color.Yellow;
            this.scatterPlot40.XAxis = this.xAxis1;
            this.scatterPlot40.YAxis = this.yAxis1;
            // 
            // CouplingButton
            // 
            this.CouplingButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CouplingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CouplingButton.Location = new System.Drawing.Point(5, 1);
            this.CouplingButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 1);
            this.CouplingButton.Name = "CouplingButton";
            this.CouplingButton.Size = new System.Drawing.Size(35, 25);
            this.CouplingButton.TabIndex = 24;
            this.CouplingButton.Text = "DC";
            this.ScopeButtonsToolTip.SetToolTip(this.CouplingButton, "AC/DC coupling");
            this.CouplingButton.Click += new System.EventHandler(this.Coupling_Click);
            // 
            // SaveData
            // 
            this.SaveData.DefaultExt = "csv";
            this.SaveData.Filter = "Comma Separated Values|*.csv";
            // 
            // Timer
            // 
            this.Timer.Interval = 200;
            this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // BufferActual
            // 
            this.BufferActual.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BufferActual.AutoSize = true;
            this.BufferActual.Location = new System.Drawing.Point(47, 0);
            this.BufferActual.MinimumSize = new System.Drawing.Size(70, 13);
            this.BufferActual.Name = "BufferActual";
            this.BufferActual.Size = new System.Drawing.Size(70, 13);
            this.BufferActual.TabIndex = 32;
            this.BufferActual.Text = "Buffer";
            this.BufferActual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RunSwitch
            // 
            this.RunSwitch.Location = new System.Drawing.Point(-3, -4);
            this.RunSwitch.Margin = new System.Windows.Forms.Padding(0);
            this.RunSwitch.Name = "RunSwitch";
            this.RunSwitch.OffColor = System.Drawing.Color.Red;
            this.RunSwitch.OnColor = System.Drawing.Color.LimeGreen;
            this.RunSwitch.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RunSwitch.Size = new System.Drawing.Size(48, 22);
            this.RunSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.HorizontalSlide;
            this.RunSwitch.TabIndex = 28;
            this.ScopeButtonsToolTip.SetToolTip(this.RunSwitch, "Run plot");
            this.RunSwitch.Value = true;
            this.RunSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.RunSwitch_StateChanged);
            // 
            // bufferLabel
            // 
            this.bufferLabel.AutoSize = true;
            this.bufferLabel.Location = new System.Drawing.Point(3, 0);
            this.bufferLabel.Name = "bufferLabel";
            this.bufferLabel.Size = new System.Drawing.Size(38, 13);
            this.bufferLabel.TabIndex = 7;
            this.bufferLabel.Text = "Buffer:";
            this.bufferLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanelS1
            // 
            this.tableLayoutPanelS1.AutoSize = true;
            this.tableLayoutPanelS1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelS1.ColumnCount = 14;
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS1.Controls.Add(this.YPositiveButton, 2, 0);
            this.tableLayoutPanelS1.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanelS1.Controls.Add(this.ScaleY, 1, 0);
            this.tableLayoutPanelS1.Controls.Add(this.Clear, 12, 0);
            this.tableLayoutPanelS1.Controls.Add(this.label1, 3, 0);
            this.tableLayoutPanelS1.Controls.Add(this.ScaleX, 4, 0);
            this.tableLayoutPanelS1.Controls.Add(this.averagingPanel, 6, 0);
            this.tableLayoutPanelS1.Controls.Add(this.zeroingPanel, 7, 0);
            this.tableLayoutPanelS1.Controls.Add(this.Save, 13, 0);
            this.tableLayoutPanelS1.Controls.Add(this.plotModePanel, 10, 0);
            this.tableLayoutPanelS1.Controls.Add(this.DerivativeModeButton, 8, 0);
            this.tableLayoutPanelS1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelS1.Location = new System.Drawing.Point(0, 375);
            this.tableLayoutPanelS1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tableLayoutPanelS1.Name = "tableLayoutPanelS1";
            this.tableLayoutPanelS1.RowCount = 1;
            this.tableLayoutPanelS1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelS1.Size = new System.Drawing.Size(708, 27);
            this.tableLayoutPanelS1.TabIndex = 39;
            // 
            // YPositiveButton
            // 
            this.YPositiveButton.AutoSize = true;
            this.YPositiveButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.YPositiveButton.Location = new System.Drawing.Point(82, 2);
            this.YPositiveButton.Margin = new System.Windows.Forms.Padding(0, 2, 1, 1);
            this.YPositiveButton.MinimumSize = new System.Drawing.Size(25, 24);
            this.YPositiveButton.Name = "YPositiveButton";
            this.YPositiveButton.Size = new System.Drawing.Size(25, 24);
            this.YPositiveButton.TabIndex = 42;
            this.ScopeButtonsToolTip.SetToolTip(this.YPositiveButton, "Only display positive values");
            this.YPositiveButton.Click += new System.EventHandler(this.YPositiveButton_Click);
            // 
            // Clear
            // 
            this.Clear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Clear.AutoSize = true;
            this.Clear.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Clear.Location = new System.Drawing.Point(653, 1);
            this.Clear.Margin = new System.Windows.Forms.Padding(1);
            this.Clear.MinimumSize = new System.Drawing.Size(26, 25);
            this.Clear.Name = "Clear";
            this.Clear.Size = new System.Drawing.Size(26, 25);
            this.Clear.TabIndex = 15;
            this.ScopeButtonsToolTip.SetToolTip(this.Clear, "Clear Plot");
            this.Clear.Click += new System.EventHandler(this.Clear_Click);
            // 
            // averagingPanel
            // 
            this.averagingPanel.AutoSize = true;
            this.averagingPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.averagingPanel.Controls.Add(this.AveragingSelectCombo);
            this.averagingPanel.Controls.Add(this.AveragingClearButton);
            this.averagingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.averagingPanel.Location = new System.Drawing.Point(200, 0);
            this.averagingPanel.Margin = new System.Windows.Forms.Padding(0);
            this.averagingPanel.Name = "averagingPanel";
            this.averagingPanel.Size = new System.Drawing.Size(108, 27);
            this.averagingPanel.TabIndex = 39;
            this.averagingPanel.WrapContents = false;
            // 
            // AveragingSelectCombo
            // 
            this.AveragingSelectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AveragingSelectCombo.FormattingEnabled = true;
            this.AveragingSelectCombo.Items.AddRange(new object[] {
            "No avg",
            "10x avg",
            "100x avg",
            "1000x avg"});
            this.AveragingSelectCombo.Location = new System.Drawing.Point(3, 2);
            this.AveragingSelectCombo.Margin = new System.Windows.Forms.Padding(3, 2, 0, 3);
            this.AveragingSelectCombo.Name = "AveragingSelectCombo";
            this.AveragingSelectCombo.Size = new System.Drawing.Size(80, 21);
            this.AveragingSelectCombo.TabIndex = 37;
            this.ScopeButtonsToolTip.SetToolTip(this.AveragingSelectCombo, "Smooth plot using a running weighted average");
            this.AveragingSelectCombo.SelectedIndexChanged += new System.EventHandler(this.AveragingSelectCombo_SelectedIndexChanged);
            // 
            // AveragingClearButton
            // 
            this.AveragingClearButton.AutoSize = true;
            this.AveragingClearButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AveragingClearButton.Enabled = false;
            this.AveragingClearButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.AveragingClearButton.Location = new System.Drawing.Point(83, 2);
            this.AveragingClearButton.Margin = new System.Windows.Forms.Padding(0, 2, 1, 1);
            this.AveragingClearButton.MinimumSize = new System.Drawing.Size(24, 24);
            this.AveragingClearButton.Name = "AveragingClearButton";
            this.AveragingClearButton.Size = new System.Drawing.Size(24, 24);
            this.AveragingClearButton.TabIndex = 38;
            this.ScopeButtonsToolTip.SetToolTip(this.AveragingClearButton, "Reset average");
            this.AveragingClearButton.Click += new System.EventHandler(this.AveragingClearButton_Click);
            // 
            // zeroingPanel
            // 
            this.zeroingPanel.AutoSize = true;
            this.zeroingPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.zeroingPanel.Controls.Add(this.CouplingButton);
            this.zeroingPanel.Controls.Add(this.ZeroNowButton);
            this.zeroingPanel.Controls.Add(this.ZeroClearButton);
            this.zeroingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zeroingPanel.Location = new System.Drawing.Point(308, 0);
            this.zeroingPanel.Margin = new System.Windows.Forms.Padding(0);
            this.zeroingPanel.Name = "zeroingPanel";
            this.zeroingPanel.Size = new System.Drawing.Size(124, 27);
            this.zeroingPanel.TabIndex = 40;
            this.zeroingPanel.WrapContents = false;
            // 
            // ZeroNowButton
            // 
            this.ZeroNowButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ZeroNowButton.Location = new System.Drawing.Point(40, 1);
            this.ZeroNowButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ZeroNowButton.Name = "ZeroNowButton";
            this.ZeroNowButton.Size = new System.Drawing.Size(59, 25);
            this.ZeroNowButton.TabIndex = 0;
            this.ZeroNowButton.Text = "Zero";
            this.ZeroNowButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ScopeButtonsToolTip.SetToolTip(this.ZeroNowButton, "Use current values as offsets");
            this.ZeroNowButton.UseVisualStyleBackColor = true;
            this.ZeroNowButton.Click += new System.EventHandler(this.ZeroNowButton_Click);
            // 
            // ZeroClearButton
            // 
            this.ZeroClearButton.AutoSize = true;
            this.ZeroClearButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ZeroClearButton.Enabled = false;
            this.ZeroClearButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ZeroClearButton.Location = new System.Drawing.Point(99, 1);
            this.ZeroClearButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.ZeroClearButton.MinimumSize = new System.Drawing.Size(24, 25);
            this.ZeroClearButton.Name = "ZeroClearButton";
            this.ZeroClearButton.Size = new System.Drawing.Size(24, 25);
            this.ZeroClearButton.TabIndex = 1;
            this.ScopeButtonsToolTip.SetToolTip(this.ZeroClearButton, "Reset offsets");
            this.ZeroClearButton.UseVisualStyleBackColor = true;
            this.ZeroClearButton.Click += new System.EventHandler(this.ZeroClearButton_Click);
            // 
            // Save
            // 
            this.Save.AutoSize = true;
            this.Save.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Save.Enabled = false;
            this.Save.Location = new System.Drawing.Point(681, 1);
            this.Save.Margin = new System.Windows.Forms.Padding(1);
            this.Save.MinimumSize = new System.Drawing.Size(26, 25);
            this.Save.Name = "Save";
            this.Save.Size = new System.Drawing.Size(26, 25);
            this.Save.TabIndex = 8;
            this.ScopeButtonsToolTip.SetToolTip(this.Save, "Save data to file...");
            this.Save.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Save_MouseDown);
            // 
            // plotModePanel
            // 
            this.plotModePanel.AutoSize = true;
            this.plotModePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plotModePanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.plotModePanel.Controls.Add(this.PlotModeStripButton);
            this.plotModePanel.Controls.Add(this.PlotModeScopeButton);
            this.plotModePanel.Controls.Add(this.PlotModeHistButton);
            this.plotModePanel.Location = new System.Drawing.Point(465, 0);
            this.plotModePanel.Margin = new System.Windows.Forms.Padding(0);
            this.plotModePanel.Name = "plotModePanel";
            this.plotModePanel.Size = new System.Drawing.Size(82, 27);
            this.plotModePanel.TabIndex = 41;
            this.plotModePanel.WrapContents = false;
            // 
            // PlotModeStripButton
            // 
            this.PlotModeStripButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.PlotModeStripButton.AutoSize = true;
            this.PlotModeStripButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PlotModeStripButton.BackColor = System.Drawing.SystemColors.Control;
            this.PlotModeStripButton.FlatAppearance.BorderSize = 0;
            this.PlotModeStripButton.Location = new System.Drawing.Point(2, 1);
            this.PlotModeStripButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 1);
            this.PlotModeStripButton.MinimumSize = new System.Drawing.Size(26, 25);
            this.PlotModeStripButton.Name = "PlotModeStripButton";
            this.PlotModeStripButton.Size = new System.Drawing.Size(26, 25);
            this.PlotModeStripButton.TabIndex = 16;
            this.ScopeButtonsToolTip.SetToolTip(this.PlotModeStripButton, "Set plot to Strip mode");
            this.PlotModeStripButton.UseVisualStyleBackColor = true;
            this.PlotModeStripButton.Click += new System.EventHandler(this.PlotModeStripButton_Click);
            // 
            // PlotModeScopeButton
            // 
            this.PlotModeScopeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.PlotModeScopeButton.AutoSize = true;
            this.PlotModeScopeButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PlotModeScopeButton.BackColor = System.Drawing.SystemColors.Control;
            this.PlotModeScopeButton.FlatAppearance.BorderSize = 0;
            this.PlotModeScopeButton.Location = new System.Drawing.Point(28, 1);
            this.PlotModeScopeButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.PlotModeScopeButton.MinimumSize = new System.Drawing.Size(26, 25);
            this.PlotModeScopeButton.Name = "PlotModeScopeButton";
            this.PlotModeScopeButton.Size = new System.Drawing.Size(26, 25);
            this.PlotModeScopeButton.TabIndex = 17;
            this.ScopeButtonsToolTip.SetToolTip(this.PlotModeScopeButton, "Set plot to Scope mode");
            this.PlotModeScopeButton.UseVisualStyleBackColor = true;
            this.PlotModeScopeButton.Click += new System.EventHandler(this.PlotModeScopeButton_Click);
            // 
            // PlotModeHistButton
            // 
            this.PlotModeHistButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.PlotModeHistButton.AutoSize = true;
            this.PlotModeHistButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PlotModeHistButton.BackColor = System.Drawing.SystemColors.Control;
            this.PlotModeHistButton.FlatAppearance.BorderSize = 0;
            this.PlotModeHistButton.Location = new System.Drawing.Point(54, 1);
            this.PlotModeHistButton.Margin = new System.Windows.Forms.Padding(0, 1, 2, 1);
            this.PlotModeHistButton.MinimumSize = new System.Drawing.Size(26, 25);
            this.PlotModeHistButton.Name = "PlotModeHistButton";
            this.PlotModeHistButton.Size = new System.Drawing.Size(26, 25);
            this.PlotModeHistButton.TabIndex = 18;
            this.ScopeButtonsToolTip.SetToolTip(this.PlotModeHistButton, "Set plot to Histogram mode");
            this.PlotModeHistButton.UseVisualStyleBackColor = true;
            this.PlotModeHistButton.Click += new System.EventHandler(this.PlotModeHistButton_Click);
            // 
            // DerivativeModeButton
            // 
            this.DerivativeModeButton.AutoSize = true;
            this.DerivativeModeButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DerivativeModeButton.Location = new System.Drawing.Point(433, 1);
            this.DerivativeModeButton.Margin = new System.Windows.Forms.Padding(1);
            this.DerivativeModeButton.MinimumSize = new System.Drawing.Size(26, 25);
            this.DerivativeModeButton.Name = "DerivativeModeButton";
            this.DerivativeModeButton.Size = new System.Drawing.Size(26, 25);
            this.DerivativeModeButton.TabIndex = 43;
            this.ScopeButtonsToolTip.SetToolTip(this.DerivativeModeButton, "Derivative Mode");
            this.DerivativeModeButton.UseVisualStyleBackColor = true;
            this.DerivativeModeButton.Click += new System.EventHandler(this.DerivativeModeButton_Click);
            // 
            // tableLayoutPanelS2
            // 
            this.tableLayoutPanelS2.ColumnCount = 1;
            this.tableLayoutPanelS2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelS2.Controls.Add(this.tableLayoutPanelS1, 0, 2);
            this.tableLayoutPanelS2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanelS2.Controls.Add(this.tableLayoutPanelSM, 0, 1);
            this.tableLayoutPanelS2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelS2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelS2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelS2.Name = "tableLayoutPanelS2";
            this.tableLayoutPanelS2.RowCount = 1;
            this.tableLayoutPanelS2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelS2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanelS2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelS2.Size = new System.Drawing.Size(708, 402);
            this.tableLayoutPanelS2.TabIndex = 40;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanelS4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(708, 361);
            this.panel1.TabIndex = 41;
            // 
            // tableLayoutPanelS4
            // 
            this.tableLayoutPanelS4.ColumnCount = 2;
            this.tableLayoutPanelS4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelS4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelS4.Controls.Add(this.valbezaDataLegend1, 1, 0);
            this.tableLayoutPanelS4.Controls.Add(this.scatterGraph1, 0, 0);
            this.tableLayoutPanelS4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelS4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelS4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelS4.Name = "tableLayoutPanelS4";
            this.tableLayoutPanelS4.RowCount = 1;
            this.tableLayoutPanelS4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelS4.Size = new System.Drawing.Size(708, 361);
            this.tableLayoutPanelS4.TabIndex = 42;
            // 
            // valbezaDataLegend1
            // 
            this.valbezaDataLegend1.AutoSize = true;
            this.valbezaDataLegend1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.valbezaDataLegend1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.valbezaDataLegend1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valbezaDataLegend1.Graph = this.scatterGraph1;
            this.valbezaDataLegend1.Location = new System.Drawing.Point(689, 0);
            this.valbezaDataLegend1.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.valbezaDataLegend1.Name = "valbezaDataLegend1";
            this.valbezaDataLegend1.PlotCount = 0;
            this.valbezaDataLegend1.Scope = null;
            this.valbezaDataLegend1.Size = new System.Drawing.Size(18, 361);
            this.valbezaDataLegend1.TabIndex = 41;
            // 
            // tableLayoutPanelSM
            // 
            this.tableLayoutPanelSM.ColumnCount = 4;
            this.tableLayoutPanelSM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelSM.Controls.Add(this.BufferActual, 1, 0);
            this.tableLayoutPanelSM.Controls.Add(this.ScrollX, 2, 0);
            this.tableLayoutPanelSM.Controls.Add(this.bufferLabel, 0, 0);
            this.tableLayoutPanelSM.Controls.Add(this.panel2, 3, 0);
            this.tableLayoutPanelSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSM.Location = new System.Drawing.Point(0, 361);
            this.tableLayoutPanelSM.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSM.Name = "tableLayoutPanelSM";
            this.tableLayoutPanelSM.RowCount = 1;
            this.tableLayoutPanelSM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSM.Size = new System.Drawing.Size(708, 13);
            this.tableLayoutPanelSM.TabIndex = 42;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RunSwitch);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(668, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(40, 13);
            this.panel2.TabIndex = 41;
            // 
            // valbezaScope
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.tableLayoutPanelS2);
            this.Name = "valbezaScope";
            this.Size = new System.Drawing.Size(708, 402);
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunSwitch)).EndInit();
            this.tableLayoutPanelS1.ResumeLayout(false);
            this.tableLayoutPanelS1.PerformLayout();
            this.averagingPanel.ResumeLayout(false);
            this.averagingPanel.PerformLayout();
            this.zeroingPanel.ResumeLayout(false);
            this.zeroingPanel.PerformLayout();
            this.plotModePanel.ResumeLayout(false);
            this.plotModePanel.PerformLayout();
            this.tableLayoutPanelS2.ResumeLayout(false);
            this.tableLayoutPanelS2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanelS4.ResumeLayout(false);
            this.tableLayoutPanelS4.PerformLayout();
            this.tableLayoutPanelSM.ResumeLayout(false);
            this.tableLayoutPanelSM.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		/// <summary>
		/// These are the controls created by InitializeComponent. The rest of the code reaches the
		/// plots through the _plots array by channel index.
		/// </summary>
		System.Windows.Forms.HScrollBar ScrollX;
		System.Windows.Forms.ComboBox ScaleY;
		System.Windows.Forms.Button Clear;
		System.Windows.Forms.ComboBox ScaleX;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.Label label4;
		NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph1;
		NationalInstruments.UI.ScatterPlot scatterPlot1;
		NationalInstruments.UI.XAxis xAxis1;
		NationalInstruments.UI.YAxis yAxis1;
		NationalInstruments.UI.ScatterPlot scatterPlot2;
		NationalInstruments.UI.ScatterPlot scatterPlot3;
		NationalInstruments.UI.ScatterPlot scatterPlot4;
		NationalInstruments.UI.ScatterPlot scatterPlot5;
		NationalInstruments.UI.ScatterPlot scatterPlot6;
		NationalInstruments.UI.ScatterPlot scatterPlot7;
		NationalInstruments.UI.ScatterPlot scatterPlot8;
		NationalInstruments.UI.ScatterPlot scatterPlot9;
		NationalInstruments.UI.ScatterPlot scatterPlot10;
		NationalInstruments.UI.ScatterPlot scatterPlot11;
		NationalInstruments.UI.ScatterPlot scatterPlot12;
		NationalInstruments.UI.ScatterPlot scatterPlot13;
		NationalInstruments.UI.ScatterPlot scatterPlot14;
		NationalInstruments.UI.ScatterPlot scatterPlot15;
		NationalInstruments.UI.ScatterPlot scatterPlot16;
		System.Windows.Forms.Button CouplingButton;
		System.Windows.Forms.SaveFileDialog SaveData;
		System.Windows.Forms.Timer Timer;
		NationalInstruments.UI.WindowsForms.Switch RunSwitch;
		System.Windows.Forms.Label BufferActual;
		System.Windows.Forms.Button Save;
		NationalInstruments.UI.ScatterPlot scatterPlot17;
		NationalInstruments.UI.ScatterPlot scatterPlot18;
		NationalInstruments.UI.ScatterPlot scatterPlot19;
		NationalInstruments.UI.ScatterPlot scatterPlot20;
		NationalInstruments.UI.ScatterPlot scatterPlot21;
		NationalInstruments.UI.ScatterPlot scatterPlot22;
		NationalInstruments.UI.ScatterPlot scatterPlot23;
		NationalInstruments.UI.ScatterPlot scatterPlot24;
		NationalInstruments.UI.ScatterPlot scatterPlot25;
		NationalInstruments.UI.ScatterPlot scatterPlot26;
		NationalInstruments.UI.ScatterPlot scatterPlot27;
		NationalInstruments.UI.ScatterPlot scatterPlot28;
		NationalInstruments.UI.ScatterPlot scatterPlot29;
		NationalInstruments.UI.ScatterPlot scatterPlot30;
		NationalInstruments.UI.ScatterPlot scatterPlot31;
		NationalInstruments.UI.ScatterPlot scatterPlot32;
		NationalInstruments.UI.ScatterPlot scatterPlot33;
		NationalInstruments.UI.ScatterPlot scatterPlot34;
		NationalInstruments.UI.ScatterPlot scatterPlot35;
		NationalInstruments.UI.ScatterPlot scatterPlot36;
		NationalInstruments.UI.ScatterPlot scatterPlot37;
		NationalInstruments.UI.ScatterPlot scatterPlot38;
		NationalInstruments.UI.ScatterPlot scatterPlot39;
		NationalInstruments.UI.ScatterPlot scatterPlot40;
		System.Windows.Forms.Label bufferLabel;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanelS1;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanelS2;
		System.Windows.Forms.Panel panel1;
		DataLegend valbezaDataLegend1;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanelS4;
		NationalInstruments.UI.XYCursor xyCursor1;
		System.Windows.Forms.ToolTip ScopeButtonsToolTip;
		System.Windows.Forms.ComboBox AveragingSelectCombo;
		System.Windows.Forms.Button AveragingClearButton;
		System.Windows.Forms.FlowLayoutPanel averagingPanel;
		System.Windows.Forms.FlowLayoutPanel zeroingPanel;
		System.Windows.Forms.Button ZeroNowButton;
		System.Windows.Forms.Button ZeroClearButton;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanelSM;
		System.Windows.Forms.Panel panel2;
		System.Windows.Forms.FlowLayoutPanel plotModePanel;
		System.Windows.Forms.Button PlotModeStripButton;
		System.Windows.Forms.Button PlotModeScopeButton;
		System.Windows.Forms.Button PlotModeHistButton;
		System.Windows.Forms.Button YPositiveButton;
		System.Windows.Forms.Button DerivativeModeButton;
		#endregion

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CircularBuffer<double>[] Data {
			get {
				return _data;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double[] LatestData {
			get {
				// This returns null until at least one sample has been stored.
				if (_data == null || _data.Length == 0 || _data[0] == null || _data[0].Count == 0) return null;
				double[] dp = new double[_data.Length];
				for (int i = 0; i < _data.Length; i++) {
					dp[i] = _data[i].Last();
				}
				return dp;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double[] LatestAveragedData {
			get {
				if (_averagedData == null || _averagedData.Length == 0 || _averagedData[0] == null || _averagedData[0].Count == 0) return null;
				double[] dp = new double[_averagedData.Length];
				for (int i = 0; i < _averagedData.Length; i++) {
					dp[i] = _averagedData[i].Last();
				}
				return dp;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double[] LatestPlottedData {
			get {
				if (_averagedData == null || _averagedData.Length == 0 || _averagedData[0] == null || _averagedData[0].Count == 0) return null;
				double[] dp = new double[_averagedData.Length];
				for (int i = 0; i < _averagedData.Length; i++) {
					// This is the averaged value minus the zero offset, without the scale factor.
					dp[i] = _averagedData[i].Last() - _zeroes[i];
				}
				return dp;
			}
		}

		/// <summary>
		/// The constructor loads icons, builds the plot array, the palette and the histogram
		/// labels, and selects defaults. No data buffers exist until Initialize.
		/// </summary>
		public valbezaScope() {
			InitializeComponent();

			YPositiveButton.Image = IconLoader.GetIcon("positive-only");
			Clear.Image = IconLoader.GetIcon("edit-clear-list");
			AveragingClearButton.Image = IconLoader.GetIcon("edit-clear-locationbar-rtl");
			PlotModeStripButton.Image = IconLoader.GetIcon("stripchart");
			ZeroNowButton.Image = IconLoader.GetIcon("align-vertical-bottom-out");
			ZeroClearButton.Image = IconLoader.GetIcon("edit-clear-locationbar-rtl");
			Save.Image = IconLoader.GetIcon("document-save");
			PlotModeScopeButton.Image = IconLoader.GetIcon("computer-laptop");
			PlotModeHistButton.Image = IconLoader.GetIcon("histogram");
			DerivativeModeButton.Image = IconLoader.GetIcon("derivative");

			// The array order sets the channel index of each plot, so channel i is always drawn by
			// scatterPlot(i+1).
			_plots = new ScatterPlot[] {
				scatterPlot1,scatterPlot2,scatterPlot3,scatterPlot4,scatterPlot5,scatterPlot6,scatterPlot7,scatterPlot8,scatterPlot9,scatterPlot10,
				scatterPlot11,scatterPlot12,scatterPlot13,scatterPlot14,scatterPlot15,scatterPlot16,scatterPlot17,scatterPlot18,scatterPlot19,scatterPlot20,
				scatterPlot21,scatterPlot22,scatterPlot23,scatterPlot24,scatterPlot25,scatterPlot26,scatterPlot27,scatterPlot28,scatterPlot29,scatterPlot30,
				scatterPlot31,scatterPlot32,scatterPlot33,scatterPlot34,scatterPlot35,scatterPlot36,scatterPlot37,scatterPlot38,scatterPlot39,scatterPlot40
			};
			_plotModeButtons = new Button[] { PlotModeStripButton, PlotModeScopeButton, PlotModeHistButton };
			// This is the palette used by GetColor and SetColor, copied from the designer line
			// colors. Plots without a designer color keep the graph's default.
			_colors = new Color[_plots.Length];
			for (int i = 0; i < _plots.Length; i++) {
				_colors[i] = _plots[i].LineColor;
			}

			// _data is still null here, so the setter only highlights the Strip button.
			this.PlotMode = PlotMode.Strip;
			RunSwitch.Value = _run;
			ScaleY.Text = "Auto";
			ScaleX.Text = "Fast";
			ScrollX.Maximum = BufferSize;
			BufferActual.Text = "0 ";
			// Setting the index raises SelectedIndexChanged, which sets _averaging to 1 and
			// disables AveragingClearButton.
			AveragingSelectCombo.SelectedIndex = 0;

			// The legend is given this control as its scope.
			valbezaDataLegend1.Scope = this;

			_histogramDivisions = new AxisCustomDivisionCollection(); // Stores the names of X axis divisions
			// Histogram axis labels are placed on odd bar positions only: 1, 3, 5 and so on.
			for (int i = 1; i < _plots.Length; i+=2) {
				AxisCustomDivision tmp = new AxisCustomDivision(i, i.ToString());
				tmp.TickColor = System.Drawing.SystemColors.ControlText;
				_histogramDivisions.Add(tmp);
			}
		}
		/// <summary>
		/// Initialize must run before data is added or SetFullScaleValues is called. It enables
		/// every channel in both the strip and histogram masks and starts the redraw timer.
		/// </summary>
		public void Initialize(int count, PlotMode plotMode) {
			// Calling this again replaces every buffer and the zero offsets, so all stored samples
			// are lost. It also turns every channel back on in both masks.
			valbezaDataLegend1.PlotCount = count;
			_data = new CircularBuffer<double>[count];
			_averagedData = new CircularBuffer<double>[count];
			_zeroes = new double[count];
			_channelX = new double[count];
			for (int i = 0; i < count; i++) {
				_data[i] = new CircularBuffer<double>(BufferSize);
				_averagedData[i] = new CircularBuffer<double>(BufferSize);
				SetChannel(i, true);
				SetChannelHistogram(i, true);
			}
			_time = new CircularBuffer<double>(BufferSize);
			_index = new CircularBuffer<uint>(BufferSize);
			_overrange = new CircularBuffer<uint>(BufferSize);
			_a500TimeStamp = new CircularBuffer<uint>(BufferSize);
			_header = null;
			// This runs after the buffers exist, so the setter applies visibility and axis setup
			// instead of returning early.
			this.PlotMode = plotMode;
			// From here, Timer_Tick calls Plot every 200 ms, except in Scope mode.
			Timer.Enabled = true;
		}
		/// <summary>
		/// The array must hold exactly one value per channel, because FilterDisplayData divides
		/// channel i's points by entry i.
		/// </summary>
		public void SetFullScaleValues(double[] fullScaleValues) {
			// The array is kept by reference, not copied, so later changes to the caller's array
			// change the percentages on the next Plot.
			if(fullScaleValues.Length==_data.Length){
			   this.fullScaleValues = fullScaleValues;
			} else {
				throw new Exception("Array is not correct length.");
			}
		}
		/// <summary>
		/// A zero divisor turns every value into 0 instead of dividing by zero.
		/// </summary>
		public void Add(float time, float divisor, float[] fdata) {
			// Each value is divided by divisor and widened to double. For example, fdata {2, 4}
			// with divisor 2 becomes {1, 2}. The result goes to the Add that takes no index.
			double[] ddata = new double[fdata.Length];
			for (int i = 0; i < fdata.Length; i++) {
				ddata[i] = divisor != 0 ? (double)fdata[i] / divisor : 0;
			}
			Add(time, ddata);
		}
		/// <summary>
		/// To be used when we want to enforce time indexing.
		/// </summary>
		public void Add(float time, float divisor, float[] fdata, uint index, uint overrange) {
			// The floats are widened first, so the division happens in double in the overload
			// below.
			Add(time, divisor, Array.ConvertAll(fdata, f => (double)f), index, overrange);
		}
		/// <summary>
		/// The same division as above, but with an index and an overrange mask, so the sample also
		/// fills the index and overrange buffers.
		/// </summary>
		public void Add(float time, float divisor, double[] ddata, uint index, uint overrange) {
			double[] data = new double[ddata.Length];
			for (int i = 0; i < ddata.Length; i++) {
				data[i] = divisor != 0f ? ddata[i] / divisor : 0d;
			}
			Add((double)time, data, index, overrange);
		}
		public void Add(float time, double[] ddata, uint index, uint overrange) {
			Add((double)time, ddata, index, overrange);
		}
		/// <summary>
		/// A plain widening copy to double, with no scaling.
		/// </summary>
		public void Add(float time, float[] fdata, uint index, uint overrange) {
			double[] ddata = new double[fdata.Length];
			for (int i = 0; i < fdata.Length; i++) {
				ddata[i] = fdata[i];
			}
			Add((double)time, ddata, index, overrange);
		}
		/// <summary>
		/// Every public Add path ends here. The body runs on the UI thread, so when called from
		/// another thread the sample is queued and stored later. Samples whose channel count
		/// differs from Initialize's count are dropped without notice. An index and overrange mask
		/// are stored along with the sample, and only when the sample itself is kept.
		/// </summary>
		public void Add(double time, double[] data, uint? index = null, uint overrange = 0) {
			// The delegate captures the caller's array. When it is queued with BeginInvoke,
			// changes the caller makes to the array before it runs change what is stored.
			System.Windows.Forms.MethodInvoker addData = delegate() {
				if (_data.Length == data.Length) {
					// A timestamp earlier than the last kept one counts as a time reset. The
					// buffers are emptied and recording starts again from this sample.
					if (time < _xTimeLast) { _xTimeLast = time; ClearData(false); } // time is reset
					// Non-positive times are never stored, including a time of zero right after a
					// reset.
					if (time <= 0) return;
					// This decimates by the X interval chosen in ScaleX. With "1s" selected, a
					// sample at 10.4 s after one kept at 10.0 s is dropped.
					if (time - _xTimeLast < _xTime) return;
					// This is updated before the run check, so paused samples still move the
					// decimation reference. After a time reset, ClearData sets it back to 0. A new
					// sample at 3 s with "10s" selected is then dropped, because 3 - 0 < 10.
					_xTimeLast = time;
					// Paused samples end here without being buffered.
					if (_run) {
						// In Scope mode each sweep starts empty once a full screen of _plotXCount
						// samples is held. Only Add redraws in this mode, because Timer_Tick skips
						// it.
						if (_plotMode == PlotMode.Scope && _time.Count >= _plotXCount)
						ClearData(false);
						for (int i = 0; i < data.Length; i++) {
							// NaN is stored as 0 and also written back into the caller's array.
							if (double.IsNaN(data[i])) data[i] = 0;
							_data[i].Add(data[i]);
							double tmp = data[i];
							// This is an exponential running average with weight 1/_averaging on
							// the new sample. With 10x, last = 5 and a new sample of 15 give
							// 0.1*15 + 0.9*5 = 6.
							double decayRate = 1.0 / _averaging;
							// The first sample, the sample right after ResetAveraging, and "No
							// avg" all store the raw value.
							if (_resetAverage == false && _averagedData[i].Count != 0 && _averaging != 1) {
								double last = _averagedData[i].Last();
								// Recursive filter (exponential)
								tmp = (decayRate) * tmp + (1.0 - decayRate) * last;
							}
							// Raw and averaged values are appended together, so both buffers of a
							// channel always have the same count.
							_averagedData[i].Add(tmp);
						}
						// The time is appended after every channel. That keeps _time.Count equal
						// to each channel's count, which Plot and the export index by.
						this._time.Add(time);
						if (index.HasValue) AddDataEx(index.Value, overrange);
						// The reset flag covers a single sample for all channels together, so
						// every channel restarts its average at the same point.
						_resetAverage = false;
						// Scope mode redraws only when the sweep is complete.
						if (_plotMode == PlotMode.Scope && _time.Count >= _plotXCount)
						Plot();
						// The Save button stays disabled until a sample is stored, and ClearData
						// disables it again.
						Save.Enabled = true;
					}
				}
			};
			// From a worker thread the whole body is queued, so samples are stored in the order
			// their BeginInvoke calls were made.
			if (InvokeRequired) { BeginInvoke(addData); } else addData();
		}
		void AddDataEx(uint index, uint overrange) {
			_index.Add(index);
			_overrange.Add(overrange);
			// OverrangeChanged is raised for every kept indexed sample with the full mask, on the UI
			// thread, whether or not the mask changed.
			if (OverrangeChanged != null) OverrangeChanged.Invoke(this, overrange); // Signal a change if present.
		}
		/// <summary>
		/// This appends directly on the caller's thread, outside Add. The export reads this buffer
		/// at the same positions as _time, so one stamp is expected per stored sample.
		/// </summary>
		public void AddA500TimeStamp(uint a500TimeStamp) {
			_a500TimeStamp.Add(a500TimeStamp);
		}
		/// <summary>
		/// fdata holds one array per channel, each indexed by sample. The count of time values sets
		/// how many samples are taken, so each channel array needs at least that many entries.
		/// </summary>
		public void AddList(double[] time, System.Collections.Generic.List<double[]> fdata) {
			// This transposes channel-major arrays into one Add per time. For example, two
			// channels of 3 samples with 3 times give 3 calls of 2 values each.
			for (int i = 0; i < time.Length; i++) {
				double[] d = new double[fdata.Count];
				for (int j = 0; j < fdata.Count; j++) {
					d[j] = fdata[j][i];
				}
				Add(time[i], d);
			}
		}
		/// <summary>
		/// The same transpose for float arrays, widened to double.
		/// </summary>
		public void AddList(double[] time, System.Collections.Generic.List<float[]> fdata) {
			for (int i = 0; i < time.Length; i++) {
				double[] d = new double[fdata.Count];
				for (int j = 0; j < fdata.Count; j++) {
					d[j] = fdata[j][i];
				}
				Add(time[i], d);
			}
		}
		/// <summary>
		/// Adds one sample, one value per channel, timed by the scope's clock (seconds since the
		/// scope was made).
		/// </summary>
		public void PlotData(double[] data) {
			// _clock starts when the control is made and is not restarted here, so these times
			// keep rising across ClearData and never trigger the time-reset path.
			Add(_clock.Elapsed.TotalSeconds, data);
		}
		/// <summary>
		/// The first count values are copied, so count must not be larger than data.Length.
		/// </summary>
		public void PlotWaveform(int count, float[] data) {
			double[] d = new double[count];
			for (int i = 0; i < count; i++) {
				d[i] = data[i];
			}
			PlotData(d);
		}
		public void PlotArray(float[] data) {
			PlotWaveform(data.Length, data);
		}
		/// <summary>
		/// The unsigned count is cast to int before it is used as the copy length.
		/// </summary>
		public void AddSamples(float[] data, uint count) {
			PlotWaveform((int)count, data);
		}
		/// <summary>
		/// Draws the stored samples now instead of at the next timer tick.
		/// </summary>
		public void RefreshPlot() {
			// Plot is called directly, with no marshalling, so it touches the graph on the calling
			// thread. Call this from the UI thread.
			Plot();
		}
		/// <summary>
		/// Each SuspendUpdates needs a matching ResumeUpdates, or the graph stays frozen.
		/// </summary>
		public void SuspendUpdates() {
			scatterGraph1.BeginUpdate();
		}
		public void ResumeUpdates() {
			scatterGraph1.EndUpdate();
		}
		/// <summary>
		/// Gives channel the value y at time x. A time past the newest sample adds a sample that
		/// holds every other channel's latest value; the newest time again changes that sample.
		/// </summary>
		public void AddValue(int channel, double y, double x) {
			// The time is recorded first so that GetChannel includes it. The equal-time path
			// writes the raw and averaged slots directly, with no averaging and on the caller's
			// thread.
			_channelX[channel] = x;
			if (_time.Count > 0 && _time.Last() == x) {
				_data[channel][_data[channel].Count - 1] = y;
				_averagedData[channel][_averagedData[channel].Count - 1] = y;
			}
			else {
				// The other channels repeat their newest raw values. With latest {1, 2, 3},
				// AddValue(1, 9, 6) adds {1, 9, 3} at time 6. Before any data, the other channels
				// get 0.
				double[] sample = LatestData ?? new double[_data.Length];
				sample[channel] = y;
				Add(x, sample);
			}
		}
		/// <summary>
		/// The times at which channel has been given values, after the origin 0.
		/// </summary>
		public class ChannelData {
			public double[] XValues;
		}
		/// <summary>
		/// This lists every stored time up to the channel's latest AddValue time, whether or not
		/// the channel changed at that time. With _time {1, 2, 3} and a latest time of 2, it gives
		/// {0, 1, 2}.
		/// </summary>
		public ChannelData GetChannel(int channel) {
			List<double> x = new List<double>();
			x.Add(0);
			for (int i = 0; i < _time.Count; i++) {
				if (_time[i] <= _channelX[channel]) x.Add(_time[i]);
			}
			ChannelData c = new ChannelData();
			c.XValues = x.ToArray();
			return c;
		}
		/// <summary>
		/// Only FullScalePercentage changes data. A channel index without a full-scale value throws
		/// instead of being skipped.
		/// </summary>
		void FilterDisplayData(double[] data, int index) {
			// Values are changed in place in the caller's array. A value of 2.5 with a full-scale
			// value of 10 becomes 25.
			switch (_displayMode) {
				case DisplayMode.FullScalePercentage:
					if (data != null && fullScaleValues != null) {
						if (index >= 0 && fullScaleValues != null && index < fullScaleValues.Length) {
							for (int i = 0; i < data.Length; i++)
								data[i] = (data[i] / fullScaleValues[index]) * 100;
						}
						else {
							throw new System.Exception("valbezaScope display error.");
						}
					}
					break;

			}

		}
		public void Header(string header) {
			_header = header;
		}
		/// <summary>
		/// Called by Timer_Tick, by Add in Scope mode, and by RefreshPlot. Each call redraws every
		/// plot from the buffers.
		/// </summary>
		void Plot() {
			if (_data.Length == 0) return;
			// _xOffset is the number of newest samples hidden while paused and scrolled back.
			// Everything below indexes the buffers relative to this end point.
			int totalPlotted = _data[0].Count - _xOffset;
			BufferActual.Text = totalPlotted.ToString();
			if (_run) {
				// While running, the scrollbar follows the sample count. While paused,
				// ScrollX_ValueChanged controls it instead.
				ScrollX.Value = totalPlotted;
			}
			// pc is the number of points in the window: at most _plotXCount, and fewer while the
			// buffer is still filling.
			int pc = Math.Min(_plotXCount, totalPlotted);
			if (pc <= 0) return;
			if (_plotMode == PlotMode.Histogram) {
				// dp is the number of points drawn per bar. With a 640 px plot area and 4
				// channels, dp = 0.8*640/4 = 128 and w = 0.8/128 = 0.00625 axis units per point.
				int dp = (int)(_histogramBarWidth * scatterGraph1.PlotAreaBounds.Width / _data.Length);
				double w = _histogramBarWidth / dp;
				double[] ys = new double[dp], xs = new double[dp];
				double avg = 0;
				scatterGraph1.BeginUpdate();
				for (int i = 0; i < _data.Length; i++) {
					// Bars show only the newest averaged value, minus its zero offset and times
					// the scale factor.
					double last = (_averagedData[i].Last() - _zeroes[i]) * _dataScaleFactor;
					if (double.IsNaN(last))
						last = 0;
					// The derivative is the change from the previous sample divided by the time
					// step. Averaged values of 4 and then 6, half a second apart, with a scale of
					// 1, give a bar of 4.
					if (_derivativeMode && pc > 1)
						last = (last - (_averagedData[i][totalPlotted-2] - _zeroes[i]) * _dataScaleFactor) / (this._time.Last() - this._time[totalPlotted - 2]);
					if (_overrange.Count > 0) {
						// Overrange is a bit mask with bit i for channel i, taken from the newest
						// entry. A flagged bar is pinned to the Y axis end on its sign's side and
						// filled red.
						if (((int)_overrange.Last() & (1 << i)) != 0) { // This channel is overrange
							// Bars pinned to the axis end follow the current Y range. In Auto
							// mode, that range is whatever the graph last scaled to.
							last = last >= 0 ? yAxis1.Range.Maximum : yAxis1.Range.Minimum;
							_plots[i].FillToBaseColor = Color.Red;
						}
						else
							_plots[i].FillToBaseColor = _colorHistogram;
					}
					if (double.IsNaN(last))
						last = 0;
					// Each bar is a polyline that rises from zero and falls back to zero, centred
					// on X = i + 1. This matches the 0.5 to count + 0.5 axis set for histogram
					// mode.
					ys[0] = 0;
					// These points make the bar's sides vertical. For channel 0 with w = 0.00625,
					// xs[0] and xs[1] are both 0.60625 and xs[126] and xs[127] are both 1.3875.
					xs[0] = i + 1 - 0.4 + w;
					ys[dp - 1] = 0;
					xs[dp - 1] = i + 1 + 0.4 - 2 * w;
					for (int j = 1; j < dp - 1; j++) {
						ys[j] = last;
						xs[j] = (i + 1) - 0.4 + j * w;
					}
					_plots[i].PlotXY(xs, ys);
					avg += last;
					// This keeps the cursor's Y value in step with the bar it is parked on.
					if (xyCursor1.XPosition == i + 1)
						xyCursor1.YPosition = last;
				}
			}
			else {
				// A line needs at least two points. The histogram branch above can draw from one.
				if (pc < 2) return;
				// Nothing is drawn unless time increases across the window.
				if (this._time.Last() <= this._time[totalPlotted - pc]) return;
				bool initialPlot = pc >= _plotXCount; // If buffer is completely filled.
				if (!initialPlot && _plotMode == PlotMode.Scope) return; // The buffer isn't full yet and we're in Scope mode.
				double[] xs = new double[pc];
				scatterGraph1.BeginUpdate();
				for (int ip = 0; ip < pc; ip++) {
					// p2 is the buffer position. With 1000 samples, no offset and pc 256, it runs
					// from 744 to 999.
					int p2 = totalPlotted - pc + ip;
					xs[ip] = (double)this._time[p2];
				}
				if (!_rangeFixed) {
					if (!initialPlot) {
						// This applies while the buffer holds fewer than _plotXCount samples. The
						// range is extended to the left so the trace sits at the right as if a
						// full window were shown. Example: 100 samples over 9.9 s with _plotXCount
						// 256 give dX = 0.099, so the range starts 156*0.099 = 15.444 s before the
						// first sample.
						double dX = (xs[pc - 1] - xs[0]) / totalPlotted;
						xAxis1.Range = new Range(xs[0] - (_plotXCount - pc) * dX, xs[xs.Length - 1]);
					}
					else {
						xAxis1.Range = new Range(xs[0], xs[xs.Length - 1]);
					}
				}
				double[] data;
				for (int p = 0; p < _data.Length && p < _plots.Length; p++) {
					data = new double[pc];
					double avg = 0;
					for (int ip = 0; ip < pc; ip++) {
						int p2 = totalPlotted - pc + ip;
						if (_derivativeMode) {
							// The first point of the window has no predecessor, so its derivative
							// is drawn as 0.
							if (ip == 0)
								data[ip] = 0;
							else
								data[ip] = (((double)_averagedData[p][p2] - _zeroes[p]) * _dataScaleFactor - ((double)_averagedData[p][p2 - 1] - _zeroes[p]) * _dataScaleFactor) / (xs[ip] - xs[ip - 1]);
						}
						else
							data[ip] = ((double)_averagedData[p][p2] - _zeroes[p]) * _dataScaleFactor;
						avg += data[ip];
					}
					// AC coupling subtracts the window mean from each point. A window whose sum is
					// exactly 0 is left as it is.
					if (_acCoupled && avg != 0) {
						avg /= pc;
						for (int ip = 0; ip < pc; ip++)
							data[ip] -= avg;
					}
					// Percentage conversion runs last, after zeroing, scaling, derivative and AC
					// coupling.
					FilterDisplayData(data, p);
					// Hidden channels are still given data, so turning a channel on shows it at
					// once.
					_plots[p].PlotXY(xs, data);
				}
			}
			// This pairs with the BeginUpdate in either branch. The early returns above all come
			// before BeginUpdate, so any new return after it must still reach this line.
			scatterGraph1.EndUpdate();
		}
		/// <summary>
		/// This clears the drawn points only. The sample buffers are left as they are.
		/// </summary>
		void PlotClear() {
			System.Windows.Forms.MethodInvoker clearPlot = delegate() {
				scatterGraph1.BeginUpdate();
				for (int i = 0; i < _plots.Length; i++) {
					_plots[i].ClearData();
				}
				xyCursor1.Visible = false;
				scatterGraph1.EndUpdate();
			};
			if (InvokeRequired) { BeginInvoke(clearPlot); } else clearPlot();
		}
		/// <summary>
		/// Channels at or beyond the 40 plots are ignored. A plot's visibility changes only when
		/// the mask for the current mode changes.
		/// </summary>
		public void SetChannel(int channel, bool state) {
			// For example, SetChannel(3, true) sets bit 8 in the strip mask. Plot visibility
			// changes only when the current mode is a line mode.
			if (channel >= _plots.Length) return;
			System.Windows.Forms.MethodInvoker channelChanged = delegate() {
				if (state)
					_channels |= 1u << channel;
				else
					_channels &= ~(1u << channel);
				if (_plotMode != PlotMode.Histogram)
					_plots[channel].Visible = state;
			};
			if (InvokeRequired) { BeginInvoke(channelChanged); } else channelChanged();
		}
		public void SetChannelHistogram(int channel, bool state) {
			if (channel >= _plots.Length) return;
			System.Windows.Forms.MethodInvoker channelChanged = delegate() {
				if (state)
					_channelsHistogram |= 1u << channel;
				else
					_channelsHistogram &= ~(1u << channel);
				if (_plotMode == PlotMode.Histogram)
					_plots[channel].Visible = state;
			};
			if (InvokeRequired) { BeginInvoke(channelChanged); } else channelChanged();
		}
		/// <summary>
		/// Once a range is set here, Plot and the PlotMode setter stop changing the X axis.
		/// </summary>
		public void SetRangeX(double low, double high) {
			// Passing the range the axis already has does nothing and does not fix the range.
			if (xAxis1.Range.Minimum != low || xAxis1.Range.Maximum != high) {
				xAxis1.Range = new Range(low, high);
				_rangeFixed = true;
			}
		}
		/// <summary>
		/// The limits take effect only through the percentage entries of ScaleY. Auto ignores them.
		/// </summary>
		public void SetRange(double low, double high) {
			_rangeLow = low;
			_rangeHigh = high;
			SetRangeEstblish();
		}
		/// <summary>
		/// The Y list becomes decade exponents. The first exponent's fixed range is applied, and
		/// then Auto.
		/// </summary>
		public void SetLog() {
			_log = true;
			YPositiveButton.Enabled = false;
			ScaleY.Items.Clear();
			ScaleY.Items.Add("Auto");
			ScaleY.Items.Add("-9");
			ScaleY.Items.Add("-8");
			ScaleY.Items.Add("-7");
			ScaleY.Items.Add("-6");
			ScaleY.Items.Add("-5");
			ScaleY.Items.Add("-4");
			ScaleY.Items.Add("-3");
			ScaleY.Items.Add("-2");
			ScaleY.Items.Add("-1");
			ScaleY.Items.Add("0");
			ScaleY.Items.Add("1");
			ScaleY.Items.Add("2");
			ScaleY.Items.Add("3");
			ScaleY.Items.Add("4");
			ScaleY.Items.Add("5");
			ScaleY.Items.Add("6");
			ScaleY.Items.Add("7");
			ScaleY.Items.Add("8");
			ScaleY.Items.Add("9");
			// Index 1 is "-9", which sets a fixed range of 1e-10 to 1e-8 before Auto is selected.
			ScaleY.SelectedIndex = 1;
			SetRangeEstblish();
			ScaleY.SelectedIndex = 0;
			SetRangeEstblish();
		}
		/// <summary>
		/// This applies the ScaleY selection to the Y axis. Exceptions are caught and discarded, so
		/// the axis keeps whatever settings were applied before the failing step.
		/// </summary>
		void SetRangeEstblish() {
			try {
				if (_log) {
					yAxis1.ScaleType = ScaleType.Logarithmic;
					YPositiveButton.Enabled = false;
					if (ScaleY.Text == "Auto") {
						yAxis1.Mode = AxisMode.AutoScaleExact;
					}
					else {
						yAxis1.Mode = AxisMode.Fixed;
						// In log mode the entry n is a decade exponent, and the axis spans one
						// decade on each side: "3" gives 100 to 10000.
						int magn = System.Convert.ToInt32(ScaleY.Text);
						yAxis1.Range = new Range(Math.Pow(10, magn - 1), Math.Pow(10, magn + 1));
					}
					return;
				}
				else {
					bool linear = false;
					// Fixed ranges are percentages of the SetRange limits, times the scale factor.
					// Positive-only shrinks the low side by another factor of ten. With limits -5
					// to 5, "10%" gives -0.5 to 0.5, or -0.05 to 0.5 in positive-only mode.
					double low = _dataScaleFactor * _rangeLow, high = _dataScaleFactor * _rangeHigh;
					switch (ScaleY.Text) {
						case "Auto": yAxis1.Mode = AxisMode.AutoScaleExact; break;
						// Fixed percentage entries use the scaled SetRange limits in Standard
						// mode. Percentage display uses set symmetric ranges instead.
						case "100%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 1 : 0.1), high);
							else
								yAxis1.Range = new Range(-100, 100);
							break;
						case "50%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.5 : 0.05), high * 0.5);
							else
								yAxis1.Range = new Range(-100, 100);
							break;
						case "20%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.2 : 0.02), high * 0.2);
							else
								yAxis1.Range = new Range(-100, 100);
							break;
						case "10%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.1 : 0.01), high * 0.1);
							else
								yAxis1.Range = new Range(-10, 10);
							break;
						case "5%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.05 : 0.005), high * 0.05);
							else
								yAxis1.Range = new Range(-100, 100);
							break;
						case "2%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.02 : 0.002), high * 0.02);
							else
								yAxis1.Range = new Range(-100, 100);
							break;
						case "1%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.01 : 0.001), high * 0.01);
							else
								yAxis1.Range = new Range(-1, 1);
							break;
						case "0.5%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.005 : 0.0005), high * 0.005);
							else
								yAxis1.Range = new Range(-100, 100);
							break;
						case "0.2%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.002 : 0.0002), high * 0.002);
							else
								yAxis1.Range = new Range(-100, 100);
							break;
						case "0.1%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.001 : 0.0001), high * 0.001);
							else
								yAxis1.Range = new Range(-0.1, 0.1);
							break;
						case "0.05%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.0005 : 0.00005), high * 0.0005);
							else
								yAxis1.Range = new Range(-100, 100);
							break;
						case "0.02%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.0002 : 0.00002), high * 0.0002);
							else
								yAxis1.Range = new Range(-100, 100);
							break;
						case "0.01%": yAxis1.Mode = AxisMode.Fixed;
							if (_displayMode == DisplayMode.Standard)
								yAxis1.Range = new Range(low * (!_positiveOnly ? 0.0001 : 0.00001), high * 0.0001);
							else
								yAxis1.Range = new Range(-0.01, 0.01);
							break;
						// The "Log" entry switches the linear list to a logarithmic Y scale, even
						// though the flag is named linear.
						case "Log": linear = true; break;
					}
					yAxis1.ScaleType = linear ? ScaleType.Logarithmic : ScaleType.Linear;
					// The positive-only button is usable only with a fixed entry, because Auto
					// ignores it.
					YPositiveButton.Enabled = ScaleY.Text != "Auto";
				}
			}
			catch {
			}
		}
		public void SetUnits(string[] units) {
			_units = units;
		}

		private void ScaleX_SelectionChangeCommitted(object sender, System.EventArgs e) {
			switch (ScaleX.Text) {
				// _xTime is the minimum spacing in seconds between stored samples. "Fast" stores
				// every sample.
				case "Fast": _xTime = 0; break;
				case "100ms": _xTime = 0.1; break;
				case "1s": _xTime = 1; break;
				case "10s": _xTime = 10; break;
			}
		}

		/// <summary>
		/// The switch is ignored before Initialize, because the scroll maximum depends on the
		/// channel 0 buffer.
		/// </summary>
		private void RunSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e) {
			if (_data != null) {
				if (RunSwitch.Value == true)
					_xOffset = 0;
				// Pausing fixes the scroll maximum at the current sample count. The current scroll
				// position becomes the newest position that can be viewed.
				_xScrollAnchor = ScrollX.Value;
				// On resume, the offset is cleared so plotting follows the newest data again.
				ScrollX.Maximum = RunSwitch.Value ? BufferSize : _data[0].Count;
				_run = RunSwitch.Value;
				ScrollX.Enabled = !RunSwitch.Value;
			}
		}

		public void SetXCaption(string text) {
			if (string.IsNullOrEmpty(text)) xAxis1.CaptionVisible = false; else {
				xAxis1.Caption = text;
				xAxis1.CaptionVisible = true;
			}
		}
		public void SetYCaption(string text) {
			if (string.IsNullOrEmpty(text)) yAxis1.CaptionVisible = false; else {
				yAxis1.Caption = text;
				yAxis1.CaptionVisible = true;
			}
		}
		/// <summary>
		/// The change is queued onto the UI thread when needed. The new count is used from the next
		/// Plot or Scope sweep check.
		/// </summary>
		public void SetPlotXCount(int count) {
			System.Windows.Forms.MethodInvoker plotXCount = delegate() {
				// Counts of 64 or less are ignored.
				if (count > 64)
					_plotXCount = count;
			};
			if (InvokeRequired) { BeginInvoke(plotXCount); } else plotXCount();
		}
		/// <summary>
		/// The palette index runs from 0 to 39. The entries start as the designer line colors and
		/// change through SetColorSpecific.
		/// </summary>
		public Color GetColor(int index) {
			return _colors[index];
		}
		/// <summary>
		/// This copies palette entry index onto plot. The palette itself is not changed.
		/// </summary>
		public void SetColor(int plot, int index) {
			if (plot >= _plots.Length || index >= _plots.Length) return;
			System.Action changeColor = delegate() {
				_plots[plot].LineColor = _colors[index];
			};
			if (InvokeRequired)
				BeginInvoke(changeColor);
			else
				changeColor();
		}
		/// <summary>
		/// The color is written to both the plot and the palette slot of the same number, so a
		/// later GetColor(plot) returns it.
		/// </summary>
		public void SetColorSpecific(System.Drawing.Color color, int plot) {
			if (plot >= _plots.Length) return;
			System.Action changeColor = delegate() {
				_plots[plot].LineColor = _colors[plot] = color;
			};
			if (InvokeRequired)
				BeginInvoke(changeColor);
			else
				changeColor();
		}
		/// <summary>
		/// Clearing the buffers may be queued to the UI thread while PlotClear runs right away.
		/// Resetting _xTimeLast lets the next sample pass the decimation check.
		/// </summary>
		public void ClearData(bool clearPlot) {
			if (_data == null) return;
			System.Windows.Forms.MethodInvoker clearPlotHandle = delegate() {
				for (int i = 0; i < _data.Length; i++) {
					_data[i].Clear();
					_averagedData[i].Clear();
				}
				this._time.Clear();
				_index.Clear();
				_overrange.Clear();
				_a500TimeStamp.Clear();
				// A fresh zero array means GetChannel returns only the origin until the next
				// AddValue.
				_channelX = new double[_data.Length];
				_xTimeLast = 0;
				Save.Enabled = false;
			};
			if (InvokeRequired) { BeginInvoke(clearPlotHandle); } else clearPlotHandle();
			if (clearPlot)
				PlotClear();
		}

		private void Clear_Click(object sender, System.EventArgs e) {
			ClearData(true);
		}

		private void ScaleY_SelectionChangeCommitted(object sender, System.EventArgs e) {
			SetRangeEstblish();
		}

		/// <summary>
		/// The coupling change takes effect at the next Plot. Stored samples are not changed.
		/// </summary>
		private void Coupling_Click(object sender, System.EventArgs e) {
			_acCoupled = !_acCoupled;
			CouplingButton.Text = _acCoupled ? "AC" : "DC";
		}

		/// <summary>
		/// The menu opens on mouse down at the button's top-left corner. Its two items lead to the
		/// raw and plotted exports.
		/// </summary>
		private void Save_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			Button send = (Button)sender;
			// This assumes Initialize has run, because _data[0] is read without a check.
			if (_data[0].Count == 0) {
				MessageBox.Show("Data Buffers Empty", "Scope Error", MessageBoxButtons.OK);
			}
			else {
				ContextMenuStrip spopup = new ContextMenuStrip();
				spopup.Items.Add("Raw Data", null, SaveDataToFileRaw);
				spopup.Items.Add("Plotted Data", null, SaveDataToFilePlotted);
				spopup.Items[0].Select();
				spopup.Show(send.PointToScreen(Point.Empty));
			}
		}
		/// <summary>
		/// Rows end with "\n". Times and channel values use the invariant culture, so the decimal
		/// separator is always a point.
		/// </summary>
		void SaveDataToFile(bool plotted) {
			if (DialogResult.OK == SaveData.ShowDialog()) {
				try {
					StreamWriter writer = new StreamWriter(SaveData.FileName);
					if (_header != null) {
						writer.Write(_header + "\n");
					}
					// Index, A500Time and Overrange columns appear only when their buffers hold
					// data. Each row reads them at the same position as the time buffer.
					if (_index.Count > 0) {
						writer.Write("Index,");
					}
					writer.Write("TimeSec");
					if (_a500TimeStamp.Count > 0) {
						writer.Write(",A500Time");
					}
					if (_overrange.Count > 0) {
						writer.Write(",Overrange");
					}
					for (int i = 1; i <= _data.Length; i++) {
						writer.Write(",Channel" + i.ToString());
						// Units are added only for channels that have an entry in the units array.
						if (_units != null && _units.Length >= i) {
							writer.Write("(" + _units[i - 1] + ")");
						}
					}
					writer.Write("\n");
					// The "Plotted" export writes averaged values minus the zero offsets only. The
					// scale factor, derivative, AC coupling and percentage display are not
					// applied.
					int max = plotted ? _averagedData[0].Count : _data[0].Count;
					for (int t = 0; t < max; t++) {
						if (_index.Count > 0) {
							writer.Write(_index[t].ToString() + ",");
						}
						writer.Write(_time[t].ToString(System.Globalization.CultureInfo.InvariantCulture));
						double timestamp;
						if (_a500TimeStamp.Count > 0) {
							// The stored stamp is multiplied by 0.0001 before writing. For
							// example, 12345 is written as 1.2345.
							timestamp = _a500TimeStamp[t] * 0.0001;
							writer.Write("," + (timestamp).ToString(System.Globalization.CultureInfo.InvariantCulture));
						}
						if (_overrange.Count > 0) {
							// The overrange mask is written as a plain decimal integer.
							writer.Write("," + (_overrange[t]).ToString());
						}
						double plottedData;
						if (plotted) {
							for (int ch = 0; ch < _averagedData.Length; ch++) {
								plottedData = _averagedData[ch][t] - _zeroes[ch];
								writer.Write("," + plottedData.ToString(System.Globalization.CultureInfo.InvariantCulture));
							}
						}
						else {
							for (int ch = 0; ch < _data.Length; ch++) {
								plottedData = (double)_data[ch][t];
								writer.Write("," + plottedData.ToString(System.Globalization.CultureInfo.InvariantCulture));
							}
						}
						writer.Write("\n");
					}
					writer.Close();
				}
				catch (Exception ex) {
					MessageBox.Show("Could not save to file: " + ex.Message, "Scope Error: " + ex.GetType().ToString(), MessageBoxButtons.OK);
				}
			}
		}
		void SaveDataToFileRaw(object sender, EventArgs e) {
			SaveDataToFile(false);
		}
		void SaveDataToFilePlotted(object sender, EventArgs e) {
			SaveDataToFile(true);
		}

		/// <summary>
		/// Scope mode is skipped because Add redraws once each sweep is complete.
		/// </summary>
		private void Timer_Tick(object sender, System.EventArgs e) {
			if (_plotMode == PlotMode.Scope) return;
			System.Windows.Forms.MethodInvoker eofp = delegate() {
				Plot();
			};
			if (InvokeRequired) { this.BeginInvoke(eofp); } else eofp();
		}

		private void ScrollX_ValueChanged(object sender, System.EventArgs e) {
			if (_run == false) {
				if (ScrollX.Value > _xScrollAnchor)
					ScrollX.Value = _xScrollAnchor;
				// The scroll cannot move past the position where the pause started. The offset is
				// how many newest samples are hidden: with anchor 1000 and value 800, the last 200
				// are not shown.
				_xOffset = _xScrollAnchor - ScrollX.Value;
			}
		}

		private void YPositive_CheckedChanged(object sender, System.EventArgs e) {
			SetRangeEstblish();
		}

		private void scatterGraph1_PlotAreaMouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (_plotMode == PlotMode.Histogram) {
				System.Drawing.Rectangle rect = scatterGraph1.PlotAreaBounds;
				// wxl is channels per pixel. For example, 4 channels on a 400 px plot area give
				// 0.01.
				double wxl = (double)_data.Length / rect.Width;
				// This maps a click X position to a bar index. With a 400 px plot and 4 channels,
				// a click 150 px from the left gives round(1.5 + 0.5) - 1 = 1, the second bar.
				int channelNum = (int)Math.Round((e.X - rect.Left) * wxl + 0.5, 0) - 1;
				// Clicking the bar the cursor is already on shows or hides the cursor.
				if (channelNum + 1 == xyCursor1.XPosition) {
					xyCursor1.Visible = !xyCursor1.Visible;
					return;
				}
				double x, y;
				try {
					// Point 1 holds the bar height, since point 0 is the zero baseline. An empty
					// plot throws, and the click is then ignored.
					_plots[channelNum].GetDataPoint(1, out x, out y);
				}
				catch (ArgumentOutOfRangeException) {
					return;
				}
				// The cursor moves to the clicked bar, takes its height and color, and becomes
				// visible.
				xyCursor1.XPosition = channelNum + 1;
				xyCursor1.YPosition = y;
				xyCursor1.Color = _plots[channelNum].LineColor;
				xyCursor1.Visible = true;
			}
		}
		private void AveragingSelectCombo_SelectedIndexChanged(object sender, EventArgs e) {
			// Combo index n sets an averaging weight of 10^n, so "No avg" through "1000x avg" give
			// 1, 10, 100 and 1000.
			_averaging = (int)Math.Pow(10,AveragingSelectCombo.SelectedIndex);
			AveragingClearButton.Enabled = AveragingSelectCombo.SelectedIndex != 0;
		}
		/// <summary>
		/// Values other than the four weights throw. A valid value sets the combo, whose handler
		/// updates _averaging.
		/// </summary>
		public void SetAveraging(int avg) {
			int[] values = {1,10,100,1000};
			if (!values.Contains(avg)){
				throw new ArgumentException("Averaging can be 1, 10, 100, or 1000");
			}
			AveragingSelectCombo.SelectedIndex = Array.IndexOf(values, avg);
		}
		/// <summary>
		/// The next stored sample restarts every channel's average from its raw value.
		/// </summary>
		public void ResetAveraging() {
			_resetAverage = true;
		}
		private void AveragingClearButton_Click(object sender, EventArgs e) {
			ResetAveraging();
		}
		/// <summary>
		/// Zeroing does nothing before the first sample is stored. Raw data is not changed, only
		/// what is subtracted from it.
		/// </summary>
		private void ZeroNowButton_Click(object sender, EventArgs e) {
			if (_time.Count > 0) {
				for (int ch = 0; ch < _averagedData.Length; ch++) {
					// The zero offsets are the newest averaged values. They are subtracted in
					// plots, bar values, LatestPlottedData and the plotted export.
					_zeroes[ch] = _averagedData[ch][_averagedData[ch].Count - 1];
				}
				ZeroClearButton.Enabled = true;
				ZeroNowButton.BackColor = Color.LightGreen;
				ZeroClearButton.BackColor = Color.LightGreen;
			}
		}
		private void ZeroClearButton_Click(object sender, EventArgs e) {
			// A new zero-filled array replaces the offsets, with one entry per channel.
			_zeroes = new double[_data.Length];
			ZeroClearButton.Enabled = false;
			ZeroNowButton.BackColor = SystemColors.Control;
			ZeroClearButton.BackColor = SystemColors.Control;
		}
		/// <summary>
		/// The flat style marks the selected mode. The enum value is used directly as the button
		/// index.
		/// </summary>
		private void SetPlotModeButton(PlotMode plotMode) {
			PlotModeStripButton.FlatStyle = FlatStyle.Standard;
			PlotModeScopeButton.FlatStyle = FlatStyle.Standard;
			PlotModeHistButton.FlatStyle = FlatStyle.Standard;
			_plotModeButtons[(int)plotMode].FlatStyle = FlatStyle.Flat;
		}
		private void PlotModeStripButton_Click(object sender, EventArgs e) {
			this.PlotMode = PlotMode.Strip;
		}
		private void PlotModeScopeButton_Click(object sender, EventArgs e) {
			this.PlotMode = PlotMode.Scope;
		}
		private void PlotModeHistButton_Click(object sender, EventArgs e) {
			this.PlotMode = PlotMode.Histogram;
		}
		/// <summary>
		/// This toggles positive-only display and reapplies the range, so the low limit shrinks by
		/// another factor of ten right away.
		/// </summary>
		private void YPositiveButton_Click(object sender, EventArgs e) {
			_positiveOnly = !_positiveOnly;
			YPositiveButton.FlatStyle = _positiveOnly ? FlatStyle.Flat : FlatStyle.Standard;
			SetRangeEstblish();
		}
		private void DerivativeModeButton_Click(object sender, EventArgs e) {
			this.DerivativeMode = !_derivativeMode;
		}
		/// <summary>
		/// Read only by the fixed percentage entries in SetRangeEstblish.
		/// </summary>
		bool _positiveOnly = false;


		private void scatterGraph1_AfterDrawPlotArea(object sender, AfterDrawEventArgs e) {
			if (xyCursor1.Visible == true) {
				System.Drawing.Graphics g = e.Graphics;
				Rectangle r = e.Bounds;
				// The cursor label is drawn by hand in a 44 px strip at the top of the plot area.
				// LabelVisible is true only during this draw call.
				r.Height = 44;
				xyCursor1.LabelVisible = true;
				xyCursor1.DrawLabel(new ComponentDrawArgs(g, r));
				xyCursor1.LabelVisible = false;

			}
		}
	}
}
