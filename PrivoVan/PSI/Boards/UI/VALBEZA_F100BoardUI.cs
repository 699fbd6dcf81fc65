/*
 * Windows Forms panel that shows and drives one F100 board through the `F100` object it is built
 * with. Board events arrive off the UI thread, and their handlers post the work to the UI thread
 * through BeginInvokeSafe or InvokeSafe before any control is touched. A background thread started
 * in InitializeThreads asks once for value, configuration, output and calibration, then polls the
 * external bias every second until Shutdown clears `update`. Control handlers send commands to the
 * board unless SettingValues is raised, which is how code-driven display updates avoid being
 * echoed back. ScalingSelectCombo sets `scaleFactor`, which is shared by the current display and
 * the scope.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.Runtime.InteropServices;

using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.UI
{
	/// <summary>
	/// Summary description for VALBEZA_F100BoardUI.
	/// </summary>
	[ComVisible(false)]
	public partial class VALBEZA_F100BoardUI : VALBEZA_FBoardUI
	{
        #region Class Members
        /// <summary>
        /// Latest digital status handed to UpdateDeviceStatus, overwritten on each call.
        /// </summary>
        VALBEZA_F100Board.DeviceDigital status;

		/// <summary>
		/// Holds the current displays, here only Current1, so that UpdateScaling can set formats in
		/// a loop.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit[] Current;
		/// <summary>
		/// Millisecond timestamp of the last DisplayValues pass that went through, used to throttle
		/// it to one update per 200 ms.
		/// </summary>
		private long updateTime = 0; 
		/// <summary>
		/// Set by ClearAverage and consumed by the next ChannelReadback, which turns it into
		/// ResetAverage for that one readback.
		/// </summary>
		private bool userCalibration = false;
		/// <summary>
		/// Display multiplier chosen in UpdateScaling (combo index 0 to 4 gives 1e12, 1e9, 1e6,
		/// 1e3, 1). The start value 1e9 matches index 1, which the constructor selects.
		/// </summary>
		private double scaleFactor = 1000000000;
		/// <summary>
		/// Raised for a single ChannelReadback pass, either by ResetAverageButton or through
		/// userCalibration, and lowered right after SetInternalInputDataControls runs.
		/// </summary>
		private bool ResetAverage = false;
		private VALBEZA_F100Board F100;
        private DataStream ds;
        /// <summary>
        /// One slot per channel. Slot 0 is scaled into Current1 and is sent as the trim offset by
        /// ZeroButton.
        /// </summary>
        private double[] AvgVal = new double[1];
		/// <summary>
		/// Keeps UpdateLoop running. It is set before the thread starts and cleared by Shutdown.
		/// </summary>
		private bool update = false;
		private Thread UpdateThread;
		/// <summary>
		/// Number of samples to average, 10 to the power of the AveragingSelectCombo index, so
		/// index 0 means 1.
		/// </summary>
		private int _averaging = 1;

		/// <summary>
		/// Sixteen LEDs indexed by calibration point 0..15. DisplayCalibration relies on this
		/// order.
		/// </summary>
		NationalInstruments.UI.WindowsForms.Led [] CalibratedLEDs;
		/// <summary>
		/// Sixteen zero-offset displays indexed by calibration point 0..15, matching zero[0,
		/// point].
		/// </summary>
		NationalInstruments.UI.WindowsForms.NumericEdit [ ] Cals;

		private System.Windows.Forms.TabPage MainPage;
		private NationalInstruments.UI.WindowsForms.NumericEdit Current1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button AbortButton;
        private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBias;
		private System.Windows.Forms.Label label1140;
        private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasReadback;
		private System.Windows.Forms.Label label1161;
		private System.Windows.Forms.GroupBox groupBox211;
		private System.Windows.Forms.GroupBox groupBox116;
		private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
		private System.Windows.Forms.GroupBox DataDisplayGroupBox;
		private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
		private System.Windows.Forms.Label label1112;
		private System.Windows.Forms.Button InitiateButton;
		private System.Windows.Forms.Label label112;
		private System.Windows.Forms.Label label1151;
        private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasMax;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ComboBox ScalingSelectCombo;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1116;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label111144;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Button CalibrationRecallButton;
		private System.Windows.Forms.Button CalibrationSaveButton;
		private System.Windows.Forms.Button CalibrateButton;
		private NationalInstruments.UI.WindowsForms.Led CalCurrentLED;
		private NationalInstruments.UI.WindowsForms.Switch CalCurrentSwitch;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label1158;
		private System.Windows.Forms.GroupBox CalOffsetGroup;
		private System.Windows.Forms.GroupBox groupBox2113;
		private System.Windows.Forms.ComboBox TriggerSourceCombo;
		private PrivoVan.Screen_Controls.InfiniteUINT32Input TriggerPointsInput;
		private System.Windows.Forms.Button TriggerPointsInfiniteButton;
		private System.Windows.Forms.Label TestLabel1;
		private System.Windows.Forms.Label ExternalBiasMaxLabel;
		private System.Windows.Forms.ComboBox AveragingSelectCombo;
		private System.Windows.Forms.Button ZeroButton;
		private System.Windows.Forms.Button ResetAverageButton;
		private NationalInstruments.UI.WindowsForms.Led ZeroedLED;
		private System.Windows.Forms.Button ClearZeroButton;
		private System.Windows.Forms.GroupBox ExternalBiasGroup;
		private System.Windows.Forms.GroupBox groupBox2114;
		private System.Windows.Forms.RadioButton ExternalCalSourceRadioButton;
		private System.Windows.Forms.RadioButton InternalCalSourceRadioButton;
		private NationalInstruments.UI.WindowsForms.Led led110;
		private System.Windows.Forms.GroupBox groupBox2115;
		private NationalInstruments.UI.WindowsForms.Led GatedLED;
		private System.Windows.Forms.Label label1154;
		private System.Windows.Forms.GroupBox groupBox30;
		private PrivoVan.Screen_Controls.valbezaCombo RangeCombo;
        private System.Windows.Forms.GroupBox groupBox19;
        private PrivoVan.Screen_Controls.valbezaCombo PeriodCombo;
		private System.Windows.Forms.Label label1141;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal0;
		private System.Windows.Forms.GroupBox CalGainGroup;
		private System.Windows.Forms.Label label1129;
        private NationalInstruments.UI.WindowsForms.NumericEdit GainCal;
		private NationalInstruments.UI.WindowsForms.Led GainLed;
		private System.Windows.Forms.GroupBox groupBox33;
		private System.Windows.Forms.Label label115;
		private NationalInstruments.UI.WindowsForms.Led ActuatorBLED;
		private System.Windows.Forms.Label label116;
		private NationalInstruments.UI.WindowsForms.Led ActuatorALED;
		private NationalInstruments.UI.WindowsForms.Led RelayActuatedLED;
		private NationalInstruments.UI.WindowsForms.Switch RelayActuatedSwitch;
		private System.Windows.Forms.GroupBox groupBox2110;
		private NationalInstruments.UI.WindowsForms.NumericEdit RangeReadback;
		private System.Windows.Forms.Label RangeIndexLabel;
		private System.Windows.Forms.Label label1110;
		private PrivoVan.UI.WindowsForms.valbezaScope Scope;
		private System.Windows.Forms.Button MessageTrigger;
		private System.Windows.Forms.RadioButton FallingEdgeRadioButton;
		private System.Windows.Forms.RadioButton RisingEdgeRadioButton;
		private System.Windows.Forms.Label label1135;
		private NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
		private System.Windows.Forms.Button CalibrationClearButton;
		private System.Windows.Forms.Label RangeResistor;
		private System.Windows.Forms.Label label1114;
		private System.Windows.Forms.Label label1113;
		private System.Windows.Forms.Label RangePga;
		private System.Windows.Forms.Label RangeText;
		private System.Windows.Forms.Label label1165;
		private System.Windows.Forms.Label label1115;
		private PrivoVan.PSI.Boards.Test.VALBEZA_F100BoardTester valbeZa_F100BoardTester1;
		private System.Windows.Forms.Label label1119;
		private System.Windows.Forms.ComboBox AvailableM10Combo;
		private NationalInstruments.UI.WindowsForms.NumericEdit TrimOffset;
        private System.Windows.Forms.GroupBox groupBox18;
        private NationalInstruments.UI.WindowsForms.NumericEdit ChargeRateMonitor;
        private System.Windows.Forms.Label label1118;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal6;
        private NationalInstruments.UI.WindowsForms.Led led116;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal5;
        private NationalInstruments.UI.WindowsForms.Led led115;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal4;
        private NationalInstruments.UI.WindowsForms.Led led114;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal3;
        private NationalInstruments.UI.WindowsForms.Led led113;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal2;
        private NationalInstruments.UI.WindowsForms.Led led112;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal1;
        private NationalInstruments.UI.WindowsForms.Led led111;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal15;
        private NationalInstruments.UI.WindowsForms.Led led118;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal14;
        private NationalInstruments.UI.WindowsForms.Led led119;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal13;
        private NationalInstruments.UI.WindowsForms.Led led1110;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal12;
        private NationalInstruments.UI.WindowsForms.Led led1111;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal11;
        private NationalInstruments.UI.WindowsForms.Led led1112;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal10;
        private NationalInstruments.UI.WindowsForms.Led led1113;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal9;
        private NationalInstruments.UI.WindowsForms.Led led1114;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal8;
        private NationalInstruments.UI.WindowsForms.Led led1115;
        private NationalInstruments.UI.WindowsForms.NumericEdit Cal7;
        private NationalInstruments.UI.WindowsForms.Led led117;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.Label label118;
        private System.Windows.Forms.GroupBox CombineBox;
        private NationalInstruments.UI.WindowsForms.Led CombineLED;
        private NationalInstruments.UI.WindowsForms.Switch Combine;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel EnhancedMode;
        private System.Windows.Forms.Label label117;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.Label label1121;
		private System.Windows.Forms.Label label1120;
		private NationalInstruments.UI.WindowsForms.NumericEdit BeamDetectTimeDown;
		private NationalInstruments.UI.WindowsForms.NumericEdit BeamDetectTimeUp;
		private System.Windows.Forms.GroupBox groupBox21;
		private System.Windows.Forms.Label label1117;
		private NationalInstruments.UI.WindowsForms.NumericEdit BeamDetectLevel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel rightLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel55;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label16;
		private System.ComponentModel.Container components = null;
        #endregion

		public VALBEZA_F100BoardUI( VALBEZA_F100Board F100 )
			:base( F100 )
		{
			InitializeComponent();

			this.F100 = F100;

            // The abort handler is attached here in code rather than in InitializeComponent.
            this.AbortButton.Click += new System.EventHandler(this.AbortButton_Click);

			// Wraps the single current display so UpdateScaling can treat the displays as a list.
			this.Current = new NationalInstruments.UI.WindowsForms.NumericEdit[] {Current1};
			long startTime = HighResClock.TicksToMs(HighResClock.NowTicks);
			this.AvgVal = new double[1];
			InitializePeriodCombo();

			// Index 1 selects the 1e9 scale, which agrees with the initial scaleFactor.
			ScalingSelectCombo.SelectedIndex = 1;
			// Index 0 means averaging of one sample, and the averaging handler then disables the
			// reset-average button.
			AveragingSelectCombo.SelectedIndex = 0;

			ds = new PrivoVan.DataStream(1000);

			// Array position is the calibration point number, so the LED order here must run
			// led110 through led1115 as listed.
			CalibratedLEDs = new NationalInstruments.UI.WindowsForms.Led[] {led110, led111, led112, led113, led114, led115, led116, led117, led118, led119, led1110, led1111, led1112, led1113, led1114, led1115};
			Cals = new NationalInstruments.UI.WindowsForms.NumericEdit[] {Cal0, Cal1, Cal2, Cal3, Cal4, Cal5, Cal6, Cal7, Cal8, Cal9, Cal10, Cal11, Cal12, Cal13, Cal14, Cal15};

			// One plot in continuous mode, matching the single channel shown.
			Scope.Initialize(1, PrivoVan.UI.PlotMode.Continuous);

			AllowFpgaLoading();

			PagesTabControl.SelectedIndex = 0;
		}

        #region Hook Up and Unhook Events
        /// <summary>
        /// Subscribes the panel to board events. UnhookEvents must remove exactly this set; removal
        /// works with fresh delegate instances because delegates compare equal by target and
        /// method.
        /// </summary>
        protected override void HookUpEvents()
		{
			F100.DeviceStatusIn			+=new VALBEZA_F100Board.DeviceStatusInDelegate( F100_StatusIn );
			F100.CalibrateIn			+=new PrivoVan.PSI.PSIElement.CommandReceived(F100_CalibrateIn);
            F100.ExternalBiasIn		+=new PrivoVan.PSI.PSIElement.DataIn(FBoard_ExternalBiasIn);

            F100.DeviceValueIn			+=new VALBEZA_F100Board.GetValueDelegate(		F100_DeviceValueIn		);
			F100.DeviceConfigurationIn	+=new VALBEZA_FBoard.GetConfigurationDelegate(	F100_DeviceConfigurationIn	);
			F100.DeviceOutputIn			+=new VALBEZA_F100Board.GetOutputDelegate(		F100_DeviceOutputIn		);
			F100.DeviceCalibrationIn	+=new VALBEZA_F100Board.GetCalibrationDelegate(	F100_DeviceCalibrationIn	);
			
			base.HookUpEvents ();
		}

		/// <summary>
		/// Mirror of HookUpEvents. Any handler added there must also be removed here, or the board
		/// keeps a reference to this panel.
		/// </summary>
		protected override void UnhookEvents()
		{
			F100.DeviceStatusIn			-=new VALBEZA_F100Board.DeviceStatusInDelegate( F100_StatusIn );
			F100.CalibrateIn			-=new PrivoVan.PSI.PSIElement.CommandReceived(F100_CalibrateIn);
            F100.ExternalBiasIn		-=new PrivoVan.PSI.PSIElement.DataIn(FBoard_ExternalBiasIn);

            F100.DeviceValueIn			-=new VALBEZA_F100Board.GetValueDelegate(	F100_DeviceValueIn		);
			F100.DeviceConfigurationIn	-=new VALBEZA_FBoard.GetConfigurationDelegate(F100_DeviceConfigurationIn	);
			F100.DeviceOutputIn			-=new VALBEZA_F100Board.GetOutputDelegate(	F100_DeviceOutputIn		);
			F100.DeviceCalibrationIn	-=new VALBEZA_F100Board.GetCalibrationDelegate(	F100_DeviceCalibrationIn	);
			
			base.UnhookEvents();
        }
        #endregion

		#region Async message handling
		/// <summary>
		/// The argument is ignored, because DisplayCalibration reads the board's stored calibration
		/// instead.
		/// </summary>
		private void F100_DeviceCalibrationIn(VALBEZA_F100Board.DeviceCalibration calibration)
		{
			DisplayCalibration();
		}

		private void DisplayCalibration()
		{
			// If called off the UI thread, the method re-posts itself there and returns, so the
			// control writes below only run on the UI thread.
			if(InvokeRequiredEx)
			{
				BeginInvokeSafe( new MethodInvoker(this.DisplayCalibration));
				return;
			}

			// While SettingValues is raised, value-change handlers such as
			// ExternalBias_AfterChangeValue send nothing. It must be lowered again at the end or
			// user edits stop reaching the board.
			SettingValues = true;
			// Only channel 0's gain and zero offsets are displayed. The loops cover all 16 points
			// and need 16 entries in both arrays.
			GainCal.Value = F100.calibration.gain[0];
			for( int point = 0; point < 16; point++ )
				Cals[point].Value = F100.calibration.zero[0,point];
			
			GainLed.Value = F100.calibration.validGains[0];
			for(int point = 0; point < 16; point++ )
				CalibratedLEDs[point].Value = F100.calibration.validOffsets[point];
			SettingValues = false;
		}

		/// <summary>
		/// Index 255 means auto range, and 0..15 are fixed ranges. For a fixed range, index % 4
		/// picks the amplifier gain and index / 4 picks the resistor: index 6 gives gain 2 (6 % 4 =
		/// 2) and 100K (6 / 4 = 1). Other indexes, or a null range table, leave the labels
		/// unchanged.
		/// </summary>
		private void DisplayRangeInfo( byte index )
		{

			if( index == 255 )
				RangeText.Text = "Auto";
			else if( index <= 15 )
			{
				if( F100.value.range != null )
				{
					RangeText.Text = FilterUnitNumbers( F100.value.range[index], 3, 'A' );

					int[] gains = new int[4] {10, 5, 2, 1};
					RangePga.Text = gains[index %4].ToString();

					switch( index/4 )
					{
						case 0:
							RangeResistor.Text = "1M";
							break;
						case 1:
							RangeResistor.Text = "100K";
							break;
						case 2:
							RangeResistor.Text = "10K";
							break;
						case 3:
							RangeResistor.Text = "1K";
							break;
					}
				}
 
			}
		}

		/// <summary>
		/// Captures the output and applies it on the UI thread.
		/// </summary>
		private void F100_DeviceOutputIn(VALBEZA_F100Board.DeviceOutput output)
		{

			BeginInvokeSafe( new MethodInvoker( delegate()
			{
				SetInternalValueControls(output);
			}));
		}
		/// <summary>
		/// Captures the configuration and applies it on the UI thread.
		/// </summary>
		private void F100_DeviceConfigurationIn(VALBEZA_FBoard.DeviceConfiguration configuration)
		{
			BeginInvokeSafe( new MethodInvoker( delegate()
			{
				SetInternalConfigControls(configuration);
			}));
		}
		/// <summary>
		/// Captures the value and applies it on the UI thread.
		/// </summary>
		private void F100_DeviceValueIn(VALBEZA_F100Board.DeviceValue value)
		{


			BeginInvokeSafe( new MethodInvoker( delegate()
			{
				SetInternalDetailControls(value);
			}));
		}

		/// <summary>
		/// Runs when a calibration command is answered, whatever the error code. It re-reads the
		/// calibration so the display refreshes through DeviceCalibrationIn, restarts acquisition,
		/// and flags the average for reset on the next readback.
		/// </summary>
		private void F100_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
		{
			F100.GetCalibration(0, PSIMessageConcurrency.OnlyIfIdle, PSIMessagePriority.Normal);
			F100.Initiate(PSIMessagePriority.Normal);
			this.ClearAverage();
		}

		#endregion

		#region Support functions
		/// <summary>
		/// Posts itself to the UI thread when needed. Each item pairs a label with a period in
		/// seconds, and item order defines the combo indexes.
		/// </summary>
		private void InitializePeriodCombo()
		{
            if (this.InvokeRequiredEx) { base.BeginInvokeSafe(new MethodInvoker(this.InitializePeriodCombo)); return; }
            //Trigger Period Combo box

			PeriodCombo.Items.Clear();

			// 0.01667 s is a rounded 1/60.
			PeriodCombo.Items.Add(new AddValue("60 Hz (16 ms)", 0.01667));
			PeriodCombo.Items.Add(new AddValue("50 Hz (20 ms)", 1.0/50.0));
			PeriodCombo.Items.Add(new AddValue("100 us", 100 * 1e-6));
			PeriodCombo.Items.Add(new AddValue("500 us", 500 * 1e-6));
			PeriodCombo.Items.Add(new AddValue("1 ms", 1 * 1e-3));
			PeriodCombo.Items.Add(new AddValue("10 ms", 10 * 1e-3));
			PeriodCombo.Items.Add(new AddValue("25 ms", 25 * 1e-3));
			PeriodCombo.Items.Add(new AddValue("50 ms", 50 * 1e-3));
			PeriodCombo.Items.Add(new AddValue("65 ms", 65 * 1e-3));
		}

		/// <summary>
		/// Stores the status on the calling thread and updates the controls on the UI thread.
		/// </summary>
		public void UpdateDeviceStatus(VALBEZA_F100Board.DeviceDigital status)
		{
			this.status = status;

			BeginInvokeSafe(new MethodInvoker(delegate()
			{
				SetInternalDigitalStatusControls(status);
			}));
		}

		/// <summary>
		/// Only raises a flag. The reset takes effect on the next ChannelReadback whose
		/// triggerCount is nonzero.
		/// </summary>
		public void ClearAverage()
		{
			this.userCalibration = true;
		}

		#endregion

		#region PSI Events

        public override void InitializeThreads()
        {
            base.InitializeThreads();
            // `update` is set before Start so that UpdateLoop cannot see false on its first check
            // and exit at once.
            UpdateThread = new Thread(new ThreadStart(UpdateLoop));
            update = true;
            UpdateThread.Start();

            // In tester mode, the M10 boards are listed on this thread, the combo is filled on the
            // UI thread, and the tester control is bound to this board.
            if (PrivoVan.PSI.PSIApp.TesterMode)
            {
                var M10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10);

                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    SetInternalM10ControlListValues(M10s);
                }));

                valbeZa_F100BoardTester1.SetF100(F100);
            }
        }

        public override void Shutdown()
        {
            // Only clears the flag and does not wait. UpdateLoop stops after its current
            // one-second sleep and at most one more poll.
            update = false;
        }

        /// <summary>
        /// Passes the trigger count and digital state to the test controls on the UI thread.
        /// </summary>
        public void F100_StatusIn(uint triggerCount, VALBEZA_F100Board.DeviceDigital digital)
        {
            // Always update the trigger count
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                SetInternalTestControls(digital, triggerCount);
            }));
        }

		protected override void ChannelReadback(VALBEZA_FBoard.DeviceDataOut data)
		{

			// Readbacks with a trigger count of zero are dropped before any averaging or display
			// work.
			if(data.triggerCount == 0)
				return;

            // Perform the average calibration (now if necessary), once per ClearAverage
            if (userCalibration) { ResetAverage = true; userCalibration = false; }

            // ResetAverage stays raised across this call and is lowered right after it, so the
            // reset request covers exactly one readback.
            InvokeSafe(new MethodInvoker(delegate()
            {

                SetInternalInputDataControls(data);
                // Shown value is the average times scaleFactor, for example 3.2e-9 × 1e9 = 3.2.
                Current1.Value = AvgVal[0] * scaleFactor;
            }));
			// Done with one call to the calibration function
			if(ResetAverage) ResetAverage = false;


			// Update the display
			BeginInvokeSafe(new MethodInvoker(delegate()
			{
				SetInternalScopeControls(data);
			}));

			DisplayValues(data);
		}

		/// <summary>
		/// Throttles the info update: with the last update at 1000 ms, a call at 1150 ms returns
		/// (150 &lt; 200), while a call at 1250 ms updates and stores 1250.
		/// </summary>
		private void DisplayValues(VALBEZA_FBoard.DeviceDataOut data)
		{
			long interCount = HighResClock.TicksToMs(HighResClock.NowTicks);
			if((interCount - updateTime) < 200) return;
			updateTime = interCount;

			BeginInvokeSafe(new MethodInvoker(delegate()
			{
				SetInternalCurrentInfo(data);
			}));
		}
		#endregion

		#region Events
		private void ZeroButton_Click(object sender, System.EventArgs e)
		{
			// Sends the current average as the trim offset, cast to float. The button stays
			// disabled until ClearZeroButton resets the offset to 0.
			F100.SetTrimOffset((float)AvgVal[0]);
			ZeroedLED.Value = true;
			ZeroButton.Enabled = false;
		}

		private void ClearZeroButton_Click(object sender, System.EventArgs e)
		{
			F100.SetTrimOffset(0);
			ZeroedLED.Value = false;
			ZeroButton.Enabled = true;
		}

		/// <summary>
		/// Runs on UpdateThread until `update` is false.
		/// </summary>
		private void UpdateLoop()
		{
            // The value, configuration, output and calibration are requested once at start, so the
            // panel is filled (and the scope has the sampling period) before polling begins.
            F100.GetValue(PSIMessageConcurrency.OnlyIfIdle, PSIMessagePriority.Normal);
            F100.GetConfiguration(PSIMessageConcurrency.OnlyIfIdle, PSIMessagePriority.Normal);
            F100.GetOutput(PSIMessageConcurrency.OnlyIfIdle, PSIMessagePriority.Normal);
            F100.GetCalibration(0, PSIMessageConcurrency.OnlyIfIdle, PSIMessagePriority.Normal); 

			while(update)
			{
				// Sleeps first, so the first bias poll comes a second after the initial requests.
				System.Threading.Thread.Sleep(1000);
				// Polls only when IO sending is on (toggled by IOButton), the board is connected,
				// and no message is pending. Low priority keeps polls behind user commands.
				if(F100.sendIO == true && F100.Connected && F100.Pending == false)
				{ 
					F100.GetExternalBias(PSIMessageConcurrency.OnlyIfIdle, PSIMessagePriority.Low);
				}
			}
		}

		/// <summary>
		/// The error code is not checked, and the bias is shown as received.
		/// </summary>
		private void FBoard_ExternalBiasIn(VALBEZABoard.ErrorCodes error, float bias)
		{
			BeginInvokeSafe(new MethodInvoker(delegate()
			{
				ExternalBiasReadback.Value = bias;
			}));

		}

        
        
		#endregion
		
		#region UI Events

        #region Mine
           
		private void IOButton_Click(object sender, System.EventArgs e)
		{
			// Toggles the flag that gates bias polling in UpdateLoop.
			F100.sendIO = !F100.sendIO;
		}

		#endregion

		#region NTS Events

        private void CalibrateButton_Click(object sender, System.EventArgs e)
        {
            // Asks for confirmation first, because the board routine overwrites the stored
            // calibration factors.
            if (System.Windows.Forms.DialogResult.Yes ==
                System.Windows.Forms.MessageBox.Show(
                    "The automatic internal calibration routine will replace the existing calibration factors. Continue?",
                    "WARNING",
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Exclamation
               )
            )
            {
                F100.Calibrate(true);
            }
        }

        private void CalibrationClearButton_Click(object sender, System.EventArgs e)
        {
            // Calls the same board method with false and no confirmation.
            F100.Calibrate(false);
        }

		private void ExternalBias_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			// The checked cast drops the fraction (12.7 becomes 12) and throws OverflowException
			// for values outside the short range, instead of wrapping.
			if(SettingValues == false)
				F100.SetBias (VALBEZA_F100Board.StandardBSMessageCodes.SetMinVoltage, checked((short)ExternalBias.Value));
		}

        protected override void InitiateButton_Click(object sender, System.EventArgs e)
        {
            F100.Initiate();
        }

        private void IOModeSingleRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            F100.IOMode = VALBEZABoard.IOModes.Single;
        }

        private void IOModeDataStreamRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            F100.IOMode = VALBEZABoard.IOModes.Datastream;
        }

        private void CalibrationSaveButton_Click(object sender, System.EventArgs e)
        {
            F100.SaveCalibration();
        }

        private void CalibrationRecallButton_Click(object sender, System.EventArgs e)
        {
            F100.RecallCalibration();
        }

		private void ExternalBiasMax_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			// Same conversion rule as the minimum bias: fraction truncated, overflow throws.
			if(SettingValues == false)
				F100.SetBias (VALBEZA_F100Board.StandardBSMessageCodes.SetMaxVoltage, checked((short)ExternalBiasMax.Value));
		}

        private void CalCurrentSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            if (!SettingValues)
                this.CalibrateF100();
        }

        /// <summary>
        /// Source code sent to the board: 1 when the switch is on with the internal source, 2 when
        /// it is on with the external source, 0 when the switch is off.
        /// </summary>
        private void CalibrateF100()
        {
            if (CalCurrentSwitch.Value == true)
            {
                if (InternalCalSourceRadioButton.Checked)
                {
                    F100.CalibrationSource(1);
                }
                else
                {
                    F100.CalibrationSource(2);
                }
            }
            else
            {
                F100.CalibrationSource(0);
            }
        }

        /// <summary>
        /// Resets each current display to three decimals. An index outside 0..4 (such as -1 with no
        /// selection) leaves scaleFactor unchanged. The scope gets the same factor so both displays
        /// agree.
        /// </summary>
        private void UpdateScaling()
        {
            for (int i = 0; i < Current.Length; i++)
            {
                Current[i].FormatMode =
                    NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            }

            switch (ScalingSelectCombo.SelectedIndex)
            {
                case 0: scaleFactor = 1e12; break;
                case 1: scaleFactor = 1e9; break;
                case 2: scaleFactor = 1e6; break;
                case 3: scaleFactor = 1e3; break;
                case 4: scaleFactor = 1.0; break;
            }

            Scope.DataScaleFactor = scaleFactor;
        }

        private void TriggerPointsInput_UserChangeEvent(bool valid)
        {
            if (!SettingValues)
            {
                // Invalid input is reported to the user instead of being sent.
                if (valid)
                {
                    F100.SetTriggerPoints(TriggerPointsInput.Value);
                }
                else
                {
                    valbezaForm.displayException(new valbezaException("Error formatting number"));
                }
            }
        }

        private void TriggerPointsInfiniteButton_Click(object sender, System.EventArgs e)
        {
            TriggerPointsInput.SetInfinite();
        }


        private void TriggerSourceCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!SettingValues)
            {
                // Board sources are numbered from 1, so combo index 0 sends 1, and no selection
                // (-1) would send 0.
                F100.SetTriggerSource(checked((byte)(TriggerSourceCombo.SelectedIndex + 1)));
            }
        }

        private void DataClearButton_Click(object sender, System.EventArgs e)
        {
            F100.SetDataClear(true);
        }


        private void RisingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on both radio buttons when the selection moves. Ignoring the
            // unchecked one sends a single polarity command per change.
            if (SettingValues || RisingEdgeRadioButton.Checked == false) return;
            F100.SetGatePolarity(true);
        }

        private void FallingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SettingValues || FallingEdgeRadioButton.Checked == false) return;
            F100.SetGatePolarity(false);
        }

        private void ResetAverageButton_Click(object sender, System.EventArgs e)
        {
            // Acted on by the next ChannelReadback.
            ResetAverage = true;
        }

        private void AveragingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index n gives 10^n samples, for example index 2 gives 100.
            _averaging =
                unchecked(
                System.Convert.ToInt32(
                    System.Math.Pow(10, AveragingSelectCombo.SelectedIndex)
                )
                );

            // Resetting the average is offered only when more than one sample is averaged.
            ResetAverageButton.Enabled = AveragingSelectCombo.SelectedIndex != 0;
        }

        private void EchoOffButton_Click(object sender, System.EventArgs e)
        {
            // Requests the device IDs through the board's loop.
            F100.Loop.GetDeviceIDs();
        }

        private void ScalingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateScaling();
        }

        private void RangeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!SettingValues)
            {
                // Combo index 0 becomes 255 (auto) and the others shift down by one, so combo
                // index 3 becomes range 2. With no selection (-1), Convert.ToByte throws
                // OverflowException.
                byte index = System.Convert.ToByte((RangeCombo.SelectedIndex));
                if (index == (byte)0)
                {
                    index = (byte)255;
                }
                else
                {
                    index = System.Convert.ToByte(index - 1u);
                }

                // The labels and calibration display are refreshed before the range is sent to the
                // board.
                this.DisplayRangeInfo(index);
                this.DisplayCalibration();

                F100.SetRange(index);
            }
        }

        private void RelayActuatedSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            // Sends the switch state as the relay command, but only for user changes.
            if (!SettingValues)
                F100.ActuateRelay(RelayActuatedSwitch.Value);
        }
        #endregion

        #endregion
    }
}
