using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using PrivoVan.Utility;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI;
using PrivoVan.PSI.Attributes;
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
		public bool Plotting {get{return _Plotting;} set{_Plotting = value;}}
		private bool _Plotting = false;
		//////////////////////////////////////
		///
		///	Private Definitions
		///
		//////////////////////////////////////

		#region DisplayableValues Included
		public bool InitialSetup {get{return _InitialSetup;} set{_InitialSetup = value;}}
		private double scaleFactor = 1e9;
		private bool _InitialSetup = true;
		private bool ResetAverage = false;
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
		private System.Windows.Forms.CheckBox[] DisplayChannels;
		private NationalInstruments.UI.WindowsForms.NumericEdit[] CurrentReadbacks;
		#endregion
		
		#region PSI Components

		#endregion

		#region Accessories
		private long updateTime;
		private VALBEZA_I404Board I404 = null;
		private double[] AvgVal;
		private System.Threading.Thread UpdateThread;
		private System.Threading.Thread PlotThread;
		private double[] Zeroes;
		private List<AddValue> CurrentRanges;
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
			Scope.SetColorSpecific(Color.DeepSkyBlue, 0);
			Scope.SetColorSpecific(Color.Red, 1);
			Scope.SetColorSpecific(Color.Lime, 2);
			Scope.SetColorSpecific(Color.Yellow, 3);
		
			LastTriggerCount = 0;
			
			AllowFpgaLoading();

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
			I404.DeviceStatusIn += new VALBEZA_I404Board.DeviceStatusInDelegate(I404_StatusIn);
			I404.CalibrateIn += new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.GetExternalBiasIn += new PSIElement.DataIn(UpdateExternalBias);
			I404.SetRangeIn += new PSIElement.CommandReceived(I404_SetRangeIn);
			I404.SetPeriodIn += new PSIElement.CommandReceived(I404_SetPeriodIn);
			I404.DeviceCalibrationIn += new VALBEZA_I404Board.GetCalibrationDelegate(I404_DeviceCalibrationIn);
			I404.DeviceConfigurationIn += new VALBEZA_I404Board.GetConfigurationDelegate(I404_DeviceConfigurationIn);
			I404.DeviceOutputIn += new VALBEZA_I404Board.GetOutputDelegate(I404_DeviceOutputIn);
			I404.DeviceValueIn += new VALBEZA_I404Board.GetValueDelegate(I404_DeviceValueIn);
			I404.CalibrationRclIn += new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.ExternalCalibrateIn += new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.CalibrationCompensationFactorsIn += new PSIElement.CommandReceived(I404_CalibrationCompensationFactorsIn);

			base.HookUpEvents();
		}

		/// <summary>
		/// Must remove exactly the handlers added in HookUpEvents, including the three
		/// calibrate-type events that share one handler. Otherwise the board keeps calling into a
		/// disposed panel.
		/// </summary>
		protected override void UnhookEvents()
		{
			PSIApp.SetExpertModeIn -= new SetExpertMode(PSILib_SetExpertModeIn);

			I404.DeviceStatusIn -= new VALBEZA_I404Board.DeviceStatusInDelegate(I404_StatusIn);
			I404.CalibrateIn -= new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.GetExternalBiasIn -= new PSIElement.DataIn(UpdateExternalBias);
			I404.SetRangeIn -= new PSIElement.CommandReceived(I404_SetRangeIn);
			I404.SetPeriodIn -= new PSIElement.CommandReceived(I404_SetPeriodIn);
			I404.DeviceCalibrationIn -= new VALBEZA_I404Board.GetCalibrationDelegate(I404_DeviceCalibrationIn);
			I404.DeviceConfigurationIn -= new VALBEZA_I404Board.GetConfigurationDelegate(I404_DeviceConfigurationIn);
			I404.DeviceOutputIn -= new VALBEZA_I404Board.GetOutputDelegate(I404_DeviceOutputIn);
			I404.DeviceValueIn -= new VALBEZA_I404Board.GetValueDelegate(I404_DeviceValueIn);
			I404.CalibrationRclIn -= new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.ExternalCalibrateIn -= new PSIElement.CommandReceived(I404_CalibrateIn);
			I404.CalibrationCompensationFactorsIn -= new PSIElement.CommandReceived(I404_CalibrationCompensationFactorsIn);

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
		private void I404_DeviceValueIn(VALBEZA_I404Board.DeviceValue value)
		{
				// Board events arrive off the UI thread, so every control update is marshalled
				// through BeginInvokeSafe.
				BeginInvokeSafe(new MethodInvoker(() => 
				{
					for(int i = 0; i < 4; i++)
					{
						// Amps are shown multiplied by 1e9, so a reading of 2e-9 A displays as 2.
						// The plot below uses the same factor so the graph and the readbacks
						// agree.
						CurrentReadbacks[i].Value = value.Current[i]*scaleFactor;
					}
					
					double posVal = value.Position;
					double posX = 0;
					double posY = 0;
					byte channel;
                    // The source channel for X comes from the first compensation entry.
                    // CalcChannel returns a 1-based channel, hence the -1 when indexing
                    // CurrentReadbacks.
                    channel = this.Compensations[0].Channel;
					// X position is 40000 scaled down by where channel current sits between
					// PositionMinimum and value.Position. With minimum 1, position 9 and a reading
					// of 5, the ratio is (5-1)/(9-1) = 0.5, so X = 40000 - 20000 = 20000. A
					// reading equal to the minimum gives 40000, and a reading equal to the
					// position gives 0.
					posX = 40000-40000*(((CurrentReadbacks[CalcChannel(channel)-1].Value)-PositionMinimum.Value)/(posVal-PositionMinimum.Value));
                    channel = this.Compensations[1].Channel;
					// Same mapping as X, but on a 20000 scale, taking its channel from the second
					// compensation entry. With the same numbers as above, Y = 20000 - 10000 =
					// 10000.
					posY = 20000-20000*(((CurrentReadbacks[CalcChannel(channel)-1].Value)-PositionMinimum.Value)/(posVal-PositionMinimum.Value));
					XValEdit.Value = posX;
					YValEdit.Value = posY;
					if(Plotting)
					{
						AddValues(value.Current[0]*scaleFactor, value.Current[1]*scaleFactor, value.Current[2]*scaleFactor, value.Current[3]*scaleFactor, value.Time);
					}
					// When fast data display is on, the full data display is not refreshed on each
					// value.
					if(DisplayFastData == false)
						UpdateDataDisplay();
				}));
		}


		private void I404_DeviceOutputIn(VALBEZA_I404Board.DeviceOutput output)
		{
			BeginInvokeSafe(new MethodInvoker(() =>
			{
				try
				{
					// The raw setup count is divided by 2500000 and multiplied by 1e6. A count of
					// 2500 therefore shows as 1000.
					SetupTime.Value = ((double)output.SetupTime / 2500000.0) * 1000000;
					// Each output reply triggers a value request, so output and value readbacks
					// arrive as a pair.
					I404.GetValue(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);		
					// While the update loop flag is set, every output reply also pulls
					// configuration and bank A/B calibration.
					if(update) // this means that we're running tests
					{
						I404.GetConfiguration(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);		
						I404.GetCalibration(ConfigurationOptions.BankA_B, PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
					}
					// The integration average is period / 200000 * 1000, so 200000 shows as 1000.
					// With averaging selected on the slow scale range the divisor is 20000, ten
					// times larger in result.
					if(AveragingSelectCombo.SelectedIndex > 0)
					{
						if(RangeCombo.SelectedIndex != VALBEZA_I404Board.SLOW_SCALE_TABLE_RANGE_INDEX)
						{
							IntegrationAverage.Value = ((double)output.IntegrationPeriod / 200000) * 1000;
						}
						else
						{
							IntegrationAverage.Value = ((double)output.IntegrationPeriod / 20000) * 1000;
						}
					}
					else
					{
						IntegrationAverage.Value = ((double)output.IntegrationPeriod / 200000) * 1000;
					}
					// Timer on its own, or timer combined with either TTL input, is shown as
					// Timer, but only when the integration period is non-zero. A zero period falls
					// through to the other checks.
					if((output.TriggerSource == (VALBEZA_I404Board.TRIGGER_SOURCE_TIMER | VALBEZA_I404Board.TRIGGER_SOURCE_FRONT_TTLIN)
						|| output.TriggerSource == (VALBEZA_I404Board.TRIGGER_SOURCE_TIMER | VALBEZA_I404Board.TRIGGER_SOURCE_REAR_TTLIN)
						|| output.TriggerSource == VALBEZA_I404Board.TRIGGER_SOURCE_TIMER) 
						& (output.IntegrationPeriod != 0)) 
					{
						TriggerSourceCombo.SelectedIndex = VALBEZA_I404Board.TRIGGER_SOURCE_TIMER_INDEX;
					}
					else if(output.TriggerSource == VALBEZA_I404Board.TRIGGER_SOURCE_FRONT_TTLIN )
					{
						TriggerSourceCombo.SelectedIndex = VALBEZA_I404Board.TRIGGER_SOURCE_FRONT_TTLIN_INDEX;
					}
					else if(output.TriggerSource == VALBEZA_I404Board.TRIGGER_SOURCE_REAR_TTLIN )
					{
						TriggerSourceCombo.SelectedIndex = VALBEZA_I404Board.TRIGGER_SOURCE_REAR_TTLIN_INDEX;
					}
					else if(output.TriggerSource == VALBEZA_I404Board.TRIGGER_SOURCE_BUS )
					{
						TriggerSourceCombo.SelectedIndex = VALBEZA_I404Board.TRIGGER_SOURCE_BUS_INDEX;
					}
					else if((output.TriggerSource == (VALBEZA_I404Board.TRIGGER_SOURCE_FRONT_TTLIN | VALBEZA_I404Board.TRIGGER_SOURCE_BUS))
						|| (output.TriggerSource == (VALBEZA_I404Board.TRIGGER_SOURCE_REAR_TTLIN | VALBEZA_I404Board.TRIGGER_SOURCE_BUS)))
					{
						TriggerSourceCombo.SelectedIndex = VALBEZA_I404Board.TRIGGER_SOURCE_MULTIPLE_TRIGGER_INDEX;
					}
					else
					{
						TriggerSourceCombo.SelectedIndex = VALBEZA_I404Board.TRIGGER_SOURCE_TIMER_INDEX;
					}
					// The range index from the board is used directly as the combo index. The
					// period combo below depends on it, so the range must be set first.
					RangeCombo.SelectedIndex = output.CurrentRange;
					if(RangeCombo.SelectedIndex != VALBEZA_I404Board.SLOW_SCALE_TABLE_RANGE_INDEX)
					{
						// Period-to-index step is 2000 on normal ranges, so a period of 20000
						// selects index 10. On the slow scale range the step is 20000, so the same
						// period selects index 1.
						IntegrationPeriodCombo.SelectedIndex = output.IntegrationPeriod/2000;
					}
					else
					{
						IntegrationPeriodCombo.SelectedIndex = output.IntegrationPeriod/20000;
					}
					TriggerPointsInput.ValueIn = output.TriggerCount;
					
				}
				catch(Exception e){SetTestMessage(e.ToString());}
			}));
			// This runs on the event thread right after queuing, so it can run before the queued
			// block has set RangeCombo.
			this.GenerateSelectableRanges();
		}

		private void I404_DeviceConfigurationIn(VALBEZA_I404Board.DeviceConfiguration configuration)
		{
			BeginInvokeSafe(new MethodInvoker(()=>
			{
				try
				{
					// Raw time counts are multiplied by 10/3, so 30 counts display as 100. The
					// same conversion is used for every settle, reset and Sw1 readback here.
					Time1.Value = configuration.SettleTime[0]*10/(float)3;
					SettleTimeReadback0.Value = Time1.Value;
					// The input is seeded from the board only during initial setup, so later
					// readbacks never overwrite what the user typed.
					if(InitialSetup)
					{
						SettleTimeInput.Value = SettleTimeReadback0.Value;
					}
					SettleTimeReadback1.Value = configuration.SettleTime[1]*10/(float)3;
					ResetTimeReadback0.Value = configuration.ResetTime[0]*10/(float)3;
					ResetTimeReadback1.Value = configuration.ResetTime[1]*10/(float)3;
					
					Sw1TimeFrontReadback.Value = configuration.Sw1TimeFront*10/(float)3;
					Sw1TimeBackReadback.Value = configuration.Sw1TimeBack*10/(float)3;
				}
				catch(Exception e){SetTestMessage(e.ToString());}
			}));	
		}
		private void I404_DeviceCalibrationIn(VALBEZA_I404Board.DeviceCalibration calibration)
		{
			BeginInvokeSafe(new MethodInvoker(()=>
			{
				try
				{
					// LEDs are left untouched until initial setup is over.
					if(!_InitialSetup)
					{
						// CalExpirationVoided holds one bit per channel. Bits 0-3 are for the mA
						// range and bits 4-7 for the uA range. A set bit means voided, so the LED
						// is lit only when the bit is clear. For example, 0x12 turns off channel 1
						// on mA and channel 0 on uA.
						switch((ScaleType)RangeCombo.SelectedIndex)
						{
							case ScaleType.mA:
								Calibrated0LED.Value = ((calibration.CalExpirationVoided & 1) == 0);
								Calibrated1LED.Value = ((calibration.CalExpirationVoided & 2) == 0);
								Calibrated2LED.Value = ((calibration.CalExpirationVoided & 4) == 0);
								Calibrated3LED.Value = ((calibration.CalExpirationVoided & 8) == 0);
								break;

							case ScaleType.uA:
								Calibrated0LED.Value = ((calibration.CalExpirationVoided & 16) == 0);
								Calibrated1LED.Value = ((calibration.CalExpirationVoided & 32) == 0);
								Calibrated2LED.Value = ((calibration.CalExpirationVoided & 64) == 0);
								Calibrated3LED.Value = ((calibration.CalExpirationVoided & 128) == 0);
								break;

							// Ranges other than mA and uA have no calibration bits here, so all
							// four LEDs are shown as not calibrated.
							default:
								Calibrated0LED.Value = false;
								Calibrated1LED.Value = false;
								Calibrated2LED.Value = false;
								Calibrated3LED.Value = false;
								break;
						}
					}
				}
				catch(Exception e){SetTestMessage(e.ToString());}
			}));
		}

		#endregion

		#region ButtonClicks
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
			I404.GetValue(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
			I404.GetOutput(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
			I404.GetConfiguration(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
			I404.GetCalibration(0, PSIMessageConcurrency.BLOCKING, PSIMessagePriority.IMMEDIATE);
			while(update)
			{
				System.Threading.Thread.Sleep(1000);
				// Bias is requested only while IO is enabled, the board is connected and no
				// request is pending, so polls never stack up behind a slow reply.
				if(I404.sendIO && I404.Connected && !I404.Pending)
				{
					I404.GetExternalBias(PSIMessageConcurrency.BLOCKING, PSIMessagePriority.NORMAL);
				}
			}
		}

		public override void InitializeThreads()
		{
			base.InitializeThreads();
			UpdateThread = new System.Threading.Thread(new System.Threading.ThreadStart(UpdateLoop));
			// Set before Start so the loop's while(update) does not exit on its first check.
			update = true;
			UpdateThread.Start();
			PlotThread = new System.Threading.Thread(new System.Threading.ThreadStart(PlotLoop));
			PlotThread.Start();
			// Board lists are fetched on this thread. The combos are filled on the UI thread.
			if(PSIApp.TesterMode)
			{
				valbeZa_I404BoardTester1.SetI404(I404);
				var M10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.M10);
				var B10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.B10);
				BeginInvokeSafe(new MethodInvoker(() =>
				{
					foreach(var board in M10s)
					{
						AvailableM10Combo.Items.Add(board);
					}
					foreach(var board in B10s)
					{
						AvailableB10Combo.Items.Add(board);
					}
				}));
			}
		}
		#endregion

		#region Graph Events
		private void GraphTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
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
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_3;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_2;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_0;
		private System.Windows.Forms.Label labelI40426;
		private System.Windows.Forms.Label labelI40427;
		private System.Windows.Forms.Label labelI40428;
		private System.Windows.Forms.Label labelI40429;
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
		private System.Windows.Forms.Button AbortButton;
		private System.Windows.Forms.ComboBox TriggerSourceCombo;
		private System.Windows.Forms.Label labelI40450;
		private System.Windows.Forms.Label labelI40439;
		private PrivoVan.Screen_Controls.valbezaCombo IntegrationPeriodCombo;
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
		private NationalInstruments.UI.WindowsForms.NumericEdit YValEdit;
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
		private PrivoVan.UI.WindowsForms.valbezaScope Scope;
		private System.Windows.Forms.Label labelI40435;
		private NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
		private System.Windows.Forms.Button MessageTrigger;
		private System.Windows.Forms.Panel ResetPanel;
		private System.Windows.Forms.Label labelI4048;
		private System.Windows.Forms.Label labelI40436;
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback0;
		private System.Windows.Forms.Label labelI4045;
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback1;
        private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback0;
        private System.Windows.Forms.ComboBox Monitors;
		private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback1;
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
		private NationalInstruments.UI.WindowsForms.NumericEdit IntegrationAverage;
		private System.Windows.Forms.GroupBox groupBox20;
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
		private System.Windows.Forms.ComboBox AvailableB10Combo;
		private System.Windows.Forms.Label labelI40468;
		private System.Windows.Forms.ComboBox AvailableM10Combo;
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
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain4;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain3;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain2;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain1;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.CheckBox MapCompensatedValues;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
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
