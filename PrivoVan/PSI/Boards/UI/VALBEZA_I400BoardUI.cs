/*
 * Runs the panel for a four-channel current-reading board. It subscribes to the board's events,
 * averages each readback, derives an X/Y position from the four channels and shows the results on
 * a scope and on quadrant or split graphs. InitializeThreads starts two workers that share the
 * `update` flag. UpdateLoop polls slow readings once a second. PlotLoop posts a UI action every
 * 100 ms that switches views by the selected tab. ChannelReadback runs off the UI thread and
 * writes AvgVal, Zeroes, _xyData and the X/Y values, which the posted UI actions then read;
 * Shutdown clears `update` so both loops end.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Collections;

using NationalInstruments.UI.WindowsForms;


using PrivoVan;
using PrivoVan.UI;
using PrivoVan.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;

using VALBEZABoard=PrivoVan.PSI.Boards.VALBEZA_IBoard;
using PrivoVan.PSI.Loops;


namespace PrivoVan.PSI.Boards.UI
{
	/// <summary>
	/// Summary description for VALBEZA_I400BoardUI.
	/// </summary>
	public partial class VALBEZA_I400BoardUI : VALBEZA_IBoardUI
	{
		#region Properties
		
		/// <summary>
		/// Static, so every instance shares it; while true, ChannelReadback also appends each
		/// readback's per-channel values, trigger count and time to ChannelData.
		/// </summary>
		public static bool EnableTester
		{
			get
			{
				return _enableTester;
			}
			set
			{
				_enableTester=value;
			}
		}
		
		public bool Plotting{
			get{return _Plotting;}
			set{_Plotting=value;}
		}
		
		public bool InitialSetup{
			get{return _InitialSetup;}
			set{_InitialSetup=value;}
		}
		
		/// <summary>
		/// Hands out the live array of synchronized lists rather than a copy, so a reader sees
		/// entries the board thread is still adding.
		/// </summary>
		public System.Collections.ArrayList[] BufferedData{
			get{return ChannelData;}
		}
		#endregion
		
		#region Variables
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Chooses the formula in CalculateXY and the placement of the four current panels in
		/// SetupPlot.
		/// </summary>
		private XYMode _xyMode=XYMode._Quadrant;
		private bool _InitialSetup=true;
		private bool rangeSelected=false;
		/// <summary>
		/// Capacitor value the range and period lists were last built for; starting at -1 lets the
		/// first output whose capacitor differs trigger a rebuild.
		/// </summary>
		private int rangesCapacitor=-1;
		/// <summary>
		/// When set, the next readback seeds each average with the new value instead of blending,
		/// and then clears the flag.
		/// </summary>
		private bool ResetAverage=false;
		/// <summary>
		/// Run flag for both UpdateLoop and PlotLoop; set in InitializeThreads before they start
		/// and cleared in Shutdown.
		/// </summary>
		private bool update=false;
		private bool userCalibration=true;
		/// <summary>
		/// Set by the zero button; the next readback copies the current averages into Zeroes and
		/// clears it.
		/// </summary>
		private bool Zeroing=false;
		private int numZeroSamples=1;
		private int numZeroSamplesTaken=0;
		/// <summary>
		/// Multiplies the averaged, zeroed values for the current readbacks and is the scope's data
		/// scale in the current view, so 2.5e-9 is shown as 2.5.
		/// </summary>
		private double scaleFactor=Math.Pow(10,9);
		/// <summary>
		/// The gains and offsets map the normalized position onto display coordinates as
		/// value*Gain+Offset, and the graphs span Offset-Gain to Offset+Gain.
		/// </summary>
		private double XGain=1;
		private double YGain=1;
		private double XOffset=0;
		private double YOffset=0;
		private bool _displayXY=false;
		/// <summary>
		/// Per-channel multipliers, set to 1 by the constructor, applied to the position inputs and
		/// to the quadrant and split readouts.
		/// </summary>
		private double[] _compensationFactors=new double[4];
		private double[] _xyData=new double[4];
		/// <summary>
		/// Length of the running average; 1 gives a weight of 0 to the old average, so each
		/// readback replaces it outright.
		/// </summary>
		private int _averaging=1;
		#endregion
		
		
		/// <summary>
		/// InitializeComponent must run first, because the readback and checkbox arrays and the
		/// scope setup below use the controls it creates.
		/// </summary>
		public VALBEZA_I400BoardUI(VALBEZA_I400Board I400):base(I400)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			this.I400=I400;
			
			CurrentReadbacks=new NumericEdit[]{Current1,Current2,Current3,Current4};
			
			long time=HighResClock.TicksToMs(HighResClock.NowTicks);
			DisplayChannels=new CheckBox[]{DisplayChannel1CheckBox,DisplayChannel2CheckBox,DisplayChannel3CheckBox,DisplayChannel4CheckBox};
			AvgVal=new double[4];
			Zeroes=new double[4];
			
			AbortButton.Click+=new EventHandler(
				AbortButton_Click);
			
			InitializeChannelData();
			InitializeCurrentRanges();
			InitializeCurrentTimes();
			
			
			ScalingSelectCombo.SelectedIndex=1;
			ModeSelectCombo.SelectedIndex=0;
			AveragingSelectCombo.SelectedIndex=0;
				
			// Four channels to match the current view, since _displayXY starts false.
			Scope.Initialize(4,PlotMode.Free);
			AllowFpgaLoading();
			
			ModeXY.Text="Quadrant";
			
			for(int i=0;i<4;i++)
			{
				_compensationFactors[i]=1;
			}
			
			// Runs after the scope is initialized so the channel colours and visibility apply to
			// the four traces just created.
			SetChannelsToDisplay();
			
			PagesTabControl.SelectedIndex=0;
			
			// Applies the expert mode already in effect, since the event hooked later only reports
			// changes.
			PSILib_SetExpertModeIn(PSIApp.ExpertMode);
		} // VALBEZA_I400BoardUI
		
		#region Event Hooks
		
		/// <summary>
		/// Several board events share one handler here: all four calibration commands re-read
		/// calibration and both bias-maximum commands re-read configuration. Each += is paired with
		/// a matching -= in UnhookEvents, which works with a new delegate because delegates compare
		/// equal by target and method.
		/// </summary>
		protected override void HookUpEvents()
		{
			PSIApp.SetExpertModeIn+=new SetExpertMode(PSILib_SetExpertModeIn);

			//VALBEZA_I400Board Events
			I400.DeviceStatusIn+=new VALBEZA_I400Board.DeviceStatusInDelegate(I400_StatusIn);

			I400.CalibrateIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_CalibrateIn);
			I400.GetMonitorVoltageIn+=new PrivoVan.PSI.PSIElement.DataIn(UpdateMonitorVoltage);
			I400.GetPressureIn+=new PrivoVan.PSI.PSIElement.DataIn(UpdatePressure);
			I400.GetTemperatureIn+=new PrivoVan.PSI.PSIElement.DataIn(UpdateTemperature);
			I400.GetSignalBiasIn+=new PrivoVan.PSI.PSIElement.DataIn(UpdateSignalBias);
			I400.GetExternalBiasIn+=new PrivoVan.PSI.PSIElement.DataIn(UpdateExternalBias);
			I400.SetSignalBiasMaxIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetBiasMaxIn);
			I400.SetSignalBiasIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetBiasIn);
			I400.SetExternalBiasMaxIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetBiasMaxIn);
			I400.SetExternalBiasIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetBiasIn);
			I400.SetRangeIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetRangeIn);
			I400.SetPeriodIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetPeriodIn);
			I400.DeviceCalibrationIn+=new VALBEZA_I400Board.GetCalibrationDelegate(I400_DeviceCalibrationIn);
			I400.DeviceConfigurationIn+=new VALBEZA_I400Board.GetConfigurationDelegate(I400_DeviceConfigurationIn);
			I400.DeviceOutputIn+=new VALBEZA_I400Board.GetOutputDelegate(I400_DeviceOutputIn);
			I400.DeviceValueIn+=new VALBEZA_I400Board.GetValueDelegate(I400_DeviceValueIn);
			I400.FactoryCalibrateIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_CalibrateIn);
			I400.CalibrationRclIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_CalibrateIn);
			I400.ExternalCalibrateIn+=new PrivoVan.PSI.PSIElement.CommandReceived(I400_CalibrateIn);
			I400.DeviceExtraIn+=new VALBEZA_I400Board.GetExtraDelegate(I400_DeviceExtraIn);
			
			base.HookUpEvents();
		}

		#endregion
		
		#region Unhook Events
		
		protected override void UnhookEvents()
		{
			PSIApp.SetExpertModeIn-=new SetExpertMode(PSILib_SetExpertModeIn);

			//VALBEZA_I400Board Events
			I400.DeviceStatusIn-=new VALBEZA_I400Board.DeviceStatusInDelegate(I400_StatusIn);

			I400.CalibrateIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_CalibrateIn);
			I400.GetMonitorVoltageIn-=new PrivoVan.PSI.PSIElement.DataIn(UpdateMonitorVoltage);
			I400.GetPressureIn-=new PrivoVan.PSI.PSIElement.DataIn(UpdatePressure);
			I400.GetTemperatureIn-=new PrivoVan.PSI.PSIElement.DataIn(UpdateTemperature);
			I400.GetSignalBiasIn-=new PrivoVan.PSI.PSIElement.DataIn(UpdateSignalBias);
			I400.GetExternalBiasIn-=new PrivoVan.PSI.PSIElement.DataIn(UpdateExternalBias);
			I400.SetSignalBiasMaxIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetBiasMaxIn);
			I400.SetSignalBiasIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetBiasIn);
			I400.SetExternalBiasMaxIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetBiasMaxIn);
			I400.SetExternalBiasIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetBiasIn);
			I400.SetRangeIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetRangeIn);
			I400.SetPeriodIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_SetPeriodIn);
			I400.DeviceCalibrationIn-=new VALBEZA_I400Board.GetCalibrationDelegate(I400_DeviceCalibrationIn);
			I400.DeviceConfigurationIn-=new VALBEZA_I400Board.GetConfigurationDelegate(I400_DeviceConfigurationIn);
			I400.DeviceOutputIn-=new VALBEZA_I400Board.GetOutputDelegate(I400_DeviceOutputIn);
			I400.DeviceValueIn-=new VALBEZA_I400Board.GetValueDelegate(I400_DeviceValueIn);
			I400.FactoryCalibrateIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_CalibrateIn);
			I400.CalibrationRclIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_CalibrateIn);
			I400.ExternalCalibrateIn-=new PrivoVan.PSI.PSIElement.CommandReceived(I400_CalibrateIn);
			I400.DeviceExtraIn-=new VALBEZA_I400Board.GetExtraDelegate(I400_DeviceExtraIn);
			
			base.UnhookEvents();
		}

		#endregion
		
		#region Event Functions
		
		/// <summary>
		/// The signal and external bias setup controls are shown only in expert mode.
		/// </summary>
		protected void PSILib_SetExpertModeIn(bool state)
		{
			SetupSignalBias.Visible=state;
			SetupExternalBias.Visible=state;
		} // PSILib_SetExpertModeIn
		
		/// <summary>
		/// A nonzero error code asks the board for its output again; a zero code requests nothing.
		/// </summary>
		private void I400_SetPeriodIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode!=(VALBEZABoard.ErrorCodes)0)
			{
				I400.GetOutput();
			}
		}
		
		private void I400_SetRangeIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode!=(VALBEZABoard.ErrorCodes)0)
			{
				I400.GetOutput();
			}
		}
		
		
		private void I400_DeviceValueIn(VALBEZA_I400Board.DeviceValue value)
		{
			this.BeginInvokeSafe(new MethodInvoker(() => {
			    GotValue(value);
			} ));
		}
		
		/// <summary>
		/// The UI update is marshalled to the UI thread, but GenerateSelectableRanges runs on the
		/// caller's thread. The range and period lists are rebuilt (which selects and sends their
		/// first entries) only when the capacitor changes, so a range and period the user chose
		/// stay set; until the capacitors are known each output tries again.
		/// </summary>
		private void I400_DeviceOutputIn(VALBEZA_I400Board.DeviceOutput output)
		{
			this.BeginInvokeSafe(new MethodInvoker(() => {
			    GotOutput(output);
			} ));
			if(output.capacitor!=rangesCapacitor)
			{
				if(I400.value.capacitor!=null)
					rangesCapacitor=output.capacitor;
				GenerateSelectableRanges();
			}
			// In tester mode every output message reruns the tester's setup, not only the first
			// one.
			if(PSIApp.TesterMode)
			{
				valbeZa_I400BoardTester1.InitializeSetup();
			}
		}
		
		private void I400_DeviceConfigurationIn(VALBEZA_I400Board.DeviceConfiguration configuration)
		{
			this.BeginInvokeSafe(new MethodInvoker(() => {
			    GotConfiguration(configuration);
			} ));
		}
		
		private void I400_DeviceCalibrationIn(VALBEZA_I400Board.DeviceCalibration calibration)
		{
			this.BeginInvokeSafe(new MethodInvoker(() => {
			    GotCalibration(calibration);
			} ));
		}
		
		/// <summary>
		/// The result code is ignored; the output is always fetched again after a bias is set.
		/// </summary>
		private void I400_SetBiasIn(VALBEZABoard.ErrorCodes errorCode)
		{
			I400.GetOutput();
		}
		
		/// <summary>
		/// The bias maximum is read back through the configuration request.
		/// </summary>
		private void I400_SetBiasMaxIn(VALBEZABoard.ErrorCodes errorCode)
		{
			I400.GetConfiguration();
		}
		
		/// <summary>
		/// Every calibration command funnels here and re-reads calibration entry 0, whatever its
		/// error code.
		/// </summary>
		private void I400_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
		{
			I400.GetCalibration(0);
		}
		
		#endregion
		
		#region Initialization
		
		/// <summary>
		/// Six lists are created: one each for channels 0 to 3, then the trigger count and the
		/// time. Each is synchronized: the board's thread adds to them while the tester's thread
		/// counts and copies them.
		/// </summary>
		public void InitializeChannelData()
		{
			ChannelData=new System.Collections.ArrayList[6];
			for(int k=0;k<ChannelData.Length;k++)
			{
				// The wrapper locks single calls such as Add and Count; enumerating a list still
				// isn't covered by its lock.
				ChannelData[k]=System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList());
			}
		}
		#endregion
		
		
		#region Update Loop

		private void UpdateLoop()
		{
			// Defaults stay in place when the version string can't be read; the catch below
			// swallows a missing or short string.
			char BoardCharHWREV='0';
			char BoardCharFwREV='D';
			try
			{
				BoardCharHWREV=I400.DeviceVersion[2];
				BoardCharFwREV=I400.DeviceVersion[I400.DeviceVersion.Length-1];
			}
			catch
			{
			}
			
			// One-time requests when the loop starts, before the periodic polling begins.
			I400.GetValue();
			I400.GetOutput();
			I400.GetConfiguration();
			I400.GetCalibration(0);
			// The default characters fall just below both thresholds, so a board whose version
			// can't be read is never asked for extra data.
			if(BoardCharHWREV>=(char)49 || BoardCharFwREV>=(char)69)
			{
				I400.GetExtra(PSIMessageConcurrency.Delayed,PSIMessagePriority.Normal);
			}
			
			// Polls once a second, skipping a round while the board is disconnected, has a request
			// pending or sendIO is false; pressure is read only while its control is enabled.
			while(update)
			{
				Thread.Sleep(1000);
				if(I400.sendIO && I400.Connected && !I400.Pending)
				{
					I400.GetTemperature(PSIMessageConcurrency.Delayed,PSIMessagePriority.Normal);
					I400.GetMonitorVoltage(PSIMessageConcurrency.Delayed,PSIMessagePriority.Normal);
					I400.GetExternalBias(PSIMessageConcurrency.Delayed,PSIMessagePriority.Normal);
					I400.GetSignalBias(PSIMessageConcurrency.Delayed,PSIMessagePriority.Normal);
					if(Pressure.Enabled)
					{
						I400.GetPressure(PSIMessageConcurrency.Delayed,PSIMessagePriority.Normal);
					}
				}
			}
		} // UpdateLoop
		#endregion

		#region Initialize Threads
		/// <summary>
		/// `update` is set before either thread starts so neither loop sees false and exits at
		/// once.
		/// </summary>
		public override void InitializeThreads()
		{
			base.InitializeThreads();

			//Thread for the class to constantly pole the device for status.
			UpdateThread=new Thread(new ThreadStart(UpdateLoop));

			//Start the update thread.
			update=true;
			UpdateThread.Start();

			PlotThread=new Thread(new ThreadStart(PlotLoop));

			PlotThread.Start();


			if(PSIApp.TesterMode)
			{
				// The M400s the tester can use (device type 2 also stands for the M40; GetAllBoards gives null for none).
				VALBEZA_M400Board[] M400s=System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<VALBEZA_M400Board>(
					PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M400) ?? new PrivoVan.PSI.Boards.VALBEZABoard[0]));
				// The M400 list is built on this thread, while the combo box is filled on the UI
				// thread through the posted action.
				valbeZa_I400BoardTester1.InitializeI400(I400,this);
				BeginInvokeSafe(new MethodInvoker(() => {
				    AvailableM400Combo.Items.Clear();
				    AvailableM400Combo.Items.AddRange(M400s);
				} ));
			}
		}

		#endregion
		
		#region PlotLoop
		
		/// <summary>
		/// In the position view the scope gets two channels and one range covering both axes:
		/// XOffset 0, XGain 1, YOffset 0.5 and YGain 2 give X -1..1, Y -1.5..2.5 and a scope range
		/// of -1.5..2.5. In the current view the range is plus or minus the board's output range
		/// and is skipped until an output has arrived.
		/// </summary>
		private void SetupPlot(bool reset)
		{
			if(_displayXY)
			{
				if(reset)
				{
					Scope.Initialize(2,PlotMode.Free);
				}
				double XplusGain=XOffset+XGain;
				double XminusGain=XOffset-XGain;
				double YplusGain=YOffset+YGain;
				double YminusGain=YOffset-YGain;
				
				double max=Math.Max(XplusGain, YplusGain);
				double min=Math.Min(XminusGain, YminusGain);
				
				Scope.SetRange(min,max);
				
				xAxis2.Range=new NationalInstruments.UI.Range(XminusGain,XplusGain);
				yAxis2.Range=new NationalInstruments.UI.Range(YminusGain,YplusGain);
				xAxis3.Range=new NationalInstruments.UI.Range(XminusGain,XplusGain);
				xAxis4.Range=new NationalInstruments.UI.Range(YminusGain,YplusGain);
			}
			else
			{
				if(I400!=null && I400.output!=null)
				{
					if(reset)
					{
						Scope.Initialize(4,PlotMode.Free);
					}
					Scope.SetRange((double)(-1)*I400.output.range, (double)I400.output.range);
				}
			}
			// Split places channel 1 right, 2 top, 3 bottom and 4 left, matching the split
			// formulas; quadrant puts 1 top-right, 2 top-left, 3 bottom-right and 4 bottom-left,
			// matching the quadrant sums.
			if(_xyMode==XYMode._Split)
			{
				QuadCurrent1Panel.Location=new Point(QuadrantGraph.Width-QuadCurrent1Panel.Width,QuadrantGraph.Height/2-QuadCurrent1Panel.Height);
				QuadCurrent2Panel.Location=new Point(QuadrantGraph.Width/2-QuadCurrent1Panel.Width/2,0);
				QuadCurrent3Panel.Location=new Point(QuadrantGraph.Width/2-QuadCurrent1Panel.Width/2,QuadrantGraph.Height-QuadCurrent1Panel.Height);
				QuadCurrent4Panel.Location=new Point(0,QuadrantGraph.Height/2-QuadCurrent1Panel.Height);
			}
			else
			{
				QuadCurrent1Panel.Location=new Point(QuadrantGraph.Width-QuadCurrent1Panel.Width,0);
				QuadCurrent2Panel.Location=new Point(0,0);
				QuadCurrent3Panel.Location=new Point(QuadrantGraph.Width-QuadCurrent1Panel.Width, QuadrantGraph.Height-QuadCurrent1Panel.Height);
				QuadCurrent4Panel.Location=new Point(0,QuadrantGraph.Height-QuadCurrent1Panel.Height);
			}
			SetChannelsToDisplay();
			if(reset)
			{
				// The old data is dropped only on a reset, because the scales and channel count
				// may have changed.
				Scope.ClearData(true);
			}
		}
		
		/// <summary>
		/// The position view shows only traces 0 and 1 (X and Y) with histograms; the current view
		/// follows the four display checkboxes.
		/// </summary>
		private void SetChannelsToDisplay()
		{
			if(_displayXY)
			{
				Scope.SetColorSpecific(Color.Orange,0);
				Scope.SetColorSpecific(Color.Magenta,1);
				Scope.SetChannel(0,true);
				Scope.SetChannelHistogram(0,true);
				Scope.SetChannel(1,true);
				Scope.SetChannelHistogram(1,true);
				Scope.SetChannel(2,false);
				Scope.SetChannelHistogram(2,false);
				Scope.SetChannel(3,false);
				Scope.SetChannelHistogram(3,false);
			}
			else
			{
				Scope.SetColorSpecific(Color.DeepSkyBlue,0);
				Scope.SetColorSpecific(Color.Red,1);
				Scope.SetColorSpecific(Color.Lime,2);
				Scope.SetColorSpecific(Color.Yellow,3);
				Scope.SetChannel(0,DisplayChannel1CheckBox.Checked);
				Scope.SetChannelHistogram(0,DisplayChannel1CheckBox.Checked);
				Scope.SetChannel(1,DisplayChannel2CheckBox.Checked);
				Scope.SetChannelHistogram(1,DisplayChannel2CheckBox.Checked);
				Scope.SetChannel(2,DisplayChannel3CheckBox.Checked);
				Scope.SetChannelHistogram(2,DisplayChannel3CheckBox.Checked);
				Scope.SetChannel(3,DisplayChannel4CheckBox.Checked);
				Scope.SetChannelHistogram(3,DisplayChannel4CheckBox.Checked);
			}
		}
		
		/// <summary>
		/// The UI action is built once and reused, and is posted every 100 ms, so all control
		/// access inside it happens on the UI thread. Tabs 0 and 1 move the shared scope between
		/// their pages and call SetupPlot(true) only when the view actually changes. Tabs 2 and 3
		/// hide the scope.
		/// </summary>
		public void PlotLoop()
		{
			MethodInvoker action=null;
			while(update)
			{
				Thread.Sleep(100);
				if(action == null) action=new MethodInvoker(() => {
					double X, Y;
					switch(GraphTabControl.SelectedIndex)
					{
						case 0:
							if(_displayXY)
							{
								_displayXY=false;
								SetupPlot(true);
							}
							if(PositionPlotTab.Controls.Contains(Scope))
							{
								CurrentPlotTab.SuspendLayout();
								PositionPlotTab.SuspendLayout();
								PositionPlotTab.Controls.Remove(Scope);
								CurrentPlotTab.Controls.Add(Scope);
								CurrentPlotTab.ResumeLayout();
								PositionPlotTab.ResumeLayout();
							}
							Scope.DataScaleFactor=scaleFactor;
							Scope.Visible=true;
							break;
						case 1:
							if(!_displayXY)
							{
								_displayXY=true;
								SetupPlot(true);
							}
							if(CurrentPlotTab.Controls.Contains(Scope))
							{
								CurrentPlotTab.SuspendLayout();
								PositionPlotTab.SuspendLayout();
								CurrentPlotTab.Controls.Remove(Scope);
								PositionPlotTab.Controls.Add(Scope);
								CurrentPlotTab.ResumeLayout();
								PositionPlotTab.ResumeLayout();
							}
							Scope.DataScaleFactor=1;
							Scope.Visible=true;
							break;
						case 2:
							Scope.Visible=false;
							// Guards against a post that lands after the form's controls are
							// disposed.
							if(!XValEdit.IsDisposed && !YValEdit.IsDisposed)
							{
								X=XValEdit.Value;
								Y=YValEdit.Value;
								// A point is plotted only within a 0.5 margin around the graph:
								// XOffset 0 and XGain 1 accept X from -1.5 up to, not including,
								// 1.5; Y excludes both ends.
								if(X>=XOffset-XGain-.5 && X<XOffset+XGain+.5 && Y>YOffset-YGain-.5 && Y<YOffset+YGain+.5)
								{
									QuadrantGraph.PlotXY(X,Y);
								}
								
								// Current1 to Current4 already hold the scaled, zeroed readbacks,
								// so these show them in display units times the compensation.
								QuadCurrent1.Value=(double)Current1.Value*_compensationFactors[0];
								QuadCurrent2.Value=(double)Current2.Value*_compensationFactors[1];
								QuadCurrent3.Value=(double)Current3.Value*_compensationFactors[2];
								QuadCurrent4.Value=(double)Current4.Value*_compensationFactors[3];
							}
							break;
						case 3:
							Scope.Visible=false;
							if(!XValEdit.IsDisposed && !YValEdit.IsDisposed)
							{
								X=XValEdit.Value;
								Y=YValEdit.Value;
								// X and Y are gated separately here, and each axis range is reset
								// to Offset plus or minus Gain whenever that point is plotted.
								if(X>=XOffset-XGain-.5 && X<XOffset+XGain+.5)
								{
									XSplitGraph.PlotXY(X,0);
									XSplitGraph.XAxes[0].Range=new NationalInstruments.UI.Range(XOffset-XGain,XOffset+XGain);
								}
								SplitCurrent1.Value=(double)Current1.Value*_compensationFactors[0];
								SplitCurrent4.Value=(double)Current4.Value*_compensationFactors[3];
								if(Y>YOffset-YGain-.5 && Y<YOffset+YGain+.5)
								{
									YSplitGraph.PlotXY(Y,0);
									YSplitGraph.XAxes[0].Range=new NationalInstruments.UI.Range(YOffset-YGain,YOffset+YGain);
								}
								SplitCurrent2.Value=(double)Current2.Value*_compensationFactors[1];
								SplitCurrent3.Value=(double)Current3.Value*_compensationFactors[2];
							}
							break;
					}
				} );

				BeginInvokeSafe(action);
			}
		}
		#endregion
		
		#region Shutdown
		/// <summary>
		/// Does not wait: each loop ends after its current sleep, and PlotLoop may still post one
		/// more action.
		/// </summary>
		public override void Shutdown()
		{
			update=false;
		}

		#endregion
		
		#region Overrange
		/// <summary>
		/// Overrange takes precedence over underrange, giving red, yellow or lime; both arrays need
		/// at least four entries.
		/// </summary>
		public void Overrange(bool[] underrange, bool[] overrange)
		{
			for(int i=0;i<4;i++)
			{
				if(overrange[i])
				{
					CurrentReadbacks[i].ForeColor=Color.Red;
				}
				else if(underrange[i])
				{
					CurrentReadbacks[i].ForeColor=Color.Yellow;
				}
				else
				{
					CurrentReadbacks[i].ForeColor=Color.Lime;
				}
			}
		} // Overrange
		#endregion
		
		#region Graph functions
		
		/// <summary>
		/// Quadrant example: _xyData {3,1,1,1} gives sum 6, X=(3+1-(1+1))/6=0.333 and
		/// Y=(3+1-(1+1))/6=0.333, which gain 1 and offset 0 leave unchanged. Split example:
		/// {2,1,1,0} gives X=(2-0)/2=1 and Y=(1-1)/2=0. A zero sum yields 0, not the offset, rather
		/// than dividing by zero.
		/// </summary>
		private void CalculateXY()
		{
			double sum;
			switch(_xyMode)
			{
				case XYMode._Quadrant:
					sum=_xyData[0]+_xyData[1]+_xyData[2]+_xyData[3];
					if(sum!=0)
					{
						_xVal=(_xyData[0]+_xyData[2]-(_xyData[1]+_xyData[3]))/sum;
						_xVal=_xVal*XGain+XOffset;
					}
					else
					{
						_xVal=0;
					}
					sum=_xyData[0]+_xyData[1]+_xyData[2]+_xyData[3];
					if(sum!=0)
					{
						_yVal=(_xyData[0]+_xyData[1]-(_xyData[2]+_xyData[3]))/sum;
						_yVal=_yVal*YGain+YOffset;
					}
					else
					{
						_yVal=0;
					}
					break;
				case XYMode._Split:
					sum=_xyData[0]+_xyData[3];
					if(sum!=0)
					{
						_xVal=(_xyData[0]-_xyData[3])/sum;
						_xVal=_xVal*XGain+XOffset;
					}
					else
					{
						_xVal=0;
					}
					sum=_xyData[1]+_xyData[2];
					if(sum!=0)
					{
						_yVal=(_xyData[1]-_xyData[2])/sum;
						_yVal=_yVal*YGain+YOffset;
					}
					else
					{
						_yVal=0;
					}
					break;
			}
		}
		#endregion
		#region Device Status Input
		/// <summary>
		/// Runs on the board's thread; the status update is marshalled to the UI thread.
		/// </summary>
		public void I400_StatusIn(uint triggerCount, VALBEZA_I400Board.DeviceDigital digital)
		{
			this.BeginInvokeSafe(new MethodInvoker(() => {
			    UpdateStatus(triggerCount, digital);
			} ));
		}
		#endregion
		
		#region Plot and Data Recording

		protected override void ChannelReadback(IIDeviceDataOut data)
		{
			MethodInvoker action=null;
			// Readbacks with trigger count 0 are dropped before they touch averages, zeroes or
			// recorded data.
			if(data.triggerCount==0)
			{
				return;
			}
			// Exponential average weight: _averaging 4 gives 0.75, so new = 0.25*val + 0.75*old;
			// starting from 0, two readings of 8 give 2, then 3.5.
			double valCorrection=1-1.0/_averaging;
			double factor=1;

			if(Mode==ElectrometerMode.Current)
			{
				factor=data.time;
				// In current mode values are divided by the readback time; a time of 0 falls back
				// to 1 to avoid dividing by zero.
				if(factor==0)factor=1;
			}

			if(_enableTester)
			{
				//save the raw data
				for(int i=0;i<4;i++)
				{
					// Recorded values are divided by the time factor but are neither averaged nor
					// zeroed.
					ChannelData[i].Add(data.data[i]/factor);
				}
					
				ChannelData[4].Add((double)data.triggerCount);
				ChannelData[5].Add((double)data.time);
			}

			for(int i=0;i<4;i++)
			{
				double val=data.data[i]/factor;
				if(ResetAverage)
				{
					AvgVal[i]=val;
				}
				else
				{
					AvgVal[i]=(1.0-valCorrection)*val + valCorrection*AvgVal[i];
				}
				// A NaN would otherwise carry into every later blended average, so it resets to 0.
				if(double.IsNaN(AvgVal[i]))
				{
					AvgVal[i]=0;
				}
				_xyData[i]=AvgVal[i]*_compensationFactors[i];

				if(Zeroing)
				{
					// Zeroing takes one readback's averages as the zero; it does not sum several
					// samples.
					Zeroes[i]=AvgVal[i];
				}
			}

			if(Zeroing)
			{
				if(action==null) action=new MethodInvoker(() => {  
					ZeroedLED.Value=true;
				} );
				BeginInvokeSafe(action);
				Zeroing=false;
			}

			if(ResetAverage)
			{
				ResetAverage=false;
			}

			// X/Y are computed from the uncorrected averages times compensation, not from the
			// zeroed values.
			CalculateXY();
			DisplayValues(data);
			// The IO data flags overrange per channel; it carries no underrange.
			BeginInvokeSafe(new MethodInvoker(() => {
			    Overrange(new bool[4],data.overrangeFlags);
			} ));
			// The scope plots the zeroed averages, or X and Y in the position view.
			double[] scopeData=_displayXY ? new double[]{_xVal,_yVal} : new double[4];
			for(int i=0;!_displayXY && i<4;i++)
			{
				scopeData[i]=AvgVal[i]-Zeroes[i];
			}
			BeginInvokeSafe(new MethodInvoker(() => {
			    Scope.PlotData(scopeData);
			} ));
			LastTriggerCount=data.triggerCount;
		} // ChannelReadback

		
		/// <summary>
		/// Throttles display updates to one per 200 ms using updateTime: after an update at 1000
		/// ms, a call at 1150 is skipped and one at 1210 is shown. The posted action reads AvgVal
		/// and X/Y when it runs, so they may be newer than `data`.
		/// </summary>
		private void DisplayValues(IIDeviceDataOut data)
		{
			long time=HighResClock.TicksToMs(HighResClock.NowTicks);

			if(time-updateTime<200)
			{
				return;
			}
			updateTime=time;
			BeginInvokeSafe(new MethodInvoker(() => {
			    Triggers=data.triggerCount;
			    Time=data.time;
			    for(int i=0;i<4;i++)
			    {
			        CurrentReadbacks[i].Value=(AvgVal[i]-Zeroes[i])*scaleFactor;
			    }
			    XValEdit.Value=_xVal;
			    YValEdit.Value=_yVal;
			} ));
		}
						
		
		#endregion
		
		#region Zeroing

		/// <summary>
		/// Zeroes are cleared first so the next readback's averages become a fresh zero; with
		/// numZeroSamples at 0 or below, no zeroing starts.
		/// </summary>
		private void ZeroButton_Click(object sender, EventArgs e)
		{
			ClearZeroes();
			if(numZeroSamples>0)
			{
				Zeroing=true;
			}
			else
			{
				Zeroing=false;
			}
		}

		private void ClearZeroButton_Click(object sender, EventArgs e)
		{
			ClearZeroes();
		}

		private void ClearZeroes()
		{
			for(int i=0;i<4;i++)
			{
				Zeroes[i]=0;
			}
			// Turns the LED off; the readback path turns it on again after the next zero is
			// captured.
			ZeroedLED.Value=false;
		}

		/// <summary>
		/// Accumulates every entry of each packet until the count reaches numZeroSamples, then the
		/// following call divides by the count taken and ends zeroing. With numZeroSamples 1 and a
		/// three-entry packet, all three are summed and the next call divides by 3.
		/// </summary>
		private void CalculateZero(DataStreamPacket[] data)
		{
			if(numZeroSamplesTaken<numZeroSamples)
			{
				for(int i=0;i<data.Length;i++)
				{
					for(int j=0;j<4;j++)
					{
						Zeroes[j]=Zeroes[j]+data[i].data[j];
					}
					numZeroSamplesTaken++;
				}
			}
			else
			{
				for(int i=0;i<4;i++)
				{
					Zeroes[i]=Zeroes[i]/numZeroSamplesTaken;
				}
				Zeroing=false;
				numZeroSamplesTaken=0;
			}
		}
		#endregion


		#region Current Range Select Combos

		/// <summary>
		/// Fifteen decade ranges from 1 pA to 100 A, each holding its label and its value in
		/// amperes.
		/// </summary>
		private void InitializeCurrentRanges()
		{
			CurrentRanges=new ArrayList();
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("1 pA",Math.Pow(10,-12)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("10 pA",Math.Pow(10,-11)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("100 pA",Math.Pow(10,-10)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("1 nA",Math.Pow(10,-9)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("10 nA",Math.Pow(10,-8)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("100 nA",Math.Pow(10,-7)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("1 uA",Math.Pow(10,-6)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("10 uA",Math.Pow(10,-5)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("100 uA",Math.Pow(10,-4)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("1 mA",Math.Pow(10,-3)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("10 mA",Math.Pow(10,-2)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("100 mA",Math.Pow(10,-1)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("1 A",Math.Pow(10,0)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("10 A",Math.Pow(10,1)));
			CurrentRanges.Add(new PrivoVan.PSI.AddValue("100 A",Math.Pow(10,2)));
		}

		#endregion
	}
}
