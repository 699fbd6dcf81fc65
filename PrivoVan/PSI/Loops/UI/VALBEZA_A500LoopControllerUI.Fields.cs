/*
 * Declares the state of the A500 loop controller panel. This includes references to the Windows
 * Forms, National Instruments and in-house controls on its utilities, scope, gate-counter,
 * target-computation, FPGA-upload and test pages. It also includes the worker threads, the
 * controller reference and the cached values that the other parts of this partial class share.
 * Every field starts out null or zero and nothing here assigns one, so a control must be built and
 * assigned before any code reads it. Dispose frees the component container only on an explicit
 * dispose and then hands the rest to VALBEZALoopUI.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using PrivoVan.PSI.Boards;
using System.Collections.Generic;

using GrayIris.Utilities.UI.Controls;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI.UI.WindowsForms.PSI.Boards;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Loops.UI
{
    /// <summary>
    /// The User Interface control for the A500 Gate and Counter Board.
    /// 
    /// Responsibilities
    /// 
    /// Acquire scopes
    /// Display them on a panel over a VALBEZA_A500LoopController
    /// </summary>
    public partial class VALBEZA_A500LoopControllerUI : VALBEZALoopUI
    {
        #region DEPENDENT CONTROLS

        #region UTILITIES

        /// <summary>
        /// Protected rather than private, so a control derived from this one can reach the
        /// utilities panel; groupBox6, BootButton, panel2 and label2 are exposed the same way,
        /// while the rest of this region stays private.
        /// </summary>
        protected System.Windows.Forms.Panel UtilitiesPanel;
        protected System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button UploadCodeButton;
        /// <summary>
        /// A ColorProgressBar with its own label, kept separate from UploadFpgaProgressBar and
        /// FpgaUploadProgressLabel in the FPGA region, so the two uploads report on different
        /// controls.
        /// </summary>
        private PrivoVan.Screen_Controls.ColorProgressBar FileUploadProgressBar;
        private System.Windows.Forms.Label FileUploadProgressLabel;
        protected System.Windows.Forms.Button BootButton;
        protected System.Windows.Forms.Panel panel2;
        /// <summary>
        /// The boot, reset, error and idle LEDs, this run LED, and FatalStateLED and
        /// ConnectStateLED further down are all the NationalInstruments Led type. StateLEDs holds
        /// elements of that same type, so these LEDs can be handled together through it.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Led BootStateLED;
        private NationalInstruments.UI.WindowsForms.Led ResetStateLED;
        private NationalInstruments.UI.WindowsForms.Led ErrorStateLED;
        private NationalInstruments.UI.WindowsForms.Led IdleStateLED;
        private NationalInstruments.UI.WindowsForms.Led RunStateLED;
        protected System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// A separate OpenFileDialog from UploadCodeDialog in the FPGA region, so each keeps its
        /// own filter and initial directory settings.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog BinFileDialog;

        #endregion

        #region WAVEFORM

        /// <summary>
        /// Uses the in-house YaTabPage type rather than TabPage, as do GCTab, TCTab and TestTab;
        /// the gate-counter's inner data and setup pages are ordinary TabPage controls.
        /// </summary>
        private YaTabPage ScopePage;
        /// <summary>
        /// Scope switches 0 to 4 pair by digit with the RichTextBox labels Switch0Label to
        /// Switch4Label. The switch-status region continues the numbering to 9, giving ten switch
        /// and label pairs that must be kept in step when one is added or renamed.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch4;
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch3;
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch2;
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch1;
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch0;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.RichTextBox Switch4Label;
        private System.Windows.Forms.RichTextBox Switch3Label;
        private System.Windows.Forms.RichTextBox Switch2Label;
        private System.Windows.Forms.RichTextBox Switch1Label;
        private System.Windows.Forms.RichTextBox Switch0Label;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// A NationalInstruments Switch like the scope switches, so it holds an on or off value
        /// rather than acting as a push button.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Switch RunStopSwitch;
        private System.Windows.Forms.Button WaveformEditButton;
        private System.Windows.Forms.GroupBox groupBox111;
        /// <summary>
        /// Sample rate and sample count are NumericEdit values; ScopeSamplingRateEditCheck and
        /// ScopeSampleRateMaxCheck below choose between the entered rate and the maximum one.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit ScopeSampleRateEdit;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScopeNumberSamplesEdit;
        private System.Windows.Forms.RadioButton ScopeSamplingRateEditCheck;
        private System.Windows.Forms.RadioButton ScopeSampleRateMaxCheck;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button FileDataButton;
        /// <summary>
        /// A SaveFileDialog for scope data, separate from ReportSave in the test region.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog SaveScopeFileDialog;
        private System.Windows.Forms.Label label7;
        private NationalInstruments.UI.WindowsForms.Led FatalStateLED;
        private System.Windows.Forms.Label label8;
        private NationalInstruments.UI.WindowsForms.Led ConnectStateLED;

        #region SWITCH STATUS

        private System.Windows.Forms.RichTextBox Switch9Label;
        private System.Windows.Forms.RichTextBox Switch8Label;
        private System.Windows.Forms.RichTextBox Switch7Label;
        private System.Windows.Forms.RichTextBox Switch6Label;
        private System.Windows.Forms.RichTextBox Switch5Label;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch9;
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch8;
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch7;
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch6;
        private NationalInstruments.UI.WindowsForms.Switch ScopeSwitch5;
        /// <summary>
        /// Acquisition progress bar and status labels for the scope page. The target-computation
        /// page has its own copies with a _TC suffix, so updating one page's status leaves the
        /// other's untouched.
        /// </summary>
        private PrivoVan.Screen_Controls.ColorProgressBar AcquistionStatusProgress;
        private System.Windows.Forms.Label WaveformAcquisitionLabel;
        private System.Windows.Forms.Label AcquistionStatusLabel;
        private System.Windows.Forms.CheckBox Once;

        #endregion

        #endregion

        #region GATE-COUNTER

        private System.Windows.Forms.GroupBox groupBox2;
        private YaTabPage GCTab;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label28;
        /// <summary>
        /// Each gate, numbered 1 to 4 by the suffix, has a trigger LED, a counter box and five
        /// fiber boxes. Despite Radio in their names these are CheckBox controls, so any number of
        /// them in one gate can be checked at once. GCConfigControls, a list of CheckBox arrays,
        /// has the shape to hold one such row per gate.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Led Gate4TriggerLED;
        private System.Windows.Forms.CheckBox GCFiber5Radio_4;
        private System.Windows.Forms.CheckBox GCFiber4Radio_4;
        private System.Windows.Forms.CheckBox GCFiber3Radio_4;
        private System.Windows.Forms.CheckBox GCFiber2Radio_4;
        private System.Windows.Forms.CheckBox GCFiber1Radio_4;
        private System.Windows.Forms.CheckBox GCCounterRadio_4;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label27;
        private NationalInstruments.UI.WindowsForms.Led Gate3TriggerLED;
        private System.Windows.Forms.CheckBox GCFiber5Radio_3;
        private System.Windows.Forms.CheckBox GCFiber4Radio_3;
        private System.Windows.Forms.CheckBox GCFiber3Radio_3;
        private System.Windows.Forms.CheckBox GCFiber2Radio_3;
        private System.Windows.Forms.CheckBox GCFiber1Radio_3;
        private System.Windows.Forms.CheckBox GCCounterRadio_3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label22;
        private NationalInstruments.UI.WindowsForms.Led Gate2TriggerLED;
        private System.Windows.Forms.CheckBox GCFiber5Radio_2;
        private System.Windows.Forms.CheckBox GCFiber4Radio_2;
        private System.Windows.Forms.CheckBox GCFiber3Radio_2;
        private System.Windows.Forms.CheckBox GCFiber2Radio_2;
        private System.Windows.Forms.CheckBox GCFiber1Radio_2;
        private System.Windows.Forms.CheckBox GCCounterRadio_2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label21;
        private NationalInstruments.UI.WindowsForms.Led Gate1TriggerLED;
        private System.Windows.Forms.CheckBox GCFiber5Radio_1;
        private System.Windows.Forms.CheckBox GCFiber4Radio_1;
        private System.Windows.Forms.CheckBox GCFiber3Radio_1;
        private System.Windows.Forms.CheckBox GCFiber2Radio_1;
        private System.Windows.Forms.CheckBox GCFiber1Radio_1;
        private System.Windows.Forms.CheckBox GCCounterRadio_1;
        /// <summary>
        /// Initiate and abort buttons for the gate counter, declared apart from InitiateButton in
        /// the target-computation region.
        /// </summary>
        private System.Windows.Forms.Button GCInitiateButton;
        private System.Windows.Forms.Label label35;
        /// <summary>
        /// Ten scaler read-outs, ScalerData1Edit to ScalerData10Edit, are declared from 10 down to
        /// 1. ScalerEdits in the generated region is a NumericEdit array, the form needed to fill
        /// them by index.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData10Edit;
        private System.Windows.Forms.Label label36;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData9Edit;
        private System.Windows.Forms.Label label37;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData8Edit;
        private System.Windows.Forms.Label label38;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData7Edit;
        private System.Windows.Forms.Label label39;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData6Edit;
        private System.Windows.Forms.Label label33;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData5Edit;
        private System.Windows.Forms.Label label32;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData4Edit;
        private System.Windows.Forms.Label label31;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData3Edit;
        private System.Windows.Forms.Label label30;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData2Edit;
        private System.Windows.Forms.Label label29;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerData1Edit;
        private System.Windows.Forms.Button GCAbortButton;
        private System.Windows.Forms.Label label40;
        /// <summary>
        /// Cycle number, trigger number and time since start are single NumericEdit read-outs
        /// beside the scalers: one value each, not one per scaler.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit CycleNumberEdit;
        private System.Windows.Forms.Label label46;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerTriggerNumberEdit;
        private System.Windows.Forms.Label label45;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScalerTimeSinceStartEdit;
        /// <summary>
        /// The gate-counter page nests an ordinary TabControl, with a data page and a setup page,
        /// inside the YaTabPage GCTab.
        /// </summary>
        private System.Windows.Forms.TabControl GateCounterInternalTabControl;
        private System.Windows.Forms.TabPage GateDataTabPage;
        private System.Windows.Forms.TabPage GateSetupTabPage;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.GroupBox groupBox13;

        #region GC SETUP

        private System.Windows.Forms.GroupBox groupBox29;
        private System.Windows.Forms.Label label47;
        /// <summary>
        /// Uses the in-house valbezaCombo, whereas TriggerSourceCombo below is a plain ComboBox.
        /// </summary>
        private PrivoVan.Screen_Controls.valbezaCombo IntegrationPeriodCombo;
        private System.Windows.Forms.GroupBox groupBox24;
        /// <summary>
        /// The falling and rising edge choices are RadioButton controls, unlike the gate CheckBoxes
        /// above.
        /// </summary>
        private System.Windows.Forms.RadioButton FallingEdgeRadioButton;
        private System.Windows.Forms.RadioButton RisingEdgeRadioButton;
        private System.Windows.Forms.GroupBox groupBox26;
        private System.Windows.Forms.ComboBox TriggerSourceCombo;
        private System.Windows.Forms.GroupBox groupBox27;
        /// <summary>
        /// TriggerPointsInput is the in-house InfiniteUINT32Input, with TriggerPointsInfiniteButton
        /// declared beside it.
        /// </summary>
        private System.Windows.Forms.Button TriggerPointsInfiniteButton;
        private PrivoVan.Screen_Controls.InfiniteUINT32Input TriggerPointsInput;
        /// <summary>
        /// TriggeringLED and MeasuringLED are two further Led indicators on the setup page, apart
        /// from the board state LEDs.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
        private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.CheckBox GCRateCheck;

        #endregion

        #region MESSAGE & ERRORS

        private System.Windows.Forms.GroupBox groupBox18;
        /// <summary>
        /// Message and error counters for loops 1 to 10, one NumericEdit each, declared in no fixed
        /// order; ErrorLoop0 to ErrorLoop9 below form a second set numbered from 0.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop8Messages;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop2Messages;
        protected System.Windows.Forms.Label label48;
        protected System.Windows.Forms.Label label49;
        protected System.Windows.Forms.Label label50;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop5Errors;
        protected System.Windows.Forms.Label label51;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop6Messages;
        protected System.Windows.Forms.Label label52;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop4Errors;
        protected System.Windows.Forms.Label label53;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop7Messages;
        protected System.Windows.Forms.Label label54;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop3Errors;
        protected System.Windows.Forms.Label label55;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop2Errors;
        protected System.Windows.Forms.Label label56;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop9Messages;
        protected System.Windows.Forms.Label label57;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop1Errors;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop10Errors;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop10Messages;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop9Errors;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop5Messages;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop1Messages;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop6Errors;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop8Errors;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop4Messages;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop3Messages;
        private NationalInstruments.UI.WindowsForms.NumericEdit Loop7Errors;
        protected System.Windows.Forms.Label label58;
        protected System.Windows.Forms.Label label59;
        protected System.Windows.Forms.Label label60;
        protected System.Windows.Forms.Label label62;
        private System.Windows.Forms.GroupBox groupBox19;
        /// <summary>
        /// Ethernet-level counters for tag errors, sync errors and messages: three NumericEdit
        /// read-outs kept apart from the per-loop ones.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit EthernetTagErrors;
        private NationalInstruments.UI.WindowsForms.NumericEdit EthernetSyncErrors;
        private NationalInstruments.UI.WindowsForms.NumericEdit EthernetMessages;
        protected System.Windows.Forms.Label label63;
        protected System.Windows.Forms.Label label64;
        protected System.Windows.Forms.Label label65;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop0;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop9;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop8;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop7;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop6;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop5;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop4;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop3;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop2;
        private NationalInstruments.UI.WindowsForms.NumericEdit ErrorLoop1;
        protected System.Windows.Forms.Label label68;
        protected System.Windows.Forms.Label label66;
        /// <summary>
        /// ResetErrors is a Button while RunCounters is a CheckBox, so RunCounters holds a state
        /// that code can read rather than firing once.
        /// </summary>
        private System.Windows.Forms.Button ResetErrors;
        private System.Windows.Forms.CheckBox RunCounters;
        private System.Windows.Forms.Label label765;

        #endregion
        #endregion

        #region TARGET COMPUTATION

        /// <summary>
        /// Hosts the target-computation controls: totals, profile graphs, full-scale edits and its
        /// own acquisition status.
        /// </summary>
        private YaTabPage TCTab;
        private System.Windows.Forms.GroupBox groupBox21;
        /// <summary>
        /// Totals for F100 and F3200; the same F100 and F3200 split recurs in the profile graphs,
        /// the full-scale edits and the _f100Diameter and _f3200Diameter fields.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit TotalF100;
        private System.Windows.Forms.GroupBox groupBox20;
        private NationalInstruments.UI.WindowsForms.NumericEdit TotalF3200;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage YProfile;
        private System.Windows.Forms.TabPage XProfileF3200;
        private System.Windows.Forms.TabPage XProfileF100;
        /// <summary>
        /// A ScatterGraph with its own X and Y axis. The 32 plots scatterPlot33 to scatterPlot64
        /// are declared next to it, while XProfileF100Plot has only scatterPlot1 beside it.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.ScatterGraph XProfileF3200Plot;
        private NationalInstruments.UI.ScatterPlot scatterPlot33;
        private NationalInstruments.UI.XAxis xAxisF3200X;
        private NationalInstruments.UI.YAxis yAxisF3200X;
        private NationalInstruments.UI.ScatterPlot scatterPlot34;
        private NationalInstruments.UI.ScatterPlot scatterPlot35;
        private NationalInstruments.UI.ScatterPlot scatterPlot36;
        private NationalInstruments.UI.ScatterPlot scatterPlot37;
        private NationalInstruments.UI.ScatterPlot scatterPlot38;
        private NationalInstruments.UI.ScatterPlot scatterPlot39;
        private NationalInstruments.UI.ScatterPlot scatterPlot40;
        private NationalInstruments.UI.ScatterPlot scatterPlot41;
        private NationalInstruments.UI.ScatterPlot scatterPlot42;
        private NationalInstruments.UI.ScatterPlot scatterPlot43;
        private NationalInstruments.UI.ScatterPlot scatterPlot44;
        private NationalInstruments.UI.ScatterPlot scatterPlot45;
        private NationalInstruments.UI.ScatterPlot scatterPlot46;
        private NationalInstruments.UI.ScatterPlot scatterPlot47;
        private NationalInstruments.UI.ScatterPlot scatterPlot48;
        private NationalInstruments.UI.ScatterPlot scatterPlot49;
        private NationalInstruments.UI.ScatterPlot scatterPlot50;
        private NationalInstruments.UI.ScatterPlot scatterPlot51;
        private NationalInstruments.UI.ScatterPlot scatterPlot52;
        private NationalInstruments.UI.ScatterPlot scatterPlot53;
        private NationalInstruments.UI.ScatterPlot scatterPlot54;
        private NationalInstruments.UI.ScatterPlot scatterPlot55;
        private NationalInstruments.UI.ScatterPlot scatterPlot56;
        private NationalInstruments.UI.ScatterPlot scatterPlot57;
        private NationalInstruments.UI.ScatterPlot scatterPlot58;
        private NationalInstruments.UI.ScatterPlot scatterPlot59;
        private NationalInstruments.UI.ScatterPlot scatterPlot60;
        private NationalInstruments.UI.ScatterPlot scatterPlot61;
        private NationalInstruments.UI.ScatterPlot scatterPlot62;
        private NationalInstruments.UI.ScatterPlot scatterPlot63;
        private NationalInstruments.UI.ScatterPlot scatterPlot64;
        /// <summary>
        /// A WaveformGraph, which draws samples at evenly spaced X positions, whereas both X
        /// profiles use ScatterGraph controls that take explicit X and Y pairs.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.WaveformGraph YProfilePlot;
        private NationalInstruments.UI.WaveformPlot waveformPlot1;
        private NationalInstruments.UI.XAxis xAxisF3200Y;
        private NationalInstruments.UI.YAxis yAxisF3200Y;
        private System.Windows.Forms.Panel AcquistionStatusPanel_TC;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label AcquistionStatusLabel_TC;
        private PrivoVan.Screen_Controls.ColorProgressBar AcquistionStatusProgress_TC;
        /// <summary>
        /// TC_Acquire is an on/off Switch and AutoStart_TC is a CheckBox; both sit on the
        /// target-computation page beside FileData_TC.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Switch TC_Acquire;
        private NationalInstruments.UI.WindowsForms.ScatterGraph XProfileF100Plot;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxisF100X;
        private NationalInstruments.UI.YAxis yAxisF100X;
        private System.Windows.Forms.Button FileData_TC;
        private System.Windows.Forms.CheckBox AutoStart_TC;
        /// <summary>
        /// Three full-scale edits, one per profile graph by name: F3200 Y, F100 X and F3200 X.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit FullScaleF3200Y;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label4;
        private NationalInstruments.UI.WindowsForms.NumericEdit FullScaleF100X;
        private NationalInstruments.UI.WindowsForms.NumericEdit FullScaleF3200X;
        private System.Windows.Forms.Button InitiateButton;
        /// <summary>
        /// valbezaScope1 and GateCounterPlot are both the in-house valbezaScope type.
        /// </summary>
        private PrivoVan.UI.WindowsForms.valbezaScope valbezaScope1;
        private PrivoVan.UI.WindowsForms.valbezaScope GateCounterPlot;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel AcquisitionStatusPanel;

        #endregion

        #region UPLOAD FPGA

        /// <summary>
        /// Holds a button, a ColorProgressBar and a label, the same trio as the code upload in the
        /// utilities region.
        /// </summary>
        private System.Windows.Forms.GroupBox UploadFpga;
        private System.Windows.Forms.Button UploadFpgaButton;
        private PrivoVan.Screen_Controls.ColorProgressBar UploadFpgaProgressBar;
        private System.Windows.Forms.Label FpgaUploadProgressLabel;
        private System.Windows.Forms.OpenFileDialog UploadCodeDialog;

        #endregion

        #region TEST

        /// <summary>
        /// Holds a VALBEZA_A500BoardTester, a clear button and ScopeTimeoutEdit, with ReportSave as
        /// its SaveFileDialog.
        /// </summary>
        private YaTabPage TestTab;
        private System.Windows.Forms.SaveFileDialog ReportSave;
        private VALBEZA_A500BoardTester valbeZa_A500BoardTester1;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Label label73;
        private NationalInstruments.UI.WindowsForms.NumericEdit ScopeTimeoutEdit;
        private System.Windows.Forms.Label label72;
        #endregion

        #endregion

        #region PRIVATE/PROTECTED

        /// <summary>
        /// Windows Forms controls may only be changed on the thread that created them. Any work
        /// these threads do on the form's controls must go through Invoke or BeginInvoke.
        /// </summary>
        private Thread RunThread;
        /// <summary>
        /// A second background thread besides RunThread and UpdateThread; the same rule about
        /// reaching controls only through Invoke or BeginInvoke holds for it.
        /// </summary>
        private Thread UploadWaveformThread;
        /// <summary>
        /// A float array, so a waveform is kept as single-precision samples that other parts of the
        /// class can reach; it stays null until assigned.
        /// </summary>
        private float[] selectedWaveform;

        /// <summary>
        /// Of the type ScopeReadData nested inside VALBEZA_A500LoopController, so this field is
        /// tied to that controller class.
        /// </summary>
        private VALBEZA_A500LoopController.ScopeReadData scopeReadData;
        /// <summary>
        /// Typed as VALBEZA_A500LoopController, so its A500 members and the events it inherits from
        /// VALBEZALoopController are reachable without a cast. Several of those events are raised
        /// on the controller's messaging thread, which is why the Invoke rule above matters for
        /// their handlers.
        /// </summary>
        private VALBEZA_A500LoopController A500;

        /// <summary>
        /// Same Led element type as the state LEDs declared above, so they can be looped over
        /// instead of named one by one; null until the array is built.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Led[] StateLEDs;
        private PrivoVan.WaveformEditor waveFormEdit;
        /// <summary>
        /// The same ErrorCodes enum that VALBEZALoopController passes to ConfigurationIn handlers.
        /// </summary>
        private PrivoVan.PSI.Boards.VALBEZABoard.ErrorCodes _errorCode;

        /// <summary>
        /// These cached doubles start at 0, so any division by _countsPerMM or _pitch before they
        /// are set yields infinity or NaN rather than an exception.
        /// </summary>
        private double _f100Diameter;
        private double _f3200Diameter;
        private double _countsPerMM;
        private double _pitch;
        /// <summary>
        /// An int starting at 0; the name is kept as spelled.
        /// </summary>
        private int _acquistionTimeEstimate;

        /// <summary>
        /// Has no access modifier, so it is private by the C# default, like the fields marked
        /// private.
        /// </summary>
        List<CheckBox[]> GCConfigControls;

        #endregion

        #region INHERETED/INTERFACE

        /// <summary>
        /// Designer-style dispose. When disposing is false the call comes from a finalizer, so the
        /// managed component container must not be touched.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components stays null when the form holds nothing that needs the container, so check
            // it before disposing.
            if( disposing && (components != null) )
            {
                components.Dispose( );
            }
            // The base class disposes its own resources last, after this class has released its
            // container.
            base.Dispose( disposing );
        }

        #endregion

        #region UI GENERATED
        /// <summary>
        /// NumericEdit comes from NationalInstruments.UI.WindowsForms, the same type as
        /// ScalerData1Edit to ScalerData10Edit; null until the array is built.
        /// </summary>
        private NumericEdit[] ScalerEdits;
        /// <summary>
        /// Same rule as RunThread: updates to controls from this thread must be marshalled onto the
        /// UI thread.
        /// </summary>
        private Thread UpdateThread;

        #endregion
    }
}
