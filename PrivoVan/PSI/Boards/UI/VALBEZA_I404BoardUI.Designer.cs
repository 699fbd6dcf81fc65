using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_I404BoardUI 
	{
		private void InitializeComponent()
		{
			this.MainPage = new System.Windows.Forms.TabPage();
			this.Current4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.Current3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.Current2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.Current1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.MeasuringLED = new NationalInstruments.UI.WindowsForms.Led();
			this.labelI40461 = new System.Windows.Forms.Label();
			this.InitiateButton = new System.Windows.Forms.Button();
			this.AbortButton = new System.Windows.Forms.Button();
			this.ExternalBiasReadbackFront = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.labelI40441 = new System.Windows.Forms.Label();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panel11 = new System.Windows.Forms.Panel();
			this.TestLabel1 = new System.Windows.Forms.Label();
			this.panel12 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.labelI40450 = new System.Windows.Forms.Label();
			this.ModeSelectCombo = new System.Windows.Forms.ComboBox();
			this.labelI40439 = new System.Windows.Forms.Label();
			this.ExternalBias = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelI40440 = new System.Windows.Forms.Label();
			this.ExternalBiasReadback = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.ScalingSelectCombo = new System.Windows.Forms.ComboBox();
			this.groupBox211 = new System.Windows.Forms.GroupBox();
			this.AveragingSelectCombo = new System.Windows.Forms.ComboBox();
			this.ResetAverageButton = new System.Windows.Forms.Button();
			this.DataDisplayGroupBox = new System.Windows.Forms.GroupBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.labelI40435 = new System.Windows.Forms.Label();
			this.TriggerCount = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.YValEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.XValEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.Time1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelI40452 = new System.Windows.Forms.Label();
			this.DisplayChannel1CheckBox = new System.Windows.Forms.CheckBox();
			this.DisplayChannel2CheckBox = new System.Windows.Forms.CheckBox();
			this.DisplayChannel3CheckBox = new System.Windows.Forms.CheckBox();
			this.DisplayChannel4CheckBox = new System.Windows.Forms.CheckBox();
			this.ClearZeroButton = new System.Windows.Forms.Button();
			this.ZeroedLED = new NationalInstruments.UI.WindowsForms.Led();
			this.ZeroButton = new System.Windows.Forms.Button();
			this.groupBox115 = new System.Windows.Forms.GroupBox();
			this.labelI40462 = new System.Windows.Forms.Label();
			this.groupBox116 = new System.Windows.Forms.GroupBox();
			this.TriggerSourceCombo = new System.Windows.Forms.ComboBox();
			this.labelI40453 = new System.Windows.Forms.Label();
			this.labelI40456 = new System.Windows.Forms.Label();
			this.ExternalBiasGroup = new System.Windows.Forms.GroupBox();
			this.labelI4042 = new System.Windows.Forms.Label();
			this.ExternalBiasMaxLabel = new System.Windows.Forms.Label();
			this.labelI40451 = new System.Windows.Forms.Label();
			this.ExternalBiasMax = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.TriggeringLED = new NationalInstruments.UI.WindowsForms.Led();
			this.labelI40412 = new System.Windows.Forms.Label();
			this.groupBox1115 = new System.Windows.Forms.GroupBox();
			this.labelI40449 = new System.Windows.Forms.Label();
			this.CapacitorCombo = new System.Windows.Forms.ComboBox();
			this.groupBox1116 = new System.Windows.Forms.GroupBox();
			this.IntegrationPeriodCombo = new PrivoVan.Screen_Controls.valbezaCombo();
			this.groupBox1117 = new System.Windows.Forms.GroupBox();
			this.RangeCombo = new PrivoVan.Screen_Controls.valbezaCombo();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox22 = new System.Windows.Forms.GroupBox();
			this.labelI40469 = new System.Windows.Forms.Label();
			this.Resolution = new PrivoVan.Screen_Controls.valbezaCombo();
			this.groupBox21 = new System.Windows.Forms.GroupBox();
			this.labelI40470 = new System.Windows.Forms.Label();
			this.PositionPolarity = new System.Windows.Forms.CheckBox();
			this.labelI40455 = new System.Windows.Forms.Label();
			this.PositionMinimum = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.groupBox20 = new System.Windows.Forms.GroupBox();
			this.labelI40472 = new System.Windows.Forms.Label();
			this.FrequencyInputRange = new System.Windows.Forms.ComboBox();
			this.labelI40471 = new System.Windows.Forms.Label();
			this.Monitors = new System.Windows.Forms.ComboBox();
			this.groupBox19 = new System.Windows.Forms.GroupBox();
			this.ReadAverage = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.groupBox18 = new System.Windows.Forms.GroupBox();
			this.IntegrationAverage = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelI40416 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox24 = new System.Windows.Forms.GroupBox();
			this.FallingEdgeRadioButton = new System.Windows.Forms.RadioButton();
			this.RisingEdgeRadioButton = new System.Windows.Forms.RadioButton();
			this.labelI4041144 = new System.Windows.Forms.Label();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.TriggerPointsInfiniteButton = new System.Windows.Forms.Button();
			this.TriggerPointsInput = new PrivoVan.Screen_Controls.InfiniteUINT32Input();
			this.CalibrationSaveButton = new System.Windows.Forms.Button();
			this.CalibrationDefaultsButton = new System.Windows.Forms.Button();
			this.CalGainCap1_3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalGainCap1_2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalGainCap1_1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalGainCap1_0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelI40426 = new System.Windows.Forms.Label();
			this.labelI40427 = new System.Windows.Forms.Label();
			this.labelI40428 = new System.Windows.Forms.Label();
			this.labelI40429 = new System.Windows.Forms.Label();
			this.BigCapGainLabel = new System.Windows.Forms.Label();
			this.CalGainCap0_3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalGainCap0_2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalGainCap0_1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalGainCap0_0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalibrateButton = new System.Windows.Forms.Button();
			this.SmallCapGainLabel = new System.Windows.Forms.Label();
			this.labelI40422 = new System.Windows.Forms.Label();
			this.labelI40424 = new System.Windows.Forms.Label();
			this.labelI40425 = new System.Windows.Forms.Label();
			this.CalCurrentLED = new NationalInstruments.UI.WindowsForms.Led();
			this.CalCurrentSwitch = new NationalInstruments.UI.WindowsForms.Switch();
			this.panel5 = new System.Windows.Forms.Panel();
			this.ClearCalibrationButton = new System.Windows.Forms.Button();
			this.groupBox23 = new System.Windows.Forms.GroupBox();
			this.CalCurrentChannel = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelI40417 = new System.Windows.Forms.Label();
			this.groupBox1112 = new System.Windows.Forms.GroupBox();
			this.labelI40445 = new System.Windows.Forms.Label();
			this.Calibrated3LED = new NationalInstruments.UI.WindowsForms.Led();
			this.Calibrated2LED = new NationalInstruments.UI.WindowsForms.Led();
			this.Calibrated1LED = new NationalInstruments.UI.WindowsForms.Led();
			this.Calibrated0LED = new NationalInstruments.UI.WindowsForms.Led();
			this.label38 = new System.Windows.Forms.Label();
			this.groupBox25 = new System.Windows.Forms.GroupBox();
			this.GatedLED = new NationalInstruments.UI.WindowsForms.Led();
			this.labelI40454 = new System.Windows.Forms.Label();
			this.GraphTabControl = new System.Windows.Forms.TabControl();
			this.CurrentPlotTab = new System.Windows.Forms.TabPage();
			this.Scope = new PrivoVan.UI.WindowsForms.valbezaScope();
			this.PositionPlotTab = new System.Windows.Forms.TabPage();
			this.XYPlotTab = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.QuadCurrent3Panel = new System.Windows.Forms.Panel();
			this.QuadCurrent3Label = new System.Windows.Forms.Label();
			this.QuadCurrent3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.QuadCurrent1Panel = new System.Windows.Forms.Panel();
			this.QuadCurrent1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.QuadCurrent1Label = new System.Windows.Forms.Label();
			this.QuadCurrent4Panel = new System.Windows.Forms.Panel();
			this.QuadCurrent4Label = new System.Windows.Forms.Label();
			this.QuadCurrent4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.QuadCurrent2Panel = new System.Windows.Forms.Panel();
			this.QuadCurrent2Label = new System.Windows.Forms.Label();
			this.QuadCurrent2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.QuadrantGraph = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
			this.xAxis2 = new NationalInstruments.UI.XAxis();
			this.yAxis2 = new NationalInstruments.UI.YAxis();
			this.XandYPlotTab = new System.Windows.Forms.TabPage();
			this.labelI40431 = new System.Windows.Forms.Label();
			this.labelI40432 = new System.Windows.Forms.Label();
			this.SplitCurrent2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.SplitCurrent3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.YSplitGraph = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			this.scatterPlot3 = new NationalInstruments.UI.ScatterPlot();
			this.xAxis4 = new NationalInstruments.UI.XAxis();
			this.yAxis4 = new NationalInstruments.UI.YAxis();
			this.labelI40418 = new System.Windows.Forms.Label();
			this.labelI40415 = new System.Windows.Forms.Label();
			this.SplitCurrent1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.SplitCurrent4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.XSplitGraph = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			this.scatterPlot2 = new NationalInstruments.UI.ScatterPlot();
			this.xAxis3 = new NationalInstruments.UI.XAxis();
			this.yAxis3 = new NationalInstruments.UI.YAxis();
			this.XYGainGroupBox = new System.Windows.Forms.GroupBox();
			this.labelI40413 = new System.Windows.Forms.Label();
			this.labelI40410 = new System.Windows.Forms.Label();
			this.YGainVal = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.XGainVal = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.MessageTrigger = new System.Windows.Forms.Button();
			this.ResetPanel = new System.Windows.Forms.Panel();
			this.labelI40448 = new System.Windows.Forms.Label();
			this.labelI40447 = new System.Windows.Forms.Label();
			this.SetupTime = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.BigCapGainLabel2 = new System.Windows.Forms.Label();
			this.SmallCapGainLabel2 = new System.Windows.Forms.Label();
			this.labelI40433 = new System.Windows.Forms.Label();
			this.labelI40437 = new System.Windows.Forms.Label();
			this.labelI40436 = new System.Windows.Forms.Label();
			this.labelI40438 = new System.Windows.Forms.Label();
			this.SettleTimeReadback0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.Sw1TimeBackReadback = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.Sw1TimeBackInput = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.SettleTimeReadback1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.ResetTimeReadback0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.Sw1TimeFrontReadback = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.ResetTimeReadback1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.Sw1TimeFrontInput = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelI40446 = new System.Windows.Forms.Label();
			this.SettleTimeInput = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelI4047 = new System.Windows.Forms.Label();
			this.ResetTimeInput = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelI4048 = new System.Windows.Forms.Label();
			this.labelI4045 = new System.Windows.Forms.Label();
			this.labelI4046 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.labelI40457 = new System.Windows.Forms.Label();
			this.labelI40459 = new System.Windows.Forms.Label();
			this.labelI40460 = new System.Windows.Forms.Label();
			this.labelI40463 = new System.Windows.Forms.Label();
			this.numericEdit1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.numericEdit2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.numericEdit3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.numericEdit4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.scatterGraph1 = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			this.scatterPlot4 = new NationalInstruments.UI.ScatterPlot();
			this.xAxis1 = new NationalInstruments.UI.XAxis();
			this.yAxis1 = new NationalInstruments.UI.YAxis();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.richTextBox2 = new System.Windows.Forms.RichTextBox();
			this.richTextBox3 = new System.Windows.Forms.RichTextBox();
			this.labelI40464 = new System.Windows.Forms.Label();
			this.labelI40465 = new System.Windows.Forms.Label();
			this.numericEdit5 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.numericEdit6 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.scatterGraph2 = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			this.scatterPlot5 = new NationalInstruments.UI.ScatterPlot();
			this.xAxis5 = new NationalInstruments.UI.XAxis();
			this.yAxis5 = new NationalInstruments.UI.YAxis();
			this.labelI40466 = new System.Windows.Forms.Label();
			this.labelI40467 = new System.Windows.Forms.Label();
			this.numericEdit7 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.numericEdit8 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.scatterGraph3 = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			this.scatterPlot6 = new NationalInstruments.UI.ScatterPlot();
			this.xAxis6 = new NationalInstruments.UI.XAxis();
			this.yAxis6 = new NationalInstruments.UI.YAxis();
			this.labelI40414 = new System.Windows.Forms.Label();
			this.AvailableB10Combo = new System.Windows.Forms.ComboBox();
			this.labelI40468 = new System.Windows.Forms.Label();
			this.AvailableM10Combo = new System.Windows.Forms.ComboBox();
			this.valbeZa_I404BoardTester1 = new PrivoVan.PSI.Boards.Test.VALBEZA_I404BoardTester();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.ModeXY = new System.Windows.Forms.Label();
			this.groupBox26 = new System.Windows.Forms.GroupBox();
			this.YOffsetVal = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelOffset2 = new System.Windows.Forms.Label();
			this.XOffsetVal = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.labelOffset16 = new System.Windows.Forms.Label();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label39 = new System.Windows.Forms.Label();
			this.MapCompensatedValues = new System.Windows.Forms.CheckBox();
			this.groupBox27 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
			this.CalCompOffset4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalCompOffset3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalCompOffset2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalCompOffset1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalCompGain3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalCompGain2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CalCompGain1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.label33 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.CalCompGain4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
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
			((System.ComponentModel.ISupportInitialize)(this.Current4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Current3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Current2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Current1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ExternalBiasReadbackFront)).BeginInit();
			this.panel12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExternalBias)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ExternalBiasReadback)).BeginInit();
			this.groupBox211.SuspendLayout();
			this.DataDisplayGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TriggerCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.YValEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.XValEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Time1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ZeroedLED)).BeginInit();
			this.groupBox115.SuspendLayout();
			this.groupBox116.SuspendLayout();
			this.ExternalBiasGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExternalBiasMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).BeginInit();
			this.groupBox1115.SuspendLayout();
			this.groupBox1116.SuspendLayout();
			this.groupBox1117.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox22.SuspendLayout();
			this.groupBox21.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PositionMinimum)).BeginInit();
			this.groupBox20.SuspendLayout();
			this.groupBox19.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ReadAverage)).BeginInit();
			this.groupBox18.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IntegrationAverage)).BeginInit();
			this.panel3.SuspendLayout();
			this.groupBox24.SuspendLayout();
			this.groupBox13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CalGainCap1_3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalGainCap1_2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalGainCap1_1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalGainCap1_0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalGainCap0_3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalGainCap0_2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalGainCap0_1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalGainCap0_0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCurrentLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCurrentSwitch)).BeginInit();
			this.panel5.SuspendLayout();
			this.groupBox23.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CalCurrentChannel)).BeginInit();
			this.groupBox1112.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Calibrated3LED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Calibrated2LED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Calibrated1LED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Calibrated0LED)).BeginInit();
			this.groupBox25.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GatedLED)).BeginInit();
			this.GraphTabControl.SuspendLayout();
			this.CurrentPlotTab.SuspendLayout();
			this.XYPlotTab.SuspendLayout();
			this.tableLayoutPanel11.SuspendLayout();
			this.panel1.SuspendLayout();
			this.QuadCurrent3Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.QuadCurrent3)).BeginInit();
			this.QuadCurrent1Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.QuadCurrent1)).BeginInit();
			this.QuadCurrent4Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.QuadCurrent4)).BeginInit();
			this.QuadCurrent2Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.QuadCurrent2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.QuadrantGraph)).BeginInit();
			this.XandYPlotTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitCurrent2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCurrent3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.YSplitGraph)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCurrent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCurrent4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.XSplitGraph)).BeginInit();
			this.XYGainGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.YGainVal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.XGainVal)).BeginInit();
			this.ResetPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SetupTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SettleTimeReadback0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Sw1TimeBackReadback)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Sw1TimeBackInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SettleTimeReadback1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ResetTimeReadback0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Sw1TimeFrontReadback)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ResetTimeReadback1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Sw1TimeFrontInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SettleTimeInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ResetTimeInput)).BeginInit();
			this.tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEdit4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).BeginInit();
			this.tabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericEdit5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEdit6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scatterGraph2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEdit7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEdit8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scatterGraph3)).BeginInit();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.groupBox26.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.YOffsetVal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.XOffsetVal)).BeginInit();
			this.flowLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			this.tableLayoutPanel12.SuspendLayout();
			this.flowLayoutPanel4.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox27.SuspendLayout();
			this.tableLayoutPanel13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CalCompOffset4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCompOffset3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCompOffset2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCompOffset1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCompGain3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCompGain2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCompGain1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalCompGain4)).BeginInit();
			this.SuspendLayout();
			// 
			// PagesTabControl
			// 
			this.PagesTabControl.Size = new System.Drawing.Size(953, 852);
			this.PagesTabControl.Text = "";
			// 
			// DeviceLabel
			// 
			this.DeviceLabel.Size = new System.Drawing.Size(252, 31);
			this.DeviceLabel.Text = "I404 Quad Amplifier";
			// 
			// MainTabPage
			// 
			this.MainTabPage.Controls.Add(this.tableLayoutPanel3);
			this.MainTabPage.ForeColor = System.Drawing.Color.Black;
			this.MainTabPage.Size = new System.Drawing.Size(945, 546);
			// 
			// DiagnosticTabPage
			// 
			this.DiagnosticTabPage.Controls.Add(this.tabControl1);
			this.DiagnosticTabPage.Controls.Add(this.ResetPanel);
			this.DiagnosticTabPage.Controls.Add(this.panel3);
			this.DiagnosticTabPage.Controls.Add(this.panel2);
			this.DiagnosticTabPage.Controls.Add(this.ExternalBiasGroup);
			this.DiagnosticTabPage.Location = new System.Drawing.Point(4, 32);
			this.DiagnosticTabPage.Size = new System.Drawing.Size(945, 546);
			this.DiagnosticTabPage.Click += new System.EventHandler(this.DiagnosticTabPage_Click);
			// 
			// DevicePage
			// 
			this.DevicePage.Location = new System.Drawing.Point(4, 32);
			this.DevicePage.Size = new System.Drawing.Size(945, 546);
			// 
			// FactoryTab
			// 
			this.FactoryTab.Size = new System.Drawing.Size(945, 546);
			// 
			// TestTab
			// 
			this.TestTab.Controls.Add(this.tableLayoutPanel12);
			this.TestTab.Location = new System.Drawing.Point(4, 32);
			this.TestTab.Size = new System.Drawing.Size(945, 546);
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
			// Current4
			// 
			this.Current4.BackColor = System.Drawing.Color.Black;
			this.Current4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Current4.ForeColor = System.Drawing.Color.Lime;
			this.Current4.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
			this.Current4.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.Current4.Location = new System.Drawing.Point(64, 133);
			this.Current4.Name = "Current4";
			this.Current4.Size = new System.Drawing.Size(128, 26);
			this.Current4.TabIndex = 22;
			this.Current4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Current3
			// 
			this.Current3.BackColor = System.Drawing.Color.Black;
			this.Current3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Current3.ForeColor = System.Drawing.Color.Lime;
			this.Current3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
			this.Current3.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.Current3.Location = new System.Drawing.Point(64, 106);
			this.Current3.Name = "Current3";
			this.Current3.Size = new System.Drawing.Size(128, 26);
			this.Current3.TabIndex = 21;
			this.Current3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Current2
			// 
			this.Current2.BackColor = System.Drawing.Color.Black;
			this.Current2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Current2.ForeColor = System.Drawing.Color.Lime;
			this.Current2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
			this.Current2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.Current2.Location = new System.Drawing.Point(64, 79);
			this.Current2.Name = "Current2";
			this.Current2.Size = new System.Drawing.Size(128, 26);
			this.Current2.TabIndex = 20;
			this.Current2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Current1
			// 
			this.Current1.BackColor = System.Drawing.Color.Black;
			this.Current1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Current1.ForeColor = System.Drawing.Color.Lime;
			this.Current1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
			this.Current1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.Current1.Location = new System.Drawing.Point(64, 52);
			this.Current1.Name = "Current1";
			this.Current1.Size = new System.Drawing.Size(128, 26);
			this.Current1.TabIndex = 19;
			this.Current1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// MeasuringLED
			// 
			this.MeasuringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.MeasuringLED.Location = new System.Drawing.Point(0, 0);
			this.MeasuringLED.Margin = new System.Windows.Forms.Padding(0);
			this.MeasuringLED.Name = "MeasuringLED";
			this.MeasuringLED.Size = new System.Drawing.Size(24, 24);
			this.MeasuringLED.TabIndex = 25;
			// 
			// labelI40461
			// 
			this.labelI40461.AutoSize = true;
			this.tableLayoutPanel10.SetColumnSpan(this.labelI40461, 2);
			this.labelI40461.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelI40461.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelI40461.Location = new System.Drawing.Point(24, 0);
			this.labelI40461.Margin = new System.Windows.Forms.Padding(0);
			this.labelI40461.Name = "labelI40461";
			this.labelI40461.Size = new System.Drawing.Size(74, 24);
			this.labelI40461.TabIndex = 38;
			this.labelI40461.Text = "Measuring";
			this.labelI40461.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// InitiateButton
			// 
			this.InitiateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
			this.AbortButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
			// ExternalBiasReadbackFront
			// 
			this.ExternalBiasReadbackFront.BackColor = System.Drawing.Color.Black;
			this.ExternalBiasReadbackFront.Enabled = false;
			this.ExternalBiasReadbackFront.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExternalBiasReadbackFront.ForeColor = System.Drawing.Color.Lime;
			this.ExternalBiasReadbackFront.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
			this.ExternalBiasReadbackFront.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.ExternalBiasReadbackFront.Location = new System.Drawing.Point(7, 53);
			this.ExternalBiasReadbackFront.Name = "ExternalBiasReadbackFront";
			this.ExternalBiasReadbackFront.Size = new System.Drawing.Size(81, 26);
			this.ExternalBiasReadbackFront.TabIndex = 5;
			this.ExternalBiasReadbackFront.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(0, 0);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(104, 24);
			this.checkBox1.TabIndex = 0;
			// 
			// labelI40441
			// 
			this.labelI40441.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelI40441.Location = new System.Drawing.Point(119, 25);
			this.labelI40441.Name = "labelI40441";
			this.labelI40441.Size = new System.Drawing.Size(22, 24);
			this.labelI40441.TabIndex = 21;
			this.labelI40441.Text = "s";
			this.labelI40441.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			// labelI40450
			// 
			this.labelI40450.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelI40450.Location = new System.Drawing.Point(127, 24);
			this.labelI40450.Name = "labelI40450";
			this.labelI40450.Size = new System.Drawing.Size(16, 24);
			this.labelI40450.TabIndex = 21;
			this.labelI40450.Text = "A";
			this.labelI40450.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ModeSelectCombo
			// 
			this.ModeSelectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ModeSelectCombo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ModeSelectCombo.Items.AddRange(new object[] {
            "Current",
            "Charge"});
			this.ModeSelectCombo.Location = new System.Drawing.Point(8, 16);
			this.ModeSelectCombo.Name = "ModeSelectCombo";
			this.ModeSelectCombo.Size = new System.Drawing.Size(104, 27);
			this.ModeSelectCombo.TabIndex = 13;
			this.ModeSelectCombo.SelectedIndexChanged += new System.EventHandler(this.ModeSelectCombo_SelectedIndexChanged);
			// 
			// labelI40439
			// 
			this.labelI40439.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelI40439.Location = new System.Drawing.Point(96, 160);
			this.labelI40439.Name = "labelI40439";
			this.labelI40439.Size = new System.Drawing.Size(24, 16);
			this.labelI40439.TabIndex = 11;
			this.labelI40439.Text = "V";
			this.labelI40439.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ExternalBias
			// 
			this.ExternalBias.BackColor = System.Drawing.Color.White;
			this.ExternalBias.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExternalBias.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
			this.ExternalBias.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
			this.ExternalBias.Location = new System.Drawing.Point(14, 134);
			this.ExternalBias.Name = "ExternalBias";
			this.ExternalBias.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceValue;
			this.ExternalBias.Size = new System.Drawing.Size(88, 26);
			this.ExternalBias.TabIndex = 37;
			this.ExternalBias.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ExternalBias.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternalBias_AfterChangeValue);
			this.ExternalBias.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
			// 
			// labelI40440
			// 
			this.labelI40440.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelI40440.Location = new System.Drawing.Point(102, 166);
			this.labelI40440.Name = "labelI40440";
			this.labelI40440.Size = new System.Drawing.Size(24, 14);
			this.labelI40440.TabIndex = 12;
			this.labelI40440.Text = "V";
			this.labelI40440.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ExternalBiasReadback
			// 
			this.ExternalBiasReadback.BackColor = System.Drawing.Color.Black;
			this.ExternalBiasReadback.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExternalBiasReadback.ForeColor = System.Drawing.Color.Lime;
			this.ExternalBiasReadback.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
			this.ExternalBiasReadback.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.ExternalBiasReadback.Location = new System.Drawing.Point(14, 158);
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
			this.ScalingSelectCombo.Location = new System.Drawing.Point(120, 16);
			this.ScalingSelectCombo.Name = "ScalingSelectCombo";
			this.ScalingSelectCombo.Size = new System.Drawing.Size(72, 27);
			this.ScalingSelectCombo.TabIndex = 14;
			this.ScalingSelectCombo.SelectedIndexChanged += new System.EventHandler(this.ScalingSelectCombo_SelectedIndexChanged);
			// 
			// groupBox211
			// 
			this.groupBox211.Controls.Add(this.AveragingSelectCombo);
			this.groupBox211.Controls.Add(this.ResetAverageButton);
			this.groupBox211.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox211.Location = new System.Drawing.Point(3, 371);
			this.groupBox211.Name = "groupBox211";
			this.groupBox211.Size = new System.Drawing.Size(200, 49);
			this.groupBox211.TabIndex = 8;
			this.groupBox211.TabStop = false;
			this.groupBox211.Text = "Low Pass Filter";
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
			this.AveragingSelectCombo.Location = new System.Drawing.Point(80, 20);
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
			this.ResetAverageButton.Location = new System.Drawing.Point(8, 20);
			this.ResetAverageButton.Name = "ResetAverageButton";
			this.ResetAverageButton.Size = new System.Drawing.Size(64, 24);
			this.ResetAverageButton.TabIndex = 26;
			this.ResetAverageButton.Text = "Reset";
			this.ResetAverageButton.UseVisualStyleBackColor = false;
			this.ResetAverageButton.Click += new System.EventHandler(this.ResetAverageButton_Click);
			// 
			// DataDisplayGroupBox
			// 
			this.DataDisplayGroupBox.Controls.Add(this.label37);
			this.DataDisplayGroupBox.Controls.Add(this.label36);
			this.DataDisplayGroupBox.Controls.Add(this.labelI40435);
			this.DataDisplayGroupBox.Controls.Add(this.TriggerCount);
			this.DataDisplayGroupBox.Controls.Add(this.YValEdit);
			this.DataDisplayGroupBox.Controls.Add(this.XValEdit);
			this.DataDisplayGroupBox.Controls.Add(this.Time1);
			this.DataDisplayGroupBox.Controls.Add(this.labelI40452);
			this.DataDisplayGroupBox.Controls.Add(this.Current4);
			this.DataDisplayGroupBox.Controls.Add(this.Current3);
			this.DataDisplayGroupBox.Controls.Add(this.Current2);
			this.DataDisplayGroupBox.Controls.Add(this.Current1);
			this.DataDisplayGroupBox.Controls.Add(this.DisplayChannel1CheckBox);
			this.DataDisplayGroupBox.Controls.Add(this.DisplayChannel2CheckBox);
			this.DataDisplayGroupBox.Controls.Add(this.DisplayChannel3CheckBox);
			this.DataDisplayGroupBox.Controls.Add(this.DisplayChannel4CheckBox);
			this.DataDisplayGroupBox.Controls.Add(this.ModeSelectCombo);
			this.DataDisplayGroupBox.Controls.Add(this.ScalingSelectCombo);
			this.DataDisplayGroupBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DataDisplayGroupBox.Location = new System.Drawing.Point(3, 81);
			this.DataDisplayGroupBox.Name = "DataDisplayGroupBox";
			this.DataDisplayGroupBox.Size = new System.Drawing.Size(200, 284);
			this.DataDisplayGroupBox.TabIndex = 7;
			this.DataDisplayGroupBox.TabStop = false;
			// 
			// label37
			// 
			this.label37.BackColor = System.Drawing.Color.Magenta;
			this.label37.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label37.Location = new System.Drawing.Point(14, 225);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(40, 24);
			this.label37.TabIndex = 96;
			this.label37.Text = "Y";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label36
			// 
			this.label36.BackColor = System.Drawing.Color.Orange;
			this.label36.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label36.Location = new System.Drawing.Point(14, 195);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(40, 24);
			this.label36.TabIndex = 95;
			this.label36.Text = "X";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelI40435
			// 
			this.labelI40435.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelI40435.Location = new System.Drawing.Point(3, 255);
			this.labelI40435.Name = "labelI40435";
			this.labelI40435.Size = new System.Drawing.Size(56, 22);
			this.labelI40435.TabIndex = 94;
			this.labelI40435.Text = "Triggers";
			this.labelI40435.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TriggerCount
			// 
			this.TriggerCount.BackColor = System.Drawing.Color.Silver;
			this.TriggerCount.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TriggerCount.ForeColor = System.Drawing.Color.Black;
			this.TriggerCount.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
			this.TriggerCount.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text;
			this.TriggerCount.Location = new System.Drawing.Point(64, 255);
			this.TriggerCount.Name = "TriggerCount";
			this.TriggerCount.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceValue;
			this.TriggerCount.Size = new System.Drawing.Size(75, 21);
			this.TriggerCount.TabIndex = 93;
			this.TriggerCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// YValEdit
			// 
			this.YValEdit.BackColor = System.Drawing.Color.Black;
			this.YValEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.YValEdit.ForeColor = System.Drawing.Color.Lime;
			this.YValEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
			this.YValEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.YValEdit.Location = new System.Drawing.Point(64, 223);
			this.YValEdit.Name = "YValEdit";
			this.YValEdit.Size = new System.Drawing.Size(128, 26);
			this.YValEdit.TabIndex = 71;
			this.YValEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// XValEdit
			// 
			this.XValEdit.BackColor = System.Drawing.Color.Black;
			this.XValEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.XValEdit.ForeColor = System.Drawing.Color.Lime;
			this.XValEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
			this.XValEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.XValEdit.Location = new System.Drawing.Point(64, 196);
			this.XValEdit.Name = "XValEdit";
			this.XValEdit.Size = new System.Drawing.Size(128, 26);
			this.XValEdit.TabIndex = 30;
			this.XValEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Time1
			// 
			this.Time1.BackColor = System.Drawing.Color.Black;
			this.Time1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Time1.ForeColor = System.Drawing.Color.Lime;
			this.Time1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
			this.Time1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			this.Time1.Location = new System.Drawing.Point(64, 165);
			this.Time1.Name = "Time1";
			this.Time1.Size = new System.Drawing.Size(128, 26);
			this.Time1.TabIndex = 23;
			this.Time1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelI40452
			// 
			this.labelI40452.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelI40452.Location = new System.Drawing.Point(9, 165);
			this.labelI40452.Name = "labelI40452";
			this.labelI40452.Size = new System.Drawing.Size(48, 25);
			this.labelI40452.TabIndex = 28;
			this.labelI40452.Text = "T (s)";
			this.labelI40452.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DisplayChannel1CheckBox
			// 
			this.DisplayChannel1CheckBox.AccessibleDescription = "0";
			this.DisplayChannel1CheckBox.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.DisplayChannel1CheckBox.Checked = true;
			this.DisplayChannel1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DisplayChannel1CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DisplayChannel1CheckBox.ForeColor = System.Drawing.Color.Black;
			this.DisplayChannel1CheckBox.Location = new System.Drawing.Point(14, 52);
			this.DisplayChannel1CheckBox.Name = "DisplayChannel1CheckBox";
			this.DisplayChannel1CheckBox.Size = new System.Drawing.Size(40, 24);
			this.DisplayChannel1CheckBox.TabIndex = 15;
			this.DisplayChannel1CheckBox.Text = "A";
			this.DisplayChannel1CheckBox.UseVisualStyleBackColor = false;
			this.DisplayChannel1CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
			// 
			// DisplayChannel2CheckBox
			// 
			this.DisplayChannel2CheckBox.AccessibleDescription = "1";
			this.DisplayChannel2CheckBox.BackColor = System.Drawing.Color.Red;
			this.DisplayChannel2CheckBox.Checked = true;
			this.DisplayChannel2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DisplayChannel2CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DisplayChannel2CheckBox.ForeColor = System.Drawing.Color.Black;
			this.DisplayChannel2CheckBox.Location = new System.Drawing.Point(14, 78);
			this.DisplayChannel2CheckBox.Name = "DisplayChannel2CheckBox";
			this.DisplayChannel2CheckBox.Size = new System.Drawing.Size(40, 24);
			this.DisplayChannel2CheckBox.TabIndex = 16;
			this.DisplayChannel2CheckBox.Text = "B";
			this.DisplayChannel2CheckBox.UseVisualStyleBackColor = false;
			this.DisplayChannel2CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
			// 
			// DisplayChannel3CheckBox
			// 
			this.DisplayChannel3CheckBox.AccessibleDescription = "2";
			this.DisplayChannel3CheckBox.BackColor = System.Drawing.Color.Lime;
			this.DisplayChannel3CheckBox.Checked = true;
			this.DisplayChannel3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DisplayChannel3CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DisplayChannel3CheckBox.ForeColor = System.Drawing.Color.Black;
			this.InitializeComponentPart2();
			this.InitializeComponentPart3();
			this.InitializeComponentPart4();
			this.InitializeComponentPart5();
		}
	}
}
