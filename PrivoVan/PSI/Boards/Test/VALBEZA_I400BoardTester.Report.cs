/*
 * Builds the plain-text I400 test report from the tester form's current state, and provides the
 * small helpers the form uses around a run. WriteReport reads the header inputs, the setup grid,
 * the pre-test checkboxes and each result grid in a fixed order. It turns stored cell values into
 * picoamperes or ratios and leaves out the HV sections when the board reports a zero HV maximum.
 * CellValue is the single path from a result cell to a number. CheckSetupInput, EnableSetupControl
 * and UpdateTestState gate the run buttons and the expected-value column.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;

using PrivoVan.PSI;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Boards.Test {
    //------------------------------------------------------------------------
    // Board tester user interface
    //------------------------------------------------------------------------
    public partial class VALBEZA_I400BoardTester : VALBEZABoardTester {
        /// <summary>True while the HV tests take the M400's samples.</summary>
        public static bool collecting;

        /// <summary>The capacitance the zero-current tables show: the board's capacitor of each row.</summary>
        private int TestPeriod = 0;

        /// <summary>Scale prefixes the report divides by.</summary>
        private static class prefix {
            /// <summary>
            /// Dividing a current in amperes by this gives picoamperes, so 1.5e-12 A becomes 1.5
            /// and prints as "1.5 pA".
            /// </summary>
            public const double pico = 1e-12;
        }

        /// <summary>The HV supplies an I400 is built with, as the Setup grid shows them ([I400] of the test parameters).</summary>
        private ArrayList I400SignalHVPowerSupplies { get { return new ArrayList(parameters.SignalHVPowerSupplies); } }
        /// <summary>
        /// Like the signal list, each read builds a fresh ArrayList from
        /// parameters.ExternalHVPowerSupplies, so adding or removing items in the result does not
        /// change parameters.
        /// </summary>
        private ArrayList I400ExternalHVPowerSupplies { get { return new ArrayList(parameters.ExternalHVPowerSupplies); } }

        /// <summary>
        /// The number a result cell holds: the value of an AddValue the tests store, the number in its
        /// text, or NaN (reported as n/a) while the cell still shows its placeholder.
        /// </summary>
        private static double CellValue(DataGridViewCell cell) {
            // Receives the parsed number when the cell text is numeric.
            double value;
            if (cell.Value is AddValue)
                return ((AddValue)cell.Value).Value;
            // A null value converts to an empty string, which fails to parse; so does any
            // placeholder text, and both give NaN. Parsing uses the current culture, so "12.5"
            // gives 12.5 only where "." is the decimal separator.
            return double.TryParse(Convert.ToString(cell.Value), out value) ? value : double.NaN;
        }

        /// <summary>A feature the board reports about itself confirms its own expected value.</summary>
        private string validateField(string field) {
            // Only leading and trailing whitespace is removed, so " 400 " becomes "400".
            return field.Trim();
        }

        /// <summary>The expected features are locked while a run uses them (InitializeSetup opens them again).</summary>
        private void EnableSetupControl(bool enable) {
            // Column 2 is the same expected-value column that CheckSetupInput requires to be
            // filled.
            SetupDataGrid.Columns[2].ReadOnly = !enable;
        }

        /// <summary>A new run leaves the report filed before it behind.</summary>
        private void ClearFileAttachment() {
            _reportPath = "";
        }

        /// <summary>
        /// Returns true only when every setup row has non-blank text in column 2, and stops at the
        /// first blank one. An empty grid passes.
        /// </summary>
        bool CheckSetupInput() {
            bool success = true;

            for (int i = 0; i < SetupDataGrid.Rows.Count; i++) {
                if (SetupDataGrid.Rows[i].Cells[2].Value.ToString() == string.Empty) {
                    success = false;
                    break;
                }
            }

            return success;
        }

        /// <summary>
        /// Switches all seven run buttons together, so no single test can be started while the
        /// others are locked.
        /// </summary>
        void UpdateTestState(bool enable) {
            RunZeroCurrentButton.Enabled = enable;
            RunCurrentButton.Enabled = enable;
            RunExternalHVPSButton.Enabled = enable;
            RunInternalHVPSButton.Enabled = enable;
            RunHVZeroCurrentButton.Enabled = enable;
            RunMonitorButton.Enabled = enable;
            RunTemperatureButton.Enabled = enable;
        }

        /// <summary>
        /// Concatenates the report with CRLF line breaks and tab-aligned columns and returns it
        /// without saving it. Each section prints the grid rows in their current order, so untested
        /// rows still appear.
        /// </summary>
        public string WriteReport() {
            string report = "*** I400 Test Report ***";
            report += "\r\n\r\nSerial Number: " + SerialNumberInput.Text;
            report += "\r\nDate: " + DateInput.Text + " " + TimeInput.Text;
            report += "\r\nHardware version: " + I400.HardwareVersion;
            report += "\r\nFPGA version: " + I400.FPGAVersion;
            report += "\r\nDevice version: " + I400.DeviceVersion;
            report += "\r\nDiagnostic version: " + PSIApp.DiagnosticVersion;
            report += "\r\nTest engineer: " + TesterInput.Text;

            report += "\r\n\r\n---Feature Verification---\r\n";
            for (int i = 0; i < SetupDataGrid.Rows.Count; i++) {
                // Prints only columns 0 and 1 of each setup row; the expected values in column 2
                // are not written.
                report += "\r\n" + SetupDataGrid.Rows[i].Cells[0].Value.ToString() + ": " + SetupDataGrid.Rows[i].Cells[1].Value.ToString();
            }

            report += "\r\n\r\n---Pre-Test Results---" + GetPassed(CalibrationLED);
            report += "\r\nVisual inspection: " + (TestVisualInspection.Checked ? "Passed" : "Failed");
            report += "\r\n24 Hour burn: " + (Test24HourBurnIn.Checked ? "Passed" : "Failed");
            report += "\r\nUSB: " + (TestUSB.Checked ? "Passed" : "Failed");
            report += "\r\nRS232: " + (TestRS232.Checked ? "Passed" : "Failed");

            report += "\r\n\r\n---Calibration---" + GetPassed(CalibrationLED);
            report += "\r\n\r\nCapacitor\tChannel\t\tGain\r\n-----\t\t-----\t\t-----";
            for (int i = 0; i < CalibrationDataGrid.Rows.Count; i++) {
                report += "\r\n" + CalibrationDataGrid.Rows[i].Cells[0].Value.ToString() + "\t\t" + CalibrationDataGrid.Rows[i].Cells[1].Value.ToString() + "\t\t" + CalibrationDataGrid.Rows[i].Cells[2].Value.ToString();
            }

            report += "\r\n\r\n---Zero Current---" + GetPassed(InitialZeroCurrentLED);
            report += "\r\n\r\nCapacitor\tChannel\t\tMean\t\tRMS\r\n-----\t\t-----\t\t-----\t\t-----";
            for (int i = 0; i < ZeroCurrentDataGrid.Rows.Count; i++) {
                // An untested cell (its placeholder) reads as NaN.
                double mean = CellValue(ZeroCurrentDataGrid.Rows[i].Cells[2]);
                double rms = CellValue(ZeroCurrentDataGrid.Rows[i].Cells[3]);
                // Mean and RMS are stored in amperes and printed in pA with one decimal, so
                // 1.234e-11 prints as "12.3 pA". A NaN cell prints as the culture's NaN text.
                report += "\r\n" + ZeroCurrentDataGrid.Rows[i].Cells[0].Value.ToString() + "\t\t" + ZeroCurrentDataGrid.Rows[i].Cells[1].Value.ToString() + "\t\t" + String.Format("{0:F1}", mean / prefix.pico) + " pA\t\t" + String.Format("{0:F1}", rms / prefix.pico) + " pA";
            }

            report += "\r\n\r\n---Current---" + GetPassed(CurrentLED);
            report += "\r\n\r\nCapacitor\tChannel\t\t100uA Ratio\t100nA Ratio\t6.682nA Ratio\r\n-----\t\t-----\t\t-----\t\t-----\t\t-----";
            for (int i = 0; i < CurrentDataGrid.Rows.Count; i++) {
                report += "\r\n" + CurrentDataGrid.Rows[i].Cells[0].Value.ToString() + "\t\t" + CurrentDataGrid.Rows[i].Cells[1].Value.ToString() + "\t\t";

                string ratio100mA = "";
                string ratio100nA = "";
                string temp;

                // The first four rows fill the third column and print n/a in the first. Later rows
                // fill the first column and print n/a in the third.
                if (i < 4) {
                    ratio100mA = "n/a";
                    double value = CellValue(CurrentDataGrid.Rows[i].Cells[4]);
                    // For example, if TestCurrents[2] were 1e-8 and the cell held 9.9e-9, the
                    // ratio would print as "0.990".
                    double ratio = value / TestCurrents[2];
                    ratio100nA = String.Format("{0:F3}", ratio);
                } else {
                    double value = CellValue(CurrentDataGrid.Rows[i].Cells[2]);
                    double ratio = value / TestCurrents[0];
                    ratio100mA = String.Format("{0:F3}", ratio);
                    ratio100nA = "n/a";
                }

                // Every row also gets the cell-3 reading over TestCurrents[1] for the middle
                // column. These ratios are formatted as-is rather than checked for NaN as the HV
                // sections are.
                double value2 = CellValue(CurrentDataGrid.Rows[i].Cells[3]);
                double ratio2 = value2 / TestCurrents[1];
                temp = String.Format("{0:F3}", ratio2);
                report += ratio100mA + "\t\t" + temp + "\t\t" + ratio100nA;
            }

            // External HVPS
            if (I400.value.maxExternalHV != 0) {
                // This section is written only when the board reports a nonzero maximum external
                // HV.
                report += "\r\n\r\n---External HVPS---" + GetPassed(ExternalHVPSLED);
                report += "\r\n\r\nOutput Voltage\tExternal Readback Ratio\tInternal Readback Ratio\r\n-----\t\t-----\t\t\t-----";
                for (int i = 0; i < ExternalHVPSDataGrid.Rows.Count; i++) {
                    report += "\r\n" + ExternalHVPSDataGrid.Rows[i].Cells[0].Value.ToString() + "\t\t";
                    // Both ratios divide by the output voltage in cell 0, so an output of 1000
                    // with 998 in cell 1 prints "0.998".
                    double setpoint = (CellValue(ExternalHVPSDataGrid.Rows[i].Cells[1]) / CellValue(ExternalHVPSDataGrid.Rows[i].Cells[0]));
                    double readbackExternal = (CellValue(ExternalHVPSDataGrid.Rows[i].Cells[2]) / CellValue(ExternalHVPSDataGrid.Rows[i].Cells[0]));
                    // A NaN comes from an unparsed cell or 0/0. Infinity comes from a zero output
                    // voltage with a nonzero reading. Both print as n/a.
                    if (Double.IsNaN(setpoint) || Double.IsInfinity(setpoint)) {
                        report += "n/a\t\t\t";
                    } else {
                        report += String.Format("{0:F3}", setpoint) + "\t\t\t";
                    }
                    if (Double.IsNaN(readbackExternal) || Double.IsInfinity(readbackExternal)) {
                        report += "n/a";
                    } else {
                        report += String.Format("{0:F3}", readbackExternal);
                    }
                }
            }

            // Internal HVPS 
            if (I400.value.maxSignalHV != 0) {
                // This section is gated on the board's maximum signal HV and follows the same
                // layout and n/a rules as the external section.
                report += "\r\n\r\n---Internal HVPS---" + GetPassed(InternalHVPSLED);
                report += "\r\n\r\nOutput Voltage\tExternal Readback Ratio\tInternal Readback Ratio\r\n-----\t\t-----\t\t\t-----";
                for (int i = 0; i < InternalHVPSDataGrid.Rows.Count; i++) {
                    report += "\r\n" + InternalHVPSDataGrid.Rows[i].Cells[0].Value.ToString() + "\t\t";
                    double setpoint = (CellValue(InternalHVPSDataGrid.Rows[i].Cells[1]) / CellValue(InternalHVPSDataGrid.Rows[i].Cells[0]));
                    double readbackInternal = (CellValue(InternalHVPSDataGrid.Rows[i].Cells[2]) / CellValue(InternalHVPSDataGrid.Rows[i].Cells[0]));
                    if (Double.IsNaN(setpoint) || Double.IsInfinity(setpoint)) {
                        report += "n/a\t\t\t";
                    } else {
                        report += String.Format("{0:F3}", setpoint) + "\t\t\t";
                    }
                    if (Double.IsNaN(readbackInternal) || Double.IsInfinity(readbackInternal)) {
                        report += "n/a";
                    } else {
                        report += String.Format("{0:F3}", readbackInternal);
                    }
                }
            }

            // High Voltage Zero Current
            if (I400.value.maxSignalHV != 0) {
                // Also gated on the maximum signal HV, so boards without signal HV skip both this
                // section and the internal HVPS section. Values use the same pA conversion as the
                // low-voltage zero-current table.
                report += "\r\n\r\n---High Voltage Zero Current---" + GetPassed(HVZeroCurrentLED);
                report += "\r\n\r\nCapacitor\tChannel\t\tMean\t\tRMS\r\n-----\t\t-----\t\t-----\t\t----";
                for (int i = 0; i < HVZeroCurrentDataGrid.Rows.Count; i++) {
                    double mean = CellValue(HVZeroCurrentDataGrid.Rows[i].Cells[2]);
                    double rms = CellValue(HVZeroCurrentDataGrid.Rows[i].Cells[3]);
                    report += "\r\n" + HVZeroCurrentDataGrid.Rows[i].Cells[0].Value.ToString() + "\t\t" + HVZeroCurrentDataGrid.Rows[i].Cells[1].Value.ToString() + "\t\t" + String.Format("{0:F1}", mean / prefix.pico) + " pA\t\t" + String.Format("{0:F1}", rms / prefix.pico) + " pA";
                }
            }

            // Monitor
            report += "\r\n\r\n---Monitor Voltage Readback---" + GetPassed(MonitorLED);
            report += "\r\n\r\nOutput Voltage\tReadback Ratio\r\n-----\t\t-----";
            for (int i = 0; i < MonitorDataGrid.Rows.Count; i++) {
                report += "\r\n" + MonitorDataGrid.Rows[i].Cells[0].Value.ToString() + "\t\t";
                // The readback is divided by the output voltage, for example 5.02 over 5 prints
                // "1.004". A zero output or an unparsed cell prints n/a.
                double ratio = (CellValue(MonitorDataGrid.Rows[i].Cells[1]) / CellValue(MonitorDataGrid.Rows[i].Cells[0]));
                if (Double.IsInfinity(ratio) || Double.IsNaN(ratio)) {
                    report += "n/a";
                } else {
                    report += String.Format("{0:F3}", ratio);
                }
            }

            // Temperature
            report += "\r\n\r\n---Temperature Readback---" + GetPassed(TemperatureLED);
            report += "\r\n\r\nExpected Temperature\tActual Temperature\r\n-----\t\t\t-----";
            for (int i = 0; i < TemperatureDataGrid.Rows.Count; i++) {
                // Both temperatures are printed exactly as the cells hold them, with no parsing or
                // ratio.
                report += "\r\n" + TemperatureDataGrid.Rows[i].Cells[0].Value.ToString() + "\t\t" + TemperatureDataGrid.Rows[i].Cells[1].Value.ToString();
            }

            // Ends with a dashed line and the tester's name, then blank lines.
            report += "\r\n\r\n\r\n\r\n\r\n----------------------------------------\r\n" + TesterInput.Text.ToString() + "\r\n\r\n\r\n\r\n";
            return report;
        }
    }
}
