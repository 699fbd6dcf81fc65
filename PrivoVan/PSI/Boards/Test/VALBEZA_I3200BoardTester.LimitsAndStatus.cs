/*
 * Holds the shared settings for the I-3200 board tester and the helpers that paint its status
 * display. The settings are the error codes, the A500, M10 and B10 Hardware/Device/Fpga strings,
 * the per-check tolerances and the file locations. Each test stage has an LED whose Yellow helper
 * turns it on in yellow, and Lime and Red helpers that only recolour it, so the stage's Yellow
 * call must come first. Some stages also colour data grid cells or graph captions. The actuator
 * PASS/FAIL helpers also append to ActuatorDataString, building a comma-separated record in call
 * order. All fields are static, so every tester instance shares them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Boards.Test
{
    /// <summary>
    /// Test class for I-3200 boards.
    /// </summary>
    public partial class VALBEZA_I3200BoardTester : VALBEZABoardTester
    {
        #region Fields

        #region Enumerations

        /// <summary>
        /// Error codes
        /// </summary>
        public enum TestErrors
        {
            /// <summary>
            /// No error
            /// </summary>
            None = 0,

            /// <summary>
            /// Comm error
            /// </summary>
            CommsError = 1,

            /// <summary>
            /// Board failed a test
            /// </summary>
            TestFail = 2,

            /// <summary>
            /// Error writing to power supply
            /// </summary>
            KeithleyError = 3,

            /// <summary>
            /// Test was cancelled via the UI
            /// </summary>
            Cancelled,

            /// <summary>
            /// Bad argument passed into a function
            /// </summary>
            BadArgument,
        }

        #endregion

        #region Static Constants

        /// <summary>
        /// Static and not readonly, so one value is shared by every tester instance and any
        /// assignment changes it for all of them.
        /// </summary>
        private static string A500_Hardware = "";
        private static string A500_Device = "";
        private static string A500_Fpga = "";

        private static string M10_Hardware = "";
        private static string M10_Device = "";
        private static string M10_Fpga = "";

        private static string B10_Hardware = "";
        private static string B10_Device = "";
        private static string B10_Fpga = "";

        /// <summary>
        /// Tolerances come in pairs per check, split by source (internal/external) or by capacitor
        /// size (big/small). Like the strings above, they are writable and shared across instances.
        /// </summary>
        private static double HV_Internal_FullScaleTolerance = 0d;
        private static double HV_Internal_CommandTolerance = 0d;

        private static double HV_External_FullScaleTolerance = 0d;
        private static double HV_External_CommandTolerance = 0d;

        private static double CalibrationCheck_HighTolerance = 0d;
        private static double CalibrationCheck_LowTolerance = 0d;

        private static double ZeroCurrentNoise_BigCap_Tolerance = 0d;
        private static double ZeroCurrentNoise_SmallCap_Tolerance = 0d;

        private static double ZeroCurrentAverage_BigCap_Tolerance = 0d;
        private static double ZeroCurrentAverage_SmallCap_Tolerance = 0d;

        /// <summary>
        /// Stored as a byte, so any channel number assigned here must fit in 0 to 255.
        /// </summary>
        private static byte Mux_Off_Channel = 5;

        private static double Offset_BigCap_Tolerance = 0d;
        private static double Offset_SmallCap_Tolerance = 0d;

        private static double ExternalCalibration_BigCap_Tolerance = 0d;
        private static double ExternalCalibration_SmallCap_Tolerance = 0d;

        private static double CrossTalk_BigCap_Tolerance = 0d;
        private static double CrossTalk_SmallCap_Tolerance = 0d;

        /// <summary>
        /// Built from Application.StartupPath when the type is initialized, so the CSV sits beside
        /// the executable whatever the current working directory is.
        /// </summary>
        private static string dataFilePath = Application.StartupPath + "\\M10Data.csv";
        /// <summary>
        /// The trailing backslash lets a report file name be appended directly, with no separator
        /// to add.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";

        private static bool includeDataHeaders = false;

        #endregion

        #endregion

        #region GUI Updates

        #region Begin Test

        /// <summary>
        /// Sets the colour before switching the LED on, so it lights already yellow. Like all
        /// WinForms control updates, these helpers must run on the UI thread.
        /// </summary>
        private void ContinuityLEDYellow()
        {
            ContinuityLED.OnColor = Color.Yellow;
            ContinuityLED.Value = true;
        }

        /// <summary>
        /// ContinuityDataGrid must already have rows 0 to 2, because Rows[n] throws if the grid has
        /// fewer rows.
        /// </summary>
        private void ContinuityCellsYellow()
        {
            ContinuityDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Yellow;
            ContinuityDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Yellow;
            ContinuityDataGrid.Rows[2].Cells[1].Style.BackColor = Color.Yellow;
        }

        /// <summary>
        /// Changes only OnColor and leaves Value as it was, so the LED shows lime only if
        /// ContinuityLEDYellow has already switched it on. The Red helper works the same way.
        /// </summary>
        private void ContinuityLEDLime()
        {
            ContinuityLED.OnColor = Color.Lime;
        }

        private void ContinuityLEDRed()
        {
            ContinuityLED.OnColor = Color.Red;
        }

        #endregion

        #region I-3200 ASIC Actuators

        private void ActuatorLEDYellow()
        {
            ActuatorLED.OnColor = Color.Yellow;
            ActuatorLED.Value = true;
        }

        /// <summary>
        /// Marks only row 0; rows 1 and 2 are handled by ActuatorSetCellsYellow.
        /// </summary>
        private void ActuatorCellsYellow()
        {
            ActuatorDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Yellow;
        }

        private void ActuatorSetCellsYellow()
        {
            ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Yellow;
            ActuatorDataGrid.Rows[2].Cells[1].Style.BackColor = Color.Yellow;
        }

        /// <summary>
        /// Row 1 holds the reset result. Each call appends one field with a trailing comma, so call
        /// order fixes the column order of the record. For example, ActuatorResetPass then
        /// ActuatorSetFail gives "PASS,FAIL,", and calling a helper twice adds two fields.
        /// </summary>
        private void ActuatorResetPass()
        {
            ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Lime;
            ActuatorDataGrid.Rows[1].Cells[1].Value = "PASS";

            ActuatorDataString += "PASS,";
        }

        /// <summary>
        /// Same as ActuatorResetPass, but writes FAIL in red to row 1 and appends "FAIL,".
        /// </summary>
        private void ActuatorResetFail()
        {
            ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Red;
            ActuatorDataGrid.Rows[1].Cells[1].Value = "FAIL";

            ActuatorDataString += "FAIL,";

        }

        /// <summary>
        /// Row 2 holds the set result. This mirrors ActuatorResetPass, including the append to
        /// ActuatorDataString.
        /// </summary>
        private void ActuatorSetPass()
        {
            ActuatorDataGrid.Rows[2].Cells[1].Style.BackColor = Color.Lime;
            ActuatorDataGrid.Rows[2].Cells[1].Value = "PASS";

            ActuatorDataString += "PASS,";
        }

        private void ActuatorSetFail()
        {
            ActuatorDataGrid.Rows[2].Cells[1].Style.BackColor = Color.Red;
            ActuatorDataGrid.Rows[2].Cells[1].Value = "FAIL";

            ActuatorDataString += "FAIL,";
        }

        /// <summary>
        /// Recolours only the LED; the grid cells keep whatever the pass/fail helpers wrote.
        /// </summary>
        private void ActuatorLEDLime()
        {
            ActuatorLED.OnColor = Color.Lime;
        }

        private void ActuatorLEDRed()
        {
            ActuatorLED.OnColor = Color.Red;
        }

        #endregion

        #region High Voltage

        /// <summary>
        /// Same turn-on-then-recolour pattern as the continuity LED. HighVoltageLEDLime and
        /// HighVoltageLEDRed rely on this call having set Value.
        /// </summary>
        private void HighVoltageLEDYellow()
        {
            HighVoltageLED.OnColor = Color.Yellow;
            HighVoltageLED.Value = true;
        }

        private void HighVoltageLEDLime()
        {
            HighVoltageLED.OnColor = Color.Lime;
        }

        private void HighVoltageLEDRed()
        {
            HighVoltageLED.OnColor = Color.Red;
        }

        #endregion

        #region Gates and Memory

        /// <summary>
        /// Switches the gates LED on in yellow; GatesLEDLime and GatesLEDRed change only its colour
        /// afterwards.
        /// </summary>
        private void GatesLEDYellow()
        {
            GatesLED.OnColor = Color.Yellow;
            GatesLED.Value = true;
        }

        private void GatesLEDLime()
        {
            GatesLED.OnColor = Color.Lime;
        }

        private void GatesLEDRed()
        {
            GatesLED.OnColor = Color.Red;
        }

        #endregion

        #region I-3200 ASIC Calibration and Checks

        private void CalibrationCheckLEDYellow()
        {
            CalibrationCheckLED.OnColor = Color.Yellow;
            CalibrationCheckLED.Value = true;
        }

        /// <summary>
        /// Besides the LED, recolours the calibration graph caption, so the graph and the LED show
        /// the same colour.
        /// </summary>
        private void CalibrationCheckLEDLime()
        {
            CalibrationCheckLED.OnColor = Color.Lime;
            CalibrationCheckGraph.CaptionBackColor = Color.LimeGreen;
        }

        private void CalibrationCheckLEDRed()
        {
            CalibrationCheckLED.OnColor = Color.Red;
            CalibrationCheckGraph.CaptionBackColor = Color.Red;
        }

        private void ZeroCurrentNoiseLEDYellow()
        {
            ZeroCurrentNoiseLED.OnColor = Color.Yellow;
            ZeroCurrentNoiseLED.Value = true;
        }

        /// <summary>
        /// Colours only this graph's caption and leaves the LED alone, which
        /// ZeroCurrentNoiseLEDYellow handles.
        /// </summary>
        private void ZeroCurrentNoiseSmallCapYellow()
        {
            ZeroCurrentNoiseSmallCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void ZeroCurrentNoiseBigCapYellow()
        {
            ZeroCurrentNoiseBigCapGraph.CaptionBackColor = Color.Yellow;
        }

        /// <summary>
        /// Recolours only the LED; the small- and big-cap graph captions keep the yellow set by
        /// their own helpers.
        /// </summary>
        private void ZeroCurrentNoiseLEDLime()
        {
            ZeroCurrentNoiseLED.OnColor = Color.Lime;
        }

        private void ZeroCurrentNoiseLEDRed()
        {
            ZeroCurrentNoiseLED.OnColor = Color.Red;
        }

        /// <summary>
        /// The offset stage follows the same split: this LED helper, one caption helper per
        /// capacitor graph, and LED-only Lime and Red helpers.
        /// </summary>
        private void OffsetLEDYellow()
        {
            OffsetLED.OnColor = Color.Yellow;
            OffsetLED.Value = true;
        }

        private void OffsetSmallCapYellow()
        {
            OffsetSmallCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void OffsetBigCapYellow()
        {
            OffsetBigCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void OffsetLEDLime()
        {
            OffsetLED.OnColor = Color.Lime;
        }

        private void OffsetLEDRed()
        {
            OffsetLED.OnColor = Color.Red;
        }

        /// <summary>
        /// External calibration uses the same LED and per-capacitor caption pattern as the offset
        /// stage.
        /// </summary>
        private void ExternalCalibrationLEDYellow()
        {
            ExternalCalibrationLED.OnColor = Color.Yellow;
            ExternalCalibrationLED.Value = true;
        }

        private void ExternalCalibrationSmallCapYellow()
        {
            ExternalCalibrationSmallCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void ExternalCalibrationBigCapYellow()
        {
            ExternalCalibrationBigCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void ExternalCalibrationLEDLime()
        {
            ExternalCalibrationLED.OnColor = Color.Lime;
        }

        private void ExternalCalibrationLEDRed()
        {
            ExternalCalibrationLED.OnColor = Color.Red;
        }

        /// <summary>
        /// Cross-talk repeats the pattern; its Lime and Red helpers leave both graph captions
        /// untouched.
        /// </summary>
        private void CrossTalkLEDYellow()
        {
            CrossTalkLED.OnColor = Color.Yellow;
            CrossTalkLED.Value = true;
        }

        private void CrossTalkSmallCapYellow()
        {
            CrossTalkSmallCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void CrossTalkBigCapYellow()
        {
            CrossTalkBigCapGraph.CaptionBackColor = Color.Yellow;
        }

        private void CrossTalkLEDLime()
        {
            CrossTalkLED.OnColor = Color.Lime;
        }

        private void CrossTalkLEDRed()
        {
            CrossTalkLED.OnColor = Color.Red;
        }
        #endregion
        #endregion
    }
}
