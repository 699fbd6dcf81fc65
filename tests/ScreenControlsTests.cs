/*
 * Tests the screen controls by building each one in code, hosting it in a shown form and driving
 * it through its own private buttons, fields and protected handlers, which the Parts helpers reach
 * by reflection. Each test runs its body inside Gui.Run, and where a control updates later (on a
 * timer or when drawn), it passes a condition to Gui.Pump and asserts that the result is true.
 * RecordingHardware stands in for a board so that commands a control sends can be read back. Every
 * test closes its form before it ends, and the file test deletes its temporary files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PrivoVan;
using PrivoVan.PSI.Boards;
using PrivoVan.Screen_Controls;
using PrivoVan.UI;
using PrivoVan.UI.WindowsForms;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>Reaches the controls' own parts the way their handlers do.</summary>
    static class Parts
    {
        /// <summary>
        /// Walks from the runtime type up through each base type, because GetField on a derived
        /// type does not return a private field declared in a base class. DeclaredOnly keeps each
        /// step to its own level, so the most derived declaration of a name wins. A name found
        /// nowhere throws MissingFieldException, and a wrong T fails at the cast.
        /// </summary>
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Matches by name and parameter count only, so when two overloads take the same number of
        /// arguments, whichever GetMethods lists first is called. An exception thrown inside the
        /// handler reaches the test wrapped by Invoke, not as its own type.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>
        /// Show followed by DoEvents creates the handle and lays out the docked control, so bounds
        /// such as PlotAreaBounds are real before a test reads them. The caller owns the returned
        /// form and must close it.
        /// </summary>
        public static Form Host(Control c, int width, int height)
        {
            Form form = new Form();
            form.ClientSize = new Size(width, height);
            c.Dock = DockStyle.Fill;
            form.Controls.Add(c);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Runs act once the modal window of type T is open (act gets it), while code opens it.</summary>
        public static void WithModal<T>(Action open, Action<T> act) where T : Form
        {
            // The Windows Forms timer ticks on the UI thread, so it still fires inside the message
            // loop a modal ShowDialog runs while open() blocks. Each 50 ms tick looks for a
            // visible modal form of type T. The timer stops before act runs, so a tick cannot
            // enter act again while act closes the window. If no such window opens, open returns,
            // the timer is disposed and act never runs.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            open();
            timer.Dispose();
        }
    }

    /// <summary>Stands for the board a channel leads to: keeps what each wire is sent.</summary>
    class RecordingHardware : Hardware
    {
        /// <summary>
        /// Every call is kept in order as a (wire, data) pair, so a test can check a single send
        /// with Single() or the newest with Last().
        /// </summary>
        public List<KeyValuePair<int, DataType>> Sent = new List<KeyValuePair<int, DataType>>();
        public RecordingHardware() : base(4) { }
        public override bool setValue(int wire, DataType data) { Sent.Add(new KeyValuePair<int, DataType>(wire, data)); return true; }
        public override void InitializeHardware() { }
        public override void shutdownHardware() { }
        public override void startAcquisition() { }
        public override void stopAcquisition() { }
    }

    public class ScopeTests
    {
        /// <summary>
        /// Plot 0 is the first channel, plot 1 the second.
        /// </summary>
        static ScatterPlot Plot(valbezaScope scope, int i)
        {
            return Parts.Get<ScatterGraph>(scope, "scatterGraph1").Plots[i];
        }

        [Fact]
        public void ScopePlotsChannelsInStripScopeAndHistogramModes()
        {
            Gui.Run(delegate
            {
                valbezaScope scope = new valbezaScope();
                Form form = Parts.Host(scope, 900, 500);
                scope.Initialize(2, PlotMode.Strip);
                for (int t = 1; t <= 10; t++)
                    scope.Add(t, new double[] { t, 2 * t });
                // The timer draws the strip: every sample at its time.
                Assert.True(Gui.Pump(() => Plot(scope, 0).HistoryCount == 10));
                // In strip mode X holds the sample times passed to Add, 1 to 10 here.
                Assert.Equal(Enumerable.Range(1, 10).Select(t => (double)t), Plot(scope, 0).GetXData());
                Assert.Equal(Enumerable.Range(1, 10).Select(t => 2.0 * t), Plot(scope, 1).GetYData());

                // Histogram: one bar per channel, as high as its newest value.
                Parts.Get<Button>(scope, "PlotModeHistButton").PerformClick();
                // The second channel's newest value is 2 × 10 = 20. The first clause waits until
                // the histogram has been drawn at all.
                Assert.True(Gui.Pump(() => Plot(scope, 1).HistoryCount > 0 && Plot(scope, 1).GetYData().Max() == 20));
                Assert.Equal(10, Plot(scope, 0).GetYData().Max());
                // The second bar sits around x = 2, so each bar appears to be placed at its
                // channel's number.
                Assert.InRange(Plot(scope, 1).GetXData().Average(), 1.9, 2.1);

                // Scope: a sweep is drawn once a screen of samples is held, then the next starts empty.
                Parts.Get<Button>(scope, "PlotModeScopeButton").PerformClick();
                // A screen now holds 100 samples. The 10 samples kept from strip mode plus the 91
                // added below make 101, so the 101st starts the next sweep.
                scope.SetPlotXCount(100);
                for (int t = 11; t <= 101; t++)
                    scope.Add(t, new double[] { t, 2 * t });
                // Lets the sweep reach the plot before the checks.
                Application.DoEvents();
                Assert.Equal(Enumerable.Range(1, 100).Select(t => (double)t), Plot(scope, 0).GetXData());
                // Only sample 101 is held after the sweep, which shows the buffer was emptied when
                // the sweep was drawn.
                Assert.Equal(1, scope.Data[0].Count);
                form.Close();
            });
        }

        [Fact]
        public void ScopeAveragesZeroesPausesAndScrollsBack()
        {
            Gui.Run(delegate
            {
                valbezaScope scope = new valbezaScope();
                Form form = Parts.Host(scope, 900, 500);
                scope.Initialize(1, PlotMode.Strip);
                Parts.Get<ComboBox>(scope, "AveragingSelectCombo").SelectedIndex = 1; // 10x
                scope.Add(1, new double[] { 10 });
                scope.Add(2, new double[] { 20 });
                // The first sample seeds the average with its raw 10, and the second is blended
                // in.
                Assert.Equal(11, scope.LatestAveragedData[0], 6);           // 0.1*20 + 0.9*10
                Parts.Get<Button>(scope, "AveragingClearButton").PerformClick();
                scope.Add(3, new double[] { 30 });
                Assert.Equal(30, scope.LatestAveragedData[0], 6);           // restarts at the raw value

                // The zero is taken from the newest value, 30, so the next raw 30 is drawn as 0.
                // HistoryCount 4 counts samples 1 to 4.
                Parts.Get<Button>(scope, "ZeroNowButton").PerformClick();
                scope.Add(4, new double[] { 30 });
                Assert.True(Gui.Pump(() => Plot(scope, 0).HistoryCount == 4 && Plot(scope, 0).GetYData().Last() == 0));
                // Clearing the zero draws the raw value again.
                Parts.Get<Button>(scope, "ZeroClearButton").PerformClick();
                Assert.True(Gui.Pump(() => Plot(scope, 0).GetYData().Last() == 30));

                // Paused: new samples are not kept, and the scroll bar shows older ones.
                for (int t = 5; t <= 10; t++)
                    scope.Add(t, new double[] { t });
                // Waits until the timer has drawn up to time 10 before pausing, so the scroll
                // check below starts from a known end.
                Assert.True(Gui.Pump(() => Plot(scope, 0).GetXData().Last() == 10));
                // Turning RunSwitch off pauses the scope.
                Parts.Get<NationalInstruments.UI.WindowsForms.Switch>(scope, "RunSwitch").Value = false;
                scope.Add(11, new double[] { 11 });
                // Still the 10 samples from times 1 to 10, so sample 11 was not kept.
                Assert.Equal(10, scope.Data[0].Count);
                Parts.Get<ScrollBar>(scope, "ScrollX").Value = 7;     // 3 back from the 10th sample
                Assert.True(Gui.Pump(() => Plot(scope, 0).GetXData().Last() == 7));
                form.Close();
            });
        }

        [Fact]
        public void ScopeXIntervalDropsCloserSamplesAndKeepsALogScale()
        {
            Gui.Run(delegate
            {
                valbezaScope scope = new valbezaScope();
                Form form = Parts.Host(scope, 900, 500);
                scope.Initialize(1, PlotMode.Strip);
                scope.SetLog();
                ComboBox scaleX = Parts.Get<ComboBox>(scope, "ScaleX");
                scaleX.SelectedItem = "1s";
                // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the
                // handler is called by hand as a user pick would.
                Parts.Call(scope, "ScaleX_SelectionChangeCommitted", scaleX, EventArgs.Empty);
                // Changing the X interval keeps the log Y scale that SetLog set.
                Assert.Equal(ScaleType.Logarithmic, Parts.Get<YAxis>(scope, "yAxis1").ScaleType);
                foreach (double t in new double[] { 1, 1.5, 2, 2.2, 3.1 })
                    scope.Add(t, new double[] { t });
                // With a 1 s interval a sample is kept only when it is at least 1 s after the last
                // kept one: 1 is kept, 1.5 is 0.5 after it and dropped, 2 is kept, 2.2 is dropped,
                // and 3.1 is 1.1 after 2 and kept.
                Assert.Equal(new double[] { 1, 2, 3.1 }, Enumerable.Range(0, scope.Data[0].Count).Select(i => scope.Data[0][i]));

                // An indexed sample that the interval drops leaves no index behind.
                scope.Add(5f, new double[] { 5 }, 5u, 0u);
                scope.Add(5.5f, new double[] { 5.5 }, 6u, 0u);
                scope.Add(6f, new double[] { 6 }, 7u, 0u);
                CircularBuffer<uint> index = Parts.Get<CircularBuffer<uint>>(scope, "_index");
                Assert.Equal(new uint[] { 5, 7 }, Enumerable.Range(0, index.Count).Select(i => index[i]));
                form.Close();
            });
        }

        [Fact]
        public void LegendItemsShowOverrangeAndHideTheirChannel()
        {
            Gui.Run(delegate
            {
                valbezaScope scope = new valbezaScope();
                Form form = Parts.Host(scope, 900, 500);
                scope.Initialize(2, PlotMode.Strip);
                // The legend keeps one item per channel in its private _items list, and each item
                // has its own label and checkbox.
                System.Collections.IList items = Parts.Get<System.Collections.IList>(Parts.Get<DataLegend>(scope, "valbezaDataLegend1"), "_items");
                Func<int, Label> label = i => Parts.Get<Label>(items[i], "label");

                // Used here, the fourth argument acts as a per-channel mask: 2 sets the second
                // channel's bit only, so only label 1 should turn red.
                scope.Add(1f, new double[] { 1, 2 }, 0u, 2u);   // channel 2 over range
                scope.Add(2f, new double[] { 1, 2 }, 1u, 2u);
                Assert.True(Gui.Pump(() => label(1).BackColor == Color.Red));
                Assert.Equal(Color.Black, label(0).BackColor);
                // A mask of 0 clears the flag, and the label goes back to black on a later draw.
                scope.Add(3f, new double[] { 1, 2 }, 2u, 0u);
                Assert.True(Gui.Pump(() => label(1).BackColor == Color.Black));

                // Its checkbox shows or hides the channel.
                Parts.Get<CheckBox>(items[0], "checkBox").Checked = false;
                Assert.False(Plot(scope, 0).Visible);
                Assert.True(Plot(scope, 1).Visible);
                form.Close();
            });
        }

        [Fact]
        public void ScopeSavesRawOrPlottedCsv()
        {
            // Unique names keep runs from reading each other's files. Both files are read only
            // after Gui.Run returns, once the form is closed.
            string raw = Path.Combine(Path.GetTempPath(), "scope-raw-" + Guid.NewGuid().ToString("N") + ".csv");
            string plotted = Path.Combine(Path.GetTempPath(), "scope-plotted-" + Guid.NewGuid().ToString("N") + ".csv");
            Gui.Run(delegate
            {
                valbezaScope scope = new valbezaScope();
                Form form = Parts.Host(scope, 900, 500);
                scope.Initialize(2, PlotMode.Strip);
                scope.SetUnits(new string[] { "V", "A" });
                scope.Header("run 7");
                scope.Add(1, new double[] { 1, 5 });
                scope.Add(2, new double[] { 3, 7 });
                // The zero is taken at the last sample, (3, 7).
                Parts.Get<Button>(scope, "ZeroNowButton").PerformClick();

                SaveFileDialog dialog = Parts.Get<SaveFileDialog>(scope, "SaveData");
                dialog.FileName = raw;
                // Each save handler opens a modal window. It is confirmed by clicking its accept
                // button, and the SaveFileDialog's FileName, set beforehand, decides where the
                // file goes.
                Parts.WithModal<Form>(() => Parts.Call(scope, "SaveDataToFileRaw", null, EventArgs.Empty), f => f.AcceptButton.PerformClick());
                dialog.FileName = plotted;
                Parts.WithModal<Form>(() => Parts.Call(scope, "SaveDataToFilePlotted", null, EventArgs.Empty), f => f.AcceptButton.PerformClick());
                form.Close();
            });
            // Raw output is the header text, a column line naming each channel with its unit, then
            // one row per sample with its time, values not zeroed.
            Assert.Equal(new[] { "run 7", "TimeSec,Channel1(V),Channel2(A)", "1,1,5", "2,3,7" }, File.ReadAllLines(raw));
            // Plotted: less the zero taken at the last sample.
            Assert.Equal(new[] { "run 7", "TimeSec,Channel1(V),Channel2(A)", "1,-2,-2", "2,0,0" }, File.ReadAllLines(plotted));
            File.Delete(raw);
            File.Delete(plotted);
        }
    }

    public class SpectrumGraphTests
    {
        /// <summary>The D100 window's spectrum graph: four plots (data, fit, background, centre) on 0..1024.</summary>
        static valbezaScatterGraph Graph(out Form form)
        {
            // Only plot 0 gets data here. Plots 1 to 3 are filled by the graph itself once a
            // region is fitted and drawn.
            valbezaScatterGraph graph = new valbezaScatterGraph();
            XAxis x = new XAxis();
            x.Mode = AxisMode.Fixed;
            // A fixed 0 to 1024 range keeps the x-to-pixel mapping in Pixel linear and stops
            // autoscaling from moving it.
            x.Range = new Range(0, 1024);
            YAxis y = new YAxis();
            graph.XAxes.AddRange(new XAxis[] { x });
            graph.YAxes.AddRange(new YAxis[] { y });
            graph.Plots.AddRange(new ScatterPlot[] { new ScatterPlot(), new ScatterPlot(), new ScatterPlot(), new ScatterPlot() });
            // Selection mode has to be on for mouse drags to mark a region.
            graph.SelectionMode = true;
            form = Parts.Host(graph, 800, 450);
            // A peak at 300, half width at half height 10, on a background of 5.
            double[] xs = new double[1024], ys = new double[1024];
            for (int i = 0; i < 1024; i++)
            {
                xs[i] = i;
                // At i = 310 the exponent is −ln 2, so the peak falls to half: 5 + 50 = 55. This
                // makes 10 the half width at half height.
                ys[i] = 5 + 100 * Math.Exp(-Math.Log(2) * Math.Pow((i - 300) / 10.0, 2));
            }
            graph.Plots[0].PlotXY(xs, ys);
            return graph;
        }

        /// <summary>
        /// Maps a data x to a screen column on the assumption that the axis spans exactly 0 to
        /// 1024. For example, x = 512 on a 700-pixel-wide area starting at 50 gives 50 + 350 = 400.
        /// </summary>
        static int Pixel(valbezaScatterGraph graph, double x)
        {
            Rectangle r = graph.PlotAreaBounds;
            return r.Left + (int)Math.Round(x / 1024 * r.Width);
        }

        /// <summary>
        /// Calls the protected mouse handlers in order, as a left-button drag, 50 pixels below the
        /// top edge so the points lie inside the plot area.
        /// </summary>
        static void Drag(valbezaScatterGraph graph, double from, double to)
        {
            int y = graph.PlotAreaBounds.Top + 50;
            Parts.Call(graph, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, Pixel(graph, from), y, 0));
            Parts.Call(graph, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, Pixel(graph, to), y, 0));
            Parts.Call(graph, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, Pixel(graph, to), y, 0));
        }

        static ToolStripItem MenuItem(valbezaScatterGraph graph, string text)
        {
            // Throws if no item has that exact text, which makes a renamed menu entry fail loudly.
            return graph.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
        }

        [Fact]
        public void DraggedRegionIsFittedWithAGaussianAndBackground()
        {
            Gui.Run(delegate
            {
                Form form;
                valbezaScatterGraph graph = Graph(out form);
                // The 250 to 350 region holds the whole peak and background on both sides, enough
                // for a Gaussian plus background fit.
                Drag(graph, 250, 350);
                float[] coeff = Parts.Get<valbezaScatterGraph.RoiStruct>(graph, "_roiCursor").coeff;
                Assert.InRange(coeff[valbezaScatterGraph.COEFF_PeakCenter], 299, 301);
                Assert.InRange(coeff[valbezaScatterGraph.COEFF_PeakWidth], 9, 11);     // R about 3.3 %
                Assert.InRange(coeff[valbezaScatterGraph.COEFF_Amplitude], 95, 105);
                // The fit, its background and the centre line reach the screen when it is drawn.
                graph.Refresh();
                // Plot 3 is the centre line, plot 2 the background (near 5), and plot 1 the fitted
                // curve (near 105 at the top).
                Assert.InRange(graph.Plots[3].GetXData()[0], 299, 301);
                Assert.InRange(graph.Plots[2].GetYData().Average(), 3, 7);
                Assert.InRange(graph.Plots[1].GetYData().Max(), 100, 110);

                // A stored ROI counts the bins it covers: 250 to 350 of a spectrum of ones.
                MenuItem(graph, "Set ROI").PerformClick();
                using (Graphics g = graph.CreateGraphics())
                    graph.DrawROICountsAll(g, Enumerable.Repeat(1.0, 1024).ToArray());
                Assert.InRange(Parts.Get<List<valbezaScatterGraph.RoiStruct>>(graph, "_Roi")[0].counts, 99u, 103u);

                // A region of 15 pixels or less is not fitted.
                Drag(graph, 290, 290 + 10 * 1024.0 / graph.PlotAreaBounds.Width);
                Assert.False(Parts.Get<valbezaScatterGraph.RoiStruct>(graph, "_roiCursor").valid);

                // Nor is a wide one over a plot that holds no points there.
                graph.Plots[0].ClearData();
                Drag(graph, 250, 350);
                Assert.False(Parts.Get<valbezaScatterGraph.RoiStruct>(graph, "_roiCursor").valid);
                form.Close();
            });
        }

        [Fact]
        public void CursorReportsTheEnergyUnderItWhenZoomed()
        {
            Gui.Run(delegate
            {
                Form form;
                valbezaScatterGraph graph = Graph(out form);
                // The D100 window shows the zoomed span when the graph reports a change.
                graph.SelectionComplete += delegate
                {
                    // Reads the zoomed span from the graph's public fields, so after Zoom the axis
                    // shows only the dragged 200 to 400 span.
                    graph.XAxes[0].Range = graph._zoomed ? new Range(graph._zoomedX0, graph._zoomedX1) : new Range(0, 1024);
                };
                double energy = 0;
                int bin = 0;
                // The handler keeps the last energy and bin the cursor reported.
                graph.CursorComplete += delegate(double e, int b) { energy = e; bin = b; };
                Drag(graph, 200, 400);
                MenuItem(graph, "Zoom").PerformClick();
                Assert.True(graph._zoomed);

                // A quarter across the zoomed plot is a quarter of the way from 200 to 400.
                Rectangle r = graph.PlotAreaBounds;
                // A plain move with no button down reports the cursor position. A quarter across a
                // 200 to 400 span is 200 + 200 / 4 = 250.
                Parts.Call(graph, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, r.Left + r.Width / 4, r.Top + 20, 0));
                Assert.InRange(energy, 247, 253);
                Assert.InRange(bin, 247, 253);
                form.Close();
            });
        }

        [Fact]
        public void CalibrateMapsChannelsToEnergy()
        {
            Gui.Run(delegate
            {
                Form form;
                valbezaScatterGraph graph = Graph(out form);
                // The calibration dialog works on this board's calibration, so one must be
                // attached first.
                graph._D100 = new VALBEZA_D100Board();
                Drag(graph, 250, 350);

                // Three peaks: the fitted one at 300 is 30 keV, then 600 and 900 are 60 and 90 keV.
                float offered = 0;
                Parts.WithModal<VALBEZA_D100BoardCalibrate>(() => MenuItem(graph, "Calibrate").PerformClick(), dialog =>
                {
                    NationalInstruments.UI.WindowsForms.NumericEdit channel = Parts.Get<NationalInstruments.UI.WindowsForms.NumericEdit>(dialog, "ChannelEdit");
                    NationalInstruments.UI.WindowsForms.NumericEdit energy = Parts.Get<NationalInstruments.UI.WindowsForms.NumericEdit>(dialog, "EnergyEdit");
                    Button add = Parts.Get<Button>(dialog, "AddButton");
                    // The dialog opens with the fitted peak centre, near 300, already in the
                    // channel box. It is kept before being overwritten.
                    offered = (float)channel.Value;
                    channel.Value = 300; energy.Value = 30; add.PerformClick();
                    channel.Value = 600; energy.Value = 60; add.PerformClick();
                    channel.Value = 900; energy.Value = 90; add.PerformClick();
                    Parts.Get<Button>(dialog, "OKButton").PerformClick();
                });
                Assert.InRange(offered, 299, 301);
                VALBEZA_D100Board.DeviceCalibration cal = graph._D100.calibration;
                Assert.Equal(3, cal.count);
                // The three points lie on energy = 0.1 × channel, so a quadratic through them has
                // offset 0, linear 0.1 and quadratic 0, and channel 450 maps to 45.
                Assert.Equal(45, Fit.FunctionQuadratic(450, cal.offset, cal.linear, cal.quadratic), 2);

                // Cancel keeps the calibration held before, its points too.
                Parts.WithModal<VALBEZA_D100BoardCalibrate>(() => MenuItem(graph, "Calibrate").PerformClick(), dialog =>
                {
                    // Adds a point and deletes one inside the dialog, then cancels, so the checks
                    // below show that edits made before Cancel are not kept.
                    Parts.Get<Button>(dialog, "AddButton").PerformClick();
                    Parts.Get<ListBox>(dialog, "PointsList").SelectedIndex = 0;
                    Parts.Get<Button>(dialog, "DeleteButton").PerformClick();
                    Parts.Get<Button>(dialog, "CancelCalibrationButton").PerformClick();
                });
                Assert.Equal(3, graph._D100.calibration.count);
                Assert.Equal(0.1, graph._D100.calibration.linear, 4);
                // The first stored point is still channel 300 from the first session.
                Assert.Equal(300, graph._D100.calibration.bin[0]);

                // Apply switches the mapping on for the window.
                MenuItem(graph, "Apply").PerformClick();
                // Apply sets the board's apply flag to 1.
                Assert.Equal(1, graph._D100.calibration.apply);
                form.Close();
            });
        }
    }

    public class ScreenControlTests
    {
        /// <summary>
        /// Stacks the controls top to bottom at their own sizes, with a 4-pixel gap, rather than
        /// docking them.
        /// </summary>
        static Form Host(params Control[] controls)
        {
            Form form = new Form();
            int y = 0;
            foreach (Control c in controls)
            {
                c.Location = new Point(0, y);
                y += c.Height + 4;
                form.Controls.Add(c);
            }
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ReadoutsFollowTheirChannels()
        {
            Gui.Run(delegate
            {
                RecordingHardware board = new RecordingHardware();
                ReadbackChannel ledIn = new ReadbackChannel(), valueIn = new ReadbackChannel(), bitIn = new ReadbackChannel();
                CommandChannel bitOut = new CommandChannel();
                bitOut.controlHardware = board;
                // Clicks on the bitmap go out on wire 2, which the check on Sent relies on.
                bitOut.wire = 2;
                valbezaLED led = new valbezaLED();
                led.ReadbackChannel = ledIn;
                NumericValueField field = new NumericValueField();
                field.channel = valueIn;
                Bitmap on = new Bitmap(4, 4), off = new Bitmap(4, 4);
                DigitalBitmap bit = new DigitalBitmap();
                bit.OnImage = on;
                bit.OffImage = off;
                bit.ReadbackChannel = bitIn;
                bit.CommandChannel = bitOut;
                Form form = Host(led, field, bit);

                // The LED follows each digital readback as it arrives.
                ledIn.updateChannel(new DigitalData(true));
                Assert.True(led.Value);
                ledIn.updateChannel(new DigitalData(false));
                Assert.False(led.Value);

                // At most UpdatesPerSecond values are shown: the second one at once is dropped.
                valueIn.updateChannel(new AnalogData(2.5));
                // The second value arrives at once after the first, inside the same update period.
                valueIn.updateChannel(new AnalogData(7));
                Assert.Equal(2.5, Parts.Get<NationalInstruments.UI.WindowsForms.NumericEdit>(field, "numericEdit1").Value);

                Button button = Parts.Get<Button>(bit, "imageButton");
                bitIn.updateChannel(new DigitalData(true));
                // A true readback shows the on image.
                Assert.Same(on, button.Image);
                // A click asks the board for the other state; the picture waits for the readback.
                button.PerformClick();
                // Exactly one command went out, on wire 2, holding the opposite (false) of the
                // state shown.
                Assert.Equal(2, board.Sent.Single().Key);
                Assert.Equal(false, board.Sent.Single().Value.data);
                // Value stays true because it follows the readback, not the command.
                Assert.True(bit.Value);
                // A readback of the old value (the command failed) puts its picture back.
                bitIn.updateChannel(new DigitalData(true));
                Assert.Same(on, button.Image);
                bitIn.updateChannel(new DigitalData(false));
                Assert.Same(off, button.Image);
                form.Close();
            });
        }

        [Fact]
        public void ComboRaisesItsCommitEvent()
        {
            Gui.Run(delegate
            {
                valbezaCombo combo = new valbezaCombo();
                // Of the four actions below, three raise the event. Each records whether the
                // change came from picking in the list.
                combo.Items.AddRange(new object[] { "A", "B" });
                Form form = Host(combo);
                List<bool> commits = new List<bool>();
                combo.UserChangeEvent += delegate { commits.Add(combo.selectedIndexChanged); };

                combo.SelectedIndex = 1;                      // picked from the list
                combo.Text = "C";                             // typed, then left
                Parts.Call(combo, "OnLeave", EventArgs.Empty);
                Parts.Call(combo, "OnLeave", EventArgs.Empty);  // nothing new typed
                Parts.Call(combo, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal(new[] { true, false, false }, commits);
                form.Close();
            });
        }

        [Fact]
        public void InfiniteInputAcceptsANumberOrInf()
        {
            Gui.Run(delegate
            {
                InfiniteUINT32Input input = new InfiniteUINT32Input();
                Form form = Host(input);
                List<bool> entries = new List<bool>();
                input.UserChangeEvent += valid => entries.Add(valid);
                // Enter is the key that commits a typed entry. The helper types text and presses
                // it.
                Action<string> enter = text => { input.Text = text; Parts.Call(input, "OnKeyDown", new KeyEventArgs(Keys.Enter)); };

                enter("inf");
                // "inf" is taken as unlimited: the value becomes uint.MaxValue and the text is
                // rewritten as INFINITE.
                Assert.Equal(uint.MaxValue, input.Value);
                Assert.Equal("INFINITE", input.Text);
                enter("007");
                Assert.Equal(7u, input.Value);
                // Leading zeros are dropped when the number is shown again.
                Assert.Equal("7", input.Text);
                enter("-3");
                // A negative number is refused: the value stays 7, the text is put back, and the
                // event reports false.
                Assert.Equal(7u, input.Value);
                Assert.Equal("7", input.Text);
                Assert.Equal(new[] { true, true, false }, entries);

                // A value from the board is shown and reported to nobody, not even on leaving.
                input.ValueIn = uint.MaxValue;
                Assert.Equal("INFINITE", input.Text);
                Parts.Call(input, "OnLeave", EventArgs.Empty);
                // Neither the board value nor leaving the box raised an event, so the count stays
                // at the three entries above.
                Assert.Equal(3, entries.Count);
                // A value set by the window is what a refused entry puts back.
                input.Value = 12;
                enter("x");
                // "x" is refused, and the box shows 12 again, the value last set by the window.
                Assert.Equal("12", input.Text);
                form.Close();
            });
        }

        [Fact]
        public void LengthCheckInputRefusesAWrongLength()
        {
            Gui.Run(delegate
            {
                LengthCheckInput input = new LengthCheckInput();
                input.Length = ((uint)(10u));
                Form form = Host(input);
                List<bool> entries = new List<bool>();
                input.UserChangeEvent += valid => entries.Add(valid);
                // Nine characters against a length of 10 are refused on Enter. The ten-character
                // text after it is accepted on Leave.
                input.Text = "123456789";
                Parts.Call(input, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                input.Text = "1234567890";
                Parts.Call(input, "OnLeave", EventArgs.Empty);
                Assert.Equal(new[] { false, true }, entries);
                form.Close();
            });
        }

        [Fact]
        public void ActuatorSwitchesItsRelayOnlyInAuto()
        {
            Gui.Run(delegate
            {
                valbezaActuator actuator = new valbezaActuator();
                Form form = Host(actuator);
                List<bool> switched = new List<bool>();
                actuator.RelaySwitched += a => switched.Add(a.Relay);
                NationalInstruments.UI.WindowsForms.Switch relay = Parts.Get<NationalInstruments.UI.WindowsForms.Switch>(actuator, "RelaySwitch");

                // In Manual mode the relay switch is disabled, and changing it raises nothing and
                // leaves Relay false.
                actuator.Mode = ActuatorModes.Manual;
                Assert.False(relay.Enabled);
                relay.Value = true;
                Assert.Empty(switched);
                Assert.False(actuator.Relay);

                actuator.Mode = ActuatorModes.Auto;
                Assert.True(relay.Enabled);
                // Auto mode also lights the Auto LED.
                Assert.True(Parts.Get<NationalInstruments.UI.WindowsForms.Led>(actuator, "AutoLED").Value);
                relay.Value = false;
                relay.Value = true;
                // Each change of the switch in Auto raises RelaySwitched, and the handler records
                // the relay state at that moment.
                Assert.Equal(new[] { false, true }, switched);

                // The board's relay output shows on the switch and is not sent back.
                actuator.Relay = false;
                Assert.False(relay.Value);
                Assert.Equal(2, switched.Count);
                form.Close();
            });
        }

        [Fact]
        public void TerminalSendsATypedLineAndShowsWhatItReceives()
        {
            Gui.Run(delegate
            {
                RecordingHardware port = new RecordingHardware();
                SerialCommandChannel output = new SerialCommandChannel();
                output.controlHardware = port;
                SerialReadbackChannel input = new SerialReadbackChannel();
                valbezaTerminal terminal = new valbezaTerminal();
                terminal.SerialCommandChannel = output;
                terminal.SerialReadbackChannel = input;
                Form form = Host(terminal);
                RichTextBox box = Parts.Get<RichTextBox>(terminal, "richTextBox1");

                // The backspace removes X from the line being typed, and the carriage return ends
                // it, so the line goes out as one write.
                foreach (char c in "ATX\bZ\r")
                    Parts.Call(box, "OnKeyPress", new KeyPressEventArgs(c));
                // Exactly one write went to the port, with the terminator included.
                Assert.Equal("ATZ\r", Encoding.ASCII.GetString((byte[])port.Sent.Single().Value.data));

                input.updateChannel(new ByteArrayData(Encoding.ASCII.GetBytes("OK")));
                input.updateChannel(new ByteArrayData(Encoding.ASCII.GetBytes("READY")));
                // Each received chunk is shown on its own line, ended by a newline.
                Assert.True(Gui.Pump(() => box.Text.EndsWith("OK\nREADY\n")));

                // With no terminator every key goes out alone.
                terminal.TerminationCharacter = Terminators.none;
                Parts.Call(box, "OnKeyPress", new KeyPressEventArgs('Q'));
                Assert.Equal("Q", Encoding.ASCII.GetString((byte[])port.Sent.Last().Value.data));
                form.Close();
            });
        }

        [Fact]
        public void ContourMapDrawsItsGridAndSelectsCells()
        {
            Gui.Run(delegate
            {
                valbezaContourMap2D map = new valbezaContourMap2D();
                // 4 columns of 2 rows, shown 10 times larger in a 400 x 200 image area.
                map.Size = new Size(400 + 30, 200 + 30);
                Form form = Host(map);
                // Four columns of two values. The largest, 8, is the first column's second row
                // from the end, data[3][1].
                List<float[]> data = new List<float[]> { new float[] { 0, 1 }, new float[] { 2, 3 }, new float[] { 4, 5 }, new float[] { 6, 8 } };
                map.SetDataEx(data, 0, 10);
                // Image pixel (35, 15) lies in column 35 / 10 = 3 and row 15 / 10 = 1, which holds
                // the largest value.
                Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), map.Image.GetPixel(35, 15).ToArgb());   // the largest value is white
                // The X axis is drawn in the strip above the image.
                using (Bitmap shot = new Bitmap(map.Width, map.Height))
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.Clear(Color.White);
                    Parts.Call(map, "OnPaint", new PaintEventArgs(g, map.ClientRectangle));
                    // Column 200 of the top row lies in the axis strip, so text-coloured pixels
                    // there show the X axis is drawn above the image.
                    Assert.Equal(SystemColors.ControlText.ToArgb(), shot.GetPixel(200, 0).ToArgb());
                }

                // Cells centred on grid points (1,1) and (3,1): 10 x 10 pixels each.
                Pen free = new Pen(Color.Lime), chosen = new Pen(Color.Red);
                // The first pen draws cells that are not selected and the second draws selected
                // ones. Grid point (1, 1) is centred at image pixel (10, 10).
                map.SetOverlay(new int[,] { { 1, 1 }, { 3, 1 } }, new Pen[] { free, chosen });
                map.AlwaysShowOverlay = true;
                // The selection is a bit mask: 1 selects the first cell only.
                map.SetSelectedCells(1);
                Bitmap first = map.Image;
                map.SetDataEx(data, 0, 10);
                Assert.Throws<ArgumentException>(() => first.Width);   // the image an update replaces is released
                // These pixels of the first cell take the chosen pen's colour because its bit is
                // set.
                Assert.Equal(Color.Red.ToArgb(), map.Image.GetPixel(5, 14).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), map.Image.GetPixel(14, 15).ToArgb());

                // A drag across the second cell selects it too.
                Parts.Call(map, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30 + 200, 30 + 0, 0));
                Parts.Call(map, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 30 + 400, 30 + 200, 0));
                Assert.Equal(3, map.GetSelectedCells());

                // A click inside the first cell, without a drag, toggles it off.
                Parts.Call(map, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30 + 100, 30 + 100, 0));
                Parts.Call(map, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 30 + 100, 30 + 100, 0));
                Assert.Equal(2, map.GetSelectedCells());

                // With the axes hidden the image fills the control, and (60, 60) is in the first cell.
                map.XAxis.Visible = map.YAxis.Visible = false;
                // With no axis strip there is no 30-pixel offset: screen (60, 60) is image (6, 6),
                // inside the first cell's 10-pixel square around (10, 10).
                Parts.Call(map, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0));
                Parts.Call(map, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0));
                Assert.Equal(3, map.GetSelectedCells());

                // Another colour mode redraws the same data at the same zoom.
                map.ContourMapMode = ContourMapMode.Muliticolor;
                // The image is still 4 columns × 10 pixels = 40 wide after the redraw.
                Assert.Equal(40, map.Image.Width);
                form.Close();
            });
        }
    }
}
