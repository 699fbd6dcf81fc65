/*
 * Windows Forms panel for an M10 board: it turns user edits of outputs, ranges, polarities,
 * period, trigger points and calibration into board commands, and shows what the board reports
 * back. Board replies arrive through events wired in HookUpEvents, and every handler that touches
 * controls first moves to the UI thread with BeginInvokeSafe. The SettingValues flag separates
 * code that fills controls from real user edits, so a refresh is not sent back to the board. A
 * background thread started by InitializeThreads reads the board state once, then polls the
 * temperature every second until Shutdown clears the update flag. Optional temporary scaling
 * converts between user units and volts for the analog outputs and sets the scope range and units.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.UI;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.UI.WindowsForms;
using System.Threading;
using PrivoVan.Screen_Controls;
using CommandBarControl = System.Windows.Forms.ToolStripButton;
using PrivoVan.PSI.Boards.Test;

namespace PrivoVan.PSI.Boards.UI
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class VALBEZA_M10BoardUI : VALBEZABoardUI
	{
		/// <summary>
		/// Board this panel drives; it is given to the constructor and passed on to the base class
		/// and, in tester mode, to both tester controls.
		/// </summary>
		VALBEZA_M10Board M10;
		/// <summary>
		/// Per-channel control arrays built in the constructor; array index equals the channel or
		/// port index, so index 0 is channel 0 or port 0.
		/// </summary>
		private System.Windows.Forms.ComboBox[] RangeCombos;
		private NationalInstruments.UI.WindowsForms.NumericEdit[] AnaOuts;
		private NationalInstruments.UI.WindowsForms.NumericEdit[] AnaIns;
		private System.Windows.Forms.CheckBox[] DigOutChecks;
		private System.Windows.Forms.CheckBox[] DigInPolarities;
		private NationalInstruments.UI.WindowsForms.Led[] DigIns;

		/// <summary>
		/// Keeps UpdateLoop running; set true before the thread starts and cleared by Shutdown.
		/// </summary>
		bool update = false;
		bool deviceConfigFlag = false;
		Thread UpdateThread = null;
		/// <summary>
		/// Millisecond timestamp of the last input display refresh, used by ChannelReadback to
		/// throttle redraws to one every 200 ms.
		/// </summary>
		long updateTime = 0;
		private System.Windows.Forms.TabPage MainPage;
		private NationalInstruments.UI.WindowsForms.Switch switch4;
		private System.Windows.Forms.TabPage ConfigurationPage;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ComboBox AnaIn2RangeCombo;
		private System.Windows.Forms.ComboBox AnaIn1RangeCombo;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label117;
		private System.Windows.Forms.Label label118;
		private System.Windows.Forms.Label label2121;
		private System.Windows.Forms.Label label2122;
		private System.Windows.Forms.Label label137;
		private System.Windows.Forms.Label label138;
		private System.Windows.Forms.CheckBox Polarity0Check;
		private System.Windows.Forms.CheckBox Polarity1Check;
		private System.Windows.Forms.CheckBox Polarity2Check;
		private System.Windows.Forms.CheckBox Polarity3Check;
		private System.Windows.Forms.GroupBox groupBox23;
		private System.Windows.Forms.Label label140;
		private System.Windows.Forms.Label label145;
		private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut0Edit;
		private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay1;
		private NationalInstruments.UI.WindowsForms.NumericEdit AnalogInDisplay0;
		private System.Windows.Forms.CheckBox DigOut0Check;
		private System.Windows.Forms.CheckBox DigOut2Check;
		private System.Windows.Forms.CheckBox DigOut1Check;
		private System.Windows.Forms.CheckBox DigOut3Check;
		private NationalInstruments.UI.WindowsForms.Led DigInLed3;
		private NationalInstruments.UI.WindowsForms.Led DigInLed1;
		private NationalInstruments.UI.WindowsForms.Led DigInLed0;
		private NationalInstruments.UI.WindowsForms.Led DigInLed2;
		private System.Windows.Forms.CheckBox DisplayChannel1CheckBox;
		private System.Windows.Forms.CheckBox DisplayChannel2CheckBox;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private NationalInstruments.UI.WindowsForms.NumericEdit AnalogOut1Edit;
		private System.Windows.Forms.Label label116;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.GroupBox groupBox1116;
		private System.Windows.Forms.GroupBox groupBox115;
		private System.Windows.Forms.Label label16;
		private NationalInstruments.UI.WindowsForms.NumericEdit Temperature;
		private VALBEZA_M10BoardTester valbeZa_M10BoardTester1;
		private System.Windows.Forms.Panel calibPanel;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset1_4;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputGain1_4;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset1_3;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputGain1_3;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset1_2;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputGain1_2;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset1_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputGain1_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset2;
		private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain2;
		private NationalInstruments.UI.WindowsForms.NumericEdit OutputOffset1;
		private System.Windows.Forms.Label label217;
		private System.Windows.Forms.Label label212;
		private NationalInstruments.UI.WindowsForms.NumericEdit OutputGain1;
		private System.Windows.Forms.Label label113;
		private System.Windows.Forms.Label label110;
		private System.Windows.Forms.Label label219;
		private System.Windows.Forms.Label label218;
		private System.Windows.Forms.Button CalibrateClear;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset2_4;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputGain2_4;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset2_3;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputGain2_3;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset2_2;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputGain2_2;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputOffset2_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit InputGain2_1;
		private System.Windows.Forms.Label label115;
		private System.Windows.Forms.Label label114;
		private System.Windows.Forms.Label label112;
		private System.Windows.Forms.Label label119;
		private System.Windows.Forms.Label label2120;
		private System.Windows.Forms.Label label2123;
		private System.Windows.Forms.Label label2124;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.Label label141;
		private PrivoVan.Screen_Controls.valbezaCombo PeriodCombo;
		private PrivoVan.UI.WindowsForms.valbezaScope Scope;
		/// <summary>
		/// Local copy of the board calibration. Gain and offset edits patch one element and then
		/// send the whole structure back with Calibrate.
		/// </summary>
		private VALBEZA_M10Board.DeviceCalibration _calibration = default(VALBEZA_M10Board.DeviceCalibration);
		/// <summary>
		/// Until this is true, gain and offset edits are refused and a calibration read is
		/// requested instead, so a default structure is never sent to the board.
		/// </summary>
		private bool _calibrationValid = false;
		private System.Windows.Forms.TabControl TestTabControl;
		private System.Windows.Forms.TabPage M10TestTabPage;
		private System.Windows.Forms.TabPage GSITestTabPage;
		private GSIBoardTester gsiBoardTester1;
		private NationalInstruments.UI.WindowsForms.Led FastModeLED;
		private System.Windows.Forms.Label label166;
		private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
		private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
		private System.Windows.Forms.Label label133;
		private System.Windows.Forms.Label label161;
		private System.Windows.Forms.Button InitiateButton;
		private System.Windows.Forms.Button AbortButton;
		private System.Windows.Forms.Label label135;
		private NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
		private System.Windows.Forms.GroupBox groupBox18;
		private System.Windows.Forms.Button TriggerPointsInfiniteButton;
		private InfiniteUINT32Input TriggerPointsInput;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.FlowLayoutPanel rightLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelM6;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelM7;
		private NationalInstruments.UI.WindowsForms.NumericEdit Output_ScaleGain1;
		private NationalInstruments.UI.WindowsForms.NumericEdit Output_ScaleOffset2;
		private NationalInstruments.UI.WindowsForms.NumericEdit Output_ScaleGain2;
		private NationalInstruments.UI.WindowsForms.NumericEdit Output_ScaleOffset1;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_ScaleGain1;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_ScaleOffset1;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_ScaleGain2;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_ScaleOffset2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox Output_Units1;
		private System.Windows.Forms.TextBox Output_Units2;
		private System.Windows.Forms.TextBox Input_Units1;
		private System.Windows.Forms.TextBox Input_Units2;
		private System.Windows.Forms.Label Input2Units;
		private System.Windows.Forms.Label Output2Units;
		private System.Windows.Forms.Label Input1Units;
		private System.Windows.Forms.Label Output1Units;
		private System.Windows.Forms.CheckBox UseTemporaryScaling;
		private System.Windows.Forms.CheckBox ScaleScientific;
		private System.Windows.Forms.Button CalibrateSave;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.Button CalibrateLoad;
		private System.Windows.Forms.Label label215;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label38;
		private NationalInstruments.UI.WindowsForms.NumericEdit Anout2Ramp;
		private NationalInstruments.UI.WindowsForms.NumericEdit Anout1Ramp;
        private System.Windows.Forms.Label label37;
		private System.ComponentModel.Container components = null;

		public VALBEZA_M10BoardUI(VALBEZA_M10Board M10) : base(M10)
		{
			// InitializeComponent must run first because the arrays below reference the
			// designer-created controls.
			InitializeComponent();
			this.M10 = M10;
			this.InitiateButton.Click += new System.EventHandler(this.InitiateButton_Click);
			this.AbortButton.Click += new System.EventHandler(this.AbortButton_Click);

			RangeCombos = new ComboBox[] {AnaIn1RangeCombo, AnaIn2RangeCombo};
			AnaOuts = new NationalInstruments.UI.WindowsForms.NumericEdit[] {AnalogOut0Edit,AnalogOut1Edit};
			AnaIns = new NationalInstruments.UI.WindowsForms.NumericEdit[] {AnalogInDisplay0, AnalogInDisplay1};
			DigOutChecks = new CheckBox[] {DigOut0Check, DigOut1Check, DigOut2Check, DigOut3Check};
			DigIns = new NationalInstruments.UI.WindowsForms.Led[] {DigInLed0, DigInLed1, DigInLed2, DigInLed3};
			DigInPolarities = new CheckBox[] {Polarity0Check, Polarity1Check, Polarity2Check, Polarity3Check};
			// Only in tester mode are the tester controls given the board, and only then is the
			// GSI tester enabled.
			if(PSI.PSIApp.TesterMode)
			{
				this.valbeZa_M10BoardTester1.SetM10(this.M10);
				this.gsiBoardTester1.SetM10(this.M10);
				((Control)this.gsiBoardTester1).Enabled = true;
			}
			LoadCalibration();
			SetUnits();
			// Two scope channels with a default range of ±10, matching the volt units SetUnits
			// picks when temporary scaling is off.
			Scope.Initialize(2, PlotMode.Displacement);
			Scope.SetRange(-10, 10);
            AllowFpgaLoading();
		}

		protected override void HookUpEvents()
		{
			// Each subscription here has a matching removal in UnhookEvents. Removal works with a
			// new delegate instance because delegates compare equal by target and method.
			M10.DeviceStatusIn += new VALBEZA_M10Board.DeviceStatusInDelegate(M10_StatusIn);
			M10.DeviceIOIn += new VALBEZA_M10Board.DeviceIOInDelegate(this.ChannelReadback);
			M10.DeviceOutputIn += new VALBEZA_M10Board.GetOutputDelegate(this.M10_DeviceOutputIn);
			M10.DeviceConfigurationIn += new VALBEZA_M10Board.GetConfigurationDelegate(this.M10_DeviceConfigurationIn);
			M10.DeviceValueIn += new VALBEZA_M10Board.GetValueDelegate(this.M10_DeviceValueIn);
			M10.DeviceCalibrationIn += new VALBEZA_M10Board.GetCalibrationDelegate(this.M10_DeviceCalibrationIn);
			
			M10.SetAnalogIn += new VALBEZABoard.CommandReceived(M10_SetAnalogIn);
			M10.GetTemperatureIn += new VALBEZABoard.DataIn(M10_GetTemperatureIn);
            M10.SetRangeIn += new VALBEZABoard.CommandReceived(M10_SetRangeIn);
			
			M10.CalibrateIn += new VALBEZABoard.CommandReceived(M10_CalibrateIn);
			M10.SetPeriodIn += new VALBEZABoard.CommandReceived(M10_SetPeriodIn);
			base.HookUpEvents();
		}

		protected override void UnhookEvents()
		{
			// Must mirror HookUpEvents one for one; any handler left attached would keep calling
			// into this panel after it is unhooked.
			M10.DeviceStatusIn -= new VALBEZA_M10Board.DeviceStatusInDelegate(M10_StatusIn);
			M10.DeviceIOIn -= new VALBEZA_M10Board.DeviceIOInDelegate(this.ChannelReadback);
			M10.DeviceOutputIn -= new VALBEZA_M10Board.GetOutputDelegate(this.M10_DeviceOutputIn);
			M10.DeviceConfigurationIn -= new VALBEZA_M10Board.GetConfigurationDelegate(this.M10_DeviceConfigurationIn);
			M10.DeviceValueIn -= new VALBEZA_M10Board.GetValueDelegate(this.M10_DeviceValueIn);
			M10.DeviceCalibrationIn -= new VALBEZA_M10Board.GetCalibrationDelegate(this.M10_DeviceCalibrationIn);
			
			M10.SetAnalogIn -= new PrivoVan.PSI.PSIElement.CommandReceived(M10_SetAnalogIn);
			M10.GetTemperatureIn -= new PrivoVan.PSI.PSIElement.DataIn(M10_GetTemperatureIn);
            M10.SetRangeIn -= new VALBEZABoard.CommandReceived(M10_SetRangeIn);
			
			M10.CalibrateIn -= new VALBEZABoard.CommandReceived(M10_CalibrateIn);
			M10.SetPeriodIn -= new VALBEZABoard.CommandReceived(M10_SetPeriodIn);
			base.UnhookEvents();
		}

        private void M10_SetRangeIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // A successful range change alters the configuration, so it is read back synchronously
            // and the combos then show what the board really applied.
            if (errorCode == VALBEZABoard.ErrorCodes.NONE)
            {
                M10.GetConfiguration(PSIMessageConcurrency.SYNCHRONOUS, PSI.Loops.PSIMessagePriority.NORMAL);
            }
        }

		private void M10_SetPeriodIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// On a failed period change the output state is reread so the period control goes back
			// to the value the board kept.
			if(errorCode != VALBEZABoard.ErrorCodes.NONE)
			{
				M10.GetOutput(PSI.PSIMessageConcurrency.SYNCHRONOUS, PSI.Loops.PSIMessagePriority.NORMAL);
			}
		}

		
		private void M10_GetTemperatureIn(VALBEZABoard.ErrorCodes errorCode, float data)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.NONE)
			{
				this.BeginInvokeSafe(new MethodInvoker( 
					delegate
					{
						// Rounds to one decimal by adding 0.5 to the tenths and casting to int,
						// which cuts toward zero: 23.46 becomes 234.6+0.5=235.1, then 235, shown
						// as 23.5.
						Temperature.Value = (float)(int)((data*10+0.5f))/10;
					}));
			}
		}

		private void M10_SetAnalogIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// After a rejected analog command the outputs are reread so the edit boxes show the
			// board's real values again.
			if(errorCode != VALBEZABoard.ErrorCodes.NONE)
			{
				M10.GetOutput(PrivoVan.PSI.PSIMessageConcurrency.SYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.NORMAL);
			}
		}

		private void M10_DeviceValueIn(VALBEZA_M10Board.DeviceValue value)
		{
			this.BeginInvokeSafe(new MethodInvoker(
				delegate
				{
					SetValue(value);
				}));
		}

		private void M10_DeviceConfigurationIn(VALBEZA_M10Board.DeviceConfiguration configuration)
		{
			this.BeginInvokeSafe(new MethodInvoker(
				delegate
				{
					SetConfiguration(configuration);
				}));
		}		

		private void M10_DeviceOutputIn(VALBEZA_M10Board.DeviceOutput output)
		{
			this.BeginInvokeSafe(new MethodInvoker(
				delegate
				{
					SetOutput(output);
				}));
		}

		private void M10_DeviceCalibrationIn(VALBEZA_M10Board.DeviceCalibration calibration)
		{
			this.BeginInvokeSafe(new MethodInvoker(
				delegate
				{
					// SetCalibration may throw on a malformed structure; the error goes to the
					// error board rather than escaping on the UI thread.
					try
					{
						SetCalibration(calibration);
					}
					catch(Exception exc)
					{
						ErrorBoard.instance().setError("CalibrationRead",exc);
					}
				}));
		}

		private void M10_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
		{
				// Runs for any error code, so the calibration shown is refreshed from the board
				// after every calibrate or clear reply, whether it succeeded or not.
				this.M10.GetCalibration(0, PrivoVan.PSI.PSIMessageConcurrency.SYNCHRONOUS,PrivoVan.PSI.Loops.PSIMessagePriority.NORMAL);
		}



		public override void InitializeThreads()
		{
			base.InitializeThreads();
			// The flag must be set before the thread starts, or UpdateLoop could see it false and
			// exit at once.
			update=true;
			UpdateThread = new Thread(new ThreadStart(UpdateLoop));
			UpdateThread.Start();
			// These two synchronous reads run on the calling thread while UpdateThread makes its
			// own first reads.
			M10.GetValue(PSIMessageConcurrency.SYNCHRONOUS, PSI.Loops.PSIMessagePriority.NORMAL);
			M10.GetConfiguration(PSIMessageConcurrency.SYNCHRONOUS, PSI.Loops.PSIMessagePriority.NORMAL);
		}

		public override void Shutdown()
		{
			// Only stops the polling loop; the thread finishes after at most one more one-second
			// sleep.
			update = false;
		}

		private void UpdateLoop()
		{
			// Runs one initial read of values, configuration, outputs and calibration before polling
			// starts, so the controls are filled even if IO polling never runs (and a calibration
			// edit is taken at once).
			this.M10.GetValue(PSIMessageConcurrency.SYNCHRONOUS, PSI.Loops.PSIMessagePriority.NORMAL);
			this.M10.GetConfiguration(PSIMessageConcurrency.SYNCHRONOUS, PSI.Loops.PSIMessagePriority.NORMAL);
			this.M10.GetOutput(PSIMessageConcurrency.SYNCHRONOUS, PSI.Loops.PSIMessagePriority.NORMAL);
			this.M10.GetCalibration(0, PSIMessageConcurrency.SYNCHRONOUS, PSI.Loops.PSIMessagePriority.NORMAL);
			while (update)
			{
				// Temperature is polled only while IO sending is on, the board is connected and no
				// request is pending, using the IO priority rather than NORMAL.
				if (M10.sendIO && M10.Connected && !M10.Pending)
				{
					M10.GetTemperature(PSIMessageConcurrency.SYNCHRONOUS, PSI.Loops.PSIMessagePriority.IO);
				}
				Thread.Sleep(1000);
			}
		}

		private void InitializeRangeCombos(float[] ranges, bool[] biPolar)
		{
			 this.BeginInvokeSafe(new MethodInvoker(
			 	delegate
			 	{
			 		// Both combos are cleared and rebuilt together; ranges gives the entries and
			 		// biPolar needs at least two flags, one per channel.
			 		this.RangeCombos[0].Items.Clear();
			 		this.RangeCombos[1].Items.Clear();
			 		for(int c=0;c<2;c++)
			 		{
			 			for(int i=0;i<ranges.Length;i++)
			 			{
			 				// A bipolar channel shows half the range, so a range of 10 is listed
			 				// as "5". The item data stores the range index, which
			 				// AnaInRangeCombo_SelectedIndexChanged sends as values[0].
			 				Item item = new Item(""+(biPolar[c]?ranges[i]/2:ranges[i]),new SingleConfiguration(i, i));
			 				this.RangeCombos[c].Items.Add(item);
			 				// Set after every item is added, so when the loop ends each combo that
			 				// got items shows the first entry.
			 				this.RangeCombos[c].SelectedIndex = 0;
			 			}
			 		}
			 	}));
		}

		public void M10_StatusIn(uint triggerCount, VALBEZA_M10Board.DeviceDigital digital)
		{
			this.BeginInvokeSafe(new MethodInvoker(
				delegate
				{
					SetDigital(triggerCount, digital);
				}));
		}

		public void ChannelReadback(VALBEZA_M10Board.DeviceDataOut io)
		{
			// A trigger count of zero is treated as no data and the packet is dropped before any
			// display work.
			if(io.triggerCount == 0)
				return;

			bool[] digitals = io.digIn;
			bool[] pulsing = io.pulsing;

			var adc = io.volts;
			float[] adcToPlot = new float[io.volts.Length]; 

			bool updateDisplay = true;
           
			// Example: packets at 1000, 1150 and 1250 ms after a refresh at 1000 give
			// updateDisplay false at 1150 (150 ms) and true at 1250, which becomes the new
			// updateTime.
			long updateTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
			if (updateTicks - updateTime  < 200)
               updateDisplay = false;
			else
				updateTime = updateTicks;

			// The scope is redrawn only when the trigger count has moved, so a repeated packet for
			// the same trigger adds no plot. The 200 ms updateDisplay throttle gates only the
			// input displays.
			if(LastTriggerCount != io.triggerCount)
			{
				this.BeginInvokeSafe(
					new MethodInvoker(
						delegate
						{
							SetInputs(io, adc, adcToPlot, digitals, updateDisplay);
						}));
				// Stored after the UI update is queued; it is compared with the next packet's
				// trigger count to skip repeats.
				LastTriggerCount = io.triggerCount;
			}
		}

		private void DigOutCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// SettingValues is true while code fills controls, as SetPeriod does, so programmatic
			// changes are not sent back to the board.
			if(this.SettingValues)
				return;
			
			this.BeginInvokeSafe(new MethodInvoker(
				delegate
				{
					try
					{
						CheckBox cb = (CheckBox) sender;
						// Each checkbox's AccessibleDescription holds its port number as text; a
						// non-numeric value throws and is reported through the catch below.
						byte port = Convert.ToByte(cb.AccessibleDescription);
						M10.SetDigital(port, cb.Checked, PrivoVan.PSI.PSIMessageConcurrency.ASYNCHRONOUS , PrivoVan.PSI.Loops.PSIMessagePriority.NORMAL);
					}
					catch (Exception exc)
					{
						ErrorBoard.instance().setError("M10.SetDigital()", exc);
					}
				}));
		}

		private void AnaOut_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
            if (this.SettingValues)
                return;
            else
            {
                // AccessibleDescription holds the output port; port 0 uses scaling set 1 and any
                // other port uses set 2.
                byte outputPort = Convert.ToByte(((NumericEdit)sender).AccessibleDescription);
                float value;

                // With temporary scaling the user-unit value is turned into volts as (value +
                // offset) * gain; for example 2 with offset 1 and gain 0.5 sends 1.5.
                if (this.UseTemporaryScaling.Checked)
                {
                    if(outputPort == 0) 
                        value = (float)((((NumericEdit)sender).Value + this.Output_ScaleOffset1.Value) * this.Output_ScaleGain1.Value);
                    else
                        value = (float)((((NumericEdit)sender).Value + this.Output_ScaleOffset2.Value) * this.Output_ScaleGain2.Value);
                }
                else
                {
                    value = (float)((NumericEdit)sender).Value;
                }
                // Analog output changes are sent asynchronously at HIGH priority, ahead of NORMAL
                // configuration commands.
                M10.SetAnalog(outputPort, value, PrivoVan.PSI.PSIMessageConcurrency.ASYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.HIGH);
            }
		}

		private void AnaInRangeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.SettingValues)
				return;
			
			this.BeginInvokeSafe(new MethodInvoker(
				delegate
				{
					try
					{
					ComboBox combo = (ComboBox) sender;
					Item item = (Item)combo.SelectedItem;
					if(item == null)
						return;
					// The item's data is the SingleConfiguration built in InitializeRangeCombos;
					// values[0] is the range index sent to the board.
					SingleConfiguration ssc = (SingleConfiguration)(	item.Data);
					byte channel = Convert.ToByte(combo.AccessibleDescription);
					// Checked again because the delegate runs later, and by then code may have
					// started filling controls.
					if(this.SettingValues)
						return;
					M10.SetRange(channel, (byte)ssc.values[0],PrivoVan.PSI.PSIMessageConcurrency.ASYNCHRONOUS,PrivoVan.PSI.Loops.PSIMessagePriority.NORMAL);
					}
					catch (Exception exc)
					{
						ErrorBoard.instance().setError("ChangeRange()",exc);
					}
				}));
		}

		private void PolarityCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.SettingValues)
				return;
			
			this.BeginInvokeSafe(new MethodInvoker(
				delegate
				{
					try
					{
					CheckBox cb = (CheckBox) sender;
					bool polarity = cb.Checked;
					// AccessibleDescription gives the input port; checked and unchecked map
					// directly to the polarity flag sent to the board.
					byte port = Convert.ToByte(cb.AccessibleDescription);
					M10.SetInputPolarity(port, polarity, PSIMessageConcurrency.ASYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.NORMAL);		
					}
					catch (Exception exc)
					{
						ErrorBoard.instance().setError("SetPolarity", exc);
					}
				}));			
		}

		private void DisplayChannelCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only changes which channels the scope draws; nothing is sent to the board, so no
			// SettingValues guard is needed.
			CheckBox cb = (CheckBox)sender;
            int channel = Convert.ToInt32(cb.AccessibleDescription);

            Scope.SetChannel(channel, cb.Checked);
		}

		private void CalibrateClear_Click(object sender, System.EventArgs e)
		{
            if (this.SettingValues)
                return;
            else
            {
                this.BeginInvokeSafe(new MethodInvoker(
                    delegate
                    {
                        // The board's calibrate reply triggers M10_CalibrateIn, which rereads the
                        // cleared calibration into the controls.
                        M10.CalibrateClear(PSIMessageConcurrency.ASYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.HIGH);						
                    }));
            }
		}

		private void Gain_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
            if (this.SettingValues)
                return;
            else if (!_calibrationValid)
            {
                MessageBox.Show("Calibration not read in yet", "Error");
                this.M10.GetCalibration(0, PrivoVan.PSI.PSIMessageConcurrency.SYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.NORMAL);
            }
            else
            {
                NumericEdit edit = (NumericEdit)sender;
                // AccessibleDescription codes the target: 1 and 2 are the two outputs; for inputs
                // the tens digit picks the second array index (1→0, 2→1) and the units digit 1–4
                // picks the first (0–3), so 23 writes gainInput[2,1].
                byte index = Convert.ToByte(edit.AccessibleDescription);
                float value = (float)edit.Value;

                switch (index)
                {
                    case 1: _calibration.gainOutput[0] = value;
                        break;
                    case 2: _calibration.gainOutput[1] = value;
                        break;
                    case 11: _calibration.gainInput[0, 0] = value;
                        break;
                    case 12: _calibration.gainInput[1, 0] = value;
                        break;
                    case 13: _calibration.gainInput[2, 0] = value;
                        break;
                    case 14: _calibration.gainInput[3, 0] = value;
                        break;
                    case 21: _calibration.gainInput[0, 1] = value;
                        break;
                    case 22: _calibration.gainInput[1, 1] = value;
                        break;
                    case 23: _calibration.gainInput[2, 1] = value;
                        break;
                    case 24: _calibration.gainInput[3, 1] = value;
                        break;
                    // An unknown code leaves _calibration unchanged, but the unchanged structure
                    // is still sent below.
                    default: break;
                }

                this.BeginInvokeSafe(new MethodInvoker(
                    delegate
                    {
                        M10.Calibrate(_calibration, PrivoVan.PSI.PSIMessageConcurrency.ASYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.HIGH);
                    }));
            }
		}

		private void Offset_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(this.SettingValues)
				return;
			else if(!_calibrationValid)
			{
                System.Windows.Forms.MessageBox.Show("Calibration not read in yet", "Error");
				this.M10.GetCalibration(0,PrivoVan.PSI.PSIMessageConcurrency.SYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.NORMAL);
			}
			else
			{
                NumericEdit edit = (NumericEdit)sender;
				
		        // Uses the same coding as Gain_AfterChangeValue, but writes the zero arrays; for
		        // example 14 writes zeroInput[3,0].
		        byte index = Convert.ToByte(edit.AccessibleDescription);
                float value = (float)edit.Value;

                switch(index) 
                {
                    case 1: _calibration.zeroOutput[0] = value;
                            break;
                    case 2: _calibration.zeroOutput[1] = value;
                            break;
                    case 11: _calibration.zeroInput[0, 0] = value;
                            break;
                    case 12: _calibration.zeroInput[1, 0] = value;
                            break;
                    case 13: _calibration.zeroInput[2, 0] = value;
                            break;
                    case 14: _calibration.zeroInput[3, 0] = value;
                            break;
                    case 21: _calibration.zeroInput[0, 1] = value;
                            break;
                    case 22: _calibration.zeroInput[1, 1] = value;
                            break;
                    case 23: _calibration.zeroInput[2, 1] = value;
                            break;
                    case 24: _calibration.zeroInput[3, 1] = value;
                            break;
                    default: break;
                }

                this.BeginInvokeSafe(new MethodInvoker(
                    delegate
                    {
                        M10.Calibrate(_calibration, PrivoVan.PSI.PSIMessageConcurrency.ASYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.HIGH);
                    }));
			}

		}

		private void PeriodCombo_UserChangeEvent()
		{
			SetPeriod();
		}

		private void SetPeriod()
		{
			if(this.SettingValues)
				return;
			else
			{
				float period;
				try
				{
				// Text containing "s" is taken to be a preset entry, so the value comes from the
				// selected AddValue item; any other text is parsed as a number and throws if it is
				// not one.
				if(this.PeriodCombo.Text.IndexOf("s") >= 0)
					period = (float)((AddValue)this.PeriodCombo.SelectedItem).Value;
				else
					period = Convert.ToSingle(this.PeriodCombo.Text);
				// The text is rewritten in E3 form (0.001 becomes 1.000E-003) with SettingValues
				// raised, so the rewrite is not handled as another user edit.
				this.SettingValues = true;
				this.PeriodCombo.Text = String.Format("{0:E3}", period);
				this.SettingValues = false;
				}
				catch(Exception exc)
				{
					valbezaForm.displayException(new valbezaException("Error formatting number", exc));
					// The flag is cleared on failure too, since the exception may come after it
					// was set; returning here means no period is sent.
					this.SettingValues = false;
					return;
				}
				this.M10.SetPeriod(period, PSIMessageConcurrency.ASYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.HIGH);
			}
		}


		private void TriggerPointsInfiniteButton_Click(object sender, System.EventArgs e)
		{
			this.TriggerPointsInput.SetInfinite();
		}

		private void TriggerPointsInput_UserChangeEvent(bool valid)
		{
			if (this.SettingValues)
				return;

			if (valid)
			{
				// After a valid count is sent, the setup is read back synchronously so the panel
				// reflects what the board accepted.
				M10.SetTriggerPoints(TriggerPointsInput.Value, PrivoVan.PSI.PSIMessageConcurrency.ASYNCHRONOUS, PrivoVan.PSI.Loops.PSIMessagePriority.HIGH);
				M10.GetSetup(PrivoVan.PSI.PSIMessageConcurrency.SYNCHRONOUS);
			}
			else
			{
				valbezaForm.displayException(new valbezaException("Error formatting number"));
			}
		}

		private void TriggerPointsInfiniteButton_Click_1(object sender, System.EventArgs e)
		{
			this.TriggerPointsInput.SetInfinite();
		}

        private void SetUnits()
		{
			String[] unitsArray = new String[2];
			// Scope units follow the input unit boxes only while temporary scaling is on;
			// otherwise both channels are labelled in volts.
			unitsArray[0] = this.UseTemporaryScaling.Checked ? Input_Units1.Text : "V";
			unitsArray[1] = this.UseTemporaryScaling.Checked ? Input_Units2.Text : "V";
			this.Scope.SetUnits(unitsArray);
		}
		private void UseTemporaryScaling_Click(object sender, System.EventArgs e)
		{
			if(this.UseTemporaryScaling.Checked)
			{
				Output1Units.Text = Output_Units1.Text;
				Output2Units.Text = Output_Units2.Text;
				Input1Units.Text = Input_Units1.Text;
				Input2Units.Text = Input_Units2.Text;
				double gainMax= 0;
				double offsetMax = 0;
				// The largest gain and the largest offset are taken separately, possibly from
				// different channels: gains 2 and 0.5 with offsets 1 and 3 give a range of -17 to
				// 23.
				gainMax = Math.Max(Input_ScaleGain1.Value, Input_ScaleGain2.Value);
				offsetMax = Math.Max(Input_ScaleOffset1.Value, Input_ScaleOffset2.Value);
				Scope.SetRange( -10 * gainMax + offsetMax, 10 * gainMax + offsetMax);
			}
			else
			{
				Output1Units.Text = "V";
				Output2Units.Text = "V";
				Input1Units.Text = "V";
				Input2Units.Text = "V";
				// Turning scaling off restores the ±10 volt range set in the constructor.
				Scope.SetRange(-10,10);
			}
			// Called in both cases so the scope units stay in step with the checkbox state.
			SetUnits();
		}
	}
}
