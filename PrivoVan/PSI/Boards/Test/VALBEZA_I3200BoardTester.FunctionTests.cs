/*
 * Runs four hardware checks on an I3200 board: actuator, high voltage, gates and calibration. Each
 * one drives the board or the M10 unit, reads back a sample, compares it with expected values and
 * returns a TestErrors code. Every routine follows the same shape. It initializes its section,
 * turns its LED on in yellow, builds a header string and a matching comma-separated data string,
 * sets its pass property, then sets the LED lime or red. The _Cancel flag is polled between
 * hardware steps. The IO state fields (m10IOState, i3200IOState, i3200) are refilled by the
 * Collect/Get calls and read straight after them. Each M10 sample or output change is followed by
 * an InitiateM10 call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using PrivoVan;
using PrivoVan.Screen_Controls;

using NationalInstruments.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_I3200BoardTester : VALBEZABoardTester
    {
        /// <summary>
        /// Passes only if the enable relay check and both actuator position checks succeed. A comms
        /// failure returns CommsError straight away, and a cancel returns Cancelled, in both cases
        /// leaving the LED yellow.
        /// </summary>
        private TestErrors RunActuatorTest()
        {
            bool pass = true;
            bool actuatorEnablePass = false;

            InitializeActuator();

            BeginInvokeSafe(
                (MethodInvoker)(() =>
                {
                    ActuatorLED.OnColor = Color.Yellow;
                    ActuatorLED.Value = true;
                }));

            BeginInvokeSafe(
                (MethodInvoker)(() =>
                {
                    ActuatorDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Yellow;
                }));

            // The data string is later appended in the same order: enable result, then actuatorB,
            // then actuatorA. So the actuatorB result lands under Position_OUT and the actuatorA
            // result under Position_IN.
            ActuatorHeaderString  = "Actuator_Enable,";
            ActuatorHeaderString += "Actuator_Position_OUT,";
            ActuatorHeaderString += "Actuator_Position_IN,";
            ActuatorDataString = "";

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            // Starts true so that either enable check below can clear it. It is kept separate from
            // pass because it alone feeds the first data column.
            actuatorEnablePass = true;
            #region Actuator_Enable Test

            // First stage, relay off: after a 50 ms settle, M10 digital input 3 must read false.
            if (!ActuateI3200Relay(false))
            {
                return TestErrors.CommsError;
            }
            Thread.Sleep(50);

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            //Validate relay and fuse
            if (!InitiateM10())
            {
                return TestErrors.CommsError;
            }   
            if (!CollectM10IOSample())
            {
                return TestErrors.CommsError;
            }
            // With the relay off, a high input 3 means the enable path is still live, so the
            // enable check fails.
            if (m10IOState.digIn[3])
            {
                actuatorEnablePass = false;
                pass = false;
            }

            // Second stage, relay on: after only a 2 ms settle, the same input must now read true.
            if (!ActuateI3200Relay(true))
            {
                return TestErrors.CommsError;
            }
            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }          
            Thread.Sleep(2);
            //Validate relay and fuse
            if (!InitiateM10())
            {
                return TestErrors.CommsError;
            }   
            if (!CollectM10IOSample())
            {
                return TestErrors.CommsError;
            }
            if (!m10IOState.digIn[3])
            {
                actuatorEnablePass = false;
                pass = false;
            }

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            // ActuatorPass holds just the enable result here. It is overwritten further down with
            // the overall result once the position checks finish.
            InvokeSafe((MethodInvoker)(() =>
            {
                ActuatorPass = actuatorEnablePass;
                ActuatorDataString += ActuatorPass ? "PASS," : "FAIL,";
            }));
            #endregion

            // Row i gives the levels for M10 outputs 2 and 3, and the matching res_exp row gives
            // the expected actuatorB and actuatorA. Row 0 sets output 2 high and output 3 low and
            // expects B true, A false. Because both tables are equal, B must follow output 2 and A
            // must follow output 3.
            bool[,] set = new bool[,] 
            { 
                {  true, false },
                { false,  true }
            };

            bool[,] res_exp = new bool[,] 
            { 
                {  true, false },
                { false,  true }
            };

            bool actuatorPass_B = true;
            bool actuatorPass_A = true;

            BeginInvokeSafe(
                (MethodInvoker)(() =>
                {
                    ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Yellow;
                    ActuatorDataGrid.Rows[2].Cells[1].Style.BackColor = Color.Yellow;
                }));

            for (int i = 0; i < set.GetLength(0); i++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                // The || short-circuits, so if setting output 2 fails, output 3 is not set and the
                // step returns CommsError.
                if(!SetM10Digital(2,set[i,0]) || !SetM10Digital(3,set[i,1]))
                {
                    return TestErrors.CommsError;
                }
                if(!InitiateM10())
                {
                    return TestErrors.CommsError;
                }
                // Both outputs are applied through InitiateM10 first, then 100 ms pass before the
                // I3200 IO sample is read.
                Thread.Sleep(100);
                if(!CollectI3200IOSample())
                {
                    return TestErrors.CommsError;
                }


                if (i3200IOState.digital.actuatorB != res_exp[i, 0])
                {
                    actuatorPass_B = false;
                    pass = false;
                }
                if (i3200IOState.digital.actuatorA != res_exp[i, 1])
                {
                    actuatorPass_A = false;
                    pass = false;
                }
                
            }

            // Grid rows 1 and 2 hold the B and A results. Each branch also appends that result to
            // the data string in header order.
            if (actuatorPass_B)
            {
                InvokeSafe((MethodInvoker)(() =>
                {
                    ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Lime;
                    ActuatorDataGrid.Rows[1].Cells[1].Value = "PASS";
                    ActuatorDataString += "PASS,";
                }));
            }
            else
            {
                InvokeSafe((MethodInvoker)(() =>
                {
                    ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Red;
                    ActuatorDataGrid.Rows[1].Cells[1].Value = "FAIL";
                    ActuatorDataString += "FAIL,";
                }));
            }

            if (actuatorPass_A)
            {
                InvokeSafe((MethodInvoker)(() =>
                {
                    ActuatorDataGrid.Rows[2].Cells[1].Style.BackColor = Color.Lime;
                    ActuatorDataGrid.Rows[2].Cells[1].Value = "PASS";
                    ActuatorDataString += "PASS,";
                }));
            }
            else
            {
                InvokeSafe((MethodInvoker)(() =>
                {
                    ActuatorDataGrid.Rows[2].Cells[1].Style.BackColor = Color.Red;
                    ActuatorDataGrid.Rows[2].Cells[1].Value = "FAIL";
                    ActuatorDataString += "FAIL,";
                }));
            }

            // The overall result includes the enable check, so an enable failure fails the test
            // even when both positions pass.
            ActuatorPass = pass;

            if (pass)
            {
                BeginInvokeSafe((MethodInvoker)(() =>
                {
                    ActuatorLED.OnColor = Color.Lime;
                }));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)(() =>
                {
                    ActuatorLED.OnColor = Color.Red;
                }));
                return TestErrors.TestFail;
            }
        }

        /// <summary>
        /// Steps the I3200 high-voltage output from 10% to 100% of maxExternalHV. At each step it
        /// checks the internal bias readback and the external M10 reading against tolerance bands
        /// built from full scale and the commanded value.
        /// </summary>
        private TestErrors RunHighVoltageTest()
        {
            bool pass = true;

            InitializeHighVoltage();

            BeginInvokeSafe(
                (MethodInvoker)(() =>
                {
                    HighVoltageLED.OnColor = Color.Yellow;
                    HighVoltageLED.Value = true;
                }));

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            HighVoltageHeaderString = "";

            for (int i = 0; i < 10; i++)
            {
                // The percentage is computed in double and then truncated: i = 0 gives "HV_10%_"
                // and i = 9 gives "HV_100%_". Each step adds seven columns, in the same order the
                // data string writes them.
                string section = "HV_" + ((int)((i + 1.0) * 10)).ToString() + "%_";
                HighVoltageHeaderString += section + "Output,";
                HighVoltageHeaderString += section + "Internal_Readback,";
                HighVoltageHeaderString += section + "Internal_%Error,";
                HighVoltageHeaderString += section + "Internal_Pass,";
                HighVoltageHeaderString += section + "External_Readback,";
                HighVoltageHeaderString += section + "External_%Error,";
                HighVoltageHeaderString += section + "External_Validation,";
            }

            HighVoltageDataString = "";

#region Minimum Voltage Validation
            // The output is zeroed and given 2 s to settle before GetI3200Value. That call fills
            // i3200.value, which supplies maxExternalHV for everything below.
            if (!SetI3200Voltage(false, 0))
            {
                return TestErrors.CommsError;
            }
            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            Thread.Sleep(2000);

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            if (!GetI3200Value())
            {
                return TestErrors.CommsError;
            }

            double[] testVoltages = new double[10];

            // Unlike the per-step calls, this one passes true with the full-scale value.
            if (!SetI3200Voltage(true, i3200.value.maxExternalHV))
            {
                return TestErrors.CommsError;
            }

            for (int i = 0; i < testVoltages.Length; i++)
            {
                // Ten evenly spaced targets. With maxExternalHV = 5000 they are 500, 1000, ...,
                // 5000.
                testVoltages[i] = ((i + 1.0) / 10) * i3200.value.maxExternalHV;
            }

            float externalReadback;
            double internalReadback;
            double maxAllowedError;
            double errorIn_H;

            MethodInvoker updateGUI = null;

            for (int i = 0; i < testVoltages.Length; i++)
            {
               
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                // Row i of the grid is the step under way.
                if(updateGUI == null)
                    updateGUI = () =>
                        {
                            HighVoltageDataGrid.Rows[i].Cells[0].Style.BackColor = Color.Yellow;
                            HighVoltageDataGrid.Rows[i].Cells[0].Value = ((Int16)testVoltages[i]).ToString();
                        };

                BeginInvokeSafe(updateGUI);

                // The command is truncated to Int16, so a target of 1234.5 is sent as 1234. The
                // error maths below still uses the untruncated double target.
                if (!SetI3200Voltage(false,(Int16)testVoltages[i]))
                {
                    return TestErrors.CommsError;
                }

                // The first step gets 5 s to settle from zero; later steps get 2 s.
                if (i==0)
                {
                    Thread.Sleep(5000);
                }
                else
                {
                    Thread.Sleep(2000);
	            }

                // The internal readback is the mean of ten GetI3200Voltage reads, each adding the
                // refreshed i3200BiasReadback to the sum.
                float bias = 0.0f;
                for(int j=0;j<10;j++)
                {
                    if (!GetI3200Voltage())
                    {
                        return TestErrors.CommsError;
                    }
                    bias += i3200BiasReadback;
                }
                i3200BiasReadbackAvg = bias/10.0f;

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                //Read M10
                if (!InitiateM10())
	            {
                    return TestErrors.CommsError;                    
	            }

                if (!CollectM10IOSample())
                {
                    return TestErrors.CommsError;
                }
#region External
/***********************************************************/
                double pctErrorEx = Math.Abs((testVoltages[i] - m10IOState.volts[0] * 1000.0) / testVoltages[i]);
                
                // The M10 channel 0 reading is scaled by 1000 into the units of testVoltages. For
                // a positive target, this product reduces to |target − readback|. With a target of
                // 2500 and a reading of 2.43, the error is 70.
                double forceErrorEx = Math.Abs(pctErrorEx * testVoltages[i]);

                // The band combines a full-scale part and a part proportional to the command. With
                // tolerances of 0.01 and 0.02, maxExternalHV = 5000 and a target of 2500, the band
                // is 50 + 50 = 100, so an error of 70 passes.
                maxAllowedError = Math.Abs(HV_External_FullScaleTolerance * i3200.value.maxExternalHV + HV_External_CommandTolerance * testVoltages[i]);

                bool passEx;

                // The comparison is strict, so an error exactly equal to the band fails. If
                // maxExternalHV is 0, the target is 0, the error becomes NaN and the comparison is
                // false, so every step fails.
                if (forceErrorEx < maxAllowedError)
                {
                    passEx = true;
                }
                else
                {
                    passEx = false;
                    pass = false;
                }

                externalReadback = (m10IOState.volts[0] * 1000);
