using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace PrivoVan.PSI.Loops.UI
{
    public partial class VALBEZA_A500LoopControllerUI : VALBEZALoopUI
    {

        /// <summary>
        /// Control setup continues in InitializeComponentPart2 through Part5, called last.
        /// </summary>
        private void InitializeComponent()
        {
            this.UtilitiesPanel = new System.Windows.Forms.Panel();
            this.UploadFpga = new System.Windows.Forms.GroupBox();
            this.UploadFpgaButton = new System.Windows.Forms.Button();
            this.UploadFpgaProgressBar = new PrivoVan.Screen_Controls.ColorProgressBar();
            this.FpgaUploadProgressLabel = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.UploadCodeButton = new System.Windows.Forms.Button();
            this.FileUploadProgressBar = new PrivoVan.Screen_Controls.ColorProgressBar();
            this.FileUploadProgressLabel = new System.Windows.Forms.Label();
            this.BootButton = new System.Windows.Forms.Button();
            this.label765 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.ConnectStateLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label7 = new System.Windows.Forms.Label();
            this.FatalStateLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.BootStateLED = new NationalInstruments.UI.WindowsForms.Led();
            this.ResetStateLED = new NationalInstruments.UI.WindowsForms.Led();
            this.ErrorStateLED = new NationalInstruments.UI.WindowsForms.Led();
            this.IdleStateLED = new NationalInstruments.UI.WindowsForms.Led();
            this.RunStateLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label2 = new System.Windows.Forms.Label();
            this.BinFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ScopePage = new GrayIris.Utilities.UI.Controls.YaTabPage();
            this.ClearButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.AcquisitionStatusPanel = new System.Windows.Forms.TableLayoutPanel();
            this.WaveformAcquisitionLabel = new System.Windows.Forms.Label();
            this.AcquistionStatusLabel = new System.Windows.Forms.Label();
            this.AcquistionStatusProgress = new PrivoVan.Screen_Controls.ColorProgressBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.RunStopSwitch = new NationalInstruments.UI.WindowsForms.Switch();
            this.label20 = new System.Windows.Forms.Label();
            this.Once = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.valbezaScope1 = new PrivoVan.UI.WindowsForms.valbezaScope();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label73 = new System.Windows.Forms.Label();
            this.ScopeTimeoutEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label72 = new System.Windows.Forms.Label();
            this.ScopeNumberSamplesEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Switch9Label = new System.Windows.Forms.RichTextBox();
            this.Switch8Label = new System.Windows.Forms.RichTextBox();
            this.Switch7Label = new System.Windows.Forms.RichTextBox();
            this.Switch6Label = new System.Windows.Forms.RichTextBox();
            this.Switch5Label = new System.Windows.Forms.RichTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.ScopeSwitch9 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ScopeSwitch8 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ScopeSwitch7 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ScopeSwitch6 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ScopeSwitch5 = new NationalInstruments.UI.WindowsForms.Switch();
            this.FileDataButton = new System.Windows.Forms.Button();
            this.groupBox111 = new System.Windows.Forms.GroupBox();
            this.ScopeSamplingRateEditCheck = new System.Windows.Forms.RadioButton();
            this.ScopeSampleRateMaxCheck = new System.Windows.Forms.RadioButton();
            this.ScopeSampleRateEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.WaveformEditButton = new System.Windows.Forms.Button();
            this.Switch4Label = new System.Windows.Forms.RichTextBox();
            this.Switch3Label = new System.Windows.Forms.RichTextBox();
            this.Switch2Label = new System.Windows.Forms.RichTextBox();
            this.Switch1Label = new System.Windows.Forms.RichTextBox();
            this.Switch0Label = new System.Windows.Forms.RichTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.ScopeSwitch4 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ScopeSwitch3 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ScopeSwitch2 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ScopeSwitch1 = new NationalInstruments.UI.WindowsForms.Switch();
            this.ScopeSwitch0 = new NationalInstruments.UI.WindowsForms.Switch();
            this.InitiateButton = new System.Windows.Forms.Button();
            this.SaveScopeFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.GCTab = new GrayIris.Utilities.UI.Controls.YaTabPage();
            this.GateCounterInternalTabControl = new System.Windows.Forms.TabControl();
            this.GateDataTabPage = new System.Windows.Forms.TabPage();
            this.GateCounterPlot = new PrivoVan.UI.WindowsForms.valbezaScope();
            this.GCRateCheck = new System.Windows.Forms.CheckBox();
            this.TriggeringLED = new NationalInstruments.UI.WindowsForms.Led();
            this.MeasuringLED = new NationalInstruments.UI.WindowsForms.Led();
            this.label41 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.ScalerData10Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label36 = new System.Windows.Forms.Label();
            this.ScalerTriggerNumberEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ScalerData9Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.GCInitiateButton = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.ScalerData8Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.GCAbortButton = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.ScalerTimeSinceStartEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ScalerData7Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.CycleNumberEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label39 = new System.Windows.Forms.Label();
            this.ScalerData6Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label40 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.ScalerData5Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ScalerData1Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label32 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.ScalerData4Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ScalerData2Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.ScalerData3Edit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.GateSetupTabPage = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.FallingEdgeRadioButton = new System.Windows.Forms.RadioButton();
            this.RisingEdgeRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.TriggerSourceCombo = new System.Windows.Forms.ComboBox();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.TriggerPointsInfiniteButton = new System.Windows.Forms.Button();
            this.TriggerPointsInput = new PrivoVan.Screen_Controls.InfiniteUINT32Input();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.label47 = new System.Windows.Forms.Label();
            this.IntegrationPeriodCombo = new PrivoVan.Screen_Controls.valbezaCombo();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.Gate1TriggerLED = new NationalInstruments.UI.WindowsForms.Led();
            this.GCFiber5Radio_1 = new System.Windows.Forms.CheckBox();
            this.GCFiber4Radio_1 = new System.Windows.Forms.CheckBox();
            this.GCFiber3Radio_1 = new System.Windows.Forms.CheckBox();
            this.GCFiber2Radio_1 = new System.Windows.Forms.CheckBox();
            this.GCFiber1Radio_1 = new System.Windows.Forms.CheckBox();
            this.GCCounterRadio_1 = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.Gate2TriggerLED = new NationalInstruments.UI.WindowsForms.Led();
            this.GCFiber5Radio_2 = new System.Windows.Forms.CheckBox();
            this.GCFiber4Radio_2 = new System.Windows.Forms.CheckBox();
            this.GCFiber3Radio_2 = new System.Windows.Forms.CheckBox();
            this.GCFiber2Radio_2 = new System.Windows.Forms.CheckBox();
            this.GCFiber1Radio_2 = new System.Windows.Forms.CheckBox();
            this.GCCounterRadio_2 = new System.Windows.Forms.CheckBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.Gate4TriggerLED = new NationalInstruments.UI.WindowsForms.Led();
            this.GCFiber5Radio_4 = new System.Windows.Forms.CheckBox();
            this.GCFiber4Radio_4 = new System.Windows.Forms.CheckBox();
            this.GCFiber3Radio_4 = new System.Windows.Forms.CheckBox();
            this.GCFiber2Radio_4 = new System.Windows.Forms.CheckBox();
            this.GCFiber1Radio_4 = new System.Windows.Forms.CheckBox();
            this.GCCounterRadio_4 = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.Gate3TriggerLED = new NationalInstruments.UI.WindowsForms.Led();
            this.GCFiber5Radio_3 = new System.Windows.Forms.CheckBox();
            this.GCFiber4Radio_3 = new System.Windows.Forms.CheckBox();
            this.GCFiber3Radio_3 = new System.Windows.Forms.CheckBox();
            this.GCFiber2Radio_3 = new System.Windows.Forms.CheckBox();
            this.GCFiber1Radio_3 = new System.Windows.Forms.CheckBox();
            this.GCCounterRadio_3 = new System.Windows.Forms.CheckBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.RunCounters = new System.Windows.Forms.CheckBox();
            this.ResetErrors = new System.Windows.Forms.Button();
            this.label66 = new System.Windows.Forms.Label();
            this.ErrorLoop9 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ErrorLoop8 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ErrorLoop7 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ErrorLoop6 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ErrorLoop5 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ErrorLoop4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ErrorLoop3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ErrorLoop2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ErrorLoop1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop1Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label68 = new System.Windows.Forms.Label();
            this.ErrorLoop0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop8Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop2Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.Loop5Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label51 = new System.Windows.Forms.Label();
            this.Loop6Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label52 = new System.Windows.Forms.Label();
            this.Loop4Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label53 = new System.Windows.Forms.Label();
            this.Loop7Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label54 = new System.Windows.Forms.Label();
            this.Loop3Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label55 = new System.Windows.Forms.Label();
            this.Loop2Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label56 = new System.Windows.Forms.Label();
            this.Loop9Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label57 = new System.Windows.Forms.Label();
            this.Loop10Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop10Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop9Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop5Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop1Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop6Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop8Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop4Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop3Messages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.Loop7Errors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.EthernetTagErrors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.EthernetSyncErrors = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.EthernetMessages = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.TCTab = new GrayIris.Utilities.UI.Controls.YaTabPage();
            this.label71 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.FullScaleF100X = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.FullScaleF3200X = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.FullScaleF3200Y = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.AutoStart_TC = new System.Windows.Forms.CheckBox();
            this.FileData_TC = new System.Windows.Forms.Button();
            this.TC_Acquire = new NationalInstruments.UI.WindowsForms.Switch();
            this.AcquistionStatusPanel_TC = new System.Windows.Forms.Panel();
            this.label69 = new System.Windows.Forms.Label();
            this.AcquistionStatusLabel_TC = new System.Windows.Forms.Label();
            this.AcquistionStatusProgress_TC = new PrivoVan.Screen_Controls.ColorProgressBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.YProfile = new System.Windows.Forms.TabPage();
            this.YProfilePlot = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
            this.xAxisF3200Y = new NationalInstruments.UI.XAxis();
            this.yAxisF3200Y = new NationalInstruments.UI.YAxis();
            this.XProfileF3200 = new System.Windows.Forms.TabPage();
            this.XProfileF3200Plot = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.scatterPlot33 = new NationalInstruments.UI.ScatterPlot();
            this.xAxisF3200X = new NationalInstruments.UI.XAxis();
            this.yAxisF3200X = new NationalInstruments.UI.YAxis();
            this.scatterPlot34 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot35 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot36 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot37 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot38 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot39 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot40 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot41 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot42 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot43 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot44 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot45 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot46 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot47 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot48 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot49 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot50 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot51 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot52 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot53 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot54 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot55 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot56 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot57 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot58 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot59 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot60 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot61 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot62 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot63 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot64 = new NationalInstruments.UI.ScatterPlot();
            this.XProfileF100 = new System.Windows.Forms.TabPage();
            this.XProfileF100Plot = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxisF100X = new NationalInstruments.UI.XAxis();
            this.yAxisF100X = new NationalInstruments.UI.YAxis();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.TotalF100 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.TotalF3200 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.UploadCodeDialog = new System.Windows.Forms.OpenFileDialog();
            this.TestTab = new GrayIris.Utilities.UI.Controls.YaTabPage();
            this.valbeZa_A500BoardTester1 = new PrivoVan.PSI.UI.WindowsForms.PSI.Boards.VALBEZA_A500BoardTester();
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.PagesTabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SystemPanel.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.PropertiesPanel.SuspendLayout();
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
            this.CommVersionBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit1)).BeginInit();
            this.UtilitiesPanel.SuspendLayout();
            this.UploadFpga.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectStateLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FatalStateLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BootStateLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResetStateLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorStateLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdleStateLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunStateLED)).BeginInit();
            this.ScopePage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.AcquisitionStatusPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RunStopSwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeTimeoutEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeNumberSamplesEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch5)).BeginInit();
            this.groupBox111.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSampleRateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch0)).BeginInit();
            this.GCTab.SuspendLayout();
            this.GateCounterInternalTabControl.SuspendLayout();
            this.GateDataTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData10Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerTriggerNumberEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData9Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData8Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerTimeSinceStartEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData7Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CycleNumberEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData6Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData5Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData1Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData4Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData2Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalerData3Edit)).BeginInit();
            this.GateSetupTabPage.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBox26.SuspendLayout();
            this.groupBox27.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gate1TriggerLED)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gate2TriggerLED)).BeginInit();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gate4TriggerLED)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gate3TriggerLED)).BeginInit();
            this.groupBox18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop1Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop8Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop2Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop5Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop6Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop4Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop7Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop3Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop2Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop9Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop10Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop10Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop9Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop5Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop1Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop6Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop8Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop4Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop3Messages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loop7Errors)).BeginInit();
            this.groupBox19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EthernetTagErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EthernetSyncErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EthernetMessages)).BeginInit();
            this.TCTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FullScaleF100X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullScaleF3200X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullScaleF3200Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TC_Acquire)).BeginInit();
            this.AcquistionStatusPanel_TC.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.YProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.YProfilePlot)).BeginInit();
            this.XProfileF3200.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XProfileF3200Plot)).BeginInit();
            this.XProfileF100.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XProfileF100Plot)).BeginInit();
            this.groupBox21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TotalF100)).BeginInit();
            this.groupBox20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TotalF3200)).BeginInit();
            this.TestTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorLabel
            // 
            this.ErrorLabel.Location = new System.Drawing.Point(9, 624);
            // 
            // JaggedEdgePanel
            // 
            this.JaggedEdgePanel.Location = new System.Drawing.Point(323, 48);
            this.JaggedEdgePanel.Size = new System.Drawing.Size(689, 18);
            // 
            // PagesTabControl
            // 
            this.PagesTabControl.Controls.Add(this.ScopePage);
            this.PagesTabControl.Controls.Add(this.GCTab);
            this.PagesTabControl.Controls.Add(this.TCTab);
            this.PagesTabControl.Controls.Add(this.TestTab);
            this.PagesTabControl.SelectedTab = this.ScopePage;
            this.PagesTabControl.Size = new System.Drawing.Size(1004, 573);
            this.PagesTabControl.Controls.SetChildIndex(this.TestTab, 0);
            this.PagesTabControl.Controls.SetChildIndex(this.TCTab, 0);
            this.PagesTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.PagesTabControl.Controls.SetChildIndex(this.GCTab, 0);
            this.PagesTabControl.Controls.SetChildIndex(this.ScopePage, 0);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox18);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.groupBox19);
            this.tabPage2.Controls.Add(this.UtilitiesPanel);
            this.tabPage2.Size = new System.Drawing.Size(996, 537);
            this.tabPage2.Text = "Setup";
            this.tabPage2.Controls.SetChildIndex(this.CommunicationPanel, 0);
            this.tabPage2.Controls.SetChildIndex(this.PropertiesPanel, 0);
            this.tabPage2.Controls.SetChildIndex(this.SystemPanel, 0);
            this.tabPage2.Controls.SetChildIndex(this.UtilitiesPanel, 0);
            this.tabPage2.Controls.SetChildIndex(this.groupBox19, 0);
            this.tabPage2.Controls.SetChildIndex(this.panel2, 0);
            this.tabPage2.Controls.SetChildIndex(this.groupBox18, 0);
            // 
            // SystemPanel
            // 
            this.SystemPanel.Size = new System.Drawing.Size(192, 320);
            // 
            // PropertiesPanel
            // 
            this.PropertiesPanel.Size = new System.Drawing.Size(200, 320);
            // 
            // groupBox16
            // 
            this.groupBox16.Location = new System.Drawing.Point(16, 143);
            // 
            // HardwareVersionLabel
            // 
            this.HardwareVersionLabel.Text = "Loading...";
            // 
            // FPGAVersionLabel
            // 
            this.FPGAVersionLabel.Text = "Loading...";
            // 
            // DeviceVersionLabel
            // 
            this.DeviceVersionLabel.Text = "Loading...";
            // 
            // CommunicationPanel
            // 
            this.CommunicationPanel.Size = new System.Drawing.Size(184, 320);
            // 
            // ResetCountersButton
            // 
            this.ResetCountersButton.Location = new System.Drawing.Point(24, 286);
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(1004, 44);
            // 
            // ConnectedLED
            // 
            this.ConnectedLED.Location = new System.Drawing.Point(749, 8);
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(778, 8);
            // 
            // PendingLED
            // 
            this.PendingLED.Location = new System.Drawing.Point(835, 8);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(864, 8);
            // 
            // DeviceLabel
            // 
            this.DeviceLabel.Text = "A500 Loop Controller";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(938, 9);
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(525, 12);
            // 
            // TimeoutErrorLED
            // 
            this.TimeoutErrorLED.Location = new System.Drawing.Point(909, 9);
            // 
            // CommunicationBar
            // 
            this.CommunicationBar.BackColor = System.Drawing.Color.White;
            this.CommunicationBar.BarColor = System.Drawing.Color.LightBlue;
            this.CommunicationBar.BorderColor = System.Drawing.Color.White;
            this.CommunicationBar.FillStyle = PrivoVan.Screen_Controls.ColorProgressBar.FillStyles.Dashed;
            this.CommunicationBar.ForeColor = System.Drawing.Color.White;
            this.CommunicationBar.Location = new System.Drawing.Point(598, 12);
            this.CommunicationBar.Maximum = 500;
            this.CommunicationBar.Minimum = 0;
            this.CommunicationBar.Name = "CommunicationBar";
            this.CommunicationBar.Size = new System.Drawing.Size(144, 16);
            this.CommunicationBar.Step = 10;
            this.CommunicationBar.TabIndex = 15;
            this.CommunicationBar.Value = 0;
            // 
            // CommVersionBox
            // 
            this.CommVersionBox.Location = new System.Drawing.Point(16, 197);
            // 
            // CommVersionLabel
            // 
            this.CommVersionLabel.Text = "Loading...";
            // 
            // UtilitiesPanel
            // 
            this.UtilitiesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UtilitiesPanel.Controls.Add(this.UploadFpga);
            this.UtilitiesPanel.Controls.Add(this.groupBox6);
            this.UtilitiesPanel.Controls.Add(this.BootButton);
            this.UtilitiesPanel.Location = new System.Drawing.Point(630, 8);
            this.UtilitiesPanel.Name = "UtilitiesPanel";
            this.UtilitiesPanel.Size = new System.Drawing.Size(192, 320);
            this.UtilitiesPanel.TabIndex = 14;
            // 
            // UploadFpga
            // 
            this.UploadFpga.Controls.Add(this.UploadFpgaButton);
            this.UploadFpga.Controls.Add(this.UploadFpgaProgressBar);
            this.UploadFpga.Controls.Add(this.FpgaUploadProgressLabel);
            this.UploadFpga.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UploadFpga.Location = new System.Drawing.Point(7, 123);
            this.UploadFpga.Name = "UploadFpga";
            this.UploadFpga.Size = new System.Drawing.Size(176, 72);
            this.UploadFpga.TabIndex = 15;
            this.UploadFpga.TabStop = false;
            this.UploadFpga.Text = "Upload FPGA";
            this.UploadFpga.Visible = false;
            // 
            // UploadFpgaButton
            // 
            this.UploadFpgaButton.BackColor = System.Drawing.SystemColors.Control;
            this.UploadFpgaButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.UploadFpgaButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UploadFpgaButton.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.UploadFpgaButton.Location = new System.Drawing.Point(17, 22);
            this.UploadFpgaButton.Name = "UploadFpgaButton";
            this.UploadFpgaButton.Size = new System.Drawing.Size(136, 24);
            this.UploadFpgaButton.TabIndex = 2;
            this.UploadFpgaButton.Text = "Select .fhex file";
            this.UploadFpgaButton.UseVisualStyleBackColor = false;
            this.UploadFpgaButton.Click += new System.EventHandler(this.UploadFpgaButton_Click);
            // 
            // UploadFpgaProgressBar
            // 
            this.UploadFpgaProgressBar.BackColor = System.Drawing.Color.White;
            this.UploadFpgaProgressBar.BarColor = System.Drawing.Color.Yellow;
            this.UploadFpgaProgressBar.BorderColor = System.Drawing.Color.White;
            this.UploadFpgaProgressBar.FillStyle = PrivoVan.Screen_Controls.ColorProgressBar.FillStyles.Dashed;
            this.UploadFpgaProgressBar.ForeColor = System.Drawing.Color.White;
            this.UploadFpgaProgressBar.Location = new System.Drawing.Point(16, 24);
            this.UploadFpgaProgressBar.Maximum = 100;
            this.UploadFpgaProgressBar.Minimum = 0;
            this.UploadFpgaProgressBar.Name = "UploadFpgaProgressBar";
            this.UploadFpgaProgressBar.Size = new System.Drawing.Size(136, 16);
            this.UploadFpgaProgressBar.Step = 1;
            this.UploadFpgaProgressBar.TabIndex = 16;
            this.UploadFpgaProgressBar.Value = 0;
            this.UploadFpgaProgressBar.Visible = false;
            // 
            // FpgaUploadProgressLabel
            // 
            this.FpgaUploadProgressLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FpgaUploadProgressLabel.Location = new System.Drawing.Point(32, 48);
            this.FpgaUploadProgressLabel.Name = "FpgaUploadProgressLabel";
            this.FpgaUploadProgressLabel.Size = new System.Drawing.Size(112, 16);
            this.FpgaUploadProgressLabel.TabIndex = 30;
            this.FpgaUploadProgressLabel.Text = "0% complete";
            this.FpgaUploadProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FpgaUploadProgressLabel.Visible = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.UploadCodeButton);
            this.groupBox6.Controls.Add(this.FileUploadProgressBar);
            this.groupBox6.Controls.Add(this.FileUploadProgressLabel);
            this.groupBox6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(8, 35);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(176, 72);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Upload Application";
            // 
            // UploadCodeButton
            // 
            this.UploadCodeButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.UploadCodeButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UploadCodeButton.Location = new System.Drawing.Point(16, 32);
            this.UploadCodeButton.Name = "UploadCodeButton";
            this.UploadCodeButton.Size = new System.Drawing.Size(136, 24);
            this.UploadCodeButton.TabIndex = 2;
            this.UploadCodeButton.Text = "Select .bin file";
            this.UploadCodeButton.Click += new System.EventHandler(this.UploadCodeButton_Click);
            // 
            // FileUploadProgressBar
            // 
            this.FileUploadProgressBar.BackColor = System.Drawing.Color.White;
            this.FileUploadProgressBar.BarColor = System.Drawing.Color.Yellow;
            this.FileUploadProgressBar.BorderColor = System.Drawing.Color.White;
            this.FileUploadProgressBar.FillStyle = PrivoVan.Screen_Controls.ColorProgressBar.FillStyles.Dashed;
            this.FileUploadProgressBar.ForeColor = System.Drawing.Color.White;
            this.FileUploadProgressBar.Location = new System.Drawing.Point(16, 24);
            this.FileUploadProgressBar.Maximum = 100;
            this.FileUploadProgressBar.Minimum = 0;
            this.FileUploadProgressBar.Name = "FileUploadProgressBar";
            this.FileUploadProgressBar.Size = new System.Drawing.Size(136, 16);
            this.FileUploadProgressBar.Step = 1;
            this.FileUploadProgressBar.TabIndex = 16;
            this.FileUploadProgressBar.Value = 0;
            this.FileUploadProgressBar.Visible = false;
            // 
            // FileUploadProgressLabel
            // 
            this.FileUploadProgressLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileUploadProgressLabel.Location = new System.Drawing.Point(32, 48);
            this.FileUploadProgressLabel.Name = "FileUploadProgressLabel";
            this.FileUploadProgressLabel.Size = new System.Drawing.Size(112, 16);
            this.FileUploadProgressLabel.TabIndex = 30;
            this.FileUploadProgressLabel.Text = "0% complete";
            this.FileUploadProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FileUploadProgressLabel.Visible = false;
            // 
            // BootButton
            // 
            this.BootButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BootButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BootButton.Location = new System.Drawing.Point(24, 215);
            this.BootButton.Name = "BootButton";
            this.BootButton.Size = new System.Drawing.Size(136, 24);
            this.BootButton.TabIndex = 13;
            this.BootButton.Text = "Boot Application";
            this.BootButton.Click += new System.EventHandler(this.BootButton_Click);
            // 
            // label765
            // 
            this.label765.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label765.Location = new System.Drawing.Point(0, 0);
            this.label765.Name = "label765";
            this.label765.Size = new System.Drawing.Size(80, 23);
            this.label765.TabIndex = 9;
            this.label765.Text = "Utilities";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.ConnectStateLED);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.FatalStateLED);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.BootStateLED);
            this.panel2.Controls.Add(this.ResetStateLED);
            this.panel2.Controls.Add(this.ErrorStateLED);
            this.panel2.Controls.Add(this.IdleStateLED);
            this.panel2.Controls.Add(this.RunStateLED);
            this.panel2.Location = new System.Drawing.Point(831, 9);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(153, 210);
            this.panel2.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(7, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 18);
            this.label8.TabIndex = 29;
            this.label8.Text = "Connect";
            // 
            // ConnectStateLED
            // 
            this.ConnectStateLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ConnectStateLED.Location = new System.Drawing.Point(106, 52);
            this.ConnectStateLED.Name = "ConnectStateLED";
            this.ConnectStateLED.Size = new System.Drawing.Size(30, 30);
            this.ConnectStateLED.TabIndex = 28;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(7, 156);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 18);
            this.label7.TabIndex = 27;
            this.label7.Text = "Fatal";
            // 
            // FatalStateLED
            // 
            this.FatalStateLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.FatalStateLED.Location = new System.Drawing.Point(106, 151);
            this.FatalStateLED.Name = "FatalStateLED";
            this.FatalStateLED.Size = new System.Drawing.Size(30, 30);
            this.FatalStateLED.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(7, 132);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 18);
            this.label9.TabIndex = 25;
            this.label9.Text = "Error";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(7, 82);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(32, 18);
            this.label10.TabIndex = 24;
            this.label10.Text = "Idle";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(7, 107);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 18);
            this.label12.TabIndex = 23;
            this.label12.Text = "Run";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(7, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 18);
            this.label6.TabIndex = 19;
            this.label6.Text = "Boot";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(7, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 18);
            this.label5.TabIndex = 18;
            this.label5.Text = "Reset";
            // 
            // BootStateLED
            // 
            this.BootStateLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.BootStateLED.Location = new System.Drawing.Point(106, 28);
            this.BootStateLED.Name = "BootStateLED";
            this.BootStateLED.Size = new System.Drawing.Size(30, 30);
            this.BootStateLED.TabIndex = 15;
            // 
            // ResetStateLED
            // 
            this.ResetStateLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ResetStateLED.Location = new System.Drawing.Point(106, 4);
            this.ResetStateLED.Name = "ResetStateLED";
            this.ResetStateLED.Size = new System.Drawing.Size(30, 30);
            this.ResetStateLED.TabIndex = 14;
            // 
            // ErrorStateLED
            // 
            this.ErrorStateLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ErrorStateLED.Location = new System.Drawing.Point(106, 127);
            this.ErrorStateLED.Name = "ErrorStateLED";
            this.ErrorStateLED.Size = new System.Drawing.Size(30, 30);
            this.ErrorStateLED.TabIndex = 13;
            // 
            // IdleStateLED
            // 
            this.IdleStateLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.IdleStateLED.Location = new System.Drawing.Point(106, 77);
            this.IdleStateLED.Name = "IdleStateLED";
            this.IdleStateLED.Size = new System.Drawing.Size(30, 30);
            this.IdleStateLED.TabIndex = 12;
            // 
            // RunStateLED
            // 
            this.RunStateLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.RunStateLED.Location = new System.Drawing.Point(106, 102);
            this.RunStateLED.Name = "RunStateLED";
            this.RunStateLED.Size = new System.Drawing.Size(30, 30);
            this.RunStateLED.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 9;
            this.label2.Text = "State";
            // 
            // BinFileDialog
            // 
            this.BinFileDialog.Filter = "A500 Firmware (*.bin)|*.bin";
            // 
            // ScopePage
            // 
            this.ScopePage.Controls.Add(this.ClearButton);
            this.ScopePage.Controls.Add(this.tableLayoutPanel1);
            this.ScopePage.Controls.Add(this.valbezaScope1);
            this.ScopePage.Controls.Add(this.groupBox2);
            this.ScopePage.Controls.Add(this.Switch9Label);
            this.ScopePage.Controls.Add(this.Switch8Label);
            this.ScopePage.Controls.Add(this.Switch7Label);
            this.ScopePage.Controls.Add(this.Switch6Label);
            this.ScopePage.Controls.Add(this.Switch5Label);
            this.ScopePage.Controls.Add(this.label13);
            this.ScopePage.Controls.Add(this.label23);
            this.ScopePage.Controls.Add(this.label24);
            this.ScopePage.Controls.Add(this.label25);
            this.ScopePage.Controls.Add(this.label26);
            this.ScopePage.Controls.Add(this.ScopeSwitch9);
            this.ScopePage.Controls.Add(this.ScopeSwitch8);
            this.ScopePage.Controls.Add(this.ScopeSwitch7);
            this.ScopePage.Controls.Add(this.ScopeSwitch6);
            this.ScopePage.Controls.Add(this.ScopeSwitch5);
            this.ScopePage.Controls.Add(this.FileDataButton);
            this.ScopePage.Controls.Add(this.groupBox111);
            this.ScopePage.Controls.Add(this.WaveformEditButton);
            this.ScopePage.Controls.Add(this.Switch4Label);
            this.ScopePage.Controls.Add(this.Switch3Label);
            this.ScopePage.Controls.Add(this.Switch2Label);
            this.ScopePage.Controls.Add(this.Switch1Label);
            this.ScopePage.Controls.Add(this.Switch0Label);
            this.ScopePage.Controls.Add(this.label19);
            this.ScopePage.Controls.Add(this.label18);
            this.ScopePage.Controls.Add(this.label17);
            this.ScopePage.Controls.Add(this.label16);
            this.ScopePage.Controls.Add(this.label15);
            this.ScopePage.Controls.Add(this.label14);
            this.ScopePage.Controls.Add(this.ScopeSwitch4);
            this.ScopePage.Controls.Add(this.ScopeSwitch3);
            this.ScopePage.Controls.Add(this.ScopeSwitch2);
            this.ScopePage.Controls.Add(this.ScopeSwitch1);
            this.ScopePage.Controls.Add(this.ScopeSwitch0);
            this.ScopePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScopePage.ImageIndex = -1;
            this.ScopePage.Location = new System.Drawing.Point(4, 32);
            this.ScopePage.Name = "ScopePage";
            this.ScopePage.Size = new System.Drawing.Size(996, 537);
            this.ScopePage.TabIndex = 5;
            this.ScopePage.Text = "Scope";
            // 
            // ClearButton
            // 
            this.ClearButton.BackColor = System.Drawing.SystemColors.Control;
            this.ClearButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClearButton.Location = new System.Drawing.Point(610, 3);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(108, 29);
            this.ClearButton.TabIndex = 60;
            this.ClearButton.Text = "Clear";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.AcquisitionStatusPanel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 490);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(600, 47);
            this.tableLayoutPanel1.TabIndex = 59;
            // 
            // AcquisitionStatusPanel
            // 
            this.AcquisitionStatusPanel.ColumnCount = 3;
            this.AcquisitionStatusPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.AcquisitionStatusPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.AcquisitionStatusPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AcquisitionStatusPanel.Controls.Add(this.WaveformAcquisitionLabel, 0, 0);
            this.AcquisitionStatusPanel.Controls.Add(this.AcquistionStatusLabel, 0, 0);
            this.AcquisitionStatusPanel.Controls.Add(this.AcquistionStatusProgress, 2, 0);
            this.AcquisitionStatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AcquisitionStatusPanel.Location = new System.Drawing.Point(50, 3);
            this.AcquisitionStatusPanel.Name = "AcquisitionStatusPanel";
            this.AcquisitionStatusPanel.RowCount = 1;
            this.AcquisitionStatusPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AcquisitionStatusPanel.Size = new System.Drawing.Size(397, 41);
            this.AcquisitionStatusPanel.TabIndex = 0;
            this.AcquisitionStatusPanel.Visible = false;
            // 
            // WaveformAcquisitionLabel
            // 
            this.WaveformAcquisitionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.WaveformAcquisitionLabel.AutoSize = true;
            this.WaveformAcquisitionLabel.Location = new System.Drawing.Point(150, 12);
            this.WaveformAcquisitionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.WaveformAcquisitionLabel.Name = "WaveformAcquisitionLabel";
            this.WaveformAcquisitionLabel.Size = new System.Drawing.Size(0, 16);
            this.WaveformAcquisitionLabel.TabIndex = 19;
            // 
            // AcquistionStatusLabel
            // 
            this.AcquistionStatusLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.AcquistionStatusLabel.AutoSize = true;
            this.AcquistionStatusLabel.Location = new System.Drawing.Point(14, 12);
            this.AcquistionStatusLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AcquistionStatusLabel.Name = "AcquistionStatusLabel";
            this.AcquistionStatusLabel.Size = new System.Drawing.Size(136, 16);
            this.AcquistionStatusLabel.TabIndex = 18;
            this.AcquistionStatusLabel.Text = "Retrieving Waveform #";
            // 
            // AcquistionStatusProgress
            // 
            this.AcquistionStatusProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.AcquistionStatusProgress.BackColor = System.Drawing.Color.White;
            this.AcquistionStatusProgress.BarColor = System.Drawing.Color.Yellow;
            this.AcquistionStatusProgress.BorderColor = System.Drawing.Color.White;
            this.AcquistionStatusProgress.FillStyle = PrivoVan.Screen_Controls.ColorProgressBar.FillStyles.Dashed;
            this.AcquistionStatusProgress.ForeColor = System.Drawing.Color.White;
            this.AcquistionStatusProgress.Location = new System.Drawing.Point(209, 12);
            this.AcquistionStatusProgress.Maximum = 100;
            this.AcquistionStatusProgress.Minimum = 0;
            this.AcquistionStatusProgress.Name = "AcquistionStatusProgress";
            this.AcquistionStatusProgress.Size = new System.Drawing.Size(185, 16);
            this.AcquistionStatusProgress.Step = 1;
            this.AcquistionStatusProgress.TabIndex = 17;
            this.AcquistionStatusProgress.Value = 0;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.RunStopSwitch);
            this.panel3.Controls.Add(this.label20);
            this.panel3.Controls.Add(this.Once);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(450, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(150, 47);
            this.panel3.TabIndex = 58;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
