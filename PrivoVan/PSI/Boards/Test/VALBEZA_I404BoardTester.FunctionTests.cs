/*
 * Runs functional tests on an I404 board, using a Keithley source and helper M10 and B10 boards as
 * stimulus and measurement. Each Run method returns a TestErrors code, sets its LED yellow while
 * running, and finally sets lime or red along with a matching Pass field. Most hardware steps go
 * through small helpers that send one command and then poll shared flags until a reply arrives or
 * a timeout passes. Those flags are set by code outside these methods. The tests check _Cancel
 * between steps and return at once on Cancelled, CommsError or KeithleyError, which leaves the LED
 * yellow.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PrivoVan;
using PrivoVan.PSI.Loops;
using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_I404BoardTester : VALBEZABoardTester
    {
        /// <summary>
        /// Requests one I404 IO sample and blocks until it arrives or the timeout passes. The
        /// collected flag is cleared before the request flag is raised, so a completion left over
        /// from an earlier sample cannot end the wait early. The limit is MasterTimeout * 10 in the
        /// millisecond units TicksToMs returns. The return value is whether the sample arrived, and
        /// the data is left in I404IOState.
        /// </summary>
        private bool CollectI404IOSample()
        {
            I404IOCollected = false;
            CollectI404IO = true;
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((I404IOCollected == false)
                && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(1);
            }
            return I404IOCollected;
        }

        /// <summary>
        /// Same handshake as CollectI404IOSample, but for the B10 board and with 10 ms polling.
        /// Callers read the result from b10IOState only after this returns true.
        /// </summary>
        private bool CollectB10IOSample()
        {
            b10IOCollected = false;
            Collectb10IO = true;
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((b10IOCollected == false)
                && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return b10IOCollected;
        }

        /// <summary>
        /// Sends a range command to the M10 and waits for its reply. ResponseError is reset to
        /// NoError before sending, so only an error reported for this command can fail it. The
        /// result is true only when a response arrived within the timeout and carried no error; a
        /// timeout alone returns false.
        /// </summary>
        private bool SetM10Range(byte channel, byte range)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;
            m10.SetRange(channel, range);
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((ResponseIn == false)
                && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Sets one M10 digital output with the same reply handshake as SetM10Range. The tests use
        /// channels 0 to 2 as range switches and channel 3 as the gate line.
        /// </summary>
        private bool SetM10Digital(byte channel, bool value)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;
            m10.SetDigital(channel, value);
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((ResponseIn == false)
                && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Sets one M10 analog output and waits for an error-free reply before returning true.
        /// </summary>
        private bool SetM10Analog(byte channel, float value)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;
            m10.SetAnalog(channel, value);
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((ResponseIn == false)
                && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Sends a calibration set to the M10 and waits for its reply, with the same pass rule as
        /// the other M10 setters.
        /// </summary>
        private bool SetM10Calibration(VALBEZA_M10Board.DeviceCalibration m10Calibration)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;
            m10.Calibrate(m10Calibration);
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((ResponseIn == false)
                && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Clears the M10 calibration, and succeeds only on an error-free reply within the timeout.
        /// </summary>
        private bool ClearM10Calibration()
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;
            m10.CalibrateClear();
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((ResponseIn == false)
                && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 10))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        #region Run Tests
        /// <summary>
        /// Checks the I404 pulse (counter) rate against expected rates by sourcing known currents
        /// from the Keithley. It makes two passes, capacitor 0 and then capacitor 1, each with its
        /// own periods, source levels and percentage tolerance. Each source level is measured on
        /// four B10 counters, each with its own set of range switches. A counter that misses its
        /// tolerance clears Success but the run continues; only comms errors or cancellation stop
        /// it early.
        /// </summary>
        private  VALBEZA_I404BoardTester.TestErrors RunPulseRateTest()
        {
            Boolean Success = true;

            InitializePulseRate();
            BeginInvokeSafe((MethodInvoker)(
                () =>
                {
                    PulseRateLED.OnColor = Color.Yellow;
                    PulseRateLED.Value = true;
                }
                ));

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            // The three arrays are parallel and indexed by i: an I404 period, a source current and
            // the count rate expected for that step. For example, the i = 1 step uses period
            // 0.000755, sources 1e-7 and expects 100000 counts per second.
            float[] CAPperiod = { 0.000755f, 0.000755f, 0.000755f, 0.07837f, 0.07837f };
            float[] SimulatedIn = { 0, (float)1e-7, (float)9e-7, (float)1e-9, (float)9e-9 };
            float[] RatesExpeted = { 100, 100000, 900000, 100000, 900000 };
            // Row j holds the settings for M10 digital outputs 0, 1 and 2 while counter j is read.
            // Column order matches the channel number passed to SetM10Digital.
            bool[,] RangeSwitches = { { true, true, false }, { false, true, false }, { true, false, false }, { false, false, false } };
            if (!SetI404Capacitor(0) ) return TestErrors.CommsError;

            for (int i = 0; i < SimulatedIn.Length; i++)
            {
                if (!SetI404Period(CAPperiod[i])) return TestErrors.CommsError;

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                // Keithley is switched to current sourcing so SimulatedIn sets the input current.
                // The 100 ms sleep after Run lets the source settle before any counting starts.
                keithley.Mode = Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
                keithley.SourceLevel = SimulatedIn[i];
                if (!keithley.Run()) return TestErrors.KeithleyError;
                Thread.Sleep(100);

                MethodInvoker TestChannelInvoker = null;
                
                for (int j = 0; j < 4; j++)
                {
                    // The invoker is built once for each source level and reused for all four
                    // channels. Each call adds two rows to TestChannelLB, so every channel leaves
                    // a pair of entries. InvokeSafe runs it before the loop advances, so the
                    // captured i is still current.
                    if (TestChannelInvoker == null)
                        TestChannelInvoker = (MethodInvoker)(
                            () =>
                            {
                                TestChannelLB.Items.Add("M10 300um2");
                                TestChannelLB.Items.Add("I404 " + CAPperiod[i]);
                            }
                            );
                    InvokeSafe(TestChannelInvoker);
                    if (!SetM10Digital(0, RangeSwitches[j, 0]) || !SetM10Digital(1, RangeSwitches[j, 1])
                        || !SetM10Digital(2, RangeSwitches[j, 2])) return TestErrors.CommsError;

                    // On the first step, output 2 is forced true after the row's switches are
                    // applied, overriding that row's third column.
                    if (i == 0)
                        if (!SetM10Digital(2, true)) return TestErrors.CommsError;

                    if (!InitiateB10()) return TestErrors.CommsError;
                    if (!InitiateI404()) return TestErrors.CommsError;

                    if (_Cancel)
                    {
                        return TestErrors.Cancelled;
                    }
                    // Two counter snapshots are taken 3 s apart, and the rate is computed from the
                    // difference, so any count already in the counter before the window cancels
                    // out.
                    UInt32[] TimeObs = new UInt32[2];
                    UInt32[] CountObs = new UInt32[2];
                    for (int ind = 0; ind < 2; ind++)
                    {
                        System.Threading.Thread.Sleep(3000);
                        if (_Cancel)
                        {
                            return TestErrors.Cancelled;
                        }
                        if (!CollectB10IOSample()) return TestErrors.CommsError;
                        TimeObs[ind] = b10IOState.counterTime;
                        CountObs[ind] = b10IOState.counters[j];
                    }
                    // Timer ticks are scaled by 100e-6 / 8000, which is 1.25e-8 s per tick. A 3 s
                    // window is therefore 240,000,000 ticks, and 300,000 counts over it gives
                    // 100,000 per second. The subtraction is unsigned, so one wrap of the timer
                    // between snapshots still yields the right tick difference.
                    double countTimeSec = (TimeObs[1] - TimeObs[0]) * (100e-6 / 8000);
                    double countsObs = CountObs[1] - CountObs[0];
                    double CountRate = countsObs / countTimeSec;
                    // The tolerance is a percentage of the expected rate: with 5 percent and
                    // 100000 expected, the allowed error is 5000. For the first step it is
                    // replaced by M10HVDivider, an absolute value used as is.
                    double useTol = PulseRate_SmallCap_PercentTolerance / 100 * RatesExpeted[i];
                    if (i == 0)
                        useTol = M10HVDivider;

                    // Each channel's result is ANDed into Success and shown in the list boxes. The
                    // absolute difference goes to RatioLB, not a ratio.
                    bool localSuccess = Math.Abs(CountRate - RatesExpeted[i]) <= useTol;
                    Success &= localSuccess;
                    MethodInvoker CountsInvoker = (MethodInvoker)(
                        () =>
                        {
                            CountsLB.Items.Add(CountRate);
                            RatioLB.Items.Add(Math.Abs(CountRate - RatesExpeted[i]));
                        }
                        );
                    InvokeSafe(CountsInvoker);
                }
            }

            // The second pass repeats the same procedure on capacitor 1. It uses longer periods
            // and larger source currents with the same expected rates, and it is judged against
            // the large-capacitor tolerance.
            CAPperiod = new float[] { 0.0008768f, 0.0008768f, 0.0008768f, 0.0905f, 0.0905f };
            SimulatedIn = new float[] { 0, (float)3.30E-06, (float)2.97E-05, (float)3.30E-08, (float)2.97E-07 };
            RatesExpeted = new float[] { 100, 100000, 900000, 100000, 900000 };
            RangeSwitches = new bool[,] { { true, true, false }, { false, true, false }, { true, false, false }, { false, false, false } };
            if (!SetI404Capacitor(1) ) return TestErrors.CommsError;

            for (int i = 0; i < SimulatedIn.Length; i++)
            {
                if (!SetI404Period(CAPperiod[i])) return TestErrors.CommsError;

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                keithley.Mode = Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
                keithley.SourceLevel = SimulatedIn[i];
                if (!keithley.Run()) return TestErrors.KeithleyError;
                Thread.Sleep(100);
                MethodInvoker TestChannelInvoker = null;

                for (int j = 0; j < 4; j++)
                {
                    if (TestChannelInvoker == null)
                        TestChannelInvoker = (MethodInvoker)(
                            () =>
                            {
                                TestChannelLB.Items.Add("M10 300um2");
                                TestChannelLB.Items.Add("I404 " + CAPperiod[i]);
                            }
                            );
                    InvokeSafe(TestChannelInvoker);
                    if (!SetM10Digital(0, RangeSwitches[j, 0]) || !SetM10Digital(1, RangeSwitches[j, 1])
                        || !SetM10Digital(2, RangeSwitches[j, 2])) return TestErrors.CommsError;

                    if (i == 0)
                        if (!SetM10Digital(2, true)) return TestErrors.CommsError;

                    if (!InitiateB10()) return TestErrors.CommsError;
                    if (!InitiateI404()) return TestErrors.CommsError;

                    if (_Cancel)
                    {
                        return TestErrors.Cancelled;
                    }

                    UInt32[] TimeObs = new UInt32[2];
                    UInt32[] CountObs = new UInt32[2];
                    for (int ind = 0; ind < 2; ind++)
                    {
                        System.Threading.Thread.Sleep(3000);
                        if (_Cancel)
                        {
                            return TestErrors.Cancelled;
                        }
                        if (!CollectB10IOSample()) return TestErrors.CommsError;
                        TimeObs[ind] = b10IOState.counterTime;
                        CountObs[ind] = b10IOState.counters[j];
                    }
                    // The same tick scaling as the first pass, 1.25e-8 s per tick.
                    double countTimeSec = (TimeObs[1] - TimeObs[0]) * (100e-6 / 8000);
                    double countsObs = CountObs[1] - CountObs[0];
                    double CountRate = countsObs / countTimeSec;
                    // As in the first pass, step 0 swaps the percentage tolerance for the absolute
                    // M10HVDivider value.
                    double useTol = PulseRate_LargeCap_PercentTolerance / 100 * RatesExpeted[i];
                    if (i == 0)
                        useTol = M10HVDivider;

                    bool localSuccess = Math.Abs(CountRate - RatesExpeted[i]) <= useTol;
                    Success &= localSuccess;
                    MethodInvoker CountsInvoker = (MethodInvoker)(
                        () =>
                        {
                            CountsLB.Items.Add(CountRate);
                            RatioLB.Items.Add(Math.Abs(CountRate - RatesExpeted[i]));
                        }
                        );
                    InvokeSafe(CountsInvoker);
                }
            }

            // PulseRatePass is written only when both passes finish. Early returns leave it at
            // whatever value it had before.
            PulseRatePass = Success;
            if (Success)
            {
                BeginInvokeSafe((MethodInvoker)(() => { PulseRateLED.OnColor = Color.Lime; }));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)(() => { PulseRateLED.OnColor = Color.Red; }));
                return TestErrors.TestFail;
            }
        }

        /// <summary>
        /// Steps the I404 high-voltage output through ten levels up to maxExternalHV. At each level
        /// it checks the voltage two ways: externally, through the M10 monitor channel scaled by
        /// M10HVDivider, and internally, through the I404's own readback. Both must be within
        /// tolerance at every level. The output is commanded back to 0 at the end, except when the
        /// run returns early.
        /// </summary>
        private  VALBEZA_I404BoardTester.TestErrors RunHighVoltageTest()
        {
            Boolean Success = true;

            InitializeHighVoltage();
            BeginInvokeSafe((MethodInvoker)(
                () =>
                {
                    HighVoltageLED.OnColor = Color.Yellow;
                    HighVoltageLED.Value = true;
                }
                ));

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
            // The output is commanded to 0 and allowed 2 s to settle. Then GetI404Value loads
            // I404.value, whose maxExternalHV sets every test level below.
            if (!SetI404Voltage(false, 0)) return TestErrors.CommsError;

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
            Thread.Sleep(2000);

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
            if (!GetI404Value()) return TestErrors.CommsError;

            if (!SetI404Voltage(true, I404.value.maxExternalHV)) return TestErrors.CommsError;

            // Levels are tenths of full scale: with maxExternalHV = 1000 they run 100, 200, …
            // 1000. SetI404Voltage takes a short, so fractional levels are truncated when sent.
            double[] TestVoltages = new double[10];
            for (int i = 0; i < TestVoltages.Length; i++)
            {
                TestVoltages[i] = (i + 1d) / 10d * I404.value.maxExternalHV;
            }
            BeginInvokeSafe((MethodInvoker)(
                () =>
                {
                    HVCommandLB.Items.Clear();
                    HVm10MonitorLB.Items.Clear();
                    HVi404MonitorLB.Items.Clear();
                    HVExternalFullScaleErrorLB.Items.Clear();
                    HVExternalFullScaleToleranceLB.Items.Clear();
                    HVExternalCommandErrorLB.Items.Clear();
                    HVExternalCommandToleranceLB.Items.Clear();
                    HVExternalStatusLB.Items.Clear();
                    HVInternalFullScaleErrorLB.Items.Clear();
                    HVInternalFullScaleToleranceLB.Items.Clear();
                    HVInternalCommandErrorLB.Items.Clear();
                    HVInternalCommandToleranceLB.Items.Clear();
                    HVInternalStatusLB.Items.Clear();
                }
                ));

            MethodInvoker HVinvoker = null;
            for (int i = 0; i < TestVoltages.Length; i++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                // The invoker is created once and captures i. Because InvokeSafe runs it during
                // each iteration, it adds the current level every time.
                if (HVinvoker == null)
                    HVinvoker = (MethodInvoker)(
                        () =>
                        {
                            HVCommandLB.Items.Add(TestVoltages[i]);
                        }
                        );
                InvokeSafe(HVinvoker);

                if (!SetI404Voltage(false, (short)TestVoltages[i])) return TestErrors.CommsError;

                // The first level waits 5 s, since it is the step up from 0 V. Later steps of one
                // tenth wait 2 s before reading back.
                if (i == 0)
                {
                    Thread.Sleep(5000);
                }
                else
                {
                    Thread.Sleep(2000);
                }

                if (!GetI404Voltage()) return TestErrors.CommsError;
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                // GetI404Voltage must run first so that I404BiasReadback is current. The M10 is
                // then started and sampled, filling m10IOState.volts[0] with the divided monitor
                // voltage.
                if (!InitiateM10()) return TestErrors.CommsError;
                if (!CollectM10IOSample()) return TestErrors.CommsError;

                // Each tolerance is a full-scale part plus a part proportional to the command. For
                // example, with full-scale factor 0.01, command factor 0.02, max 1000 and a 500 V
                // command, the limit is 10 + 10 = 20 V. The comparison is strict, so an error
                // exactly at the limit fails.
                double ExternalError = Math.Abs(TestVoltages[i] - m10IOState.volts[0] * M10HVDivider);
                double ExternalTolerance = Math.Abs(HV_External_FullScaleTolerance * I404.value.maxExternalHV + HV_External_CommandTolerance * TestVoltages[i]);
                bool externalPass = ExternalError < ExternalTolerance;

                double InternalError = Math.Abs(TestVoltages[i] - I404BiasReadback);
                double InternalTolerance = Math.Abs(HV_Internal_FullScaleTolerance * I404.value.maxExternalHV + HV_Internal_CommandTolerance * TestVoltages[i]);
                bool internalPass = InternalError < InternalTolerance;
                if (!externalPass || !internalPass)
                    Success = false;

                // The same error value is written to both the full-scale and the command error
                // columns; only the tolerance columns differ.
                MethodInvoker HVcountsInvoker = (MethodInvoker)(
                    () =>
                    {
                        HVm10MonitorLB.Items.Add(m10IOState.volts[0] * M10HVDivider);
                        HVi404MonitorLB.Items.Add(I404BiasReadback);
                        HVExternalFullScaleErrorLB.Items.Add(ExternalError);
                        HVExternalFullScaleToleranceLB.Items.Add(HV_External_FullScaleTolerance * I404.value.maxExternalHV);
                        HVExternalCommandErrorLB.Items.Add(ExternalError);
                        HVExternalCommandToleranceLB.Items.Add(HV_External_CommandTolerance * TestVoltages[i]);
                        HVExternalStatusLB.Items.Add((externalPass ? "PASS" : "FAIL"));
                        HVInternalFullScaleErrorLB.Items.Add(InternalError);
                        HVInternalFullScaleToleranceLB.Items.Add(HV_Internal_FullScaleTolerance * I404.value.maxExternalHV);
                        HVInternalCommandErrorLB.Items.Add(InternalError);
                        HVInternalCommandToleranceLB.Items.Add(HV_Internal_CommandTolerance * TestVoltages[i]);
                        HVInternalStatusLB.Items.Add((internalPass ? "PASS" : "FAIL"));
                    }
                    );
                InvokeSafe(HVcountsInvoker);
            }
            // The output is commanded back to 0 before the pass result is recorded.
            if (!SetI404Voltage(false, 0)) return TestErrors.CommsError;

            HighVoltagePass = Success;
            if (Success)
            {
                BeginInvokeSafe((MethodInvoker)(() => { HighVoltageLED.OnColor = Color.Lime; }));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)(() => { HighVoltageLED.OnColor = Color.Red; }));
                return TestErrors.TestFail;
            }
        }

        /// <summary>
        /// Checks that the I404 gate input follows M10 digital output 3. The line is driven low,
        /// then high, and the sampled gate bit must be false and then true. Row 1 of the grid holds
        /// the low-state result and row 0 the high-state result.
        /// </summary>
        private VALBEZA_I404BoardTester.TestErrors RunGatesTest()
        {
            bool success = true;
            InitializeGates();

            BeginInvokeSafe((MethodInvoker)(
                () =>
                {
                    GatesLED.OnColor = Color.Yellow;
                    GatesLED.Value = true;
                }
                ));

            // Trigger source 1 is set before the I404 is started, so the gate bit in the samples
            // reflects the external line driven by the M10.
            if (!SetI404TriggerSource(1)) return TestErrors.CommsError;
            if (!InitiateI404()) return TestErrors.CommsError;

            // Each change of the line is given 500 ms to propagate before an I404 sample is
            // collected.
            if (!SetM10Digital(3, false)) return TestErrors.CommsError;
            System.Threading.Thread.Sleep(500);

            if (!CollectI404IOSample()) return TestErrors.CommsError;
            success &= !I404IOState.digital.gate;
            // At this point success holds only the low-state check, so the grid cell shows that
            // check alone.
            BeginInvokeSafe((MethodInvoker)(
                () =>
                {
                    GatesFalseStateLB.Items.Add(success ? "PASS" : "FAIL");
                    GatesDataGrid.Rows[1].Cells[1].Style.BackColor = success ? Color.Lime : Color.Red;
                    GatesDataGrid.Rows[1].Cells[1].Value = success ? "PASS" : "FAIL";
                }
                ));

            if (!SetM10Digital(3, true)) return TestErrors.CommsError;
            System.Threading.Thread.Sleep(500);

            if (!CollectI404IOSample()) return TestErrors.CommsError;
            success &= I404IOState.digital.gate;
            // The cells in this lambda read I404IOState.digital.gate at the time the UI runs it
            // rather than the local result, while the LED uses the combined success of both
            // states.
            BeginInvokeSafe((MethodInvoker)(
                () =>
                {
                    GatesTrueStateLB.Items.Add(I404IOState.digital.gate ? "PASS" : "FAIL");
                    GatesDataGrid.Rows[0].Cells[1].Style.BackColor = I404IOState.digital.gate ? Color.Lime : Color.Red;
                    GatesDataGrid.Rows[0].Cells[1].Value = I404IOState.digital.gate ? "PASS" : "FAIL";
                    GatesLED.OnColor = success ? Color.Lime : Color.Red;
                }
                ));
            GatesPass = success;

            return success ? TestErrors.None : TestErrors.TestFail;
        }

        /// <summary>
        /// Puts the I404 in a zero-input condition and reads its calibration. On success the
        /// calibration is saved to the board. Pass here depends only on the communication steps
        /// succeeding, because success is not changed after it is set and the values read are not
        /// compared.
        /// </summary>
        private VALBEZA_I404BoardTester.TestErrors RunCalibrationCheck()
        {
            bool success = true;
            InitializeCalibrationCheck();
            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
            BeginInvokeSafe((MethodInvoker)(
                () =>
                {
                    CalibrationCheckLED.OnColor = Color.Yellow;
                    CalibrationCheckLED.Value = true;
                }
                ));

            // The I404 calibration current is set to 0 and the Keithley is stopped so that no
            // current is applied. M10 output 2 is set true, as in the zero-current test.
            if (!SetI404CalibrationCurrent(0)) return TestErrors.CommsError;
            if (!keithley.Stop()) return TestErrors.CommsError;
            if (!SetM10Digital(2, true)) return TestErrors.CommsError;

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
            if (!GetI404Calibration()) return TestErrors.CommsError;

            InvokeSafe((MethodInvoker)(
                () =>
                {
                }
                ));
            CalibrationCheckPass = success;
            if (success)
            {
                if (!SaveI404Calibration()) return TestErrors.CommsError;
                BeginInvokeSafe((MethodInvoker)(() => { CalibrationCheckLED.OnColor = Color.Lime; }));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)(() => { CalibrationCheckLED.OnColor = Color.Red; }));
                return TestErrors.TestFail;
            }
        }

        /// <summary>
        /// Measures offset and noise with no input current on all four I404 channels, first with
        /// capacitor 0 and then capacitor 1. For each channel it takes 100 samples and computes
        /// their RMS and mean. A channel fails if the RMS reaches the noise limit or the mean falls
        /// outside the open range between the low and high limits. Any failing channel fails the
        /// whole test, but every channel is still evaluated and displayed.
        /// </summary>
        private  VALBEZA_I404BoardTester.TestErrors RunZeroCurrentNoise()
        {
            Boolean Success = true;
            Boolean _passFail = true;
            InitializeZeroCurrentNoise();
            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
            BeginInvokeSafe((MethodInvoker)(
                () =>
                {
                    ZeroCurrentNoiseLED.OnColor = Color.Yellow;
                    ZeroCurrentNoiseLED.Value = true;
                }
                ));

            // Calibration current and the Keithley are both turned off so the inputs see zero
            // current before any samples are taken.
            if (!SetI404CalibrationCurrent(0)) return TestErrors.CommsError;
            if (!keithley.Stop()) return TestErrors.CommsError;
            if (!SetM10Digital(2, true)) return TestErrors.CommsError;

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            #region 300um^2 channels
            if (!SetI404Capacitor(0)) return TestErrors.CommsError;
            // The 0.0166 period is also the divisor used below, so each reading is normalized by
            // the integration period.
            if (!SetI404Period(0.0166f)) return TestErrors.CommsError;

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
            if (!InitiateI404()) return TestErrors.CommsError;

            Thread.Sleep(100);
            // A hundred samples spaced at least 10 ms apart, plus the collection wait for each,
            // give the statistics their input.
            int nRead = 100;
            VALBEZA_I404Board.DeviceDataOut[] IOSnapshot = new VALBEZA_I404Board.DeviceDataOut[nRead];
            for (int j = 0; j < nRead; j++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                if (!CollectI404IOSample()) return TestErrors.CommsError;
                IOSnapshot[j] = I404IOState;
                System.Threading.Thread.Sleep(10);
            }

            ZeroCurrentNoiseSmallCap = new double[4];
            ZeroCurrentAvgSmallCap = new double[4];

            MethodInvoker NoiseInvoker = null;
            for (int i = 0; i < 4; i++)
            {
                Boolean _passChannel = true;

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                // Each row of the snapshot is one sample across all channels. This gathers channel
                // i's readings into a column and divides each by the 0.0166 period.
                double[] dataColumn = new double[nRead];
                for (int j = 0; j < nRead; j++)
                {
                    dataColumn[j] = IOSnapshot[j].data[i] / 0.0166f;
                }
                ZeroCurrentNoiseSmallCap[i] = new statistics(dataColumn).rms();
                ZeroCurrentAvgSmallCap[i] = new statistics(dataColumn).mean();
                // Limits are exclusive: an RMS equal to the noise limit fails, and so does a mean
                // equal to either offset limit.
                if (ZeroCurrentNoiseSmallCap[i] >= ZeroCurrentNoise_SmallCap_Tolerance
                    || ZeroCurrentAvgSmallCap[i] <= ZeroCurrentAverage_SmallCap_LowTolerance 
                    || ZeroCurrentAvgSmallCap[i] >= ZeroCurrentAverage_SmallCap_HighTolerance)
                {
                    _passFail = false;
                    _passChannel= false;
                }

                // Built fresh for each channel and run synchronously, so the captured i and
                // _passChannel match the channel just evaluated.
                NoiseInvoker = (MethodInvoker)(
                    () =>
                    {
                        SmallCapNoiseLimitLB.Items.Add(ZeroCurrentNoise_SmallCap_Tolerance);
                        SmallCapNoiseLB.Items.Add(ZeroCurrentNoiseSmallCap[i]);
                        SmallCapOffsetLB.Items.Add(ZeroCurrentAvgSmallCap[i]);
                        SmallCapStatusLB.Items.Add(_passChannel ? "PASS" : "FAIL");
                    }
                    );
                InvokeSafe(NoiseInvoker);
            }
            #endregion

            #region 300nm^2 channels
            // The second half repeats the same measurement with capacitor 1 and uses the BigCap
            // limits and arrays.
            if (!SetI404Capacitor(1)) return TestErrors.CommsError;
            if (!SetI404Period(0.0166f)) return TestErrors.CommsError;
            if (!InitiateI404()) return TestErrors.CommsError;

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            Thread.Sleep(100);
            IOSnapshot = new VALBEZA_I404Board.DeviceDataOut[nRead];
            for (int j = 0; j < nRead; j++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                if (!CollectI404IOSample()) return TestErrors.CommsError;
                IOSnapshot[j] = I404IOState;
                System.Threading.Thread.Sleep(10);
            }

            ZeroCurrentNoiseBigCap = new double[4];
            ZeroCurrentAvgBigCap = new double[4];
            NoiseInvoker = null;
            for (int i = 0; i < 4; i++)
            {
                Boolean _passChannel = true;

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                double[] dataColumn = new double[nRead];
                for (int j = 0; j < nRead; j++)
                {
                    dataColumn[j] = IOSnapshot[j].data[i] / 0.0166f;
                }
                ZeroCurrentNoiseBigCap[i] = new statistics(dataColumn).rms();
                ZeroCurrentAvgBigCap[i] = new statistics(dataColumn).mean();

                if (ZeroCurrentNoiseBigCap[i] >= ZeroCurrentNoise_BigCap_Tolerance
                    || ZeroCurrentAvgBigCap[i] <= ZeroCurrentAverage_BigCap_LowTolerance
                    || ZeroCurrentAvgBigCap[i] >= ZeroCurrentAverage_BigCap_HighTolerance)
                {
                    _passFail = false;
                    _passChannel = false;
                }
                NoiseInvoker = (MethodInvoker)(
                    () =>
                    {
                        BigCapNoiseLimitLB.Items.Add(ZeroCurrentNoise_BigCap_Tolerance);
                        BigCapNoiseLB.Items.Add(ZeroCurrentNoiseBigCap[i]);
                        BigCapOffsetLB.Items.Add(ZeroCurrentAvgBigCap[i]);
                        BigCapStatusLB.Items.Add(_passChannel ? "PASS" : "FAIL");
                    }
                    );
                InvokeSafe(NoiseInvoker);
            }
            #endregion

            // ZeroCurrentNoisePass is set only when both capacitor sweeps finish without an early
            // return.
            ZeroCurrentNoisePass = _passFail;
            Success &= _passFail;
            if (Success)
            {
                BeginInvokeSafe((MethodInvoker)(() => { ZeroCurrentNoiseLED.OnColor = Color.Lime; }));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)(() => { ZeroCurrentNoiseLED.OnColor = Color.Red; }));
                return TestErrors.TestFail;
            }
        }
        #endregion
    }
}
