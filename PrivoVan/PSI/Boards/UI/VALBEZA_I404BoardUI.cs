/*
 * Drives the on-screen panel for one I404 board: it shows the board's four channel currents, its X
 * and Y values, its output settings and its calibration, and sends user requests back to the
 * board. Board replies come in on event handlers that HookUpEvents attaches and UnhookEvents must
 * remove in matching pairs. Each handler queues its work onto the UI thread with BeginInvokeSafe
 * and raises SettingValues while it fills controls. InitializeThreads starts UpdateLoop and
 * PlotLoop on their own threads; the update flag links UpdateLoop to the output handler.
 * ShowReadings combines the shared AvgVal and Zeroes arrays with scaleFactor to produce what the
 * user sees and what is plotted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using System.Threading;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.UI;
using PrivoVan.PSI.Boards.Test;

namespace PrivoVan.PSI.Boards.UI
{
	/// <summary>
	/// Summary description for VALBEZA_I404BoardUI.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class VALBEZA_I404BoardUI : VALBEZA_IBoardUI
	{
		#region definitions
		// Enums
		private XYMode _xyMode;
		/// <summary>
		/// Set to true by InitializeThreads. ShowReadings reads it on the UI thread to decide
		/// whether each new sample is passed to AddValues.
		/// </summary>
		public bool Plotting {get{return _Plotting;} set{_Plotting = value;}}
		private bool _Plotting = false;
		//////////////////////////////////////
		///
		///	Private Definitions
		///
		//////////////////////////////////////

		#region DisplayableValues Included
		public bool InitialSetup {get{return _InitialSetup;} set{_InitialSetup = value;}}
		/// <summary>
		/// ShowReadings uses this one factor for all four current readbacks, so changing it
		/// rescales every readback at the same time.
		/// </summary>
		private double scaleFactor = 1e9;
		/// <summary>
		/// While this is true, each output reply copies the settle time readback into
		/// SettleTimeInput. Once it is false, later replies leave the user's input untouched.
		/// </summary>
		private bool _InitialSetup = true;
		private bool ResetAverage = false;
		/// <summary>
		/// Written by InitializeThreads and read by two methods: UpdateLoop keeps polling only
		/// while it is true, and I404_DeviceOutputIn also requests configuration and calibration
		/// after each output reply while it is true.
		/// </summary>
		private bool update = false;
		private bool Zeroing = false;
		private int numZeroSamples = 1;
		private int numZeroSamplesTaken = 0;
		private double XGain = 1;
		private double YGain = 1;
		private double XOffset = 0;
		private double YOffset = 0;
		private bool _displayXY = false;
		private int _averaging = 1;
		/// <summary>
		/// Channel checkboxes in index order, so index 0 is channel 1. This matches the order of
		/// CurrentReadbacks and the scope colours.
		/// </summary>
		private System.Windows.Forms.CheckBox[] DisplayChannels;
		/// <summary>
		/// Index i shows channel i+1 and is always paired with AvgVal[i] and Zeroes[i] in
		/// ShowReadings.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit[] CurrentReadbacks;
		#endregion
		
		#region PSI Components

		#endregion

		#region Accessories
		private long updateTime;
		/// <summary>
		/// The board this panel drives. Every request and every event subscription in this class
		/// goes through it, so it is assigned in the constructor before any handler can run.
		/// </summary>
		private VALBEZA_I404Board I404 = null;
		/// <summary>
		/// Holds the latest averaged sample. Indexes 0 to 3 are the channel currents in amps; 4 and
		/// 5 go to XValEdit and YValEdit with no zeroing or scaling.
		/// </summary>
		private double[] AvgVal;
		/// <summary>
		/// Runs UpdateLoop and is created and started by InitializeThreads.
		/// </summary>
		private System.Threading.Thread UpdateThread;
		/// <summary>
		/// Runs PlotLoop and is created and started by InitializeThreads, right after UpdateThread.
		/// </summary>
		private System.Threading.Thread PlotThread;
		/// <summary>
		/// Per-index offsets that are subtracted from AvgVal before the values are displayed and
		/// plotted. ShowReadings reads only indexes 0 to 3.
		/// </summary>
		private double[] Zeroes;
		/// <summary>
		/// Filled by InitializeCurrentRanges in the constructor, before any combo index is set.
		/// </summary>
		private List<AddValue> CurrentRanges;
		/// <summary>
		/// Filled by InitializeCurrentTimes in the constructor, right after the ranges list.
		/// </summary>
		private List<AddValue> CurrentTimes;
		#endregion

		#region UI Components

		#endregion

		#endregion

		#region GUI Definition and Necessities
		//////////////////////////////////////
		///
		///	Constructor
		///
		//////////////////////////////////////
		public VALBEZA_I404BoardUI(VALBEZA_I404Board I404):base(I404)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Stored before anything below can fire handlers that use I404.
			this.I404 = I404;
			// The order ties Current1 to index 0 through Current4 to index 3, which is the layout
			// the ShowReadings loop depends on.
			CurrentReadbacks = new NationalInstruments.UI.WindowsForms.NumericEdit[]{Current1, Current2, Current3, Current4};
			long time = HighResClock.TicksToMs(HighResClock.NowTicks);
			DisplayChannels = new System.Windows.Forms.CheckBox[]{DisplayChannel1CheckBox, DisplayChannel2CheckBox, DisplayChannel3CheckBox, DisplayChannel4CheckBox};
			// Sized 6, although only four current channels are shown.
			AvgVal = new double[6];
			Zeroes = new double[6];
			// Events needing to hook up
			AbortButton.Click += new EventHandler(AbortButton_Click);

			InitializeCurrentRanges();
			InitializeCurrentTimes();
			// Setting SelectedIndex can raise change handlers, so these run after the ranges and
			// times lists exist.
			ScalingSelectCombo.SelectedIndex = 1;

			ModeSelectCombo.SelectedIndex = 0;
			AveragingSelectCombo.SelectedIndex = 0;
			// Four traces, one colour per channel, in the same order as Current1..Current4.
			Scope.Initialize(4, PrivoVan.UI.PlotMode.ContinuousPaging);
			// The colour index passed here is the trace index, so trace 0 (channel 1) is drawn in
			// blue and trace 3 (channel 4) in yellow.
			Scope.SetColorSpecific(Color.DeepSkyBlue, 0);
			Scope.SetColorSpecific(Color.Red, 1);
			Scope.SetColorSpecific(Color.Lime, 2);
			Scope.SetColorSpecific(Color.Yellow, 3);
		
			LastTriggerCount = 0;
			
			AllowFpgaLoading();

			// Opens the panel on the first page of PagesTabControl.
			this.PagesTabControl.SelectedIndex = 0;			
		
			// Applied last so every control the expert mode toggles already exists.
			PSILib_SetExpertModeIn(PSIApp.ExpertMode);
		}
		#endregion

		#region Events 
		
		/// <summary>
		/// Local handlers are attached before the base class hooks its own.
		/// </summary>
		protected override void HookUpEvents()
		{
			PSIApp.SetExpertModeIn += new SetExpertMode(PSILib_SetExpertModeIn);
			// Each board event is paired with one handler here. UnhookEvents removes the same
			// pairs, so any event added here must also be removed there.
			I404.DeviceStatusIn += new VALBEZA_I404Board.DeviceStatusInDelegate(I404_StatusIn);
			I404.CalibrateIn += new PSIElement.CommandReceived(I404_CalibrateIn);
			// External bias replies, including those to the once-a-second polls in UpdateLoop, are
			// delivered to UpdateExternalBias.
			I404.GetExternalBiasIn += new PSIElement.DataIn(UpdateExternalBias);
			I404.SetRangeIn += new PSIElement.CommandReceived(I404_SetRangeIn);
			I404.SetPeriodIn += new PSIElement.CommandReceived(I404_SetPeriodIn);
			I404.DeviceCalibrationIn += new VALBEZA_I404Board.GetCalibrationDelegate(I404_DeviceCalibrationIn);
			I404.DeviceConfigurationIn += new VALBEZA_I404Board.GetConfigurationDelegate(I404_DeviceConfigurationIn);
			I404.DeviceOutputIn += new VALBEZA_I404Board.GetOutputDelegate(I404_DeviceOutputIn);
			// The recall and external-calibrate replies reuse I404_CalibrateIn, so any of the
			// three calibrate-type replies triggers a fresh calibration read.
			I404.CalibrationRclIn += new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.ExternalCalibrateIn += new PSIElement.CommandReceived(I404_CalibrateIn);
			// Compensation factor replies have their own handler, not the shared calibrate
			// handler.
			I404.CalibrationCompensationFactorsIn += new PSIElement.CommandReceived(I404_CalibrationCompensationFactorsIn);

			// Called last, so the base class hooks its own handlers after this panel's handlers
			// are in place.
			base.HookUpEvents();
		}

		/// <summary>
		/// Must remove exactly the handlers added in HookUpEvents, including the three
		/// calibrate-type events that share one handler. Otherwise the board keeps calling into a
		/// disposed panel.
		/// </summary>
		protected override void UnhookEvents()
		{
			// Removing works even though this is a new delegate instance, because C# delegate
			// equality compares the target object and the method, not the instance.
			PSIApp.SetExpertModeIn -= new SetExpertMode(PSILib_SetExpertModeIn);

			I404.DeviceStatusIn -= new VALBEZA_I404Board.DeviceStatusInDelegate(I404_StatusIn);
			I404.CalibrateIn -= new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.GetExternalBiasIn -= new PSIElement.DataIn(UpdateExternalBias);
			I404.SetRangeIn -= new PSIElement.CommandReceived(I404_SetRangeIn);
			I404.SetPeriodIn -= new PSIElement.CommandReceived(I404_SetPeriodIn);
			I404.DeviceCalibrationIn -= new VALBEZA_I404Board.GetCalibrationDelegate(I404_DeviceCalibrationIn);
			I404.DeviceConfigurationIn -= new VALBEZA_I404Board.GetConfigurationDelegate(I404_DeviceConfigurationIn);
			I404.DeviceOutputIn -= new VALBEZA_I404Board.GetOutputDelegate(I404_DeviceOutputIn);
			I404.CalibrationRclIn -= new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.ExternalCalibrateIn -= new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.CalibrationCompensationFactorsIn -= new PSIElement.CommandReceived(I404_CalibrationCompensationFactorsIn);

			// Called last, which mirrors the order used in HookUpEvents.
			base.UnhookEvents();
		}
		#endregion

		#region Command Received Handlers
		/// <summary>
		/// On a rejected period change, the output is re-read so the combos show the board's real
		/// setting instead of the user's choice.
		/// </summary>
		private void I404_SetPeriodIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// Only a failure triggers the re-read. On success the combos keep the value the user
			// picked.
			if(errorCode != VALBEZABoard.ErrorCodes.NO_ERROR)
			{
				I404.GetOutput(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);	
			}
		}

		/// <summary>
		/// Same as the period handler: a failed range change refreshes the output readback.
		/// </summary>
		private void I404_SetRangeIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode != VALBEZABoard.ErrorCodes.NO_ERROR)
			{
				I404.GetOutput(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);	
			}
		}
		#endregion

		#region Status Update
		/// <summary>
		/// Shows the averaged, zeroed readings of the last IO sample: the four currents, the X and
		/// Y position, the plot and the data display. Runs on the UI thread.
		/// </summary>
		private void ShowReadings(float time)
		{
			// Covers the four current channels only. Indexes 4 and 5 are handled separately below.
			for(int i = 0; i < 4; i++)
			{
				// Amps are shown multiplied by scaleFactor, so a reading of 2e-9 A displays as 2
				// in nA. The plot below gets the amps and scales them by the same factor (the
				// scope's DataScaleFactor) so the graph and the readbacks agree.
				CurrentReadbacks[i].Value = (AvgVal[i] - Zeroes[i])*scaleFactor;
			}
			// X and Y are shown exactly as averaged, with no zero offset and no scaleFactor.
			XValEdit.Value = AvgVal[4];
			YValEdit.Value = AvgVal[5];
			if(Plotting)
			{
				// Example: with the values above, AddValues receives 4e-9 for channel 1, in zeroed
				// amps, and the scope applies the scale.
				AddValues(AvgVal[0] - Zeroes[0], AvgVal[1] - Zeroes[1], AvgVal[2] - Zeroes[2], AvgVal[3] - Zeroes[3], time);
			}
			// When fast data display is on, the full data display is not refreshed on each
			// value.
			if(DisplayFastData == false)
				UpdateDataDisplay();
		}


		/// <summary>
		/// Runs on the board's event thread. All control updates are queued onto the UI thread
		/// through BeginInvokeSafe, and only GenerateSelectableRanges runs directly on this thread.
		/// </summary>
		private void I404_DeviceOutputIn(VALBEZA_I404Board.DeviceOutput output)
		{
			BeginInvokeSafe(new MethodInvoker(() =>
			{
				// If any step fails, the catch lowers SettingValues. Without that, later user
				// edits would be treated as board updates and never sent.
				try
				{
					// The board's settings are shown with SettingValues raised, so the combos'
					// change handlers do not send them straight back to the board.
					SettingValues = true;
					// The raw setup count is divided by 2500000 and multiplied by 1e6. A count of
					// 2500 therefore shows as 1000.
					SetupTime.Value = ((double)output.setupTime / 2500000.0) * 1000000;
					// Each output reply triggers a value request, so output and value readbacks
					// arrive as a pair.
					I404.GetValue(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);		
					// While the update loop flag is set, every output reply also pulls
					// configuration and calibration.
					if(update) // this means that we're running tests
					{
						I404.GetConfiguration(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);		
						I404.GetCalibration(0, PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
					}
					// The integration average count is shown exactly as the board reports it.
					IntegrationAverage.Value = output.integrationAvg;
					// The trigger source code as TriggerSourceCombo_SelectedIndexChanged sends it.
					switch(output.triggerSource)
					{
						case 2: TriggerSourceCombo.Text = "External Start"; break;
						case 5: TriggerSourceCombo.Text = "External Start-Stop"; break;
						case 6: TriggerSourceCombo.Text = "External Start Hold"; break;
						default: TriggerSourceCombo.Text = "Internal"; break;
					}
					// Range and period are shown as SetRange and SetIntegrationPeriod show an entry.
					RangeCombo.Text = String.Format("{0:E3}", output.range);
					IntegrationPeriodCombo.Text = String.Format("{0:E3}", output.period);
					// Raw time counts are multiplied by 10/3, so 30 counts display as 100. The
					// same conversion is used for every settle, reset and Sw1 readback here.
					Time1.Value = output.settleTime[0]*10/(float)3;
					// Copied from Time1, not recomputed, so both controls show the same value.
					SettleTimeReadback0.Value = Time1.Value;
					// The input is seeded from the board only during initial setup, so later
					// readbacks never overwrite what the user typed.
					if(InitialSetup)
					{
						SettleTimeInput.Value = SettleTimeReadback0.Value;
					}
					// The second settle time value and both reset time values use the same 10/3
					// conversion as Time1.
					SettleTimeReadback1.Value = output.settleTime[1]*10/(float)3;
					ResetTimeReadback0.Value = output.resetTimeActual[0]*10/(float)3;
					ResetTimeReadback1.Value = output.resetTimeActual[1]*10/(float)3;
					
					Sw1TimeFrontReadback.Value = output.sw1Time[0]*10/(float)3;
					Sw1TimeBackReadback.Value = output.sw1Time[1]*10/(float)3;
					// The trigger point count is passed through unchanged to the input control.
					TriggerPointsInput.ValueIn = output.triggerPoints;
					// Lowered only after every field is set, so no change handler reacts to a
					// half-applied reply.
					SettingValues = false;
				}
				catch(Exception e){SettingValues = false; SetTestMessage(e.ToString());}
			}));
			// This runs on the event thread right after queuing, so it can run before the queued
			// block has set RangeCombo.
			this.GenerateSelectableRanges();
		}

		/// <summary>
		/// Only the external bias maximum is taken from the configuration reply.
		/// </summary>
		private void I404_DeviceConfigurationIn(VALBEZA_I404Board.DeviceConfiguration configuration)
		{
			BeginInvokeSafe(new MethodInvoker(()=>
			{
				// Raised around the assignment so the control's change handler does not send the
				// value straight back to the board.
				SettingValues = true;
				ExternalBiasMax.Value = configuration.externalBiasMax;
				SettingValues = false;
			}));	
		}
		/// <summary>
		/// Runs on the board's event thread and queues all control updates to the UI thread, in the
		/// same way as the output handler.
		/// </summary>
		private void I404_DeviceCalibrationIn(VALBEZA_I404Board.DeviceCalibration calibration)
		{
			BeginInvokeSafe(new MethodInvoker(()=>
			{
				try
				{
					// The valid flags light the channels' calibrated LEDs; the gains of both
					// capacitors and the compensation factors fill their fields.
					SettingValues = true;
					Calibrated0LED.Value = calibration.valid[0];
					Calibrated1LED.Value = calibration.valid[1];
					Calibrated2LED.Value = calibration.valid[2];
					Calibrated3LED.Value = calibration.valid[3];
					// The first four fields belong to capacitor 0 and the next four to capacitor
					// 1, in channel order.
					NationalInstruments.UI.WindowsForms.NumericEdit[] gains = { CalGainCap0_0, CalGainCap0_1, CalGainCap0_2, CalGainCap0_3, CalGainCap1_0, CalGainCap1_1, CalGainCap1_2, CalGainCap1_3 };
					for(int i = 0; i < gains.Length; i++)
						gains[i].Value = calibration.gain[i / 4, i % 4];
					NationalInstruments.UI.WindowsForms.NumericEdit[] compGains = { CalCompGain1, CalCompGain2, CalCompGain3, CalCompGain4 };
					NationalInstruments.UI.WindowsForms.NumericEdit[] compOffsets = { CalCompOffset1, CalCompOffset2, CalCompOffset3, CalCompOffset4 };
					// Compensation gain and offset for channel i+1 are read from index i of their
					// arrays.
					for(int i = 0; i < 4; i++)
					{
						compGains[i].Value = calibration.compGain[i];
						compOffsets[i].Value = calibration.compOffset[i];
					}
					// Set while SettingValues is still raised, so ticking the box here does not
					// send a request.
					MapCompensatedValues.Checked = calibration.mapCompensatedValues;
					SettingValues = false;
				}
				catch(Exception e){SettingValues = false; SetTestMessage(e.ToString());}
			}));
		}

		#endregion

		#region ButtonClicks
		/// <summary>
		/// Hooked in the constructor rather than in HookUpEvents, so UnhookEvents does not remove
		/// it.
		/// </summary>
		private void AbortButton_Click(object sender, System.EventArgs e)
		{
			I404.Abort(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
		}
		#endregion

		#region I404 Event Handlers
		/// <summary>
		/// Calibrate, recall and external-calibrate replies share this handler. Any of them,
		/// whatever the error code, re-reads calibration with option 0.
		/// </summary>
		private void I404_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// The error code is ignored. A failed calibrate also refreshes the LEDs and gain
			// fields from the board.
			I404.GetCalibration(0, PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
		}
		#endregion

		#region Threads
		/// <summary>
		/// Reads value, output, configuration and calibration once, then polls external bias once a
		/// second until update is cleared.
		/// </summary>
		private void UpdateLoop()
		{
			// These four requests run once, at thread start. Their replies reach the handlers
			// hooked in HookUpEvents.
			I404.GetValue(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
			I404.GetOutput(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
			I404.GetConfiguration(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
			I404.GetCalibration(0, PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
			// update is read with no lock. After it is cleared, the loop ends once the current
			// one-second sleep finishes.
			while(update)
			{
				System.Threading.Thread.Sleep(1000);
				// Bias is requested only while IO is enabled, the board is connected and no
				// request is pending, so polls never stack up behind a slow reply.
				if(I404.sendIO && I404.Connected && !I404.Pending)
				{
					// Sent at NORMAL priority, while every other request in this class uses
					// IMMEDIATE.
					I404.GetExternalBias(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.NORMAL);
				}
			}
		}

		public override void InitializeThreads()
		{
			// The base setup runs first, before this panel's threads start.
			base.InitializeThreads();
			// The readings are plotted while the board runs.
			Plotting = true;
			// The thread is created but not started until update is set.
			UpdateThread = new System.Threading.Thread(new System.Threading.ThreadStart(UpdateLoop));
			// Set before Start so the loop's while(update) does not exit on its first check.
			update = true;
			UpdateThread.Start();
			PlotThread = new System.Threading.Thread(new System.Threading.ThreadStart(PlotLoop));
			// PlotThread starts right after UpdateThread, and neither thread waits for the other.
			PlotThread.Start();
			// Board lists are fetched on this thread. The combos are filled on the UI thread.
			if(PSIApp.TesterMode)
			{
				// The tester gets the same board instance this panel drives.
				valbeZa_I404BoardTester1.SetI404(I404);
				// GetAllBoards can return null. The ?? below replaces null with an empty array, so
				// the loops add nothing instead of throwing.
				var M10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10);
				var B10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_B10);
				// The board lists are read on the calling thread. Only adding items to the combos
				// is queued to the UI thread.
				BeginInvokeSafe(new MethodInvoker(() =>
				{
					// Each board goes in as a ComboObject, which is what the combos' handlers hand on.
					foreach(var board in M10s ?? new VALBEZABoard[0])
					{
						// The item text is the board name, then " on ", then its loop's name, so
						// boards with the same name on different loops can be told apart.
						AvailableM10Combo.Items.Add(new ComboObject(board.Name + " on " + board.Loop.Name, board));
					}
					foreach(var board in B10s ?? new VALBEZABoard[0])
					{
						AvailableB10Combo.Items.Add(new ComboObject(board.Name + " on " + board.Loop.Name, board));
					}
				}));
			}
		}
		#endregion

		#region DesignerCode
		//////////////////////////////////////
		///
		///	Designer Code (UI)
		///
		//////////////////////////////////////

		private System.ComponentModel.Container components = null;

		// MidLine Updates
		private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
		private System.Windows.Forms.GroupBox DataDisplayGroupBox;
		private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
		private System.Windows.Forms.Label labelI40412;
		private System.Windows.Forms.Button InitiateButton;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasReadback;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasReadbackFront;
		private System.Windows.Forms.CheckBox DisplayChannel1CheckBox;
		private System.Windows.Forms.CheckBox DisplayChannel2CheckBox;
		private System.Windows.Forms.CheckBox DisplayChannel3CheckBox;
		private System.Windows.Forms.CheckBox DisplayChannel4CheckBox;
		private System.Windows.Forms.Label labelI40452;
		/// <summary>
		/// Shows settle time 0 after the 10/3 conversion and is also the source copied into
		/// SettleTimeReadback0.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit Time1;
		private System.Windows.Forms.GroupBox groupBox1115;
		private System.Windows.Forms.GroupBox groupBox1116;
		private System.Windows.Forms.GroupBox groupBox1117;
		private System.Windows.Forms.Label labelI4042;
		private System.Windows.Forms.Label labelI40451;
		private System.Windows.Forms.Label labelI40453;
		private System.Windows.Forms.Label labelI40456;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasMax;
		private System.Windows.Forms.ComboBox ScalingSelectCombo;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelI40416;
		private System.Windows.Forms.ComboBox CapacitorCombo;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelI4041144;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Button CalibrationSaveButton;
		private System.Windows.Forms.Button CalibrationDefaultsButton;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBias;
		/// <summary>
		/// Gain fields for capacitor 1, channels 1 to 4, filled from gain[1, 0..3].
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_3;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_2;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_0;
		private System.Windows.Forms.Label labelI40426;
		private System.Windows.Forms.Label labelI40427;
		private System.Windows.Forms.Label labelI40428;
		private System.Windows.Forms.Label labelI40429;
		/// <summary>
		/// Gain fields for capacitor 0, channels 1 to 4, filled from gain[0, 0..3].
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap0_3;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap0_2;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap0_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap0_0;
		private System.Windows.Forms.Button CalibrateButton;
		private System.Windows.Forms.Label labelI40422;
		private System.Windows.Forms.Label labelI40424;
		private System.Windows.Forms.Label labelI40425;
		private NationalInstruments.UI.WindowsForms.Led CalCurrentLED;
		private NationalInstruments.UI.WindowsForms.Switch CalCurrentSwitch;
		private System.Windows.Forms.TabPage MainPage;
		/// <summary>
		/// Current1 to Current4 make up CurrentReadbacks and show the zeroed currents multiplied by
		/// scaleFactor.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit Current4;
		private NationalInstruments.UI.WindowsForms.NumericEdit Current3;
		private NationalInstruments.UI.WindowsForms.NumericEdit Current2;
		private NationalInstruments.UI.WindowsForms.NumericEdit Current1;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.GroupBox groupBox1112;
		private System.Windows.Forms.GroupBox groupBox23;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label labelI40441;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label labelI40449;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label BigCapGainLabel;
		private System.Windows.Forms.Label SmallCapGainLabel;
		/// <summary>
		/// Its Click handler is attached in the constructor and sends Abort to the board.
		/// </summary>
		private System.Windows.Forms.Button AbortButton;
		/// <summary>
		/// Its text is set from the output reply's trigger source code. Codes other than 2, 5 and 6
		/// show "Internal".
		/// </summary>
		private System.Windows.Forms.ComboBox TriggerSourceCombo;
		private System.Windows.Forms.Label labelI40450;
		private System.Windows.Forms.Label labelI40439;
		/// <summary>
		/// Filled with the board's period in E3 format by the output handler.
		/// </summary>
		private PrivoVan.Screen_Controls.valbezaCombo IntegrationPeriodCombo;
		/// <summary>
		/// Filled with the board's range in E3 format. GenerateSelectableRanges is also called
		/// after each output reply.
		/// </summary>
		private PrivoVan.Screen_Controls.valbezaCombo RangeCombo;
		private PrivoVan.Screen_Controls.InfiniteUINT32Input TriggerPointsInput;
		private System.Windows.Forms.Button TriggerPointsInfiniteButton;
		private System.Windows.Forms.Label TestLabel1;
		private System.Windows.Forms.ComboBox ModeSelectCombo;
		private System.Windows.Forms.Label ExternalBiasMaxLabel;
		private System.Windows.Forms.Label labelI40440;
		private System.Windows.Forms.Label labelI40461;
		private System.Windows.Forms.GroupBox groupBox211;
		private System.Windows.Forms.GroupBox groupBox115;
		private System.Windows.Forms.ComboBox AveragingSelectCombo;
		private System.Windows.Forms.Button ZeroButton;
		private System.Windows.Forms.Button ResetAverageButton;
		private NationalInstruments.UI.WindowsForms.Led ZeroedLED;
		private System.Windows.Forms.GroupBox groupBox116;
		private System.Windows.Forms.Button ClearZeroButton;
		private System.Windows.Forms.GroupBox ExternalBiasGroup;
		private System.Windows.Forms.GroupBox groupBox24;
		/// <summary>
		/// Calibrated0LED to Calibrated3LED show calibration.valid[0] to valid[3] in channel order.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.Led Calibrated3LED;
		private NationalInstruments.UI.WindowsForms.Led Calibrated2LED;
		private NationalInstruments.UI.WindowsForms.Led Calibrated1LED;
		private NationalInstruments.UI.WindowsForms.Led Calibrated0LED;
		private System.Windows.Forms.Label labelI40445;
		private System.Windows.Forms.Label labelI40462;
		private System.Windows.Forms.GroupBox groupBox25;
		private NationalInstruments.UI.WindowsForms.Led GatedLED;
		private System.Windows.Forms.Label labelI40454;
		private System.Windows.Forms.GroupBox XYGainGroupBox;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCurrentChannel;
		private System.Windows.Forms.Label labelI40417;
		/// <summary>
		/// Shows AvgVal[5] as it arrives, with no zeroing or scaling.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit YValEdit;
		/// <summary>
		/// Shows AvgVal[4] as it arrives, with no zeroing or scaling.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit XValEdit;
		private TabControl GraphTabControl;
		private TabPage CurrentPlotTab;
		private TabPage XYPlotTab;
		private NationalInstruments.UI.WindowsForms.ScatterGraph QuadrantGraph;
		private NationalInstruments.UI.ScatterPlot scatterPlot1;
		private NationalInstruments.UI.XAxis xAxis2;
		private NationalInstruments.UI.YAxis yAxis2;
		private NationalInstruments.UI.WindowsForms.NumericEdit QuadCurrent4;
		private NationalInstruments.UI.WindowsForms.NumericEdit QuadCurrent3;
		private NationalInstruments.UI.WindowsForms.NumericEdit QuadCurrent2;
		private NationalInstruments.UI.WindowsForms.NumericEdit QuadCurrent1;
		private System.Windows.Forms.Button ClearCalibrationButton;
		private System.Windows.Forms.Label labelI40413;
		private System.Windows.Forms.Label labelI40410;
		private NationalInstruments.UI.WindowsForms.NumericEdit YGainVal;
		private NationalInstruments.UI.WindowsForms.NumericEdit XGainVal;
		private TabPage XandYPlotTab;
		private NationalInstruments.UI.WindowsForms.ScatterGraph XSplitGraph;
		private NationalInstruments.UI.ScatterPlot scatterPlot2;
		private NationalInstruments.UI.XAxis xAxis3;
		private NationalInstruments.UI.YAxis yAxis3;
		private NationalInstruments.UI.WindowsForms.NumericEdit SplitCurrent1;
		private NationalInstruments.UI.WindowsForms.NumericEdit SplitCurrent4;
		private System.Windows.Forms.Label labelI40418;
		private System.Windows.Forms.Label labelI40415;
		private System.Windows.Forms.Label QuadCurrent2Label;
		private System.Windows.Forms.Label QuadCurrent1Label;
		private System.Windows.Forms.Label QuadCurrent3Label;
		private System.Windows.Forms.Label QuadCurrent4Label;
		private System.Windows.Forms.Label labelI40431;
		private System.Windows.Forms.Label labelI40432;
		private NationalInstruments.UI.WindowsForms.NumericEdit SplitCurrent2;
		private NationalInstruments.UI.WindowsForms.NumericEdit SplitCurrent3;
		private NationalInstruments.UI.WindowsForms.ScatterGraph YSplitGraph;
		private NationalInstruments.UI.ScatterPlot scatterPlot3;
		private NationalInstruments.UI.XAxis xAxis4;
		private NationalInstruments.UI.YAxis yAxis4;
		/// <summary>
		/// Set up in the constructor with four traces in ContinuousPaging mode, one colour per
		/// channel.
		/// </summary>
		private PrivoVan.UI.WindowsForms.valbezaScope Scope;
		private System.Windows.Forms.Label labelI40435;
		private NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
		private System.Windows.Forms.Button MessageTrigger;
		private System.Windows.Forms.Panel ResetPanel;
		private System.Windows.Forms.Label labelI4048;
		private System.Windows.Forms.Label labelI40436;
		/// <summary>
		/// Copied from Time1 on each output reply.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback0;
		private System.Windows.Forms.Label labelI4045;
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback1;
        private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback0;
        private System.Windows.Forms.ComboBox Monitors;
		private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback1;
		/// <summary>
		/// Seeded from SettleTimeReadback0 only while InitialSetup is true.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeInput;
		private System.Windows.Forms.Label labelI4047;
		private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeInput;
		private System.Windows.Forms.Label labelI4046;
		private System.Windows.Forms.Label labelI40437;
		private System.Windows.Forms.Label labelI40438;
		private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeBackReadback;
		private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeBackInput;
		private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeFrontReadback;
		private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeFrontInput;
		private System.Windows.Forms.Label labelI40446;
		private System.Windows.Forms.Label BigCapGainLabel2;
		private System.Windows.Forms.Label SmallCapGainLabel2;
		private System.Windows.Forms.Label labelI40433;
		private System.Windows.Forms.GroupBox groupBox18;
		private System.Windows.Forms.GroupBox groupBox19;
		private NationalInstruments.UI.WindowsForms.NumericEdit ReadAverage;
		/// <summary>
		/// Shows output.integrationAvg from each output reply.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit IntegrationAverage;
		private System.Windows.Forms.GroupBox groupBox20;
        /// <summary>
        /// Shows the setup count divided by 2500000 and multiplied by 1e6.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit SetupTime;
		private System.Windows.Forms.Label labelI40448;
		private System.Windows.Forms.Label labelI40447;
		private System.Windows.Forms.GroupBox groupBox21;
		private System.Windows.Forms.CheckBox PositionPolarity;
		private System.Windows.Forms.Label labelI40455;
		private NationalInstruments.UI.WindowsForms.NumericEdit PositionMinimum;
		private System.Windows.Forms.TabPage PositionPlotTab;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label labelI40457;
        private System.Windows.Forms.Label labelI40459;
        private System.Windows.Forms.Label labelI40460;
		private System.Windows.Forms.Label labelI40463;
		private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit1;
		private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit2;
		private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit3;
		private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit4;
		private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph1;
		private NationalInstruments.UI.ScatterPlot scatterPlot4;
		private NationalInstruments.UI.XAxis xAxis1;
		private NationalInstruments.UI.YAxis yAxis1;
        private TabPage tabPage5;
		private System.Windows.Forms.RichTextBox richTextBox2;
		private System.Windows.Forms.RichTextBox richTextBox3;
		private System.Windows.Forms.Label labelI40464;
		private System.Windows.Forms.Label labelI40465;
		private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit5;
		private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit6;
		private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph2;
		private NationalInstruments.UI.ScatterPlot scatterPlot5;
		private NationalInstruments.UI.XAxis xAxis5;
		private NationalInstruments.UI.YAxis yAxis5;
		private System.Windows.Forms.Label labelI40466;
		private System.Windows.Forms.Label labelI40467;
		private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit7;
		private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit8;
		private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph3;
		private NationalInstruments.UI.ScatterPlot scatterPlot6;
		private NationalInstruments.UI.XAxis xAxis6;
		private NationalInstruments.UI.YAxis yAxis6;
		private System.Windows.Forms.Label labelI40414;
		/// <summary>
		/// Filled in tester mode with B10 boards, each wrapped in a ComboObject.
		/// </summary>
		private System.Windows.Forms.ComboBox AvailableB10Combo;
		private System.Windows.Forms.Label labelI40468;
		/// <summary>
		/// Filled in tester mode with M10 boards, each wrapped in a ComboObject.
		/// </summary>
		private System.Windows.Forms.ComboBox AvailableM10Combo;
		/// <summary>
		/// Given the I404 board in InitializeThreads, and only in tester mode.
		/// </summary>
		private VALBEZA_I404BoardTester valbeZa_I404BoardTester1;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.Label labelI40469;
		private PrivoVan.Screen_Controls.valbezaCombo Resolution;
        private System.Windows.Forms.Label labelI40470;
        private System.Windows.Forms.Label labelI40472;
		private System.Windows.Forms.ComboBox FrequencyInputRange;
		private System.Windows.Forms.Label labelI40471;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
		private System.Windows.Forms.GroupBox groupBox26;
		private NationalInstruments.UI.WindowsForms.NumericEdit YOffsetVal;
		private System.Windows.Forms.Label labelOffset2;
		private NationalInstruments.UI.WindowsForms.NumericEdit XOffsetVal;
		private System.Windows.Forms.Label labelOffset16;
		private System.Windows.Forms.Label ModeXY;
		private System.Windows.Forms.Panel QuadCurrent2Panel;
		private System.Windows.Forms.Panel QuadCurrent4Panel;
		private System.Windows.Forms.Panel QuadCurrent1Panel;
		private System.Windows.Forms.Panel QuadCurrent3Panel;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox27;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
		/// <summary>
		/// Compensation gains for channels 1 to 4, filled from calibration.compGain.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain4;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain3;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain2;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain1;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label35;
		/// <summary>
		/// Shows calibration.mapCompensatedValues. It is set while SettingValues is raised.
		/// </summary>
		private System.Windows.Forms.CheckBox MapCompensatedValues;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Compensation offsets for channels 1 to 4, filled from calibration.compOffset.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompOffset4;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompOffset3;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompOffset2;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompOffset1;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
        private System.Windows.Forms.RadioButton FallingEdgeRadioButton;
        private System.Windows.Forms.RadioButton RisingEdgeRadioButton;
		#endregion
	}
}
