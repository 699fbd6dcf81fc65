/*
 * Paints test results onto the tester form's grids and LED indicators for a board whose sixteen
 * channels are split across two grids. Channel x goes to row x of the first grid when x is below
 * 8, and to row x - 8 of the second grid otherwise; for example, channel 11 lands in row 3 of the
 * second grid. Each pending method colours its cells yellow, and the matching status method later
 * overwrites the same cells with lime for pass or red for fail, plus the formatted value. Reads
 * come from the shared F100, F100BiasReadback and m10IOState state, and every method indexes fixed
 * grid rows, so the grids must already hold enough rows.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace PrivoVan.PSI.Boards.Test
{
	public partial class VALBEZA_F100BoardTester : VALBEZABoardTester
	{
		/// <summary>
		/// Result codes for a test run; None is the enum's default value of zero.
		/// </summary>
		public enum TestErrors
		{
			None,
			CommsError,
			TestFail,
			KeithleyError,
			Cancelled,
			BadArgument
		}

		private void UpdateIOStatus(bool success, bool actuatorOutPass, bool actuatorInPass, bool gatePass)
		{
			IOLED.OnColor = success ? Color.Lime : Color.Red;
			IODataGrid.Rows[0].Cells[1].Style.BackColor = actuatorOutPass ? Color.Lime : Color.Red;
			IODataGrid.Rows[1].Cells[1].Style.BackColor = actuatorInPass ? Color.Lime : Color.Red;
			IODataGrid.Rows[2].Cells[1].Style.BackColor = gatePass ? Color.Lime : Color.Red;
			IODataGrid.Rows[0].Cells[1].Value = actuatorOutPass ? "PASS" : "FAIL";
			IODataGrid.Rows[1].Cells[1].Value = actuatorInPass ? "PASS" : "FAIL";
			IODataGrid.Rows[2].Cells[1].Value = gatePass ? "PASS" : "FAIL";
			// The last two rows take their pass state from the form's ChargeMonitorTest and
			// BeamAbsenceTest check boxes rather than from parameters, and show grey "N/A" when
			// EnhancedStyle is off.
			if (EnhancedStyle.Checked)
			{
				IODataGrid.Rows[3].Cells[1].Style.BackColor = (ChargeMonitorTest.Checked) ? Color.Lime : Color.Red;
				IODataGrid.Rows[4].Cells[1].Style.BackColor = (BeamAbsenceTest.Checked) ? Color.Lime : Color.Red;
				IODataGrid.Rows[3].Cells[1].Value = (ChargeMonitorTest.Checked) ? "PASS" : "FAIL";
				IODataGrid.Rows[4].Cells[1].Value = (BeamAbsenceTest.Checked) ? "PASS" : "FAIL";
			}
			else
			{
				IODataGrid.Rows[3].Cells[1].Style.BackColor = Color.Gray;
				IODataGrid.Rows[4].Cells[1].Style.BackColor = Color.Gray;
				IODataGrid.Rows[3].Cells[1].Value = "N/A";
				IODataGrid.Rows[4].Cells[1].Value = "N/A";
			}
		}

		private void UpdateInternalCalibrationStatus(bool success, bool validGain, bool[] validOffsets)
		{
			InternalCalibrationGainDataGrid.Rows[0].Cells[1].Style.BackColor = (validGain) ? Color.Lime : Color.Red;
			// Only the first gain entry is shown, with three decimals, so 1.23456 reads "1.235".
			InternalCalibrationGainDataGrid.Rows[0].Cells[1].Value = String.Format("{0:F3}", F100.calibration.gain[0]);
			// Each pass handles one row of both offset grids: channel i and channel i + 8.
			// validOffsets and F100.value.range therefore need at least 16 entries.
			for (int i = 0; i < 8; i++)
			{
				// A negative range marks the channel as not applicable; it shows "N/A" but is
				// still coloured lime, so it never reads as a failure.
				if (F100.value.range[i] >= 0)
				{
					// E3 gives three decimals in scientific form, so 0.000123 shows as
					// "1.230E-004". Only the first row of calibration.zero is displayed.
					InternalCalibrationOffset1DataGrid.Rows[i].Cells[1].Value = String.Format("{0:E3}", F100.calibration.zero[0, i]);
					InternalCalibrationOffset1DataGrid.Rows[i].Cells[1].Style.BackColor = validOffsets[i] ? Color.Lime : Color.Red;
				}
				else
				{
					InternalCalibrationOffset1DataGrid.Rows[i].Cells[1].Value = "N/A";
					InternalCalibrationOffset1DataGrid.Rows[i].Cells[1].Style.BackColor = Color.Lime;							
				}
				if (F100.value.range[i + 8] >= 0)
				{
					InternalCalibrationOffset2DataGrid.Rows[i].Cells[1].Value = String.Format("{0:E3}", F100.calibration.zero[0, i + 8]);
					InternalCalibrationOffset2DataGrid.Rows[i].Cells[1].Style.BackColor = validOffsets[i + 8] ? Color.Lime : Color.Red;
				}
				else
				{
					InternalCalibrationOffset2DataGrid.Rows[i].Cells[1].Value = "N/A";
					InternalCalibrationOffset2DataGrid.Rows[i].Cells[1].Style.BackColor = Color.Lime;
				}
			}
		}

		private void UpdateInternalCalibrationLED(bool success)
		{
			InternalCalibrationLED.OnColor = success ? Color.Lime : Color.Red;
		}

		private void UpdateExternalCalibrationStatusPending(double[] testPattern, bool[] testSuccess)
		{
			// testPattern must have at least 16 entries, one per range.
			for (byte x = 0; x < 16; x++)
			{
				if (x < 8)
				{
					// Only the reading column turns yellow, while column 1 gets the expected test
					// value straight away.
					ExternalCalibrationDataGrid1.Rows[x].Cells[2].Style.BackColor = Color.Yellow;
					ExternalCalibrationDataGrid1.Rows[x].Cells[1].Value = String.Format("{0:E3}", testPattern[x]);
				}
				else
				{
					ExternalCalibrationDataGrid2.Rows[x - 8].Cells[2].Style.BackColor = Color.Yellow;
					ExternalCalibrationDataGrid2.Rows[x - 8].Cells[1].Value = String.Format("{0:E3}", testPattern[x]);
				}
			}
		}

		/// <summary>
		/// Fills the reading cell with the board's reading for each channel and colours it from
		/// testSuccess. testSuccess and readback must have at least 16 entries.
		/// </summary>
		private void UpdateExternalCalibrationStatus(bool success, double[] testPattern, bool[] testSuccess, double[] readback)
		{
			for (byte x = 0; x < 16; x++)
			{
				double average = readback[x];
				if (x < 8)
				{
					ExternalCalibrationDataGrid1.Rows[x].Cells[2].Style.BackColor = (testSuccess[x]) ? Color.Lime : Color.Red;
					// Column 2 replaces the yellow pending colour from the pending method with the
					// actual reading and its pass or fail colour.
					ExternalCalibrationDataGrid1.Rows[x].Cells[2].Value = String.Format("{0:E3}", average);
				}
				else
				{
					ExternalCalibrationDataGrid2.Rows[x - 8].Cells[2].Style.BackColor = (testSuccess[x]) ? Color.Lime : Color.Red;
					ExternalCalibrationDataGrid2.Rows[x - 8].Cells[2].Value = String.Format("{0:E3}", average);
				}
			}
		}

		private void UpdateZeroNoiseLED(bool success)
		{
			ZeroNoiseLED.OnColor = success ? Color.Lime : Color.Red;
		}

		private void UpdateZeroNoiseStatusPending(bool success, bool[] meanSuccess, bool[] rmsSuccess)
		{
			for (byte x = 0; x < 16; x++)
			{
				if (x < 8)
				{
					// The mean cell (column 1) and the noise cell (column 2) are both marked
					// pending.
					ZeroNoiseDataGrid1.Rows[x].Cells[1].Style.BackColor = Color.Yellow;
					ZeroNoiseDataGrid1.Rows[x].Cells[2].Style.BackColor = Color.Yellow;
				}
				else
				{
					ZeroNoiseDataGrid2.Rows[x - 8].Cells[1].Style.BackColor = Color.Yellow;
					ZeroNoiseDataGrid2.Rows[x - 8].Cells[2].Style.BackColor = Color.Yellow;
				}
			}
		}

		private void UpdateZeroNoiseStatus(bool success, bool[] meanSuccess, bool[] rmsSuccess, double[] mean, double[] noise)
		{
			for (byte x = 0; x < 16; x++)
			{
				double average = mean[x];
				double rms = noise[x];
				if (x < 8)
				{
					// Mean and RMS are coloured separately, so a channel can pass on mean and fail
					// on noise.
					ZeroNoiseDataGrid1.Rows[x].Cells[1].Style.BackColor = meanSuccess[x] ? Color.Lime : Color.Red;
					ZeroNoiseDataGrid1.Rows[x].Cells[2].Style.BackColor = rmsSuccess[x] ? Color.Lime : Color.Red;
					ZeroNoiseDataGrid1.Rows[x].Cells[1].Value = String.Format("{0:E3}", average);
					ZeroNoiseDataGrid1.Rows[x].Cells[2].Value = String.Format("{0:E3}", rms);
				}
				else
				{
					ZeroNoiseDataGrid2.Rows[x - 8].Cells[1].Style.BackColor = meanSuccess[x] ? Color.Lime : Color.Red;
					ZeroNoiseDataGrid2.Rows[x - 8].Cells[2].Style.BackColor = rmsSuccess[x] ? Color.Lime : Color.Red;
					ZeroNoiseDataGrid2.Rows[x - 8].Cells[1].Value = String.Format("{0:E3}", average);
					ZeroNoiseDataGrid2.Rows[x - 8].Cells[2].Value = String.Format("{0:E3}", rms);
				}
			}
		}

		private void UpdateHighVoltageLED(bool success, double[] TestVoltages)
		{
			// Writes one row per voltage, so the grid needs at least as many rows as TestVoltages
			// has entries.
			for (int i = 0; i < TestVoltages.Length; i++)
			{
				// The checked cast drops any fraction toward zero, so 1500.7 shows "1500". It
				// throws OverflowException for values outside the short range or NaN, which leaves
				// the LED colour unchanged.
				HighVoltageDataGrid.Rows[i].Cells[0].Value = checked((short)TestVoltages[i]).ToString();
			}
			HighVoltageLED.OnColor = success ? Color.Lime : Color.Red;
		}

		private void UpdateHighVoltageStatusPending(int x)
		{
			// Column 0 holds the set voltage and keeps its colour, so only the reading columns
			// turn yellow.
			for (int i = 1; i < HighVoltageDataGrid.Rows[x].Cells.Count; i++)
			{
				HighVoltageDataGrid.Rows[x].Cells[i].Style.BackColor = Color.Yellow;
			}
		}

		private void UpdateHighVoltageStatus(
			int x, 
			double externalPctError, 
			bool externalPass,
			double internalPctError, 
			bool internalPass,
			double[] TestVoltages)
		{
			HighVoltageDataGrid.Rows[x].Cells[1].Value = String.Format("{0:F3}", F100BiasReadback);
			// Errors arrive as fractions and are shown as percentages, so 0.0123 becomes "1.230".
			HighVoltageDataGrid.Rows[x].Cells[2].Value = String.Format("{0:F3}", internalPctError * 100);
			// The chained assignment gives the internal reading and its error cell the same
			// colour.
			HighVoltageDataGrid.Rows[x].Cells[2].Style.BackColor = HighVoltageDataGrid.Rows[x].Cells[1].Style.BackColor = (internalPass) ? Color.Lime : Color.Red;
			// The external reading is the first measured voltage scaled by 250, so 2.0 V shows as
			// "500.000".
			HighVoltageDataGrid.Rows[x].Cells[3].Value = String.Format("{0:F3}", m10IOState.volts[0] * 250f);
			HighVoltageDataGrid.Rows[x].Cells[4].Value = String.Format("{0:F3}", externalPctError * 100);
			HighVoltageDataGrid.Rows[x].Cells[4].Style.BackColor = HighVoltageDataGrid.Rows[x].Cells[3].Style.BackColor = (externalPass) ? Color.Lime : Color.Red;
		}
	}
}
