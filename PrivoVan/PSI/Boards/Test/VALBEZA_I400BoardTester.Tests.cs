/*
 * Runs a board test sequence against two devices, M400 and I400, from a partial test form. Every
 * device helper clears a response flag, sends one command asynchronously, then blocks in
 * WaitForResponse until the flag is set or the timeout passes, returning false on timeout. M400
 * digital outputs 12 and 13 carry the test-current code, and outputs 4, 5 and 6 carry the channel.
 * The test routines build on these helpers, block with Thread.Sleep, poll _Cancel, and send every
 * control update through InvokeSafe or BeginInvokeSafe. The routines return false at the first
 * failed command; ExternalHVPS also calls InitializeVoltages before each of its returns.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Boards.Test
{
	public partial class VALBEZA_I400BoardTester : VALBEZABoardTester
	{
		#region Methods

		#region Events

		/// <summary>
		/// Clearing SetAnalogResponse before sending means a flag left true by an earlier reply
		/// cannot count as the reply to this command; WaitForResponse reads the flag by ref.
		/// </summary>
		bool M400SetAnalog(byte channel, float data, PSIMessagePriority priority, long timeout)
		{
			SetAnalogResponse = false;

			M400.SetAnalog(channel, data, PSIMessageConcurrency.ExecuteAsynchronously, priority);
			if (!WaitForResponse(ref SetAnalogResponse, timeout))
				return false;

			return true;
		}

		/// <summary>
		/// Same clear, send and wait pattern as M400SetAnalog, for one digital output;
		/// CurrentSelect and ChannelSelect make every output change through this method with a 1000
		/// timeout.
		/// </summary>
		bool M400SetDigital(byte channel, bool data, PSIMessagePriority priority, long timeout)
		{
			SetDigitalResponse = false;

			M400.SetDigital(channel, data, PSIMessageConcurrency.ExecuteAsynchronously, priority);
			if (!WaitForResponse(ref SetDigitalResponse, timeout))
				return false;

			return true;
		}

		/// <summary>
		/// Makes two round trips: the calibrate command (sent with the negation of clear), then a
		/// read of calibration set 0, so I400.calibration holds fresh gains when this returns true.
		/// Either timeout returns false.
		/// </summary>
		bool I400Calibrate(bool clear, PSIMessagePriority priority, long timeout)
		{
			CalibrateResponse = false;

			I400.Calibrate(!clear, PSIMessageConcurrency.ExecuteAsynchronously, priority);
			if (!WaitForResponse(ref CalibrateResponse, timeout))
				return false;

			// Reset only after the first reply arrives, so the wait below tracks the calibration
			// read alone.
			CalibrationDataResponse = false;

			I400.GetCalibration(0, PSIMessageConcurrency.ExecuteAsynchronously, priority);

			if (!WaitForResponse(ref CalibrationDataResponse, timeout))
				return false;

			return true;
		}

		/// <summary>
		/// Callers pass capacitor 0 or 1, the same index used for the first dimension of
		/// calibration.gain.
		/// </summary>
		bool I400SetCapacitor(byte capacitor, PSIMessagePriority priority, long timeout)
		{
			SetCapacitorResponse = false;

			I400.SetCapacitor(capacitor, PSIMessageConcurrency.ExecuteAsynchronously, priority);
			if (!WaitForResponse(ref SetCapacitorResponse, timeout))
				return false;

			return true;
		}

		/// <summary>
		/// The second argument of SetIntegrationPeriod is always 0 here; ZeroCurrent calls this
		/// with 0.5.
		/// </summary>
		bool I400SetPeriod(float time, PSIMessagePriority priority, long timeout)
		{
			SetPeriodResponse = false;

			I400.SetIntegrationPeriod(time, 0, PSIMessageConcurrency.ExecuteAsynchronously, priority);
			if (!WaitForResponse(ref SetPeriodResponse, timeout))
				return false;

			return true;
		}

		bool I400SetRange(float amps, PSIMessagePriority priority, long timeout)
		{
			SetRangeResponse = false;

			I400.SetRange(amps, 0, PSIMessageConcurrency.ExecuteAsynchronously, PSIMessagePriority.Low);
			if (!WaitForResponse(ref SetRangeResponse, timeout))
				return false;

			return true;
		}

		/// <summary>
		/// Writes a two-bit current code: bit 0 to output 12, bit 1 to output 13. For current 2,
		/// output 12 goes false and output 13 true. Codes above 3 return false before any output
		/// changes; a failed second write leaves output 12 already changed.
		/// </summary>
		bool CurrentSelect(byte current)
		{
			//___ Select Current ___
			if (current < 0 || current > 3)
				return false;

			const byte HighCurrentBit = 1 << 1;
			const byte LowCurrentBit = 1 << 0;

			bool value;
			
			// LowCurrent
			value = ((current & LowCurrentBit) == LowCurrentBit);
			if (!M400SetDigital(12, value, PSIMessagePriority.Low, 1000))
				return false;

			// HighCurrent
			value = ((current & HighCurrentBit) == HighCurrentBit);
			if (!M400SetDigital(13, value, PSIMessagePriority.Low, 1000))
				return false;

			return true;
		}

		/// <summary>
		/// Channels 0 to 3 go out as bit 0 on output 4 and bit 1 on output 5, then output 6 is
		/// driven true; channel 3 sets all three true. Channel 4 only drives output 6 false and
		/// leaves 4 and 5 as they were. Values above 4 return false with no writes.
		/// </summary>
		bool ChannelSelect(byte channel)
		{
			//___ Select Channel ___
			if (channel < 0 || channel > 4)
				return false;

			if (channel == 4)
			{
				if (!M400SetDigital(6, false, PSIMessagePriority.Low, 1000))
					return false;
			}
			else
			{
				const byte ChannelALSB = 1 << 0;
				const byte ChannelBLSB = 1 << 1;

				bool value;

				// ChannelALSB
				value = ((channel & ChannelALSB) == ChannelALSB);
				if (!M400SetDigital(4, value, PSIMessagePriority.Low, 1000))
					return false;

				// ChannelBLSB
				value = ((channel & ChannelBLSB) == ChannelBLSB);
				if (!M400SetDigital(5, value, PSIMessagePriority.Low, 1000))
					return false;

				// Output 6 changes only after both select bits were accepted; a failure on output
				// 4 or 5 returns with output 6 untouched.
				if (!M400SetDigital(6, true, PSIMessagePriority.Low, 1000))
					return false;
			}

			return true;
		}

		/// <summary>
		/// For each supply whose limit in I400.value is nonzero, writes that limit into the
		/// configuration when it differs, then drives the output to 0 when it is not 0. A supply
		/// with a limit of 0 is skipped entirely, and values already correct are not rewritten.
		/// </summary>
		bool InitializeVoltages()
		{
			if (I400.value.maxExternalHV != 0)
			{
				if (I400.configuration.externalBiasMax != I400.value.maxExternalHV)
				{
					if (!I400SetHighVoltageExternalMax(I400.value.maxExternalHV, PSIMessagePriority.Norm, 1000))
						return false;
				}

				if (I400.output.externalBias != 0)
				{
					if (!I400SetHighVoltageExternal(0, PSIMessagePriority.Norm, 1000))
						return false;
				}
			}

			if (I400.value.maxSignalHV != 0)
			{
				if (I400.configuration.signalBiasMax != I400.value.maxSignalHV)
				{
					if (!I400SetHighVoltageSignalMax(I400.value.maxSignalHV, PSIMessagePriority.Low, 1000))
						return false;
				}

				if (((VALBEZA_I400Board.DeviceOutput)I400.output).signalBias != 0)
				{
					if (!I400SetHighVoltageSignal(0, PSIMessagePriority.Norm, 1000))
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Both commands run synchronously with a 50 pause after each; the method returns true in
		/// every case.
		/// </summary>
		bool SaveI400Calibration()
		{
			I400.SetPassword(12345, PSIMessageConcurrency.ExecuteSynchronously, PSIMessagePriority.Norm);
			Thread.Sleep(50);

			I400.SaveCalibration(true, PSIMessageConcurrency.ExecuteSynchronously, PSIMessagePriority.Norm);
			Thread.Sleep(50);

			return true;
		}

		/// <summary>
		/// Puts the board in current code 3 and channel 4, resets the high voltages, and runs a
		/// device calibration with a 10000 timeout. It then checks the eight gains and saves the
		/// calibration only if all of them pass. Each setup failure turns the LED red and returns
		/// false.
		/// </summary>
		bool InitialState()
		{
			if (!CurrentSelect(3))
			{
				this.BeginInvokeSafe(delegate()
				{
					CalibrationLED.OnColor = Color.Red;
					CalibrationLED.Value = true;
				});

				return false;
			}

			if (!ChannelSelect(4))
			{
				this.BeginInvokeSafe(delegate()
				{
					CalibrationLED.OnColor = Color.Red;
					CalibrationLED.Value = true;
				});

				return false;
			}
			
			this.BeginInvokeSafe(delegate()
			{
				CalibrationLED.OnColor = Color.Yellow;
				CalibrationLED.Value = true;

				for (int x = 0; x < CalibrationDataGrid.Rows.Count; x++)
					CalibrationDataGrid.Rows[x].Cells[2].Style.BackColor = Color.Yellow;
			});

			if (!InitializeVoltages())
			{
				this.BeginInvokeSafe(delegate()
				{
					CalibrationLED.OnColor = Color.Red;
					CalibrationLED.Value = true;
				});

				return false;
			}

			// The gains tested below come from the calibration read inside I400Calibrate, so this
			// call must succeed first.
			if (!I400Calibrate(false, PSIMessagePriority.Low, 10000))
			{
				this.BeginInvokeSafe(delegate()
				{
					CalibrationLED.OnColor = Color.Red;
					CalibrationLED.Value = true;
				});

				return false;
			}

			bool finalsuccess = true;
			for (byte capacitor = 0; capacitor < 2; capacitor++)
			{
				MethodInvoker toprunning, topdone, topfailed;
				// The gain cell of each capacitor and channel: rows 0 to 3 for capacitor 0, 4 to 7 for
				// capacitor 1, column 2.
				for (int x = 2 + (capacitor * (4 * 2)), channel = 0; channel < 4; x += 2, channel++)
				{
					// Anonymous methods capture the loop variables themselves, not their values,
					// so the row each delegate colours depends on capacitor and channel when it
					// runs; these go through InvokeSafe.
					toprunning = delegate()
					{
						CalibrationDataGrid.Rows[capacitor * 4 + channel].Cells[2].Style.BackColor = System.Drawing.Color.Yellow;
						CalibrationDataGrid.Rows[capacitor * 4 + channel].Cells[2].Value = "Running";
					};
					this.InvokeSafe(toprunning);

					// Both limits are inclusive: with limits 0.9 and 1.1, a gain of 1.1 passes and
					// 1.11 fails.
					if (I400.calibration.gain[(int)capacitor, channel] < parameters.CalibrationGainLow
						||
						I400.calibration.gain[(int)capacitor, channel] > parameters.CalibrationGainHigh)
					{
						topfailed = delegate()
						{
							CalibrationDataGrid.Rows[capacitor * 4 + channel].Cells[2].Style.BackColor = System.Drawing.Color.Red;
							CalibrationDataGrid.Rows[capacitor * 4 + channel].Cells[2].Value = "Failed";
						};
						this.InvokeSafe(topfailed);
						// One failed gain fails the run, but the loops go on so every one of the
						// eight cells gets a result.
						finalsuccess = false;
					}
					else
					{
						topdone = delegate()
						{
							CalibrationDataGrid.Rows[capacitor * 4 + channel].Cells[2].Style.BackColor = System.Drawing.Color.Lime;
							CalibrationDataGrid.Rows[capacitor * 4 + channel].Cells[2].Value = "Passed";
						};
						this.InvokeSafe(topdone);
					}
				}
			}

			// The calibration is written to the device only when all eight gains are in range.
			if (finalsuccess)
			{
				SaveI400Calibration();
			}

			this.BeginInvokeSafe(delegate()
			{
				if (finalsuccess)
				{
					CalibrationLED.OnColor = Color.Green;
				}
				else
				{
					CalibrationLED.OnColor = Color.Red;
				} 
				
				CalibrationLED.Value = true;
			});

			return finalsuccess;
		}

		/// <summary>
		/// Measures the offset with current code 3 and channel 4. For each capacitor it sets that
		/// capacitor and a 0.5 period, waits a second, calls InitiateI400, collects 25 samples per
		/// channel, and shows each channel's mean and RMS. Results go to columns 2 and 3 of row
		/// capacitor * 4 + channel. Failed commands and cancel return false.
		/// </summary>
		bool ZeroCurrent(valbezaLED led, ProgressBar progress, RichTextBox text, DataGridView data)
		{
			// Initializing display
			this.BeginInvokeSafe(delegate()
			{
				text.Text = "";
				progress.Value = 0;
				progress.ForeColor = Color.Yellow;

				led.Value = true;

				// The DataGridView indexer takes column first, then row, so this blanks the mean
				// and RMS columns of every row.
				for (int x = 0; x < data.Rows.Count; ++x)
					data[2, x].Value = data[3, x].Value = "---";
			});
			
			bool success = true;
			statistics stats = null;

			if (!ChannelSelect(4))
			{
				this.BeginInvokeSafe(delegate()
				{
					text.Text = "Failed setting channel to 4!";
					led.OnColor = Color.Red;
				});

				return false;
			}
			
			if (!CurrentSelect(3))
			{
				this.BeginInvokeSafe(delegate()
				{
					text.Text = "Failed setting current select!";
					led.OnColor = Color.Red;
				});

				return false;
			}

			MethodInvoker topfailed, topanalyze, topsuccess;
			
			for (byte capacitor = 0; capacitor < 2; ++capacitor)
			{
				// First grid row for this capacitor: 0 for capacitor 0, 4 for capacitor 1.
				int start = capacitor * 4;

				this.BeginInvokeSafe(delegate()
				{
					text.AppendText("Capacitor " + (capacitor + 1) + ":\n");
				});

				if (!I400SetCapacitor(capacitor, PSIMessagePriority.Low, 1000))
				{
					topfailed = delegate()
					{
						text.AppendText("Failed setting capacitor!");
						led.OnColor = Color.Red;
					};
					this.BeginInvokeSafe(topfailed);

					return false;
				}

				if (!I400SetPeriod(0.5f, PSIMessagePriority.Low, 1000))
				{
					topfailed = delegate()
					{
						text.AppendText("Failed setting period!");
						led.OnColor = Color.Red;
					};
					this.BeginInvokeSafe(topfailed);

					return false;
				}

				// A one-second pause after the capacitor and period change, before integration is
				// started.
				Thread.Sleep(1000);

				if (_Cancel)
					return false;

				//___ Initiate Integration ___
				if (!InitiateI400())
					return false;

				//___ Collect data ___
				_I400UI.Plotting = false;
				// Buffers are reset while plotting is off and plotting is switched on only
				// afterwards, so the counts below include only samples taken after this point.
				_I400UI.InitializeChannelData();
				_I400UI.Plotting = true;

				MethodInvoker topcollect2;
				// Expected time for 25 samples; with the 0.5 period set above, totalTime is 12.5,
				// so after 5 s of 0.2 s steps the bar shows (5 / 12.5) * 100 = 40.
				double totalTime = I400.output.period * 25;
				double elapsedTime = 0;
				this.BeginInvokeSafe(delegate()
				{
					text.AppendText("Collecting data...\n");
					progress.Value = 0;
				});

				// Only channel 0's count is tested, and there is no timeout: only _Cancel ends the
				// wait if samples stop.
				while (_I400UI.BufferedData[0].Count < 25)
				{
					topcollect2 = delegate()
					{
						led.Value = false;
						progress.Value = (int)((elapsedTime / totalTime) * 100);
					};
					this.BeginInvokeSafe(topcollect2);

					Thread.Sleep(200);

					elapsedTime += 0.2;

					if (_Cancel)
						return false;
				}

				// ___ Analyze ___
				for (int c = 0; c < 4; c++)
				{
					// ArrayList.ToArray(typeof(double)) yields a typed array, which the as cast
					// turns into double[] for statistics.
					stats = new statistics(_I400UI.BufferedData[c].ToArray(typeof(double)) as double[]);
					topanalyze = delegate()
					{
						// The E3 format keeps three decimals and a three-digit exponent: a mean of
						// 1.2345e-9 shows as 1.235E-009.
						data[2, start + c].Value = new AddValue(String.Format("{0:E3}", stats.mean()), stats.mean());
						data[3, start + c].Value = new AddValue(String.Format("{0:E3}", stats.rms()), stats.rms());
					};
					this.InvokeSafe(topanalyze);
				}

				this.BeginInvokeSafe(delegate()
				{
					text.AppendText("Passed.\n");
				});

				// Channel 4 is selected again after each capacitor, before the next capacitor or
				// the final step.
				if (!ChannelSelect(4))
				{
					topfailed = delegate()
					{
						text.AppendText("Failed setting channel!");
						led.OnColor = Color.Red;
					};
					this.BeginInvokeSafe(topfailed);

					return false;
				}
			}

			// InitiateI400 runs once more after both capacitors, and the buffers are cleared with
			// plotting left off.
			if (!InitiateI400())
				return false;

			_I400UI.Plotting = false;
			_I400UI.InitializeChannelData();

			topsuccess = delegate()
			{
				if (success)
				{
					if (text.Text != "")
						text.AppendText("PASSED.\n\n");

					progress.Value = 100;
					progress.ForeColor = Color.Green;

					led.OnColor = Color.Green;
				}
				else
				{
					progress.Value = 100;
					progress.ForeColor = Color.Red;

					led.OnColor = Color.Red;
				}
			};
			this.BeginInvokeSafe(topsuccess);

			return success;
		}

		/// <summary>
		/// For each capacitor, tests two current codes on all four channels. Each measurement sets
		/// the range, collects 100 samples on the selected channel and passes when the mean is
		/// within 0.008 of TestCurrents[current]. cnt starts at 1, so capacitor 0 tests codes 1 and
		/// 2 and capacitor 1 tests codes 0 and 1. A failed command paints all eight rows red and
		/// returns false.
		/// </summary>
		bool CurrentTest()
		{
			const byte LowCurrent = 1 << 0;

			byte cnt = LowCurrent;

			// Initializing display
			_I400UI.Plotting = false;
			_I400UI.InitializeChannelData();

			bool success = true;
			statistics stats = null;

			this.BeginInvokeSafe(delegate()
			{
				CurrentProgressText.Text = "";
				CurrentProgress.Value = 0;
				CurrentProgress.ForeColor = Color.Yellow;
			});

			// Test four current values
			MethodInvoker toperror;
			for (byte capacitor = 0; capacitor < 2; ++capacitor)
			{
				int capaciterstart = capacitor * 4;

				// ___ Select capacitor ___
				if (!I400SetCapacitor(capacitor, PSIMessagePriority.Low, 1000))
				{
					toperror = delegate()
					{
						CurrentProgressText.Text = "Failed to setting capacitor!";
						CurrentLED.OnColor = Color.Red;
						CurrentLED.Value = true;
						for (int allrows = 0; allrows < 8; allrows++)
							CurrentDataGrid.Rows[allrows].DefaultCellStyle.BackColor = Color.Red;
					};
					this.BeginInvokeSafe(toperror);

					return false;
				}

				// Two consecutive codes from cnt; the result column is 2 + current, so capacitor 0
				// fills columns 3 and 4 and capacitor 1 columns 2 and 3.
				for (byte current = cnt; current < (cnt + 2); ++current)
				{
					// ___ Select Current ___
					if (!CurrentSelect(current))
					{
						toperror = delegate()
						{
							CurrentProgressText.Text = "Failed setting current select!";
							CurrentLED.OnColor = Color.Red;
							CurrentLED.Value = true;
							for (int allrows = 0; allrows < 8; allrows++)
								CurrentDataGrid.Rows[allrows].DefaultCellStyle.BackColor = Color.Red;
						};
						this.BeginInvokeSafe(toperror);

						return false;
					}

					// ___ Delay ___
					Thread.Sleep(500);

					if (_Cancel)
						return false;

					// ___ Automatically set Range Based on Expected Readings ____
					// Range = 160% of Expected Current
					float amps = (float)(TestCurrents[current] * 1.6);

					// The range is 1.6 times the expected current: an expected 1e-6 gives 1.6e-6.
					// A 500 pause after the current switch comes before this.
					if (!I400SetRange(amps, PSIMessagePriority.Low, 1000))
					{
						toperror = delegate()
						{
							CurrentProgressText.Text = "Failed setting range!";
							CurrentLED.OnColor = Color.Red;
							CurrentLED.Value = true;
							for (int allrows = 0; allrows < 8; allrows++)
								CurrentDataGrid.Rows[allrows].DefaultCellStyle.BackColor = Color.Red;
						};
						this.BeginInvokeSafe(toperror);

						return false;
					}

					MethodInvoker topcollect, topanalyze;
					for (byte channel = 0; channel < 4; channel++)
					{
						// Row for this channel: rows 0 to 3 for capacitor 0, 4 to 7 for capacitor
						// 1; the column of the test current follows the channel columns.
						int start = capaciterstart + channel;
						// Row start is capaciterstart + channel, so capacitor 1, channel 2 is row
						// 6.
						int column = 2 + current;

						// ___ Set the Channel ___
						if (!ChannelSelect(channel))
						{
							toperror = delegate()
							{
								CurrentProgressText.Text = "Failed setting channel select!";
								CurrentLED.OnColor = Color.Red;
								CurrentLED.Value = true;
								for (int allrows = 0; allrows < 8; allrows++)
									CurrentDataGrid.Rows[allrows].DefaultCellStyle.BackColor = Color.Red;
							};
							this.BeginInvokeSafe(toperror);

							return false;
						}

						topcollect = delegate()
						{
							CurrentDataGrid.Rows[start].Cells[column].Value = "Running";
							CurrentDataGrid.Rows[start].Cells[column].Style.BackColor = Color.Yellow;
						};
						this.BeginInvokeSafe(topcollect);

						// A 200 pause after the channel switch, before buffers are reset for this
						// channel.
						Thread.Sleep(200);

						if (_Cancel)
							return false;

						// ___ Collect and Analyze Data at this Channel ___
						_I400UI.Plotting = false;
						_I400UI.InitializeChannelData();
						_I400UI.Plotting = true;

						// Expected time for 100 samples: a period of 0.1 gives 10, and after 3.4 s
						// elapsed the cell reads "Running 6s", because the uint cast truncates.
						double totalTime = I400.output.period * 100;
						double elapsedTime = 0;

						// Only the selected channel's count is tested; as in ZeroCurrent, only
						// _Cancel ends this wait early.
						while (_I400UI.BufferedData[channel].Count < 100)
						{
							// Clamped at 0 so the uint cast never sees a negative difference once
							// elapsed time passes the estimate.
							uint timeRemaining = totalTime > elapsedTime ? (uint)(totalTime - elapsedTime) : 0;
							// timeRemaining is declared inside the loop body, so each delegate
							// captures its own copy.
							MethodInvoker topcollect2 = delegate()
							{
								CurrentDataGrid.Rows[start].Cells[column].Value = "Running " + timeRemaining.ToString() + "s";
							};
							this.BeginInvokeSafe(topcollect2);

							Thread.Sleep(200);

							elapsedTime += 0.2;

							if (_Cancel)
								return false;
						}

						// Print Results
						stats = new statistics(_I400UI.BufferedData[channel].ToArray(typeof(double)) as double[]);
						// Pass or fail is decided inside the delegate: the cell turns green or
						// red, and a red cell clears success.
						topanalyze = delegate()
						{
							CurrentDataGrid.Rows[start].Cells[column].Value = new AddValue(String.Format("{0:E3}", stats.mean()), stats.mean());


							bool rowsuccess = false;

							// 80f * 0.0001 is 0.008: with an expected 0.01, a mean of 0.0175
							// (difference 0.0075) passes and 0.019 (difference 0.009) fails.
							if (Math.Abs(stats.mean() - TestCurrents[current]) < (80f * 0.0001))
								rowsuccess = true;

							CurrentDataGrid.Rows[start].Cells[column].Style.BackColor = rowsuccess ? Color.Green : Color.Red;
							success &= rowsuccess;
						};
							this.InvokeSafe(topanalyze);
					}
				}

				// Drops cnt from 1 to 0 for the second capacitor; the guard keeps the byte from
				// wrapping to 255.
				if (cnt > 0)
				{
					--cnt;
				}
			}

			_I400UI.Plotting = false;
			_I400UI.InitializeChannelData();

			MethodInvoker topsuccess = delegate()
			{
				if (success)
				{
					CurrentProgressText.Text = "PASSED.";
					CurrentProgress.Value = 100;
					CurrentProgress.ForeColor = Color.Green;
					CurrentLED.OnColor = Color.Green;
				}
				else
				{
					CurrentProgressText.Text = "FAILED...";
					CurrentProgress.Value = 100;
					CurrentProgress.ForeColor = Color.Red;
					CurrentLED.OnColor = Color.Red;
				}
			};
			this.BeginInvokeSafe(topsuccess);
			
			// Success!
			return success;
		}

		/// <summary>
		/// Steps the external bias from 0 to the configured maximum in tenths. At each point it
		/// sets the voltage, waits for pending device work and 2 s more, restarts M400 sampling,
		/// then collects at least 10 M400 samples and 10 I400 bias readings, each within 5000 ms.
		/// Both sets are checked against target ± delta; out-of-range points turn cells red but the
		/// sweep goes on. A maximum of 0 gives step 1 and a single point at 0 V.
		/// </summary>
		bool ExternalHVPS()
		{
			// Voltages start from 0 V and the configured maximum, and are reset the same way at
			// the end, also when the test stops early.
			InitializeVoltages();

			bool success = true;

			// Initializing display
			this.BeginInvokeSafe(delegate()
			{
				ExternalHVPSProgressText.Text = "";
				ExternalHVPSProgress.Value = 0;
				ExternalHVPSProgress.ForeColor = Color.Yellow;
			});

			// Step is a tenth of the maximum magnitude, at least 1; for a maximum of -1000 the step
			// is 100 and the targets are 0, -100, ... -1000, eleven points in all.
			short step = Math.Max((short)1, Math.Abs((short)(I400.value.maxExternalHV / 10)));
			ArrayList[] buffer = _M400UI.Buffer;

			short polarity = 1;
			if (I400.value.maxExternalHV < 0)
			{
				polarity = -1;
			}

			MethodInvoker topsetheader, topsetfail;
			// x holds the magnitude and polarity restores the sign. Each point owns grid row x / step.
			for (short x = 0; x <= Math.Abs(I400.value.maxExternalHV); x += step)
			{
				// target is the signed set point; x stays the magnitude for the tolerance and the
				// row index.
				short target = (short)(polarity * x);

				this.BeginInvokeSafe(delegate() 
				{
					ExternalHVPSProgressText.AppendText("\n" + target + "v, settings:\n");
				});

				if (!I400SetHighVoltageExternal((short)(polarity * x), PSIMessagePriority.Norm, 5000))
				{
					topsetfail = delegate()
					{
						ExternalHVPSProgressText.Text = "Failed setting ext. HVPS!";
						ExternalHVPSLED.OnColor = Color.Red;
						ExternalHVPSLED.Value = true;
						for (int row = 0; row < ExternalHVPSDataGrid.Rows.Count; row++)
							ExternalHVPSDataGrid.Rows[row].DefaultCellStyle.BackColor = Color.Red;
					};
					this.BeginInvokeSafe(topsetfail);

					InitializeVoltages();
					return false;
				}

				//___ Wait for conversion ___
				while (I400.Pending)
				{
					// Polls every 250 while the I400 reports pending work; cancelling here also
					// resets the voltages.
					Thread.Sleep(250);
					
					if (_Cancel)
					{
						InitializeVoltages();
						return false;
					}
				}

				//___ Wait for ADC ___
				Thread.Sleep(2000);
				
				//___ Initiate Collect data ___
				_M400UI.Plotting = false;
				// M400 buffers are cleared with plotting off and plotting is switched on after the
				// 2 s wait, so the samples counted below come after the voltage change.
				_M400UI.ClearBuffers();
				
				this.BeginInvokeSafe(delegate()
				{
					ExternalHVPSProgress.Value = 0;
					ExternalHVPSProgressText.Text = "Collecting data...\n";
				});
				
				long start = GetTimeInMs();

				// About twenty 100 ms passes, each adding 5, bring the bar to roughly 100 over
				// 2000 ms.
				while (GetTimeInMs() - start < 2000)
				{
					Thread.Sleep(100);

					if (_Cancel)
					{
						InitializeVoltages();
						return false;
					}

					this.BeginInvokeSafe(delegate() 
					{
						ExternalHVPSProgress.Value += 5;
					});
				}

				_M400UI.Plotting = true;

				// The flag is lowered while the list is cleared and raised after, so bias readings
				// are collected into an empty list.
				ExternalBiasMeasure = false;

				I400ExternalBias.Clear();

				ExternalBiasMeasure = true;

				start = GetTimeInMs();

				// Waits up to 5000 ms for 10 M400 samples; the count check after the loop decides
				// success.
				while (buffer[0].Count < 10 && GetTimeInMs() - start < 5000)
				{
					Thread.Sleep(100);

					if (_Cancel)
					{
						InitializeVoltages();
						return false;
					}
				}

				// The message box is shown from this thread and blocks it until dismissed, after
				// the voltages are reset.
				if (buffer[0].Count < 10)
				{
					InitializeVoltages();
					MessageBox.Show("Cannot collect M400 data!", "ERROR");
					return false;
				}

				start = GetTimeInMs();

				while (I400ExternalBias.Count < 10 && GetTimeInMs() - start < 5000)
				{
					Thread.Sleep(100);

					if (_Cancel)
					{
						InitializeVoltages();
						return false;
					}
				}

				if (I400ExternalBias.Count < 10)
				{
					InitializeVoltages();
					MessageBox.Show("Cannot collect External Bias data!", "ERROR");
					return false;
				}

				// Bias collection stops before the readings are summarised.
				ExternalBiasMeasure = false;

				// M400 channel 2 readings are scaled by 100 before comparison: a mean of -9.95
				// becomes -995.0.
				statistics stats = new statistics(buffer[2].ToArray(typeof(double)) as double[]);

				double mean = stats.mean() * 100.0;
				{
					double max = stats.max() * 100.0;
					double min = stats.min() * 100.0;
					// The tolerance grows with the magnitude: a deviation of 5 and a factor of
					// 0.01 at x = 500 give delta 10, so for target -500 every sample must lie in
					// -510 to -490.
					double delta = parameters.ExternalHVPSExternalDeviation + parameters.ExternalHVPSExternalPctSetValue * x;

					topsetheader = delegate()
					{
						// Printing results for this target value
						ExternalHVPSProgressText.AppendText("Actual External HVPS values:\n");

						// With step 100, the point at x = 300 fills row 3.
						ExternalHVPSDataGrid.Rows[x / step].Cells[0].Value = target.ToString();

						ExternalHVPSProgressText.AppendText("Expected: " + target + "v. Avg (max min): " +
						mean.ToString("F3") + "v (" + max.ToString("F3") + ", " + min.ToString("F3") + ")\n");

						ExternalHVPSDataGrid.Rows[x / step].Cells[1].Value = mean.ToString("F3");

						if (max > (polarity * x) + delta || min < (polarity * x) - delta)
						{
							ExternalHVPSProgressText.AppendText("Failed external HVPS control parameters!\n");
						}
						else
						{
							ExternalHVPSProgressText.AppendText("Passed external HVPS control parameters. Within: +/- " + delta.ToString("F3") + "v.\n");
						}
					};
					this.InvokeSafe(topsetheader);

					// The test is repeated on this thread so success is set without depending on
					// the UI delegate.
					if (max > (polarity * x) + delta || min < (polarity * x) - delta)
					{
						topsetfail = delegate()
						{
							ExternalHVPSDataGrid.Rows[x / step].Cells[1].Style.BackColor = Color.Red;
						};
						InvokeSafe(topsetfail);
						success = false;
					}
				}

				// Report on I400 Measurement as well.
				stats = new statistics(I400ExternalBias.ToArray(typeof(double)) as double[]);

				// I400 bias readings are used unscaled and checked against the same target with
				// their own deviation and factor.
				mean = stats.mean();
				{
					double max = stats.max();
					double min = stats.min();
					double delta = parameters.ExternalHVPSInternalDeviation + parameters.ExternalHVPSInternalPctSetValue * x;

					topsetheader = delegate()
					{
						ExternalHVPSProgressText.AppendText("Expected: " + target + "v. Avg (max min): " +
						mean.ToString("F3") + "v (" + max.ToString("F3") + ", " + min.ToString("F3") + ")\n");

						ExternalHVPSDataGrid.Rows[x / step].Cells[2].Value = mean.ToString("F3");

						if (max > (polarity * x) + delta || min < (polarity * x) - delta)
						{
							ExternalHVPSProgressText.AppendText("Failed external forcing bias parameters!\n");
						}
						else
						{
							ExternalHVPSProgressText.AppendText("Passed external forcing bias parameters. Within: +/- " + delta.ToString("F3") + "v.\n");
						}
					};
					this.InvokeSafe(topsetheader);

					if (max > (polarity * x) + delta || min < (polarity * x) - delta)
					{
						topsetfail = delegate()
						{
							ExternalHVPSDataGrid.Rows[x / step].Cells[2].Style.BackColor = Color.Red;
						};
						BeginInvokeSafe(topsetfail);
						success = false;
					}
				}
			}

			// Get things back in check, M400 plotting off
			_M400UI.Plotting = false;
			// Stops M400 plotting and empties both buffers so later tests start without this
			// sweep's samples.
			_M400UI.ClearBuffers();
			I400ExternalBias.Clear();

			MethodInvoker topsuccess = delegate()
			{
				if (success)
				{
					ExternalHVPSProgressText.AppendText("\nPASSED!\n");
					ExternalHVPSProgress.Value = 100;
					ExternalHVPSProgress.ForeColor = Color.Green;
					ExternalHVPSLED.OnColor = Color.Green;
				}
				else
				{
					ExternalHVPSProgressText.AppendText("\nFAILED...\n");
					ExternalHVPSProgress.Value = 100;
					ExternalHVPSProgress.ForeColor = Color.Red;
					ExternalHVPSLED.OnColor = Color.Red;
				}
			};
			this.BeginInvokeSafe(topsuccess);

			// Drives the supply back to 0 V after a completed sweep, matching the reset on each
			// early return.
			InitializeVoltages();

			// Success!
			return success;
		}

		#endregion

		#endregion
	}
}
