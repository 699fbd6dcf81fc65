/*
 * Measures channel-to-channel crosstalk on an I3200 board in two passes, first with capacitor
 * setting 0 and then with setting 1. Each pass takes a baseline with the mux at -1, then steps the
 * mux through all 32 positions and reads all 32 channels at each one. For every other channel it
 * keeps the largest baseline-subtracted mean rate and checks it against that pass's tolerance.
 * Results go into the CrossTalk arrays, are appended as CSV text to the header and data strings,
 * and are shown on the graphs and LED through BeginInvokeSafe. The rev3 flag, set by its checkbox,
 * picks the period, current and sample count.
 */
namespace PrivoVan.PSI.Boards.Test {
    public partial class VALBEZA_I3200BoardTester : VALBEZABoardTester {
        /// <summary>
        /// Returns at the first problem (Cancelled, CommsError or KeithleyError), leaving the
        /// arrays and strings partly filled. Only a complete run sets CrossTalkPass and returns
        /// None or TestFail.
        /// </summary>
        private VALBEZA_I3200BoardTester.TestErrors RunCrossTalk() {
            var Pass = true;
            // Fresh zeroed arrays each run. Because results are merged with Math.Max starting from
            // zero, a channel whose means are all negative records 0.
            this.CrossTalkSmallCap = new double[32];
            this.CrossTalkBigCap = new double[32];
            InitializeCrossTalk();
            BeginInvokeSafe(delegate {
                CrossTalkLED.OnColor = System.Drawing.Color.Yellow;
                CrossTalkLED.Value = true;
            });
            if (_Cancel)
                return TestErrors.Cancelled;
            // The header and data strings grow in step, one column at a time, so they stay aligned
            // as a CSV header row and data row.
            this.CrossTalkHeaderString = "";
            this.CrossTalkDataString = "";
            var smallCapSuccess = true;
            BeginInvokeSafe(delegate {
                CrossTalkSmallCapGraph.CaptionBackColor = System.Drawing.Color.Yellow;
            });
            if (!SetI3200Capacitor(0))
                return TestErrors.CommsError;
            // The small-cap pass uses period 1e-3 on rev3 boards and 1e-4 otherwise; the big-cap
            // pass later uses 0.1 and 0.01.
            var rate = rev3 ? 1e-3f : 1e-4f;
            if (!SetI3200Period(rate))
                return TestErrors.CommsError;
            if (_Cancel)
                return TestErrors.Cancelled;
            // The same current, 8.33e-8 on rev3 and 5e-7 otherwise, is reused for the big-cap
            // pass.
            var current = rev3 ? 8.33e-8f : 5e-7f;
            keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
            keithley.SourceLevel = current;
            if (!keithley.Run())
                return TestErrors.KeithleyError;
            // rev3 takes 50 samples per mux setting and others take 100. With 33 mux settings per
            // pass (the baseline plus 32 positions), that is 1650 or 3300 samples per pass.
            var sampleCount = rev3 ? 50 : 100;
            if (SetTestMux(-1) != TestErrors.None)
                return TestErrors.CommsError;
            // Waits 200 ms after each mux change before sampling, here and in every loop below.
            System.Threading.Thread.Sleep(200);
            var samples = new VALBEZA_I3200Board.DeviceDataOut[sampleCount];
            for (int i = 0; i < sampleCount; i++) {
                if (_Cancel)
                    return TestErrors.Cancelled;
                if (!CollectI3200IOSample())
                    return TestErrors.CommsError;
                // i3200IOState is refreshed by each CollectI3200IOSample call, so it is stored
                // into the array right after each successful call.
                samples[i] = this.i3200IOState;
            }
            // ns holds each channel's baseline rate: the mean of data[ch]/time over the samples.
            // For example, data 2e-6 over time 1e-3 gives 2e-3.
            var ns = new double[32];
            for (int ch = 0; ch < 32; ch++) {
                var ratios = new double[sampleCount];
                for (int i = 0; i < sampleCount; i++) {
                    ratios[i] = samples[i].data[ch] / samples[i].time;
                }
                ns[ch] = new PrivoVan.statistics(ratios).mean();
            }
            // Built once and reused for every position. The delegate reads CrossTalkSmallCap when
            // it runs, so each call plots the latest values.
            System.Windows.Forms.MethodInvoker updateUI = null;
            for (int x = 0; x < 32; x++) {
                if (_Cancel)
                    return TestErrors.Cancelled;
                // Channel x itself is skipped below, so only the other 31 channels are scored at
                // each position.
                if (SetTestMux(x) != TestErrors.None)
                    return TestErrors.CommsError;
                System.Threading.Thread.Sleep(200);
                var xSamples = new VALBEZA_I3200Board.DeviceDataOut[sampleCount];
                for (int i = 0; i < sampleCount; i++) {
                    if (_Cancel)
                        return TestErrors.Cancelled;
                    if (!CollectI3200IOSample())
                        return TestErrors.CommsError;
                    xSamples[i] = this.i3200IOState;
                }
                for (int ch = 0; ch < 32; ch++) {
                    if (ch == x)
                        continue;
                    var ratios = new double[sampleCount];
                    for (int i = 0; i < sampleCount; i++) {
                        // Subtracting the baseline leaves only the change seen with the mux at x.
                        // For example, 2.5e-3 measured against a 2e-3 baseline gives 5e-4.
                        ratios[i] = (xSamples[i].data[ch] / xSamples[i].time) - ns[ch];
                    }
                    // Keeps the largest mean seen for this channel over all positions, so the
                    // tolerance check compares the worst case. One failing channel clears both
                    // this pass's flag and the overall result.
                    CrossTalkSmallCap[ch] = System.Math.Max(CrossTalkSmallCap[ch], new PrivoVan.statistics(ratios).mean());
                    if (System.Math.Abs(CrossTalkSmallCap[ch]) > CrossTalk_SmallCap_Tolerance) {
                        smallCapSuccess = false;
                        Pass = false;
                    }
                }
                if (updateUI == null)
                    updateUI = delegate {
                        CrossTalkSmallCapGraph.PlotXYMultiple(CrossTalkSmallCap);
                    };
                BeginInvokeSafe(updateUI);
            }
            for (int x = 0; x < 32; x++) {
                // Columns are numbered from 1 (CrossTalk_SmallCap1 to CrossTalk_SmallCap32), and
                // values use E5 format such as 1.23457E-004. Every entry ends in a comma,
                // including the last.
                CrossTalkHeaderString += "CrossTalk_SmallCap" + (x + 1) + ",";
                CrossTalkDataString += string.Format("{0:E5}", CrossTalkSmallCap[x]) + ",";
            }
            CrossTalkHeaderString += "CrossTalk_SmallCap_Result,";
            CrossTalkDataString += smallCapSuccess ? "PASS," : "FAIL,";
            BeginInvokeSafe(delegate {
                CrossTalkSmallCapGraph.CaptionBackColor = smallCapSuccess ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            });
            // The big-cap pass repeats the small-cap steps with capacitor setting 1 and its own
            // baseline, tolerance and graph.
            var bigCapSuccess = true;
            BeginInvokeSafe(delegate {
                CrossTalkBigCapGraph.CaptionBackColor = System.Drawing.Color.Yellow;
            });
            if (_Cancel)
                return TestErrors.Cancelled;
            if (!SetI3200Capacitor(1))
                return TestErrors.CommsError;
            rate = rev3 ? 0.1f : 0.01f;
            if (!SetI3200Period(rate))
                return TestErrors.CommsError;
            if (_Cancel)
                return TestErrors.Cancelled;
            keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
            keithley.SourceLevel = current;
            if (!keithley.Run())
                return TestErrors.KeithleyError;
            if (SetTestMux(-1) != TestErrors.None)
                return TestErrors.CommsError;
            System.Threading.Thread.Sleep(200);
            samples = new VALBEZA_I3200Board.DeviceDataOut[sampleCount];
            for (int i = 0; i < sampleCount; i++) {
                if (_Cancel)
                    return TestErrors.Cancelled;
                if (!CollectI3200IOSample())
                    return TestErrors.CommsError;
                samples[i] = this.i3200IOState;
            }
            ns = new double[32];
            for (int ch = 0; ch < 32; ch++) {
                var ratios = new double[sampleCount];
                for (int i = 0; i < sampleCount; i++) {
                    ratios[i] = samples[i].data[ch] / samples[i].time;
                }
                ns[ch] = new PrivoVan.statistics(ratios).mean();
            }
            if (_Cancel)
                return TestErrors.Cancelled;
            // Re-zeroed here so the big-cap maxima start from 0, like the small-cap ones.
            this.CrossTalkBigCap = new double[32];
            // Cleared so that a new delegate is built, one that plots the big-cap array instead of
            // the small-cap one.
            updateUI = null;
            for (int x = 0; x < 32; x++) {
                if (_Cancel)
                    return TestErrors.Cancelled;
                if (SetTestMux(x) != TestErrors.None)
                    return TestErrors.CommsError;
                System.Threading.Thread.Sleep(200);
                if (_Cancel)
                    return TestErrors.Cancelled;
                var xSamples = new VALBEZA_I3200Board.DeviceDataOut[sampleCount];
                for (int i = 0; i < sampleCount; i++) {
                    if (_Cancel)
                        return TestErrors.Cancelled;
                    if (!CollectI3200IOSample())
                        return TestErrors.CommsError;
                    xSamples[i] = this.i3200IOState;
                }
                for (int ch = 0; ch < 32; ch++) {
                    if (ch == x)
                        continue;
                    var ratios = new double[sampleCount];
                    for (int i = 0; i < sampleCount; i++) {
                        ratios[i] = (xSamples[i].data[ch] / xSamples[i].time)- ns[ch];
                    }
                    CrossTalkBigCap[ch] = System.Math.Max(CrossTalkBigCap[ch], new PrivoVan.statistics(ratios).mean());
                    if (System.Math.Abs(CrossTalkBigCap[ch]) > CrossTalk_BigCap_Tolerance) {
                        bigCapSuccess = false;
                        Pass = false;
                    }
                }
                if (updateUI == null)
                    updateUI = delegate {
                        CrossTalkBigCapGraph.PlotXYMultiple(CrossTalkBigCap);
                    };
                BeginInvokeSafe(updateUI);
            }
            for (int x = 0; x < 32; x++) {
                CrossTalkHeaderString += "CrossTalk_BigCap" + (x + 1) + ",";
                CrossTalkDataString += string.Format("{0:E5}", CrossTalkBigCap[x]) + ",";
            }
            CrossTalkHeaderString += "CrossTalk_BigCap_Result,";
            CrossTalkDataString += bigCapSuccess ? "PASS," : "FAIL,";
            BeginInvokeSafe(delegate {
                CrossTalkBigCapGraph.CaptionBackColor = bigCapSuccess ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            });
            // Pass is false if any channel in either pass went over its tolerance.
            this.CrossTalkPass = Pass;
            if (Pass) {
                BeginInvokeSafe(delegate {
                    CrossTalkLED.OnColor = System.Drawing.Color.Lime;
                });
                return TestErrors.None;
            }
            else {
                BeginInvokeSafe(delegate {
                    CrossTalkLED.OnColor = System.Drawing.Color.Red;
                });
                return TestErrors.TestFail;
            }
        }
        private void EditAcceptanceCriteriaFile_Click(object sender, System.EventArgs e) {
            // Opens the test-parameters file with whatever program the shell associates with it.
            System.Diagnostics.Process.Start(PrivoVan.PSI.PSIApp.TestParametersIniFile);
        }
        private void Rev3Check_CheckedChanged(object sender, System.EventArgs e) {
            // RunCrossTalk reads rev3 to choose its period, current and sample count.
            this.rev3 = Rev3Check.Checked;
        }

        private void VALBEZA_I3200BoardTester_VisibleChanged(object sender, System.EventArgs e) {
            // Resets only while the serial number is empty, so an entered serial number and its
            // state survive the control being hidden and shown again.
            if (SerialNumberInput.Text == "") {
                Reset();
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
