/*
 * Runs a sequence of acceptance tests on an F100 board: digital IO, internal calibration, external
 * calibration against a Keithley current source, zero-offset noise, and high-voltage output. Each
 * Run* method turns its LED and grid cells yellow, drives the board through the F100 and M10
 * helper calls, compares readings with the static limits declared at the top, builds CSV header
 * and data strings, sets its Pass flag, and posts the result to the UI through BeginInvokeSafe. A
 * failed board call returns CommsError, a failed Keithley run returns KeithleyError, and the tests
 * that poll _Cancel return Cancelled when it is set. The calibration, noise and HV tests first
 * call GetF100Value so that F100.value holds the range full scales (-1 marks an off range) and the
 * maximum HV.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_F100BoardTester : VALBEZABoardTester
    {
        #region Acceptance Criteria Parameters


        /// <summary>
        /// Gain passes when F100.calibration.gain[0] lies between Low and High, both ends included:
        /// with 0.98 and 1.02, a gain of 1.02 passes and 1.021 fails.
        /// </summary>
        static double InternalCalibration_GainLow = 0.0;
        static double InternalCalibration_GainHigh = 0.0;
        /// <summary>
        /// Percent of each range's full scale. An offset passes only when its magnitude is strictly
        /// below that share, so at 0.0 no offset can pass.
        /// </summary>
        static double InternalCalibration_OffsetPct = 0.0;

        /// <summary>
        /// Percent tolerance around each commanded Keithley current. The readback mean must differ
        /// from the command by strictly less than this share of the command.
        /// </summary>
        static double ExternalCalibration_PctFullScale = 0.0;
        /// <summary>
        /// Multiplied directly with each range's full scale, with no division by 100, to get the
        /// Keithley source level: 0.9 on a range of 1e-6 commands 9e-7.
        /// </summary>
        static double ExternalCalibration_KeithleyOutputPercentageFullScale = 0.0;

        /// <summary>
        /// The two 1uA limits apply only to range index 0. Every other range uses the two general
        /// limits below.
        /// </summary>
        static double ZeroNoise_MeanPctFullScale1uA = 0.0;
        static double ZeroNoise_RMSPctFullScale1uA = 0.0;
        static double ZeroNoise_MeanPctFullScale = 0.0;
        static double ZeroNoise_RMSPctFullScale = 0.0;

        // HV PCTs are slightly different between internal and external PCTs,
        // but the report shows the same PCT value for both.
        // (Because of this, cannot use a common PrivoVan.PSIApp.TestParameters.HighVoltage.FullScaleTolerance)
        static double HV_Internal_FullScaleTolerance = 0.0;
        /// <summary>
        /// Tolerances are fractions, not percents. The allowed absolute error is FullScaleTolerance
        /// * maxExternalHV + CommandTolerance * commanded voltage. The internal pair is applied to
        /// F100BiasReadback.
        /// </summary>
        static double HV_Internal_CommandTolerance = 0.0;
        /// <summary>
        /// The external pair is applied to the M10 channel 0 reading after it is scaled by 250.
        /// </summary>
        static double HV_External_FullScaleTolerance = 0.0;
        static double HV_External_CommandTolerance = 0.0;

        #endregion

        #region Test Folder

        /// <summary>
        /// Built by plain string concatenation on Application.StartupPath with a backslash
        /// separator, so the path is fixed when the class is first used.
        /// </summary>
        static string dataFilePath = Application.StartupPath + "\\F100Data.csv";
        /// <summary>
        /// The trailing backslash lets a report file name be appended directly.
        /// </summary>
        static string reportFileFolder = Application.StartupPath + "\\Reports\\";
        static string procedureFilePath = null;

        /// <summary>
        /// Starts false and is only read elsewhere in the class.
        /// </summary>
        static bool includeDataHeaders = false;

        #endregion
        #region Test Level Variables

        // store version information from the test control Board SN as indicated from PSIApp.TestParameters.ControlBoardSerialNumber
        // (use F100 version information to show what is actually connected)
        static string A500_Hardware = "", A500_Device = "", A500_Fpga = ""; // from VALBEZABoard like the other serial numbers
        /// <summary>
        /// Starts empty, like the A500 strings on the line above.
        /// </summary>
        static string M10_Hardware = "", M10_Device = "", M10_Fpga = "";

        #endregion

        private TestErrors RunIOTest()
        {
            bool success = true;
            bool actuatorOutPass;
            bool actuatorInPass;
            bool gatePass;

            // A one-second pause before the first output change.
            Thread.Sleep(1000);

            InitializeIO();

            BeginInvokeSafe(new MethodInvoker(delegate
            {
                IOLED.OnColor = Color.Yellow;
                IOLED.Value = true;
            }));

            // Rows 0 to 4 of the IO grid show as pending. They cover the three signals, the
            // enhanced-style checks and the overall result.
            BeginInvokeSafe(new MethodInvoker(delegate
            {
                IODataGrid.Rows[0].Cells[1].Style.BackColor = Color.Yellow;
                IODataGrid.Rows[1].Cells[1].Style.BackColor = Color.Yellow;
                IODataGrid.Rows[2].Cells[1].Style.BackColor = Color.Yellow;
                IODataGrid.Rows[3].Cells[1].Style.BackColor = Color.Yellow;
                IODataGrid.Rows[4].Cells[1].Style.BackColor = Color.Yellow;
            }));

            // Four columns. The data string below gets exactly one PASS/FAIL per column in the
            // same order: out, in, gate, then overall.
            IOHeaderString = "IO_ActuatorOut,IO_ActuatorIn,IO_Gate,IO_Result,";

            IODataString = "";

            {
                // clear ACTUATOR INPUT on F100 with A500.DO.1.5V==0, then expect ACTUATOR INPUT on F100 == 1
                actuatorOutPass = true;
                {
                    // Each half-check runs the same order: set the M10 line, start an F100
                    // acquisition, then collect one IO sample. Reading before InitiateF100 would
                    // give a sample taken before the line changed.
                    if (!SetM10Digital(1, true))
                    {
                        return TestErrors.CommsError;
                    }

                    if (!InitiateF100())
                    {
                        return TestErrors.CommsError;
                    }

                    // A 10 ms settle is used only for the actuatorB checks. The actuatorA and gate
                    // checks sample right after InitiateF100.
                    Thread.Sleep(10);

                    if (!CollectF100IOSample())
                    {
                        return TestErrors.CommsError;
                    }

                    if (!F100IOState.digital.actuatorB)     // inverted so that PASS means inputs LOW
                    {
                        actuatorOutPass = false;
                    }
                }

                // verify ACTUATOR INPUT on F100 with A500.DO.1.5V==1, then expect ACTUATOR INPUT on F100 == 0
                {
                    if (!SetM10Digital(1, false))
                    {
                        return TestErrors.CommsError;
                    }

                    if (!InitiateF100())
                    {
                        return TestErrors.CommsError;
                    }

                    Thread.Sleep(10);

                    if (!CollectF100IOSample())
                    {
                        return TestErrors.CommsError;
                    }

                    // The second half expects the bit cleared once the M10 line is driven false.
                    if (F100IOState.digital.actuatorB) // inverted so that PASS means inputs LOW
                    {
                        actuatorOutPass = false;
                    }
                }

                IODataString += actuatorOutPass ? "PASS," : "FAIL,";
            }

            {
                // clear ACTUATOR OUTPUT on F100 with A500.DO.1.5V==0, then expect ACTUATOR OUTPUT on F100 == 1
                actuatorInPass = true;
                {
                    if (!SetM10Digital(2, true))
                    {
                        return TestErrors.CommsError;
                    }

                    if (!InitiateF100())
                    {
                        return TestErrors.CommsError;
                    }

                    if (!CollectF100IOSample())
                    {
                        return TestErrors.CommsError;
                    }

                    if (!F100IOState.digital.actuatorA)
                    {
                        actuatorInPass = false;
                    }
                }

                // verify ACTUATOR OUTPUT on F100 with A500.DO.1.5V==1, then expect ACTUATOR OUTPUT on F100 == 0
                {
                    if (!SetM10Digital(2, false))
                    {
                        return TestErrors.CommsError;
                    }

                    if (!InitiateF100())
                    {
                        return TestErrors.CommsError;
                    }

                    if (!CollectF100IOSample())
                    {
                        return TestErrors.CommsError;
                    }

                    if (F100IOState.digital.actuatorA)
                    {
                        actuatorInPass = false;
                    }
                }
                // A single PASS/FAIL covers both halves of the actuatorA check.
                IODataString += actuatorInPass ? "PASS," : "FAIL,";
            }

            {
                // clear GATE on F100 with A500.DO.1.0V==0, then expect GATE on F100 == 1
                gatePass = true;
                {
                    if (!SetM10Digital(3, true))
                    {
                        return TestErrors.CommsError;
                    }

                    if (!InitiateF100())
                    {
                        return TestErrors.CommsError;
                    }

                    if (!CollectF100IOSample())
                    {
                        return TestErrors.CommsError;
                    }

                    if (!F100IOState.digital.gate)
                    {
                        gatePass = false;
                    }
                }

                // verify GATE on F100 with A500.DO.1.0V==1, then expect GATE on F100 == 0
                {
                    if (!SetM10Digital(3, false))
                    {
                        return TestErrors.CommsError;
                    }

                    if (!InitiateF100())
                    {
                        return TestErrors.CommsError;
                    }

                    if (!CollectF100IOSample())
                    {
                        return TestErrors.CommsError;
                    }

                    if (F100IOState.digital.gate)
                    {
                        gatePass = false;
                    }
                }
                IODataString += gatePass ? "PASS," : "FAIL,";
            }

            // The overall result needs all three signal pairs to pass.
            success = actuatorOutPass && actuatorInPass && gatePass;

            // In enhanced style, the ChargeMonitorTest and BeamAbsenceTest checkboxes must both be
            // checked as well. Their state is read from the form here, not measured.
            if (EnhancedStyle.Checked)
            {
                success = success && ChargeMonitorTest.Checked && BeamAbsenceTest.Checked;
            }

            IOPass = success;
            IODataString += success ? "PASS," : "FAIL,";

            // The posted delegate captures locals that are final by now, so the UI sees the same
            // values that were logged.
            BeginInvokeSafe(new MethodInvoker(delegate { UpdateIOStatus(success, actuatorOutPass, actuatorInPass, gatePass); }));

            return success ? TestErrors.None : TestErrors.TestFail;
        }
        /// <summary>
        /// Reads the F100 calibration gain and per-range zero offsets, checks them against the
        /// limits, and saves the calibration back to the board only when every check passes. The
        /// header always lists 16 offset columns. Off ranges leave an empty field, so the column
        /// count stays fixed whatever the board reports.
        /// </summary>
        TestErrors RunInternalCalibrationTest()
        {
            bool success = true;

            InternalCalibrationHeaderString = "InternalCalibration_Gain,";
            // Offset columns are numbered 1 to 16, while the range index inside the loop runs from
            // 0 to 15.
            for (int range = 0; range < 16; range++)
            {
                InternalCalibrationHeaderString += "InternalCalibration_Range" + (range + 1).ToString() + "Offset,";
            }
            InternalCalibrationHeaderString += "InternalCalibration_Result,";

            InternalCalibrationDataString = "";

            InitializeInternalCalibration();

            BeginInvokeSafe(new MethodInvoker(delegate
            {
                InternalCalibrationGainDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Yellow;
                // The 16 ranges are split across two grids of 8 rows each.
                for (int index = 0; index < 8; index++)
                {
                    InternalCalibrationOffset1DataGrid.Rows[index].Cells[1].Style.BackColor = Color.Yellow;
                    InternalCalibrationOffset2DataGrid.Rows[index].Cells[1].Style.BackColor = Color.Yellow;
                }
            }));

            BeginInvokeSafe(new MethodInvoker(delegate
            {
                InternalCalibrationLED.OnColor = Color.Yellow;
                InternalCalibrationLED.Value = true;
            }));

            if (!GetF100Value())
            {
                return TestErrors.CommsError;
            }

            if (!SetM10Digital(0, false))
            {
                return TestErrors.CommsError;
            }

            if (!GetF100Calibration())
            {
                return TestErrors.CommsError;
            }

            if (!GetF100Value())
            {
                return TestErrors.CommsError;
            }

            bool[] validOffsets;

            // Only gain index 0 is checked.
            bool validGain = ((F100.calibration.gain[0] <= InternalCalibration_GainHigh) &&
                              (F100.calibration.gain[0] >= InternalCalibration_GainLow));

            InternalCalibrationDataString += F100.calibration.gain[0].ToString() + ",";

            success &= validGain;

            validOffsets = new bool[16];
            for (int range = 0; range < validOffsets.Length; range++)
            {
                // Ranges reported as -1 are off. Their offset column stays empty, and their
                // validOffsets entry stays false without affecting success.
                if (F100.value.range[range] < 0.0)         // Off ranges reported as -1
                {
                    InternalCalibrationDataString += ",";
                    continue;
                }

                // Example: with OffsetPct 0.5 and a full scale of 2000, offsetMax is 10, so |zero|
                // of 9.9 passes and 10 fails.
                double offsetMax = ((InternalCalibration_OffsetPct / 100.0) * F100.value.range[range]);

                // Zero offsets are read from row 0 of calibration.zero, indexed by range.
                validOffsets[range] = System.Math.Abs(F100.calibration.zero[0, range]) < offsetMax;
                InternalCalibrationDataString += F100.calibration.zero[0, range].ToString() + ",";
                success &= validOffsets[range];
            }

            InternalCalibrationDataString += success ? "PASS," : "FAIL,";
            BeginInvokeSafe(new MethodInvoker(delegate { UpdateInternalCalibrationStatus(success, validGain, validOffsets); }));

            // The pass flag and status are set before saving. A failed save then returns
            // CommsError without the LED update below.
            InternalCalibrationPass = success;

            if (success)
                if (!SaveF100Calibration())
                    return TestErrors.CommsError;

            BeginInvokeSafe(new MethodInvoker(delegate { UpdateInternalCalibrationLED(success); }));

            return success ? TestErrors.None : TestErrors.TestFail;
        }
        /// <summary>
        /// Sources a known current from the Keithley on each enabled range and compares the F100
        /// mean readback with it. The header and data strings grow only for the ranges actually
        /// tested, so their column count depends on how many ranges the board reports as on.
        /// Cancellation is checked before each range and again after the loop.
        /// </summary>
        TestErrors RunExternalCalibration()
        {
            bool success = true;

            Thread.Sleep(1000);

            ExternalCalibrationHeaderString = "";
            ExternalCalibrationDataString = "";

            InitializeExternalCalibration();

            BeginInvokeSafe(new MethodInvoker(delegate
            {
                ExternalCalibrationLED.OnColor = Color.Yellow;
                ExternalCalibrationLED.Value = true;
            }));

            if (!GetF100Value())
            {
                return TestErrors.CommsError;
            }

            // All three arrays are indexed by range number 0 to 15, matching F100.value.range.
            double[] testPattern = new double[16];

            bool[] testSuccess = new bool[16];
            double[] readback = new double[16];

            for (byte testIndex = 0; testIndex < testPattern.Length; testIndex++)
            {
                // Off ranges give a negative pattern here, but the loop below skips them before
                // they are used.
                testPattern[testIndex] = F100.value.range[testIndex] * ExternalCalibration_KeithleyOutputPercentageFullScale;                // desiring clipping
            }

            // this has no effect currently but included in test instructions so might as well keep it in too
            if (!SetM10Digital(0, true))
            {
                return TestErrors.CommsError;
            }

            // no use for external calibration close to the data rate (though a data rate every other sample may be easier to do/more sensitive than reading every range)
            if (!SetF100Period(0.001f))
            {
                return TestErrors.CommsError;
            }

            // Built once and reused for every range. It reads the same testSuccess array, which
            // fills in as the ranges complete.
            MethodInvoker header = new MethodInvoker(delegate { UpdateExternalCalibrationStatusPending(testPattern, testSuccess); });

            for (byte range = 0; range < testPattern.Length; range++)
            {
                if (F100.value.range[range] < 0.0)       // Off ranges reported as -1
                    continue;

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                // Each range switches the F100 range, programs the Keithley current, starts an
                // acquisition, waits, and then averages 100 samples.
                base.InvokeSafe(header);

                if (!SetF100Range(range))
                {
                    return TestErrors.CommsError;
                }

                // Mode is set before the source level on every range, ahead of Run.
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;

                keithley.SourceLevel = testPattern[range];

                if (!keithley.Run())
                {
                    return TestErrors.KeithleyError;
                }

                if (!InitiateF100())
                {
                    return TestErrors.CommsError;
                }

                // Gives the source and board 500 ms to settle after the acquisition starts and
                // before sampling.
                Thread.Sleep(500);

                double[] data = new double[100];

                // 100 single samples of channel 0, about 1 ms apart. Their mean is the readback.
                for (byte index = 0; index < data.Length; index++)
                {
                    if (!CollectF100IOSample())
                    {
                        return TestErrors.CommsError;
                    }

                    data[index] = F100IOState.data[0];

                    Thread.Sleep(1);
                }

                statistics stats = new statistics(data);

                // Turns the LED back to yellow after each range, after any intermediate update.
                MethodInvoker cleanup = new MethodInvoker(delegate
                {
                    CleanupExternalCalibration();
                });

                double average = stats.mean();
                readback[range] = average;

                // Example: a command of 9e-7 with PctFullScale 2 gives a limit of 1.8e-8, so a
                // mean of 8.85e-7 (error 1.5e-8) passes.
                testSuccess[range] = System.Math.Abs(testPattern[range] - average) < ((ExternalCalibration_PctFullScale / 100.0) * testPattern[range]);

                success &= testSuccess[range];

                // Column labels use the 0-based range index, unlike the internal calibration
                // header.
                ExternalCalibrationHeaderString += "ExternalCalibration_Range" + range.ToString() + "_Output,";
                ExternalCalibrationHeaderString += "ExternalCalibration_Range" + range.ToString() + "_Readback,";
                ExternalCalibrationHeaderString += "ExternalCalibration_Range" + range.ToString() + "_Result,";

                ExternalCalibrationDataString += testPattern[range].ToString() + "," + average.ToString() + ",";

                ExternalCalibrationDataString += testSuccess[range] ? "PASS," : "FAIL,";

                base.InvokeSafe(cleanup);

            }

            // A cancel seen only after the last range still discards the result, so
            // ExternalCalibrationPass is left unset.
            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            ExternalCalibrationHeaderString += "ExternalCalibration_Result,";

            ExternalCalibrationDataString += success ? "PASS," : "FAIL,";

            ExternalCalibrationPass = success;
            BeginInvokeSafe(new MethodInvoker(delegate { UpdateExternalCalibrationStatus(success, testPattern, testSuccess, readback); }));

            // The LED ends lime or red only here. Earlier returns leave it yellow.
            if (success)
            {
                MethodInvoker lime = new MethodInvoker(delegate
                {
                    ExternalCalibrationLED.OnColor = Color.Lime;
                });

                BeginInvokeSafe(lime);

                return TestErrors.None;
            }
            else
            {

                MethodInvoker red = new MethodInvoker(delegate
                {
                    ExternalCalibrationLED.OnColor = Color.Red;
                });

                BeginInvokeSafe(red);

                return TestErrors.TestFail;
            }
        }
        /// <summary>
        /// Measures the mean and RMS of the F100 readings on each enabled range with nothing
        /// sourced, and checks each against a percent of that range's full scale. Range 0 has its
        /// own pair of limits. The CSV strings grow by four columns per tested range, plus an
        /// overall result.
        /// </summary>
        TestErrors RunZeroNoiseTest()
        {
            bool success = true;

            Thread.Sleep(1000);

            InitializeZeroNoise();

            ZeroNoiseHeaderString = "";
            ZeroNoiseDataString = "";

            BeginInvokeSafe(new MethodInvoker(delegate
            {
                ZeroNoiseLED.OnColor = Color.Yellow;
                ZeroNoiseLED.Value = true;
            }));

            if (!SetM10Digital(0, false))
            {
                return TestErrors.CommsError;
            }

            Thread.Sleep(1000);

            if (!GetF100Value())
            {
                return TestErrors.CommsError;
            }

            // no use for external calibration close to the data rate (though a data rate every other sample may be easier to do/more sensitive than reading every range)
            if (!SetF100Period(0.001f))
            {
                return TestErrors.CommsError;
            }

            bool[] meanSuccess = new bool[16];
            bool[] rmsSuccess = new bool[16];
            double[] means = new double[16];
            double[] noises = new double[16];

            // Captures success and the two result arrays. The arrays are filled in place, so each
            // pending update shows the results of earlier ranges.
            MethodInvoker header = new MethodInvoker(delegate { UpdateZeroNoiseStatusPending(success, meanSuccess, rmsSuccess); });
            for (byte range = 0; range < 16; range++)
            {
                if (F100.value.range[range] < 0.0)       // Off ranges reported as -1
                    continue;

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                base.InvokeSafe(header);

                if (!SetF100Range(range))
                {
                    return TestErrors.CommsError;
                }

                if (!InitiateF100())
                {
                    return TestErrors.CommsError;
                }

                // A 100 ms settle, shorter than the 500 ms used when a current is sourced.
                Thread.Sleep(100);

                double[] data = new double[100];

                for (byte index = 0; index < data.Length; index++)
                {
                    if (!CollectF100IOSample())
                    {
                        return TestErrors.CommsError;
                    }

                    data[index] = F100IOState.data[0];

                    Thread.Sleep(1);
                }

                statistics stats = new statistics(data);

                MethodInvoker cleanup = new MethodInvoker(delegate
                {
                    CleanupZeroNoise();
                });

                double average = stats.mean();
                double rms = stats.rms();
                means[range] = average;
                noises[range] = rms;

                // Example: for range 0 with MeanPctFullScale1uA 1 and a full scale of 1, meanPass
                // is 0.01, so a mean of -0.008 passes on its magnitude.
                double meanPctFullScale = range == 0 ? ZeroNoise_MeanPctFullScale1uA : ZeroNoise_MeanPctFullScale;
                double meanPass = (meanPctFullScale / 100.0) * F100.value.range[range];

                meanSuccess[range] = System.Math.Abs(average) < meanPass;

                success &= meanSuccess[range];

                double rmsPctFullScale = range == 0 ? ZeroNoise_RMSPctFullScale1uA : ZeroNoise_RMSPctFullScale;
                double rmsPass = (rmsPctFullScale / 100.0) * F100.value.range[range];

                // The RMS is compared by magnitude against the same kind of percent-of-full-scale
                // limit, strictly below.
                rmsSuccess[range] = System.Math.Abs(rms) < rmsPass;

                success &= rmsSuccess[range];

                ZeroNoiseHeaderString += "ZeroNoise_Range" + range.ToString() + "_Mean,";
                ZeroNoiseHeaderString += "ZeroNoise_Range" + range.ToString() + "_Mean_Result,";
                ZeroNoiseHeaderString += "ZeroNoise_Range" + range.ToString() + "_RMS,";
                ZeroNoiseHeaderString += "ZeroNoise_Range" + range.ToString() + "_RMS_Result,";

                ZeroNoiseDataString += average.ToString() + ",";
                ZeroNoiseDataString += meanSuccess[range] ? "PASS," : "FAIL,";
                ZeroNoiseDataString += rms.ToString() + ",";
                ZeroNoiseDataString += rmsSuccess[range] ? "PASS," : "FAIL,";

                base.InvokeSafe(cleanup);
            }

            ZeroNoiseHeaderString += "ZeroNoise_Result,";
            ZeroNoiseDataString += success ? "PASS," : "FAIL,";

            ZeroNoisePass = success;

            // Status and LED are updated together in one posted delegate.
            BeginInvokeSafe(new MethodInvoker(delegate { UpdateZeroNoiseStatus(success, meanSuccess, rmsSuccess, means, noises); UpdateZeroNoiseLED(success); }));

            return success ? TestErrors.None : TestErrors.TestFail;
        }

        /// <summary>
        /// Steps the F100 high voltage from 10% to 100% of maxExternalHV. At each step it compares
        /// both the board's own bias readback and an M10 measurement scaled by 250 against a
        /// tolerance that combines a full-scale term with a command term. The voltage is set to 0
        /// before the steps start and again after the last one.
        /// </summary>
        private TestErrors RunHighVoltageTest()
        {
            bool success = true;

            // A two-second pause before the HV test begins.
            Thread.Sleep(2000);

            InitializeHighVoltage();


            BeginInvokeSafe(new MethodInvoker(delegate
            {
                HighVoltageLED.OnColor = Color.Yellow;
                HighVoltageLED.Value = true;
            }));


            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            HighVoltageHeaderString = "";

            // 10 steps with 7 columns each gives 70 header fields. The prefix runs from "HV_10%_"
            // for index 0 to "HV_100%_" for index 9.
            for (int index = 0; index < 10; index++)
            {
                string testPrefix = "HV_" + (((int)((index + 1.0) * 10.0)).ToString()) + "%" + "_";

                HighVoltageHeaderString += testPrefix + "Output,";
                HighVoltageHeaderString += testPrefix + "Internal_Readback,";
                HighVoltageHeaderString += testPrefix + "Internal_%Error,";
                HighVoltageHeaderString += testPrefix + "Internal_Pass,";
                HighVoltageHeaderString += testPrefix + "External_Readback,";
                HighVoltageHeaderString += testPrefix + "External_%Error,";
                HighVoltageHeaderString += testPrefix + "External_Validation,";
            }

            HighVoltageDataString = "";

            if (!SetF100Voltage(false, 0))
            {
                return TestErrors.CommsError;
            }

            if (_Cancel)
            {
                return TestErrors.Cancelled;
            }

            // maxExternalHV must be read before it is used to size the steps.
            if (!GetF100Value())
            {
                return TestErrors.CommsError;
            }

            // Called once with true and maxExternalHV. Each step below passes false with the step
            // voltage.
            if (!SetF100Voltage(true, F100.value.maxExternalHV))
            {
                return TestErrors.CommsError;
            }
            // from 10 to 100 percent of voltage
            double[] TestVoltages = new double[10];
            for (int index = 0; index < TestVoltages.Length; index++)
            {
                // Example: a maxExternalHV of 3000 gives steps of 300, 600, and so on up to 3000.
                TestVoltages[index] = ((index + 1.0) / 10.0) * F100.value.maxExternalHV;
            }

            for (int x = 0; x < TestVoltages.Length; x++)
            {
                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                base.InvokeSafe(new MethodInvoker(delegate { UpdateHighVoltageStatusPending(x); }));

                // The short cast drops any fraction. The logged output uses the same truncated
                // value, while the error math uses the unrounded TestVoltages.
                if (!SetF100Voltage(false, (short)TestVoltages[x]))
                {
                    return TestErrors.CommsError;
                }

                // The first step waits 10 s in one-second slices, so a cancel is noticed within
                // about a second. Later steps wait 3 s with no cancel check.
                if (x == 0)
                {
                    for (int t = 0; t < 10; t++)
                    {
                        if (_Cancel)
                        {
                            return TestErrors.Cancelled;
                        }

                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    Thread.Sleep(3000);
                }

                if (!GetF100Voltage())
                {
                    return TestErrors.CommsError;
                }

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                // The external readback comes from M10 channel 0 after its own acquisition.
                if (!InitiateM10())
                {
                    return TestErrors.CommsError;
                }

                if (!CollectM10IOSample())
                {
                    return TestErrors.CommsError;
                }

                // Example: a command of 300 with an M10 reading of 1.18 gives 295, so the error
                // fraction is 5/300, about 0.0167.
                double externalPctError = System.Math.Abs((TestVoltages[x] - (m10IOState.volts[0] * 250.0)) / TestVoltages[x]);
                // Example: a FullScaleTolerance of 0.01 with max 3000 gives 30, and a
                // CommandTolerance of 0.01 on 300 gives 3, so an error under 33 passes.
                double externalFullScaleTolerance = System.Math.Abs((HV_External_FullScaleTolerance * F100.value.maxExternalHV) + (HV_External_CommandTolerance * TestVoltages[x]));
                // Multiplying the fraction back by the command gives the absolute error in volts,
                // here 5.
                double externalAbsError = System.Math.Abs(externalPctError * TestVoltages[x]);
                bool externalPass = externalAbsError < externalFullScaleTolerance;

                // Uses F100BiasReadback as it stands after the GetF100Voltage call above.
                double internalPctError = System.Math.Abs((TestVoltages[x] - F100BiasReadback) / TestVoltages[x]);
                double internalAbsError = System.Math.Abs(internalPctError * TestVoltages[x]);
                double internalFullScaleTolerance = System.Math.Abs((HV_Internal_FullScaleTolerance * F100.value.maxExternalHV) + (HV_Internal_CommandTolerance * TestVoltages[x]));
                bool internalPass = internalAbsError < internalFullScaleTolerance;

                if (!externalPass || !internalPass)
                {
                    success = false;
                }


                // The seven fields follow the header order. Readbacks and error percents are
                // written with three decimals, and the errors are shown times 100.
                HighVoltageDataString += ((short)TestVoltages[x]).ToString() + ",";
                HighVoltageDataString += (string.Format("{0:F3}", F100BiasReadback)) + "," + (string.Format("{0:F3}", internalPctError * 100)) + ",";
                HighVoltageDataString += internalPass ? "PASS," : "FAIL,";
                HighVoltageDataString += (string.Format("{0:F3}", m10IOState.volts[0] * 250)) + "," + (string.Format("{0:F3}", externalPctError * 100)) + ",";
                HighVoltageDataString += externalPass ? "PASS," : "FAIL,";

                // The delegate captures the loop variable x and the error values for this step.
                MethodInvoker cleanup = new MethodInvoker(delegate { UpdateHighVoltageStatus(x, externalPctError, externalPass, internalPctError, internalPass, TestVoltages); });

                base.InvokeSafe(cleanup);
            }

            // Returns the output to 0 once all steps are done.
            if (!SetF100Voltage(false, 0))
            {
                return TestErrors.CommsError;
            }

            HighVoltagePass = success;

            BeginInvokeSafe(new MethodInvoker(delegate { UpdateHighVoltageLED(success, TestVoltages); }));

            return success ? TestErrors.None : TestErrors.TestFail;
        }

        /// <summary>
        /// Process.Start opens the parameters file with whatever program the system associates with
        /// it.
        /// </summary>
        private void EditAcceptanceCriteriaFile_Click(object sender, EventArgs e)
        {
            Process.Start(PrivoVan.PSI.PSIApp.TestParametersIniFile);
        }

        private void RunHighVoltageNoiseButton_Click(object sender, EventArgs e)
        {
            // Passes index 5 to RunIndividualTest.
            RunIndividualTest(5);
        }

        private void RunExternalCalibrationButton_Click(object sender, EventArgs e)
        {
            // Passes index 3 to RunIndividualTest.
            RunIndividualTest(3);
        }

        private void EnhancedStyle_CheckedChanged(object sender, EventArgs e)
        {
            // The enhanced test panel is shown only while its checkbox is checked.
            EnhancedStyleTests.Visible = EnhancedStyle.Checked;
        }
        /// <summary>
        /// Applies the same yellow highlighting as the start of RunInternalCalibrationTest, but
        /// sets the controls directly, so it must run on the UI thread.
        /// </summary>
        private void UpdateHeader()
        {
            InternalCalibrationGainDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Yellow;
            for (int index = 0; index < 8; index++)
            {
                InternalCalibrationOffset1DataGrid.Rows[index].Cells[1].Style.BackColor = Color.Yellow;
                InternalCalibrationOffset2DataGrid.Rows[index].Cells[1].Style.BackColor = Color.Yellow;
            }
        }
        /// <summary>
        /// The Cleanup methods each turn a test's LED yellow and on. This is the same state each
        /// Run method sets at its start.
        /// </summary>
        private void Cleanup()
        {
            IOLED.OnColor = Color.Yellow;
            IOLED.Value = true;
        }
        private void CleanupInternalCalibration()
        {
            InternalCalibrationLED.OnColor = Color.Yellow;
            InternalCalibrationLED.Value = true;
        }
        private void CleanupExternalCalibration()
        {
            ExternalCalibrationLED.OnColor = Color.Yellow;
            ExternalCalibrationLED.Value = true;
        }
        private void CleanupZeroNoise()
        {
            ZeroNoiseLED.OnColor = Color.Yellow;
            ZeroNoiseLED.Value = true;
        }
        private void CleanupHighVoltage()
        {
            HighVoltageLED.OnColor = Color.Yellow;
            HighVoltageLED.Value = true;
        }
    }
}
