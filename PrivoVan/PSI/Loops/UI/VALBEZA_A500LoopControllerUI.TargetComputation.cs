/*
 * Computes a profile from scope data. CalculateTC reads diameters and pitch from an ini file
 * beside the executable, checks the scope setup, and turns the B10 position counts into
 * millimetres. It then integrates the F100 channel and 32 F3200 channels over position, and queues
 * totals and plots to the UI thread. A rising edge on B10 digital input 7 sets _tcAutoStartEnabled
 * while auto start is on, and DoTCStart clears it when it switches acquisition on. The remaining
 * handlers manage FPGA upload progress and the scope sample count kept in _scopeNumberSamples.
 */
using System;
using System.Windows.Forms;


using PrivoVan.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;

using PrivoVan;

namespace PrivoVan.PSI.Loops.UI
{
    /// <summary>
    /// Summary description for VALBEZA_A500LoopControllerUI.
    /// </summary>
    public partial class VALBEZA_A500LoopControllerUI : VALBEZALoopUI
    {
        /// <summary>
        /// Each check that fails shows a message through InvokeSafe and returns before any total or
        /// plot is changed, so earlier results stay on screen.
        /// </summary>
        private void CalculateTC()
        {
            if (LoadConstants() == false)
            {
                this.InvokeSafe(delegate() { MessageBox.Show("Constant file <tc_profile.ini> not found"); });
                return;
            }

            if (_f100Diameter <= 0 || _f3200Diameter <= 0 || _pitch <= 0)
            {
                this.InvokeSafe(delegate() { MessageBox.Show("INVALID CONSTANT"); });
                return;
            }

            CircularBuffer<double>[] scopeData = valbezaScope1.Data;
            // The 35 buffers are one F100 buffer, 32 F3200 buffers and two B10 buffers, which
            // matches the block widths given out below.
            if (scopeData == null || scopeData.Length != 35)
            {
                this.InvokeSafe(delegate() { MessageBox.Show("SCOPE DATA NOT AVAILABLE"); });
                return;
            }

            if (scopeChannels[0].device == null || scopeChannels[1].device == null || scopeChannels[2].device == null)
            {
                this.InvokeSafe(delegate() { MessageBox.Show("INVALID SCOPE SETUP"); });
                return;
            }

            // Each of the three scope channel slots takes the next block of buffers in slot order:
            // F100 takes 1, F3200 takes 32 and B10 takes 2. For example, slots B10, F100, F3200
            // give nB10 = 0, nF100 = 2 and nF3200 = 3, ending at ch = 35.
            int nF100 = -1, nF3200 = -1, nB10 = -1, ch = 0;
            for (int c = 0; c < 3; ++c)
            {
                if (scopeChannels[c].device == "F100")
                {
                    nF100 = ch;
                    ch++;
                }
                if (scopeChannels[c].device == "F3200")
                {
                    nF3200 = ch;
                    ch += 32;
                }

                if (scopeChannels[c].device == "B10")
                {
                    nB10 = ch;
                    ch += 2;
                }
            }

            // A device that is missing, or a slot that repeats another device, leaves at least one
            // index at -1.
            if (nF100 == -1 || nF3200 == -1 || nB10 == -1)
            {
                this.InvokeSafe(delegate() { MessageBox.Show("INVALID SCOPE SETUP"); });
                return;
            }

            // The count comes from buffer 0 only, so every other buffer indexed with it must hold
            // at least as many samples.
            int dataSize = scopeData[0].Count;
            double[] b10Data = new double[dataSize];

            int i;
            // Only the first of the two B10 buffers is used. Its counts are divided by
            // _countsPerMM to give the positions that every integral and X plot uses.
            for (i = 0; i < dataSize; ++i)
                b10Data[i] = scopeData[nB10][i] / _countsPerMM;

            // This writes into the scope buffer itself, so both the F100 integral and the F100
            // plot use sample 1's value at the first position.
            scopeData[nF100][0] = scopeData[nF100][1];
            // F100 values are used unscaled, and the result is multiplied by 1/diameter. A
            // diameter of 2 halves the integral.
            double f100Sum = CalculateTCOne(scopeData[nF100], b10Data, 1, 1 / _f100Diameter);
            double multiplier = 0.5 * _f3200Diameter;
            // The multiplier is 1/(π r²), with r half the F3200 diameter. A diameter of 2 gives r
            // = 1 and a multiplier of about 0.318.
            multiplier = 1 / (Math.PI * multiplier * multiplier);
            double[] f3200Sum = new double[32];
            for (int b = 0; b < 32; ++b)
                f3200Sum[b] = CalculateTCOne(scopeData[nF3200 + b], b10Data, multiplier, _pitch);

            // The F3200 total is the plain sum of the 32 per-channel integrals, and the array
            // itself becomes the Y profile.
            double f3200SumAll = 0;
            for (int b = 0; b < 32; b++)
                f3200SumAll += f3200Sum[b];

            double f3200ProfileRange = FullScaleF3200Y.Value;
            double f3200ProfileBaseline = FullScaleF3200X.Value;
            double f100ProfileBaseline = FullScaleF100X.Value;

            // UI controls are updated only inside queued BeginInvokeSafe delegates, never directly
            // from this method.
            this.BeginInvokeSafe(delegate()
            {
                TotalF100.Value = f100Sum;
                TotalF3200.Value = f3200SumAll;
                YProfilePlot.PlotY(f3200Sum);
            });

            for (i = 0; i < 32; ++i)
            {
                // Copying the loop variable gives each queued delegate its own channel. Capturing
                // i would let a delegate that runs after the loop read 32 and index past the
                // plots. The fresh data array also keeps each plot's samples apart from any later
                // change to the buffer.
                int index = i;
                double[] data = new double[dataSize];
                for (int b = 0; b < dataSize; ++b)
                    data[b] = scopeData[nF3200 + index][b];
                this.BeginInvokeSafe(delegate()
                {
                    XProfileF3200Plot.Plots[index].PlotXY(b10Data, data);
                });
            }

            double[] single = new double[dataSize];
            for (int b = 0; b < dataSize; ++b)
                single[b] = scopeData[nF100][b];
            this.BeginInvokeSafe(delegate()
            {
                XProfileF100Plot.Plots[0].PlotXY(b10Data, single);
            });
        }

