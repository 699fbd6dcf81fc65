/*
 * Copies F100 board state into this form's controls: output settings, configuration, detected
 * capabilities, digital status, test counters, live readings, scope plotting and external-bias
 * readback. The methods that set editable controls raise the shared SettingValues flag while they
 * assign and lower it at the end. SetInternalDetailControls rebuilds the range list that
 * SetInternalValueControls indexes into, so a range selection only lands if the details were
 * applied first. SetInternalInputDataControls keeps a running average in AvgVal, which
 * SetInternalScopeControls plots and SetInternalCurrentInfo reads back from the scope's latest
 * plotted data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



namespace PrivoVan.PSI.Boards.UI
{
    public partial class VALBEZA_F100BoardUI : VALBEZA_FBoardUI
    {
        #region Delegates
        private void SetInternalValueControls(VALBEZA_F100Board.DeviceOutput output)
        {
            // The flag is cleared only by the last statement, so it stays true for every
            // assignment in between.
            SettingValues = true;
            // Combo index 0 is "Auto", so manual range n maps to index n + 1; for example,
            // rangeIndex 2 selects item 3. An index past the end leaves the current selection
            // unchanged.
            if (output.rangeAuto)
                RangeCombo.SelectedIndex = 0;
            else
                if (1 + output.rangeIndex < RangeCombo.Items.Count)
                    RangeCombo.SelectedIndex = 1 + output.rangeIndex;
            DisplayRangeInfo(output.rangeIndex);
            PeriodCombo.Text = output.period.ToString();
            // Trigger sources are 1-based, so source 1 selects combo index 0.
            TriggerSourceCombo.SelectedIndex = output.triggerSource - 1;
            // A false polarity means rising edge and true means falling edge; the two radio
            // buttons are always set opposite.
            RisingEdgeRadioButton.Checked = !output.triggerPolarity;
            FallingEdgeRadioButton.Checked = output.triggerPolarity;
            // uint.MaxValue is treated as an unlimited trigger count and shown as text rather than
            // as a number.
            if (output.triggerPoints == uint.MaxValue)
                TriggerPointsInput.Text = "INFINITE";
            else
                TriggerPointsInput.Text = output.triggerPoints.ToString();
            if (output.calibrationSource > 0)
            {
                CalCurrentSwitch.Value = true;
                CalCurrentLED.Value = true;
                // Source 1 is internal and any other positive value is external; when the source
                // is 0, both radio buttons keep their previous state.
                if (output.calibrationSource == 1)
                {
                    InternalCalSourceRadioButton.Checked = true;
                    ExternalCalSourceRadioButton.Checked = false;
                }
                else
                {
                    InternalCalSourceRadioButton.Checked = false;
                    ExternalCalSourceRadioButton.Checked = true;
                }
            }
            else
            {
                CalCurrentSwitch.Value = false;
                CalCurrentLED.Value = false;
            }
            RelayActuatedLED.Value = (output.actuateRelay != 0);
            RelayActuatedSwitch.Value = (output.actuateRelay != 0);
            CombineLED.Value = (output.combineRelay != 0);
            Combine.Value = (output.combineRelay != 0);
            ExternalBias.Value = (double)output.externalBias;
            TrimOffset.Value = (double)output.trimOffset;
            ChargeRateMonitor.Value = (double)output.chargeMonitor;
            BeamDetectLevel.Value = (double)output.beamDetectLevel;
            BeamDetectTimeUp.Value = (double)output.beamDetectTimeUp;
            BeamDetectTimeDown.Value = (double)output.beamDetectTimeDown;
            // Any nonzero trim offset counts as already zeroed, which lights the LED and disables
            // the Zero button.
            bool flag = output.trimOffset != 0.0;
            ZeroButton.Enabled = !flag;
            ZeroedLED.Value = flag;
            // The scope axis is symmetric about zero; for example, a range of 5 gives -5 to 5.
            Scope.SetRange(-(double)output.range, (double)output.range);
            SettingValues = false;
        }

        private void SetInternalConfigControls(VALBEZA_FBoard.DeviceConfiguration configuration)
        {
            SettingValues = true;
            ExternalBiasMax.Value = configuration.externalBiasMax;
            SettingValues = false;
        }

        private void SetInternalDetailControls(VALBEZA_F100Board.DeviceValue value)
        {
            SettingValues = true;
            RangeCombo.Items.Clear();
            RangeCombo.Items.Add("Auto");
            // Up to 16 range slots are checked, and a slot whose value is 0 or less gets no entry,
            // so the combo holds "Auto" plus only the usable ranges.
            for (int index = 1; index <= 16; ++index)
            {
                if (value.range[index - 1] > 0f)
                    RangeCombo.Items.Add(index.ToString());
            }
            // The sign of maxExternalHV picks the label polarity; for example, -500 gives "Max
            // (-500V to 0V)", and 0 disables the whole group.
            if (value.maxExternalHV == 0)
            {
                ExternalBiasGroup.Enabled = false;
                ExternalBiasMaxLabel.Text = "Feature N/A";
            }
            else if (value.maxExternalHV < 0)
            {
                ExternalBiasGroup.Enabled = true;
                ExternalBiasMaxLabel.Text = "Max (" + value.maxExternalHV.ToString() + "V to 0V)";
            }
            else
            {
                ExternalBiasGroup.Enabled = true;
                ExternalBiasMaxLabel.Text = "Max (0V to " + value.maxExternalHV.ToString() + "V)";
            }
            // With the combine jumper set, the combine controls appear and the external
            // calibration source option is hidden.
            ExternalCalSourceRadioButton.Visible = !value.jumper.combine;
            CombineBox.Visible = value.jumper.combine;
            Combine.Visible = value.jumper.combine;
            CombineLED.Visible = value.jumper.combine;
            EnhancedMode.Visible = value.jumper.enhancedMode;
            SettingValues = false;
        }

        private void SetInternalDigitalStatusControls(VALBEZA_F100Board.DeviceDigital status)
        {
            MeasuringLED.Value = status.measuring;
            TriggeringLED.Value = status.triggering;
            GatedLED.Value = status.gate;
        }

        private void SetInternalM10ControlListValues(VALBEZABoard[] M10s)
        {
            AvailableM10Combo.Items.Clear();
            // A null list yields a single "None Available" entry; index 0 is selected in either
            // case.
            if (M10s != null)
            {
                for (int index = 0; index < M10s.Length; ++index)
                    AvailableM10Combo.Items.Add(new PrivoVan.PSI.ComboObject(M10s[index].Name + " on " + M10s[index].Loop.Name, M10s[index]));
                // The first board in the list is handed to the tester and must be a
                // VALBEZA_M10Board for the cast to succeed.
                valbeZa_F100BoardTester1.SetM10((VALBEZA_M10Board)M10s[0]);
            }
            else
                AvailableM10Combo.Items.Add(new PrivoVan.PSI.ComboObject("None Available", null));
            AvailableM10Combo.SelectedIndex = 0;
        }

        private void SetInternalTestControls(VALBEZA_F100Board.DeviceDigital digital1, uint triggerCount1)
        {
            TriggerCount.Value = triggerCount1;
            MeasuringLED.Value = digital1.measuring;
            TriggeringLED.Value = digital1.triggering;
            GatedLED.Value = digital1.gate;
            ActuatorALED.Value = digital1.actuatorA;
            ActuatorBLED.Value = digital1.actuatorB;
        }

        private void SetInternalInputDataControls(VALBEZA_FBoard.DeviceDataOut data)
        {
            string s = "";
            if (((VALBEZA_F100Board.DeviceOutput)F100.output).rangeAuto)
                s = "auto: ";
            // data.range is zero-based and is shown one-based, for example "auto: 3" for range 2
            // in auto mode.
            int num = data.range + 1;
            string str = s + num.ToString();
            // Only writes the label when the text changes.
            if(str!=RangeIndexLabel.Text)
                RangeIndexLabel.Text = str;
            if (F100.value.range!=null && RangeReadback.Value != F100.value.range[data.range])
                RangeReadback.Value = F100.value.range[data.range];
            // An exponential moving average in which each new sample weighs 1/_averaging. With
            // _averaging 4, num1 is 0.75, giving 0.25 × sample + 0.75 × old. With _averaging 1
            // there is no smoothing, and ResetAverage seeds the average with the raw sample. Only
            // channel 0 is averaged.
            double num1 = 1.0 - 1.0 / _averaging;
            if (ResetAverage)
                AvgVal[0] = data.data[0];
            else
                AvgVal[0] = (double)(1.0 - (double)num1) * data.data[0] + num1 * AvgVal[0];
        }

        private void SetInternalScopeControls(VALBEZA_FBoard.DeviceDataOut data)
        {
            // A point is added only when the trigger count changes, so repeated data for the same
            // trigger is not plotted twice.
            if (LastTriggerCount != data.triggerCount)
            {
                Scope.Add(F100.GetTime(data.triggerCount), AvgVal, data.triggerCount, data.overrangeMask);
                LastTriggerCount = data.triggerCount;
            }
        }

        private void SetInternalCurrentInfo(VALBEZA_FBoard.DeviceDataOut data)
        {
            double[] latestPlottedData = Scope.LatestPlottedData;
            // Nothing is shown until the scope reports plotted data. The plotted average is
            // multiplied by scaleFactor and drawn red when channel 0 is overranged and lime
            // otherwise.
            if (latestPlottedData != null)
            {
                if (data.overrangeFlags[0])
                    Current1.ForeColor = Color.Red;
                else
                    Current1.ForeColor = Color.Lime;
                Current1.Value = (latestPlottedData[0] * scaleFactor);
            }
        }

        private void SetInternalExternalBias(float bias)
        {
            ExternalBiasReadback.Value = (double)bias;
        }
        #endregion
    }
}
