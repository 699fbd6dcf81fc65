/*
 * A base window that shows a board and lets the user control it. It subscribes to the board's
 * events in HookUpEvents and removes them in UnhookEvents. Board replies arrive off the UI thread
 * and are passed through BeginInvokeSafe before they touch controls: versions, system
 * configuration, status lamps, message counters and FPGA upload progress. Buttons and edits send
 * set commands. A successful set is answered by a configuration read, and the Device page is
 * refilled from that read. SettingValues is the shared flag that stops that refill from sending
 * the values straight back.
 */
using System;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;
using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>
    /// The base of every board window: the Main, Diagnostic, Device, Factory and Test pages, the
    /// board's versions, its message counters and system settings. Derived windows fill the Main
    /// and Diagnostic pages and hook their own Initiate and Abort buttons to the handlers here.
    /// </summary>
    public class VALBEZABoardUI : valbezaForm
    {
        /// <summary>
        /// Assigned only by the board constructor. It stays null after the parameterless
        /// constructor, which is why the edit handlers also test Board == null before sending.
        /// </summary>
        protected VALBEZABoard Board;

        /// <summary>
        /// True while controls are filled from the board, so their change events do not send the
        /// values just received straight back as set commands.
        /// </summary>
        protected bool SettingValues = false;

        protected uint LastTriggerCount = 0;

        protected Label DeviceLabel;
        protected TabControl PagesTabControl;
        protected TabPage MainTabPage;
        protected TabPage DiagnosticTabPage;
        protected TabPage DevicePage;
        protected TabPage FactoryTab;
        protected TabPage TestTab;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private GroupBox groupBox7;
        private GroupBox groupBox8;
        private GroupBox groupBox9;
        private GroupBox groupBox10;
        private GroupBox groupBox11;
        private GroupBox groupBox12;
        private GroupBox StatusGroup;
        private Panel SystemPanel;
        protected Label DeviceVersionLabel;
        protected Label HardwareVersionLabel;
        protected Label FPGAVersionLabel;
        protected Label IOInputLengthLabel;
        protected Label IOOutputLengthLabel;
        protected NationalInstruments.UI.WindowsForms.NumericEdit MessagesSentCounter;
        protected NationalInstruments.UI.WindowsForms.NumericEdit TimeoutErrorCounter;
        protected NationalInstruments.UI.WindowsForms.NumericEdit ChecksumErrorCounter;
        protected NationalInstruments.UI.WindowsForms.NumericEdit EchoErrorCounter;
        protected NationalInstruments.UI.WindowsForms.NumericEdit TimeoutSecInput;
        protected Button ResetCountersButton;
        protected Button SafeOnTimeoutButton;
        protected Button AutoRecoverButton;
        protected Button TerminalModeButton;
        protected Button ChecksumASCIIButton;
        protected Button ResetDeviceButton;
        protected Button StatusRefreshButton;
        protected NationalInstruments.UI.WindowsForms.Led SafeOnTimeoutLED;
        protected NationalInstruments.UI.WindowsForms.Led AutoRecoverLED;
        protected NationalInstruments.UI.WindowsForms.Led TerminalLED;
        protected NationalInstruments.UI.WindowsForms.Led ChecksumASCIILED;
        protected LengthCheckInput SerialNumberTextBox;
        protected GroupBox UploadFpga;
        protected Button UploadFpgaButton;
        protected ProgressBar UploadFpgaProgressBar;
        protected Label FpgaUploadProgressLabel;
        protected OpenFileDialog UploadCodeDialog;
        protected Button PasswordButton;
        protected Button UploadApplicationButton;
        // The board's status registers: questionable (led1-9), standard (led10-17) and operation
        // (led18-24), in the order VALBEZABoard.DecodeStatus reads them.
        protected NationalInstruments.UI.WindowsForms.Led led1, led2, led3, led4, led5, led6, led7, led8,
            led9, led10, led11, led12, led13, led14, led15, led16, led17, led18, led19, led20, led21, led22,
            led23, led24;

        private System.ComponentModel.IContainer components = null;

        #region CONSTRUCTORS
        /// <summary>
        /// InitializeComponent assigns initial values to the timeout and serial controls. Raising
        /// SettingValues around it makes their change handlers return early instead of sending
        /// commands.
        /// </summary>
        public VALBEZABoardUI()
        {
            SettingValues = true;
            InitializeComponent();
            SettingValues = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the controls exist before Board is set.
        /// </summary>
        public VALBEZABoardUI(VALBEZABoard board)
            : this()
        {
            Board = board;
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container once, on an explicit dispose, and then lets
        /// the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region HookUp Events
        // Every subscription made here has its removal in UnhookEvents.
        override protected void HookUpEvents()
        {
            // All five setter replies share board_ConfigChanged, so any successful set triggers
            // one configuration read. base.HookUpEvents runs after the board subscriptions.
            Board.DeviceConnected += new PSIElement.CommandReceived(board_DeviceConnected);
            Board.ConfigurationSystemIn += new PSIElement.ConfigurationSystemDelegate(board_ConfigurationSystemIn);
            Board.SetSafeOnTimeoutIn += new PSIElement.CommandReceived(board_ConfigChanged);
            Board.SetTerminalModeIn += new PSIElement.CommandReceived(board_ConfigChanged);
            Board.SetChecksumASCIIIn += new PSIElement.CommandReceived(board_ConfigChanged);
            Board.SetTimeoutIn += new PSIElement.CommandReceived(board_ConfigChanged);
            Board.SetSerialNumberIn += new PSIElement.CommandReceived(board_ConfigChanged);
            Board.InitiateIn += new PSIElement.CommandReceived(board_InitiateIn);
            Board.StatusIn += new VALBEZABoard.StatusInDelegate(board_StatusIn);

            Board.MessageSuccessEvent += new PSIElement.MessageSuccessDelegate(MessageSuccess);
            Board.TimeoutErrorEvent += new Action<bool>(TimeoutError);
            Board.ChecksumErrorEvent += new Action<bool>(ChecksumError);
            Board.EchoErrorEvent += new Action<bool>(EchoError);

            Board.FpgaUploadProgressChanged += new PSIElement.UploadProgressDelegate(SetFpgaUploadProgress);
            Board.FpgaUploadError += new Action<string>(SetFpgaUploadText);
            Board.FpgaUploadSuccess += new Action(FpgaUploadSuccess);

            Board.AcquisitionStarted += new PSIElement.AcquisitionStatusChangeDelegate(InitializeThreads);
            Board.AcquisitionStopped += new PSIElement.AcquisitionStatusChangeDelegate(Shutdown);
            base.HookUpEvents();
        }
        #endregion
        #region Unhook Events
        override protected void UnhookEvents()
        {
            // Each removal builds a new delegate over the same method. C# removes it because
            // delegates over the same target and method compare equal.
            Board.DeviceConnected -= new PSIElement.CommandReceived(board_DeviceConnected);
            Board.ConfigurationSystemIn -= new PSIElement.ConfigurationSystemDelegate(board_ConfigurationSystemIn);
            Board.SetSafeOnTimeoutIn -= new PSIElement.CommandReceived(board_ConfigChanged);
            Board.SetTerminalModeIn -= new PSIElement.CommandReceived(board_ConfigChanged);
            Board.SetChecksumASCIIIn -= new PSIElement.CommandReceived(board_ConfigChanged);
            Board.SetTimeoutIn -= new PSIElement.CommandReceived(board_ConfigChanged);
            Board.SetSerialNumberIn -= new PSIElement.CommandReceived(board_ConfigChanged);
            Board.InitiateIn -= new PSIElement.CommandReceived(board_InitiateIn);
            Board.StatusIn -= new VALBEZABoard.StatusInDelegate(board_StatusIn);

            Board.MessageSuccessEvent -= new PSIElement.MessageSuccessDelegate(MessageSuccess);
            Board.TimeoutErrorEvent -= new Action<bool>(TimeoutError);
            Board.ChecksumErrorEvent -= new Action<bool>(ChecksumError);
            Board.EchoErrorEvent -= new Action<bool>(EchoError);

            Board.FpgaUploadProgressChanged -= new PSIElement.UploadProgressDelegate(SetFpgaUploadProgress);
            Board.FpgaUploadError -= new Action<string>(SetFpgaUploadText);
            Board.FpgaUploadSuccess -= new Action(FpgaUploadSuccess);

            Board.AcquisitionStarted -= new PSIElement.AcquisitionStatusChangeDelegate(InitializeThreads);
            Board.AcquisitionStopped -= new PSIElement.AcquisitionStatusChangeDelegate(Shutdown);
            base.UnhookEvents();
        }
        #endregion

        #region InitializeThreads
        override public void InitializeThreads()
        {
            // The base threads are started first, then the configuration read is queued at medium
            // priority in the background.
            base.InitializeThreads();
            // The system configuration is read once acquisition runs, so the Device page shows
            // the board's own values.
            Board.GetConfigurationSystem(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
        }
        #endregion

        #region Board replies
        private void board_DeviceConnected(VALBEZABoard.ErrorCodes errorCode)
        {
            // The error code is not examined. The versions are shown from the board's current
            // connect record.
            ConnectIn(Board.Connect);
        }

        /// <summary>
        /// Shows the versions of the board's connect record. May be called from any thread.
        /// </summary>
        public virtual void ConnectIn(VALBEZABoard.PSI_CONNECT connection)
        {
            // All five labels are read and written inside the same delegate. The IO lengths come
            // from the record that was passed in, while the versions come from Board's properties.
            BeginInvokeSafe(delegate()
            {
                DeviceVersionLabel.Text = Board.DeviceVersion;
                FPGAVersionLabel.Text = Board.FPGAVersion;
                HardwareVersionLabel.Text = Board.HardwareVersion;
                IOInputLengthLabel.Text = connection.ioInputLength.ToString();
                IOOutputLengthLabel.Text = connection.ioOutputLength.ToString();
            });
        }

        /// <summary>
        /// A set command that succeeded is followed by a configuration read, so the Device page
        /// shows what the board actually accepted.
        /// </summary>
        private void board_ConfigChanged(VALBEZABoard.ErrorCodes errorCode)
        {
            // A failed set sends no read, so the Device page keeps showing the previous
            // configuration.
            if (errorCode == VALBEZABoard.ErrorCodes.NoError)
            {
                Board.GetConfigurationSystem(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
            }
        }

        protected virtual void board_ConfigurationSystemIn(VALBEZABoard.PSI_CONFIGURE configuration)
        {
            // SettingValues is true for the whole refill. TimeoutSecInput_AfterChangeValue and
            // SerialNumberTextBox_UserChangeEvent fire on these writes but return without sending,
            // which keeps set and read from looping.
            BeginInvokeSafe(delegate()
            {
                SettingValues = true;
                // The serial number arrives as bytes and is decoded as ASCII into the
                // length-checked box.
                SerialNumberTextBox.Text = new ASCIIEncoding().GetString(configuration.serialNumber);
                TimeoutSecInput.Value = configuration.timeoutSec;
                // safeOnTimeout is a numeric field, so any nonzero value lights the lamp. The
                // other two flags are assigned directly.
                SafeOnTimeoutLED.Value = configuration.safeOnTimeout != 0;
                TerminalLED.Value = configuration.terminalMode;
                ChecksumASCIILED.Value = configuration.checksumASCII;
                SettingValues = false;
            });
        }

        /// <summary>
        /// Does nothing here; derived windows override it to react to an initiate.
        /// </summary>
        protected virtual void board_InitiateIn(VALBEZABoard.ErrorCodes errorCode)
        {
        }

        /// <summary>
        /// Does nothing here; derived windows override it to show the board's IO data.
        /// </summary>
        public virtual void ChannelReadback(object IOData)
        {
        }

        private void board_StatusIn(VALBEZABoard.STATUS status, VALBEZABoard.STATUS_QUESTIONABLE ques, VALBEZABoard.STATUS_STANDARD stand, VALBEZABoard.STATUS_OPERATION oper)
        {
            BeginInvokeSafe(delegate()
            {
                // This array must keep the same length and order as StatusLeds() and the
                // statusNames in InitializeComponent. The loop indexes it by the lamp count, so a
                // shorter array throws, and a reordered one lights the wrong names. The first
                // parameter is not shown here.
                bool[] bits = {
                    ques.Voltage, ques.Current, ques.Time, ques.Power, ques.Temperature, ques.Calibration, ques.Zero, ques.Eeprom, ques.Overrange,
                    stand.OperationComplete, stand.RequestControl, stand.QueryError, stand.DeviceDependentError, stand.ExecutionError, stand.CommandError, stand.UserRequest, stand.PowerOn,
                    oper.Calibrating, oper.Setting, oper.Ranging, oper.Measuring, oper.WaitingForTrigger, oper.Saving, oper.Reading };
                NationalInstruments.UI.WindowsForms.Led[] leds = StatusLeds();
                for (int i = 0; i < leds.Length; i++)
                    leds[i].Value = bits[i];
            });
        }

        private NationalInstruments.UI.WindowsForms.Led[] StatusLeds()
        {
            // This single ordered list positions the lamps in InitializeComponent and sets their
            // values in board_StatusIn, so both use the same index for each bit.
            return new NationalInstruments.UI.WindowsForms.Led[] { led1, led2, led3, led4, led5, led6, led7, led8, led9, led10, led11, led12,
                led13, led14, led15, led16, led17, led18, led19, led20, led21, led22, led23, led24 };
        }
        #endregion

        #region Message counters
        // Every outcome counts toward Messages Sent: a success here, and a timeout, checksum or
        // echo error in their own handlers.
        protected virtual void MessageSuccess()
        {
            BeginInvokeSafe(delegate()
            {
                // Each success adds one to Messages Sent. Each of the three error handlers adds
                // one to its own counter and one to Messages Sent. For example, 8 successes and 2
                // timeouts show 10 sent and 2 timeout errors.
                MessagesSentCounter.Value += 1;
            });
        }

        protected virtual void TimeoutError(bool error)
        {
            // A false argument changes nothing. Only a reported error is counted.
            if (error)
                BeginInvokeSafe(delegate()
                {
                    TimeoutErrorCounter.Value += 1;
                    MessagesSentCounter.Value += 1;
                });
        }

        protected virtual void ChecksumError(bool error)
        {
            if (error)
                BeginInvokeSafe(delegate()
                {
                    ChecksumErrorCounter.Value += 1;
                    MessagesSentCounter.Value += 1;
                });
        }

        protected virtual void EchoError(bool error)
        {
            if (error)
                BeginInvokeSafe(delegate()
                {
                    EchoErrorCounter.Value += 1;
                    MessagesSentCounter.Value += 1;
                });
        }

        private void ResetCountersButton_Click(object sender, EventArgs e)
        {
            // This runs on the UI thread from a click, so the counters are zeroed directly without
            // BeginInvokeSafe.
            MessagesSentCounter.Value = 0;
            TimeoutErrorCounter.Value = 0;
            ChecksumErrorCounter.Value = 0;
            EchoErrorCounter.Value = 0;
        }
        #endregion

        #region Buttons
        protected virtual void InitiateButton_Click(object sender, EventArgs e)
        {
            // Both commands go at high priority and take no concurrency argument, unlike the
            // Device-page setters.
            Board.Initiate(PSIMessagePriority.HIGH);
        }

        protected virtual void AbortButton_Click(object sender, EventArgs e)
        {
            Board.Abort(PSIMessagePriority.HIGH);
        }

        /// <summary>
        /// Selects the whole text of the box that was clicked, so a new value replaces it.
        /// </summary>
        protected virtual void SelectText(object sender, MouseEventArgs e)
        {
            // Text boxes select everything with SelectAll. Up-down controls have no SelectAll, so
            // they select from index 0 across the whole text length.
            if (sender is TextBoxBase)
                ((TextBoxBase)sender).SelectAll();
            else if (sender is UpDownBase)
                ((UpDownBase)sender).Select(0, ((UpDownBase)sender).Text.Length);
        }

        private void SafeOnTimeoutButton_Click(object sender, EventArgs e)
        {
            // The command sends the inverse of the lamp: 0 when lit, 1 when dark. The lamp itself
            // changes only when the configuration read after a successful set comes back. A quick
            // second click before that read therefore sends the same value again.
            Board.SetSafeOnTimeout(SafeOnTimeoutLED.Value ? (byte)0 : (byte)1, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
        }

        private void TerminalModeButton_Click(object sender, EventArgs e)
        {
            // The new value is the lamp's negation, and the lamp is refreshed later through
            // board_ConfigChanged and board_ConfigurationSystemIn.
            Board.SetTerminalMode(!TerminalLED.Value, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
        }

        private void ChecksumASCIIButton_Click(object sender, EventArgs e)
        {
            Board.ChecksumASCII(!ChecksumASCIILED.Value, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
        }

        private void ResetDeviceButton_Click(object sender, EventArgs e)
        {
            Board.ResetDevice(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
        }

        private void StatusRefreshButton_Click(object sender, EventArgs e)
        {
            // The status lamps change only when the board raises StatusIn, which board_StatusIn
            // handles.
            Board.GetStatus(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
        }

        private void TimeoutSecInput_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // Returns early during a refill from the board, and when no board is attached.
            if (SettingValues == true || Board == null)
                return;
            // The cast to byte fits because the designer limits the control's range to 0..255.
            Board.SetTimeout((byte)TimeoutSecInput.Value, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
        }

        private void SerialNumberTextBox_UserChangeEvent(bool valid)
        {
            if (SettingValues == true || Board == null)
                return;
            // A value of the right length is sent as ASCII bytes. A wrong one brings up the error
            // and reads the configuration again, so the box goes back to what the board holds.
            if (valid)
            {
                // The box's text is encoded as ASCII bytes and sent. The box reflects the board
                // again only after the configuration read that follows a successful set.
                Board.SetSerialNumber(new ASCIIEncoding().GetBytes(SerialNumberTextBox.Text), PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
            }
            else
            {
                // The message takes its expected length from PSI_SERIAL_NUMBER_LENGTH, the same
                // constant that sets the box's Length in InitializeComponent.
                valbezaForm.displayException(new valbezaException("Serial number must be a string of length " + VALBEZABoard.PSI_SERIAL_NUMBER_LENGTH));
                Board.GetConfigurationSystem(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
            }
        }

        /// <summary>
        /// Used by CheckPassword to unlock the board's protected commands.
        /// </summary>
        public void SetBoardPassword(ushort password, PSIMessageConcurrency background)
        {
            // Sent at high priority. The caller chooses only the concurrency.
            Board.SetPassword(password, background, PSIMessagePriority.HIGH);
        }
        #endregion

        #region Password and application upload
        private CheckPassword passwordDialog;
        private UploadApplication uploadDialog;

        private void PasswordButton_Click(object sender, EventArgs e)
        {
            // The dialog is created on first use with this window, then reused for every later
            // click.
            if (passwordDialog == null)
                passwordDialog = new CheckPassword(this);
            passwordDialog.ShowPrompt(this);
        }

        private void UploadApplicationButton_Click(object sender, EventArgs e)
        {
            // Created once with this board and then only shown and raised, so a second click
            // brings the same window forward instead of opening another.
            if (uploadDialog == null)
                uploadDialog = new UploadApplication(Board);
            uploadDialog.Show();
            uploadDialog.BringToFront();
        }
        #endregion

        #region FPGA upload
        /// <summary>
        /// Shows the FPGA upload controls on the Device page.
        /// </summary>
        protected void AllowFpgaLoading()
        {
            // Both the group and its button start hidden in InitializeComponent, so both must be
            // shown for an upload to be possible.
            UploadFpga.Visible = true;
            UploadFpgaButton.Visible = true;
        }

        private void UploadFpgaButton_Click(object sender, EventArgs e)
        {
            UploadCodeDialog.Title = "Upload FPGA firmware application code";
            UploadCodeDialog.Filter = "FPGA Firmware (*.fhex)|*.fhex";
            UploadCodeDialog.CheckFileExists = true;
            // CheckFileExists makes the dialog refuse names of files that do not exist. Cancel
            // sends nothing.
            if (UploadCodeDialog.ShowDialog() == DialogResult.OK)
            {
                string file = UploadCodeDialog.FileName;
                // The upload runs until the whole image is sent; its progress comes back through
                // the board's events.
                new Thread(delegate() { Board.UploadFpga(file); }).Start();
            }
        }

        private void SetFpgaUploadProgress(int percent)
        {
            BeginInvokeSafe(delegate()
            {
                // A ProgressBar throws when Value leaves its 0..100 range, so the value is
                // clamped. The label shows the unclamped number, so 105 gives a full bar and "105%
                // complete".
                UploadFpgaProgressBar.Value = Math.Max(0, Math.Min(100, percent));
                FpgaUploadProgressLabel.Text = percent.ToString() + "% complete";
            });
        }

        private void SetFpgaUploadText(string text)
        {
            BeginInvokeSafe(delegate()
            {
                FpgaUploadProgressLabel.Text = text;
            });
        }

        private void FpgaUploadSuccess()
        {
            BeginInvokeSafe(delegate()
            {
                // The box is owned by this window and is shown from the UI thread through
                // BeginInvokeSafe.
                MessageBox.Show(this, "FPGA Upload Successful - Please repower the board to start the new FPGA", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }
        #endregion

        /// <summary>
        /// Formats a value with an SI prefix, the given number of significant digits and the
        /// unit, for example 2e-9 with 3 digits and 'A' gives "2.00 nA".
        /// </summary>
        public static string FilterUnitNumbers(double value, int digits, char unit)
        {
            // The index runs from femto at 0 to giga at 8. Index 5 is a space, meaning no prefix,
            // so scaling starts there.
            string prefixes = "fpnum kMG";
            int index = 5;
            double mantissa = value;
            // Divides by 1000 per step up to G. Values past that stay at G, so 5e12 becomes 5000
            // G.
            while (Math.Abs(mantissa) >= 1000 && index < prefixes.Length - 1)
            {
                mantissa /= 1000;
                index++;
            }
            // Zero is skipped, otherwise it would multiply forever. Scaling stops at f, so 1e-18
            // with 3 digits gives 0.001 f and "0.00100 f".
            while (mantissa != 0 && Math.Abs(mantissa) < 1 && index > 0)
            {
                mantissa *= 1000;
                index--;
            }
            // The decimals are the significant digits minus one, minus the mantissa's order of
            // magnitude. For 45600 with 3 digits: 45.6 at k, floor(log10 45.6) is 1, so 1 decimal
            // and "45.6 kV". For 0 the decimals are digits-1, giving "0.00 V".
            int decimals = digits - 1 - (mantissa == 0 ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(mantissa))));
            // The space index gives an empty prefix, so a value between 1 and 999 prints as the
            // number, a space and the unit alone.
            string prefix = prefixes[index] == ' ' ? "" : prefixes[index].ToString();
            return mantissa.ToString("F" + Math.Max(0, decimals)) + " " + prefix + unit;
        }

        /// <summary>
        /// Reads Board.Name, so it needs a board to be set.
        /// </summary>
        protected override string UIName { get { return Board.Name; } }

        private void VALBEZABoardUI_Load(object sender, EventArgs e)
        {
            // In the designer no board is attached, so the rest would fail on Board.
            if (DesignerActive == true)
                return;

            // The versions are filled on open, because DeviceConnected may already have fired
            // before the window existed.
            ConnectIn(Board.Connect);
            // If the board is already running when the window opens, the threads start here,
            // because AcquisitionStarted has already fired.
            if (Board.IsActive() == true)
            {
                InitializeThreads();
            }
        }

        /// <summary>
        /// Builds the five pages and the Device and Factory controls. The Main, Diagnostic and Test
        /// pages are left empty for derived windows. The 24 status lamps come from StatusLeds() and
        /// are laid out in two columns of 12: lamp i sits at x = 6 + 92·(i/12), y = 20 + 24·(i%12).
        /// For example, lamp 14 (index 13) lands at (98, 44). Its name label sits 19 to the right
        /// and 2 lower. The statusNames must stay in step with the bits in board_StatusIn.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DeviceLabel = new System.Windows.Forms.Label();
            this.PagesTabControl = new System.Windows.Forms.TabControl();
            this.MainTabPage = new System.Windows.Forms.TabPage();
            this.DiagnosticTabPage = new System.Windows.Forms.TabPage();
            this.DevicePage = new System.Windows.Forms.TabPage();
            this.FactoryTab = new System.Windows.Forms.TabPage();
            this.TestTab = new System.Windows.Forms.TabPage();
            this.SystemPanel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.StatusGroup = new System.Windows.Forms.GroupBox();
            this.DeviceVersionLabel = new System.Windows.Forms.Label();
            this.HardwareVersionLabel = new System.Windows.Forms.Label();
            this.FPGAVersionLabel = new System.Windows.Forms.Label();
            this.IOInputLengthLabel = new System.Windows.Forms.Label();
            this.IOOutputLengthLabel = new System.Windows.Forms.Label();
            this.MessagesSentCounter = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.TimeoutErrorCounter = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ChecksumErrorCounter = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.EchoErrorCounter = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.TimeoutSecInput = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ResetCountersButton = new System.Windows.Forms.Button();
            this.SafeOnTimeoutButton = new System.Windows.Forms.Button();
            this.AutoRecoverButton = new System.Windows.Forms.Button();
            this.TerminalModeButton = new System.Windows.Forms.Button();
            this.ChecksumASCIIButton = new System.Windows.Forms.Button();
            this.ResetDeviceButton = new System.Windows.Forms.Button();
            this.StatusRefreshButton = new System.Windows.Forms.Button();
            this.SafeOnTimeoutLED = new NationalInstruments.UI.WindowsForms.Led();
            this.AutoRecoverLED = new NationalInstruments.UI.WindowsForms.Led();
            this.TerminalLED = new NationalInstruments.UI.WindowsForms.Led();
            this.ChecksumASCIILED = new NationalInstruments.UI.WindowsForms.Led();
            this.SerialNumberTextBox = new PrivoVan.Screen_Controls.LengthCheckInput();
            this.UploadFpga = new System.Windows.Forms.GroupBox();
            this.UploadFpgaButton = new System.Windows.Forms.Button();
            this.UploadFpgaProgressBar = new System.Windows.Forms.ProgressBar();
            this.FpgaUploadProgressLabel = new System.Windows.Forms.Label();
            this.UploadCodeDialog = new System.Windows.Forms.OpenFileDialog();
            this.PasswordButton = new System.Windows.Forms.Button();
            this.UploadApplicationButton = new System.Windows.Forms.Button();
            this.led1 = new NationalInstruments.UI.WindowsForms.Led();
            this.led2 = new NationalInstruments.UI.WindowsForms.Led();
            this.led3 = new NationalInstruments.UI.WindowsForms.Led();
            this.led4 = new NationalInstruments.UI.WindowsForms.Led();
            this.led5 = new NationalInstruments.UI.WindowsForms.Led();
            this.led6 = new NationalInstruments.UI.WindowsForms.Led();
            this.led7 = new NationalInstruments.UI.WindowsForms.Led();
            this.led8 = new NationalInstruments.UI.WindowsForms.Led();
            this.led9 = new NationalInstruments.UI.WindowsForms.Led();
            this.led10 = new NationalInstruments.UI.WindowsForms.Led();
            this.led11 = new NationalInstruments.UI.WindowsForms.Led();
            this.led12 = new NationalInstruments.UI.WindowsForms.Led();
            this.led13 = new NationalInstruments.UI.WindowsForms.Led();
            this.led14 = new NationalInstruments.UI.WindowsForms.Led();
            this.led15 = new NationalInstruments.UI.WindowsForms.Led();
            this.led16 = new NationalInstruments.UI.WindowsForms.Led();
            this.led17 = new NationalInstruments.UI.WindowsForms.Led();
            this.led18 = new NationalInstruments.UI.WindowsForms.Led();
            this.led19 = new NationalInstruments.UI.WindowsForms.Led();
            this.led20 = new NationalInstruments.UI.WindowsForms.Led();
            this.led21 = new NationalInstruments.UI.WindowsForms.Led();
            this.led22 = new NationalInstruments.UI.WindowsForms.Led();
            this.led23 = new NationalInstruments.UI.WindowsForms.Led();
            this.led24 = new NationalInstruments.UI.WindowsForms.Led();
            this.PagesTabControl.SuspendLayout();
            this.DevicePage.SuspendLayout();
            this.FactoryTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // DeviceLabel
            // 
            this.DeviceLabel.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeviceLabel.Location = new System.Drawing.Point(8, 6);
            this.DeviceLabel.Name = "DeviceLabel";
            this.DeviceLabel.Size = new System.Drawing.Size(324, 31);
            this.DeviceLabel.TabIndex = 0;
            this.DeviceLabel.Text = "Board Label";
            // 
            // PagesTabControl
            // 
            this.PagesTabControl.Controls.Add(this.MainTabPage);
            this.PagesTabControl.Controls.Add(this.DiagnosticTabPage);
            this.PagesTabControl.Controls.Add(this.DevicePage);
            this.PagesTabControl.Controls.Add(this.FactoryTab);
            this.PagesTabControl.Controls.Add(this.TestTab);
            this.PagesTabControl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PagesTabControl.Location = new System.Drawing.Point(4, 40);
            this.PagesTabControl.Name = "PagesTabControl";
            this.PagesTabControl.SelectedIndex = 0;
            this.PagesTabControl.Size = new System.Drawing.Size(692, 496);
            this.PagesTabControl.TabIndex = 1;
            // 
            // MainTabPage
            // 
            this.MainTabPage.Location = new System.Drawing.Point(4, 25);
            this.MainTabPage.Name = "MainTabPage";
            this.MainTabPage.Size = new System.Drawing.Size(684, 467);
            this.MainTabPage.TabIndex = 0;
            this.MainTabPage.Text = "Main";
            // 
            // DiagnosticTabPage
            // 
            this.DiagnosticTabPage.Location = new System.Drawing.Point(4, 25);
            this.DiagnosticTabPage.Name = "DiagnosticTabPage";
            this.DiagnosticTabPage.Size = new System.Drawing.Size(684, 467);
            this.DiagnosticTabPage.TabIndex = 1;
            this.DiagnosticTabPage.Text = "Diagnostic";
            // 
            // DevicePage
            // 
            this.DevicePage.Controls.Add(this.SystemPanel);
            this.DevicePage.Controls.Add(this.groupBox1);
            this.DevicePage.Controls.Add(this.groupBox2);
            this.DevicePage.Controls.Add(this.groupBox3);
            this.DevicePage.Controls.Add(this.groupBox4);
            this.DevicePage.Controls.Add(this.groupBox5);
            this.DevicePage.Controls.Add(this.groupBox6);
            this.DevicePage.Controls.Add(this.groupBox7);
            this.DevicePage.Controls.Add(this.groupBox8);
            this.DevicePage.Controls.Add(this.UploadFpga);
            this.DevicePage.Controls.Add(this.PasswordButton);
            this.DevicePage.Controls.Add(this.UploadApplicationButton);
            this.DevicePage.Location = new System.Drawing.Point(4, 25);
            this.DevicePage.Name = "DevicePage";
            this.DevicePage.Size = new System.Drawing.Size(684, 467);
            this.DevicePage.TabIndex = 2;
            this.DevicePage.Text = "Device";
            // 
            // SystemPanel
            // 
            this.SystemPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SystemPanel.Controls.Add(this.SafeOnTimeoutButton);
            this.SystemPanel.Controls.Add(this.SafeOnTimeoutLED);
            this.SystemPanel.Controls.Add(this.AutoRecoverButton);
            this.SystemPanel.Controls.Add(this.AutoRecoverLED);
            this.SystemPanel.Controls.Add(this.TerminalModeButton);
            this.SystemPanel.Controls.Add(this.TerminalLED);
            this.SystemPanel.Controls.Add(this.ChecksumASCIIButton);
            this.SystemPanel.Controls.Add(this.ChecksumASCIILED);
            this.SystemPanel.Location = new System.Drawing.Point(8, 8);
            this.SystemPanel.Name = "SystemPanel";
            this.SystemPanel.Size = new System.Drawing.Size(228, 216);
            this.SystemPanel.TabIndex = 0;
            // 
            // SafeOnTimeoutButton
            // 
            this.SafeOnTimeoutButton.Location = new System.Drawing.Point(19, 49);
            this.SafeOnTimeoutButton.Name = "SafeOnTimeoutButton";
            this.SafeOnTimeoutButton.Size = new System.Drawing.Size(168, 28);
            this.SafeOnTimeoutButton.TabIndex = 0;
            this.SafeOnTimeoutButton.Text = "Safe On Timeout";
            this.SafeOnTimeoutButton.Click += new System.EventHandler(this.SafeOnTimeoutButton_Click);
            // 
            // SafeOnTimeoutLED
            // 
            this.SafeOnTimeoutLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.SafeOnTimeoutLED.Location = new System.Drawing.Point(187, 49);
            this.SafeOnTimeoutLED.Name = "SafeOnTimeoutLED";
            this.SafeOnTimeoutLED.Size = new System.Drawing.Size(28, 30);
            // 
            // AutoRecoverButton
            // 
            // Nothing in the board's API sets auto recovery, so the button and its lamp stay
            // hidden; the derived designers still place them.
            this.AutoRecoverButton.Location = new System.Drawing.Point(19, 90);
            this.AutoRecoverButton.Name = "AutoRecoverButton";
            this.AutoRecoverButton.Size = new System.Drawing.Size(168, 28);
            this.AutoRecoverButton.TabIndex = 1;
            this.AutoRecoverButton.Text = "Auto Recover";
            this.AutoRecoverButton.Visible = false;
            // 
            // AutoRecoverLED
            // 
            this.AutoRecoverLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.AutoRecoverLED.Location = new System.Drawing.Point(187, 90);
            this.AutoRecoverLED.Name = "AutoRecoverLED";
            this.AutoRecoverLED.Size = new System.Drawing.Size(28, 30);
            this.AutoRecoverLED.Visible = false;
            // 
            // TerminalModeButton
            // 
            this.TerminalModeButton.Location = new System.Drawing.Point(19, 132);
            this.TerminalModeButton.Name = "TerminalModeButton";
            this.TerminalModeButton.Size = new System.Drawing.Size(168, 28);
            this.TerminalModeButton.TabIndex = 2;
            this.TerminalModeButton.Text = "Terminal Mode";
            this.TerminalModeButton.Click += new System.EventHandler(this.TerminalModeButton_Click);
            // 
            // TerminalLED
            // 
            this.TerminalLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.TerminalLED.Location = new System.Drawing.Point(187, 132);
            this.TerminalLED.Name = "TerminalLED";
            this.TerminalLED.Size = new System.Drawing.Size(28, 30);
            // 
            // ChecksumASCIIButton
            // 
            this.ChecksumASCIIButton.Location = new System.Drawing.Point(19, 171);
            this.ChecksumASCIIButton.Name = "ChecksumASCIIButton";
            this.ChecksumASCIIButton.Size = new System.Drawing.Size(168, 28);
            this.ChecksumASCIIButton.TabIndex = 3;
            this.ChecksumASCIIButton.Text = "Checksum ASCII";
            this.ChecksumASCIIButton.Click += new System.EventHandler(this.ChecksumASCIIButton_Click);
            // 
            // ChecksumASCIILED
            // 
            this.ChecksumASCIILED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ChecksumASCIILED.Location = new System.Drawing.Point(187, 171);
            this.ChecksumASCIILED.Name = "ChecksumASCIILED";
            this.ChecksumASCIILED.Size = new System.Drawing.Size(28, 30);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SerialNumberTextBox);
            this.groupBox1.Location = new System.Drawing.Point(248, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(205, 68);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Serial Number";
            // 
            // SerialNumberTextBox
            // 
            this.SerialNumberTextBox.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.SerialNumberTextBox.Length = VALBEZABoard.PSI_SERIAL_NUMBER_LENGTH;
            this.SerialNumberTextBox.Location = new System.Drawing.Point(28, 30);
            this.SerialNumberTextBox.Name = "SerialNumberTextBox";
            this.SerialNumberTextBox.Size = new System.Drawing.Size(149, 26);
            this.SerialNumberTextBox.TabIndex = 0;
            this.SerialNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SerialNumberTextBox.UserChangeEvent += new PrivoVan.Screen_Controls.LengthCheckInput.UserChange(this.SerialNumberTextBox_UserChangeEvent);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.TimeoutSecInput);
            this.groupBox2.Location = new System.Drawing.Point(248, 84);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(205, 68);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Timeout (sec)";
            // 
            // TimeoutSecInput
            // 
            this.TimeoutSecInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.TimeoutSecInput.Location = new System.Drawing.Point(28, 30);
            this.TimeoutSecInput.Name = "TimeoutSecInput";
            this.TimeoutSecInput.Range = new NationalInstruments.UI.Range(0, 255);
            this.TimeoutSecInput.Size = new System.Drawing.Size(149, 26);
            this.TimeoutSecInput.TabIndex = 0;
            this.TimeoutSecInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.TimeoutSecInput_AfterChangeValue);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ResetDeviceButton);
            this.groupBox3.Location = new System.Drawing.Point(248, 160);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(205, 100);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Reset";
            // 
            // ResetDeviceButton
            // 
            this.ResetDeviceButton.Location = new System.Drawing.Point(28, 47);
            this.ResetDeviceButton.Name = "ResetDeviceButton";
            this.ResetDeviceButton.Size = new System.Drawing.Size(159, 42);
            this.ResetDeviceButton.TabIndex = 0;
            this.ResetDeviceButton.Text = "Reset Device";
            this.ResetDeviceButton.Click += new System.EventHandler(this.ResetDeviceButton_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.DeviceVersionLabel);
            this.groupBox4.Location = new System.Drawing.Point(465, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 60);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Device Version";
            // 
            // DeviceVersionLabel
            // 
            this.DeviceVersionLabel.Location = new System.Drawing.Point(47, 30);
            this.DeviceVersionLabel.Name = "DeviceVersionLabel";
            this.DeviceVersionLabel.Size = new System.Drawing.Size(93, 20);
            this.DeviceVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.HardwareVersionLabel);
            this.groupBox5.Location = new System.Drawing.Point(465, 72);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(200, 60);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Hardware Version";
            // 
            // HardwareVersionLabel
            // 
            this.HardwareVersionLabel.Location = new System.Drawing.Point(28, 30);
            this.HardwareVersionLabel.Name = "HardwareVersionLabel";
            this.HardwareVersionLabel.Size = new System.Drawing.Size(131, 20);
            this.HardwareVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.FPGAVersionLabel);
            this.groupBox6.Location = new System.Drawing.Point(465, 136);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(200, 60);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "FPGA Version";
            // 
            // FPGAVersionLabel
            // 
            this.FPGAVersionLabel.Location = new System.Drawing.Point(37, 30);
            this.FPGAVersionLabel.Name = "FPGAVersionLabel";
            this.FPGAVersionLabel.Size = new System.Drawing.Size(112, 20);
            this.FPGAVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.IOInputLengthLabel);
            this.groupBox7.Location = new System.Drawing.Point(465, 200);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(200, 60);
            this.groupBox7.TabIndex = 7;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "IO Input Length";
            // 
            // IOInputLengthLabel
            // 
            this.IOInputLengthLabel.Location = new System.Drawing.Point(37, 30);
            this.IOInputLengthLabel.Name = "IOInputLengthLabel";
            this.IOInputLengthLabel.Size = new System.Drawing.Size(121, 20);
            this.IOInputLengthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.IOOutputLengthLabel);
            this.groupBox8.Location = new System.Drawing.Point(465, 264);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(200, 60);
            this.groupBox8.TabIndex = 8;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "IO Output Length";
            // 
            // IOOutputLengthLabel
            // 
            this.IOOutputLengthLabel.Location = new System.Drawing.Point(37, 30);
            this.IOOutputLengthLabel.Name = "IOOutputLengthLabel";
            this.IOOutputLengthLabel.Size = new System.Drawing.Size(121, 20);
            this.IOOutputLengthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PasswordButton
            // 
            this.PasswordButton.Location = new System.Drawing.Point(465, 332);
            this.PasswordButton.Name = "PasswordButton";
            this.PasswordButton.Size = new System.Drawing.Size(200, 28);
            this.PasswordButton.Text = "Password...";
            this.PasswordButton.Click += new System.EventHandler(this.PasswordButton_Click);
            // 
            // UploadApplicationButton
            // 
            this.UploadApplicationButton.Location = new System.Drawing.Point(465, 366);
            this.UploadApplicationButton.Name = "UploadApplicationButton";
            this.UploadApplicationButton.Size = new System.Drawing.Size(200, 28);
            this.UploadApplicationButton.Text = "Upload Application...";
            this.UploadApplicationButton.Click += new System.EventHandler(this.UploadApplicationButton_Click);
            // 
            // UploadFpga
            // 
            this.UploadFpga.Controls.Add(this.UploadFpgaButton);
            this.UploadFpga.Controls.Add(this.UploadFpgaProgressBar);
            this.UploadFpga.Controls.Add(this.FpgaUploadProgressLabel);
            this.UploadFpga.Location = new System.Drawing.Point(8, 272);
            this.UploadFpga.Name = "UploadFpga";
            this.UploadFpga.Size = new System.Drawing.Size(445, 88);
            this.UploadFpga.TabIndex = 9;
            this.UploadFpga.TabStop = false;
            this.UploadFpga.Text = "Upload FPGA";
            this.UploadFpga.Visible = false;
            // 
            // UploadFpgaButton
            // 
            this.UploadFpgaButton.Location = new System.Drawing.Point(12, 24);
            this.UploadFpgaButton.Name = "UploadFpgaButton";
            this.UploadFpgaButton.Size = new System.Drawing.Size(120, 28);
            this.UploadFpgaButton.TabIndex = 0;
            this.UploadFpgaButton.Text = "Upload...";
            this.UploadFpgaButton.Visible = false;
            this.UploadFpgaButton.Click += new System.EventHandler(this.UploadFpgaButton_Click);
            // 
            // UploadFpgaProgressBar
            // 
            this.UploadFpgaProgressBar.Location = new System.Drawing.Point(144, 28);
            this.UploadFpgaProgressBar.Name = "UploadFpgaProgressBar";
            this.UploadFpgaProgressBar.Size = new System.Drawing.Size(288, 20);
            this.UploadFpgaProgressBar.TabIndex = 1;
            // 
            // FpgaUploadProgressLabel
            // 
            this.FpgaUploadProgressLabel.Location = new System.Drawing.Point(12, 58);
            this.FpgaUploadProgressLabel.Name = "FpgaUploadProgressLabel";
            this.FpgaUploadProgressLabel.Size = new System.Drawing.Size(420, 20);
            // 
            // FactoryTab
            // 
            this.FactoryTab.Controls.Add(this.groupBox9);
            this.FactoryTab.Controls.Add(this.groupBox10);
            this.FactoryTab.Controls.Add(this.groupBox11);
            this.FactoryTab.Controls.Add(this.groupBox12);
            this.FactoryTab.Controls.Add(this.ResetCountersButton);
            this.FactoryTab.Controls.Add(this.StatusGroup);
            this.FactoryTab.Location = new System.Drawing.Point(4, 25);
            this.FactoryTab.Name = "FactoryTab";
            this.FactoryTab.Size = new System.Drawing.Size(684, 467);
            this.FactoryTab.TabIndex = 3;
            this.FactoryTab.Text = "Factory";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.MessagesSentCounter);
            this.groupBox9.Location = new System.Drawing.Point(5, 5);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(190, 60);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Messages Sent";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.TimeoutErrorCounter);
            this.groupBox10.Location = new System.Drawing.Point(5, 65);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(190, 60);
            this.groupBox10.TabIndex = 1;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Timeout Errors";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.ChecksumErrorCounter);
            this.groupBox11.Location = new System.Drawing.Point(5, 125);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(190, 60);
            this.groupBox11.TabIndex = 2;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Checksum Errors";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.EchoErrorCounter);
            this.groupBox12.Location = new System.Drawing.Point(5, 185);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(190, 60);
            this.groupBox12.TabIndex = 3;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Echo Errors";
            // 
            // MessagesSentCounter
            // 
            this.MessagesSentCounter.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.MessagesSentCounter.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.MessagesSentCounter.Location = new System.Drawing.Point(37, 26);
            this.MessagesSentCounter.Name = "MessagesSentCounter";
            this.MessagesSentCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // TimeoutErrorCounter
            // 
            this.TimeoutErrorCounter.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.TimeoutErrorCounter.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.TimeoutErrorCounter.Location = new System.Drawing.Point(37, 26);
            this.TimeoutErrorCounter.Name = "TimeoutErrorCounter";
            this.TimeoutErrorCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // ChecksumErrorCounter
            // 
            this.ChecksumErrorCounter.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ChecksumErrorCounter.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.ChecksumErrorCounter.Location = new System.Drawing.Point(37, 26);
            this.ChecksumErrorCounter.Name = "ChecksumErrorCounter";
            this.ChecksumErrorCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // EchoErrorCounter
            // 
            this.EchoErrorCounter.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.EchoErrorCounter.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.EchoErrorCounter.Location = new System.Drawing.Point(37, 26);
            this.EchoErrorCounter.Name = "EchoErrorCounter";
            this.EchoErrorCounter.Size = new System.Drawing.Size(112, 26);
            // 
            // ResetCountersButton
            // 
            this.ResetCountersButton.Location = new System.Drawing.Point(28, 374);
            this.ResetCountersButton.Name = "ResetCountersButton";
            this.ResetCountersButton.Size = new System.Drawing.Size(159, 30);
            this.ResetCountersButton.TabIndex = 4;
            this.ResetCountersButton.Text = "Reset Counters";
            this.ResetCountersButton.Click += new System.EventHandler(this.ResetCountersButton_Click);
            // 
            // StatusGroup
            // 
            this.StatusGroup.Controls.Add(this.StatusRefreshButton);
            this.StatusGroup.Location = new System.Drawing.Point(205, 5);
            this.StatusGroup.Name = "StatusGroup";
            this.StatusGroup.Size = new System.Drawing.Size(190, 345);
            this.StatusGroup.TabIndex = 5;
            this.StatusGroup.TabStop = false;
            this.StatusGroup.Text = "Status";
            // 
            // StatusRefreshButton
            // 
            this.StatusRefreshButton.Location = new System.Drawing.Point(8, 310);
            this.StatusRefreshButton.Name = "StatusRefreshButton";
            this.StatusRefreshButton.Size = new System.Drawing.Size(100, 28);
            this.StatusRefreshButton.TabIndex = 0;
            this.StatusRefreshButton.Text = "Refresh";
            this.StatusRefreshButton.Click += new System.EventHandler(this.StatusRefreshButton_Click);
            // 
            // led1 ... led24: a lamp and its name per status bit, questionable, standard and operation
            // 
            string[] statusNames = {
                "Voltage", "Current", "Time", "Power", "Temperature", "Calibration", "Zero", "Eeprom", "Overrange",
                "Op Complete", "Request Ctrl", "Query Error", "Device Error", "Exec Error", "Cmd Error", "User Request", "Power On",
                "Calibrating", "Setting", "Ranging", "Measuring", "Wait Trigger", "Saving", "Reading" };
            NationalInstruments.UI.WindowsForms.Led[] statusLeds = StatusLeds();
            for (int i = 0; i < statusLeds.Length; i++)
            {
                statusLeds[i].LedStyle = NationalInstruments.UI.LedStyle.Round3D;
                statusLeds[i].Location = new System.Drawing.Point(6 + 92 * (i / 12), 20 + 24 * (i % 12));
                statusLeds[i].Size = new System.Drawing.Size(18, 18);
                statusLeds[i].Name = "led" + (i + 1);
                Label name = new Label();
                name.Font = new System.Drawing.Font("Arial", 8F);
                name.Location = new System.Drawing.Point(25 + 92 * (i / 12), 22 + 24 * (i % 12));
                name.Size = new System.Drawing.Size(72, 16);
                name.Text = statusNames[i];
                this.StatusGroup.Controls.Add(statusLeds[i]);
                this.StatusGroup.Controls.Add(name);
            }
            // 
            // TestTab
            // 
            this.TestTab.Location = new System.Drawing.Point(4, 25);
            this.TestTab.Name = "TestTab";
            this.TestTab.Size = new System.Drawing.Size(684, 467);
            this.TestTab.TabIndex = 4;
            this.TestTab.Text = "Test";
            // 
            // VALBEZABoardUI
            // 
            this.ClientSize = new System.Drawing.Size(700, 540);
            this.Controls.Add(this.DeviceLabel);
            this.Controls.Add(this.PagesTabControl);
            this.Name = "VALBEZABoardUI";
            this.Text = "VALBEZABoardUI";
            this.Load += new System.EventHandler(this.VALBEZABoardUI_Load);
            this.PagesTabControl.ResumeLayout(false);
            this.DevicePage.ResumeLayout(false);
            this.FactoryTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
