/*
 * Implements the Windows Forms panel for a single-channel E1223 current meter, layered on the
 * VALBEZABoardUI base and driven by a VALBEZA_E1223Board object. Device replies arrive as board
 * events. The handlers copy them into the controls on the UI thread through BeginInvokeSafe, with
 * SettingValues raised so control-change handlers do not send the same values back to the device.
 * Each IO readback passes through ChannelReadback, which can buffer it for plotting and CSV
 * export. It also updates an exponential moving average and an optional zero, then hands off to
 * DisplayValues, which redraws at most every 200 ms. A thread started in InitializeThreads
 * requests value, configuration and calibration once, then polls the external bias each second
 * until Shutdown clears the update flag. Control handlers turn user edits into board commands,
 * whose replies re-enter through the same events.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NationalInstruments.UI;

using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.UI
{
	/// <summary>
	/// Tab pages and counters such as PagesTabControl, MainTabPage, DiagnosticTabPage and
	/// FactoryTab are used in InitializeComponent without being declared here, so they are
	/// inherited from VALBEZABoardUI.
	/// </summary>
	[ComVisible(false)]
	public class VALBEZA_E1223BoardUI : PrivoVan.PSI.Boards.UI.VALBEZABoardUI
	{
		#region Member Variables

		private System.Windows.Forms.TabPage MainPage;
		private NationalInstruments.UI.WindowsForms.NumericEdit Current1;
		private System.Windows.Forms.CheckBox checkBox1;

		/// <summary>
		/// Holds every DeviceDataOut received while buffering is on, with no size limit. Only
		/// ClearPlotButton empties it, and SavePlotButton writes it out.
		/// </summary>
		private System.Collections.ArrayList ChannelData;
		/// <summary>
		/// One-element wrapper around waveformPlot1 so ClearPlotButton_Click can clear plots in a
		/// loop.
		/// </summary>
		NationalInstruments.UI.WaveformPlot[] Plots;
		private bool _Plotting = false;

		/// <summary>
		/// Last status passed to UpdateDeviceStatus.
		/// </summary>
		VALBEZA_E1223Board.DeviceDigital status;

		NationalInstruments.UI.WindowsForms.NumericEdit[] ChargeBin;
		NationalInstruments.UI.WindowsForms.NumericEdit[] Charge;
		NationalInstruments.UI.WindowsForms.NumericEdit[] Current;
		/// <summary>
		/// Millisecond timestamp of the last display refresh, compared against the clock in
		/// DisplayValues to throttle redraws.
		/// </summary>
		long updateTime;

		int CapIndex;
		int IntegrationTime;

		// A reference to the digitizer PSI board
		VALBEZA_E1223Board E1223;

		// Control to stream data in background
		PrivoVan.DataStream ds;


		// Scale factor for current and charge
		bool rangeSelected = false;
		/// <summary>
		/// Set by ClearAverage and consumed in ChannelReadback, which turns it into a one-shot
		/// ResetAverage on the next readback that is not skipped as pending.
		/// </summary>
		bool userCalibration = false;
		/// <summary>
		/// Multiplier from amps to the unit shown in Current1. The default 1e9 (nA) matches
		/// ScalingSelectCombo index 1, which the constructor selects.
		/// </summary>
		double scaleFactor = 1e+09;
		/// <summary>
		/// Running average for channel 0, read and written only inside UI-thread delegates.
		/// </summary>
		double[] AvgVal;

		// Update Thread - background thread for updating non important displays
		private System.Threading.Thread UpdateThread;
		private System.Threading.Thread SetupThread;
		private System.Threading.Thread PlotThread;

		// Zero Offsets
		private double[] Zeroes;
		bool[] outofranges;

		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button AbortButton;
		private System.Windows.Forms.ComboBox ModeSelectCombo;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBias;
		private System.Windows.Forms.Label labelE122340;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasReadback;
		private System.Windows.Forms.Label labelE122361;
		private NationalInstruments.UI.XAxis xAxis1;
		private NationalInstruments.UI.YAxis yAxis1;
		private NationalInstruments.UI.WaveformPlot waveformPlot1;
		private System.Windows.Forms.GroupBox groupBox211;
		private System.Windows.Forms.GroupBox groupBox116;
		private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
		private System.Windows.Forms.GroupBox DataDisplayGroupBox;
		private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
		private System.Windows.Forms.Label labelE122312;
		private System.Windows.Forms.Button InitiateButton;
		private System.Windows.Forms.Button PlottingButton;
		private System.Windows.Forms.Button StopPlottingButton;
		private NationalInstruments.UI.WindowsForms.WaveformGraph DataGraph;
		private System.Windows.Forms.Button ClearPlotButton;
		private System.Windows.Forms.Label labelE12232;
		private System.Windows.Forms.Label labelE122351;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasMax;
		private System.Windows.Forms.Button SavePlotButton;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private NationalInstruments.UI.WindowsForms.Led DataBufferingLED;
		private System.Windows.Forms.ComboBox ScalingSelectCombo;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelE122316;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelE12231144;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Button CalibrationRecallButton;
		private System.Windows.Forms.Button CalibrationSaveButton;
		private System.Windows.Forms.Button CalibrateButton;
		private NationalInstruments.UI.WindowsForms.Led CalCurrentLED;
		private NationalInstruments.UI.WindowsForms.Switch CalCurrentSwitch;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label labelE122358;
		private System.Windows.Forms.GroupBox CalOffsetGroup;
		private System.Windows.Forms.GroupBox groupBox2113;
		private System.Windows.Forms.ComboBox TriggerSourceCombo;
		private PrivoVan.Screen_Controls.InfiniteUINT32Input TriggerPointsInput;
		private System.Windows.Forms.Button TriggerPointsInfiniteButton;
		private System.Windows.Forms.Label TestLabel1;
		private System.Windows.Forms.Label DataBufferingLabel;
		private System.Windows.Forms.Label ExternalBiasMaxLabel;
		private System.Windows.Forms.ComboBox AveragingSelectCombo;
		private System.Windows.Forms.Button ZeroButton;
		private System.Windows.Forms.Button ResetAverageButton;
		private NationalInstruments.UI.WindowsForms.Led ZeroedLED;
		private System.Windows.Forms.Button ClearZeroButton;
		private System.Windows.Forms.GroupBox ExternalBiasGroup;
		private System.Windows.Forms.GroupBox groupBox2114;
		private System.Windows.Forms.RadioButton FallingEdgeRadioButton;
		private System.Windows.Forms.RadioButton RisingEdgeRadioButton;
		private System.Windows.Forms.RadioButton ExternalCalSourceRadioButton;
		private System.Windows.Forms.RadioButton InternalCalSourceRadioButton;
		private NationalInstruments.UI.WindowsForms.Led Calibrated0LED;
		private System.Windows.Forms.Label labelE122345;
		private NationalInstruments.UI.WindowsForms.NumericEdit PCTVal;
		private System.Windows.Forms.Label labelE12239;
		private System.Windows.Forms.GroupBox groupBox2115;
		private NationalInstruments.UI.WindowsForms.Led GatedLED;
		private System.Windows.Forms.Label labelE122354;
		private System.Collections.ArrayList CurrentRanges;
		private System.Collections.ArrayList CurrentTimes;
		private System.Windows.Forms.GroupBox groupBox30;
		private System.Windows.Forms.Label labelE122350;
		private PrivoVan.Screen_Controls.valbezaCombo RangeCombo;
		private System.Windows.Forms.GroupBox groupBox19;
		private PrivoVan.Screen_Controls.valbezaCombo PeriodCombo;
		private System.Windows.Forms.Label labelE122341;
		private NationalInstruments.UI.WindowsForms.NumericEdit Cal0;
		private System.Windows.Forms.CheckBox PlotCheck;
		private NationalInstruments.UI.WindowsForms.Led[] CalibratedLEDs;
		private System.Windows.Forms.GroupBox CalGainGroup;
		private System.Windows.Forms.Label labelE122329;
		private NationalInstruments.UI.WindowsForms.NumericEdit GainCal;
		private NationalInstruments.UI.WindowsForms.Led GainLed;
		private NationalInstruments.UI.WindowsForms.NumericEdit[] Cals;
		private System.Windows.Forms.Label labelE122330;
		private System.Windows.Forms.GroupBox ScalingGroup;
		private System.Windows.Forms.RadioButton ScaleAutoRange;
		private System.Windows.Forms.RadioButton ScaleUnitRange;
		private System.Windows.Forms.GroupBox groupBox33;
		private System.Windows.Forms.Label labelE12235;
		private NationalInstruments.UI.WindowsForms.Led ActuatorBLED;
		private System.Windows.Forms.Label labelE12236;
		private NationalInstruments.UI.WindowsForms.Led ActuatorALED;
		private System.Windows.Forms.Label labelE12237;
		private NationalInstruments.UI.WindowsForms.Led RelayActuatedLED;
		private NationalInstruments.UI.WindowsForms.Switch RelayActuatedSwitch;
		private System.Windows.Forms.Label labelE12238;
		private System.Windows.Forms.Button TriggerMessageButton;
		private System.Windows.Forms.GroupBox groupBox2110;
		private NationalInstruments.UI.WindowsForms.NumericEdit RangeReadback;
		private System.Windows.Forms.Label RangeIndexLabel;
		private System.Windows.Forms.Label labelE122310;
		private System.Windows.Forms.RadioButton HoldButton;
		private System.Windows.Forms.Button CalibrationClearButton;
		/// <summary>
		/// Rolling list of boxed doubles plotted by DisplayValues, kept to at most 101 entries by
		/// ChannelReadback.
		/// </summary>
		private System.Collections.ArrayList PlotList;

		/// <summary>
		/// Designer component container, released in Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public bool Plotting
		{
			get { return (_Plotting); }
			set { _Plotting = value; }
		}

		bool _InitialSetup = true;
		/// <summary>
		/// When true, the next averaging step seeds AvgVal with the raw sample instead of blending.
		/// It is set by the Reset button or from userCalibration and cleared inside the same UI
		/// delegate after use.
		/// </summary>
		bool ResetAverage = false;

		public bool InitialSetup
		{
			get { return (_InitialSetup); }
			set { _InitialSetup = value; }
		}

		/// <summary>
		/// Loop condition for UpdateLoop. InitializeThreads sets it to true and Shutdown sets it to
		/// false.
		/// </summary>
		bool update = false;

		/// <summary>
		/// Armed by ZeroButton_Click. The next processed readback copies the running average into
		/// Zeroes and clears this flag.
		/// </summary>
		bool Zeroing = false;
		/// <summary>
		/// Set with the averaging choice to 1, 10, 100 or 1000. ZeroButton_Click arms zeroing only
		/// when it is positive, and CalculateZero uses it as its sample target.
		/// </summary>
		int numZeroSamples = 1;
		/// <summary>
		/// Count of samples summed so far by CalculateZero. It is reset to 0 once the mean is
		/// taken.
		/// </summary>
		int numZeroSamplesTaken = 0;

		#endregion

		#region Constructors, Destructors, and Cleanup

		/// <summary>
		/// Order matters here. InitializeComponent creates the controls and attaches most handlers.
		/// Current must be filled before ScalingSelectCombo.SelectedIndex is set, because that
		/// fires UpdateScaling, which loops over Current. Setting the three combo indexes also runs
		/// their handlers, giving nA scaling, current units, an average weight of 0 and
		/// numZeroSamples of 1.
		/// </summary>
		public VALBEZA_E1223BoardUI(VALBEZA_E1223Board E1223) : base(E1223)
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();

			// Kept as the derived type so E1223-specific members are reachable. The base
			// constructor receives the same board.
			this.E1223 = E1223;
			AbortButton.Click += new System.EventHandler(AbortButton_Click);

			// Single-channel board: the arrays below all have one element, and index 0 is used
			// throughout.
			this.Current = new NationalInstruments.UI.WindowsForms.NumericEdit[] {	this.Current1 };
			long now = HighResClock.TicksToMs(HighResClock.NowTicks);

			Plots = new NationalInstruments.UI.WaveformPlot[] { waveformPlot1 };

			// Create the averaging and zero buffers
			AvgVal = new Double[1];
			Zeroes = new Double[1];
			this.outofranges = new bool[1];

			// ChannelData and PlotList must exist before the first readback reaches
			// ChannelReadback.
			InitializeChannelData();

			InitializePeriodCombo();
			
			// set default values for combos
			ScalingSelectCombo.SelectedIndex = 1;
			ModeSelectCombo.SelectedIndex = 0;
			AveragingSelectCombo.SelectedIndex = 0;
			// The stream buffer size is 1000.
			ds = new PrivoVan.DataStream(1000);

			// DisplayCalibration indexes CalibratedLEDs[0] and Cals[0], so these single-element
			// arrays must be in place before any calibration or output event is handled.
			this.CalibratedLEDs = new NationalInstruments.UI.WindowsForms.Led[] {this.Calibrated0LED};
			this.Cals = new NationalInstruments.UI.WindowsForms.NumericEdit[] {this.Cal0};


		}

		/// <summary>
		/// Each handler added here must be removed with a matching delegate in UnhookEvents.
		/// </summary>
		protected override void HookUpEvents()
		{
			// Two kinds of subscriptions follow. Command replies (calibrate, set bias, set period,
			// recall) only trigger re-reads from the device. Data events (value, configuration,
			// output, calibration, IO) carry the values that update the controls.
			E1223.CalibrateIn += new PrivoVan.PSI.PSIElement.CommandReceived(E1223_CalibrateIn);
			E1223.SetExternalBiasMaxIn += new PrivoVan.PSI.PSIElement.CommandReceived(E1223_SetExternalBiasMaxIn);
			E1223.SetExternalBiasIn += new PrivoVan.PSI.PSIElement.CommandReceived(E1223_SetExternalBiasIn);
		

			E1223.SetPeriodIn += new PrivoVan.PSI.PSIElement.CommandReceived(E1223_SetPeriodIn);

			this.E1223.ExternalBiasIn += new PrivoVan.PSI.PSIElement.DataIn(ExternalBiasIn);

			E1223.CalibrationRcl += new PSIElement.CommandReceived(E1223_CalibrationRcl);

			E1223.DeviceValueIn += new VALBEZA_E1223Board.GetValueDelegate(E1223_DeviceValueIn);
			E1223.DeviceConfigurationIn += new VALBEZA_E1223Board.GetConfigurationDelegate(E1223_DeviceConfigurationIn);
			E1223.DeviceOutputIn += new VALBEZA_E1223Board.GetOutputDelegate(E1223_DeviceOutputIn);
			E1223.DeviceCalibrationIn += new VALBEZA_E1223Board.GetCalibrationDelegate(E1223_DeviceCalibrationIn);
			E1223.DeviceIOIn += new VALBEZA_E1223Board.DeviceIOInDelegate(E1223_DeviceIOIn);

			base.HookUpEvents();
		}

		protected override void UnhookEvents()
		{
			// Removing with a freshly created delegate works because delegates compare equal when
			// their target and method match, so each line cancels its counterpart in HookUpEvents.
			E1223.CalibrateIn -= new PrivoVan.PSI.PSIElement.CommandReceived(E1223_CalibrateIn);
			E1223.SetExternalBiasMaxIn -= new PSIElement.CommandReceived(E1223_SetExternalBiasMaxIn);
			E1223.SetExternalBiasIn -= new PSIElement.CommandReceived(E1223_SetExternalBiasIn);
		

			E1223.SetPeriodIn -= new PrivoVan.PSI.PSIElement.CommandReceived(E1223_SetPeriodIn);

			this.E1223.ExternalBiasIn -= new PSIElement.DataIn(ExternalBiasIn);

			E1223.CalibrationRcl -= new PSIElement.CommandReceived(E1223_CalibrationRcl);

			E1223.DeviceValueIn -= new VALBEZA_E1223Board.GetValueDelegate(E1223_DeviceValueIn);
			E1223.DeviceConfigurationIn -= new VALBEZA_E1223Board.GetConfigurationDelegate(E1223_DeviceConfigurationIn);
			E1223.DeviceOutputIn -= new VALBEZA_E1223Board.GetOutputDelegate(E1223_DeviceOutputIn);
			E1223.DeviceCalibrationIn -= new VALBEZA_E1223Board.GetCalibrationDelegate(E1223_DeviceCalibrationIn);
			E1223.DeviceIOIn -= new VALBEZA_E1223Board.DeviceIOInDelegate(E1223_DeviceIOIn);

			base.UnhookEvents();
		}

		#endregion

		/// <summary>
		/// All readback processing, including buffering, averaging, zeroing and display, happens in
		/// ChannelReadback.
		/// </summary>
		private void E1223_DeviceIOIn(VALBEZA_E1223Board.DeviceDataOut io)
		{
			ChannelReadback(io);
		}


		/// <summary>
		/// On success nothing is reread, because the period control already shows the value the
		/// user entered.
		/// </summary>
		private void E1223_SetPeriodIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// On error the output settings are reread so the controls show the device's actual
			// state.
			if(errorCode != VALBEZABoard.ErrorCodes.E_NoError)
			{
				// Something went wrong, so refresh the UI device
				E1223.GetOutput(PSIMessageConcurrency.Concurrent, PSIMessagePriority.Low);
			}
		}


		/// <summary>
		/// A recall replaces the stored calibration, so it is read back for display.
		/// </summary>
		private void E1223_CalibrationRcl(VALBEZABoard.ErrorCodes errorCode)
		{
			// Get all of the calibration values into the UI
			E1223.GetCalibration(0, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Low);
		}

		/// <summary>
		/// Follows the same pattern as E1223_SetPeriodIn: only a failed set triggers a fresh
		/// GetOutput so the bias control is corrected.
		/// </summary>
		private void E1223_SetExternalBiasIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode != VALBEZABoard.ErrorCodes.E_NoError)
			{
				// Something went wrong, so refresh the UI device
				E1223.GetOutput(PSIMessageConcurrency.Concurrent, PSIMessagePriority.Low);
			}
		}


		/// <summary>
		/// The argument is not used. DisplayCalibration reads from E1223.calibration directly.
		/// </summary>
		private void E1223_DeviceCalibrationIn(VALBEZA_E1223Board.DeviceCalibration calibration)
		{
			// Got new device calibration, so display it
			DisplayCalibration();
		}


		private void DisplayCalibration()
		{
			// The zero table is indexed by channel and range, so the offset shown depends on
			// E1223.output.rangeIndex at the moment this delegate runs. For example, with
			// rangeIndex 3 it shows zero[0, 3] and validOffsets[3].
			this.BeginInvokeSafe(
				delegate
				{
					// Setting the values, so prevent any events from
					// firing off a bunch of messages
					SettingValues = true;

					// Display the Gains
					GainCal.Value = E1223.calibration.gain[0];

					// Display the zero for the current range
					Cals[0].Value = E1223.calibration.zero[0, E1223.output.rangeIndex];

					GainLed.Value = E1223.calibration.validGains[0];
					// The offset and its valid flag are shown for the current range only, so they
					// change with rangeIndex.
					CalibratedLEDs[0].Value = E1223.calibration.validOffsets[E1223.output.rangeIndex];

					CalOffsetGroup.Text = "Offset (" + this.RangeCombo.Text + ")";
					SettingValues = false;
				});
		}

		/// <summary>
		/// Range combo entry 0 is Auto and entries 1 to 16 are ranges 0 to 15, so the selected
		/// index is rangeIndex plus one. For example, rangeIndex 4 selects entry 5.
		/// </summary>
		private void E1223_DeviceOutputIn(VALBEZA_E1223Board.DeviceOutput output)
		{
			this.BeginInvokeSafe(
				delegate
				{
					// Each assignment below can fire SelectedIndexChanged, CheckedChanged or
					// StateChanged. Those handlers return early while SettingValues is true, so
					// the device values are not echoed back as new commands.
					this.SettingValues = true;
					// set the range cbb
					if(output.rangeAuto)
						this.RangeCombo.SelectedIndex = 0;
					else
						this.RangeCombo.SelectedIndex = output.rangeIndex + 1;

					// set period cbb
					this.PeriodCombo.Text = output.period.ToString();
					// The device trigger source is 1-based while the combo is 0-based. Source 3 is
					// "Message", the only source for which the Trigger button is enabled.
					this.TriggerSourceCombo.SelectedIndex = output.triggerSource - 1;
					if(output.triggerSource == 3)
						this.TriggerMessageButton.Enabled = true;
					else
						this.TriggerMessageButton.Enabled = false;

					// The board reads back 0 (false) for a rising edge and 1 for a falling one.
					this.RisingEdgeRadioButton.Checked = !output.triggerPolarity;
					this.FallingEdgeRadioButton.Checked = output.triggerPolarity;

					// trigger points nic
					if(output.triggerPoints == uint.MaxValue)
						this.TriggerPointsInput.Text = "INFINITE";
					else
						this.TriggerPointsInput.Text = output.triggerPoints.ToString();

					// If calibrating, turn the switch and the LED on
					if(output.calibrationSource > 0)
					{
						// Source 1 maps to Internal and any other non-zero source to Loopback,
						// mirroring the codes sent by CalibrateE1223.
						CalCurrentSwitch.Value = true;
						CalCurrentLED.Value = true;
						if(output.calibrationSource == 1)
						{
							InternalCalSourceRadioButton.Checked = true;
							ExternalCalSourceRadioButton.Checked = false;
						}
						else
						{
							InternalCalSourceRadioButton.Checked = false;
							ExternalCalSourceRadioButton.Checked = true;
						}
					}
					else
					{
						// The source radio buttons are left as they were, so switching calibration
						// on again reuses the last chosen source.
						CalCurrentSwitch.Value = false;
						CalCurrentLED.Value = false;
					}

					// The LED and the switch both follow the same readback flag.
					RelayActuatedLED.Value = output.relayActuated;
					RelayActuatedSwitch.Value = output.relayActuated;

					// external bias nic
					this.ExternalBias.Value = output.externalBias;

					// In Unit Range mode the Y axis follows the range just reported by the device.
					if(this.ScaleUnitRange.Checked == true)
						UpdateUnitRange();

					// All assignments run inside a single UI-thread delegate, so no user event can
					// interleave while the flag is raised.
					this.SettingValues = false;
				});
			// The calibration display depends on output.rangeIndex, so it is refreshed after each
			// output update.
			DisplayCalibration();
		}

		// This method called whenever a GetConfiguration message
		// is received from the digitizer
		private void E1223_DeviceConfigurationIn(VALBEZA_E1223Board.DeviceConfiguration configuration)
		{

			// Only the external bias limit is taken from the configuration.
			this.BeginInvokeSafe(
				delegate
				{
					this.SettingValues = true;
					this.ExternalBiasMax.Value = configuration.externalBiasMax;
					this.SettingValues = false;
				});
		}

		private void E1223_DeviceValueIn(VALBEZA_E1223Board.DeviceValue value)
		{
			// Rebuilds RangeCombo from the device's range table: one Auto entry and then 16
			// ranges, for 17 items in all.
			this.BeginInvokeSafe(
				delegate
				{
					this.SettingValues = true;

					RangeCombo.Items.Clear();
					// The Auto entry carries 255, which RangeCombo_SelectedIndexChanged sends to
					// the device as the range byte.
					RangeCombo.Items.Add(new PrivoVan.PSI.AddValue("Auto", 255));
					// The appliccation wants 16 ranges
					for(int i = 0; i < 16; i++)
					{
						// value.range must hold at least 16 entries. Each is formatted to three
						// digits with an 'A' unit suffix and stored with its index.
						string a = VALBEZABoardUI.FilterUnitNumbers(value.range[i], 3, 'A');
						RangeCombo.Items.Add(new PrivoVan.PSI.AddValue(a, i));
					}

					// These fields only used with certain devices
					if(value.maxExternalHV == 0)
					{
						// A zero maximum disables the whole bias group. Otherwise the sign picks
						// which side of 0 V the label shows; for example, -500 gives "Max (-500V
						// to 0V)".
						this.ExternalBiasGroup.Enabled = false;
						this.ExternalBiasMaxLabel.Text = "Feature N/A";
					}
					else if(value.maxExternalHV < 0)
					{
						this.ExternalBiasGroup.Enabled = true;
						this.ExternalBiasMaxLabel.Text = "Max (" + value.maxExternalHV.ToString() + "V to 0V)";
					}
					else
					{
						this.ExternalBiasGroup.Enabled = true;
						this.ExternalBiasMaxLabel.Text = "Max (0V to " + value.maxExternalHV.ToString() + "V)";
					}
					this.SettingValues = false;
				});
		}

		// This method called whenever a SetExternalMax message
		// is received from the digitizer
		private void E1223_SetExternalBiasMaxIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// Something changed in the digitizer
			// for this setting, so update it
			E1223.GetConfiguration(PSIMessageConcurrency.Concurrent, PSIMessagePriority.Low);
		}

		/// <summary>
		/// ClearAverage only raises a flag, so the average is reseeded on the first readback
		/// processed after this reply, not immediately.
		/// </summary>
		private void E1223_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// Some calibration messages modify the 
			// calibration, so just get the calibration again
			E1223.GetCalibration(0, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Low);

			// this message also resets the digitizer output,
			// so initiate again
			E1223.Initiate(PSIMessagePriority.Low);
			// The calibrate command resets the device output, so measurement is restarted and the
			// calibration reread.
			this.ClearAverage();
		}

		#region UI Support Methods

		/// <summary>
		/// When called off the UI thread it re-posts itself through BeginInvokeSafe. Each label is
		/// paired with its period in seconds; for example, "50 Hz (20 ms)" carries 0.02.
		/// PeriodCombo_UserChangeEvent reads these stored values.
		/// </summary>
		private void InitializePeriodCombo()
		{
			// Fill integration time combo
			if(InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(InitializePeriodCombo));
			}
			else
			{
				PeriodCombo.Items.Clear();

				// One 60 Hz mains cycle, rounded to 0.01667 s.
				PeriodCombo.Items.Add(new PrivoVan.PSI.AddValue("60 Hz (16 ms)", 0.01667));
				PeriodCombo.Items.Add(new PrivoVan.PSI.AddValue("50 Hz (20 ms)", 1.0 / 50.0));
				PeriodCombo.Items.Add(new PrivoVan.PSI.AddValue("100 us", 0.0001));
				PeriodCombo.Items.Add(new PrivoVan.PSI.AddValue("500 us", 0.0005));
				PeriodCombo.Items.Add(new PrivoVan.PSI.AddValue("1 ms", 0.001));
				PeriodCombo.Items.Add(new PrivoVan.PSI.AddValue("10 ms", 0.01));
				PeriodCombo.Items.Add(new PrivoVan.PSI.AddValue("25 ms", 0.025));
				PeriodCombo.Items.Add(new PrivoVan.PSI.AddValue("50 ms", 0.05));
				PeriodCombo.Items.Add(new PrivoVan.PSI.AddValue("65 ms", 0.065));
			}
		}


		private void InitializeChannelData()
		{
			// Create a new arraylist of buffers to hold the data
			this.ChannelData = new ArrayList();
			this.PlotList = new ArrayList();
		}

		/// <summary>
		/// ChannelReadback also sets these three LEDs from every readback, so this only matters
		/// between readbacks.
		/// </summary>
		public void UpdateDeviceStatus(VALBEZA_E1223Board.DeviceDigital status)
		{
			this.status = status;

			this.BeginInvokeSafe(
				delegate
				{
					MeasuringLED.Value = status.measuring;
					TriggeringLED.Value = status.triggering;
					GatedLED.Value = status.gate;
				});
		}


		/// <summary>
		/// Nothing is cleared here. ChannelReadback later converts the flag into ResetAverage on a
		/// readback that is not skipped as pending.
		/// </summary>
		public void ClearAverage()
		{
			this.userCalibration = true;
		}

		#endregion
		#region Device Setup & Updates

		/// <summary>
		/// update is set before Start so the loop condition already holds when the thread first
		/// checks it. The thread is created without IsBackground, so it runs until Shutdown clears
		/// the flag.
		/// </summary>
		public override void InitializeThreads()
		{
			base.InitializeThreads();
			UpdateThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.UpdateLoop));
			update = true;
			this.UpdateThread.Start();
		}

		/// <summary>
		/// UpdateLoop notices the change only after its current one-second sleep.
		/// </summary>
		public override void Shutdown()
		{
			update = false;
		}
		

		/// <summary>
		/// Colours each current display red when its channel is over range and lime otherwise.
		/// overranges needs at least as many entries as Current.
		/// </summary>
		public void Overrange(bool[] overranges)
		{
			// Runs on the UI thread.
			this.BeginInvokeSafe(
				delegate
				{
					for(int i=0; i<this.Current.Length; ++i)
					{
						if(overranges[i])
							this.Current[i].ForeColor = System.Drawing.Color.Red;
						else
							this.Current[i].ForeColor = System.Drawing.Color.Lime;
					}
				});
		}

		/// <summary>
		/// The LED and range indicators are queued first and are updated on every readback. When
		/// another message is pending, the method returns before buffering, averaging and display,
		/// so that sample affects only the indicators.
		/// </summary>
		public override void ChannelReadback(object IOData)
		{
			// Any other type passed as IOData throws InvalidCastException here.
			VALBEZA_E1223Board.DeviceDataOut data = (VALBEZA_E1223Board.DeviceDataOut)IOData;
			this.BeginInvokeSafe(
				delegate
				{
					MeasuringLED.Value = data.digital.measuring;
					TriggeringLED.Value = data.digital.triggering;
					GatedLED.Value = data.digital.gate;
					ActuatorALED.Value = data.digital.actuatorA;
					ActuatorBLED.Value = data.digital.actuatorB;	

					string rangeString = "";
					// The label shows the range index, prefixed with "auto: " when the device is
					// autoranging.
					if(data.digital.autorange)
						rangeString = "auto: ";
					rangeString += data.range.ToString();
					if(this.RangeIndexLabel.Text != rangeString)
						this.RangeIndexLabel.Text = rangeString;
					// value.range stays null until a GetValue reply arrives. data.range is then
					// used directly as an index into it.
					if(E1223.value.range != null)
					{
						// Writes only on change to avoid needless redraws of the indicator.
						if(this.RangeReadback.Value != E1223.value.range[data.range])
							this.RangeReadback.Value = E1223.value.range[data.range];
					}
					
				});

			// check if another message is in the pipe...if so wait for that one
			if(E1223.Pending)
				return;

			// if a calibrate reply asked for it, clear the average once, on this readback
			if(userCalibration)
			{
				ResetAverage = true;
				userCalibration = false;
			}

			// get the state of the data Buffering, waiting for the UI thread to read it
			bool buffering = false;
			this.InvokeSafe(
				delegate
				{
					buffering = DataBufferingLED.Value;
				});

			// if data buffering is on add the data to the data buffer
			// The buffer stores both the out of ranges and the scaled data
			if(buffering)
			{
				// Both the raw readback and the plot value are stored, but only PlotList is
				// trimmed.
				this.ChannelData.Add(data);
				// Drops the oldest point once the list holds more than 100, so the plot shows at
				// most 101 recent points.
				if(PlotList.Count > 100)
					PlotList.RemoveRange(0, 1);
				// Over-range samples go into the plot as 0.0 so the list stays all doubles and
				// converts to double[] below.
				if(data.overRange[0])
					PlotList.Add(0.0);
				else
					PlotList.Add((double)data.data[0]);
			}

			// update the running average
			
			this.BeginInvokeSafe(
				delegate
				{
					// clear the average if requested
					if(ResetAverage)
					{
						// A reset seeds the average with the current sample so old readings do not
						// bleed into it.
						AvgVal[0] = data.data[0];
					}
					else
					{
						// Exponential moving average with PCTVal as the weight of the old average.
						// For example, with PCTVal 0.9, an old average of 0 and a new sample of
						// 10, the result is 0.1*10 + 0.9*0 = 1.0. PCTVal 0 shows the raw sample.
						AvgVal[0] = (1 - this.PCTVal.Value) * data.data[0]   + this.PCTVal.Value * AvgVal[0];
					}

					// check if we have to store a new zero reference
					if(Zeroing)
					{
						// The zero is the running average at this readback, so how much it is
						// smoothed follows the averaging setting. Because ResetAverage is cleared
						// only afterwards, a zero taken right after a reset stores that single
						// sample.
						Zeroes[0] = AvgVal[0];

						ZeroedLED.Value = true;
						Zeroing = false;
					}

					// reset the bit
					if(ResetAverage)
						ResetAverage = false;
				}
			);

			// update the displays
			DisplayValues(data);
		}

		// this function displays the data in the simple VALBEZA_E1223BoardUI
		public void DisplayValues(VALBEZA_E1223Board.DeviceDataOut data)
		{
			// Throttling only affects drawing. The average, zero and buffers were already updated
			// by the caller.
			long now = HighResClock.TicksToMs(HighResClock.NowTicks);
			// Limits display refreshes to one every 200 ms. Readings that arrive in between still
			// update the average and the buffers but are not drawn.
			if(now - updateTime < 200)
				return;
			updateTime = now;

			this.BeginInvokeSafe(
				delegate
				{
					// Over-range is judged from this sample alone, even though the value shown
					// otherwise comes from the average.
					if(data.overRange[0])
					{
						this.Current1.ForeColor = System.Drawing.Color.Red;
						// Over-range is shown as 999999 in red instead of a scaled value.
						this.Current1.Value = 999999;
					}
					else
					{
						this.Current1.ForeColor = System.Drawing.Color.Lime;
						// Shows the zero-corrected average in the selected unit. For example, an
						// average of 2.5e-9 A with a zero of 0.5e-9 A and a scale of 1e9 (nA)
						// shows 2.0.
						this.Current1.Value = (AvgVal[0] - Zeroes[0])* scaleFactor;
					}

					if(this.DataBufferingLED.Value & this.PlotCheck.Checked)
					{
						// cast idiotly needed to get around no out of range value issue
						double[] ampsD = (double[])PlotList.ToArray(0.0.GetType());
						// PlotY replaces the whole trace each refresh with up to 101 points,
						// indexed from 0.
						this.waveformPlot1.PlotY(ampsD);
					}
				});

		}

		/// <summary>
		/// The old zero is cleared first, so ZeroedLED stays off until ChannelReadback stores the
		/// new one.
		/// </summary>
		private void ZeroButton_Click(object sender, System.EventArgs e)
		{

			this.ClearZeroes();

			// The zero is captured by the next processed readback in ChannelReadback.
			if(numZeroSamples > 0)
				this.Zeroing = true;
			else
				this.Zeroing = false;

		}

		private void ClearZeroButton_Click(object sender, System.EventArgs e)
		{
			this.ClearZeroes();
		}

		/// <summary>
		/// The loop bound of 1 matches the single-element Zeroes array.
		/// </summary>
		private void ClearZeroes()
		{

			// The zero is cleared before a new one is set, so the ZeroedLED turns off until that
			// readback stores the new zero.
			for(int i=0; i<1; i++)
				Zeroes[i] = 0;
			ZeroedLED.Value = false;
		}

		/// <summary>
		/// Zeroes must be cleared before the first call because values are summed into it. The
		/// counter advances once per packet, not once per channel.
		/// </summary>
		private void CalculateZero(PrivoVan.DataStreamPacket[] data)
		{
			int i;
			// Sums samples until numZeroSamples have been taken, then divides to get the mean. For
			// example, 10 samples summing to 5e-11 give a zero of 5e-12.
			if(numZeroSamplesTaken < numZeroSamples)
			{
				for(i=0; i<data.Length; ++i)
				{
					for(int j=0; j<Zeroes.Length;j++)
						Zeroes[j] += data[i].data[j];
					++numZeroSamplesTaken;
				}
			}
			else
			{
				// Division happens on the call after the count is reached, so numZeroSamplesTaken
				// is at least 1 here whenever numZeroSamples is positive.
				for(i=0; i<Zeroes.Length; ++i)
					Zeroes[i] /= numZeroSamplesTaken;
				Zeroing = false;
				numZeroSamplesTaken = 0;
			}
		}

		// This is a background loop that updates the UI rendundantly
		private void UpdateLoop()
		{
			// Update the value, the configuration and the calibration
			// once at startup. Clients can request more real-time
			// updates which will circumvent this loop
			E1223.GetValue(PSIMessageConcurrency.Concurrent, PSIMessagePriority.Low);
			// These requests are answered through E1223_DeviceValueIn, E1223_DeviceConfigurationIn
			// and E1223_DeviceCalibrationIn, which fill RangeCombo, the bias limit and the
			// calibration display.
			E1223.GetConfiguration(PSIMessageConcurrency.Concurrent, PSIMessagePriority.Low);
			E1223.GetCalibration(0, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Low);

			// Update external bias every second
			while(update)
			{
				// The loop checks update once a second, so after Shutdown the thread ends within
				// about a second.
				System.Threading.Thread.Sleep(1000);
				// Polls the bias only while IO is enabled, the device is connected and no other
				// message is pending.
				if(E1223.sendIO && E1223.Connected && !E1223.Pending)
				{
					// Return value through event, just so all updates occur
					// in the SettingsManager thread
					E1223.GetExternalBias(PSIMessageConcurrency.Concurrent, PSIMessagePriority.Medium);
				}
			}
		}


		#endregion

		#region Events

		/// <summary>
		/// The error code is not checked; the reported bias is shown as received.
		/// </summary>
		private void ExternalBiasIn(PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes error, float bias)
		{
			this.BeginInvokeSafe(
				delegate
				{
					this.ExternalBiasReadback.Value = bias;
				});

		}

		/// <summary>
		/// sendIO also gates the one-second bias poll in UpdateLoop.
		/// </summary>
		private void IOButton_Click(object sender, System.EventArgs e)
		{
			E1223.sendIO = !E1223.sendIO;
		}


		/// <summary>
		/// Both this and CalibrationClearButton_Click are answered in E1223_CalibrateIn, which
		/// rereads the calibration, re-initiates and resets the average.
		/// </summary>
		private void CalibrateButton_Click(object sender, System.EventArgs e)
		{
			E1223.Calibrate(true, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
			
		}

		private void CalibrationClearButton_Click(object sender, System.EventArgs e)
		{
			E1223.Calibrate(false, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		
		}


		/// <summary>
		/// The value is converted to short, which truncates toward zero. For example, 12.7 V is
		/// sent as 12.
		/// </summary>
		private void ExternalBias_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{


			// If we are just changing the front-panel controls,
			//               then no need to send a message to the device
			if(this.SettingValues)
				return;

			// Send the set command
			E1223.SetBias(VALBEZA_E1223Board.StandardBSMessageCodes.STD_BS_EXTERNAL_BIAS, (short)ExternalBias.Value, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);


		}




		#endregion

		#region Dispose

		/// <summary>
		/// Only the designer container is disposed here; the base class handles the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Besides layout, this wires most control handlers and pairs each BeginInit with an
		/// EndInit, so a renamed handler must be changed both here and in its method.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALBEZA_E1223BoardUI));
			this.MainPage = new System.Windows.Forms.TabPage();
			this.Current1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.MeasuringLED = new NationalInstruments.UI.WindowsForms.Led();
			this.labelE122361 = new System.Windows.Forms.Label();
			this.InitiateButton = new System.Windows.Forms.Button();
			this.AbortButton = new System.Windows.Forms.Button();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panel11 = new System.Windows.Forms.Panel();
			this.TestLabel1 = new System.Windows.Forms.Label();
			this.panel12 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.ModeSelectCombo = new System.Windows.Forms.ComboBox();
			this.ExternalBias = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelE122340 = new System.Windows.Forms.Label();
			this.ExternalBiasReadback = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.DataGraph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
			this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
			this.xAxis1 = new NationalInstruments.UI.XAxis();
			this.yAxis1 = new NationalInstruments.UI.YAxis();
			this.ScalingSelectCombo = new System.Windows.Forms.ComboBox();
			this.groupBox211 = new System.Windows.Forms.GroupBox();
			this.AveragingSelectCombo = new System.Windows.Forms.ComboBox();
			this.ResetAverageButton = new System.Windows.Forms.Button();
			this.DataDisplayGroupBox = new System.Windows.Forms.GroupBox();
			this.ClearZeroButton = new System.Windows.Forms.Button();
			this.ZeroedLED = new NationalInstruments.UI.WindowsForms.Led();
			this.ZeroButton = new System.Windows.Forms.Button();
			this.groupBox116 = new System.Windows.Forms.GroupBox();
			this.TriggerSourceCombo = new System.Windows.Forms.ComboBox();
			this.ExternalBiasGroup = new System.Windows.Forms.GroupBox();
			this.labelE12232 = new System.Windows.Forms.Label();
			this.ExternalBiasMaxLabel = new System.Windows.Forms.Label();
			this.labelE122351 = new System.Windows.Forms.Label();
			this.ExternalBiasMax = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.TriggeringLED = new NationalInstruments.UI.WindowsForms.Led();
			this.labelE122312 = new System.Windows.Forms.Label();
			this.PlottingButton = new System.Windows.Forms.Button();
			this.StopPlottingButton = new System.Windows.Forms.Button();
			this.ClearPlotButton = new System.Windows.Forms.Button();
			this.SavePlotButton = new System.Windows.Forms.Button();
			this.DataBufferingLabel = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.DataBufferingLED = new NationalInstruments.UI.WindowsForms.Led();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox19 = new System.Windows.Forms.GroupBox();
			this.PeriodCombo = new PrivoVan.Screen_Controls.valbezaCombo();
			this.labelE122341 = new System.Windows.Forms.Label();
			this.labelE122316 = new System.Windows.Forms.Label();
			this.groupBox30 = new System.Windows.Forms.GroupBox();
			this.labelE122350 = new System.Windows.Forms.Label();
			this.RangeCombo = new PrivoVan.Screen_Controls.valbezaCombo();
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox2114 = new System.Windows.Forms.GroupBox();
			this.FallingEdgeRadioButton = new System.Windows.Forms.RadioButton();
			this.RisingEdgeRadioButton = new System.Windows.Forms.RadioButton();
			this.labelE12231144 = new System.Windows.Forms.Label();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.TriggerPointsInfiniteButton = new System.Windows.Forms.Button();
			this.TriggerPointsInput = new PrivoVan.Screen_Controls.InfiniteUINT32Input();
			this.CalibrationRecallButton = new System.Windows.Forms.Button();
			this.CalibrationSaveButton = new System.Windows.Forms.Button();
			this.Cal0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalibrateButton = new System.Windows.Forms.Button();
			this.CalCurrentLED = new NationalInstruments.UI.WindowsForms.Led();
			this.CalCurrentSwitch = new NationalInstruments.UI.WindowsForms.Switch();
			this.panel5 = new System.Windows.Forms.Panel();
			this.CalibrationClearButton = new System.Windows.Forms.Button();
			this.labelE122358 = new System.Windows.Forms.Label();
			this.CalOffsetGroup = new System.Windows.Forms.GroupBox();
			this.labelE12238 = new System.Windows.Forms.Label();
			this.Calibrated0LED = new NationalInstruments.UI.WindowsForms.Led();
			this.labelE122345 = new System.Windows.Forms.Label();
			this.groupBox2113 = new System.Windows.Forms.GroupBox();
			this.InternalCalSourceRadioButton = new System.Windows.Forms.RadioButton();
			this.ExternalCalSourceRadioButton = new System.Windows.Forms.RadioButton();
			this.CalGainGroup = new System.Windows.Forms.GroupBox();
			this.GainCal = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.GainLed = new NationalInstruments.UI.WindowsForms.Led();
			this.labelE122329 = new System.Windows.Forms.Label();
			this.PCTVal = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelE12239 = new System.Windows.Forms.Label();
			this.groupBox2115 = new System.Windows.Forms.GroupBox();
			this.GatedLED = new NationalInstruments.UI.WindowsForms.Led();
			this.labelE122354 = new System.Windows.Forms.Label();
			this.PlotCheck = new System.Windows.Forms.CheckBox();
			this.labelE122330 = new System.Windows.Forms.Label();
			this.ScalingGroup = new System.Windows.Forms.GroupBox();
			this.HoldButton = new System.Windows.Forms.RadioButton();
			this.ScaleAutoRange = new System.Windows.Forms.RadioButton();
			this.ScaleUnitRange = new System.Windows.Forms.RadioButton();
			this.groupBox33 = new System.Windows.Forms.GroupBox();
			this.ActuatorBLED = new NationalInstruments.UI.WindowsForms.Led();
			this.ActuatorALED = new NationalInstruments.UI.WindowsForms.Led();
			this.labelE12237 = new System.Windows.Forms.Label();
			this.RelayActuatedLED = new NationalInstruments.UI.WindowsForms.Led();
			this.RelayActuatedSwitch = new NationalInstruments.UI.WindowsForms.Switch();
			this.labelE12235 = new System.Windows.Forms.Label();
			this.labelE12236 = new System.Windows.Forms.Label();
			this.TriggerMessageButton = new System.Windows.Forms.Button();
			this.groupBox2110 = new System.Windows.Forms.GroupBox();
			this.RangeIndexLabel = new System.Windows.Forms.Label();
			this.labelE122310 = new System.Windows.Forms.Label();
			this.RangeReadback = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.PagesTabControl.SuspendLayout();
			this.MainTabPage.SuspendLayout();
			this.DiagnosticTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).BeginInit();
			this.DevicePage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).BeginInit();
			this.FactoryTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Current1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).BeginInit();
			this.panel12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExternalBias)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ExternalBiasReadback)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGraph)).BeginInit();
			this.groupBox211.SuspendLayout();
			this.DataDisplayGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ZeroedLED)).BeginInit();
			this.groupBox116.SuspendLayout();
			this.ExternalBiasGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExternalBiasMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataBufferingLED)).BeginInit();
			this.panel2.SuspendLayout();
			this.groupBox19.SuspendLayout();
			this.groupBox30.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox2114.SuspendLayout();
			this.groupBox13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Cal0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCurrentLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCurrentSwitch)).BeginInit();
			this.panel5.SuspendLayout();
			this.CalOffsetGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Calibrated0LED)).BeginInit();
			this.groupBox2113.SuspendLayout();
			this.CalGainGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GainCal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GainLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PCTVal)).BeginInit();
			this.groupBox2115.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GatedLED)).BeginInit();
			this.ScalingGroup.SuspendLayout();
			this.groupBox33.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ActuatorBLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ActuatorALED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RelayActuatedLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RelayActuatedSwitch)).BeginInit();
			this.groupBox2110.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RangeReadback)).BeginInit();
			this.SuspendLayout();
			// 
			// PagesTabControl
			// 
			this.PagesTabControl.Text = "";
			this.PagesTabControl.Size = new System.Drawing.Size(850, 500);
			// 
			// DeviceLabel
			// 
			this.DeviceLabel.Size = new System.Drawing.Size(326, 31);
			this.DeviceLabel.Text = "E1223 Faraday Controller";
			// 
			// MainTabPage
			// 
			this.MainTabPage.Controls.Add(this.groupBox2110);
			this.MainTabPage.Controls.Add(this.TriggerMessageButton);
			this.MainTabPage.Controls.Add(this.groupBox33);
			this.MainTabPage.Controls.Add(this.ScalingGroup);
			this.MainTabPage.Controls.Add(this.labelE122330);
			this.MainTabPage.Controls.Add(this.PlotCheck);
			this.MainTabPage.Controls.Add(this.GatedLED);
			this.MainTabPage.Controls.Add(this.DataBufferingLED);
			this.MainTabPage.Controls.Add(this.TriggeringLED);
			this.MainTabPage.Controls.Add(this.DataGraph);
			this.MainTabPage.Controls.Add(this.MeasuringLED);
			this.MainTabPage.Controls.Add(this.labelE122354);
			this.MainTabPage.Controls.Add(this.groupBox2115);
			this.MainTabPage.Controls.Add(this.DataBufferingLabel);
			this.MainTabPage.Controls.Add(this.SavePlotButton);
			this.MainTabPage.Controls.Add(this.ClearPlotButton);
			this.MainTabPage.Controls.Add(this.StopPlottingButton);
			this.MainTabPage.Controls.Add(this.PlottingButton);
			this.MainTabPage.Controls.Add(this.labelE122312);
			this.MainTabPage.Controls.Add(this.labelE122361);
			this.MainTabPage.Controls.Add(this.InitiateButton);
			this.MainTabPage.Controls.Add(this.AbortButton);
			this.MainTabPage.Controls.Add(this.groupBox211);
			this.MainTabPage.Controls.Add(this.DataDisplayGroupBox);
			this.MainTabPage.ForeColor = System.Drawing.Color.Black;
			// 
			// DiagnosticTabPage
			// 
			this.DiagnosticTabPage.Controls.Add(this.panel5);
			this.DiagnosticTabPage.Controls.Add(this.panel3);
			this.DiagnosticTabPage.Controls.Add(this.panel2);
			// 
			// FactoryTab
			// 
			this.FactoryTab.Controls.Add(this.PCTVal);
			this.FactoryTab.Controls.Add(this.labelE12239);
			this.FactoryTab.Size = new System.Drawing.Size(850, 466);
			this.FactoryTab.Controls.SetChildIndex(this.labelE12239, 0);
			this.FactoryTab.Controls.SetChildIndex(this.PCTVal, 0);
			// 
			// MainPage
			// 
			this.MainPage.BackColor = System.Drawing.SystemColors.Control;
			this.MainPage.Location = new System.Drawing.Point(4, 25);
			this.MainPage.Name = "MainPage";
			this.MainPage.Size = new System.Drawing.Size(832, 435);
			this.MainPage.TabIndex = 0;
			this.MainPage.Text = "Main";
			// 
			// Current1
			// 
			this.Current1.BackColor = System.Drawing.Color.Black;
			this.Current1.Font = new System.Drawing.Font("Arial", 14.25F);
			this.Current1.ForeColor = System.Drawing.Color.Lime;
			this.Current1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
			this.Current1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.Current1.Location = new System.Drawing.Point(64, 53);
			this.Current1.Name = "Current1";
			this.Current1.Size = new System.Drawing.Size(128, 29);
			this.Current1.TabIndex = 19;
			this.Current1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// MeasuringLED
			// 
			this.MeasuringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.MeasuringLED.Location = new System.Drawing.Point(720, 8);
			this.MeasuringLED.Name = "MeasuringLED";
			this.MeasuringLED.Size = new System.Drawing.Size(24, 24);
			this.MeasuringLED.TabIndex = 25;
			// 
			// labelE122361
			// 
			this.labelE122361.Font = new System.Drawing.Font("Arial", 9.75F);
			this.labelE122361.Location = new System.Drawing.Point(744, 8);
			this.labelE122361.Name = "labelE122361";
			this.labelE122361.Size = new System.Drawing.Size(72, 22);
			this.labelE122361.TabIndex = 38;
			this.labelE122361.Text = "Measuring";
			this.labelE122361.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// InitiateButton
			// 
			this.InitiateButton.BackColor = System.Drawing.SystemColors.Control;
			this.InitiateButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.InitiateButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.InitiateButton.Location = new System.Drawing.Point(632, 16);
			this.InitiateButton.Name = "InitiateButton";
			this.InitiateButton.Size = new System.Drawing.Size(72, 24);
			this.InitiateButton.TabIndex = 11;
			this.InitiateButton.Text = "Initiate";
			this.InitiateButton.UseVisualStyleBackColor = false;
			this.InitiateButton.Click += new System.EventHandler(this.InitiateButton_Click);
			// 
			// AbortButton
			// 
			this.AbortButton.BackColor = System.Drawing.SystemColors.Control;
			this.AbortButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.AbortButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.AbortButton.Location = new System.Drawing.Point(632, 48);
			this.AbortButton.Name = "AbortButton";
			this.AbortButton.Size = new System.Drawing.Size(72, 24);
			this.AbortButton.TabIndex = 12;
			this.AbortButton.Text = "Abort";
			this.AbortButton.UseVisualStyleBackColor = false;
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(0, 0);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(104, 24);
			this.checkBox1.TabIndex = 0;
			// 
			// panel10
			// 
			this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel10.Location = new System.Drawing.Point(168, 8);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(152, 216);
			this.panel10.TabIndex = 1;
			// 
			// panel11
			// 
			this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel11.Location = new System.Drawing.Point(176, 8);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(152, 216);
			this.panel11.TabIndex = 1;
			// 
			// TestLabel1
			// 
			this.TestLabel1.Font = new System.Drawing.Font("Arial", 14.25F);
			this.TestLabel1.Location = new System.Drawing.Point(0, 0);
			this.TestLabel1.Name = "TestLabel1";
			this.TestLabel1.Size = new System.Drawing.Size(128, 23);
			this.TestLabel1.TabIndex = 1;
			this.TestLabel1.Text = "Device Status";
			// 
			// panel12
			// 
			this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel12.Controls.Add(this.TestLabel1);
			this.panel12.Location = new System.Drawing.Point(168, 8);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(152, 216);
			this.panel12.TabIndex = 2;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(360, 88);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "button1";
			// 
			// ModeSelectCombo
			// 
			this.ModeSelectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ModeSelectCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.ModeSelectCombo.Items.AddRange(new object[] {
            "Current"});
			this.ModeSelectCombo.Location = new System.Drawing.Point(8, 16);
			this.ModeSelectCombo.Name = "ModeSelectCombo";
			this.ModeSelectCombo.Size = new System.Drawing.Size(104, 27);
			this.ModeSelectCombo.TabIndex = 13;
			this.ModeSelectCombo.SelectedIndexChanged += new System.EventHandler(this.ModeSelectCombo_SelectedIndexChanged);
			// 
			// ExternalBias
			// 
			this.ExternalBias.BackColor = System.Drawing.Color.White;
			this.ExternalBias.Font = new System.Drawing.Font("Arial", 12F);
			this.ExternalBias.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
			this.ExternalBias.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
			this.ExternalBias.Location = new System.Drawing.Point(8, 120);
			this.ExternalBias.Name = "ExternalBias";
			this.ExternalBias.Size = new System.Drawing.Size(88, 26);
			this.ExternalBias.TabIndex = 37;
			this.ExternalBias.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ExternalBias.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternalBias_AfterChangeValue);
			this.ExternalBias.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
			// 
			// labelE122340
			// 
			this.labelE122340.Font = new System.Drawing.Font("Arial", 12F);
			this.labelE122340.Location = new System.Drawing.Point(96, 152);
			this.labelE122340.Name = "labelE122340";
			this.labelE122340.Size = new System.Drawing.Size(24, 14);
			this.labelE122340.TabIndex = 12;
			this.labelE122340.Text = "V";
			this.labelE122340.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ExternalBiasReadback
			// 
			this.ExternalBiasReadback.BackColor = System.Drawing.Color.Black;
			this.ExternalBiasReadback.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.ExternalBiasReadback.ForeColor = System.Drawing.Color.Lime;
			this.ExternalBiasReadback.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
			this.ExternalBiasReadback.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.ExternalBiasReadback.Location = new System.Drawing.Point(8, 144);
			this.ExternalBiasReadback.Name = "ExternalBiasReadback";
			this.ExternalBiasReadback.Size = new System.Drawing.Size(88, 26);
			this.ExternalBiasReadback.TabIndex = 38;
			this.ExternalBiasReadback.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// DataGraph
			// 
			this.DataGraph.Location = new System.Drawing.Point(72, 16);
			this.DataGraph.Name = "DataGraph";
			this.DataGraph.PlotAreaBorder = NationalInstruments.UI.Border.Solid;
			this.DataGraph.PlotAreaImageAlignment = NationalInstruments.UI.ImageAlignment.TopLeft;
			this.DataGraph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot1});
			this.DataGraph.Size = new System.Drawing.Size(544, 334);
			this.DataGraph.TabIndex = 6;
			this.DataGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
			this.DataGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
			// 
			// waveformPlot1
			// 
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
			// ScalingSelectCombo
			// 
			this.ScalingSelectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ScalingSelectCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.ScalingSelectCombo.Items.AddRange(new object[] {
            "pA",
            "nA",
            "uA",
            "A"});
			this.ScalingSelectCombo.Location = new System.Drawing.Point(120, 16);
			this.ScalingSelectCombo.Name = "ScalingSelectCombo";
			this.ScalingSelectCombo.Size = new System.Drawing.Size(72, 27);
			this.ScalingSelectCombo.TabIndex = 14;
			this.ScalingSelectCombo.SelectedIndexChanged += new System.EventHandler(this.ScalingSelectCombo_SelectedIndexChanged);
			// 
			// groupBox211
			// 
			this.groupBox211.Controls.Add(this.AveragingSelectCombo);
			this.groupBox211.Controls.Add(this.ResetAverageButton);
			this.groupBox211.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.groupBox211.Location = new System.Drawing.Point(624, 234);
			this.groupBox211.Name = "groupBox211";
			this.groupBox211.Size = new System.Drawing.Size(200, 56);
			this.groupBox211.TabIndex = 8;
			this.groupBox211.TabStop = false;
			this.groupBox211.Text = "Averaging";
			// 
			// AveragingSelectCombo
			// 
			this.AveragingSelectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AveragingSelectCombo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.AveragingSelectCombo.Items.AddRange(new object[] {
            "1x",
            "10x",
            "100x",
            "1000x"});
			this.AveragingSelectCombo.Location = new System.Drawing.Point(80, 24);
			this.AveragingSelectCombo.Name = "AveragingSelectCombo";
			this.AveragingSelectCombo.Size = new System.Drawing.Size(112, 23);
			this.AveragingSelectCombo.TabIndex = 27;
			this.AveragingSelectCombo.SelectedIndexChanged += new System.EventHandler(this.AveragingSelectCombo_SelectedIndexChanged);
			// 
			// ResetAverageButton
			// 
			this.ResetAverageButton.BackColor = System.Drawing.SystemColors.Control;
			this.ResetAverageButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ResetAverageButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.ResetAverageButton.Location = new System.Drawing.Point(8, 24);
			this.ResetAverageButton.Name = "ResetAverageButton";
			this.ResetAverageButton.Size = new System.Drawing.Size(64, 24);
			this.ResetAverageButton.TabIndex = 26;
			this.ResetAverageButton.Text = "Reset";
			this.ResetAverageButton.UseVisualStyleBackColor = false;
			this.ResetAverageButton.Click += new System.EventHandler(this.ResetAverageButton_Click);
			// 
			// DataDisplayGroupBox
			// 
			this.DataDisplayGroupBox.Controls.Add(this.Current1);
			this.DataDisplayGroupBox.Controls.Add(this.ModeSelectCombo);
			this.DataDisplayGroupBox.Controls.Add(this.ScalingSelectCombo);
			this.DataDisplayGroupBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.DataDisplayGroupBox.Location = new System.Drawing.Point(624, 72);
			this.DataDisplayGroupBox.Name = "DataDisplayGroupBox";
			this.DataDisplayGroupBox.Size = new System.Drawing.Size(200, 89);
			this.DataDisplayGroupBox.TabIndex = 7;
			this.DataDisplayGroupBox.TabStop = false;
			// 
			// ClearZeroButton
			// 
			this.ClearZeroButton.BackColor = System.Drawing.SystemColors.Control;
			this.ClearZeroButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ClearZeroButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.ClearZeroButton.Location = new System.Drawing.Point(88, 22);
			this.ClearZeroButton.Name = "ClearZeroButton";
			this.ClearZeroButton.Size = new System.Drawing.Size(64, 24);
			this.ClearZeroButton.TabIndex = 25;
			this.ClearZeroButton.Text = "Clear";
			this.ClearZeroButton.UseVisualStyleBackColor = false;
			this.ClearZeroButton.Click += new System.EventHandler(this.ClearZeroButton_Click);
			// 
			// ZeroedLED
			// 
			this.ZeroedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.ZeroedLED.Location = new System.Drawing.Point(160, 22);
			this.ZeroedLED.Name = "ZeroedLED";
			this.ZeroedLED.Size = new System.Drawing.Size(24, 24);
			this.ZeroedLED.TabIndex = 64;
			// 
			// ZeroButton
			// 
			this.ZeroButton.BackColor = System.Drawing.SystemColors.Control;
			this.ZeroButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ZeroButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.ZeroButton.Location = new System.Drawing.Point(24, 22);
			this.ZeroButton.Name = "ZeroButton";
			this.ZeroButton.Size = new System.Drawing.Size(64, 24);
			this.ZeroButton.TabIndex = 24;
			this.ZeroButton.Text = "Set";
			this.ZeroButton.UseVisualStyleBackColor = false;
			this.ZeroButton.Click += new System.EventHandler(this.ZeroButton_Click);
			// 
			// groupBox116
			// 
			this.groupBox116.Controls.Add(this.TriggerSourceCombo);
			this.groupBox116.Font = new System.Drawing.Font("Arial", 12F);
			this.groupBox116.Location = new System.Drawing.Point(8, 24);
			this.groupBox116.Name = "groupBox116";
			this.groupBox116.Size = new System.Drawing.Size(152, 56);
			this.groupBox116.TabIndex = 7;
			this.groupBox116.TabStop = false;
			this.groupBox116.Text = "Source";
			// 
			// TriggerSourceCombo
			// 
			this.TriggerSourceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TriggerSourceCombo.Font = new System.Drawing.Font("Arial", 9.75F);
			this.TriggerSourceCombo.Items.AddRange(new object[] {
            "Internal",
            "External Triggered",
            "Message"});
			this.TriggerSourceCombo.Location = new System.Drawing.Point(8, 24);
			this.TriggerSourceCombo.Name = "TriggerSourceCombo";
			this.TriggerSourceCombo.Size = new System.Drawing.Size(136, 24);
			this.TriggerSourceCombo.TabIndex = 39;
			this.TriggerSourceCombo.SelectedIndexChanged += new System.EventHandler(this.TriggerSourceCombo_SelectedIndexChanged);
			// 
			// ExternalBiasGroup
			// 
			this.ExternalBiasGroup.Controls.Add(this.ExternalBias);
			this.ExternalBiasGroup.Controls.Add(this.labelE122340);
			this.ExternalBiasGroup.Controls.Add(this.ExternalBiasReadback);
			this.ExternalBiasGroup.Controls.Add(this.labelE12232);
			this.ExternalBiasGroup.Controls.Add(this.ExternalBiasMaxLabel);
			this.ExternalBiasGroup.Controls.Add(this.labelE122351);
			this.ExternalBiasGroup.Controls.Add(this.ExternalBiasMax);
			this.ExternalBiasGroup.Font = new System.Drawing.Font("Arial", 12F);
			this.ExternalBiasGroup.Location = new System.Drawing.Point(184, 8);
			this.ExternalBiasGroup.Name = "ExternalBiasGroup";
			this.ExternalBiasGroup.Size = new System.Drawing.Size(128, 192);
			this.ExternalBiasGroup.TabIndex = 8;
			this.ExternalBiasGroup.TabStop = false;
			this.ExternalBiasGroup.Text = "External Bias";
			// 
			// labelE12232
			// 
			this.labelE12232.Font = new System.Drawing.Font("Arial", 11.25F);
			this.labelE12232.Location = new System.Drawing.Point(8, 96);
			this.labelE12232.Name = "labelE12232";
			this.labelE12232.Size = new System.Drawing.Size(80, 16);
			this.labelE12232.TabIndex = 14;
			this.labelE12232.Text = "Set Value";
			this.labelE12232.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ExternalBiasMaxLabel
			// 
			this.ExternalBiasMaxLabel.Font = new System.Drawing.Font("Arial", 9F);
			this.ExternalBiasMaxLabel.Location = new System.Drawing.Point(8, 32);
			this.ExternalBiasMaxLabel.Name = "ExternalBiasMaxLabel";
			this.ExternalBiasMaxLabel.Size = new System.Drawing.Size(112, 16);
			this.ExternalBiasMaxLabel.TabIndex = 15;
			this.ExternalBiasMaxLabel.Text = "Max Value";
			this.ExternalBiasMaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelE122351
			// 
			this.labelE122351.Font = new System.Drawing.Font("Arial", 12F);
			this.labelE122351.Location = new System.Drawing.Point(96, 64);
			this.labelE122351.Name = "labelE122351";
			this.labelE122351.Size = new System.Drawing.Size(24, 14);
			this.labelE122351.TabIndex = 23;
			this.labelE122351.Text = "V";
			this.labelE122351.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ExternalBiasMax
			// 
			this.ExternalBiasMax.BackColor = System.Drawing.Color.White;
			this.ExternalBiasMax.Font = new System.Drawing.Font("Arial", 12F);
			this.ExternalBiasMax.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
			this.ExternalBiasMax.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
			this.ExternalBiasMax.Location = new System.Drawing.Point(8, 56);
			this.ExternalBiasMax.Name = "ExternalBiasMax";
			this.ExternalBiasMax.Size = new System.Drawing.Size(88, 26);
			this.ExternalBiasMax.TabIndex = 36;
			this.ExternalBiasMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ExternalBiasMax.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternalBiasMax_AfterChangeValue);
			this.ExternalBiasMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
			// 
			// TriggeringLED
			// 
			this.TriggeringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.TriggeringLED.Location = new System.Drawing.Point(720, 32);
			this.TriggeringLED.Name = "TriggeringLED";
			this.TriggeringLED.Size = new System.Drawing.Size(24, 24);
			this.TriggeringLED.TabIndex = 47;
			// 
			// labelE122312
			// 
			this.labelE122312.Font = new System.Drawing.Font("Arial", 9.75F);
			this.labelE122312.Location = new System.Drawing.Point(744, 32);
			this.labelE122312.Name = "labelE122312";
			this.labelE122312.Size = new System.Drawing.Size(72, 22);
			this.labelE122312.TabIndex = 48;
			this.labelE122312.Text = "Triggering";
			this.labelE122312.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PlottingButton
			// 
			this.PlottingButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.PlottingButton.Location = new System.Drawing.Point(639, 382);
			this.PlottingButton.Name = "PlottingButton";
			this.PlottingButton.Size = new System.Drawing.Size(72, 23);
			this.PlottingButton.TabIndex = 7;
			this.PlottingButton.Text = "Start";
			this.PlottingButton.Click += new System.EventHandler(this.PlottingButton_Click);
			// 
			// StopPlottingButton
			// 
			this.StopPlottingButton.Enabled = false;
			this.StopPlottingButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.StopPlottingButton.Location = new System.Drawing.Point(711, 382);
			this.StopPlottingButton.Name = "StopPlottingButton";
			this.StopPlottingButton.Size = new System.Drawing.Size(72, 23);
			this.StopPlottingButton.TabIndex = 9;
			this.StopPlottingButton.Text = "Stop";
			this.StopPlottingButton.Click += new System.EventHandler(this.StopPlottingButton_Click);
			// 
			// ClearPlotButton
			// 
			this.ClearPlotButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ClearPlotButton.Location = new System.Drawing.Point(639, 406);
			this.ClearPlotButton.Name = "ClearPlotButton";
			this.ClearPlotButton.Size = new System.Drawing.Size(72, 24);
			this.ClearPlotButton.TabIndex = 8;
			this.ClearPlotButton.Text = "Clear";
			this.ClearPlotButton.Click += new System.EventHandler(this.ClearPlotButton_Click);
			// 
			// SavePlotButton
			// 
			this.SavePlotButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.SavePlotButton.Location = new System.Drawing.Point(711, 406);
			this.SavePlotButton.Name = "SavePlotButton";
			this.SavePlotButton.Size = new System.Drawing.Size(72, 24);
			this.SavePlotButton.TabIndex = 10;
			this.SavePlotButton.Text = "Save";
			this.SavePlotButton.Click += new System.EventHandler(this.SavePlotButton_Click);
			// 
			// DataBufferingLabel
			// 
			this.DataBufferingLabel.Location = new System.Drawing.Point(639, 358);
			this.DataBufferingLabel.Name = "DataBufferingLabel";
			this.DataBufferingLabel.Size = new System.Drawing.Size(96, 16);
			this.DataBufferingLabel.TabIndex = 58;
			this.DataBufferingLabel.Text = "Data Buffering";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "txt";
			this.saveFileDialog1.Filter = "VALBEZA E1223 Data Files(*.csv)|*.csv";
			this.saveFileDialog1.Title = "Save VALBEZA E1223 Data File";
			// 
			// DataBufferingLED
			// 
			this.DataBufferingLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.DataBufferingLED.Location = new System.Drawing.Point(727, 358);
			this.DataBufferingLED.Name = "DataBufferingLED";
			this.DataBufferingLED.Size = new System.Drawing.Size(24, 24);
			this.DataBufferingLED.TabIndex = 59;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.groupBox19);
			this.panel2.Controls.Add(this.labelE122316);
			this.panel2.Controls.Add(this.ExternalBiasGroup);
			this.panel2.Controls.Add(this.groupBox30);
			this.panel2.Location = new System.Drawing.Point(8, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(320, 424);
			this.panel2.TabIndex = 8;
			// 
			// groupBox19
			// 
			this.groupBox19.Controls.Add(this.PeriodCombo);
			this.groupBox19.Controls.Add(this.labelE122341);
			this.groupBox19.Font = new System.Drawing.Font("Arial", 12F);
			this.groupBox19.Location = new System.Drawing.Point(8, 104);
			this.groupBox19.Name = "groupBox19";
			this.groupBox19.Size = new System.Drawing.Size(160, 64);
			this.groupBox19.TabIndex = 29;
			this.groupBox19.TabStop = false;
			this.groupBox19.Text = "Period";
			// 
			// PeriodCombo
			// 
			this.PeriodCombo.Location = new System.Drawing.Point(8, 24);
			this.PeriodCombo.Name = "PeriodCombo";
			this.PeriodCombo.Size = new System.Drawing.Size(128, 26);
			this.PeriodCombo.TabIndex = 29;
			this.PeriodCombo.UserChangeEvent += new PrivoVan.Screen_Controls.valbezaCombo.UserChange(this.PeriodCombo_UserChangeEvent);
			// 
			// labelE122341
			// 
			this.labelE122341.Font = new System.Drawing.Font("Arial", 12F);
			this.labelE122341.Location = new System.Drawing.Point(136, 29);
			this.labelE122341.Name = "labelE122341";
			this.labelE122341.Size = new System.Drawing.Size(16, 21);
			this.labelE122341.TabIndex = 30;
			this.labelE122341.Text = "s";
			this.labelE122341.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelE122316
			// 
			this.labelE122316.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.labelE122316.Location = new System.Drawing.Point(0, 0);
			this.labelE122316.Name = "labelE122316";
			this.labelE122316.Size = new System.Drawing.Size(152, 23);
			this.labelE122316.TabIndex = 9;
			this.labelE122316.Text = "CONFiguration";
			// 
			// groupBox30
			// 
			this.groupBox30.Controls.Add(this.labelE122350);
			this.groupBox30.Controls.Add(this.RangeCombo);
			this.groupBox30.Font = new System.Drawing.Font("Arial", 12F);
			this.groupBox30.Location = new System.Drawing.Point(8, 32);
			this.groupBox30.Name = "groupBox30";
			this.groupBox30.Size = new System.Drawing.Size(160, 64);
			this.groupBox30.TabIndex = 24;
			this.groupBox30.TabStop = false;
			this.groupBox30.Text = "Range";
			// 
			// labelE122350
			// 
			this.labelE122350.Font = new System.Drawing.Font("Arial", 12F);
			this.labelE122350.Location = new System.Drawing.Point(138, 26);
			this.labelE122350.Name = "labelE122350";
			this.labelE122350.Size = new System.Drawing.Size(16, 24);
			this.labelE122350.TabIndex = 21;
			this.labelE122350.Text = "A";
			this.labelE122350.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// RangeCombo
			// 
			this.RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RangeCombo.Items.AddRange(new object[] {
            "1.000E-012",
            "1.000E-009",
            "1.000E-006"});
			this.RangeCombo.Location = new System.Drawing.Point(8, 24);
			this.RangeCombo.Name = "RangeCombo";
			this.RangeCombo.Size = new System.Drawing.Size(128, 26);
			this.RangeCombo.TabIndex = 29;
			this.RangeCombo.SelectedIndexChanged += new System.EventHandler(this.RangeCombo_SelectedIndexChanged);
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.groupBox2114);
			this.panel3.Controls.Add(this.labelE12231144);
			this.panel3.Controls.Add(this.groupBox116);
			this.panel3.Controls.Add(this.groupBox13);
			this.panel3.Location = new System.Drawing.Point(344, 8);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(176, 424);
			this.panel3.TabIndex = 9;
			// 
			// groupBox2114
			// 
			this.groupBox2114.Controls.Add(this.FallingEdgeRadioButton);
			this.groupBox2114.Controls.Add(this.RisingEdgeRadioButton);
			this.groupBox2114.Font = new System.Drawing.Font("Arial", 12F);
			this.groupBox2114.Location = new System.Drawing.Point(8, 80);
			this.groupBox2114.Name = "groupBox2114";
			this.groupBox2114.Size = new System.Drawing.Size(152, 64);
			this.groupBox2114.TabIndex = 32;
			this.groupBox2114.TabStop = false;
			this.groupBox2114.Text = "Gate Polarity";
			// 
			// FallingEdgeRadioButton
			// 
			this.FallingEdgeRadioButton.Location = new System.Drawing.Point(80, 16);
			this.FallingEdgeRadioButton.Name = "FallingEdgeRadioButton";
			this.FallingEdgeRadioButton.Size = new System.Drawing.Size(56, 40);
			this.FallingEdgeRadioButton.TabIndex = 41;
			this.FallingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.FallingEdgeRadioButton_CheckedChanged);
			// 
			// RisingEdgeRadioButton
			// 
			this.RisingEdgeRadioButton.Checked = true;
			this.RisingEdgeRadioButton.Location = new System.Drawing.Point(8, 16);
			this.RisingEdgeRadioButton.Name = "RisingEdgeRadioButton";
			this.RisingEdgeRadioButton.Size = new System.Drawing.Size(56, 40);
			this.RisingEdgeRadioButton.TabIndex = 40;
			this.RisingEdgeRadioButton.TabStop = true;
			this.RisingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.RisingEdgeRadioButton_CheckedChanged);
			// 
			// labelE12231144
			// 
			this.labelE12231144.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.labelE12231144.Location = new System.Drawing.Point(0, 0);
			this.labelE12231144.Name = "labelE12231144";
			this.labelE12231144.Size = new System.Drawing.Size(152, 23);
			this.labelE12231144.TabIndex = 9;
			this.labelE12231144.Text = "TRIGger";
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.TriggerPointsInfiniteButton);
			this.groupBox13.Controls.Add(this.TriggerPointsInput);
			this.groupBox13.Font = new System.Drawing.Font("Arial", 12F);
			this.groupBox13.Location = new System.Drawing.Point(8, 144);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(152, 56);
			this.groupBox13.TabIndex = 29;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "Trigger Points";
			// 
			// TriggerPointsInfiniteButton
			// 
			this.TriggerPointsInfiniteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.TriggerPointsInfiniteButton.Font = new System.Drawing.Font("Arial", 9.75F);
			this.TriggerPointsInfiniteButton.Location = new System.Drawing.Point(104, 24);
			this.TriggerPointsInfiniteButton.Name = "TriggerPointsInfiniteButton";
			this.TriggerPointsInfiniteButton.Size = new System.Drawing.Size(40, 24);
			this.TriggerPointsInfiniteButton.TabIndex = 43;
			this.TriggerPointsInfiniteButton.Text = "INF";
			this.TriggerPointsInfiniteButton.Click += new System.EventHandler(this.TriggerPointsInfiniteButton_Click);
			// 
			// TriggerPointsInput
			// 
			this.TriggerPointsInput.Font = new System.Drawing.Font("Arial", 9.75F);
			this.TriggerPointsInput.Location = new System.Drawing.Point(8, 24);
			this.TriggerPointsInput.Name = "TriggerPointsInput";
			this.TriggerPointsInput.Size = new System.Drawing.Size(96, 22);
			this.TriggerPointsInput.TabIndex = 42;
			this.TriggerPointsInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TriggerPointsInput.Value = ((uint)(0u));
			this.TriggerPointsInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
			this.TriggerPointsInput.UserChangeEvent += new PrivoVan.Screen_Controls.InfiniteUINT32Input.UserChange(this.TriggerPointsInput_UserChangeEvent);
			// 
			// CalibrationRecallButton
			// 
			this.CalibrationRecallButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.CalibrationRecallButton.Font = new System.Drawing.Font("Arial", 9.75F);
			this.CalibrationRecallButton.Location = new System.Drawing.Point(191, 64);
			this.CalibrationRecallButton.Name = "CalibrationRecallButton";
			this.CalibrationRecallButton.Size = new System.Drawing.Size(88, 24);
			this.CalibrationRecallButton.TabIndex = 60;
			this.CalibrationRecallButton.Text = "Load";
			this.CalibrationRecallButton.Click += new System.EventHandler(this.CalibrationRecallButton_Click);
			// 
			// CalibrationSaveButton
			// 
			this.CalibrationSaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.CalibrationSaveButton.Font = new System.Drawing.Font("Arial", 9.75F);
			this.CalibrationSaveButton.Location = new System.Drawing.Point(191, 87);
			this.CalibrationSaveButton.Name = "CalibrationSaveButton";
			this.CalibrationSaveButton.Size = new System.Drawing.Size(88, 24);
			this.CalibrationSaveButton.TabIndex = 61;
			this.CalibrationSaveButton.Text = "Save";
			this.CalibrationSaveButton.Click += new System.EventHandler(this.CalibrationSaveButton_Click);
			// 
			// Cal0
			// 
			this.Cal0.BackColor = System.Drawing.Color.Black;
			this.Cal0.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.Cal0.ForeColor = System.Drawing.Color.Lime;
			this.Cal0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
			this.Cal0.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.Cal0.Location = new System.Drawing.Point(72, 25);
			this.Cal0.Name = "Cal0";
			this.Cal0.Size = new System.Drawing.Size(117, 26);
			this.Cal0.TabIndex = 64;
			this.Cal0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// CalibrateButton
			// 
			this.CalibrateButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.CalibrateButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.CalibrateButton.Location = new System.Drawing.Point(191, 8);
			this.CalibrateButton.Name = "CalibrateButton";
			this.CalibrateButton.Size = new System.Drawing.Size(88, 24);
			this.CalibrateButton.TabIndex = 51;
			this.CalibrateButton.Text = "Calibrate";
			this.CalibrateButton.Click += new System.EventHandler(this.CalibrateButton_Click);
			// 
			// CalCurrentLED
			// 
			this.CalCurrentLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.CalCurrentLED.Location = new System.Drawing.Point(80, 40);
			this.CalCurrentLED.Name = "CalCurrentLED";
			this.CalCurrentLED.OffColor = System.Drawing.Color.DarkGray;
			this.CalCurrentLED.Size = new System.Drawing.Size(32, 32);
			this.CalCurrentLED.TabIndex = 8;
			// 
			// CalCurrentSwitch
			// 
			this.CalCurrentSwitch.Location = new System.Drawing.Point(16, 32);
			this.CalCurrentSwitch.Name = "CalCurrentSwitch";
			this.CalCurrentSwitch.Size = new System.Drawing.Size(64, 48);
			this.CalCurrentSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
			this.CalCurrentSwitch.TabIndex = 63;
			this.CalCurrentSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.CalCurrentSwitch_StateChanged);
			// 
			// panel5
			// 
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.Add(this.CalibrationClearButton);
			this.panel5.Controls.Add(this.labelE122358);
			this.panel5.Controls.Add(this.CalibrateButton);
			this.panel5.Controls.Add(this.CalOffsetGroup);
			this.panel5.Controls.Add(this.CalibrationSaveButton);
			this.panel5.Controls.Add(this.CalibrationRecallButton);
			this.panel5.Controls.Add(this.groupBox2113);
			this.panel5.Controls.Add(this.CalGainGroup);
			this.panel5.Location = new System.Drawing.Point(536, 8);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(288, 425);
			this.panel5.TabIndex = 23;
			// 
			// CalibrationClearButton
			// 
			this.CalibrationClearButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.CalibrationClearButton.Font = new System.Drawing.Font("Arial", 9.75F);
			this.CalibrationClearButton.Location = new System.Drawing.Point(191, 110);
			this.CalibrationClearButton.Name = "CalibrationClearButton";
			this.CalibrationClearButton.Size = new System.Drawing.Size(88, 24);
			this.CalibrationClearButton.TabIndex = 62;
			this.CalibrationClearButton.Text = "Clear";
			this.CalibrationClearButton.Click += new System.EventHandler(this.CalibrationClearButton_Click);
			// 
			// labelE122358
			// 
			this.labelE122358.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.labelE122358.Location = new System.Drawing.Point(0, 0);
			this.labelE122358.Name = "labelE122358";
			this.labelE122358.Size = new System.Drawing.Size(128, 24);
			this.labelE122358.TabIndex = 9;
			this.labelE122358.Text = "CALIbration";
			// 
			// CalOffsetGroup
			// 
			this.CalOffsetGroup.Controls.Add(this.labelE12238);
			this.CalOffsetGroup.Controls.Add(this.Cal0);
			this.CalOffsetGroup.Controls.Add(this.Calibrated0LED);
			this.CalOffsetGroup.Controls.Add(this.labelE122345);
			this.CalOffsetGroup.Font = new System.Drawing.Font("Arial", 12F);
			this.CalOffsetGroup.Location = new System.Drawing.Point(8, 211);
			this.CalOffsetGroup.Name = "CalOffsetGroup";
			this.CalOffsetGroup.Size = new System.Drawing.Size(232, 64);
			this.CalOffsetGroup.TabIndex = 9;
			this.CalOffsetGroup.TabStop = false;
			this.CalOffsetGroup.Text = "Offset";
			// 
			// labelE12238
			// 
			this.labelE12238.Font = new System.Drawing.Font("Arial", 12F);
			this.labelE12238.Location = new System.Drawing.Point(194, 27);
			this.labelE12238.Name = "labelE12238";
			this.labelE12238.Size = new System.Drawing.Size(16, 24);
			this.labelE12238.TabIndex = 85;
			this.labelE12238.Text = "A";
			this.labelE12238.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Calibrated0LED
			// 
			this.Calibrated0LED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.Calibrated0LED.Location = new System.Drawing.Point(40, 24);
			this.Calibrated0LED.Name = "Calibrated0LED";
			this.Calibrated0LED.OffColor = System.Drawing.Color.DarkGray;
			this.Calibrated0LED.Size = new System.Drawing.Size(24, 24);
			this.Calibrated0LED.TabIndex = 80;
			// 
			// labelE122345
			// 
			this.labelE122345.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelE122345.Location = new System.Drawing.Point(10, 27);
			this.labelE122345.Name = "labelE122345";
			this.labelE122345.Size = new System.Drawing.Size(32, 16);
			this.labelE122345.TabIndex = 84;
			this.labelE122345.Text = "Valid";
			this.labelE122345.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2113
			// 
			this.groupBox2113.Controls.Add(this.CalCurrentLED);
			this.groupBox2113.Controls.Add(this.CalCurrentSwitch);
			this.groupBox2113.Controls.Add(this.InternalCalSourceRadioButton);
			this.groupBox2113.Controls.Add(this.ExternalCalSourceRadioButton);
			this.groupBox2113.Font = new System.Drawing.Font("Arial", 12F);
			this.groupBox2113.Location = new System.Drawing.Point(8, 40);
			this.groupBox2113.Name = "groupBox2113";
			this.groupBox2113.Size = new System.Drawing.Size(168, 104);
			this.groupBox2113.TabIndex = 10;
			this.groupBox2113.TabStop = false;
			this.groupBox2113.Text = "Calibration Current (5/500 uA)";
			// 
			// InternalCalSourceRadioButton
			// 
			this.InternalCalSourceRadioButton.Checked = true;
			this.InternalCalSourceRadioButton.Font = new System.Drawing.Font("Arial", 9.75F);
			this.InternalCalSourceRadioButton.Location = new System.Drawing.Point(10, 80);
			this.InternalCalSourceRadioButton.Name = "InternalCalSourceRadioButton";
			this.InternalCalSourceRadioButton.Size = new System.Drawing.Size(69, 18);
			this.InternalCalSourceRadioButton.TabIndex = 52;
			this.InternalCalSourceRadioButton.TabStop = true;
			this.InternalCalSourceRadioButton.Text = "Internal";
			this.InternalCalSourceRadioButton.CheckedChanged += new System.EventHandler(this.InternalCalSourceRadioButton_CheckedChanged);
			// 
			// ExternalCalSourceRadioButton
			// 
			this.ExternalCalSourceRadioButton.Font = new System.Drawing.Font("Arial", 9.75F);
			this.ExternalCalSourceRadioButton.Location = new System.Drawing.Point(83, 78);
			this.ExternalCalSourceRadioButton.Name = "ExternalCalSourceRadioButton";
			this.ExternalCalSourceRadioButton.Size = new System.Drawing.Size(82, 23);
			this.ExternalCalSourceRadioButton.TabIndex = 53;
			this.ExternalCalSourceRadioButton.Text = "Loopback";
			// 
			// CalGainGroup
			// 
			this.CalGainGroup.Controls.Add(this.GainCal);
			this.CalGainGroup.Controls.Add(this.GainLed);
			this.CalGainGroup.Controls.Add(this.labelE122329);
			this.CalGainGroup.Font = new System.Drawing.Font("Arial", 12F);
			this.CalGainGroup.Location = new System.Drawing.Point(8, 157);
			this.CalGainGroup.Name = "CalGainGroup";
			this.CalGainGroup.Size = new System.Drawing.Size(231, 48);
			this.CalGainGroup.TabIndex = 33;
			this.CalGainGroup.TabStop = false;
			this.CalGainGroup.Text = "Gain";
			// 
			// GainCal
			// 
			this.GainCal.BackColor = System.Drawing.Color.Black;
			this.GainCal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.GainCal.ForeColor = System.Drawing.Color.Lime;
			this.GainCal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(5);
			this.GainCal.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.GainCal.Location = new System.Drawing.Point(72, 16);
			this.GainCal.Name = "GainCal";
			this.GainCal.Size = new System.Drawing.Size(117, 26);
			this.GainCal.TabIndex = 65;
			this.GainCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// GainLed
			// 
			this.GainLed.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.GainLed.Location = new System.Drawing.Point(40, 16);
			this.GainLed.Name = "GainLed";
			this.GainLed.OffColor = System.Drawing.Color.DarkGray;
			this.GainLed.Size = new System.Drawing.Size(24, 24);
			this.GainLed.TabIndex = 81;
			// 
			// labelE122329
			// 
			this.labelE122329.Font = new System.Drawing.Font("Arial", 8.25F);
			this.labelE122329.Location = new System.Drawing.Point(8, 16);
			this.labelE122329.Name = "labelE122329";
			this.labelE122329.Size = new System.Drawing.Size(32, 24);
			this.labelE122329.TabIndex = 85;
			this.labelE122329.Text = "Valid";
			this.labelE122329.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PCTVal
			// 
			this.PCTVal.Font = new System.Drawing.Font("Arial", 11.25F);
			this.PCTVal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
			this.PCTVal.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
			this.PCTVal.Location = new System.Drawing.Point(757, 3);
			this.PCTVal.Name = "PCTVal";
			this.PCTVal.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
			this.PCTVal.Range = new NationalInstruments.UI.Range(0, 1);
			this.PCTVal.Size = new System.Drawing.Size(72, 25);
			this.PCTVal.TabIndex = 64;
			this.PCTVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.PCTVal.Visible = false;
			// 
			// labelE12239
			// 
			this.labelE12239.Font = new System.Drawing.Font("Arial", 9.75F);
			this.labelE12239.Location = new System.Drawing.Point(708, 3);
			this.labelE12239.Name = "labelE12239";
			this.labelE12239.Size = new System.Drawing.Size(41, 24);
			this.labelE12239.TabIndex = 63;
			this.labelE12239.Text = "PCT";
			this.labelE12239.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelE12239.Visible = false;
			// 
			// groupBox2115
			// 
			this.groupBox2115.Controls.Add(this.ZeroButton);
			this.groupBox2115.Controls.Add(this.ClearZeroButton);
			this.groupBox2115.Controls.Add(this.ZeroedLED);
			this.groupBox2115.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.groupBox2115.Location = new System.Drawing.Point(624, 296);
			this.groupBox2115.Name = "groupBox2115";
			this.groupBox2115.Size = new System.Drawing.Size(200, 56);
			this.groupBox2115.TabIndex = 65;
			this.groupBox2115.TabStop = false;
			this.groupBox2115.Text = "Zero";
			// 
			// GatedLED
			// 
			this.GatedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.GatedLED.Location = new System.Drawing.Point(720, 56);
			this.GatedLED.Name = "GatedLED";
			this.GatedLED.Size = new System.Drawing.Size(24, 24);
			this.GatedLED.TabIndex = 66;
			// 
			// labelE122354
			// 
			this.labelE122354.Font = new System.Drawing.Font("Arial", 9.75F);
			this.labelE122354.Location = new System.Drawing.Point(744, 56);
			this.labelE122354.Name = "labelE122354";
			this.labelE122354.Size = new System.Drawing.Size(72, 22);
			this.labelE122354.TabIndex = 67;
			this.labelE122354.Text = "Gated";
			this.labelE122354.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PlotCheck
			// 
			this.PlotCheck.Checked = true;
			this.PlotCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.PlotCheck.Location = new System.Drawing.Point(770, 358);
			this.PlotCheck.Name = "PlotCheck";
			this.PlotCheck.Size = new System.Drawing.Size(54, 24);
			this.PlotCheck.TabIndex = 68;
			this.PlotCheck.Text = "Plot";
			// 
			// labelE122330
			// 
			this.labelE122330.Location = new System.Drawing.Point(8, 16);
			this.labelE122330.Name = "labelE122330";
			this.labelE122330.Size = new System.Drawing.Size(64, 32);
			this.labelE122330.TabIndex = 69;
			this.labelE122330.Text = "Current (A)";
			// 
			// ScalingGroup
			// 
			this.ScalingGroup.Controls.Add(this.HoldButton);
			this.ScalingGroup.Controls.Add(this.ScaleAutoRange);
			this.ScalingGroup.Controls.Add(this.ScaleUnitRange);
			this.ScalingGroup.Font = new System.Drawing.Font("Arial", 12F);
			this.ScalingGroup.Location = new System.Drawing.Point(72, 356);
			this.ScalingGroup.Name = "ScalingGroup";
			this.ScalingGroup.Size = new System.Drawing.Size(192, 68);
			this.ScalingGroup.TabIndex = 89;
			this.ScalingGroup.TabStop = false;
			this.ScalingGroup.Text = "Scaling";
			// 
			// HoldButton
			// 
			this.HoldButton.Font = new System.Drawing.Font("Arial", 9.75F);
			this.HoldButton.Location = new System.Drawing.Point(72, 42);
			this.HoldButton.Name = "HoldButton";
			this.HoldButton.Size = new System.Drawing.Size(56, 22);
			this.HoldButton.TabIndex = 2;
			this.HoldButton.Text = "Hold";
			this.HoldButton.CheckedChanged += new System.EventHandler(this.HoldButton_CheckedChanged);
			// 
			// ScaleAutoRange
			// 
			this.ScaleAutoRange.Checked = true;
			this.ScaleAutoRange.Font = new System.Drawing.Font("Arial", 9.75F);
			this.ScaleAutoRange.Location = new System.Drawing.Point(118, 19);
			this.ScaleAutoRange.Name = "ScaleAutoRange";
			this.ScaleAutoRange.Size = new System.Drawing.Size(56, 22);
			this.ScaleAutoRange.TabIndex = 1;
			this.ScaleAutoRange.TabStop = true;
			this.ScaleAutoRange.Text = "Auto";
			this.ScaleAutoRange.CheckedChanged += new System.EventHandler(this.ScaleAutoRange_CheckedChanged);
			// 
			// ScaleUnitRange
			// 
			this.ScaleUnitRange.Font = new System.Drawing.Font("Arial", 9.75F);
			this.ScaleUnitRange.Location = new System.Drawing.Point(18, 19);
			this.ScaleUnitRange.Name = "ScaleUnitRange";
			this.ScaleUnitRange.Size = new System.Drawing.Size(96, 22);
			this.ScaleUnitRange.TabIndex = 0;
			this.ScaleUnitRange.Text = "Unit Range";
			this.ScaleUnitRange.CheckedChanged += new System.EventHandler(this.ScaleUnitRange_CheckedChanged);
			// 
			// groupBox33
			// 
			this.groupBox33.Controls.Add(this.ActuatorBLED);
			this.groupBox33.Controls.Add(this.ActuatorALED);
			this.groupBox33.Controls.Add(this.labelE12237);
			this.groupBox33.Controls.Add(this.RelayActuatedLED);
			this.groupBox33.Controls.Add(this.RelayActuatedSwitch);
			this.groupBox33.Font = new System.Drawing.Font("Arial", 12F);
			this.groupBox33.Location = new System.Drawing.Point(270, 356);
			this.groupBox33.Name = "groupBox33";
			this.groupBox33.Size = new System.Drawing.Size(260, 68);
			this.groupBox33.TabIndex = 91;
			this.groupBox33.TabStop = false;
			this.groupBox33.Text = "Actuator";
			this.groupBox33.Controls.SetChildIndex(this.RelayActuatedSwitch, 0);
			this.groupBox33.Controls.SetChildIndex(this.RelayActuatedLED, 0);
			this.groupBox33.Controls.SetChildIndex(this.labelE12237, 0);
			this.groupBox33.Controls.SetChildIndex(this.ActuatorALED, 0);
			this.groupBox33.Controls.SetChildIndex(this.ActuatorBLED, 0);
			// 
			// ActuatorBLED
			// 
			this.ActuatorBLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.ActuatorBLED.Location = new System.Drawing.Point(235, 29);
			this.ActuatorBLED.Name = "ActuatorBLED";
			this.ActuatorBLED.OffColor = System.Drawing.Color.DarkGray;
			this.ActuatorBLED.Size = new System.Drawing.Size(24, 24);
			this.ActuatorBLED.TabIndex = 70;
			// 
			// ActuatorALED
			// 
			this.ActuatorALED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.ActuatorALED.Location = new System.Drawing.Point(179, 29);
			this.ActuatorALED.Name = "ActuatorALED";
			this.ActuatorALED.OffColor = System.Drawing.Color.DarkGray;
			this.ActuatorALED.Size = new System.Drawing.Size(24, 24);
			this.ActuatorALED.TabIndex = 65;
			// 
			// labelE12237
			// 
			this.labelE12237.Font = new System.Drawing.Font("Arial", 9.75F);
			this.labelE12237.Location = new System.Drawing.Point(8, 23);
			this.labelE12237.Name = "labelE12237";
			this.labelE12237.Size = new System.Drawing.Size(62, 36);
			this.labelE12237.TabIndex = 64;
			this.labelE12237.Text = "Relay Actuated";
			this.labelE12237.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// RelayActuatedLED
			// 
			this.RelayActuatedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.RelayActuatedLED.Location = new System.Drawing.Point(119, 29);
			this.RelayActuatedLED.Name = "RelayActuatedLED";
			this.RelayActuatedLED.OffColor = System.Drawing.Color.DarkGray;
			this.RelayActuatedLED.Size = new System.Drawing.Size(24, 24);
			this.RelayActuatedLED.TabIndex = 8;
			// 
			// RelayActuatedSwitch
			// 
			this.RelayActuatedSwitch.Location = new System.Drawing.Point(66, 21);
			this.RelayActuatedSwitch.Name = "RelayActuatedSwitch";
			this.RelayActuatedSwitch.Size = new System.Drawing.Size(56, 40);
			this.RelayActuatedSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
			this.RelayActuatedSwitch.TabIndex = 63;
			this.RelayActuatedSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.RelayActuatedSwitch_StateChanged);
			// 
			// labelE12235
			// 
			this.labelE12235.Font = new System.Drawing.Font("Arial", 9.75F);
			this.labelE12235.Location = new System.Drawing.Point(203, 29);
			this.labelE12235.Name = "labelE12235";
			this.labelE12235.Size = new System.Drawing.Size(32, 16);
			this.labelE12235.TabIndex = 71;
			this.labelE12235.Text = "Out";
			this.labelE12235.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelE12236
			// 
			this.labelE12236.Font = new System.Drawing.Font("Arial", 9.75F);
			this.labelE12236.Location = new System.Drawing.Point(159, 29);
			this.labelE12236.Name = "labelE12236";
			this.labelE12236.Size = new System.Drawing.Size(20, 16);
			this.labelE12236.TabIndex = 69;
			this.labelE12236.Text = "In";
			this.labelE12236.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TriggerMessageButton
			// 
			this.TriggerMessageButton.BackColor = System.Drawing.SystemColors.Control;
			this.TriggerMessageButton.Enabled = false;
			this.TriggerMessageButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.TriggerMessageButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.TriggerMessageButton.Location = new System.Drawing.Point(539, 364);
			this.TriggerMessageButton.Name = "TriggerMessageButton";
			this.TriggerMessageButton.Size = new System.Drawing.Size(77, 24);
			this.TriggerMessageButton.TabIndex = 92;
			this.TriggerMessageButton.Text = "Trigger";
			this.TriggerMessageButton.UseVisualStyleBackColor = false;
			this.TriggerMessageButton.Click += new System.EventHandler(this.TriggerMessageButton_Click);
			// 
			// groupBox2110
			// 
			this.groupBox2110.Controls.Add(this.RangeIndexLabel);
			this.groupBox2110.Controls.Add(this.labelE122310);
			this.groupBox2110.Controls.Add(this.RangeReadback);
			this.groupBox2110.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.groupBox2110.Location = new System.Drawing.Point(624, 169);
			this.groupBox2110.Name = "groupBox2110";
			this.groupBox2110.Size = new System.Drawing.Size(200, 58);
			this.groupBox2110.TabIndex = 93;
			this.groupBox2110.TabStop = false;
			this.groupBox2110.Text = "Range";
			// 
			// RangeIndexLabel
			// 
			this.RangeIndexLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.RangeIndexLabel.Location = new System.Drawing.Point(8, 24);
			this.RangeIndexLabel.Name = "RangeIndexLabel";
			this.RangeIndexLabel.Size = new System.Drawing.Size(64, 24);
			this.RangeIndexLabel.TabIndex = 23;
			this.RangeIndexLabel.Text = "1";
			this.RangeIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelE122310
			// 
			this.labelE122310.Font = new System.Drawing.Font("Arial", 12F);
			this.labelE122310.Location = new System.Drawing.Point(179, 24);
			this.labelE122310.Name = "labelE122310";
			this.labelE122310.Size = new System.Drawing.Size(16, 24);
			this.labelE122310.TabIndex = 22;
			this.labelE122310.Text = "A";
			this.labelE122310.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// RangeReadback
			// 
			this.RangeReadback.BackColor = System.Drawing.Color.Black;
			this.RangeReadback.Font = new System.Drawing.Font("Arial", 14.25F);
			this.RangeReadback.ForeColor = System.Drawing.Color.Lime;
			this.RangeReadback.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
			this.RangeReadback.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.RangeReadback.Location = new System.Drawing.Point(74, 21);
			this.RangeReadback.Name = "RangeReadback";
			this.RangeReadback.Size = new System.Drawing.Size(104, 29);
			this.RangeReadback.TabIndex = 20;
			this.RangeReadback.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// VALBEZA_E1223BoardUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(858, 544);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "VALBEZA_E1223BoardUI";
			this.Text = "E1223";
			this.PagesTabControl.ResumeLayout(false);
			this.MainTabPage.ResumeLayout(false);
			this.DiagnosticTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).EndInit();
			this.DevicePage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).EndInit();
			this.FactoryTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Current1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).EndInit();
			this.panel12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ExternalBias)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ExternalBiasReadback)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGraph)).EndInit();
			this.groupBox211.ResumeLayout(false);
			this.DataDisplayGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ZeroedLED)).EndInit();
			this.groupBox116.ResumeLayout(false);
			this.ExternalBiasGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ExternalBiasMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataBufferingLED)).EndInit();
			this.panel2.ResumeLayout(false);
			this.groupBox19.ResumeLayout(false);
			this.groupBox30.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.groupBox2114.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Cal0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCurrentLED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCurrentSwitch)).EndInit();
			this.panel5.ResumeLayout(false);
			this.CalOffsetGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Calibrated0LED)).EndInit();
			this.groupBox2113.ResumeLayout(false);
			this.CalGainGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GainCal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GainLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PCTVal)).EndInit();
			this.groupBox2115.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GatedLED)).EndInit();
			this.ScalingGroup.ResumeLayout(false);
			this.groupBox33.ResumeLayout(false);
			this.groupBox33.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ActuatorBLED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ActuatorALED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RelayActuatedLED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RelayActuatedSwitch)).EndInit();
			this.groupBox2110.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.RangeReadback)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region CLIENT UI Command Implementations
	
		/// <summary>
		/// Sent at Transparent priority, like the other user-initiated commands in this class.
		/// </summary>
		protected override void InitiateButton_Click(object sender, System.EventArgs e)
		{
			E1223.Initiate(PSIMessagePriority.Transparent);
		}

		#endregion

		/// <summary>
		/// Keeps Start and Stop mutually exclusive.
		/// </summary>
		private void PlotButtons(bool plotting)
		{
			this.PlottingButton.Enabled = !plotting;
			this.StopPlottingButton.Enabled = plotting;
		}

		private void PlottingButton_Click(object sender, System.EventArgs e)
		{
			// DataBufferingLED is the flag that ChannelReadback and DisplayValues check to decide
			// whether to buffer and plot.
			this.DataBufferingLED.Value = true;
			this.PlotButtons(true);
		}

		/// <summary>
		/// Stopping keeps the buffered data. Only ClearPlotButton_Click discards it.
		/// </summary>
		private void StopPlottingButton_Click(object sender, System.EventArgs e)
		{
			this.DataBufferingLED.Value = false;
			this.PlotButtons(false);
			return;
		}

		// clears what has been plotted to date
		private void ClearPlotButton_Click(object sender, System.EventArgs e)
		{
			// Clearing also empties ChannelData, so a later Save has nothing to write.
			for(int i = 0; i < this.Plots.Length; i++)
				this.Plots[i].ClearData();
			// Also empties the data that SavePlotButton_Click writes.
			this.ChannelData.Clear();

			this.PlotList.Clear();

		}

		// Save the data as Comma-Delimited Text for later analysis.
		private void SavePlotButton_Click(object sender, System.EventArgs e)
		{
			// Nothing is written when the buffer is empty. Only an error is shown.
			if(this.ChannelData.Count == 0)
				PrivoVan.UI.WindowsForms.valbezaForm.displayException(new valbezaException("Data Buffers Empty"));
			else if(DialogResult.OK == this.saveFileDialog1.ShowDialog())
			{
				try
				{
					// Each line holds the raw channel 0 sample in amps, without averaging, zero
					// correction or unit scaling, separated by "\n".
					StreamWriter stream = new StreamWriter(saveFileDialog1.FileName);
					// For each value in the ArrayList
					for(int i=0; i<ChannelData.Count; ++i)
					{
						// Cast the ArrayList element to DeviceDataOut type
						VALBEZA_E1223Board.DeviceDataOut data = (VALBEZA_E1223Board.DeviceDataOut)ChannelData[i];

						// Write the channel 1 value, one per line,
						// or "out of range"
						if(data.overRange[0])
							stream.Write("out of range" + "\n");
						else
							stream.Write(data.data[0].ToString() + "\n");
					}

					stream.Close();
				}
				catch(Exception exception)
				{
					PrivoVan.UI.WindowsForms.valbezaForm.displayException(new valbezaException("Could not save to file"));
				}
			}
		}

		private void ModeSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Change scaling combo box to wigits appropriate to current or charge
			switch((string)this.ModeSelectCombo.SelectedItem)
			{
				case "Current":
					// Items are replaced in place so the list keeps four entries and SelectedIndex
					// keeps matching the cases in UpdateScaling.
					this.ScalingSelectCombo.Items[0] = "pA";
					this.ScalingSelectCombo.Items[1] = "nA";
					this.ScalingSelectCombo.Items[2] = "uA";
					this.ScalingSelectCombo.Items[3] = "A";
					break;
				case "Charge":
				
					// Unsupported Currently
					this.ScalingSelectCombo.Items[0] = "pC";
					this.ScalingSelectCombo.Items[1] = "nC";
					this.ScalingSelectCombo.Items[2] = "uC";
					this.ScalingSelectCombo.Items[3] = "C";
					break;
			}
			// Update all settings with new scaling factor
			UpdateScaling();
		}

		#region IOMode

		private void IOModeSingleRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			this.E1223.IOMode = PrivoVan.PSI.Boards.VALBEZABoard.IOModes.Single;
		}

		private void IOModeDataStreamRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			this.E1223.IOMode = PrivoVan.PSI.Boards.VALBEZABoard.IOModes.DataStream;
		}

		#endregion

		#region Calibration
		
		/// <summary>
		/// The board is asked to store its current calibration.
		/// </summary>
		private void CalibrationSaveButton_Click(object sender, System.EventArgs e)
		{
			E1223.SaveCalibration(PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		}

		/// <summary>
		/// The reply arrives in E1223_CalibrationRcl, which rereads the calibration so the recalled
		/// values appear.
		/// </summary>
		private void CalibrationRecallButton_Click(object sender, System.EventArgs e)
		{
			E1223.RecallCalibration(PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		}

		/// <summary>
		/// Truncated to short like ExternalBias. The reply goes to E1223_SetExternalBiasMaxIn,
		/// which rereads the configuration.
		/// </summary>
		private void ExternalBiasMax_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			// If we are just changing the front-panel controls,
			//               then no need to send a message to the device
			if(this.SettingValues)
				return;

			// Send the set command
			E1223.SetBias(VALBEZA_E1223Board.StandardBSMessageCodes.STD_BS_EXTERNAL_MAX_BIAS, (short)ExternalBiasMax.Value, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);


		}

		/// <summary>
		/// Skipped while SettingValues is set, so E1223_DeviceOutputIn moving the switch does not
		/// resend the source.
		/// </summary>
		private void CalCurrentSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			if(this.SettingValues)
				return;

			CalibrateE1223();

		}

		/// <summary>
		/// Codes sent: 0 for off, 1 for Internal, 2 for Loopback. E1223_DeviceOutputIn decodes the
		/// same values.
		/// </summary>
		private void CalibrateE1223()
		{
			// When the switch is off, source 0 is sent whatever radio button is selected.
			if(this.CalCurrentSwitch.Value)
			{
				if(InternalCalSourceRadioButton.Checked)
					E1223.CalibrationSource(1, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
				else
					E1223.CalibrationSource(2, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
			}
			else
				E1223.CalibrationSource(0, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);

		}		

		#endregion
		/// <summary>
		/// Updates the scaling of the displays
		/// </summary>
		private void UpdateScaling()
		{
			// If range is in log format - pA, nA, uA, A, 
			switch(this.ScalingSelectCombo.SelectedIndex)
			{
				// pA
				case 0:
					// The scale factor converts amps to the chosen unit. For example, 3e-12 A
					// times 1e12 shows 3 in pA.
					this.scaleFactor = 1e+12;
					
					// update number formatting
					for(int i= 0; i < this.Current.Length; i++)
						this.Current[i].FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);//smallest screen
					break;
				// nA
				case 1:
					// The new factor and format take effect on Current1 at the next DisplayValues
					// refresh. For example, an average of 4.2e-10 A then shows as 0.420 in nA.
					this.scaleFactor = 1e+09;
					
					// update number formatting
					for(int i= 0; i < this.Current.Length; i++)
						this.Current[i].FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);//smallest screen
					break;
				// uA
				case 2:
					this.scaleFactor = 1e+06;
					
					// update number formatting
					for(int i= 0; i < this.Current.Length; i++)
						this.Current[i].FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);//smallest screen
					break;
				// A
				case 3:
					// Plain amps use scientific format, because the three fixed decimals used for
					// the smaller units would show most readings as 0.000.
					this.scaleFactor = 1e+00;
					// update number formatting
					for(int i= 0; i < this.Current.Length; i++)
						this.Current[i].FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(3);//smallest screen
					break;
			}
		}

		#region Trigger Support
		// Changed the target number of trigger points for the
		// E1223 to trigger on
		private void TriggerPointsInput_UserChangeEvent(bool valid)
		{
			// Skips changes made by E1223_DeviceOutputIn while it writes the readback text.
			if(this.SettingValues)
				return;


			// An invalid entry only shows an error and nothing is sent. uint.MaxValue is the
			// infinite count that E1223_DeviceOutputIn displays as "INFINITE".
			if(valid)
				this.E1223.SetTriggerPoints(this.TriggerPointsInput.Value, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
			else
				PrivoVan.UI.WindowsForms.valbezaForm.displayException(new valbezaException("Error formatting number"));

		}

		private void TriggerPointsInfiniteButton_Click(object sender, System.EventArgs e)
		{
			// Puts the input into its infinite state; only TriggerPointsInput_UserChangeEvent
			// sends a trigger count to the device.
			this.TriggerPointsInput.SetInfinite();
		}

		private void TriggerSourceCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.SettingValues)
				return;

			// Converts the 0-based combo index to the device's 1-based trigger source code.
			E1223.SetTriggerSource((byte)(this.TriggerSourceCombo.SelectedIndex + 1), PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		}

		private void DataClearButton_Click(object sender, System.EventArgs e)
		{
			// Asks the board to clear its data.
			E1223.SetDataClear(true, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		}
		#endregion
		
		/// <summary>
		/// This event is fired when the Gate Polarity Rising Edge radio 
		/// button is clicked
		/// </summary>
		private void RisingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both radio buttons when the selection moves, so only the
			// button that became checked sends a message.
			if(this.SettingValues || !this.RisingEdgeRadioButton.Checked)
				return;

			// SetGatePolarity takes true for a rising edge, whereas the triggerPolarity readback
			// in E1223_DeviceOutputIn is false for a rising edge.
			this.E1223.SetGatePolarity(true, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		}

		/// <summary>
		/// This event is fired when the Gate Polarity Falling Edge radio 
		/// button is clicked
		/// </summary>
		private void FallingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.SettingValues || !this.FallingEdgeRadioButton.Checked)
				return;

			this.E1223.SetGatePolarity(false, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		}

		
		private void ResetAverageButton_Click(object sender, System.EventArgs e)
		{
			// Takes effect on the next readback processed by ChannelReadback, inside the UI-thread
			// averaging delegate that also clears it.
			this.ResetAverage = true;
		}

		private void AveragingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(this.AveragingSelectCombo.SelectedIndex)
			{
				// Each averaging choice sets the average weight and numZeroSamples together. A
				// weight of 1 - 1/N roughly matches an N-sample average, for example 0.99 for
				// 100x.
				case 0:  //1 sample
					this.PCTVal.Value = 0;
					this.numZeroSamples = 1;
					break;
				case 1:  //10 samples
					this.PCTVal.Value = .9;
					this.numZeroSamples = 10;
					break;
				case 2:  //100 samples
					this.PCTVal.Value = .99;
					this.numZeroSamples = 100;
					break;
				case 3:  //1000 samples
					this.PCTVal.Value = .999;
					this.numZeroSamples = 1000;
					break;
			}
		}


		private void EchoOffButton_Click(object sender, System.EventArgs e)
		{
			this.E1223.Loop.GetDeviceIDs();
		}

		/// <summary>
		/// Scaling Select Combo event.
		/// </summary>
		private void ScalingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// update scale factor and number formatting to current scale
			this.UpdateScaling();
		}

		/// <summary>
		/// Skipped while E1223_DeviceValueIn or E1223_DeviceOutputIn set the combo.
		/// </summary>
		private void RangeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.SettingValues)
				return;

			// After E1223_DeviceValueIn runs, each item is an AddValue whose Value is the range
			// index or 255 stored there.
			PrivoVan.PSI.AddValue rangeSelectionWatched;
			rangeSelectionWatched = (PrivoVan.PSI.AddValue)this.RangeCombo.SelectedItem;
			// The byte is a range index 0 to 15, or 255 for Auto.
			E1223.SetRange((byte)rangeSelectionWatched.Value, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		}

		private void RelayActuatedSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			if(this.SettingValues)
				return;

			// Sends the switch's new state. The LED changes only when an output readback reports
			// it.
			E1223.ActuateRelay(this.RelayActuatedSwitch.Value, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		}

		private void PeriodCombo_UserChangeEvent()
		{
			if(this.SettingValues)
				return;


			// If the text contains "s", as every preset label does, the selected item's stored
			// seconds are used. Otherwise the text is parsed with the current culture; for
			// example, typing 0.002 sends 0.002 s.
			float period;
			try
			{
				// Try to convert Text Value of combo to floating point
				if(PeriodCombo.Text.IndexOf("s") >= 0)
					period = (float)(((PrivoVan.PSI.AddValue)PeriodCombo.SelectedItem).Value);
				else
					period = System.Convert.ToSingle(this.PeriodCombo.Text);
			}
			catch(Exception error)
			{
				// Unparseable format - report and set back to current period
				PrivoVan.UI.WindowsForms.valbezaForm.displayException(new valbezaException("Error formatting number"));
				// Restores the last period reported by the device without sending it back, because
				// SettingValues is set.
				this.SettingValues = true;
				// E3 format shows 0.02 s as "2.000E-002".
				this.PeriodCombo.Text = String.Format("{0:E3}", (double)this.E1223.output.period);
				this.SettingValues = false;
				return;
			}

			this.E1223.SetPeriod(period, PSIMessageConcurrency.NonConcurrent, PSIMessagePriority.Transparent);
		}

		private void ScaleUnitRange_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateUnitRange();
		}

		/// <summary>
		/// The plot holds raw amps, so the axis limits are in amps. For example, a range of 1e-9
		/// gives an axis from -1e-9 to 1e-9.
		/// </summary>
		private void UpdateUnitRange()
		{
			this.yAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;

			// The fixed Y scale is symmetric, from minus to plus the device's current range.
			this.yAxis1.Range = new Range((double)-this.E1223.output.range, (double)this.E1223.output.range);
		}

		/// <summary>
		/// Lets the graph rescale to the data again.
		/// </summary>
		private void ScaleAutoRange_CheckedChanged(object sender, System.EventArgs e)
		{
			this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleLoose;
		}

		/// <summary>
		/// Fixing the mode without setting a Range freezes the axis at whatever limits it had when
		/// Hold was chosen.
		/// </summary>
		private void HoldButton_CheckedChanged(object sender, System.EventArgs e)
		{
			this.yAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
		}

		/// <summary>
		/// Attached to MouseDown of the numeric and trigger inputs.
		/// </summary>
		protected override void SelectText(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.SelectText(sender, e);
		}

		/// <summary>
		/// Enabled only while the trigger source is 3 (Message), as set in E1223_DeviceOutputIn.
		/// </summary>
		private void TriggerMessageButton_Click(object sender, System.EventArgs e)
		{
			E1223.Loop.TriggerMessage(PSIMessagePriority.Transparent);
		}

		/// <summary>
		/// ExternalCalSourceRadioButton has no handler of its own. Choosing it unchecks this
		/// button, which fires this handler, so both choices reach CalibrateE1223.
		/// </summary>
		private void InternalCalSourceRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{

			if(SettingValues)
				return;

			CalibrateE1223();

		}

	}
}
