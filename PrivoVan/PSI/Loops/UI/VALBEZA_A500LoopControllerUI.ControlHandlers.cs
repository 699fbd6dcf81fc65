/*
 * Drives the A500 controller form's scope, setup and gate-counter controls: it sends commands to
 * the controller through A500 and posts every control change to the UI thread with
 * BeginInvokeSafe. When a scope channel's parameters change,
 * VALBEZA_A500LoopControllerUI_ParametersChanged sends the matching assign or unassign command.
 * For an output it starts a worker thread running UploadWaveform, which polls reply flags that it
 * clears before each request and reports through SetOutputSuccess and SetChannelText. Run_TC
 * counts the assigned traces, sets up valbezaScope1 and starts RunThread, and SaveData writes
 * scopeData to a CSV file. Handlers return early while SettingValues is true, so code can set
 * controls without sending commands back to the controller.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Threading;

using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.UI.WindowsForms;
using PrivoVan.UI;
using NationalInstruments.UI;

namespace PrivoVan.PSI.Loops.UI
{
    public partial class VALBEZA_A500LoopControllerUI : VALBEZALoopUI
    {
        #region Gate-Counter
        /// <summary>
        /// Uploads the selected output waveform to the controller from a worker thread: assign the
        /// scope slot, then send the samples in segments of at most 50, each one confirmed by the
        /// coordinator. On timeout or too many rejected segments, the channel is unassigned and
        /// shown as UNASSIGNED. The slot and samples are the ones selected when the thread was
        /// started, so another channel changed meanwhile does not redirect the upload.
        /// </summary>
        private void UploadWaveform(byte selectedWaveformNumber, float[] selectedWaveform)
        {
            // A call made while another upload is still running returns at once, so that waveform
            // is dropped, not queued.
            if (inUploadWaveform) return;

            inUploadWaveform = true;
            // Cleared before the assign is sent, so the wait below can only end on a confirmation
            // that arrives after this request.
            scopeAssignOutputSuccess = false;

            //Assign waveform
            byte output = (scopeChannels[selectedWaveformNumber].channelCount > 1 ? (byte)255 : (byte)scopeChannels[selectedWaveformNumber].channel);
            // A channel with more than one sub-channel is assigned with output 255, and a single
            // one with its own channel number (channelCount 1, channel 3 gives 3). The true flag
            // marks an output assignment; ParametersChanged passes false for inputs.
            A500.ScopeAssignWaveform((byte)selectedWaveformNumber, (byte)scopeChannels[selectedWaveformNumber].loopNumber, (byte)scopeChannels[selectedWaveformNumber].address, output, true, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Normal);

            //Wait on coordinator
            long lastTickCount = PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks);
            // Polls in 1 ms sleeps for up to three MasterTimeout periods, measured in milliseconds
            // on HighResClock.
            while (!scopeAssignOutputSuccess && (PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks) - lastTickCount) < VALBEZALoop.MasterTimeout * 3)
            {
                Thread.Sleep(1);
            }
            if (!scopeAssignOutputSuccess)
            {
                // Runs on the worker thread, so the message box is posted to the UI thread.
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    MessageBox.Show(this, "Could not assign output.", "Error");
                }));
                //Error: Unassign and Update
                scopeChannels[selectedWaveformNumber].UnassignWaveform();
                scopeChannels[selectedWaveformNumber].TriggerUpdate();

                // The busy flag is cleared on every return path, or all later uploads would be
                // refused by the guard above.
                inUploadWaveform = false;
                return;
            }

            //Disable size field
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // Once an output exists, the sample count is locked, and ParametersChanged refuses
                // later outputs of a different length.
                ScopeNumberSamplesEdit.Enabled = false;
                _scopeOutputDefined = true;
            }));

            //Wave Data
            short totalDataWritten = 0;
            // Lengths and offsets are kept as short because the segment call takes them in that
            // type.
            short totalDataToBeWritten = (short)selectedWaveform.Length;
            short segmentSize = 50;
            int errorCount = 0;

            //Assign Number of samples
            if (totalDataToBeWritten != _scopeNumberSamples)
            {
                // The size command is sent only when the length differs from the last size sent,
                // and the size is recorded only once the command has gone out.
                if (A500 != null)
                {
                    A500.ScopeSetWaveformSize((uint)totalDataToBeWritten, PSIMessageConcurrency.Sequential, PSIMessagePriority.Normal);
                    _scopeNumberSamples = totalDataToBeWritten;
                }
            }

            while (totalDataWritten < totalDataToBeWritten)
            {
                // The last segment takes the remainder: 120 samples go as 50, 50 and 20 at offsets
                // 0, 50 and 100.
                short segmentLength = (short)Math.Min(segmentSize, totalDataToBeWritten - totalDataWritten);
                float[] waveSegment = new float[segmentLength];
                Array.Copy(selectedWaveform, totalDataWritten, waveSegment, 0, segmentLength);

                //Upload and wait on coordinator
                scopeUploadSuccess = false;
                // The In flag means a reply to this segment arrived, and the Success flag means
                // that reply accepted it; both are reset before each send.
                scopeUploadWaveformIn = false;

                A500.ScopeUploadWaveformSegment((byte)selectedWaveformNumber, totalDataWritten, segmentLength, waveSegment, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Normal);

                lastTickCount = PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks);
                while (!scopeUploadWaveformIn && (PrivoVan.HighResClock.TicksToMs(PrivoVan.HighResClock.NowTicks) - lastTickCount) < VALBEZALoop.MasterTimeout * 3)
                {
                    Thread.Sleep(1);
                }
                // No reply at all ends the upload at once, with the channel unassigned.
                if (!scopeUploadWaveformIn)
                {
                    //Error
                    SetOutputSuccess(false, (byte)selectedWaveformNumber);

                    inUploadWaveform = false;
                    return;
                }

                // Only an accepted segment advances the offset; a rejected one is sent again at
                // the same offset.
                if (scopeUploadSuccess)
                {
                    totalDataWritten += segmentLength;
                }
                else
                {
                    // errorCount is never reset, so it counts rejections over the whole upload,
                    // and the sixth one aborts it.
                    if (++errorCount > 5)
                    {
                        //Error 
                        SetOutputSuccess(false, (byte)selectedWaveformNumber);

                        inUploadWaveform = false;
                        return;
                    }
                }
                // Short pause between segments before the next send.
                Thread.Sleep(1);
            }

            // Reached only when every sample has been written and accepted.
            SetOutputSuccess(true, (byte)selectedWaveformNumber);
            inUploadWaveform = false;
        }
        /// <summary>
        /// Returns the number of traces, not channels: it sums channelCount over assigned Input and
        /// Output channels and skips clock and trigger channels. One 2-channel input plus one
        /// 1-channel output gives 3. The result is also stored in assignedWaveforms.
        /// </summary>
        private byte GetAssignedWaveforms()
        {
            byte retval = 0;
            for (int c = 0; c < scopeChannels.Length; c++)
            {
                if (scopeChannels[c].assigned && (scopeChannels[c].type == ScopeChannel.ChannelType.Input || scopeChannels[c].type == ScopeChannel.ChannelType.Output))
                {
                    retval += (byte)scopeChannels[c].channelCount;
                }
            }
            // Run_TC reads the assignedWaveforms field directly after calling this, so the stored
            // copy must stay in step with the returned value.
            assignedWaveforms = retval;
            return assignedWaveforms;
        }
        /// <summary>
        /// On failure, unassigns the channel and refreshes it before updating the label; on
        /// success, only the label changes, with assign set to success.
        /// </summary>
        private void SetOutputSuccess(bool success, byte index)
        {
            bool assign = success;
            if (!success)
            {
                //Error: Unassign and Update
                scopeChannels[index].UnassignWaveform();
                scopeChannels[index].TriggerUpdate();
                assign = false;
            }
            SetChannelText(success, index, assign);
        }
        /// <summary>
        /// The assign argument is replaced by the outcome: true on success, false on failure.
        /// Failure also clears the scope plot.
        /// </summary>
        private void SetInputSuccess(bool success, byte index, bool assign)
        {
            if (success)
            {
                assign = true;
            }
            else
            {
                //Error: Unassign and Update
                scopeChannels[index].UnassignWaveform();
                scopeChannels[index].TriggerUpdate();

                //Call from main thread to avoid deadlock
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    valbezaScope1.ClearData(true);
                }));

                assign = false;
            }
            SetChannelText(success, index, assign);
        }
        /// <summary>
        /// Re-entry flag for SetChannelText. It is held only while the UI changes are being posted,
        /// not while they run, and a call that arrives during that time is dropped.
        /// </summary>
        private bool _inchannelText = false;
        private void SetChannelText(bool success, byte index, bool assign)
        {
            if (_inchannelText) return;
            _inchannelText = true;

            // Three outcomes: success with assign shows the device label and turns the switch on;
            // success without assign shows UNASSIGNED and turns it off; failure also unlocks the
            // switch.
            if (success)
            {
                if (assign)
                {
                    BeginInvokeSafe(new MethodInvoker(delegate()
                    {
                        scopeSwitches[index].OnLabel = "Input ON";
                        scopeSwitches[index].OffLabel = "Input OFF";
                        // The label reads device(loop:address)-type, so loop 2 and address 5 give
                        // "(2:5)" between the device name and the type string.
                        switchLabels[index].Text = scopeChannels[index].device + "(" + scopeChannels[index].loopNumber + ":" + scopeChannels[index].address + ")-" + scopeChannels[index].typeString;
                        ((NationalInstruments.UI.WindowsForms.Boolean)scopeSwitches[index]).Value = true;
                    }));
                }
                else
                {
                    BeginInvokeSafe(new MethodInvoker(delegate()
                    {
                        switchLabels[index].Text = "UNASSIGNED";
                        ((NationalInstruments.UI.WindowsForms.Boolean)scopeSwitches[index]).Value = false;
                    }));
                }
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    switchLabels[index].Text = "UNASSIGNED";
                    scopeSwitches[index].Locked = false;
                    ((NationalInstruments.UI.WindowsForms.Boolean)scopeSwitches[index]).Value = false;
                }));
            }
            _inchannelText = false;
        }
        /// <summary>
        /// Records the chosen channel in selectedWaveformNumber, selectedInput and selectedAssign,
        /// then acts by channel type. Inputs get an assign command, outputs get a threaded upload,
        /// and clock and trigger channels get their digital command. An unassigned channel is
        /// unassigned on the controller and locally.
        /// </summary>
        private void VALBEZA_A500LoopControllerUI_ParametersChanged(int index)
        {
            selectedWaveformNumber = (byte)index;
            selectedInput = false;
            selectedAssign = scopeChannels[index].assigned;

            if (scopeChannels[index].assigned)
            {
                if (scopeChannels[index].type == ScopeChannel.ChannelType.Input)
                {
                    //Assign input waveform
                    selectedInput = true;

                    // selectedWaveformNumber was just set to index, so both name the same channel;
                    // 255 again stands for a multi-channel device.
                    byte output = (scopeChannels[index].channelCount > 1 ? (byte)255 : (byte)scopeChannels[selectedWaveformNumber].channel);
                    A500.ScopeAssignWaveform((byte)index, (byte)scopeChannels[index].loopNumber, (byte)scopeChannels[index].address, output, false, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Normal);
                }
                else if (scopeChannels[index].type == ScopeChannel.ChannelType.Output)
                {
                    if (scopeChannels[index].GetOutputWaveform() != null)
                    {
                        selectedWaveform = scopeChannels[index].GetOutputWaveformData();
                        //Is the number of samples the same?
                        if (_scopeOutputDefined &&
                            selectedWaveform.Length != _scopeNumberSamples)
                        {
                            // A length mismatch with the locked sample count unassigns the channel
                            // locally and returns before any command or scope display change.
                            scopeChannels[index].UnassignWaveform();
                            MessageBox.Show("Incompatible waveform size!");
                            return;
                        }
                        //Upload waveform
                        float[] waveform = selectedWaveform;
                        // The thread captures the local waveform array and index, so later changes
                        // to the selectedWaveform field do not redirect an upload already started.
                        UploadWaveformThread = new Thread(delegate() { UploadWaveform((byte)index, waveform); });
                        UploadWaveformThread.Start();
                    }
                }
                else if (scopeChannels[index].type == ScopeChannel.ChannelType.Clock)
                {
                    // Channel numbers are sent one-based (channel 0 goes as 1), with the scope
                    // slot index as the second argument.
                    A500.ScopeDigitalClock((byte)(scopeChannels[selectedWaveformNumber].channel + 1), index, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Normal);
                }
                else if (scopeChannels[index].type == ScopeChannel.ChannelType.Trigger)
                {
                    A500.ScopeDigitalTrigger((byte)(scopeChannels[selectedWaveformNumber].channel + 1), index, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Normal);
                }
            }
            else
            {
                // Unassigns on the controller first, then in the local channel state, then shows
                // UNASSIGNED with the switch unlocked.
                A500.ScopeUnassignWaveform((byte)index, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Normal);
                scopeChannels[index].UnassignWaveform();
                SetChannelText(false, (byte)index, false);
            }
            // Every path except the size-mismatch return updates the scope's channel visibility
            // from the assigned state.
            valbezaScope1.SetChannel(index, scopeChannels[index].assigned);
        }

        /// <summary>
        /// Fills the label and switch arrays in index order, so entry i is Switch{i}Label and
        /// ScopeSwitch{i}. The other methods index these arrays by channel number and rely on this
        /// fill having run.
        /// </summary>
        public void InitializeScopeLabels()
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                switchLabels[0] = Switch0Label;
                switchLabels[1] = Switch1Label;
                switchLabels[2] = Switch2Label;
                switchLabels[3] = Switch3Label;
                switchLabels[4] = Switch4Label;
                switchLabels[5] = Switch5Label;
                switchLabels[6] = Switch6Label;
                switchLabels[7] = Switch7Label;
                switchLabels[8] = Switch8Label;
                switchLabels[9] = Switch9Label;
                scopeSwitches[0] = ScopeSwitch0;
                scopeSwitches[1] = ScopeSwitch1;
                scopeSwitches[2] = ScopeSwitch2;
                scopeSwitches[3] = ScopeSwitch3;
                scopeSwitches[4] = ScopeSwitch4;
                scopeSwitches[5] = ScopeSwitch5;
                scopeSwitches[6] = ScopeSwitch6;
                scopeSwitches[7] = ScopeSwitch7;
                scopeSwitches[8] = ScopeSwitch8;
                scopeSwitches[9] = ScopeSwitch9;

                for (int i = 0; i < switchLabels.Length; i++)
                {
                    switchLabels[i].Text = "UNASSIGNED";
                }
            }));
        }
        #endregion
        /// <summary>
        /// Lights the state lamp of the controller state byte (StateLEDs are in state order) on the
        /// UI thread.
        /// </summary>
        protected override void UpdateState(byte state)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // A state at or beyond StateLEDs.Length leaves every lamp off.
                for (int i = 0; i < StateLEDs.Length; i++)
                {
                    StateLEDs[i].Value = (i == state);
                }
            }));
        }

        #region Setup Tab
        private void FileUploadActive(bool active)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // Upload and boot are disabled while a code upload runs.
                UploadCodeButton.Enabled = !active;
                BootButton.Enabled = !active;
                // The progress bar and its label show only during an upload.
                FileUploadProgressBar.Visible = active;
                FileUploadProgressLabel.Visible = active;
            }));
        }
        /// <summary>
        /// Same pattern as FileUploadActive, for the FPGA upload controls.
        /// </summary>
        private void FpgaUploadActive(bool active)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                UploadFpgaButton.Enabled = !active;
                UploadFpgaProgressBar.Visible = active;
                FpgaUploadProgressLabel.Visible = active;
            }));
        }
        private void SetFileUploadProgress(int percent)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // 42 shows as "42% complete"; the value must lie within the progress bar's range.
                FileUploadProgressBar.Value = percent;
                FileUploadProgressLabel.Text = percent.ToString() + "% complete";
            }));
        }
        private void SetFileUploadText(string text)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                FileUploadProgressLabel.Text = text;
            }));
        }
        /// <summary>
        /// Reads the chosen file one byte at a time until EndOfStreamException marks the end, then
        /// sends the whole image in one UploadCode call.
        /// </summary>
        private void UploadCodeButton_Click(object sender, EventArgs e)
        {
            //Load bytes
            if (BinFileDialog.ShowDialog() == DialogResult.OK)
            {
                List<byte> file = new List<byte>();
                FileStream fStream = File.OpenRead(BinFileDialog.FileName);
                BinaryReader reader = new BinaryReader(fStream);
                try
                {
                    while (true)
                    {
                        file.Add(reader.ReadByte());
                    }
                }
                catch (EndOfStreamException)
                {
                    //Done reading file
                }
                reader.Close();
                fStream.Close();
                A500.UploadCode(file.ToArray());
            }
        }
        private void BootButton_Click(object sender, EventArgs e)
        {
            // Boots the application with argument 0, queued sequentially.
            A500.BootApplication(0, PSIMessageConcurrency.Sequential, PSIMessagePriority.Normal);
        }
        #endregion
        #region Scope Tab
        /// <summary>
        /// Shared handler for the scope switches: the channel index is parsed from the switch's
        /// AccessibleDescription, so that text must be its number. A maximized form is restored
        /// first.
        /// </summary>
        private void ScopeSwitch0_StateChanged(object sender, ActionEventArgs e)
        {
            //Turn off fullscreen
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            int index = Convert.ToInt32(((NationalInstruments.UI.WindowsForms.Switch)sender).AccessibleDescription);
            scopeChannels[index].ShowScopeChannel();
        }
        private void WaveformEditButton_Click(object sender, EventArgs e)
        {
            waveFormEdit.Show();
        }
        private void EnableScopeChannels(bool enable)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                foreach (NationalInstruments.UI.WindowsForms.Switch s in scopeSwitches)
                {
                    s.Enabled = enable;
                }
            }));
        }
        private void AcquisitionStatusVisible(bool visible)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                AcquisitionStatusPanel.Visible = visible;
            }));
        }
        private void AcquistionStatusWaveformNumber(int number)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                WaveformAcquisitionLabel.Text = number.ToString();
            }));
        }
        private void AcquistionStatusState(bool acquiring)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                // The label shows "Acquiring" while acquiring, and otherwise a prefix that
                // WaveformAcquisitionLabel completes with the number.
                AcquistionStatusLabel.Text = acquiring ? "Acquiring" : "Retrieving Waveform #";
            }));
        }
        private void AcquistionStatusProgressBar(int progress)
        {
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                AcquistionStatusProgress.Value = progress;
            }));
        }
        private void RunStopSwitch_StateChanged(object sender, ActionEventArgs e)
        {
            //Calculate number of seconds the acquisition will take
            double tb = ScopeSampleRateMaxCheck.Checked ? 300D : ScopeSampleRateEdit.Value;
            // tb is 300 when maximum rate is checked. The estimate is samples × tb × 0.001 + 100,
            // so 1000 samples at tb 50 give 50 + 100 = 150.
            _acquistionTimeEstimate = (int)((double)ScopeNumberSamplesEdit.Value * tb * 0.001) + 100;

            // Run_TC reads RunStopSwitch itself; run is set from the switch afterwards, which
            // leaves it false if Run_TC turned the switch back off.
            Run_TC();
            run = RunStopSwitch.Value;
        }
        /// <summary>
        /// Starts or stops acquisition from RunStopSwitch. Starting needs at least one assigned
        /// input or output trace, or an error is shown and both run switches are turned off.
        /// </summary>
        private void Run_TC()
        {
            if (RunStopSwitch.Value)
            {
                valbezaScope1.ClearData(true);
                GetAssignedWaveforms();
                // assignedWaveforms was refreshed by the call just above.
                if (assignedWaveforms > 0)
                {
                    FileDataButton.Enabled = !RunStopSwitch.Value;
                    int numAssigned = GetAssignedWaveforms();
                    valbezaScope1.Initialize(assignedWaveforms, PlotMode.Stack);
                    valbezaScope1.SetPlotXCount(assignedWaveforms);
                    // The plot range is fixed at ±32768 for every trace.
                    valbezaScope1.SetRange(-1 * 32768.0D, 32768.0D);
                    double[] fullScales = new double[GetAssignedWaveforms()];
                    // Walks the channels in the same order and with the same filter as
                    // GetAssignedWaveforms, so fullScales entry i matches trace i. Each
                    // sub-channel of a device gets the full scale of its base channel number; a
                    // 2-channel device on channel 0 fills two entries with GetFullScale(0).
                    for (int i = 0, c = 0; c < scopeChannels.Length; c++)
                    {
                        if (scopeChannels[c].assigned && (scopeChannels[c].type == ScopeChannel.ChannelType.Input || scopeChannels[c].type == ScopeChannel.ChannelType.Output))
                        {
                            for (int n = scopeChannels[c].channelCount, j = 0; j < n; j++, i++)
                            {
                                fullScales[i] = scopeChannels[c].GetFullScale((byte)(scopeChannels[c].channel));
                            }
                        }
                    }
                    valbezaScope1.SetFullScaleValues(fullScales);
                    valbezaScope1.displayMode = valbezaScope.DisplayMode.DispatchedInvoke;
                    // singleShot is taken from the Once check when acquisition starts, so changing
                    // Once during a run has no effect here.
                    singleShot = Once.Checked;
                    runningTime = 1;
                    RunThread = new Thread(RunLoop);
                    run = true;
                    RunThread.Start();
                }
                else
                {
                    valbezaForm.displayException(new valbezaException("No waveforms assigned!"));
                    RunStopSwitch.Value = TC_Acquire.Value = false;
                }
            }
            else
            {
                FileDataButton.Enabled = !RunStopSwitch.Value;
                // Stopping re-enables the channel switches and file saving, and clears acquiring
                // and run.
                EnableScopeChannels(!RunStopSwitch.Value);
                acquiring = false;
                run = false;
            }
        }

        /// <summary>
        /// The rate edit is usable only when maximum rate is off; the time base is not sent while
        /// SettingValues is set.
        /// </summary>
        private void ScopeSampleRateMaxCheck_CheckedChanged(object sender, EventArgs e)
        {
            ScopeSampleRateEdit.Enabled = !ScopeSampleRateMaxCheck.Checked;
            if (SettingValues) return;

            SetA500ScopeTimeBase(PSIMessageConcurrency.Sequential, PSIMessagePriority.Normal);
        }
        /// <summary>
        /// Sends 0 when maximum rate is checked, otherwise the edit value cast to short.
        /// </summary>
        private void SetA500ScopeTimeBase(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            if (A500 != null)
            {
                if (ScopeSampleRateMaxCheck.Checked)
                {
                    A500.SetScopeTimeBase(0, background, priority);
                }
                else
                {
                    A500.SetScopeTimeBase((short)ScopeSampleRateEdit.Value, background, priority);
                }
            }
        }
        private void ScopeSampleRateEdit_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues) return;

            SetA500ScopeTimeBase(PSIMessageConcurrency.Sequential, PSIMessagePriority.Normal);
        }

        private void ScopeSamplingRateEditCheck_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void FileDataButton_Click(object sender, EventArgs e)
        {
            if (SaveScopeFileDialog.ShowDialog() == DialogResult.OK)
            {
                SaveData(SaveScopeFileDialog.FileName);
            }
        }
        /// <summary>
        /// Writes scopeData as CSV: a date and time line, sample time and count lines, two header
        /// rows, then one row per sample with its acquisition time followed by every trace value.
        /// Lines end in CR LF.
        /// </summary>
        private void SaveData(string path)
        {
            string header1 = "Time,";
            string header2 = "(s),";
            List<float[]> waveforms = new List<float[]>();
            //Find waveforms
            for (int i = 0; i < scopeChannels.Length; i++)
            {
                // Only inputs and outputs have data columns (clock and trigger channels add no
                // waveform), and an output is one trace, as RunLoop stores them in scopeData.
                if (scopeChannels[i].assigned && (scopeChannels[i].type == ScopeChannel.ChannelType.Input || scopeChannels[i].type == ScopeChannel.ChannelType.Output))
                {
                    // An output always counts as one column, so only multi-channel inputs take the
                    // per-sub-channel branch.
                    byte numChannels = (scopeChannels[i].type == ScopeChannel.ChannelType.Input) ? scopeChannels[i].channelCount : (byte)1;
                    // Multi-channel inputs are headed CH1 to CHn; a single channel uses its own
                    // number plus one, so channel 2 is headed "CH3".
                    if (numChannels > 1)
                    {
                        for (int j = 0; j < numChannels; j++)
                        {
                            header1 += scopeChannels[i].device + "(" + scopeChannels[i].loopNumber
                                   + ":" + scopeChannels[i].address + "),";
                            header2 += "CH" + (j + 1) + scopeChannels[i].typeString + ",";

                            if (scopeChannels[i].type == ScopeChannel.ChannelType.Input)
                            {
                                waveforms.Add(scopeChannels[i].GetInputWaveformData());
                            }
                            else if (scopeChannels[i].type == ScopeChannel.ChannelType.Output)
                            {
                                waveforms.Add(scopeChannels[i].GetOutputWaveformData());
                            }
                        }
                    }
                    else
                    {
                        header1 += scopeChannels[i].device + "(" + scopeChannels[i].loopNumber
                               + ":" + scopeChannels[i].address + "),";
                        header2 += "CH" + (scopeChannels[i].channel + 1) + scopeChannels[i].typeString + ",";

                        if (scopeChannels[i].type == ScopeChannel.ChannelType.Input)
                        {
                            waveforms.Add(scopeChannels[i].GetInputWaveformData());
                        }
                        else if (scopeChannels[i].type == ScopeChannel.ChannelType.Output)
                        {
                            waveforms.Add(scopeChannels[i].GetOutputWaveformData());
                        }
                    }
                }
            }

            // With no acquired traces nothing is written and an error is shown instead.
            if (scopeData.Count > 0)
            {
                StreamWriter w;
                string headerC1;
                string headerC2;
                try
                {
                    //Write file
                    w = new StreamWriter(path);
                    // The trailing commas left by the header loop are removed before writing.
                    headerC1 = header1.TrimEnd(',');
                    headerC2 = header2.TrimEnd(',');
                    string cols = DateTime.Now.ToLongDateString()
                                    + " " + DateTime.Now.ToLongTimeString() + "\r\n\r\n";
                    cols += "Sample Time," + WaveformEditor.SampleTime + "\r\n";
                    cols += "Sample Count," + WaveformEditor.NumSamples + "\r\n\r\n";
                    cols += headerC1 + "\r\n";
                    cols += headerC2 + "\r\n";
                    w.Write(cols);
                    
                    // The row count comes from the first trace; every other trace and
                    // scopeAcquisitionTime are read at the same indexes, and any exception is
                    // reported as a write failure.
                    for (int timeIndex = 0; timeIndex < scopeData[0].Length; timeIndex++)
                    {
                        cols = scopeAcquisitionTime[timeIndex].ToString() + ",";
                        for (int waveIndex = 0; waveIndex < scopeData.Count; waveIndex++)
                        {
                            cols += scopeData[waveIndex][timeIndex].ToString() + ",";
                        }
                        cols = cols.TrimEnd(',');
                        cols += "\r\n";
                        w.Write(cols);
                        
                    }
                    w.Close();
                }
                catch
                {
                    BeginInvokeSafe(new MethodInvoker(delegate()
                    {
                        MessageBox.Show(this, "Could not write to file.", "Error");
                    }));
                    return;
                }
            }
            else
            {
                BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    MessageBox.Show(this, "No data exists.", "Error");
                }));
            }
        }
        #endregion
        #region Gate-Counter
        /// <summary>
        /// Each gate check change sends all four gate configurations, unless SettingValues is set.
        /// </summary>
        private void GCCounter_ConfigChanged(object sender, EventArgs e)
        {
            if (SettingValues) return;

            A500.SetGateConfiguration(PackageGCCOnfiguration(), PSIMessageConcurrency.Sequential, PSIMessagePriority.Normal);
        }
        /// <summary>
        /// Builds the four gates' inputs (counter, fibers 1 to 5) from the gate checks. The fill is
        /// posted to the UI thread and not awaited, so the returned array may still hold default
        /// values when it is sent.
        /// </summary>
        private VALBEZA_A500LoopController.GateConfiguration[] PackageGCCOnfiguration()
        {
            VALBEZA_A500LoopController.GateConfiguration[] config = new VALBEZA_A500LoopController.GateConfiguration[4];
            BeginInvokeSafe(new MethodInvoker(delegate()
            {
                for (int i = 0; i < 4; i++)
                {
                    // Each gate has six inputs, and GCConfigControls[i][j] is gate i, input j.
                    config[i].inputs = new bool[6];
                    for (int j = 0; j < 6; j++)
                    {
                        config[i].inputs[j] = GCConfigControls[i][j].Checked;
                    }
                }
            }));
            return config;
        }
        /// <summary>
        /// Records the selected tab in TabIndex and acts on the tab caption: Gate-Counter requests
        /// the gate output at high priority, and Setup sets _setupPage. Any other tab leaves
        /// _setupPage false.
        /// </summary>
        protected override void PagesTabControl_Click(object sender, EventArgs e)
        {
            base.PagesTabControl_Click(sender, e);
            TabIndex = PagesTabControl.SelectedIndex;
            _setupPage = false;
            switch (PagesTabControl.SelectedTab.Text)
            {
                case "Gate-Counter":
                        A500.GetGCOutput(PSIMessageConcurrency.Concurrent, PSIMessagePriority.High);
                    break;
                case "Setup":
                    _setupPage = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Starts the scaler for the number of cycles set in CycleNumberEdit.
        /// </summary>
        private void GCInitiateButton_Click(object sender, EventArgs e)
        {
            A500.InitiateScaler((uint)CycleNumberEdit.Value, PSIMessageConcurrency.Sequential, PSIMessagePriority.Normal);
        }
        private void GCAbortButton_Click(object sender, EventArgs e)
        {
            A500.AbortScaler(PSIMessageConcurrency.Sequential, PSIMessagePriority.Normal);
            // After the abort is sent, gcStopReading is set to stop reading scaler output.
            gcStopReading = true;
        }
        /// <summary>
        /// Builds and sends the scaler settings. Combo indexes 0, 1 and 2 map to sources 1, 3 and
        /// 5, and any other index sends 0. The edge flag is true when rising is not checked.
        /// </summary>
        private void SetGCConfiguration()
        {
            UInt32 trigPts;
            trigPts=(UInt32)TriggerPointsInput.Value;

            byte source = 0;
            switch (TriggerSourceCombo.SelectedIndex)
            {
                case 0:
                    source = 1;
                    break;
                case 1:
                    source = 3;
                    break;
                case 2:
                    source = 5;
                    break;
                default:
                    break;
            }

            float intperiod = 0;
            string temp = IntegrationPeriodCombo.Text;
            try
            {
                // Text containing "s" is a preset item and uses its AddValue value; other text is
                // parsed as a number. A null selected item or unparsable text lands in the catch.
                if (IntegrationPeriodCombo.Text.IndexOf("s")>=0)
                {
                    intperiod = (float)((AddValue)IntegrationPeriodCombo.SelectedItem).Value;
                }
                else
                {
                    intperiod = Convert.ToSingle(IntegrationPeriodCombo.Text);
                }
                // The period is rewritten in E3 form (0.5 becomes 5.000E-001 with a period
                // separator) while SettingValues is set, so the text change does not send again.
                SettingValues = true;
                IntegrationPeriodCombo.Text = String.Format("{0:E3}", intperiod);
                SettingValues = false;
            }
            catch (Exception ex)
            {
                valbezaForm.displayException(new valbezaException("Error formatting number", ex));
                // On failure the previous text is restored under SettingValues and nothing is
                // sent.
                SettingValues = true;
                IntegrationPeriodCombo.Text = temp;
                SettingValues = false;
                return;
            }


            bool edge = !RisingEdgeRadioButton.Checked;

            A500.SetScalerConfiguration(trigPts, intperiod, source, edge, PSIMessageConcurrency.Sequential, PSIMessagePriority.Normal);
        }
        /// <summary>
        /// valid comes from the trigger points control; invalid input shows an error and sends
        /// nothing.
        /// </summary>
        private void TriggerPointsInput_UserChangeEvent(bool valid)
        {
            if (SettingValues) return;

            if (valid)
            {
                SetGCConfiguration();
            }
            else
            {
                valbezaForm.displayException(new valbezaException("Error formatting number"));
            }

        }
        private void TriggerSourceCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SettingValues) return;

            SetGCConfiguration();
        }
        private void IntegrationPeriodCombo_UserChangeEvent()
        {
            if (SettingValues) return;

            SetGCConfiguration();
        }

        private void RisingEdgeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (SettingValues) return;
            // Sends only while the falling button is checked; the edge value itself is read from
            // RisingEdgeRadioButton inside SetGCConfiguration.
            if (!FallingEdgeRadioButton.Checked) return;

            SetGCConfiguration();
        }

        private void FallingEdgeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (SettingValues) return;
            // Mirror of the rising handler: sends only while the rising button is checked.
            if (!RisingEdgeRadioButton.Checked) return;

            SetGCConfiguration();
        }
        #endregion
        #region Scale
        private void valbezaScope1_Load(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Sets the trigger points control to its infinite setting.
        /// </summary>
        private void TriggerPointsInfiniteButton_Click(object sender, EventArgs e)
        {
            TriggerPointsInput.SetInfinite();
        }
        #region Counter & Rate Tab
        private void GCRateCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the rate view clears the gate-counter plot so counts and rates are not
            // mixed.
            GateCounterPlot.ClearData(true);
        }
        #endregion
        /// <summary>
        /// Applies the three full-scale edits to their plot axes. A value of zero or less is
        /// clamped to 0.01, and each y axis is fixed from −10% to +100% of its full scale (2 gives
        /// −0.2 to 2). The x axes auto-scale exactly.
        /// </summary>
        private void SetFullScales()
        {
            if (!SettingValues)
            {
                // SettingValues is set while the clamped values are written, so handlers do not
                // run again; any exception is swallowed.
                SettingValues = true;
                try
                {
                    if (FullScaleF3200Y.Value <= 0)
                    {
                        FullScaleF3200Y.Value = 0.01;
                    }
                    if (FullScaleF3200X.Value <= 0)
                    {
                        FullScaleF3200X.Value = 0.01;
                    }
                    if (FullScaleF100X.Value <= 0)
                    {
                        FullScaleF100X.Value = 0.01;
                    }

                    yAxisF3200Y.Mode = AxisMode.Fixed;
                    xAxisF3200Y.Mode = AxisMode.AutoScaleExact;
                    yAxisF3200Y.Range = new NationalInstruments.UI.Range(-0.1 * FullScaleF3200Y.Value,FullScaleF3200Y.Value);
                    yAxisF3200X.Mode = AxisMode.Fixed;
                    xAxisF3200X.Mode = AxisMode.AutoScaleExact;
                    yAxisF3200X.Range = new NationalInstruments.UI.Range(-0.1 * FullScaleF3200X.Value, FullScaleF3200X.Value);
                    yAxisF100X.Mode = AxisMode.Fixed;
                    xAxisF100X.Mode = AxisMode.AutoScaleExact;
                    yAxisF100X.Range = new NationalInstruments.UI.Range(-0.1 * FullScaleF100X.Value, FullScaleF100X.Value);
                }
                catch
                {
                }
                // Reset after the try, so the flag is cleared even when an axis update throws.
                SettingValues = false;
            }
        }
    }
}
