/*
 * Runs a Windows Forms page for a serial converter board. It shows bytes that arrive from the
 * board, sends text or numbers the user types, and edits the board's port settings: baud rate,
 * parity, Rx and Tx terminators and XON. The constructor builds the controls, stores the board and
 * fills the terminator lists. HookUpEvents subscribes to the board's events, and UnhookEvents
 * removes the same subscriptions. Incoming configuration is written into the controls while
 * SettingValues is true, so the change handlers do not echo it back. User edits call a board
 * setter, and most handlers then ask for the setup again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Loops;
using PrivoVan.Screen_Controls;
using PrivoVan.UI.WindowsForms;

using PrivoVan.PSI.UI.WindowsForms.PSI.Boards;

namespace PrivoVan.PSI.Boards.UI
{
    [ComVisible(false)]
    public class VALBEZA_S100BoardUI : VALBEZABoardUI
    {		
		#region private member variables

		/// <summary>
		/// Set by either display radio button and read by the next ChannelReadback call, which
		/// queues a clear of DisplayBox and resets the flag.
		/// </summary>
		private bool DisplayTypeChanged;
		/// <summary>
		/// Index 0 is SendCombo1 and index 1 is SendCombo2, matching the "0" or "1"
		/// AccessibleDescription on the send buttons.
		/// </summary>
		private System.Windows.Forms.ComboBox [] SendCombos;
		/// <summary>
		/// The same board object is also handed to the base class through the constructor.
		/// </summary>
		private VALBEZA_S100Board S100;		
		#endregion

		#region Windows Form Designer generated code

        private System.Windows.Forms.GroupBox DisplayAsGroupBox;
        private System.Windows.Forms.RadioButton DisplayASCII;
        private System.Windows.Forms.RadioButton DisplayHex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox SendCombo1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox SendCombo2;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Button SendNumbersButton1;
        private System.Windows.Forms.Button SendASCIIButton1;
        private System.Windows.Forms.Button SendASCIIButton2;
        private System.Windows.Forms.RichTextBox DisplayBox;
        private System.Windows.Forms.Button SendNumbersButton2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox211;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox19;
        private valbezaCombo BaudRateCombo;
        private valbezaCombo RxTerminatorSelect;
        private valbezaCombo TxTerminatorSelect;
        private System.Windows.Forms.GroupBox EOLGroup;
        private System.Windows.Forms.CheckBox AddCR1;
        private System.Windows.Forms.CheckBox AddLF1;
        private System.Windows.Forms.CheckBox AddCR2;
        private System.Windows.Forms.CheckBox AddLF2;
        private System.Windows.Forms.GroupBox groupBox18;
        private valbezaCombo ParitySelect;
        private System.Windows.Forms.CheckBox XonSelect;
        private System.Windows.Forms.Label Protocol;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.Label ProtocolMain;
        /// <summary>
        /// Gets the board through SetS100 only when PSIApp.FactoryMode is set.
        /// </summary>
        VALBEZA_S100BoardTester valbeZa_S100BoardTester1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run first, because the SendCombos array and the terminator
        /// lists use controls that are null until it creates them.
        /// </summary>
        public VALBEZA_S100BoardUI(VALBEZA_S100Board S100) : base(S100)
		{
			InitializeComponent();

			// Add any constructor code after InitializeComponent call

			this.S100 = S100;

			// Outside factory mode the tester control is still created and placed on TestTab, but
			// it is not given the board.
			if(PSIApp.FactoryMode)
				valbeZa_S100BoardTester1.SetS100(this.S100);


			// The order of this array must match the buttons' AccessibleDescription values, or a
			// button would send the other row.
			SendCombos = new System.Windows.Forms.ComboBox[] {this.SendCombo1,this.SendCombo2};

			// Fills the terminator lists once at startup. They have no designer items, so they
			// stay empty until this call.
			InitializeTerminatorSelects();

            // Opens the page on the first tab.
            PagesTabControl.SelectedIndex = 0;
		}

		protected override void HookUpEvents()
		{
			// Each subscription added here is removed in UnhookEvents, so keep the two lists in
			// step.
			S100.DeviceOutputIn += new VALBEZA_S100Board.GetOutputDelegate(this.S100_DeviceOutputIn);
			S100.DeviceConfigurationIn += new VALBEZA_S100Board.GetConfigurationDelegate(this.S100_DeviceConfigurationIn);
			S100.DeviceIOIn += new VALBEZA_S100Board.DeviceIOInDelegate(ChannelReadback);

			// The base subscriptions are added after this class's own.
			base.HookUpEvents();
		}

		protected override void UnhookEvents()
		{
			// Removing a freshly built delegate works because delegates compare equal by target
			// and method, so it matches the one added in HookUpEvents.
			S100.DeviceOutputIn -= new VALBEZA_S100Board.GetOutputDelegate(this.S100_DeviceOutputIn);
			S100.DeviceConfigurationIn -= new VALBEZA_S100Board.GetConfigurationDelegate(this.S100_DeviceConfigurationIn);
			S100.DeviceIOIn -= new VALBEZA_S100Board.DeviceIOInDelegate(ChannelReadback);
			
			// The base cleanup runs after this class's own subscriptions are removed.
			base.UnhookEvents();			
		}

		private void S100_DeviceConfigurationIn(VALBEZA_S100Board.DeviceConfiguration configuration)
		{
			// Runs on the UI thread. SettingValues stops the combo and checkbox change handlers
			// from sending these board values straight back to the board.
			BeginInvokeSafe(delegate()
			                	{
			                		SettingValues = true;

			                		// The baud number is turned into a string so it can match the
			                		// string items of BaudRateCombo. For example, 9600 matches
			                		// "9600".
			                		BaudRateCombo.SelectedItem = configuration.baudRate.ToString();
			                		// Each terminator list holds 256 entries whose index equals
			                		// the byte value, so the received byte can be used directly as
			                		// SelectedIndex.
			                		RxTerminatorSelect.SelectedIndex = configuration.terminatorRx;
			                		TxTerminatorSelect.SelectedIndex = configuration.terminatorTx;
			                		// The parity number indexes ParitySelect in the order None,
			                		// Odd, Even, Mark, Space, which is the same order
			                		// ParitySelect_SelectedIndexChanged encodes.
			                		ParitySelect.SelectedIndex = configuration.parity;
			                		// Only the value 1 counts as on. Any other xon value leaves
			                		// the box unchecked.
			                		XonSelect.Checked = configuration.xon == 1;

			                		// Data bits are shown as 8 only when parity is 0 (None) and as
			                		// 7 otherwise. Stop bits are always shown as 1.
			                		Protocol.Text = "PROTOCOL: baud=" + configuration.baudRate +
			                		                " Data=" + (configuration.parity == 0 ? "8" : "7") +
			                		                " Parity=" + (VALBEZA_S100Board.Parity)configuration.parity +
			                		                " Stop=1" +
			                		                " XON=" + (configuration.xon == 1 ? "On" : "Off");

			                		// Repeats the same protocol line on the main tab.
			                		ProtocolMain.Text = Protocol.Text;

			                		SettingValues = false;
			                	});
		}

		/// <summary>
		/// Takes output notifications without changing any control.
		/// </summary>
		private void S100_DeviceOutputIn(VALBEZA_S100Board.DeviceOutput output)
		{
		}	
		
		/// <summary>
		/// Each call appends 256 entries to each list. The index-equals-byte rule used by
		/// S100_DeviceConfigurationIn holds only when the lists start empty, as they do when the
		/// constructor calls this.
		/// </summary>
		public void InitializeTerminatorSelects() //Called upon startup
		{
			// Control items may only be touched on the UI thread, so a call from any other thread
			// re-posts itself there.
			if(InvokeRequiredEx)
				BeginInvokeSafe(new MethodInvoker(InitializeTerminatorSelects));
			else 
			{
				for(int i = 0; i < 256; i++)
				{
					// Builds 256 entries, codes 0 to 255. Each entry's position in the list equals
					// its Value.
					string tempString = "ASCII " + (i).ToString() + " ("+ System.Convert.ToChar(i) + ")";
					AddValue tempAdd = new AddValue(tempString,i);
					RxTerminatorSelect.Items.Add(tempAdd);
					// The same AddValue instance is added to both the Rx and Tx lists.
					TxTerminatorSelect.Items.Add(tempAdd);
				}
			}
		}

		/// <summary>
		/// Updates our user interface
		/// </summary>
		/// <param name="IOData">The data we'll use to update the UI</param>
		public override void ChannelReadback(object IOData)
		{
			// IOData must be a byte array, or this cast throws.
			byte[]dataIn = (byte[])IOData;

			// The clear is queued before the append below, and BeginInvoke runs queued calls in
			// order, so old text in the other format is removed first. A format change therefore
			// only shows on the next incoming data.
			if(DisplayTypeChanged)
			{
				BeginInvokeSafe(delegate{DisplayBox.Clear();});
				DisplayTypeChanged = false;
			}

			BeginInvokeSafe(delegate {
				// The radio buttons are read when the queued delegate runs, not when the data
				// arrived.
				if(DisplayASCII.Checked) //Display the bytes as an ASCII message instead of numbers
				{
					ASCIIEncoding asciiEncoding = new ASCIIEncoding();
					// ASCIIEncoding turns every byte above 127 into '?'.
					string presentString = asciiEncoding.GetString(dataIn);
					DisplayBox.AppendText(presentString);

				}
				else
				{
					for(int i = 0; i < dataIn.Length; i++)
					{
						// Hex is shown as two lowercase digits plus a space per byte. For example,
						// 10 shows as "0a ".
						DisplayBox.AppendText(dataIn[i].ToString("x2") + " ");
					}
				}
                // Scrolls down to follow new text.
                DisplayBox.SelectionStart = DisplayBox.TextLength;
                DisplayBox.ScrollToCaret();
			});
		}
		
		#region Event Handlers

		/// <summary>
		/// Click handlers already run on the UI thread, so the box is cleared directly.
		/// </summary>
		private void ClearButton_Click(object sender, System.EventArgs e)
		{
			DisplayBox.Clear();
		}

		private void DisplayHex_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons are wired to this handler, so it fires on either change.
			DisplayTypeChanged = true;
		}
		
		private void SendASCIIButton_Click(object sender, System.EventArgs e)
		{
			// The button's AccessibleDescription ("0" or "1") selects which SendCombos row to
			// send.
			int MapValue = Convert.ToInt32(((System.Windows.Forms.Button)sender).AccessibleDescription);

			// An empty row sends nothing.
			if(SendCombos[MapValue].Text.Length > 0)
			{
				string outputString = SendCombos[MapValue].Text;

				//Add CR_LF of this row at user's request
				if((MapValue == 0 ? AddCR1 : AddCR2).Checked == true)
				{
					outputString = outputString + '\r';	//Carraige Return byte (\r)
				}
				// CR is added before LF. For example, "abc" with both boxes checked is sent as
				// "abc\r\n".
				if((MapValue == 0 ? AddLF1 : AddLF2).Checked == true)
				{
					outputString = outputString + '\n';	//Line Feed byte (\n)
				}
				// Any character outside ASCII is sent as '?'.
				S100.Write(new ASCIIEncoding().GetBytes(outputString), PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.HIGH);
			}
		}
		
		private void SendNumbersButton_Click(object sender, EventArgs e)
		{
			// Chooses the row the same way SendASCIIButton_Click does.
			int MapValue = Convert.ToInt32(((System.Windows.Forms.Button)sender).AccessibleDescription);

			if(SendCombos[MapValue].Text.Length > 0)
			{
				string outputString = SendCombos[MapValue].Text;
				//Seperate it by spaces, commas, or semicolons
				string[] numberStrings = outputString.Split(' ', ',', ';');

				ArrayList outputNumbers = new ArrayList();
				try
				{
					for (int i = 0; i < numberStrings.Length; i++)
					{
						// Tokens are read as decimal text. Hex text such as "0x1F" throws and ends
						// in the error message.
						long baseNumber = Convert.ToInt64(numberStrings[i]);
						byte[] individualNumbers;
						// Values up to 255 become one byte. Negative values also take this branch,
						// where the checked cast throws and reports an error.
						if (baseNumber <= 255)
						{
							individualNumbers = new byte[1];
							individualNumbers[0] = checked((byte)baseNumber);
						}
						else if (baseNumber <= 2147483647)
						{
							// A value that fits an Int32 becomes 4 bytes in machine order, which
							// is low byte first on x86. For example, 256 becomes 00 01 00 00.
							individualNumbers = BitConverter.GetBytes(Convert.ToInt32(numberStrings[i]));
						}
						else
						{
							// Larger values become 8 bytes. Text above Int64 range makes
							// Convert.ToInt64 throw.
							individualNumbers = BitConverter.GetBytes(baseNumber);
						}
                        for (int j = 0; j < individualNumbers.Length; j++)
                        {
                            // Bytes are appended in token order. For example, "1,256" becomes 01
                            // 01 00 00 00 on x86.
                            outputNumbers.Add(individualNumbers[j]);
                        }
					}
					// Nothing is written unless every token parses.
					S100.Write((byte[])outputNumbers.ToArray(typeof(byte)), PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.HIGH);
				}
				catch(Exception exception)
				{
					PrivoVan.UI.WindowsForms.valbezaForm.displayException(new valbezaException("Invalid numeric output",exception));
				}
			}
		}

		/// <summary>
		/// Runs when the baud rate selection changes. After trying to set the new rate, it requests
		/// the setup again even if the set failed.
		/// </summary>
		private void BaudRateCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips changes that S100_DeviceConfigurationIn makes while it is showing the board's
			// values.
			if (SettingValues)
				return;
			try
			{
				// The list holds only numeric strings, so the text parses to values from 1200 to
				// 115200.
				uint baudRate = Convert.ToUInt32(BaudRateCombo.Text);
				S100.SetBaudRate(baudRate, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.HIGH);
			}
			catch(Exception exception)
			{
				PrivoVan.UI.WindowsForms.valbezaForm.displayException(new valbezaException("Invalid baud rate",exception));
			}

			//Send a get setup in case this change failed
			((VALBEZABoard)S100).GetSetup(PSIMessageConcurrency.WAIT_FOR_RESPONSE_FOREVER);
		}
		
		private void ParitySelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(SettingValues)
				return;
            try
            {
                // Any text other than the four listed names leaves parity at 0 (None).
                byte newParity = 0;
                if (ParitySelect.Text == "Odd")
                    newParity = 1;
                else if (ParitySelect.Text == "Even")
                    newParity = 2;
                else if (ParitySelect.Text == "Mark")
                    newParity = 3;
                else if (ParitySelect.Text == "Space")
                    newParity = 4;
                // For example, choosing "Even" sends 2, the same number that
                // S100_DeviceConfigurationIn uses as the index for Even.
                S100.SetParity(newParity, PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.HIGH);
            }
            catch(Exception exception)
            {
                PrivoVan.UI.WindowsForms.valbezaForm.displayException(new valbezaException("Invalid parity", exception));
            }
			// Runs even when SetParity threw, and waits for the response.
			Board.GetSetup(PSIMessageConcurrency.WAIT_FOR_RESPONSE_FOREVER);
		}

		/// <summary>
		/// Runs on the valbezaCombo UserChangeEvent rather than SelectedIndexChanged.
		/// selectedIndexChanged tells a list pick apart from typed text.
		/// </summary>
		void RxTerminatorSelect_UserChangeEvent()
		{
			if(SettingValues)
				return;

			// A list pick uses the AddValue codes for both terminators together, because
			// SetTerminators always sends the Rx and Tx values as a pair.
			if(RxTerminatorSelect.selectedIndexChanged)
			{
				S100.SetTerminators(Convert.ToByte(((AddValue)RxTerminatorSelect.SelectedItem).Value),
					Convert.ToByte(((AddValue)TxTerminatorSelect.SelectedItem).Value),
					PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.HIGH);
			}
			else
			{
				// Typed text is parsed by Convert.ToByte as a decimal number, not taken as a
				// character.
				if(RxTerminatorSelect.Text.Length == 1)
				{
					// Only a single decimal digit parses here. For example, "5" sends byte 5,
					// while a letter such as "A" makes Convert.ToByte throw.
					S100.SetTerminators(Convert.ToByte(RxTerminatorSelect.Text)
						,Convert.ToByte(TxTerminatorSelect.Text),PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.HIGH);
				}
				else
				{
					valbezaForm.displayException(new valbezaException("Invalid terminator character (must be a single character)"));
				}
			}
			// Re-reads the setup so both terminator lists show what the board accepted.
			Board.GetSetup(PSIMessageConcurrency.WAIT_FOR_RESPONSE_FOREVER);
		}

		/// <summary>
		/// Does the same as RxTerminatorSelect_UserChangeEvent, but is keyed on the Tx list. Either
		/// handler sends both terminators.
		/// </summary>
		void TxTerminatorSelect_UserChangeEvent()
		{
			if(SettingValues)
				return;

			// A list pick here also sends the current Rx selection together with the new Tx one.
			if(TxTerminatorSelect.selectedIndexChanged)
			{

				S100.SetTerminators(Convert.ToByte(((AddValue)RxTerminatorSelect.SelectedItem).Value),
					Convert.ToByte(((AddValue)TxTerminatorSelect.SelectedItem).Value),
					PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.HIGH);
			}
			else
			{
				if(TxTerminatorSelect.Text.Length == 1)
				{
					S100.SetTerminators(Convert.ToByte(RxTerminatorSelect.Text)
						,Convert.ToByte(TxTerminatorSelect.Text), PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.HIGH);
				}
				else
				{
					valbezaForm.displayException(new valbezaException("Invalid terminator character (must be a single character)"));
				}
			}
			// Waits for the board's response before returning, as the other setting handlers do.
			Board.GetSetup(PSIMessageConcurrency.WAIT_FOR_RESPONSE_FOREVER);
		}

		/// <summary>
		/// Like the other setting handlers, this skips changes made while SettingValues is true.
		/// </summary>
		private void XonSelect_CheckedChanged(object sender, EventArgs e)
		{
			if(SettingValues)
				return;
			// This handler sends only the new XON state and does not read the setup back.
			S100.SetXon(XonSelect.Checked,PSIMessageConcurrency.NO_WAIT, PSIMessagePriority.HIGH);
		}

		/// <summary>
		/// Disposes the designer container only when called with disposing true. The base class
		/// then releases its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Builds and lays out the controls. Both display radio buttons share
		/// DisplayHex_CheckedChanged, and each send button tags its row with AccessibleDescription.
		/// The terminator combos report through UserChangeEvent and start with no items. The base
		/// class's counters and LEDs are wrapped in BeginInit and EndInit while the layout is
		/// suspended.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VALBEZA_S100BoardUI));
            this.DisplayAsGroupBox = new System.Windows.Forms.GroupBox();
            this.DisplayHex = new System.Windows.Forms.RadioButton();
            this.DisplayASCII = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.SendCombo1 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SendNumbersButton1 = new System.Windows.Forms.Button();
            this.SendASCIIButton1 = new System.Windows.Forms.Button();
            this.SendASCIIButton2 = new System.Windows.Forms.Button();
            this.SendNumbersButton2 = new System.Windows.Forms.Button();
            this.SendCombo2 = new System.Windows.Forms.ComboBox();
            this.ClearButton = new System.Windows.Forms.Button();
            this.DisplayBox = new System.Windows.Forms.RichTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.ParitySelect = new PrivoVan.Screen_Controls.valbezaCombo();
            this.XonSelect = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox211 = new System.Windows.Forms.GroupBox();
            this.BaudRateCombo = new PrivoVan.Screen_Controls.valbezaCombo();
            this.Protocol = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.RxTerminatorSelect = new PrivoVan.Screen_Controls.valbezaCombo();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.TxTerminatorSelect = new PrivoVan.Screen_Controls.valbezaCombo();
            this.EOLGroup = new System.Windows.Forms.GroupBox();
            this.AddCR2 = new System.Windows.Forms.CheckBox();
            this.AddLF2 = new System.Windows.Forms.CheckBox();
            this.AddCR1 = new System.Windows.Forms.CheckBox();
            this.AddLF1 = new System.Windows.Forms.CheckBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.ProtocolMain = new System.Windows.Forms.Label();
            this.valbeZa_S100BoardTester1 = new VALBEZA_S100BoardTester();
            this.PagesTabControl.SuspendLayout();
            this.MainTabPage.SuspendLayout();
            this.DiagnosticTabPage.SuspendLayout();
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
            this.DisplayAsGroupBox.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox211.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.EOLGroup.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.SuspendLayout();
            // 
            // PagesTabControl
            // 
            this.PagesTabControl.SelectedIndex = 0;
            this.PagesTabControl.SelectedTab = this.MainTabPage;
            this.PagesTabControl.Size = new System.Drawing.Size(858, 502);
            // 
            // DeviceLabel
            // 
            this.DeviceLabel.Size = new System.Drawing.Size(282, 31);
            this.DeviceLabel.Text = "S100 Serial Converter";
            // 
            // MainTabPage
            // 
            this.MainTabPage.Controls.Add(this.ProtocolMain);
            this.MainTabPage.Controls.Add(this.EOLGroup);
            this.MainTabPage.Controls.Add(this.DisplayBox);
            this.MainTabPage.Controls.Add(this.ClearButton);
            this.MainTabPage.Controls.Add(this.SendASCIIButton2);
            this.MainTabPage.Controls.Add(this.SendNumbersButton2);
            this.MainTabPage.Controls.Add(this.SendCombo2);
            this.MainTabPage.Controls.Add(this.SendASCIIButton1);
            this.MainTabPage.Controls.Add(this.SendNumbersButton1);
            this.MainTabPage.Controls.Add(this.label5);
            this.MainTabPage.Controls.Add(this.SendCombo1);
            this.MainTabPage.Controls.Add(this.label2);
            this.MainTabPage.Controls.Add(this.DisplayAsGroupBox);
            this.MainTabPage.Size = new System.Drawing.Size(850, 466);
            // 
            // DiagnosticTabPage
            // 
            this.DiagnosticTabPage.Controls.Add(this.Protocol);
            this.DiagnosticTabPage.Controls.Add(this.groupBox20);
            this.DiagnosticTabPage.Controls.Add(this.panel3);
            this.DiagnosticTabPage.Size = new System.Drawing.Size(850, 466);
            // 
            // DevicePage
            // 
            this.DevicePage.Size = new System.Drawing.Size(850, 466);
            // 
            // TestTab
            // 
            this.TestTab.Controls.Add(this.valbeZa_S100BoardTester1);
            // 
            // DisplayAsGroupBox
            // 
            this.DisplayAsGroupBox.Controls.Add(this.DisplayHex);
            this.DisplayAsGroupBox.Controls.Add(this.DisplayASCII);
            this.DisplayAsGroupBox.Location = new System.Drawing.Point(16, 296);
            this.DisplayAsGroupBox.Name = "DisplayAsGroupBox";
            this.DisplayAsGroupBox.Size = new System.Drawing.Size(104, 80);
            this.DisplayAsGroupBox.TabIndex = 2;
            this.DisplayAsGroupBox.TabStop = false;
            this.DisplayAsGroupBox.Text = "Display As";
            // 
            // DisplayHex
            // 
            this.DisplayHex.Location = new System.Drawing.Point(16, 48);
            this.DisplayHex.Name = "DisplayHex";
            this.DisplayHex.Size = new System.Drawing.Size(72, 24);
            this.DisplayHex.TabIndex = 4;
            this.DisplayHex.Text = "Hex";
            this.DisplayHex.CheckedChanged += new System.EventHandler(this.DisplayHex_CheckedChanged);
            // 
            // DisplayASCII
            // 
            this.DisplayASCII.Checked = true;
            this.DisplayASCII.Location = new System.Drawing.Point(16, 24);
            this.DisplayASCII.Name = "DisplayASCII";
            this.DisplayASCII.Size = new System.Drawing.Size(80, 24);
            this.DisplayASCII.TabIndex = 3;
            this.DisplayASCII.TabStop = true;
            this.DisplayASCII.Text = "ASCII";
            this.DisplayASCII.CheckedChanged += new System.EventHandler(this.DisplayHex_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Display";
            // 
            // SendCombo1
            // 
            this.SendCombo1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SendCombo1.Location = new System.Drawing.Point(152, 336);
            this.SendCombo1.Name = "SendCombo1";
            this.SendCombo1.Size = new System.Drawing.Size(320, 26);
            this.SendCombo1.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(152, 312);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 5;
            this.label5.Text = "Send";
            // 
            // SendNumbersButton1
            // 
            this.SendNumbersButton1.AccessibleDescription = "0";
            this.SendNumbersButton1.Location = new System.Drawing.Point(488, 336);
            this.SendNumbersButton1.Name = "SendNumbersButton1";
            this.SendNumbersButton1.Size = new System.Drawing.Size(104, 23);
            this.SendNumbersButton1.TabIndex = 6;
            this.SendNumbersButton1.Text = "Send Numbers";
            this.SendNumbersButton1.Click += new System.EventHandler(this.SendNumbersButton_Click);
            // 
            // SendASCIIButton1
            // 
            this.SendASCIIButton1.AccessibleDescription = "0";
            this.SendASCIIButton1.Location = new System.Drawing.Point(592, 336);
            this.SendASCIIButton1.Name = "SendASCIIButton1";
            this.SendASCIIButton1.Size = new System.Drawing.Size(104, 23);
            this.SendASCIIButton1.TabIndex = 7;
            this.SendASCIIButton1.Text = "Send ASCII";
            this.SendASCIIButton1.Click += new System.EventHandler(this.SendASCIIButton_Click);
            // 
            // SendASCIIButton2
            // 
            this.SendASCIIButton2.AccessibleDescription = "1";
            this.SendASCIIButton2.Location = new System.Drawing.Point(592, 368);
            this.SendASCIIButton2.Name = "SendASCIIButton2";
            this.SendASCIIButton2.Size = new System.Drawing.Size(104, 23);
            this.SendASCIIButton2.TabIndex = 10;
            this.SendASCIIButton2.Text = "Send ASCII";
            this.SendASCIIButton2.Click += new System.EventHandler(this.SendASCIIButton_Click);
            // 
            // SendNumbersButton2
            // 
            this.SendNumbersButton2.AccessibleDescription = "1";
            this.SendNumbersButton2.Location = new System.Drawing.Point(488, 368);
            this.SendNumbersButton2.Name = "SendNumbersButton2";
            this.SendNumbersButton2.Size = new System.Drawing.Size(104, 23);
            this.SendNumbersButton2.TabIndex = 9;
            this.SendNumbersButton2.Text = "Send Numbers";
            this.SendNumbersButton2.Click += new System.EventHandler(this.SendNumbersButton_Click);
            // 
            // SendCombo2
            // 
            this.SendCombo2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SendCombo2.Location = new System.Drawing.Point(152, 368);
            this.SendCombo2.Name = "SendCombo2";
            this.SendCombo2.Size = new System.Drawing.Size(320, 26);
            this.SendCombo2.TabIndex = 8;
            // 
            // ClearButton
            // 
            this.ClearButton.Location = new System.Drawing.Point(16, 376);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(104, 23);
            this.ClearButton.TabIndex = 11;
            this.ClearButton.Text = "Clear";
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // DisplayBox
            // 
            this.DisplayBox.BackColor = System.Drawing.Color.Black;
            this.DisplayBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayBox.ForeColor = System.Drawing.Color.Yellow;
            this.DisplayBox.Location = new System.Drawing.Point(16, 40);
            this.DisplayBox.Name = "DisplayBox";
            this.DisplayBox.ReadOnly = true;
            this.DisplayBox.Size = new System.Drawing.Size(800, 240);
            this.DisplayBox.TabIndex = 12;
            this.DisplayBox.Text = "";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.groupBox18);
            this.panel3.Controls.Add(this.XonSelect);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Controls.Add(this.groupBox211);
            this.panel3.Location = new System.Drawing.Point(16, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(208, 281);
            this.panel3.TabIndex = 20;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.ParitySelect);
            this.groupBox18.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox18.Location = new System.Drawing.Point(16, 112);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(152, 64);
            this.groupBox18.TabIndex = 24;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Parity";
            // 
            // ParitySelect
            // 
            this.ParitySelect.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.ParitySelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ParitySelect.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.ParitySelect.Location = new System.Drawing.Point(8, 24);
            this.ParitySelect.Name = "ParitySelect";
            this.ParitySelect.Size = new System.Drawing.Size(128, 26);
            this.ParitySelect.TabIndex = 30;
            this.ParitySelect.SelectedIndexChanged += new System.EventHandler(ParitySelect_SelectedIndexChanged);
            // 
            // XonSelect
            // 
            this.XonSelect.AutoSize = true;
            this.XonSelect.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.XonSelect.Location = new System.Drawing.Point(14, 191);
            this.XonSelect.Name = "XonSelect";
            this.XonSelect.Size = new System.Drawing.Size(159, 20);
            this.XonSelect.TabIndex = 21;
            this.XonSelect.Text = "XON/XOFF Handshake";
            this.XonSelect.UseVisualStyleBackColor = false;
            this.XonSelect.CheckedChanged += new System.EventHandler(this.XonSelect_CheckedChanged);
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(0, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(152, 23);
            this.label16.TabIndex = 10;
            this.label16.Text = "Protocol";
            // 
            // groupBox211
            // 
            this.groupBox211.Controls.Add(this.BaudRateCombo);
            this.groupBox211.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox211.Location = new System.Drawing.Point(16, 32);
            this.groupBox211.Name = "groupBox211";
            this.groupBox211.Size = new System.Drawing.Size(152, 64);
            this.groupBox211.TabIndex = 21;
            this.groupBox211.TabStop = false;
            this.groupBox211.Text = "Baud Rate";
            // 
            // BaudRateCombo
            // 
            this.BaudRateCombo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.BaudRateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BaudRateCombo.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.BaudRateCombo.Location = new System.Drawing.Point(8, 24);
            this.BaudRateCombo.Name = "BaudRateCombo";
            this.BaudRateCombo.Size = new System.Drawing.Size(128, 26);
            this.BaudRateCombo.TabIndex = 28;
            this.BaudRateCombo.SelectedIndexChanged += new System.EventHandler(this.BaudRateCombo_SelectedIndexChanged);
            // 
            // Protocol
            // 
            this.Protocol.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Protocol.Location = new System.Drawing.Point(18, 318);
            this.Protocol.Name = "Protocol";
            this.Protocol.Size = new System.Drawing.Size(646, 22);
            this.Protocol.TabIndex = 25;
            this.Protocol.Text = "label6";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.RxTerminatorSelect);
            this.groupBox13.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox13.Location = new System.Drawing.Point(24, 28);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(152, 64);
            this.groupBox13.TabIndex = 22;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Rx Terminator";
            // 
            // RxTerminatorSelect
            // 
            this.RxTerminatorSelect.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.RxTerminatorSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxTerminatorSelect.Location = new System.Drawing.Point(8, 24);
            this.RxTerminatorSelect.Name = "RxTerminatorSelect";
            this.RxTerminatorSelect.Size = new System.Drawing.Size(128, 26);
            this.RxTerminatorSelect.TabIndex = 29;
            this.RxTerminatorSelect.UserChangeEvent += new PrivoVan.Screen_Controls.valbezaCombo.UserChange(this.RxTerminatorSelect_UserChangeEvent);
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.TxTerminatorSelect);
            this.groupBox19.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox19.Location = new System.Drawing.Point(24, 100);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(152, 64);
            this.groupBox19.TabIndex = 23;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Tx Terminator";
            // 
            // TxTerminatorSelect
            // 
            this.TxTerminatorSelect.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.TxTerminatorSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxTerminatorSelect.Location = new System.Drawing.Point(8, 24);
            this.TxTerminatorSelect.Name = "TxTerminatorSelect";
            this.TxTerminatorSelect.Size = new System.Drawing.Size(128, 26);
            this.TxTerminatorSelect.TabIndex = 30;
            this.TxTerminatorSelect.UserChangeEvent += new PrivoVan.Screen_Controls.valbezaCombo.UserChange(this.TxTerminatorSelect_UserChangeEvent);
            // 
            // EOLGroup
            // 
            this.EOLGroup.Controls.Add(this.AddCR2);
            this.EOLGroup.Controls.Add(this.AddLF2);
            this.EOLGroup.Controls.Add(this.AddCR1);
            this.EOLGroup.Controls.Add(this.AddLF1);
            this.EOLGroup.Location = new System.Drawing.Point(736, 296);
            this.EOLGroup.Name = "EOLGroup";
            this.EOLGroup.Size = new System.Drawing.Size(72, 104);
            this.EOLGroup.TabIndex = 13;
            this.EOLGroup.TabStop = false;
            this.EOLGroup.Text = "EOL";
            // 
            // AddCR2
            // 
            this.AddCR2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddCR2.Location = new System.Drawing.Point(8, 56);
            this.AddCR2.Name = "AddCR2";
            this.AddCR2.Size = new System.Drawing.Size(56, 16);
            this.AddCR2.TabIndex = 15;
            this.AddCR2.Text = "+CR";
            // 
            // AddLF2
            // 
            this.AddLF2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddLF2.Location = new System.Drawing.Point(8, 72);
            this.AddLF2.Name = "AddLF2";
            this.AddLF2.Size = new System.Drawing.Size(56, 16);
            this.AddLF2.TabIndex = 16;
            this.AddLF2.Text = "+LF";
            // 
            // AddCR1
            // 
            this.AddCR1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddCR1.Location = new System.Drawing.Point(8, 24);
            this.AddCR1.Name = "AddCR1";
            this.AddCR1.Size = new System.Drawing.Size(56, 16);
            this.AddCR1.TabIndex = 0;
            this.AddCR1.Text = "+CR";
            // 
            // AddLF1
            // 
            this.AddLF1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddLF1.Location = new System.Drawing.Point(8, 40);
            this.AddLF1.Name = "AddLF1";
            this.AddLF1.Size = new System.Drawing.Size(56, 16);
            this.AddLF1.TabIndex = 14;
            this.AddLF1.Text = "+LF";
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.groupBox13);
            this.groupBox20.Controls.Add(this.groupBox19);
            this.groupBox20.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.groupBox20.ForeColor = System.Drawing.Color.Black;
            this.groupBox20.Location = new System.Drawing.Point(236, 8);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(199, 172);
            this.groupBox20.TabIndex = 24;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Terminators";
            // 
            // ProtocolMain
            // 
            this.ProtocolMain.Location = new System.Drawing.Point(260, 9);
            this.ProtocolMain.Name = "ProtocolMain";
            this.ProtocolMain.Size = new System.Drawing.Size(556, 20);
            this.ProtocolMain.TabIndex = 14;
            this.ProtocolMain.Text = "Protocol:";
            this.ProtocolMain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // valbeZa_S100BoardTester1
            // 
            this.valbeZa_S100BoardTester1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valbeZa_S100BoardTester1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valbeZa_S100BoardTester1.Location = new System.Drawing.Point(0, 0);
            this.valbeZa_S100BoardTester1.Margin = new System.Windows.Forms.Padding(4);
            this.valbeZa_S100BoardTester1.Name = "valbeZa_S100BoardTester1";
            this.valbeZa_S100BoardTester1.Size = new System.Drawing.Size(850, 466);
            this.valbeZa_S100BoardTester1.TabIndex = 0;
            // 
            // VALBEZA_S100BoardUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScrollMinSize = new System.Drawing.Size(806, 478);
            this.ClientSize = new System.Drawing.Size(858, 544);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VALBEZA_S100BoardUI";
            this.PagesTabControl.ResumeLayout(false);
            this.MainTabPage.ResumeLayout(false);
            this.DiagnosticTabPage.ResumeLayout(false);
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
            this.DisplayAsGroupBox.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox211.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.EOLGroup.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
