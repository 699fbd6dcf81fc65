using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PrivoVan.PSI.Boards.Test
{
    public partial class VALBEZA_I404BoardTester : VALBEZABoardTester
    {
        private VALBEZA_I404BoardTester.TestErrors RunExternalCalibration()
        {
            bool ExternalCalibrationPass = true;
            InitializeExternalCalibration();
            this.BeginInvokeSafe(new MethodInvoker(() =>
            {
                this.ExternalCalibrationLED.OnColor = System.Drawing.Color.Yellow;
                this.ExternalCalibrationLED.Value = true;
            }));

            // A cancel here, or at any later check, returns at once. The LED stays yellow and
            // this.ExternalCalibrationPass is left unchanged.
            if (_Cancel) { return TestErrors.Cancelled; }


            // The four arrays below are indexed together by i, so they must stay the same length;
            // samples.Length sets the loop count.
            float[] diodeCurrent = { 7.55e-4f, 7.55e-4f, 78.37e-3f, 78.37e-3f }; //to get input to diode
            // The first two levels take 1000 samples each and the last two take 10, which bounds
            // how long each point runs.
            int[] samples = { 1000, 1000, 10, 10 };
            float[] keithleyCurr = { .1e-6f, .9e-6f, .001e-6f, .009e-6f }; // fraction of 100uA, fraction of 100uA, fraction of 100mA, fraction of 100mA
            float[] m10Read = { 1f, 9f, 1f, 9f }; // landmark points on m10 curve: value of 10%FSR, value of 90%FSR, same.  Note a more robust way to do this is probably to take an actual dataset
            // Each row is one combination of the two M10 digital lines (0 and 1) set for inner
            // loop index j; there are four rows because j runs 0..3.
            bool[,] channel_mon = { { false, false }, { false, true }, { true, false }, { true, true } }; //loops over channel and monitor possiblities
            bool calibrationPass = true;
            //Set I404 to settle mode and enable outputs
            this.BeginInvokeSafe(new MethodInvoker(() => { ExternalCalibrationTabControl.SelectedIndex = 0; }));
            // Capacitor 0 is the small-cap pass. It pairs with tab page 0 and the SmallCap
            // tolerance; the second pass uses capacitor 1, tab page 1 and the BigCap tolerance.
            if (!SetI404Capacitor(0)) { return TestErrors.CommsError; }

            //loop through four current levels
            for (int i = 0; i < samples.Length; i++)
            {
                // The period is set from this level's diode current before the source meter is
                // driven, and the channel readings are later scaled by the same value.
                if (!SetI404Period(diodeCurrent[i]))
                {
                    return TestErrors.CommsError;
                }

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                //set Keithley to SourceI_MeasureV
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
                //determine which current to set keithley
                keithley.SourceLevel = keithleyCurr[i];
                //set the current on the keithley
                if (!keithley.Run())
                {
                    return TestErrors.KeithleyError;
                }
                // Gives the source meter output time to settle before the switches are set and
                // sampling starts.
                System.Threading.Thread.Sleep(100);
                //determine if loop or monitor and make the appropriate switch settings
                MethodInvoker invoker = null;
                // The limit of 4 must match the row count of channel_mon and stay within
                // I404IOState.data.
                for (int j = 0; j < 4; j++)
                {
                    //Set M10 to High Z range and disable all outputs
                    //Set I404 to Normal mode
                    this.InvokeSafe(invoker);
                    //Set M10 Switches switches
                    if (!SetM10Digital((byte)0, channel_mon[j, 0]) || !SetM10Digital(1, channel_mon[j, 1])
                        || !SetM10Digital(2, false))
                    {
                        return TestErrors.CommsError;
                    }
                    // Both boards are started after the switches change, and the wait below lets
                    // readings settle before the first sample.
                    if (!InitiateM10() || !InitiateI404())
                    {
                        return TestErrors.CommsError;
                    }
                    //wait 500ms
                    System.Threading.Thread.Sleep(500);

                    if (_Cancel)
                    {
                        return TestErrors.Cancelled;
                    }

                    // The buffers are sized per level, so statistics cover exactly samples[i]
                    // readings.
                    double[] currentRead = new double[samples[i]];
                    double[] m10Volt = new double[samples[i]];
                    for (int k = 0; k < samples[i]; k++)
                    {
                        //collect sample
                        if (_Cancel)
                        {
                            return TestErrors.Cancelled;
                        }
                        // Each sample reads the I404 and then the M10; any failure ends the whole
                        // calibration with CommsError.
                        if (!CollectI404IOSample())
                        {
                            return TestErrors.CommsError;
                        }
                        if (!CollectM10IOSample())
                        {
                            return TestErrors.CommsError;
                        }
                        // Each reading is divided by the diode drive for this level, so the stored
                        // value is a ratio, not raw data; j picks the channel that matches the
                        // current switch combination.
                        currentRead[k] = I404IOState.data[j] / diodeCurrent[i];
                        // Only M10 voltage index 1 is used, the same index used to pick the input
                        // range in the monitor check.
                        m10Volt[k] = m10IOState.volts[1];
                    }

                    //calc stats
                    PrivoVan.statistics channelStats = new PrivoVan.statistics(currentRead);
                    PrivoVan.statistics monitorStats = new PrivoVan.statistics(m10Volt);
                    //test mean against tolerance
                    bool channelPass = Math.Abs(keithleyCurr[i] - channelStats.mean()) / this.I404.output.range * 100 <= ExternalCalibration_SmallCap_Tolerance; // % of fsr 
                    // The monitor target is 1 or 9 in input units; with input range 10 and mean
                    // 1.02, the error is 0.2% of the range.
                    bool monitorPass = Math.Abs(m10Read[i] - monitorStats.mean()) / this.m10.value.inputRange[(int)this.m10.configuration.range[1]] * 100 <= ExternalCalibration_SmallCap_Tolerance;
                    // This covers only the current point; the overall result is carried by the AND
                    // on the next line, so a single failure fails the whole calibration.
                    calibrationPass = channelPass && monitorPass;
                    ExternalCalibrationPass &= calibrationPass;
                    this.InvokeSafe(new MethodInvoker(() =>
                    {
                        //display stats and pass/fail
                        Label MeanLabel = (Label)this.ExternalCalibrationTabControl.TabPages[0].Controls.Find("chxUnitMean" + (6 + j + 4 * i).ToString(), true)[0];  // get means labels
                        Label StdDevLabel = (Label)this.ExternalCalibrationTabControl.TabPages[0].Controls.Find("chxUnitStdDev" + (6 + j + 4 * i).ToString(), true)[0]; // get stddevs labels
                        Label StatusLabel = (Label)this.ExternalCalibrationTabControl.TabPages[0].Controls.Find("chxUnitFailInfo" + (6 + j + 4 * i).ToString(), true)[0]; // get status labels
                        MeanLabel.Text = PrivoVan.UnitUtils.ConvertToUnitsString(channelStats.mean(), "A");
                        StdDevLabel.Text = PrivoVan.UnitUtils.ConvertToUnitsString(channelStats.stddev(), "A");
                        if (channelPass) { StatusLabel.ForeColor = System.Drawing.Color.Lime; }
                        else { StatusLabel.ForeColor = System.Drawing.Color.Red; }
                        StatusLabel.Text = channelPass ? "Pass" : "Fail";
                        MeanLabel = (Label)this.ExternalCalibrationTabControl.TabPages[0].Controls.Find("mntrUnitMean" + (6 + j + 4 * i).ToString(), true)[0];  // get means labels
                        StdDevLabel = (Label)this.ExternalCalibrationTabControl.TabPages[0].Controls.Find("mntrUnitStdDev" + (6 + j + 4 * i).ToString(), true)[0]; // get stddevs labels
                        StatusLabel = (Label)this.ExternalCalibrationTabControl.TabPages[0].Controls.Find("mntrUnitFailInfo" + (6 + j + 4 * i).ToString(), true)[0]; // get status labels
                        MeanLabel.Text = PrivoVan.UnitUtils.ConvertToUnitsString(monitorStats.mean(), "V");
                        StdDevLabel.Text = PrivoVan.UnitUtils.ConvertToUnitsString(monitorStats.stddev(), "V");
                        if (monitorPass) { StatusLabel.ForeColor = System.Drawing.Color.Lime; }
                        else { StatusLabel.ForeColor = System.Drawing.Color.Red; }
                        StatusLabel.Text = monitorPass ? "Pass" : "Fail";
                    }));
                }
            }
            //initial settings
            diodeCurrent = new float[] { 8.768e-4f, 8.768e-4f, 90.5e-3f, 90.5e-3f }; //to get input to diode
            samples = new int[] { 1000, 1000, 10, 10 };
            keithleyCurr = new float[] { 330e-9f, 2970e-9f, 33e-9f, 297e-9f }; // fraction of 5uA, fraction of 5uA, fraction of 50mA, fraction of 50mA
            m10Read = new float[] { 1f, 9f, 1f, 9f }; // landmark points on m10 curve: value of 10%FSR, value of 90%FSR, same.  Note a more robust way to do this is probably to take an actual dataset
            channel_mon = new bool[,] { { false, false }, { false, true }, { true, false }, { true, true } }; //loops over channel and monitor possiblities
            calibrationPass = true;
            //Set I404 to settle mode and enable outputs
            this.BeginInvokeSafe(new MethodInvoker(() => { ExternalCalibrationTabControl.SelectedIndex = 1; }));
            // Capacitor 1 pairs with tab page 1 and the BigCap tolerance below.
            if (!SetI404Capacitor(1)) { return TestErrors.CommsError; }
            //loop through four current levels
            for (int i = 0; i < samples.Length; i++)
            {
                if (!SetI404Period(diodeCurrent[i]))
                {
                    return TestErrors.CommsError;
                }

                if (_Cancel)
                {
                    return TestErrors.Cancelled;
                }

                //set Keithley to SourceI_MeasureV
                keithley.Mode = PrivoVan.Keithley238.SourceModes.SourceCurrent_MeasureVoltage;
                //determine which current to set keithley
                keithley.SourceLevel = keithleyCurr[i];
                //set the current on the keithley
                if (!keithley.Run())
                {
                    return TestErrors.KeithleyError;
                }
                System.Threading.Thread.Sleep(100);
                //determine if loop or monitor and make the appropriate switch settings
                MethodInvoker invoker = null;
                for (int j = 0; j < 4; j++)
                {
                    //Set M10 to High Z range and disable all outputs
                    //Set I404 to Normal mode
                    this.InvokeSafe(invoker);
                    //Set M10 Switches switches
                    if (!SetM10Digital((byte)0, channel_mon[j, 0]) || !SetM10Digital(1, channel_mon[j, 1])
                        || !SetM10Digital(2, false))
                    {
                        return TestErrors.CommsError;
                    }
                    if (!InitiateM10() || !InitiateI404())
                    {
                        return TestErrors.CommsError;
                    }
                    //wait 500ms
                    System.Threading.Thread.Sleep(500);

                    if (_Cancel)
                    {
                        return TestErrors.Cancelled;
                    }

                    double[] currentRead = new double[samples[i]];
                    double[] m10Volt = new double[samples[i]];
                    for (int k = 0; k < samples[i]; k++)
                    {
                        //collect sample
                        if (_Cancel)
                        {
                            return TestErrors.Cancelled;
                        }
                        if (!CollectI404IOSample())
                        {
                            return TestErrors.CommsError;
                        }
                        if (!CollectM10IOSample())
                        {
                            return TestErrors.CommsError;
                        }
                        currentRead[k] = I404IOState.data[j] / diodeCurrent[i];
                        m10Volt[k] = m10IOState.volts[1];
                    }

                    //calc stats
                    PrivoVan.statistics channelStats = new PrivoVan.statistics(currentRead);
                    PrivoVan.statistics monitorStats = new PrivoVan.statistics(m10Volt);
                    //test mean against tolerance
                    bool channelPass = Math.Abs(keithleyCurr[i] - channelStats.mean()) / this.I404.output.range * 100 <= ExternalCalibration_BigCap_Tolerance; // % of fsr 
                    bool monitorPass = Math.Abs(m10Read[i] - monitorStats.mean()) / this.m10.value.inputRange[(int)this.m10.configuration.range[1]] * 100 <= ExternalCalibration_BigCap_Tolerance;
                    calibrationPass = channelPass && monitorPass;
                    ExternalCalibrationPass &= calibrationPass;
                    this.InvokeSafe(new MethodInvoker(() =>
                    {
                        //display stats and pass/fail
                        Label MeanLabel = (Label)this.ExternalCalibrationTabControl.TabPages[1].Controls.Find("chxUnitMean" + (6 + j + 4 * i).ToString(), true)[0];  // get means labels
                        Label StdDevLabel = (Label)this.ExternalCalibrationTabControl.TabPages[1].Controls.Find("chxUnitStdDev" + (6 + j + 4 * i).ToString(), true)[0]; // get stddevs labels
                        Label StatusLabel = (Label)this.ExternalCalibrationTabControl.TabPages[1].Controls.Find("chxUnitFailInfo" + (6 + j + 4 * i).ToString(), true)[0]; // get status labels
                        MeanLabel.Text = PrivoVan.UnitUtils.ConvertToUnitsString(channelStats.mean(), "A");
                        StdDevLabel.Text = PrivoVan.UnitUtils.ConvertToUnitsString(channelStats.stddev(), "A");
                        if (channelPass) { StatusLabel.ForeColor = System.Drawing.Color.Lime; }
                        else { StatusLabel.ForeColor = System.Drawing.Color.Red; }
                        StatusLabel.Text = channelPass ? "Pass" : "Fail";
                        MeanLabel = (Label)this.ExternalCalibrationTabControl.TabPages[1].Controls.Find("mntrUnitMean" + (6 + j + 4 * i).ToString(), true)[0];  // get means labels
                        StdDevLabel = (Label)this.ExternalCalibrationTabControl.TabPages[1].Controls.Find("mntrUnitStdDev" + (6 + j + 4 * i).ToString(), true)[0]; // get stddevs labels
                        StatusLabel = (Label)this.ExternalCalibrationTabControl.TabPages[1].Controls.Find("mntrUnitFailInfo" + (6 + j + 4 * i).ToString(), true)[0]; // get status labels
                        MeanLabel.Text = PrivoVan.UnitUtils.ConvertToUnitsString(monitorStats.mean(), "V");
                        StdDevLabel.Text = PrivoVan.UnitUtils.ConvertToUnitsString(monitorStats.stddev(), "V");
                        if (monitorPass) { StatusLabel.ForeColor = System.Drawing.Color.Lime; }
                        else { StatusLabel.ForeColor = System.Drawing.Color.Red; }
                        StatusLabel.Text = monitorPass ? "Pass" : "Fail";
                    }));
                }
            }
            // The field is written only after both passes finish without an early return.
            this.ExternalCalibrationPass = ExternalCalibrationPass;
            // LED colour and return value both follow the AND of every channel and monitor point
            // across both capacitors.
            if (ExternalCalibrationPass)
            {
                this.BeginInvokeSafe(new MethodInvoker(() => { this.ExternalCalibrationLED.OnColor = System.Drawing.Color.Lime; }));
                return TestErrors.None;
            }
            else
            {
                this.BeginInvokeSafe(new MethodInvoker(() => { this.ExternalCalibrationLED.OnColor = System.Drawing.Color.Red; }));
                return TestErrors.TestFail;
            }
        }
            
        private void EditAcceptanceCriteriaFile_Click(object sender, EventArgs e)
        {
            // Opens the test parameters ini file with whatever program the shell associates with
            // it.
            System.Diagnostics.Process.Start(PrivoVan.PSI.PSIApp.TestParametersIniFile);
        }

        private void RunZeroCurrentNoiseButton_Click(object sender, EventArgs e)
        {
            // The number passed to RunIndividualTest selects the test, so it must match that
            // method's numbering.
            RunIndividualTest(3);
        }

        private void RunExternalCalibrationButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(4);
        }

        private void RunResetSettleButton_Click(object sender, EventArgs e)
        {
            RunIndividualTest(8);
        }

        private void EnableHVCheck_CheckedChanged(object sender, EventArgs e)
        {
            runHV = this.EnableHVCheck.Checked;
            // The value is only requested when HV is enabled and the I404 exists.
            // ExitIfMessagePending skips the request if one is already queued.
            if (runHV && this.I404 != null)
            {
                this.I404.GetValue(PSIMessageConcurrency.OnlyIfIdle, PrivoVan.PSI.Loops.PSIMessagePriority.High);
            }
        }

        private void TesterTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // This runs on every tab change. The setup tab (index 0) stays reachable while setup
            // is invalid, and a change to any other tab is cancelled with a message.
            if (!ValidateSetup())
            {
                this.TabColors[0] = System.Drawing.SystemColors.Control;
                if (e.TabPageIndex > 0)
                {
                    e.Cancel = true;
                    MessageBox.Show(this, "Please fill in all fields in Setup.", "Error");
                }
            }
            else
            {
                // Refresh redraws the tabs so the setup tab shows the new colour.
                this.TabColors[0] = System.Drawing.Color.Lime;
                this.TesterTabControl.Refresh();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Board events are unhooked before components are disposed, so handlers do not fire on
            // a form being torn down.
            UnhookB10Events();
            UnhookM10Events();
            UnhookI404Events();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
