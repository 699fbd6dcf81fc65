/*
 * Runs the I400 board tester's test sequence and its single-test buttons from the tester user
 * control. Start validates the setup grid, hooks the M400 events and resets every result grid.
 * StartTest then runs Test on a worker thread, and Test steps through the tabs and calls RunTest
 * with each tab index. RunTest dispatches to step tests such as SignalHVPS, Monitor and
 * Temperature. Those tests drive the boards, poll shared sample lists and flags filled by event
 * handlers, and post every grid, LED and text update to the UI thread through InvokeSafe or
 * BeginInvokeSafe. The shared _Cancel flag is polled between waits so a run can stop early.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using PrivoVan.UI.WindowsForms;
using PrivoVan.Screen_Controls;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Boards.UI;


namespace PrivoVan.PSI.Boards.Test
{
    /// <summary>
    /// User control for any board tester
    /// </summary>
    public partial class VALBEZA_I400BoardTester : VALBEZABoardTester
    {
        #region Signal HV Supply

        /// <summary>
        /// Runs the signal bias test on the attached I400.
        /// </summary>
        /// <returns>True if the signal bias passes, false otherwise.</returns>
        private bool SignalHVPS()
        {
            // The I400 voltages are put into their starting state before the first set point is
            // commanded, and again on every return path below.
            InitializeVoltages();

            bool success = true;

            // The step size is a tenth of the supply's full scale, so the loop below visits eleven
            // set points. For example, maxSignalHV = -500 gives inc = 50.
            Int16 inc = (Int16)(Math.Abs(I400.value.maxSignalHV) / 10);

            // The M400 UI's sample buffers: the count of data[0] is used as the number of samples
            // taken, and data[3] holds the values checked as the supply readback.
            ArrayList[] data = _M400UI.Buffer;

            // Negative or psoitive supply
            Int16 sign = 1;
            if (I400.value.maxSignalHV < 0)
                sign = -1;

            // Sets up

            MethodInvoker HVPSTestSetupInvoker = null;
            MethodInvoker HVPSTestFailSetupInvoker = null;
            MethodInvoker ZeroProgressStepInvoker = null;
            MethodInvoker ProgressStepInvoker = null;
            MethodInvoker Pass1SetupInvoker = null;
            MethodInvoker FailcurrentConvInvoker = null;
            MethodInvoker FailSignalBiasInvoker = null;
            MethodInvoker HVPSPassInvoker = null;

            // Clears the progress text and bar and turns the bar yellow before the first step, so
            // a rerun starts from an empty display.
            BeginInvokeSafe(new MethodInvoker(() =>
            {
                InternalHVPSProgressText.Text = "";
                InternalHVPSProgress.Value = 0;
                InternalHVPSProgress.ForeColor = Color.Yellow;
            }));

            // x is the magnitude of the set point and sign applies the polarity. With maxSignalHV
            // = -500 and inc = 50, the supply is set to 0, -50, ..., -500 V, and x / inc gives
            // grid rows 0 to 10.
            for (Int16 x = 0; x <= Math.Abs(I400.value.maxSignalHV); x += inc)
            {
                #region Set HV Signal

                // Setup

                if (HVPSTestSetupInvoker == null)
                    HVPSTestSetupInvoker = new MethodInvoker(() =>
                    {
                        InternalHVPSProgressText.Text = "Setting HVPS to " + (sign * x).ToString() + " V";
                    });

                // Each invoker is built once on the first pass and then reused. Its lambda reads
                // the loop variable x when it runs, so the reused delegate still shows the current
                // set point.
                InvokeSafe(HVPSTestSetupInvoker);

                // Set HV

                if (!I400SetHighVoltageSignal((Int16)(sign * x), PSIMessagePriority.Medium, 5000))
                {
                    if (HVPSTestFailSetupInvoker == null)
                        HVPSTestFailSetupInvoker = new MethodInvoker(() =>
                        {
                            InternalHVPSProgressText.Text = "Failed setting int. HVPS!";
                            InternalHVPSLED.OnColor = Color.Red;
                            InternalHVPSLED.Value = true;
                            for (int y = 0; y < InternalHVPSDataGrid.Rows.Count; y++)
                            {
                                InternalHVPSDataGrid.Rows[y].DefaultCellStyle.BackColor = Color.Red;
                            }
                        });

                    // On a failed set command the whole test ends at once, with no later steps; the
                    // supplies are driven back to 0 V first.
                    BeginInvokeSafe(HVPSTestFailSetupInvoker);
                    InitializeVoltages();
                    return false;
                }

                // Wait for acknowledge

                while (I400.Pending)
                {
                    // Polls every 250 ms until the I400 no longer reports a pending command. There
                    // is no time limit here, and only _Cancel ends the wait early.
                    Thread.Sleep(250);
                    if (_Cancel)
                    {
                        InitializeVoltages();
                        return false;
                    }
                }
                #endregion

                #region Monitor M400

                // Clear M400 plot

                _M400UI.Plotting = false;
                // Plotting is stopped and the buffers are emptied before the supply settles, so
                // only samples taken after the settling delay reach data[0] and data[3].
                _M400UI.ClearBuffers();

                // Setup

                if (ZeroProgressStepInvoker == null)
                    ZeroProgressStepInvoker = new MethodInvoker(() =>
                    {
                        InternalHVPSProgress.Value = 0;
                        InternalHVPSProgressText.Text = "Collecting data...\n";
                    });

                // Resets the bar and replaces the text. Because the text is replaced here on every
                // step, the FAILED check at the end of the step sees only this step's messages.
                BeginInvokeSafe(ZeroProgressStepInvoker);

                // Wait for signal to allow plotting and stabilize

                long time = GetTimeInMs();

                // A 2-second settling delay polled every 100 ms. That is about twenty passes of +5
                // each, so the bar reaches about 100 by the time measuring starts.
                while (GetTimeInMs() - time < 2000)
                {
                    Thread.Sleep(100);
                    if (_Cancel)
                    {
                        InitializeVoltages();
                        return false;
                    }

                    // Acknowledge progress

                    if (ProgressStepInvoker == null)
                        ProgressStepInvoker = new MethodInvoker(() =>
                        {
                            InternalHVPSProgress.Value += 5;
                        });

                    BeginInvokeSafe(ProgressStepInvoker);
                }

                // Measure M400

                _M400UI.Plotting = true;
                // The flag is dropped before Clear and raised afterwards, so no old bias sample is
                // kept; the list's lock keeps a sample being added from meeting the Clear.
                SignalBiasMeasure = false;
                I400SignalBias.Clear();
                SignalBiasMeasure = true;

                // collecting stays true only while the M400 samples are being gathered, and it is
                // cleared once at least ten are in.
                collecting = true;

                time = GetTimeInMs();

                // Waits until the M400 buffer holds 10 samples or 5 seconds have passed. The count
                // is checked again below to tell a timeout from success.
                while (data[0].Count < 10 && (GetTimeInMs() - time) < 5000)
                {
                    Thread.Sleep(100);
                    if (_Cancel)
                    {
                        InitializeVoltages();
                        return false;
                    }
                }
                // Too few samples after the timeout aborts the whole test with a message box
                // rather than failing just this step.
                if (data[0].Count < 10) // no data!
                {
                    InitializeVoltages();
                    MessageBox.Show("Cannot collect M400 data!", "ERROR");
                    return false;
                }

                collecting = false;

                time = GetTimeInMs();

                // The I400's own bias readings are gathered the same way: at least 10 samples
                // within 5 seconds, or the test aborts.
                while (I400SignalBias.Count < 10 && (GetTimeInMs() - time) < 5000)
                {
                    Thread.Sleep(100);
                    if (_Cancel)
                    {
                        InitializeVoltages();
                        return false;
                    }
                }
                if (I400SignalBias.Count < 10) // no data!
                {
                    InitializeVoltages();
                    MessageBox.Show("Cannot collect Signal Bias data!", "ERROR");
                    return false;
                }

                // Stops adding bias samples so the list stays fixed while its statistics are
                // taken.
                SignalBiasMeasure = false;

                #endregion

                #region Check

                // Adjust

                statistics stat = new statistics((double[])data[3].ToArray(Type.GetType("System.Double", true)));

                // The M400 values are scaled by 100 to volts; a buffer mean of 2.0 is reported as
                // 200 V. The same factor is applied to max and min below.
                double current = stat.mean() * 100;

                // Error check M400

                double max = (stat.max() * 100);
                double min = (stat.min() * 100);

                // The allowed band widens with the set point. For example, with a deviation of 2
                // and a percentage of 0.01 at x = 200, accuracy = 4. With sign = -1, every sample
                // must then lie within -204 to -196 V, and a single sample outside fails the step.
                double accuracy = parameters.InternalHVPSExternalDeviation + (parameters.InternalHVPSExternalPctSetValue * x);

                // Adjust

                InvokeSafe(new MethodInvoker(() =>
                {
                    InternalHVPSProgressText.Text = "HVPS = " + (sign * x) + " V\n"
                    + "HVPS2 = " + Math.Round(current, 5) + " V\n";
                }));

                // Error check M400

                if (max > sign * x + accuracy
                    || min < sign * x - accuracy)
                {
                    if (FailcurrentConvInvoker == null)
                        FailcurrentConvInvoker = new MethodInvoker(() =>
                        {
                            InternalHVPSProgressText.Text += "\nCheck Current Conversion FAILED!";

                            // The set point's row: its external (M400) readback failed.
                            InternalHVPSDataGrid.Rows[x / inc].Cells[1].Style.BackColor = Color.Red;
                        });
                    InvokeSafe(FailcurrentConvInvoker);
                    success = false;
                }

                // Error check I400 Signal Bias

                stat = new statistics((double[])I400SignalBias.ToArray(Type.GetType("System.Double", true)));

                // The I400's readback is checked against the same set point. It uses its own
                // deviation and percentage parameters and is not scaled.
                double mean = (stat.mean());

                max = stat.max();
                min = stat.min();

                accuracy = parameters.InternalHVPSInternalDeviation + (parameters.InternalHVPSInternalPctSetValue * x);

                // Adjust

                InvokeSafe(new MethodInvoker(() =>
                {
                    InternalHVPSProgressText.Text += "\nSignal Bias: " + mean;
                    // x / inc maps the set point to its grid row; with inc = 50, x = 150 writes
                    // row 3. Cell 1 takes the M400 value and cell 2 the I400 bias mean, both to
                    // three decimals.
                    InternalHVPSDataGrid.Rows[x / inc].Cells[1].Value = current.ToString("F3");
                    InternalHVPSDataGrid.Rows[x / inc].Cells[2].Value = mean.ToString("F3");
                }));

                // A NaN min or max also fails the step, because every comparison with NaN is false
                // and would otherwise let the range check pass.
                if (double.IsNaN(min) || max > sign * x + accuracy
                    || double.IsNaN(max) || min < sign * x - accuracy)
                {
                    if (FailSignalBiasInvoker == null)
                        FailSignalBiasInvoker = new MethodInvoker(() =>
                        {
                            InternalHVPSProgressText.Text += "\nCheck Signal Bias FAILED!";

                            // The set point's row: the I400's own readback failed.
                            InternalHVPSDataGrid.Rows[x / inc].Cells[2].Style.BackColor = Color.Red;
                        });

                    InvokeSafe(FailSignalBiasInvoker);
                    success = false;
                }

                // Gives a verdict per set point from the progress text. If any FAILED message was
                // added during this step, every row turns red, which the final pass keeps.
                if (Pass1SetupInvoker == null)
                    Pass1SetupInvoker = new MethodInvoker(() =>
                    {
                        //pass/fail
                        if (InternalHVPSProgressText.Text.Contains("FAILED"))
                        {
                            InternalHVPSProgressText.Text += "\nHVPS Test FAILED.";
                            InternalHVPSLED.OnColor = Color.Red;
                            InternalHVPSLED.Value = true;
                            for (int y = 0; y < InternalHVPSDataGrid.Rows.Count; y++)
                            {
                                InternalHVPSDataGrid.Rows[y].DefaultCellStyle.BackColor = Color.Red;
                            }
                        }
                        else
                        {

                            InternalHVPSProgressText.Text += "\nHVPS Test PASSED.";
                        }
                    });

                InvokeSafe(Pass1SetupInvoker);

                #endregion
            }

            #region Clean up
            // After the last set point, plotting stops and both sample stores are emptied so the
            // next test starts with no old data.
            _M400UI.Plotting = false;
            _M400UI.ClearBuffers();
            I400SignalBias.Clear();

            // shut off hv
            if (HVPSPassInvoker == null)
                HVPSPassInvoker = new MethodInvoker(() =>
                {
                    // A red tenth row (index 9) also turns the overall result into a fail before
                    // the LED colour is picked. success is shared with the worker thread through
                    // this closure.
                    if (InternalHVPSDataGrid.Rows[9].DefaultCellStyle.BackColor == Color.Red)
                    {
                        success = false;
                    }
                    // The LED is lit lime after a run whose every step passed and red otherwise;
                    // rows already red keep their colour. Only the rows not marked red become lime.
                    InternalHVPSLED.OnColor = success ? Color.Lime : Color.Red;
                    InternalHVPSLED.Value = true;
                    for (int y = 0; y < InternalHVPSDataGrid.Rows.Count; y++)
                    {
                        if (InternalHVPSDataGrid.Rows[y].DefaultCellStyle.BackColor != Color.Red)
                        {
                            InternalHVPSDataGrid.Rows[y].DefaultCellStyle.BackColor = Color.Lime;
                        }
                    }
                });

            BeginInvokeSafe(HVPSPassInvoker);


            // The voltages are reset once more after the final UI update is queued, so the board
            // is not left at the last set point.
            InitializeVoltages();
            #endregion

            // success is false if either readback check failed at any set point, or if row 9 was
            // found red.
            return success;
        }

        #endregion

        #region Monitor

        /// <summary>
        /// Sweeps the M400 analog output 1 from 0 to 5 V and checks that the I400 monitor input
        /// follows it. It returns false on a failed set command or on cancel, and otherwise returns
        /// whether every set point passed. I400Monitor is filled elsewhere while MonitorMeasure is
        /// true.
        /// </summary>
        private bool Monitor()
        {
            bool success = true;

            // Setup

            MethodInvoker MonitorTestSetupInvoker = null;
            MethodInvoker TestFailSetupInvoker = null;
            MethodInvoker ZeroProgressStepInvoker = null;
            MethodInvoker PassTestSetupInvoker = null;
            MethodInvoker SetProgressStepInvoker = null;
            MethodInvoker Pass1SetupInvoker = null;
            MethodInvoker FailMeanDevInvoker = null;

            BeginInvokeSafe(new MethodInvoker(() =>
            {
                MonitorProgressText.Text = "";
                MonitorProgress.Value = 0;
                MonitorProgress.ForeColor = Color.Yellow;
            }));

            // Eleven set points: 0, 0.5, ..., 5.0 V. Steps of 0.5 are exact in binary floating
            // point, so x reaches 5.0 exactly and the loop includes it.
            for (double x = 0; x <= 5; x += 0.5)
            {
                #region Set Analog

                // Setup

                if (MonitorTestSetupInvoker == null)
                    MonitorTestSetupInvoker = new System.Windows.Forms.MethodInvoker(() =>
                    {
                        MonitorProgressText.Text = "Setting Analog to " + x.ToString() + " V.";
                    });

                InvokeSafe(MonitorTestSetupInvoker);

                // Set Analog

                if (!M400SetAnalog(1, (float)x, PSIMessagePriority.Low, 1000))
                {
                    if (TestFailSetupInvoker == null)
                        TestFailSetupInvoker = new MethodInvoker(() =>
                        {
                            MonitorProgressText.Text = "Failed setting M400 analog!";
                            MonitorLED.OnColor = Color.Red;
                            MonitorLED.Value = true;
                            for (int y = 0; y < MonitorDataGrid.Rows.Count; y++)
                            {
                                MonitorDataGrid.Rows[y].DefaultCellStyle.BackColor = Color.Red;
                            }
                        });

                    // A failed analog set ends the test at once: all rows turn red and the LED
                    // lights red without any later steps.
                    InvokeSafe(TestFailSetupInvoker);

                    return false;
                }

                // Wait for acknowledge

                Thread.Sleep(250);

                // After the set command there is a fixed 250 ms pause instead of a pending check,
                // and then cancellation is checked.
                if (_Cancel)
                    return false;

                #endregion

                #region Monitor I400

                // Setup

                if (ZeroProgressStepInvoker == null)
                    ZeroProgressStepInvoker = new MethodInvoker(() =>
                    {
                        MonitorProgress.Value = 0;
                        MonitorProgressText.Text = "Collecting data...\n";
                    });

                BeginInvokeSafe(ZeroProgressStepInvoker);

                // Measure I400

                MonitorMeasure = false;
                // The flag is cleared before Clear and set afterwards, so the list starts empty
                // for this set point and fills only from here on.
                I400Monitor.Clear();
                MonitorMeasure = true;

                long time = GetTimeInMs();

                // Collects until 5 samples arrive or 5 seconds pass, redrawing the bar every 250
                // ms. A timeout is not treated as an error; the check runs on whatever was
                // gathered.
                while (I400Monitor.Count < 5 && (GetTimeInMs() - time) < 5000)
                {
                    // Adjust Progress

                    if (PassTestSetupInvoker == null)
                        PassTestSetupInvoker = new MethodInvoker(() =>
                        {
                            // The bar is based on 4 samples, so 2 samples show 50 and 4 or more
                            // are capped at 100.
                            double progress = ((double)I400Monitor.Count / 4) * 100;
                            MonitorProgress.Value = (int)Math.Min(100, progress);
                        });

                    BeginInvokeSafe(PassTestSetupInvoker);

                    Thread.Sleep(250);

                    if (_Cancel)
                        return false;
                }

                MonitorMeasure = false;

                #endregion

                #region Check

                statistics stat = new statistics((double[])I400Monitor.ToArray(Type.GetType("System.Double", true)));

                double mean = stat.mean();

                double max = stat.max();
                double min = stat.min();

                // For example, with a deviation of 0.05 and a percentage of 0.01 at x = 3.0,
                // accuracy is 0.08. Every sample must then lie within 2.92 to 3.08 V.
                double accuracy = parameters.MonitorDeviation + (parameters.MonitorPctSetValue * x);

                // Adjust

                SetProgressStepInvoker = new MethodInvoker(() =>
                {
                    MonitorProgressText.Text += "\n                 Measured: " + mean.ToString() + " V";
                });

                InvokeSafe(SetProgressStepInvoker);
                // Check

                if (max > x + accuracy || min < x - accuracy)
                {
                    if (FailMeanDevInvoker == null)
                        FailMeanDevInvoker = new MethodInvoker(() =>
                        {
                            // (int)(x * 2) turns the set point into its row: 0.5 V maps to row 1
                            // and 5.0 V to row 10.
                            MonitorDataGrid.Rows[(int)(x * 2)].Cells[1].Style.BackColor = Color.Red;
                        });

                    InvokeSafe(FailMeanDevInvoker);

                    success = false;
                }

                // Built again on each pass so the row gets this step's mean, together with x as
                // the set point label.
                Pass1SetupInvoker = new MethodInvoker(() =>
                {
                    MonitorDataGrid.Rows[(int)(x * 2)].Cells[0].Value = x.ToString();
                    MonitorDataGrid.Rows[(int)(x * 2)].Cells[1].Value = mean.ToString();
                });

                InvokeSafe(Pass1SetupInvoker);

                #endregion
            }

            // The overall verdict uses both the success flag and any FAIL text left in the
            // progress box. A fail paints every row red, while a pass only lights the LED lime.
            BeginInvokeSafe(new MethodInvoker(() =>
            {
                //log pass/fail
                if (!success || MonitorProgressText.Text.Contains("FAIL"))
                {
                    MonitorProgressText.Text += "\nMonitor Test FAILED.";
                    MonitorLED.OnColor = Color.Red;
                    MonitorLED.Value = true;
                    for (int y = 0; y < MonitorDataGrid.Rows.Count; y++)
                    {
                        MonitorDataGrid.Rows[y].DefaultCellStyle.BackColor = Color.Red;
                    }
                }
                else
                {
                    MonitorProgressText.Text += "\nMonitor Test PASSED.";
                    MonitorLED.OnColor = Color.Lime;
                    MonitorLED.Value = true;
                }
            }));

            #region Clean up

            // The sample list is emptied and analog output 1 is driven back to 0 V. The result of
            // that last set command does not change the return value.
            I400Monitor.Clear();

            // Turn off

            M400SetAnalog(1, 0f, PSIMessagePriority.Low, 1000);

            #endregion

            return success;
        }

        #endregion

        #region Temperature

        /// <summary>
        /// Drives M400 digital outputs 12 and 13 high and then low and checks that the I400
        /// temperature reading lies inside the limit pair chosen for each state. It returns false
        /// on a failed digital set or on cancel, and otherwise returns whether both states passed.
        /// I400Temperature is filled elsewhere while TemperatureMeasure is true.
        /// </summary>
        private bool Temperature()
        {
            bool success = true;

            // Setup

            ArrayList expected = new ArrayList();
            // Index 0 holds the Output0 limits and index 1 the Output1 limits, in the order of the
            // grid's rows. Since the loop indexes with x, the x = 1 pass (outputs high) checks
            // against the Output1 limits and shows its mean in the Output1 row.
            expected.Add(new double[2] { parameters.TemperatureOutput0Low, parameters.TemperatureOutput0High });
            expected.Add(new double[2] { parameters.TemperatureOutput1Low, parameters.TemperatureOutput1High });

            // Setup

            MethodInvoker TemperaturePassSetupInvoker = null;
            MethodInvoker TestFailSetupInvoker = null;
            MethodInvoker TestFailSetupInvoker2 = null;
            MethodInvoker ZeroProgressStepInvoker = null;
            MethodInvoker PassTestSetupInvoker = null;
            MethodInvoker SetProgressStepInvoker = null;
            MethodInvoker FailMeanDevInvoker = null;
            MethodInvoker Pass0SetupInvoker = null;

            BeginInvokeSafe(new MethodInvoker(() =>
            {
                TemperatureProgressText.Text = "";
                TemperatureProgress.Value = 0;
                TemperatureProgress.ForeColor = Color.Yellow;
            }));

            // Two passes, x = 1 and then x = 0. Decrementing the Int16 past 0 to -1 ends the loop.
            for (Int16 x = 1; x >= 0; x--)
            {
                #region Set Digital

                // Setup

                if (TemperaturePassSetupInvoker == null)
                    TemperaturePassSetupInvoker = new System.Windows.Forms.MethodInvoker(() =>
                    {
                        TemperatureProgressText.Text = "Setting Analog to " + x.ToString() + " V.";
                    });

                // Outputs 12 and 13 are then both set to Convert.ToBoolean(x), which is true for 1
                // and false for 0. If either command fails, the test ends at once with every row
                // red.
                InvokeSafe(TemperaturePassSetupInvoker);

                // Set Digital

                if (!M400SetDigital(12, Convert.ToBoolean(x), PSIMessagePriority.Low, 1000))
                {
                    if (TestFailSetupInvoker == null)
                        TestFailSetupInvoker = new MethodInvoker(() =>
                        {
                            TemperatureProgressText.Text = "Failed setting M400 digital!";
                            TemperatureLED.OnColor = Color.Red;
                            TemperatureLED.Value = true;
                            for (int y = 0; y < TemperatureDataGrid.Rows.Count; y++)
                            {
                                TemperatureDataGrid.Rows[y].DefaultCellStyle.BackColor = Color.Red;
                            }
                        });

                    BeginInvokeSafe(TestFailSetupInvoker);
                    return false;
                }

                if (!M400SetDigital(13, Convert.ToBoolean(x), PSIMessagePriority.Low, 1000))
                {
                    if (TestFailSetupInvoker2 == null)
                        TestFailSetupInvoker2 = new MethodInvoker(() =>
                        {
                            TemperatureProgressText.Text = "Failed setting M400 digital!";
                            TemperatureLED.OnColor = Color.Red;
                            TemperatureLED.Value = true;
                            for (int y = 0; y < TemperatureDataGrid.Rows.Count; y++)
                            {
                                TemperatureDataGrid.Rows[y].DefaultCellStyle.BackColor = Color.Red;
                            }
                        });

                    BeginInvokeSafe(TestFailSetupInvoker2);
                    return false;
                }

                // Wait for acknowledge

                Thread.Sleep(250);

                // Only a fixed 250 ms pause follows the two set commands, then cancellation is
                // checked.
                if (_Cancel)
                    return false;

                #endregion

                #region Monitor I400

                // Setup

                if (ZeroProgressStepInvoker == null)
                    ZeroProgressStepInvoker = new MethodInvoker(() =>
                    {
                        TemperatureProgress.Value = 0;
                        TemperatureProgressText.Text = "Collecting data...\n";
                    });

                BeginInvokeSafe(ZeroProgressStepInvoker);

                // Measure

                TemperatureMeasure = false;
                // The flag is lowered before Clear and raised afterwards, so only readings taken
                // in the current output state are kept.
                I400Temperature.Clear();
                TemperatureMeasure = true;

                long time = GetTimeInMs();

                // Waits for 5 readings or 5 seconds, with the bar based on 4 readings as in
                // Monitor, then checks whatever was collected.
                while (I400Temperature.Count < 5 && (GetTimeInMs() - time) < 5000)
                {
                    // Adjust Progress

                    if (PassTestSetupInvoker == null)
                        PassTestSetupInvoker = new MethodInvoker(() =>
                        {
                            double progress = ((double)I400Temperature.Count / 4) * 100;
                            TemperatureProgress.Value = (int)Math.Min(100, progress);
                        });

                    BeginInvokeSafe(PassTestSetupInvoker);

                    Thread.Sleep(250);

                    if (_Cancel)
                        return false;
                }

                TemperatureMeasure = false;

                #endregion

                #region Check

                // Only the mean is checked here, not the spread of the readings.
                statistics stat = new statistics((double[])I400Temperature.ToArray(Type.GetType("System.Double", true)));

                double mean = stat.mean();

                // Adjust

                SetProgressStepInvoker = new System.Windows.Forms.MethodInvoker(() =>
                {
                    TemperatureProgressText.Text += "\n                 Measured: " + mean.ToString() + " C";
                });

                InvokeSafe(SetProgressStepInvoker);

                // Check

                double min = ((double[])expected[x])[0];
                // The limits are exclusive: with low 20 and high 30, a mean of exactly 30 or 20
                // fails and 25 passes.
                double max = ((double[])expected[x])[1];

                if (mean >= max || mean <= min)
                {
                    if (FailMeanDevInvoker == null)
                        FailMeanDevInvoker = new MethodInvoker(() =>
                        {
                            TemperatureDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Red;
                        });

                    InvokeSafe(FailMeanDevInvoker);

                    success = false;
                }

                // x is also the row index, so the x = 1 mean is written to row 1 and the x = 0
                // mean to row 0.
                Pass0SetupInvoker = new System.Windows.Forms.MethodInvoker(() =>
                {
                    TemperatureDataGrid.Rows[x].Cells[1].Value = mean.ToString();
                });

                InvokeSafe(Pass0SetupInvoker);

                #endregion
            }

            // Same verdict rule as Monitor: a false success flag or any FAIL text paints every row
            // red; otherwise the LED lights lime.
            BeginInvokeSafe(new MethodInvoker(() =>
            {
                if (!success || TemperatureProgressText.Text.Contains("FAIL"))
                {
                    TemperatureProgressText.Text += "\nTemperature Test FAILED.";
                    TemperatureLED.OnColor = Color.Red;
                    TemperatureLED.Value = true;
                    for (int y = 0; y < TemperatureDataGrid.Rows.Count; y++)
                    {
                        TemperatureDataGrid.Rows[y].DefaultCellStyle.BackColor = Color.Red;
                    }
                }
                else
                {
                    TemperatureProgressText.Text = TemperatureProgressText.Text + "\nTemperature Test PASSED.";
                    TemperatureLED.OnColor = Color.Lime;
                    TemperatureLED.Value = true;
                }
            }));

            #region Clean up

            // The list is emptied so a later run starts clean, and success reports whether both
            // output states passed.
            I400Temperature.Clear();
            return success;

            #endregion
        }

        #endregion

        #region Tests

        /// <summary>
        /// The full run needs an M400. Tab colours are reset and _Cancel is cleared before Test
        /// starts on its own thread, so this call returns without waiting for the tests.
        /// </summary>
        public void StartTest()
        {
            if (M400 != null)
            {
                InitializeTabs();
                _Cancel = false;
                new Thread(new System.Threading.ThreadStart(this.Test)).Start();
            }
            else
            {
                valbezaForm.displayException(new valbezaException("No M400 selected!"));
            }
        }

        private void InitializeTabs()
        {
            // Keeps the setup tab's colour in index 0 and sets the eight test tabs, indexes 1 to
            // 8, back to the default control colour.
            TabColors = new Color[9] { TabColors[0], SystemColors.Control, SystemColors.Control, SystemColors.Control,
                SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control,
                SystemColors.Control};

            TesterTabControl.Refresh();
        }

        /// <summary>
        /// Runs the base checks first and goes on only if they pass. The grid's cells are read and
        /// written inside a delegate passed to InvokeSafe, and success is set from inside that
        /// delegate.
        /// </summary>
        protected override bool ValidateSetup()
        {
            if (base.ValidateSetup())
            {
                bool success = true;

                MethodInvoker prog = new MethodInvoker(() =>
                {
                    // Hardware (the rows InitializeSetup builds: small and large capacitor, internal and
                    // external HVPS, pressure)

                    SetupDataGrid.Rows[0].Cells[2].Value = validateField(SetupDataGrid.Rows[0].Cells[1].Value.ToString());
                    SetupDataGrid.Rows[1].Cells[2].Value = validateField(SetupDataGrid.Rows[1].Cells[1].Value.ToString());
                    SetupDataGrid.Rows[4].Cells[2].Value = validateField(SetupDataGrid.Rows[4].Cells[1].Value.ToString());

                    // Max Signal HV

                    if (I400SignalHVPowerSupplies.IndexOf(SetupDataGrid.Rows[2].Cells[1].Value.ToString()) >= 0)
                    {
                        // The supply rows are copied to the check column only when the entered
                        // value is in the list of known supplies. An unknown value leaves column 2
                        // unchanged, so the comparison below fails unless it already matched.
                        SetupDataGrid.Rows[2].Cells[2].Value = SetupDataGrid.Rows[2].Cells[1].Value.ToString();
                    }

                    // Max External HV

                    if (I400ExternalHVPowerSupplies.IndexOf(SetupDataGrid.Rows[3].Cells[1].Value.ToString()) >= 0)
                    {
                        SetupDataGrid.Rows[3].Cells[2].Value = SetupDataGrid.Rows[3].Cells[1].Value.ToString();
                    }

                    //if validate ok, set valid to true

                    foreach (DataGridViewRow row in SetupDataGrid.Rows)
                    {
                        // Setup is valid only if every row's column 2 holds exactly the same text
                        // as column 1.
                        if (row.Cells[1].Value.ToString().CompareTo(row.Cells[2].Value.ToString()) != 0)
                            success = false;
                    }
                });

                InvokeSafe(prog);

                // success is read after InvokeSafe returns, and it holds the result of the row
                // comparison above.
                return success;
            }
            return false;
        }
 
        /// <summary>
        /// A full run is refused with a message if setup does not validate. Otherwise the setup tab
        /// turns lime before the M400 check.
        /// </summary>
        protected override bool Start()
        {
            if (!ValidateSetup())
            {
                MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                return false;
            }

            TabColors[0] = Color.Lime;

            // Events are hooked before any grid is initialised, and the run is refused, with
            // the buttons left enabled, if no M400 is selected.
            if (!HookM400Events())
                return false;
            // The buttons are disabled before every result grid is reset. The zero-current grid is
            // set up twice: once for the initial test and once for the HV test.
            EnableControlButtons(false);
            InitializeCalibration();
            InitializeZeroCurrent(true, ZeroCurrentDataGrid);
            InitializeCurrent();
            InitializeExternalHVPS();
            InitializeInternalHVPS();
            InitializeZeroCurrent(false, HVZeroCurrentDataGrid);
            InitializeMonitor();
            InitializeTemperature();

            // Start returns true as soon as the worker thread is launched, not when the tests
            // finish.
            StartTest();

            return true;
        }

        /// <summary>
        /// Builds the report header, a pass/fail line per test and the initial zero-current row
        /// from control values on the UI thread, then writes it to the file with the text from
        /// WriteReport appended.
        /// </summary>
        private void GenerateReport(string file)
        {
            string report = "";

            // Header

            InvokeSafe(new MethodInvoker(() =>
            {
                // The pass/fail words come from GetPassed, which reads each LED's OnColor, so a
                // test that never ran is reported as FAILED.
                report = 
                    "I400 Tester Report\n" +
                    "Customer(" + CustomerInput.Text + ")\t" +
                    "Program Number(" + ProgramNumberInput.Text + ")\t" +
                    "Tester(" + StationNumberInput.Text + ")\t" +
                    "Date(" + DateInput.Text + ")\t" +
                    "Prepared By(" + PreparedInput.Text + ")\n" +
                    "\n" +
                    GetPassed(InitialZeroCurrentLED) + "\t" + "Initial Zero Current\n" +
                    GetPassed(CalibrationLED) + "\t" + "Board Status\n" +
                    GetPassed(InternalHVPSLED) + "\t" + "Internal HVPS\n" +
                    GetPassed(MonitorLED) + "\t" + "Monitor\n" +
                    GetPassed(TemperatureLED) + "\t" + "Temperature\n";

                report += "\tRaw Data\n";

                report += "\tInitial Zero Current (uA)\n";
                // Each zero-current row adds its formatted first cell, trimmed and followed by a
                // tab, so the values appear side by side on one line.
                foreach (DataGridViewRow row in ZeroCurrentDataGrid.Rows)
                {
                    report += row.Cells[0].FormattedValue.ToString().Trim() + "\t";
                }
                report += "\n";
            }));

            // Save

            StreamWriter sw = new StreamWriter(_reportPath = file);

            // The chosen path is also stored in _reportPath by the assignment above. The header
            // and the WriteReport text are separated by a CRLF.
            sw.Write(report + "\r\n" + WriteReport());
            
            sw.Close();
        }

        private string GetPassed(valbezaLED led)
        {
            // A lime or green LED counts as a pass (the zero-current, current, external HVPS and
            // calibration tests light green). Any other colour, including an unlit default, is
            // reported as FAILED.
            if (led.OnColor == Color.Lime || led.OnColor == Color.Green)
                return "PASSED";
            
            return "FAILED";
        }

        /// <summary>
        /// Rebuilds the setup grid and every result grid, then clears all tab colours. Index 0 is
        /// set to the default colour first because InitializeTabs keeps whatever index 0 holds.
        /// </summary>
        protected override bool Reset()
        {
            InitializeSetup();

            InitializeCalibration();
            InitializeZeroCurrent(true, ZeroCurrentDataGrid);
            InitializeCurrent();
            InitializeExternalHVPS();
            InitializeInternalHVPS();
            InitializeZeroCurrent(false, HVZeroCurrentDataGrid);
            InitializeMonitor();
            InitializeTemperature();

            TabColors[0] = SystemColors.Control;
            InitializeTabs();

            return true;
        }

        /// <summary>
        /// Runs on the worker thread started by StartTest. The individual test buttons stay
        /// disabled for the whole run and are enabled again at the end, together with the control
        /// buttons.
        /// </summary>
        private void Test()
        {
            EnableIndividualTests(false);

            // Tab index x is passed straight to RunTest, so the tab order must match its cases 1
            // to 8. Tab 0 is setup and is skipped.
            for (int x = 1; x < TesterTabControl.TabPages.Count; x++)
            {
                // Pretest Init

                TabColors[x] = Color.Yellow;

                // Click Tab

                ChangeTab(x);

                // Test
                
                if (RunTest(x))
                {
                    // test n pass
                    TabColors[x] = Color.Lime;
                }
                else
                {
                    // fail
                    TabColors[x] = Color.Red;
                }

                // check cancel

                if (_Cancel)
                    break;

                // rest between tests

                Thread.Sleep(2000);
            }

            // After the last test, or after a cancel, the view returns to the setup tab.
            ChangeTab(0);

            EnableControlButtons(true);
            EnableIndividualTests(true);
        }

        /// <summary>
        /// Maps a tab index to its test and returns its pass/fail result. The tester UI is enabled
        /// only while the test runs, and channel 0x0004 is selected before and after every test.
        /// </summary>
        private bool RunTest(int index)
        {
            bool success = false;

            VALBEZA_I400BoardUI.EnableTester = true;

            ChannelSelect(0x0004);   //go back to a known state
            switch (index)
            {
                case 1: // Initial State
                    success = InitialState();
                    break;

                case 2: // Initial Zero Current
                    success = ZeroCurrent(InitialZeroCurrentLED, InitialZeroCurrentProgress, InitialZeroCurrentProgressText, ZeroCurrentDataGrid);
                    break;

                case 3: // Current
                    success = CurrentTest();
                    break;

                case 4: // External HVPS
                    // A board with no external high voltage counts this test as passed without
                    // running it. Case 5 does the same when maxSignalHV is 0.
                    if (I400.value.maxExternalHV == 0)
                    {
                        success = true;										//skip if there is no external coupler
                    }
                    else
                        success = ExternalHVPS();
                    break;

                case 5: // Internal HVPS
                    if (I400.value.maxSignalHV == 0)
                    {
                        success = true;
                    }
                    else
                        success = SignalHVPS();
                    break;

                case 6: // Monitor
                    success = Monitor();
                    break;

                case 7: // Temperature
                    success = Temperature();
                    break;

                case 8:
                    // This prompt comes before the zero-HV check, so it is shown even when the
                    // test is then skipped as passed.
                    InvokeSafe(new MethodInvoker(() => MessageBox.Show("Remove cables for HV Zero Current Test")));
                    if (I400.value.maxSignalHV == 0)
                    {
                        success = true;
                    }
                    else if (!I400SetHighVoltageSignal(0, PSIMessagePriority.Medium, 1000))
                    {
                        success = false;
                    }
                    else if (!I400SetHighVoltageSignalMax(0, PSIMessagePriority.Medium, 1000))
                    {
                        success = false;
                    }
                    else if (!I400SetHighVoltageSignalMax(I400.value.maxSignalHV, PSIMessagePriority.Medium, 1000))
                    {
                        success = false;
                    }
                    else if (!I400SetHighVoltageSignal(I400.value.maxSignalHV, PSIMessagePriority.Medium, 1000))
                    {
                        success = false;
                    }
                    else
                    {
                        // Polls every 250 ms until no command is pending and the reported signal
                        // bias equals the commanded maximum.
                        while ((I400.Pending) || (((VALBEZA_I400Board.DeviceOutput)I400.output).signalBias != I400.value.maxSignalHV))
                        {
                            System.Threading.Thread.Sleep(250);
                            if (_Cancel)
                            {
                                success = false;
                                break;
                            }
                        }
                        // A fixed 30-second wait at full high voltage before the board is
                        // initiated and measured.
                        System.Threading.Thread.Sleep(30000);
                        if (!InitiateI400())
                        {
                            // The HV is commanded back to zero here too, as after the measurement.
                            I400SetHighVoltageSignal(0, PSIMessagePriority.Medium, 1000);
                            success = false;
                        }
                        else
                        {
                            // The zero-current result is kept in success2 so the HV can be driven
                            // back to 0 first. A failure to do so overrides the measured result.
                            bool success2 = ZeroCurrent(HVZeroCurrentLED, HVZeroCurrentProgress, HVZeroCurrentProgressText, HVZeroCurrentDataGrid);
                            if (!I400SetHighVoltageSignal(0, PSIMessagePriority.Medium, 1000))
                            {
                                success = false;
                            }
                            else
                                success = success2;  //leave the pass fail state the same as it was
                        }
                    }
                    break;



                // Any index outside 1 to 8 is a fail.
                default:
                    success = false;
                    break;
            }

            ChannelSelect(0x0004);   //go back to a known state
            VALBEZA_I400BoardUI.EnableTester = false;

            return success;
        }

        /// <summary>
        /// Recolours the changed check cell and then updates the setup tab's colour from all rows.
        /// </summary>
        private void SetupDataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (InitializingSetup)
                return;

            // Only the check column is handled, and header row events (index -1) are ignored.
            if (e.ColumnIndex != 2 || e.RowIndex < 0)
                return;

            // Check the test setup

            if (SetupDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == SetupDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value.ToString())
            {
                SetupDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Lime;
                
            }
            else
            {
                SetupDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Red;
            }

            // Manage the pass/fail tab accordingly

            bool success = true;

            // Any red cell turns the tab red at once. If none is red, the tab is lime only when
            // every cell is lime; for example, three lime cells and two uncoloured ones give
            // yellow.
            for (int x = 0; x < SetupDataGrid.Rows.Count; x++)
            {
                if (SetupDataGrid.Rows[x].Cells[2].Style.BackColor == Color.Red)
                {
                    // Fail

                    TabColors[0] = Color.Red;
                    TesterTabControl.Refresh();

                    return;
                }

                if (SetupDataGrid.Rows[x].Cells[2].Style.BackColor != Color.Lime)
                {
                    success = false;
                }
            }

            if (success)
            {
                TabColors[0] = Color.Lime;
                TesterTabControl.Refresh();
            }
            else
            {
                TabColors[0] = Color.Yellow;
                TesterTabControl.Refresh();
            }
        }
        #endregion

        #region 'Utilities'

        /// <summary>
        /// Shows the parameters form whose deviation, percentage and temperature limit values the
        /// tests read.
        /// </summary>
        private void ParametersButton_Click(object sender, EventArgs e)
        {
            parameters.Show();
        }

        #endregion

        #region File

    
        /// <summary>
        /// The default report name joins the serial number with the date text, with spaces and
        /// slashes removed; for example, a date text "ab / cd" becomes "abcd". Any exception from
        /// writing is reported with a message box, and the method returns true either way.
        /// </summary>
        protected override bool File()
        {
            ReportSave.FileName =
                "I400_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "") + ".txt";

            if (ReportSave.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    GenerateReport(ReportSave.FileName);
                }
                catch
                {
                    MessageBox.Show("Error filing report");
                }
            }

            return true;
        }

        #endregion 

        #region Extra

        /// <summary>
        /// Disable or Enable the individual test buttons on the tabs.
        /// </summary>
        /// <param name="enable">TRUE if enabling tests otherwise FALSE.</param>
        private void EnableIndividualTests(bool enable)
        {
            // The enable state is set on all eight individual test buttons through one queued
            // delegate.
            MethodInvoker de = new MethodInvoker(() =>
            {
                RunExternalHVPSButton.Enabled = enable;
                RunZeroCurrentButton.Enabled = enable;
                RunCurrentButton.Enabled = enable;
                RunInternalHVPSButton.Enabled = enable;
                RunHVZeroCurrentButton.Enabled = enable;
                RunMonitorButton.Enabled = enable;
                RunTemperatureButton.Enabled = enable;
                RunCalibrationButton.Enabled = enable;
            });
            BeginInvokeSafe(de);
        }

        /// <summary>
        /// Hook up the M400 events and run necessary set ups.
        /// </summary>
        private bool HookM400Events()
        {
            // Checks for a selected M400 before hooking; if there is none, it shows the same error
            // as StartTest and returns false.
            if (M400 != null)
            {
                HookUpM400Events();

                return true;
            }

            valbezaForm.displayException(new valbezaException("No M400 selected!"));

            return false;
        }

        #endregion

        #region Events

        #region Misc

        /// <summary>
        /// M400Initialized keeps the handlers from being added twice, because every run path calls
        /// HookM400Events.
        /// </summary>
        private void HookUpM400Events()
        {
            if (M400Initialized == false)
            {
                M400.SetAnalogIn += new PSIElement.CommandReceived(M400_SetAnalogIn);
                M400.SetDigitalIn += new PSIElement.CommandReceived(M400_SetDigitalIn);

                M400Initialized = true;
            }
        }

        /// <summary>
        /// Removing with a new delegate works because delegates for the same method on the same
        /// instance compare equal. The flag is cleared so a later hook adds the handlers again.
        /// </summary>
        private void UnhookM400Events()
        {
            if (M400Initialized == true)
            {
                M400.SetAnalogIn -= new PSIElement.CommandReceived(M400_SetAnalogIn);
                M400.SetDigitalIn -= new PSIElement.CommandReceived(M400_SetDigitalIn);

                M400Initialized = false;
            }
        }

        #endregion

        #region Tests

        /// <summary>
        /// Each button clears _Cancel and runs its test on a new thread, so the UI stays responsive
        /// during the waits and sleeps.
        /// </summary>
        private void RunZeroCurrentButton_Click(object sender, EventArgs e)
        {
            _Cancel = false;
            new Thread(new ThreadStart(RunZeroCurrent)).Start();
        }

        /// <summary>
        /// Each worker disables both button sets, hooks the M400 events, resets only its own grid,
        /// runs RunTest with its tab index and colours that tab. The buttons are enabled again even
        /// when no M400 is selected.
        /// </summary>
        private void RunZeroCurrent()
        {
            EnableIndividualTests(false);
            EnableControlButtons(false);

            if (HookM400Events())
            {
                InitializeZeroCurrent(true, ZeroCurrentDataGrid);

                // Tab 2 is the initial zero-current test; the other workers use 3 for current, 4
                // for external HVPS and 5 for internal HVPS.
                SetTabSuccess(2, RunTest(2));
            }

            EnableIndividualTests(true);
            EnableControlButtons(true);
        }

        private void RunCurrentButton_Click(object sender, EventArgs e)
        {
            _Cancel = false;
            new Thread(new ThreadStart(RunCurrent)).Start();
        }

        private void RunCurrent()
        {
            EnableIndividualTests(false);
            EnableControlButtons(false);

            if (HookM400Events())
            {
                InitializeCurrent();

                SetTabSuccess(3, RunTest(3));
            }

            EnableIndividualTests(true);
            EnableControlButtons(true);
        }

        private void RunExternalHVPSButton_Click(object sender, EventArgs e)
        {
            _Cancel = false;
            new Thread(new ThreadStart(RunExternalHVPS)).Start();
        }

        private void RunExternalHVPS()
        {
            EnableIndividualTests(false);
            EnableControlButtons(false);

            if (HookM400Events())
            {
                InitializeExternalHVPS();

                SetTabSuccess(4, RunTest(4));
            }

            EnableIndividualTests(true);
            EnableControlButtons(true);
        }

        private void RunInternalHVPSButton_Click(object sender, EventArgs e)
        {
            _Cancel = false;
            new Thread(new ThreadStart(RunInternalHVPS)).Start();
        }

        private void RunInternalHVPS()
        {
            EnableIndividualTests(false);
            EnableControlButtons(false);

            if (HookM400Events())
            {
                InitializeInternalHVPS();

                SetTabSuccess(5, RunTest(5));
            }

            EnableIndividualTests(true);
            EnableControlButtons(true);
        }

        private void RunHVZeroCurrentButton_Click(object sender, EventArgs e)
        {
            _Cancel = false;
            new Thread(new ThreadStart(RunHVZeroCurrent)).Start();
        }

        private void RunHVZeroCurrent()
        {
            EnableIndividualTests(false);
            EnableControlButtons(false);

            if (HookM400Events())
            {
                InitializeZeroCurrent(false, HVZeroCurrentDataGrid);

                // Tab 8 is the HV zero-current test; monitor uses 6, temperature 7 and calibration
                // 1.
                SetTabSuccess(8, RunTest(8));
            }

            EnableIndividualTests(true);
            EnableControlButtons(true);
        }

        private void RunMonitorButton_Click(object sender, EventArgs e)
        {
            _Cancel = false;
            new Thread(new ThreadStart(RunMonitor)).Start();
        }

        private void RunMonitor()
        {
            EnableIndividualTests(false);
            EnableControlButtons(false);

            if (HookM400Events())
            {
                InitializeMonitor();

                SetTabSuccess(6, RunTest(6));
            }

            EnableIndividualTests(true);
            EnableControlButtons(true);
        }

        private void RunTemperatureButton_Click(object sender, EventArgs e)
        {
            _Cancel = false;
            new Thread(new ThreadStart(RunTemperature)).Start();
        }

        private void RunTemperature()
        {
            EnableIndividualTests(false);
            EnableControlButtons(false);

            if (HookM400Events())
            {
                InitializeTemperature();

                SetTabSuccess(7, RunTest(7));
            }

            EnableIndividualTests(true);
            EnableControlButtons(true);
        }

        private void RunCalibrationButton_Click(object sender, EventArgs e)
        {
            _Cancel = false;
            new Thread(new ThreadStart(RunCalibration)).Start();
        }

        private void RunCalibration()
        {
            EnableIndividualTests(false);
            EnableControlButtons(false);

            if (HookM400Events())
            {
                InitializeCalibration();

                SetTabSuccess(1, RunTest(1));
            }

            EnableIndividualTests(true);
            EnableControlButtons(true);
        }

        /// <summary>
        /// Sets the tab index color to the success value.
        /// </summary>
        /// <param name="tabIndex">Index of the tab to set.</param>
        /// <param name="success">Value to set the tab color against.</param>
        private void SetTabSuccess(byte tabIndex, bool success)
        {
            // The colour is stored first and the tab control is redrawn through a queued UI-thread
            // delegate so the new colour shows.
            if (success)
            {
                TabColors[tabIndex] = Color.Lime;
            }
            else
            {
                TabColors[tabIndex] = Color.Red;
            }

            BeginInvokeSafe(new MethodInvoker(() =>
            {
                TesterTabControl.Refresh();
            }));
           
        }

        #endregion

        #endregion

        /// <summary>
        /// The I400 and M400 handlers are unhooked before the components are disposed, so no board
        /// event reaches a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnhookI400Events();
            UnhookM400Events();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
