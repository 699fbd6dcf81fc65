/*
 * Drives the function tests of an I200 board from a tester control that also commands a companion
 * M10 board and a Keithley source. Short helpers send one M10 command or raise a collection flag,
 * then poll shared flags (ResponseIn, ResponseError, b10IOCollected) with 10 ms sleeps until
 * another thread sets them or MasterTimeout * 10 ms passes. Each Run*Test method resets its grid
 * through its Initialize call, lights its LED yellow, steps through fixed test points, and
 * marshals grid and LED updates to the UI thread. Each fills its header and data strings and sets
 * its *Pass field, returning a TestErrors code. A communication failure or a raised _Cancel flag
 * returns at once, leaving the LED yellow and the *Pass field unset.
 */
namespace PrivoVan.PSI.Boards.Test {
	using System;
	using System.Threading;
	using System.Windows.Forms;
	
	
	using System.Drawing;
	/// <summary>VALBEZA I200 Board Tester Control provides the means to run tests on the I200 baord.</summary>
	public partial class VALBEZA_I200BoardTester : VALBEZABoardTester {
		
		/// <summary>CollectB10IOSample</summary>
		/// <returns>Value</returns>
		private bool CollectB10IOSample() {
			
	
				// Clear the collected flag before raising the request so that a sample gathered
				// for an earlier request cannot end this wait early.
				this.b10IOCollected = false;
				// Only raises the request flag and never lowers it again; whatever gathers the
				// sample must set b10IOCollected, or the loop runs until the timeout.
				this.Collectb10IO = true;
				long start = HighResClock.TicksToMs(HighResClock.NowTicks);
				// The timeout is MasterTimeout * 10 in milliseconds, because both clock readings
				// pass through TicksToMs; if MasterTimeout were 100, the wait would give up after
				// about 1000 ms.
				while (!this.b10IOCollected && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10))) {
					Thread.Sleep(10);
				}
			