        /// <summary>
        /// Trapezoid rule: for each pair of neighbouring samples, the mean of the two scaled values
        /// is multiplied by the absolute position step, and the total is multiplied by pitch. For
        /// example, data [2, 4], positions [0, 0.5], factor 1 and pitch 1 give (2+4)/2·0.5 = 1.5.
        /// Because the step is absolute, backward motion adds area as well. Fewer than two samples
        /// gives 0, and position needs at least data.Count entries.
        /// </summary>
        private double CalculateTCOne(System.Collections.Generic.IList<double> data, double[] position, double factor, double pitch)
        {
            double total = 0;
            for (int i = 1; i < data.Count; i++)
            {
                double value0 = data[i - 1] * factor;
                double value1 = data[i] * factor;
                total += (value0 + value1) / 2 * Math.Abs(position[i] - position[i - 1]);
            }
            return total * pitch;
        }

        /// <summary>
        /// Any exception, such as a missing file or a value that cannot be converted, returns
        /// false. Fields read before the failure keep their new values.
        /// </summary>
        private bool LoadConstants()
        {
            try
            {
                IniFile ini = new IniFile(Application.StartupPath + @"\tc_profile.ini");
                _f100Diameter = Convert.ToDouble(ini.IniReadValue("Dimensions", "DiameterF100"));
                _f3200Diameter = Convert.ToDouble(ini.IniReadValue("Dimensions", "DiameterF3200"));
                _countsPerMM = Convert.ToDouble(ini.IniReadValue("Dimensions", "CountsPerMM"));
                _pitch = Convert.ToDouble(ini.IniReadValue("Dimensions", "Pitch"));
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void TC_Acquire_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            // Only switching Acquire on starts a TC run; RunLoop clears the flag once it has
            // computed the profiles.
            if (TC_Acquire.Value)
            {
                _tcStarted = true;
            }
            RunStopSwitch.Value = TC_Acquire.Value;
        }

        private void AutoStart_TC_Click(object sender, System.EventArgs e)
        {
            // The handler is always removed before it may be added, so repeated toggles never
            // attach it twice; removing a handler that is not attached does nothing.
            _tcAutoStart = !_tcAutoStart;
            // The first B10 board's inputs drive auto start while it is on: its handler is
            // attached when auto start is switched on and detached when it is switched off. With no
            // B10 board, nothing can trigger.
            VALBEZABoard[] boards = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_B10);
            if (boards != null)
            {
                ((VALBEZA_B10Board)boards[0]).DeviceIOIn -= new VALBEZA_B10Board.DeviceIOInDelegate(B10Trigger);
                if (_tcAutoStart == true)
                {
                    ((VALBEZA_B10Board)boards[0]).DeviceIOIn += new VALBEZA_B10Board.DeviceIOInDelegate(B10Trigger);
                }
            }
            // Switching on clears both flags, so a level that is already high cannot start a run:
            // a low must be seen first.
            if (_tcAutoStart == true)
            {
                _tcAutoStartEnabled = false;
                _tcAutoStartLow = false;
            }
            AutoStart_TC.Checked = _tcAutoStart;
        }

        /// <summary>
        /// Edge detection on digIn[7]: a low sets _tcAutoStartLow, and the next high turns that
        /// into _tcAutoStartEnabled. This gives one enable for each low-to-high transition, and the
        /// flag stays set until DoTCStart clears it. While auto start is off, both flags are held
        /// false.
        /// </summary>
        public void B10Trigger(VALBEZA_B10Board.DeviceDataOut io)
        {
            if (_tcAutoStart == true)
            {
                if (io.digIn[7] == true)
                {
                    if (_tcAutoStartLow == true)
                    {
                        _tcAutoStartEnabled = true;
                        _tcAutoStartLow = false;
                    }
                }
                else
                {
                    _tcAutoStartLow = true;
                }
            }
            else
            {
                _tcAutoStartEnabled = false;
                _tcAutoStartLow = false;
            }
        }

