/*
 * Runs the operator panel for one M400 board: it shows eight analog and sixteen digital inputs
 * from device readings, sends analog outputs, digital outputs, input ranges and input polarities
 * when the user changes a control, and can record the analog inputs for a live graph and a CSV
 * file. Board replies arrive through events subscribed in the constructor and HookUpEvents, and
 * are queued onto the form with BeginInvokeSafe; each output, range and polarity handler sends a
 * Set command and then asks for the setup again. SettingValues is raised while replies fill
 * controls, so the change handlers send nothing back. InitializeThreads starts PlotLoop and asks
 * for the range list and configuration, and Shutdown ends the loop. The eight LogData lists are
 * filled by ChannelReadback while _Plotting is set, and are read by PlotLoop and the save handler.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>
    /// Summary description for VALBEZA_M400BoardUI.
    /// </summary>	
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALBEZA_M400BoardUI : VALBEZABoardUI
    {
        private System.Windows.Forms.TabPage MainPage;
        private NationalInstruments.UI.WindowsForms.Switch switch4;
        /// <summary>
        /// Static and overwritten by every constructor call, so with several panels open it refers
        /// to the one built last.
        /// </summary>
        public static VALBEZA_M400BoardUI _M400Object = null;
        /// <summary>
        /// The board this panel listens to and sends every command through; the constructor assigns
        /// it after InitializeComponent.
        /// </summary>
        public VALBEZA_M400Board M400;																								
        private System.Windows.Forms.TabPage ConfigurationPage;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelM40041;
        private System.Windows.Forms.Label labelM40032;
        private System.Windows.Forms.Label labelM40033;
        private System.Windows.Forms.Label labelM4001134;
        private System.Windows.Forms.Label labelM40035;
        private System.Windows.Forms.ComboBox AnaIn8RangeCombo;
        private System.Windows.Forms.ComboBox AnaIn7RangeCombo;
        private System.Windows.Forms.ComboBox AnaIn6RangeCombo;
        private System.Windows.Forms.ComboBox AnaIn5RangeCombo;
        private System.Windows.Forms.ComboBox AnaIn4RangeCombo;
        private System.Windows.Forms.ComboBox AnaIn3RangeCombo;
        private System.Windows.Forms.ComboBox AnaIn2RangeCombo;
        private System.Windows.Forms.ComboBox AnaIn1RangeCombo;
        /// <summary>
        /// Millisecond stamp of the last reading ChannelReadback let through. It starts at 0, so
        /// the first reading passes as long as the clock already reads 200 ms or more.
        /// </summary>
        private long updateTime = 0;
        private System.Windows.Forms.ComboBox[] RangeCombos;
        /// <summary>
        /// Index 0 to 3 matches output.dac[i] in M400_DeviceOutputIn and the AccessibleDescription
        /// each edit sends as its channel.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit[] AnaOuts;
        /// <summary>
        /// Read-only displays; index i shows IOData.adc[i].
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit[] AnaIns;
        /// <summary>
        /// Index i is both output.digital[i] and the channel number in that box's
        /// AccessibleDescription.
        /// </summary>
        private System.Windows.Forms.CheckBox[] DigOutChecks;
        /// <summary>
        /// Index i receives configuration.digitalPolarity[i] and sends channel i from its
        /// AccessibleDescription.
        /// </summary>
        private System.Windows.Forms.CheckBox[] DigInPolarities;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        /// <summary>
        /// LED index i shows IOData.digitals[i].
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Led[] DigIns;
        private System.Windows.Forms.Label labelM40017;
        private System.Windows.Forms.Label labelM40018;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelM40021;
        private System.Windows.Forms.Label labelM40022;
        private System.Windows.Forms.Label labelM40023;
        private System.Windows.Forms.Label labelM40024;
        private System.Windows.Forms.Label labelM40025;
        private System.Windows.Forms.Label labelM40026;
        private System.Windows.Forms.Label labelM40036;
        private System.Windows.Forms.Label labelM40037;
        private System.Windows.Forms.Label labelM40038;
        private System.Windows.Forms.CheckBox Polarity0Check;
        private System.Windows.Forms.CheckBox Polarity1Check;
        private System.Windows.Forms.CheckBox Polarity2Check;
        private System.Windows.Forms.CheckBox Polarity3Check;
        private System.Windows.Forms.CheckBox Polarity7Check;
        private System.Windows.Forms.CheckBox Polarity6Check;
        private System.Windows.Forms.CheckBox Polarity5Check;
        private System.Windows.Forms.CheckBox Polarity4Check;
        private System.Windows.Forms.CheckBox Polarity11Check;
        private System.Windows.Forms.CheckBox Polarity10Check;
        private System.Windows.Forms.CheckBox Polarity9Check;
        private System.Windows.Forms.CheckBox Polarity8Check;
        private System.Windows.Forms.CheckBox Polarity15Check;
        private System.Windows.Forms.CheckBox Polarity14Check;
        private System.Windows.Forms.CheckBox Polarity13Check;
        private System.Windows.Forms.CheckBox Polarity12Check;
        private System.Windows.Forms.GroupBox groupBox23;
        private System.Windows.Forms.Label labelM40040;
        private System.Windows.Forms.Label labelM40045;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.Label labelM40027;
        private System.Windows.Forms.Label labelM40028;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.Label labelM40046;
        private System.Windows.Forms.Label labelM40047;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.Label labelM40050;
        private System.Windows.Forms.Label labelM40051;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut0Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut1Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut2Edit;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut3Edit;
        /// <summary>
        /// Holds all eight plots, which share xAxis1 and yAxis1.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.WaveformGraph DataGraph;
        private NationalInstruments.UI.WaveformPlot waveformPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;

        private NationalInstruments.UI.WaveformPlot waveformPlot2;
        private NationalInstruments.UI.WaveformPlot waveformPlot3;
        private NationalInstruments.UI.WaveformPlot waveformPlot4;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay1;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay0;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay3;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay2;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay5;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay4;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay7;
        private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay6;
        private System.Windows.Forms.CheckBox DigOut0Check;
        private System.Windows.Forms.CheckBox DigOut2Check;
        private System.Windows.Forms.CheckBox DigOut1Check;
        private System.Windows.Forms.CheckBox DigOut3Check;
        private System.Windows.Forms.CheckBox DigOut4Check;
        private System.Windows.Forms.CheckBox DigOut6Check;
        private System.Windows.Forms.CheckBox DigOut5Check;
        private System.Windows.Forms.CheckBox DigOut7Check;
        private System.Windows.Forms.CheckBox DigOut8Check;
        private System.Windows.Forms.CheckBox DigOut10Check;
        private System.Windows.Forms.CheckBox DigOut9Check;
        private System.Windows.Forms.CheckBox DigOut11Check;
        private System.Windows.Forms.CheckBox DigOut12Check;
        private System.Windows.Forms.CheckBox DigOut14Check;
        private System.Windows.Forms.CheckBox DigOut13Check;
        private System.Windows.Forms.CheckBox DigOut15Check;
        private NationalInstruments.UI.WindowsForms.Led DigInLed3;
        private NationalInstruments.UI.WindowsForms.Led DigInLed1;
        private NationalInstruments.UI.WindowsForms.Led DigInLed0;
        private NationalInstruments.UI.WindowsForms.Led DigInLed2;
        private NationalInstruments.UI.WindowsForms.Led DigInLed7;
        private NationalInstruments.UI.WindowsForms.Led DigInLed5;
        private NationalInstruments.UI.WindowsForms.Led DigInLed4;
        private NationalInstruments.UI.WindowsForms.Led DigInLed6;
        private NationalInstruments.UI.WindowsForms.Led DigInLed11;
        private NationalInstruments.UI.WindowsForms.Led DigInLed9;
        private NationalInstruments.UI.WindowsForms.Led DigInLed8;
        private NationalInstruments.UI.WindowsForms.Led DigInLed10;
        private NationalInstruments.UI.WindowsForms.Led DigInLed15;
        private NationalInstruments.UI.WindowsForms.Led DigInLed13;
        private NationalInstruments.UI.WindowsForms.Led DigInLed12;
        private NationalInstruments.UI.WindowsForms.Led DigInLed14;
        private System.Windows.Forms.Label labelM4002;
        private System.Windows.Forms.Label labelM4005;
        private System.Windows.Forms.CheckBox DisplayChannel1CheckBox;
        private System.Windows.Forms.CheckBox DisplayChannel2CheckBox;
        private System.Windows.Forms.CheckBox DisplayChannel3CheckBox;
        private System.Windows.Forms.CheckBox DisplayChannel4CheckBox;
        private NationalInstruments.UI.WaveformPlot waveformPlot5;
        private NationalInstruments.UI.WaveformPlot waveformPlot6;
        private System.Windows.Forms.CheckBox DisplayChannel6CheckBox;
        private System.Windows.Forms.CheckBox DisplayChannel5CheckBox;
        private System.Windows.Forms.CheckBox DisplayChannel8CheckBox;
        private System.Windows.Forms.CheckBox DisplayChannel7CheckBox;
        private NationalInstruments.UI.WaveformPlot waveformPlot7;
        private NationalInstruments.UI.WaveformPlot waveformPlot8;
        private NationalInstruments.UI.WindowsForms.Led DataBufferingLED;
        private System.Windows.Forms.Label DataBufferingLabel;
        private System.Windows.Forms.Button SavePlotButton;
        private System.Windows.Forms.Button ClearPlotButton;
        private System.Windows.Forms.Button StopPlottingButton;
        private System.Windows.Forms.Button PlottingButton;

        /// <summary>
        /// Recording flag. ChannelReadback reads it before appending, PlotLoop reads it from its
        /// own thread, and the Start, Stop and Save handlers change it.
        /// </summary>
        private bool _Plotting;

        /// <summary>
        /// Setting this changes only the flag: the LED and the button states set by the Start and
        /// Stop handlers are left as they were.
        /// </summary>
        public bool Plotting
        {
            get
            {
                return _Plotting;
            }
            set
            {
                _Plotting = value;
            }
        }

        /// <summary>
        /// Plots[i] draws LogData[i], so the order must stay channel order.
        /// </summary>
        private NationalInstruments.UI.WaveformPlot[] Plots;
        private System.Windows.Forms.CheckBox[] PlotChecks;
        private System.Collections.ArrayList[] LogData;
        /// <summary>
        /// Created anew on every InitializeThreads call.
        /// </summary>
        private System.Threading.Thread PlotThread;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Loop condition for PlotLoop, set in InitializeThreads and cleared in Shutdown.
        /// </summary>
        private bool update = false;

        /// <summary>
        /// Returns the LogData array itself, so callers see the live lists that ClearBuffers
        /// empties and ChannelReadback fills.
        /// </summary>
        public System.Collections.ArrayList[] Buffer
        {
            get
            {
                return LogData;
            }
        }

        /// <summary>
        /// Builds the panel for one board and registers it in the static _M400Object. Every control
        /// array below is indexed by zero-based channel, so array order must match the
        /// AccessibleDescription numbers set in InitializeComponent.
        /// </summary>
        public VALBEZA_M400BoardUI(VALBEZA_M400Board M400) : base (M400)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The base class also received M400; this field gives the derived board type for the
            // M400-specific commands and events.
            this.M400 = M400;
            _M400Object = this;

            // SetAnalogIn is subscribed here rather than in HookUpEvents, so UnhookEvents never
            // removes it.
            M400.SetAnalogIn += new PSIElement.CommandReceived(M400_SetAnalogIn);

            // Index i here is the channel that M400_DeviceConfigurationIn reads from
            // configuration.inputFullScale[i].
            RangeCombos = new ComboBox[] { AnaIn1RangeCombo, AnaIn2RangeCombo, AnaIn3RangeCombo, AnaIn4RangeCombo, AnaIn5RangeCombo,
                AnaIn6RangeCombo, AnaIn7RangeCombo, AnaIn8RangeCombo };

            // If the order here differs from the dac order, M400_DeviceOutputIn would show a value
            // under the wrong edit.
            AnaOuts = new NumericEdit[] { AnalogOut0Edit, AnalogOut1Edit, AnalogOut2Edit, AnalogOut3Edit };

            // AnaIns[i] and LogData[i] both take IOData.adc[i], so these eight slots and the eight
            // lists stay aligned.
            AnaIns = new NumericEdit[] { AnalogInDisplay0, AnalogInDisplay1, AnalogInDisplay2, AnalogInDisplay3, AnalogInDisplay4,
                AnalogInDisplay5, AnalogInDisplay6, AnalogInDisplay7 };

            // Sixteen boxes; M400_DeviceOutputIn writes output.digital[i] into slot i, so
            // output.digital needs at least sixteen entries.
            DigOutChecks = new CheckBox[] { DigOut0Check, DigOut1Check, DigOut2Check, DigOut3Check, DigOut4Check, DigOut5Check, DigOut6Check,
                DigOut7Check, DigOut8Check, DigOut9Check, DigOut10Check, DigOut11Check, DigOut12Check, DigOut13Check, DigOut14Check, DigOut15Check };

            // Sixteen LEDs read IOData.digitals[0] to [15] in ChannelReadback.
            DigIns = new Led[] { DigInLed0, DigInLed1, DigInLed2, DigInLed3, DigInLed4, DigInLed5, DigInLed6, DigInLed7, DigInLed8, DigInLed9,
                DigInLed10, DigInLed11, DigInLed12, DigInLed13, DigInLed14, DigInLed15 };

            // M400_DeviceConfigurationIn fills these from configuration.digitalPolarity by the
            // same index.
            DigInPolarities = new CheckBox[] { Polarity0Check, Polarity1Check, Polarity2Check, Polarity3Check, Polarity4Check, Polarity5Check,
                Polarity6Check, Polarity7Check, Polarity8Check, Polarity9Check, Polarity10Check, Polarity11Check, Polarity12Check,
                Polarity13Check, Polarity14Check, Polarity15Check };

            // Plots and PlotChecks share one index per analog input, and the display check box
            // handler uses that index for both.
            Plots = new WaveformPlot[] { waveformPlot1, waveformPlot2, waveformPlot3, waveformPlot4, waveformPlot5, waveformPlot6,
                waveformPlot7, waveformPlot8 };
            
            PlotChecks = new CheckBox[] { DisplayChannel1CheckBox, DisplayChannel2CheckBox, DisplayChannel3CheckBox,
                                            DisplayChannel4CheckBox, DisplayChannel5CheckBox, DisplayChannel6CheckBox,
                                            DisplayChannel7CheckBox, DisplayChannel8CheckBox };
            // One list per analog input, each holding doubles. A row in the saved file takes the
            // i-th entry of every list, so the lists are only added to together. Each is
            // synchronized, as the I400 tester copies them from its own thread.
            LogData = new ArrayList[8];
            // The count of eight matches Plots, PlotChecks and AnaIns, which are indexed with the
            // same i.
            for(int i = 0; i < LogData.Length; i++)
            {
               LogData[i] = ArrayList.Synchronized(new ArrayList());
            }
		}

        /// <summary>
        /// Every handler added here must be removed with the same delegate type in UnhookEvents, or
        /// the board keeps calling into a closed panel.
        /// </summary>
        protected override void HookUpEvents()
        {
            // ChannelReadback gets every device reading, and its own 200 ms throttle decides which
            // ones reach the screen.
            M400.DeviceIOIn += new VALBEZA_M400Board.DeviceIOInDelegate(ChannelReadback);
            M400.DeviceOutputIn += new VALBEZA_M400Board.GetOutputDelegate(M400_DeviceOutputIn);
            M400.DeviceConfigurationIn += new VALBEZA_M400Board.GetConfigurationDelegate(M400_DeviceConfigurationIn);
            M400.DeviceValueIn += new VALBEZA_M400Board.GetValueDelegate(M400_DeviceValueIn);

            // The base subscriptions are added after the M400 ones.
            base.HookUpEvents();
        }

        protected override void UnhookEvents()
        {
            M400.DeviceIOIn -= new VALBEZA_M400Board.DeviceIOInDelegate(ChannelReadback);
            M400.DeviceOutputIn -= new VALBEZA_M400Board.GetOutputDelegate(M400_DeviceOutputIn);
            M400.DeviceConfigurationIn -= new VALBEZA_M400Board.GetConfigurationDelegate(M400_DeviceConfigurationIn);
            M400.DeviceValueIn -= new VALBEZA_M400Board.GetValueDelegate(M400_DeviceValueIn);

            // Removal uses the same handler methods as HookUpEvents, which is what lets -= find
            // the delegates added there.
            base.UnhookEvents();
        }

        /// <summary>
        /// When the board reports an error, the current outputs are requested again so the edits
        /// return to what the board actually holds.
        /// </summary>
        private void M400_SetAnalogIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // A successful set needs no correction, so only an error triggers the read-back.
            if (errorCode != VALBEZABoard.ErrorCodes.NoError)
            {
                // The reply comes back through DeviceOutputIn, and M400_DeviceOutputIn then
                // overwrites the edits and check boxes with the board's values.
                M400.GetOutput(PSIMessageConcurrency.LowPriority);
            }
        }

        private void M400_DeviceValueIn(VALBEZA_M400Board.DeviceValue value)
        {
            // The combos are rebuilt from this reply's list, while M400_DeviceConfigurationIn
            // matches against M400.value.range, so the two lists must agree for a selection to be
            // found.
            InitializeRangeCombos(value.range);
        }

        /// <summary>
        /// Shows the board's configuration without sending it back. SettingValues suppresses the
        /// change handlers while the controls are set.
        /// </summary>
        private void M400_DeviceConfigurationIn(VALBEZA_M400Board.DeviceConfiguration configuration)
        {
            // Controls are changed inside a queued delegate rather than directly in the event
            // call, like every device handler here.
            this.BeginInvokeSafe(delegate
            {
                SettingValues = true;
                // Sixteen polarity boxes are set from configuration.digitalPolarity, so that array
                // needs at least sixteen entries.
                for (int i = 0; i < DigInPolarities.Length; i++)
                {
                    DigInPolarities[i].Checked = configuration.digitalPolarity[i];
                }
                // The range list comes from an earlier GetValue reply. Until that reply arrives,
                // only the polarities are shown.
                if (M400.value.range != null)
                {
                    // A channel whose full scale matches none of the listed ranges keeps whatever
                    // item it showed before.
                    for (int i = 0; i < RangeCombos.Length; i++)
                    {
                        for (int r = 0; r < M400.value.range.Length; r++)
                        {
                            // Exact float comparison against the same values that filled the
                            // combos. The first match gives the item index, for example a full
                            // scale equal to ranges[2] selects item 2.
                            if (configuration.inputFullScale[i] == M400.value.range[r])
                            {
                                // The combos may not be filled yet, and setting SelectedIndex on
                                // an empty combo would throw.
                                if (RangeCombos[i].Items.Count > 0)
                                {
                                    RangeCombos[i].SelectedIndex = r;
                                }
                                // The break stops at the first match, so a value listed twice
                                // selects the lower index.
                                break;
                            }
                        }
                    }
                }
                SettingValues = false;
            });
        }

        /// <summary>
        /// Mirrors the board's output state into the edits and check boxes. SettingValues stops
        /// those updates from being sent back as new commands.
        /// </summary>
        private void M400_DeviceOutputIn(VALBEZA_M400Board.DeviceOutput output)
        {
            this.BeginInvokeSafe(delegate
            {
                SettingValues = true;
                // Setting Value raises AfterChangeValue, which returns early because SettingValues
                // is true here.
                for (int i = 0; i < AnaOuts.Length; i++)
                {
                    // Four edits take output.dac[0] to [3]; the same four indexes are sent back
                    // from AccessibleDescription when the user edits.
                    AnaOuts[i].Value = output.dac[i];
                }
                for (int i = 0; i < DigOutChecks.Length; i++)
                {
                    DigOutChecks[i].Checked = output.digital[i];
                }
                SettingValues = false;
            });
        }

        /// <summary>
        /// update must be true before Start, or PlotLoop would see false and return at once.
        /// </summary>
        public override void InitializeThreads()
        {
            // The base threads start before the plot thread and before the two requests below.
            base.InitializeThreads();
            // The thread keeps the default foreground state, so the process cannot exit until
            // Shutdown clears update and the loop ends.
            this.PlotThread = new System.Threading.Thread(PlotLoop);

            update = true;
            PlotThread.Start();

            // The value request comes first so the range list can exist before the configuration
            // reply needs it.
            M400.GetValue(PSIMessageConcurrency.LowPriority);
            M400.GetConfiguration(PSIMessageConcurrency.LowPriority);
        }

        /// <summary>
        /// Shutdown only clears the flag. PlotLoop finishes within about 100 ms, after its current
        /// sleep.
        /// </summary>
        public override void Shutdown()
        {
            // Nothing waits for PlotThread here, and a queued redraw may still run after this
            // returns.
            update = false;
        }

        /// <summary>
        /// Redraws the checked plots about ten times a second, and only while recording and
        /// visible. The arrays are built on the UI thread, where ChannelReadback also appends, so
        /// the lists are never read and written at the same time.
        /// </summary>
        public void PlotLoop()
        {
            // Built lazily inside the loop the first time plotting is due.
            MethodInvoker plotInvoker = null;

            while (update)
            {
                // The sleep comes first, so the first redraw is queued about 100 ms after Start.
                System.Threading.Thread.Sleep(100);
                // While not recording or hidden the loop still wakes every 100 ms but queues
                // nothing.
                if(_Plotting && this.Visible)
                {
                    // The delegate is made once and reused on every pass.
                    if(plotInvoker == null)
                        plotInvoker = delegate {
                            for (int i = 0; i < this.Plots.Length; i++)
                            {
                                // Unchecked channels are skipped, and their plots stay hidden by
                                // DisplayChannelCheckBox_CheckedChanged.
                                if(PlotChecks[i].Checked)
                                    Plots[i].PlotY( (double[])LogData[i].ToArray(typeof(double)));
                            }
                        };

                    // Passes queue a redraw every 100 ms whether or not a new sample has arrived,
                    // since samples come only about every 200 ms.
                    this.BeginInvokeSafe(plotInvoker);
                }
            }
        }

        /// <summary>
        /// Fills every range combo with the same list. Each item pairs a label such as "+/- 5V"
        /// with its float, and the change handler reads the float back.
        /// </summary>
        private void InitializeRangeCombos(float[] ranges)
        {
            // Filling happens on the form's thread in one delegate, so the eight combos change
            // together.
            this.BeginInvokeSafe(delegate
                {
                    // The combos are filled under SettingValues, so their change handlers send
                    // nothing back to the board.
                    SettingValues = true;
                    for (int i = 0; i < RangeCombos.Length; i++)
                    {
                        // Clearing removes the selection; M400_DeviceConfigurationIn chooses it
                        // again once a configuration reply arrives.
                        RangeCombos[i].Items.Clear();
                        for (int r = 0; r < ranges.Length; r++)
                        {
                            // The item label uses the float's default text, so ranges[r] of 10
                            // shows as "+/- 10V", and item r carries ranges[r] for the change
                            // handler.
                            RangeCombos[i].Items.Add(new AddValue("+/- " + ranges[r] + "V", ranges[r]));
                        }
                    }
                    // Reset after all combos are filled, so no SelectedIndexChanged during the
                    // fill reaches SetRange.
                    SettingValues = false;
                }
            );
        }

      	/// <summary>
      	/// Runs for each device reading but passes at most one every 200 ms. Readings in between
      	/// are dropped, so both the displays and the recording get about five samples a second.
      	/// </summary>
      	public void ChannelReadback(VALBEZA_M400Board.DeviceDataOut IOData)
		{
			long now;

            // The clock is read in milliseconds so it can be compared with the 200 ms gap
            // directly.
            now = PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks);
            // Example: with readings at 1000, 1150, 1210, 1400 and 1410 ms, 1000 passes, 1150 is
            // 150 ms later and dropped, 1210 passes, 1400 is 190 ms later and dropped, and 1410 is
            // exactly 200 ms later and passes.
            if (now - updateTime < 200)
            {
                return;
            }
            // The stamp is set before the UI work is queued, so the next reading is timed from
            // when this one arrived.
            updateTime = now;

            this.BeginInvokeSafe(delegate
            {
                // Each LED takes the matching digitals entry, so a reading needs at least sixteen
                // of them.
                for (int i = 0; i < DigIns.Length; i++)
                {
                    DigIns[i].Value = IOData.digitals[i];
                }
                for (int i = 0; i < AnaIns.Length; i++)
                {
                    // Displays update whether or not recording is on; only the append below
                    // depends on _Plotting.
                    AnaIns[i].Value = IOData.adc[i];
                    // The same _Plotting check covers all eight channels in one pass, so the lists
                    // stay the same length.
                    if(_Plotting)
                        LogData[i].Add((double)IOData.adc[i]);
                }
            });
        }

        /// <summary>
        /// Handles all sixteen digital output boxes. The channel comes from AccessibleDescription,
        /// for example DigOut10Check sends 10.
        /// </summary>
        private void DigOutCheck_CheckedChanged(object sender, EventArgs e)
        {
             // Skips changes made in code from device replies, so they are not sent back to the
             // board.
             if (SettingValues)
                return;

             this.BeginInvokeSafe(delegate
             {
                 // The sender is captured by the delegate, so the box read is the one that raised
                 // the event.
                 CheckBox C = (CheckBox)sender;
                 // AccessibleDescription "10" parses to byte 10; a box without a numeric
                 // description would throw here.
                 byte index = Convert.ToByte(C.AccessibleDescription);
                 // The command goes out at high priority, while the follow-up setup request uses
                 // low priority.
                 M400.SetDigital(index, C.Checked, PSIMessageConcurrency.HighPriority);
                 // The setup is read back after the set so the UI shows the state the board
                 // accepted.
                 M400.GetSetup(PSIMessageConcurrency.LowPriority);
             });
        }
 
        /// <summary>
        /// Shared by the four analog output edits, with the channel in AccessibleDescription from 0
        /// to 3. The value is sent as a float.
        /// </summary>
        private void AnaOut_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // Without this check, every DeviceOutputIn reply would send its four values straight
            // back as new commands.
            if (SettingValues)
                return;

            this.BeginInvokeSafe(delegate
            {
                // The edit's double Value is narrowed to float, and its channel byte comes from
                // AccessibleDescription "0" to "3". The edits use CoerceToRange, so typed values
                // are held inside the edit's range before they arrive here.
                M400.SetAnalog(Convert.ToByte(((NumericEdit)sender).AccessibleDescription), (float)((NumericEdit)sender).Value, PSIMessageConcurrency.HighPriority);
                M400.GetSetup(PSIMessageConcurrency.LowPriority);
            });
        }

        /// <summary>
        /// The range combos carry zero-based indexes, so AnaIn1RangeCombo sends channel 0.
        /// </summary>
        private void AnaInRangeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also filters the SelectedIndexChanged events raised while InitializeRangeCombos
            // fills the lists.
            if (SettingValues)
                return;

            this.BeginInvokeSafe(delegate
            {
                // AnaIn1RangeCombo carries "0" and AnaIn8RangeCombo carries "7".
                byte index = Convert.ToByte(((ComboBox)sender).AccessibleDescription);
                // The selected item is an AddValue whose Value is cast back to float; SetRange
                // takes no priority argument here.
                M400.SetRange(index, (float)((AddValue)((ComboBox)sender).SelectedItem).Value);
                // Unlike the other handlers, this read-back runs at high priority.
                M400.GetSetup(PSIMessageConcurrency.HighPriority);
            });
        }

        /// <summary>
        /// Shared by the sixteen polarity boxes. The checked state is sent as the input polarity
        /// for that channel.
        /// </summary>
        private void PolarityCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (SettingValues)
                return;

            this.BeginInvokeSafe(delegate
            {
                // Polarity boxes carry "0" to "15" as AccessibleDescription, the same numbers as
                // their DigInPolarities slots.
                byte index = Convert.ToByte(((CheckBox)sender).AccessibleDescription);
                // Checked is sent as the polarity; the panel labels this column "active high".
                M400.SetInputPolarity(index, ((CheckBox)sender).Checked, PSIMessageConcurrency.HighPriority);
                M400.GetSetup(PSIMessageConcurrency.LowPriority);
            });
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Dispose runs whether or not disposing is true.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out the controls and wires the shared handlers. The AccessibleDescription strings
		/// set here are the channel numbers those handlers parse, so a new or moved control needs
		/// both a matching value here and the matching slot in the constructor's arrays.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALBEZA_M400BoardUI));
            this.MainPage = new System.Windows.Forms.TabPage();
            this.switch4 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ConfigurationPage = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelM40018 = new System.Windows.Forms.Label();
            this.labelM40017 = new System.Windows.Forms.Label();
            this.labelM40041 = new System.Windows.Forms.Label();
            this.AnaIn8RangeCombo = new System.Windows.Forms.ComboBox();
            this.AnaIn6RangeCombo = new System.Windows.Forms.ComboBox();
            this.AnaIn4RangeCombo = new System.Windows.Forms.ComboBox();
            this.AnaIn2RangeCombo = new System.Windows.Forms.ComboBox();
            this.AnaIn1RangeCombo = new System.Windows.Forms.ComboBox();
            this.labelM40032 = new System.Windows.Forms.Label();
            this.labelM40033 = new System.Windows.Forms.Label();
            this.labelM4001134 = new System.Windows.Forms.Label();
            this.labelM40035 = new System.Windows.Forms.Label();
            this.AnaIn3RangeCombo = new System.Windows.Forms.ComboBox();
            this.AnaIn5RangeCombo = new System.Windows.Forms.ComboBox();
            this.AnaIn7RangeCombo = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelM4005 = new System.Windows.Forms.Label();
            this.Polarity15Check = new System.Windows.Forms.CheckBox();
            this.Polarity14Check = new System.Windows.Forms.CheckBox();
            this.Polarity13Check = new System.Windows.Forms.CheckBox();
            this.Polarity12Check = new System.Windows.Forms.CheckBox();
            this.Polarity11Check = new System.Windows.Forms.CheckBox();
            this.Polarity10Check = new System.Windows.Forms.CheckBox();
            this.Polarity9Check = new System.Windows.Forms.CheckBox();
            this.Polarity8Check = new System.Windows.Forms.CheckBox();
            this.Polarity7Check = new System.Windows.Forms.CheckBox();
            this.Polarity6Check = new System.Windows.Forms.CheckBox();
            this.Polarity5Check = new System.Windows.Forms.CheckBox();
            this.Polarity4Check = new System.Windows.Forms.CheckBox();
            this.Polarity3Check = new System.Windows.Forms.CheckBox();
            this.Polarity2Check = new System.Windows.Forms.CheckBox();
            this.Polarity1Check = new System.Windows.Forms.CheckBox();
            this.labelM40038 = new System.Windows.Forms.Label();
            this.labelM40037 = new System.Windows.Forms.Label();
            this.labelM40021 = new System.Windows.Forms.Label();
            this.labelM40022 = new System.Windows.Forms.Label();
            this.labelM40023 = new System.Windows.Forms.Label();
            this.labelM40024 = new System.Windows.Forms.Label();
            this.labelM40025 = new System.Windows.Forms.Label();
            this.labelM40026 = new System.Windows.Forms.Label();
            this.labelM40036 = new System.Windows.Forms.Label();
            this.Polarity0Check = new System.Windows.Forms.CheckBox();
            this.labelM4002 = new System.Windows.Forms.Label();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.AnalogInDisplay1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.AnalogInDisplay0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DigOut0Check = new System.Windows.Forms.CheckBox();
            this.DigOut2Check = new System.Windows.Forms.CheckBox();
            this.DigOut1Check = new System.Windows.Forms.CheckBox();
            this.DigInLed3 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigInLed1 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigInLed0 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigOut3Check = new System.Windows.Forms.CheckBox();
            this.AnalogOut0Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DigInLed2 = new NationalInstruments.UI.WindowsForms.Led();
            this.labelM40040 = new System.Windows.Forms.Label();
            this.labelM40045 = new System.Windows.Forms.Label();
            this.DisplayChannel1CheckBox = new System.Windows.Forms.CheckBox();
            this.DisplayChannel2CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.DisplayChannel4CheckBox = new System.Windows.Forms.CheckBox();
            this.DisplayChannel3CheckBox = new System.Windows.Forms.CheckBox();
            this.AnalogInDisplay3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.AnalogInDisplay2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DigOut4Check = new System.Windows.Forms.CheckBox();
            this.DigOut6Check = new System.Windows.Forms.CheckBox();
            this.DigOut5Check = new System.Windows.Forms.CheckBox();
            this.DigInLed7 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigInLed5 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigInLed4 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigOut7Check = new System.Windows.Forms.CheckBox();
            this.AnalogOut1Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DigInLed6 = new NationalInstruments.UI.WindowsForms.Led();
            this.labelM40027 = new System.Windows.Forms.Label();
            this.labelM40028 = new System.Windows.Forms.Label();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.DisplayChannel6CheckBox = new System.Windows.Forms.CheckBox();
            this.DisplayChannel5CheckBox = new System.Windows.Forms.CheckBox();
            this.AnalogInDisplay5 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.AnalogInDisplay4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DigOut8Check = new System.Windows.Forms.CheckBox();
            this.DigOut10Check = new System.Windows.Forms.CheckBox();
            this.DigOut9Check = new System.Windows.Forms.CheckBox();
            this.DigInLed11 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigInLed9 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigInLed8 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigOut11Check = new System.Windows.Forms.CheckBox();
            this.AnalogOut2Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DigInLed10 = new NationalInstruments.UI.WindowsForms.Led();
            this.labelM40046 = new System.Windows.Forms.Label();
            this.labelM40047 = new System.Windows.Forms.Label();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.DisplayChannel8CheckBox = new System.Windows.Forms.CheckBox();
            this.DisplayChannel7CheckBox = new System.Windows.Forms.CheckBox();
            this.AnalogInDisplay7 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.AnalogInDisplay6 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DigOut12Check = new System.Windows.Forms.CheckBox();
            this.DigOut14Check = new System.Windows.Forms.CheckBox();
            this.DigOut13Check = new System.Windows.Forms.CheckBox();
            this.DigInLed15 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigInLed13 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigInLed12 = new NationalInstruments.UI.WindowsForms.Led();
            this.DigOut15Check = new System.Windows.Forms.CheckBox();
            this.AnalogOut3Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DigInLed14 = new NationalInstruments.UI.WindowsForms.Led();
            this.labelM40050 = new System.Windows.Forms.Label();
            this.labelM40051 = new System.Windows.Forms.Label();
            this.DataGraph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.waveformPlot2 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot3 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot4 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot5 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot6 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot7 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot8 = new NationalInstruments.UI.WaveformPlot();
            this.DataBufferingLED = new NationalInstruments.UI.WindowsForms.Led();
            this.DataBufferingLabel = new System.Windows.Forms.Label();
            this.SavePlotButton = new System.Windows.Forms.Button();
            this.ClearPlotButton = new System.Windows.Forms.Button();
            this.StopPlottingButton = new System.Windows.Forms.Button();
            this.PlottingButton = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.PagesTabControl.SuspendLayout();
            this.MainTabPage.SuspendLayout();
            this.DiagnosticTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch4)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogOut0Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed2)).BeginInit();
            this.groupBox21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogOut1Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed6)).BeginInit();
            this.groupBox22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogOut2Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed10)).BeginInit();
            this.groupBox24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogOut3Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataBufferingLED)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // PagesTabControl
            // 
            this.PagesTabControl.Margin = new System.Windows.Forms.Padding(3);
            this.PagesTabControl.SelectedIndex = 0;
            this.PagesTabControl.SelectedTab = this.MainTabPage;
            this.PagesTabControl.Size = new System.Drawing.Size(858, 618);
            this.PagesTabControl.TabIndex = 3;
            // 
            // DeviceLabel
            // 
            this.DeviceLabel.Location = new System.Drawing.Point(9, 6);
            this.DeviceLabel.Size = new System.Drawing.Size(324, 31);
            this.DeviceLabel.Text = "M400 Multipurpose Board";
            // 
            // MainTabPage
            // 
            this.MainTabPage.Controls.Add(this.tableLayoutPanel9);
            this.MainTabPage.ForeColor = System.Drawing.Color.Black;
            this.MainTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MainTabPage.Size = new System.Drawing.Size(850, 582);
            // 
            // DiagnosticTabPage
            // 
            this.DiagnosticTabPage.Controls.Add(this.panel2);
            this.DiagnosticTabPage.Controls.Add(this.panel3);
            this.DiagnosticTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DiagnosticTabPage.Size = new System.Drawing.Size(850, 582);
            // 
            // ChecksumErrorCounter
            // 
            this.ChecksumErrorCounter.Location = new System.Drawing.Point(37, 30);
            this.ChecksumErrorCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChecksumErrorCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // EchoErrorCounter
            // 
            this.EchoErrorCounter.Location = new System.Drawing.Point(37, 30);
            this.EchoErrorCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EchoErrorCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // TimeoutErrorCounter
            // 
            this.TimeoutErrorCounter.Location = new System.Drawing.Point(37, 30);
            this.TimeoutErrorCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TimeoutErrorCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // MessagesSentCounter
            // 
            this.MessagesSentCounter.Location = new System.Drawing.Point(37, 30);
            this.MessagesSentCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MessagesSentCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // DevicePage
            // 
            this.DevicePage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DevicePage.Size = new System.Drawing.Size(850, 582);
            // 
            // SafeOnTimeoutLED
            // 
            this.SafeOnTimeoutLED.Location = new System.Drawing.Point(187, 49);
            this.SafeOnTimeoutLED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SafeOnTimeoutLED.Size = new System.Drawing.Size(28, 30);
            // 
            // TerminalLED
            // 
            this.TerminalLED.Location = new System.Drawing.Point(187, 132);
            this.TerminalLED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TerminalLED.Size = new System.Drawing.Size(28, 30);
            // 
            // DeviceVersionLabel
            // 
            this.DeviceVersionLabel.Location = new System.Drawing.Point(47, 30);
            this.DeviceVersionLabel.Size = new System.Drawing.Size(93, 20);
            // 
            // HardwareVersionLabel
            // 
            this.HardwareVersionLabel.Location = new System.Drawing.Point(28, 30);
            this.HardwareVersionLabel.Size = new System.Drawing.Size(131, 20);
            // 
            // IOInputLengthLabel
            // 
            this.IOInputLengthLabel.Location = new System.Drawing.Point(37, 30);
            this.IOInputLengthLabel.Size = new System.Drawing.Size(121, 20);
            // 
            // IOOutputLengthLabel
            // 
            this.IOOutputLengthLabel.Location = new System.Drawing.Point(37, 30);
            this.IOOutputLengthLabel.Size = new System.Drawing.Size(121, 20);
            // 
            // FPGAVersionLabel
            // 
            this.FPGAVersionLabel.Location = new System.Drawing.Point(37, 30);
            this.FPGAVersionLabel.Size = new System.Drawing.Size(112, 20);
            // 
            // ChecksumASCIIButton
            // 
            this.ChecksumASCIIButton.Location = new System.Drawing.Point(19, 171);
            this.ChecksumASCIIButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChecksumASCIIButton.Size = new System.Drawing.Size(168, 28);
            // 
            // TerminalModeButton
            // 
            this.TerminalModeButton.Location = new System.Drawing.Point(19, 132);
            this.TerminalModeButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TerminalModeButton.Size = new System.Drawing.Size(168, 28);
            // 
            // SafeOnTimeoutButton
            // 
            this.SafeOnTimeoutButton.Location = new System.Drawing.Point(19, 49);
            this.SafeOnTimeoutButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SafeOnTimeoutButton.Size = new System.Drawing.Size(168, 28);
            // 
            // SerialNumberTextBox
            // 
            this.SerialNumberTextBox.Location = new System.Drawing.Point(28, 30);
            this.SerialNumberTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SerialNumberTextBox.Size = new System.Drawing.Size(149, 26);
            // 
            // ChecksumASCIILED
            // 
            this.ChecksumASCIILED.Location = new System.Drawing.Point(187, 171);
            this.ChecksumASCIILED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChecksumASCIILED.Size = new System.Drawing.Size(28, 30);
            // 
            // TimeoutSecInput
            // 
            this.TimeoutSecInput.Location = new System.Drawing.Point(28, 30);
            this.TimeoutSecInput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TimeoutSecInput.Size = new System.Drawing.Size(149, 26);
            // 
            // ResetDeviceButton
            // 
            this.ResetDeviceButton.Location = new System.Drawing.Point(28, 47);
            this.ResetDeviceButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ResetDeviceButton.Size = new System.Drawing.Size(159, 42);
            // 
            // FactoryTab
            // 
            this.FactoryTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FactoryTab.Size = new System.Drawing.Size(850, 582);
            // 
            // ResetCountersButton
            // 
            this.ResetCountersButton.Location = new System.Drawing.Point(28, 374);
            this.ResetCountersButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ResetCountersButton.Size = new System.Drawing.Size(159, 30);
            // 
            // TestTab
            // 
            this.TestTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TestTab.Size = new System.Drawing.Size(850, 582);
            // 
            // AutoRecoverLED
            // 
            this.AutoRecoverLED.Location = new System.Drawing.Point(188, 89);
            this.AutoRecoverLED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.AutoRecoverLED.Size = new System.Drawing.Size(28, 30);
            // 
            // AutoRecoverButton
            // 
            this.AutoRecoverButton.Location = new System.Drawing.Point(19, 90);
            this.AutoRecoverButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.AutoRecoverButton.Size = new System.Drawing.Size(168, 28);
            // 
            // MainPage
            // 
            this.MainPage.BackColor = System.Drawing.SystemColors.Control;
            this.MainPage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.MainPage.Location = new System.Drawing.Point(4, 25);
            this.MainPage.Name = "MainPage";
            this.MainPage.Size = new System.Drawing.Size(832, 243);
            this.MainPage.TabIndex = 0;
            this.MainPage.Text = "Main";
            // 
            // switch4
            // 
            this.switch4.Location = new System.Drawing.Point(0, 0);
            this.switch4.Name = "switch4";
            this.switch4.Size = new System.Drawing.Size(32, 64);
            this.switch4.TabIndex = 0;
            // 
            // ConfigurationPage
            // 
            this.ConfigurationPage.Location = new System.Drawing.Point(4, 25);
            this.ConfigurationPage.Name = "ConfigurationPage";
            this.ConfigurationPage.Size = new System.Drawing.Size(832, 155);
            this.ConfigurationPage.TabIndex = 1;
            this.ConfigurationPage.Text = "Configuration";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.labelM40018);
            this.panel3.Controls.Add(this.labelM40017);
            this.panel3.Controls.Add(this.labelM40041);
            this.panel3.Controls.Add(this.AnaIn8RangeCombo);
            this.panel3.Controls.Add(this.AnaIn6RangeCombo);
            this.panel3.Controls.Add(this.AnaIn4RangeCombo);
            this.panel3.Controls.Add(this.AnaIn2RangeCombo);
            this.panel3.Controls.Add(this.AnaIn1RangeCombo);
            this.panel3.Controls.Add(this.labelM40032);
            this.panel3.Controls.Add(this.labelM40033);
            this.panel3.Controls.Add(this.labelM4001134);
            this.panel3.Controls.Add(this.labelM40035);
            this.panel3.Controls.Add(this.AnaIn3RangeCombo);
            this.panel3.Controls.Add(this.AnaIn5RangeCombo);
            this.panel3.Controls.Add(this.AnaIn7RangeCombo);
            this.panel3.Location = new System.Drawing.Point(19, 10);
            this.panel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(345, 285);
            this.panel3.TabIndex = 19;
            // 
            // labelM40018
            // 
            this.labelM40018.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40018.Location = new System.Drawing.Point(208, 32);
            this.labelM40018.Name = "labelM40018";
            this.labelM40018.Size = new System.Drawing.Size(24, 24);
            this.labelM40018.TabIndex = 73;
            this.labelM40018.Text = "2";
            this.labelM40018.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40017
            // 
            this.labelM40017.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40017.Location = new System.Drawing.Point(88, 32);
            this.labelM40017.Name = "labelM40017";
            this.labelM40017.Size = new System.Drawing.Size(24, 24);
            this.labelM40017.TabIndex = 72;
            this.labelM40017.Text = "1";
            this.labelM40017.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40041
            // 
            this.labelM40041.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40041.Location = new System.Drawing.Point(0, 0);
            this.labelM40041.Name = "labelM40041";
            this.labelM40041.Size = new System.Drawing.Size(192, 22);
            this.labelM40041.TabIndex = 6;
            this.labelM40041.Text = "Analog Input Range";
            this.labelM40041.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AnaIn8RangeCombo
            // 
            this.AnaIn8RangeCombo.AccessibleDescription = "7";
            this.AnaIn8RangeCombo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.AnaIn8RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnaIn8RangeCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnaIn8RangeCombo.Location = new System.Drawing.Point(168, 184);
            this.AnaIn8RangeCombo.Name = "AnaIn8RangeCombo";
            this.AnaIn8RangeCombo.Size = new System.Drawing.Size(104, 26);
            this.AnaIn8RangeCombo.TabIndex = 71;
            this.AnaIn8RangeCombo.SelectedIndexChanged += new System.EventHandler(this.AnaInRangeCombo_SelectedIndexChanged);
            // 
            // AnaIn6RangeCombo
            // 
            this.AnaIn6RangeCombo.AccessibleDescription = "5";
            this.AnaIn6RangeCombo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.AnaIn6RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnaIn6RangeCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnaIn6RangeCombo.Location = new System.Drawing.Point(168, 144);
            this.AnaIn6RangeCombo.Name = "AnaIn6RangeCombo";
            this.AnaIn6RangeCombo.Size = new System.Drawing.Size(104, 26);
            this.AnaIn6RangeCombo.TabIndex = 69;
            this.AnaIn6RangeCombo.SelectedIndexChanged += new System.EventHandler(this.AnaInRangeCombo_SelectedIndexChanged);
            // 
            // AnaIn4RangeCombo
            // 
            this.AnaIn4RangeCombo.AccessibleDescription = "3";
            this.AnaIn4RangeCombo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.AnaIn4RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnaIn4RangeCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnaIn4RangeCombo.Location = new System.Drawing.Point(168, 104);
            this.AnaIn4RangeCombo.Name = "AnaIn4RangeCombo";
            this.AnaIn4RangeCombo.Size = new System.Drawing.Size(104, 26);
            this.AnaIn4RangeCombo.TabIndex = 67;
            this.AnaIn4RangeCombo.SelectedIndexChanged += new System.EventHandler(this.AnaInRangeCombo_SelectedIndexChanged);
            // 
            // AnaIn2RangeCombo
            // 
            this.AnaIn2RangeCombo.AccessibleDescription = "1";
            this.AnaIn2RangeCombo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.AnaIn2RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnaIn2RangeCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnaIn2RangeCombo.Location = new System.Drawing.Point(168, 64);
            this.AnaIn2RangeCombo.Name = "AnaIn2RangeCombo";
            this.AnaIn2RangeCombo.Size = new System.Drawing.Size(104, 26);
            this.AnaIn2RangeCombo.TabIndex = 65;
            this.AnaIn2RangeCombo.SelectedIndexChanged += new System.EventHandler(this.AnaInRangeCombo_SelectedIndexChanged);
            // 
            // AnaIn1RangeCombo
            // 
            this.AnaIn1RangeCombo.AccessibleDescription = "0";
            this.AnaIn1RangeCombo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.AnaIn1RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnaIn1RangeCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnaIn1RangeCombo.Location = new System.Drawing.Point(48, 64);
            this.AnaIn1RangeCombo.Name = "AnaIn1RangeCombo";
            this.AnaIn1RangeCombo.Size = new System.Drawing.Size(104, 26);
            this.AnaIn1RangeCombo.TabIndex = 64;
            this.AnaIn1RangeCombo.SelectedIndexChanged += new System.EventHandler(this.AnaInRangeCombo_SelectedIndexChanged);
            // 
            // labelM40032
            // 
            this.labelM40032.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40032.Location = new System.Drawing.Point(16, 184);
            this.labelM40032.Name = "labelM40032";
            this.labelM40032.Size = new System.Drawing.Size(24, 32);
            this.labelM40032.TabIndex = 63;
            this.labelM40032.Text = "4";
            this.labelM40032.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40033
            // 
            this.labelM40033.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40033.Location = new System.Drawing.Point(16, 144);
            this.labelM40033.Name = "labelM40033";
            this.labelM40033.Size = new System.Drawing.Size(24, 32);
            this.labelM40033.TabIndex = 62;
            this.labelM40033.Text = "3";
            this.labelM40033.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM4001134
            // 
            this.labelM4001134.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM4001134.Location = new System.Drawing.Point(16, 104);
            this.labelM4001134.Name = "labelM4001134";
            this.labelM4001134.Size = new System.Drawing.Size(24, 32);
            this.labelM4001134.TabIndex = 61;
            this.labelM4001134.Text = "2";
            this.labelM4001134.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40035
            // 
            this.labelM40035.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40035.Location = new System.Drawing.Point(16, 64);
            this.labelM40035.Name = "labelM40035";
            this.labelM40035.Size = new System.Drawing.Size(24, 32);
            this.labelM40035.TabIndex = 60;
            this.labelM40035.Text = "1";
            this.labelM40035.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AnaIn3RangeCombo
            // 
            this.AnaIn3RangeCombo.AccessibleDescription = "2";
            this.AnaIn3RangeCombo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.AnaIn3RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnaIn3RangeCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnaIn3RangeCombo.Location = new System.Drawing.Point(48, 104);
            this.AnaIn3RangeCombo.Name = "AnaIn3RangeCombo";
            this.AnaIn3RangeCombo.Size = new System.Drawing.Size(104, 26);
            this.AnaIn3RangeCombo.TabIndex = 66;
            this.AnaIn3RangeCombo.SelectedIndexChanged += new System.EventHandler(this.AnaInRangeCombo_SelectedIndexChanged);
            // 
            // AnaIn5RangeCombo
            // 
            this.AnaIn5RangeCombo.AccessibleDescription = "4";
            this.AnaIn5RangeCombo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.AnaIn5RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnaIn5RangeCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnaIn5RangeCombo.Location = new System.Drawing.Point(48, 144);
            this.AnaIn5RangeCombo.Name = "AnaIn5RangeCombo";
            this.AnaIn5RangeCombo.Size = new System.Drawing.Size(104, 26);
            this.AnaIn5RangeCombo.TabIndex = 68;
            this.AnaIn5RangeCombo.SelectedIndexChanged += new System.EventHandler(this.AnaInRangeCombo_SelectedIndexChanged);
            // 
            // AnaIn7RangeCombo
            // 
            this.AnaIn7RangeCombo.AccessibleDescription = "6";
            this.AnaIn7RangeCombo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.AnaIn7RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnaIn7RangeCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnaIn7RangeCombo.Location = new System.Drawing.Point(48, 184);
            this.AnaIn7RangeCombo.Name = "AnaIn7RangeCombo";
            this.AnaIn7RangeCombo.Size = new System.Drawing.Size(104, 26);
            this.AnaIn7RangeCombo.TabIndex = 70;
            this.AnaIn7RangeCombo.SelectedIndexChanged += new System.EventHandler(this.AnaInRangeCombo_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(312, 104);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.Text = "comboBox1";
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(358, 152);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(121, 21);
            this.comboBox2.TabIndex = 1;
            this.comboBox2.Text = "comboBox2";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.labelM4005);
            this.panel2.Controls.Add(this.Polarity15Check);
            this.panel2.Controls.Add(this.Polarity14Check);
            this.panel2.Controls.Add(this.Polarity13Check);
            this.panel2.Controls.Add(this.Polarity12Check);
            this.panel2.Controls.Add(this.Polarity11Check);
            this.panel2.Controls.Add(this.Polarity10Check);
            this.panel2.Controls.Add(this.Polarity9Check);
            this.panel2.Controls.Add(this.Polarity8Check);
            this.panel2.Controls.Add(this.Polarity7Check);
            this.panel2.Controls.Add(this.Polarity6Check);
            this.panel2.Controls.Add(this.Polarity5Check);
            this.panel2.Controls.Add(this.Polarity4Check);
            this.panel2.Controls.Add(this.Polarity3Check);
            this.panel2.Controls.Add(this.Polarity2Check);
            this.panel2.Controls.Add(this.Polarity1Check);
            this.panel2.Controls.Add(this.labelM40038);
            this.panel2.Controls.Add(this.labelM40037);
            this.panel2.Controls.Add(this.labelM40021);
            this.panel2.Controls.Add(this.labelM40022);
            this.panel2.Controls.Add(this.labelM40023);
            this.panel2.Controls.Add(this.labelM40024);
            this.panel2.Controls.Add(this.labelM40025);
            this.panel2.Controls.Add(this.labelM40026);
            this.panel2.Controls.Add(this.labelM40036);
            this.panel2.Controls.Add(this.Polarity0Check);
            this.panel2.Controls.Add(this.labelM4002);
            this.panel2.Location = new System.Drawing.Point(373, 10);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(345, 285);
            this.panel2.TabIndex = 20;
            // 
            // labelM4005
            // 
            this.labelM4005.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM4005.Location = new System.Drawing.Point(216, 0);
            this.labelM4005.Name = "labelM4005";
            this.labelM4005.Size = new System.Drawing.Size(80, 16);
            this.labelM4005.TabIndex = 91;
            this.labelM4005.Text = "active high";
            this.labelM4005.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Polarity15Check
            // 
            this.Polarity15Check.AccessibleDescription = "15";
            this.Polarity15Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity15Check.Location = new System.Drawing.Point(256, 184);
            this.Polarity15Check.Name = "Polarity15Check";
            this.Polarity15Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity15Check.TabIndex = 90;
            this.Polarity15Check.UseVisualStyleBackColor = false;
            this.Polarity15Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity14Check
            // 
            this.Polarity14Check.AccessibleDescription = "14";
            this.Polarity14Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity14Check.Location = new System.Drawing.Point(216, 184);
            this.Polarity14Check.Name = "Polarity14Check";
            this.Polarity14Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity14Check.TabIndex = 89;
            this.Polarity14Check.UseVisualStyleBackColor = false;
            this.Polarity14Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity13Check
            // 
            this.Polarity13Check.AccessibleDescription = "13";
            this.Polarity13Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity13Check.Location = new System.Drawing.Point(168, 184);
            this.Polarity13Check.Name = "Polarity13Check";
            this.Polarity13Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity13Check.TabIndex = 88;
            this.Polarity13Check.UseVisualStyleBackColor = false;
            this.Polarity13Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity12Check
            // 
            this.Polarity12Check.AccessibleDescription = "12";
            this.Polarity12Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity12Check.Location = new System.Drawing.Point(120, 184);
            this.Polarity12Check.Name = "Polarity12Check";
            this.Polarity12Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity12Check.TabIndex = 87;
            this.Polarity12Check.UseVisualStyleBackColor = false;
            this.Polarity12Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity11Check
            // 
            this.Polarity11Check.AccessibleDescription = "11";
            this.Polarity11Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity11Check.Location = new System.Drawing.Point(256, 144);
            this.Polarity11Check.Name = "Polarity11Check";
            this.Polarity11Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity11Check.TabIndex = 86;
            this.Polarity11Check.UseVisualStyleBackColor = false;
            this.Polarity11Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity10Check
            // 
            this.Polarity10Check.AccessibleDescription = "10";
            this.Polarity10Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity10Check.Location = new System.Drawing.Point(216, 144);
            this.Polarity10Check.Name = "Polarity10Check";
            this.Polarity10Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity10Check.TabIndex = 85;
            this.Polarity10Check.UseVisualStyleBackColor = false;
            this.Polarity10Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity9Check
            // 
            this.Polarity9Check.AccessibleDescription = "9";
            this.Polarity9Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity9Check.Location = new System.Drawing.Point(168, 144);
            this.Polarity9Check.Name = "Polarity9Check";
            this.Polarity9Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity9Check.TabIndex = 84;
            this.Polarity9Check.UseVisualStyleBackColor = false;
            this.Polarity9Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity8Check
            // 
            this.Polarity8Check.AccessibleDescription = "8";
            this.Polarity8Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity8Check.Location = new System.Drawing.Point(120, 144);
            this.Polarity8Check.Name = "Polarity8Check";
            this.Polarity8Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity8Check.TabIndex = 83;
            this.Polarity8Check.UseVisualStyleBackColor = false;
            this.Polarity8Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity7Check
            // 
            this.Polarity7Check.AccessibleDescription = "7";
            this.Polarity7Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity7Check.Location = new System.Drawing.Point(256, 104);
            this.Polarity7Check.Name = "Polarity7Check";
            this.Polarity7Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity7Check.TabIndex = 82;
            this.Polarity7Check.UseVisualStyleBackColor = false;
            this.Polarity7Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity6Check
            // 
            this.Polarity6Check.AccessibleDescription = "6";
            this.Polarity6Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity6Check.Location = new System.Drawing.Point(216, 104);
            this.Polarity6Check.Name = "Polarity6Check";
            this.Polarity6Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity6Check.TabIndex = 81;
            this.Polarity6Check.UseVisualStyleBackColor = false;
            this.Polarity6Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity5Check
            // 
            this.Polarity5Check.AccessibleDescription = "5";
            this.Polarity5Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity5Check.Location = new System.Drawing.Point(168, 104);
            this.Polarity5Check.Name = "Polarity5Check";
            this.Polarity5Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity5Check.TabIndex = 80;
            this.Polarity5Check.UseVisualStyleBackColor = false;
            this.Polarity5Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity4Check
            // 
            this.Polarity4Check.AccessibleDescription = "4";
            this.Polarity4Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity4Check.Location = new System.Drawing.Point(120, 104);
            this.Polarity4Check.Name = "Polarity4Check";
            this.Polarity4Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity4Check.TabIndex = 79;
            this.Polarity4Check.UseVisualStyleBackColor = false;
            this.Polarity4Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity3Check
            // 
            this.Polarity3Check.AccessibleDescription = "3";
            this.Polarity3Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity3Check.Location = new System.Drawing.Point(256, 64);
            this.Polarity3Check.Name = "Polarity3Check";
            this.Polarity3Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity3Check.TabIndex = 78;
            this.Polarity3Check.UseVisualStyleBackColor = false;
            this.Polarity3Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity2Check
            // 
            this.Polarity2Check.AccessibleDescription = "2";
            this.Polarity2Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity2Check.Location = new System.Drawing.Point(216, 64);
            this.Polarity2Check.Name = "Polarity2Check";
            this.Polarity2Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity2Check.TabIndex = 77;
            this.Polarity2Check.UseVisualStyleBackColor = false;
            this.Polarity2Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // Polarity1Check
            // 
            this.Polarity1Check.AccessibleDescription = "1";
            this.Polarity1Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity1Check.Location = new System.Drawing.Point(168, 64);
            this.Polarity1Check.Name = "Polarity1Check";
            this.Polarity1Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity1Check.TabIndex = 76;
            this.Polarity1Check.UseVisualStyleBackColor = false;
            this.Polarity1Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // labelM40038
            // 
            this.labelM40038.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40038.Location = new System.Drawing.Point(256, 40);
            this.labelM40038.Name = "labelM40038";
            this.labelM40038.Size = new System.Drawing.Size(24, 24);
            this.labelM40038.TabIndex = 75;
            this.labelM40038.Text = "4";
            this.labelM40038.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40037
            // 
            this.labelM40037.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40037.Location = new System.Drawing.Point(216, 40);
            this.labelM40037.Name = "labelM40037";
            this.labelM40037.Size = new System.Drawing.Size(24, 24);
            this.labelM40037.TabIndex = 74;
            this.labelM40037.Text = "3";
            this.labelM40037.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40021
            // 
            this.labelM40021.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40021.Location = new System.Drawing.Point(168, 40);
            this.labelM40021.Name = "labelM40021";
            this.labelM40021.Size = new System.Drawing.Size(24, 24);
            this.labelM40021.TabIndex = 73;
            this.labelM40021.Text = "2";
            this.labelM40021.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40022
            // 
            this.labelM40022.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40022.Location = new System.Drawing.Point(120, 40);
            this.labelM40022.Name = "labelM40022";
            this.labelM40022.Size = new System.Drawing.Size(24, 24);
            this.labelM40022.TabIndex = 72;
            this.labelM40022.Text = "1";
            this.labelM40022.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40023
            // 
            this.labelM40023.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40023.Location = new System.Drawing.Point(0, 0);
            this.labelM40023.Name = "labelM40023";
            this.labelM40023.Size = new System.Drawing.Size(192, 22);
            this.labelM40023.TabIndex = 6;
            this.labelM40023.Text = "Digital Input Polarity";
            this.labelM40023.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40024
            // 
            this.labelM40024.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40024.Location = new System.Drawing.Point(88, 184);
            this.labelM40024.Name = "labelM40024";
            this.labelM40024.Size = new System.Drawing.Size(24, 32);
            this.labelM40024.TabIndex = 63;
            this.labelM40024.Text = "4";
            this.labelM40024.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40025
            // 
            this.labelM40025.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40025.Location = new System.Drawing.Point(88, 144);
            this.labelM40025.Name = "labelM40025";
            this.labelM40025.Size = new System.Drawing.Size(24, 32);
            this.labelM40025.TabIndex = 62;
            this.labelM40025.Text = "3";
            this.labelM40025.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40026
            // 
            this.labelM40026.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40026.Location = new System.Drawing.Point(88, 104);
            this.labelM40026.Name = "labelM40026";
            this.labelM40026.Size = new System.Drawing.Size(24, 32);
            this.labelM40026.TabIndex = 61;
            this.labelM40026.Text = "2";
            this.labelM40026.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelM40036
            // 
            this.labelM40036.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM40036.Location = new System.Drawing.Point(88, 64);
            this.labelM40036.Name = "labelM40036";
            this.labelM40036.Size = new System.Drawing.Size(24, 32);
            this.labelM40036.TabIndex = 60;
            this.labelM40036.Text = "1";
            this.labelM40036.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Polarity0Check
            // 
            this.Polarity0Check.AccessibleDescription = "0";
            this.Polarity0Check.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Polarity0Check.Location = new System.Drawing.Point(120, 64);
            this.Polarity0Check.Name = "Polarity0Check";
            this.Polarity0Check.Size = new System.Drawing.Size(16, 24);
            this.Polarity0Check.TabIndex = 21;
            this.Polarity0Check.UseVisualStyleBackColor = false;
            this.Polarity0Check.CheckedChanged += new System.EventHandler(this.PolarityCheck_CheckedChanged);
            // 
            // labelM4002
            // 
            this.labelM4002.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelM4002.Location = new System.Drawing.Point(8, 72);
            this.labelM4002.Name = "labelM4002";
            this.labelM4002.Size = new System.Drawing.Size(64, 22);
            this.labelM4002.TabIndex = 21;
            this.labelM4002.Text = "channel";
            this.labelM4002.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.AnalogInDisplay1);
            this.groupBox23.Controls.Add(this.AnalogInDisplay0);
            this.groupBox23.Controls.Add(this.DigOut0Check);
            this.groupBox23.Controls.Add(this.DigOut2Check);
            this.groupBox23.Controls.Add(this.DigOut1Check);
            this.groupBox23.Controls.Add(this.DigInLed3);
            this.groupBox23.Controls.Add(this.DigInLed1);
            this.groupBox23.Controls.Add(this.DigInLed0);
            this.groupBox23.Controls.Add(this.DigOut3Check);
            this.groupBox23.Controls.Add(this.AnalogOut0Edit);
            this.groupBox23.Controls.Add(this.DigInLed2);
            this.groupBox23.Controls.Add(this.labelM40040);
            this.groupBox23.Controls.Add(this.labelM40045);
            this.groupBox23.Controls.Add(this.DisplayChannel1CheckBox);
            this.groupBox23.Controls.Add(this.DisplayChannel2CheckBox);
            this.groupBox23.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox23.Location = new System.Drawing.Point(3, 3);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(312, 104);
            this.groupBox23.TabIndex = 83;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "Channel 1";
            // 
            // AnalogInDisplay1
            // 
            this.AnalogInDisplay1.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogInDisplay1.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogInDisplay1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay1.Location = new System.Drawing.Point(64, 72);
            this.AnalogInDisplay1.Name = "AnalogInDisplay1";
            this.AnalogInDisplay1.Size = new System.Drawing.Size(80, 25);
            this.AnalogInDisplay1.TabIndex = 24;
            this.AnalogInDisplay1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // AnalogInDisplay0
            // 
            this.AnalogInDisplay0.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay0.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogInDisplay0.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogInDisplay0.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay0.Location = new System.Drawing.Point(64, 48);
            this.AnalogInDisplay0.Name = "AnalogInDisplay0";
            this.AnalogInDisplay0.Size = new System.Drawing.Size(80, 25);
            this.AnalogInDisplay0.TabIndex = 23;
            this.AnalogInDisplay0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DigOut0Check
            // 
            this.DigOut0Check.AccessibleDescription = "0";
            this.DigOut0Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut0Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut0Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut0Check.Location = new System.Drawing.Point(192, 40);
            this.DigOut0Check.Name = "DigOut0Check";
            this.DigOut0Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut0Check.TabIndex = 71;
            this.DigOut0Check.Text = "1";
            this.DigOut0Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigOut2Check
            // 
            this.DigOut2Check.AccessibleDescription = "2";
            this.DigOut2Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut2Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut2Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut2Check.Location = new System.Drawing.Point(248, 40);
            this.DigOut2Check.Name = "DigOut2Check";
            this.DigOut2Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut2Check.TabIndex = 75;
            this.DigOut2Check.Text = "3";
            this.DigOut2Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigOut1Check
            // 
            this.DigOut1Check.AccessibleDescription = "1";
            this.DigOut1Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut1Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut1Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut1Check.Location = new System.Drawing.Point(192, 64);
            this.DigOut1Check.Name = "DigOut1Check";
            this.DigOut1Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut1Check.TabIndex = 73;
            this.DigOut1Check.Text = "2";
            this.DigOut1Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigInLed3
            // 
            this.DigInLed3.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed3.Location = new System.Drawing.Point(280, 64);
            this.DigInLed3.Name = "DigInLed3";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed3)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed3.Size = new System.Drawing.Size(24, 24);
            this.DigInLed3.TabIndex = 82;
            // 
            // DigInLed1
            // 
            this.DigInLed1.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed1.Location = new System.Drawing.Point(224, 64);
            this.DigInLed1.Name = "DigInLed1";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed1)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed1.Size = new System.Drawing.Size(24, 24);
            this.DigInLed1.TabIndex = 80;
            // 
            // DigInLed0
            // 
            this.DigInLed0.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed0.Location = new System.Drawing.Point(224, 40);
            this.DigInLed0.Name = "DigInLed0";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed0)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed0.Size = new System.Drawing.Size(24, 24);
            this.DigInLed0.TabIndex = 78;
            // 
            // DigOut3Check
            // 
            this.DigOut3Check.AccessibleDescription = "3";
            this.DigOut3Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut3Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut3Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut3Check.Location = new System.Drawing.Point(248, 64);
            this.DigOut3Check.Name = "DigOut3Check";
            this.DigOut3Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut3Check.TabIndex = 77;
            this.DigOut3Check.Text = "4";
            this.DigOut3Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // AnalogOut0Edit
            // 
            this.AnalogOut0Edit.AccessibleDescription = "0";
            this.AnalogOut0Edit.BackColor = System.Drawing.Color.White;
            this.AnalogOut0Edit.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogOut0Edit.ForeColor = System.Drawing.Color.Black;
            this.AnalogOut0Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogOut0Edit.Location = new System.Drawing.Point(64, 24);
            this.AnalogOut0Edit.Name = "AnalogOut0Edit";
            this.AnalogOut0Edit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.AnalogOut0Edit.Size = new System.Drawing.Size(80, 25);
            this.AnalogOut0Edit.TabIndex = 23;
            this.AnalogOut0Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AnalogOut0Edit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.AnaOut_AfterChangeValue);
            // 
            // DigInLed2
            // 
            this.DigInLed2.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed2.Location = new System.Drawing.Point(280, 40);
            this.DigInLed2.Name = "DigInLed2";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed2)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed2.Size = new System.Drawing.Size(24, 24);
            this.DigInLed2.TabIndex = 80;
            // 
            // labelM40040
            // 
            this.labelM40040.Location = new System.Drawing.Point(4, 24);
            this.labelM40040.Name = "labelM40040";
            this.labelM40040.Size = new System.Drawing.Size(56, 16);
            this.labelM40040.TabIndex = 85;
            this.labelM40040.Text = "analog";
            // 
            // labelM40045
            // 
            this.labelM40045.Location = new System.Drawing.Point(152, 24);
            this.labelM40045.Name = "labelM40045";
            this.labelM40045.Size = new System.Drawing.Size(48, 16);
            this.labelM40045.TabIndex = 86;
            this.labelM40045.Text = "digital";
            // 
            // DisplayChannel1CheckBox
            // 
            this.DisplayChannel1CheckBox.AccessibleDescription = "0";
            this.DisplayChannel1CheckBox.BackColor = System.Drawing.Color.Blue;
            this.DisplayChannel1CheckBox.Checked = true;
            this.DisplayChannel1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel1CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DisplayChannel1CheckBox.ForeColor = System.Drawing.Color.White;
            this.DisplayChannel1CheckBox.Location = new System.Drawing.Point(24, 48);
            this.DisplayChannel1CheckBox.Name = "DisplayChannel1CheckBox";
            this.DisplayChannel1CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel1CheckBox.TabIndex = 88;
            this.DisplayChannel1CheckBox.Text = "1";
            this.DisplayChannel1CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel1CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // DisplayChannel2CheckBox
            // 
            this.DisplayChannel2CheckBox.AccessibleDescription = "1";
            this.DisplayChannel2CheckBox.BackColor = System.Drawing.Color.Lime;
            this.DisplayChannel2CheckBox.Checked = true;
            this.DisplayChannel2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel2CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DisplayChannel2CheckBox.ForeColor = System.Drawing.Color.Black;
            this.DisplayChannel2CheckBox.Location = new System.Drawing.Point(24, 72);
            this.DisplayChannel2CheckBox.Name = "DisplayChannel2CheckBox";
            this.DisplayChannel2CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel2CheckBox.TabIndex = 87;
            this.DisplayChannel2CheckBox.Text = "2";
            this.DisplayChannel2CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel2CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.DisplayChannel4CheckBox);
            this.groupBox21.Controls.Add(this.DisplayChannel3CheckBox);
            this.groupBox21.Controls.Add(this.AnalogInDisplay3);
            this.groupBox21.Controls.Add(this.AnalogInDisplay2);
            this.groupBox21.Controls.Add(this.DigOut4Check);
            this.groupBox21.Controls.Add(this.DigOut6Check);
            this.groupBox21.Controls.Add(this.DigOut5Check);
            this.groupBox21.Controls.Add(this.DigInLed7);
            this.groupBox21.Controls.Add(this.DigInLed5);
            this.groupBox21.Controls.Add(this.DigInLed4);
            this.groupBox21.Controls.Add(this.DigOut7Check);
            this.groupBox21.Controls.Add(this.AnalogOut1Edit);
            this.groupBox21.Controls.Add(this.DigInLed6);
            this.groupBox21.Controls.Add(this.labelM40027);
            this.groupBox21.Controls.Add(this.labelM40028);
            this.groupBox21.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox21.Location = new System.Drawing.Point(3, 113);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(312, 104);
            this.groupBox21.TabIndex = 84;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Channel 2";
            // 
            // DisplayChannel4CheckBox
            // 
            this.DisplayChannel4CheckBox.AccessibleDescription = "3";
            this.DisplayChannel4CheckBox.BackColor = System.Drawing.Color.Yellow;
            this.DisplayChannel4CheckBox.Checked = true;
            this.DisplayChannel4CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel4CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DisplayChannel4CheckBox.ForeColor = System.Drawing.Color.Black;
            this.DisplayChannel4CheckBox.Location = new System.Drawing.Point(24, 72);
            this.DisplayChannel4CheckBox.Name = "DisplayChannel4CheckBox";
            this.DisplayChannel4CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel4CheckBox.TabIndex = 88;
            this.DisplayChannel4CheckBox.Text = "2";
            this.DisplayChannel4CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel4CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // DisplayChannel3CheckBox
            // 
            this.DisplayChannel3CheckBox.AccessibleDescription = "2";
            this.DisplayChannel3CheckBox.BackColor = System.Drawing.Color.Red;
            this.DisplayChannel3CheckBox.Checked = true;
            this.DisplayChannel3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel3CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DisplayChannel3CheckBox.ForeColor = System.Drawing.Color.White;
            this.DisplayChannel3CheckBox.Location = new System.Drawing.Point(24, 48);
            this.DisplayChannel3CheckBox.Name = "DisplayChannel3CheckBox";
            this.DisplayChannel3CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel3CheckBox.TabIndex = 87;
            this.DisplayChannel3CheckBox.Text = "1";
            this.DisplayChannel3CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel3CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // AnalogInDisplay3
            // 
            this.AnalogInDisplay3.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogInDisplay3.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogInDisplay3.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay3.Location = new System.Drawing.Point(64, 72);
            this.AnalogInDisplay3.Name = "AnalogInDisplay3";
            this.AnalogInDisplay3.Size = new System.Drawing.Size(80, 25);
            this.AnalogInDisplay3.TabIndex = 24;
            this.AnalogInDisplay3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // AnalogInDisplay2
            // 
            this.AnalogInDisplay2.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogInDisplay2.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogInDisplay2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay2.Location = new System.Drawing.Point(64, 48);
            this.AnalogInDisplay2.Name = "AnalogInDisplay2";
            this.AnalogInDisplay2.Size = new System.Drawing.Size(80, 25);
            this.AnalogInDisplay2.TabIndex = 23;
            this.AnalogInDisplay2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DigOut4Check
            // 
            this.DigOut4Check.AccessibleDescription = "4";
            this.DigOut4Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut4Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut4Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut4Check.Location = new System.Drawing.Point(192, 40);
            this.DigOut4Check.Name = "DigOut4Check";
            this.DigOut4Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut4Check.TabIndex = 71;
            this.DigOut4Check.Text = "1";
            this.DigOut4Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigOut6Check
            // 
            this.DigOut6Check.AccessibleDescription = "6";
            this.DigOut6Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut6Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut6Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut6Check.Location = new System.Drawing.Point(248, 40);
            this.DigOut6Check.Name = "DigOut6Check";
            this.DigOut6Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut6Check.TabIndex = 75;
            this.DigOut6Check.Text = "3";
            this.DigOut6Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigOut5Check
            // 
            this.DigOut5Check.AccessibleDescription = "5";
            this.DigOut5Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut5Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut5Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut5Check.Location = new System.Drawing.Point(192, 64);
            this.DigOut5Check.Name = "DigOut5Check";
            this.DigOut5Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut5Check.TabIndex = 73;
            this.DigOut5Check.Text = "2";
            this.DigOut5Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigInLed7
            // 
            this.DigInLed7.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed7.Location = new System.Drawing.Point(280, 64);
            this.DigInLed7.Name = "DigInLed7";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed7)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed7.Size = new System.Drawing.Size(24, 24);
            this.DigInLed7.TabIndex = 82;
            // 
            // DigInLed5
            // 
            this.DigInLed5.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed5.Location = new System.Drawing.Point(224, 64);
            this.DigInLed5.Name = "DigInLed5";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed5)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed5.Size = new System.Drawing.Size(24, 24);
            this.DigInLed5.TabIndex = 80;
            // 
            // DigInLed4
            // 
            this.DigInLed4.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed4.Location = new System.Drawing.Point(224, 40);
            this.DigInLed4.Name = "DigInLed4";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed4)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed4.Size = new System.Drawing.Size(24, 24);
            this.DigInLed4.TabIndex = 78;
            // 
            // DigOut7Check
            // 
            this.DigOut7Check.AccessibleDescription = "7";
            this.DigOut7Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut7Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut7Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut7Check.Location = new System.Drawing.Point(248, 64);
            this.DigOut7Check.Name = "DigOut7Check";
            this.DigOut7Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut7Check.TabIndex = 77;
            this.DigOut7Check.Text = "4";
            this.DigOut7Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // AnalogOut1Edit
            // 
            this.AnalogOut1Edit.AccessibleDescription = "1";
            this.AnalogOut1Edit.BackColor = System.Drawing.Color.White;
            this.AnalogOut1Edit.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogOut1Edit.ForeColor = System.Drawing.Color.Black;
            this.AnalogOut1Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogOut1Edit.Location = new System.Drawing.Point(64, 24);
            this.AnalogOut1Edit.Name = "AnalogOut1Edit";
            this.AnalogOut1Edit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.AnalogOut1Edit.Size = new System.Drawing.Size(80, 25);
            this.AnalogOut1Edit.TabIndex = 23;
            this.AnalogOut1Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AnalogOut1Edit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.AnaOut_AfterChangeValue);
            // 
            // DigInLed6
            // 
            this.DigInLed6.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed6.Location = new System.Drawing.Point(280, 40);
            this.DigInLed6.Name = "DigInLed6";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed6)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed6.Size = new System.Drawing.Size(24, 24);
            this.DigInLed6.TabIndex = 80;
            // 
            // labelM40027
            // 
            this.labelM40027.Location = new System.Drawing.Point(4, 24);
            this.labelM40027.Name = "labelM40027";
            this.labelM40027.Size = new System.Drawing.Size(56, 16);
            this.labelM40027.TabIndex = 85;
            this.labelM40027.Text = "analog";
            // 
            // labelM40028
            // 
            this.labelM40028.Location = new System.Drawing.Point(152, 24);
            this.labelM40028.Name = "labelM40028";
            this.labelM40028.Size = new System.Drawing.Size(48, 16);
            this.labelM40028.TabIndex = 86;
            this.labelM40028.Text = "digital";
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.DisplayChannel6CheckBox);
            this.groupBox22.Controls.Add(this.DisplayChannel5CheckBox);
            this.groupBox22.Controls.Add(this.AnalogInDisplay5);
            this.groupBox22.Controls.Add(this.AnalogInDisplay4);
            this.groupBox22.Controls.Add(this.DigOut8Check);
            this.groupBox22.Controls.Add(this.DigOut10Check);
            this.groupBox22.Controls.Add(this.DigOut9Check);
            this.groupBox22.Controls.Add(this.DigInLed11);
            this.groupBox22.Controls.Add(this.DigInLed9);
            this.groupBox22.Controls.Add(this.DigInLed8);
            this.groupBox22.Controls.Add(this.DigOut11Check);
            this.groupBox22.Controls.Add(this.AnalogOut2Edit);
            this.groupBox22.Controls.Add(this.DigInLed10);
            this.groupBox22.Controls.Add(this.labelM40046);
            this.groupBox22.Controls.Add(this.labelM40047);
            this.groupBox22.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox22.Location = new System.Drawing.Point(3, 223);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(312, 104);
            this.groupBox22.TabIndex = 85;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Channel 3";
            // 
            // DisplayChannel6CheckBox
            // 
            this.DisplayChannel6CheckBox.AccessibleDescription = "5";
            this.DisplayChannel6CheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.DisplayChannel6CheckBox.Checked = true;
            this.DisplayChannel6CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel6CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DisplayChannel6CheckBox.ForeColor = System.Drawing.Color.Black;
            this.DisplayChannel6CheckBox.Location = new System.Drawing.Point(24, 72);
            this.DisplayChannel6CheckBox.Name = "DisplayChannel6CheckBox";
            this.DisplayChannel6CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel6CheckBox.TabIndex = 90;
            this.DisplayChannel6CheckBox.Text = "2";
            this.DisplayChannel6CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel6CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // DisplayChannel5CheckBox
            // 
            this.DisplayChannel5CheckBox.AccessibleDescription = "4";
            this.DisplayChannel5CheckBox.BackColor = System.Drawing.Color.Magenta;
            this.DisplayChannel5CheckBox.Checked = true;
            this.DisplayChannel5CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel5CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DisplayChannel5CheckBox.ForeColor = System.Drawing.Color.White;
            this.DisplayChannel5CheckBox.Location = new System.Drawing.Point(24, 48);
            this.DisplayChannel5CheckBox.Name = "DisplayChannel5CheckBox";
            this.DisplayChannel5CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel5CheckBox.TabIndex = 89;
            this.DisplayChannel5CheckBox.Text = "1";
            this.DisplayChannel5CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel5CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // AnalogInDisplay5
            // 
            this.AnalogInDisplay5.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay5.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogInDisplay5.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay5.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogInDisplay5.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay5.Location = new System.Drawing.Point(64, 72);
            this.AnalogInDisplay5.Name = "AnalogInDisplay5";
            this.AnalogInDisplay5.Size = new System.Drawing.Size(80, 25);
            this.AnalogInDisplay5.TabIndex = 24;
            this.AnalogInDisplay5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // AnalogInDisplay4
            // 
            this.AnalogInDisplay4.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay4.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogInDisplay4.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay4.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogInDisplay4.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay4.Location = new System.Drawing.Point(64, 48);
            this.AnalogInDisplay4.Name = "AnalogInDisplay4";
            this.AnalogInDisplay4.Size = new System.Drawing.Size(80, 25);
            this.AnalogInDisplay4.TabIndex = 23;
            this.AnalogInDisplay4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DigOut8Check
            // 
            this.DigOut8Check.AccessibleDescription = "8";
            this.DigOut8Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut8Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut8Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut8Check.Location = new System.Drawing.Point(192, 40);
            this.DigOut8Check.Name = "DigOut8Check";
            this.DigOut8Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut8Check.TabIndex = 71;
            this.DigOut8Check.Text = "1";
            this.DigOut8Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigOut10Check
            // 
            this.DigOut10Check.AccessibleDescription = "10";
            this.DigOut10Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut10Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut10Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut10Check.Location = new System.Drawing.Point(248, 40);
            this.DigOut10Check.Name = "DigOut10Check";
            this.DigOut10Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut10Check.TabIndex = 75;
            this.DigOut10Check.Text = "3";
            this.DigOut10Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigOut9Check
            // 
            this.DigOut9Check.AccessibleDescription = "9";
            this.DigOut9Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut9Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut9Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut9Check.Location = new System.Drawing.Point(192, 64);
            this.DigOut9Check.Name = "DigOut9Check";
            this.DigOut9Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut9Check.TabIndex = 73;
            this.DigOut9Check.Text = "2";
            this.DigOut9Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigInLed11
            // 
            this.DigInLed11.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed11.Location = new System.Drawing.Point(280, 64);
            this.DigInLed11.Name = "DigInLed11";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed11)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed11.Size = new System.Drawing.Size(24, 24);
            this.DigInLed11.TabIndex = 82;
            // 
            // DigInLed9
            // 
            this.DigInLed9.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed9.Location = new System.Drawing.Point(224, 64);
            this.DigInLed9.Name = "DigInLed9";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed9)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed9.Size = new System.Drawing.Size(24, 24);
            this.DigInLed9.TabIndex = 80;
            // 
            // DigInLed8
            // 
            this.DigInLed8.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed8.Location = new System.Drawing.Point(224, 40);
            this.DigInLed8.Name = "DigInLed8";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed8)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed8.Size = new System.Drawing.Size(24, 24);
            this.DigInLed8.TabIndex = 78;
            // 
            // DigOut11Check
            // 
            this.DigOut11Check.AccessibleDescription = "11";
            this.DigOut11Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut11Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut11Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut11Check.Location = new System.Drawing.Point(248, 64);
            this.DigOut11Check.Name = "DigOut11Check";
            this.DigOut11Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut11Check.TabIndex = 77;
            this.DigOut11Check.Text = "4";
            this.DigOut11Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // AnalogOut2Edit
            // 
            this.AnalogOut2Edit.AccessibleDescription = "2";
            this.AnalogOut2Edit.BackColor = System.Drawing.Color.White;
            this.AnalogOut2Edit.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogOut2Edit.ForeColor = System.Drawing.Color.Black;
            this.AnalogOut2Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogOut2Edit.Location = new System.Drawing.Point(64, 24);
            this.AnalogOut2Edit.Name = "AnalogOut2Edit";
            this.AnalogOut2Edit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.AnalogOut2Edit.Size = new System.Drawing.Size(80, 25);
            this.AnalogOut2Edit.TabIndex = 23;
            this.AnalogOut2Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AnalogOut2Edit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.AnaOut_AfterChangeValue);
            // 
            // DigInLed10
            // 
            this.DigInLed10.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed10.Location = new System.Drawing.Point(280, 40);
            this.DigInLed10.Name = "DigInLed10";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed10)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed10.Size = new System.Drawing.Size(24, 24);
            this.DigInLed10.TabIndex = 80;
            // 
            // labelM40046
            // 
            this.labelM40046.Location = new System.Drawing.Point(4, 24);
            this.labelM40046.Name = "labelM40046";
            this.labelM40046.Size = new System.Drawing.Size(56, 16);
            this.labelM40046.TabIndex = 85;
            this.labelM40046.Text = "analog";
            // 
            // labelM40047
            // 
            this.labelM40047.Location = new System.Drawing.Point(152, 24);
            this.labelM40047.Name = "labelM40047";
            this.labelM40047.Size = new System.Drawing.Size(48, 16);
            this.labelM40047.TabIndex = 86;
            this.labelM40047.Text = "digital";
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.DisplayChannel8CheckBox);
            this.groupBox24.Controls.Add(this.DisplayChannel7CheckBox);
            this.groupBox24.Controls.Add(this.AnalogInDisplay7);
            this.groupBox24.Controls.Add(this.AnalogInDisplay6);
            this.groupBox24.Controls.Add(this.DigOut12Check);
            this.groupBox24.Controls.Add(this.DigOut14Check);
            this.groupBox24.Controls.Add(this.DigOut13Check);
            this.groupBox24.Controls.Add(this.DigInLed15);
            this.groupBox24.Controls.Add(this.DigInLed13);
            this.groupBox24.Controls.Add(this.DigInLed12);
            this.groupBox24.Controls.Add(this.DigOut15Check);
            this.groupBox24.Controls.Add(this.AnalogOut3Edit);
            this.groupBox24.Controls.Add(this.DigInLed14);
            this.groupBox24.Controls.Add(this.labelM40050);
            this.groupBox24.Controls.Add(this.labelM40051);
            this.groupBox24.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox24.Location = new System.Drawing.Point(3, 333);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(312, 104);
            this.groupBox24.TabIndex = 86;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Channel 4";
            // 
            // DisplayChannel8CheckBox
            // 
            this.DisplayChannel8CheckBox.AccessibleDescription = "7";
            this.DisplayChannel8CheckBox.BackColor = System.Drawing.Color.White;
            this.DisplayChannel8CheckBox.Checked = true;
            this.DisplayChannel8CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel8CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DisplayChannel8CheckBox.ForeColor = System.Drawing.Color.Black;
            this.DisplayChannel8CheckBox.Location = new System.Drawing.Point(24, 72);
            this.DisplayChannel8CheckBox.Name = "DisplayChannel8CheckBox";
            this.DisplayChannel8CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel8CheckBox.TabIndex = 90;
            this.DisplayChannel8CheckBox.Text = "2";
            this.DisplayChannel8CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel8CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // DisplayChannel7CheckBox
            // 
            this.DisplayChannel7CheckBox.AccessibleDescription = "6";
            this.DisplayChannel7CheckBox.BackColor = System.Drawing.Color.Olive;
            this.DisplayChannel7CheckBox.Checked = true;
            this.DisplayChannel7CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel7CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DisplayChannel7CheckBox.ForeColor = System.Drawing.Color.White;
            this.DisplayChannel7CheckBox.Location = new System.Drawing.Point(24, 48);
            this.DisplayChannel7CheckBox.Name = "DisplayChannel7CheckBox";
            this.DisplayChannel7CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel7CheckBox.TabIndex = 89;
            this.DisplayChannel7CheckBox.Text = "1";
            this.DisplayChannel7CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel7CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // AnalogInDisplay7
            // 
            this.AnalogInDisplay7.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay7.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogInDisplay7.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay7.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogInDisplay7.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay7.Location = new System.Drawing.Point(64, 72);
            this.AnalogInDisplay7.Name = "AnalogInDisplay7";
            this.AnalogInDisplay7.Size = new System.Drawing.Size(80, 25);
            this.AnalogInDisplay7.TabIndex = 24;
            this.AnalogInDisplay7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // AnalogInDisplay6
            // 
            this.AnalogInDisplay6.BackColor = System.Drawing.Color.Black;
            this.AnalogInDisplay6.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogInDisplay6.ForeColor = System.Drawing.Color.Lime;
            this.AnalogInDisplay6.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogInDisplay6.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.AnalogInDisplay6.Location = new System.Drawing.Point(64, 48);
            this.AnalogInDisplay6.Name = "AnalogInDisplay6";
            this.AnalogInDisplay6.Size = new System.Drawing.Size(80, 25);
            this.AnalogInDisplay6.TabIndex = 23;
            this.AnalogInDisplay6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DigOut12Check
            // 
            this.DigOut12Check.AccessibleDescription = "12";
            this.DigOut12Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut12Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut12Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut12Check.Location = new System.Drawing.Point(192, 40);
            this.DigOut12Check.Name = "DigOut12Check";
            this.DigOut12Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut12Check.TabIndex = 71;
            this.DigOut12Check.Text = "1";
            this.DigOut12Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigOut14Check
            // 
            this.DigOut14Check.AccessibleDescription = "14";
            this.DigOut14Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut14Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut14Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut14Check.Location = new System.Drawing.Point(248, 40);
            this.DigOut14Check.Name = "DigOut14Check";
            this.DigOut14Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut14Check.TabIndex = 75;
            this.DigOut14Check.Text = "3";
            this.DigOut14Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigOut13Check
            // 
            this.DigOut13Check.AccessibleDescription = "13";
            this.DigOut13Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut13Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut13Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut13Check.Location = new System.Drawing.Point(192, 64);
            this.DigOut13Check.Name = "DigOut13Check";
            this.DigOut13Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut13Check.TabIndex = 73;
            this.DigOut13Check.Text = "2";
            this.DigOut13Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // DigInLed15
            // 
            this.DigInLed15.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed15.Location = new System.Drawing.Point(280, 64);
            this.DigInLed15.Name = "DigInLed15";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed15)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed15.Size = new System.Drawing.Size(24, 24);
            this.DigInLed15.TabIndex = 82;
            // 
            // DigInLed13
            // 
            this.DigInLed13.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed13.Location = new System.Drawing.Point(224, 64);
            this.DigInLed13.Name = "DigInLed13";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed13)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed13.Size = new System.Drawing.Size(24, 24);
            this.DigInLed13.TabIndex = 80;
            // 
            // DigInLed12
            // 
            this.DigInLed12.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed12.Location = new System.Drawing.Point(224, 40);
            this.DigInLed12.Name = "DigInLed12";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed12)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed12.Size = new System.Drawing.Size(24, 24);
            this.DigInLed12.TabIndex = 78;
            // 
            // DigOut15Check
            // 
            this.DigOut15Check.AccessibleDescription = "15";
            this.DigOut15Check.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DigOut15Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DigOut15Check.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.DigOut15Check.Location = new System.Drawing.Point(248, 64);
            this.DigOut15Check.Name = "DigOut15Check";
            this.DigOut15Check.Size = new System.Drawing.Size(32, 24);
            this.DigOut15Check.TabIndex = 77;
            this.DigOut15Check.Text = "4";
            this.DigOut15Check.CheckedChanged += new System.EventHandler(this.DigOutCheck_CheckedChanged);
            // 
            // AnalogOut3Edit
            // 
            this.AnalogOut3Edit.AccessibleDescription = "3";
            this.AnalogOut3Edit.BackColor = System.Drawing.Color.White;
            this.AnalogOut3Edit.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.AnalogOut3Edit.ForeColor = System.Drawing.Color.Black;
            this.AnalogOut3Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.AnalogOut3Edit.Location = new System.Drawing.Point(64, 24);
            this.AnalogOut3Edit.Name = "AnalogOut3Edit";
            this.AnalogOut3Edit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.AnalogOut3Edit.Size = new System.Drawing.Size(80, 25);
            this.AnalogOut3Edit.TabIndex = 23;
            this.AnalogOut3Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AnalogOut3Edit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.AnaOut_AfterChangeValue);
            // 
            // DigInLed14
            // 
            this.DigInLed14.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DigInLed14.Location = new System.Drawing.Point(280, 40);
            this.DigInLed14.Name = "DigInLed14";
            ((NationalInstruments.UI.WindowsForms.Boolean)(this.DigInLed14)).OffColor = System.Drawing.Color.DarkGray;
            this.DigInLed14.Size = new System.Drawing.Size(24, 24);
            this.DigInLed14.TabIndex = 80;
            // 
            // labelM40050
            // 
            this.labelM40050.Location = new System.Drawing.Point(4, 24);
            this.labelM40050.Name = "labelM40050";
            this.labelM40050.Size = new System.Drawing.Size(56, 16);
            this.labelM40050.TabIndex = 85;
            this.labelM40050.Text = "analog";
            // 
            // labelM40051
            // 
            this.labelM40051.Location = new System.Drawing.Point(152, 24);
            this.labelM40051.Name = "labelM40051";
            this.labelM40051.Size = new System.Drawing.Size(48, 16);
            this.labelM40051.TabIndex = 86;
            this.labelM40051.Text = "digital";
            // 
            // DataGraph
            // 
            this.DataGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGraph.Location = new System.Drawing.Point(0, 0);
            this.DataGraph.Margin = new System.Windows.Forms.Padding(0);
            this.DataGraph.Name = "DataGraph";
            this.DataGraph.PlotAreaBorder = NationalInstruments.UI.Border.Solid;
            this.DataGraph.PlotAreaImage = ((System.Drawing.Image)(resources.GetObject("DataGraph.PlotAreaImage")));
            this.DataGraph.PlotAreaImageAlignment = NationalInstruments.UI.ImageAlignment.Center;
            this.DataGraph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot1,
            this.waveformPlot2,
            this.waveformPlot3,
            this.waveformPlot4,
            this.waveformPlot5,
            this.waveformPlot6,
            this.waveformPlot7,
            this.waveformPlot8});
            this.DataGraph.Size = new System.Drawing.Size(532, 468);
            this.DataGraph.TabIndex = 87;
            this.DataGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.DataGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // waveformPlot1
            // 
            this.waveformPlot1.LineColor = System.Drawing.Color.Blue;
            this.waveformPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.ApplicationColor;
            this.waveformPlot1.XAxis = this.xAxis1;
            this.waveformPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.AutoMinorDivisionFrequency = 5;
            this.xAxis1.MajorDivisions.GridColor = System.Drawing.Color.Silver;
            this.xAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.xAxis1.MajorDivisions.TickLength = 1F;
            this.xAxis1.MajorDivisions.TickVisible = false;
            this.xAxis1.Range = new NationalInstruments.UI.Range(0, 5);
            // 
            // yAxis1
            // 
            this.yAxis1.MajorDivisions.GridColor = System.Drawing.Color.Silver;
            this.yAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxis1.MajorDivisions.Interval = 20;
            this.yAxis1.MajorDivisions.LineWidth = 0.5F;
            this.yAxis1.MajorDivisions.TickVisible = false;
            // 
            // waveformPlot2
            // 
            this.waveformPlot2.XAxis = this.xAxis1;
            this.waveformPlot2.YAxis = this.yAxis1;
            // 
            // waveformPlot3
            // 
            this.waveformPlot3.LineColor = System.Drawing.Color.Red;
            this.waveformPlot3.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.ApplicationColor;
            this.waveformPlot3.XAxis = this.xAxis1;
            this.waveformPlot3.YAxis = this.yAxis1;
            // 
            // waveformPlot4
            // 
            this.waveformPlot4.LineColor = System.Drawing.Color.Yellow;
            this.waveformPlot4.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.ApplicationColor;
            this.waveformPlot4.XAxis = this.xAxis1;
            this.waveformPlot4.YAxis = this.yAxis1;
            // 
            // waveformPlot5
            // 
            this.waveformPlot5.LineColor = System.Drawing.Color.Magenta;
            this.waveformPlot5.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.ApplicationColor;
            this.waveformPlot5.XAxis = this.xAxis1;
            this.waveformPlot5.YAxis = this.yAxis1;
            // 
            // waveformPlot6
            // 
            this.waveformPlot6.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.waveformPlot6.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.ApplicationColor;
            this.waveformPlot6.XAxis = this.xAxis1;
            this.waveformPlot6.YAxis = this.yAxis1;
            // 
            // waveformPlot7
            // 
            this.waveformPlot7.LineColor = System.Drawing.Color.Olive;
            this.waveformPlot7.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.ApplicationColor;
            this.waveformPlot7.XAxis = this.xAxis1;
            this.waveformPlot7.YAxis = this.yAxis1;
            // 
            // waveformPlot8
            // 
            this.waveformPlot8.LineColor = System.Drawing.Color.White;
            this.waveformPlot8.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.ApplicationColor;
            this.waveformPlot8.XAxis = this.xAxis1;
            this.waveformPlot8.YAxis = this.yAxis1;
            // 
            // DataBufferingLED
            // 
            this.DataBufferingLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.DataBufferingLED.Location = new System.Drawing.Point(102, 0);
            this.DataBufferingLED.Margin = new System.Windows.Forms.Padding(0);
            this.DataBufferingLED.Name = "DataBufferingLED";
            this.DataBufferingLED.Size = new System.Drawing.Size(24, 24);
            this.DataBufferingLED.TabIndex = 93;
            // 
            // DataBufferingLabel
            // 
            this.DataBufferingLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.DataBufferingLabel.Location = new System.Drawing.Point(3, 4);
            this.DataBufferingLabel.Name = "DataBufferingLabel";
            this.DataBufferingLabel.Size = new System.Drawing.Size(96, 16);
            this.DataBufferingLabel.TabIndex = 92;
            this.DataBufferingLabel.Text = "Data Buffering";
            this.DataBufferingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SavePlotButton
            // 
            this.SavePlotButton.Enabled = false;
            this.SavePlotButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SavePlotButton.Location = new System.Drawing.Point(81, 62);
            this.SavePlotButton.Name = "SavePlotButton";
            this.SavePlotButton.Size = new System.Drawing.Size(72, 24);
            this.SavePlotButton.TabIndex = 91;
            this.SavePlotButton.Text = "Save";
            this.SavePlotButton.Click += new System.EventHandler(this.SavePlotButton_Click);
            // 
            // ClearPlotButton
            // 
            this.ClearPlotButton.Enabled = false;
            this.ClearPlotButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ClearPlotButton.Location = new System.Drawing.Point(3, 62);
            this.ClearPlotButton.Name = "ClearPlotButton";
            this.ClearPlotButton.Size = new System.Drawing.Size(72, 24);
            this.ClearPlotButton.TabIndex = 89;
            this.ClearPlotButton.Text = "Clear";
            this.ClearPlotButton.Click += new System.EventHandler(this.ClearPlotButton_Click);
            // 
            // StopPlottingButton
            // 
            this.StopPlottingButton.Enabled = false;
            this.StopPlottingButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.StopPlottingButton.Location = new System.Drawing.Point(81, 33);
            this.StopPlottingButton.Name = "StopPlottingButton";
            this.StopPlottingButton.Size = new System.Drawing.Size(72, 23);
            this.StopPlottingButton.TabIndex = 90;
            this.StopPlottingButton.Text = "Stop";
            this.StopPlottingButton.Click += new System.EventHandler(this.StopPlottingButton_Click);
            // 
            // PlottingButton
            // 
            this.PlottingButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.PlottingButton.Location = new System.Drawing.Point(3, 33);
            this.PlottingButton.Name = "PlottingButton";
            this.PlottingButton.Size = new System.Drawing.Size(72, 23);
            this.PlottingButton.TabIndex = 88;
            this.PlottingButton.Text = "Start";
            this.PlottingButton.Click += new System.EventHandler(this.PlottingButton_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            this.saveFileDialog1.Filter = "VALBEZA M400 Data Files(*.csv)|*.csv";
            this.saveFileDialog1.Title = "Save VALBEZA M400 Data File";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.groupBox23);
            this.flowLayoutPanel2.Controls.Add(this.groupBox21);
            this.flowLayoutPanel2.Controls.Add(this.groupBox22);
            this.flowLayoutPanel2.Controls.Add(this.groupBox24);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(532, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.tableLayoutPanel9.SetRowSpan(this.flowLayoutPanel2, 2);
            this.flowLayoutPanel2.Size = new System.Drawing.Size(318, 440);
            this.flowLayoutPanel2.TabIndex = 94;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.PlottingButton, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.SavePlotButton, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.StopPlottingButton, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.ClearPlotButton, 0, 2);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 471);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(156, 89);
            this.tableLayoutPanel3.TabIndex = 95;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.SetColumnSpan(this.flowLayoutPanel3, 2);
            this.flowLayoutPanel3.Controls.Add(this.DataBufferingLabel);
            this.flowLayoutPanel3.Controls.Add(this.DataBufferingLED);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(126, 24);
            this.flowLayoutPanel3.TabIndex = 96;
            this.flowLayoutPanel3.WrapContents = false;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.Controls.Add(this.DataGraph, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 27);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.Size = new System.Drawing.Size(850, 582);
            this.tableLayoutPanel9.TabIndex = 96;
            // 
            // VALBEZA_M400BoardUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScrollMinSize = new System.Drawing.Size(793, 514);
            this.ClientSize = new System.Drawing.Size(858, 544);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VALBEZA_M400BoardUI";
            this.PagesTabControl.ResumeLayout(false);
            this.MainTabPage.ResumeLayout(false);
            this.DiagnosticTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch4)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox23.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogOut0Edit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed2)).EndInit();
            this.groupBox21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogOut1Edit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed6)).EndInit();
            this.groupBox22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogOut2Edit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed10)).EndInit();
            this.groupBox24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogInDisplay6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogOut3Edit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DigInLed14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataBufferingLED)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

        /// <summary>
        /// Starts recording. Samples join LogData from the next reading that gets past the
        /// throttle.
        /// </summary>
        private void PlottingButton_Click(object sender, EventArgs e)
        {
            // The flag is set on the form's thread, so readings queued after this delegate are the
            // first ones recorded.
            this.BeginInvokeSafe(delegate
            {
                _Plotting = true;
                DataBufferingLED.Value = true;
                // Start does not clear LogData, so a new recording continues after any samples
                // already kept.
                PlotButtons(true);
            });
        }

        /// <summary>
        /// Start is enabled only while stopped. Stop, Clear and Save are enabled only while
        /// recording.
        /// </summary>
        private void PlotButtons(bool plotting)
        {
            // Queued again, so it can be called from any thread, including from inside another
            // queued delegate.
            this.BeginInvokeSafe(delegate
            {
                // Start and Stop are always opposite, so a second Start cannot be pressed while
                // recording.
                PlottingButton.Enabled = !plotting;
                StopPlottingButton.Enabled = plotting;
                ClearPlotButton.Enabled = plotting;
                SavePlotButton.Enabled = plotting;
            });
        }

        /// <summary>
        /// The flag is cleared on the UI thread, the same thread that appends samples.
        /// </summary>
        private void StopPlottingButton_Click(object sender, System.EventArgs e)
        {
            this.BeginInvokeSafe(delegate
            {
                // Samples stop being added from the next queued reading on.
                _Plotting = false;
                DataBufferingLED.Value = false;
            });
            // After Stop the samples stay in LogData and on the graph, but Save and Clear are
            // disabled until Start is pressed again.
            PlotButtons(false);
        }

        private void ClearPlotButton_Click(object sender, System.EventArgs e)
        {
            // The Clear button is enabled only while recording, so new samples keep arriving right
            // after the clear.
            ClearBuffers();
        }

        /// <summary>
        /// Clears both the plots and the recorded lists, so a later save holds only samples taken
        /// after this call.
        /// </summary>
        public void ClearBuffers()
        {
            // Plots and lists are emptied in one delegate, so no sample can be appended to some
            // lists and not others in between.
            this.BeginInvokeSafe(delegate
            {
                for (int i = 0; i < Plots.Length; i++)
                {
                    // Without this, the graph would keep showing old data until the next PlotLoop
                    // pass replaced it.
                    Plots[i].ClearData();
                }
                for (int i = 0; i < LogData.Length; i++)
                {
                    LogData[i].Clear();
                }
            });
        }

		/// <summary>
		/// The index comes from AccessibleDescription, which is zero-based while the box text shows
		/// 1 or 2 within each group.
		/// </summary>
		private void DisplayChannelCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
            this.BeginInvokeSafe(delegate
            {
                int index;

                // For example DisplayChannel6CheckBox carries "5", so index 5 selects
                // waveformPlot6.
                index = Convert.ToInt32(((CheckBox)sender).AccessibleDescription);
                // PlotChecks[index] is read instead of sender, so AccessibleDescription must equal
                // the box's own slot in PlotChecks.
                Plots[index].Visible = PlotChecks[index].Checked;
            });
		}

        /// <summary>
        /// Recording pauses while the file is written so the lists stay the same length. The
        /// earlier state is restored afterwards, even after an empty buffer or a failed write.
        /// </summary>
        private void SavePlotButton_Click(object sender, System.EventArgs e)
        {
            bool wasPlotting;

            // Stored so the earlier recording state can be restored on every exit path below.
            wasPlotting = _Plotting;
            // Cleared before the dialog opens; ShowDialog still processes queued readings, and
            // those readings must not append while rows are written.
            _Plotting = false;

            // Channel 0 stands in for all lists because they always grow together.
            if (LogData[0].Count == 0)
            {
                // The error is shown without opening the dialog.
                valbezaForm.displayException(new valbezaException("Data Buffers Empty"));
                _Plotting = wasPlotting;
                return;
            }

            // A cancelled dialog skips writing and goes straight to the restore below.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.StreamWriter Writer;

                    // This StreamWriter constructor replaces any file already at that path.
                    Writer = new System.IO.StreamWriter(saveFileDialog1.FileName);
                    // Each row holds one sample from each of the eight channels, separated by
                    // commas and ended with "\n", for example "1.2,0,3.5,0,0,0,0,0".
                    for (int i = 0; i < LogData[0].Count; i++)
                    {
                        for (int j = 0; j < LogData.Length; j++)
                        {
                            // InvariantCulture keeps "." as the decimal mark, so 1.5 is written as
                            // "1.5" and not "1,5", which would add a column.
                            Writer.Write(Convert.ToString(LogData[j][i], System.Globalization.CultureInfo.InvariantCulture));
                            // Commas separate the eight values of a row, and the last value in the
                            // row ends with "\n" in their place.
                            if (j != LogData.Length - 1)
                            {
                                Writer.Write(",");
                            }
                            else
                            {
                                Writer.Write("\n");
                            }
                        }
                    }
                    // If a write throws, this Close is skipped and the error is reported instead.
                    Writer.Close();
                }
                catch (Exception ex)
                {
                    // The original exception is passed inside the new one so its detail is kept.
                    valbezaForm.displayException(new valbezaException("Could not save to file", ex));
                }
            }

            // Runs after a write, a failed write or a cancel, so Save never leaves recording
            // switched off when it was on.
            _Plotting = wasPlotting;
        }
	}
}
