/*
 * This window gives one loop controller a small technical-support screen. It shows connection and
 * pending lamps, message and error counters, and version strings, and it lets the user edit the
 * device's IP address and serial number. Controller events are posted to the UI thread through
 * BeginInvokeSafe, and the handlers update the lamps, counters and labels there. Edits to the
 * address or serial number send set commands. A successful set is followed by a configuration
 * read, and that read fills the boxes again while SettingValues is raised. Acquisition start, or a
 * form that loads while the loop is already active, launches a heartbeat thread and asks for the
 * configuration. Shutdown clears the flag that keeps the heartbeat thread running.
 */
using System;
using System.Text;
using System.Threading;
using PrivoVan.PSI.Boards;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using PrivoVan.UI.WindowsForms;
using PrivoVan.Screen_Controls;
using PrivoVan.PSI;
using System.Xml.Serialization;

namespace PrivoVan.PSI.Loops.UI {
    /// <summary>
    /// This class is an ultra-lightweight UI for environments when all that
    /// is needed is a short-cut to get the serial number and communications up.
    /// It should be used sparingly, for technical support strictly
    /// </summary>
    public class VALBEZALoopUI : valbezaForm
    {

        /// <summary>
        /// The controller this window shows. The default constructor leaves it null. Only the
        /// address and serial number handlers check for null; HookUpEvents, UIName, the tab click
        /// and the Load handler all dereference it directly.
        /// </summary>
        protected VALBEZALoopController loop;

        protected Label ErrorLabel;
        protected Panel JaggedEdgePanel;
        protected GrayIris.Utilities.UI.Controls.YaTabControl PagesTabControl;
        protected GrayIris.Utilities.UI.Controls.YaTabPage tabPage2;
        protected System.Windows.Forms.Panel SystemPanel;
        protected System.Windows.Forms.Label label11;
        protected System.Windows.Forms.GroupBox groupBox5;
        protected System.Windows.Forms.Panel PropertiesPanel;
        protected GroupBox groupBox16;
        protected Label HardwareVersionLabel;
        protected GroupBox groupBox15;
        protected Label FPGAVersionLabel;
        protected GroupBox groupBox14;
        protected Label DeviceVersionLabel;
        protected Label label3;
        protected System.Windows.Forms.Panel CommunicationPanel;
        protected System.Windows.Forms.Button ResetCountersButton;
        protected GroupBox groupBox11;
        /// <summary>
        /// The four NumericEdit counters count up in the message and error handlers. They go back
        /// to zero only through ResetCountersButton_Click, so they total everything since the form
        /// opened or was last reset.
        /// </summary>
        protected NationalInstruments.UI.WindowsForms.NumericEdit TimeoutErrorCounter;
        protected GroupBox groupBox10;
        protected NationalInstruments.UI.WindowsForms.NumericEdit TagErrorCounter;
        protected GroupBox groupBox9;
        protected NationalInstruments.UI.WindowsForms.NumericEdit ChecksumErrorCounter;
        protected Label label44;
        protected GroupBox groupBox8;
        protected NationalInstruments.UI.WindowsForms.NumericEdit MessagesSentCounter;
        protected Panel panel1;
        /// <summary>
        /// The Connected lamp is red when off. Connected sets it, and TimeoutError and TagError
        /// also turn it off.
        /// </summary>
        protected NationalInstruments.UI.WindowsForms.Led ConnectedLED;
        protected Label label43;
        protected NationalInstruments.UI.WindowsForms.Led PendingLED;
        protected Label label34;
        protected Label DeviceLabel;
        protected Label label1;
        protected Label label42;
        protected NationalInstruments.UI.WindowsForms.Led TimeoutErrorLED;
        /// <summary>
        /// The bar runs from 0 to 500. CommsBarActive switches its colour between light blue and
        /// red.
        /// </summary>
        protected PrivoVan.Screen_Controls.ColorProgressBar CommunicationBar;
        protected GroupBox CommVersionBox;
        protected Label CommVersionLabel;
        protected GroupBox groupBox1;
        /// <summary>
        /// The box has Length 10, and UserChangeEvent reports whether the user's text passed that
        /// check. The validity flag drives SerialNumberTextBox_UserChangeEvent.
        /// </summary>
        protected PrivoVan.Screen_Controls.LengthCheckInput SerialNumberTextBox;

