/*
 * Holds the I404 tester's error codes, fixed test limits, output file locations and small helpers
 * that set UI state. The limits and paths are static fields, so all tester instances share them.
 * The LED helpers follow one pattern: a start call lights the LED yellow, and a later pass or fail
 * call only changes its colour to lime or red. The two Invoke helpers act only from a worker
 * thread; the others touch controls directly and must run on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using PrivoVan;

namespace PrivoVan.PSI.Boards.Test {
    [ToolboxItem(true)]
    public partial class VALBEZA_I404BoardTester : VALBEZABoardTester {

        #region enums

        /// <summary>
        /// The first six values are numbered explicitly; M10Error, I404Error and FileError continue
        /// the sequence as 6, 7 and 8.
        /// </summary>
        public enum TestErrors {

            None = 0,
            CommsError = 1,
            TestFail = 2,
            KeithleyError = 3,
            Cancelled = 4,
            BadArgument = 5,
            M10Error,
            I404Error,
            FileError

        };

        #endregion

        #region variables

        // Test tolerances
        private static double PulseRate_SmallCap_PercentTolerance = 2;
        private static double PulseRate_LargeCap_PercentTolerance = 2;
        /// <summary>
        /// FullScaleTolerance is a fraction of the command, and CommandTolerance is added on top of
        /// it as a fixed offset.
        /// </summary>
        private static double HV_Internal_FullScaleTolerance = 0.01;
        private static double HV_Internal_CommandTolerance = 0.01;
        private static double HV_External_FullScaleTolerance = 0.01;
        private static double HV_External_CommandTolerance = 0.01;
        /// <summary>
        /// Gains are ratios, so 0.90 to 1.10 means within ±10% of unity.
        /// </summary>
        private static double CalibrationCheck_HighTolerance = 1.10;       // gain error should be within +/-10%
        private static double CalibrationCheck_LowTolerance = 0.90;
        /// <summary>
        /// The noise and average limits for zero current are absolute, in the same units as the
        /// ZeroCurrent arrays.
        /// </summary>
        private static double ZeroCurrentNoise_BigCap_Tolerance = 5e-12;
        private static double ZeroCurrentNoise_SmallCap_Tolerance = 5e-12;
        /// <summary>
        /// Each average limit pair brackets zero symmetrically, from -1e-12 to 1e-12, for both
        /// capacitors.
        /// </summary>
        private static double ZeroCurrentAverage_BigCap_HighTolerance = 1e-12;
        private static double ZeroCurrentAverage_BigCap_LowTolerance = -1e-12;
        private static double ZeroCurrentAverage_SmallCap_HighTolerance = 1e-12;
        private static double ZeroCurrentAverage_SmallCap_LowTolerance = -1e-12;
        private static double ExternalCalibration_BigCap_Tolerance = 0.5;
        private static double ExternalCalibration_SmallCap_Tolerance = 0.5;

        // data printout controls
        private static string dataFilePath = Application.StartupPath + "\\M10Data.csv";
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";
        private static bool includeDataHeaders = false;

        #endregion

        #region Threadsafe UI funtions

        /// <summary>
        /// Both helpers act only when called off the UI thread. Called on the UI thread, they do
        /// nothing.
        /// </summary>
        private void SetHVTestCheckbox(bool enable) {
            if (InvokeRequired)
                Invoke(new Action(() => EnableHVCheck.Enabled = enable));
        }

        private void DisplayError(TestErrors error) {
            if (InvokeRequired)
                Invoke(new Action(() => MessageBox.Show(this, "Test error: " + error.ToString(), "Error")));
        }

        private void enableHV() {
            // Sets the checkbox and runHV together so the visible state and the flag agree;
            // disableHV clears both the same way.
            EnableHVCheck.Checked = true;
            runHV = true;
        }
        private void disableHV() {
            EnableHVCheck.Checked = false;
            runHV = false;
        }

        /// <summary>
        /// Re-enables the file button; like the LED helpers, it touches the control directly.
        /// </summary>
        private void enable404Load() {
            FileButton.Enabled = true;
        }

        /// <summary>
        /// Setting Value to true lights the LED. The pass and fail helpers below leave Value alone
        /// and only recolour the LED, so they rely on this call having run first.
        /// </summary>
        private void tsPulseRateLed() {
            PulseRateLED.OnColor = Color.Yellow;
            PulseRateLED.Value = true;
        }
        private void tsPulseRateLedPass() {
            PulseRateLED.OnColor = Color.Lime;
        }
        private void tsPulseRateLedFail() {
            PulseRateLED.OnColor = Color.Red;
        }

        private void tsHighVoltageLed() {
            HighVoltageLED.OnColor = Color.Yellow;
            HighVoltageLED.Value = true;
        }
        private void tsHighVoltageLedPass() {
            HighVoltageLED.OnColor = Color.Lime;
        }
        private void tsHighVoltageLedFail() {
            HighVoltageLED.OnColor = Color.Red;
        }

        private void tsCalibrationCheckLed() {
            CalibrationCheckLED.OnColor = Color.Yellow;
            CalibrationCheckLED.Value = true;
        }
        private void tsCalibrationCheckLedPass() {
            CalibrationCheckLED.OnColor = Color.Lime;
        }
        private void tsCalibrationCheckLedFail() {
            CalibrationCheckLED.OnColor = Color.Red;
        }

        private void tsZeroCurrentNoiseLed() {
            ZeroCurrentNoiseLED.OnColor = Color.Yellow;
            ZeroCurrentNoiseLED.Value = true;
        }
        private void tsZeroCurrentNoiseLedPass() {
            ZeroCurrentNoiseLED.OnColor = Color.Lime;
        }
        private void tsZeroCurrentNoiseLedFail() {
            ZeroCurrentNoiseLED.OnColor = Color.Red;
        }

        private void tsExternalCalibrationLed() {
            ExternalCalibrationLED.OnColor = Color.Yellow;
            ExternalCalibrationLED.Value = true;
        }
        private void tsExternalCalibrationLedSmallCaps() {
            // Selects tab 0 for the small-capacitor view; the large-capacitor helper below selects
            // tab 1.
            ExternalCalibrationTabControl.SelectedIndex = 0;
        }
        private void tsExternalCalibrationLedLargeCaps() {
            ExternalCalibrationTabControl.SelectedIndex = 1;
        }
        private void tsExternalCalibrationLedPass() {
            ExternalCalibrationLED.OnColor = Color.Lime;
        }
        private void tsExternalCalibrationLedFail() {
            ExternalCalibrationLED.OnColor = Color.Red;
        }

        #endregion


    };
};
