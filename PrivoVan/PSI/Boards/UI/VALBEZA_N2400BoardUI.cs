/*
 * A Windows Forms window for an N2400 board that shows 24 actuator channel controls and keeps them
 * in step with the board in both directions. The constructor lays out the form, stores the board,
 * passes it to the tester in tester mode, and gathers the controls into the channel-ordered
 * actuators array. HookUpEvents and UnhookEvents attach and detach the board's IO, output,
 * configuration and relay-switch events before handing off to the base class. Board IO and output
 * events update each control. A relay toggled on a control is sent to the board, and an error
 * reply makes the window request the board's full output state again.
 */
using System;
using System.Windows.Forms;

using PrivoVan.PSI.Boards;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards.UI
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALBEZA_N2400BoardUI : VALBEZABoardUI
    {

        /// <summary>
        /// Each board event is subscribed here and removed in UnhookEvents with the same handler
        /// method; a fresh delegate instance removes the earlier one because delegates compare
        /// equal by target and method.
        /// </summary>
        protected override void HookUpEvents()
        {
            N2400.DeviceIOIn += new PrivoVan.PSI.Boards.VALBEZA_N2400Board.IODelegate(this.N2400_DeviceIOIn);
            N2400.DeviceConfigurationIn += new PrivoVan.PSI.Boards.VALBEZA_N2400Board.GetConfigurationDelegate(this.N2400_DeviceConfigurationIn);
            N2400.DeviceOutputIn += new PrivoVan.PSI.Boards.VALBEZA_N2400Board.GetOutputDelegate(this.N2400_DeviceOutputIn);
            N2400.SwitchRelayIn += new PrivoVan.PSI.PSIElement.CommandReceived(this.N2400_SwitchRelayIn);
            base.HookUpEvents();
        }

        /// <summary>
        /// Must remove exactly what HookUpEvents added, or the board keeps calling into this form
        /// after it is unhooked.
        /// </summary>
        protected override void UnhookEvents()
        {
            this.N2400.DeviceIOIn -= new PrivoVan.PSI.Boards.VALBEZA_N2400Board.IODelegate(this.N2400_DeviceIOIn);
            this.N2400.DeviceConfigurationIn -= new PrivoVan.PSI.Boards.VALBEZA_N2400Board.GetConfigurationDelegate(this.N2400_DeviceConfigurationIn);
            this.N2400.DeviceOutputIn -= new PrivoVan.PSI.Boards.VALBEZA_N2400Board.GetOutputDelegate(this.N2400_DeviceOutputIn);
            this.N2400.SwitchRelayIn -= new PrivoVan.PSI.PSIElement.CommandReceived(this.N2400_SwitchRelayIn);
            base.UnhookEvents();
        }

        /// <summary>
        /// When a relay switch reports any error other than None, the window asks the board for its
        /// whole output state, exclusive and high priority, so the reply to DeviceOutputIn
        /// overwrites the shown relay states.
        /// </summary>
        private void N2400_SwitchRelayIn(PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes errorCode)
        {
            if (errorCode != VALBEZABoard.ErrorCodes.None)
            {
                ((VALBEZABoard)N2400).GetOutput(PSIMessageConcurrency.Exclusive, PSIMessagePriority.High);
            }
        }

        /// <summary>
        /// actuator.Index is the control's position in the actuators array, so the control labelled
        /// "Channel 4" sends channel byte 3.
        /// </summary>
        private void VALBEZA_N2400BoardUI_RelaySwitched(PrivoVan.Screen_Controls.valbezaActuator actuator)
        {
            N2400.SwitchRelay((byte)actuator.Index, actuator.Relay, PSIMessageConcurrency.Concurrent, PSIMessagePriority.Normal);
        }
        
        /// <summary>
        /// The modeSwitch, limitNeg and limitPos arrays are read by channel index and need at least
        /// actuators.Length (24) entries. A property is written only when the incoming value
        /// differs from the one shown.
        /// </summary>
        private void N2400_DeviceIOIn(PrivoVan.PSI.Boards.VALBEZA_N2400Board.DeviceDataOut io)
        {
            for (int i = 0; i < this.actuators.Length; i++)
            {
                if (this.actuators[i].Mode != io.modeSwitch[i])
                {
                    this.actuators[i].Mode = io.modeSwitch[i];
                }
                if (this.actuators[i].LimitNeg != io.limitNeg[i])
                {
                    this.actuators[i].LimitNeg = io.limitNeg[i];
                }
                if (this.actuators[i].LimitPos != io.limitPos[i])
                {
                    this.actuators[i].LimitPos = io.limitPos[i];
                }
            }
        }

        /// <summary>
        /// Unlike the IO handler, this sets Relay on every channel with no change check.
        /// </summary>
        private void N2400_DeviceOutputIn(PrivoVan.PSI.Boards.VALBEZA_N2400Board.DeviceOutput output)
        {
            for (int i = 0; i < this.actuators.Length; i++)
            {
                this.actuators[i].Relay = output.relayOutput[i];
            }
        }
        
        private void N2400_DeviceConfigurationIn(PrivoVan.PSI.Boards.VALBEZA_N2400Board.DeviceConfiguration configuration)
        {
        }
        
        /// <summary>
        /// InitializeComponent must run first because the actuator fields stay null until it
        /// creates them.
        /// </summary>
        public VALBEZA_N2400BoardUI(VALBEZA_N2400Board N2400) : base(N2400)
        {
            this.InitializeComponent();
            this.N2400 = N2400;
            // The tester control is handed the board only in tester mode.
            if (PSI.PSIApp.TesterMode)
            {
                valbeZa_N2400BoardTester1.SetN2400(this.N2400);
            }
            // Array order fixes the channel mapping: index i is valbezaActuator(i+1), whatever
            // order the controls were created or added in.
            this.actuators = new PrivoVan.Screen_Controls.valbezaActuator[]
            {
                this.valbezaActuator1,
                this.valbezaActuator2,
                this.valbezaActuator3,
                this.valbezaActuator4,
                this.valbezaActuator5,
                this.valbezaActuator6,
                this.valbezaActuator7,
                this.valbezaActuator8,
                this.valbezaActuator9,
                this.valbezaActuator10,
                this.valbezaActuator11,
                this.valbezaActuator12,
                this.valbezaActuator13,
                this.valbezaActuator14,
                this.valbezaActuator15,
                this.valbezaActuator16,
                this.valbezaActuator17,
                this.valbezaActuator18,
                this.valbezaActuator19,
                this.valbezaActuator20,
                this.valbezaActuator21,
                this.valbezaActuator22,
                this.valbezaActuator23,
                this.valbezaActuator24
            };
            // Replaces the designer defaults (Index -1, empty Label) and routes every control's
            // relay toggle to one shared handler.
            for (int i = 0; i < this.actuators.Length; i++)
            {
                this.actuators[i].RelaySwitched += new PrivoVan.Screen_Controls.valbezaActuator.RelaySwitchedDelegate(this.VALBEZA_N2400BoardUI_RelaySwitched);
                this.actuators[i].Index = i;
                // For example, i = 0 gives "Channel 1" and i = 23 gives "Channel 24".
                this.actuators[i].Label = "Channel " + (i + 1).ToString();
            }
        }

        /// <summary>
        /// Places the 24 actuators in three rows of eight on the main tab, at y = 3, 136 and 269,
        /// and docks the tester at the top of the test tab. Each actuator starts with Relay false,
        /// both limits false and Mode Stable until board events arrive.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALBEZA_N2400BoardUI));
            this.valbezaActuator17 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator18 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator19 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator20 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator21 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator22 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator23 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator24 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator9 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator10 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator11 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator12 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator13 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator14 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator15 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator16 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator8 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator7 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator6 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator5 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator4 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator3 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator2 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbezaActuator1 = new PrivoVan.Screen_Controls.valbezaActuator();
            this.valbeZa_N2400BoardTester1 = new PrivoVan.PSI.UI.WindowsForms.PSI.Boards.VALBEZA_N2400BoardTester();
            this.PagesTabControl.SuspendLayout();
            this.MainTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).BeginInit();
            this.TestTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led17)).BeginInit();
            this.SuspendLayout();
            // 
            // PagesTabControl
            // 
            this.PagesTabControl.SelectedIndex = 0;
            this.PagesTabControl.SelectedTab = this.MainTabPage;
            this.PagesTabControl.Size = new System.Drawing.Size(966, 502);
            // 
            // DeviceLabel
            // 
            this.DeviceLabel.Size = new System.Drawing.Size(356, 31);
            this.DeviceLabel.Text = "N2400 Pneumatic Controller";
            // 
            // MainTabPage
            // 
            this.MainTabPage.Controls.Add(this.valbezaActuator17);
            this.MainTabPage.Controls.Add(this.valbezaActuator18);
            this.MainTabPage.Controls.Add(this.valbezaActuator19);
            this.MainTabPage.Controls.Add(this.valbezaActuator20);
            this.MainTabPage.Controls.Add(this.valbezaActuator21);
            this.MainTabPage.Controls.Add(this.valbezaActuator22);
            this.MainTabPage.Controls.Add(this.valbezaActuator23);
            this.MainTabPage.Controls.Add(this.valbezaActuator24);
            this.MainTabPage.Controls.Add(this.valbezaActuator9);
            this.MainTabPage.Controls.Add(this.valbezaActuator10);
            this.MainTabPage.Controls.Add(this.valbezaActuator11);
            this.MainTabPage.Controls.Add(this.valbezaActuator12);
            this.MainTabPage.Controls.Add(this.valbezaActuator13);
            this.MainTabPage.Controls.Add(this.valbezaActuator14);
            this.MainTabPage.Controls.Add(this.valbezaActuator15);
            this.MainTabPage.Controls.Add(this.valbezaActuator16);
            this.MainTabPage.Controls.Add(this.valbezaActuator8);
            this.MainTabPage.Controls.Add(this.valbezaActuator7);
            this.MainTabPage.Controls.Add(this.valbezaActuator6);
            this.MainTabPage.Controls.Add(this.valbezaActuator5);
            this.MainTabPage.Controls.Add(this.valbezaActuator4);
            this.MainTabPage.Controls.Add(this.valbezaActuator3);
            this.MainTabPage.Controls.Add(this.valbezaActuator2);
            this.MainTabPage.Controls.Add(this.valbezaActuator1);
            this.MainTabPage.Size = new System.Drawing.Size(958, 466);
            // 
            // DiagnosticTabPage
            // 
            this.DiagnosticTabPage.Size = new System.Drawing.Size(958, 466);
            // 
            // DevicePage
            // 
            this.DevicePage.Size = new System.Drawing.Size(958, 466);
            // 
            // FactoryTab
            // 
            this.FactoryTab.Size = new System.Drawing.Size(958, 466);
            // 
            // TestTab
            // 
            this.TestTab.Controls.Add(this.valbeZa_N2400BoardTester1);
            this.TestTab.Size = new System.Drawing.Size(958, 466);
            // 
            // valbezaActuator17
            // 
            this.valbezaActuator17.AutoSize = true;
            this.valbezaActuator17.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator17.Index = -1;
            this.valbezaActuator17.Label = "";
            this.valbezaActuator17.LimitNeg = false;
            this.valbezaActuator17.LimitPos = false;
            this.valbezaActuator17.Location = new System.Drawing.Point(3, 269);
            this.valbezaActuator17.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator17.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator17.Mode = ActuatorModes.Stable;
            this.valbezaActuator17.Name = "valbezaActuator17";
            this.valbezaActuator17.Relay = false;
            this.valbezaActuator17.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator17.TabIndex = 23;
            // 
            // valbezaActuator18
            // 
            this.valbezaActuator18.AutoSize = true;
            this.valbezaActuator18.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator18.Index = -1;
            this.valbezaActuator18.Label = "";
            this.valbezaActuator18.LimitNeg = false;
            this.valbezaActuator18.LimitPos = false;
            this.valbezaActuator18.Location = new System.Drawing.Point(124, 269);
            this.valbezaActuator18.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator18.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator18.Mode = ActuatorModes.Stable;
            this.valbezaActuator18.Name = "valbezaActuator18";
            this.valbezaActuator18.Relay = false;
            this.valbezaActuator18.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator18.TabIndex = 22;
            // 
            // valbezaActuator19
            // 
            this.valbezaActuator19.AutoSize = true;
            this.valbezaActuator19.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator19.Index = -1;
            this.valbezaActuator19.Label = "";
            this.valbezaActuator19.LimitNeg = false;
            this.valbezaActuator19.LimitPos = false;
            this.valbezaActuator19.Location = new System.Drawing.Point(243, 269);
            this.valbezaActuator19.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator19.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator19.Mode = ActuatorModes.Stable;
            this.valbezaActuator19.Name = "valbezaActuator19";
            this.valbezaActuator19.Relay = false;
            this.valbezaActuator19.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator19.TabIndex = 21;
            // 
            // valbezaActuator20
            // 
            this.valbezaActuator20.AutoSize = true;
            this.valbezaActuator20.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator20.Index = -1;
            this.valbezaActuator20.Label = "";
            this.valbezaActuator20.LimitNeg = false;
            this.valbezaActuator20.LimitPos = false;
            this.valbezaActuator20.Location = new System.Drawing.Point(364, 269);
            this.valbezaActuator20.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator20.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator20.Mode = ActuatorModes.Stable;
            this.valbezaActuator20.Name = "valbezaActuator20";
            this.valbezaActuator20.Relay = false;
            this.valbezaActuator20.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator20.TabIndex = 20;
            // 
            // valbezaActuator21
            // 
            this.valbezaActuator21.AutoSize = true;
            this.valbezaActuator21.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator21.Index = -1;
            this.valbezaActuator21.Label = "";
            this.valbezaActuator21.LimitNeg = false;
            this.valbezaActuator21.LimitPos = false;
            this.valbezaActuator21.Location = new System.Drawing.Point(483, 269);
            this.valbezaActuator21.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator21.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator21.Mode = ActuatorModes.Stable;
            this.valbezaActuator21.Name = "valbezaActuator21";
            this.valbezaActuator21.Relay = false;
            this.valbezaActuator21.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator21.TabIndex = 19;
            // 
            // valbezaActuator22
            // 
            this.valbezaActuator22.AutoSize = true;
            this.valbezaActuator22.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator22.Index = -1;
            this.valbezaActuator22.Label = "";
            this.valbezaActuator22.LimitNeg = false;
            this.valbezaActuator22.LimitPos = false;
            this.valbezaActuator22.Location = new System.Drawing.Point(602, 269);
            this.valbezaActuator22.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator22.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator22.Mode = ActuatorModes.Stable;
            this.valbezaActuator22.Name = "valbezaActuator22";
            this.valbezaActuator22.Relay = false;
            this.valbezaActuator22.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator22.TabIndex = 18;
            // 
            // valbezaActuator23
            // 
            this.valbezaActuator23.AutoSize = true;
            this.valbezaActuator23.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator23.Index = -1;
            this.valbezaActuator23.Label = "";
            this.valbezaActuator23.LimitNeg = false;
            this.valbezaActuator23.LimitPos = false;
            this.valbezaActuator23.Location = new System.Drawing.Point(720, 269);
            this.valbezaActuator23.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator23.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator23.Mode = ActuatorModes.Stable;
            this.valbezaActuator23.Name = "valbezaActuator23";
            this.valbezaActuator23.Relay = false;
            this.valbezaActuator23.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator23.TabIndex = 17;
            // 
            // valbezaActuator24
            // 
            this.valbezaActuator24.AutoSize = true;
            this.valbezaActuator24.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator24.Index = -1;
            this.valbezaActuator24.Label = "";
            this.valbezaActuator24.LimitNeg = false;
            this.valbezaActuator24.LimitPos = false;
            this.valbezaActuator24.Location = new System.Drawing.Point(841, 269);
            this.valbezaActuator24.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator24.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator24.Mode = ActuatorModes.Stable;
            this.valbezaActuator24.Name = "valbezaActuator24";
            this.valbezaActuator24.Relay = false;
            this.valbezaActuator24.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator24.TabIndex = 16;
            // 
            // valbezaActuator9
            // 
            this.valbezaActuator9.AutoSize = true;
            this.valbezaActuator9.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator9.Index = -1;
            this.valbezaActuator9.Label = "";
            this.valbezaActuator9.LimitNeg = false;
            this.valbezaActuator9.LimitPos = false;
            this.valbezaActuator9.Location = new System.Drawing.Point(3, 136);
            this.valbezaActuator9.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator9.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator9.Mode = ActuatorModes.Stable;
            this.valbezaActuator9.Name = "valbezaActuator9";
            this.valbezaActuator9.Relay = false;
            this.valbezaActuator9.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator9.TabIndex = 15;
            // 
            // valbezaActuator10
            // 
            this.valbezaActuator10.AutoSize = true;
            this.valbezaActuator10.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator10.Index = -1;
            this.valbezaActuator10.Label = "";
            this.valbezaActuator10.LimitNeg = false;
            this.valbezaActuator10.LimitPos = false;
            this.valbezaActuator10.Location = new System.Drawing.Point(124, 136);
            this.valbezaActuator10.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator10.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator10.Mode = ActuatorModes.Stable;
            this.valbezaActuator10.Name = "valbezaActuator10";
            this.valbezaActuator10.Relay = false;
            this.valbezaActuator10.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator10.TabIndex = 14;
            // 
            // valbezaActuator11
            // 
            this.valbezaActuator11.AutoSize = true;
            this.valbezaActuator11.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator11.Index = -1;
            this.valbezaActuator11.Label = "";
            this.valbezaActuator11.LimitNeg = false;
            this.valbezaActuator11.LimitPos = false;
            this.valbezaActuator11.Location = new System.Drawing.Point(243, 136);
            this.valbezaActuator11.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator11.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator11.Mode = ActuatorModes.Stable;
            this.valbezaActuator11.Name = "valbezaActuator11";
            this.valbezaActuator11.Relay = false;
            this.valbezaActuator11.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator11.TabIndex = 13;
            // 
            // valbezaActuator12
            // 
            this.valbezaActuator12.AutoSize = true;
            this.valbezaActuator12.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator12.Index = -1;
            this.valbezaActuator12.Label = "";
            this.valbezaActuator12.LimitNeg = false;
            this.valbezaActuator12.LimitPos = false;
            this.valbezaActuator12.Location = new System.Drawing.Point(364, 136);
            this.valbezaActuator12.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator12.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator12.Mode = ActuatorModes.Stable;
            this.valbezaActuator12.Name = "valbezaActuator12";
            this.valbezaActuator12.Relay = false;
            this.valbezaActuator12.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator12.TabIndex = 12;
            // 
            // valbezaActuator13
            // 
            this.valbezaActuator13.AutoSize = true;
            this.valbezaActuator13.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator13.Index = -1;
            this.valbezaActuator13.Label = "";
            this.valbezaActuator13.LimitNeg = false;
            this.valbezaActuator13.LimitPos = false;
            this.valbezaActuator13.Location = new System.Drawing.Point(483, 136);
            this.valbezaActuator13.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator13.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator13.Mode = ActuatorModes.Stable;
            this.valbezaActuator13.Name = "valbezaActuator13";
            this.valbezaActuator13.Relay = false;
            this.valbezaActuator13.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator13.TabIndex = 11;
            // 
            // valbezaActuator14
            // 
            this.valbezaActuator14.AutoSize = true;
            this.valbezaActuator14.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator14.Index = -1;
            this.valbezaActuator14.Label = "";
            this.valbezaActuator14.LimitNeg = false;
            this.valbezaActuator14.LimitPos = false;
            this.valbezaActuator14.Location = new System.Drawing.Point(602, 136);
            this.valbezaActuator14.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator14.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator14.Mode = ActuatorModes.Stable;
            this.valbezaActuator14.Name = "valbezaActuator14";
            this.valbezaActuator14.Relay = false;
            this.valbezaActuator14.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator14.TabIndex = 10;
            // 
            // valbezaActuator15
            // 
            this.valbezaActuator15.AutoSize = true;
            this.valbezaActuator15.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator15.Index = -1;
            this.valbezaActuator15.Label = "";
            this.valbezaActuator15.LimitNeg = false;
            this.valbezaActuator15.LimitPos = false;
            this.valbezaActuator15.Location = new System.Drawing.Point(720, 136);
            this.valbezaActuator15.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator15.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator15.Mode = ActuatorModes.Stable;
            this.valbezaActuator15.Name = "valbezaActuator15";
            this.valbezaActuator15.Relay = false;
            this.valbezaActuator15.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator15.TabIndex = 9;
            // 
            // valbezaActuator16
            // 
            this.valbezaActuator16.AutoSize = true;
            this.valbezaActuator16.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator16.Index = -1;
            this.valbezaActuator16.Label = "";
            this.valbezaActuator16.LimitNeg = false;
            this.valbezaActuator16.LimitPos = false;
            this.valbezaActuator16.Location = new System.Drawing.Point(841, 136);
            this.valbezaActuator16.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator16.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator16.Mode = ActuatorModes.Stable;
            this.valbezaActuator16.Name = "valbezaActuator16";
            this.valbezaActuator16.Relay = false;
            this.valbezaActuator16.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator16.TabIndex = 8;
            // 
            // valbezaActuator8
            // 
            this.valbezaActuator8.AutoSize = true;
            this.valbezaActuator8.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator8.Index = -1;
            this.valbezaActuator8.Label = "";
            this.valbezaActuator8.LimitNeg = false;
            this.valbezaActuator8.LimitPos = false;
            this.valbezaActuator8.Location = new System.Drawing.Point(841, 2);
            this.valbezaActuator8.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator8.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator8.Mode = ActuatorModes.Stable;
            this.valbezaActuator8.Name = "valbezaActuator8";
            this.valbezaActuator8.Relay = false;
            this.valbezaActuator8.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator8.TabIndex = 7;
            // 
            // valbezaActuator7
            // 
            this.valbezaActuator7.AutoSize = true;
            this.valbezaActuator7.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator7.Index = -1;
            this.valbezaActuator7.Label = "";
            this.valbezaActuator7.LimitNeg = false;
            this.valbezaActuator7.LimitPos = false;
            this.valbezaActuator7.Location = new System.Drawing.Point(722, 2);
            this.valbezaActuator7.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator7.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator7.Mode = ActuatorModes.Stable;
            this.valbezaActuator7.Name = "valbezaActuator7";
            this.valbezaActuator7.Relay = false;
            this.valbezaActuator7.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator7.TabIndex = 6;
            // 
            // valbezaActuator6
            // 
            this.valbezaActuator6.AutoSize = true;
            this.valbezaActuator6.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator6.Index = -1;
            this.valbezaActuator6.Label = "";
            this.valbezaActuator6.LimitNeg = false;
            this.valbezaActuator6.LimitPos = false;
            this.valbezaActuator6.Location = new System.Drawing.Point(602, 1);
            this.valbezaActuator6.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator6.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator6.Mode = ActuatorModes.Stable;
            this.valbezaActuator6.Name = "valbezaActuator6";
            this.valbezaActuator6.Relay = false;
            this.valbezaActuator6.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator6.TabIndex = 5;
            // 
            // valbezaActuator5
            // 
            this.valbezaActuator5.AutoSize = true;
            this.valbezaActuator5.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator5.Index = -1;
            this.valbezaActuator5.Label = "";
            this.valbezaActuator5.LimitNeg = false;
            this.valbezaActuator5.LimitPos = false;
            this.valbezaActuator5.Location = new System.Drawing.Point(483, 2);
            this.valbezaActuator5.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator5.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator5.Mode = ActuatorModes.Stable;
            this.valbezaActuator5.Name = "valbezaActuator5";
            this.valbezaActuator5.Relay = false;
            this.valbezaActuator5.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator5.TabIndex = 4;
            // 
            // valbezaActuator4
            // 
            this.valbezaActuator4.AutoSize = true;
            this.valbezaActuator4.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator4.Index = -1;
            this.valbezaActuator4.Label = "";
            this.valbezaActuator4.LimitNeg = false;
            this.valbezaActuator4.LimitPos = false;
            this.valbezaActuator4.Location = new System.Drawing.Point(364, 3);
            this.valbezaActuator4.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator4.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator4.Mode = ActuatorModes.Stable;
            this.valbezaActuator4.Name = "valbezaActuator4";
            this.valbezaActuator4.Relay = false;
            this.valbezaActuator4.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator4.TabIndex = 3;
            // 
            // valbezaActuator3
            // 
            this.valbezaActuator3.AutoSize = true;
            this.valbezaActuator3.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator3.Index = -1;
            this.valbezaActuator3.Label = "";
            this.valbezaActuator3.LimitNeg = false;
            this.valbezaActuator3.LimitPos = false;
            this.valbezaActuator3.Location = new System.Drawing.Point(244, 3);
            this.valbezaActuator3.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator3.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator3.Mode = ActuatorModes.Stable;
            this.valbezaActuator3.Name = "valbezaActuator3";
            this.valbezaActuator3.Relay = false;
            this.valbezaActuator3.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator3.TabIndex = 2;
            // 
            // valbezaActuator2
            // 
            this.valbezaActuator2.AutoSize = true;
            this.valbezaActuator2.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator2.Index = -1;
            this.valbezaActuator2.Label = "";
            this.valbezaActuator2.LimitNeg = false;
            this.valbezaActuator2.LimitPos = false;
            this.valbezaActuator2.Location = new System.Drawing.Point(124, 3);
            this.valbezaActuator2.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator2.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator2.Mode = ActuatorModes.Stable;
            this.valbezaActuator2.Name = "valbezaActuator2";
            this.valbezaActuator2.Relay = false;
            this.valbezaActuator2.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator2.TabIndex = 1;
            // 
            // valbezaActuator1
            // 
            this.valbezaActuator1.AutoSize = true;
            this.valbezaActuator1.BackColor = System.Drawing.SystemColors.Control;
            this.valbezaActuator1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valbezaActuator1.Index = -1;
            this.valbezaActuator1.Label = "";
            this.valbezaActuator1.LimitNeg = false;
            this.valbezaActuator1.LimitPos = false;
            this.valbezaActuator1.Location = new System.Drawing.Point(3, 3);
            this.valbezaActuator1.MaximumSize = new System.Drawing.Size(410, 225);
            this.valbezaActuator1.MinimumSize = new System.Drawing.Size(110, 25);
            this.valbezaActuator1.Mode = ActuatorModes.Stable;
            this.valbezaActuator1.Name = "valbezaActuator1";
            this.valbezaActuator1.Relay = false;
            this.valbezaActuator1.Size = new System.Drawing.Size(115, 127);
            this.valbezaActuator1.TabIndex = 0;
            // 
            // valbeZa_N2400BoardTester1
            // 
            this.valbeZa_N2400BoardTester1.Dock = System.Windows.Forms.DockStyle.Top;
            this.valbeZa_N2400BoardTester1.Enabled = true;
            this.valbeZa_N2400BoardTester1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valbeZa_N2400BoardTester1.Location = new System.Drawing.Point(0, 0);
            this.valbeZa_N2400BoardTester1.Margin = new System.Windows.Forms.Padding(4);
            this.valbeZa_N2400BoardTester1.Name = "valbeZa_N2400BoardTester1";
            this.valbeZa_N2400BoardTester1.Size = new System.Drawing.Size(958, 393);
            this.valbeZa_N2400BoardTester1.TabIndex = 0;
            // 
            // VALBEZA_N2400BoardUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(966, 496);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(974, 525);
            this.Name = "VALBEZA_N2400BoardUI";
            this.PagesTabControl.ResumeLayout(false);
            this.MainTabPage.ResumeLayout(false);
            this.MainTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).EndInit();
            this.TestTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led17)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The board this window reads from and sends relay commands to; set in the constructor.
        /// </summary>
        private VALBEZA_N2400Board N2400;
        /// <summary>
        /// Channel-ordered view of the 24 controls; both board handlers loop over its length.
        /// </summary>
        private PrivoVan.Screen_Controls.valbezaActuator[] actuators;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator17;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator18;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator19;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator20;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator21;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator22;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator23;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator24;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator9;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator10;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator11;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator12;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator13;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator14;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator15;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator16;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator8;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator7;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator6;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator5;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator4;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator3;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator2;
        private PrivoVan.PSI.UI.WindowsForms.PSI.Boards.VALBEZA_N2400BoardTester valbeZa_N2400BoardTester1;
        private PrivoVan.Screen_Controls.valbezaActuator valbezaActuator1;
    }
}
