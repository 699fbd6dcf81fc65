/*
 * Drives the N2400 production test from a tester control. Setup is complete only once the
 * revisions are read, the serial number is valid and the manual checks are ticked. Start hands the
 * two relay tests to the base class's runner, and SaveReport fills the report from the boxes.
 * Board replies arrive through two events and reach the test thread through ResponseIn,
 * ResponseError and the lock-guarded relay sample and its count. SwitchRelay dereferences n2400,
 * so SetN2400 must come before any test runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrivoVan;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.Test;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
    /// <summary>
    /// Production test of the N2400 on its window's Test tab: every relay is switched on and then
    /// off, each change confirmed by the board's reply and by the relay state in its IO data.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class VALBEZA_N2400BoardTester : VALBEZABoardTester
    {
        #region Members
        /// <summary>
        /// Static, so one folder serves every N2400 tester; it is passed by ref so
        /// ReadTestParameters can replace this default.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";
        private VALBEZA_N2400Board n2400 = null;

        private CheckBox[] _testBoxes;

        /// <summary>
        /// Set by n2400_SwitchRelayIn and polled by SwitchRelay, which clears both before each
        /// switch so an earlier reply is not taken for the current one.
        /// </summary>
        private bool ResponseIn = false;
        private VALBEZABoard.ErrorCodes ResponseError = VALBEZABoard.ErrorCodes.NoError;
        /// <summary>
        /// Latest relay states indexed by relay 0 to 23, with the number of IO samples received;
        /// both are guarded by thisLock.
        /// </summary>
        private bool[] _relays = new bool[24];
        private int _dataCount = 0;
        private object thisLock = new Object();
        #endregion

        #region Designer Members
        private TabPage Results_Tab;
        private CheckBox N2400_TestRelaysOn;
        private CheckBox N2400_TestRelaysOff;
        private Label label4;
        protected TextBox N2400_FPGARev;
        protected TextBox N2400_FirmwareRev;
        protected TextBox N2400_HardwareRev;
        #endregion

        public VALBEZA_N2400BoardTester() : base()
        {
            InitializeComponent();

            // The order of _testBoxes is the order Test runs them: relays on, then off.
            _testBoxes = new CheckBox[] { N2400_TestRelaysOn, N2400_TestRelaysOff };
            UpdateParameters();
            HasIntelligence();
        }

        #region N2400 Events
        private void HookUpN2400Events()
        {
            // Each call adds the handlers again, so a second SetN2400 with the same board delivers
            // every event twice.
            if (n2400 != null)
            {
                n2400.DeviceIOIn += new VALBEZA_N2400Board.IODelegate(n2400_DeviceIOIn);
                n2400.SwitchRelayIn += new PSIElement.CommandReceived(n2400_SwitchRelayIn);
            }
        }

        /// <summary>
        /// Raised by the board off the UI thread; keeps the latest relay states and counts the
        /// samples so the test can wait for one taken after its switch.
        /// </summary>
        private void n2400_DeviceIOIn(VALBEZA_N2400Board.DeviceDataOut io)
        {
            lock (thisLock)
            {
                _relays = io.relaySwitch;
                _dataCount++;
            }
        }

        private void n2400_SwitchRelayIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // The error is stored before the flag is raised, so a test that sees ResponseIn reads
            // this reply's error.
            ResponseError = errorCode;
            ResponseIn = true;
        }
        #endregion

        public void SetN2400(VALBEZA_N2400Board N2400)
        {
            n2400 = N2400;
            HookUpN2400Events();
        }

        #region Setup
        protected override void UpdateParameters()
        {
            ReadTestParameters("N2400", ref reportFileFolder);
        }

        protected override bool ValidateSetup()
        {
            // Testing is allowed only when the tester and serial number check out, all three
            // revision boxes are filled and both manual checks are ticked.
            bool isValid = ValidateTester() && ValidateSerialNumber() && (N2400_FirmwareRev.Text != "") && (N2400_FPGARev.Text != "") &&
                (N2400_HardwareRev.Text != "") && TestVisualInspection.Checked && Test24HourBurnIn.Checked;

            // Tab 0 turns lime when setup is complete and returns to the default colour otherwise.
            TabColors[0] = isValid ? Color.Lime : SystemColors.Control;
            return isValid;
        }

        private void TesterTabControl_VisibleChanged(object sender, EventArgs e)
        {
            // When the tabs are shown or hidden while no serial number has been entered, the
            // tester is reset.
            if (SerialNumberInput.Text == "")
            {
                Reset();
            }
        }
        #endregion

        #region Save Report
        protected override bool Reset()
        {
            // Parameters are reread first, so a changed report folder applies to the next report.
            UpdateParameters();
            return ResetFromBoard(n2400, "N2400", N2400_HardwareRev, N2400_FirmwareRev, N2400_FPGARev, _testBoxes);
        }

        protected override bool SaveReport()
        {
            // Each pair is a report key and the text reported for it; the array is built only when
            // WriteReport invokes the lambda, so it reflects the boxes at that moment.
            return WriteReport("N2400", reportFileFolder, () => new string[,] {
                { "PUT_HARDWARE_REVISION", N2400_HardwareRev.Text }, { "PUT_FIRMWARE_VERSION", N2400_FirmwareRev.Text }, { "PUT_FPGA_VERSION", N2400_FPGARev.Text },
                { "PUT_TEST_RESULT", ReportResult(TestPassed) }, { "PUT_VISUAL_INSPECTION_RESULT", ReportResult(TestVisualInspection.Checked) },
                { "PUT_24HR_BURN_RESULT", ReportResult(Test24HourBurnIn.Checked) }, { "PUT_RELAYS_ON_RESULT", ReportResult(N2400_TestRelaysOn.Checked) },
                { "PUT_RELAYS_OFF_RESULT", ReportResult(N2400_TestRelaysOff.Checked) } });
        }
        #endregion

        #region Test Procedure
        protected override bool Start()
        {
            return StartTests(_testBoxes, Test);
        }

        protected override bool Cancel()
        {
            // Test sees _Cancel at the next relay and then returns false even if the current relay
            // passed.
            TabColors[1] = SystemColors.Control;
            _Cancel = true;
            return true;
        }

        /// <summary>
        /// Runs on the test thread; the first test switches every relay on, the second every relay
        /// off. _Cancel is checked between relays.
        /// </summary>
        private bool Test(int index)
        {
            bool result = true;
            // Stops at the first failing relay. For example, index 1 passes false, so relays 0 to
            // 23 are switched off, shown as 1-24 on the results boxes.
            for (byte relay = 0; relay < 24 && result && !_Cancel; relay++)
            {
                result = SwitchRelay(relay, index == 0);
            }
            return result && !_Cancel;
        }

        /// <summary>
        /// Switches one relay and waits up to 2 s for the board's reply, then for an IO sample
        /// taken after it that shows the relay in the new state.
        /// </summary>
        private bool SwitchRelay(byte relay, bool state)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;
            n2400.SwitchRelay(relay, state, PSIMessageConcurrency.Synchronous, PSIMessagePriority.SendImmediate);

            // No reply within 2000 ms, or a reply carrying an error, fails this relay without
            // looking at the IO data.
            if (!WaitFor(() => ResponseIn, 2000) || ResponseError != VALBEZABoard.ErrorCodes.NoError)
            {
                return false;
            }

            // The first sample counted may have been read before the switch; the second was not.
            int localCount = _dataCount + 1;
            // For example, if _dataCount is 5 here, localCount is 6 and the wait ends only at 7,
            // the second sample after the reply.
            if (!WaitFor(() => _dataCount > localCount, 2000))
            {
                return false;
            }
            lock (thisLock)
            {
                // Read under the lock that the IO event holds while it replaces the array.
                return _relays[relay] == state;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Adds the Results tab to the base class's tab control and places the three read-only
        /// revision boxes on the setup tab, one row every 26 pixels (boxes at y 6, 32 and 58). Each
        /// box is named by dropping the spaces from its label, e.g. N2400_HardwareRev.
        /// </summary>
        private void InitializeComponent()
        {
            this.Results_Tab = new TabPage();
            this.N2400_TestRelaysOn = new CheckBox();
            this.N2400_TestRelaysOff = new CheckBox();
            this.label4 = new Label();
            this.N2400_HardwareRev = new TextBox();
            this.N2400_FirmwareRev = new TextBox();
            this.N2400_FPGARev = new TextBox();
            this.TesterTabControl.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.Results_Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Controls.Add(this.Results_Tab);
            this.TesterTabControl.VisibleChanged += new System.EventHandler(this.TesterTabControl_VisibleChanged);
            this.TesterTabControl.Selecting += new TabControlCancelEventHandler(this.TesterTabControl_Selecting);
            // 
            // SetupTabPage: the revisions read from the board
            // 
            TextBox[] revisions = { this.N2400_HardwareRev, this.N2400_FirmwareRev, this.N2400_FPGARev };
            string[] names = { "Hardware Rev", "Firmware Rev", "FPGA Rev" };
            for (int i = 0; i < revisions.Length; i++)
            {
                Label label = new Label();
                label.Text = names[i];
                label.Location = new Point(300, 9 + 26 * i);
                label.Size = new Size(100, 20);
                revisions[i].Name = "N2400_" + names[i].Replace(" ", "");
                revisions[i].ReadOnly = true;
                revisions[i].Location = new Point(404, 6 + 26 * i);
                revisions[i].Size = new Size(132, 22);
                this.SetupTabPage.Controls.Add(label);
                this.SetupTabPage.Controls.Add(revisions[i]);
            }
            // 
            // Results_Tab
            // 
            this.Results_Tab.BackColor = SystemColors.Control;
            this.Results_Tab.Controls.Add(this.N2400_TestRelaysOn);
            this.Results_Tab.Controls.Add(this.N2400_TestRelaysOff);
            this.Results_Tab.Name = "Results_Tab";
            this.Results_Tab.Text = "Results";
            // 
            // N2400_TestRelaysOn
            // 
            this.N2400_TestRelaysOn.AutoCheck = false;
            this.N2400_TestRelaysOn.AutoSize = true;
            this.N2400_TestRelaysOn.Location = new Point(30, 26);
            this.N2400_TestRelaysOn.Name = "N2400_TestRelaysOn";
            this.N2400_TestRelaysOn.Text = "Relays 1-24 On Test";
            // 
            // N2400_TestRelaysOff
            // 
            this.N2400_TestRelaysOff.AutoCheck = false;
            this.N2400_TestRelaysOff.AutoSize = true;
            this.N2400_TestRelaysOff.Location = new Point(30, 54);
            this.N2400_TestRelaysOff.Name = "N2400_TestRelaysOff";
            this.N2400_TestRelaysOff.Text = "Relays 1-24 Off Test";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 14.25F, FontStyle.Bold);
            this.label4.ForeColor = Color.Blue;
            this.label4.Location = new Point(700, 1);
            this.label4.Name = "label4";
            this.label4.Text = "N2400";
            // 
            // VALBEZA_N2400BoardTester
            // 
            this.Controls.Add(this.label4);
            this.Name = "VALBEZA_N2400BoardTester";
            this.Size = new Size(800, 463);
            this.TesterTabControl.ResumeLayout(false);
            this.SetupTabPage.ResumeLayout(false);
            this.Results_Tab.ResumeLayout(false);
            this.Results_Tab.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
