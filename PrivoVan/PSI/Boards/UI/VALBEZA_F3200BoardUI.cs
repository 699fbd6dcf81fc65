/*
 * Windows Forms panel for a board with 32 calibration slots and a 32-trace scope. It turns user
 * edits into board commands and shows replies that arrive as board events. HookUpEvents attaches
 * the reply handlers, and each handler moves its work to the UI thread with BeginInvokeSafe. While
 * a handler writes controls it sets SettingValues, so change handlers that would send commands
 * return early. A thread started by InitializeThreads first requests value, configuration and
 * calibration, then polls the external bias about once a second until Shutdown clears the flag;
 * the value reply fills the range lists and then requests the output settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using PrivoVan.UI;
using PrivoVan.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;



namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_F3200BoardUI : VALBEZA_FBoardUI
	{
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Builds the designer controls first, so the arrays below can collect them and the later
		/// setup steps can touch them.
		/// </summary>
		public VALBEZA_F3200BoardUI(VALBEZA_F3200Board F3200):base(F3200)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Index i holds CalValue(i+1), so calibration slot i from the board lands in the
			// matching edit box.
			CalValues=new NationalInstruments.UI.WindowsForms.NumericEdit[32] {
CalValue1,CalValue2,CalValue3,CalValue4,CalValue5,CalValue6,CalValue7,CalValue8,
CalValue9,CalValue10,CalValue11,CalValue12,CalValue13,CalValue14,CalValue15,CalValue16,
CalValue17,CalValue18,CalValue19,CalValue20,CalValue21,CalValue22,CalValue23,CalValue24,
CalValue25,CalValue26,CalValue27,CalValue28,CalValue29,CalValue30,CalValue31,CalValue32};

			CalibratedLEDs=new NationalInstruments.UI.WindowsForms.Led[32] {
CalLed1,CalLed2,CalLed3,CalLed4,CalLed5,CalLed6,CalLed7,CalLed8,
CalLed9,CalLed10,CalLed11,CalLed12,CalLed13,CalLed14,CalLed15,CalLed16,
CalLed17,CalLed18,CalLed19,CalLed20,CalLed21,CalLed22,CalLed23,CalLed24,
CalLed25,CalLed26,CalLed27,CalLed28,CalLed29,CalLed30,CalLed31,CalLed32};

			this.F3200 = F3200;

			InitiateButton.Click += new EventHandler(InitiateButton_Click);
			AbortButton.Click += new EventHandler(AbortButton_Click);

			InitializePeriodCombo();

			// Index 1 is the 1e9 scale factor, the same value UpdateScaling keeps when no case
			// matches.
			ScalingSelectCombo.SelectedIndex=1;
			
			_LastTriggerCount=0;

			// The scope is set up for 32 traces in averaging mode; F3200_CalibrateIn later
			// restarts the averaging.
			Scope.Initialize(32,PlotMode.Averaging);

			AllowFpgaLoading();

			PagesTabControl.SelectedIndex=0;
		}

		/// <summary>
		/// Each subscription here has a matching removal in UnhookEvents. Removing with a new
		/// delegate instance works because delegate equality compares the target and the method.
		/// </summary>
		protected override void HookUpEvents()
		{
			F3200.DeviceStatusIn+=new VALBEZA_F3200Board.DeviceStatusInDelegate(F3200_StatusIn);
			F3200.CalibrateIn+=new PSIElement.CommandReceived(F3200_CalibrateIn);
			F3200.SetRangeIn += new PSIElement.CommandReceived(F3200_SetRangeIn);
			F3200.ExternalBiasIn+=new PSIElement.DataIn(ExternalBiasIn);
			F3200.DeviceValueIn+=new VALBEZA_F3200Board.GetValueDelegate(F3200_DeviceValueIn);

			F3200.DeviceConfigurationIn+=new VALBEZA_FBoard.GetConfigurationDelegate(F3200_DeviceConfigurationIn);

			F3200.DeviceOutputIn+=new VALBEZA_F3200Board.GetOutputDelegate(F3200_DeviceOutputIn);
			
			F3200.DeviceCalibrationIn+=new VALBEZA_F3200Board.GetCalibrationDelegate(F3200_DeviceCalibrationIn);

			base.HookUpEvents();
		}
		protected override void UnhookEvents()
		{
			F3200.DeviceStatusIn-=new VALBEZA_F3200Board.DeviceStatusInDelegate(F3200_StatusIn);
			F3200.CalibrateIn-=new PSIElement.CommandReceived(F3200_CalibrateIn);
			F3200.SetRangeIn-=new PSIElement.CommandReceived(F3200_SetRangeIn);
			F3200.ExternalBiasIn-=new PSIElement.DataIn(ExternalBiasIn);
			F3200.DeviceValueIn-=new VALBEZA_F3200Board.GetValueDelegate(F3200_DeviceValueIn);

			F3200.DeviceConfigurationIn-=new VALBEZA_FBoard.GetConfigurationDelegate(F3200_DeviceConfigurationIn);

			F3200.DeviceOutputIn-=new VALBEZA_F3200Board.GetOutputDelegate(F3200_DeviceOutputIn);
			
			F3200.DeviceCalibrationIn-=new VALBEZA_F3200Board.GetCalibrationDelegate(F3200_DeviceCalibrationIn);

			base.UnhookEvents();
		}
	
        /// <summary>
        /// After a range-change reply, slot 0 calibration is requested again so the LEDs and values
        /// are refreshed.
        /// </summary>
        void F3200_SetRangeIn(VALBEZABoard.ErrorCodes errorCode)
        {
            F3200.GetCalibration(0, PSIMessageConcurrency.Unique, PSIMessagePriority.High);
        }

		/// <summary>
		/// The valid, gain and zero arrays are read for indices 0 to 31. If both ShowGains and
		/// ShowOffsets are checked, the offsets loop runs last and overwrites the gains. If neither
		/// is checked, the value boxes keep their old contents.
		/// </summary>
		void F3200_DeviceCalibrationIn(VALBEZA_F3200Board.DeviceCalibration calibration)
		{
			//display the calibration information
			BeginInvokeSafe(new MethodInvoker(delegate
			{
				SettingValues=true;
				int i;
				
				for(i=0;i<32;i++)CalibratedLEDs[i].Value=calibration.valid[i];
				
				if(ShowGains.Checked)
				{
					for(i=0;i<32;i++)CalValues[i].Value=calibration.gain[i];
				}
				
				if(ShowOffsets.Checked)
				{
					for(i=0;i<32;i++)CalValues[i].Value=calibration.zero[i];
				}
				SettingValues=false;
			}));
		}
		private void DisplayCalibration()
		{
		}
		/// <summary>
		/// Index 0 to 15 is split in two: the low two bits pick the PGA gain (10, 5, 2, 1) and
		/// index/4 picks the resistor. For example, 6 gives 6%4=2, so PGA 2, and 6/4=1, so 100K.
		/// Nothing changes until the value reply has filled range, or when the index is 16 or more.
		/// </summary>
		private void DisplayRangeInfo(byte index)
		{
			if(F3200.value.range!=null && index<16)
			{
				RangeText.Text=index.ToString();
				int[] range={10,5,2,1};
				RangePga.Text=range[index%4].ToString();
				switch(index/4)
				{
					case 0:
						RangeResistor.Text="1M";
						break;
					case 1:
						RangeResistor.Text="100K";
						break;
					case 2:
						RangeResistor.Text="10K";
						break;
					case 3:
						RangeResistor.Text="1K";
						break;
				}
			}
		}
		/// <summary>
		/// Shows the board's output settings without sending them back. The range is selected only
		/// if the combo already holds that many items; it is empty until the value reply fills it.
		/// </summary>
		private void F3200_DeviceOutputIn(VALBEZA_F3200Board.DeviceOutput output)
		{
			BeginInvokeSafe(new MethodInvoker(delegate
			{
				SettingValues=true;
				if(output.rangeIndex<RangeCombo.Items.Count)
				{
					RangeCombo.SelectedIndex=(int)output.rangeIndex;
					RangeCombo2.SelectedIndex=(int)output.rangeIndex;
				}

				DisplayRangeInfo(output.rangeIndex);

				PeriodCombo.Text=output.period.ToString();

				// The board counts trigger sources from 1 and the combo from 0.
				// TriggerSourceCombo_SelectedIndexChanged adds the 1 back.
				TriggerSourceCombo.SelectedIndex=output.triggerSource-1;
				RisingEdgeRadioButton.Checked=!output.triggerPolarity;
				FallingEdgeRadioButton.Checked=output.triggerPolarity;

				// An all-ones count is shown as INFINITE instead of 4294967295.
				if(output.triggerPoints==(uint)0xffffffff)
				{
					TriggerPointsInput.Text="INFINITE";
				}
				else TriggerPointsInput.Text=output.triggerPoints.ToString();

				// Only connector codes 1 (BNC) and 2 (optical) change the radio buttons; any other
				// code leaves them as they were.
				if(output.triggerConnector==1)
				{
					ConnectorBNC.Checked=true;
				}
				if(output.triggerConnector==2)
				{
					ConnectorOptical.Checked=true;
				}

				if(output.calibrationSource>0)
				{
					CalCurrentSwitch.Value=true;
					CalCurrentLED.Value=true;
				}
				else
				{
					CalCurrentSwitch.Value=false;
					CalCurrentLED.Value=false;
				}

				CalibrationCurrent.Value=output.calibrationCurrent;

				// Bit 0 of relayActuated drives the relay indicators and bit 1 drives the 5 V
				// indicators. For example, 0x03 lights both.
				RelayActuatedLED.Value=(output.relayActuated&0x01)==0x01;
				RelayActuatedSwitch.Value=(output.relayActuated&0x01)==0x01;

				ExternalBias.Value=output.externalBias;

				V5LED.Value=(output.relayActuated&0x02)==0x02;
				V5Switch.Value=(output.relayActuated&0x02)==0x02;

				// The scope's vertical range is symmetric around zero, from -range to +range.
				Scope.SetRange(-output.range,output.range);

				SettingValues=false;
			}));
            
		}

		private void F3200_DeviceConfigurationIn(VALBEZA_FBoard.DeviceConfiguration configuration)
		{
			BeginInvokeSafe(new MethodInvoker(delegate
			{
				SettingValues=true;

				ExternalBiasMax.Value=configuration.externalBiasMax;

				SettingValues=false;
			}));
		}
		/// <summary>
		/// Rebuilds both range lists from the 16 range values. Each value is shown in uA below 1 mA
		/// and in mA otherwise. For example, 2e-5 becomes 20 and is written "20 uA". A value of
		/// 2.5e-3 becomes 2.5; its fractional part 0.5 is above 0.01, so it is written "2.50 mA".
		/// </summary>
		private void F3200_DeviceValueIn(VALBEZA_F3200Board.DeviceValue value)
		{
			BeginInvokeSafe(new MethodInvoker(delegate
			{
				SettingValues=true;

				RangeCombo.Items.Clear();
				RangeCombo2.Items.Clear();
				//fill in the ranges
				for(int i=0;i<16;i++)
				{
					string suffix="A";
					double val=value.range[i];
					if(val<0.001)
					{
						suffix="uA";
						val*=1.0e6;
					}
					else
					{
						suffix="mA";
						val*=1.0e3;
					}

					if((val-(int)val)>0.01)
					{
						RangeCombo.Items.Add(String.Format("{0:F2} "+suffix,val));
						RangeCombo2.Items.Add(String.Format("{0:F2} "+suffix,val));
					}
					else
					{
						RangeCombo.Items.Add(String.Format("{0:F0} "+suffix,val));
						RangeCombo2.Items.Add(String.Format("{0:F0} "+suffix,val));
					}
				}

				// The sign of maxExternalHV sets the bias label. Zero disables the group, a
				// negative value reads as a range up to 0 V, and a positive value as a range from
				// 0 V.
				if(value.maxExternalHV==0)
				{
					ExternalBiasGroup.Enabled=false;
					ExternalBiasMaxLabel.Text="Feature N/A";
				}
				else if(value.maxExternalHV<0)
				{
					ExternalBiasGroup.Enabled=true;
					ExternalBiasMaxLabel.Text="Max ("+value.maxExternalHV+"V to 0V)";
				}
				else
				{
					ExternalBiasGroup.Enabled=true;
					ExternalBiasMaxLabel.Text="Max (0V to "+value.maxExternalHV+"V)";
				}

				SettingValues=false;
			}));
			// This runs on the event thread right after the list work is queued, so the output
			// reply comes after the range entries have been requested to be filled.
			F3200.GetOutput(PSIMessageConcurrency.Unique,PSIMessagePriority.High);
		}
		
		/// <summary>
		/// A finished calibration is read back and shown, and the scope's averaging restarts so new
		/// traces are not averaged with earlier ones.
		/// </summary>
		private void F3200_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
		{
			F3200.GetCalibration(0,PSIMessageConcurrency.Unique,PSIMessagePriority.High);
			Scope.ResetAveraging();
		}

		/// <summary>
		/// If called off the UI thread, the method queues itself on the UI thread and returns. Each
		/// item pairs a label with a period in seconds; for example, the 60 Hz entry carries
		/// .01667.
		/// </summary>
		private void InitializePeriodCombo()
		{
			if(InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(InitializePeriodCombo));
				return;
			}

			PeriodCombo.Items.Clear();
			PeriodCombo.Items.Add(new AddValue("60 Hz (16 ms)",.01667));
			PeriodCombo.Items.Add(new AddValue("50 Hz (20 ms)",.02));
			PeriodCombo.Items.Add(new AddValue("100 us",.0001));
			PeriodCombo.Items.Add(new AddValue("500 us",.0005));
			PeriodCombo.Items.Add(new AddValue("1 ms",.001));
			PeriodCombo.Items.Add(new AddValue("10 ms",.01));
			PeriodCombo.Items.Add(new AddValue("25 ms",.025));
			PeriodCombo.Items.Add(new AddValue("50 ms",.05));
			PeriodCombo.Items.Add(new AddValue("65 ms",.065));
		}
		
		/// <summary>
		/// Read by UpdateLoop on each pass. Clearing it in Shutdown ends the loop after the current
		/// one-second sleep.
		/// </summary>
		bool update;
		public override void InitializeThreads()
		{
			base.InitializeThreads ();

			UpdateThread=new Thread(new ThreadStart(UpdateLoop));
			update=true;
			UpdateThread.Start();
		}

		public override void Shutdown ()
		{
			update=false;
		}

		public void F3200_StatusIn(uint triggerCount, VALBEZA_F3200Board.DeviceDigital digital)
		{
			BeginInvokeSafe(new MethodInvoker(delegate
			{
				TriggerCount.Value=triggerCount;

				MeasuringLED.Value=digital.measuring;
				TriggeringLED.Value=digital.triggering;
				GatedLED.Value=digital.gate;
				ActuatorALED.Value=digital.actuatorA;
				ActuatorBLED.Value=digital.actuatorB;
				FastModeLED.Value=digital.fastMode;
			}));
		}

		uint _LastTriggerCount=0;
		/// <summary>
		/// Only readbacks with a new trigger count are plotted, so repeated deliveries of the same
		/// count are dropped.
		/// </summary>
		protected override void ChannelReadback(VALBEZA_FBoard.DeviceDataOut data)
		{
			
			BeginInvokeSafe(new MethodInvoker(delegate
			{
				string s="";
				int n=data.range+1;
				s+=n.ToString();
			}));
			

			// The comparison and the update of _LastTriggerCount happen on the calling thread.
			// Only the plotting itself is queued to the UI thread.
			if(_LastTriggerCount!=data.triggerCount)
			{
				//do the display work
				BeginInvokeSafe(new MethodInvoker(delegate
				{
					Scope.Add(F3200.GetTime(data.triggerCount),data.data,data.triggerCount,data.overrangeMask);
					TriggerCount.Value=data.triggerCount;
				}));
				_LastTriggerCount=data.triggerCount;
			}
			
		}


		/// <summary>
		/// The three startup requests go out once, before polling starts. After that, a
		/// low-priority external bias read is sent only when IO is enabled, the board is connected
		/// and no message is pending.
		/// </summary>
		private void UpdateLoop()
		{
			Board.GetValue(PSIMessageConcurrency.Unique,PSIMessagePriority.High);
			Board.GetConfiguration(PSIMessageConcurrency.Unique,PSIMessagePriority.High);
			Board.GetCalibration(0,PSIMessageConcurrency.Unique,PSIMessagePriority.High);
			while(update)
			{
				Thread.Sleep(1000);
				if(Board.sendIO && Board.Connected && !Board.Pending)
				{
					F3200.GetExternalBias(PSIMessageConcurrency.Unique,PSIMessagePriority.Background);
				}
			}
		}

		private void ExternalBiasIn(VALBEZABoard.ErrorCodes error, float bias)
		{
			BeginInvokeSafe(new MethodInvoker(delegate
			{
				ExternalBiasReadback.Value=bias;
			}));
		}

		private void IOButton_Click(object sender, System.EventArgs e)
		{
			// Toggling sendIO turns the background bias polling in UpdateLoop on or off.
			Board.sendIO=!Board.sendIO;
		}

		private void CalibrateButton_Click(object sender, System.EventArgs e)
		{
			if(DialogResult.Yes==MessageBox.Show("Calibration can take up to 3 minutes and will overwrite the old calibration.\nMake sure that signals are not connected before starting.\n\nContinue?","WARNING",MessageBoxButtons.YesNo,MessageBoxIcon.Warning))
			{
				// true starts a new calibration. CalibrationClearButton_Click sends false, which
				// resets the values to nominal. Both send only after the user confirms.
				F3200.Calibrate(true,PSIMessageConcurrency.None,PSIMessagePriority.Low);
			}
		}

		private void CalibrationClearButton_Click(object sender, System.EventArgs e)
		{
			if(DialogResult.Yes==MessageBox.Show("Erasing the calibration will set all gains and offsets to nominal values and overwrite the old calibration.\n\nContinue?","WARNING",MessageBoxButtons.YesNo,MessageBoxIcon.Warning))
			{
				F3200.Calibrate(false,PSIMessageConcurrency.None,PSIMessagePriority.Low);
			}
		
		}

		private void ExternalBias_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			// The numeric value is cast to short, so any fraction is cut off. Writes made by reply
			// handlers are skipped through SettingValues.
			if(!SettingValues)F3200.SetBias(
				(Enum)VALBEZA_F3200Board.StandardBSMessageCodes.SetExternalHVDCBias,
				(short)ExternalBias.Value,
				PSIMessageConcurrency.None,
				PSIMessagePriority.Low);
		}

		#region IO Control
		private void IOModeSingleRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			Board.IOMode=VALBEZABoard.IOModes.Single;
		}

		private void IOModeDataStreamRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			Board.IOMode=VALBEZABoard.IOModes.DataStream;
		}
		#endregion

		private void ExternalBiasMax_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(!SettingValues)F3200.SetBias(
				(Enum)VALBEZA_F3200Board.StandardBSMessageCodes.SetExternalHVDCBiasMax,
				(short)ExternalBiasMax.Value,
				PSIMessageConcurrency.None,
				PSIMessagePriority.Low);
		}

		/// <summary>
		/// When the switch is on, the selected channel is sent; when it is off, 0 is sent. In both
		/// cases the setup is requested afterwards so the display shows what the board applied.
		/// </summary>
		private void CalCurrentSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			if(SettingValues)return;

			if(CalCurrentSwitch.Value)
			{
				F3200.SetCalibrationCurrent(
					(byte)CalCurrentChannel.Value,
					PSIMessageConcurrency.None,
					PSIMessagePriority.Low);
			}
			else
			{
				F3200.SetCalibrationCurrent(
					0,
					PSIMessageConcurrency.None,
					PSIMessagePriority.Low);
			}

			F3200.GetSetup(PSIMessageConcurrency.Unique);
		}

		/// <summary>
		/// Indices 0 to 4 map to factors 1e12 down to 1e0. Any other index, such as -1 with nothing
		/// selected, keeps 1e9.
		/// </summary>
		private void UpdateScaling()
		{
			double factor=1.0e9;
			switch(ScalingSelectCombo.SelectedIndex)
			{
				case 0: factor=1.0e12;break;
				case 1: factor=1.0e9;break;
				case 2: factor=1.0e6;break;
				case 3: factor=1.0e3;break;
				case 4: factor=1.0e0;break;
			}
			Scope.DataScaleFactor=factor;
		}

		/// <summary>
		/// A valid entry is sent as the trigger point count. An invalid one is reported and nothing
		/// is sent.
		/// </summary>
		private void TriggerPointsInput_UserChangeEvent(bool valid)
		{
			if(SettingValues)return;

			if(valid)
			{
				F3200.SetTriggerPoints(
					TriggerPointsInput.Value,
					PSIMessageConcurrency.None,
					PSIMessagePriority.Low);
			}
			else
			{
				valbezaException pex=new valbezaException("Error formatting number");
				valbezaForm.displayException(pex);
			}
		}

		private void TriggerPointsInfiniteButton_Click(object sender, System.EventArgs e)
		{
			TriggerPointsInput.SetInfinite();
		}

		private void TriggerSourceCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(SettingValues)return;
			
			F3200.SetTriggerSource((byte)(TriggerSourceCombo.SelectedIndex+1),PSIMessageConcurrency.None,PSIMessagePriority.Low);
		}

		private void DataClearButton_Click(object sender, System.EventArgs e)
		{
			F3200.SetDataClear(true,PSIMessageConcurrency.None,PSIMessagePriority.Low);
		}

		private void RisingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons raise CheckedChanged when the choice flips. The Checked test lets
			// only the newly checked one send a command.
			if(SettingValues || !RisingEdgeRadioButton.Checked)return;
			F3200.SetGatePolarity(true,PSIMessageConcurrency.None,PSIMessagePriority.Low);
		}

		private void FallingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SettingValues || !FallingEdgeRadioButton.Checked)return;
			F3200.SetGatePolarity(false,PSIMessageConcurrency.None,PSIMessagePriority.Low);
		}

		private void ScalingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(SettingValues)return;
			UpdateScaling();
		}

		/// <summary>
		/// The range labels are updated right away. The board's reply then triggers
		/// F3200_SetRangeIn, which rereads the calibration.
		/// </summary>
		private void RangeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(SettingValues)return;

			byte range=(byte)RangeCombo.SelectedIndex;

			DisplayRangeInfo(range);

			DisplayCalibration();

			F3200.SetRange(range,PSIMessageConcurrency.None,PSIMessagePriority.Low);
		}

		private void RangeCombo2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(SettingValues)return;

			// Unlike RangeCombo, this only sends the range and leaves the range labels as they
			// are.
			byte range=(byte)RangeCombo2.SelectedIndex;

			F3200.SetRange(range,PSIMessageConcurrency.None,PSIMessagePriority.Low);
		}

		private void RelayActuatedSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			if(SettingValues)return;

			F3200.ActuateRelay(
				RelayActuatedSwitch.Value,
				PSIMessageConcurrency.None,
				PSIMessagePriority.Low);
		}
		/// <summary>
		/// Any text containing "s" is taken as a preset label, which applies to each entry added by
		/// InitializePeriodCombo, and the period stored with that preset is used. Other text is
		/// parsed as a number and sent as is; for example, "0.002" sends 0.002.
		/// </summary>
		private void PeriodCombo_UserChangeEvent()
		{
			if(SettingValues)return;

			float val;
			try
			{
				if(PeriodCombo.Text.IndexOf("s")>=0)
				{
					val=(float)((PSI.AddValue)PeriodCombo.SelectedItem).Value;
				}
				else val=Convert.ToSingle(PeriodCombo.Text);
			}
			catch(Exception)
			{
				valbezaException ex=new valbezaException("Error formatting number");
				valbezaForm.displayException(ex);
				SettingValues=true;
				PeriodCombo.Text=String.Format("{0:E3}",(double)F3200.output.period);
				SettingValues=false;
				return;
			}

			F3200.SetPeriod(val,PSIMessageConcurrency.None,PSIMessagePriority.Low);
		}

		protected override void SelectText(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.SelectText (sender, e);
		}

		private void MessageTrigger_Click(object sender, System.EventArgs e)
		{
			Board.Loop.TriggerMessage(PSIMessagePriority.Low);
		}
		#region Calibration Source
		private void CalCurrentChannel_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			if(SettingValues)return;

			// A channel change is sent only while the calibration current is switched on.
			// Otherwise it is just remembered for the next time the switch is turned on.
			if(CalCurrentSwitch.Value)
			{
				F3200.SetCalibrationCurrent(
					(byte)CalCurrentChannel.Value,
					PSIMessageConcurrency.None,
					PSIMessagePriority.Low);
				F3200.GetSetup(PSIMessageConcurrency.Unique);
			}
		}

		#endregion
		#region Input Trigger
		private void Connector_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SettingValues)return;
			
			// Connector 1 (BNC) is used unless only the optical button is checked.
			byte connector=1;
			if(ConnectorBNC.Checked)connector=1;
			else if(ConnectorOptical.Checked)connector=2;

			F3200.SetTriggerConnector(connector,PSIMessageConcurrency.None,PSIMessagePriority.Low);
		}
		#endregion
		#region Debug Stuff
		/// <summary>
		/// Rereading the calibration makes F3200_DeviceCalibrationIn redraw the values with the
		/// current checkbox choices.
		/// </summary>
		private void ShowOffsets_CheckedChanged(object sender, System.EventArgs e)
		{
			Board.GetCalibration(0,PSIMessageConcurrency.Unique,PSIMessagePriority.High);
		}

		private void ShowGains_CheckedChanged(object sender, System.EventArgs e)
		{
			Board.GetCalibration(0,PSIMessageConcurrency.Unique,PSIMessagePriority.High);
		}

		private void GainBankSelect1_CheckedChanged(object sender, System.EventArgs e)
		{
			Board.GetCalibration(0,PSIMessageConcurrency.Unique,PSIMessagePriority.High);
		}

		private void GainBankSelect2_CheckedChanged(object sender, System.EventArgs e)
		{
			Board.GetCalibration(0,PSIMessageConcurrency.Unique,PSIMessagePriority.High);
		}
		#endregion

		private void V5OutSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			if(SettingValues)return;
			// After the 5 V relay is switched, the setup is requested so the indicators show the
			// board's actual state.
			F3200.SetV5Relay(V5Switch.Value,PSIMessageConcurrency.None,PSIMessagePriority.Low);
			F3200.GetSetup(PSIMessageConcurrency.Unique);
		}
	}
}
