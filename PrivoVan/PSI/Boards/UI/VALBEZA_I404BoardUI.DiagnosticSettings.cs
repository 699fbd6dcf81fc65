/*
 * Handles the diagnostics controls of a board panel. Most handlers return early while
 * SettingValues is true, so filling the controls from code sends nothing back to the device.
 * Otherwise each user change is turned into a command on I404, usually with no concurrency and
 * normal priority. Plot settings (gain, offset and the XY mode) are stored locally and applied
 * through SetupPlot. A reply to the compensation-factor write triggers a read-back of calibration.
 */
using System;
using System.Windows.Forms;
using PrivoVan.PSI.Boards.Test;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards.UI
{
    public partial class VALBEZA_I404BoardUI : VALBEZA_IBoardUI
    {
        /// <summary>
        /// The XY layout chosen by SetXYMode from the selected monitor.
        /// </summary>
        private enum XYMode { _Quadrant, _Split };

        private void FallingEdgeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // Radio buttons also raise CheckedChanged when they are cleared; this test limits the
            // command to the moment this button becomes selected, with false as the polarity
            // argument.
            if (FallingEdgeRadioButton.Checked)
                I404.SetGatePolarity(false, PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        private void ResetAverageButton_Click(object sender, System.EventArgs e)
        {
            // Only raises the ResetAverage flag; no averaging data is changed here.
            ResetAverage = true;
        }

        private void AveragingSelectCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The combo index is a power of ten, so index 0 gives 1, index 1 gives 10 and index 2
            // gives 100.
            _averaging = (int)Math.Pow(10.0, AveragingSelectCombo.SelectedIndex);
            // At index 0 the averaging count is 1, so the reset button is disabled.
            ResetAverageButton.Enabled = (AveragingSelectCombo.SelectedIndex == 0 ? false : true);
        }

        private void EchoOffButton_Click(object sender, System.EventArgs e)
        {
            I404.Loop.GetDeviceIDs();
        }

        protected override void SelectText(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.SelectText(sender, e);
        }

        private void TriggerMessageButton_Click(object sender, System.EventArgs e)
        {
            I404.Loop.TriggerMessage(PSIMessagePriority._Normal);
        }

        private void CalCurrentChannel_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // The channel is sent only while the calibration-current LED is on.
            if (CalCurrentLED.Value)
                I404.SetCalibrationCurrentChannel((byte)CalCurrentChannel.Value, PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        private bool AllPlotsEnabled()
        {
            return true;
        }

        private void ClearCalibrationButton_Click(object sender, System.EventArgs e)
        {
            I404.Calibrate(false, PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        private void GainOffset_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            XGain = XGainVal.Value;
            // A gain of zero or less is replaced by 1.0 in both the field and the control, so
            // SetupPlot never gets a non-positive gain.
            if (XGain <= 0.0)
                XGainVal.Value = XGain = 1.0;

            YGain = YGainVal.Value;
            if (YGain <= 0.0)
                YGainVal.Value = YGain = 1.0;

            XOffset = XOffsetVal.Value;
            YOffset = YOffsetVal.Value;

            SetupPlot(false);
        }

        private void MessageTrigger_Click(object sender, System.EventArgs e)
        {
            I404.Loop.TriggerMessage(PSIMessagePriority._Normal);
        }

        protected override void board_InitiateIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // On a new initiate, the scope is cleared and the trigger-count baseline is reset to
            // 0.
            Scope.ClearData(true);
            I404._triggerCountLast = 0;
        }

        private void Sw1TimeFrontInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // The new reset time is applied first, then the setup is requested so that the panel
            // shows what the board holds.
            SetResetTime();
            I404.GetSetup(PSIMessageConcurrency._ConcurrentSafe);
        }

        private void Sw1TimeBackInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            SetResetTime();
            I404.GetSetup(PSIMessageConcurrency._ConcurrentSafe);
        }

        private void AveragingCount_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // Both averaging values are sent together, so either control's change rewrites the
            // whole pair.
            I404.SetAveraging((byte)IntegrationAverage.Value, (byte)ReadAverage.Value, PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        private void Resolution_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // Uses the same call as AveragingCount_AfterChangeValue, sending both current
            // averaging values.
            I404.SetAveraging((byte)IntegrationAverage.Value, (byte)ReadAverage.Value, PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        private void SetXYMode()
        {
            // Monitor indices 0 and 2 use the quadrant layout and index 1 uses split; any other
            // index shows "???" and leaves _xyMode unchanged before the plot is rebuilt.
            if ((Monitors.SelectedIndex == 0) || (Monitors.SelectedIndex == 2))
            {
                ModeXY.Text = "QuadrantXY";
                _xyMode = XYMode._Quadrant;
            }
            else if (Monitors.SelectedIndex == 1)
            {
                ModeXY.Text = "SplitXY";
                _xyMode = XYMode._Split;
            }
            else
            {
                ModeXY.Text = "???";
            }
            SetupPlot(false);
        }

        private void Monitors_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // The device numbers monitors from 1, so combo index 0 is sent as 1. The plot mode is
            // updated after the command.
            I404.SetMonitor((byte)(Monitors.SelectedIndex + 1), PSIMessageConcurrency._None, PSIMessagePriority._Normal);
            SetXYMode();
        }

        private void PositionPolarity_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // The minimum is scaled by 100 into a ushort, so 2.5 is sent as 250; polarity is sent
            // as 0xF when checked and 0 otherwise.
            I404.SetPosition((ushort)(100.0 * PositionMinimum.Value), (byte)(PositionPolarity.Checked ? 0xF : 0x0), PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        private void PositionMinimum_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // Sends the same position command as the polarity handler, so both values always go
            // together.
            I404.SetPosition((ushort)(100.0 * PositionMinimum.Value), (byte)(PositionPolarity.Checked ? 0xF : 0x0), PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        private void AvailableM10Combo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            VALBEZA_M10Board m10 = null;

            // The tester is updated only when the selection is a ComboObject with a non-null
            // Value; otherwise it keeps its previous M10 board.
            if ((AvailableM10Combo.SelectedItem is PrivoVan.PSI.ComboObject) && (((PrivoVan.PSI.ComboObject)AvailableM10Combo.SelectedItem).Value != null))
            {
                m10 = (VALBEZA_M10Board)((PrivoVan.PSI.ComboObject)AvailableM10Combo.SelectedItem).Value;
                valbeZa_I404BoardTester1.SetM10(m10);
            }
        }

        private void AvailableB10Combo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            VALBEZA_B10Board m10 = null;

            // Same rule as the M10 combo: without a valid selection, the tester's B10 board is
            // left as it was.
            if ((AvailableB10Combo.SelectedItem is PrivoVan.PSI.ComboObject) && (((PrivoVan.PSI.ComboObject)AvailableB10Combo.SelectedItem).Value != null))
            {
                m10 = (VALBEZA_B10Board)((PrivoVan.PSI.ComboObject)AvailableB10Combo.SelectedItem).Value;
                valbeZa_I404BoardTester1.SetB10(m10);
            }
        }

        private void CalibrationDefaultsButton_Click(object sender, System.EventArgs e)
        {
            I404.RecallCalibration(PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        protected void PSILib_SetExpertModeIn(bool state)
        {
            // Expert mode enables the integration, averaging and capacitor controls and shows the
            // reset panel; leaving it disables and hides them again.
            IntegrationPeriodCombo.Enabled = state;
            IntegrationAverage.Enabled = state;
            ReadAverage.Enabled = state;
            CapacitorCombo.Enabled = state;
            ResetPanel.Visible = state;
        }

        private void Resolution_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // The resolution is 16 plus the combo index, so index 0 gives 16 and index 3 gives 19.
            byte res = (byte)(16 + Resolution.SelectedIndex);
            I404.SetResolution(res, PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        private void FrequencyInputRange_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // Ranges are numbered from 1 on the device, so combo index 0 is sent as 1.
            I404.SetFrequencyInputRange((byte)(FrequencyInputRange.SelectedIndex + 1), PSIMessageConcurrency._None, PSIMessagePriority._Normal);
        }

        private void SetCalibrationCompensationFactors()
        {
            // One gain and one offset for each of the four channels, read from the numeric
            // controls and narrowed to float.
            float[] gains = new float[4];
            float[] offsets = new float[4];

            gains[0] = (float)CalCompGain1.Value;
            gains[1] = (float)CalCompGain2.Value;
            gains[2] = (float)CalCompGain3.Value;
            gains[3] = (float)CalCompGain4.Value;
            offsets[0] = (float)CalCompOffset1.Value;
            offsets[1] = (float)CalCompOffset2.Value;
            offsets[2] = (float)CalCompOffset3.Value;
            offsets[3] = (float)CalCompOffset4.Value;
            // Sent as concurrent-safe with above-normal priority, together with the flag for
            // mapping compensated values.
            I404.SetCalibrationCompensationFactors(MapCompensatedValues.Checked,
                                                   gains, offsets, PSIMessageConcurrency._ConcurrentSafe, PSIMessagePriority._AboveNormal);
        }

        private void I404_CalibrationCompensationFactorsIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // When the compensation factors are acknowledged, calibration 0 is read back at
            // below-normal priority so the display picks up the new values.
            I404.GetCalibration(0, PSIMessageConcurrency._ConcurrentSafe, PSIMessagePriority._BelowNormal);
        }

        private void DisplayChannelCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            int nSpanID;
            CheckBox temp = (CheckBox)sender;
            nSpanID = Convert.ToInt32(temp.AccessibleDescription);

            // The display is rebuilt from all checkboxes, so the sender's own value does not
            // change the result.
            this.SetChannelsToDisplay();
        }

        private void CalCompGain1_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // Any compensation gain change resends all four gains and offsets, not only the one
            // that changed.
            SetCalibrationCompensationFactors();
        }

        private void MapCompensatedValues_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SettingValues)
                // do nothing...
                return;

            // Toggling the mapping flag also resends the full set of factors.
            SetCalibrationCompensationFactors();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components holds the designer-created components. It is disposed only on an
                // explicit Dispose and not during finalization, and the base class then releases
                // the rest.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
