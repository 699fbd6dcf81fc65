/*
 * Runs a Windows Forms panel for one IC101 board, with a single measurement channel: it mirrors
 * the board's readbacks into controls, sends user edits back as board commands, and shows
 * triggered readings after averaging, zeroing and unit scaling. Readbacks arrive as events wired
 * in HookUpEvents, and each handler posts its control updates to the UI thread through
 * BeginInvokeSafe. While a handler writes readback values into controls it raises the shared
 * SettingValues flag, and every change handler checks that flag before sending anything, so
 * readback values are not sent back to the board. InitializeThreads starts UpdateLoop, which
 * requests the board's value, output, configuration and calibration once and then polls the
 * external bias until Shutdown clears update. Triggered data enters through ChannelReadback, which
 * updates AvgVal and Zeroes and then calls DisplayValues, and DisplayValues redraws at most every
 * 200 ms.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using PrivoVan;
using PrivoVan.UI.WindowsForms;
using NationalInstruments.UI;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using System.Collections.Generic;

namespace PrivoVan.PSI.Boards.UI
{
    // Summary description for VALBEZA_IC101BoardUI.
    public partial class VALBEZA_IC101BoardUI : VALBEZA_IBoardUI
    {
        public bool Plotting
        {
            set { _Plotting = value; }
            get { return _Plotting; }
        }

        public bool InitialSetup
        {
            set { _InitialSetup = value; }
            get { return _InitialSetup; }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// While true, each calibration readback also refreshes the calibration-current LED and
        /// clears and re-arms the zero. The constructor default and both calibrate buttons set it
        /// to true.
        /// </summary>
        private bool userCalibration = true;
        /// <summary>
        /// Multiplier from base units (A or C) to the displayed unit, set by UpdateScaling. 1e9
        /// matches the scaling index 1 (nA or nC) that the constructor selects.
        /// </summary>
        private double scaleFactor = 1e9;
        private bool _InitialSetup = true;
        /// <summary>
        /// One-shot flag: the next triggered readback seeds the average with its own sample instead
        /// of blending, and then clears the flag.
        /// </summary>
        private bool ResetAverage = false;
        private bool update = false;
        /// <summary>
        /// One-shot flag armed by ZeroButton_Click: the next triggered readback copies the current
        /// average into Zeroes and clears the flag.
        /// </summary>
        private bool Zeroing = false;
        /// <summary>
        /// Number of samples a zero needs. ZeroButton_Click arms zeroing only when this is above 0,
        /// and CalculateZero sums samples until its counter reaches this value.
        /// </summary>
        private int numZeroSamples = 1;
        private int numZeroSamplesTaken = 0;
        /// <summary>
        /// Averaging depth N, equal to 10 raised to the AveragingSelectCombo index. N = 1 gives
        /// alpha 0 in ChannelReadback, so the average is just the latest sample.
        /// </summary>
        private int _averaging = 1;

        /// <summary>
        /// Setup order matters here: the range and time lists must exist before any output readback
        /// calls GenerateSelectableRanges, and the combo indices are set after InitializeComponent
        /// has created the controls.
        /// </summary>
        public VALBEZA_IC101BoardUI(VALBEZA_IC101Board IC101)
            : base(IC101)
        {
            InitializeComponent();

            // Link the boards up.  
            this.IC101 = IC101;

            // Start our clock so we are segregating by start time.

            long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);

            // Allocate space.
            AvgVal = new double[1];
            // Each array has one slot, indexed by channel. Every channel loop below runs only for
            // index 0.
            Zeroes = new double[1];
            AbortButton.Click += new EventHandler(AbortButton_Click);
            
            InitializeCurrentRanges();
            InitializeCurrentTimes();

            // Index 1 is "nA" in the Current unit set and "nC" in the Charge set, so the starting
            // scaleFactor of 1e9 fits either mode.
            ScalingSelectCombo.SelectedIndex = 1;
            ModeSelectCombo.SelectedIndex = 0;
            AveragingSelectCombo.SelectedIndex = 0;
            
            // The scope is set up for one trace in Y mode. Colours are assigned to trace indices 0
            // to 3.
            Scope.Initialize( 1, PrivoVan.UI.PlotMode.Y );
            Scope.SetColorSpecific( Color.DeepSkyBlue, 0 );
            Scope.SetColorSpecific( Color.Red, 1 );
            Scope.SetColorSpecific( Color.Lime, 2 );
            Scope.SetColorSpecific( Color.Yellow, 3 );
            
            LastTriggerCount = 0;

            AllowFpgaLoading();
            PagesTabControl.SelectedIndex = 0;
            // Applies the application's expert-mode setting as it stands now. Later changes arrive
            // through the SetExpertModeIn subscription made in HookUpEvents.
            PSILib_SetExpertModeIn( PrivoVan.PSI.PSIApp.ExpertMode );
        }


        /// <summary>
        /// CalibrateIn, CalibrationRclIn and ExternalCalibrateIn all go to IC101_CalibrateIn, so
        /// the finish of any calibration command triggers a fresh calibration read. UnhookEvents
        /// must remove exactly the same set.
        /// </summary>
        protected override void HookUpEvents()
        {
            PrivoVan.PSI.PSIApp.SetExpertModeIn += PSILib_SetExpertModeIn;
            IC101.DeviceStatusIn += IC101_StatusIn;
            IC101.CalibrateIn += IC101_CalibrateIn;
            IC101.GetExternalBiasIn += UpdateExternalBias;
            IC101.SetRangeIn += new PSIElement.CommandReceived(IC101_SetRangeIn);
            IC101.SetPeriodIn += new PSIElement.CommandReceived(IC101_SetPeriodIn);
            IC101.DeviceCalibrationIn += IC101_DeviceCalibrationIn;
            IC101.DeviceConfigurationIn += IC101_DeviceConfigurationIn;
            IC101.DeviceOutputIn += IC101_DeviceOutputIn;
            IC101.DeviceValueIn += IC101_DeviceValueIn;
            IC101.CalibrationRclIn += IC101_CalibrateIn;
            IC101.ExternalCalibrateIn += IC101_CalibrateIn;
            base.HookUpEvents();
        }



        /// <summary>
        /// Mirrors HookUpEvents one for one. Removing a newly built CommandReceived delegate works
        /// because delegates compare equal when their target and method match.
        /// </summary>
        protected override void UnhookEvents()
        {
            PrivoVan.PSI.PSIApp.SetExpertModeIn -= PSILib_SetExpertModeIn;
            IC101.DeviceStatusIn -= IC101_StatusIn;
            IC101.CalibrateIn -= IC101_CalibrateIn;
            IC101.GetExternalBiasIn -= UpdateExternalBias;
            IC101.SetRangeIn -= new PSIElement.CommandReceived(IC101_SetRangeIn);
            IC101.SetPeriodIn -= new PSIElement.CommandReceived(IC101_SetPeriodIn);
            IC101.DeviceCalibrationIn -= IC101_DeviceCalibrationIn;
            IC101.DeviceConfigurationIn -= IC101_DeviceConfigurationIn;
            IC101.DeviceOutputIn -= IC101_DeviceOutputIn;
            IC101.DeviceValueIn -= IC101_DeviceValueIn;
            IC101.CalibrationRclIn -= IC101_CalibrateIn;
            IC101.ExternalCalibrateIn -= IC101_CalibrateIn;
            base.UnhookEvents();
        }

        /// <summary>
        /// After a failed period command, the output is requested again so that
        /// IC101_DeviceOutputIn puts the board's actual period back into the controls.
        /// </summary>
        private void IC101_SetPeriodIn(VALBEZABoard.ErrorCodes errorCode)
        {
            if (errorCode != VALBEZABoard.ErrorCodes.NO_ERROR) IC101.GetOutput(PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.NORMAL);
        }

        /// <summary>
        /// Same as the period handler: a failed range command causes a new output read, so the
        /// range controls show what the board actually holds.
        /// </summary>
        private void IC101_SetRangeIn(VALBEZABoard.ErrorCodes errorCode)
        {
            if (errorCode != VALBEZABoard.ErrorCodes.NO_ERROR) IC101.GetOutput(PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.NORMAL);
        }

        /// <summary>
        /// Handles the board's static values: it rebuilds the capacitor choices and gain labels and
        /// decides whether the external-bias group is shown.
        /// </summary>
        private void IC101_DeviceValueIn(VALBEZA_IC101Board.DeviceValue value)
        {
            BeginInvokeSafe(() =>
            {
                // The board's two capacitors (pF) name the capacitor choices.
                SettingValues = true;
                CapacitorCombo.Items.Clear();
                foreach (ushort capacitor in value.capacitor)
                    CapacitorCombo.Items.Add(capacitor.ToString());
                // The bounds check stops a stored index that does not fit the new list from
                // throwing. With two capacitors listed, an output.capacitor value of 2 leaves the
                // selection unchanged.
                if (IC101.output.capacitor < CapacitorCombo.Items.Count)
                    CapacitorCombo.SelectedIndex = IC101.output.capacitor;
                // Indices 0 and 1 are read directly, so the value readback must carry at least two
                // capacitors.
                SmallCapGainLabel.Text = SmallCapGainLabel2.Text = value.capacitor[0] + " pF";
                BigCapGainLabel.Text = BigCapGainLabel2.Text = value.capacitor[1] + " pF";
                // The external-bias controls are shown only when the board reports a nonzero
                // maximum external HV.
                ExternalBiasGroup.Visible = value.maxExternalHV != 0;
                SettingValues = false;
            });
        }

        private void IC101_DeviceOutputIn(VALBEZA_IC101Board.DeviceOutput output)
        {
            BeginInvokeSafe(() =>
            {
                // Shown with SettingValues raised, so the change handlers do not send it back.
                SettingValues = true;
                integrationPeriodOut.Value = output.period;
                rangeOut.Value = output.range;
                biasOut.Value = output.externalBias;
                // A calibrationSource of 0 lights the LED and any other value clears it. This is
                // the same mapping CalCurrentSwitch_StateChanged uses in reverse, sending channel
                // 0 when lit and 1 otherwise.
                if (output.calibrationSource == 0) CalCurrentLED.Value = true; else CalCurrentLED.Value = false;
                ResetTimeReadback0.Value = output.resetTime[0];
                ResetTimeReadback1.Value = output.resetTime[1];
                SettleTimeReadback0.Value = output.settleTime[0];
                SettleTimeReadback1.Value = output.settleTime[1];
                SetupTime.Value = output.setupTime;
                Sw1TimeFrontReadback.Value = output.sw1Time[0];
                Sw1TimeBackReadback.Value = output.sw1Time[1];
                if (output.capacitor < CapacitorCombo.Items.Count)
                    CapacitorCombo.SelectedIndex = output.capacitor;
                RangeCombo.Text = output.range.ToString();
                IntegrationPeriodCombo.Text = output.period.ToString();
                ExternalBias.Value = output.externalBias;
                TriggerPointsInput.Value = output.triggerPoints;
                RisingEdgeRadioButton.Checked = output.triggerPolarity;
                FallingEdgeRadioButton.Checked = !output.triggerPolarity;
                IntegrationAverage.Value = output.integrationAvg;
                ReadAverage.Value = output.readAvg;
                // The expert settings, coded as their handlers send them.
                if (output.resolution >= 16 && output.resolution - 16 < Resolution.Items.Count) Resolution.SelectedIndex = output.resolution - 16;
                if (output.frequencyInputRange >= 1 && output.frequencyInputRange <= FrequencyInputRange.Items.Count) FrequencyInputRange.SelectedIndex = output.frequencyInputRange - 1;
                if (output.monitor < MonitorFrequency.Items.Count) MonitorFrequency.SelectedIndex = output.monitor;
                MonitorGain.Value = output.monitorGain;
                LogOutputMode.Checked = output.logOutputMode != 0;
                SettingValues = false;
            });
            // Runs on the caller's thread, outside the UI invoke. A new output can carry a
            // different capacitor, which changes the valid integration periods, and
            // GenerateSelectableRanges posts its own UI updates.
            GenerateSelectableRanges();
        }

        /// <summary>
        /// Shows the board's external-bias maximum with SettingValues raised, so
        /// ExternalBiasMax_AfterChangeValue does not send it back.
        /// </summary>
        private void IC101_DeviceConfigurationIn(VALBEZA_IC101Board.DeviceConfiguration configuration)
        {
            BeginInvokeSafe(() =>
            {
                SettingValues = true;
                ExternalBiasMax.Value = configuration.externalBiasMax;
                SettingValues = false;
            });
        }

        /// <summary>
        /// Shows the gains for both capacitors of channel 0 and that channel's validity flag.
        /// </summary>
        private void IC101_DeviceCalibrationIn(VALBEZA_IC101Board.DeviceCalibration calibration)
        {
            BeginInvokeSafe(() =>
            {
                // gain[capacitor, channel] of the single channel
                CalGainCap0_0.Value = calibration.gain[0, 0];
                CalGainCap1_0.Value = calibration.gain[1, 0];
                Calibrated0LED.Value = calibration.valid[0];
                // When userCalibration is set, a new calibration also reloads the
                // calibration-current state and starts a new zero. ZeroButton_Click clears Zeroes
                // and arms Zeroing, so the next triggered sample becomes the zero.
                if (userCalibration)
                {
                    CalCurrentLED.Value = ((VALBEZA_IC101Board.DeviceOutput)IC101.output).calibrationSource == 0;
                    ZeroButton_Click(null, null);
                }
            });
        }

        /// <summary>
        /// Whatever the error code, the channel 0 calibration is read again, and the readback then
        /// updates the gain displays.
        /// </summary>
        private void IC101_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
        {
            IC101.GetCalibration(0, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.NORMAL);
        }

        /// <summary>
        /// Body of the update thread. It first sends four requests, each answered through the
        /// events above. It then polls the external bias about once a second, but only while IO is
        /// enabled, the board is connected and no message is pending. After update is cleared, the
        /// loop ends within one sleep.
        /// </summary>
        private void UpdateLoop()
        {
            IC101.GetValue(PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.NORMAL);
            IC101.GetOutput(PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.NORMAL);
            IC101.GetConfiguration(PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.NORMAL);
            IC101.GetCalibration(0, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.NORMAL);

            while (update)
            {
                Thread.Sleep(1000);
                if (IC101.sendIO && IC101.Connected && !IC101.Pending) IC101.GetExternalBias(PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.LOWEST);
            }
        }

        public override void InitializeThreads()
        {
            base.InitializeThreads();

            // update is set before Start, so the loop does not find it false and exit at once.
            UpdateThread = new Thread(new ThreadStart(UpdateLoop));
            update = true;
            UpdateThread.Start();
            if (PSIApp.TesterMode)
            {
                valbeZa_IC101BoardTester1.SetIC101(IC101);
                // GetAllBoards gives null when the system has none of a type.
                var M10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10) ?? new VALBEZABoard[0];
                var B10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_B10) ?? new VALBEZABoard[0];
                // The tester lists are filled on the UI thread. Each board is added both as a
                // combo entry and to the tester itself.
                BeginInvokeSafe(() =>
                {
                    // The M10s and B10s the tester can use, as the lists' handlers read them.
                    AvailableM10Combo.Items.Clear();
                    AvailableB10Combo.Items.Clear();
                    foreach (var board in M10s)
                        AvailableM10Combo.Items.Add(new ComboObject(board.Name, board));
                    foreach (var board in B10s)
                        AvailableB10Combo.Items.Add(new ComboObject(board.Name, board));
                    // The casts require that GetAllBoards for each device type returns boards of
                    // the matching class. Any other class throws InvalidCastException.
                    foreach (var board in M10s)
                        valbeZa_IC101BoardTester1.AddDeviceIfNecessary((VALBEZA_M10Board)board);
                    foreach (var board in B10s)
                        valbeZa_IC101BoardTester1.AddDeviceIfNecessary((VALBEZA_B10Board)board);
                });
            }
        }

        /// <summary>
        /// Only clears the loop flag. The update thread is not joined and finishes after its
        /// current one-second sleep.
        /// </summary>
        public override void Shutdown()
        {
            update = false;
        }

        /// <summary>
        /// Sets Current1's colour from channel 0: red when overrange, yellow when underrange, lime
        /// otherwise. Overrange wins when both are set. Each array needs at least one element.
        /// </summary>
        public void Overrange(bool[] underrange, bool[] overrange)
        {
            for (int i = 0; i < 1; i++)
            {
                if (overrange[i])
                    Current1.ForeColor = Color.Red;
                else if (underrange[i])
                    Current1.ForeColor = Color.Yellow;
                else
                    Current1.ForeColor = Color.Lime;
            }
        }

        /// <summary>
        /// Copies the measuring, triggering and gate flags into their LEDs on the UI thread.
        /// </summary>
        public void IC101_StatusIn(uint triggerCount, VALBEZA_IC101Board.DeviceDigital digital)
        {
            BeginInvokeSafe(() =>
            {
                MeasuringLED.Value = digital.measuring;
                TriggeringLED.Value = digital.triggering;
                GatedLED.Value = digital.gate;
            });
        }

        /// <summary>
        /// Main data path. It keeps an exponential average with alpha = 1 - 1/N. With N = 10, alpha
        /// is 0.9 and each new sample carries a weight of 0.1. In Current mode the raw value is
        /// divided by the integration period, so 2e-9 over a period of 0.1 gives 2e-8. A period of
        /// 0 is treated as 1 to avoid dividing by zero.
        /// </summary>
        protected override void ChannelReadback(IIDeviceDataOut IOData)
        {
            //Only use the readback if it is a result of a trigger.
            VALBEZA_IC101Board.DeviceDataOut data = (VALBEZA_IC101Board.DeviceDataOut)IOData;
            if (data.triggerCount == 0) return;

            double alpha = 1.0 - 1.0 / _averaging;
            double scale = 1;

            if (Mode == ElectrometerMode.Current)
            {
                scale = ((VALBEZA_IBoard)IC101).output.period;
                if (scale == 0) scale = 1;                

            }

            // do average and zero calculation.
            for (int i = 0; i < 1; i++)
            {
                double current = data.data[i] / scale;
                // A requested reset replaces the average with this sample and drops all earlier
                // history.
                if (ResetAverage)
                {
                    AvgVal[i] = current;
                }
                else AvgVal[i] = (1.0 - alpha) * current + alpha * AvgVal[i];
                // NaN would carry through every later blend. Setting it to 0 lets the average
                // recover from a single bad sample.
                if (Double.IsNaN(AvgVal[i])) AvgVal[i] = 0;
                // The zero is taken from the averaged value, not the raw sample, and DisplayValues
                // subtracts it.
                if (Zeroing) Zeroes[i] = AvgVal[i];
            }
            // Zeroing lasts for one sample. The LED is switched on the UI thread, while the flag
            // is cleared on this thread.
            if (Zeroing) BeginInvokeSafe(() => ZeroedLED.Value = true);
            Zeroing = false;
            if (ResetAverage) ResetAverage = false;

            DisplayValues(data);
            // Do updates
            BeginInvokeSafe(() =>
            {
                TriggerCount.Value = data.triggerCount;
                // The IO data flags overrange; it carries no underrange.
                Overrange(new bool[1], data.overrangeFlags);
            });
            // Recorded after the display update and the overrange colouring are queued.
            LastTriggerCount = data.triggerCount;
        }

        /// <summary>
        /// Throttles display updates to one every 200 ms, using updateTime. Samples that arrive
        /// inside that window still update the average but are not drawn. The shown value is
        /// (average - zero) × scaleFactor: an average of 3.2e-9, a zero of 0.2e-9 and a scale of
        /// 1e9 show 3.0 in nA.
        /// </summary>
        public void DisplayValues(VALBEZA_IC101Board.DeviceDataOut data)
        {
            long newTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
            if (newTicks - updateTime < 200) return;
            updateTime = newTicks;
            BeginInvokeSafe(() =>
            {
                Scope.PlotArray(data.data);
                Scope.RefreshPlot();
                Current1.Value = (AvgVal[0] - Zeroes[0]) * scaleFactor;
                Time1.Value = data.time;
            });
        }

        /// <summary>
        /// Clears the old zero first and then arms capture. If numZeroSamples is 0 or less, zeroing
        /// stays off.
        /// </summary>
        private void ZeroButton_Click(object sender, System.EventArgs e)
        {
            ClearZeroes();
            if (numZeroSamples > 0) this.Zeroing = true;
            else Zeroing = false;
        }

        private void ClearZeroButton_Click(object sender, System.EventArgs e)
        {
            ClearZeroes();
        }

        /// <summary>
        /// Sets the zero to 0, so the display shows the raw average, and turns off ZeroedLED.
        /// Because it touches a control, it must run on the UI thread.
        /// </summary>
        private void ClearZeroes()
        {
            for (int i = 0; i < 1; i++)
                Zeroes[i] = 0.0;
            ZeroedLED.Value = false;
        }

        /// <summary>
        /// Sums samples into Zeroes until the counter reaches numZeroSamples, and on the next call
        /// after that divides by the count. The count is checked only before each packet, so with
        /// numZeroSamples 1 a packet of 3 samples adds all 3, and the next call divides by 3.
        /// </summary>
        private void CalculateZero(DataStreamPacket[] data)
        {
            if (numZeroSamplesTaken < numZeroSamples)
            {
                for (int sample = 0; sample < data.Length; sample++)
                {
                    for (int i = 0; i < 1; i++)
                        Zeroes[i] += data[sample].data[i];
                    numZeroSamplesTaken++;
                }
            }
            else
            {
                for (int i = 0; i < 1; i++)
                    Zeroes[i] = Zeroes[i] / numZeroSamplesTaken;
                Zeroing = false;
                numZeroSamplesTaken = 0;
            }
        }

        /// <summary>
        /// Current ranges in amps, in ascending order. GetRangeTimeList depends on this order to
        /// return a slice that is not empty.
        /// </summary>
        void InitializeCurrentRanges()
        {
            CurrentRanges = new List<AddValue>();
            CurrentRanges.Add(new AddValue("1 nA", 1e-9));
            CurrentRanges.Add(new AddValue("8 nA", 8e-9));
            CurrentRanges.Add(new AddValue("10 nA", 1e-8));
            CurrentRanges.Add(new AddValue("100 nA", 1e-7));
            CurrentRanges.Add(new AddValue("1 uA", 1e-6));
            CurrentRanges.Add(new AddValue("10 uA", 1e-5));
            CurrentRanges.Add(new AddValue("100 uA", 1e-4));
            CurrentRanges.Add(new AddValue("200 uA", 2e-4));
        }

        /// <summary>
        /// Integration times in seconds, ascending from 1 ps to 100 s, for the same slicing.
        /// </summary>
        void InitializeCurrentTimes()
        {
            CurrentTimes = new List<AddValue>();
            CurrentTimes.Add(new AddValue("1 ps", 1e-12));
            CurrentTimes.Add(new AddValue("10 ps", 1e-11));
            CurrentTimes.Add(new AddValue("100 ps", 1e-10));
            CurrentTimes.Add(new AddValue("1 ns", 1e-9));
            CurrentTimes.Add(new AddValue("10 ns", 1e-8));
            CurrentTimes.Add(new AddValue("100 ns", 1e-7));
            CurrentTimes.Add(new AddValue("1 us", 1e-6));
            CurrentTimes.Add(new AddValue("10 us", 1e-5));
            CurrentTimes.Add(new AddValue("100 us", 1e-4));
            CurrentTimes.Add(new AddValue("1 ms", 1e-3));
            CurrentTimes.Add(new AddValue("10 ms", 1e-2));
            CurrentTimes.Add(new AddValue("100 ms", 1e-1));
            CurrentTimes.Add(new AddValue("1 s", 1));
            CurrentTimes.Add(new AddValue("10 s", 10));
            CurrentTimes.Add(new AddValue("100 s", 100));
        }

        /// <summary>
        /// Finds the entry nearest to min and the entry nearest to max by absolute difference, and
        /// returns the inclusive slice between them. Ties keep the earlier index because the
        /// comparison is strict. Example: min 1e-4 and max 10 give indices 8 (100 us) and 13 (10
        /// s), so 6 entries are returned. An empty list makes the copy throw.
        /// </summary>
        AddValue[] GetRangeTimeList(List<AddValue> List, double min, double max)
        {
            int best = 0;
            int end = 0;
            double minDif = Double.MaxValue;
            double maxDif = Double.MaxValue;
            for (int i = 0; i < List.Count; i++)
            {
                if (Math.Abs(List[i].Value - min) < minDif)
                {
                    minDif = Math.Abs(List[i].Value - min);
                    best = i;
                }
                if (Math.Abs(List[i].Value - max) < maxDif)
                {
                    maxDif = Math.Abs(List[i].Value - max);
                    end = i;
                }
            }
            AddValue[] temp = List.ToArray();
            AddValue[] list = new AddValue[end - best + 1];
            Array.Copy(temp, best, list, 0, list.Length);
            return list;
        }


        /// <summary>
        /// If the capacitor values have not arrived yet, it requests the value and output, and the
        /// output readback calls this method again. Otherwise the period window is capValue × 1e-5
        /// to capValue seconds, with capValue equal to the capacitor divided by 10 using integer
        /// division. A capacitor of 100 gives 1e-4 to 10, so periods from 100 us to 10 s. The fixed
        /// current window keeps all eight ranges.
        /// </summary>
        void GenerateSelectableRanges()
        {
            if (IC101.value.capacitor == null)
            {
                IC101.GetValue(PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.NORMAL);
                IC101.GetOutput(PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.NORMAL);
            }
            else
            {
                // output.capacitor is used as an index into the capacitor list, so it must be
                // within that list's length.
                int capValue = IC101.value.capacitor[(int)((VALBEZA_IBoard)IC101).output.capacitor];
                capValue = capValue / 10;
                double minRange = 1e-12;
                double maxRange = 200e-6;

                // set all appropriate ranges
                BeginInvokeSafe(() =>
                {
                    List<double> newRanges = new List<double>();
                    AddValue[] newRangesList = GetRangeTimeList(CurrentRanges, minRange, maxRange);
                    foreach (var val in newRangesList) newRanges.Add(val.Value);
                    RangeCombo.AddList = newRanges.ToArray();
                });
                double minPeriod = capValue * 1e-5;
                double maxPeriod = capValue;
                AddValue[] Periods = GetRangeTimeList(CurrentTimes, minPeriod, maxPeriod);
                BeginInvokeSafe(() =>
                {
                    List<double> newTimes = new List<double>();
                    foreach (var val in Periods) newTimes.Add(val.Value);
                    IntegrationPeriodCombo.AddList = newTimes.ToArray();
                });
            }
        }

        public override void ConnectIn(VALBEZABoard.PSI_CONNECT connection)
        {
            base.ConnectIn(connection);
        }

        /// <summary>
        /// Shows the bias on both the front readback and the detail readback, whatever the error
        /// code.
        /// </summary>
        public void UpdateExternalBias(VALBEZABoard.ErrorCodes errorCode, float bias)
        {
            BeginInvokeSafe(() =>
            {
                ExternalBiasReadback.Value = ExternalBiasReadbackFront.Value = (double)bias;
            });

        }

        /// <summary>
        /// Toggles sendIO, which UpdateLoop checks before each external-bias poll.
        /// </summary>
        private void IOButton_Click(object sender, System.EventArgs e)
        {
            IC101.sendIO = !IC101.sendIO;
        }

        /// <summary>
        /// Asks the user to confirm, then runs the internal calibration and waits for it. Setting
        /// userCalibration makes the resulting calibration readback re-zero the display.
        /// </summary>
        private void CalibrateButton_Click(object sender, System.EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("The automatic internal calibration routine will replace the existing calibration factors. Continue?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                IC101.Calibrate(true, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
                userCalibration = true;
            }
        }

        private void ExternalBias_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // The cast to short drops any fractional part of the control value.
            if (!SettingValues) IC101.SetBias(VALBEZA_IC101Board.StandardBSMessageCodes.SET_EXTERNAL_BIAS, (short)ExternalBias.Value, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
        }

        private void CalibrateButton_Click_1(object sender, System.EventArgs e)
        {
            // Same calibration command as the other button, but with no confirmation. It is
            // skipped while readbacks are being written.
            if (!SettingValues)
            {
                IC101.Calibrate(true, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
            }
        }

        protected override void InitiateButton_Click(object sender, System.EventArgs e)
        {
            IC101.Initiate(PSIMessagePriority.HIGH);
        }

        private void ModeSelectCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's index order must match the ElectrometerMode values. The five unit labels
            // are then relabelled, and UpdateScaling keeps the factor tied to the same index.
            Mode = (ElectrometerMode)ModeSelectCombo.SelectedIndex;
            switch (Mode)
            {
                case ElectrometerMode.Current:
                    ScalingSelectCombo.Items[0] = "pA";
                    ScalingSelectCombo.Items[1] = "nA";
                    ScalingSelectCombo.Items[2] = "uA";
                    ScalingSelectCombo.Items[3] = "mA";
                    ScalingSelectCombo.Items[4] = "A";
                    break;
                case ElectrometerMode.Charge:
                    ScalingSelectCombo.Items[0] = "pC";
                    ScalingSelectCombo.Items[1] = "nC";
                    ScalingSelectCombo.Items[2] = "uC";
                    ScalingSelectCombo.Items[3] = "mC";
                    ScalingSelectCombo.Items[4] = "C";
                    break;
            }
            UpdateScaling();
        }
        private void CalibrationSaveButton_Click(object sender, System.EventArgs e)
        {
            IC101.SaveCalibration(PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
        }

        private void ExternalBiasMax_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (!SettingValues) IC101.SetBias(VALBEZA_IC101Board.StandardBSMessageCodes.SET_EXTERNAL_MAX, (short)ExternalBiasMax.Value, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
        }

        private void CalCurrentSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            if (!SettingValues)
            {
                // A lit LED selects calibration-current channel 0 and an unlit one selects channel
                // 1.
                if (CalCurrentLED.Value)
                    IC101.SetCalibrationCurrentChannel(0, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
                else
                    IC101.SetCalibrationCurrentChannel(1, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
            }
        }

        /// <summary>
        /// Maps the unit index to a multiplier: index 2 gives 1e6, so 3e-6 A shows as 3.000 uA. An
        /// index outside 0 to 4, such as -1, keeps the previous factor. The scope uses the same
        /// factor.
        /// </summary>
        void UpdateScaling()
        {
            Current1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
            //Set value to display
            switch (ScalingSelectCombo.SelectedIndex)
            {
                case 0:
                    scaleFactor = 1e12;
                    break;
                case 1:
                    scaleFactor = 1e9;
                    break;
                case 2:
                    scaleFactor = 1e6;
                    break;
                case 3:
                    scaleFactor = 1e3;
                    break;
                case 4:
                    scaleFactor = 1;
                    break;
            }
            Scope.DataScaleFactor = scaleFactor;
        }

        private void ScalingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateScaling();
        }

        private void groupBox7_Enter(object sender, EventArgs e)
        {

        }

        private void DiagnosticTabPage_Click(object sender, EventArgs e)
        {

        }

        #region BUTTON_PRESSES

        private void IntegrationPeriodCombo_UserChangeEvent()
        {

            SetIntegrationPeriod();
        }

        /// <summary>
        /// Text containing "s" is treated as a list label such as "10 ms", and the value is taken
        /// from the selected item. Any other text is parsed as a number. The text is then rewritten
        /// in E3 format with SettingValues raised, so this does not run again, and 0.01 displays as
        /// 1.000E-002. If parsing fails, an error is shown and nothing is sent.
        /// </summary>
        private void SetIntegrationPeriod()
        {
            if (!SettingValues)
            {
                float newPeriod = 0;
                try
                {
                    if (IntegrationPeriodCombo.Text.IndexOf("s") >= 0)
                    {
                        newPeriod = (float)((AddValue)IntegrationPeriodCombo.SelectedItem).Value;
                    }
                    else
                    {
                        newPeriod = Convert.ToSingle(IntegrationPeriodCombo.Text);
                    }
                    SettingValues = true;
                    IntegrationPeriodCombo.Text = String.Format("{0:E3}", newPeriod);
                    SettingValues = false;
                }
                catch (Exception ex)
                {
                    valbezaForm.displayException(new valbezaException("Error formatting number", ex));
                    SettingValues = false;
                    return;
                }
                IC101.SetIntegrationPeriod(newPeriod, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
            }
        }

        private void RangeCombo_UserChangeEvent()
        {
            SetRange();
        }

        /// <summary>
        /// Works like the period setter, but "A" marks a list label such as "1 uA". The reformatted
        /// text has no "A", so later edits are parsed as numbers.
        /// </summary>
        private void SetRange()
        {
            if (!SettingValues)
            {
                float newRange = 0;
                try
                {
                    if (RangeCombo.Text.IndexOf("A") >= 0)
                    {
                        newRange = (float)((AddValue)RangeCombo.SelectedItem).Value;
                    }
                    else
                    {
                        newRange = Convert.ToSingle(RangeCombo.Text);
                    }
                    SettingValues = true;
                    RangeCombo.Text = String.Format("{0:E3}", newRange);
                    SettingValues = false;
                }
                catch (Exception ex)
                {
                    valbezaForm.displayException(new valbezaException("Error formatting number", ex));
                    SettingValues = true;

                    SettingValues = false;
                    return;
                }
                IC101.SetRange(newRange, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
            }
        }

        /// <summary>
        /// The trigger-point count is sent only when the input reports a valid number. Otherwise
        /// the user sees an error.
        /// </summary>
        private void TriggerPointsInput_UserChangeEvent(bool valid)
        {
            if (!SettingValues)
            {
                if (valid)
                    IC101.SetTriggerPoints(TriggerPointsInput.Value, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
                else
                    valbezaForm.displayException(new valbezaException("Error formatting number"));
            }
        }

        private void TriggerPointsInfiniteButton_Click(object sender, System.EventArgs e)
        {
            if (!SettingValues)
            {
                TriggerPointsInput.SetInfinite();
            }
        }

        /// <summary>
        /// Maps trigger source labels to command codes 1, 2, 5 and 6. Text that matches no label
        /// sends 1, the Internal code.
        /// </summary>
        private void TriggerSourceCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!SettingValues)
            {
                byte source = 1;
                switch (TriggerSourceCombo.Text)
                {
                    case "Internal":
                        source = 1;
                        break;
                    case "External Start":
                        source = 2;
                        break;
                    case "External Start Stop":
                        source = 5;
                        break;
                    case "External Start Hold":
                        source = 6;
                        break;
                }
                IC101.SetTriggerSource(source, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
            }
        }

        private void CapacitorCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!SettingValues)
            {
                // The combo index is sent as the capacitor number, which is the same index that
                // output readbacks select.
                IC101.SetCapacitor((byte)CapacitorCombo.SelectedIndex, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
            }
        }

        private void DataClearButton_Click(object sender, System.EventArgs e)
        {
            IC101.SetDataClear(true, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
        }

        /// <summary>
        /// Rebuilds the scope for one trace with a Y range of plus and minus the board's current
        /// range, and clears the data only when reset is true.
        /// </summary>
        void SetupPlot(bool reset)
        {
            Scope.Initialize( 1, PrivoVan.UI.PlotMode.Y);
            Scope.SetRange(-((VALBEZA_IBoard)IC101).output.range, ((VALBEZA_IBoard)IC101).output.range);
            if (reset) Scope.ClearData( true );
        }

        /// <summary>
        /// A single command carries reset, settle and both switch times, so each timing handler
        /// resends the full set of values from the inputs.
        /// </summary>
        void SetResetTime()
        {
            IC101.SetResetTime((UInt16)ResetTimeInput.Value, (UInt16)SettleTimeInput.Value,
                               (byte)Sw1TimeFrontInput.Value, (byte)Sw1TimeBackInput.Value,
                               PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
        }

        private void ResetTimeInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (!SettingValues)
            {
                SetResetTime();
            }
        }

        private void SettleTimeInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (!SettingValues)
            {
                SetResetTime();
            }
        }

        private void SetupTimeInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (!SettingValues)
            {
                SetResetTime();
            }
        }

        private void RisingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Switching edges raises CheckedChanged on both radio buttons. The Checked test means
            // only the newly checked one sends, so the polarity goes out once.
            if (SettingValues || !RisingEdgeRadioButton.Checked) return;
            IC101.SetGatePolarity(true, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
        }

        private void FallingEdgeRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SettingValues || !FallingEdgeRadioButton.Checked) return;
            IC101.SetGatePolarity(false, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
        }

        private void ResetAverageButton_Click(object sender, System.EventArgs e)
        {
            // The reset is applied by ChannelReadback on the next triggered sample.
            ResetAverage = true;
        }

        private void AveragingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0, 1 and 2 give depths of 1, 10 and 100. Resetting only matters when averaging
            // is active, so the button is disabled at depth 1.
            _averaging = (int)Math.Pow(10, AveragingSelectCombo.SelectedIndex);
            ResetAverageButton.Enabled = (AveragingSelectCombo.SelectedIndex != 0);
        }

        private void EchoOffButton_Click(object sender, System.EventArgs e)
        {
            IC101.Loop.GetDeviceIDs();
        }

        protected override void SelectText(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.SelectText(sender, e);
        }

        private void TriggerMessageButton_Click(object sender, EventArgs e)
        {
            IC101.Loop.TriggerMessage(PSIMessagePriority.HIGH);
        }

        private void ClearCalibrationButton_Click(object sender, EventArgs e)
        {
            // Calibrate(false) is sent to clear the calibration. With userCalibration set, the
            // following readback re-zeros the display.
            userCalibration = true;
            IC101.Calibrate(false, PSIMessageConcurrency.WAIT, PSIMessagePriority.HIGH);
        }

        private void MessageTrigger_Click(object sender, EventArgs e)
        {
            IC101.Loop.TriggerMessage(PSIMessagePriority.HIGH);
        }

        #endregion

        /// <summary>
        /// A new acquisition clears the plot and resets the board's last trigger count to 0.
        /// </summary>
        protected override void board_InitiateIn(VALBEZABoard.ErrorCodes errorCode)
        {
            Scope.ClearData( true );
            IC101._triggerCountLast = 0;
        }
    }
}
