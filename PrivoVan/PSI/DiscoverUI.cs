/*
 * Dialog for choosing which serial, USB, IP and LAN-broadcast ports to scan, running device
 * discovery over the checked ones and keeping the choices in discover.xml. LoadXML creates and
 * fills CheckedCommPorts, IPAddresses, CheckAll and _autoDetect, so it must run before
 * PopulateList or AddIP, which dereference those lists. PopulateList rebuilds the checked list
 * from the ports found now plus the saved lists. Detect splits the checked entries by their
 * display prefix and passes them to discover.DetectAllLoops. The Discover events come back to
 * SelectCommPort, discover_DeviceDetectError and discover_DetectFinished, and the last of these
 * builds the new system and closes the dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.UI.WindowsForms.Properties;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI
{
	[ComVisible(false)]
	public class DiscoverUI : valbezaForm
	{
		/// <summary>
		/// Loading looks in the user data folder first and then the startup folder, but SaveXML
		/// always writes to the user data folder.
		/// </summary>
		private const string xmlFileName = "discover.xml";
		
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.CheckedListBox CommList;
		private System.Windows.Forms.Button CancelButton1;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.Button StartButton;
		private System.Windows.Forms.Label DetectingLabel;
		private System.Windows.Forms.Panel AnimatePanel;
		private System.Windows.Forms.Button AddIPButton;
		private System.Windows.Forms.TextBox IPAdd;
		private System.Windows.Forms.Button RemoveIPButton;
		private System.Windows.Forms.PictureBox DiscoverProgressBar;
		private System.Windows.Forms.PictureBox DiscoverBanner;

		/// <summary>
		/// Filled only on 32-bit Windows, so it stays null on 64-bit systems.
		/// </summary>
		private string[] serials;
		private string[] ports;
		private VALBEZASystemUI system;
		/// <summary>
		/// When true, the first PopulateList checks every entry; LoadXML sets it when the file
		/// holds only the autodetect element.
		/// </summary>
		private bool CheckAll;
		private List<string> CheckedCommPorts;
		/// <summary>
		/// User-added endpoints; AddIP rejects a second entry with the same host and port.
		/// </summary>
		private List<UriBuilder> IPAddresses;
		private Discover discover;

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: Enter triggers Start as the AcceptButton, and the Cancel button carries
		/// DialogResult.Cancel, so one click both sets discover.Cancel and ends the modal dialog.
		/// </summary>
		private void InitializeComponent()
		{
			DetectingLabel = new System.Windows.Forms.Label();
			CancelButton1 = new System.Windows.Forms.Button();
			VersionLabel = new System.Windows.Forms.Label();
			CommList = new System.Windows.Forms.CheckedListBox();
			StartButton = new System.Windows.Forms.Button();
			AnimatePanel = new System.Windows.Forms.Panel();
			AddIPButton = new System.Windows.Forms.Button();
			IPAdd = new System.Windows.Forms.TextBox();
			RemoveIPButton = new System.Windows.Forms.Button();
			DiscoverProgressBar = new System.Windows.Forms.PictureBox();
			DiscoverBanner = new System.Windows.Forms.PictureBox();
			AnimatePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)DiscoverProgressBar).BeginInit();
			((System.ComponentModel.ISupportInitialize)DiscoverBanner).BeginInit();
			this.SuspendLayout();
			//
			//DetectingLabel
			//
			DetectingLabel.Font = new System.Drawing.Font("Arial", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			DetectingLabel.Location = new System.Drawing.Point(0, 7);
			DetectingLabel.Name = "DetectingLabel";
			DetectingLabel.Size = new System.Drawing.Size(370, 40);
			DetectingLabel.TabIndex = 0;
			DetectingLabel.Text = "Select Ports for Autodetect Below";
			DetectingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//CancelButton1
			//
			CancelButton1.BackColor = System.Drawing.SystemColors.Control;
			CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			CancelButton1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			CancelButton1.Location = new System.Drawing.Point(293, 444);
			CancelButton1.Name = "CancelButton1";
			CancelButton1.Size = new System.Drawing.Size(72, 24);
			CancelButton1.TabIndex = 4;
			CancelButton1.Text = "Cancel";
			CancelButton1.UseVisualStyleBackColor = false;
			this.CancelButton1.Click += new System.EventHandler(this.CancelButton_Click);
			//
			//VersionLabel
			//
			VersionLabel.Font = new System.Drawing.Font("Arial Black", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			VersionLabel.ForeColor = System.Drawing.Color.Blue;
			VersionLabel.Location = new System.Drawing.Point(45, 96);
			VersionLabel.Name = "VersionLabel";
			VersionLabel.Size = new System.Drawing.Size(320, 32);
			VersionLabel.TabIndex = 5;
			VersionLabel.Text = "PSI Diagnostic v1.91";
			//
			//CommList
			//
			CommList.ForeColor = System.Drawing.Color.Black;
			CommList.Location = new System.Drawing.Point(33, 187);
			CommList.Name = "CommList";
			CommList.Size = new System.Drawing.Size(335, 179);
			CommList.TabIndex = 6;
			CommList.ThreeDCheckBoxes = true;
			//
			//StartButton
			//
			StartButton.BackColor = System.Drawing.SystemColors.Control;
			StartButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			StartButton.Location = new System.Drawing.Point(221, 444);
			StartButton.Name = "StartButton";
			StartButton.Size = new System.Drawing.Size(72, 24);
			StartButton.TabIndex = 7;
			StartButton.Text = "Start";
			StartButton.UseVisualStyleBackColor = false;
			this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
			//
			//AnimatePanel
			//
			AnimatePanel.Controls.Add(DiscoverProgressBar);
			AnimatePanel.Controls.Add(DetectingLabel);
			AnimatePanel.Location = new System.Drawing.Point(12, 124);
			AnimatePanel.Name = "AnimatePanel";
			AnimatePanel.Size = new System.Drawing.Size(356, 54);
			AnimatePanel.TabIndex = 9;
			//
			//AddIPButton
			//
			AddIPButton.BackColor = System.Drawing.Color.White;
			AddIPButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			AddIPButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			AddIPButton.Location = new System.Drawing.Point(32, 397);
			AddIPButton.Name = "AddIPButton";
			AddIPButton.Size = new System.Drawing.Size(85, 24);
			AddIPButton.TabIndex = 10;
			AddIPButton.Text = "Add IP";
			AddIPButton.UseVisualStyleBackColor = false;
			this.AddIPButton.Click += new System.EventHandler(this.AddIPButton_Click);
			//
			//IPAdd
			//
			IPAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			IPAdd.Location = new System.Drawing.Point(122, 398);
			IPAdd.Name = "IPAdd";
			IPAdd.Size = new System.Drawing.Size(243, 22);
			IPAdd.TabIndex = 11;
			//
			//RemoveIPButton
			//
			RemoveIPButton.BackColor = System.Drawing.Color.White;
			RemoveIPButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			RemoveIPButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			RemoveIPButton.Location = new System.Drawing.Point(32, 420);
			RemoveIPButton.Name = "RemoveIPButton";
			RemoveIPButton.Size = new System.Drawing.Size(85, 24);
			RemoveIPButton.TabIndex = 12;
			RemoveIPButton.Text = "Remove IP";
			RemoveIPButton.UseVisualStyleBackColor = false;
			this.RemoveIPButton.Click += new System.EventHandler(this.RemoveIPButton_Click);
			//
			//DiscoverProgressBar
			//
			DiscoverProgressBar.Location = new System.Drawing.Point(33, 29);
			DiscoverProgressBar.Name = "DiscoverProgressBar";
			DiscoverProgressBar.Size = new System.Drawing.Size(311, 25);
			DiscoverProgressBar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			DiscoverProgressBar.TabIndex = 1;
			DiscoverProgressBar.TabStop = false;
			DiscoverProgressBar.Visible = false;
			//
			//DiscoverBanner
			//
			DiscoverBanner.Image = global::PrivoVan.PSI.UI.WindowsForms.Properties.Resources.DiscoverBanner_Image;
			DiscoverBanner.Location = new System.Drawing.Point(12, 6);
			DiscoverBanner.Name = "DiscoverBanner";
			DiscoverBanner.Size = new System.Drawing.Size(285, 87);
			DiscoverBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			DiscoverBanner.TabIndex = 13;
			DiscoverBanner.TabStop = false;
			//
			//DiscoverUI
			//
			this.AcceptButton = this.StartButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 23F);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.CancelButton1;
			this.ClientSize = new System.Drawing.Size(394, 480);
			this.ControlBox = false;
			this.Controls.Add(this.DiscoverBanner);
			this.Controls.Add(RemoveIPButton);
			this.Controls.Add(IPAdd);
			this.Controls.Add(AddIPButton);
			this.Controls.Add(this.AnimatePanel);
			this.Controls.Add(this.StartButton);
			this.Controls.Add(this.CommList);
			this.Controls.Add(this.VersionLabel);
			this.Controls.Add(this.CancelButton1);
			this.Font = new System.Drawing.Font("Arial Black", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DiscoverUI";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Device Discovery";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DiscoverUI_FormClosing);
			AnimatePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)DiscoverProgressBar).EndInit();
			((System.ComponentModel.ISupportInitialize)DiscoverBanner).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Format read: root discover, first child autodetect, then any mix of ip and other
		/// elements; e.g. autodetect true plus one checkedcomm COM1 gives _autoDetect true,
		/// CheckAll false, CheckedCommPorts ["COM1"].
		/// </summary>
		public void LoadXML()
		{
			//Open the discover file
			XmlDocument doc = new XmlDocument();
			// No resolver, so the document is loaded without fetching external DTDs or entities.
			doc.XmlResolver = null;
			CheckedCommPorts = new List<String>();
			IPAddresses = new List<UriBuilder>();
			String extdiscoverpath = Path.Combine(PSIApp.UserDataPath, xmlFileName);
			if(!File.Exists(extdiscoverpath))
				extdiscoverpath = Path.Combine(Application.StartupPath, xmlFileName);
			//Check to see if discover.xml exists.  If not, then use defaults
			if (!File.Exists(extdiscoverpath))
			{
				// No file anywhere: every port gets checked on first display and autodetect is
				// off.
				SetDefaults();
				return;
			}
			else
			{
				try
				{
					doc.Load(extdiscoverpath);
				}
				catch (Exception e)
				{
					valbezaForm.displayException(new valbezaException("Corrupted discover.xml" + "\n" + "Error opening file: " + e.Message));
					SetDefaults();
					return;
				}
				try
				{
					XmlNode discover = doc.DocumentElement;
					
					//Check if parent element is discover
					if (discover.Name != "discover")
						throw new valbezaException("Corrupted discover.xml");

					XmlNodeList nodelist = discover.ChildNodes;
					//Check if autodetect is first child element, get autodetect setting.
					if (nodelist.Count > 0 && nodelist[0].Name == "autodetect")
					{
						// Convert.ToBoolean takes "true"/"false" in any case, matching what
						// SaveXML writes; other text throws FormatException, which the
						// valbezaException catch below does not handle.
						_autoDetect = Convert.ToBoolean(nodelist[0].FirstChild.Value);
					}
					else
						throw new valbezaException("Corrupted discover.xml");
					if(nodelist.Count == 1)
						CheckAll = true;
					else
					{
						CheckAll = false;
						for (int i = 1; i < nodelist.Count; i++)
						{
							XmlNode node = nodelist[i];
							// Saved endpoints are validated and de-duplicated by AddIP but not
							// checked here; a checked IP entry also comes back through its own
							// checkedcomm element.
							if(node.Name == "ip")
								AddIP(node.FirstChild.Value, false);
							else
							{
								// Any element that is not ip, whatever its name, is taken as a
								// checked entry.
								CheckedCommPorts.Add(node.FirstChild.Value);
							}
						}
					}
				}
				catch(valbezaException e)
				{
					// Only valbezaException is handled here. Other exceptions, such as a missing
					// text node, propagate to the caller.
					SetDefaults();
					valbezaForm.displayException(e);
				}
			}
		}

		private void SetDefaults()
		{
			CheckAll = true;
			_autoDetect = false;
		}

		/// <summary>
		/// Writes autodetect, then every checked list entry with its prefix, then every stored IP
		/// endpoint whether checked or not, in the order LoadXML expects.
		/// </summary>
		public void SaveXML()
		{
			//use xmlwriter to create xml doc
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			String extdiscoverpath = Path.Combine(PSIApp.UserDataPath, xmlFileName);

			// Creates or overwrites the file in the user data folder.
			XmlWriter writer = XmlWriter.Create(extdiscoverpath, settings);

			writer.WriteStartDocument();
			writer.WriteStartElement("discover");
			
			//autodetect bit
			writer.WriteStartElement("autodetect");
			writer.WriteValue(_autoDetect);
			writer.WriteEndElement();

			//write checked comm ports
			for (int i = 0; i < CommList.CheckedItems.Count; i++)
			{
				writer.WriteStartElement("checkedcomm");
				writer.WriteValue((string)CommList.CheckedItems[i]);
				writer.WriteEndElement();
			}

			//write ip addresses
			for (int i = 0; i < IPAddresses.Count; i++)
			{
				UriBuilder ip = IPAddresses[i];
				writer.WriteStartElement("ip");
				writer.WriteValue(ip.Host + ":" + ip.Port);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// Set after the first PopulateList, which limits the CheckAll pass to that first call.
		/// </summary>
		private bool Initialized = false;
		private bool _autoDetect = true;
		/// <summary>
		/// Lets discover_DetectFinished close the dialog only while a scan it started is still
		/// marked as running.
		/// </summary>
		private bool _detecting = false;
		
		public DiscoverUI(VALBEZASystemUI system)
		{
			InitializeComponent();
			this.system = system;
			discover = new Discover();
			VersionLabel.Text = "PSI Diagnostic v" + PSIApp.DiagnosticVersion;
			ImageCache.DesignMode = DesignerActive;
			DiscoverBanner.Image = ImageCache.GetImage("discoverbanner");
			DiscoverProgressBar.Image = ImageCache.GetImage("pleasewait");
			if (!_autoDetect)
				SetDetecting(false);
			// Autodetect, as LoadXML reads it from discover.xml, starts detection on the saved ports
			// each time the dialog opens (once it is up, so that the end of a scan can close it).
			VisibleChanged += delegate { if (Visible && _autoDetect) Detect(); };
			this.ShowInTaskbar = false;
		}
		
		/// <summary>
		/// Keep this list matched with UnhookEvents so each subscription has a removal.
		/// </summary>
		protected override void HookUpEvents()
		{
			PSIApp.PSILibActivated += PSILib_PSILibActivated;
			discover.CheckingPort += SelectCommPort;
			discover.DeviceDetectError += discover_DeviceDetectError;
			discover.DetectFinished += discover_DetectFinished;
			base.HookUpEvents();
		}

		protected override void UnhookEvents()
		{
			PSIApp.PSILibActivated -= PSILib_PSILibActivated;
			discover.CheckingPort -= SelectCommPort;
			discover.DeviceDetectError -= discover_DeviceDetectError;
			discover.DetectFinished -= discover_DetectFinished;
			base.UnhookEvents();
		}

		/// <summary>
		/// Re-posts itself to the UI thread when needed, then rebuilds the list and resets the
		/// scanning state before the modal ShowDialog blocks until the form closes.
		/// </summary>
		private void ShowUI()
		{
			if(InvokeRequiredEx)
			{
				this.BeginInvokeSafe(new MethodInvoker(ShowUI));
				return;
			}
			PopulateList();
			SetDetecting(false);
			ShowDialog(MdiParent);
		}

		public void Discover()
		{
			// Running loops of the selected system are stopped before the dialog opens.
			system.SelectedSystem.StopAllLoops();
            ShowUI();
		}

		void PSILib_PSILibActivated()
		{
			Focus();
		}

		public void SetMdiParent(Form form)
		{
			MdiParent = form;
			TopLevel = false;
		}

		private void AddCommPort(string comms)
		{
			// Keeps repeated PopulateList calls and duplicate names from adding an entry twice.
			if (!CommList.Items.Contains(comms))
				CommList.Items.Add(comms);
		}

		private void ClearCommPorts()
		{
			CommList.Items.Clear();
		}

		private void CheckCommPort(string port)
		{
			// The port must already be in the list; IndexOf returns -1 otherwise and
			// SetItemChecked throws.
			CommList.SetItemChecked(CommList.Items.IndexOf(port), true);
		}

		private void SelectCommPort(string port)
		{
			// Raised by discover while it probes each port, so the selection is posted to the UI
			// thread instead of being set directly.
			this.BeginInvokeSafe(new MethodInvoker(delegate { CommList.SetSelected(CommList.Items.IndexOf(port), true); }));
		}

		private void DeselectCommPorts()
		{
			for (int i = 0; i < CommList.Items.Count; i++)
				CommList.SetSelected(i, false);
		}

		private void SetDetecting(bool detecting)
		{
			_detecting = detecting;
			DetectingLabel.TextAlign = detecting ? ContentAlignment.TopCenter : ContentAlignment.MiddleCenter;
			DetectingLabel.Text = detecting ? "Detecting Hardware" : "Select Ports for Autodetect Below";
			DiscoverProgressBar.Visible = detecting;
			StartButton.Enabled = !detecting;
			CommList.Enabled = !detecting;
			// Clears discover.Cancel as a scan starts and sets it when the scan state ends.
			discover.Cancel = !detecting;
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			discover.Cancel = true;
		}

		private void ConfigureSystemLoops(List<VALBEZALoop> activeLoops)
		{
			// Replaces the current system with one named "System" holding the found loops.
			system.NewSystem("System", activeLoops);
		}

		private void PopulateList()
		{
			ClearCommPorts();
			List<string> ValidPorts = new List<string>();
			ports = RS232SerialPort.GetAvailableComPorts();
			// The same 64-bit test guards the USB loop below, since serials is only assigned here.
			if(!MSWindows.Is64BitOS())
				serials = USBPort.GetConnectedSerialNumbers();
			for (int i = 0; i < ports.Length; i++)
			{
				AddCommPort(ports[i]);
				ValidPorts.Add(ports[i]);
				if (CheckedCommPorts.Contains(ports[i]))
					CheckCommPort(ports[i]);
			}
			if (!MSWindows.Is64BitOS())
			{
				for (int i = 0; i < serials.Length; i++)
				{
					string serial = "USB " + serials[i];
					AddCommPort(serial);
					ValidPorts.Add(serial);
					if (CheckedCommPorts.Contains(serial))
						CheckCommPort(serial);
				}
			}
			for (int i = 0; i < IPAddresses.Count; i++)
			{
				UriBuilder IP = IPAddresses[i];
				string ipstring = "IP "+IP.Host + ":" + IP.Port;
				AddCommPort(ipstring);
				ValidPorts.Add(ipstring);
				if (CheckedCommPorts.Contains(ipstring))
					CheckCommPort(ipstring);
			}
			AddCommPort("LAN Broadcast");
			if (CheckedCommPorts.Contains("LAN Broadcast"))
				CheckCommPort("LAN Broadcast");
			ValidPorts.Add("LAN Broadcast");
			// Only the first population applies CheckAll; later calls restore checks solely from
			// CheckedCommPorts.
			if (CheckAll && !this.Initialized)
			{
				for (int i = 0; i < this.CommList.Items.Count; i++)
				{
					this.CommList.SetItemChecked(i, true);
				}
			}
			for (int i = CommList.Items.Count - 1; i >= 0; i--)
				if (!ValidPorts.Contains((string)CommList.Items[i]))
					CommList.Items.RemoveAt(i);
			if (!Initialized)
				Initialized = true;
		}

		private List<string> GetCheckedRS232Ports()
		{
			List<string> list = new List<string>();
			for (int i = 0; i < CommList.CheckedItems.Count; i++)
			{
				string port = (string)CommList.CheckedItems[i];
				// The display prefix ("USB ", "IP ", "LAN Broadcast") is the only thing that tells
				// the port kinds apart; every other entry is a serial port (COMn, /dev/ttyXn).
				if (!port.StartsWith("USB ") && !port.StartsWith("IP ") && port != "LAN Broadcast")
					list.Add(port);
			}
			return list;
		}

		private string[] GetCheckedUSBPorts()
		{
			List<string> list = new List<string>();
			for (int i = 0; i < CommList.CheckedItems.Count; i++)
			{
				string port = (string)CommList.CheckedItems[i];
				// The "USB " prefix is stripped to give the bare serial number passed to discover.
				if (port.StartsWith("USB"))
					list.Add(port.Replace("USB ",""));
			}
			string[] usbports = new string[list.Count];
			for (int i = 0; i < usbports.Length; i++)
				usbports[i] = list[i];
			return usbports;
		}

		private UriBuilder[] GetCheckedEthernetPorts()
		{
			List<UriBuilder> list = new List<UriBuilder>();
			for (int i = 0; i < CommList.CheckedItems.Count; i++)
			{
				string port = (string)CommList.CheckedItems[i];
				if (port.StartsWith("IP "))
				{
					port = port.Replace("IP ", "");
					UriBuilder uribuilder = new UriBuilder(port);
					list.Add(uribuilder);
				}
				if (port == "LAN Broadcast")
				{
					// A checked LAN Broadcast entry becomes one endpoint, the broadcast address
					// with port 100.
					UriBuilder uribuilder = new UriBuilder("255.255.255.255:100");
					list.Add(uribuilder);
				}
				
			}
			return list.ToArray();
		}

		private void StartButton_Click(object sender, EventArgs e)
		{
			Detect();
		}

		/// <summary>
		/// Copies the current check marks into CheckedCommPorts so a later PopulateList rebuild
		/// keeps them.
		/// </summary>
		private void UpdateCheckedPorts()
		{
			CheckedCommPorts.Clear();
			for(int i = 0; i < CommList.CheckedItems.Count; i++)
				CheckedCommPorts.Add(CommList.CheckedItems[i].ToString());
		}

		/// <summary>
		/// Order matters: the checks are captured before SetDetecting disables the list, and the
		/// settings are saved once DetectAllLoops returns.
		/// </summary>
		private void Detect()
		{
			UpdateCheckedPorts();
			SetDetecting(true);
			List<string> comports = GetCheckedRS232Ports();
			string[] usbports = GetCheckedUSBPorts();
			UriBuilder[] IPs = GetCheckedEthernetPorts();
			discover.DetectAllLoops(comports, usbports, IPs);
			SaveXML();
		}
		
		void discover_DetectFinished(List<VALBEZALoop> activeLoops)
		{
			// Null leaves the current system as it was; otherwise loops are restarted on the new
			// system and the icons refreshed.
			if (activeLoops != null)
			{
				ConfigureSystemLoops(activeLoops);
				system.SelectedSystem.StopAllLoops();
				system.SelectedSystem.StartAllLoops();
				system.RefreshIcons();
			}
			// Posted to the UI thread because the dialog state and DialogResult are changed here.
			this.BeginInvokeSafe(new MethodInvoker(delegate
			{
				if(_detecting)
				{
					SetDetecting(false);
					// Ends the modal dialog as hiding it does on Windows; under Mono, Hide() would
					// leave the main window disabled.
					DialogResult = DialogResult.Cancel;
					system.Focus();
				}
			}));
		}

		private void AddIPButton_Click(object sender, EventArgs e)
		{
			AddIP(IPAdd.Text, true);
		}
		
		private void AddIP(string IP, bool update)
		{
			UriBuilder IPBuilder;
			try
			{
				IPBuilder = new UriBuilder(IP);
				IPAddress _ip = IPAddress.Parse(IPBuilder.Host);	//to ensure ip is valid
			}
			catch (Exception ex)
			{
				valbezaForm.displayException(new valbezaException("Please enter valid ip address and port", ex));
				return;
			}
			//can't check against default port (80) so make user explicitly declare to use it
			if (IPBuilder.Port == 80 && !IP.Contains(":80"))
				valbezaForm.displayException(new valbezaException("Please enter valid ip address and port"));
			else
			{
				//check if the ip already exists
				for (int i = 0; i < IPAddresses.Count; i++)
				{
					UriBuilder IPtemp = IPAddresses[i];
					if (IPtemp.Host == IPBuilder.Host && IPtemp.Port == IPBuilder.Port)
					{
						valbezaForm.displayException(new valbezaException("IP address already exists in list"));
						return;
					}

				}
				IPAddresses.Add(IPBuilder);
				if (update)
				{
					// Captures the user's current checks first, so the rebuild in PopulateList
					// keeps them and adds the new entry as checked.
					UpdateCheckedPorts();
					string ipstring = "IP " + IPBuilder.Host + ":"+IPBuilder.Port;
					CheckedCommPorts.Add(ipstring);
					PopulateList();
					IPAdd.Text = "";
				}
			}
		}


		/// <summary>
		/// Only "IP " entries can be removed; the endpoint is matched by host and port in
		/// IPAddresses and the list is rebuilt.
		/// </summary>
		private void RemoveIPButton_Click(object sender, EventArgs e)
		{
			if (CommList.SelectedItem == null)
				valbezaForm.displayException(new valbezaException("You must select an IP address from the list"));
			else
			{
				string port = (string)CommList.SelectedItem;
				if(!port.StartsWith("IP "))
					valbezaForm.displayException(new valbezaException("You must select an IP address from the list"));
				else
				{
					CommList.Items.Remove(port);
					port = port.Replace("IP ", "");
					UriBuilder IP = new UriBuilder(port);
					for (int i = 0; i < IPAddresses.Count; i++)
					{
						UriBuilder IPtemp = IPAddresses[i];
						if (IPtemp.Host == IP.Host && IPtemp.Port == IP.Port)
						{
							IPAddresses.RemoveAt(i);
							break;
						}
					}
					PopulateList();
				}
			}
		}

		/// <summary>
		/// Every close, including the one ending a scan, saves the current checks and endpoints.
		/// </summary>
		private void DiscoverUI_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveXML();
		}

		private void discover_DeviceDetectError(string error)
		{
			// Shows the error text from discover in a message box titled "Device Discovery Error".
			MessageBox.Show(error, "Device Discovery Error");
		}
	}
}
