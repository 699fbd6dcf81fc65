/*
 * Drives the status LEDs and file button of a board test screen and holds the pass/fail limits,
 * data file locations and error codes for that test. Each of the four test stages (pulse rate,
 * high voltage, calibration check and zero-current noise) has an Active, a Pass and a Fail method.
 * Active sets the LED yellow and switches it on, while Pass and Fail change only OnColor, to lime
 * or red, and leave Value as Active set it. AllTestsComplete only enables FileButton.
 */
using System.Drawing;
using System.Windows.Forms;
using PrivoVan;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_IC101BoardTester : VALBEZABoardTester
    {
        /// <summary>
        /// Enables FileButton and nothing else; no LED state is changed here.
        /// </summary>
        private void AllTestsComplete()
        {
            FileButton.Enabled = true;
        }

        private void PulseRateTestingLEDActive()
        {
            PulseRateLED.OnColor = System.Drawing.Color.Yellow;
            PulseRateLED.Value = true;
        }

        private void PulseRateTestingLEDPass()
        {
            PulseRateLED.OnColor = System.Drawing.Color.Lime;
        }

        private void PulseRateTestingLEDFail()
        {
            PulseRateLED.OnColor = System.Drawing.Color.Red;
        }

        private void HighVoltageLEDActive()
        {
            HighVoltageLED.OnColor = System.Drawing.Color.Yellow;
            HighVoltageLED.Value = true;
        }

        private void HighVoltageLEDPass()
        {
            HighVoltageLED.OnColor = System.Drawing.Color.Lime;
        }

        private void HighVoltageLEDFail()
        {
            HighVoltageLED.OnColor = System.Drawing.Color.Red;
        }

        private void CalibrationCheckLEDActive()
        {
            CalibrationCheckLED.OnColor = System.Drawing.Color.Yellow;
            CalibrationCheckLED.Value = true;
        }

        private void CalibrationCheckLEDPass()
        {
            CalibrationCheckLED.OnColor = System.Drawing.Color.Lime;
        }

        private void CalibrationCheckLEDFail()
        {
            CalibrationCheckLED.OnColor = System.Drawing.Color.Red;
        }

        private void ZeroCurrentTestingLEDActive()
        {
            ZeroCurrentNoiseLED.OnColor = System.Drawing.Color.Yellow;
            ZeroCurrentNoiseLED.Value = true;
        }

        private void ZeroCurrentTestingLEDPass()
        {
            ZeroCurrentNoiseLED.OnColor = System.Drawing.Color.Lime;
        }

        private void ZeroCurrentTestingLEDFail()
        {
            ZeroCurrentNoiseLED.OnColor = System.Drawing.Color.Red;
        }


        /// <summary>
        /// These limits are static and not readonly, so every instance of this tester shares them
        /// and they can be reassigned at run time.
        /// </summary>
        private static double PulseRate_SmallCap_PercentTolerance = 2.0;
        private static double PulseRate_LargeCap_PercentTolerance = 2.0;
        private static double HV_Internal_FullScaleTolerance = 0.01;
        private static double HV_Internal_CommandTolerance = 0.01;
        private static double HV_External_FullScaleTolerance = 0.01;
        private static double HV_External_CommandTolerance = 0.01;
        /// <summary>
        /// The bounds 1.1 and 0.9 sit 10% above and below 1.0.
        /// </summary>
        private static double CalibrationCheck_HighTolerance = 1.1;
        private static double CalibrationCheck_LowTolerance = 0.9;
        private static double ZeroCurrentNoise_BigCap_Tolerance = 5e-12;
        private static double ZeroCurrentNoise_SmallCap_Tolerance = 5e-12;
        /// <summary>
        /// The average bounds are symmetric at ±1e-12 around zero, and the two capacitor ranges use
        /// the same values.
        /// </summary>
        private static double ZeroCurrentAverage_BigCap_HighTolerance = 1e-12;
        private static double ZeroCurrentAverage_BigCap_LowTolerance = -1e-12;
        private static double ZeroCurrentAverage_SmallCap_HighTolerance = 1e-12;
        private static double ZeroCurrentAverage_SmallCap_LowTolerance = -1e-12;
        private static double ExternalCalibration_BigCap_Tolerance = 0.5;
        private static double ExternalCalibration_SmallCap_Tolerance = 0.5;

        /// <summary>
        /// Both paths are built once from the application's startup folder. reportFileFolder ends
        /// in a backslash, so a report file name can be appended to it directly.
        /// </summary>
        private static string dataFilePath = Application.StartupPath + "\\M10Data.csv";
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";
        private static bool includeDataHeaders = false;

        /// <summary>
        /// The values are explicit ints. None is 0, which is also the default value of a TestErrors
        /// variable.
        /// </summary>
        public enum TestErrors : int
        {
            None = 0,
            CommsError = 1,
            TestFail = 2,
            KeithleyError = 3,
            Cancelled = 4,
            BadArgument = 5,
        }
    }
}
