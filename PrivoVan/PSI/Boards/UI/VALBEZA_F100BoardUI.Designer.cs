using System.ComponentModel;
using System.Windows.Forms;

using PrivoVan.Screen_Controls;
using PrivoVan.UI.WindowsForms;

using System;
using System.Drawing;

namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_F100BoardUI : VALBEZA_FBoardUI
	{
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALBEZA_F100BoardUI));
            this.MainPage = new System.Windows.Forms.TabPage();
            this.Current1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.MeasuringLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label1161 = new System.Windows.Forms.Label();
            this.InitiateButton = new System.Windows.Forms.Button();
            this.AbortButton = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.TestLabel1 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.ExternalBias = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label1140 = new System.Windows.Forms.Label();
            this.ExternalBiasReadback = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ScalingSelectCombo = new System.Windows.Forms.ComboBox();
            this.groupBox211 = new System.Windows.Forms.GroupBox();
            this.AveragingSelectCombo = new System.Windows.Forms.ComboBox();
            this.ResetAverageButton = new System.Windows.Forms.Button();
            this.DataDisplayGroupBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1135 = new System.Windows.Forms.Label();
            this.TriggerCount = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ClearZeroButton = new System.Windows.Forms.Button();
            this.ZeroedLED = new NationalInstruments.UI.WindowsForms.Led();
            this.ZeroButton = new System.Windows.Forms.Button();
            this.groupBox116 = new System.Windows.Forms.GroupBox();
            this.TriggerSourceCombo = new System.Windows.Forms.ComboBox();
            this.ExternalBiasGroup = new System.Windows.Forms.GroupBox();
            this.label112 = new System.Windows.Forms.Label();
            this.ExternalBiasMaxLabel = new System.Windows.Forms.Label();
            this.label1151 = new System.Windows.Forms.Label();
            this.ExternalBiasMax = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.TriggeringLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label1112 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.label118 = new System.Windows.Forms.Label();
            this.TrimOffset = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.PeriodCombo = new PrivoVan.Screen_Controls.valbezaCombo();
            this.label1141 = new System.Windows.Forms.Label();
            this.label1116 = new System.Windows.Forms.Label();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.label1115 = new System.Windows.Forms.Label();
            this.RangeText = new System.Windows.Forms.Label();
            this.label1165 = new System.Windows.Forms.Label();
            this.RangePga = new System.Windows.Forms.Label();
            this.label1114 = new System.Windows.Forms.Label();
            this.label1113 = new System.Windows.Forms.Label();
            this.RangeResistor = new System.Windows.Forms.Label();
            this.RangeCombo = new PrivoVan.Screen_Controls.valbezaCombo();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.label1118 = new System.Windows.Forms.Label();
            this.ChargeRateMonitor = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2114 = new System.Windows.Forms.GroupBox();
            this.FallingEdgeRadioButton = new System.Windows.Forms.RadioButton();
            this.RisingEdgeRadioButton = new System.Windows.Forms.RadioButton();
            this.label111144 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.TriggerPointsInfiniteButton = new System.Windows.Forms.Button();
            this.TriggerPointsInput = new PrivoVan.Screen_Controls.InfiniteUINT32Input();
            this.CalibrationRecallButton = new System.Windows.Forms.Button();
            this.CalibrationSaveButton = new System.Windows.Forms.Button();
            this.Cal0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.CalibrateButton = new System.Windows.Forms.Button();
            this.CalCurrentLED = new NationalInstruments.UI.WindowsForms.Led();
            this.CalCurrentSwitch = new NationalInstruments.UI.WindowsForms.Switch();
            this.panel5 = new System.Windows.Forms.Panel();
            this.CalibrationClearButton = new System.Windows.Forms.Button();
            this.label1158 = new System.Windows.Forms.Label();
            this.CalOffsetGroup = new System.Windows.Forms.GroupBox();
            this.Cal15 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led118 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal14 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led119 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal13 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led1110 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal12 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led1111 = new NationalInstruments.UI.WindowsForms.Led();
            this.led1113 = new NationalInstruments.UI.WindowsForms.Led();
            this.led1115 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal11 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led1112 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal10 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Cal9 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led1114 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal8 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Cal7 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led117 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal6 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led116 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal5 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led115 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led114 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led113 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led112 = new NationalInstruments.UI.WindowsForms.Led();
            this.Cal1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.led111 = new NationalInstruments.UI.WindowsForms.Led();
            this.led110 = new NationalInstruments.UI.WindowsForms.Led();
            this.groupBox2113 = new System.Windows.Forms.GroupBox();
            this.InternalCalSourceRadioButton = new System.Windows.Forms.RadioButton();
            this.ExternalCalSourceRadioButton = new System.Windows.Forms.RadioButton();
            this.CalGainGroup = new System.Windows.Forms.GroupBox();
            this.GainCal = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.GainLed = new NationalInstruments.UI.WindowsForms.Led();
            this.label1129 = new System.Windows.Forms.Label();
            this.groupBox2115 = new System.Windows.Forms.GroupBox();
            this.GatedLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label1154 = new System.Windows.Forms.Label();
            this.groupBox33 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ActuatorBLED = new NationalInstruments.UI.WindowsForms.Led();
            this.ActuatorALED = new NationalInstruments.UI.WindowsForms.Led();
            this.RelayActuatedLED = new NationalInstruments.UI.WindowsForms.Led();
            this.RelayActuatedSwitch = new NationalInstruments.UI.WindowsForms.Switch();
            this.label115 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.groupBox2110 = new System.Windows.Forms.GroupBox();
            this.RangeIndexLabel = new System.Windows.Forms.Label();
            this.label1110 = new System.Windows.Forms.Label();
            this.RangeReadback = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Scope = new PrivoVan.UI.WindowsForms.valbezaScope();
            this.MessageTrigger = new System.Windows.Forms.Button();
            this.valbeZa_F100BoardTester1 = new PrivoVan.PSI.Boards.Test.VALBEZA_F100BoardTester();
            this.label1119 = new System.Windows.Forms.Label();
            this.AvailableM10Combo = new System.Windows.Forms.ComboBox();
            this.CombineBox = new System.Windows.Forms.GroupBox();
            this.CombineLED = new NationalInstruments.UI.WindowsForms.Led();
            this.Combine = new NationalInstruments.UI.WindowsForms.Switch();
            this.label117 = new System.Windows.Forms.Label();
            this.EnhancedMode = new System.Windows.Forms.Panel();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.label1121 = new System.Windows.Forms.Label();
            this.label1120 = new System.Windows.Forms.Label();
            this.BeamDetectTimeDown = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.BeamDetectTimeUp = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.label1117 = new System.Windows.Forms.Label();
            this.BeamDetectLevel = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.rightLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel55 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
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
            ((System.ComponentModel.ISupportInitialize)(this.Current1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).BeginInit();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExternalBias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExternalBiasReadback)).BeginInit();
            this.groupBox211.SuspendLayout();
            this.DataDisplayGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TriggerCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZeroedLED)).BeginInit();
            this.groupBox116.SuspendLayout();
            this.ExternalBiasGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExternalBiasMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrimOffset)).BeginInit();
            this.groupBox19.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.groupBox18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChargeRateMonitor)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBox2114.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cal0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalCurrentLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalCurrentSwitch)).BeginInit();
            this.panel5.SuspendLayout();
            this.CalOffsetGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cal15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led118)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led119)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1110)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1111)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1113)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1115)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1112)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1114)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led117)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led116)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led115)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led114)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led113)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led112)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led111)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led110)).BeginInit();
            this.groupBox2113.SuspendLayout();
            this.CalGainGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GainCal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GainLed)).BeginInit();
            this.groupBox2115.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GatedLED)).BeginInit();
            this.groupBox33.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActuatorBLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActuatorALED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RelayActuatedLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RelayActuatedSwitch)).BeginInit();
            this.groupBox2110.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RangeReadback)).BeginInit();
            this.CombineBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CombineLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Combine)).BeginInit();
            this.EnhancedMode.SuspendLayout();
            this.groupBox22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BeamDetectTimeDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BeamDetectTimeUp)).BeginInit();
            this.groupBox21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BeamDetectLevel)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.rightLayoutPanel.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel55.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // PagesTabControl
            // 
            this.PagesTabControl.Size = new System.Drawing.Size(878, 502);
            this.PagesTabControl.Text = "";
            // 
            // DeviceLabel
            // 
            this.DeviceLabel.Size = new System.Drawing.Size(310, 31);
            this.DeviceLabel.Text = "F100 Faraday Controller";
            // 
            // MainTabPage
            // 
            this.MainTabPage.Controls.Add(this.tableLayoutPanel3);
            this.MainTabPage.ForeColor = System.Drawing.Color.Black;
            this.MainTabPage.Size = new System.Drawing.Size(870, 466);
            // 
            // DiagnosticTabPage
            // 
            this.DiagnosticTabPage.Controls.Add(this.EnhancedMode);
            this.DiagnosticTabPage.Controls.Add(this.panel5);
            this.DiagnosticTabPage.Controls.Add(this.panel3);
            this.DiagnosticTabPage.Controls.Add(this.panel2);
            this.DiagnosticTabPage.Location = new System.Drawing.Point(4, 32);
            this.DiagnosticTabPage.Size = new System.Drawing.Size(870, 466);
            // 
            // DevicePage
            // 
            this.DevicePage.Location = new System.Drawing.Point(4, 32);
            this.DevicePage.Size = new System.Drawing.Size(870, 466);
            // 
            // FactoryTab
            // 
            this.FactoryTab.Size = new System.Drawing.Size(870, 466);
            // 
            // TestTab
            // 
            this.TestTab.Controls.Add(this.tableLayoutPanel6);
            this.TestTab.Location = new System.Drawing.Point(4, 32);
            this.TestTab.Size = new System.Drawing.Size(870, 466);
            // 
            // MainPage
            // 
            this.MainPage.BackColor = System.Drawing.SystemColors.Control;
            this.MainPage.Location = new System.Drawing.Point(4, 25);
            this.MainPage.Name = "MainPage";
            this.MainPage.Size = new System.Drawing.Size(832, 435);
            this.MainPage.TabIndex = 0;
            this.MainPage.Text = "Main";
            // 
            // Current1
            // 
            this.Current1.BackColor = System.Drawing.Color.Black;
            this.Current1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Current1.ForeColor = System.Drawing.Color.Lime;
            this.Current1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.Current1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Current1.Location = new System.Drawing.Point(42, 47);
            this.Current1.Name = "Current1";
            this.Current1.Size = new System.Drawing.Size(128, 29);
            this.Current1.TabIndex = 19;
            this.Current1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // MeasuringLED
            // 
            this.MeasuringLED.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.MeasuringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.MeasuringLED.Location = new System.Drawing.Point(0, 0);
            this.MeasuringLED.Margin = new System.Windows.Forms.Padding(0);
            this.MeasuringLED.Name = "MeasuringLED";
            this.MeasuringLED.Size = new System.Drawing.Size(24, 24);
            this.MeasuringLED.TabIndex = 25;
            // 
            // label1161
            // 
            this.label1161.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1161.AutoSize = true;
            this.tableLayoutPanel55.SetColumnSpan(this.label1161, 2);
            this.label1161.Location = new System.Drawing.Point(24, 4);
            this.label1161.Margin = new System.Windows.Forms.Padding(0);
            this.label1161.Name = "label1161";
            this.label1161.Size = new System.Drawing.Size(68, 16);
            this.label1161.TabIndex = 38;
            this.label1161.Text = "Measuring";
            this.label1161.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InitiateButton
            // 
            this.InitiateButton.BackColor = System.Drawing.SystemColors.Control;
            this.InitiateButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.InitiateButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InitiateButton.Location = new System.Drawing.Point(3, 3);
            this.InitiateButton.Name = "InitiateButton";
            this.InitiateButton.Size = new System.Drawing.Size(72, 24);
            this.InitiateButton.TabIndex = 11;
            this.InitiateButton.Text = "Initiate";
            this.InitiateButton.UseVisualStyleBackColor = false;
            this.InitiateButton.Click += new System.EventHandler(this.InitiateButton_Click);
            // 
            // AbortButton
            // 
            this.AbortButton.BackColor = System.Drawing.SystemColors.Control;
            this.AbortButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AbortButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AbortButton.Location = new System.Drawing.Point(3, 33);
            this.AbortButton.Name = "AbortButton";
            this.AbortButton.Size = new System.Drawing.Size(72, 24);
            this.AbortButton.TabIndex = 12;
            this.AbortButton.Text = "Abort";
            this.AbortButton.UseVisualStyleBackColor = false;
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(0, 0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(104, 24);
            this.checkBox1.TabIndex = 0;
            // 
            // panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Location = new System.Drawing.Point(168, 8);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(152, 216);
            this.panel10.TabIndex = 1;
            // 
            // panel11
            // 
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Location = new System.Drawing.Point(176, 8);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(152, 216);
            this.panel11.TabIndex = 1;
            // 
            // TestLabel1
            // 
            this.TestLabel1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TestLabel1.Location = new System.Drawing.Point(0, 0);
            this.TestLabel1.Name = "TestLabel1";
            this.TestLabel1.Size = new System.Drawing.Size(128, 23);
            this.TestLabel1.TabIndex = 1;
            this.TestLabel1.Text = "Device Status";
            // 
            // panel12
            // 
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Controls.Add(this.TestLabel1);
            this.panel12.Location = new System.Drawing.Point(168, 8);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(152, 216);
            this.panel12.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(360, 88);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            // 
            // ExternalBias
            // 
            this.ExternalBias.BackColor = System.Drawing.Color.White;
            this.ExternalBias.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalBias.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ExternalBias.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.ExternalBias.Location = new System.Drawing.Point(8, 120);
            this.ExternalBias.Name = "ExternalBias";
            this.ExternalBias.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.ExternalBias.Size = new System.Drawing.Size(88, 26);
            this.ExternalBias.TabIndex = 37;
            this.ExternalBias.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ExternalBias.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternalBias_AfterChangeValue);
            this.ExternalBias.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
            // 
            // label1140
            // 
            this.label1140.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1140.Location = new System.Drawing.Point(96, 152);
            this.label1140.Name = "label1140";
            this.label1140.Size = new System.Drawing.Size(24, 14);
            this.label1140.TabIndex = 12;
            this.label1140.Text = "V";
            this.label1140.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ExternalBiasReadback
            // 
            this.ExternalBiasReadback.BackColor = System.Drawing.Color.Black;
            this.ExternalBiasReadback.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalBiasReadback.ForeColor = System.Drawing.Color.Lime;
            this.ExternalBiasReadback.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ExternalBiasReadback.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.ExternalBiasReadback.Location = new System.Drawing.Point(8, 144);
            this.ExternalBiasReadback.Name = "ExternalBiasReadback";
            this.ExternalBiasReadback.Size = new System.Drawing.Size(88, 26);
            this.ExternalBiasReadback.TabIndex = 38;
            this.ExternalBiasReadback.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ScalingSelectCombo
            // 
            this.ScalingSelectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ScalingSelectCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalingSelectCombo.Items.AddRange(new object[] {
            "pA",
            "nA",
            "uA",
            "mA",
            "A"});
            this.ScalingSelectCombo.Location = new System.Drawing.Point(98, 15);
            this.ScalingSelectCombo.Name = "ScalingSelectCombo";
            this.ScalingSelectCombo.Size = new System.Drawing.Size(72, 27);
            this.ScalingSelectCombo.TabIndex = 14;
            this.ScalingSelectCombo.SelectedIndexChanged += new System.EventHandler(this.ScalingSelectCombo_SelectedIndexChanged);
            // 
            // groupBox211
            // 
            this.groupBox211.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox211.Controls.Add(this.AveragingSelectCombo);
            this.groupBox211.Controls.Add(this.ResetAverageButton);
            this.groupBox211.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox211.Location = new System.Drawing.Point(0, 227);
            this.groupBox211.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox211.Name = "groupBox211";
            this.groupBox211.Size = new System.Drawing.Size(200, 56);
            this.groupBox211.TabIndex = 8;
            this.groupBox211.TabStop = false;
            this.groupBox211.Text = "Averaging";
            // 
            // AveragingSelectCombo
            // 
            this.AveragingSelectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AveragingSelectCombo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AveragingSelectCombo.Items.AddRange(new object[] {
            "1x",
            "10x",
            "100x",
            "1000x"});
            this.AveragingSelectCombo.Location = new System.Drawing.Point(80, 24);
            this.AveragingSelectCombo.Name = "AveragingSelectCombo";
            this.AveragingSelectCombo.Size = new System.Drawing.Size(112, 23);
            this.AveragingSelectCombo.TabIndex = 27;
            this.AveragingSelectCombo.SelectedIndexChanged += new System.EventHandler(this.AveragingSelectCombo_SelectedIndexChanged);
            // 
            // ResetAverageButton
            // 
            this.ResetAverageButton.BackColor = System.Drawing.SystemColors.Control;
            this.ResetAverageButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ResetAverageButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetAverageButton.Location = new System.Drawing.Point(8, 24);
            this.ResetAverageButton.Name = "ResetAverageButton";
            this.ResetAverageButton.Size = new System.Drawing.Size(64, 24);
            this.ResetAverageButton.TabIndex = 26;
            this.ResetAverageButton.Text = "Reset";
            this.ResetAverageButton.UseVisualStyleBackColor = false;
            this.ResetAverageButton.Click += new System.EventHandler(this.ResetAverageButton_Click);
            // 
            // DataDisplayGroupBox
            // 
            this.DataDisplayGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DataDisplayGroupBox.Controls.Add(this.label2);
            this.DataDisplayGroupBox.Controls.Add(this.pictureBox1);
            this.DataDisplayGroupBox.Controls.Add(this.label1135);
            this.DataDisplayGroupBox.Controls.Add(this.TriggerCount);
            this.DataDisplayGroupBox.Controls.Add(this.Current1);
            this.DataDisplayGroupBox.Controls.Add(this.ScalingSelectCombo);
            this.DataDisplayGroupBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataDisplayGroupBox.Location = new System.Drawing.Point(0, 72);
            this.DataDisplayGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.DataDisplayGroupBox.Name = "DataDisplayGroupBox";
            this.DataDisplayGroupBox.Size = new System.Drawing.Size(200, 110);
            this.DataDisplayGroupBox.TabIndex = 7;
            this.DataDisplayGroupBox.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 19);
            this.label2.TabIndex = 98;
            this.label2.Text = "Current";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.SlateBlue;
            this.pictureBox1.Location = new System.Drawing.Point(14, 50);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 24);
            this.pictureBox1.TabIndex = 97;
            this.pictureBox1.TabStop = false;
            // 
            // label1135
            // 
            this.label1135.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1135.Location = new System.Drawing.Point(34, 81);
            this.label1135.Name = "label1135";
            this.label1135.Size = new System.Drawing.Size(55, 22);
            this.label1135.TabIndex = 96;
            this.label1135.Text = "Triggers";
            this.label1135.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TriggerCount
            // 
            this.TriggerCount.BackColor = System.Drawing.Color.Silver;
            this.TriggerCount.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerCount.ForeColor = System.Drawing.Color.Black;
            this.TriggerCount.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.TriggerCount.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.TriggerCount.Location = new System.Drawing.Point(94, 82);
            this.TriggerCount.Name = "TriggerCount";
            this.TriggerCount.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.TriggerCount.Size = new System.Drawing.Size(75, 21);
            this.TriggerCount.TabIndex = 95;
            this.TriggerCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ClearZeroButton
            // 
            this.ClearZeroButton.BackColor = System.Drawing.SystemColors.Control;
            this.ClearZeroButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ClearZeroButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClearZeroButton.Location = new System.Drawing.Point(88, 22);
            this.ClearZeroButton.Name = "ClearZeroButton";
            this.ClearZeroButton.Size = new System.Drawing.Size(64, 24);
            this.ClearZeroButton.TabIndex = 25;
            this.ClearZeroButton.Text = "Clear";
            this.ClearZeroButton.UseVisualStyleBackColor = false;
            this.ClearZeroButton.Click += new System.EventHandler(this.ClearZeroButton_Click);
            // 
            // ZeroedLED
            // 
            this.ZeroedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ZeroedLED.Location = new System.Drawing.Point(160, 22);
            this.ZeroedLED.Name = "ZeroedLED";
            this.ZeroedLED.Size = new System.Drawing.Size(24, 24);
            this.ZeroedLED.TabIndex = 64;
            // 
            // ZeroButton
            // 
            this.ZeroButton.BackColor = System.Drawing.SystemColors.Control;
            this.ZeroButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ZeroButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ZeroButton.Location = new System.Drawing.Point(24, 22);
            this.ZeroButton.Name = "ZeroButton";
            this.ZeroButton.Size = new System.Drawing.Size(64, 24);
            this.ZeroButton.TabIndex = 24;
            this.ZeroButton.Text = "Set";
            this.ZeroButton.UseVisualStyleBackColor = false;
            this.ZeroButton.Click += new System.EventHandler(this.ZeroButton_Click);
            // 
            // groupBox116
            // 
            this.groupBox116.Controls.Add(this.TriggerSourceCombo);
            this.groupBox116.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox116.Location = new System.Drawing.Point(8, 24);
            this.groupBox116.Name = "groupBox116";
            this.groupBox116.Size = new System.Drawing.Size(152, 56);
            this.groupBox116.TabIndex = 7;
            this.groupBox116.TabStop = false;
            this.groupBox116.Text = "Source";
            // 
            // TriggerSourceCombo
            // 
            this.TriggerSourceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TriggerSourceCombo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerSourceCombo.Items.AddRange(new object[] {
            "Internal",
            "External Start",
            "External Gated",
            "Message",
            "External Start-Stop"});
            this.TriggerSourceCombo.Location = new System.Drawing.Point(8, 24);
            this.TriggerSourceCombo.Name = "TriggerSourceCombo";
            this.TriggerSourceCombo.Size = new System.Drawing.Size(136, 24);
            this.TriggerSourceCombo.TabIndex = 39;
            this.TriggerSourceCombo.SelectedIndexChanged += new System.EventHandler(this.TriggerSourceCombo_SelectedIndexChanged);
            // 
            // ExternalBiasGroup
            // 
            this.ExternalBiasGroup.Controls.Add(this.ExternalBias);
            this.ExternalBiasGroup.Controls.Add(this.label1140);
            this.ExternalBiasGroup.Controls.Add(this.ExternalBiasReadback);
            this.ExternalBiasGroup.Controls.Add(this.label112);
            this.ExternalBiasGroup.Controls.Add(this.ExternalBiasMaxLabel);
            this.ExternalBiasGroup.Controls.Add(this.label1151);
            this.ExternalBiasGroup.Controls.Add(this.ExternalBiasMax);
            this.ExternalBiasGroup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalBiasGroup.Location = new System.Drawing.Point(181, 27);
            this.ExternalBiasGroup.Name = "ExternalBiasGroup";
            this.ExternalBiasGroup.Size = new System.Drawing.Size(128, 177);
            this.ExternalBiasGroup.TabIndex = 8;
            this.ExternalBiasGroup.TabStop = false;
            this.ExternalBiasGroup.Text = "External Bias";
            // 
            // label112
            // 
            this.label112.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label112.Location = new System.Drawing.Point(8, 96);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(80, 16);
            this.label112.TabIndex = 14;
            this.label112.Text = "Set Value";
            this.label112.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ExternalBiasMaxLabel
            // 
            this.ExternalBiasMaxLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalBiasMaxLabel.Location = new System.Drawing.Point(8, 32);
            this.ExternalBiasMaxLabel.Name = "ExternalBiasMaxLabel";
            this.ExternalBiasMaxLabel.Size = new System.Drawing.Size(112, 16);
            this.ExternalBiasMaxLabel.TabIndex = 15;
            this.ExternalBiasMaxLabel.Text = "Max Value";
            this.ExternalBiasMaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1151
            // 
            this.label1151.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1151.Location = new System.Drawing.Point(96, 64);
            this.label1151.Name = "label1151";
            this.label1151.Size = new System.Drawing.Size(24, 14);
            this.label1151.TabIndex = 23;
            this.label1151.Text = "V";
            this.label1151.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ExternalBiasMax
            // 
            this.ExternalBiasMax.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.ExternalBiasMax.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalBiasMax.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ExternalBiasMax.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.ExternalBiasMax.Location = new System.Drawing.Point(8, 56);
            this.ExternalBiasMax.Name = "ExternalBiasMax";
            this.ExternalBiasMax.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.ExternalBiasMax.Size = new System.Drawing.Size(88, 26);
            this.ExternalBiasMax.TabIndex = 36;
            this.ExternalBiasMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ExternalBiasMax.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternalBiasMax_AfterChangeValue);
            this.ExternalBiasMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
            // 
            // TriggeringLED
            // 
            this.TriggeringLED.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TriggeringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.TriggeringLED.Location = new System.Drawing.Point(0, 24);
            this.TriggeringLED.Margin = new System.Windows.Forms.Padding(0);
            this.TriggeringLED.Name = "TriggeringLED";
            this.TriggeringLED.Size = new System.Drawing.Size(24, 24);
            this.TriggeringLED.TabIndex = 47;
            // 
            // label1112
            // 
            this.label1112.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1112.AutoSize = true;
            this.tableLayoutPanel55.SetColumnSpan(this.label1112, 2);
            this.label1112.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1112.Location = new System.Drawing.Point(24, 28);
            this.label1112.Margin = new System.Windows.Forms.Padding(0);
            this.label1112.Name = "label1112";
            this.label1112.Size = new System.Drawing.Size(64, 16);
            this.label1112.TabIndex = 48;
            this.label1112.Text = "Triggering";
            this.label1112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            this.saveFileDialog1.Filter = "VALBEZA F100 Data Files(*.csv)|*.csv";
            this.saveFileDialog1.Title = "Save VALBEZA F100 Data File";
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.groupBox20);
            this.panel2.Controls.Add(this.groupBox19);
            this.panel2.Controls.Add(this.label1116);
            this.panel2.Controls.Add(this.ExternalBiasGroup);
            this.panel2.Controls.Add(this.groupBox30);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.MinimumSize = new System.Drawing.Size(100, 424);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(314, 424);
            this.panel2.TabIndex = 8;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.label118);
            this.groupBox20.Controls.Add(this.TrimOffset);
            this.groupBox20.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox20.Location = new System.Drawing.Point(59, 298);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(184, 56);
            this.groupBox20.TabIndex = 90;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Host Trim";
            // 
            // label118
            // 
            this.label118.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label118.Location = new System.Drawing.Point(136, 24);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(16, 24);
            this.label118.TabIndex = 89;
            this.label118.Text = "A";
            this.label118.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TrimOffset
            // 
            this.TrimOffset.BackColor = System.Drawing.Color.White;
            this.TrimOffset.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TrimOffset.ForeColor = System.Drawing.Color.Black;
            this.TrimOffset.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.TrimOffset.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.TrimOffset.Location = new System.Drawing.Point(8, 24);
            this.TrimOffset.Name = "TrimOffset";
            this.TrimOffset.Size = new System.Drawing.Size(117, 26);
            this.TrimOffset.TabIndex = 87;
            this.TrimOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TrimOffset.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.TrimOffset_AfterChangeValue);
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.PeriodCombo);
            this.groupBox19.Controls.Add(this.label1141);
            this.groupBox19.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox19.Location = new System.Drawing.Point(59, 238);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(184, 53);
            this.groupBox19.TabIndex = 29;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Period";
            // 
            // PeriodCombo
            // 
            this.PeriodCombo.Location = new System.Drawing.Point(8, 20);
            this.PeriodCombo.Name = "PeriodCombo";
            this.PeriodCombo.Size = new System.Drawing.Size(128, 26);
            this.PeriodCombo.TabIndex = 29;
            this.PeriodCombo.UserChangeEvent += new PrivoVan.Screen_Controls.valbezaCombo.UserChange(this.PeriodCombo_UserChangeEvent);
            // 
            // label1141
            // 
            this.label1141.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1141.Location = new System.Drawing.Point(139, 27);
            this.label1141.Name = "label1141";
            this.label1141.Size = new System.Drawing.Size(16, 21);
            this.label1141.TabIndex = 30;
            this.label1141.Text = "s";
            this.label1141.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1116
            // 
            this.label1116.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1116.Location = new System.Drawing.Point(0, 0);
            this.label1116.Name = "label1116";
            this.label1116.Size = new System.Drawing.Size(152, 23);
            this.label1116.TabIndex = 9;
            this.label1116.Text = "CONFiguration";
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.label1115);
            this.groupBox30.Controls.Add(this.RangeText);
            this.groupBox30.Controls.Add(this.label1165);
            this.groupBox30.Controls.Add(this.RangePga);
            this.groupBox30.Controls.Add(this.label1114);
            this.groupBox30.Controls.Add(this.label1113);
            this.groupBox30.Controls.Add(this.RangeResistor);
            this.groupBox30.Controls.Add(this.RangeCombo);
            this.groupBox30.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox30.Location = new System.Drawing.Point(8, 27);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(160, 176);
            this.groupBox30.TabIndex = 24;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "Range";
            // 
            // label1115
            // 
            this.label1115.AutoSize = true;
            this.label1115.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1115.Location = new System.Drawing.Point(8, 32);
            this.label1115.Name = "label1115";
            this.label1115.Size = new System.Drawing.Size(39, 16);
            this.label1115.TabIndex = 35;
            this.label1115.Text = "Index";
            // 
            // RangeText
            // 
            this.RangeText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RangeText.Location = new System.Drawing.Point(61, 68);
            this.RangeText.Name = "RangeText";
            this.RangeText.Size = new System.Drawing.Size(90, 21);
            this.RangeText.TabIndex = 34;
            // 
            // label1165
            // 
            this.label1165.AutoSize = true;
            this.label1165.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1165.Location = new System.Drawing.Point(2, 68);
            this.label1165.Name = "label1165";
            this.label1165.Size = new System.Drawing.Size(45, 16);
            this.label1165.TabIndex = 33;
            this.label1165.Text = "Range";
            // 
            // RangePga
            // 
            this.RangePga.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RangePga.Location = new System.Drawing.Point(61, 119);
            this.RangePga.Name = "RangePga";
            this.RangePga.Size = new System.Drawing.Size(70, 21);
            this.RangePga.TabIndex = 32;
            // 
            // label1114
            // 
            this.label1114.AutoSize = true;
            this.label1114.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1114.Location = new System.Drawing.Point(11, 119);
            this.label1114.Name = "label1114";
            this.label1114.Size = new System.Drawing.Size(36, 16);
            this.label1114.TabIndex = 31;
            this.label1114.Text = "PGA";
            // 
            // label1113
            // 
            this.label1113.AutoSize = true;
            this.label1113.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1113.Location = new System.Drawing.Point(18, 93);
            this.label1113.Name = "label1113";
            this.label1113.Size = new System.Drawing.Size(29, 16);
            this.label1113.TabIndex = 30;
            this.label1113.Text = "F/B";
            // 
            // RangeResistor
            // 
            this.RangeResistor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RangeResistor.Location = new System.Drawing.Point(61, 94);
            this.RangeResistor.Name = "RangeResistor";
            this.RangeResistor.Size = new System.Drawing.Size(70, 21);
            this.RangeResistor.TabIndex = 30;
            // 
            // RangeCombo
            // 
            this.RangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RangeCombo.Items.AddRange(new object[] {
            "1.000E-012",
            "1.000E-009",
            "1.000E-006"});
            this.RangeCombo.Location = new System.Drawing.Point(61, 27);
            this.RangeCombo.Name = "RangeCombo";
            this.RangeCombo.Size = new System.Drawing.Size(73, 26);
            this.RangeCombo.TabIndex = 29;
            this.RangeCombo.SelectedIndexChanged += new System.EventHandler(this.RangeCombo_SelectedIndexChanged);
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.label1118);
            this.groupBox18.Controls.Add(this.ChargeRateMonitor);
            this.groupBox18.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox18.Location = new System.Drawing.Point(7, 29);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(184, 56);
            this.groupBox18.TabIndex = 30;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Charge Rate Monitor";
            // 
            // label1118
            // 
            this.label1118.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1118.Location = new System.Drawing.Point(136, 24);
            this.label1118.Name = "label1118";
            this.label1118.Size = new System.Drawing.Size(16, 24);
            this.label1118.TabIndex = 89;
            this.label1118.Text = "C";
            this.label1118.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ChargeRateMonitor
            // 
            this.ChargeRateMonitor.BackColor = System.Drawing.Color.White;
            this.ChargeRateMonitor.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChargeRateMonitor.ForeColor = System.Drawing.Color.Black;
            this.ChargeRateMonitor.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.ChargeRateMonitor.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.ChargeRateMonitor.Location = new System.Drawing.Point(9, 24);
            this.ChargeRateMonitor.Name = "ChargeRateMonitor";
            this.ChargeRateMonitor.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.ChargeRateMonitor.Size = new System.Drawing.Size(117, 26);
            this.ChargeRateMonitor.TabIndex = 88;
            this.ChargeRateMonitor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ChargeRateMonitor.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ChargeRateMonitor_AfterChangeValue);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.groupBox2114);
            this.panel3.Controls.Add(this.label111144);
            this.panel3.Controls.Add(this.groupBox116);
            this.panel3.Controls.Add(this.groupBox13);
            this.panel3.Location = new System.Drawing.Point(326, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 208);
            this.panel3.TabIndex = 9;
            // 
            // groupBox2114
            // 
            this.groupBox2114.Controls.Add(this.FallingEdgeRadioButton);
            this.groupBox2114.Controls.Add(this.RisingEdgeRadioButton);
            this.groupBox2114.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2114.Location = new System.Drawing.Point(8, 80);
            this.groupBox2114.Name = "groupBox2114";
            this.groupBox2114.Size = new System.Drawing.Size(152, 64);
            this.groupBox2114.TabIndex = 32;
            this.groupBox2114.TabStop = false;
            this.groupBox2114.Text = "Gate Polarity";
            // 
            // FallingEdgeRadioButton
            // 
            this.FallingEdgeRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("FallingEdgeRadioButton.Image")));
            this.FallingEdgeRadioButton.Location = new System.Drawing.Point(85, 20);
            this.FallingEdgeRadioButton.Name = "FallingEdgeRadioButton";
            this.FallingEdgeRadioButton.Size = new System.Drawing.Size(56, 40);
            this.FallingEdgeRadioButton.TabIndex = 43;
            this.FallingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.FallingEdgeRadioButton_CheckedChanged);
            // 
            // RisingEdgeRadioButton
            // 
            this.RisingEdgeRadioButton.Checked = true;
            this.RisingEdgeRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("RisingEdgeRadioButton.Image")));
            this.RisingEdgeRadioButton.Location = new System.Drawing.Point(13, 20);
            this.RisingEdgeRadioButton.Name = "RisingEdgeRadioButton";
            this.RisingEdgeRadioButton.Size = new System.Drawing.Size(56, 40);
            this.RisingEdgeRadioButton.TabIndex = 42;
            this.RisingEdgeRadioButton.TabStop = true;
            this.RisingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.RisingEdgeRadioButton_CheckedChanged);
            // 
            // label111144
            // 
            this.label111144.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label111144.Location = new System.Drawing.Point(0, 0);
            this.label111144.Name = "label111144";
            this.label111144.Size = new System.Drawing.Size(152, 23);
            this.label111144.TabIndex = 9;
            this.label111144.Text = "TRIGger";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.TriggerPointsInfiniteButton);
            this.groupBox13.Controls.Add(this.TriggerPointsInput);
            this.groupBox13.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox13.Location = new System.Drawing.Point(8, 144);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(152, 56);
            this.groupBox13.TabIndex = 29;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Trigger Points";
            // 
            // TriggerPointsInfiniteButton
            // 
            this.TriggerPointsInfiniteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.TriggerPointsInfiniteButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerPointsInfiniteButton.Location = new System.Drawing.Point(104, 24);
            this.TriggerPointsInfiniteButton.Name = "TriggerPointsInfiniteButton";
            this.TriggerPointsInfiniteButton.Size = new System.Drawing.Size(40, 24);
            this.TriggerPointsInfiniteButton.TabIndex = 43;
            this.TriggerPointsInfiniteButton.Text = "INF";
            this.TriggerPointsInfiniteButton.Click += new System.EventHandler(this.TriggerPointsInfiniteButton_Click);
            // 
            // TriggerPointsInput
            // 
            this.TriggerPointsInput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerPointsInput.Location = new System.Drawing.Point(8, 24);
            this.TriggerPointsInput.Name = "TriggerPointsInput";
            this.TriggerPointsInput.Size = new System.Drawing.Size(96, 22);
            this.TriggerPointsInput.TabIndex = 42;
            this.TriggerPointsInput.Text = "0";
            this.TriggerPointsInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TriggerPointsInput.Value = ((uint)(0u));
            this.TriggerPointsInput.UserChangeEvent += new PrivoVan.Screen_Controls.InfiniteUINT32Input.UserChange(this.TriggerPointsInput_UserChangeEvent);
            this.TriggerPointsInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
            // 
            // CalibrationRecallButton
            // 
            this.CalibrationRecallButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CalibrationRecallButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalibrationRecallButton.Location = new System.Drawing.Point(191, 50);
            this.CalibrationRecallButton.Name = "CalibrationRecallButton";
            this.CalibrationRecallButton.Size = new System.Drawing.Size(88, 24);
            this.CalibrationRecallButton.TabIndex = 60;
            this.CalibrationRecallButton.Text = "Load";
            this.CalibrationRecallButton.Click += new System.EventHandler(this.CalibrationRecallButton_Click);
            // 
            // CalibrationSaveButton
            // 
            this.CalibrationSaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CalibrationSaveButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalibrationSaveButton.Location = new System.Drawing.Point(191, 73);
            this.CalibrationSaveButton.Name = "CalibrationSaveButton";
            this.CalibrationSaveButton.Size = new System.Drawing.Size(88, 24);
            this.CalibrationSaveButton.TabIndex = 61;
            this.CalibrationSaveButton.Text = "Save";
            this.CalibrationSaveButton.Click += new System.EventHandler(this.CalibrationSaveButton_Click);
            // 
            // Cal0
            // 
            this.Cal0.AccessibleDescription = "0";
            this.Cal0.BackColor = System.Drawing.Color.Black;
            this.Cal0.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal0.ForeColor = System.Drawing.Color.Lime;
            this.Cal0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal0.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal0.Location = new System.Drawing.Point(38, 23);
            this.Cal0.Name = "Cal0";
            this.Cal0.Size = new System.Drawing.Size(117, 26);
            this.Cal0.TabIndex = 64;
            this.Cal0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CalibrateButton
            // 
            this.CalibrateButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CalibrateButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalibrateButton.Location = new System.Drawing.Point(191, 8);
            this.CalibrateButton.Name = "CalibrateButton";
            this.CalibrateButton.Size = new System.Drawing.Size(88, 24);
            this.CalibrateButton.TabIndex = 51;
            this.CalibrateButton.Text = "Calibrate";
            this.CalibrateButton.Click += new System.EventHandler(this.CalibrateButton_Click);
            // 
            // CalCurrentLED
            // 
            this.CalCurrentLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.CalCurrentLED.Location = new System.Drawing.Point(80, 40);
            this.CalCurrentLED.Name = "CalCurrentLED";
            this.CalCurrentLED.OffColor = System.Drawing.Color.DarkGray;
            this.CalCurrentLED.Size = new System.Drawing.Size(32, 32);
            this.CalCurrentLED.TabIndex = 8;
            // 
            // CalCurrentSwitch
            // 
            this.CalCurrentSwitch.Location = new System.Drawing.Point(16, 32);
            this.CalCurrentSwitch.Name = "CalCurrentSwitch";
            this.CalCurrentSwitch.Size = new System.Drawing.Size(64, 48);
            this.CalCurrentSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
            this.CalCurrentSwitch.TabIndex = 63;
            this.CalCurrentSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.CalCurrentSwitch_StateChanged);
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.CalibrationClearButton);
            this.panel5.Controls.Add(this.label1158);
            this.panel5.Controls.Add(this.CalibrateButton);
            this.panel5.Controls.Add(this.CalOffsetGroup);
            this.panel5.Controls.Add(this.CalibrationSaveButton);
            this.panel5.Controls.Add(this.CalibrationRecallButton);
            this.panel5.Controls.Add(this.groupBox2113);
            this.panel5.Controls.Add(this.CalGainGroup);
            this.panel5.Location = new System.Drawing.Point(530, 8);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(333, 424);
            this.panel5.TabIndex = 23;
            // 
            // CalibrationClearButton
            // 
            this.CalibrationClearButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CalibrationClearButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalibrationClearButton.Location = new System.Drawing.Point(191, 96);
            this.CalibrationClearButton.Name = "CalibrationClearButton";
            this.CalibrationClearButton.Size = new System.Drawing.Size(88, 24);
            this.CalibrationClearButton.TabIndex = 62;
            this.CalibrationClearButton.Text = "Clear";
            this.CalibrationClearButton.Click += new System.EventHandler(this.CalibrationClearButton_Click);
            // 
            // label1158
            // 
            this.label1158.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1158.Location = new System.Drawing.Point(0, 0);
            this.label1158.Name = "label1158";
            this.label1158.Size = new System.Drawing.Size(128, 24);
            this.label1158.TabIndex = 9;
            this.label1158.Text = "CALIbration";
            // 
            // CalOffsetGroup
            // 
            this.CalOffsetGroup.Controls.Add(this.Cal15);
            this.CalOffsetGroup.Controls.Add(this.led118);
            this.CalOffsetGroup.Controls.Add(this.Cal14);
            this.CalOffsetGroup.Controls.Add(this.led119);
            this.CalOffsetGroup.Controls.Add(this.Cal13);
            this.CalOffsetGroup.Controls.Add(this.led1110);
            this.CalOffsetGroup.Controls.Add(this.Cal12);
            this.CalOffsetGroup.Controls.Add(this.led1111);
            this.CalOffsetGroup.Controls.Add(this.led1113);
            this.CalOffsetGroup.Controls.Add(this.led1115);
            this.CalOffsetGroup.Controls.Add(this.Cal11);
            this.CalOffsetGroup.Controls.Add(this.led1112);
            this.CalOffsetGroup.Controls.Add(this.Cal10);
            this.CalOffsetGroup.Controls.Add(this.Cal9);
            this.CalOffsetGroup.Controls.Add(this.led1114);
            this.CalOffsetGroup.Controls.Add(this.Cal8);
            this.CalOffsetGroup.Controls.Add(this.Cal7);
            this.CalOffsetGroup.Controls.Add(this.led117);
            this.CalOffsetGroup.Controls.Add(this.Cal6);
            this.CalOffsetGroup.Controls.Add(this.led116);
            this.CalOffsetGroup.Controls.Add(this.Cal5);
            this.CalOffsetGroup.Controls.Add(this.led115);
            this.CalOffsetGroup.Controls.Add(this.Cal4);
            this.CalOffsetGroup.Controls.Add(this.led114);
            this.CalOffsetGroup.Controls.Add(this.Cal3);
            this.CalOffsetGroup.Controls.Add(this.led113);
            this.CalOffsetGroup.Controls.Add(this.Cal2);
            this.CalOffsetGroup.Controls.Add(this.led112);
            this.CalOffsetGroup.Controls.Add(this.Cal1);
            this.CalOffsetGroup.Controls.Add(this.led111);
            this.CalOffsetGroup.Controls.Add(this.Cal0);
            this.CalOffsetGroup.Controls.Add(this.led110);
            this.CalOffsetGroup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalOffsetGroup.Location = new System.Drawing.Point(8, 177);
            this.CalOffsetGroup.Name = "CalOffsetGroup";
            this.CalOffsetGroup.Size = new System.Drawing.Size(320, 242);
            this.CalOffsetGroup.TabIndex = 9;
            this.CalOffsetGroup.TabStop = false;
            this.CalOffsetGroup.Text = "Offset (A)";
            // 
            // Cal15
            // 
            this.Cal15.AccessibleDescription = "15";
            this.Cal15.BackColor = System.Drawing.Color.Black;
            this.Cal15.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal15.ForeColor = System.Drawing.Color.Lime;
            this.Cal15.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal15.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal15.Location = new System.Drawing.Point(199, 215);
            this.Cal15.Name = "Cal15";
            this.Cal15.Size = new System.Drawing.Size(117, 26);
            this.Cal15.TabIndex = 109;
            this.Cal15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led118
            // 
            this.led118.AccessibleDescription = "0";
            this.led118.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led118.Location = new System.Drawing.Point(167, 23);
            this.led118.Name = "led118";
            this.led118.OffColor = System.Drawing.Color.DarkGray;
            this.led118.Size = new System.Drawing.Size(24, 24);
            this.led118.TabIndex = 110;
            // 
            // Cal14
            // 
            this.Cal14.AccessibleDescription = "14";
            this.Cal14.BackColor = System.Drawing.Color.Black;
            this.Cal14.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal14.ForeColor = System.Drawing.Color.Lime;
            this.Cal14.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal14.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal14.Location = new System.Drawing.Point(199, 188);
            this.Cal14.Name = "Cal14";
            this.Cal14.Size = new System.Drawing.Size(117, 26);
            this.Cal14.TabIndex = 107;
            this.Cal14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led119
            // 
            this.led119.AccessibleDescription = "0";
            this.led119.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led119.Location = new System.Drawing.Point(167, 48);
            this.led119.Name = "led119";
            this.led119.OffColor = System.Drawing.Color.DarkGray;
            this.led119.Size = new System.Drawing.Size(24, 24);
            this.led119.TabIndex = 108;
            // 
            // Cal13
            // 
            this.Cal13.AccessibleDescription = "13";
            this.Cal13.BackColor = System.Drawing.Color.Black;
            this.Cal13.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal13.ForeColor = System.Drawing.Color.Lime;
            this.Cal13.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal13.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal13.Location = new System.Drawing.Point(199, 160);
            this.Cal13.Name = "Cal13";
            this.Cal13.Size = new System.Drawing.Size(117, 26);
            this.Cal13.TabIndex = 105;
            this.Cal13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led1110
            // 
            this.led1110.AccessibleDescription = "0";
            this.led1110.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led1110.Location = new System.Drawing.Point(167, 77);
            this.led1110.Name = "led1110";
            this.led1110.OffColor = System.Drawing.Color.DarkGray;
            this.led1110.Size = new System.Drawing.Size(24, 24);
            this.led1110.TabIndex = 106;
            // 
            // Cal12
            // 
            this.Cal12.AccessibleDescription = "12";
            this.Cal12.BackColor = System.Drawing.Color.Black;
            this.Cal12.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal12.ForeColor = System.Drawing.Color.Lime;
            this.Cal12.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal12.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal12.Location = new System.Drawing.Point(199, 132);
            this.Cal12.Name = "Cal12";
            this.Cal12.Size = new System.Drawing.Size(117, 26);
            this.Cal12.TabIndex = 103;
            this.Cal12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led1111
            // 
            this.led1111.AccessibleDescription = "0";
            this.led1111.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led1111.Location = new System.Drawing.Point(167, 104);
            this.led1111.Name = "led1111";
            this.led1111.OffColor = System.Drawing.Color.DarkGray;
            this.led1111.Size = new System.Drawing.Size(24, 24);
            this.led1111.TabIndex = 104;
            // 
            // led1113
            // 
            this.led1113.AccessibleDescription = "0";
            this.led1113.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led1113.Location = new System.Drawing.Point(167, 160);
            this.led1113.Name = "led1113";
            this.led1113.OffColor = System.Drawing.Color.DarkGray;
            this.led1113.Size = new System.Drawing.Size(24, 24);
            this.led1113.TabIndex = 100;
            // 
            // led1115
            // 
            this.led1115.AccessibleDescription = "0";
            this.led1115.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led1115.Location = new System.Drawing.Point(167, 215);
            this.led1115.Name = "led1115";
            this.led1115.OffColor = System.Drawing.Color.DarkGray;
            this.led1115.Size = new System.Drawing.Size(24, 24);
            this.led1115.TabIndex = 96;
            // 
            // Cal11
            // 
            this.Cal11.AccessibleDescription = "11";
            this.Cal11.BackColor = System.Drawing.Color.Black;
            this.Cal11.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal11.ForeColor = System.Drawing.Color.Lime;
            this.Cal11.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal11.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal11.Location = new System.Drawing.Point(199, 104);
            this.Cal11.Name = "Cal11";
            this.Cal11.Size = new System.Drawing.Size(117, 26);
            this.Cal11.TabIndex = 101;
            this.Cal11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led1112
            // 
            this.led1112.AccessibleDescription = "0";
            this.led1112.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led1112.Location = new System.Drawing.Point(167, 130);
            this.led1112.Name = "led1112";
            this.led1112.OffColor = System.Drawing.Color.DarkGray;
            this.led1112.Size = new System.Drawing.Size(24, 24);
            this.led1112.TabIndex = 102;
            // 
            // Cal10
            // 
            this.Cal10.AccessibleDescription = "10";
            this.Cal10.BackColor = System.Drawing.Color.Black;
            this.Cal10.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal10.ForeColor = System.Drawing.Color.Lime;
            this.Cal10.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal10.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal10.Location = new System.Drawing.Point(199, 77);
            this.Cal10.Name = "Cal10";
            this.Cal10.Size = new System.Drawing.Size(117, 26);
            this.Cal10.TabIndex = 99;
            this.Cal10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Cal9
            // 
            this.Cal9.AccessibleDescription = "9";
            this.Cal9.BackColor = System.Drawing.Color.Black;
            this.Cal9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal9.ForeColor = System.Drawing.Color.Lime;
            this.Cal9.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal9.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal9.Location = new System.Drawing.Point(199, 50);
            this.Cal9.Name = "Cal9";
            this.Cal9.Size = new System.Drawing.Size(117, 26);
            this.Cal9.TabIndex = 97;
            this.Cal9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led1114
            // 
            this.led1114.AccessibleDescription = "0";
            this.led1114.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led1114.Location = new System.Drawing.Point(167, 187);
            this.led1114.Name = "led1114";
            this.led1114.OffColor = System.Drawing.Color.DarkGray;
            this.led1114.Size = new System.Drawing.Size(24, 24);
            this.led1114.TabIndex = 98;
            // 
            // Cal8
            // 
            this.Cal8.AccessibleDescription = "8";
            this.Cal8.BackColor = System.Drawing.Color.Black;
            this.Cal8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal8.ForeColor = System.Drawing.Color.Lime;
            this.Cal8.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal8.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal8.Location = new System.Drawing.Point(199, 23);
            this.Cal8.Name = "Cal8";
            this.Cal8.Size = new System.Drawing.Size(117, 26);
            this.Cal8.TabIndex = 95;
            this.Cal8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Cal7
            // 
            this.Cal7.AccessibleDescription = "7";
            this.Cal7.BackColor = System.Drawing.Color.Black;
            this.Cal7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal7.ForeColor = System.Drawing.Color.Lime;
            this.Cal7.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal7.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal7.Location = new System.Drawing.Point(38, 215);
            this.Cal7.Name = "Cal7";
            this.Cal7.Size = new System.Drawing.Size(117, 26);
            this.Cal7.TabIndex = 93;
            this.Cal7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led117
            // 
            this.led117.AccessibleDescription = "0";
            this.led117.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led117.Location = new System.Drawing.Point(6, 214);
            this.led117.Name = "led117";
            this.led117.OffColor = System.Drawing.Color.DarkGray;
            this.led117.Size = new System.Drawing.Size(24, 24);
            this.led117.TabIndex = 94;
            // 
            // Cal6
            // 
            this.Cal6.AccessibleDescription = "6";
            this.Cal6.BackColor = System.Drawing.Color.Black;
            this.Cal6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal6.ForeColor = System.Drawing.Color.Lime;
            this.Cal6.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal6.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal6.Location = new System.Drawing.Point(38, 188);
            this.Cal6.Name = "Cal6";
            this.Cal6.Size = new System.Drawing.Size(117, 26);
            this.Cal6.TabIndex = 91;
            this.Cal6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led116
            // 
            this.led116.AccessibleDescription = "0";
            this.led116.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led116.Location = new System.Drawing.Point(6, 187);
            this.led116.Name = "led116";
            this.led116.OffColor = System.Drawing.Color.DarkGray;
            this.led116.Size = new System.Drawing.Size(24, 24);
            this.led116.TabIndex = 92;
            // 
            // Cal5
            // 
            this.Cal5.AccessibleDescription = "5";
            this.Cal5.BackColor = System.Drawing.Color.Black;
            this.Cal5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal5.ForeColor = System.Drawing.Color.Lime;
            this.Cal5.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal5.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal5.Location = new System.Drawing.Point(38, 160);
            this.Cal5.Name = "Cal5";
            this.Cal5.Size = new System.Drawing.Size(117, 26);
            this.Cal5.TabIndex = 89;
            this.Cal5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led115
            // 
            this.led115.AccessibleDescription = "0";
            this.led115.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led115.Location = new System.Drawing.Point(6, 159);
            this.led115.Name = "led115";
            this.led115.OffColor = System.Drawing.Color.DarkGray;
            this.led115.Size = new System.Drawing.Size(24, 24);
            this.led115.TabIndex = 90;
            // 
            // Cal4
            // 
            this.Cal4.AccessibleDescription = "4";
            this.Cal4.BackColor = System.Drawing.Color.Black;
            this.Cal4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal4.ForeColor = System.Drawing.Color.Lime;
            this.Cal4.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal4.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal4.Location = new System.Drawing.Point(38, 132);
            this.Cal4.Name = "Cal4";
            this.Cal4.Size = new System.Drawing.Size(117, 26);
            this.Cal4.TabIndex = 87;
            this.Cal4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led114
            // 
            this.led114.AccessibleDescription = "0";
            this.led114.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led114.Location = new System.Drawing.Point(6, 132);
            this.led114.Name = "led114";
            this.led114.OffColor = System.Drawing.Color.DarkGray;
            this.led114.Size = new System.Drawing.Size(24, 24);
            this.led114.TabIndex = 88;
            // 
            // Cal3
            // 
            this.Cal3.AccessibleDescription = "3";
            this.Cal3.BackColor = System.Drawing.Color.Black;
            this.Cal3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal3.ForeColor = System.Drawing.Color.Lime;
            this.Cal3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal3.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal3.Location = new System.Drawing.Point(38, 104);
            this.Cal3.Name = "Cal3";
            this.Cal3.Size = new System.Drawing.Size(117, 26);
            this.Cal3.TabIndex = 85;
            this.Cal3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led113
            // 
            this.led113.AccessibleDescription = "0";
            this.led113.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led113.Location = new System.Drawing.Point(6, 108);
            this.led113.Name = "led113";
            this.led113.OffColor = System.Drawing.Color.DarkGray;
            this.led113.Size = new System.Drawing.Size(24, 24);
            this.led113.TabIndex = 86;
            // 
            // Cal2
            // 
            this.Cal2.AccessibleDescription = "2";
            this.Cal2.BackColor = System.Drawing.Color.Black;
            this.Cal2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal2.ForeColor = System.Drawing.Color.Lime;
            this.Cal2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal2.Location = new System.Drawing.Point(38, 77);
            this.Cal2.Name = "Cal2";
            this.Cal2.Size = new System.Drawing.Size(117, 26);
            this.Cal2.TabIndex = 83;
            this.Cal2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led112
            // 
            this.led112.AccessibleDescription = "0";
            this.led112.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led112.Location = new System.Drawing.Point(6, 78);
            this.led112.Name = "led112";
            this.led112.OffColor = System.Drawing.Color.DarkGray;
            this.led112.Size = new System.Drawing.Size(24, 24);
            this.led112.TabIndex = 84;
            // 
            // Cal1
            // 
            this.Cal1.AccessibleDescription = "1";
            this.Cal1.BackColor = System.Drawing.Color.Black;
            this.Cal1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal1.ForeColor = System.Drawing.Color.Lime;
            this.Cal1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.Cal1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.Cal1.Location = new System.Drawing.Point(38, 50);
            this.Cal1.Name = "Cal1";
            this.Cal1.Size = new System.Drawing.Size(117, 26);
            this.Cal1.TabIndex = 81;
            this.Cal1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // led111
            // 
            this.led111.AccessibleDescription = "0";
            this.led111.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led111.Location = new System.Drawing.Point(6, 50);
            this.led111.Name = "led111";
            this.led111.OffColor = System.Drawing.Color.DarkGray;
            this.led111.Size = new System.Drawing.Size(24, 24);
            this.led111.TabIndex = 82;
            // 
            // led110
            // 
            this.led110.AccessibleDescription = "0";
            this.led110.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led110.Location = new System.Drawing.Point(6, 22);
            this.led110.Name = "led110";
            this.led110.OffColor = System.Drawing.Color.DarkGray;
            this.led110.Size = new System.Drawing.Size(24, 24);
            this.led110.TabIndex = 80;
            // 
            // groupBox2113
            // 
            this.groupBox2113.Controls.Add(this.CalCurrentLED);
            this.groupBox2113.Controls.Add(this.CalCurrentSwitch);
            this.groupBox2113.Controls.Add(this.InternalCalSourceRadioButton);
            this.groupBox2113.Controls.Add(this.ExternalCalSourceRadioButton);
            this.groupBox2113.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2113.Location = new System.Drawing.Point(8, 26);
            this.groupBox2113.Name = "groupBox2113";
            this.groupBox2113.Size = new System.Drawing.Size(168, 102);
            this.groupBox2113.TabIndex = 10;
            this.groupBox2113.TabStop = false;
            this.groupBox2113.Text = "Calibration Current (5/500 uA)";
            // 
            // InternalCalSourceRadioButton
            // 
            this.InternalCalSourceRadioButton.Checked = true;
            this.InternalCalSourceRadioButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InternalCalSourceRadioButton.Location = new System.Drawing.Point(10, 78);
            this.InternalCalSourceRadioButton.Name = "InternalCalSourceRadioButton";
            this.InternalCalSourceRadioButton.Size = new System.Drawing.Size(69, 18);
            this.InternalCalSourceRadioButton.TabIndex = 52;
            this.InternalCalSourceRadioButton.TabStop = true;
            this.InternalCalSourceRadioButton.Text = "Internal";
            this.InternalCalSourceRadioButton.CheckedChanged += new System.EventHandler(this.InternalCalSourceRadioButton_CheckedChanged);
            // 
            // ExternalCalSourceRadioButton
            // 
            this.ExternalCalSourceRadioButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalCalSourceRadioButton.Location = new System.Drawing.Point(83, 75);
            this.ExternalCalSourceRadioButton.Name = "ExternalCalSourceRadioButton";
            this.ExternalCalSourceRadioButton.Size = new System.Drawing.Size(82, 23);
            this.ExternalCalSourceRadioButton.TabIndex = 53;
            this.ExternalCalSourceRadioButton.Text = "Loopback";
            // 
            // CalGainGroup
            // 
            this.CalGainGroup.Controls.Add(this.GainCal);
            this.CalGainGroup.Controls.Add(this.GainLed);
            this.CalGainGroup.Controls.Add(this.label1129);
            this.CalGainGroup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalGainGroup.Location = new System.Drawing.Point(8, 127);
            this.CalGainGroup.Name = "CalGainGroup";
            this.CalGainGroup.Size = new System.Drawing.Size(231, 48);
            this.CalGainGroup.TabIndex = 33;
            this.CalGainGroup.TabStop = false;
            this.CalGainGroup.Text = "Gain";
            // 
            // GainCal
            // 
            this.GainCal.BackColor = System.Drawing.Color.Black;
            this.GainCal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GainCal.ForeColor = System.Drawing.Color.Lime;
            this.GainCal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(5);
            this.GainCal.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.GainCal.Location = new System.Drawing.Point(72, 16);
            this.GainCal.Name = "GainCal";
            this.GainCal.Size = new System.Drawing.Size(117, 26);
            this.GainCal.TabIndex = 65;
            this.GainCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // GainLed
            // 
            this.GainLed.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.GainLed.Location = new System.Drawing.Point(40, 16);
            this.GainLed.Name = "GainLed";
            this.GainLed.OffColor = System.Drawing.Color.DarkGray;
            this.GainLed.Size = new System.Drawing.Size(24, 24);
            this.GainLed.TabIndex = 81;
            // 
            // label1129
            // 
            this.label1129.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1129.Location = new System.Drawing.Point(8, 16);
            this.label1129.Name = "label1129";
            this.label1129.Size = new System.Drawing.Size(32, 24);
            this.label1129.TabIndex = 85;
            this.label1129.Text = "Valid";
            this.label1129.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2115
            // 
            this.groupBox2115.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2115.Controls.Add(this.ZeroButton);
            this.groupBox2115.Controls.Add(this.ClearZeroButton);
            this.groupBox2115.Controls.Add(this.ZeroedLED);
            this.groupBox2115.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2115.Location = new System.Drawing.Point(0, 283);
            this.groupBox2115.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox2115.Name = "groupBox2115";
            this.groupBox2115.Size = new System.Drawing.Size(200, 56);
            this.groupBox2115.TabIndex = 65;
            this.groupBox2115.TabStop = false;
            this.groupBox2115.Text = "Zero";
            // 
            // GatedLED
            // 
            this.GatedLED.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.GatedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.GatedLED.Location = new System.Drawing.Point(0, 48);
            this.GatedLED.Margin = new System.Windows.Forms.Padding(0);
            this.GatedLED.Name = "GatedLED";
            this.GatedLED.Size = new System.Drawing.Size(24, 24);
            this.GatedLED.TabIndex = 66;
            // 
            // label1154
            // 
            this.label1154.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1154.AutoSize = true;
            this.label1154.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1154.Location = new System.Drawing.Point(24, 52);
            this.label1154.Margin = new System.Windows.Forms.Padding(0);
            this.label1154.Name = "label1154";
            this.label1154.Size = new System.Drawing.Size(43, 16);
            this.label1154.TabIndex = 67;
            this.label1154.Text = "Gated";
            this.label1154.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox33
            // 
            this.groupBox33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox33.Controls.Add(this.label16);
            this.groupBox33.Controls.Add(this.ActuatorBLED);
            this.groupBox33.Controls.Add(this.ActuatorALED);
            this.groupBox33.Controls.Add(this.RelayActuatedLED);
            this.groupBox33.Controls.Add(this.RelayActuatedSwitch);
            this.groupBox33.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox33.Location = new System.Drawing.Point(0, 0);
            this.groupBox33.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(100, 77);
            this.groupBox33.TabIndex = 91;
            this.groupBox33.TabStop = false;
            this.groupBox33.Text = "Actuator";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(4, 51);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 18);
            this.label16.TabIndex = 71;
            this.label16.Text = "Inputs";
            // 
            // ActuatorBLED
            // 
            this.ActuatorBLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ActuatorBLED.Location = new System.Drawing.Point(74, 49);
            this.ActuatorBLED.Name = "ActuatorBLED";
            this.ActuatorBLED.OffColor = System.Drawing.Color.DarkGray;
            this.ActuatorBLED.Size = new System.Drawing.Size(24, 24);
            this.ActuatorBLED.TabIndex = 70;
            // 
            // ActuatorALED
            // 
            this.ActuatorALED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ActuatorALED.Location = new System.Drawing.Point(53, 49);
            this.ActuatorALED.Name = "ActuatorALED";
            this.ActuatorALED.OffColor = System.Drawing.Color.DarkGray;
            this.ActuatorALED.Size = new System.Drawing.Size(24, 24);
            this.ActuatorALED.TabIndex = 65;
            // 
            // RelayActuatedLED
            // 
            this.RelayActuatedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.RelayActuatedLED.Location = new System.Drawing.Point(53, 19);
            this.RelayActuatedLED.Name = "RelayActuatedLED";
            this.RelayActuatedLED.OffColor = System.Drawing.Color.DarkGray;
            this.RelayActuatedLED.Size = new System.Drawing.Size(24, 24);
            this.RelayActuatedLED.TabIndex = 8;
            // 
            // RelayActuatedSwitch
            // 
            this.RelayActuatedSwitch.Location = new System.Drawing.Point(-1, 11);
            this.RelayActuatedSwitch.Name = "RelayActuatedSwitch";
            this.RelayActuatedSwitch.Size = new System.Drawing.Size(56, 40);
            this.RelayActuatedSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
            this.RelayActuatedSwitch.TabIndex = 63;
            this.RelayActuatedSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.RelayActuatedSwitch_StateChanged);
            // 
            // label115
            // 
            this.label115.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label115.Location = new System.Drawing.Point(48, 53);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(32, 16);
            this.label115.TabIndex = 71;
            this.label115.Text = "Out";
            this.label115.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label116
            // 
            this.label116.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label116.Location = new System.Drawing.Point(6, 52);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(20, 16);
            this.label116.TabIndex = 69;
            this.label116.Text = "In";
            this.label116.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2110
            // 
            this.groupBox2110.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2110.Controls.Add(this.RangeIndexLabel);
            this.groupBox2110.Controls.Add(this.label1110);
            this.groupBox2110.Controls.Add(this.RangeReadback);
            this.groupBox2110.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2110.Location = new System.Drawing.Point(0, 182);
            this.groupBox2110.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox2110.Name = "groupBox2110";
            this.groupBox2110.Size = new System.Drawing.Size(200, 45);
            this.groupBox2110.TabIndex = 93;
            this.groupBox2110.TabStop = false;
            this.groupBox2110.Text = "Range";
            // 
            // RangeIndexLabel
            // 
            this.RangeIndexLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RangeIndexLabel.Location = new System.Drawing.Point(8, 17);
            this.RangeIndexLabel.Name = "RangeIndexLabel";
            this.RangeIndexLabel.Size = new System.Drawing.Size(64, 24);
            this.RangeIndexLabel.TabIndex = 23;
            this.RangeIndexLabel.Text = "1";
            this.RangeIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1110
            // 
            this.label1110.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1110.Location = new System.Drawing.Point(179, 18);
            this.label1110.Name = "label1110";
            this.label1110.Size = new System.Drawing.Size(16, 24);
            this.label1110.TabIndex = 22;
            this.label1110.Text = "A";
            this.label1110.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RangeReadback
            // 
            this.RangeReadback.BackColor = System.Drawing.Color.Black;
            this.RangeReadback.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RangeReadback.ForeColor = System.Drawing.Color.Lime;
            this.RangeReadback.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.RangeReadback.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this.RangeReadback.Location = new System.Drawing.Point(74, 16);
            this.RangeReadback.Name = "RangeReadback";
            this.RangeReadback.Size = new System.Drawing.Size(104, 26);
            this.RangeReadback.TabIndex = 20;
            this.RangeReadback.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Scope
            // 
            this.Scope.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Scope.ColorHistogram = System.Drawing.Color.Yellow;
            this.Scope.DataLegendVisible = false;
            this.Scope.DataScaleFactor = 1D;
            this.Scope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Scope.Location = new System.Drawing.Point(0, 0);
            this.Scope.Margin = new System.Windows.Forms.Padding(0, 0, 0, 22);
            this.Scope.Name = "Scope";
            this.Scope.Size = new System.Drawing.Size(664, 444);
            this.Scope.TabIndex = 94;
            // 
            // MessageTrigger
            // 
            this.MessageTrigger.BackColor = System.Drawing.Color.White;
            this.MessageTrigger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessageTrigger.Image = ((System.Drawing.Image)(resources.GetObject("MessageTrigger.Image")));
            this.MessageTrigger.Location = new System.Drawing.Point(67, 48);
            this.MessageTrigger.Margin = new System.Windows.Forms.Padding(0);
            this.MessageTrigger.Name = "MessageTrigger";
            this.MessageTrigger.Size = new System.Drawing.Size(25, 24);
            this.MessageTrigger.TabIndex = 95;
            this.MessageTrigger.UseVisualStyleBackColor = false;
            this.MessageTrigger.Click += new System.EventHandler(this.MessageTrigger_Click);
            // 
            // valbeZa_F100BoardTester1
            // 
            this.valbeZa_F100BoardTester1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.SetColumnSpan(this.valbeZa_F100BoardTester1, 2);
            this.valbeZa_F100BoardTester1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valbeZa_F100BoardTester1.Enabled = false;
            this.valbeZa_F100BoardTester1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valbeZa_F100BoardTester1.Location = new System.Drawing.Point(3, 33);
            this.valbeZa_F100BoardTester1.Name = "valbeZa_F100BoardTester1";
            this.valbeZa_F100BoardTester1.Size = new System.Drawing.Size(864, 430);
            this.valbeZa_F100BoardTester1.TabIndex = 0;
            // 
            // label1119
            // 
            this.label1119.AutoSize = true;
            this.label1119.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1119.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1119.Location = new System.Drawing.Point(3, 0);
            this.label1119.Name = "label1119";
            this.label1119.Size = new System.Drawing.Size(676, 30);
            this.label1119.TabIndex = 5;
            this.label1119.Text = "Available M10s";
            this.label1119.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AvailableM10Combo
            // 
            this.AvailableM10Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AvailableM10Combo.FormattingEnabled = true;
            this.AvailableM10Combo.Location = new System.Drawing.Point(685, 3);
            this.AvailableM10Combo.Name = "AvailableM10Combo";
            this.AvailableM10Combo.Size = new System.Drawing.Size(182, 24);
            this.AvailableM10Combo.TabIndex = 4;
            this.AvailableM10Combo.SelectedIndexChanged += new System.EventHandler(this.AvailableM10Combo_SelectedIndexChanged);
            // 
            // CombineBox
            // 
            this.CombineBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CombineBox.Controls.Add(this.CombineLED);
            this.CombineBox.Controls.Add(this.Combine);
            this.CombineBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CombineBox.Location = new System.Drawing.Point(101, 0);
            this.CombineBox.Margin = new System.Windows.Forms.Padding(0);
            this.CombineBox.Name = "CombineBox";
            this.CombineBox.Size = new System.Drawing.Size(98, 77);
            this.CombineBox.TabIndex = 96;
            this.CombineBox.TabStop = false;
            this.CombineBox.Text = "Combine";
            // 
            // CombineLED
            // 
            this.CombineLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.CombineLED.Location = new System.Drawing.Point(60, 34);
            this.CombineLED.Name = "CombineLED";
            this.CombineLED.OffColor = System.Drawing.Color.DarkGray;
            this.CombineLED.Size = new System.Drawing.Size(24, 24);
            this.CombineLED.TabIndex = 8;
            // 
            // Combine
            // 
            this.Combine.Location = new System.Drawing.Point(6, 26);
            this.Combine.Name = "Combine";
            this.Combine.Size = new System.Drawing.Size(56, 40);
            this.Combine.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
            this.Combine.TabIndex = 63;
            this.Combine.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.Combine_StateChanged);
            // 
            // label117
            // 
            this.label117.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label117.Location = new System.Drawing.Point(3, 4);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(175, 23);
            this.label117.TabIndex = 10;
            this.label117.Text = "Enhanced Mode";
            // 
            // EnhancedMode
            // 
            this.EnhancedMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EnhancedMode.Controls.Add(this.groupBox22);
            this.EnhancedMode.Controls.Add(this.groupBox21);
            this.EnhancedMode.Controls.Add(this.groupBox18);
            this.EnhancedMode.Controls.Add(this.label117);
            this.EnhancedMode.Location = new System.Drawing.Point(326, 219);
            this.EnhancedMode.Name = "EnhancedMode";
            this.EnhancedMode.Size = new System.Drawing.Size(200, 213);
            this.EnhancedMode.TabIndex = 24;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.label1121);
            this.groupBox22.Controls.Add(this.label1120);
            this.groupBox22.Controls.Add(this.BeamDetectTimeDown);
            this.groupBox22.Controls.Add(this.BeamDetectTimeUp);
            this.groupBox22.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox22.Location = new System.Drawing.Point(9, 150);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(184, 56);
            this.groupBox22.TabIndex = 90;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Beam Detect Time";
            // 
            // label1121
            // 
            this.label1121.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1121.Location = new System.Drawing.Point(100, 24);
            this.label1121.Name = "label1121";
            this.label1121.Size = new System.Drawing.Size(16, 24);
            this.label1121.TabIndex = 92;
            this.label1121.Text = "D";
            this.label1121.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1120
            // 
            this.label1120.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1120.Location = new System.Drawing.Point(9, 24);
            this.label1120.Name = "label1120";
            this.label1120.Size = new System.Drawing.Size(16, 24);
            this.label1120.TabIndex = 91;
            this.label1120.Text = "U";
            this.label1120.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BeamDetectTimeDown
            // 
            this.BeamDetectTimeDown.BackColor = System.Drawing.Color.White;
            this.BeamDetectTimeDown.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BeamDetectTimeDown.ForeColor = System.Drawing.Color.Black;
            this.BeamDetectTimeDown.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.BeamDetectTimeDown.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.BeamDetectTimeDown.Location = new System.Drawing.Point(121, 24);
            this.BeamDetectTimeDown.Name = "BeamDetectTimeDown";
            this.BeamDetectTimeDown.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.BeamDetectTimeDown.Size = new System.Drawing.Size(57, 26);
            this.BeamDetectTimeDown.TabIndex = 89;
            this.BeamDetectTimeDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.BeamDetectTimeDown.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.BeamDetectTimeDown_AfterChangeValue);
            // 
            // BeamDetectTimeUp
            // 
            this.BeamDetectTimeUp.BackColor = System.Drawing.Color.White;
            this.BeamDetectTimeUp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BeamDetectTimeUp.ForeColor = System.Drawing.Color.Black;
            this.BeamDetectTimeUp.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.BeamDetectTimeUp.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.BeamDetectTimeUp.Location = new System.Drawing.Point(27, 24);
            this.BeamDetectTimeUp.Name = "BeamDetectTimeUp";
            this.BeamDetectTimeUp.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.BeamDetectTimeUp.Size = new System.Drawing.Size(57, 26);
            this.BeamDetectTimeUp.TabIndex = 88;
            this.BeamDetectTimeUp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.BeamDetectTimeUp.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.BeamDetectTimeUp_AfterChangeValue);
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.label1117);
            this.groupBox21.Controls.Add(this.BeamDetectLevel);
            this.groupBox21.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox21.Location = new System.Drawing.Point(7, 89);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(184, 56);
            this.groupBox21.TabIndex = 90;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Beam Detect Level";
            // 
            // label1117
            // 
            this.label1117.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1117.Location = new System.Drawing.Point(136, 24);
            this.label1117.Name = "label1117";
            this.label1117.Size = new System.Drawing.Size(16, 24);
            this.label1117.TabIndex = 89;
            this.label1117.Text = "C";
            this.label1117.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BeamDetectLevel
            // 
            this.BeamDetectLevel.BackColor = System.Drawing.Color.White;
            this.BeamDetectLevel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BeamDetectLevel.ForeColor = System.Drawing.Color.Black;
            this.BeamDetectLevel.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.BeamDetectLevel.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.BeamDetectLevel.Location = new System.Drawing.Point(9, 24);
            this.BeamDetectLevel.Name = "BeamDetectLevel";
            this.BeamDetectLevel.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.BeamDetectLevel.Size = new System.Drawing.Size(117, 26);
            this.BeamDetectLevel.TabIndex = 88;
            this.BeamDetectLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.BeamDetectLevel.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.BeamDetectLevel_AfterChangeValue);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 206F));
            this.tableLayoutPanel3.Controls.Add(this.Scope, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.rightLayoutPanel, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(870, 466);
            this.tableLayoutPanel3.TabIndex = 97;
            // 
            // rightLayoutPanel
            // 
            this.rightLayoutPanel.Controls.Add(this.flowLayoutPanel3);
            this.rightLayoutPanel.Controls.Add(this.DataDisplayGroupBox);
            this.rightLayoutPanel.Controls.Add(this.groupBox2110);
            this.rightLayoutPanel.Controls.Add(this.groupBox211);
            this.rightLayoutPanel.Controls.Add(this.groupBox2115);
            this.rightLayoutPanel.Controls.Add(this.flowLayoutPanel2);
            this.rightLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.rightLayoutPanel.Location = new System.Drawing.Point(667, 3);
            this.rightLayoutPanel.Name = "rightLayoutPanel";
            this.rightLayoutPanel.Size = new System.Drawing.Size(200, 460);
            this.rightLayoutPanel.TabIndex = 95;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel3.Controls.Add(this.InitiateButton);
            this.flowLayoutPanel3.Controls.Add(this.AbortButton);
            this.flowLayoutPanel3.Controls.Add(this.tableLayoutPanel55);
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(24, 0);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(176, 72);
            this.flowLayoutPanel3.TabIndex = 0;
            // 
            // tableLayoutPanel55
            // 
            this.tableLayoutPanel55.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel55.AutoSize = true;
            this.tableLayoutPanel55.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel55.ColumnCount = 3;
            this.tableLayoutPanel55.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel55.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel55.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel55.Controls.Add(this.label1161, 1, 0);
            this.tableLayoutPanel55.Controls.Add(this.MeasuringLED, 0, 0);
            this.tableLayoutPanel55.Controls.Add(this.MessageTrigger, 2, 2);
            this.tableLayoutPanel55.Controls.Add(this.TriggeringLED, 0, 1);
            this.tableLayoutPanel55.Controls.Add(this.GatedLED, 0, 2);
            this.tableLayoutPanel55.Controls.Add(this.label1154, 1, 2);
            this.tableLayoutPanel55.Controls.Add(this.label1112, 1, 1);
            this.tableLayoutPanel55.Location = new System.Drawing.Point(78, 0);
            this.tableLayoutPanel55.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel55.Name = "tableLayoutPanel55";
            this.tableLayoutPanel55.RowCount = 3;
            this.tableLayoutPanel55.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel55.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel55.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel55.Size = new System.Drawing.Size(92, 72);
            this.tableLayoutPanel55.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.groupBox33);
            this.flowLayoutPanel2.Controls.Add(this.CombineBox);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(1, 339);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(199, 77);
            this.flowLayoutPanel2.TabIndex = 96;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.valbeZa_F100BoardTester1, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.AvailableM10Combo, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.label1119, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(870, 466);
            this.tableLayoutPanel6.TabIndex = 6;
            // 
            // VALBEZA_F100BoardUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScrollMinSize = new System.Drawing.Size(856, 517);
            this.ClientSize = new System.Drawing.Size(878, 544);
            this.Name = "VALBEZA_F100BoardUI";
            this.Text = "F100";
            this.PagesTabControl.ResumeLayout(false);
            this.MainTabPage.ResumeLayout(false);
            this.DiagnosticTabPage.ResumeLayout(false);
            this.DiagnosticTabPage.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.Current1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).EndInit();
            this.panel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExternalBias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExternalBiasReadback)).EndInit();
            this.groupBox211.ResumeLayout(false);
            this.DataDisplayGroupBox.ResumeLayout(false);
            this.DataDisplayGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TriggerCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZeroedLED)).EndInit();
            this.groupBox116.ResumeLayout(false);
            this.ExternalBiasGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExternalBiasMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrimOffset)).EndInit();
            this.groupBox19.ResumeLayout(false);
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChargeRateMonitor)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBox2114.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cal0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalCurrentLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalCurrentSwitch)).EndInit();
            this.panel5.ResumeLayout(false);
            this.CalOffsetGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Cal15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led118)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led119)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1110)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1111)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1113)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1115)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1112)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1114)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led117)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led116)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led115)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led114)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led113)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led112)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cal1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led111)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led110)).EndInit();
            this.groupBox2113.ResumeLayout(false);
            this.CalGainGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GainCal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GainLed)).EndInit();
            this.groupBox2115.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GatedLED)).EndInit();
            this.groupBox33.ResumeLayout(false);
            this.groupBox33.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActuatorBLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActuatorALED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RelayActuatedLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RelayActuatedSwitch)).EndInit();
            this.groupBox2110.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RangeReadback)).EndInit();
            this.CombineBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CombineLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Combine)).EndInit();
            this.EnhancedMode.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BeamDetectTimeDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BeamDetectTimeUp)).EndInit();
            this.groupBox21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BeamDetectLevel)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.rightLayoutPanel.ResumeLayout(false);
            this.rightLayoutPanel.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.tableLayoutPanel55.ResumeLayout(false);
            this.tableLayoutPanel55.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
