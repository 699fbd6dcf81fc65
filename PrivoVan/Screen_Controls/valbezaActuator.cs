/*
 * Mirrors one actuator's state on a panel and passes operator relay changes back to the caller.
 * Each state setter stores its value in a field at once and queues the matching control update, so
 * the getters never wait for the UI. The relay flows both ways. Setting Relay moves RelaySwitch
 * while _followingRelay is raised, so the StateChanged handler ignores that move. An operator flip
 * in Auto mode copies the switch into _Relay and raises RelaySwitched. Mode decides which mode LED
 * is lit and whether the switch is enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;


namespace PrivoVan.Screen_Controls
{
    /// <summary>
    /// Panel view of one actuator. It shows the In/Out limit LEDs and the Manual/Auto LEDs, and
    /// holds a relay switch that the operator can use only in Auto mode.
    /// </summary>
    [ToolboxItem(true)]
    public class valbezaActuator : PrivoVan.UI.WindowsForms.valbezaUserControl
    {
        /// <summary>
        /// Raised after Relay has been updated from the switch, so handlers read the new value from
        /// the actuator they are given.
        /// </summary>
        public delegate void RelaySwitchedDelegate(valbezaActuator actuator);
        /// <summary>
        /// Raised only from switch1_StateChanged, so only for switch changes made in Auto mode
        /// while Relay is not being applied.
        /// </summary>
        public event RelaySwitchedDelegate RelaySwitched;

        /// <summary>
        /// Index is only stored and returned here; -1 is its value until a caller assigns one.
        /// </summary>
        private int _Index = -1;
        private bool _LimitPos = false;
        private bool _LimitNeg = false;

        private bool _Relay = false;
        private bool _followingRelay = false;
        /// <summary>
        /// Manual is only the stored start value. The LEDs and switch keep their designer state
        /// until Mode is first assigned, because the constructor pushes nothing to them.
        /// </summary>
        private PrivoVan.PSI.Boards.ActuatorModes _Mode = PrivoVan.PSI.Boards.ActuatorModes.Manual;
        private string _Label = "";

        public valbezaActuator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The closure captures the label argument, so each queued update applies the value it was
        /// called with.
        /// </summary>
        private void SetLabel(string label)
        {
            // The update is queued onto the UI thread through BeginInvokeSafe, so it runs later
            // and the setters may be called from worker threads.
            base.BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.AcutatorLabel.Text = label;
            }));
        }

        private void SetInLED(bool state)
        {
            base.BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.InLED.Value = state;
            }));
        }

        private void SetOutLED(bool state)
        {
            base.BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.OutLED.Value = state;
            }));
        }

        private void SetManualLED(bool state)
        {
            base.BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.ManualLED.Value = state;
            }));
        }

        private void SetAutomaticLED(bool state)
        {
            base.BeginInvokeSafe(new MethodInvoker(delegate()
            {
                this.AutoLED.Value = state;
            }));
        }

        /// <summary>
        /// Example: Mode is Auto and the operator turns the switch on. _Relay becomes true, and a
        /// RelaySwitched handler then reads actuator.Relay as true. When Relay's queued update sets
        /// the switch, _followingRelay is true during that assignment, so the handler makes no
        /// change.
        /// </summary>
        private void switch1_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            // In Manual mode a change of the switch is ignored: Relay keeps its old value and no
            // event is raised. Nor is one raised when the switch only follows Relay.
            if (Mode == ActuatorModes.Auto && !_followingRelay)
            {
                _Relay = this.RelaySwitch.Value;
                if (RelaySwitched != null)
                {
                    RelaySwitched(this);
                }
            }
        }

        #region "Public Properties"

        /// <summary>
        /// Index has no effect on any control.
        /// </summary>
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        /// <summary>
        /// LimitPos drives InLED. The stored value changes at once, but the LED changes only when
        /// the queued UI update runs.
        /// </summary>
        public bool LimitPos
        {
            get { return _LimitPos; }
            set { 
                _LimitPos = value;
                SetInLED(value); 
            }
        }

        /// <summary>
        /// LimitNeg drives OutLED.
        /// </summary>
        public bool LimitNeg
        {
            get { return _LimitNeg; }
            set { 
                _LimitNeg = value;
                SetOutLED(value);
            }
        }

        /// <summary>
        /// The board's relay output: setting it moves RelaySwitch to match, without raising
        /// RelaySwitched.
        /// </summary>
        public bool Relay
        {
            get { return _Relay; }
            set {
                _Relay = value;
                // The flag is raised only around the assignment. It therefore silences only a
                // StateChanged that fires during that assignment, and it must be cleared
                // afterwards, or later operator flips would be ignored. The queued delegate and
                // the handler both run on the UI thread, so they do not interleave.
                base.BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    _followingRelay = true;
                    this.RelaySwitch.Value = value;
                    _followingRelay = false;
                }));
            }
        }

        public PrivoVan.PSI.Boards.ActuatorModes Mode
        {
            get { return _Mode; }
            // _Mode is written before any update is queued.
            set {
                _Mode = value;
                // Any mode other than Manual is shown as Auto.
                if(_Mode == ActuatorModes.Manual)
                {
                    SetManualLED(true);
                    SetAutomaticLED(false);
                }
                else
                {
                    SetManualLED(false);
                    SetAutomaticLED(true);
                }


                // Only Auto enables the switch, which matches the Auto-only check in the
                // StateChanged handler.
                base.BeginInvokeSafe(new MethodInvoker(delegate()
                {
                    this.RelaySwitch.Enabled = _Mode == ActuatorModes.Auto;  
                }));
            }
        }

        /// <summary>
        /// Label drives AcutatorLabel through SetLabel. An empty string is the start value and is
        /// never pushed to the control until Label is set.
        /// </summary>
        public string Label
        {
            get { return _Label; }
            set 
            { 
                _Label = value;
                SetLabel(value);
            }
        }

        #endregion        

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed resources held in components are disposed here; the base class handles
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.InLED = new NationalInstruments.UI.WindowsForms.Led();
            this.OutLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ManualLED = new NationalInstruments.UI.WindowsForms.Led();
            this.AutoLED = new NationalInstruments.UI.WindowsForms.Led();
            this.AcutatorLabel = new System.Windows.Forms.Label();
            this.RelaySwitch = new NationalInstruments.UI.WindowsForms.Switch();
            ((System.ComponentModel.ISupportInitialize)(this.InLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManualLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RelaySwitch)).BeginInit();
            this.SuspendLayout();
            // 
            // InLED
            // 
            this.InLED.Border = NationalInstruments.UI.Border.Etched;
            this.InLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.InLED.Location = new System.Drawing.Point(3, 42);
            this.InLED.MaximumSize = new System.Drawing.Size(32, 32);
            this.InLED.MinimumSize = new System.Drawing.Size(10, 10);
            this.InLED.Name = "InLED";
            this.InLED.OffColor = System.Drawing.Color.Gray;
            this.InLED.OnColor = System.Drawing.Color.Yellow;
            this.InLED.Size = new System.Drawing.Size(30, 30);
            this.InLED.TabIndex = 0;
            // 
            // OutLED
            // 
            this.OutLED.Border = NationalInstruments.UI.Border.Etched;
            this.OutLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.OutLED.Location = new System.Drawing.Point(3, 92);
            this.OutLED.MaximumSize = new System.Drawing.Size(32, 32);
            this.OutLED.MinimumSize = new System.Drawing.Size(10, 10);
            this.OutLED.Name = "OutLED";
            this.OutLED.OffColor = System.Drawing.Color.Gray;
            this.OutLED.OnColor = System.Drawing.Color.Yellow;
            this.OutLED.Size = new System.Drawing.Size(30, 30);
            this.OutLED.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "In";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(5, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "Out";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(76, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "Man";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(75, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 14);
            this.label4.TabIndex = 8;
            this.label4.Text = "Auto";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ManualLED
            // 
            this.ManualLED.Border = NationalInstruments.UI.Border.Etched;
            this.ManualLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ManualLED.Location = new System.Drawing.Point(75, 92);
            this.ManualLED.MaximumSize = new System.Drawing.Size(32, 32);
            this.ManualLED.MinimumSize = new System.Drawing.Size(30, 30);
            this.ManualLED.Name = "ManualLED";
            this.ManualLED.OffColor = System.Drawing.Color.Gray;
            this.ManualLED.OnColor = System.Drawing.Color.Red;
            this.ManualLED.Size = new System.Drawing.Size(30, 30);
            this.ManualLED.TabIndex = 6;
            // 
            // AutoLED
            // 
            this.AutoLED.Border = NationalInstruments.UI.Border.Etched;
            this.AutoLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.AutoLED.Location = new System.Drawing.Point(75, 42);
            this.AutoLED.MaximumSize = new System.Drawing.Size(32, 32);
            this.AutoLED.MinimumSize = new System.Drawing.Size(30, 30);
            this.AutoLED.Name = "AutoLED";
            this.AutoLED.OffColor = System.Drawing.Color.Gray;
            this.AutoLED.Size = new System.Drawing.Size(30, 30);
            this.AutoLED.TabIndex = 5;
            // 
            // AcutatorLabel
            // 
            this.AcutatorLabel.BackColor = System.Drawing.Color.White;
            this.AcutatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AcutatorLabel.Location = new System.Drawing.Point(4, 3);
            this.AcutatorLabel.Name = "AcutatorLabel";
            this.AcutatorLabel.Size = new System.Drawing.Size(106, 23);
            this.AcutatorLabel.TabIndex = 10;
            this.AcutatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AcutatorLabel.Click += new System.EventHandler(this.AcutatorLabel_Click);
            // 
            // RelaySwitch
            // 
            this.RelaySwitch.Location = new System.Drawing.Point(37, 47);
            this.RelaySwitch.MaximumSize = new System.Drawing.Size(33, 70);
            this.RelaySwitch.MinimumSize = new System.Drawing.Size(10, 10);
            this.RelaySwitch.Name = "RelaySwitch";
            this.RelaySwitch.Size = new System.Drawing.Size(30, 70);
            this.RelaySwitch.TabIndex = 2;
            this.RelaySwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch1_StateChanged);
            // 
            // valbezaActuator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.AcutatorLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ManualLED);
            this.Controls.Add(this.AutoLED);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RelaySwitch);
            this.Controls.Add(this.OutLED);
            this.Controls.Add(this.InLED);
            this.MaximumSize = new System.Drawing.Size(410, 225);
            this.MinimumSize = new System.Drawing.Size(110, 25);
            this.Name = "valbezaActuator";
            this.Size = new System.Drawing.Size(113, 126);
            ((System.ComponentModel.ISupportInitialize)(this.InLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManualLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RelaySwitch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// These controls are created and placed by InitializeComponent. The property setters reach
        /// them only through queued UI updates.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Led InLED;
        private NationalInstruments.UI.WindowsForms.Led OutLED;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private NationalInstruments.UI.WindowsForms.Led ManualLED;
        private NationalInstruments.UI.WindowsForms.Led AutoLED;
        private System.Windows.Forms.Label AcutatorLabel;
        private NationalInstruments.UI.WindowsForms.Switch RelaySwitch;

        #endregion

        /// <summary>
        /// This handler is wired to AcutatorLabel.Click in InitializeComponent, and clicking the
        /// label changes nothing.
        /// </summary>
        private void AcutatorLabel_Click(object sender, EventArgs e)
        {

        }
    }
}