			// Returns false only when the timeout passed before b10IOCollected was set.
			return this.b10IOCollected;
		}
		
		/// <summary>SetM10Range</summary>
		/// <param name="channel">byte</param>
		/// <param name="range">byte</param>
		/// <returns>Value</returns>
		private bool SetM10Range(byte channel, byte range) {
			// ResponseIn and ResponseError are shared by every M10 helper here, so only one
			// command may be outstanding at a time. Both are reset before sending, so a late reply
			// to an earlier command can still end this wait.
			this.ResponseIn = false;
			this.ResponseError = VALBEZABoard.ErrorCodes.NONE;
			// Although the message is sent as Synchronous, the method still polls ResponseIn
			// below, because success is judged only from the two shared flags.
			this.m10.SetRange(channel, range, PrivoVan.PSI.PSIMessageConcurrency.Synchronous, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
			long start = HighResClock.TicksToMs(HighResClock.NowTicks);
			// Waits at most MasterTimeout * 10 ms, checking every 10 ms, for another thread to set
			// ResponseIn.
			while (!this.ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10))) {
				Thread.Sleep(10);
			}
			// Success needs both a reply before the timeout and no error code in it; a timeout and
			// an error reply both give false.
			return this.ResponseIn && this.ResponseError == VALBEZABoard.ErrorCodes.NONE;
		}
		
		/// <summary>SetM10Digital</summary>
		/// <param name="channel">byte</param>
		/// <param name="value">bool</param>
		/// <returns>Value</returns>
		private bool SetM10Digital(byte channel, bool value) {
			// Same send-and-poll pattern as SetM10Range, with the same shared flags and timeout.
			this.ResponseIn = false;
			this.ResponseError = VALBEZABoard.ErrorCodes.NONE;
			this.m10.SetDigital(channel, value, PrivoVan.PSI.PSIMessageConcurrency.Synchronous, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
			long start = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!this.ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10))) {
				Thread.Sleep(10);
			}
			// The tests use this to drive loopback inputs on the I200: channels 2 and 3 for the
			// actuator test and channels 0 and 1 for the gates test.
			return this.ResponseIn && this.ResponseError == VALBEZABoard.ErrorCodes.NONE;
		}
		
		/// <summary>SetM10Analog</summary>
		/// <param name="channel">byte</param>
		/// <param name="value">float</param>
		/// <returns>Value</returns>
		private bool SetM10Analog(byte channel, float value) {
			// Same send-and-poll pattern as SetM10Range; only the command sent to the M10 differs.
			this.ResponseIn = false;
			this.ResponseError = VALBEZABoard.ErrorCodes.NONE;
			this.m10.SetAnalog(channel, value, PrivoVan.PSI.PSIMessageConcurrency.Synchronous, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
			long start = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!this.ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10))) {
				Thread.Sleep(10);
			}
			// False on timeout or on any error code other than NONE.
			return this.ResponseIn && this.ResponseError == VALBEZABoard.ErrorCodes.NONE;
		}
		
		/// <summary>SetM10Calibration</summary>
		/// <param name="m10Calibration">DeviceCalibration</param>
		/// <returns>Value</returns>
		private bool SetM10Calibration(VALBEZA_M10Board.DeviceCalibration m10Calibration) {
			// Same send-and-poll pattern; the calibration structure is handed straight to the M10
			// Calibrate call.
			this.ResponseIn = false;
			this.ResponseError = VALBEZABoard.ErrorCodes.NONE;
			this.m10.Calibrate(m10Calibration, PrivoVan.PSI.PSIMessageConcurrency.Synchronous, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
			long start = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!this.ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10))) {
				Thread.Sleep(10);
			}
			return this.ResponseIn && this.ResponseError == VALBEZABoard.ErrorCodes.NONE;
		}
		
		/// <summary>ClearM10Calibration</summary>
		/// <returns>Value</returns>
		private bool ClearM10Calibration() {
			// Same send-and-poll pattern for clearing the M10 calibration.
			this.ResponseIn = false;
			this.ResponseError = VALBEZABoard.ErrorCodes.NONE;
			this.m10.CalibrateClear(PrivoVan.PSI.PSIMessageConcurrency.Synchronous, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
			long start = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!this.ResponseIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10))) {
				Thread.Sleep(10);
			}
			return this.ResponseIn && this.ResponseError == VALBEZABoard.ErrorCodes.NONE;
		}
		
		/// <summary>RunAdcDacTest</summary>
		/// <returns>Value</returns>
		private TestErrors RunAdcDacTest() {
			
				
				// Setup test array
				float[] cmd = new float[] {0F, 1F, 2F, 3F, 4F, 5F, 6F, 7F, 8F, 9F, 10F};
				// Stays true only while every point is within DAC_ADC_Tolerance_V; a single miss
				// fails the whole test, but the loop still finishes the remaining points.
				bool allSuccessful = true;
				
				// Initialize the test loop
				InitializeAdcDac();
				
				// Turn on the Test LED
				InvokeSafe(new MethodInvoker(delegate() {
					// Runs through InvokeSafe before the loop, so the LED is already yellow before
					// the first DAC command goes out.
					AdcDacLED.OnColor = Color.Yellow; AdcDacLED.Value = true;
				}));
				
				// Loop through the test points
				for (int i = 0; i <= (cmd.Length - 1); i++) {
					
					// The delegate captures the loop variable i and is queued with
					// BeginInvokeSafe, so the cell is marked in progress without waiting for the
					// UI thread.
					MethodInvoker update = delegate() {
						this.AdcDacDataGrid.Rows[i].Cells[1].Style.BackColor = Color.Yellow;
					};
					BeginInvokeSafe(update);
					
					// Commands the DAC to the test voltage; point i drives cmd[i] volts, from 0 V
					// to 10 V in 1 V steps, which gives 11 points.
					if (!SetI200DAC(cmd[i])) {
						return TestErrors.CommsError;
					}
					
					// Allow voltages to transition
					Thread.Sleep(50);
					// Averages 50 monitor readings to smooth out noise before the comparison.
					float voltageSum = 0;
					for (int j = 0; j <= 49; j++) {
						// Get the reading
						if (!GetI200MonitorVoltage()) {
							return TestErrors.CommsError;
						}
						// I200MonitorVoltage is the field that GetI200MonitorVoltage just
						// refreshed, so it must be read after each call.
						voltageSum += this.I200MonitorVoltage;
					}
					
					// Average the sum of the voltages
					voltageSum = voltageSum / 50F;
					
					// Update the data grid
					InvokeSafe(new MethodInvoker(delegate() {
						// The grid shows the average with two decimals; the pass check below uses
						// the full float value.
						AdcDacDataGrid.Rows[i].Cells[1].Value = string.Format("{0:F2}", voltageSum);
					}));
					// Do the comparison
					bool successThisOne = Math.Abs(voltageSum - cmd[i]) <= DAC_ADC_Tolerance_V;
					if (successThisOne == false) {allSuccessful = false;}
					
					update = delegate() {
						if (successThisOne == true) {
							this.AdcDacDataGrid.Rows[i].Cells[1].Style.BackColor = Color.Lime;
						} else {
							this.AdcDacDataGrid.Rows[i].Cells[1].Style.BackColor = Color.Red;
						}
					};
					// InvokeSafe is used here, unlike the earlier BeginInvokeSafe, so the cell
					// colour is applied before the loop moves on.
					InvokeSafe(update);
					// Cancel is checked only after a point is complete, so the point in progress
					// is always measured and shown first.
					if (this._Cancel) {return TestErrors.Cancelled;}
				}
				// Log the overall result
				this.AdcDacPass = allSuccessful;
				
				// Update the overall pass fail
				if (allSuccessful == true) {
					MethodInvoker update = delegate() {
						this.AdcDacLED.OnColor = Color.Lime;
					};
					InvokeSafe(update);
					return TestErrors.None;
				} else {
					MethodInvoker update = delegate() {
						this.AdcDacLED.OnColor = Color.Red;
					};
					InvokeSafe(update);
					return TestErrors.TestFail;
				}
		}
		
		/// <summary>RunActuatorTest</summary>
		/// <returns>Value</returns>
		private TestErrors RunActuatorTest() {
			
				// Any mismatch at either test point clears this flag; the per-output flags below
				// track the two rows separately.
				bool allSuccessful = true;
				
				// Initialize the test loop
				InitializeActuator();
				
				// Turn on the Test LED
				BeginInvokeSafe(new MethodInvoker(delegate() {
					ActuatorLED.OnColor = Color.Yellow; ActuatorLED.Value = true;
				}));
				
				
				// Two CSV columns, one for each actuator output. ActuatorDataString gets exactly
				// two PASS/FAIL entries, in the same order as these columns.
				this.ActuatorHeaderString = "Actuator_Position_OUT,Actuator_Position_IN,";
				ActuatorDataString = "";
				// Check for Cancel
				if (this._Cancel) {return TestErrors.Cancelled;}
				// Enable trigger for loopback
				if (!InitiateI200()) {
					return TestErrors.CommsError;
				}
				// Enable trigger for loopback
				if (!InitiateM10()) {
					return TestErrors.CommsError;
				}
				
				// The M10 is initiated and sampled twice, with a 2 ms pause between, before any
				// digital output is driven.
				if (!CollectM10IOSample()) {
					return TestErrors.CommsError;
				}
				Thread.Sleep(2);
				if (!InitiateM10()) {
					return TestErrors.CommsError;
				}
				
				if (!CollectM10IOSample()) {
					return TestErrors.CommsError;
				}
				
				// The test points
				bool[,] inputs = new bool[,] {{true, false}, {false, true}};
				// Row i of inputs is what gets driven on M10 channels 3 and 2, and row i of
				// outputs is the expected actuatorB and actuatorA state. The two patterns are
				// opposite, so each output is checked both high and low.
				bool[,] outputs = new bool[,] {{true, false}, {false, true}};
				
				// Assume good readback
				bool goodLout = true;
				// goodLout tracks actuatorB, shown in grid row 0 ("Position OUT"); goodSout tracks
				// actuatorA, shown in row 1 ("Position IN").
				bool goodSout = true;
			
				// Update the test results array
				InvokeSafe(new MethodInvoker(delegate() {
					this.ActuatorDataGrid.Rows[0].Cells[0].Value = "Position OUT";
					this.ActuatorDataGrid.Rows[1].Cells[0].Value = "Position IN";
					
					ActuatorDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Yellow;
					ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Yellow;
				}));
				
				// Loop through the digital points
				for (int i = 0; i <= (inputs.GetLength(0) - 1); i++) {
					
					if (this._Cancel) {return TestErrors.Cancelled;}
					
					// Enable trigger for loopback
					if (!SetM10Digital(3, inputs[i, 0]) || !SetM10Digital(2, inputs[i, 1])) {
						return TestErrors.CommsError;
					}
					if (!InitiateM10()) {
						return TestErrors.CommsError;
					}				
					
					// Allow transition
					Thread.Sleep(100);
					
					// Check that the values match
					if (!CollectI200IOSample()) {
						return TestErrors.CommsError;
					}
					
					// Update this set of results
					if (this.I200IOState.digital.actuatorB != outputs[i, 0]) {goodLout = false; allSuccessful = false;}
					// A mismatch at either point fails its output's row and the overall result;
					// the remaining point is still tested.
					if (this.I200IOState.digital.actuatorA != outputs[i, 1]) {goodSout = false; allSuccessful = false;}
				}
				
				// Save the results
				if (goodLout == true) {
					// The data string is appended inside the delegate, and InvokeSafe runs it
					// before the next append, so the OUT entry always precedes the IN entry.
					MethodInvoker update = delegate() {
						ActuatorDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Lime;
						ActuatorDataGrid.Rows[0].Cells[1].Value = "PASS";
						ActuatorDataString += "PASS,";
					};
					InvokeSafe(update);
				} else {
					MethodInvoker update = delegate() {
						ActuatorDataGrid.Rows[0].Cells[1].Style.BackColor = Color.Red;
						ActuatorDataGrid.Rows[0].Cells[1].Value = "FAIL";
						ActuatorDataString += "FAIL,";
					};
					InvokeSafe(update);
				}
				// Save the results
				if (goodSout == true) {
					MethodInvoker update = delegate() {
						ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Lime;
						ActuatorDataGrid.Rows[1].Cells[1].Value = "PASS";
						ActuatorDataString += "PASS,";
					};
					InvokeSafe(update);
				} else {
					MethodInvoker update = delegate() {
						ActuatorDataGrid.Rows[1].Cells[1].Style.BackColor = Color.Red;
						ActuatorDataGrid.Rows[1].Cells[1].Value = "FAIL";
						ActuatorDataString += "FAIL,";
					};
					InvokeSafe(update);
				}
				// Log the overall result
				this.ActuatorPass = allSuccessful;
				// Update the overall pass fail
				if (allSuccessful == true) {
					MethodInvoker update = delegate() {
						this.ActuatorLED.OnColor = Color.Lime;
					};
					// The final LED colour goes through BeginInvokeSafe, so the result can be
					// returned before the LED actually changes.
					BeginInvokeSafe(update);
					return TestErrors.None;
				} else {
					MethodInvoker update = delegate() {
						this.ActuatorLED.OnColor = Color.Red;
					};
					BeginInvokeSafe(update);
					return TestErrors.TestFail;
				}
		}
		
		/// <summary>RunHighVoltageTest</summary>
		/// <returns>Value</returns>
		private TestErrors RunHighVoltageTest() {
			
				// Cleared if the internal or the external check fails at any of the ten steps.
				bool allSuccessful = true;
				
				InitializeHighVoltage();
				
				// Turn on the Test LED
				BeginInvokeSafe(new MethodInvoker(delegate() {
					HighVoltageLED.OnColor = Color.Yellow; HighVoltageLED.Value = true;
				}));
				
				if (_Cancel) {return TestErrors.Cancelled;}
				
				// Build Header
				this.HighVoltageHeaderString = "";
				for (int i = 0; i <= 9; i++) {
					// i runs 0 to 9, so the prefixes are HV_10%_ to HV_100%_. Each step adds seven
					// columns, 70 in all, matching the seven values appended per step in the loop
					// below.
					string voltFraction = (((i+1)*10)).ToString()+"%_";
					this.HighVoltageHeaderString += "HV_"+voltFraction+"Output,";
					this.HighVoltageHeaderString += "HV_"+voltFraction+"Internal_Readback,";
					this.HighVoltageHeaderString += "HV_"+voltFraction+"Internal_%Error,";
					this.HighVoltageHeaderString += "HV_"+voltFraction+"Internal_Pass,";
					this.HighVoltageHeaderString += "HV_"+voltFraction+"External_Readback,";
					this.HighVoltageHeaderString += "HV_"+voltFraction+"External_%Error,";
					this.HighVoltageHeaderString += "HV_"+voltFraction+"External_Validation,";
				}
				this.HighVoltageDataString = "";
				
				// Set the HV to off
				if (!SetI200Voltage(false, 0)) {
					return TestErrors.CommsError;
				}
				if (_Cancel) {return TestErrors.Cancelled;}
				Thread.Sleep(2000);
				if (_Cancel) {return TestErrors.Cancelled;}

				// Get the monitor output
				if (!GetI200Value()) {
					return TestErrors.CommsError;
				}
				
				// Set the external to true
				if (!SetI200Voltage(true, this.I200.value.maxExternalHV)) {
					return TestErrors.CommsError;
				}
				
				// Step to 100% in 10% steps
				double[] testVoltages = new double[10];
				for (int i = 0; i <= (testVoltages.Length - 1); i++) {
					// Step i is (i + 1) / 10 of maxExternalHV; with a hypothetical maxExternalHV
					// of 1000, step 2 is 300.
					testVoltages[i] = ((i + 1) / 10D) * this.I200.value.maxExternalHV;
				}
				// Update display
				BeginInvokeSafe(new MethodInvoker(delegate() {
					// Queued to the UI thread, so this clear is not ordered against the appends
					// made in the loop.
					this.HighVoltageDataString = "";
				}));
				// Loop through HV test points
				for (int i = 0; i <= (testVoltages.Length - 1); i++) {
					// Update the display
					if (this._Cancel) {return TestErrors.Cancelled;}
					// Set the HV to off
					if (!SetI200Voltage(false, (short)(testVoltages[i]))) {
						return TestErrors.CommsError;
					}
					// The first step gets 5 s to settle, later steps 2 s.
					if (i == 0) {
						Thread.Sleep(5000);
					} else {
						Thread.Sleep(2000);
					}
					// Refreshes I200BiasReadback, the internal readback used in the check below.
					if (!GetI200Voltage()) {
						return TestErrors.CommsError;
					}
					
					// Get the internal voltage
					if (this._Cancel) {return TestErrors.Cancelled;}
					
					// Get the external reading
					if (!InitiateM10()) {
						return TestErrors.CommsError;
					}
					if (!CollectM10IOSample()) {
						return TestErrors.CommsError;
					}
					
					// Check the results
					double currerr = Math.Abs((testVoltages[i] - (this.m10IOState.volts[0]*1000D)) / (testVoltages[i]));
					// The limit combines a full-scale term scaled by maxExternalHV with a term
					// scaled by the commanded step, divided by 100.
					double tol = Math.Abs((VALBEZA_I200BoardTester.HV_External_FullScaleTolerance * this.I200.value.maxExternalHV) + (VALBEZA_I200BoardTester.HV_External_CommandTolerance * testVoltages[i]))/100F;
					bool externalPass = (currerr < tol);
					
					// Check the results
					double currerrint = Math.Abs((testVoltages[i] - this.I200BiasReadback) / (testVoltages[i]));
					double toli = Math.Abs((VALBEZA_I200BoardTester.HV_Internal_FullScaleTolerance * this.I200.value.maxExternalHV) + (VALBEZA_I200BoardTester.HV_Internal_CommandTolerance * testVoltages[i]))/100F;
					bool internalPass = (currerrint < toli);
					
					if (externalPass == false || internalPass == false) {
						allSuccessful = false;
					}
					
					// Seven fields per step, in header order: command, internal readback, internal
					// % error, internal result, external reading, external % error, external
					// result.
					this.HighVoltageDataString += ((short)(testVoltages[i])).ToString()+",";
					this.HighVoltageDataString += string.Format("{0:F3}", this.I200BiasReadback)+",";
					this.HighVoltageDataString += string.Format("{0:F3}", currerrint*100D)+",";
					this.HighVoltageDataString += (internalPass == true? "PASS,": "FAIL,");
					this.HighVoltageDataString += string.Format("{0:F3}", this.m10IOState.volts[0]*1000F)+",";
					this.HighVoltageDataString += string.Format("{0:F3}", currerr*100D)+",";
					this.HighVoltageDataString += (externalPass == true? "PASS,": "FAIL,");

					// Update the display
					InvokeSafe(new MethodInvoker(delegate() {
						// Grid row i gets five values; cells 2 and 4 hold the two % errors and are
						// coloured by their internal and external results.
						this.HighVoltageDataGrid.Rows[i].SetValues(((short)(testVoltages[i])).ToString(), string.Format("{0:F3}", this.I200BiasReadback),
							string.Format("{0:F3}", currerrint*100D), string.Format("{0:F3}", this.m10IOState.volts[0]*1000F), string.Format("{0:F3}", currerr*100D));
						this.HighVoltageDataGrid.Rows[i].Cells[2].Style.BackColor = internalPass ? Color.Lime : Color.Red;
						this.HighVoltageDataGrid.Rows[i].Cells[4].Style.BackColor = externalPass ? Color.Lime : Color.Red;
					}));							
				}
				// Set the HV to off
				if (!SetI200Voltage(false, 0)) {
					return TestErrors.CommsError;
				}
				
				// Log the overall result
				this.HighVoltagePass = allSuccessful;
				// Update the overall pass fail
				if (allSuccessful == true) {
					MethodInvoker update = delegate() {
						this.HighVoltageLED.OnColor = Color.Lime;
					};
					BeginInvokeSafe(update);
					return TestErrors.None;
				} else {
					MethodInvoker update = delegate() {
						this.HighVoltageLED.OnColor = Color.Red;
					};
					BeginInvokeSafe(update);
					return TestErrors.TestFail;
				}
		}
		
		/// <summary>RunGatesTest</summary>
		/// <returns>Value</returns>
		private TestErrors RunGatesTest() {
			
				// Cleared if the gate state is wrong at any point on either connector.
				bool allSuccessful = true;
				
				InitializeGates();
				
				// Check for Cancel
				if (_Cancel) {return TestErrors.Cancelled;}
				
				// Turn on the Test LED
				BeginInvokeSafe(new MethodInvoker(delegate() {
					GatesLED.OnColor = Color.Yellow; GatesLED.Value = true;
				}));
				
				// Build Header
				this.GatesHeaderString = "Gates_Fiber_Result,Gates_BNC_Result,";
				this.GatesDataString = "";
				// The test connectors
				VALBEZA_IBoard.TriggerConnector[] connectorTests = new VALBEZA_IBoard.TriggerConnector[] {VALBEZA_IBoard.TriggerConnector.Fiber, VALBEZA_IBoard.TriggerConnector.BNC};
				
				// The test points
				bool[,] pairs = new bool[,] {{false, true}, {true, false}};
				// Indexed as outputs[k, i]: k is the connector and i the test point, so the
				// expected gate states come from connector k's row, unlike pairs, which is indexed
				// by point.
				bool[,] outputs = new bool[,] {{true, false}, {false, true}};
				
				MethodInvoker updateResultGutter_Fiber = null;
				MethodInvoker updateResultGutter_BNC = null;
				
				// Loop through the two connector tests
				for (int k = 0; k <= (connectorTests.Length - 1); k++) {
					if (this._Cancel) {return TestErrors.Cancelled;}
					MethodInvoker update = delegate() {
						this.GatesLED.OnColor = Color.Yellow;
					};
					BeginInvokeSafe(update);

					// Switch the trigger connector
					if (!SetI200TriggerConnector(connectorTests[k])) {return TestErrors.CommsError;}
					// Enable trigger for loopback
					if (!InitiateI200()) {return TestErrors.CommsError;}

					bool allThisConnectorSuccessful = true;
					// Loop through the digital points
					for (int i = 0; i <= (pairs.GetLength(0) - 1); i++) {

						if (this._Cancel) {return TestErrors.Cancelled;}

						// Test the values
						if (!SetM10Digital(0, pairs[i, 0]) || !SetM10Digital(1, pairs[i, 1])) {return TestErrors.CommsError;}
						if (!InitiateM10()) {return TestErrors.CommsError;}				

						// Allow transition
						Thread.Sleep(500);

						// Check that the values match
						if (!CollectI200IOSample()) {return TestErrors.CommsError;}

						// Update this set of results
						if (this.I200IOState.digital.gate != outputs[k,i]) {allThisConnectorSuccessful = false; allSuccessful = false;}
					}
					// Update the test results
					this.GatesDataString += (allThisConnectorSuccessful ? "PASS," : "FAIL,");
					// Either branch sets the LED to this connector's result and fills grid row k;
					// the final colour below reflects both connectors.
					if (allThisConnectorSuccessful == true) {
						updateResultGutter_Fiber = delegate() {
							this.GatesLED.OnColor = Color.Lime;
							this.GatesDataGrid.Rows[k].Cells[1].Value = (allThisConnectorSuccessful ? "PASS" : "FAIL");
							this.GatesDataGrid.Rows[k].Cells[1].Style.BackColor = Color.Lime;
						};
						// InvokeSafe runs the delegate before k changes, so it sees this
						// iteration's k and result.
						InvokeSafe(updateResultGutter_Fiber);
					} else {
						updateResultGutter_BNC = delegate() {
							this.GatesLED.OnColor = Color.Red;
							this.GatesDataGrid.Rows[k].Cells[1].Value = (allThisConnectorSuccessful ? "PASS" : "FAIL");
							this.GatesDataGrid.Rows[k].Cells[1].Style.BackColor = Color.Red;
						};
						InvokeSafe(updateResultGutter_BNC);
					}
				}
				
				// Log the overall result
				this.GatesPass = allSuccessful;
				// Update the overall pass fail
				if (allSuccessful == true) {
					MethodInvoker update = delegate() {
						this.GatesLED.OnColor = Color.Lime;
					};
					BeginInvokeSafe(update);
					return TestErrors.None;
				} else {
					MethodInvoker update = delegate() {
						this.GatesLED.OnColor = Color.Red;
					};
					BeginInvokeSafe(update);
					return TestErrors.TestFail;
				}
		}
		
		/// <summary>RunCalibrationCheck</summary>
		/// <returns>Value</returns>
		private TestErrors RunCalibrationCheck() {
			
				bool allSuccessful = true;
				// Setup the Keithley
				this.keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
				this.keithley.SourceLevel = 0D;
				if (!this.keithley.Run()) {
					
					return VALBEZA_I200BoardTester.TestErrors.KeithleyError;
				}
				// One second for the source to settle before the I200 is touched.
				Thread.Sleep(1000);
				
				InitializeCalibrationCheck();
				
				if (_Cancel) {return TestErrors.Cancelled;}
				
				// Turn on the Test LED
				BeginInvokeSafe(new MethodInvoker(delegate() {
					CalibrationCheckLED.OnColor = Color.Yellow;CalibrationCheckLED.Value = true;
				}));
				
				// Build Header
				this.CalibrationCheckHeaderString = "";
				this.CalibrationCheckDataString = "";
				// A -1 mux setting is requested before reading the calibration; any result other
				// than None is reported as CommsError.
				if (SetTestMux(-1) != TestErrors.None) {
					return VALBEZA_I200BoardTester.TestErrors.CommsError;
				}

				if (_Cancel) {return TestErrors.Cancelled;}
				
				// Get the calibration
				if (!GetI200Calibration()) {
					return VALBEZA_I200BoardTester.TestErrors.CommsError;
				}
				
				// Get error in voltage by gain
				double[] calibration = new double[2];
				for (int i = 0; i <= (2 - 1); i++) {
					if (_Cancel) {return TestErrors.Cancelled;}
					
					// Get the actual
					calibration[i] = I200.calibration.gain[i, 0];
					
					// Update the header
					this.CalibrationCheckHeaderString += "CalibrationCheck_Channel"+ (i+1).ToString()+",";
					this.CalibrationCheckDataString += string.Format("{0:F3}", calibration[i])+",";
					
					// Check the ADC offset and gain are within limits
					if (calibration[i] < VALBEZA_I200BoardTester.CalibrationCheck_LowTolerance || calibration[i] > VALBEZA_I200BoardTester.CalibrationCheck_HighTolerance) {
						allSuccessful = false;
					}
				}
				
				// The delegate loop only checks _Cancel; if cancel is raised before the UI thread
				// runs it, the plot is skipped.
				MethodInvoker update = delegate() {
					// Update the display
					for (int i = 0; i <= (2 - 1); i++) {
						if (_Cancel) {
							
							return;
						}
					}
					// Plots the two gains against x = 1 and 2; the array is fully filled before
					// the delegate is queued.
					CalibrationCheckDataPlot.PlotXY(new double[] {1, 2}, calibration);
				};
				BeginInvokeSafe(update);
				
				// Log the overall result
				this.CalibrationCheckPass = allSuccessful;
				// The result column is added only after both channel columns, so header and data
				// stay in step.
				this.CalibrationCheckHeaderString += "CalibrationCheck_Result,";
				this.CalibrationCheckDataString += (allSuccessful == true? "PASS,": "FAIL,");
				
				// Update the overall pass fail
				if (allSuccessful == true) {
					// The calibration is saved to the board only when both gains are in limits. If
					// saving fails, CommsError is returned although CalibrationCheckPass is
					// already true.
					if (!SaveI200Calibration()) {
						return VALBEZA_I200BoardTester.TestErrors.CommsError;
					}
										
					update = delegate() {
						this.CalibrationCheckLED.OnColor = Color.Lime;
					};
					BeginInvokeSafe(update);
					return TestErrors.None;
				} else {
					// A failed check leaves the saved calibration untouched and returns TestFail.
					update = delegate() {
						this.CalibrationCheckLED.OnColor = Color.Red;
					};
					BeginInvokeSafe(update);
					return TestErrors.TestFail;
				}
		}
	}
}