/***********************************************************/
#endregion

#region Internal
/***********************************************************/
                float internalReadbackF = i3200BiasReadbackAvg;
                // The averaged float is widened to double for the error maths. The float copy is
                // kept for formatting.
                internalReadback = internalReadbackF;

                double pctErrorIn = Math.Abs((testVoltages[i] - internalReadback) / testVoltages[i]);
                errorIn_H = Math.Abs(pctErrorIn * testVoltages[i]);

                // Same formula as the external check, but with the internal tolerances. Both bands
                // scale with maxExternalHV, not with any internal full scale.
                maxAllowedError = Math.Abs(HV_Internal_FullScaleTolerance * i3200.value.maxExternalHV + HV_Internal_CommandTolerance * testVoltages[i]);

                bool passIn;

                if (errorIn_H < maxAllowedError)
                {
                    passIn = true;
                }
                else
                {
                    passIn = false;
                    pass = false;
                }
/***********************************************************/
#endregion

                HighVoltageDataString += ((Int16)testVoltages[i]).ToString() + ","; 
                // Seven values per step, in header order: command, internal readback, internal %
                // error, internal result, external readback, external % error, external result.
                HighVoltageDataString += String.Format("{0:F3}", internalReadbackF) + ",";
                HighVoltageDataString += String.Format("{0:F3}", (pctErrorIn * 100.00)) + ",";
                HighVoltageDataString += passIn ? "PASS," : "FAIL,";
                HighVoltageDataString += String.Format("{0:F3}", externalReadback) + ",";
                HighVoltageDataString += String.Format("{0:F3}", (pctErrorEx * 100.00)) + ",";
                HighVoltageDataString += passEx ? "PASS," : "FAIL,";

                // The grid has no result column. Pass or fail is shown only by the lime or red
                // colour on the two % error cells, and clearing cell 0 to the window colour ends
                // the step's yellow highlight.
                InvokeSafe((MethodInvoker)(() =>
                {
                    HighVoltageDataGrid.Rows[i].Cells[0].Style.BackColor = SystemColors.Window;
                    HighVoltageDataGrid.Rows[i].Cells[1].Value = String.Format("{0:F3}", internalReadbackF);
                    HighVoltageDataGrid.Rows[i].Cells[2].Value = String.Format("{0:F3}", (pctErrorIn * 100.00));
                    HighVoltageDataGrid.Rows[i].Cells[2].Style.BackColor = passIn ? Color.Lime : Color.Red;
                    HighVoltageDataGrid.Rows[i].Cells[3].Value = String.Format("{0:F3}", externalReadback);
                    HighVoltageDataGrid.Rows[i].Cells[4].Value = String.Format("{0:F3}", (pctErrorEx * 100.00));
                    HighVoltageDataGrid.Rows[i].Cells[4].Style.BackColor = passEx ? Color.Lime : Color.Red;
                }));
            }
