/*
 * Drives an i3200 board under test and saves its results, using an m10 board and a response
 * handler to learn when each command is answered. Each command helper clears the shared ResponseIn
 * and ResponseError fields, sends one message, then polls every 1 or 10 ms until ResponseIn is set
 * or MasterTimeout * 10 milliseconds pass. Several helpers chain InitiateI3200 after a successful
 * command. Start checks the setup and launches Test on a new thread, and Test runs tests 1 to 9
 * through ProcessTest, colouring each tab by its result. File then writes an HTML report built
 * from a template and appends one CSV line of results.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_I3200BoardTester : VALBEZABoardTester
    {
        #region i3200 Code

        /// <summary>
        /// Writes global reset time, enables global reset triggered reset and disables global reset triggered initiate.
        /// </summary>
        /// <param name="resetTime">100 us units. 0 to 65535 represents 0 to 6.5535 seconds.</param>
        /// <param name="settleTime">100 us units. 0 to 65535 represents 0 to 6.5535 seconds.</param>
        /// <param name="setupTime">100 us units. 0 to 65535 represents 0 to 6.5535 seconds.</param>
        /// <returns>True if "SetResetTime" returns PSI ACK.</returns>
        private bool SetI3200ResetTime(ushort resetTime, ushort settleTime, ushort setupTime)
        {
            // Both fields are cleared before sending, so a reply left over from an earlier command
            // can't end this wait early or pass its error code on as this command's result.
            ResponseIn = false;
            ResponseError = 0;
            i3200.SetResetTime(resetTime, settleTime, setupTime, 2, 1, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            // The loop ends when a reply arrives or when the elapsed time reaches MasterTimeout *
            // 10 milliseconds. For example, a MasterTimeout of 100 gives a 1000 ms limit. On
            // timeout ResponseIn stays false, so the method returns false whatever ResponseError
            // holds.
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            // Success needs both a reply and a NoError code. An error reply returns false just as
            // a timeout does.
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Schedules the i3200's Initiate function.
        /// </summary>
        /// <returns>True if "Initiate" returns PSI ACK.</returns>
        private bool InitiateI3200()
        {
            ResponseIn = false;
            ResponseError = 0;
            // Unlike the other commands, Initiate is sent with only a priority and no concurrency
            // argument. Other helpers call it after their own command, and it clears the response
            // fields again itself.
            i3200.Initiate(PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Schedules the i3200's SaveCalibration function.
        /// </summary>
        /// <returns>True if "SetPassword" and "SaveCalibration" returns PSI ACK.</returns>
        private bool SaveI3200Calibration()
        {
            ResponseIn = false;
            ResponseError = 0;
            // Two awaited steps. The password is sent first, and SaveCalibration goes out only if
            // the password was acknowledged without error. These waits poll every 1 ms instead of
            // 10.
            i3200.SetPassword(12345, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(1);
            }
            if (!ResponseIn || (ResponseError != VALBEZABoard.ErrorCodes.NoError))
                return false;

            // The fields are cleared again so that the password reply, which already set
            // ResponseIn, can't count as the SaveCalibration reply.
            ResponseIn = false;
            ResponseError = 0;
            i3200.SaveCalibration(PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(1);
            }
            if (!ResponseIn || (ResponseError != VALBEZABoard.ErrorCodes.NoError))
                return false;

            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Schedules the i3200's SetIntegrationPeriod function and if succesful then schedules the i3200's Initiate function.
        /// </summary>
        /// <param name="period">0.020 - 2.00 s</param>
        /// <returns>True if "SetIntegrationPeriod" and "Initiate" returns PSI ACK.</returns>
        private bool SetI3200Period(float period)
        {
            ResponseIn = false;
            ResponseError = 0;
            // Thanks to && short-circuiting on the return line, Initiate is only sent once this
            // command has been acknowledged with NoError.
            i3200.SetIntegrationPeriod(period, 0, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            // InitiateI3200 runs last and overwrites ResponseIn and ResponseError, so true means
            // both replies succeeded and false means either one failed or timed out.
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError) && InitiateI3200();
        }

        /// <summary>
        /// Schedules the i3200's SetCapacitor function and if succesful then schedules the i3200's Initiate function.
        /// </summary>
        /// <param name="capacitor">0: Big Cap; 1: Small Cap</param>
        /// <returns>True if "SetCapacitor" and "Initiate" returns PSI ACK.</returns>
        private bool SetI3200Capacitor(byte capacitor)
        {
            ResponseIn = false;
            ResponseError = 0;
            i3200.SetCapacitor(capacitor, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError) && InitiateI3200();
        }

        /// <summary>
        /// Schedules the i3200's SetBias function with the voltage if it is below the maximum otherwise it schedules the voltage to the maximum and if succesful then schedules the i3200's Initiate function.
        /// </summary>
        /// <param name="volts">Voltage is decimal number equal to the voltage multiplied by 10.</param>
        /// <returns>Returns the results of the i3200's SetBias and Initiate PSI Ack.</returns>
        private bool SetI3200Voltage(bool max, short volts) // Voltage is decimal number equal to the voltage multiplied by 10.
        {
            // With max set, the password is sent first. SetI3200Password also sends Initiate, so
            // the full max path is password, Initiate, bias, Initiate. A failed password returns
            // before any bias is sent.
            if (max)
            {
                if (!SetI3200Password())
                    return false;
            }

            ResponseIn = false;
            ResponseError = 0;

            // Set voltages.
            if (max)
                i3200.SetBias(VALBEZA_I3200Board.StandardBSMessageCodes.SetVoltage6, volts, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            else
                i3200.SetBias(VALBEZA_I3200Board.StandardBSMessageCodes.SetVoltage4, volts, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);

            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            // When the stored code isn't NoError, the method waits for i3200.Pending to clear
            // before returning false. This inner wait has no time limit.
            if (ResponseError != VALBEZABoard.ErrorCodes.NoError)
            {
                while (i3200.Pending)                                       // Give PSIAppTest time to process response.
                {
                    Thread.Sleep(1);
                }
            }

            // Initiate is sent only after a bias acknowledged with NoError, and its result decides
            // the return value.
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError) && InitiateI3200();        // Updates voltage.
        }

        /// <summary>
        /// Schedules the i3200's Calibrate function
        /// </summary>
        /// <returns>True if "Calibrate" returns PSI ACK.</returns>
        private bool SetI3200Calibration()
        {
            ResponseIn = false;
            ResponseError = 0;
            // Calibrate is awaited like the other commands. After an acknowledged reply, the
            // method pauses a fixed 3 s and then waits for the board's pending work.
            i3200.Calibrate(false, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(1);
            }
            if (!ResponseIn || (ResponseError != VALBEZABoard.ErrorCodes.NoError))
                return false;
            // Wait before reading integrators.
            Thread.Sleep(3000);
            // Waits up to 60000 ms for i3200.Pending to clear. The return value comes from the
            // fields set by the Calibrate reply, or by any later reply that arrives during this
            // wait, and not from whether Pending cleared.
            StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (i3200.Pending && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (60000)))
            {
                Thread.Sleep(1);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Schedules the i3200's GetCalibration function
        /// </summary>
        /// <param name="cap">0: Big Cap; 1: Small Cap</param>
        /// <returns>True if "Get Calibration Factor" returns PSI ACK.</returns>
        private bool GetI3200Calibration(byte cap)
        {
            ResponseIn = false;
            ResponseError = 0;
            // Only reports whether the request was acknowledged. The calibration factor is not
            // read or returned here.
            i3200.GetCalibration(cap, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(1);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Schedules the i3200's GetExternalBias function
        /// </summary>
        /// <returns>True if "Get External Bias" returns PSI ACK.</returns>
        private bool GetI3200Voltage()
        {
            ResponseIn = false;
            ResponseError = 0;
            // Reports only the acknowledgement. The bias value itself is not read here.
            i3200.GetExternalBias(PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        /// <summary>
        /// Schedules the i3200's SetContinuity function and then schedules the i3200's Initiate function.
        /// </summary>
        /// <returns>True if "SetContinuity" and "Initiate" returns PSI ACK.</returns>
        private bool SetI3200Continuity(bool state)
        {
            ResponseIn = false;
            ResponseError = 0;
            i3200.SetContinuity(state, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError) && InitiateI3200();
        }

        /// <summary>
        /// Schedules the i3200's SetPassword function.
        /// </summary>
        /// <returns>True if "Set Password" returns PSI ACK.</returns>
        private bool SetI3200Password()
        {
            ResponseIn = false;
            ResponseError = 0;
            // Uses the same fixed password as SaveI3200Calibration. Unlike that method, this one
            // follows with Initiate, and its result decides the return value.
            i3200.SetPassword(12345, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError) && InitiateI3200();       // Updates password.
        }
        /// <summary>
        /// Schedules the i3200's ActuateRelay function and then schedules the i3200's Initiate function.
        /// </summary>
        /// <returns>True if "ActuateRelay" and "Initiate" returns PSI ACK.</returns>
        private bool ActuateI3200Relay(bool state)
        {
            ResponseIn = false;
            ResponseError = 0;
            // state is passed straight to ActuateRelay. Initiate is sent only after an
            // acknowledged reply.
            i3200.ActuateRelay(state, PSIMessageConcurrency.NoOverlap, PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError) && InitiateI3200();
        }
        #endregion i3200 Code

        /// <summary>
        /// Rebuilds the setup and tabs, and sets tab 0 back to the default control colour.
        /// FileButton is disabled through BeginInvokeSafe, so this works from a non-UI thread, and
        /// saving stays off until a test run completes without cancelling. Always returns true.
        /// </summary>
        protected override bool Reset()
        {
            InitializeSetup();
            TabColors[0] = SystemColors.Control;
            InitializeTabs();
            BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(delegate { FileButton.Enabled = false; }));
            return true;
        }

        protected override bool File()
        {
            // A second call made while a save is running returns false without saving.
            if (SaveInProcess)
                return false;
            SaveInProcess = true;
            UpdateParameters();
            // SaveReport runs first. SaveDataFile is the left operand of the && on the next line,
            // so the data file is still written when the report fails, and Success ends up true
            // only if both succeed.
            bool Success = SaveReport();
            Success = SaveDataFile() && Success;
            SaveInProcess = false;
            return Success ? true : false;
        }

        private bool SaveDataFile()
        {
            try
            {
                // The setup header and data strings both end in a comma, which separates them from
                // the section strings appended after them.
                setupHeaderString = "tester,device_type,serial_number,date,time,";
                setupDataString = TesterInput.Text + "," + DeviceTypeInput.Text + "," + SerialNumberInput.Text + "," + DateInput.Text + "," + TimeInput.Text + ",";

                string headerString = setupHeaderString + ContinuityHeaderString + ActuatorHeaderString;
                // The high-voltage columns are added to the header and to the data under the same
                // condition, which keeps the two rows' columns aligned.
                if (i3200.value.maxExternalHV != 0)
                    headerString += HighVoltageHeaderString;
                // Only the last section has trailing commas removed, so the line doesn't end in an
                // empty column.
                headerString += GatesHeaderString + CalibrationCheckHeaderString + ZeroCurrentNoiseHeaderString + OffsetHeaderString + ExternalCalibrationHeaderString.TrimEnd(',');

                string dataString = setupDataString + ContinuityDataString + ActuatorDataString;
                if (i3200.value.maxExternalHV != 0)
                    dataString += HighVoltageDataString;
                dataString += GatesDataString + CalibrationCheckDataString + ZeroCurrentNoiseDataString + OffsetDataString + ExternalCalibrationDataString.TrimEnd(',');

                // The second argument is true, so the writer appends and creates the file if it is
                // missing. Every save adds a line.
                StreamWriter DataWriter = new StreamWriter(dataFilePath, true);

                // When includeDataHeaders is set, a header row is written before each data row,
                // even if the file already holds one.
                if (includeDataHeaders)
                    DataWriter.Write(headerString + "\r\n");

                DataWriter.Write(dataString + "\r\n");

                DataWriter.Close();

                return true;
            }
            catch (Exception)
            {
                // Any exception while building or writing the line is reported here and returns
                // false.
                MessageBox.Show(this, "Could not save data file.", "Error");
                return false;
            }
        }

        private bool SaveReport()
        {
            // A report can't be built without the loaded parameters, so the save stops here with a
            // warning.
            if (!_parametersLoaded)
            {
                System.Windows.Forms.MessageBox.Show("Parameter File Not Loaded!", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // A null directory stops the save without a message from this method.
            string reportDirectory = GetReportDirectory(reportFileFolder);

            if (reportDirectory == null)
                return false;

            try
            {
                // Spaces and slashes are removed from the date text, so "a b/c" becomes "abc" in
                // the file name.
                string RootFileName = "I3200_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
                // Sets a default name on the ReportSave component. The file actually written uses
                // the path built below.
                ReportSave.FileName = RootFileName + ".html";

                string ImageFolder = reportDirectory + "\\" + RootFileName + "_images";
                // A null suffix stops the save. The same suffix goes on both the report name and
                // the image folder, so the report's relative image paths match the folder.
                string Suffix = GetReportSuffix(ImageFolder);
                if (Suffix == null)
                {
                    return false;
                }
                String reportFilePath = RootFileName + Suffix + ".html";

                String reportImageFile = RootFileName + "_images" + Suffix;
                ImageFolder += Suffix;

                // Directory.CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(ImageFolder);

                // Each grid and graph is saved as a GIF image in the image folder. The
                // high-voltage grid is captured only when maxExternalHV is nonzero, under the same
                // condition that adds its data columns.
                FormPrint.Save(ContinuityDataGrid, ImageFormat.Gif, ImageFolder + "\\ContinuityDataGrid.gif");
                FormPrint.Save(ActuatorDataGrid, ImageFormat.Gif, ImageFolder + "\\ActuatorDataGrid.gif");
                if (i3200.value.maxExternalHV != 0)
                    FormPrint.Save(HighVoltageDataGrid, ImageFormat.Gif, ImageFolder + "\\HighVoltageDataGrid.gif");
                FormPrint.Save(GatesDataGrid, ImageFormat.Gif, ImageFolder + "\\GatesDataGrid.gif");
                FormPrint.Save(CalibrationCheckGraph, ImageFormat.Gif, ImageFolder + "\\CalibrationCheckGraph.gif");
                FormPrint.Save(ZeroCurrentNoiseSmallCapGraph, ImageFormat.Gif, ImageFolder + "\\ZeroCurrentNoiseSmallCapGraph.gif");
                FormPrint.Save(ZeroCurrentNoiseBigCapGraph, ImageFormat.Gif, ImageFolder + "\\ZeroCurrentNoiseBigCapGraph.gif");
                FormPrint.Save(OffsetSmallCapGraph, ImageFormat.Gif, ImageFolder + "\\OffsetSmallCapGraph.gif");
                FormPrint.Save(OffsetBigCapGraph, ImageFormat.Gif, ImageFolder + "\\OffsetBigCapGraph.gif");
                FormPrint.Save(ExternalCalibrationSmallCapGraph, ImageFormat.Gif, ImageFolder + "\\ExternalCalibrationSmallCapGraph.gif");
                FormPrint.Save(ExternalCalibrationBigCapGraph, ImageFormat.Gif, ImageFolder + "\\ExternalCalibrationBigCapGraph.gif");
                FormPrint.Save(CrossTalkSmallCapGraph, ImageFormat.Gif, ImageFolder + "\\CrossTalkSmallCapGraph.gif");
                FormPrint.Save(CrossTalkBigCapGraph, ImageFormat.Gif, ImageFolder + "\\CrossTalkBigCapGraph.gif");
                // File.Copy throws if the logo already exists in the folder, and the catch then
                // reports a failed save.
                System.IO.File.Copy(Application.StartupPath + "\\ReportTemplates\\ptclogo.gif", ImageFolder + "\\ptclogo.gif");

                StreamReader ReportReader = new StreamReader(Application.StartupPath + "\\ReportTemplates\\I3200ReportTemplate.html");
                String ReportData = ReportReader.ReadToEnd();
                ReportReader.Close();

                // The logo reference is rewritten first, and then the template's image folder name
                // is replaced with the report's folder.
                ReportData = ReportData.Replace("ptclogo.gif", reportImageFile + "/ptclogo.gif");
                ReportData = ReportData.Replace("<title>I3200 Test Report</title>", "<title>I3200 Test Report - serial number: " + SerialNumberInput.Text + "</title>");
                ReportData = ReportData.Replace("I3200ReportTemplate_files", reportImageFile);
                // Template image slots are mapped to the captured files by slot number, not by
                // capture order. For example, slots 008 and 009 take the external calibration
                // graphs and slots 010 and 011 take the offset graphs. Slot 003 is filled only
                // when the high-voltage grid was captured.
                ReportData = ReportData.Replace("image001.gif", "ContinuityDataGrid.gif");
                ReportData = ReportData.Replace("image002.gif", "ActuatorDataGrid.gif");
                if (i3200.value.maxExternalHV != 0)
                    ReportData = ReportData.Replace("image003.gif", "HighVoltageDataGrid.gif");
                ReportData = ReportData.Replace("image004.gif", "GatesDataGrid.gif");
                ReportData = ReportData.Replace("image005.gif", "CalibrationCheckGraph.gif");
                ReportData = ReportData.Replace("image006.gif", "ZeroCurrentNoiseSmallCapGraph.gif");
                ReportData = ReportData.Replace("image007.gif", "ZeroCurrentNoiseBigCapGraph.gif");
                ReportData = ReportData.Replace("image008.gif", "ExternalCalibrationSmallCapGraph.gif");
                ReportData = ReportData.Replace("image009.gif", "ExternalCalibrationBigCapGraph.gif");
                ReportData = ReportData.Replace("image010.gif", "OffsetSmallCapGraph.gif");
                ReportData = ReportData.Replace("image011.gif", "OffsetBigCapGraph.gif");
                ReportData = ReportData.Replace("image012.gif", "CrossTalkSmallCapGraph.gif");
                ReportData = ReportData.Replace("image013.gif", "CrossTalkBigCapGraph.gif");

                // Keeps the text after the last backslash, so "a\b\proc.txt" gives "proc.txt".
                // With no backslash, LastIndexOf returns -1 and the whole string is kept.
                string FileName = ProcedureFilePath;
                FileName = FileName.Substring(1 + FileName.LastIndexOf('\\'));
                // The cast assumes the i3200 loop is a VALBEZALoop9Bit. Any other loop type
                // throws, which the catch reports as a failed save.
                VALBEZALoopController LoopController = ((VALBEZALoop9Bit)i3200.Loop).LoopController;
                // Fills the report's PUT_ placeholders with setup text and the version and serial
                // data of the loop controller, b10, m10 and i3200.
                ReportData = ReportData.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
                ReportData = ReportData.Replace("PUT_TEST_PROCEDURE", FileName);
                ReportData = ReportData.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
                ReportData = ReportData.Replace("PUT_DIAGNOSTIC_VERSION", PSIApp.DiagnosticVersion + " Tester: 2.0");
                ReportData = ReportData.Replace("PUT_A500_VERSION", "HW: " + LoopController.properties.versionHardware + " Device: " + LoopController.properties.versionPSI + " FPGA: " + LoopController.properties.versionFPGA + " SN: " + LoopController.SerialNumber());
                ReportData = ReportData.Replace("PUT_B10_VERSION", "HW: " + b10.HardwareVersion + " Device: " + b10.DeviceVersion + " FPGA: " + b10.FPGAVersion + " SN: " + b10.SerialNumber());
                ReportData = ReportData.Replace("PUT_M10_VERSION", "HW: " + m10.HardwareVersion + " Device: " + m10.DeviceVersion + " FPGA: " + m10.FPGAVersion + " SN: " + m10.SerialNumber());
                ReportData = ReportData.Replace("PUT_SERIAL", SerialNumberInput.Text);
                ReportData = ReportData.Replace("PUT_HARDWARE_VERSION", i3200.HardwareVersion);
                ReportData = ReportData.Replace("PUT_FPGA_VERSION", i3200.FPGAVersion);
                ReportData = ReportData.Replace("PUT_DEVICE_VERSION", i3200.DeviceVersion);
                // Warning is reused as a scratch value. Each section below resets it to FAIL and
                // sets it to PASS only when that section's pass flag is true.
                String Pass = "PASS", Fail = "FAIL", Warning = Fail;
                ReportData = ReportData.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));
                // Checkbox outcomes are written as PASSED or FAILED, while the test sections use
                // PASS or FAIL.
                ReportData = ReportData.Replace("PUT_VISUAL_INSPECTION_RESULT", (TestVisualInspection.Checked) ? "PASSED" : "FAILED");
                ReportData = ReportData.Replace("PUT_24HR_BURN_RESULT", (Test24HourBurnIn.Checked) ? "PASSED" : "FAILED");
                ReportData = ReportData.Replace("PUT_USB_RESULT", (TestUSB.Checked) ? "PASSED" : "FAILED");
                ReportData = ReportData.Replace("PUT_RS232_RESULT", (TestRS232.Checked) ? "PASSED" : "FAILED");
                Warning = Fail;
                if (ContinuityPass)
                    Warning = Pass;
                ReportData = ReportData.Replace("PUT_CONTINUITY_RESULT", Warning);
                Warning = Fail;
                if (ActuatorPass)
                    Warning = Pass;
                ReportData = ReportData.Replace("PUT_ACTUATOR_RESULT", Warning);
                // Without an external high-voltage maximum, the high-voltage result is N/A.
                // Otherwise it shows the tolerances with two decimals, so 0.5 prints as 0.50.
                if (i3200.value.maxExternalHV != 0)
                {
                    Warning = Fail;
                    if (HighVoltagePass)
                        Warning = Pass;
                    String HighVoltageResult = " (Internal=[Cmd={0:F2}+Pct={1:F2}] External=[Cmd={2:F2}+Pct={3:F2}])";
                    HighVoltageResult = string.Format(HighVoltageResult, new object[] { HV_Internal_CommandTolerance, HV_Internal_FullScaleTolerance, HV_External_CommandTolerance, HV_External_FullScaleTolerance });
                    ReportData = ReportData.Replace("PUT_HIGHVOLTAGE_RESULT", Warning + HighVoltageResult);
                }
                else
                {
                    ReportData = ReportData.Replace("PUT_HIGHVOLTAGE_RESULT", "N/A");
                }
                Warning = Fail;
                if (GatesPass)
                    Warning = Pass;
                ReportData = ReportData.Replace("PUT_GATES_RESULT", Warning);
                Warning = Fail;
                if (CalibrationCheckPass)
                    Warning = Pass;
                // F2 prints fixed two-decimal tolerances. The sections below use E2, so 1.5e-12
                // prints as 1.50E-012.
                String CalibrationResult = string.Format(" ({0:F2} to {1:F2})", CalibrationCheck_LowTolerance, CalibrationCheck_HighTolerance);
                ReportData = ReportData.Replace("PUT_CALIBRATION_CHECK_RESULT", Warning + CalibrationResult);
                Warning = Fail;
                if (OffsetPass)
                    Warning = Pass;
                String OffsetResult = string.Format(" (Small={0:E2} Big={1:E2})", Offset_SmallCap_Tolerance, Offset_BigCap_Tolerance);
                ReportData = ReportData.Replace("PUT_OFFSET_RESULT", Warning + OffsetResult);
                Warning = Fail;
                if (ExternalCalibrationPass)
                    Warning = Pass;
                String ExternalCalibrationResult = string.Format(" (Small={0:E2} Big={1:E2})", ExternalCalibration_SmallCap_Tolerance, ExternalCalibration_BigCap_Tolerance);
                ReportData = ReportData.Replace("PUT_EXTERNALCALIBRATION_RESULT", Warning + ExternalCalibrationResult);
                Warning = Fail;
                if (CrossTalkPass)
                    Warning = Pass;
                String CrossTalkResult = string.Format(" (Small={0:E2} Big={1:E2})", CrossTalk_SmallCap_Tolerance, CrossTalk_BigCap_Tolerance);
                ReportData = ReportData.Replace("PUT_CROSSTALK_RESULT", Warning + CrossTalkResult);
                Warning = Fail;
                if (ZeroCurrentNoisePass)
                    Warning = Pass;
                String ZeroCurrentNoiseResult = string.Format(" (NoiseSmall={0:E2} NoiseBig={1:E2} ZeroSmall={2:E2} ZeroBig={3:E2})", ZeroCurrentNoise_SmallCap_Tolerance, ZeroCurrentNoise_BigCap_Tolerance, ZeroCurrentAverage_SmallCap_Tolerance, ZeroCurrentAverage_BigCap_Tolerance);
                ReportData = ReportData.Replace("PUT_ZEROCURRENTNOISE_RESULT", Warning + ZeroCurrentNoiseResult);

                // reportFilePath is overwritten with the full path so that the success message
                // shows where the report went.
                string ReportPath = reportDirectory + "\\" + reportFilePath;
                reportFilePath = ReportPath;

                _reportPath = ReportPath;
                // This writer is opened without append, so an existing file at this path is
                // overwritten.
                StreamWriter ReportWriter = new StreamWriter(ReportPath);
                ReportWriter.Write(ReportData);
                ReportWriter.Close();

                MessageBox.Show(this, reportFilePath + " written successfully.", "Success");
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Could not save report.", "Error");
                return false;
            }
        }

        /// <summary>
        /// Adds nothing beyond the base behaviour.
        /// </summary>
        protected override void EnableControlButtons(bool enable)
        {
            base.EnableControlButtons(enable);
        }

        protected override bool Start()
        {
            // The checks run in order, and the first failure returns false with its message.
            // testRunning stops a second run from starting while one is active.
            if (!ValidateEnvironment())
                return false;

            if (m10 == null)
            {
                System.Windows.Forms.MessageBox.Show(this, "M10 object not initialized.", "Error");
                return false;
            }

            if (testRunning)
            {
                System.Windows.Forms.MessageBox.Show(this, "Test in progress.", "Error");
                return false;
            }

            if (!ValidateSetup())
            {
                System.Windows.Forms.MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                return false;
            }

            // Tab 0 turns green, the control buttons are disabled, the tabs and cancel flag are
            // reset and the parameters are reloaded, all before the worker thread starts.
            TabColors[0] = Color.Lime;
            EnableControlButtons(false);
            InitializeTabs();
            _Cancel = false;
            UpdateParameters();
            // Start returns right after starting the thread. A Thread created this way is a
            // foreground thread, so the process keeps running until Test ends.
            new Thread(Test).Start();
            return true;
        }

        private void ProcessTest(int test)
        {
            // The tab shows yellow while the test runs. TestFail turns it red and the run goes on.
            // Any other error keeps it yellow, is handled, and cancels the remaining tests.
            TabColors[test] = Color.Yellow;
            ChangeTab(test);
            TestErrors result = RunTest(test);
            switch (result)
            {
                case TestErrors.None:
                    TabColors[test] = Color.Lime;
                    break;
                case TestErrors.TestFail:
                    TabColors[test] = Color.Red;
                    break;
                default:
                    HandleTestErrors(result);
                    _Cancel = true;
                    break;
            }
            // The overall result is rebuilt after every test from all the section flags. High
            // voltage counts only when maxExternalHV is nonzero.
            TestPassed = ContinuityPass && ActuatorPass && GatesPass && CalibrationCheckPass && ZeroCurrentNoisePass && CrossTalkPass && OffsetPass && ExternalCalibrationPass;
            if (i3200.value.maxExternalHV != 0 && !HighVoltagePass)
            {
                TestPassed = false;
            }
            // ChangeTab is called again now that the tab's colour has been set from the result.
            ChangeTab(test);
        }

        private void Test()
        {
            // testRunning stays true until the end of this method, so Start refuses a new run
            // until then.
            testRunning = true;
            // Tests 1 to 9 run in order. Tab 9 stays shown once the loop ends.
            for (int test = 1; test < 10; test++)
            {
                // Tests run in order from 1 to 9, with a 2 s pause after each one unless it
                // cancelled the run. That includes a pause after test 9.
                ProcessTest(test);
                if (_Cancel)
                    break;
                Thread.Sleep(2000);
            }
            ChangeTab(9);
            EnableControlButtons(true);
            // FileButton is enabled on the UI thread only when the run wasn't cancelled. Runs with
            // failed tests still allow saving.
            BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(delegate { if (!_Cancel) FileButton.Enabled = true; }));
            testRunning = false;
        }

        private bool InitiateM10()
        {
            ResponseIn = false;
            ResponseError = 0;
            m10.Initiate(PSIMessagePriority.Standard);
            long StartMilliSeconds = HighResClock.TicksToMs(HighResClock.NowTicks);
            // Same wait pattern as the i3200 helpers, using the shared response fields.
            while ((!ResponseIn) && ((HighResClock.TicksToMs(HighResClock.NowTicks) - StartMilliSeconds) < (PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)))
            {
                Thread.Sleep(10);
            }
            return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }

        private void m10_DeviceIOIn(VALBEZA_M10Board.DeviceDataOut io)
        {
            // One-shot capture. Only the first packet that arrives after Collectm10IO is set is
            // stored. The flag is then cleared and m10IOCollected signals that the value is ready.
            if (Collectm10IO)
            {
                m10IOState = io;
                Collectm10IO = false;
                m10IOCollected = true;
            }
        }

        private void m10_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // The error code is stored before ResponseIn is set, so a poller that sees ResponseIn
            // true reads the code from this reply.
            ResponseError = errorCode;
            ResponseIn = true;
        }
    }
}
