/*
 * Runs the I404 board's pass/fail checks on a worker thread. Each routine reads values that the
 * acquisition side leaves in m10IOState, I404Calibration or the zero-current arrays, compares them
 * with limits, and marshals every grid and lamp update to the UI thread with Invoke. The
 * pulse-rate and gate routines release one acquisition cycle with ts404TestComplete.Set and then
 * block on ts404GoForNext.WaitOne; the external-calibration routines only wait on ts404GoForNext
 * between samples. A cell turns yellow while its channel is measured, then lime or red. Several
 * routines poll CancellationPending and return early without setting a lamp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using PrivoVan.Material;
using PrivoVan.PSI.Boards.Code.Configuration;
using System.Windows.Forms;
using System.Diagnostics;
using VALBEZA;
using PrivoVan;
using PrivoVan.PSI.Boards.Utils;

namespace PrivoVan.PSI.Boards.Test {
    public partial class VALBEZA_I404BoardTester : VALBEZABoardTester {
        #region Test routines

        /// <summary>
        /// Lets the acquisition loop run for about 15 s, then checks the eight small-capacitor
        /// pulse rates against speedTestData[2,0], within a band of plus or minus
        /// PulseRate_SmallCap_PercentTolerance percent. Each rate is the raw value divided by 16,
        /// so a raw value of 16000 gives 1000.
        /// </summary>
        private void DoPulseRateSmallCapTest() {
            // pulse rate test
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // The stopwatch is only checked between cycles, so the last cycle can run past 15 s.
            // Each pass releases exactly one acquisition cycle and then waits for it to finish.
            while (!CancellationPending && stopwatch.ElapsedMilliseconds < 15 * 1000)
            {
                ts404TestComplete.Set(); // let the test loop run once
                ts404GoForNext.WaitOne();
            }
            // On cancel the routine returns before any grid cell or lamp is touched.
            if (CancellationPending)
                return;

            bool success = true;

            // Two groups of four channels; row and channel index i*4+j runs from 0 to 7.
            for (int i = 0; i < 2; ++i) {
                for (int j = 0; j < 4; ++j) {
                    SetDataGridRowViewPosition(PulseRateSmallCapDataGrid, (i * 4) + j);
                    // Invoke runs synchronously, so the lambda sees the current i and j before the
                    // loop moves on.
                    this.Invoke(new Action(() => PulseRateSmallCapDataGrid.Rows[(i * 4) + j].Cells[2].Style.BackColor = Color.Yellow));

                    double countRate = m10IOState.digital.pulseRateSmallCap[(i * 4) + j] / 16;
                    // Both bounds are exclusive: a rate exactly on a limit fails.
                    bool localSuccess =
                        (countRate <
                            ConfigurationManager.I404Config.speedTestData[2, 0] * (1 + (PulseRate_SmallCap_PercentTolerance / 100)) &&
                            countRate >
                            ConfigurationManager.I404Config.speedTestData[2, 0] * (1 - (PulseRate_SmallCap_PercentTolerance / 100)));

                    this.Invoke(new Action(() => {
                        PulseRateSmallCapDataGrid.Rows[(i * 4) + j].Cells[2].Value = string.Format("{0:F2}", countRate);
                        PulseRateSmallCapDataGrid.Rows[(i * 4) + j].Cells[2].Style.BackColor = (localSuccess) ? Color.Lime : Color.Red;
                    }));

                    success &= localSuccess;
                }
            }
            // Any exception thrown by Invoke while setting the lamp is discarded here.
            if (success)
                try { this.Invoke(new Action(tsPulseRateLedPass)); }
                catch { }
            else
                try { this.Invoke(new Action(tsPulseRateLedFail)); }
                catch { }

            ts404TestComplete.Set(); // end pulse rate test so we don't time out
            ts404GoForNext.WaitOne();
        }

        /// <summary>
        /// Same sequence as the small-capacitor routine, but it uses pulseRateLargeCap,
        /// speedTestData[3,0] and the large-capacitor tolerance. It ends without a final handshake
        /// cycle, and its lamp Invoke is not wrapped in try/catch.
        /// </summary>
        private void DoPulseRateLargeCapTest() {
            // pulse rate test
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            while (!CancellationPending && stopwatch.ElapsedMilliseconds < 15 * 1000)
            {
                ts404TestComplete.Set(); // let the test loop run once
                ts404GoForNext.WaitOne();
            }
            if (CancellationPending)
                return;

            bool success = true;

            for (int i = 0; i < 2; ++i) {
                for (int j = 0; j < 4; ++j) {
                    SetDataGridRowViewPosition(PulseRateLargeCapDataGrid, (i * 4) + j);
                    this.Invoke(new Action(() => PulseRateLargeCapDataGrid.Rows[(i * 4) + j].Cells[2].Style.BackColor = Color.Yellow));

                    double countRate = m10IOState.digital.pulseRateLargeCap[(i * 4) + j] / 16;
                    bool localSuccess = (countRate < ConfigurationManager.I404Config.speedTestData[3, 0] * (1 + (PulseRate_LargeCap_PercentTolerance / 100)) &&
                    countRate > ConfigurationManager.I404Config.speedTestData[3, 0] * (1 - (PulseRate_LargeCap_PercentTolerance / 100)));

                    this.Invoke(new Action(() => {
                        PulseRateLargeCapDataGrid.Rows[(i * 4) + j].Cells[2].Value = string.Format("{0:F2}", countRate);
                        PulseRateLargeCapDataGrid.Rows[(i * 4) + j].Cells[2].Style.BackColor = (localSuccess) ? Color.Lime : Color.Red;
                    }));

                    success &= localSuccess;
                }
            }
            if (success)
                this.Invoke(new Action(tsPulseRateLedPass));
            else
                this.Invoke(new Action(tsPulseRateLedFail));
        }

        /// <summary>
        /// Waits until runHV is set, then steps the bias through ten voltages. At each step it
        /// checks the board's own readback (I404BiasReadback) and the external reading
        /// (m10IOState.volts[0]) against the step divided by 1000. For the -200 step the target is
        /// -0.2. A readback of -0.198 shows an error of 1000*(0.002) = 2, and it passes when 0.002
        /// &lt; |-0.2*FullScaleTolerance| + CommandTolerance.
        /// </summary>
        private void DoHighVoltageTest() {
            // high voltage accuracy test

            while (!CancellationPending && !runHV) {
                Thread.Sleep(10);
            }
            if (CancellationPending)
                return;

            // Row i of HighVoltageDataGrid gets step i, so row 2 is -300 and row 9 is 400; the
            // external-calibration checks read these rows back.
            double[] TestVoltages = new double[10] { -500, -400, -300, -200, -100, 0, 100, 200, 300, 400 };
            this.Invoke(new Action(() => {
                for (int i = 0; i < TestVoltages.Length; ++i) {
                    HighVoltageDataGrid.Rows[i].Cells[0].Value = ((short)(TestVoltages[i])).ToString();
                }
            }));

            // The step loop does not check CancellationPending, so once started all ten steps run.
            for (int i = 0; i < TestVoltages.Length; ++i) {
                SetDataGridRowViewPosition(HighVoltageDataGrid, (short)i);
                this.Invoke(new Action(() => {
                    for (int j = 1; j < HighVoltageDataGrid.Rows[i].Cells.Count; ++j)
                        HighVoltageDataGrid.Rows[i].Cells[j].Style.BackColor = Color.Yellow;
                }));

                m404_e.MEGAIV_12_Bias = (short)TestVoltages[i];

                // The fixed 500 ms settle time is the only delay between setting the bias and
                // reading both readbacks.
                Thread.Sleep(500); // give DMM time to read channel 2

                // The error is scaled by 1000 to match the units of the step column.
                double internalError = 1000 * (I404BiasReadback - TestVoltages[i] / 1000);
                bool internalPass = (Math.Abs(I404BiasReadback - TestVoltages[i] / 1000) < (Math.Abs(TestVoltages[i] / 1000 * HV_Internal_FullScaleTolerance) + HV_Internal_CommandTolerance));

                double externalError = 1000 * (m10IOState.volts[0] - TestVoltages[i] / 1000);
                bool externalPass = (Math.Abs(m10IOState.volts[0] - TestVoltages[i] / 1000) < (Math.Abs(TestVoltages[i] / 1000 * HV_External_FullScaleTolerance) + HV_External_CommandTolerance));

                this.Invoke(new Action(() => {
                    HighVoltageDataGrid.Rows[i].Cells[1].Value = string.Format("{0:F3}", I404BiasReadback);
                    HighVoltageDataGrid.Rows[i].Cells[2].Value = string.Format("{0:F3}", internalError);
                    // One colour covers the readback cell and its error cell, for internal here
                    // and external below.
                    HighVoltageDataGrid.Rows[i].Cells[2].Style.BackColor = HighVoltageDataGrid.Rows[i].Cells[1].Style.BackColor = (internalPass) ? Color.Lime : Color.Red;

                    // The external readback is shown times 1000, the internal readback as read.
                    HighVoltageDataGrid.Rows[i].Cells[3].Value = string.Format("{0:F3}", m10IOState.volts[0] * 1000);
                    HighVoltageDataGrid.Rows[i].Cells[4].Value = string.Format("{0:F3}", externalError);
                    HighVoltageDataGrid.Rows[i].Cells[4].Style.BackColor = HighVoltageDataGrid.Rows[i].Cells[3].Style.BackColor = (externalPass) ? Color.Lime : Color.Red;
                }));
            }

            // set bias to 0 when we're done
            m404_e.MEGAIV_12_Bias = 0;

            // The bias is zeroed and HV disabled before the cancel check, so a cancelled run still
            // leaves the output off.
            disableHV();

            if (CancellationPending)
                return;

            // Signalled only on a run that was not cancelled; nothing here signals a failed step.
            tsTestPassed.Set();
        }

        /// <summary>
        /// Sets up the I404 front-panel, calibration and pulse lines on port 4, then drives the
        /// gate until the post-gate count rate falls below 50,000. Row 0 shows whether the reads
        /// succeeded, row 1 shows the I404 gate flag, and the lamp shows the overall result.
        /// </summary>
        private void DoGateTest() {
            bool success = true;
            // Each bool array is built from success at the time of the call. Here success is still
            // true, so the !success bits (GateON, pulseEnable) are false and GateOFF is true.
            success &= m10IOState.WriteLine(4, 1, new[] { false /*!I404BiasHVMode*/     , false /*I404BiasInternal*/ , false                , !success                   , false                   , false                     , false /*EnableI404*/  , true }); //setup I404 front panel
            success &= m10IOState.WriteLine(4, 2, new[] { false /*!I404CalibrateEnable*/, false /*(CalibrateUp = 0)*/, !CalibrationModeFast , CalibrationModeSlow , CalibrationUpSlow , CalibrationDownSlow  , CalibrationUpFast , CalibrationDownFast }); //setup I404 calibration controls
            success &= m10IOState.WriteLine(4, 3, new[] { false /*!Start*/              , false /*Start*/            , false                , !success  /*GateON*/       , success   /*GateOFF*/     , true       /*Active*/   , false                 , !success  /*pulseEnable*/ }); //setup I404 pulse control

            // The rate starts above 50,000 so the loop always runs at least once.
            double countRate = 2500000;

            // Trace: a post rate of 30,000 keeps success true and ends the loop. A post rate of
            // 60,000 sets success false and the loop goes on; the next pass shows Fail and breaks.
            // A rate of exactly 50,000 fails the check yet also ends the loop.
            while (countRate > 50000) {
                m10IOState.digital.large_small = true;
                ts404TestComplete.Set();
                ts404GoForNext.WaitOne();

                var task_pre = TS_I404.ReadSlotAsync(1);
                // Wait(1000) returns false on timeout, and the && then skips reading Result. A
                // timeout or a false result counts as a failure.
                if (task_pre.Wait(1000) && task_pre.Result) {
                    countRate = m10IOState.digital.countrate_pre;
                    m10IOState.digital.large_small = false;
                    ts404TestComplete.Set();
                    ts404GoForNext.WaitOne();
                    var task_mid = TS_I404.ReadSlotAsync(1);
                    success &= task_mid.Wait(1000) && task_mid.Result;
                }
                else {
                    success = false;
                }

                try {
                    this.Invoke(new Action(() => {
                        GatesDataGrid.Rows[0].Cells[1].Style.BackColor = (success) ? Color.Lime : Color.Red;
                        GatesDataGrid.Rows[0].Cells[1].Value = (success) ? "Pass" : "Fail";
                    }));
                }
                catch {; }

                // Stops before the post read once any step has failed.
                if (!success)
                    break;

                var task_post = TS_I404.ReadSlotAsync(1);
                if (task_post.Wait(1000) && task_post.Result) {
                    countRate = m10IOState.digital.countrate_post;
                    success &= countRate < 50000;
                }
                else {
                    success = false;
                }
            }


            // turn everything back off when we're done
            m10IOState.digital.gate = false;
            m10IOState.digital.large_small = true;
            // These closing writes take the final success, so the GateON, GateOFF and pulseEnable
            // bits now follow the test outcome.
            success &= m10IOState.WriteLine(4, 1, new[] { false /*!I404BiasHVMode*/     , false /*I404BiasInternal*/ , false                , !success                   , false                   , false                     , false /*EnableI404*/  , true }); //setup I404 front panel
            success &= m10IOState.WriteLine(4, 2, new[] { false /*!I404CalibrateEnable*/, false /*(CalibrateUp = 0)*/, !CalibrationModeFast , CalibrationModeSlow , CalibrationUpSlow , CalibrationDownSlow  , CalibrationUpFast , CalibrationDownFast }); //setup I404 calibration controls
            success &= m10IOState.WriteLine(4, 3, new[] { false /*!Start*/              , false /*Start*/            , false                , !success   /*GateON*/      , success   /*GateOFF*/     , true       /*Active*/   , false                 , !success  /*pulseEnable*/ }); //setup I404 pulse control

            try {
                this.Invoke(new Action(() => {
                    // Row 1 is coloured from I404IOState's gate flag, not from success; the lamp
                    // takes its colour from success.
                    GatesDataGrid.Rows[1].Cells[1].Style.BackColor = I404IOState.digital.gate ? Color.Lime : Color.Red;
                    GatesDataGrid.Rows[1].Cells[1].Value = I404IOState.digital.gate ? "Pass" : "Fail";
                    GatesLED.OnColor = success ? Color.Lime : Color.Red;
                    GatesLED.Value = true;
                }));
            }
            catch {; }
        }

        /// <summary>
        /// Compares every calibration gain with inclusive limits. gain[i, j] goes to grid row j,
        /// column i+1, and column 0 is left alone. All work runs inside one synchronous Invoke, so
        /// success is final when the lamp is chosen.
        /// </summary>
        private void DoCalibrationCheckTest() {
            bool success = true;

            this.Invoke(new Action(() => {
                for (int i = 0; i < I404Calibration.gain.GetLength(0); ++i) {
                    for (int j = 0; j < I404Calibration.gain.GetLength(1); ++j) {
                        bool localSuccess = I404Calibration.gain[i, j] >= CalibrationCheck_LowTolerance && I404Calibration.gain[i, j] <= CalibrationCheck_HighTolerance;

                        CalibrationDataGrid.Rows[j].Cells[i + 1].Style.BackColor = (localSuccess) ? Color.Lime : Color.Red;
                        CalibrationDataGrid.Rows[j].Cells[i + 1].Value = string.Format("{0:E3}", I404Calibration.gain[i, j]);

                        success &= localSuccess;
                    }
                }
            }));
            if (success)
                this.Invoke(new Action(tsCalibrationCheckLedPass));
            else
                this.Invoke(new Action(tsCalibrationCheckLedFail));
        }

        /// <summary>
        /// Checks eight small-capacitor channels. The average must lie within the inclusive
        /// low..high limits and the noise must be at or below the tolerance. For example, an
        /// average in range with noise above the tolerance gives a lime average cell, a red noise
        /// cell and a failed lamp.
        /// </summary>
        private void DoZeroCurrentNoiseSmallCapTest() {
            bool success = true;

            for (int i = 0; i < 8; ++i) {
                SetDataGridRowViewPosition(ZeroCurrentSmallCapDataGrid, i);
                // Errors from the UI update are discarded, so the pass/fail below is still
                // computed from the same arrays.
                try {
                    this.Invoke(new Action(() => {
                        ZeroCurrentSmallCapDataGrid.Rows[i].Cells[1].Value = string.Format("{0:E3}", ZeroCurrentAvgSmallCap[i]);
                        ZeroCurrentSmallCapDataGrid.Rows[i].Cells[2].Value = string.Format("{0:E3}", ZeroCurrentNoiseSmallCap[i]);

                        ZeroCurrentSmallCapDataGrid.Rows[i].Cells[1].Style.BackColor = (ZeroCurrentAvgSmallCap[i] >= ZeroCurrentAverage_SmallCap_LowTolerance && ZeroCurrentAvgSmallCap[i] <= ZeroCurrentAverage_SmallCap_HighTolerance) ? Color.Lime : Color.Red;

                        ZeroCurrentSmallCapDataGrid.Rows[i].Cells[2].Style.BackColor =
                            (ZeroCurrentNoiseSmallCap[i] <= ZeroCurrentNoise_SmallCap_Tolerance) ? Color.Lime : Color.Red;
                    }));
                }
                catch {; }

                success &= ZeroCurrentAvgSmallCap[i] >= ZeroCurrentAverage_SmallCap_LowTolerance &&
                    ZeroCurrentAvgSmallCap[i] <= ZeroCurrentAverage_SmallCap_HighTolerance &&
                    ZeroCurrentNoiseSmallCap[i] <= ZeroCurrentNoise_SmallCap_Tolerance;
            }
            if (success)
                try { this.Invoke(new Action(tsZeroCurrentNoiseLedPass)); }
                catch { }
            else
                try { this.Invoke(new Action(tsZeroCurrentNoiseLedFail)); }
                catch { }
        }

        /// <summary>
        /// Large-capacitor counterpart using the BigCap arrays and limits; unlike the
        /// small-capacitor routine, its lamp Invoke is not wrapped in try/catch.
        /// </summary>
        private void DoZeroCurrentNoiseLargeCapTest() {
            bool success = true;

            for (int i = 0; i < 8; ++i) {
                SetDataGridRowViewPosition(ZeroCurrentLargeCapDataGrid, i);
                try {
                    this.Invoke(new Action(() => {
                        ZeroCurrentLargeCapDataGrid.Rows[i].Cells[1].Value = string.Format("{0:E3}", ZeroCurrentAvgBigCap[i]);
                        ZeroCurrentLargeCapDataGrid.Rows[i].Cells[2].Value = string.Format("{0:E3}", ZeroCurrentNoiseBigCap[i]);

                        ZeroCurrentLargeCapDataGrid.Rows[i].Cells[1].Style.BackColor = (ZeroCurrentAvgBigCap[i] >= ZeroCurrentAverage_BigCap_LowTolerance && ZeroCurrentAvgBigCap[i] <= ZeroCurrentAverage_BigCap_HighTolerance) ? Color.Lime : Color.Red;

                        ZeroCurrentLargeCapDataGrid.Rows[i].Cells[2].Style.BackColor =
                            (ZeroCurrentNoiseBigCap[i] <= ZeroCurrentNoise_BigCap_Tolerance) ? Color.Lime : Color.Red;
                    }));
                }
                catch {; }

                success &= ZeroCurrentAvgBigCap[i] >= ZeroCurrentAverage_BigCap_LowTolerance &&
                    ZeroCurrentAvgBigCap[i] <= ZeroCurrentAverage_BigCap_HighTolerance &&
                    ZeroCurrentNoiseBigCap[i] <= ZeroCurrentNoise_BigCap_Tolerance;
            }

            if (success)
                this.Invoke(new Action(tsZeroCurrentNoiseLedPass));
            else
                this.Invoke(new Action(tsZeroCurrentNoiseLedFail));
        }

        /// <summary>
        /// For each of eight channels, samples the small-capacitor average count rate and that
        /// channel's monitor voltage (volts[channel + 1], since volts[0] is the high-voltage
        /// reading) until both settle. It then checks the two means.
        /// </summary>
        private void DoExternalCalibrationSmallCapTest() {
            // external calibration test

            bool success = true;
            for (int i = 0; i < 2; ++i) {
                for (int j = 0; j < 4; ++j) {
                    SetDataGridRowViewPosition(ExternalCalibrationSmallCapDataGrid, (i * 4) + j);
                    this.Invoke(new Action(() => {
                        ExternalCalibrationSmallCapDataGrid.Rows[(i * 4) + j].Cells[2].Style.BackColor = Color.Yellow;
                        ExternalCalibrationSmallCapDataGrid.Rows[(i * 4) + j].Cells[3].Style.BackColor = Color.Yellow;
                    }));

                    // min starts at MaxValue and max at MinValue, so the first sample sets both.
                    statistics channelStats = new statistics();
                    double channelMin = Double.MaxValue;
                    double channelMax = Double.MinValue;
                    statistics monitorStats = new statistics();
                    double monitorMin = Double.MaxValue;
                    double monitorMax = Double.MinValue;

                    // Each sample waits until the channel's average rate is non-zero. At least 10
                    // samples are taken, and each one waits for a further acquisition cycle. A
                    // cancel ends the waits and the test.
                    for (int k = 0; k < 10 && !CancellationPending; ++k) {
                        while (!CancellationPending && m10IOState.averageCountRateSmallCap[(i * 4) + j] == 0.0) {
                            Thread.Sleep(10);
                        }
                        channelStats.newValue(m10IOState.averageCountRateSmallCap[(i * 4) + j]);
                        channelMin = Math.Min(channelMin, m10IOState.averageCountRateSmallCap[(i * 4) + j]);
                        channelMax = Math.Max(channelMax, m10IOState.averageCountRateSmallCap[(i * 4) + j]);
                        monitorStats.newValue(m10IOState.volts[(i * 4) + j + 1]);
                        monitorMin = Math.Min(monitorMin, m10IOState.volts[(i * 4) + j + 1]);
                        monitorMax = Math.Max(monitorMax, m10IOState.volts[(i * 4) + j + 1]);
                        Thread.Sleep(10);
                        ts404GoForNext.WaitOne();
                    }

                    // Sampling continues until the relative standard deviation is at most 0.1% for
                    // the count rate and 0.2% for the monitor voltage, or until the test is
                    // cancelled. There is no upper limit on the number of samples.
                    while (!CancellationPending && ((channelStats.standardDeviation() / channelStats.mean()) > 0.001 || (monitorStats.standardDeviation() / monitorStats.mean()) > 0.002)) {
                        while (!CancellationPending && m10IOState.averageCountRateSmallCap[(i * 4) + j] == 0.0) {
                            Thread.Sleep(10);
                        }
                        channelStats.newValue(m10IOState.averageCountRateSmallCap[(i * 4) + j]);
                        channelMin = Math.Min(channelMin, m10IOState.averageCountRateSmallCap[(i * 4) + j]);
                        channelMax = Math.Max(channelMax, m10IOState.averageCountRateSmallCap[(i * 4) + j]);
                        monitorStats.newValue(m10IOState.volts[(i * 4) + j + 1]);
                        monitorMin = Math.Min(monitorMin, m10IOState.volts[(i * 4) + j + 1]);
                        monitorMax = Math.Max(monitorMax, m10IOState.volts[(i * 4) + j + 1]);
                        Thread.Sleep(10);
                        ts404GoForNext.WaitOne();
                    }
                    if (CancellationPending)
                        return;

                    if (success && channelMin == 0.0) // try again to make sure we measured countrate > 0
                    {
                        return;
                    }

                    // The band is speedTestData[2,0] plus or minus an absolute tolerance, not a
                    // percentage. With 1000 and 50, a mean passes only strictly between 950 and
                    // 1050.
                    bool channelPass = channelStats.mean() > ConfigurationManager.I404Config.speedTestData[2, 0] - ExternalCalibration_SmallCap_Tolerance &&
                        channelStats.mean() < ConfigurationManager.I404Config.speedTestData[2, 0] + ExternalCalibration_SmallCap_Tolerance;

                    // The reference is the external readback the high-voltage test wrote in column
                    // 3 of row 2 + channel, so the -300 V row pairs with channel 0. The band uses
                    // the same full-scale and command tolerances as that test.
                    bool monitorPass = monitorStats.mean() >
                        HighVoltageDataGrid.Rows[2 + i * 4 + j].Cells[3].Value.ComponentParse<double>()
                        - (Math.Abs(HighVoltageDataGrid.Rows[2 + i * 4 + j].Cells[3].Value.ComponentParse<double>() * HV_External_FullScaleTolerance) + HV_External_CommandTolerance)
                        && monitorStats.mean() <
                        HighVoltageDataGrid.Rows[2 + i * 4 + j].Cells[3].Value.ComponentParse<double>()
                        + (Math.Abs(HighVoltageDataGrid.Rows[2 + i * 4 + j].Cells[3].Value.ComponentParse<double>() * HV_External_FullScaleTolerance) + HV_External_CommandTolerance);

                    this.Invoke(new Action(() => {
                        ExternalCalibrationSmallCapDataGrid.Rows[(i * 4) + j].Cells[2].Value = string.Format("{0:E4}", channelStats.mean());
                        ExternalCalibrationSmallCapDataGrid.Rows[(i * 4) + j].Cells[3].Value = string.Format("{0:F4}", monitorStats.mean());
                        ExternalCalibrationSmallCapDataGrid.Rows[(i * 4) + j].Cells[2].Style.BackColor = (channelPass) ? Color.Lime : Color.Red;
                        ExternalCalibrationSmallCapDataGrid.Rows[(i * 4) + j].Cells[3].Style.BackColor = (monitorPass) ? Color.Lime : Color.Red;
                    }));

                    // A channel passes only if both its count-rate and monitor checks pass.
                    success &= channelPass && monitorPass;
                }
            }
            if (success)
                this.Invoke(new Action(tsExternalCalibrationLedPass));
            else
                this.Invoke(new Action(tsExternalCalibrationLedFail));
        }

        /// <summary>
        /// Same sampling and settling procedure as the small-capacitor routine, but it reads
        /// averageCountRateLargeCap and compares against speedTestData[3,0]; its lamp Invoke is
        /// wrapped in try/catch.
        /// </summary>
        private void DoExternalCalibrationLargeCapTest() {
            // external calibration test

            bool success = true;
            for (int i = 0; i < 2; ++i) {
                for (int j = 0; j < 4; ++j) {
                    SetDataGridRowViewPosition(ExternalCalibrationLargeCapDataGrid, (i * 4) + j);
                    this.Invoke(new Action(() => {
                        ExternalCalibrationLargeCapDataGrid.Rows[(i * 4) + j].Cells[2].Style.BackColor = Color.Yellow;
                        ExternalCalibrationLargeCapDataGrid.Rows[(i * 4) + j].Cells[3].Style.BackColor = Color.Yellow;
                    }));

                    statistics channelStats = new statistics();
                    double channelMin = Double.MaxValue;
                    double channelMax = Double.MinValue;
                    statistics monitorStats = new statistics();
                    double monitorMin = Double.MaxValue;
                    double monitorMax = Double.MinValue;

                    for (int k = 0; k < 10 && !CancellationPending; ++k) {
                        while (!CancellationPending && m10IOState.averageCountRateLargeCap[(i * 4) + j] == 0.0) {
                            Thread.Sleep(10);
                        }
                        channelStats.newValue(m10IOState.averageCountRateLargeCap[(i * 4) + j]);
                        channelMin = Math.Min(channelMin, m10IOState.averageCountRateLargeCap[(i * 4) + j]);
                        channelMax = Math.Max(channelMax, m10IOState.averageCountRateLargeCap[(i * 4) + j]);
                        monitorStats.newValue(m10IOState.volts[(i * 4) + j + 1]);
                        monitorMin = Math.Min(monitorMin, m10IOState.volts[(i * 4) + j + 1]);
                        monitorMax = Math.Max(monitorMax, m10IOState.volts[(i * 4) + j + 1]);
                        Thread.Sleep(10);
                        ts404GoForNext.WaitOne();
                    }

                    while (!CancellationPending && ((channelStats.standardDeviation() / channelStats.mean()) > 0.001 || (monitorStats.standardDeviation() / monitorStats.mean()) > 0.002)) {
                        while (!CancellationPending && m10IOState.averageCountRateLargeCap[(i * 4) + j] == 0.0) {
                            Thread.Sleep(10);
                        }
                        channelStats.newValue(m10IOState.averageCountRateLargeCap[(i * 4) + j]);
                        channelMin = Math.Min(channelMin, m10IOState.averageCountRateLargeCap[(i * 4) + j]);
                        channelMax = Math.Max(channelMax, m10IOState.averageCountRateLargeCap[(i * 4) + j]);
                        monitorStats.newValue(m10IOState.volts[(i * 4) + j + 1]);
                        monitorMin = Math.Min(monitorMin, m10IOState.volts[(i * 4) + j + 1]);
                        monitorMax = Math.Max(monitorMax, m10IOState.volts[(i * 4) + j + 1]);
                        Thread.Sleep(10);
                        ts404GoForNext.WaitOne();
                    }
                    if (CancellationPending)
                        return;

                    if (success && channelMin == 0.0) // try again to make sure we measured countrate > 0
                    {
                        return;
                    }

                    // Exclusive band around speedTestData[3,0], with the tolerance written in this
                    // expression.
                    bool channelPass = channelStats.mean() >
                        ConfigurationManager.I404Config.speedTestData[3, 0] - ExternalCalibration_SmallCap_Tolerance &&
                        channelStats.mean() < ConfigurationManager.I404Config.speedTestData[3, 0] + ExternalCalibration_SmallCap_Tolerance;

                    bool monitorPass = monitorStats.mean() >
                        HighVoltageDataGrid.Rows[2 + i * 4 + j].Cells[3].Value.ComponentParse<double>()
                        - (Math.Abs(HighVoltageDataGrid.Rows[2 + i * 4 + j].Cells[3].Value.ComponentParse<double>() * HV_External_FullScaleTolerance) + HV_External_CommandTolerance)
                        && monitorStats.mean() <
                        HighVoltageDataGrid.Rows[2 + i * 4 + j].Cells[3].Value.ComponentParse<double>()
                        + (Math.Abs(HighVoltageDataGrid.Rows[2 + i * 4 + j].Cells[3].Value.ComponentParse<double>() * HV_External_FullScaleTolerance) + HV_External_CommandTolerance);

                    this.Invoke(new Action(() => {
                        ExternalCalibrationLargeCapDataGrid.Rows[(i * 4) + j].Cells[2].Value = string.Format("{0:E4}", channelStats.mean());
                        ExternalCalibrationLargeCapDataGrid.Rows[(i * 4) + j].Cells[3].Value = string.Format("{0:F4}", monitorStats.mean());
                        ExternalCalibrationLargeCapDataGrid.Rows[(i * 4) + j].Cells[2].Style.BackColor = (channelPass) ? Color.Lime : Color.Red;
                        ExternalCalibrationLargeCapDataGrid.Rows[(i * 4) + j].Cells[3].Style.BackColor = (monitorPass) ? Color.Lime : Color.Red;
                    }));

                    success &= channelPass && monitorPass;
                }
            }
            // Any exception thrown by the lamp Invoke is discarded.
            if (success)
                try { this.Invoke(new Action(tsExternalCalibrationLedPass)); }
                catch { }
            else
                try { this.Invoke(new Action(tsExternalCalibrationLedFail)); }
                catch { }
        }

        #endregion
    };
};
