/*
 * Maps each stage of the I200 board test to indicator colors, and holds the test's pass limits and
 * output locations. A stage's Test state lights its LED yellow. Its Pass or Fail state then
 * recolors the already lit LED lime or red. Actuator results also go into a grid, with row 0 for
 * out and row 1 for in, and are appended to ActuatorDataString as comma-terminated fields. The
 * limits, paths and header flag are static, so every tester instance shares them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_I200BoardTester : VALBEZABoardTester
    {
        private void AdcDacTestState()
        {
            // Only the Test states set Value. Pass and Fail states change only OnColor, so they
            // rely on this call having lit the LED.
            AdcDacLED.OnColor = Color.Yellow;
            AdcDacLED.Value = true;
        }

        private void AdcDacPassState()
        {
            AdcDacLED.OnColor = Color.Lime;
        }

        private void AdcDacFailState()
        {
            AdcDacLED.OnColor = Color.Red;
        }

        private void ActuatorTestState()
        {
            ActuatorLED.OnColor = Color.Yellow;
            ActuatorLED.Value = true;
        }

        private void ActuatorGridClear()
        {
            // Resets the labels and marks both results yellow as pending. ActuatorDataString is
            // not cleared here, so fields from an earlier run stay in it.
            ActuatorDataGrid.Rows[0].Cells[0].Value = "Position OUT";
            ActuatorDataGrid.Rows[1].Cells[0].Value = "Position IN";

            ActuatorDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Yellow;
            ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Yellow;
        }

        private void ActuatorOut_PassState()
        {
            ActuatorDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Lime;
            ActuatorDataGrid.Rows[0].Cells[1].Value = "PASS";
            // Each result adds one comma-terminated field, so the string follows the call order.
            // Out passing and then in failing gives "PASS,FAIL,".
            ActuatorDataString += "PASS,";
        }

        private void ActuatorOut_FailState()
        {
            ActuatorDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Red;
            ActuatorDataGrid.Rows[0].Cells[1].Value = "FAIL";
            ActuatorDataString += "FAIL,";
        }

        private void ActuatorIn_PassState()
        {
            ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Lime;
            ActuatorDataGrid.Rows[1].Cells[1].Value = "PASS";
            ActuatorDataString += "PASS,";
        }

        private void ActuatorIn_FailState()
        {
            ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Red;
            ActuatorDataGrid.Rows[1].Cells[1].Value = "FAIL";
            ActuatorDataString += "FAIL,";
        }

        private void ActuatorTestPassState()
        {
            ActuatorLED.OnColor = Color.Lime;
        }

        private void ActuatorTestFailState()
        {
            ActuatorLED.OnColor = Color.Red;
        }

        private void HighVoltageTestState()
        {
            HighVoltageLED.OnColor = Color.Yellow;
            HighVoltageLED.Value = true;
        }

        /// <summary>
        /// Each of the four high-voltage limits starts at 0.01. Being static, a change made through
        /// one tester applies to every tester.
        /// </summary>
        private static double HV_Internal_FullScaleTolerance = .01;
        private static double HV_Internal_CommandTolerance = .01;
        private static double HV_External_FullScaleTolerance = .01;
        private static double HV_External_CommandTolerance = .01;

        private void HighVoltageTestPassState()
        {
            HighVoltageLED.OnColor = Color.Lime;
        }

        private void HighVoltageTestFailState()
        {
            HighVoltageLED.OnColor = Color.Red;
        }

        private void GatesTestState()
        {
            GatesLED.OnColor = Color.Yellow;
            GatesLED.Value = true;
        }

        private void GatesTestPassState()
        {
            GatesLED.OnColor = Color.Lime;
        }

        private void GatesTestFailState()
        {
            GatesLED.OnColor = Color.Red;
        }

        private void CalibrationCheckTestState()
        {
            CalibrationCheckLED.OnColor = Color.Yellow;
            CalibrationCheckLED.Value = true;
        }

        /// <summary>
        /// The band runs from 0.85 to 1.2, so it is not centered on 1.0.
        /// </summary>
        private static double CalibrationCheck_HighTolerance = 1.2;
        private static double CalibrationCheck_LowTolerance = .85;

        private void CalibrationCheckTestPassState()
        {
            CalibrationCheckLED.OnColor = Color.Lime;
        }

        private void CalibrationCheckTestFailState()
        {
            CalibrationCheckLED.OnColor = Color.Red;
        }

        /// <summary>
        /// The same noise limit, 5e-12, applies to both capacitor cases.
        /// </summary>
        private static double ZeroCurrentNoise_BigCap_Tolerance = 5e-12;
        private static double ZeroCurrentNoise_SmallCap_Tolerance = 5e-12;

        /// <summary>
        /// The average limits form a band from -1e-12 to 1e-12 around zero, the same for both
        /// capacitors.
        /// </summary>
        private static double ZeroCurrentAverage_BigCap_HighTolerance = 1e-12;
        private static double ZeroCurrentAverage_BigCap_LowTolerance = -1e-12;
        private static double ZeroCurrentAverage_SmallCap_HighTolerance = 1e-12;
        private static double ZeroCurrentAverage_SmallCap_LowTolerance = -1e-12;
        
        private static byte Mux_Off_Channel = 0;


        private void ZeroCurrentNoiseTestState()
        {
            ZeroCurrentNoiseLED.OnColor = Color.Yellow;
            ZeroCurrentNoiseLED.Value = true;
        }

        private void ZeroCurrentNoiseSmallCapTestState()
        {
            // The small and big capacitor graphs mark their own sub-step yellow through the
            // caption, separately from the shared ZeroCurrentNoise LED.
            ZeroCurrentNoiseSmallCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void ZeroCurrentNoiseBigCapTestState()
        {
            ZeroCurrentNoiseBigCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void ZeroCurrentNoiseTestPassState()
        {
            ZeroCurrentNoiseLED.OnColor = Color.Lime;
        }

        private void ZeroCurrentNoiseTestFailState()
        {
            ZeroCurrentNoiseLED.OnColor = Color.Red;
        }

        private static double ExternalCalibration_BigCap_Tolerance = 5.0e-12;
        private static double ExternalCalibration_SmallCap_Tolerance = 5.0e-12;

        private void ExternalCalibrationTestState()
        {
            ExternalCalibrationLED.OnColor = Color.Yellow;
            ExternalCalibrationLED.Value = true;
        }

        private void ExternalCalibrationSmallCapTestState()
        {
            ExternalCalibrationSmallCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void ExternalCalibrationBigCapTestState()
        {
            ExternalCalibrationBigCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void ExternalCalibrationTestPassState()
        {
            ExternalCalibrationLED.OnColor = Color.Lime;
        }

        private void ExternalCalibrationTestFailState()
        {
            ExternalCalibrationLED.OnColor = Color.Red;
        }

        /// <summary>
        /// Built once when the class is first used, in the executable's folder. The backslash
        /// separators assume Windows paths.
        /// </summary>
        private static String dataFilePath = Application.StartupPath + "\\M10Data.csv";
        /// <summary>
        /// Ends with a separator so a report file name can be appended directly.
        /// </summary>
        private static String reportFileFolder = Application.StartupPath + "\\Reports\\";
        private static Boolean includeDataHeaders = false;


        /// <summary>
        /// None is listed first, so an unassigned TestErrors value is None.
        /// </summary>
        public enum TestErrors
        {
            None,
            CommsError,
            TestFail,
            KeithleyError,
            Cancelled,
            BadArgument
        };

        
    }
}
