/*
 * Runs three capacitor-based checks on the I3200 board: zero-current noise, per-channel offset and
 * external calibration. Each method measures capacitor 0 (small cap) and then capacitor 1 (big
 * cap). For each one it sets the ADC period with SetI3200Period, gathers samples through
 * CollectI3200IOSample and reads each result from i3200IOState. Each channel value is data divided
 * by time, and it is checked against a tolerance. The method appends CSV-style header and data
 * strings, colours its graph captions and LED, and returns a TestErrors value. RunOffset fills
 * OffsetSmallCap and OffsetBigCap, which RunExternalCalibration subtracts, so offset should run
 * first; _Cancel is polled between hardware steps throughout.
 */
namespace PrivoVan.PSI.Boards.Test {
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using PrivoVan.Screen_Controls;
    
    
    public partial class VALBEZA_I3200BoardTester : VALBEZABoardTester {
        
        /// <summary>
        /// Samples all 32 channels together, 20 samples per capacitor taken 100 ms apart. For each
        /// channel it computes the mean and the RMS of the 20 rates, and the channel fails if
        /// either exceeds its tolerance. Any early return (cancel, comms) leaves the LED yellow,
        /// the strings partly built and ZeroCurrentNoisePass unchanged.
        /// </summary>
        private TestErrors RunZeroCurrentNoise()
        {
            // success is the overall verdict across both capacitors and drives the LED;
            // smallCapSuccess and bigCapSuccess only colour their own graph captions.
            bool success = true;
            
            // configure device for ZeroCurrentNoise test	
            InitializeZeroCurrentNoise();
            // Cancellation is checked after every hardware step and inside every sampling loop, so
            // a cancel takes effect within at most one sample.
            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            // Yellow with Value true marks the test as running; the end of the method switches
            // OnColor to Lime or Red and leaves Value on.
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.ZeroCurrentNoiseLED.OnColor = System.Drawing.Color.Yellow;
                this.ZeroCurrentNoiseLED.Value = true;
            }));

            // Both strings are cleared on each run and then grow in step, one header name for
            // every data value, so they form one matching CSV header and row.
            ZeroCurrentNoiseHeaderString = "";
            ZeroCurrentNoiseDataString = "";

            // This test sets the mux once with -1 and reads every channel from the same samples,
            // unlike the other two tests, which set the mux to each channel 0–31 in turn. Any
            // non-None result is reported as CommsError.
            if (SetTestMux(-1) != TestErrors.None)
            {
                return TestErrors.CommsError;
            }
            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            // Make sure the small cap is selected
            bool smallCapSuccess = true;

            // Capacitor 0 is the small-cap setting and 1 the big-cap setting, in all three tests.
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.ZeroCurrentNoiseSmallCapGraph.CaptionBackColor = System.Drawing.Color.Yellow;
            }));

            // Small Cap measurements
            if (!SetI3200Capacitor(0))
            {
                return TestErrors.CommsError;
            }

            // This test uses period 1 for both capacitors and does not depend on rev3, unlike
            // RunOffset and RunExternalCalibration.
            if (!SetI3200Period(1))
            {
                return TestErrors.CommsError;
            }

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            // Waits 100 ms after reconfiguring before the first sample is read.
            Thread.Sleep(100);

            // get some data
            int NumOfSamplesToAverage = 20;

            // Holds one DeviceDataOut per sample, taken from i3200IOState right after each
            // successful CollectI3200IOSample call.
            VALBEZA_I3200Board.DeviceDataOut[] ZeroCurrentNoise_SmallCap_dataOut = new VALBEZA_I3200Board.DeviceDataOut[NumOfSamplesToAverage];

            for (int i = 0; i < NumOfSamplesToAverage; i++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                if (!CollectI3200IOSample())
                {
                    return TestErrors.CommsError;
                }
                ZeroCurrentNoise_SmallCap_dataOut[i] = this.i3200IOState;
                Thread.Sleep(100);
            }

            // Both result arrays are replaced on every run and hold one value per channel, indexed
            // 0–31.
            ZeroCurrentNoiseSmallCap = new double[32];
            ZeroCurrentAvgSmallCap = new double[32];

            double maxMean = 0;
            double maxNoise = 0;
            MethodInvoker safeCall = null;

            for (var x = 0; x < 32; x++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                double[] samples = new double[NumOfSamplesToAverage];

                for (int i = 0; i < NumOfSamplesToAverage; i++)
                {
                    // Dividing each channel's raw data by that sample's time value normalises it,
                    // so samples taken over different times can be compared and averaged.
                    samples[i] = ZeroCurrentNoise_SmallCap_dataOut[i].data[x] / ZeroCurrentNoise_SmallCap_dataOut[i].time;
                }
                // The noise figure is statistics.rms() and the average is statistics.mean(), both
                // taken over the same 20 normalised samples of channel x.
                ZeroCurrentNoiseSmallCap[x] = new statistics(samples).rms();
                ZeroCurrentAvgSmallCap[x] = new statistics(samples).mean();
                maxMean = Math.Max(maxMean, Math.Abs(ZeroCurrentAvgSmallCap[x]));
                maxNoise = Math.Max(maxNoise, Math.Abs(ZeroCurrentNoiseSmallCap[x]));
                
                // Channel names are 1-based (x = 0 gives Channel1). Each channel adds an Avg
                // column and then a Noise column, formatted in scientific notation with five
                // decimals (E5).
                ZeroCurrentNoiseHeaderString += "ZeroCurrent_SmallCap_Channel" + (x + 1).ToString() + "_Avg,";
                ZeroCurrentNoiseDataString += String.Format("{0:E5}", ZeroCurrentAvgSmallCap[x]) + ",";
                ZeroCurrentNoiseHeaderString += "ZeroCurrent_SmallCap_Channel" + (x + 1).ToString() + "_Noise,";
                ZeroCurrentNoiseDataString += String.Format("{0:E5}", ZeroCurrentNoiseSmallCap[x]) + ",";

                // A channel fails if either its absolute noise or its absolute mean exceeds the
                // small-cap tolerance. A failure does not stop the loop, so all 32 channels are
                // still measured and logged.
                if ((Math.Abs(ZeroCurrentNoiseSmallCap[x]) > ZeroCurrentNoise_SmallCap_Tolerance) || (Math.Abs(ZeroCurrentAvgSmallCap[x]) > ZeroCurrentAverage_SmallCap_Tolerance))
                {
                    smallCapSuccess = false;
                    success = false;
                }

                    if (safeCall == null)
                    safeCall = delegate()
                    {
                    };
                BeginInvokeSafe(safeCall);
            }

            // The PASS/FAIL column follows the 64 small-cap channel columns.
            ZeroCurrentNoiseHeaderString += "ZeroCurrent_SmallCap_Result,";
            ZeroCurrentNoiseDataString += smallCapSuccess ? "PASS," : "FAIL,";

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // The caption colour is read from smallCapSuccess, which no longer changes after
                // the channel loop, so it shows the final small-cap verdict.
                this.ZeroCurrentNoiseSmallCapGraph.CaptionBackColor = smallCapSuccess ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            }));

            // Now to Big Cap measurements
            bool bigCapSuccess = true;
            // The big-cap pass repeats the small-cap steps with capacitor 1 and its own
            // tolerances, appending after the small-cap columns in the same strings.
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.ZeroCurrentNoiseBigCapGraph.CaptionBackColor = System.Drawing.Color.Yellow;
            }));

            // Big Cap measurements
            if (!SetI3200Capacitor(1))
            {
                return TestErrors.CommsError;
            }

            if (!SetI3200Period(1))
            {
                return TestErrors.CommsError;
            }

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
            Thread.Sleep(100);

            // get some data
            VALBEZA_I3200Board.DeviceDataOut[] ZeroCurrentNoise_BigCap_dataOut = new VALBEZA_I3200Board.DeviceDataOut[NumOfSamplesToAverage];

            for (int i = 0; i < NumOfSamplesToAverage; i++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                if (!CollectI3200IOSample())
                {
                    return TestErrors.CommsError;
                }
                ZeroCurrentNoise_BigCap_dataOut[i] = this.i3200IOState;
                Thread.Sleep(100);
            }
            ZeroCurrentNoiseBigCap = new double[32];
            ZeroCurrentAvgBigCap = new double[32];
            
            // The maxima are reset here so that they cover only the big-cap channels.
            maxMean = 0;
            maxNoise = 0;
            MethodInvoker safeCall2 = null;

            for (var x = 0; x < 32; x++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                double[] samples = new double[NumOfSamplesToAverage];

                for (int i = 0; i < NumOfSamplesToAverage; i++)
                {
                    samples[i] = ZeroCurrentNoise_BigCap_dataOut[i].data[x] / ZeroCurrentNoise_BigCap_dataOut[i].time;
                }
                ZeroCurrentNoiseBigCap[x] = new statistics(samples).rms();
                ZeroCurrentAvgBigCap[x] = new statistics(samples).mean();
                maxMean = Math.Max(maxMean, Math.Abs(ZeroCurrentAvgBigCap[x]));
                maxNoise = Math.Max(maxNoise, Math.Abs(ZeroCurrentNoiseBigCap[x]));
                
                ZeroCurrentNoiseHeaderString += "ZeroCurrent_BigCap_Channel" + (x + 1).ToString() + "_Avg,";
                ZeroCurrentNoiseDataString += String.Format("{0:E5}", ZeroCurrentAvgBigCap[x]) + ",";
                ZeroCurrentNoiseHeaderString += "ZeroCurrent_BigCap_Channel" + (x + 1).ToString() + "_Noise,";
                ZeroCurrentNoiseDataString += String.Format("{0:E5}", ZeroCurrentNoiseBigCap[x]) + ",";

                if ((Math.Abs(ZeroCurrentNoiseBigCap[x]) > ZeroCurrentNoise_BigCap_Tolerance) || (Math.Abs(ZeroCurrentAvgBigCap[x]) > ZeroCurrentAverage_BigCap_Tolerance))
                {
                    bigCapSuccess = false;
                    success = false;
                }

                    if (safeCall2 == null)
                    safeCall2 = delegate()
                    {
                    };
                BeginInvokeSafe(safeCall2);
            }

            // The strings end with 64 small-cap columns, the small-cap result, 64 big-cap columns
            // and the big-cap result: 130 columns in all.
            ZeroCurrentNoiseHeaderString += "ZeroCurrent_BigCap_Result,";
            ZeroCurrentNoiseDataString += bigCapSuccess ? "PASS," : "FAIL,";

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.ZeroCurrentNoiseBigCapGraph.CaptionBackColor = bigCapSuccess ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            }));

            // ZeroCurrentNoisePass is written only when both capacitors have been fully measured.
            ZeroCurrentNoisePass = success;

			// The LED turns Lime and the method returns None only if every channel on both
			// capacitors passed; otherwise the LED turns Red and the method returns TestFail.
			if (success)
            {
                MethodInvoker safeCall3 = null;
                if (safeCall3 == null)
                    safeCall3 = delegate()
                    {
                        ZeroCurrentNoiseLED.OnColor = System.Drawing.Color.Lime;
                    };
                BeginInvokeSafe(safeCall3);

                return TestErrors.None;
            }
            else
            {
                MethodInvoker safeCall4 = null;
                if (safeCall4 == null)
                    safeCall4 = delegate()
                    {
                        ZeroCurrentNoiseLED.OnColor = System.Drawing.Color.Red;
                    };
                BeginInvokeSafe(safeCall4);

                return TestErrors.TestFail;
            }
        }
        
        /// <summary>
        /// Measures each channel's offset with zero current sourced. For each capacitor and each
        /// channel it selects that channel on the test mux, waits 300 ms, takes N samples back to
        /// back, and stores the mean of data/time for that channel. The stored means become the
        /// offsets that RunExternalCalibration subtracts.
        /// </summary>
        private TestErrors RunOffset()
        {
            bool success = true;
            float adc_period;
            int NumOfSamplesToAverage;
            // configure device for Offset test 
            InitializeOffset();
			// Both arrays are allocated before the first cancel check. A cancelled or aborted run
			// therefore leaves zero-filled arrays, so RunExternalCalibration would subtract zero
			// from every channel.
			OffsetSmallCap = new double[32];
			OffsetBigCap = new double[32];

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
			BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.OffsetLED.OnColor = System.Drawing.Color.Yellow;
                this.OffsetLED.Value = true;
            }));
            
            // Only the two per-capacitor PASS/FAIL columns are appended to these strings; the
            // offset values themselves stay in OffsetSmallCap and OffsetBigCap.
            this.OffsetHeaderString = "";
            this.OffsetDataString = "";

            // zero DAS current
            keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
            // The keithley source is set to source current at level 0, so no current is injected
            // while offsets are measured. If Run returns false, the method stops with
            // KeithleyError.
            keithley.SourceLevel = 0;
            if (!keithley.Run())
            {
                return TestErrors.KeithleyError;
            }
            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }
            // make sure the small cap is selected 
            bool smallCapSuccess = true;
			BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.OffsetSmallCapGraph.CaptionBackColor = System.Drawing.Color.Yellow;
            }));
			// run the small cap measurements
			if (!SetI3200Capacitor(0)) 
					return TestErrors.CommsError;
			// The ADC period depends on rev3 and on the capacitor: small cap 0.001 on rev3 and
			// 0.0001 otherwise, big cap 0.1 on rev3 and 0.01 otherwise. The big-cap period is ten
			// times the small-cap one in both cases.
			if(rev3)
				adc_period = 0.001f;
			else
				adc_period = 0.0001f;
            if (!SetI3200Period(adc_period))
            {
                return TestErrors.CommsError;
            }
 			if (_Cancel)
			{
				return TestErrors.Cancelled;
			}
            // The same sample count serves both capacitors. For example, without rev3 each
            // capacitor takes 32 × 100 = 3200 samples plus 32 × 300 ms = 9.6 s of mux settling.
            if(rev3)
                NumOfSamplesToAverage = 50;
            else            
                NumOfSamplesToAverage = 100;
            // The MethodInvoker fields in these loops are handed to BeginInvokeSafe once per
            // channel.
            MethodInvoker safeCall = null;

            for (var x = 0; x < 32; x++)
            {
                // The mux is moved to channel x, and only data[x] is read from each sample, so
                // every channel is measured with its own mux setting.
                if(SetTestMux(x) != TestErrors.None)
                {
                    return TestErrors.CommsError;
                }
                // Waits 300 ms after switching the mux before sampling; no pause is made between
                // the samples that follow.
                Thread.Sleep(300);

                VALBEZA_I3200Board.DeviceDataOut[] data = new VALBEZA_I3200Board.DeviceDataOut[NumOfSamplesToAverage];

                for (int i = 0; i < NumOfSamplesToAverage; i++)
                {
                    if (_Cancel)
                    {
                        return TestErrors.Cancelled;
                    }
                    if (!CollectI3200IOSample())
                    {
                        return TestErrors.CommsError;
                    }
                    data[i] = this.i3200IOState;
                }

                double[] y = new double[NumOfSamplesToAverage];

                for (int i = 0; i < NumOfSamplesToAverage; i++)
                {
                    // Each sample is normalised by its time value, the same way as in
                    // RunZeroCurrentNoise.
                    y[i] = data[i].data[x] / data[i].time;
                }
                OffsetSmallCap[x] = new statistics(y).mean();
                // Only the absolute mean is judged here. For example, a mean of -3e-12 passes a
                // tolerance of 5e-12, because 3e-12 ≤ 5e-12.
                if (Math.Abs(OffsetSmallCap[x]) > Offset_SmallCap_Tolerance)
                {
                    smallCapSuccess = false;
                    success = false;
                }

                         if (safeCall == null)
                    safeCall = delegate()
                    {
                    };
                BeginInvokeSafe(safeCall);
            }

            OffsetHeaderString += "Offset_SmallCap_Result,";
            OffsetDataString += smallCapSuccess ? "PASS," : "FAIL,";

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.OffsetSmallCapGraph.CaptionBackColor = smallCapSuccess ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            }));

            // The big-cap pass repeats the channel loop with capacitor 1 and the longer period,
            // filling OffsetBigCap.
            bool bigCapSuccess = true;
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.OffsetBigCapGraph.CaptionBackColor = System.Drawing.Color.Yellow;
            }));

            // No cancel check or Keithley change comes between the two capacitors, so the source
            // stays at zero current for the big-cap pass.
            if (!SetI3200Capacitor(1))
            {
                return TestErrors.CommsError;
            }
			// run the big cap measurements (remember to change period)
            if(rev3)
				adc_period = 0.1f;
			else
				adc_period = 0.01f;

            if (!SetI3200Period(adc_period))
            {
                return TestErrors.CommsError;
            }
			if (_Cancel)
			{
				return TestErrors.Cancelled;
			}
            MethodInvoker safeCall2 = null;

            for (var x = 0; x < 32; x++)
            {
                if (SetTestMux(x) != TestErrors.None)
                {
                    return TestErrors.CommsError;
                }
                Thread.Sleep(300);

                VALBEZA_I3200Board.DeviceDataOut[] data = new VALBEZA_I3200Board.DeviceDataOut[NumOfSamplesToAverage];

                for (int i = 0; i < NumOfSamplesToAverage; i++)
                {
                    if (_Cancel)
                    {
                        return TestErrors.Cancelled;
                    }
                    if (!CollectI3200IOSample())
                    {
                        return TestErrors.CommsError;
                    }
                    data[i] = this.i3200IOState;
                }

                double[] y = new double[NumOfSamplesToAverage];

                for (int i = 0; i < NumOfSamplesToAverage; i++)
                {
                    y[i] = data[i].data[x] / data[i].time;
                }
                // The result is stored even when the channel fails, so RunExternalCalibration
                // still uses a measured offset for it.
                OffsetBigCap[x] = new statistics(y).mean();
                if (Math.Abs(OffsetBigCap[x]) > Offset_BigCap_Tolerance)
                {
                    bigCapSuccess = false;
                    success = false;
                }

                         if (safeCall2 == null)
                    safeCall2 = delegate()
                    {
                    };
                BeginInvokeSafe(safeCall2);
            }

            OffsetHeaderString += "Offset_BigCap_Result,";
            OffsetDataString += bigCapSuccess ? "PASS," : "FAIL,";

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.OffsetBigCapGraph.CaptionBackColor = bigCapSuccess ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            }));

            // OffsetPass is set only when both capacitor passes reach the end; it is the same
            // verdict that chooses the LED colour and the return value.
            OffsetPass = success;
						
			if (success)
            {
                MethodInvoker safeCall3 = null;
                if (safeCall3 == null)
                    safeCall3 = delegate()
                    {
                        OffsetLED.OnColor = System.Drawing.Color.Lime;
                    };
                BeginInvokeSafe(safeCall3);

                return TestErrors.None;
            }
            else
            {
                MethodInvoker safeCall4 = null;
                if (safeCall4 == null)
                    safeCall4 = delegate()
                    {
                        OffsetLED.OnColor = System.Drawing.Color.Red;
                    };
                BeginInvokeSafe(safeCall4);

                return TestErrors.TestFail;
            }
        }
        
        /// <summary>
        /// Injects two known currents, the positive level first and then the negative one. At each
        /// level it measures every channel through the mux, subtracts that channel's stored offset,
        /// and takes the absolute difference between the injected current and the mean reading. A
        /// channel fails if that difference exceeds the tolerance for its capacitor.
        /// </summary>
        private TestErrors RunExternalCalibration()
        {
            bool success = true;
            int NumOfSamplesToAverage;
            float adc_period;
            // If RunOffset has not run, zero-filled offsets are created so the subtraction below
            // changes nothing. Only OffsetSmallCap is tested, and both arrays are allocated.
            if (OffsetSmallCap == null)
            {
                OffsetSmallCap = new double[32];
                OffsetBigCap = new double[32];
            }
            // configure device for external calibration test 
            InitializeExternalCalibration();

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.ExternalCalibrationLED.OnColor = System.Drawing.Color.Yellow;
                this.ExternalCalibrationLED.Value = true;
            }));

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            ExternalCalibrationHeaderString = "";
            ExternalCalibrationDataString = "";
			// The injected levels are in amps: ±83.3e-9 on rev3 and ±500e-9 otherwise. The sample
			// count follows the same rev3 rule as RunOffset, 50 or 100.
			float[] value_nanoamps_890_4 = {500e-9f, -500e-9f};
			float[] value_nanoamps_90_1 = {83.3e-9f, -83.3e-9f};
			float[] values_in_amps = (rev3) ? value_nanoamps_90_1 : value_nanoamps_890_4;
			if(rev3)
				NumOfSamplesToAverage = 50;
			else
				NumOfSamplesToAverage = 100;

            // Make sure the small cap is selected 
            bool smallCapSuccess = true;

            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.ExternalCalibrationSmallCapGraph.CaptionBackColor = System.Drawing.Color.Yellow;
            }));

            // Small Cap measurements
            if (!SetI3200Capacitor(0))
            {
                return TestErrors.CommsError;
            }
			// The period rule matches RunOffset, so the stored offsets were measured under the
			// same small-cap timing.
			if(rev3)
				adc_period = 0.001f;
			else
				adc_period = 0.0001f;
            if (!SetI3200Period(adc_period))
            {
                return TestErrors.CommsError;
            }

				// The two-entry plot array sets the outer loop count, one pass per entry of
				// values_in_amps.
				NationalInstruments.UI.ScatterPlot[] plots = new NationalInstruments.UI.ScatterPlot[]{
					ExternalCalibrationSmallCapDataPlot0, ExternalCalibrationSmallCapDataPlot1};

            double maxDeviation1 = 0;
            for (int plotCount = 0; plotCount < plots.Length; plotCount++)
            {
                // The mode is set and the level changed before each pass. Waiting 100 ms after Run
                // lets the sourced current take effect before any channel is read.
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
                keithley.SourceLevel = values_in_amps[plotCount];
                if (!keithley.Run())
                {
                    return TestErrors.KeithleyError;
                }
                Thread.Sleep(100);
                // The array is reallocated for each injected level, so after the loop it holds
                // only the deviations from the negative level. The strings keep the columns from
                // both levels.
                ExternalCalibrationAvgSmallCap = new double[32];
                for (var x = 0; x < 32; x++)
                {
                    if (_Cancel)
                    {
                        return TestErrors.Cancelled;
                    }
                    if (SetTestMux(x) != TestErrors.None)
                    {
                        return TestErrors.CommsError;
                    }
                    // Waits 200 ms after each mux change, shorter than the 300 ms used in
                    // RunOffset.
                    Thread.Sleep(200);

                    VALBEZA_I3200Board.DeviceDataOut[] data = new VALBEZA_I3200Board.DeviceDataOut[NumOfSamplesToAverage];
                    for (int i = 0; i < NumOfSamplesToAverage; i++)
                    {
                        if (_Cancel)
                        {
                            return TestErrors.Cancelled;
                        }
                        if (!CollectI3200IOSample())
                        {
                            return TestErrors.CommsError;
                        }
                        data[i] = this.i3200IOState;
                    }

                    double[] y = new double[NumOfSamplesToAverage];

                    for (int i = 0; i < NumOfSamplesToAverage; i++)
                    {
                        // Subtracting the channel's small-cap offset removes the zero-current
                        // reading measured by RunOffset, leaving only the injected part.
                        y[i] = (data[i].data[x] / data[i].time) - OffsetSmallCap[x];
                    }
                    // For example, injecting 500e-9 and reading a mean of 497e-9 gives a deviation
                    // of 3e-9. Injecting -500e-9 and reading -498e-9 gives 2e-9. Because the
                    // absolute value is taken, both signs are judged against the same tolerance.
                    ExternalCalibrationAvgSmallCap[x] = Math.Abs(values_in_amps[plotCount] - new statistics(y).mean());
                    maxDeviation1 = Math.Max(maxDeviation1, ExternalCalibrationAvgSmallCap[x]);

                    ExternalCalibrationHeaderString += "ExternalCalibration_SmallCap" + (x + 1).ToString() + "_Avg,";
                    ExternalCalibrationDataString += String.Format("{0:E5}", ExternalCalibrationAvgSmallCap[x]) + ",";

                    // A failing channel is logged and measuring continues, so both levels on all
                    // 32 channels are always written unless the run is cancelled or hits an error.
                    if (ExternalCalibrationAvgSmallCap[x] > ExternalCalibration_SmallCap_Tolerance)
                    {
                        smallCapSuccess = false;
                        success = false;
                    }

                    BeginInvokeSafe(new MethodInvoker(delegate()
                    {
                    }));
                }
            }

			ExternalCalibrationHeaderString += "ExternalCalibration_SmallCap_Result,";
			ExternalCalibrationDataString += smallCapSuccess ? "PASS," : "FAIL,";

			BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.ExternalCalibrationSmallCapGraph.CaptionBackColor = smallCapSuccess ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            }));

			// Now to Big Cap measurements
			bool bigCapSuccess = true;
			BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.ExternalCalibrationBigCapGraph.CaptionBackColor = System.Drawing.Color.Yellow;
            }));

			// Big Cap measurements
			if (!SetI3200Capacitor(1))
			{
				return TestErrors.CommsError;
			}

            // The big-cap period rule matches RunOffset, and the big-cap offsets are subtracted in
            // the loop below.
            if(rev3)
				adc_period = 0.1f;
			else
				adc_period = 0.01f;

            if (!SetI3200Period(adc_period))
            {
                return TestErrors.CommsError;
            }

            NationalInstruments.UI.ScatterPlot[] bigPlots = new NationalInstruments.UI.ScatterPlot[] {
                ExternalCalibrationBigCapDataPlot0, ExternalCalibrationBigCapDataPlot1};

            double maxDeviation2 = 0;
            // This loop also checks cancellation before changing the source level for each pass.
            for (int plotCount = 0; plotCount < bigPlots.Length; plotCount++) {
                if (_Cancel) {
                    return TestErrors.Cancelled;
                }
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
                keithley.SourceLevel = values_in_amps[plotCount];
                if (!keithley.Run()) {
                    return TestErrors.KeithleyError;
                }
                Thread.Sleep(100);

                ExternalCalibrationAvgBigCap = new double[32];
                for (var x = 0; x < 32; x++) {
                    if (_Cancel) {
                        return TestErrors.Cancelled;
                    }
                    if (SetTestMux(x) != TestErrors.None) {
                        return TestErrors.CommsError;
                    }
                    Thread.Sleep(200);

                    VALBEZA_I3200Board.DeviceDataOut[] data = new VALBEZA_I3200Board.DeviceDataOut[NumOfSamplesToAverage];
                    for (int i = 0; i < NumOfSamplesToAverage; i++) {
                        if (_Cancel) {
                            return TestErrors.Cancelled;
                        }
                        if (!CollectI3200IOSample()) {
                            return TestErrors.CommsError;
                        }
                        data[i] = this.i3200IOState;
                    }

                    double[] y = new double[NumOfSamplesToAverage];

                    for (int i = 0; i < NumOfSamplesToAverage; i++) {
                        // The big-cap offsets from RunOffset are used here; if RunOffset has not
                        // run, this subtracts the zero-filled array.
                        y[i] = (data[i].data[x] / data[i].time) - OffsetBigCap[x];
                    }
                    ExternalCalibrationAvgBigCap[x] = Math.Abs(values_in_amps[plotCount] - new statistics(y).mean());
                    maxDeviation2 = Math.Max(maxDeviation2, ExternalCalibrationAvgBigCap[x]);

                    ExternalCalibrationHeaderString += "ExternalCalibration_BigCap_500nA_Channel" + (x + 1).ToString() + "_Avg,";
                    ExternalCalibrationDataString += String.Format("{0:E5}", ExternalCalibrationAvgBigCap[x]) + ",";

                    if (ExternalCalibrationAvgBigCap[x] > ExternalCalibration_BigCap_Tolerance) {
                        bigCapSuccess = false;
                        success = false;
                    }

                    BeginInvokeSafe(new MethodInvoker(delegate() {
                    }));
                }
            }

			ExternalCalibrationHeaderString += "ExternalCalibration_BigCap_Result,";
			ExternalCalibrationDataString += bigCapSuccess ? "PASS," : "FAIL,";

            BeginInvokeSafe(new MethodInvoker(delegate() {
                this.ExternalCalibrationBigCapGraph.CaptionBackColor = bigCapSuccess ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            }));
			
			// ExternalCalibrationPass is built from the two per-capacitor flags. success is
			// cleared in the same places, so the pass flag, the LED colour and the return value
			// agree.
			ExternalCalibrationPass = (bigCapSuccess && smallCapSuccess);
						
			if (success)
            {
                MethodInvoker safeCall3 = null;
                if (safeCall3 == null)
                    safeCall3 = delegate()
                    {
                        ExternalCalibrationLED.OnColor = System.Drawing.Color.Lime;
                    };
                BeginInvokeSafe(safeCall3);

                return TestErrors.None;
            }
            else
            {
                MethodInvoker safeCall4 = null;
                if (safeCall4 == null)
                    safeCall4 = delegate()
                    {
                        ExternalCalibrationLED.OnColor = System.Drawing.Color.Red;
                    };
                BeginInvokeSafe(safeCall4);

                return TestErrors.TestFail;
            }
        }
    }
}
