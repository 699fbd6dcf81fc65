#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
#endregion

namespace PrivoVan.PSI.Boards.UI
{
    public partial class VALBEZA_H20BoardUI : VALBEZABoardUI
    {
        /// <summary>
        /// Creates every control, then suspends layout and numeric-edit initialization before
        /// setting properties. P1 and P2 PID edits share Change_PID, differing only by
        /// AccessibleDescription "0" or "1".
        /// </summary>
        private void InitializeComponent()
        {
             this.MainPage = new TabPage();
             this.switch4 = new global::NationalInstruments.UI.WindowsForms.Switch();
             this.ConfigurationPage = new TabPage();
             this.TriggerPointsInfiniteButton = new Button();
             this.TriggerPointsInput = new PrivoVan.Screen_Controls.InfiniteUINT32Input();
             this.PeriodCombo = new PrivoVan.Screen_Controls.valbezaCombo();
             this.label76 = new Label();
             this.PID_P1_integralTerm = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P1_proportionalTerm = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P2_proportionalTerm = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label59 = new Label();
             this.label55 = new Label();
             this.PID_P2_maximumOutput = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P2_integralTerm = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P1_maximumOutput = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label56 = new Label();
             this.label58 = new Label();
             this.PID_P1_derivativeTerm = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P2_minimumOutput = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P2_derivativeTerm = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P1_outputGaussToVolts = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P1_minimumOutput = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label38 = new Label();
             this.label57 = new Label();
             this.PID_P2_outputGaussToVolts = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.comboBox1 = new ComboBox();
             this.comboBox2 = new ComboBox();
             this.groupBox23 = new GroupBox();
             this.groupBox1 = new GroupBox();
             this.checkBox2 = new CheckBox();
             this.label94 = new Label();
             this.label101 = new Label();
             this.DisplayTarget1 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label68 = new Label();
             this.DisplayField1 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label69 = new Label();
             this.DisplayChannel2CheckBox = new CheckBox();
             this.label70 = new Label();
             this.label71 = new Label();
             this.label72 = new Label();
             this.DisplayDac1 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label73 = new Label();
             this.DisplayAdc1 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.DisplayThermistor1 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.Channel1Group = new GroupBox();
             this.checkBox1 = new CheckBox();
             this.label102 = new Label();
             this.label103 = new Label();
             this.DisplayTarget0 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label61 = new Label();
             this.label62 = new Label();
             this.label67 = new Label();
             this.label66 = new Label();
             this.label65 = new Label();
             this.label64 = new Label();
             this.DisplayDac0 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.DisplayAdc0 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.DisplayField0 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.DisplayThermistor0 = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.DisplayChannel1CheckBox = new CheckBox();
             this.labelH1035 = new Label();
             this.TriggerCount = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.saveFileDialog1 = new SaveFileDialog();
             this.groupBox115 = new GroupBox();
             this.labelH106 = new Label();
             this.Temperature = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label60 = new Label();
             this.PROBE_P2_calibrationTemp = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P1_calibrationTemp = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label37 = new Label();
             this.PROBE_P2R2_voltsToGaussOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P2R1_voltsToGaussOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P1R2_voltsToGaussOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P1R1_voltsToGaussOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label36 = new Label();
             this.PROBE_P2R2_voltsToGaussGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P2R1_voltsToGaussGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P1R2_voltsToGaussGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P1R1_voltsToGaussGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P2_OutputDACOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1_OutputDACOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label35 = new Label();
             this.H20_P2_OutputDACGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1_OutputDACGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P2_InputADCOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1_InputADCOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label6 = new Label();
             this.H20_P2_InputADCGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1_InputADCGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P2_TempADCOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1_TempADCOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label2 = new Label();
             this.H20_P2_TempADCGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1_TempADCGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P2R2_ProbeADCOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P2R1_ProbeADCOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1R2_ProbeADCOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1R1_ProbeADCOffset = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label53 = new Label();
             this.H20_P2R2_ProbeADCGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P2R1_ProbeADCGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1R2_ProbeADCGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.H20_P1R1_ProbeADCGain = new global::NationalInstruments.UI.WindowsForms.NumericEdit();
             this.Scope = new PrivoVan.UI.WindowsForms.valbezaScope();
             this.FastModeLED = new global::NationalInstruments.UI.WindowsForms.Led();
             this.MeasuringLED = new global::NationalInstruments.UI.WindowsForms.Led();
             this.labelH1066 = new System.Windows.Forms.Label();
             this.labelH1033 = new System.Windows.Forms.Label();
             this.labelH1061 = new System.Windows.Forms.Label();
             this.InitiateButton = new System.Windows.Forms.Button();
             this.AbortButton = new System.Windows.Forms.Button();
             this.TriggeringLED = new NationalInstruments.UI.WindowsForms.Led();
             this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
             this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
             this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
             this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
             this.tabControl2 = new System.Windows.Forms.TabControl();
             this.tabPage6 = new System.Windows.Forms.TabPage();
             this.tabPage7 = new System.Windows.Forms.TabPage();
             this.ChannelB = new System.Windows.Forms.RadioButton();
             this.ChannelA = new System.Windows.Forms.RadioButton();
             this.PID_Ki = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_Kp = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_SlewLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_SetpointGain = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_SetpointDigital = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_ControlLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_ControlRB = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_SetpointRB = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_ErrorRB = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_FieldRB = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.pictureBox1 = new System.Windows.Forms.PictureBox();
             this.AvailableM10Combo = new System.Windows.Forms.ComboBox();
             this.labelI3219 = new System.Windows.Forms.Label();
             this.label75 = new System.Windows.Forms.Label();
             this.label77 = new System.Windows.Forms.Label();
             this.tabControl1 = new System.Windows.Forms.TabControl();
             this.tabPage1 = new System.Windows.Forms.TabPage();
             this.label104 = new System.Windows.Forms.Label();
             this.SettingsSaved = new NationalInstruments.UI.WindowsForms.Led();
             this.SetProbe2Defaults = new System.Windows.Forms.Button();
             this.SaveSettings = new System.Windows.Forms.Button();
             this.SetProbe1Defaults = new System.Windows.Forms.Button();
             this.RecallSettings = new System.Windows.Forms.Button();
             this.label99 = new System.Windows.Forms.Label();
             this.label98 = new System.Windows.Forms.Label();
             this.panel12 = new System.Windows.Forms.Panel();
             this.ApplyTempCorrection = new System.Windows.Forms.CheckBox();
             this.label100 = new System.Windows.Forms.Label();
             this.panel10 = new System.Windows.Forms.Panel();
             this.label93 = new System.Windows.Forms.Label();
             this.INFO_P2_SerialNumber = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.MODE_P2 = new PrivoVan.Screen_Controls.valbezaCombo();
             this.RANGE_P2 = new PrivoVan.Screen_Controls.valbezaCombo();
             this.panel3 = new System.Windows.Forms.Panel();
             this.label52 = new System.Windows.Forms.Label();
             this.INFO_P1_SerialNumber = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.RANGE_P1 = new PrivoVan.Screen_Controls.valbezaCombo();
             this.MODE_P1 = new PrivoVan.Screen_Controls.valbezaCombo();
             this.label50 = new System.Windows.Forms.Label();
             this.label84 = new System.Windows.Forms.Label();
             this.label96 = new System.Windows.Forms.Label();
             this.label49 = new System.Windows.Forms.Label();
             this.tabPage2 = new System.Windows.Forms.TabPage();
             this.SettingsSaved2 = new NationalInstruments.UI.WindowsForms.Led();
             this.button1 = new System.Windows.Forms.Button();
             this.button2 = new System.Windows.Forms.Button();
             this.button3 = new System.Windows.Forms.Button();
             this.button4 = new System.Windows.Forms.Button();
             this.panel2 = new System.Windows.Forms.Panel();
             this.label85 = new System.Windows.Forms.Label();
             this.label89 = new System.Windows.Forms.Label();
             this.label90 = new System.Windows.Forms.Label();
             this.panel1 = new System.Windows.Forms.Panel();
             this.label88 = new System.Windows.Forms.Label();
             this.label86 = new System.Windows.Forms.Label();
             this.label87 = new System.Windows.Forms.Label();
             this.label95 = new System.Windows.Forms.Label();
             this.tabPage3 = new System.Windows.Forms.TabPage();
             this.SettingsSaved3 = new NationalInstruments.UI.WindowsForms.Led();
             this.button5 = new System.Windows.Forms.Button();
             this.button6 = new System.Windows.Forms.Button();
             this.button7 = new System.Windows.Forms.Button();
             this.button8 = new System.Windows.Forms.Button();
             this.panel5 = new System.Windows.Forms.Panel();
             this.label80 = new System.Windows.Forms.Label();
             this.label5 = new System.Windows.Forms.Label();
             this.label16 = new System.Windows.Forms.Label();
             this.panel4 = new System.Windows.Forms.Panel();
             this.label91 = new System.Windows.Forms.Label();
             this.label33 = new System.Windows.Forms.Label();
             this.label54 = new System.Windows.Forms.Label();
             this.tabPage4 = new System.Windows.Forms.TabPage();
             this.SettingsSaved4 = new NationalInstruments.UI.WindowsForms.Led();
             this.button9 = new System.Windows.Forms.Button();
             this.button10 = new System.Windows.Forms.Button();
             this.button11 = new System.Windows.Forms.Button();
             this.button12 = new System.Windows.Forms.Button();
             this.label83 = new System.Windows.Forms.Label();
             this.panel7 = new System.Windows.Forms.Panel();
             this.PID_P2_inputVoltsToGauss = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label92 = new System.Windows.Forms.Label();
             this.PID_P2_outputSlewLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P2_feedForwardTerm = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.panel6 = new System.Windows.Forms.Panel();
             this.PID_P1_inputVoltsToGauss = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label79 = new System.Windows.Forms.Label();
             this.PID_P1_feedForwardTerm = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PID_P1_outputSlewLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label78 = new System.Windows.Forms.Label();
             this.label39 = new System.Windows.Forms.Label();
             this.tabPage5 = new System.Windows.Forms.TabPage();
             this.SettingsSaved5 = new NationalInstruments.UI.WindowsForms.Led();
             this.button13 = new System.Windows.Forms.Button();
             this.button14 = new System.Windows.Forms.Button();
             this.button15 = new System.Windows.Forms.Button();
             this.button16 = new System.Windows.Forms.Button();
             this.panel9 = new System.Windows.Forms.Panel();
             this.label82 = new System.Windows.Forms.Label();
             this.PROBE_P2_tempCoA2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P2_tempCoA0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P2_tempCoA1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.panel8 = new System.Windows.Forms.Panel();
             this.label81 = new System.Windows.Forms.Label();
             this.PROBE_P1_tempCoA1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P1_tempCoA0 = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.PROBE_P1_tempCoA2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
             this.label97 = new System.Windows.Forms.Label();
             this.label46 = new System.Windows.Forms.Label();
             this.label47 = new System.Windows.Forms.Label();
             this.label48 = new System.Windows.Forms.Label();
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
             ((System.ComponentModel.ISupportInitialize)(this.switch4)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P1_integralTerm)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P1_proportionalTerm)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P2_proportionalTerm)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P2_maximumOutput)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P2_integralTerm)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P1_maximumOutput)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P1_derivativeTerm)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P2_minimumOutput)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P2_derivativeTerm)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P1_outputGaussToVolts)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P1_minimumOutput)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P2_outputGaussToVolts)).BeginInit();
             this.groupBox23.SuspendLayout();
             this.groupBox1.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayTarget1)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayField1)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayDac1)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayAdc1)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayThermistor1)).BeginInit();
             this.Channel1Group.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayTarget0)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayDac0)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayAdc0)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayField0)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.DisplayThermistor0)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.TriggerCount)).BeginInit();
             this.groupBox115.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.Temperature)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P2_calibrationTemp)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P1_calibrationTemp)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P2R2_voltsToGaussOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P2R1_voltsToGaussOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P1R2_voltsToGaussOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P1R1_voltsToGaussOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P2R2_voltsToGaussGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P2R1_voltsToGaussGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P1R2_voltsToGaussGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P1R1_voltsToGaussGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2_OutputDACOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1_OutputDACOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2_OutputDACGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1_OutputDACGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2_InputADCOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1_InputADCOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2_InputADCGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1_InputADCGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2_TempADCOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1_TempADCOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2_TempADCGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1_TempADCGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2R2_ProbeADCOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2R1_ProbeADCOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1R2_ProbeADCOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1R1_ProbeADCOffset)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2R2_ProbeADCGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P2R1_ProbeADCGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1R2_ProbeADCGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.H20_P1R1_ProbeADCGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.FastModeLED)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).BeginInit();
             this.tableLayoutPanel3.SuspendLayout();
             this.flowLayoutPanel3.SuspendLayout();
             this.flowLayoutPanel2.SuspendLayout();
             this.tableLayoutPanel9.SuspendLayout();
             this.tabControl2.SuspendLayout();
             this.tabPage6.SuspendLayout();
             this.tabPage7.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.PID_Ki)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_Kp)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_SlewLimit)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_SetpointGain)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_SetpointDigital)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_ControlLimit)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_ControlRB)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_SetpointRB)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_ErrorRB)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_FieldRB)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
             this.tabControl1.SuspendLayout();
             this.tabPage1.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.SettingsSaved)).BeginInit();
             this.panel12.SuspendLayout();
             this.panel10.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.INFO_P2_SerialNumber)).BeginInit();
             this.panel3.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.INFO_P1_SerialNumber)).BeginInit();
             this.tabPage2.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.SettingsSaved2)).BeginInit();
             this.panel2.SuspendLayout();
             this.panel1.SuspendLayout();
             this.tabPage3.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.SettingsSaved3)).BeginInit();
             this.panel5.SuspendLayout();
             this.panel4.SuspendLayout();
             this.tabPage4.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.SettingsSaved4)).BeginInit();
             this.panel7.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P2_inputVoltsToGauss)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P2_outputSlewLimit)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P2_feedForwardTerm)).BeginInit();
             this.panel6.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P1_inputVoltsToGauss)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P1_feedForwardTerm)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PID_P1_outputSlewLimit)).BeginInit();
             this.tabPage5.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.SettingsSaved5)).BeginInit();
             this.panel9.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P2_tempCoA2)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P2_tempCoA0)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P2_tempCoA1)).BeginInit();
             this.panel8.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P1_tempCoA1)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P1_tempCoA0)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.PROBE_P1_tempCoA2)).BeginInit();
             this.SuspendLayout();
             // 
             // PagesTabControl
             // 
             this.PagesTabControl.Size = new System.Drawing.Size(843, 599);
             this.PagesTabControl.TabIndex = 3;
             // 
             // DeviceLabel
             // 
             this.DeviceLabel.Location = new System.Drawing.Point(9, 6);
             this.DeviceLabel.Size = new System.Drawing.Size(188, 31);
             this.DeviceLabel.Text = "H20 I/O Board";
             // 
             // MainTabPage
             // 
             this.MainTabPage.Controls.Add(this.tableLayoutPanel3);
             this.MainTabPage.ForeColor = System.Drawing.Color.Black;
             this.MainTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.MainTabPage.Size = new System.Drawing.Size(835, 563);
             // 
             // DiagnosticTabPage
             // 
             this.DiagnosticTabPage.Controls.Add(this.tabControl1);
             this.DiagnosticTabPage.Location = new System.Drawing.Point(4, 32);
             this.DiagnosticTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.DiagnosticTabPage.Size = new System.Drawing.Size(835, 563);
             // 
             // ChecksumErrorCounter
             // 
             this.ChecksumErrorCounter.Location = new System.Drawing.Point(19, 23);
             this.ChecksumErrorCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.ChecksumErrorCounter.Size = new System.Drawing.Size(112, 26);
             // 
             // EchoErrorCounter
             // 
             this.EchoErrorCounter.Location = new System.Drawing.Point(19, 21);
             this.EchoErrorCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.EchoErrorCounter.Size = new System.Drawing.Size(112, 26);
             // 
             // TimeoutErrorCounter
             // 
             this.TimeoutErrorCounter.Location = new System.Drawing.Point(19, 21);
             this.TimeoutErrorCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.TimeoutErrorCounter.Size = new System.Drawing.Size(112, 26);
             // 
             // MessagesSentCounter
             // 
             this.MessagesSentCounter.Location = new System.Drawing.Point(19, 24);
             this.MessagesSentCounter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.MessagesSentCounter.Size = new System.Drawing.Size(112, 26);
             // 
             // DevicePage
             // 
             this.DevicePage.Location = new System.Drawing.Point(4, 32);
             this.DevicePage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.DevicePage.Size = new System.Drawing.Size(835, 563);
             // 
             // SafeOnTimeoutLED
             // 
             this.SafeOnTimeoutLED.Location = new System.Drawing.Point(187, 34);
             this.SafeOnTimeoutLED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.SafeOnTimeoutLED.Size = new System.Drawing.Size(28, 30);
             // 
             // TerminalLED
             // 
             this.TerminalLED.Location = new System.Drawing.Point(187, 99);
             this.TerminalLED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.TerminalLED.Size = new System.Drawing.Size(28, 30);
             // 
             // DeviceVersionLabel
             // 
             this.DeviceVersionLabel.Location = new System.Drawing.Point(31, 21);
             this.DeviceVersionLabel.Size = new System.Drawing.Size(93, 20);
             // 
             // HardwareVersionLabel
             // 
             this.HardwareVersionLabel.Location = new System.Drawing.Point(17, 20);
             this.HardwareVersionLabel.Size = new System.Drawing.Size(131, 20);
             // 
             // IOInputLengthLabel
             // 
             this.IOInputLengthLabel.Location = new System.Drawing.Point(25, 21);
             this.IOInputLengthLabel.Size = new System.Drawing.Size(121, 20);
             // 
             // IOOutputLengthLabel
             // 
             this.IOOutputLengthLabel.Location = new System.Drawing.Point(25, 20);
             this.IOOutputLengthLabel.Size = new System.Drawing.Size(121, 20);
             // 
             // FPGAVersionLabel
             // 
             this.FPGAVersionLabel.Location = new System.Drawing.Point(25, 22);
             this.FPGAVersionLabel.Size = new System.Drawing.Size(112, 20);
             // 
             // ChecksumASCIIButton
             // 
             this.ChecksumASCIIButton.Location = new System.Drawing.Point(19, 133);
             this.ChecksumASCIIButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.ChecksumASCIIButton.Size = new System.Drawing.Size(168, 28);
             // 
             // TerminalModeButton
             // 
             this.TerminalModeButton.Location = new System.Drawing.Point(19, 99);
             this.TerminalModeButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.TerminalModeButton.Size = new System.Drawing.Size(168, 28);
             // 
             // SafeOnTimeoutButton
             // 
             this.SafeOnTimeoutButton.Location = new System.Drawing.Point(19, 34);
             this.SafeOnTimeoutButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.SafeOnTimeoutButton.Size = new System.Drawing.Size(168, 28);
             // 
             // SerialNumberTextBox
             // 
             this.SerialNumberTextBox.Location = new System.Drawing.Point(12, 20);
             this.SerialNumberTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.SerialNumberTextBox.Size = new System.Drawing.Size(149, 26);
             // 
             // ChecksumASCIILED
             // 
             this.ChecksumASCIILED.Location = new System.Drawing.Point(187, 133);
             this.ChecksumASCIILED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.ChecksumASCIILED.Size = new System.Drawing.Size(28, 30);
             // 
             // TimeoutSecInput
             // 
             this.TimeoutSecInput.Location = new System.Drawing.Point(12, 22);
             this.TimeoutSecInput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.TimeoutSecInput.Size = new System.Drawing.Size(149, 26);
             // 
             // ResetDeviceButton
             // 
             this.ResetDeviceButton.Location = new System.Drawing.Point(13, 31);
             this.ResetDeviceButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.ResetDeviceButton.Size = new System.Drawing.Size(159, 42);
             // 
             // FactoryTab
             // 
             this.FactoryTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.FactoryTab.Size = new System.Drawing.Size(835, 563);
             // 
             // ResetCountersButton
             // 
             this.ResetCountersButton.Location = new System.Drawing.Point(28, 374);
             this.ResetCountersButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.ResetCountersButton.Size = new System.Drawing.Size(159, 30);
             // 
             // TestTab
             // 
             this.TestTab.Location = new System.Drawing.Point(4, 32);
             this.TestTab.Size = new System.Drawing.Size(835, 563);
             // 
             // AutoRecoverLED
             // 
             this.AutoRecoverLED.Location = new System.Drawing.Point(188, 66);
             this.AutoRecoverLED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.AutoRecoverLED.Size = new System.Drawing.Size(28, 30);
             // 
             // AutoRecoverButton
             // 
             this.AutoRecoverButton.Location = new System.Drawing.Point(19, 67);
             this.AutoRecoverButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
             this.AutoRecoverButton.Size = new System.Drawing.Size(168, 28);
             // 
             // MainPage
             // 
             this.MainPage.BackColor = System.Drawing.SystemColors.Control;
             this.MainPage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.MainPage.Location = new System.Drawing.Point(4, 25);
             this.MainPage.Name = "MainPage";
             this.MainPage.Size = new System.Drawing.Size(832, 243);
             this.MainPage.TabIndex = 0;
             this.MainPage.Text = "Main";
             // 
             // switch4
             // 
             this.switch4.Location = new System.Drawing.Point(0, 0);
             this.switch4.Name = "switch4";
             this.switch4.Size = new System.Drawing.Size(32, 64);
             this.switch4.TabIndex = 0;
             // 
             // ConfigurationPage
             // 
             this.ConfigurationPage.Location = new System.Drawing.Point(4, 25);
             this.ConfigurationPage.Name = "ConfigurationPage";
             this.ConfigurationPage.Size = new System.Drawing.Size(832, 155);
             this.ConfigurationPage.TabIndex = 1;
             this.ConfigurationPage.Text = "Configuration";
             // 
             // TriggerPointsInfiniteButton
             // 
             this.TriggerPointsInfiniteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
             this.TriggerPointsInfiniteButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.TriggerPointsInfiniteButton.Location = new System.Drawing.Point(121, 40);
             this.TriggerPointsInfiniteButton.Name = "TriggerPointsInfiniteButton";
             this.TriggerPointsInfiniteButton.Size = new System.Drawing.Size(40, 24);
             this.TriggerPointsInfiniteButton.TabIndex = 45;
             this.TriggerPointsInfiniteButton.Text = "INF";
             this.TriggerPointsInfiniteButton.Click += new System.EventHandler(this.TriggerPointsInfiniteButton_Click);
             // 
             // TriggerPointsInput
             // 
             this.TriggerPointsInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.TriggerPointsInput.Location = new System.Drawing.Point(9, 40);
             this.TriggerPointsInput.Name = "TriggerPointsInput";
             this.TriggerPointsInput.Size = new System.Drawing.Size(105, 24);
             this.TriggerPointsInput.TabIndex = 44;
             this.TriggerPointsInput.Text = "0";
             this.TriggerPointsInput.Value = 0;
             this.TriggerPointsInput.UserChangeEvent += new PrivoVan.Screen_Controls.InfiniteUINT32Input.UserChange(this.TriggerPointsInput_UserChangeEvent);
             // 
             // PeriodCombo
             // 
             this.PeriodCombo.BackColor = System.Drawing.Color.LemonChiffon;
             this.PeriodCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PeriodCombo.Items.AddRange(new object[] {
            "1.000E-004",
            "1.000E-003",
            "1.000E-002",
            "1.000E-001",
            "1.000"});
             this.PeriodCombo.Location = new System.Drawing.Point(9, 98);
             this.PeriodCombo.Name = "PeriodCombo";
             this.PeriodCombo.Size = new System.Drawing.Size(107, 26);
             this.PeriodCombo.TabIndex = 28;
             this.PeriodCombo.TabStop = false;
             this.PeriodCombo.UserChangeEvent += new PrivoVan.Screen_Controls.valbezaCombo.UserChange(this.PeriodCombo_UserChangeEvent);
             // 
             // label76
             // 
             this.label76.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.label76.Location = new System.Drawing.Point(3, 6);
             this.label76.Name = "label76";
             this.label76.Size = new System.Drawing.Size(317, 23);
             this.label76.TabIndex = 24;
             this.label76.Text = "PID and Monitor Mode Settings";
             // 
             // PID_P1_integralTerm
             // 
             this.PID_P1_integralTerm.AccessibleDescription = "0";
             this.PID_P1_integralTerm.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P1_integralTerm.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P1_integralTerm.ForeColor = System.Drawing.Color.Black;
             this.PID_P1_integralTerm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P1_integralTerm.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P1_integralTerm.Location = new System.Drawing.Point(8, 196);
             this.PID_P1_integralTerm.Name = "PID_P1_integralTerm";
             this.PID_P1_integralTerm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P1_integralTerm.Size = new System.Drawing.Size(90, 25);
             this.PID_P1_integralTerm.TabIndex = 191;
             this.PID_P1_integralTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P1_integralTerm.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // PID_P1_proportionalTerm
             // 
             this.PID_P1_proportionalTerm.AccessibleDescription = "0";
             this.PID_P1_proportionalTerm.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P1_proportionalTerm.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P1_proportionalTerm.ForeColor = System.Drawing.Color.Black;
             this.PID_P1_proportionalTerm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P1_proportionalTerm.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P1_proportionalTerm.Location = new System.Drawing.Point(8, 168);
             this.PID_P1_proportionalTerm.Name = "PID_P1_proportionalTerm";
             this.PID_P1_proportionalTerm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P1_proportionalTerm.Size = new System.Drawing.Size(90, 25);
             this.PID_P1_proportionalTerm.TabIndex = 188;
             this.PID_P1_proportionalTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P1_proportionalTerm.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // PID_P2_proportionalTerm
             // 
             this.PID_P2_proportionalTerm.AccessibleDescription = "1";
             this.PID_P2_proportionalTerm.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P2_proportionalTerm.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P2_proportionalTerm.ForeColor = System.Drawing.Color.Black;
             this.PID_P2_proportionalTerm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P2_proportionalTerm.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P2_proportionalTerm.Location = new System.Drawing.Point(7, 170);
             this.PID_P2_proportionalTerm.Name = "PID_P2_proportionalTerm";
             this.PID_P2_proportionalTerm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P2_proportionalTerm.Size = new System.Drawing.Size(90, 25);
             this.PID_P2_proportionalTerm.TabIndex = 189;
             this.PID_P2_proportionalTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P2_proportionalTerm.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // label59
             // 
             this.label59.AutoSize = true;
             this.label59.Location = new System.Drawing.Point(39, 215);
             this.label59.Name = "label59";
             this.label59.Size = new System.Drawing.Size(151, 18);
             this.label59.TabIndex = 202;
             this.label59.Text = "PID output maximum";
             this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
             // 
             // label55
             // 
             this.label55.AutoSize = true;
             this.label55.Location = new System.Drawing.Point(34, 272);
             this.label55.Name = "label55";
             this.label55.Size = new System.Drawing.Size(156, 18);
             this.label55.TabIndex = 190;
             this.label55.Text = "PID proportional term";
             this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
             // 
             // PID_P2_maximumOutput
             // 
             this.PID_P2_maximumOutput.AccessibleDescription = "1";
             this.PID_P2_maximumOutput.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P2_maximumOutput.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P2_maximumOutput.ForeColor = System.Drawing.Color.Black;
             this.PID_P2_maximumOutput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P2_maximumOutput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P2_maximumOutput.Location = new System.Drawing.Point(7, 115);
             this.PID_P2_maximumOutput.Name = "PID_P2_maximumOutput";
             this.PID_P2_maximumOutput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P2_maximumOutput.Size = new System.Drawing.Size(90, 25);
             this.PID_P2_maximumOutput.TabIndex = 201;
             this.PID_P2_maximumOutput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P2_maximumOutput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // PID_P2_integralTerm
             // 
             this.PID_P2_integralTerm.AccessibleDescription = "1";
             this.PID_P2_integralTerm.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P2_integralTerm.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P2_integralTerm.ForeColor = System.Drawing.Color.Black;
             this.PID_P2_integralTerm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P2_integralTerm.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P2_integralTerm.Location = new System.Drawing.Point(7, 198);
             this.PID_P2_integralTerm.Name = "PID_P2_integralTerm";
             this.PID_P2_integralTerm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P2_integralTerm.Size = new System.Drawing.Size(90, 25);
             this.PID_P2_integralTerm.TabIndex = 192;
             this.PID_P2_integralTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P2_integralTerm.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // PID_P1_maximumOutput
             // 
             this.PID_P1_maximumOutput.AccessibleDescription = "0";
             this.PID_P1_maximumOutput.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P1_maximumOutput.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P1_maximumOutput.ForeColor = System.Drawing.Color.Black;
             this.PID_P1_maximumOutput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P1_maximumOutput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P1_maximumOutput.Location = new System.Drawing.Point(8, 115);
             this.PID_P1_maximumOutput.Name = "PID_P1_maximumOutput";
             this.PID_P1_maximumOutput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P1_maximumOutput.Size = new System.Drawing.Size(90, 25);
             this.PID_P1_maximumOutput.TabIndex = 200;
             this.PID_P1_maximumOutput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P1_maximumOutput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // label56
             // 
             this.label56.AutoSize = true;
             this.label56.Location = new System.Drawing.Point(66, 299);
             this.label56.Name = "label56";
             this.label56.Size = new System.Drawing.Size(124, 18);
             this.label56.TabIndex = 193;
             this.label56.Text = "PID integral term";
             this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
             // 
             // label58
             // 
             this.label58.AutoSize = true;
             this.label58.Location = new System.Drawing.Point(43, 187);
             this.label58.Name = "label58";
             this.label58.Size = new System.Drawing.Size(147, 18);
             this.label58.TabIndex = 199;
             this.label58.Text = "PID output minimum";
             this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
             // 
             // PID_P1_derivativeTerm
             // 
             this.PID_P1_derivativeTerm.AccessibleDescription = "0";
             this.PID_P1_derivativeTerm.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P1_derivativeTerm.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P1_derivativeTerm.ForeColor = System.Drawing.Color.Black;
             this.PID_P1_derivativeTerm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P1_derivativeTerm.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P1_derivativeTerm.Location = new System.Drawing.Point(8, 224);
             this.PID_P1_derivativeTerm.Name = "PID_P1_derivativeTerm";
             this.PID_P1_derivativeTerm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P1_derivativeTerm.Size = new System.Drawing.Size(90, 25);
             this.PID_P1_derivativeTerm.TabIndex = 194;
             this.PID_P1_derivativeTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P1_derivativeTerm.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // PID_P2_minimumOutput
             // 
             this.PID_P2_minimumOutput.AccessibleDescription = "1";
             this.PID_P2_minimumOutput.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P2_minimumOutput.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P2_minimumOutput.ForeColor = System.Drawing.Color.Black;
             this.PID_P2_minimumOutput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P2_minimumOutput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P2_minimumOutput.Location = new System.Drawing.Point(7, 87);
             this.PID_P2_minimumOutput.Name = "PID_P2_minimumOutput";
             this.PID_P2_minimumOutput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P2_minimumOutput.Size = new System.Drawing.Size(90, 25);
             this.PID_P2_minimumOutput.TabIndex = 198;
             this.PID_P2_minimumOutput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P2_minimumOutput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // PID_P2_derivativeTerm
             // 
             this.PID_P2_derivativeTerm.AccessibleDescription = "1";
             this.PID_P2_derivativeTerm.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P2_derivativeTerm.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P2_derivativeTerm.ForeColor = System.Drawing.Color.Black;
             this.PID_P2_derivativeTerm.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P2_derivativeTerm.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P2_derivativeTerm.Location = new System.Drawing.Point(7, 226);
             this.PID_P2_derivativeTerm.Name = "PID_P2_derivativeTerm";
             this.PID_P2_derivativeTerm.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P2_derivativeTerm.Size = new System.Drawing.Size(90, 25);
             this.PID_P2_derivativeTerm.TabIndex = 195;
             this.PID_P2_derivativeTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P2_derivativeTerm.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // PID_P1_outputGaussToVolts
             // 
             this.PID_P1_outputGaussToVolts.AccessibleDescription = "0";
             this.PID_P1_outputGaussToVolts.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P1_outputGaussToVolts.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P1_outputGaussToVolts.ForeColor = System.Drawing.Color.Black;
             this.PID_P1_outputGaussToVolts.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P1_outputGaussToVolts.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P1_outputGaussToVolts.Location = new System.Drawing.Point(7, 58);
             this.PID_P1_outputGaussToVolts.Name = "PID_P1_outputGaussToVolts";
             this.PID_P1_outputGaussToVolts.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P1_outputGaussToVolts.Size = new System.Drawing.Size(90, 25);
             this.PID_P1_outputGaussToVolts.TabIndex = 118;
             this.PID_P1_outputGaussToVolts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P1_outputGaussToVolts.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // PID_P1_minimumOutput
             // 
             this.PID_P1_minimumOutput.AccessibleDescription = "0";
             this.PID_P1_minimumOutput.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P1_minimumOutput.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P1_minimumOutput.ForeColor = System.Drawing.Color.Black;
             this.PID_P1_minimumOutput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P1_minimumOutput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P1_minimumOutput.Location = new System.Drawing.Point(8, 87);
             this.PID_P1_minimumOutput.Name = "PID_P1_minimumOutput";
             this.PID_P1_minimumOutput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P1_minimumOutput.Size = new System.Drawing.Size(90, 25);
             this.PID_P1_minimumOutput.TabIndex = 197;
             this.PID_P1_minimumOutput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P1_minimumOutput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // label38
             // 
             this.label38.AutoSize = true;
             this.label38.Location = new System.Drawing.Point(0, 160);
             this.label38.Name = "label38";
             this.label38.Size = new System.Drawing.Size(190, 18);
             this.label38.TabIndex = 117;
             this.label38.Text = "Monitor output volts/Gauss";
             this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
             // 
             // label57
             // 
             this.label57.AutoSize = true;
             this.label57.Location = new System.Drawing.Point(50, 327);
             this.label57.Name = "label57";
             this.label57.Size = new System.Drawing.Size(140, 18);
             this.label57.TabIndex = 196;
             this.label57.Text = "PID derivative term";
             this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
             // 
             // PID_P2_outputGaussToVolts
             // 
             this.PID_P2_outputGaussToVolts.AccessibleDescription = "1";
             this.PID_P2_outputGaussToVolts.BackColor = System.Drawing.Color.LightGoldenrodYellow;
             this.PID_P2_outputGaussToVolts.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.PID_P2_outputGaussToVolts.ForeColor = System.Drawing.Color.Black;
             this.PID_P2_outputGaussToVolts.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
             this.PID_P2_outputGaussToVolts.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.SnapAndJump;
             this.PID_P2_outputGaussToVolts.Location = new System.Drawing.Point(6, 60);
             this.PID_P2_outputGaussToVolts.Name = "PID_P2_outputGaussToVolts";
             this.PID_P2_outputGaussToVolts.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
             this.PID_P2_outputGaussToVolts.Size = new System.Drawing.Size(90, 25);
             this.PID_P2_outputGaussToVolts.TabIndex = 119;
             this.PID_P2_outputGaussToVolts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.PID_P2_outputGaussToVolts.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.Change_PID);
             // 
             // comboBox1
             // 
             this.comboBox1.Location = new System.Drawing.Point(312, 104);
             this.comboBox1.Name = "comboBox1";
             this.comboBox1.Size = new System.Drawing.Size(121, 21);
             this.comboBox1.TabIndex = 0;
             this.comboBox1.Text = "comboBox1";
             // 
             // comboBox2
             // 
             this.comboBox2.Location = new System.Drawing.Point(358, 152);
             this.comboBox2.Name = "comboBox2";
             this.comboBox2.Size = new System.Drawing.Size(121, 21);
             this.comboBox2.TabIndex = 1;
             this.comboBox2.Text = "comboBox2";
             // 
             // groupBox23
             // 
             this.groupBox23.Controls.Add(this.groupBox1);
             this.groupBox23.Controls.Add(this.Channel1Group);
             this.groupBox23.Controls.Add(this.labelH1035);
             this.groupBox23.Controls.Add(this.TriggerCount);
             this.groupBox23.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.groupBox23.Location = new System.Drawing.Point(3, 73);
             this.groupBox23.Name = "groupBox23";
             this.groupBox23.Size = new System.Drawing.Size(213, 394);
             this.groupBox23.TabIndex = 83;
             this.groupBox23.TabStop = false;
             this.groupBox23.Text = "I/O";
             // 
             // groupBox1
             // 
             this.groupBox1.Controls.Add(this.checkBox2);
             this.groupBox1.Controls.Add(this.label94);
             this.groupBox1.Controls.Add(this.label101);
             this.groupBox1.Controls.Add(this.DisplayTarget1);
             this.groupBox1.Controls.Add(this.label68);
             this.groupBox1.Controls.Add(this.DisplayField1);
             this.groupBox1.Controls.Add(this.label69);
             this.groupBox1.Controls.Add(this.DisplayChannel2CheckBox);
             this.groupBox1.Controls.Add(this.label70);
             this.groupBox1.Controls.Add(this.label71);
             this.groupBox1.Controls.Add(this.label72);
             this.groupBox1.Controls.Add(this.DisplayDac1);
             this.groupBox1.Controls.Add(this.label73);
             this.InitializeComponentPart2();
             this.InitializeComponentPart3();
             this.InitializeComponentPart4();
             this.InitializeComponentPart5();
        }
    }
}
