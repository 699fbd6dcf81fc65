/*
 * Runs two capacitor-based checks of an I200 board driven by a Keithley238 source, then reports
 * them on graphs, on an LED and as CSV text. RunZeroCurrentNoise sources zero current, takes 100
 * paced samples per capacitor and scores each channel's mean and rms against limits.
 * RunExternalCalibration sources a fixed current, takes 60 unpaced samples per channel on each
 * capacitor and scores each mean against a tolerance around that current. Both block with
 * Thread.Sleep, poll _Cancel between steps, and pass graph and LED changes to BeginInvokeSafe,
 * whose delegates draw through the shared PlotAgainstLimits helper.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_I200BoardTester : VALBEZABoardTester
    {
        /// <summary>
        /// Samples with zero current sourced, first on capacitor 0 and then on capacitor 1. A
        /// channel fails when its rms noise reaches its tolerance or its mean falls outside the
        /// open low-to-high window. Returns None on a pass and TestFail if any channel fails.
        /// Returns Cancelled, CommsError or KeithleyError at the first step that stops the run;
        /// such an early return leaves the LED yellow and does not set ZeroCurrentNoisePass.
        /// </summary>
        private VALBEZA_I200BoardTester.TestErrors RunZeroCurrentNoise()
        {
            bool testPass = true;
            // True only when both capacitor jumpers are set; in that case the big-cap run below
            // scales channel 1's limits.
            bool jumper = (I200.value.jumper.capacitor1 && I200.value.jumper.capacitor2);
            float maxmin;

            InitializeZeroCurrentNoise();

            #region Setup the Keithley

            // The source is set to 0 before any sampling, so both capacitor runs see zero input;
            // the one-second sleep lets it settle before the first reading.
            keithley.Mode = Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
            keithley.SourceLevel = 0;
            if (!keithley.Run())
            {
                return TestErrors.KeithleyError;
            }
            Thread.Sleep(1000);

            #endregion Setup the Keithley

            if (_Cancel) { return TestErrors.Cancelled; }

            BeginInvokeSafe(delegate()
            {
                ZeroCurrentNoiseLED.OnColor = Color.Yellow;
                ZeroCurrentNoiseLED.Value = true;
            });
            // Both strings restart empty on each run and then grow in step, one header column per
            // data column, each ending in a comma.
            ZeroCurrentNoiseHeaderString = "";
            ZeroCurrentNoiseDataString = "";
            
            #region Small Cap Test

            // Unlike the calibration test, the mux is set once, to -1, and both channels are then
            // read from the same samples.
            if (SetTestMux(-1) != TestErrors.None)
            {
                return TestErrors.CommsError;
            }

            if (_Cancel) { return TestErrors.Cancelled; }
            bool smallCapTestPass = true;
            BeginInvokeSafe(delegate()
                {
                    this.ZeroCurrentNoiseSmallCapGraph.CaptionBackColor = Color.Yellow;
                });

            if (!SetI200Capacitor(0)) // 0 = Cap "A" = Small Cap
            {
                return TestErrors.CommsError;
            }
            if (!SetI200Period(0.1f))    // 0.1 second period
            {
                return TestErrors.CommsError;
            }

            if (_Cancel) { return TestErrors.Cancelled; }

            // Short pause after changing capacitor and period, before the first sample is
            // collected.
            Thread.Sleep(100);

            // 100 samples with a 100 ms sleep after each, so each capacitor run takes at least
            // about 10 seconds.
            int samples = 100;
            VALBEZA_I200Board.DeviceDataOut[] values = new VALBEZA_I200Board.DeviceDataOut[samples];
            for (int i = 0; (i < samples); i++)
            {
                if (_Cancel) { return TestErrors.Cancelled; }
                if (!CollectI200IOSample())
                {
                    return TestErrors.CommsError;
                }
                // I200IOState holds the latest reading once CollectI200IOSample succeeds, so it is
                // stored here before the next collect updates it.
                values[i] = I200IOState;
                Thread.Sleep(100);
            }
            ZeroCurrentNoiseSmallCap = new double[2];
            ZeroCurrentAvgSmallCap = new double[2];
            for (int chan = 0; (chan < 2); chan++)
            {
                if (_Cancel) { return TestErrors.Cancelled; }
                double[] samVal = new double[samples];
                for (int i = 0; (i < samples); i++)
                {
                    // Each value is the channel's reading divided by that sample's own time field.
                    samVal[i] = values[i].data[chan] / values[i].time;
                }
                // The rms of the 100 values is stored as the noise figure and their mean as the
                // average; both are kept per channel for the plot and the CSV text.
                ZeroCurrentNoiseSmallCap[chan] = new statistics(samVal).rms();
                ZeroCurrentAvgSmallCap[chan] = new statistics(samVal).mean();
                ZeroCurrentNoiseHeaderString += "ZeroCurrent_SmallCap_Channel" + (chan + 1).ToString() + "_Avg,";
                // E5 writes five decimals in scientific form; for example, 8.33e-08 becomes
                // 8.33000E-008.
                ZeroCurrentNoiseDataString += ZeroCurrentAvgSmallCap[chan].ToString("E5") + ",";
                ZeroCurrentNoiseHeaderString += "ZeroCurrent_SmallCap_Channel" + (chan + 1).ToString() + "_Noise,";
                ZeroCurrentNoiseDataString += ZeroCurrentNoiseSmallCap[chan].ToString("E5") + ",";
                // A failing channel fails this capacitor and the whole test, but the loop still
                // scores the other channel. The comparisons are inclusive, so a mean exactly equal
                // to either limit fails; with limits of -1e-12 and 1e-12, a mean of 1e-12 fails.
                if (ZeroCurrentNoiseSmallCap[chan] >= ZeroCurrentNoise_SmallCap_Tolerance ||
                   ZeroCurrentAvgSmallCap[chan] <= ZeroCurrentAverage_SmallCap_LowTolerance ||
                   ZeroCurrentAvgSmallCap[chan] >= ZeroCurrentAverage_SmallCap_HighTolerance)
                {
                    smallCapTestPass = false;
                    testPass = false;
                }
            }

            ZeroCurrentNoiseHeaderString += "ZeroCurrent_SmallCap_Result,";
            ZeroCurrentNoiseDataString += (smallCapTestPass ? "PASS," : "FAIL,");

            BeginInvokeSafe(delegate()
            {
                // smallCapTestPass does not change after this point, so the queued delegate draws
                // the verdict computed above.
                UpdateSmallCapZeroCurrentNoisePlot(ZeroCurrentNoiseSmallCap, ZeroCurrentAvgSmallCap, smallCapTestPass);
            });

            #endregion Small Cap Test

            #region Big Cap Test

            bool bigCapTestPass = true;
            BeginInvokeSafe(delegate()
            {
                this.ZeroCurrentNoiseBigCapGraph.CaptionBackColor = Color.Yellow;
            });

            if (!SetI200Capacitor(1)) // 1 = Cap "B" = Big Cap
            {
                return TestErrors.CommsError;
            }
            if (!SetI200Period(0.1f))    // 0.1 second period
            {
                return TestErrors.CommsError;
            }

            if (_Cancel) { return TestErrors.Cancelled; }

            Thread.Sleep(100);

            // A fresh array keeps the big-cap samples apart from the small-cap ones.
            values = new VALBEZA_I200Board.DeviceDataOut[samples];
            for (int i = 0; (i < samples); i++)
            {
                if (_Cancel) { return TestErrors.Cancelled; }
                if (!CollectI200IOSample())
                {
                    return TestErrors.CommsError;
                }
                values[i] = I200IOState;
                Thread.Sleep(100);
            }
            ZeroCurrentNoiseBigCap = new double[2];
            ZeroCurrentAvgBigCap = new double[2];
            for (int chan = 0; (chan < 2); chan++)
            {
                if (_Cancel) { return TestErrors.Cancelled; }
                double[] samVal = new double[samples];
                for (int i = 0; (i < samples); i++)
                {
                    samVal[i] = values[i].data[chan] / values[i].time;
                }
                ZeroCurrentNoiseBigCap[chan] = new statistics(samVal).rms();
                ZeroCurrentAvgBigCap[chan] = new statistics(samVal).mean();
                ZeroCurrentNoiseHeaderString += "ZeroCurrent_BigCap_Channel" + (chan + 1).ToString() + "_Avg,";
                ZeroCurrentNoiseDataString += ZeroCurrentAvgBigCap[chan].ToString("E5") + ",";
                ZeroCurrentNoiseHeaderString += "ZeroCurrent_BigCap_Channel" + (chan + 1).ToString() + "_Noise,";
                ZeroCurrentNoiseDataString += ZeroCurrentNoiseBigCap[chan].ToString("E5") + ",";
                // With both jumpers set, channel 1 (index 0) has all three big-cap limits
                // multiplied by 100; a noise tolerance of 2e-12, for example, becomes 2e-10, and
                // the low limit is scaled as well. In every other case the factor is 1.
                maxmin = ((jumper && (chan == 0)) ? 100 : 1);
                if (ZeroCurrentNoiseBigCap[chan] >= maxmin * ZeroCurrentNoise_BigCap_Tolerance ||
                   ZeroCurrentAvgBigCap[chan] >= maxmin * ZeroCurrentAverage_BigCap_HighTolerance ||
                   ZeroCurrentAvgBigCap[chan] <= maxmin * ZeroCurrentAverage_BigCap_LowTolerance)
                {
                    bigCapTestPass = false;
                    testPass = false;
                }
            }

            ZeroCurrentNoiseHeaderString += "ZeroCurrent_BigCap_Result,";
            ZeroCurrentNoiseDataString += (bigCapTestPass ? "PASS," : "FAIL,");

            BeginInvokeSafe(delegate()
            {
                UpdateBigCapZeroCurrentNoisePlot(ZeroCurrentNoiseBigCap, ZeroCurrentAvgBigCap, bigCapTestPass);
            });

            #endregion Big Cap Test

            // This line is only reached when both capacitor runs complete; here the LED changes
            // from yellow to lime or red.
            ZeroCurrentNoisePass = testPass;
            if (testPass)
            {
                BeginInvokeSafe(delegate()
                {
                    ZeroCurrentNoiseLED.OnColor = Color.Lime;
                });
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(delegate()
                {
                    ZeroCurrentNoiseLED.OnColor = Color.Red;
                });
                return TestErrors.TestFail;
            }
        } // RunZeroCurrentNoise


        /// <summary>
        /// Sources a fixed current and checks that each channel's mean reading per unit time lies
        /// within a tolerance of that current. It runs on capacitor 0 with period 0.001, then on
        /// capacitor 1 with period 0.1. Unlike the zero-current test, it selects each channel on
        /// the mux before sampling it and takes 60 samples with no pause between them. Returns the
        /// same codes as RunZeroCurrentNoise, and early returns likewise leave the LED yellow and
        /// ExternalCalibrationPass not set.
        /// </summary>
        private VALBEZA_I200BoardTester.TestErrors RunExternalCalibration()
        {
            bool testPass = true;
            // When both jumpers are set, the big-cap run skips channel 1 (index 0).
            bool jumper = (I200.value.jumper.capacitor1 && I200.value.jumper.capacitor2);
            float calVal;
            int samples;

            InitializeExternalCalibration();

            BeginInvokeSafe(delegate()
            {
                ExternalCalibrationLED.OnColor = Color.Yellow;
                ExternalCalibrationLED.Value = true;
            });

            if (_Cancel) { return TestErrors.Cancelled; }

            ExternalCalibrationHeaderString = "";
            ExternalCalibrationDataString = "";

            #region Small Cap Test

            bool smallCapTestPass = true;
            BeginInvokeSafe(delegate()
            {
                this.ExternalCalibrationSmallCapGraph.CaptionBackColor = Color.Yellow;
            });

            if (!SetI200Capacitor(0)) // 0 = Cap "A" = Small Cap
            {
                return TestErrors.CommsError;
            }

            // calVal first holds the period and is then reassigned to the source current, so the
            // comparisons below use the current and not the period.
            calVal = 0.001f;
            if (!SetI200Period(calVal))
            {
                return TestErrors.CommsError;
            }

            if (_Cancel) { return TestErrors.Cancelled; }

            calVal = 8.33e-08f;
            keithley.Mode = Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
            keithley.SourceLevel = calVal;
            if (!keithley.Run())
            {
                return TestErrors.KeithleyError;
            }
            Thread.Sleep(100);

            samples = 60;
            ExternalCalibrationAvgSmallCap = new double[2];
            List<double[]> SmallCapExtCalAllTestData = new List<double[]>();
            for (int chan = 0; (chan < 2); chan++)
            {
                if (_Cancel) { return TestErrors.Cancelled; }
                // Each channel is routed on the mux in turn, and only that channel's data element
                // is taken from its samples.
                if (SetTestMux(chan) != TestErrors.None)
                {
                    return TestErrors.CommsError;
                }
                // 500 ms settle after switching the mux; the big-cap run waits 200 ms instead.
                Thread.Sleep(500);
                VALBEZA_I200Board.DeviceDataOut[] values = new VALBEZA_I200Board.DeviceDataOut[samples];
                for (int i = 0; (i < samples); i++)
                {
                    if (_Cancel) { return TestErrors.Cancelled; }
                    if (!CollectI200IOSample())
                    {
                        return TestErrors.CommsError;
                    }
                    values[i] = I200IOState;
                }
                double[] smallCapTmp = new double[samples];
                for (int i = 0; (i < samples); i++)
                {
                    smallCapTmp[i] = values[i].data[chan] / values[i].time;
                }
                SmallCapExtCalAllTestData.Add(smallCapTmp);
                ExternalCalibrationAvgSmallCap[chan] = new statistics(smallCapTmp).mean();
                ExternalCalibrationHeaderString += "ExternalCalibration_SmallCap_500nA_Channel" + (chan + 1).ToString() + "_Avg,";
                ExternalCalibrationDataString += ExternalCalibrationAvgSmallCap[chan].ToString("E5") + ",";
                // The mean must lie within the tolerance of the 83.3 nA source. With a tolerance
                // of 5e-9, a mean of 8.0e-8 differs by 3.3e-9 and passes, while 7.7e-8 differs by
                // 6.3e-9 and fails. The float calVal is widened to double here, so it is not
                // exactly 8.33e-08.
                if (Math.Abs(calVal - ExternalCalibrationAvgSmallCap[chan]) > ExternalCalibration_SmallCap_Tolerance)
                {
                    smallCapTestPass = false;
                    testPass = false;
                }
            }
            ExternalCalibrationHeaderString += "ExternalCalibration_SmallCap_Result,";
            ExternalCalibrationDataString += (smallCapTestPass ? "PASS," : "FAIL,");

            BeginInvokeSafe(delegate()
            {
                UpdateSmallCapExternalCalibrationPlot(ExternalCalibrationAvgSmallCap, smallCapTestPass);
            });

            #endregion Small Cap Test

            #region Big Cap Test

            bool bigCapTestPass = true;
            BeginInvokeSafe(delegate()
            {
                this.ExternalCalibrationBigCapGraph.CaptionBackColor = Color.Yellow;
            });

            if (_Cancel) { return TestErrors.Cancelled; }

            if (!SetI200Capacitor(1)) // 1 = Cap "B" = Big Cap
            {
                return TestErrors.CommsError;
            }

            calVal = 0.1f;
            if (!SetI200Period(calVal))
            {
                return TestErrors.CommsError;
            }

            if (_Cancel) { return TestErrors.Cancelled; }

            calVal = 8.33e-08f;
            keithley.Mode = Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
            keithley.SourceLevel = calVal;
            if (!keithley.Run())
            {
                return TestErrors.KeithleyError;
            }
            Thread.Sleep(100);

            if (_Cancel) { return TestErrors.Cancelled; }

            samples = 60;
            ExternalCalibrationAvgBigCap = new double[2];
            List<double[]> BigCapExtCalAllTestData = new List<double[]>();
            // Starting at index 1 when both jumpers are set leaves ExternalCalibrationAvgBigCap[0]
            // at its default of 0. The plot then shows 0 for channel 1, no CSV column is written
            // for it, and it takes no part in the verdict.
            for (int chan = (jumper ? 1 : 0); (chan < 2); chan++)
            {
                if (_Cancel) { return TestErrors.Cancelled; }
                if (SetTestMux(chan) != TestErrors.None)
                {
                    return TestErrors.CommsError;
                }
                if (_Cancel) { return TestErrors.Cancelled; }
                Thread.Sleep(200);
                VALBEZA_I200Board.DeviceDataOut[] values = new VALBEZA_I200Board.DeviceDataOut[samples];
                for (int i = 0; (i < samples); i++)
                {
                    if (_Cancel) { return TestErrors.Cancelled; }
                    if (!CollectI200IOSample())
                    {
                        return TestErrors.CommsError;
                    }
                    values[i] = I200IOState;
                }
                double[] bigCapTmp = new double[samples];
                for (int i = 0; (i < samples); i++)
                {
                    bigCapTmp[i] = values[i].data[chan] / values[i].time;
                }
                BigCapExtCalAllTestData.Add(bigCapTmp);
                ExternalCalibrationAvgBigCap[chan] = new statistics(bigCapTmp).mean();
                ExternalCalibrationHeaderString += "ExternalCalibration_BigCap_500nA_Channel" + (chan + 1).ToString() + "_Avg,";
                ExternalCalibrationDataString += ExternalCalibrationAvgBigCap[chan].ToString("E5") + ",";
                if (Math.Abs(calVal - ExternalCalibrationAvgBigCap[chan]) > ExternalCalibration_BigCap_Tolerance)
                {
                    bigCapTestPass = false;
                    testPass = false;
                }
            }

            ExternalCalibrationHeaderString += "ExternalCalibration_BigCap_Result,";
            ExternalCalibrationDataString += (bigCapTestPass ? "PASS," : "FAIL,");

            BeginInvokeSafe(delegate()
            {
                UpdateBigCapExternalCalibrationPlot(ExternalCalibrationAvgBigCap, bigCapTestPass);
            });

            #endregion Big Cap Test

            ExternalCalibrationPass = testPass;
            if (testPass)
            {
                BeginInvokeSafe(delegate()
                {
                    ExternalCalibrationLED.OnColor = Color.Lime;
                });
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe(delegate()
                {
                    ExternalCalibrationLED.OnColor = Color.Red;
                });
                return TestErrors.TestFail;
            }
        } // RunExternalCalibration

        /// <summary>The tests the individual buttons run, numbered as RunTest numbers them.</summary>
        private enum TestIDs { ZeroCurrentNoise = 6, ExternalCalibration = 7, I200ResetSettle = 8 }

        // Each channel's result (x = channel 1, 2) against its limit lines; the caption shows the verdict.
        private void PlotAgainstLimits(NationalInstruments.UI.WindowsForms.ScatterGraph graph, bool pass, NationalInstruments.UI.ScatterPlot data, double[] values,
            NationalInstruments.UI.ScatterPlot high, double highLimit, NationalInstruments.UI.ScatterPlot low, double lowLimit)
        {
            // x positions are 1-based channel numbers, so two values plot at x = 1 and x = 2.
            double[] channels = new double[values.Length];
            for (int i = 0; i < values.Length; i++)
                channels[i] = i + 1;
            data.PlotXY(channels, values);
            // Each limit is a flat line from x = 1 to x = values.Length, which with two channels
            // spans 1 to 2.
            high.PlotXY(new double[] { 1, values.Length }, new double[] { highLimit, highLimit });
            low.PlotXY(new double[] { 1, values.Length }, new double[] { lowLimit, lowLimit });
            // The caption is set on every call, so when two data sets share a graph the last
            // call's pass value stands; the callers below pass the same value both times.
            graph.CaptionBackColor = pass ? Color.Lime : Color.Red;
        }

        private void UpdateSmallCapZeroCurrentNoisePlot(double[] noise, double[] average, bool pass)
        {
            // Noise is drawn against a floor of 0 and its tolerance, and the mean against its low
            // and high limits, both on the same graph.
            PlotAgainstLimits(ZeroCurrentNoiseSmallCapGraph, pass, ZeroCurrentNoiseSmallCapDataPlot, noise, ZeroCurrentNoiseSmallCapLimitHighPlot, ZeroCurrentNoise_SmallCap_Tolerance, ZeroCurrentNoiseSmallCapLimitLowPlot, 0);
            PlotAgainstLimits(ZeroCurrentNoiseSmallCapGraph, pass, ZeroCurrentAverageSmallCapDataPlot, average, ZeroCurrentAverageSmallCapLimitHighPlot, ZeroCurrentAverage_SmallCap_HighTolerance, ZeroCurrentAverageSmallCapLimitLowPlot, ZeroCurrentAverage_SmallCap_LowTolerance);
        }

        private void UpdateBigCapZeroCurrentNoisePlot(double[] noise, double[] average, bool pass)
        {
            PlotAgainstLimits(ZeroCurrentNoiseBigCapGraph, pass, ZeroCurrentNoiseBigCapDataPlot, noise, ZeroCurrentNoiseBigCapLimitHighPlot, ZeroCurrentNoise_BigCap_Tolerance, ZeroCurrentNoiseBigCapLimitLowPlot, 0);
            PlotAgainstLimits(ZeroCurrentNoiseBigCapGraph, pass, ZeroCurrentAverageBigCapDataPlot, average, ZeroCurrentAverageBigCapLimitHighPlot, ZeroCurrentAverage_BigCap_HighTolerance, ZeroCurrentAverageBigCapLimitLowPlot, ZeroCurrentAverage_BigCap_LowTolerance);
        }

        // The external calibration sources 83.3 nA.
        private void UpdateSmallCapExternalCalibrationPlot(double[] average, bool pass)
        {
            // The limit lines sit at the source current plus and minus the tolerance, the same
            // band RunExternalCalibration tests against.
            PlotAgainstLimits(ExternalCalibrationSmallCapGraph, pass, ExternalCalibrationSmallCapDataPlot, average, ExternalCalibrationSmallCapLimitHighPlot, 8.33e-08 + ExternalCalibration_SmallCap_Tolerance, ExternalCalibrationSmallCapLimitLowPlot, 8.33e-08 - ExternalCalibration_SmallCap_Tolerance);
        }

        private void UpdateBigCapExternalCalibrationPlot(double[] average, bool pass)
        {
            PlotAgainstLimits(ExternalCalibrationBigCapGraph, pass, ExternalCalibrationBigCapDataPlot, average, ExternalCalibrationBigCapLimitHighPlot, 8.33e-08 + ExternalCalibration_BigCap_Tolerance, ExternalCalibrationBigCapLimitLowPlot, 8.33e-08 - ExternalCalibration_BigCap_Tolerance);
        }

        private void EditAcceptanceCriteriaFile_Click(object sender, EventArgs e)
        {
            // Process.Start with a file path opens the file in whatever program is registered for
            // its type.
            System.Diagnostics.Process.Start(PSI.PSIApp.TestParametersIniFile);
        }
        private void RunZeroCurrentNoiseButton_Click(object sender, EventArgs e)
        {
            // The enum value is cast to the plain test number that RunIndividualTest takes.
            RunIndividualTest((int)TestIDs.ZeroCurrentNoise);
        }

        private void RunExternalCalibrationButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest((int)TestIDs.ExternalCalibration);
        }

        private void RunResetSettleButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest((int)TestIDs.I200ResetSettle);
        }

        private void VALBEZA_I200BoardTester_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on every visibility change, both showing and hiding, and resets the form only
            // when no serial number has been entered, so an entry in progress keeps its state.
            if (this.SerialNumberInput.Text == "")
            {
                Reset();
            }
        }

        //Overridden dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    } // VALBEZA_I200BoardTester

} // PrivoVan.PSI.Boards.Test
