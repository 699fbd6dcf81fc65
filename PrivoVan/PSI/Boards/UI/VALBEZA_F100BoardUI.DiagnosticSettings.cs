/*
 * Event handlers that forward user edits on this board's diagnostic controls to the F100 board,
 * each as a setter call sent with Overwrite concurrency and Highest priority. Every handler except
 * the message trigger and M10 selection first checks SettingValues, so changes the code makes to
 * controls are not echoed back to the board. The period box accepts either a listed preset or a
 * typed number, and restores the board's current period when parsing fails. The calibration, M10
 * selection and disposal handlers complete the class.
 */
using System;
using System.Windows.Forms;
using PrivoVan.PSI.Boards;
using NationalInstruments.UI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI;

namespace PrivoVan.PSI.Boards.UI
{
    public partial class VALBEZA_F100BoardUI : VALBEZA_FBoardUI
    {
        #region UI
        private void PeriodCombo_UserChangeEvent()
        {
            // SettingValues is true while code is filling the controls, so returning here keeps
            // programmatic text changes from being sent to the board as a new period.
            if (SettingValues) return;

            float PeriodTicks;

            try {
                // Text containing "s" is taken as a listed preset, so the number comes from the
                // selected item's Value; any other text is parsed as a plain number, e.g. "0.001".
                if (PeriodCombo.Text.IndexOf("s") >= 0)
                    PeriodTicks = (float)((AddValue)PeriodCombo.SelectedItem).Value;
                else
                    PeriodTicks = Convert.ToSingle(PeriodCombo.Text);
            }
            catch (Exception e)
            {
                // Any parse or cast failure lands here, so the board is never sent a period the
                // user did not enter correctly.
                PrivoVan.UI.WindowsForms.valbezaForm.displayException(new valbezaException("Error formatting number", e));
                // The flag is raised around the write so the text change it causes is ignored by
                // the check at the top of this handler.
                SettingValues = true;
                // Shows the board's current output period in exponent form, e.g. 0.00125 becomes
                // "1.250E-003".
                PeriodCombo.Text = string.Format("{0:E3}", (double)F100.output.period);
                SettingValues = false;
                return;
            }

            F100.SetPeriod(PeriodTicks, PSIMessageConcurrency.Overwrite, PSIMessagePriority.Highest);
        }

        protected override void SelectText(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.SelectText(sender, e);
        }
        #endregion UI

        #region Template Calibration tab page handlers
        private void InternalCalSourceRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Switching the calibration source starts a new calibration, but only on a user
            // change.
            if (!SettingValues)
                this.CalibrateF100();
        }

        private void MessageTrigger_Click(object sender, EventArgs e)
        {
            F100.Loop.TriggerMessage(PSIMessagePriority.Highest);
        }
       
        /// <summary>
        /// This function clears the scopechart on calibration.
        /// </summary>
        /// <param name="errorCode">Calibration error code.</param>
        protected override void board_InitiateIn(PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes errorCode)
        {
            Scope.ClearData(true);
        }
        #endregion  Template Calibration tab page handlers

        private void AvailableM10Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Checks both the item type and a non-null Value before casting; a Value of any other
            // type would make the cast below throw.
            if (AvailableM10Combo.SelectedItem is ComboObject && ((ComboObject)AvailableM10Combo.SelectedItem).Value != null)
            {
                
                VALBEZA_M10Board M10 = (VALBEZA_M10Board)((ComboObject)AvailableM10Combo.SelectedItem).Value;
                this.valbeZa_F100BoardTester1.SetM10(M10);

            }

        }

        private void TrimOffset_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (!this.SettingValues)
            {
                // The control's double value is narrowed to float for the board call.
                F100.SetTrimOffset((float)TrimOffset.Value, PSIMessageConcurrency.Overwrite, PSIMessagePriority.Highest);
            }
        }

        private void ChargeRateMonitor_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (!this.SettingValues)
            {
                F100.SetChargeMonitor((float)ChargeRateMonitor.Value, PSIMessageConcurrency.Overwrite, PSIMessagePriority.Highest);
            }
        }

        private void Combine_StateChanged(object sender, ActionEventArgs e)
        {
            if (!this.SettingValues)
            {
                // The switch state is passed to the board as a bool.
                F100.CombineRelay((bool)Combine.Value, PSIMessageConcurrency.Overwrite, PSIMessagePriority.Highest);
            }
        }

        private void BeamDetectLevel_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Each of the three beam detect controls resends all three values together.
            if (!this.SettingValues)
                F100.SetBeamDetect((float)BeamDetectLevel.Value, (UInt32)BeamDetectTimeUp.Value, (UInt32)BeamDetectTimeDown.Value,PSIMessageConcurrency.Overwrite, PSIMessagePriority.Highest);

        }

        /// <summary>
        /// Sends the same three-value call as the level handler, so the board always gets the level
        /// and both times together.
        /// </summary>
        private void BeamDetectTimeUp_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (!this.SettingValues)
                F100.SetBeamDetect((float)BeamDetectLevel.Value, (UInt32)BeamDetectTimeUp.Value, (UInt32)BeamDetectTimeDown.Value, PSIMessageConcurrency.Overwrite, PSIMessagePriority.Highest);
        }

        private void BeamDetectTimeDown_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            if (!this.SettingValues)
                F100.SetBeamDetect((float)BeamDetectLevel.Value, (UInt32)BeamDetectTimeUp.Value, (UInt32)BeamDetectTimeDown.Value, PSIMessageConcurrency.Overwrite, PSIMessagePriority.Highest);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from the finalizer;
            // the base class is disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
