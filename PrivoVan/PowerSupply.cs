using System;
using System.ComponentModel;
using System.Windows.Forms;
using PrivoVan;

/* @type COMPONENT
 ==========================================================================
 MODIFICATION: Custom control to monitor and control PowerSupply
 */
namespace PrivoVan 
{
    /// <summary>
    /// A user control to command and monitor power supplies.
    /// </summary>
    [ToolboxItem(true)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class PowerSupply : PrivoVan.UI.WindowsForms.valbezaUserControl 
    {
        /// <summary>
        /// Initializes the control.
        /// </summary>
        public PowerSupply()
        {
            // Channel properties are only stored here; readback updates start flowing only once
            // LinkChannels is called after they are assigned.
            InitializeComponent();
        }

        /// <summary>
        /// Links the various channels to their appropriate processing functions.
        /// </summary>
        public void LinkChannels()
        {
            // Attach the global sync for readback channels
            if (VoltageInChannel != null)
                VoltageInChannel.updateControls += new controlUpdate(GetVoltageIn);
            // Each call adds another subscription, so calling LinkChannels twice makes every
            // readback update its display twice. Channels left null are skipped and their displays
            // keep their designer values.
            if (CurrentInChannel != null)
                CurrentInChannel.updateControls += new controlUpdate(GetCurrentIn);
            if (FaultChannel != null)
                FaultChannel.updateControls += new controlUpdate(GetFault);
            if (EnabledChannel != null)
                EnabledChannel.updateControls += new controlUpdate(GetEnabled);
        }

        #region Implementors

        /// <summary>
        /// Sets the output voltage.
        /// </summary>
        private void VoltageOut_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // VoltageOutChannel must be assigned before the user edits the setpoint. Each
            // committed change sends the whole current value as analog data.
            VoltageOutChannel.setValue(new AnalogData(VoltageOut.Value));
        }

        /// <summary>
        /// Resets the power supply.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Every click sends a true pulse. This control never sends a false to clear the reset.
            ResetChannel.setValue(new DigitalData(true));
        }

        /// <summary>
        /// Sets the enabled state of the power supply.
        /// </summary>
        private void EnableSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            // The command follows the switch position, so turning the switch off sends false as
            // well as turning it on sends true.
            EnableChannel.setValue(new DigitalData(EnableSwitch.Value));
        }

        #endregion
        #region Receivers
        // The channels call these on the hardware's thread; each display is set on the control's
        // own thread, and readings that come before the control has loaded are dropped.
        /// <summary>
        /// Displays the status of the power supply.
        /// </summary>
        /// <param name="data">The status.</param>
        private void GetEnabled(DataType data)
        {
            // The readback must carry a boxed bool; any other payload type throws
            // InvalidCastException here.
            base.BeginInvokeSafe(delegate { EnabledLED.Value = (bool)data.data; });
        }

        /// <summary>
        /// Displays the voltage coming from the power supply.
        /// </summary>
        /// <param name="data">The voltage value.</param>
        private void GetVoltageIn(DataType data)
        {
            // The readback must carry a boxed double. A boxed float or int does not unbox to
            // double and throws.
            base.BeginInvokeSafe(delegate { VoltageIn.Value = (double)data.data; });
        }

        /// <summary>
        /// Displays the current in the power supply.
        /// </summary>
        /// <param name="data">The current value.</param>
        private void GetCurrentIn(DataType data)
        {
            // Same rule as the voltage readback: the payload must be a boxed double.
            base.BeginInvokeSafe(delegate { CurrentIn.Value = (double)data.data; });
        }

        /// <summary>
        /// Displays the fault value in the power supply.
        /// </summary>
        /// <param name="data">The Fault value.</param>
        private void GetFault(DataType data)
        {
            // A true payload lights the lamp in its yellow OnColor.
            base.BeginInvokeSafe(delegate { FaultLED.Value = (bool)data.data; });
        }
        #endregion
    }
}