#endregion
#region Cleanup
            // The output is returned to zero after the last step. A comms failure here returns
            // CommsError before HighVoltagePass is set.
            if (!SetI3200Voltage(false, 0))
            {
                return TestErrors.CommsError;
            }
#endregion
            // pass is cleared by any step whose internal or external error reached its band.
            HighVoltagePass = pass;

            if (pass)
            {
                BeginInvokeSafe((MethodInvoker)(() =>
                {
                    HighVoltageLED.OnColor = Color.Lime;
                }));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)(() =>
                {
                    HighVoltageLED.OnColor = Color.Red;
                }));
                return TestErrors.TestFail;
            }
        }

        /// <summary>
        /// Checks the gate input for each trigger connector by driving M10 outputs 0 and 1 and
        /// reading the board's gate state. Grid row j shows the result for connector j.
        /// </summary>
        private TestErrors RunGatesTest()
        {
            bool pass = true;

            // Unlike the other tests, the cancel check comes before the LED is turned on.
            InitializeGates();

            if (_Cancel)
            {
                return TestErrors.Cancelled;        
            }

            BeginInvokeSafe(
                (MethodInvoker)(() =>
                {
                    GatesLED.OnColor = Color.Yellow;
                    GatesLED.Value = true;
                }));

            // The data string receives the Fiber result first and then the Internal result,
            // matching these two headers.
            GatesHeaderString  = "Gates_Fiber_Result,";
            GatesHeaderString += "Gates_BNC_Result,";
        
            GatesDataString = "";

            // The order here sets which grid row shows each connector: Fiber in row 0, Internal
            // (BNC) in row 1.
            VALBEZA_I3200Board.TriggerConnector[] connectors = new VALBEZA_I3200Board.TriggerConnector[] { VALBEZA_I3200Board.TriggerConnector.Fiber, VALBEZA_I3200Board.TriggerConnector.Internal };

            // set rows give the levels for M10 outputs 0 and 1 at each step. res_exp is indexed
            // [connector, step]. For Fiber, step 0 (output 1 high) expects gate true and step 1
            // expects false, so the Fiber gate follows output 1. For Internal it is the reverse,
            // so that gate follows output 0.
            bool[,] set = new bool[,] 
            { 
                { false, true  },
                { true,  false }
            };


            bool[,] res_exp = new bool[,] 
            { 
                {  true, false },
                { false,  true }
            };

            MethodInvoker updateGUIStart = null;
            MethodInvoker updateGUIPass = null;
            MethodInvoker updateGUIFail = null;
                
            for (int j = 0; j < connectors.Length; j++)
            {
                // functionPass covers one connector and drives that connector's grid row. pass
                // collects across both connectors.
                bool functionPass = true;
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }
                
                // These delegates are created once and capture the loop variable j. Each run reads
                // j as it stands when the delegate executes.
                if(updateGUIStart==null)
                    updateGUIStart = () =>
                        {
                            GatesDataGrid.Rows[j].Cells[1].Style.BackColor = Color.Yellow;
                        };
                BeginInvokeSafe(updateGUIStart);

                // The connector is selected and the I3200 initiated once per connector, before
                // both output steps run.
                if (!SetI3200TriggerConnector(connectors[j]))
                {
                    return TestErrors.CommsError;
                }

                if(!InitiateI3200())
                {
                    return TestErrors.CommsError;
                }
                for (int i = 0; i < set.GetLength(0); i++)
                {
                    if (_Cancel)
                    {
                        return TestErrors.Cancelled;
                    }

                    // Both M10 outputs must be set before InitiateM10. The 500 ms wait then covers
                    // the gate switching before the sample is taken.
                    if(!SetM10Digital(0,set[i,0]) || !SetM10Digital(1,set[i,1]))
                    {
                        return TestErrors.CommsError;
                    }
                    if(!InitiateM10())
                    {
                        return TestErrors.CommsError;
                    }
                    Thread.Sleep(500);//wait for gates to swap. Do not shorten this time
                    if(!CollectI3200IOSample())
                    {
                        return TestErrors.CommsError;
                    }
                    // The expected value uses [j, i], not [i, j]. Swapping the indices would turn
                    // the Fiber and Internal expectations into the step table.
                    if (i3200IOState.digital.gate != res_exp[j, i])
                    {
                        pass = false;
                        functionPass = false;
                    }
                }
                if (functionPass)
                {
                    if(updateGUIPass==null)
                        updateGUIPass = () =>
                            {
                                GatesDataGrid.Rows[j].Cells[1].Style.BackColor = Color.Lime;
                                GatesDataGrid.Rows[j].Cells[1].Value = "PASS";
                                GatesDataString += "PASS,";
                            };
                    // The pass and fail delegates also append to GatesDataString, so the data
                    // string gets exactly one entry per connector.
                    InvokeSafe(updateGUIPass);
                }
                else
                {
                    if(updateGUIFail==null)
                        updateGUIFail = () =>
                            {
                                GatesDataGrid.Rows[j].Cells[1].Style.BackColor = Color.Red;
                                GatesDataGrid.Rows[j].Cells[1].Value = "FAIL";
                                GatesDataString += "FAIL,";
                            };
                    InvokeSafe(updateGUIFail);
                }
            }

            // Any mismatch on either connector fails the whole test.
            GatesPass = pass;

            if (pass)
            {
                BeginInvokeSafe((MethodInvoker)(() =>
                {
                    GatesLED.OnColor = Color.Lime;
                }));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)(() =>
                {
                    GatesLED.OnColor = Color.Red;
                }));
                return TestErrors.TestFail;
            }
        }

        /// <summary>
        /// Runs the board calibration and reads back two sets of 32 channel gains. The test passes
        /// only if every gain lies within the low and high tolerances, and in that case the
        /// calibration is saved to the board.
        /// </summary>
        private TestErrors RunCalibrationCheck()
        {
            bool pass = true;

            InitializeCalibrationCheck();

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            BeginInvokeSafe(
                (MethodInvoker)(() =>
                {
                    CalibrationCheckLED.OnColor = Color.Yellow;
                    CalibrationCheckLED.Value = true;
                }));

            CalibrationCheckHeaderString = "";
            CalibrationCheckDataString = "";

            // Any result other than None from SetTestMux, a cancel included, is reported as
            // CommsError.
            if (SetTestMux(-1) != TestErrors.None)
            {
                return TestErrors.CommsError;
            }

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            // The calibration is started and given 1 s before its results are read.
            if (!SetI3200Calibration())
            {
                return TestErrors.CommsError;
            }

            Thread.Sleep(1000);

            double[] calSmall = new double[32];
            double[] calLarge = new double[32];

            // Pass 0 fills calSmall and pass 1 fills calLarge. Each GetI3200Calibration call
            // refills i3200.calibration.gain, so the values must be copied before the next pass.
            for (int j = 0; j < 2; j++)
            {
                if (!GetI3200Calibration((byte)j))
                {
                    return TestErrors.CommsError;
                }

                for (int i = 0; i < 32; i++)
                {
                    // The cancel check runs once per channel, after the whole set has already been
                    // fetched.
                    if (_Cancel)
                    {
                        return TestErrors.Cancelled;
                    }

                    if (j == 0)
                    {
                        calSmall[i] = i3200.calibration.gain[i];
                        // The header names Channel1 to Channel32 are written again for the large
                        // set. The final header therefore has 64 gain columns with repeated names,
                        // followed by the result column.
                        CalibrationCheckHeaderString += "CalibrationCheck_Channel" + (i + 1).ToString() + ",";
                        CalibrationCheckDataString += String.Format("{0:F3}", calSmall[i]) + ",";

                        // The bounds are inclusive: a gain exactly equal to either tolerance
                        // passes.
                        if ((calSmall[i] < CalibrationCheck_LowTolerance) ||
                            (calSmall[i] > CalibrationCheck_HighTolerance))
                        {
                            pass = false;
                        }
                    }
                    if (j == 1)
                    {
                        calLarge[i] = i3200.calibration.gain[i];

                        CalibrationCheckHeaderString += "CalibrationCheck_Channel" + (i + 1).ToString() + ",";
                        CalibrationCheckDataString += String.Format("{0:F3}", calLarge[i]) + ",";

                        if ((calLarge[i] < CalibrationCheck_LowTolerance) ||
                            (calLarge[i] > CalibrationCheck_HighTolerance))
                        {
                            pass = false;
                        }
                    }                    
	            }
            }

            BeginInvokeSafe((MethodInvoker)(() =>
            {
                // The small set is plotted first, then the large set, each as its own appended
                // plot.
                CalibrationCheckGraph.PlotYAppend(calSmall);
                CalibrationCheckGraph.PlotYAppend(calLarge);
            }));

            // CalibrationCheckPass and the result entry are set before the save. A failed save
            // still returns CommsError with them already recorded.
            CalibrationCheckPass = pass;

            CalibrationCheckHeaderString += "CalibrationCheck_Result,";
            CalibrationCheckDataString += pass ? "PASS," : "FAIL,";

            if (pass)
            {
                // The save runs only when every gain in both sets is within tolerance. A failing
                // calibration is not written.
                if (!SaveI3200Calibration())
                {
                    return TestErrors.CommsError;
                }

                BeginInvokeSafe((MethodInvoker)(() =>
                    {
                        CalibrationCheckLED.OnColor = Color.Lime;
                        ((ControlBase)CalibrationCheckGraph).CaptionBackColor = Color.LimeGreen;
                    }));
                return TestErrors.None;
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)(() =>
                {
                    CalibrationCheckLED.OnColor = Color.Red;
                    ((ControlBase)CalibrationCheckGraph).CaptionBackColor = Color.Red;
                }));
                return TestErrors.TestFail;
            }
        }


    }
}