        /// <summary>
        /// No code in this file assigns this field, so it stays null and Dispose skips its branch.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container when it exists, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, with layout suspended while the properties are set. All three
        /// address boxes are wired to IpAddressEdit1_AfterChangeValue, so a change in any one of
        /// them sends the whole address. Each box has the range 0 to 255 with CoerceToRange, which
        /// keeps every value inside what the byte casts in that handler expect. The designer values
        /// 192, 168 and 100 are written while AfterChangeValue is already attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALBEZALoopUI));
            this.ErrorLabel = new System.Windows.Forms.Label();
            this.PagesTabControl = new GrayIris.Utilities.UI.Controls.YaTabControl();
            this.tabPage2 = new GrayIris.Utilities.UI.Controls.YaTabPage();
            this.SystemPanel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SerialNumberTextBox = new PrivoVan.Screen_Controls.LengthCheckInput();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.IpAddressEdit3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.IpAddressEdit2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.IpAddressEdit1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.labelDot2 = new System.Windows.Forms.Label();
            this.labelDot1 = new System.Windows.Forms.Label();
            this.PropertiesPanel = new System.Windows.Forms.Panel();
            this.CommVersionBox = new System.Windows.Forms.GroupBox();
            this.CommVersionLabel = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.HardwareVersionLabel = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.FPGAVersionLabel = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.DeviceVersionLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CommunicationPanel = new System.Windows.Forms.Panel();
            this.ResetCountersButton = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.TimeoutErrorCounter = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.TagErrorCounter = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.ChecksumErrorCounter = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label44 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.MessagesSentCounter = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.JaggedEdgePanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ConnectedLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label43 = new System.Windows.Forms.Label();
            this.PendingLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label34 = new System.Windows.Forms.Label();
            this.DeviceLabel = new System.Windows.Forms.Label();
            this.TimeoutErrorLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label1 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.CommunicationBar = new PrivoVan.Screen_Controls.ColorProgressBar();
            this.PagesTabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SystemPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit1)).BeginInit();
            this.PropertiesPanel.SuspendLayout();
            this.CommVersionBox.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.CommunicationPanel.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TagErrorCounter)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectedLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PendingLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorLED)).BeginInit();
            this.SuspendLayout();
            // 
            // ErrorLabel
            // 
            this.ErrorLabel.ForeColor = System.Drawing.Color.Red;
            this.ErrorLabel.Location = new System.Drawing.Point(16, 520);
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Size = new System.Drawing.Size(416, 23);
            this.ErrorLabel.TabIndex = 11;
            this.ErrorLabel.Text = "Last Error: ";
            this.ErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PagesTabControl
            // 
            this.PagesTabControl.ActiveColor = System.Drawing.SystemColors.Control;
            this.PagesTabControl.BackColor = System.Drawing.SystemColors.Control;
            this.PagesTabControl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(50)))), ((int)(((byte)(7)))));
            this.PagesTabControl.Controls.Add(this.tabPage2);
            this.PagesTabControl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PagesTabControl.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.PagesTabControl.ImageIndex = -1;
            this.PagesTabControl.ImageList = null;
            this.PagesTabControl.InactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(50)))), ((int)(((byte)(7)))));
            this.PagesTabControl.Location = new System.Drawing.Point(8, 48);
            this.PagesTabControl.Name = "PagesTabControl";
            this.PagesTabControl.ScrollButtonStyle = default(GrayIris.Utilities.UI.Controls.YaScrollButtonStyle);
            this.PagesTabControl.SelectedIndex = 0;
            this.PagesTabControl.SelectedTab = this.tabPage2;
            this.PagesTabControl.Size = new System.Drawing.Size(840, 472);
            this.PagesTabControl.TabDock = System.Windows.Forms.DockStyle.Top;
            this.PagesTabControl.TabDrawer = null;
            this.PagesTabControl.TabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PagesTabControl.TabIndex = 9;
            this.PagesTabControl.Text = "PagesTabControl";
            this.PagesTabControl.Click += new System.EventHandler(this.PagesTabControl_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.SystemPanel);
            this.tabPage2.Controls.Add(this.PropertiesPanel);
            this.tabPage2.Controls.Add(this.CommunicationPanel);
            this.tabPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPage2.ImageIndex = -1;
            this.tabPage2.Location = new System.Drawing.Point(4, 32);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(832, 436);
            this.tabPage2.TabIndex = 4;
            this.tabPage2.Text = "Loop Properties";
            this.tabPage2.Visible = false;
            // 
            // SystemPanel
            // 
            this.SystemPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SystemPanel.Controls.Add(this.groupBox1);
            this.SystemPanel.Controls.Add(this.label11);
            this.SystemPanel.Controls.Add(this.groupBox5);
            this.SystemPanel.Location = new System.Drawing.Point(208, 8);
            this.SystemPanel.Name = "SystemPanel";
            this.SystemPanel.Size = new System.Drawing.Size(192, 416);
            this.SystemPanel.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SerialNumberTextBox);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(5, 96);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 56);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = ":SERIALnumber";
            // 
            // SerialNumberTextBox
            // 
            this.SerialNumberTextBox.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.SerialNumberTextBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SerialNumberTextBox.Length = ((uint)(10u));
            this.SerialNumberTextBox.Location = new System.Drawing.Point(27, 23);
            this.SerialNumberTextBox.Name = "SerialNumberTextBox";
            this.SerialNumberTextBox.Size = new System.Drawing.Size(128, 26);
            this.SerialNumberTextBox.TabIndex = 13;
            this.SerialNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SerialNumberTextBox.UserChangeEvent += new PrivoVan.Screen_Controls.LengthCheckInput.UserChange(this.SerialNumberTextBox_UserChangeEvent);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 23);
            this.label11.TabIndex = 9;
            this.label11.Text = "SYSTem";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.IpAddressEdit3);
            this.groupBox5.Controls.Add(this.IpAddressEdit2);
            this.groupBox5.Controls.Add(this.IpAddressEdit1);
            this.groupBox5.Controls.Add(this.labelDot2);
            this.groupBox5.Controls.Add(this.labelDot1);
            this.groupBox5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(5, 32);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(181, 56);
            this.groupBox5.TabIndex = 10;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = ":IP Address";
            // 
            // IpAddressEdit3
            // 
            this.IpAddressEdit3.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.IpAddressEdit3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IpAddressEdit3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.IpAddressEdit3.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.IpAddressEdit3.Location = new System.Drawing.Point(124, 23);
            this.IpAddressEdit3.Name = "IpAddressEdit3";
            this.IpAddressEdit3.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.IpAddressEdit3.Range = new NationalInstruments.UI.Range(0, 255);
            this.IpAddressEdit3.Size = new System.Drawing.Size(43, 26);
            this.IpAddressEdit3.TabIndex = 13;
            this.IpAddressEdit3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.IpAddressEdit3.Value = 100;
            this.IpAddressEdit3.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.IpAddressEdit1_AfterChangeValue);
            // 
            // IpAddressEdit2
            // 
            this.IpAddressEdit2.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.IpAddressEdit2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IpAddressEdit2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.IpAddressEdit2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.IpAddressEdit2.Location = new System.Drawing.Point(65, 23);
            this.IpAddressEdit2.Name = "IpAddressEdit2";
            this.IpAddressEdit2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.IpAddressEdit2.Range = new NationalInstruments.UI.Range(0, 255);
            this.IpAddressEdit2.Size = new System.Drawing.Size(43, 26);
            this.IpAddressEdit2.TabIndex = 12;
            this.IpAddressEdit2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.IpAddressEdit2.Value = 168;
            this.IpAddressEdit2.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.IpAddressEdit1_AfterChangeValue);
            // 
            // IpAddressEdit1
            // 
            this.IpAddressEdit1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.IpAddressEdit1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IpAddressEdit1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.IpAddressEdit1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.IpAddressEdit1.Location = new System.Drawing.Point(8, 23);
            this.IpAddressEdit1.Name = "IpAddressEdit1";
            this.IpAddressEdit1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.IpAddressEdit1.Range = new NationalInstruments.UI.Range(0, 255);
            this.IpAddressEdit1.Size = new System.Drawing.Size(43, 26);
            this.IpAddressEdit1.TabIndex = 11;
            this.IpAddressEdit1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.IpAddressEdit1.Value = 192;
            this.IpAddressEdit1.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.IpAddressEdit1_AfterChangeValue);
            // 
            // labelDot2
            // 
            this.labelDot2.AutoSize = true;
            this.labelDot2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDot2.Location = new System.Drawing.Point(111, 31);
            this.labelDot2.Name = "labelDot2";
            this.labelDot2.Size = new System.Drawing.Size(12, 16);
            this.labelDot2.TabIndex = 12;
            this.labelDot2.Text = ".";
            // 
            // labelDot1
            // 
            this.labelDot1.AutoSize = true;
            this.labelDot1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDot1.Location = new System.Drawing.Point(54, 31);
            this.labelDot1.Name = "labelDot1";
            this.labelDot1.Size = new System.Drawing.Size(12, 16);
            this.labelDot1.TabIndex = 11;
            this.labelDot1.Text = ".";
            // 
            // PropertiesPanel
            // 
            this.PropertiesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PropertiesPanel.Controls.Add(this.CommVersionBox);
            this.PropertiesPanel.Controls.Add(this.groupBox16);
            this.PropertiesPanel.Controls.Add(this.groupBox15);
            this.PropertiesPanel.Controls.Add(this.groupBox14);
            this.PropertiesPanel.Controls.Add(this.label3);
            this.PropertiesPanel.Location = new System.Drawing.Point(416, 8);
            this.PropertiesPanel.Name = "PropertiesPanel";
            this.PropertiesPanel.Size = new System.Drawing.Size(200, 416);
            this.PropertiesPanel.TabIndex = 11;
            // 
            // CommVersionBox
            // 
            this.CommVersionBox.Controls.Add(this.CommVersionLabel);
            this.CommVersionBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CommVersionBox.Location = new System.Drawing.Point(16, 142);
            this.CommVersionBox.Name = "CommVersionBox";
            this.CommVersionBox.Size = new System.Drawing.Size(168, 48);
            this.CommVersionBox.TabIndex = 29;
            this.CommVersionBox.TabStop = false;
            this.CommVersionBox.Text = "Ethernet Version";
            // 
            // CommVersionLabel
            // 
            this.CommVersionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CommVersionLabel.Location = new System.Drawing.Point(24, 26);
            this.CommVersionLabel.Name = "CommVersionLabel";
            this.CommVersionLabel.Size = new System.Drawing.Size(112, 20);
            this.CommVersionLabel.TabIndex = 26;
            this.CommVersionLabel.Text = "1.0";
            this.CommVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.HardwareVersionLabel);
            this.groupBox16.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox16.Location = new System.Drawing.Point(16, 196);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(168, 48);
            this.groupBox16.TabIndex = 28;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Hardware Version";
            // 
            // HardwareVersionLabel
            // 
            this.HardwareVersionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HardwareVersionLabel.Location = new System.Drawing.Point(24, 26);
            this.HardwareVersionLabel.Name = "HardwareVersionLabel";
            this.HardwareVersionLabel.Size = new System.Drawing.Size(112, 20);
            this.HardwareVersionLabel.TabIndex = 26;
            this.HardwareVersionLabel.Text = "1.0";
            this.HardwareVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.FPGAVersionLabel);
            this.groupBox15.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox15.Location = new System.Drawing.Point(16, 88);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(168, 48);
            this.groupBox15.TabIndex = 27;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "FPGA Version";
            // 
            // FPGAVersionLabel
            // 
            this.FPGAVersionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FPGAVersionLabel.Location = new System.Drawing.Point(32, 24);
            this.FPGAVersionLabel.Name = "FPGAVersionLabel";
            this.FPGAVersionLabel.Size = new System.Drawing.Size(96, 20);
            this.FPGAVersionLabel.TabIndex = 30;
            this.FPGAVersionLabel.Text = "1.0";
            this.FPGAVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.DeviceVersionLabel);
            this.groupBox14.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox14.Location = new System.Drawing.Point(16, 32);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(168, 48);
            this.groupBox14.TabIndex = 26;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Device Version";
            // 
            // DeviceVersionLabel
            // 
            this.DeviceVersionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeviceVersionLabel.Location = new System.Drawing.Point(40, 24);
            this.DeviceVersionLabel.Name = "DeviceVersionLabel";
            this.DeviceVersionLabel.Size = new System.Drawing.Size(80, 20);
            this.DeviceVersionLabel.TabIndex = 24;
            this.DeviceVersionLabel.Text = "1.0";
            this.DeviceVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 23);
            this.label3.TabIndex = 9;
            this.label3.Text = "Properties";
            // 
            // CommunicationPanel
            // 
            this.CommunicationPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CommunicationPanel.Controls.Add(this.ResetCountersButton);
            this.CommunicationPanel.Controls.Add(this.groupBox11);
            this.CommunicationPanel.Controls.Add(this.groupBox10);
            this.CommunicationPanel.Controls.Add(this.groupBox9);
            this.CommunicationPanel.Controls.Add(this.label44);
            this.CommunicationPanel.Controls.Add(this.groupBox8);
            this.CommunicationPanel.Location = new System.Drawing.Point(8, 8);
            this.CommunicationPanel.Name = "CommunicationPanel";
            this.CommunicationPanel.Size = new System.Drawing.Size(184, 416);
            this.CommunicationPanel.TabIndex = 10;
            // 
            // ResetCountersButton
            // 
            this.ResetCountersButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ResetCountersButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetCountersButton.Location = new System.Drawing.Point(24, 304);
            this.ResetCountersButton.Name = "ResetCountersButton";
            this.ResetCountersButton.Size = new System.Drawing.Size(136, 24);
            this.ResetCountersButton.TabIndex = 14;
            this.ResetCountersButton.Text = "Reset Counters";
            this.ResetCountersButton.Click += new System.EventHandler(this.ResetCountersButton_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.TimeoutErrorCounter);
            this.groupBox11.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox11.Location = new System.Drawing.Point(16, 224);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(152, 56);
            this.groupBox11.TabIndex = 12;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Timeouts";
            // 
            // TimeoutErrorCounter
            // 
            this.TimeoutErrorCounter.BackColor = System.Drawing.SystemColors.Control;
            this.TimeoutErrorCounter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeoutErrorCounter.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.TimeoutErrorCounter.InteractionMode = default(NationalInstruments.UI.NumericEditInteractionModes);
            this.TimeoutErrorCounter.Location = new System.Drawing.Point(32, 24);
            this.TimeoutErrorCounter.Name = "TimeoutErrorCounter";
            this.TimeoutErrorCounter.Size = new System.Drawing.Size(96, 26);
            this.TimeoutErrorCounter.TabIndex = 13;
            this.TimeoutErrorCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.TagErrorCounter);
            this.groupBox10.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox10.Location = new System.Drawing.Point(16, 160);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(152, 56);
            this.groupBox10.TabIndex = 11;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Tag Errors";
            // 
            // TagErrorCounter
            // 
            this.TagErrorCounter.BackColor = System.Drawing.SystemColors.Control;
            this.TagErrorCounter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TagErrorCounter.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.TagErrorCounter.InteractionMode = default(NationalInstruments.UI.NumericEditInteractionModes);
            this.TagErrorCounter.Location = new System.Drawing.Point(32, 24);
            this.TagErrorCounter.Name = "TagErrorCounter";
            this.TagErrorCounter.Size = new System.Drawing.Size(96, 26);
            this.TagErrorCounter.TabIndex = 11;
            this.TagErrorCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.ChecksumErrorCounter);
            this.groupBox9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox9.Location = new System.Drawing.Point(16, 96);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(152, 56);
            this.groupBox9.TabIndex = 10;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Checksum Errors";
            // 
            // ChecksumErrorCounter
            // 
            this.ChecksumErrorCounter.BackColor = System.Drawing.SystemColors.Control;
            this.ChecksumErrorCounter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChecksumErrorCounter.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ChecksumErrorCounter.InteractionMode = default(NationalInstruments.UI.NumericEditInteractionModes);
            this.ChecksumErrorCounter.Location = new System.Drawing.Point(32, 24);
            this.ChecksumErrorCounter.Name = "ChecksumErrorCounter";
            this.ChecksumErrorCounter.Size = new System.Drawing.Size(96, 26);
            this.ChecksumErrorCounter.TabIndex = 9;
            this.ChecksumErrorCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label44
            // 
            this.label44.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(0, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(224, 23);
            this.label44.TabIndex = 9;
            this.label44.Text = "Communication";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.MessagesSentCounter);
            this.groupBox8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(16, 32);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(152, 56);
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Messages Sent";
            // 
            // MessagesSentCounter
            // 
            this.MessagesSentCounter.BackColor = System.Drawing.SystemColors.Control;
            this.MessagesSentCounter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MessagesSentCounter.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.MessagesSentCounter.InteractionMode = default(NationalInstruments.UI.NumericEditInteractionModes);
            this.MessagesSentCounter.Location = new System.Drawing.Point(32, 24);
            this.MessagesSentCounter.Name = "MessagesSentCounter";
            this.MessagesSentCounter.Size = new System.Drawing.Size(96, 26);
            this.MessagesSentCounter.TabIndex = 15;
            this.MessagesSentCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // JaggedEdgePanel
            // 
            this.JaggedEdgePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("JaggedEdgePanel.BackgroundImage")));
            this.JaggedEdgePanel.Location = new System.Drawing.Point(344, 48);
            this.JaggedEdgePanel.Name = "JaggedEdgePanel";
            this.JaggedEdgePanel.Size = new System.Drawing.Size(504, 16);
            this.JaggedEdgePanel.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.ConnectedLED);
            this.panel1.Controls.Add(this.label43);
            this.panel1.Controls.Add(this.PendingLED);
            this.panel1.Controls.Add(this.label34);
            this.panel1.Controls.Add(this.DeviceLabel);
            this.panel1.Controls.Add(this.TimeoutErrorLED);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label42);
            this.panel1.Controls.Add(this.CommunicationBar);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(840, 44);
            this.panel1.TabIndex = 8;
            // 
            // ConnectedLED
            // 
            this.ConnectedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ConnectedLED.Location = new System.Drawing.Point(616, 8);
            this.ConnectedLED.Name = "ConnectedLED";
            this.ConnectedLED.OffColor = System.Drawing.Color.Red;
            this.ConnectedLED.Size = new System.Drawing.Size(30, 30);
            this.ConnectedLED.TabIndex = 24;
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.ForeColor = System.Drawing.Color.White;
            this.label43.Location = new System.Drawing.Point(645, 8);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(59, 24);
            this.label43.TabIndex = 23;
            this.label43.Text = "Connected";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PendingLED
            // 
            this.PendingLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.PendingLED.Location = new System.Drawing.Point(702, 8);
            this.PendingLED.Name = "PendingLED";
            this.PendingLED.OffColor = System.Drawing.Color.Gray;
            this.PendingLED.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.PendingLED.Size = new System.Drawing.Size(30, 30);
            this.PendingLED.TabIndex = 22;
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.ForeColor = System.Drawing.Color.White;
            this.label34.Location = new System.Drawing.Point(731, 8);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(49, 24);
            this.label34.TabIndex = 21;
            this.label34.Text = "Pending";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DeviceLabel
            // 
            this.DeviceLabel.BackColor = System.Drawing.Color.Transparent;
            this.DeviceLabel.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeviceLabel.Location = new System.Drawing.Point(8, 5);
            this.DeviceLabel.Name = "DeviceLabel";
            this.DeviceLabel.Size = new System.Drawing.Size(328, 32);
            this.DeviceLabel.TabIndex = 20;
            this.DeviceLabel.Text = "Loop Label";
            // 
            // TimeoutErrorLED
            // 
            this.TimeoutErrorLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.TimeoutErrorLED.Location = new System.Drawing.Point(776, 9);
            this.TimeoutErrorLED.Name = "TimeoutErrorLED";
            this.TimeoutErrorLED.OffColor = System.Drawing.Color.Gray;
            this.TimeoutErrorLED.OnColor = System.Drawing.Color.Red;
            this.TimeoutErrorLED.Size = new System.Drawing.Size(30, 30);
            this.TimeoutErrorLED.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(805, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 24);
            this.label1.TabIndex = 16;
            this.label1.Text = "Error";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.ForeColor = System.Drawing.Color.White;
            this.label42.Location = new System.Drawing.Point(392, 12);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(72, 16);
            this.label42.TabIndex = 14;
            this.label42.Text = "Comms";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommunicationBar
            // 
            this.CommunicationBar.BackColor = System.Drawing.Color.White;
            this.CommunicationBar.BarColor = System.Drawing.Color.LightBlue;
            this.CommunicationBar.BorderColor = System.Drawing.Color.White;
            this.CommunicationBar.FillStyle = PrivoVan.Screen_Controls.ColorProgressBar.FillStyles.Dashed;
            this.CommunicationBar.ForeColor = System.Drawing.Color.White;
            this.CommunicationBar.Location = new System.Drawing.Point(464, 12);
            this.CommunicationBar.Maximum = 500;
            this.CommunicationBar.Minimum = 0;
            this.CommunicationBar.Name = "CommunicationBar";
            this.CommunicationBar.Size = new System.Drawing.Size(144, 16);
            this.CommunicationBar.Step = 10;
            this.CommunicationBar.TabIndex = 15;
            this.CommunicationBar.Value = 0;
            // 
            // VALBEZALoopUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 544);
            this.Controls.Add(this.ErrorLabel);
            this.Controls.Add(this.JaggedEdgePanel);
            this.Controls.Add(this.PagesTabControl);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VALBEZALoopUI";
            this.Text = "VALBEZALoopUI";
            this.Load += new System.EventHandler(this.VALBEZALoopUI_Load);
            this.PagesTabControl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.SystemPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit1)).EndInit();
            this.PropertiesPanel.ResumeLayout(false);
            this.CommVersionBox.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.CommunicationPanel.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).EndInit();
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TagErrorCounter)).EndInit();
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).EndInit();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConnectedLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PendingLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorLED)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This flag is true while code, not the user, writes to the input boxes. Both input
        /// handlers return early while it is set. It is raised in the constructor and, on the UI
        /// thread, in loop_ConfigurationIn.
        /// </summary>
        protected bool SettingValues = false;

        /// <summary>
        /// From left to right on screen the boxes are IpAddressEdit1, 2 and 3, at x positions 8, 65
        /// and 124.
        /// </summary>
        public NationalInstruments.UI.WindowsForms.NumericEdit IpAddressEdit3;
        public NationalInstruments.UI.WindowsForms.NumericEdit IpAddressEdit2;
        public NationalInstruments.UI.WindowsForms.NumericEdit IpAddressEdit1;
        protected Label labelDot2;
        protected Label labelDot1;

        /// <summary>
        /// Each InitializeThreads call creates a new thread here and overwrites the reference to
        /// the previous one.
        /// </summary>
        private Thread HeartbeatThread;

        #region CONSTRUCTORS
        /// <summary>
        /// This constructor creates the controls without a controller. The Load handler returns
        /// early only when DesignerActive is true.
        /// </summary>
        public VALBEZALoopUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controller is stored before InitializeComponent runs, so later handlers can see it.
        /// The SettingValues guard still keeps the designer's initial values from being sent.
        /// </summary>
        public VALBEZALoopUI(VALBEZALoopController loop)
        {
            this.loop = loop;
            // SettingValues is raised around InitializeComponent because the designer assigns
            // Value to each address box, and AfterChangeValue is already wired at that point. The
            // default constructor leaves loop null, and the handlers return early on null for the
            // same reason.
            SettingValues = true;
            // Layout stays suspended until the window's own constructor resumes it, after its
            // designer part (the A500's) has set its controls: Mono scales the form for the font
            // at each InitializeComponent's end, so the base's panels would be scaled twice.
            SuspendLayout();
            InitializeComponent();
            // From here on, user edits to the address and serial number reach the device.
            SettingValues = false;
        } 
        #endregion

        #region HookUp Events
        /// <summary>
        /// The subscriptions are made before the base class's own hookup runs. Both set-command
        /// replies share loop_ConfigChanged, so success for either kind of command leads to the
        /// same configuration read.
        /// </summary>
        override protected void HookUpEvents()
        {

            // Every subscription made here has a matching removal in UnhookEvents, and the two
            // lists must stay paired. Otherwise the controller keeps this form alive and calls
            // into it after it has closed.
            loop.ConfigurationIn += new VALBEZALoopController.ConfigurationInDelegate(loop_ConfigurationIn);
            loop.SetIpAddressIn += new PSIElement.CommandReceived(loop_ConfigChanged);
            loop.SetSerialNumberIn += new PSIElement.CommandReceived(loop_ConfigChanged);

            loop.DeviceError += new Action<VALBEZALoopInMessage, string>(HandleDeviceError);
            loop.DownloadTimeoutError += new Action<string>(ErrorDialog);

            loop.MessagePendingToggled += new Action<bool>(MessagePending);
            loop.ConnectedToggled += new Action<bool>(Connected);
            loop.TimeoutErrorEvent += new Action<bool>(TimeoutError);
            loop.ChecksumErrorEvent += new Action<bool>(ChecksumError);
            loop.TagErrorEvent += new Action<bool>(TagError);
            
            loop.MessageSuccessEvent += new PSIElement.MessageSuccessDelegate(MessageSuccess);
            
            loop.AcquisitionStarted += new PSIElement.AcquisitionStatusChangeDelegate(InitializeThreads);
            loop.AcquisitionStopped += new PSIElement.AcquisitionStatusChangeDelegate(Shutdown);
            loop.LoopStateChanged += new VALBEZALoopController.LoopStateDelegate(UpdateState);
            loop.LoopPropertiesChanged += new VALBEZALoopController.LoopPropertiesDelegate(UpdateProperties);

            base.HookUpEvents();
        }
        #endregion
        #region Unhook Events
        /// <summary>
        /// Removing with freshly created delegates works because delegate equality compares the
        /// target object and the method. Each line must name the same handler as its counterpart in
        /// HookUpEvents.
        /// </summary>
        override protected void UnhookEvents()
        {
            loop.ConfigurationIn -= new VALBEZALoopController.ConfigurationInDelegate(loop_ConfigurationIn);
            loop.SetIpAddressIn -= new PSIElement.CommandReceived(loop_ConfigChanged);
            loop.SetSerialNumberIn -= new PSIElement.CommandReceived(loop_ConfigChanged);

            loop.DeviceError -= new Action<VALBEZALoopInMessage, string>(HandleDeviceError);
            loop.DownloadTimeoutError -= new Action<string>(ErrorDialog);

            loop.MessagePendingToggled -= new Action<bool>(MessagePending);
            loop.ConnectedToggled -= new Action<bool>(Connected);
            loop.TimeoutErrorEvent -= new Action<bool>(TimeoutError);
            loop.ChecksumErrorEvent -= new Action<bool>(ChecksumError);
            loop.TagErrorEvent -= new Action<bool>(TagError);

            loop.MessageSuccessEvent -= new PSIElement.MessageSuccessDelegate(MessageSuccess);
            
            loop.AcquisitionStarted -= new PSIElement.AcquisitionStatusChangeDelegate(InitializeThreads);
            loop.AcquisitionStopped -= new PSIElement.AcquisitionStatusChangeDelegate(Shutdown);
            loop.LoopStateChanged -= new VALBEZALoopController.LoopStateDelegate(UpdateState);
            loop.LoopPropertiesChanged -= new VALBEZALoopController.LoopPropertiesDelegate(UpdateProperties);
            base.UnhookEvents();
        }
        #endregion
        #region Error Dialog
        /// <summary>
        /// The message box is posted to the UI thread with this form as its owner. It is wired to
        /// the controller's download timeout event.
        /// </summary>
        protected virtual void ErrorDialog(string message)
        {
            BeginInvokeSafe(delegate()
            {
                MessageBox.Show(this, message, "Error");
            });
        }
        #endregion

        #region Connect State Changed
        /// <summary>
        /// Message received saying that the configuration was changed
        /// </summary>
        private void loop_ConfigChanged(VALBEZABoard.ErrorCodes errorCode)
        {
            // Any code other than NoError is ignored here, and no message reaches the user from
            // this path.
            if (errorCode == VALBEZABoard.ErrorCodes.NoError)
            {
                // A set command that succeeded is followed by a configuration read, so the screen
                // shows what the device actually accepted. Failed commands leave the boxes as they
                // are.
                loop.GetConfiguration(PSIMessageConcurrency.Asynchronous, PSIMessagePriority.High);

            }
        }

        #endregion
        #region Doorbell Config In
        /// <summary>
        /// configuration came in
        /// </summary>
        /// <param name="error"></param>
        /// <param name="configuration"></param>
        protected virtual void loop_ConfigurationIn(VALBEZABoard.ErrorCodes error, VALBEZALoopController.DeviceConfiguration configuration)
        {
            // A failed configuration read is dropped, and the boxes keep their current contents.
            if (error == VALBEZABoard.ErrorCodes.NoError)
            {
                BeginInvokeSafe(delegate()
                {
                    // SettingValues stays true while the boxes are filled so that their change
                    // events do not send the values just received straight back to the device as a
                    // new set command.
                    SettingValues = true;
                    // This mapping mirrors the byte order used by IpAddressEdit1_AfterChangeValue:
                    // ip[3] fills the first box and ip[1] the third. ip[0] is not shown.
                    IpAddressEdit1.Value = configuration.ip[3];
                    IpAddressEdit2.Value = configuration.ip[2];
                    IpAddressEdit3.Value = configuration.ip[1];
                    // The serial number bytes are decoded as ASCII, one character per byte. Bytes
                    // above 127 become question marks.
                    SerialNumberTextBox.Text = new ASCIIEncoding().GetString(configuration.serialNumber);
                    SettingValues = false;
                }
                );
            }
        }
        #endregion

        #region InitializeThreads
        /// <summary>
        /// This runs when the AcquisitionStarted event fires, and from the Load handler when the
        /// loop is already active. The base class's thread setup runs before the heartbeat thread
        /// starts.
        /// </summary>
        override public void InitializeThreads()
        {
            base.InitializeThreads();
            HeartbeatThread = new Thread(HeartbeatLoop);
            // The flag is set before Start so the new thread does not see a false value left
            // behind by an earlier Shutdown and exit at once.
            heartbeat = true;
            HeartbeatThread.Start();
            // Configuration is requested once acquisition starts, so the address and serial number
            // boxes show the device's own values.
            loop.GetConfiguration(PSIMessageConcurrency.Asynchronous, PSIMessagePriority.High);
        }
        #endregion
        #region Shutdown
        /// <summary>
        /// The flag is cleared before the base shutdown runs. The heartbeat thread checks it once
        /// every 500 ms.
        /// </summary>
        public override void Shutdown()
        {
            // Shutdown only clears the flag and does not join the thread, so one more heartbeat
            // may be sent after this returns.
            heartbeat = false;
            base.Shutdown();
        }
        #endregion
        #region Heartbeat
        /// <summary>
        /// InitializeThreads and Shutdown write this flag on their own threads, and the heartbeat
        /// thread reads it on every pass of its loop.
        /// </summary>
        bool heartbeat = true;

        /// <summary>
        /// Entry point of HeartbeatThread. It returns either when the board count is not zero or
        /// when heartbeat becomes false.
        /// </summary>
        private void HeartbeatLoop()
        {
            // The controller is copied into a local before the loop, so the heartbeat keeps using
            // the same controller even if the field is later reassigned.
            VALBEZALoopController thisloop = loop;
            // The heartbeat runs only when the controller has no boards. With any board present
            // the thread ends at once without sending anything.
            if (loop.VALBEZABoardCollection.Count == 0)
            {
                while (heartbeat)
                {
                    // The copied controller is used here, while the board count above is read from
                    // the field.
                    thisloop.LoopHeartbeat();
                    // With a 500 ms sleep the heartbeat goes out about twice a second. Clearing
                    // heartbeat stops it within one sleep period.
                    System.Threading.Thread.Sleep(500);
                }
            }     
        }
 
        #endregion
        #region Update Properties UI
        /// <summary>
        /// Update the UI with new information
        /// </summary>
        private void UpdateProperties(VALBEZALoopController.LoopControllerProperties props)
        {
            // Called from the Load handler, and from the controller's thread when it reads its connect reply as it starts.
            BeginInvokeSafe(delegate()
            {
                // The four version strings replace the designer placeholder "1.0" on the
                // Properties panel.
                DeviceVersionLabel.Text = props.versionPSI;
                FPGAVersionLabel.Text = props.versionFPGA;
                HardwareVersionLabel.Text = props.versionHardware;
                CommVersionLabel.Text = props.versionComm;
            }
            );
        }
        /// <summary>
        /// LoopStateChanged is routed here. The body is empty, so a state change has no effect in
        /// this class unless a subclass overrides the method.
        /// </summary>
        protected virtual void UpdateState( byte state)
        {
        }

        #endregion

        #region Message Generic

        /// <summary>
        /// The Pending lamp shows a pale yellow when on and gray when off, following
        /// MessagePendingToggled.
        /// </summary>
        protected virtual void MessagePending(bool pending)
        {
            BeginInvokeSafe(delegate()
            {
                PendingLED.Value = pending;
            }
            );
        }
        /// <summary>
        /// Error handlers call this from inside their own UI-thread delegates, so the lamp update
        /// goes through BeginInvokeSafe a second time.
        /// </summary>
        protected virtual void Connected(bool connected)
        {
            BeginInvokeSafe(delegate()
            {
                ConnectedLED.Value = connected;
            }
            );
        }
        #endregion

        #region Message Received
        /// <summary>
        /// Runs on each MessageSuccessEvent. It turns the bar back to blue after a timeout has made
        /// it red, then advances the bar and counts the message.
        /// </summary>
        protected virtual void MessageSuccess()
        {
            // When called from another thread, this method re-posts itself to the UI thread, and
            // the counter and bar are then touched only there.
            if (InvokeRequiredEx == true)
            {
                BeginInvokeSafe((MethodInvoker)this.MessageSuccess);
            }
            else
            {
                CommsBarActive(true);
                CommunicationBar.Oscillate(1);
                // Every outcome counts toward Messages Sent: a success here, and a timeout, tag
                // error or checksum error in their own handlers. The sent count is therefore the
                // total of all attempts, not only the successful ones.
                MessagesSentCounter.Value += 1;
            }
        }
        #endregion

        #region Timeout Message
        /// <summary>
        /// This is the only error handler that checks IsDisposed before posting. It is also the
        /// only one that turns the bar red.
        /// </summary>
        protected virtual void TimeoutError(bool error)
        {
            if (!IsDisposed)
            {
                BeginInvokeSafe(delegate()
                {
                    // The Error lamp is shared: timeout, tag and checksum events all write to
                    // TimeoutErrorLED, so the last event to arrive decides its state.
                    TimeoutErrorLED.Value = error;
                    if (error == true)
                    {
                        CommsBarActive(false);
                        // One timeout adds 1 to Timeouts and 1 to Messages Sent. For example,
                        // three successes and one timeout show Messages Sent 4 and Timeouts 1.
                        TimeoutErrorCounter.Value += 1;
                        MessagesSentCounter.Value += 1;
                        // Timeout and tag errors also turn the Connected lamp off. Checksum errors
                        // do not.
                        Connected(false);
                    }
                });
            }
        }
        #endregion
        #region Tag Error
        /// <summary>
        /// A tag error counts in Tag Errors and in Messages Sent, and turns the Connected lamp off,
        /// but leaves the bar's colour as it is.
        /// </summary>
        protected virtual void TagError(bool error)
        {
            BeginInvokeSafe(delegate()
            {
                TimeoutErrorLED.Value = error;
                if (error == true)
                {
                    TagErrorCounter.Value += 1;
                    MessagesSentCounter.Value += 1;
                    Connected(false);
                }
            }
            );
        }
        #endregion
        #region Checksum Error
        /// <summary>
        /// A checksum error counts in Checksum Errors and in Messages Sent. It does not change the
        /// Connected lamp or the bar.
        /// </summary>
        protected virtual void ChecksumError(bool error)
        {
            BeginInvokeSafe(delegate()
            {
                TimeoutErrorLED.Value = error;
                if (error == true)
                {
                    ChecksumErrorCounter.Value += 1;
                    MessagesSentCounter.Value += 1;
                }
            }
            );
        }
        #endregion

        #region Form Specific Utilities
        /// <summary>
        /// Set the content of the error Label
        /// </summary>
        /// <param name="error">error string</param>
        protected void SetErrorLabel(string error)
        {
            // The label update is posted so that callers on any thread can use this method.
            BeginInvokeSafe(delegate()
            {
                ErrorLabel.Text = error;
            }
            );

        }

        /// <summary>
        /// Handle an error generated by the device.  
        /// It generates a reasonable string with the device error and queues it for display
        /// </summary>
        protected void HandleDeviceError(VALBEZALoopInMessage message, string time)
        {
            // The text has the form "Last Error (time) :  command code message", with the error
            // code in its enum name form.
            string deviceError = "Last Error (" + time + ") :  " + message.CommandString + " " + message.ErrorCode.ToString() + " " + message.ErrorMessage;
            SetErrorLabel(deviceError);
            // Every device error updates the label. Only errors that are not background messages
            // also open a dialog box.
            if (!message.BackgroundMessage)
            {
                // The dialog is shown on the thread that raised DeviceError, with no owner window,
                // and it is not posted through BeginInvokeSafe.
                MessageBox.Show("Error:  " + message.CommandString + " " + message.ErrorCode.ToString() + " " + message.ErrorMessage, "Board Error");
            }
        }

        /// <summary>
        /// When active is true the bar is light blue, the designer colour; when false it is red.
        /// MessageSuccess passes true, and TimeoutError passes false.
        /// </summary>
        private void CommsBarActive(bool active)
        {
            BeginInvokeSafe(delegate()
            {
                CommunicationBar.BarColor = (active == true) ? Color.LightBlue : Color.Red;
            }
            );
        }
        #endregion

        #region ShowUI
        /// <summary>
        /// The window's name comes from the controller, so this needs loop to be set.
        /// </summary>
        protected override string UIName { get { return loop.Name; } }
        /// <summary>
        /// Only the four counters are cleared. The lamps, the bar colour and the error label keep
        /// their state.
        /// </summary>
        private void ResetCountersButton_Click(object sender, EventArgs e)
        {
            MessagesSentCounter.Value = 0;
            ChecksumErrorCounter.Value = 0;
            TagErrorCounter.Value = 0;
            TimeoutErrorCounter.Value = 0;
        }


        protected virtual void IpAddressEdit1_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // Returning here skips both designer-time and program-set values, as well as the case
            // with no controller.
            if (SettingValues == true || loop == null)
            {
                return;
            }
            // The address goes out with the last three octets reversed: the first edit box becomes
            // index 3, the third becomes index 1, and index 0 is always sent as 0. For example,
            // boxes 192 . 168 . 100 give { 0, 100, 168, 192 }. loop_ConfigurationIn reads ip[3],
            // ip[2] and ip[1] back into the same boxes, so both places must change together.
            loop.SetIpAddress(new byte[] { 0, (byte)IpAddressEdit3.Value, (byte)IpAddressEdit2.Value, (byte)IpAddressEdit1.Value }, PSIMessageConcurrency.Synchronous, PSIMessagePriority.Low);
        }

        /// <summary>
        /// Raised by the length-checked box when the user changes the serial number, with valid
        /// reporting whether the length check passed.
        /// </summary>
        private void SerialNumberTextBox_UserChangeEvent(bool valid)
        {
            if (SettingValues == true || loop == null)
            {
                return;
            }
            // A length-checked value is sent as ASCII bytes. An invalid value brings up the error
            // and then asks for the configuration again, so the box goes back to what the device
            // holds.
            if (valid)
            {
                loop.SetSerialNumber(new ASCIIEncoding().GetBytes(SerialNumberTextBox.Text), PSIMessageConcurrency.Synchronous, PSIMessagePriority.Low);
            }
            else
            {
                // The length 10 in the message matches the Length set on SerialNumberTextBox.
                valbezaForm.displayException(new valbezaException("Serial number must be a string of length 10"));
                // The configuration read puts the device's own serial number back in place of the
                // rejected text.
                loop.GetConfiguration(PSIMessageConcurrency.Asynchronous, PSIMessagePriority.High);
            }

        }
        #endregion

        /// <summary>
        /// The only page this class adds is captioned "Loop Properties". On that page alone, a
        /// click sends no configuration read.
        /// </summary>
        protected virtual void PagesTabControl_Click(object sender, EventArgs e)
        {
            // This assigns the form's own TabIndex from the selected page index.
            this.TabIndex = PagesTabControl.SelectedIndex;
            // Tabs are matched by their caption text. Only a tab captioned "Setup" triggers a
            // configuration read, so renaming a tab changes this behaviour.
            switch (PagesTabControl.SelectedTab.Text)
            {
                case "Setup":
                    loop.GetConfiguration(PSIMessageConcurrency.Asynchronous, PSIMessagePriority.High);
                    break;
            }
        }

        /// <summary>
        /// Fills the version labels as soon as the form loads, before any properties event arrives.
        /// </summary>
        private void VALBEZALoopUI_Load(object sender, EventArgs e)
        {
            // In the designer there is no controller, so the loop is not touched there.
            if (DesignerActive == true)
                return;

            UpdateProperties(loop.properties);
            // If the loop is already running when the form opens, the heartbeat and configuration
            // read are started here, because the AcquisitionStarted event has already fired.
            if (loop.IsActive() == true)
            {
                // Without this call, a loop that was started before the form opened would have no
                // heartbeat and no configuration read.
                InitializeThreads();
            }

        }
    }
}
