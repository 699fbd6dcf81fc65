/*
 * Helper methods that update the tester form's LEDs, progress bars, status text boxes and result
 * grids for each board test stage (calibration, current, external and internal HVPS, monitor,
 * temperature and zero current). Every method wraps its work in Control.Invoke, which runs the
 * delegate on the form's UI thread and blocks until it finishes, so callers on any thread can
 * drive the display. The colours follow one convention: yellow while a stage or cell is in
 * progress, lime for a pass and red for a failure, with each LED lit by setting OnColor and then
 * Value. Within a stage the calls usually go reset or start, mark cells, write measured values,
 * then turn every cell not already red to lime, then show the overall result. Two methods also
 * check measurements against limits and return an updated success flag, which works only because
 * Invoke is synchronous.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using PrivoVan.Screen_Controls;

namespace PrivoVan.SOLRENEX.Boards.Test
{
	public partial class VALBEZA_I400BoardTester : VALBEZABoardTester
	{
		/// <summary>
		/// Public and static, so a single value is shared by all instances of this tester class.
		/// </summary>
		public static bool collecting = false;

		/// <summary>
		/// Rebuilds a zero-current grid from scratch and lights the LED chosen by initial in dark
		/// green, then resets the progress bars and texts of both zero-current stages, whichever
		/// grid was passed.
		/// </summary>
		private void ClearZeroCurrent(DataGridView data, bool initial)
		{
			Invoke((MethodInvoker)delegate
				{
					data.Rows.Clear();
					data.DefaultCellStyle.BackColor = Color.White;

					// Adds eight rows in two blocks of four: rows 0 to 3 get first column "0" and
					// rows 4 to 7 get "1", with second column values 0 to 3, and "---" in both
					// result columns. The converter and capacitor methods below index these rows
					// as start + channel and colour rows 0 to 7.
					for (int i = 0; i < 2; i++)
					{
						for (int j = 0; j < 4; j++)
						{
							data.Rows.Add(i.ToString(), j.ToString(), "---", "---");
						}
					}

					// Only the LED of the stage being cleared is lit; the other one keeps its
					// state.
					if (initial)
					{
						InitialZeroCurrentLED.OnColor = Color.DarkGreen;
						InitialZeroCurrentLED.Value = true;
					}
					else
					{
						HVZeroCurrentLED.OnColor = Color.DarkGreen;
						HVZeroCurrentLED.Value = true;
					}

					InitialZeroCurrentProgress.Value = 0;
					InitialZeroCurrentProgressText.Text = "";
					HVZeroCurrentProgress.Value = 0;
					HVZeroCurrentProgressText.Text = "";
				});
		}

		/// <summary>
		/// Lights the calibration LED lime on success or red on failure.
		/// </summary>
		private void FinishCalibration(bool success)
		{
			Invoke((MethodInvoker)delegate
				{
					if (success) CalibrationLED.OnColor = Color.Lime;
					else CalibrationLED.OnColor = Color.Red;

					CalibrationLED.Value = true;
				});
		}
		/// <summary>
		/// Writes one calibration gain, taken from the board's gain table by capacitor and channel,
		/// into result column 2 of row start + channel, using four decimals, so 1.23456 shows as
		/// "1.2346".
		/// </summary>
		private void UpdateCalibrationGrid(int capacitor, int start, int channel)
		{
			Invoke((MethodInvoker)delegate
				{
					// The row index assumes start + channel falls within the grid; an index past
					// the last row throws.
					CalibrationDataGrid.Rows[start + channel].Cells[2].Value = String.Format("{0:F4}",I400.calibration.gain[capacitor,channel]);
				});

		}
		/// <summary>
		/// Marks one channel's calibration result red; IndicateSucceededCalibration below does the
		/// same in lime.
		/// </summary>
		private void IndicateFailedCalibration(int start, int channel)
		{
			Invoke((MethodInvoker)delegate
				{
					CalibrationDataGrid.Rows[start + channel].Cells[2].Style.BackColor = Color.Red;
				});
		}
		private void IndicateSucceededCalibration(int start, int channel)
		{
			Invoke((MethodInvoker)delegate
				{
					CalibrationDataGrid.Rows[start + channel].Cells[2].Style.BackColor = Color.Lime;
				});
		}

		/// <summary>
		/// StartCalibration, StartingCalibration, StartingFinalCalibration and EndingCalibration
		/// all light the calibration LED red; only StartingCalibrationChannels switches it to
		/// yellow.
		/// </summary>
		private void StartCalibration()
		{
			Invoke((MethodInvoker)delegate
			{
				CalibrationLED.OnColor = Color.Red;
				CalibrationLED.Value = true;
			});
		}

		private void StartingCalibration()
		{
			Invoke((MethodInvoker)delegate
				{
					CalibrationLED.OnColor = Color.Red;
					CalibrationLED.Value = true;
				});

		}

		/// <summary>
		/// Sets the LED and every row's result cell to yellow, so each channel shows as pending
		/// until IndicateFailedCalibration or IndicateSucceededCalibration colours it.
		/// </summary>
		private void StartingCalibrationChannels()
		{
			Invoke((MethodInvoker)delegate
				{
					CalibrationLED.OnColor = Color.Yellow;
					CalibrationLED.Value = true;

					for (int i = 0; i < CalibrationDataGrid.Rows.Count; i++)
					{
						CalibrationDataGrid.Rows[i].Cells[2].Style.BackColor = Color.Yellow;
					}
				});
		}



		private void StartingFinalCalibration()
		{
			Invoke((MethodInvoker)delegate
				{
					CalibrationLED.OnColor = Color.Red;
					CalibrationLED.Value = true;
				});
		}

		private void EndingCalibration()
		{
			Invoke((MethodInvoker)delegate
				{
					CalibrationLED.OnColor = Color.Red;
					CalibrationLED.Value = true;
				});
		}

		/// <summary>
		/// Clears the current stage's status text and progress bar and sets the bar colour to
		/// yellow for the run.
		/// </summary>
		private void StartingCurrent()
		{
			Invoke((MethodInvoker)delegate
				{
					CurrentProgressText.Text = "";
					CurrentProgress.Value = 0;
					CurrentProgress.ForeColor = Color.Yellow;
				});
		}
		/// <summary>
		/// Despite its name, this reports a failure: it writes the current-select failure text,
		/// lights the current LED red and colours rows 0 to 7 of the current grid red.
		/// </summary>
		private void StartingCapacitor(byte capacitor)
		{
			Invoke((MethodInvoker)delegate
				{
					CurrentProgressText.Text = "Failed setting current select!";
					CurrentLED.OnColor = Color.Red;
					CurrentLED.Value = true;

					for (int channel = 0; channel < 8; channel++)
					{
						CurrentDataGrid.Rows[channel].DefaultCellStyle.BackColor = Color.Red;
					}
				});
		}
		/// <summary>
		/// Same failure display as StartingCapacitor, with the range failure text.
		/// </summary>
		private void StartingCurrentSelect()
		{
			Invoke((MethodInvoker)delegate
				{
					CurrentProgressText.Text = "Failed setting range!";
					CurrentLED.OnColor = Color.Red;
					CurrentLED.Value = true;

					for (int channel = 0; channel < 8; channel++)
					{
						CurrentDataGrid.Rows[channel].DefaultCellStyle.BackColor = Color.Red;
					}
				});
		}
		/// <summary>
		/// Same failure display as StartingCapacitor, with the channel-select failure text.
		/// </summary>
		private void StartingRange()
		{
			Invoke((MethodInvoker)delegate
				{
					CurrentProgressText.Text = "Failed setting channel select!";
					CurrentLED.OnColor = Color.Red;
					CurrentLED.Value = true;

					for (int channel = 0; channel < 8; channel++)
					{
						CurrentDataGrid.Rows[channel].DefaultCellStyle.BackColor = Color.Red;
					}
				});
		}

		/// <summary>
		/// Resets the external HVPS text and progress bar and sets the bar colour to yellow.
		/// </summary>
		private void StartingExtHVPS()
		{
			Invoke((MethodInvoker)delegate
				{
					ExternalHVPSProgressText.Text = "";
					ExternalHVPSProgress.Value = 0;
					ExternalHVPSProgress.ForeColor = Color.Yellow;
				});
		}
		/// <summary>
		/// Failure display for the external HVPS stage: shows the error text, lights the LED red
		/// and colours every row of its grid red.
		/// </summary>
		private void SettingHVPS()
		{
			Invoke((MethodInvoker)delegate
				{
					ExternalHVPSProgressText.Text = "Failed setting ext. HVPS!";
					ExternalHVPSLED.OnColor = Color.Red;
					ExternalHVPSLED.Value = true;

					for (int i = 0; i < ExternalHVPSDataGrid.Rows.Count; i++)
					{
						ExternalHVPSDataGrid.Rows[i].DefaultCellStyle.BackColor = Color.Red;
					}
				});
		}
		/// <summary>
		/// Sets the progress bar back to zero and the text to "Collecting data..." before sampling
		/// starts.
		/// </summary>
		private void StartingExtHVPSCollect()
		{
			Invoke((MethodInvoker)delegate
				{
					ExternalHVPSProgress.Value = 0;
					ExternalHVPSProgressText.Text = "Collecting data...\n";
				});
		}
		/// <summary>
		/// Adds 5 per call; ProgressBar.Value throws if the total goes past Maximum, so the number
		/// of calls after a reset must keep it within range.
		/// </summary>
		private void UpdatingExtHVPSProgress()
		{
			Invoke((MethodInvoker)delegate
				{
					ExternalHVPSProgress.Value += 5;
				});
		}

		/// <summary>
		/// Internal HVPS counterparts of the external HVPS start, failure, collect and progress
		/// methods above, acting on the internal HVPS controls.
		/// </summary>
		private void StartingIntHVPS()
		{
			Invoke((MethodInvoker)delegate
				{
					InternalHVPSProgressText.Text = "";
					InternalHVPSProgress.Value = 0;
					InternalHVPSProgress.ForeColor = Color.Yellow;
				});
		}
		private void SettingIntHVPS()
		{
			Invoke((MethodInvoker)delegate
				{
					InternalHVPSProgressText.Text = "Failed setting int. HVPS!";
					InternalHVPSLED.OnColor = Color.Red;
					InternalHVPSLED.Value = true;

					for (int i = 0; i < InternalHVPSDataGrid.Rows.Count; i++)
					{
						InternalHVPSDataGrid.Rows[i].DefaultCellStyle.BackColor = Color.Red;
					}
				});
		}
		private void StartingIntHVPSCollect()
		{
			Invoke((MethodInvoker)delegate
				{
					InternalHVPSProgress.Value = 0;
					InternalHVPSProgressText.Text = "Collecting data...\n";
				});
		}
		private void UpdatingIntHVPSProgress()
		{
			Invoke((MethodInvoker)delegate
				{
					InternalHVPSProgress.Value += 5;
				});
		}

		/// <summary>
		/// Monitor stage counterparts of the same start, failure and collect methods; the failure
		/// text refers to the analog setting.
		/// </summary>
		private void StartingMonitor()
		{
			Invoke((MethodInvoker)delegate
				{
					MonitorProgressText.Text = "";
					MonitorProgress.Value = 0;
					MonitorProgress.ForeColor = Color.Yellow;
				});
		}
		private void SettingMonitor()
		{
			Invoke((MethodInvoker)delegate
				{
					MonitorProgressText.Text = "Failed setting M400 analog!";
					MonitorLED.OnColor = Color.Red;
					MonitorLED.Value = true;

					for (int x = 0; x < MonitorDataGrid.Rows.Count; x++)
					{
						MonitorDataGrid.Rows[x].DefaultCellStyle.BackColor = Color.Red;
					}
				});
		}
		private void StartingMonitorCollect()
		{
			Invoke((MethodInvoker)delegate
				{
					MonitorProgress.Value = 0;
					MonitorProgressText.Text = "Collecting data...\n";
				});
		}

		/// <summary>
		/// Temperature stage counterparts; SettingTempMonitor and SettingTempMonitor1 produce the
		/// same failure display.
		/// </summary>
		private void StartingTemperature()
		{
			Invoke((MethodInvoker)delegate
				{
					TemperatureProgressText.Text = "";
					TemperatureProgress.Value = 0;
					TemperatureProgress.ForeColor = Color.Yellow;
				});
		}
		private void SettingTempMonitor()
		{
			Invoke((MethodInvoker)delegate
				{
					TemperatureProgressText.Text = "Failed setting M400 digital!";
					TemperatureLED.OnColor = Color.Red;
					TemperatureLED.Value = true;

					for (int x = 0; x < TemperatureDataGrid.Rows.Count; x++)
					{
						TemperatureDataGrid.Rows[x].DefaultCellStyle.BackColor = Color.Red;
					}
				});
		}
		private void SettingTempMonitor1()
		{
			Invoke((MethodInvoker)delegate
				{
					TemperatureProgressText.Text = "Failed setting M400 digital!";
					TemperatureLED.OnColor = Color.Red;
					TemperatureLED.Value = true;

					for (int x = 0; x < TemperatureDataGrid.Rows.Count; x++)
					{
						TemperatureDataGrid.Rows[x].DefaultCellStyle.BackColor = Color.Red;
					}
				});
		}
		private void StartingTempMonitorCollect()
		{
			Invoke((MethodInvoker)delegate
				{
					TemperatureProgress.Value = 0;
					TemperatureProgressText.Text = "Collecting data...\n";
				});
		}

		/// <summary>
		/// Zero-current helpers take their text box, progress bar, LED and grid as arguments, so
		/// the same code serves both the initial and the HV zero-current stage.
		/// </summary>
		private void StartingZeroCurrent(RichTextBox text, ProgressBar progress)
		{
			Invoke((MethodInvoker)delegate
			{
				text.Text = "";
				progress.Value = 0;
				progress.ForeColor = Color.Yellow;
			});
		}
		/// <summary>
		/// Shows the failure text and lights the given LED red, leaving the grid colours unchanged.
		/// </summary>
		private void SettingZeroCurrentFailed(RichTextBox text, valbezaLED led)
		{
			Invoke((MethodInvoker)delegate
			{
				text.Text = "Failed setting M400 digitals";
				led.OnColor = Color.Red;
				led.Value = true;
			});
		}
		private void ResetZeroCurrentProgress(ProgressBar progress)
		{
			Invoke((MethodInvoker)delegate
			{
				progress.Value = 0;
			});
		}
		/// <summary>
		/// The capacitor number is added to the text, so capacitor 3 gives "Failed on capacitor
		/// 3!".
		/// </summary>
		private void ZeroCurrentCapacitorFailed(RichTextBox text, valbezaLED led, DataGridView data, byte capacitor)
		{
			Invoke((MethodInvoker)delegate
			{
				text.Text = "Failed on capacitor " + capacitor + "!";
				led.OnColor = Color.Red;
				led.Value = true;

				// Colours all eight rows made by ClearZeroCurrent red, including both four-row
				// blocks.
				for (int channel = 0; channel < 8; channel++)
				{
					data.Rows[channel].DefaultCellStyle.BackColor = Color.Red;
				}
			});
		}
		/// <summary>
		/// Lights the LED yellow and marks both result cells, mean and RMS, of the four rows start
		/// to start + 3 as in progress.
		/// </summary>
		private void StartingConverter(valbezaLED led, DataGridView data, int start)
		{
			Invoke((MethodInvoker)delegate
			{
				led.OnColor = Color.Yellow;
				led.Value = true;

				for (int row = start; row < start + 4; row++)
				{
					data.Rows[row].Cells[2].Style.BackColor = Color.Yellow;
					data.Rows[row].Cells[3].Style.BackColor = Color.Yellow;
				}
			});
		}
		/// <summary>
		/// Shows collection progress: the bar follows the number of samples buffered in the first
		/// channel, and the text shows the remaining seconds and the capacitor.
		/// </summary>
		private void UpdateConverterProgress(ProgressBar progress, RichTextBox text, byte capacitor, double totalTime, double elapsedTime)
		{
			Invoke((MethodInvoker)delegate
			{
				// Caps the bar at 100, so 140 buffered samples still show 100.
				progress.Value = Math.Min(100, _I400UI.BufferedData[0].Count);

				// Clamped to zero once elapsed time passes the total, because subtracting and
				// casting to uint would otherwise wrap; the cast truncates, so total 30 and
				// elapsed 12.7 give 17 seconds.
				uint timeRemaining = totalTime > elapsedTime ? (uint)(totalTime - elapsedTime) : 0;
				text.Text = "Collecting data...\napprox. " + timeRemaining + " seconds remaining...\n\nCapacitor = " + capacitor;
			});
		}
		/// <summary>
		/// Turns the mean and RMS cells of the four rows lime unless IndicateFinishConverter
		/// already marked them red, so a failure stays visible.
		/// </summary>
		private void IndicateSucceededConverter(DataGridView data, int start)
		{
			Invoke((MethodInvoker)delegate
			{
				for (int row = start; row < start + 4; row++)
				{
					// Both cells are checked on their own, so a row may show a red mean next to a
					// lime RMS.
					if (data.Rows[row].Cells[2].Style.BackColor != Color.Red)
					{
						data.Rows[row].Cells[2].Style.BackColor = Color.Lime;
					}
					if (data.Rows[row].Cells[3].Style.BackColor != Color.Red)
					{
						data.Rows[row].Cells[3].Style.BackColor = Color.Lime;
					}
				}
			});
		}

		/// <summary>
		/// Writes one channel's mean and RMS into columns 2 and 3 of row start + channel, then
		/// checks both against limits for the given grid. Returns the incoming success flag,
		/// cleared when either check fails; a true result is never set here, so one failure stays
		/// failed across channels.
		/// </summary>
		bool IndicateFinishConverter(DataGridView data, int start, int channel, statistics stats, bool success)
		{
			// The delegate assigns to the captured parameter success; since Invoke blocks until
			// the delegate has run, the return statement sees that change.
			Invoke((MethodInvoker)delegate
			{
				// Each cell gets an AddValue built from the E4-formatted text and the raw number;
				// E4 shows 1.23456e-10 as "1.2346E-010".
				data.Rows[start + channel].Cells[2].Value = new AddValue(String.Format("{0:E4}", stats.mean()), stats.mean());
				data.Rows[start + channel].Cells[3].Value = new AddValue(String.Format("{0:E4}", stats.rms()), stats.rms());

				double mean_offset;
				double rms_offset;

				// The limits are chosen by comparing references: the initial zero-current grid
				// uses the ZeroCurrent parameters, and any other grid uses the HVZeroCurrent ones.
				if (data == ZeroCurrentDataGrid)
				{
					// Each limit is a fixed offset plus a fraction of the board's output range;
					// with offset 1e-12, range 1e-9 and fraction 0.01, the mean limit is 1.1e-11.
					mean_offset = parameters.ZeroCurrentMeanOffset + (((VALBEZA_IBoard)I400).output.range * parameters.ZeroCurrentMeanPctFullScale);
					rms_offset = parameters.ZeroCurrentRMSOffset + (((VALBEZA_IBoard)I400).output.range * parameters.ZeroCurrentRMSPctFullScale);
				}
				else
				{
					mean_offset = parameters.HVZeroCurrentMeanOffset + (((VALBEZA_IBoard)I400).output.range * parameters.HVZeroCurrentMeanPctFullScale);
					rms_offset = parameters.HVZeroCurrentRMSOffset + (((VALBEZA_IBoard)I400).output.range * parameters.HVZeroCurrentRMSPctFullScale);
				}

				// The mean must lie within plus or minus the limit; a value exactly on the limit
				// passes. With limit 1.1e-11, a mean of -1.2e-11 fails and turns the mean cell
				// red.
				if ((stats.mean() > mean_offset) || (stats.mean() < -mean_offset))
				{
					data.Rows[start + channel].Cells[2].Style.BackColor = Color.Red;
					success = false;
				}
				// RMS is only checked against an upper bound.
				if (stats.rms() > rms_offset)
				{
					data.Rows[start + channel].Cells[3].Style.BackColor = Color.Red;	
					success = false;
				}
			});
			return success;
		}

		/// <summary>
		/// Shows "Success!" or "Failed!" with lime or red bar and LED; in both cases the bar is set
		/// to 25 rather than 100.
		/// </summary>
		private void FinishZeroCurrent(RichTextBox text, ProgressBar progress, valbezaLED led, bool success)
		{
			Invoke((MethodInvoker)delegate
			{
				if (success)
				{
					text.Text = "Success!";
					progress.ForeColor = Color.Lime;
					progress.Value = 25;
					led.OnColor = Color.Lime;
					led.Value = true;
				}
				else
				{
					text.Text = "Failed!";
					progress.ForeColor = Color.Red;
					progress.Value = 25;
					led.OnColor = Color.Red;
					led.Value = true;
				}
			});
		}

		/// <summary>
		/// Sets the current stage's final display: the text, the bar colour at 100 and the LED all
		/// turn lime on success or red on failure. The stats argument is not read.
		/// </summary>
		private void FinishStageCapacitor(statistics stats, bool success)
		{
			Invoke((MethodInvoker)delegate
			{
				if (success)
				{
					CurrentProgressText.Text = "Success!";
					CurrentProgress.ForeColor = Color.Lime;
					CurrentProgress.Value = 100;
					CurrentLED.OnColor = Color.Lime;
					CurrentLED.Value = true;
				}
				else
				{
					CurrentProgressText.Text = "Failed!";
					CurrentProgress.ForeColor = Color.Red;
					CurrentProgress.Value = 100;
					CurrentLED.OnColor = Color.Red;
					CurrentLED.Value = true;
				}
			});
		}
		/// <summary>
		/// Reports a failed capacitor setting by name, lights the LED red and colours current grid
		/// rows 0 to 7 red.
		/// </summary>
		private void StageCurrentFailed(byte capacitor)
		{
			Invoke((MethodInvoker)delegate
			{
				CurrentProgressText.Text = "Failed setting capacitor " + capacitor + "!";
				CurrentLED.OnColor = Color.Red;
				CurrentLED.Value = true;

				for (int channel = 0; channel < 8; channel++)
				{
					CurrentDataGrid.Rows[channel].DefaultCellStyle.BackColor = Color.Red;
				}
			});
		}
		/// <summary>
		/// Marks one current measurement as in progress; each test current has its own column, so
		/// current index 0 uses column 2 and index 1 uses column 3.
		/// </summary>
		private void ConnectCurrentSource(int start, byte current, byte channel)
		{
			Invoke((MethodInvoker)delegate
			{
				CurrentLED.OnColor = Color.Yellow;
				CurrentLED.Value = true;
				CurrentDataGrid.Rows[start + channel].Cells[2 + current].Style.BackColor = Color.Yellow;
			});
		}
		/// <summary>
		/// Writes the measured mean for one channel and test current into the current grid and
		/// checks it against a window around the expected current. Returns the incoming success
		/// flag, cleared if the check fails.
		/// </summary>
		private bool InitialZeroCurrentConverterFinish(statistics stats, bool success, byte capacitor, byte current, int start, byte channel)
		{
			Invoke((MethodInvoker)delegate
			{
				CurrentDataGrid.Rows[start + channel].Cells[2 + current].Value = new AddValue(String.Format("{0:E4}", stats.mean()), stats.mean());

				// The tolerance is a fixed offset plus a fraction of the expected current; with
				// current 100, offset 1 and fraction 0.02, the tolerance is 3 and the window is 97
				// to 103.
				double offset = parameters.CurrentMeanOffset + (TestCurrents[current] * parameters.CurrentMeanPctError);
				double mean = stats.mean();
				double min = TestCurrents[current] - offset;
				double max = TestCurrents[current] + offset;

				// Bounds are inclusive, so a mean of exactly 103 passes while 103.5 fails and
				// turns the cell red.
				if ((mean > max) || (mean < min))
				{
					CurrentDataGrid.Rows[start + channel].Cells[2 + current].Style.BackColor = Color.Red;
					success = false;
				}

				// A cell that ends up red, from this check or earlier, stays red; otherwise it
				// turns lime in the same call.
				if (CurrentDataGrid.Rows[start + channel].Cells[2 + current].Style.BackColor != Color.Red)
				{
					CurrentDataGrid.Rows[start + channel].Cells[2 + current].Style.BackColor = Color.Lime;
				}
			});
			return success;
		}
		/// <summary>
		/// Only updates the current stage's progress bar, from the first channel's buffered sample
		/// count capped at 100, and the status text showing remaining time, capacitor, test current
		/// value and channel; no pass or fail check is made here.
		/// </summary>
		private void HVZeroCurrentConverterFinish(statistics stats, bool success, byte capacitor, byte current, int start, byte channel, uint timeRemaining)
		{
			Invoke((MethodInvoker)delegate
			{
				CurrentProgress.Value = Math.Min(100, _I400UI.BufferedData[0].Count);

				CurrentProgressText.Text = "Collecting data...\napprox. " + timeRemaining + " seconds remaining...\n\nCapacitor =  " + capacitor + "\nCurrent = " + TestCurrents[current] + "\nChannel = " + channel;
			});
		}

		/// <summary>
		/// Marks both the HVPS and load cells of row x in yellow and lights the external HVPS LED
		/// yellow, as the in-progress state for that row.
		/// </summary>
		private void StageExtHVPSFailed(short x)
		{
			Invoke((MethodInvoker)delegate
				{
					ExternalHVPSLED.OnColor = Color.Yellow;
					ExternalHVPSLED.Value = true;
					ExternalHVPSDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Yellow;
					ExternalHVPSDataGrid.Rows[x].Cells[2].Style.BackColor = Color.Yellow;
				});
		}
		/// <summary>
		/// Colours the HVPS cell of row x red; IndicateSucceeded_ExtHVPS later leaves any red cell
		/// as it is.
		/// </summary>
		private void ConnectExtHVPS(short x)
		{
			Invoke((MethodInvoker)delegate
				{
					ExternalHVPSDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Red;
				});
		}

		/// <summary>
		/// Colours the load cell of row x red, the load counterpart of ConnectExtHVPS.
		/// </summary>
		private void ConnectExtLoad(short x)
		{
			Invoke((MethodInvoker)delegate
				{
					ExternalHVPSDataGrid.Rows[x].Cells[2].Style.BackColor = Color.Red;
				});
		}

		/// <summary>
		/// Writes a measured mean with three decimals, so 12.34567 shows as "12.346"; the load
		/// version below writes column 2 instead of column 1.
		/// </summary>
		private void IndicateFinish_ExtHVPS(short x, double mean)
		{
			Invoke((MethodInvoker)delegate
				{
					ExternalHVPSDataGrid.Rows[x].Cells[1].Value = String.Format("{0:F3}", mean);
				});
		}

		private void IndicateFinish_ExtLoad(short x, double mean)
		{
			Invoke((MethodInvoker)delegate
				{
					ExternalHVPSDataGrid.Rows[x].Cells[2].Value = String.Format("{0:F3}", mean);
				});
		}

		/// <summary>
		/// Turns the HVPS and load cells of row x lime, each only if it is not red.
		/// </summary>
		private void IndicateSucceeded_ExtHVPS(short x)
		{
			Invoke((MethodInvoker)delegate
				{
					if (ExternalHVPSDataGrid.Rows[x].Cells[1].Style.BackColor != Color.Red)
					{
						ExternalHVPSDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Lime;
					}
					if (ExternalHVPSDataGrid.Rows[x].Cells[2].Style.BackColor != Color.Red)
					{
						ExternalHVPSDataGrid.Rows[x].Cells[2].Style.BackColor = Color.Lime;
					}
				});
		}

		/// <summary>
		/// Final external HVPS display: text, bar at 100 and LED in lime on success, red on
		/// failure.
		/// </summary>
		private void FinishExternalHVPS(bool success)
		{
			Invoke((MethodInvoker)delegate
				{
					if (success)
					{
						ExternalHVPSProgressText.Text = "Success!";
						ExternalHVPSProgress.ForeColor = Color.Lime;
						ExternalHVPSProgress.Value = 100;
						ExternalHVPSLED.OnColor = Color.Lime;
						ExternalHVPSLED.Value = true;
					}
					else
					{
						ExternalHVPSProgressText.Text = "Failed!";
						ExternalHVPSProgress.ForeColor = Color.Red;
						ExternalHVPSProgress.Value = 100;
						ExternalHVPSLED.OnColor = Color.Red;
						ExternalHVPSLED.Value = true;
					}
				});
		}

		/// <summary>
		/// Internal HVPS versions of the row marking, value, recolouring and result methods above,
		/// acting on the internal HVPS grid, bar and LED.
		/// </summary>
		private void StageIntHVPSFailed(short x)
		{
			Invoke((MethodInvoker)delegate
				{
					InternalHVPSLED.OnColor = Color.Yellow;
					InternalHVPSLED.Value = true;
					InternalHVPSDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Yellow;
					InternalHVPSDataGrid.Rows[x].Cells[2].Style.BackColor = Color.Yellow;
				});
		}
		private void ConnectIntHVPS(short x)
		{
			Invoke((MethodInvoker)delegate
				{
					InternalHVPSDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Red;
				});
		}

		private void ConnectIntLoad(short x)
		{
			Invoke((MethodInvoker)delegate
				{
					InternalHVPSDataGrid.Rows[x].Cells[2].Style.BackColor = Color.Red;
				});
		}

		private void IndicateFinish_IntHVPS(short x, double mean)
		{
			Invoke((MethodInvoker)delegate
				{
					InternalHVPSDataGrid.Rows[x].Cells[1].Value = String.Format("{0:F3}", mean);
				});
		}

		private void IndicateFinish_IntLoad(short x, double mean)
		{
			Invoke((MethodInvoker)delegate
				{
					InternalHVPSDataGrid.Rows[x].Cells[2].Value = String.Format("{0:F3}", mean);
				});
		}

		private void IndicateSucceeded_IntHVPS(short x)
		{
			Invoke((MethodInvoker)delegate
				{
					if (InternalHVPSDataGrid.Rows[x].Cells[1].Style.BackColor != Color.Red)
					{
						InternalHVPSDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Lime;
					}
					if (InternalHVPSDataGrid.Rows[x].Cells[2].Style.BackColor != Color.Red)
					{
						InternalHVPSDataGrid.Rows[x].Cells[2].Style.BackColor = Color.Lime;
					}
				});
		}

		private void FinishIntHVPS(bool success)
		{
			Invoke((MethodInvoker)delegate
				{
					if (success)
					{
						InternalHVPSProgressText.Text = "Success!";
						InternalHVPSProgress.ForeColor = Color.Lime;
						InternalHVPSProgress.Value = 100;
						InternalHVPSLED.OnColor = Color.Lime;
						InternalHVPSLED.Value = true;
					}
					else
					{
						InternalHVPSProgressText.Text = "Failed!";
						InternalHVPSProgress.ForeColor = Color.Red;
						InternalHVPSProgress.Value = 100;
						InternalHVPSLED.OnColor = Color.Red;
						InternalHVPSLED.Value = true;
					}
				});
		}

		/// <summary>
		/// Monitor rows have one result column, column 1, which this set of methods marks yellow,
		/// red, with a value or lime just like the HVPS ones.
		/// </summary>
		private void StageHVMonitorFailed(int x)
		{
			Invoke((MethodInvoker)delegate
				{
					MonitorLED.OnColor = Color.Yellow;
					MonitorLED.Value = true;
					MonitorDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Yellow;
				});
		}
		private void ConnectHVMonitor(int x)
		{
			Invoke((MethodInvoker)delegate
				{
					MonitorDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Red;
				});
		}
		private void IndicateFinish_HVMonitor(int x, double mean)
		{
			Invoke((MethodInvoker)delegate
				{
					MonitorDataGrid.Rows[x].Cells[1].Value = String.Format("{0:F3}", mean);
				});
		}
		private void IndicateSucceeded_HVMonitor(int x)
		{
			Invoke((MethodInvoker)delegate
				{
					if (MonitorDataGrid.Rows[x].Cells[1].Style.BackColor != Color.Red)
					{
						MonitorDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Lime;
					}
				});
		}

		/// <summary>
		/// Final monitor display in lime or red, with the bar at 100.
		/// </summary>
		private void FinishMonitor(bool success)
		{
			Invoke((MethodInvoker)delegate
				{
					if (success)
					{
						MonitorProgressText.Text = "Success!";
						MonitorProgress.ForeColor = Color.Lime;
						MonitorProgress.Value = 100;
						MonitorLED.OnColor = Color.Lime;
						MonitorLED.Value = true;
					}
					else
					{
						MonitorProgressText.Text = "Failed!";
						MonitorProgress.ForeColor = Color.Red;
						MonitorProgress.Value = 100;
						MonitorLED.OnColor = Color.Red;
						MonitorLED.Value = true;
					}
				});
		}

		/// <summary>
		/// Sets the monitor bar directly from a percentage; the cast drops the fraction, so 47.9
		/// shows as 47, and a value outside the bar's range makes the setter throw.
		/// </summary>
		private void UpdateMonitorProgress(double progress)
		{
			Invoke((MethodInvoker)delegate
				{
					MonitorProgress.Value = (int)progress;
				});
		}

		/// <summary>
		/// Temperature grid counterparts of the single-column monitor methods, using column 1 of
		/// row x or number.
		/// </summary>
		private void StageTempMonitorFailed(int x)
		{
			Invoke((MethodInvoker)delegate
				{
					TemperatureLED.OnColor = Color.Yellow;
					TemperatureLED.Value = true;
					TemperatureDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Yellow;
				});
		}
		private void ConnectTempMonitor(int x)
		{
			Invoke((MethodInvoker)delegate
				{
					TemperatureDataGrid.Rows[x].Cells[1].Style.BackColor = Color.Red;
				});
		}
		private void IndicateFinish_TempMonitor(int number, double mean)
		{
			Invoke((MethodInvoker)delegate
				{
					TemperatureDataGrid.Rows[number].Cells[1].Value = String.Format("{0:F3}", mean);
				});
		}
		private void IndicateSucceeded_TempMonitor(int number)
		{
			Invoke((MethodInvoker)delegate
				{
					if (TemperatureDataGrid.Rows[number].Cells[1].Style.BackColor != Color.Red)
					{
						TemperatureDataGrid.Rows[number].Cells[1].Style.BackColor = Color.Lime;
					}
				});
		}

		/// <summary>
		/// Final temperature display in lime or red, with the bar at 100.
		/// </summary>
		private void FinishTempMonitor(bool success)
		{
			Invoke((MethodInvoker)delegate
				{
					if (success)
					{
						TemperatureProgressText.Text = "Success!";
						TemperatureProgress.ForeColor = Color.Lime;
						TemperatureProgress.Value = 100;
						TemperatureLED.OnColor = Color.Lime;
						TemperatureLED.Value = true;
					}
					else
					{
						TemperatureProgressText.Text = "Failed!";
						TemperatureProgress.ForeColor = Color.Red;
						TemperatureProgress.Value = 100;
						TemperatureLED.OnColor = Color.Red;
						TemperatureLED.Value = true;
					}
				});
		}
		/// <summary>
		/// Sets the temperature bar from a percentage, truncated to an int in the same way as
		/// UpdateMonitorProgress.
		/// </summary>
		private void CollectTempMonitorProgress(double progress)
		{
			Invoke((MethodInvoker)delegate
				{
					TemperatureProgress.Value = (int)progress;
				});
		}
	}
}