        /// <summary>
        /// All three full-scale controls share SetFullScales, so a change to any one of them
        /// reapplies every scale.
        /// </summary>
        private void FullScaleF3200Y_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            SetFullScales();
        }

        private void FullScaleF3200X_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            SetFullScales();
        }

        private void FullScaleF100X_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            SetFullScales();
        }

        private void InitiateDevicesButton_Click(object sender, System.EventArgs e)
        {
            loop.InitiateDevices();
        }

        private void RunCounters_CheckedChanged(object sender, System.EventArgs e)
        {
            _runCounters = RunCounters.Checked;
        }

        protected void AllowFpgaLoading()
        {
            UploadFpga.Visible = true;             //Show FPGA Loading components
            UploadFpgaButton.Visible = true;
        }

        private void UploadFpgaButton_Click(object sender, EventArgs e)
        {
            UploadCodeDialog.Title = "Upload FPGA firmware application code";
            UploadCodeDialog.Filter = "FPGA Firmware (*.fhex)|*.fhex";
            UploadCodeDialog.CheckFileExists = true;
            // The upload starts only after a file is chosen. CheckFileExists makes the dialog
            // refuse names of files that do not exist.
            if (UploadCodeDialog.ShowDialog() == DialogResult.OK)
            {
                A500.UploadFpga(UploadCodeDialog.FileName);
            }
        }

        private void SetFpgaUploadProgress(int percent)
        {
            // percent must lie within the progress bar's Minimum and Maximum, or setting Value
            // throws when the queued delegate runs.
            this.BeginInvokeSafe(delegate()
            {
                UploadFpgaProgressBar.Value = percent;
                FpgaUploadProgressLabel.Text = percent.ToString() + "% complete";
            });
        }

        private void SetFpgaUploadText(string text)
        {
            this.BeginInvokeSafe(delegate()
            {
                FpgaUploadProgressLabel.Text = text;
            });
        }

        private void FpgaUploadSuccess()
        {
            MessageBox.Show("A500 FPGA Upload Successful - Please repower A500 to start new FPGA", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void HexFileParseError(string error)
        {
            MessageBox.Show(error, "Error parsing HEX file");
        }

        private void ClearButton_Click(object sender, System.EventArgs e)
        {
            // Clearing re-enables the sample-count box and clears _scopeOutputDefined, which
            // undoes DoSetScopeNumberSamples.
            ClearScopeChannels();
            ScopeNumberSamplesEdit.Enabled = true;
            _scopeOutputDefined = false;
        }

        private void ScopeNumberSamplesEdit_Leave(object sender, System.EventArgs e)
        {
            //Pass number of samples through to A500.
            if (A500 != null)
            {
                A500.ScopeSetWaveformSize((uint)ScopeNumberSamplesEdit.Value);
                _scopeNumberSamples = (short)ScopeNumberSamplesEdit.Value;
            }
        }

        private void ScopeTimeoutEdit_Leave(object sender, System.EventArgs e)
        {
            _timeout = ScopeTimeoutEdit.Value;
        }

        private void DoNumberSamplesConstraint()
        {
            // Pushes the cached sample count to the waveform editor and back into the edit box;
            // DoNumberSamplesGet copies in the opposite direction.
            WaveformEditor.SetWaveformSize(_scopeNumberSamples);
            ScopeNumberSamplesEdit.Value = (double)_scopeNumberSamples;
        }

        private void DoNumberSamplesGet()
        {
            ScopeNumberSamplesEdit.Value = (double)WaveformEditor.NumSamples;
            _scopeNumberSamples = (short)ScopeNumberSamplesEdit.Value;
        }

        private void DoGetOutput()
        {
            A500.GetOutput(PSIMessageConcurrency.Concurrent, PSIMessagePriority.High);
        }

        private void DoTCStart()
        {
            // Clearing the enable flag first means one trigger edge starts only one run.
            _tcAutoStartEnabled = false;
            TC_Acquire.Value = true;
        }

        private void DoNoOutputMessage()
        {
            MessageBox.Show(this, "Could not assign output.", "Error");
        }

        private void DoSetScopeNumberSamples()
        {
            // Once an output is defined, the sample count is locked until ClearButton_Click
            // re-enables it.
            ScopeNumberSamplesEdit.Enabled = false;
            _scopeOutputDefined = true;
        }

        private void DoScopeClearButton()
        {
            // Passes true to ClearData, unlike any other call shown here.
            valbezaScope1.ClearData(true);
        }

        private void DoScopeWriteFileMessage()
        {
            MessageBox.Show(this, "Could not write to file.", "Error");
        }

        private void DoScopeNoDataMessage()
        {
            MessageBox.Show(this, "No data exists.", "Error");
        }
    }
}
