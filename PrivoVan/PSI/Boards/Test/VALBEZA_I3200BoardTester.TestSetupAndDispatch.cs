/*
 * Part of the I3200 board tester form. It resets each test's panel, wires the Keithley controls,
 * and runs a single test picked by a button on a background thread. Each Initialize method resets
 * its LED, pass flag, grid or graphs, and posts itself back through BeginInvokeSafe when
 * InvokeRequiredEx is true, so the test threads can call it. The M10 helpers share the
 * ResponseIn/ResponseError and collected/request flags. Each helper clears its flag, issues a
 * request, then polls every 10 ms until the flag turns true or MasterTimeout * 10 ms pass.
 * RunContinuityTest shows the full pattern: switch, settle, sample, compare, then report.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using NationalInstruments.UI;
using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_I3200BoardTester : VALBEZABoardTester
    {
        /// <summary>
        /// Fills the setup fields with the device type, the I3200 serial number and the current
        /// date and time; the tester name is cleared.
        /// </summary>
        private void InitializeSetup()
        {
            // This check runs before the thread check, so with no I3200 or no serial number
            // nothing is posted and the fields keep their old text.
            if (i3200 == null || i3200.SystemConfiguration.serialNumber == null)
                return;

            // Off the UI thread the method re-posts itself and returns at once, so the caller does
            // not wait for the fields to be filled.
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeSetup));
                return;
            }

            TesterInput.Text = "";
            DeviceTypeInput.Text = "I3200";
            // The serial number is held as a byte array and decoded one byte per character as
            // ASCII.
            SerialNumberInput.Text = Encoding.ASCII.GetString(i3200.SystemConfiguration.serialNumber);
            DateInput.Text = DateTime.Now.ToShortDateString();
            TimeInput.Text = DateTime.Now.ToShortTimeString();
        }

        /// <summary>
        /// Rebuilds the actuator grid with three labelled rows, which the actuator test fills in by
        /// row.
        /// </summary>
        private void InitializeActuator()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeActuator));
                return;
            }

            // The pass flag and LED are cleared first, so a test that ends early does not show a
            // stale pass.
            ActuatorPass = false;
            ActuatorLED.Value = false;
            ActuatorDataGrid.Rows.Clear();
            ActuatorDataGrid.Rows.Add(new string[] { "Enable", "" });
            ActuatorDataGrid.Rows.Add(new string[] { "Position OUT", "" });
            ActuatorDataGrid.Rows.Add(new string[] { "Position IN", "" });
            ActuatorDataGrid.ClearSelection();
        }

        /// <summary>
        /// Resets the continuity grid to rows J1, J2 and J3. RunContinuityTest addresses these as
        /// Rows[0] to Rows[2].
        /// </summary>
        private void InitializeContinuity()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeContinuity));
                return;
            }

            ContinuityPass = false;
            ContinuityLED.Value = false;
            ContinuityDataGrid.Rows.Clear();
            ContinuityDataGrid.Rows.Add(new string[] { "J1", "" });
            ContinuityDataGrid.Rows.Add(new string[] { "J2", "" });
            ContinuityDataGrid.Rows.Add(new string[] { "J3", "" });
            ContinuityDataGrid.ClearSelection();
        }

        /// <summary>
        /// Leaves the high voltage grid with ten blank rows of five cells each, ready for results
        /// to be written by index.
        /// </summary>
        private void InitializeHighVoltage()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeHighVoltage));
                return;
            }

            HighVoltagePass = false;
            HighVoltageLED.Value = false;
            HighVoltageDataGrid.Rows.Clear();
            for (int i = 0; i < 10; i++)
                HighVoltageDataGrid.Rows.Add(new string[] { "", "", "", "", "" });
            HighVoltageDataGrid.ClearSelection();
        }

        /// <summary>
        /// Clears the calibration check graph and draws its low and high limit lines across the 32
        /// plotted points.
        /// </summary>
        private void InitializeCalibrationCheck()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeCalibrationCheck));
                return;
            }

            CalibrationCheckPass = false;
            CalibrationCheckLED.Value = false;
            CalibrationCheckGraph.ClearData();
            CalibrationCheckGraph.CaptionBackColor = SystemColors.ActiveCaption;

            // PlotXVals is a field shared by several Initialize methods, so it is rebuilt here. It
            // holds the points 1 to 32, e.g. PlotXVals[0] = 1 and PlotXVals[31] = 32.
            PlotXVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotXVals[i] = i + 1;

            // A constant Y array with the X points gives a flat line: for a low tolerance L, each
            // of the 32 points sits at L.
            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = CalibrationCheck_LowTolerance;
            CalibrationCheckLimitLowPlot.PlotXY(PlotXVals, PlotYVals);

            // A new array is made rather than the old one being overwritten, so the low limit data
            // already handed to PlotXY is not changed.
            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = CalibrationCheck_HighTolerance;
            CalibrationCheckLimitHighPlot.PlotXY(PlotXVals, PlotYVals);
        }

        /// <summary>
        /// Resets the gates grid to two rows, one for the fiber optic input and one for the BNC
        /// input.
        /// </summary>
        private void InitializeGates()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeGates));
                return;
            }

            GatesPass = false;
            GatesLED.Value = false;
            GatesDataGrid.Rows.Clear();
            GatesDataGrid.Rows.Add(new string[] { "Fiber Optic", "" });
            GatesDataGrid.Rows.Add(new string[] { "BNC", "" });
            GatesDataGrid.ClearSelection();
        }
        /// <summary>
        /// Clears both zero current noise graphs and resets their caption colour. It then rebuilds
        /// the shared PlotXVals/PlotYVals arrays, first with the small cap tolerance and then with
        /// the big cap tolerance.
        /// </summary>
        private void InitializeZeroCurrentNoise()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeZeroCurrentNoise));
                return;
            }

            ZeroCurrentNoisePass = false;
            ZeroCurrentNoiseLED.Value = false;
            ZeroCurrentNoiseSmallCapGraph.ClearData();
            ZeroCurrentNoiseBigCapGraph.ClearData();
            ZeroCurrentNoiseSmallCapGraph.CaptionBackColor = SystemColors.ActiveCaption;
            ZeroCurrentNoiseBigCapGraph.CaptionBackColor = SystemColors.ActiveCaption;

            PlotXVals = new double[32];
            double[] plotYVals = new double[32];
            for (int i = 0; i < 32; i++)
            {
                PlotXVals[i] = i + 1;
                plotYVals[i] = 0;
            }

            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = ZeroCurrentNoise_SmallCap_Tolerance;

            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = ZeroCurrentNoise_BigCap_Tolerance;
        }
        /// <summary>
        /// Resets the offset pass flag, LED and both offset graphs, then rebuilds the shared plot
        /// arrays from the zero current noise tolerances.
        /// </summary>
        private void InitializeOffset()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeOffset));
                return;
            }

            OffsetPass = false;
            OffsetLED.Value = false;

            OffsetSmallCapGraph.ClearData();
            OffsetBigCapGraph.ClearData();
            OffsetSmallCapGraph.CaptionBackColor = SystemColors.ActiveCaption;
            OffsetBigCapGraph.CaptionBackColor = SystemColors.ActiveCaption;

            PlotXVals = new double[32];
            double[] plotYVals = new double[32];
            for (int i = 0; i < 32; i++)
            {
                PlotXVals[i] = i + 1;
                plotYVals[i] = 0;
            }

            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = ZeroCurrentNoise_SmallCap_Tolerance;

            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = ZeroCurrentNoise_BigCap_Tolerance;
        }
        /// <summary>
        /// Sets the external calibration captions from rev3 and then clears that test's results and
        /// graphs.
        /// </summary>
        private void InitializeExternalCalibration()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeExternalCalibration));
                return;
            }

            // rev3 only chooses the source current shown in both captions: ± 83.3 nA when true, ±
            // 500 nA otherwise.
            if (rev3)
            {
                ExternalCalibrationSmallCapGraph.Caption = "± 83.3 nA Source - 10 pF Capacitor (x-pos o-neg)";
                ExternalCalibrationBigCapGraph.Caption = "± 83.3 nA Source - 1000 pF Capacitor (x-pos o-neg)";
            }
            else
            {
                ExternalCalibrationSmallCapGraph.Caption = "± 500 nA Source - 10 pF Capacitor (x-pos o-neg)";
                ExternalCalibrationBigCapGraph.Caption = "± 500 nA Source - 1000 pF Capacitor (x-pos o-neg)";
            }

            ExternalCalibrationPass = false;
            ExternalCalibrationLED.Value = false;

            ExternalCalibrationSmallCapGraph.ClearData();
            ExternalCalibrationBigCapGraph.ClearData();
            ExternalCalibrationSmallCapGraph.CaptionBackColor = SystemColors.ActiveCaption;
            ExternalCalibrationBigCapGraph.CaptionBackColor = SystemColors.ActiveCaption;

            PlotXVals = new double[32];
            double[] plotYVals = new double[32];
            for (int i = 0; i < 32; i++)
            {
                PlotXVals[i] = i + 1;
                plotYVals[i] = 0;
            }

            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = ZeroCurrentNoise_SmallCap_Tolerance;

            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = ZeroCurrentNoise_BigCap_Tolerance;
        }
        /// <summary>
        /// Sets the cross talk captions, clears results and graphs, and rebuilds the shared plot
        /// arrays from the cross talk tolerances.
        /// </summary>
        private void InitializeCrossTalk()
        {
            if (InvokeRequiredEx)
            {
                BeginInvokeSafe(new MethodInvoker(InitializeCrossTalk));
                return;
            }

            CrossTalkPass = false;
            CrossTalkSmallCapGraph.Caption = "Cross Talk - 10 pF Capacitor";
            CrossTalkBigCapGraph.Caption = "Cross Talk - 1000 pF Capacitor";
            CrossTalkLED.Value = false;

            CrossTalkSmallCapGraph.ClearData();
            CrossTalkBigCapGraph.ClearData();
            CrossTalkSmallCapGraph.CaptionBackColor = SystemColors.ActiveCaption;
            CrossTalkBigCapGraph.CaptionBackColor = SystemColors.ActiveCaption;

            PlotXVals = new double[32];
            double[] plotYVals = new double[32];
            for (int i = 0; i < 32; i++)
            {
                PlotXVals[i] = i + 1;
                plotYVals[i] = 0;
            }

            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = CrossTalk_SmallCap_Tolerance;

            PlotYVals = new double[32];
            for (int i = 0; i < 32; i++)
                PlotYVals[i] = CrossTalk_BigCap_Tolerance;
        }

        /// <summary>
        /// Starts the Keithley output. A false return goes to HandleTestErrors, which reports it
        /// and rebuilds the keithley object.
        /// </summary>
        private void KeithleyRunButton_Click(object sender, EventArgs e)
        {
            if (!keithley.Run())
                HandleTestErrors(TestErrors.KeithleyError);
        }

        private void KeithleyStopButton_Click(object sender, EventArgs e)
        {
            if (!keithley.Stop())
                HandleTestErrors(TestErrors.KeithleyError);
        }

        /// <summary>
        /// Switch on selects source voltage / measure current; switch off selects source current /
        /// measure voltage.
        /// </summary>
        private void KeithleyModeSwitch_StateChanged(object sender, ActionEventArgs e)
        {
            if (KeithleyModeSwitch.Value)
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceVoltage_MeasureCurrent;
            else
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
        }

        /// <summary>
        /// The level is written to the instrument as soon as the numeric control changes, with no
        /// range check here.
        /// </summary>
        private void KeithleyOutputLevel_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            keithley.SourceLevel = KeithleyOutputLevel.Value;
        }

        /// <summary>
        /// Body of the worker thread started by RunIndividualTest. testRunning stays true for the
        /// whole run, which makes RunIndividualTest refuse a second start.
        /// </summary>
        private void RunIndividualTestThread()
        {
            testRunning = true;

            // Buttons are disabled before the test and enabled again after it, so no other run can
            // be started from the form meanwhile.
            EnableControlButtons(false);
            _Cancel = false;
            // _Cancel is cleared and parameters are refreshed before ProcessTest, so an earlier
            // cancel or stale limits do not affect this run.
            UpdateParameters();
            ProcessTest(individualTestIndex);
            EnableControlButtons(true);

            testRunning = false;
        }

        /// <summary>
        /// Checks preconditions, then starts the chosen test on a new thread so the UI stays
        /// responsive during long waits.
        /// </summary>
        private void RunIndividualTest(int index)
        {
            // Both board objects must exist before any test can start; otherwise an error box is
            // shown and nothing runs.
            if ((m10 == null) || (b10 == null))
            {
                MessageBox.Show(this, "M10 or B10 object not initialized.", "Error");
                return;
            }

            // testRunning is only set inside the new thread, so the check catches a test that is
            // already running.
            if (testRunning)
            {
                MessageBox.Show(this, "Test in progress.", "Error");
                return;
            }

            // The index goes through the individualTestIndex field because a ThreadStart delegate
            // takes no argument.
            individualTestIndex = index;
            (new Thread(new ThreadStart(RunIndividualTestThread))).Start();
        }

        /// <summary>
        /// Maps a test number to its routine; these are the same numbers the Run buttons pass. Any
        /// number outside 1 to 9 returns None without running anything.
        /// </summary>
        private TestErrors RunTest(int index)
        {
            switch (index)
            {
                case 1:  return RunContinuityTest();
                case 2:  return RunActuatorTest();
                // The high voltage test is skipped and counts as no error when the I3200's
                // maxExternalHV is 0.
                case 3:  if (i3200.value.maxExternalHV != 0) return RunHighVoltageTest(); else return TestErrors.None;
                case 4:  return RunGatesTest();
                case 5:  return RunCalibrationCheck();
                case 6:  return RunOffset();
                case 7:  return RunExternalCalibration();
                case 8:  return RunCrossTalk();
                case 9:  return RunZeroCurrentNoise();
                default: return TestErrors.None;
            }
        }

        /// <summary>
        /// Ignores None and Cancelled. Any other error is posted to ErrorHandler on the UI thread,
        /// so it can be called from a test thread.
        /// </summary>
        private void HandleTestErrors(TestErrors error)
        {
            MethodInvoker errorHandlerDelegate = null;

            if(error != TestErrors.None && error != TestErrors.Cancelled)
            {
                if (errorHandlerDelegate == null) errorHandlerDelegate = delegate { ErrorHandler(error); };
                BeginInvokeSafe(errorHandlerDelegate);

                // On a Keithley failure the keithley object is replaced with a new Keithley238, so
                // later calls use a fresh instance.
                if (error == TestErrors.KeithleyError)
                    keithley = new PrivoVan.Keithley238(0, 16);
            }
        }

        /// <summary>
        /// Each Run button checks ValidateEnvironment first and then starts its test by number,
        /// here 1 for continuity.
        /// </summary>
        private void RunContinuityButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
                RunIndividualTest(1);
        }

        private void RunActuator_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
                RunIndividualTest(2);
        }

        private void RunHighVoltageButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
                RunIndividualTest(3);
        }

        private void RunGatesButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
                RunIndividualTest(4);
        }

        private void CalibrationCheckButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
                RunIndividualTest(5);
        }

        private void RunOffsetButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
                RunIndividualTest(6);
        }

        private void RunExternalCalibrationButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
                RunIndividualTest(7);
        }

        private void RunCrossTalkButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
                RunIndividualTest(8);
        }

        private void RunZeroCurrentNoiseButton_Click(object sender, EventArgs e)
        {
            if (ValidateEnvironment())
                RunIndividualTest(9);
        }

        /// <summary>
        /// Asks for a fresh M10 IO sample and waits for it. Returns true only if m10IOCollected
        /// turns true within MasterTimeout * 10 ms; e.g. a MasterTimeout of 50 allows 500 ms,
        /// polled about every 10 ms.
        /// </summary>
        private bool CollectM10IOSample()
        {
            // The collected flag is cleared before the request flag is set, so a sample left over
            // from an earlier request cannot satisfy this wait.
            m10IOCollected = false;
            Collectm10IO = true;

            long startTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            while (!m10IOCollected && 
                   HighResClock.TicksToMs(HighResClock.NowTicks) - startTime < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            return m10IOCollected;
        }

        /// <summary>
        /// Same request and wait pattern as CollectM10IOSample, using the I3200 flags
        /// i3200IOCollected and Collecti3200IO.
        /// </summary>
        private bool CollectI3200IOSample()
        {
            i3200IOCollected = false;
            Collecti3200IO = true;

            long startTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            while (!i3200IOCollected &&
                   HighResClock.TicksToMs(HighResClock.NowTicks) - startTime < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            return i3200IOCollected;
        }

        /// <summary>
        /// Same request and wait pattern as CollectM10IOSample, using the B10 flags.
        /// </summary>
        private bool CollectB10IOSample()
        {
            b10IOCollected = false;
            Collectb10IO = true;

            long startTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            while (!b10IOCollected &&
                   HighResClock.TicksToMs(HighResClock.NowTicks) - startTime < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            return b10IOCollected;
        }

        /// <summary>
        /// Sends a range command to the M10 and blocks the calling thread until a response arrives
        /// or the timeout passes.
        /// </summary>
        private bool SetM10Range(byte channel, byte range)
        {
            // Both response fields are reset before sending, so the result reflects only this
            // command's reply.
            ResponseIn = false;
            ResponseError = 0;
            m10.SetRange(channel, range, PSIMessageConcurrency.Update, PSIMessagePriority.Priority3);

            long startTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            while (!ResponseIn &&
                   HighResClock.TicksToMs(HighResClock.NowTicks) - startTime < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            // Success needs both a reply and an error code of 0. A timeout returns false even when
            // no error code was set.
            return (ResponseIn && ResponseError == 0);
        }

        /// <summary>
        /// Sets one M10 digital output and waits for it to be acknowledged, with the same reply
        /// rules as SetM10Range.
        /// </summary>
        private bool SetM10Digital(byte channel, bool value)
        {
            ResponseIn = false;
            ResponseError = 0;
            m10.SetDigital(channel, value, PSIMessageConcurrency.Update, PSIMessagePriority.Priority3);

            long startTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            while (!ResponseIn &&
                   HighResClock.TicksToMs(HighResClock.NowTicks) - startTime < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            return (ResponseIn && ResponseError == 0);
        }

        /// <summary>
        /// Sets one M10 analog output and waits for it to be acknowledged, with the same reply
        /// rules as SetM10Range.
        /// </summary>
        private bool SetM10Analog(byte channel, float value)
        {
            ResponseIn = false;
            ResponseError = 0;
            m10.SetAnalog(channel, value, PSIMessageConcurrency.Update, PSIMessagePriority.Priority3);

            long startTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            while (!ResponseIn &&
                   HighResClock.TicksToMs(HighResClock.NowTicks) - startTime < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            return (ResponseIn && ResponseError == 0);
        }

        /// <summary>
        /// Sends a full calibration set to the M10 and waits for the reply. Success needs a reply
        /// with error code 0.
        /// </summary>
        private bool SetM10Calibration(VALBEZA_M10Board.DeviceCalibration m10Calibration)
        {
            ResponseIn = false;
            ResponseError = 0;
            m10.Calibrate(m10Calibration, PSIMessageConcurrency.Update, PSIMessagePriority.Priority3);

            long startTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            while (!ResponseIn &&
                   HighResClock.TicksToMs(HighResClock.NowTicks) - startTime < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            return (ResponseIn && ResponseError == 0);
        }

        /// <summary>
        /// Asks the M10 to clear its calibration and waits for the reply in the same way.
        /// </summary>
        private bool ClearM10Calibration()
        {
            ResponseIn = false;
            ResponseError = 0;
            m10.CalibrateClear(PSIMessageConcurrency.Update, PSIMessagePriority.Priority3);

            long startTime = HighResClock.TicksToMs(HighResClock.NowTicks);

            while (!ResponseIn &&
                   HighResClock.TicksToMs(HighResClock.NowTicks) - startTime < VALBEZALoop.MasterTimeout * 10)
                Thread.Sleep(10);

            return (ResponseIn && ResponseError == 0);
        }

        /// <summary>
        /// Checks the continuity path. It reads every M10 analog input with the I3200 continuity
        /// switches on, then again with them off, and checks each reading against contMeasureMin
        /// and contMeasureMax.
        /// </summary>
        private TestErrors RunContinuityTest()
        {
            bool success = true;

            InitializeContinuity();

            // The reset above and these two colour updates are all handed to the UI thread in
            // order, so the LED and cells turn yellow after the grid is rebuilt.
            BeginInvokeSafe((MethodInvoker)delegate
            {
                ContinuityLED.OnColor = Color.Yellow;
                ContinuityLED.Value = true;
            });

            BeginInvokeSafe((MethodInvoker)delegate
            {
                ContinuityDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Yellow;
                ContinuityDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Yellow;
                ContinuityDataGrid.Rows[2].Cells[1].Style.BackColor = Color.Yellow;
            });

            // CSV header with one column per reading: the ON value of each connector the M10 reads,
            // then its OFF value, named as the data string below gets them, each followed by a comma.
            ContinuityHeaderString = "";
            // The data string gets one rounded voltage per reading, each followed by a comma, e.g.
            // 4.876 V becomes "4.88,".
            ContinuityDataString = "";

            // Sized for the three grid rows, and indexed by the same i as the M10 volts array.
            bool[] continuitySuccess = new bool[3];

            // set i3200 switches in ON state
            if (!SetI3200Continuity(true))
                return TestErrors.CommsError;

            // A 50 ms pause lets the switches settle before the M10 is sampled.
            Thread.Sleep(50);

            // collect M10 IO sample
            if (!InitiateM10())
                return TestErrors.CommsError;
            // A failure to switch, to start the M10 or to get a sample within the timeout ends the
            // test as CommsError, before any ON result is written.
            if (!CollectM10IOSample())
                return TestErrors.CommsError;

            // compare m10 IO sample with measurement limits for continuity ON switch state; each
            // connector the M10 has an analog input for
            for (int i = 0; i < m10IOState.volts.Length; i++)
            {
                InvokeSafe((MethodInvoker)delegate
                {
                    // InvokeSafe runs the compare and the grid writes through the form, and the
                    // loop checks _Cancel after each channel.
                    TestResult result = CompareTestResult(m10IOState.volts[i],
                                                          testParameter.contMeasureMin, 
                                                          testParameter.contMeasureMax);
                    // success is shared across both passes, so once any reading fails, every later
                    // entry of continuitySuccess is false too.
                    continuitySuccess[i] = !success ? false : result.success;
                    success = success && result.success;
                    ContinuityDataGrid.Rows[i].Cells["ONValue"].Value = Math.Round(m10IOState.volts[i], 2) + " V";
                    ContinuityDataGrid.Rows[i].Cells["ONValue"].Style.BackColor = result.success ? Color.Lime : Color.Red;
                    ContinuityDataString += Math.Round(m10IOState.volts[i], 2) + ",";
                    ContinuityHeaderString += "Continuity_Source_J" + (i + 1) + "_ON,";
                });
                // A cancel stops right after the current channel and returns Cancelled. The LED
                // stays yellow and ContinuityPass is not set.
                if (_Cancel) return TestErrors.Cancelled;
            }
            // set i3200 switches in OFF state
            if (!SetI3200Continuity(false))
                return TestErrors.CommsError;

            // Same 50 ms settling pause after the switches are turned off.
            Thread.Sleep(50);
            
            if (_Cancel) return TestErrors.Cancelled;

            // collect M10 IO sample
            if (!InitiateM10())
                return TestErrors.CommsError;
            if (!CollectM10IOSample())
                return TestErrors.CommsError;

            // Cancel is checked again after the OFF sample arrives, before any OFF result is
            // written.
            if (_Cancel) return TestErrors.Cancelled;

            // compare m10 IO sample with measurement limits for continuity OFF switch state
            for (int i = 0; i < m10IOState.volts.Length; i++)
            {
                InvokeSafe((MethodInvoker)delegate
                {
                    // The OFF readings are checked against the same contMeasureMin/Max limits used
                    // in the ON pass.
                    TestResult result = CompareTestResult(m10IOState.volts[i],
                                                          testParameter.contMeasureMin, 
                                                          testParameter.contMeasureMax); 
                    continuitySuccess[i] = !success ? false : result.success;
                    success = success && result.success;
                    ContinuityDataGrid.Rows[i].Cells["OFFValue"].Value = Math.Round(m10IOState.volts[i], 2) + " V";
                    ContinuityDataGrid.Rows[i].Cells["OFFValue"].Style.BackColor = result.success ? Color.Lime : Color.Red;
                    ContinuityDataString += Math.Round(m10IOState.volts[i], 2) + ",";
                    ContinuityHeaderString += "Continuity_Source_J" + (i + 1) + "_OFF,";
                });
                if (_Cancel) return TestErrors.Cancelled;
            }

            // Passes only if every ON and OFF reading is within limits.
            ContinuityPass = success;

            // The LED turns lime and the method returns None on a pass. Otherwise the LED turns
            // red and the method returns TestFail.
            if (success)
            {
                BeginInvokeSafe((MethodInvoker)delegate
                {
                    ContinuityLED.OnColor = Color.Lime;
                });
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)delegate
                {
                    ContinuityLED.OnColor = Color.Red;
                });
                return TestErrors.TestFail;
            }
        }
    }
}
