/*
 * Runs hardware checks on an IC101 board from a tester form, and each check returns a TestErrors
 * code and shows its results in a grid and an LED. Each test method drives the board and fixture
 * through helper calls: SetIC101* and SetM10* commands, Initiate* calls and a Keithley source.
 * Each helper clears a flag, sends its request and polls until other code sets the flag or ten
 * times VALBEZALoop.MasterTimeout milliseconds pass. Readings come from shared state (b10IOState,
 * m10IOState, IC101IOState, IC101.value, IC101.calibration), which is valid only after the
 * matching collect or get call returned true. Tests check _Cancel between steps and may return
 * early with Cancelled, CommsError or KeithleyError, which leaves their pass flag unchanged.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using static PrivoVan.Keithley238;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_IC101BoardTester : VALBEZABoardTester
    {

        //---------------------------------------------------------------------------------------
        private void RunContinuityButton_Click(object sender, EventArgs e)
        {
            // Each click handler only passes a test number to RunIndividualTest, and that method
            // decides which test the number selects.
            RunIndividualTest(5);
        }
        //---------------------------------------------------------------------------------------
        private void RunActuator_Click(object sender, EventArgs e)
        {
            RunIndividualTest(2);
        }
        //---------------------------------------------------------------------------------------
        private void RunHighVoltageButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(6);
        }
        //---------------------------------------------------------------------------------------
        private void RunGatesButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(1);
        }
        //---------------------------------------------------------------------------------------
        private void CalibrationCheckButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(2);
        }
        //---------------------------------------------------------------------------------------
        private bool CollectM10IOSample()
        {
            // The collected flag is cleared before the request flag is raised, so a sample left
            // over from an earlier request cannot end the wait at once.
            m10IOCollected = false;
            Collectm10IO = true;
            // The loop polls a flag that some other code sets once an M10 I/O sample arrives. The
            // wait limit is ten times VALBEZALoop.MasterTimeout, compared in milliseconds. The
            // method returns false if no sample came in time.
            long t0 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!m10IOCollected && HighResClock.TicksToMs(HighResClock.NowTicks) - t0 < VALBEZALoop.MasterTimeout*10)
                Thread.Sleep(1);

            return m10IOCollected;
        }
        //---------------------------------------------------------------------------------------
        private bool CollectIC101IOSample()
        {
            // Same handshake as the M10 collector, here filling IC101IOState. As an example, if
            // MasterTimeout were 100, the loop would wait up to 1000 ms before returning false.
            IC101IOCollected = false;
            CollectIC101IO = true;
            long t0 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!IC101IOCollected && HighResClock.TicksToMs(HighResClock.NowTicks) - t0 < VALBEZALoop.MasterTimeout*10)
                Thread.Sleep(1);

            return IC101IOCollected;
        }
        //---------------------------------------------------------------------------------------
        private bool CollectB10IOSample()
        {
            // This variant polls every 10 ms instead of every 1 ms, so a sample is noticed up to
            // about 10 ms after it arrives and the wait can run slightly past the limit.
            b10IOCollected = false;
            Collectb10IO = true;
            long t0 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!b10IOCollected && HighResClock.TicksToMs(HighResClock.NowTicks) - t0 < VALBEZALoop.MasterTimeout*10)
                Thread.Sleep(10);

            return b10IOCollected;
        }
        //---------------------------------------------------------------------------------------
        private bool SetM10Range(byte channel, byte range)
        {
            // ResponseIn and ResponseError are reset before the command is sent, so the result
            // reflects only the reply to this command and a stale error from an earlier command
            // cannot fail it.
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.None;
            m10.SetRange(channel, range);
            long t0 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && HighResClock.TicksToMs(HighResClock.NowTicks) - t0 < VALBEZALoop.MasterTimeout*10)
                Thread.Sleep(10);
            // True only if a reply came within the limit and carried no error code; a timeout
            // returns false even though ResponseError is still None.
            return ResponseIn && ResponseError == VALBEZABoard.ErrorCodes.None;
        }
        //---------------------------------------------------------------------------------------
        private bool SetM10Digital(byte channel, bool value)
        {
            // Same reply handshake as SetM10Range; the channel and level go to m10.SetDigital
            // unchanged.
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.None;
            m10.SetDigital(channel, value);
            long t0 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && HighResClock.TicksToMs(HighResClock.NowTicks) - t0 < VALBEZALoop.MasterTimeout*10)
                Thread.Sleep(10);
            return ResponseIn && ResponseError == VALBEZABoard.ErrorCodes.None;
        }
        //---------------------------------------------------------------------------------------
        private bool SetM10Analog(byte channel, float value)
        {
            // Same reply handshake, here for an analog output value.
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.None;
            m10.SetAnalog(channel, value);
            long t0 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && HighResClock.TicksToMs(HighResClock.NowTicks) - t0 < VALBEZALoop.MasterTimeout*10)
                Thread.Sleep(10);
            return ResponseIn && ResponseError == VALBEZABoard.ErrorCodes.None;
        }
        //---------------------------------------------------------------------------------------
        private bool SetM10Calibration(VALBEZA_M10Board.DeviceCalibration m10Calibration)
        {
            // Same reply handshake, sending a full calibration structure to the M10.
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.None;
            m10.Calibrate(m10Calibration);
            long t0 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && HighResClock.TicksToMs(HighResClock.NowTicks) - t0 < VALBEZALoop.MasterTimeout*10)
                Thread.Sleep(10);
            return ResponseIn && ResponseError == VALBEZABoard.ErrorCodes.None;
        }
        //---------------------------------------------------------------------------------------
        private bool ClearM10Calibration()
        {
            // Same reply handshake for clearing the M10 calibration.
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.None;
            m10.CalibrateClear();
            long t0 = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!ResponseIn && HighResClock.TicksToMs(HighResClock.NowTicks) - t0 < VALBEZALoop.MasterTimeout*10)
                Thread.Sleep(10);
            return ResponseIn && ResponseError == VALBEZABoard.ErrorCodes.None;
        }
        //---------------------------------------------------------------------------------------
        private TestErrors RunPulseRateTest()
        {
            // Results are combined with &=, so one failing track fails the whole test while the
            // remaining tracks are still measured and shown.
            bool success = true;

            InitializePulseRate();

            IC101.SetMonitor(0);

            Thread.Sleep(200);

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                PulseRateLED.OnColor = Color.Yellow;
                PulseRateLED.Value = true;
            }
            ));

            // The LED has already been turned on yellow, so a cancel here leaves it yellow.
            if (_Cancel) return TestErrors.Cancelled;

            float[] pulsePeriods;
            float[] peakCurrents;
            float[] expectedRates;

            // The three arrays are parallel and hold one entry per track, which is also the grid
            // row: the pulse period sent to the IC101, the Keithley current and the expected count
            // rate. The board's jumper capacitor setting chooses which set the first pass uses.
            if (IC101._value.jumper.capacitor == 1)
            {
                pulsePeriods = new float[]{0.00778f, 0.0070019998f, 0.00073529995f, 0.70555496f, 0.0783513f};
                peakCurrents = new float[] {0, 10e-9f, 90e-9f, 100e-12f, 900e-12f};
                expectedRates = new float[] {10, 900e3f, 900e3f, 900e3f, 900e3f};
            }
            else
            {
                pulsePeriods = new float[] {0.000755f,0.000755f,0.000755f,0.07837f,0.07837f};
                peakCurrents = new float[] {0, 100e-9f, 900e-9f, 1e-9f, 9e-9f};
                expectedRates = new float[] {100,100e3f,900e3f,100e3f,900e3f};
            }

            // Each row, indexed by range, holds the levels written to M10 digital channels 0, 1
            // and 2. Because the range loop runs only for range 0, only the first row is read.
            bool[,] rateRanges = new bool[,]
            {
                {true,true,false},
                {false,true,false},
                {true,false,false},
                {false,false,false}
            };

            // Capacitor 0 stays selected for the whole first pass, and its results go to grid
            // columns 1 and 2.
            if (!SetIC101Capacitor(0))
                return TestErrors.CommsError;

            // PulseRateTable must already have at least peakCurrents.Length rows, or the row
            // access inside the delegates throws.
            for (int track = 0; track < peakCurrents.Length; ++track)
            {
                if (!SetIC101Period(pulsePeriods[track]))
                    return TestErrors.CommsError;
                if (_Cancel) return TestErrors.Cancelled;

                // The Keithley is set to source the track's current in
                // source-current/measure-voltage mode. A failed Run returns KeithleyError before
                // any counting, and a 100 ms wait follows a successful one.
                keithley.Mode = SourceModes.SourceCurrent_MeasureVoltage;
                keithley.SourceLevel = peakCurrents[track];
                if (!keithley.Run())
                    return TestErrors.KeithleyError;
                Thread.Sleep(100);

                MethodInvoker invoker = null;

                // range selects the rateRanges row, the b10 counter index and the column pair
                // range*3+1 and range*3+2. For range 0 these are counter 0 and columns 1 and 2.
                for (int range = 0; range < 1; ++range)
                {
                    bool localSuccess = false;

                    // Colours the two cells of this track and range with the row-selected colour
                    // while they are measured.
                    invoker = delegate()
                    {
                        PulseRateTable.Rows[track].Cells[range * 3 + 1].Style.BackColor = GroupColors.RowSelected;
                        PulseRateTable.Rows[track].Cells[range * 3 + 2].Style.BackColor = GroupColors.RowSelected;
                    };
                    InvokeSafe(invoker);

                    // With the short-circuit ||, the first failing channel write skips the rest
                    // and returns CommsError.
                    if (!SetM10Digital(0, rateRanges[range, 0]) || !SetM10Digital(1, rateRanges[range, 1]) || !SetM10Digital(2, rateRanges[range, 2]))
                        return TestErrors.CommsError;

                    // On track 0, channel 2 is then driven true, which replaces the
                    // rateRanges[range, 2] level for that track only.
                    if (track == 0)
                    {
                        if (!SetM10Digital(2, true))
                            return TestErrors.CommsError;
                    }
                    // The B10 is initiated before the IC101; if the B10 fails, the IC101 is not
                    // initiated.
                    if (!InitiateB10() || !InitiateIC101())
                        return TestErrors.CommsError;
                    if (_Cancel) return TestErrors.Cancelled;

                    // Each snapshot takes counterTime and the counter from the same b10IOState
                    // sample, so both differences cover the same interval.
                    uint[] samples = new uint[2];
                    uint[] counts = new uint[2];
                    for (int sample = 0; sample < 2; ++sample)
                    {
                        Thread.Sleep(3000);
                        if (_Cancel) return TestErrors.Cancelled;

                        if (!CollectB10IOSample())
                            return TestErrors.CommsError;

                        samples[sample] = b10IOState.counterTime;
                        counts[sample] = b10IOState.counters[range];
                    }

                    // counterTime is treated as ticks of an 80 MHz clock. For example, samples
                    // 240,000,000 ticks apart give 3.0 s, and a count difference of 2,700,000 then
                    // gives 900,000 per second. The subtraction is done in uint, so a counter that
                    // wrapped between snapshots still yields the forward difference modulo 2^32.
                    double deltaTime = (samples[1] - samples[0]) * (1.0 / 80.0e6);
                    double delta = (counts[1] - counts[0]);
                    double localCountRate = (delta / deltaTime);
                    // The tolerance is a percentage of the expected rate. For example, with
                    // PulseRate_SmallCap_PercentTolerance at 5 and an expected 900e3, the
                    // tolerance is 45,000, so rates from 855,000 to 945,000 pass. On track 0 the
                    // value of M10HVDivider is used as the tolerance instead.
                    double tolerance = PulseRate_SmallCap_PercentTolerance / 100.0 * expectedRates[track];
                    if (track == 0)
                        tolerance = M10HVDivider;

                    // The bound is inclusive: a rate exactly at expected ± tolerance passes.
                    localSuccess = Math.Abs(localCountRate - expectedRates[track]) <= tolerance;

                    success &= localSuccess;

                    // Writes the raw count difference and the computed rate, then colours both
                    // cells lime or red by this track's result.
                    InvokeSafe(delegate()
                    {
                        PulseRateTable.Rows[track].Cells[range * 3 + 1].Value = delta;
                        PulseRateTable.Rows[track].Cells[range * 3 + 2].Value = localCountRate;
                        PulseRateTable.Rows[track].Cells[range * 3 + 1].Style.BackColor = localSuccess ? Color.Lime : Color.Red;
                        PulseRateTable.Rows[track].Cells[range * 3 + 2].Style.BackColor = localSuccess ? Color.Lime : Color.Red;
                        PulseRateTable.ClearSelection();
                    });
                }
            }


            // The second pass uses fixed arrays that do not depend on the jumper, with capacitor
            // 1, columns 7 and 8, and the large-cap percent tolerance.
            pulsePeriods = new float[] { 0.0008768f, 0.0008768f, 0.0008768f, 0.0905f, 0.0905f };
            peakCurrents = new float[] { 0, 3.3e-6f, 29.7e-6f, 33e-9f, 297e-9f };
            expectedRates = new float[] { 100, 100e3f, 900e3f, 100e3f, 900e3f };

            rateRanges = new bool[,]
            {
                {true,true,false},
                {false,true,false},
                {true,false,false},
                {false,false,false}
            };

            // Capacitor 1 stays selected for every track of this pass.
            if (!SetIC101Capacitor(1))
                return TestErrors.CommsError;

            for (int track = 0; track < peakCurrents.Length; ++track)
            {
                if (!SetIC101Period(pulsePeriods[track]))
                    return TestErrors.CommsError;
                if (_Cancel) return TestErrors.Cancelled;

                keithley.Mode = SourceModes.SourceCurrent_MeasureVoltage;
                keithley.SourceLevel = peakCurrents[track];
                if (!keithley.Run())
                    return TestErrors.KeithleyError;
                Thread.Sleep(100);

                MethodInvoker invoker = null;

                for (int range = 0; range < 1; ++range)
                {
                    bool localSuccess = false;

                    invoker = delegate()
                    {
                        // range*3+7 and range*3+8 give columns 7 and 8 for range 0, the large-cap
                        // count and rate columns.
                        PulseRateTable.Rows[track].Cells[range * 3 + 7].Style.BackColor = GroupColors.RowSelected;
                        PulseRateTable.Rows[track].Cells[range * 3 + 8].Style.BackColor = GroupColors.RowSelected;
                    };
                    InvokeSafe(invoker);

                    if (!SetM10Digital(0, rateRanges[range, 0]) || !SetM10Digital(1, rateRanges[range, 1]) || !SetM10Digital(2, rateRanges[range, 2]))
                        return TestErrors.CommsError;

                    if (track == 0)
                    {
                        if (!SetM10Digital(2, true))
                            return TestErrors.CommsError;
                    }

                    if (!InitiateB10() || !InitiateIC101())
                        return TestErrors.CommsError;
                    if (_Cancel) return TestErrors.Cancelled;

                    uint[] samples = new uint[2];
                    uint[] counts = new uint[2];
                    for (int sample = 0; sample < 2; ++sample)
                    {
                        Thread.Sleep(3000);
                        if (_Cancel) return TestErrors.Cancelled;

                        if (!CollectB10IOSample())
                            return TestErrors.CommsError;

                        samples[sample] = b10IOState.counterTime;
                        counts[sample] = b10IOState.counters[range];
                    }

                    double deltaTime = (samples[1] - samples[0]) * (1.0 / 80.0e6);
                    double delta = (counts[1] - counts[0]);
                    double localCountRate = (delta / deltaTime);
                    // Same percent rule as the first pass, using
                    // PulseRate_LargeCap_PercentTolerance; track 0 again uses M10HVDivider as the
                    // tolerance.
                    double tolerance = PulseRate_LargeCap_PercentTolerance / 100.0 * expectedRates[track];
                    if (track == 0)
                        tolerance = M10HVDivider;

                    localSuccess = Math.Abs(localCountRate - expectedRates[track]) <= tolerance;

                    success &= localSuccess;

                    InvokeSafe(delegate()
                    {
                        PulseRateTable.Rows[track].Cells[range * 3 + 7].Value = delta;
                        PulseRateTable.Rows[track].Cells[range * 3 + 8].Value = localCountRate;
                        PulseRateTable.Rows[track].Cells[range * 3 + 7].Style.BackColor = localSuccess ? Color.Lime : Color.Red;
                        PulseRateTable.Rows[track].Cells[range * 3 + 8].Style.BackColor = localSuccess ? Color.Lime : Color.Red;
                        PulseRateTable.ClearSelection();
                    });
                }
            }

            // PulseRatePass is written only if both passes run to the end without an early return.
            PulseRatePass = success;

            if (success)
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    PulseRateLED.OnColor = Color.Lime;
                }
                ));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    PulseRateLED.OnColor = Color.Red;
                }
                ));
                return TestErrors.TestFail;
            }
        }
        //---------------------------------------------------------------------------------------	
        private TestErrors RunHighVoltageTest()
        {
            bool success = true;

            InitializeHighVoltage();
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                HighVoltageLED.OnColor = Color.Yellow;
                HighVoltageLED.Value = true;
            }
            ));
            if (_Cancel) return TestErrors.Cancelled;

            // The output is commanded to 0 and given 2 s before the board values are read.
            if (!SetIC101Voltage(false, 0))
                return TestErrors.CommsError;

            if (_Cancel) return TestErrors.Cancelled;

            Thread.Sleep(2000);
            if (_Cancel) return TestErrors.Cancelled;

            // GetIC101Value refreshes IC101.value. Its maxExternalHV sets both the value sent in
            // the next command and the step voltages below.
            if (!GetIC101Value())
                return TestErrors.CommsError;
            if (!SetIC101Voltage(true, IC101.value.maxExternalHV))
                return TestErrors.CommsError;

            // Ten steps from 10% to 100% of full scale. For example, a maxExternalHV of 1000 gives
            // 100, 200, … 1000.
            double[] testVoltages = new double[10];
            for (int step = 0; step < testVoltages.Length; ++step)
                testVoltages[step] = (step + 1.0) / 10.0 * IC101.value.maxExternalHV;

            // The grid is cleared and given one row per voltage, so row index equals step in the
            // loop below.
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                HighVoltageTable.Rows.Clear();
                foreach (double voltage in testVoltages)
                {
                    HighVoltageTable.Rows.Add();
                    HighVoltageTable.Rows[HighVoltageTable.Rows.Count - 1].Cells[0].Value = voltage;
                    HighVoltageTable.HorizontalScrollingOffset = 0;
                    HighVoltageTable.ClearSelection();
                }
            }));

            MethodInvoker invoker = null;
            for (int step = 0; step < testVoltages.Length; ++step)
            {
                if (_Cancel) return TestErrors.Cancelled;

                // The delegate is built once but captures the for-loop variable step, which C#
                // shares across iterations, so each call highlights the row of the current step.
                if (invoker == null)
                    invoker = delegate()
                    {
                        HighVoltageTable.Rows[step].DefaultCellStyle.BackColor = GroupColors.RowSelected;
                    };
                InvokeSafe(invoker);

                // The short cast truncates the fraction, for example 333.3 becomes 333, while both
                // errors below are computed against the unrounded step voltage.
                if (!SetIC101Voltage(false, (short)testVoltages[step]))
                    return TestErrors.CommsError;

                // The wait before the readbacks is 5 s on every step.
                if (step == 0)
                {
                    Thread.Sleep(5000);
                }
                else
                {
                    Thread.Sleep(5000);
                }

                // GetIC101Voltage fills IC101BiasReadback, which the internal check uses.
                if (!GetIC101Voltage())
                    return TestErrors.CommsError;
                if (_Cancel) return TestErrors.Cancelled;

                // The external readback is M10 analog channel 0 scaled by M10HVDivider.
                if (!InitiateM10())
                    return TestErrors.CommsError;
                if (!CollectM10IOSample())
                    return TestErrors.CommsError;

                // The limit is a full-scale part plus a part proportional to the command. For
                // example, with max 1000, step 500, full-scale tolerance 0.01 and command
                // tolerance 0.02, the limit is 10 + 10 = 20; a readback of 488 gives error 12 and
                // passes. The comparison is strict, so an error of exactly 20 fails.
                double externalError = Math.Abs(testVoltages[step] - m10IOState.volts[0] * M10HVDivider);
                double externalLimit = Math.Abs(HV_External_FullScaleTolerance * IC101.value.maxExternalHV + HV_External_CommandTolerance * testVoltages[step]);
                bool externalPass = externalError < externalLimit;

                // The internal check uses the same formula with the internal tolerances, compared
                // against the board's own bias readback.
                double internalError = Math.Abs(testVoltages[step] - IC101BiasReadback);
                double internalLimit = Math.Abs(HV_Internal_FullScaleTolerance * IC101.value.maxExternalHV + HV_Internal_CommandTolerance * testVoltages[step]);
                bool internalPass = internalError < internalLimit;

                if (!externalPass || !internalPass)
                    success = false;

                // The status text names which check failed. The row colour shows the combined
                // result, while cells 3 and 4 are coloured by the external and internal results
                // separately.
                InvokeSafe(delegate()
                {
                    string statusString;
                    if (externalPass && internalPass)
                        statusString = "Pass";
                    else if (!externalPass && !internalPass)
                        statusString = "Fail Ext/Int";
                    else if (!externalPass)
                        statusString = "Fail Ext";
                    else
                        statusString = "Fail Int";

                    HighVoltageTable.Rows[step].Cells[3].Value = statusString;
                    HighVoltageTable.Rows[step].DefaultCellStyle.BackColor = (externalPass && internalPass) ? Color.Lime : Color.Red;
                    HighVoltageTable.Rows[step].Cells[2].Value = externalError;
                    HighVoltageTable.Rows[step].Cells[1].Value = m10IOState.volts[0] * M10HVDivider;
                    HighVoltageTable.Rows[step].Cells[4].Value = internalError;
                    HighVoltageTable.Rows[step].Cells[3].Style.BackColor = externalPass ? Color.Lime : Color.Red;
                    HighVoltageTable.Rows[step].Cells[4].Style.BackColor = internalPass ? Color.Lime : Color.Red;
                    HighVoltageTable.ClearSelection();
                }
                );
            }

            // The output is commanded back to 0 only on this path, after every step has completed.
            if (!SetIC101Voltage(false, 0))
                return TestErrors.CommsError;

            HighVoltagePass = success;

            if (success)
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    HighVoltageLED.OnColor = Color.Lime;
                }
                ));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    HighVoltageLED.OnColor = Color.Red;
                }
                ));
                return TestErrors.TestFail;
            }
        }
        //---------------------------------------------------------------------------------------
        private TestErrors RunGatesTest()
        {
            bool success = true;

            InitializeGates();
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                GatesLED.OnColor = Color.Yellow;
                GatesLED.Value = true;
            }
            ));

            // Trigger source 1 is selected and the IC101 initiated before M10 digital channel 3 is
            // toggled, and the resulting gate state is read back from IC101IOState.digital.gate.
            if (!SetIC101TriggerSource(1))
                return TestErrors.CommsError;
            if (!InitiateIC101())
                return TestErrors.CommsError;

            // With channel 3 low, the gate must read false (row 0). With it high, the gate must
            // read true (row 1). Each level is given 500 ms before sampling.
            if (!SetM10Digital(3, false))
                return TestErrors.CommsError;
            Thread.Sleep(500);
            if (!CollectIC101IOSample())
                return TestErrors.CommsError;

            // A true gate here fails the test, and the cell colour below follows the same rule in
            // reverse to row 1.
            success &= !IC101IOState.digital.gate;

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                GatesTable.Rows[0].Cells[2].Value = IC101IOState.digital.gate;
                GatesTable.Rows[0].Cells[3].Value = "";
                GatesTable.Rows[0].Cells[3].Style.BackColor = IC101IOState.digital.gate ? Color.Red : Color.Lime ;
                GatesTable.ClearSelection();
            }
            ));
            if (!SetM10Digital(3, true))
                return TestErrors.CommsError;
            Thread.Sleep(500);
            if (!CollectIC101IOSample())
                return TestErrors.CommsError;

            success &= IC101IOState.digital.gate;
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                GatesTable.Rows[1].Cells[2].Value = IC101IOState.digital.gate;
                GatesTable.Rows[1].Cells[3].Value = "";
                GatesTable.Rows[1].Cells[3].Style.BackColor = IC101IOState.digital.gate ? Color.Lime : Color.Red;
                GatesTable.ClearSelection();
            }
            ));

            GatesPass = success;
            return success ? TestErrors.None : TestErrors.TestFail;
        }
        //---------------------------------------------------------------------------------------
        private TestErrors RunCalibrationCheck()
        {
            bool success = true;

            InitializeCalibrationCheck();

            if (_Cancel) return TestErrors.Cancelled;

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                CalibrationCheckLED.OnColor = Color.Yellow;
                CalibrationCheckLED.Value = true;
            }
            ));

            // The calibration current is set to 0, the Keithley is stopped and M10 channel 2 is
            // driven true before the stored calibration is read.
            if (!SetIC101CalibrationCurrent(0))
                return TestErrors.CommsError;

            if (!keithley.Stop())
                return TestErrors.CommsError;

            if (!SetM10Digital(2, true))
                return TestErrors.CommsError;

            if (_Cancel) return TestErrors.Cancelled;

            // GetIC101Calibration fills IC101.calibration and IC101.value, which the grid delegate
            // reads.
            if (!GetIC101Calibration())
                return TestErrors.CommsError;

            // success is changed inside this delegate, and CalibrationCheckPass is assigned from
            // it right after, so the delegate must have run by then.
            InvokeSafe(delegate()
            {
                double delta;

                // The board's calibration: each capacitor's offset (counts) and gain of the single channel.
                CalibrationCheckTable.Rows.Add();
                CalibrationCheckTable.Rows[0].Cells[0].Value = "Offset";
                CalibrationCheckTable.Rows[0].Cells[1].Value = IC101.calibration.offset[0, 0];
              
                // The offset is scored as a percentage delta against its target and min/max. A
                // delta no greater than Global.Const_DeltaValuesPercentageTolerance passes, and
                // the row is then coloured with the row-selected colour; a failing row keeps the
                // grid's default colour.
                delta = Global.DeltaValuePercentage(
                    PSITest_CalibrationCheck_ZeroCurrent_Target,
                    IC101.calibration.offset[0, 0],
                    PSITest_CalibrationCheck_ZeroCurrent_Min,
                    PSITest_CalibrationCheck_ZeroCurrent_Max);

                CalibrationCheckTable.Rows[0].Cells[2].Value = delta;
                CalibrationCheckTable.Rows[0].DefaultCellStyle.BackColor = (delta <= Global.Const_DeltaValuesPercentageTolerance) ? GroupColors.RowSelected : CalibrationCheckTable.DefaultCellStyle.BackColor;
                success &= (delta <= Global.Const_DeltaValuesPercentageTolerance);

                CalibrationCheckTable.Rows.Add();
                CalibrationCheckTable.Rows[1].Cells[0].Value = "Small Gain";
                // The first index of gain selects the capacitor: [0, 0] is the small-capacitor
                // gain and [1, 0] the large one.
                CalibrationCheckTable.Rows[1].Cells[1].Value = IC101.calibration.gain[0, 0];

                delta = Global.DeltaValuePercentage(
                    PSITest_CalibrationCheck_SmallGain_Target,
                    IC101.calibration.gain[0, 0],
                    PSITest_CalibrationCheck_SmallGain_Min,
                    PSITest_CalibrationCheck_SmallGain_Max);

                CalibrationCheckTable.Rows[1].Cells[2].Value = delta;
                CalibrationCheckTable.Rows[1].DefaultCellStyle.BackColor = (delta <= Global.Const_DeltaValuesPercentageTolerance) ? GroupColors.RowSelected : CalibrationCheckTable.DefaultCellStyle.BackColor;
                success &= (delta <= Global.Const_DeltaValuesPercentageTolerance);

                CalibrationCheckTable.Rows.Add();
                CalibrationCheckTable.Rows[2].Cells[0].Value = "Large Gain";
                CalibrationCheckTable.Rows[2].Cells[1].Value = IC101.calibration.gain[1, 0];

                delta = Global.DeltaValuePercentage(
                    PSITest_CalibrationCheck_LargeGain_Target,
                    IC101.calibration.gain[1, 0],
                    PSITest_CalibrationCheck_LargeGain_Min,
                    PSITest_CalibrationCheck_LargeGain_Max);

                CalibrationCheckTable.Rows[2].Cells[2].Value = delta;
                CalibrationCheckTable.Rows[2].DefaultCellStyle.BackColor = (delta <= Global.Const_DeltaValuesPercentageTolerance) ? GroupColors.RowSelected : CalibrationCheckTable.DefaultCellStyle.BackColor;
                success &= (delta <= Global.Const_DeltaValuesPercentageTolerance);

                CalibrationCheckTable.Rows.Add();
                CalibrationCheckTable.Rows[3].Cells[0].Value = "HV Full Scale";
                // Full scale must equal PSITest_CalibrationCheck_HVFullScale exactly after
                // truncation to int. For example, 999.9 becomes 999 and fails a target of 1000.
                // Its delta cell is fixed at 0.
                CalibrationCheckTable.Rows[3].Cells[1].Value =  (int)IC101.value.maxExternalHV;
                CalibrationCheckTable.Rows[3].Cells[2].Value = 0;
                CalibrationCheckTable.Rows[3].DefaultCellStyle.BackColor = ((int)IC101.value.maxExternalHV == PSITest_CalibrationCheck_HVFullScale) ? GroupColors.RowSelected : CalibrationCheckTable.DefaultCellStyle.BackColor;
                success &= ((int) IC101.value.maxExternalHV == PSITest_CalibrationCheck_HVFullScale);
            }
            );
            CalibrationCheckPass = success;

            if (success)
            {
                // The calibration is saved only when every row passed. A failed save returns
                // CommsError even though CalibrationCheckPass is already true.
                if (!SaveIC101Calibration())
                    return TestErrors.CommsError;

                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    CalibrationCheckLED.OnColor = Color.Lime;
                }
                ));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    CalibrationCheckLED.OnColor = Color.Red;
                }
                ));
                return TestErrors.TestFail;
            }
        }
        //---------------------------------------------------------------------------------------
        private TestErrors RunZeroCurrentNoise()
        {
            bool success = true;

            InitializeZeroCurrentNoise();

            if (_Cancel) return TestErrors.Cancelled;

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                ZeroCurrentNoiseLED.OnColor = Color.Yellow;
                ZeroCurrentNoiseLED.Value = true;
            }
            ));

            // Same setup as the calibration check: no calibration current, Keithley stopped and
            // M10 channel 2 driven true.
            if (!SetIC101CalibrationCurrent(0))
                return TestErrors.CommsError;

            if (!keithley.Stop())
                return TestErrors.CommsError;

            if (!SetM10Digital(2, true))
                return TestErrors.CommsError;

            if (_Cancel) return TestErrors.Cancelled;

            // The first pass uses capacitor 0 with a 0.0166 s period, and the same period divides
            // the readings below.
            if (!SetIC101Capacitor(0))
                return TestErrors.CommsError;
            if (!SetIC101Period(0.0166f))
                return TestErrors.CommsError;
            if (_Cancel) return TestErrors.Cancelled;

            if (!InitiateIC101())
                return TestErrors.CommsError;
            Thread.Sleep(100);

            // 100 samples, each followed by a 10 ms sleep, so a pass takes at least one second
            // plus the collect times.
            const int bufferLength = 100;
            VALBEZA_IC101Board.DeviceDataOut[] rawData = new VALBEZA_IC101Board.DeviceDataOut[bufferLength];
            for (int sample = 0; sample < bufferLength; ++sample)
            {
                if (_Cancel) return TestErrors.Cancelled;

                if (!CollectIC101IOSample())
                    return TestErrors.CommsError;
                rawData[sample] = IC101IOState;
                Thread.Sleep(10);
            }

            ZeroCurrentNoiseSmallCap = new double[1];
            ZeroCurrentAvgSmallCap = new double[1];
            MethodInvoker invoker = null;
            for (int track = 0; track < 1; ++track)
            {
                if (_Cancel) return TestErrors.Cancelled;

                double[] values = new double[bufferLength];
                // Each reading is divided by the period. For example, a raw 3.32e-11 gives 2e-9,
                // which the grid shows as 2.000 after scaling by 1e9.
                for (int sample = 0; sample < bufferLength; ++sample)
                    values[sample] = rawData[sample].data[track] / 0.0166f;

                // Noise fails at or above its tolerance, and the average must lie strictly between
                // the low and high limits; either failure clears success.
                ZeroCurrentNoiseSmallCap[track] = (new statistics(values)).rms();
                ZeroCurrentAvgSmallCap[track] = (new statistics(values)).mean();

                if (ZeroCurrentNoiseSmallCap[track] >= ZeroCurrentNoise_SmallCap_Tolerance ||
                    ZeroCurrentAvgSmallCap[track] <= ZeroCurrentAverage_SmallCap_LowTolerance ||
                    ZeroCurrentAvgSmallCap[track] >= ZeroCurrentAverage_SmallCap_HighTolerance)
                {
                    success = false;
                }

                invoker = delegate()
                {
                    // Values are shown in nA to three decimals, and the colours repeat the same
                    // comparisons as the pass check.
                    ZeroCurrentTable.Rows[track].Cells[0].Value = (ZeroCurrentNoiseSmallCap[track]*1e9).ToString("0.000");
                    ZeroCurrentTable.Rows[track].Cells[1].Value = (ZeroCurrentAvgSmallCap[track]*1e9).ToString("0.000");
                    ZeroCurrentTable.Rows[track].Cells[0].Style.BackColor = ZeroCurrentNoiseSmallCap[track] >= ZeroCurrentNoise_SmallCap_Tolerance ? Color.Red : Color.Lime;
                    ZeroCurrentTable.Rows[track].Cells[1].Style.BackColor = ZeroCurrentAvgSmallCap[track] <= ZeroCurrentAverage_SmallCap_LowTolerance || ZeroCurrentAvgSmallCap[track] >= ZeroCurrentAverage_SmallCap_HighTolerance ? Color.Red : Color.Lime;
                    ZeroCurrentTable.Rows[track].Selected = false;
                };
                InvokeSafe(invoker);
            }

            // The second pass repeats the sequence with capacitor 1 and writes to columns 2 and 3
            // of the same row 0.
            if (!SetIC101Capacitor(1))
                return TestErrors.CommsError;
            if (!SetIC101Period(0.0166f))
                return TestErrors.CommsError;

            if (!InitiateIC101())
                return TestErrors.CommsError;
            if (_Cancel) return TestErrors.Cancelled;
            Thread.Sleep(100);

            rawData = new VALBEZA_IC101Board.DeviceDataOut[bufferLength];
            for (int sample = 0; sample < bufferLength; ++sample)
            {
                if (_Cancel) return TestErrors.Cancelled;

                if (!CollectIC101IOSample())
                    return TestErrors.CommsError;
                rawData[sample] = IC101IOState;
                Thread.Sleep(10);
            }

            ZeroCurrentNoiseBigCap = new double[1];
            ZeroCurrentAvgBigCap = new double[1];
            invoker = null;
            for (int track = 0; track < 1; ++track)
            {
                if (_Cancel) return TestErrors.Cancelled;

                double[] values = new double[bufferLength];
                for (int sample = 0; sample < bufferLength; ++sample)
                    values[sample] = rawData[sample].data[track] / 0.0166f;

                // Same rules as the small-capacitor pass, using the big-cap noise tolerance and
                // average limits.
                ZeroCurrentNoiseBigCap[track] = (new statistics(values)).rms();
                ZeroCurrentAvgBigCap[track] = (new statistics(values)).mean();

                if (ZeroCurrentNoiseBigCap[track] >= ZeroCurrentNoise_BigCap_Tolerance ||
                    ZeroCurrentAvgBigCap[track] <= ZeroCurrentAverage_BigCap_LowTolerance||
                    ZeroCurrentAvgBigCap[track] >= ZeroCurrentAverage_BigCap_HighTolerance)
                {
                    success = false;
                }

                invoker = delegate()
                {
                    ZeroCurrentTable.Rows[track].Cells[2].Value = (ZeroCurrentNoiseBigCap[track]* 1e9).ToString("0.000");
                    ZeroCurrentTable.Rows[track].Cells[3].Value = (ZeroCurrentAvgBigCap[track] * 1e9).ToString("0.000");
                    ZeroCurrentTable.Rows[track].Cells[2].Style.BackColor = ZeroCurrentNoiseBigCap[track] >= ZeroCurrentNoise_BigCap_Tolerance ? Color.Red : Color.Lime;
                    ZeroCurrentTable.Rows[track].Cells[3].Style.BackColor = ZeroCurrentAvgBigCap[track] <= ZeroCurrentAverage_BigCap_LowTolerance || ZeroCurrentAvgBigCap[track] >= ZeroCurrentAverage_BigCap_HighTolerance ? Color.Red : Color.Lime;
                    ZeroCurrentTable.Rows[track].Selected = false;
                };
                InvokeSafe(invoker);
            }

            // ZeroCurrentNoisePass combines both capacitor passes and is set only when neither
            // returned early.
            ZeroCurrentNoisePass = success;

            if (success)
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    ZeroCurrentNoiseLED.OnColor = Color.Lime;
                }
                ));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    ZeroCurrentNoiseLED.OnColor = Color.Red;
                }
                ));
                return TestErrors.TestFail;
            }
        }
    }
}
