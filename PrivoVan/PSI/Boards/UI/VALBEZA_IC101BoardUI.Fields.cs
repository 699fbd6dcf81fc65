/*
 * Declares the controls of one part of the IC101 board screen and the working state kept beside
 * them, then releases the designer's component container on disposal. The controls are standard
 * Windows Forms types, Measurement Studio types (NumericEdit, Led, Switch, ScatterGraph and its
 * plots and axes) and custom PrivoVan controls. Below the controls sit the non-UI fields: a
 * plotting flag, an update time, the board reference, two double arrays, an update thread and two
 * lists of AddValue. Dispose frees the components container only on an explicit dispose and then
 * always hands on to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Boards.UI
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class VALBEZA_IC101BoardUI : VALBEZA_IBoardUI
    {
        #region Variables
        /// <summary>
        /// The tab pages (MainPage, tabPage3, tabPage4, tabPage5) are separate fields, so each
        /// page's controls are reached directly and not through a TabControl index.
        /// </summary>
        private System.Windows.Forms.TabPage MainPage;
        private NationalInstruments.UI.WindowsForms.NumericEdit Current1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label labelIC10141;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button AbortButton;
        private System.Windows.Forms.Label labelIC10150;
        private System.Windows.Forms.ComboBox ModeSelectCombo;
        private System.Windows.Forms.Label labelIC10139;
        /// <summary>
        /// The settable bias and its readback are two distinct NumericEdit controls, with a third
        /// readback, ExternalBiasReadbackFront, declared further down.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBias;
        private System.Windows.Forms.Label labelIC10140;
        private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasReadback;
        private System.Windows.Forms.Label labelIC10161;
        private System.Windows.Forms.GroupBox groupBox211;
        private System.Windows.Forms.GroupBox groupBox116;
        /// <summary>
        /// Led is the Measurement Studio lamp control, whose Value is a boolean, so each status
        /// lamp shows only on or off.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
        private System.Windows.Forms.GroupBox DataDisplayGroupBox;
        private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
        private System.Windows.Forms.Label labelIC10112;
        private System.Windows.Forms.Button InitiateButton;

        private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasReadbackFront;
        private System.Windows.Forms.Label labelIC10152;
        private NationalInstruments.UI.WindowsForms.NumericEdit Time1;
        private System.Windows.Forms.GroupBox groupBox1115;
        private System.Windows.Forms.GroupBox groupBox1116;
        private System.Windows.Forms.GroupBox groupBox1117;
        private System.Windows.Forms.Label labelIC1012;
        private System.Windows.Forms.Label labelIC10151;
        private System.Windows.Forms.Label labelIC10153;
        private System.Windows.Forms.Label labelIC10156;
        private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasMax;
        private System.Windows.Forms.ComboBox ScalingSelectCombo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelIC10116;
        private System.Windows.Forms.ComboBox CapacitorCombo;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelIC1011144;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Button CalibrationSaveButton;
        private System.Windows.Forms.Button CalibrationDefaultsButton;
        private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_0;
        private System.Windows.Forms.Label labelIC10129;
        private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap0_0;

        private System.Windows.Forms.Button CalibrateButton;
        private System.Windows.Forms.Label labelIC10125;
        private NationalInstruments.UI.WindowsForms.Led CalCurrentLED;
        /// <summary>
        /// A Measurement Studio Switch also carries a boolean Value, and CalCurrentLED is declared
        /// beside it as a separate lamp.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Switch CalCurrentSwitch;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label labelIC10158;

        private System.Windows.Forms.GroupBox groupBox1112;
        private System.Windows.Forms.GroupBox groupBox23;
        private System.Windows.Forms.Label labelIC10149;
        private System.Windows.Forms.Label BigCapGainLabel;
        private System.Windows.Forms.Label SmallCapGainLabel;

        private System.Windows.Forms.ComboBox TriggerSourceCombo;
        /// <summary>
        /// Integration period and range use the custom valbezaCombo type rather than a plain
        /// ComboBox, so they may behave differently from the standard combos on this form.
        /// </summary>
        private PrivoVan.Screen_Controls.valbezaCombo IntegrationPeriodCombo;

        /// <summary>
        /// RangeCombo is a second valbezaCombo; Resolution further down is a third.
        /// </summary>
        private PrivoVan.Screen_Controls.valbezaCombo RangeCombo;
        /// <summary>
        /// InfiniteUINT32Input holds an unsigned 32-bit value, as the M40 screen shows by assigning
        /// 0u to the same control type. TriggerPointsInfiniteButton is a separate Button declared
        /// next to it.
        /// </summary>
        private PrivoVan.Screen_Controls.InfiniteUINT32Input TriggerPointsInput;
        private System.Windows.Forms.Button TriggerPointsInfiniteButton;
        private System.Windows.Forms.Label TestLabel1;
        private System.Windows.Forms.Label ExternalBiasMaxLabel;
        private System.Windows.Forms.ComboBox AveragingSelectCombo;
        private System.Windows.Forms.Button ZeroButton;
        private System.Windows.Forms.Button ResetAverageButton;
        private NationalInstruments.UI.WindowsForms.Led ZeroedLED;
        private System.Windows.Forms.Button ClearZeroButton;
        private System.Windows.Forms.GroupBox ExternalBiasGroup;
        private System.Windows.Forms.GroupBox groupBox24;
        /// <summary>
        /// Windows Forms radio buttons only clear each other within one parent container, so these
        /// two must stay in the same container for one edge choice to exclude the other.
        /// </summary>
        private System.Windows.Forms.RadioButton FallingEdgeRadioButton;
        private System.Windows.Forms.RadioButton RisingEdgeRadioButton;
        private NationalInstruments.UI.WindowsForms.Led Calibrated0LED;
        private System.Windows.Forms.Label labelIC10145;
        private System.Windows.Forms.Label labelIC10162;
        private System.Windows.Forms.GroupBox groupBox25;
        /// <summary>
        /// GatedLED, ZeroedLED and Calibrated0LED are further boolean lamps in the same Led type as
        /// the measuring and triggering lamps.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Led GatedLED;
        private System.Windows.Forms.Label labelIC10154;
        private System.Windows.Forms.Button ClearCalibrationButton;

        /// <summary>
        /// A custom scope control from the PrivoVan.UI.WindowsForms namespace, not one of the
        /// Measurement Studio graph types used elsewhere.
        /// </summary>
        private PrivoVan.UI.WindowsForms.valbezaScope  Scope;
        /// <summary>
        /// Labels named labelIC101 followed by digits have nothing in their names to tell them
        /// apart, so find each one by where it is placed, not by its number.
        /// </summary>
        private System.Windows.Forms.Label labelIC10135;
        private NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
        private System.Windows.Forms.Button MessageTrigger;
        private System.Windows.Forms.Panel ResetPanel;
        private System.Windows.Forms.Label labelIC1018;
        private System.Windows.Forms.Label labelIC10136;
        /// <summary>
        /// Settle time has one input, SettleTimeInput, and two readbacks suffixed 0 and 1; reset
        /// time follows the same one-input, two-readback shape.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback0;
        private System.Windows.Forms.Label labelIC1015;

        private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback1;
        private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback0;
        private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback1;
        private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeInput;
        private System.Windows.Forms.Label labelIC1017;
        private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeInput;
        private System.Windows.Forms.Label labelIC1016;
        private System.Windows.Forms.Label labelIC10137;
        private System.Windows.Forms.Label labelIC10138;
        /// <summary>
        /// The Sw1 times come as Back and Front pairs, each pair one input and one readback.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeBackReadback;
        private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeBackInput;
        private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeFrontReadback;
        private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeFrontInput;
        private System.Windows.Forms.Label labelIC10146;
        private System.Windows.Forms.Label BigCapGainLabel2;
        private System.Windows.Forms.Label SmallCapGainLabel2;

        private System.Windows.Forms.Label labelIC10133;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.GroupBox groupBox19;

        /// <summary>
        /// ReadAverage and IntegrationAverage are both NumericEdit controls, and SetupTime sits in
        /// the next group box.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit ReadAverage;
        private NationalInstruments.UI.WindowsForms.NumericEdit IntegrationAverage;
        private System.Windows.Forms.GroupBox groupBox20;
        private NationalInstruments.UI.WindowsForms.NumericEdit SetupTime;
        private System.Windows.Forms.Label labelIC10148;
        private System.Windows.Forms.Label labelIC10147;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.RichTextBox richTextBox1;

        private System.Windows.Forms.Label labelIC10157;
        private System.Windows.Forms.Label labelIC10159;
        private System.Windows.Forms.Label labelIC10160;
        private System.Windows.Forms.Label labelIC10163;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit1;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit2;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit3;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit4;
        /// <summary>
        /// Each ScatterGraph is declared with its own ScatterPlot, XAxis and YAxis. The numbers in
        /// the names do not line up (graph 1 uses plot 4 with axes 1, graph 2 uses plot 5 with axes
        /// 5), so pair them by declaration order, not by suffix.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph1;
        private NationalInstruments.UI.ScatterPlot scatterPlot4;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.TabPage tabPage5;

        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.RichTextBox richTextBox3;
        private System.Windows.Forms.Label labelIC10164;
        private System.Windows.Forms.Label labelIC10165;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit5;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit6;
        /// <summary>
        /// In Measurement Studio a plot is drawn against the axes it is attached to, so
        /// scatterPlot5 belongs with xAxis5 and yAxis5 and not with scatterGraph2's number.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph2;
        private NationalInstruments.UI.ScatterPlot scatterPlot5;
        private NationalInstruments.UI.XAxis xAxis5;
        private NationalInstruments.UI.YAxis yAxis5;
        private System.Windows.Forms.Label labelIC10166;
        private System.Windows.Forms.Label labelIC10167;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit7;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit8;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph3;
        private NationalInstruments.UI.ScatterPlot scatterPlot6;
        private NationalInstruments.UI.XAxis xAxis6;
        private NationalInstruments.UI.YAxis yAxis6;
        private System.Windows.Forms.Label labelIC10114;

        /// <summary>
        /// AvailableB10Combo and AvailableM10Combo are plain ComboBoxes and not the custom
        /// valbezaCombo used for period, range and resolution.
        /// </summary>
        private System.Windows.Forms.ComboBox AvailableB10Combo;
        private System.Windows.Forms.Label labelIC10168;
        private System.Windows.Forms.ComboBox AvailableM10Combo;
        /// <summary>
        /// The IC101 tester is held as a field, so the tester can be reached from this class like
        /// any other control.
        /// </summary>
        private PrivoVan.PSI.Boards.Test.VALBEZA_IC101BoardTester valbeZa_IC101BoardTester1;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.Label labelIC10169;
        private PrivoVan.Screen_Controls.valbezaCombo Resolution;
        private System.Windows.Forms.Label labelIC10172;
        private System.Windows.Forms.ComboBox FrequencyInputRange;
		/// <summary>
		/// These layout containers are declared with tabs rather than spaces; they are ordinary
		/// TableLayoutPanel and FlowLayoutPanel fields like the rest.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label35;
        /// <summary>
        /// MonitorGainFS and MonitorGain are two NumericEdit controls declared next to the monitor
        /// labels and the MonitorFrequency combo.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit MonitorGainFS;
        private NationalInstruments.UI.WindowsForms.NumericEdit MonitorGain;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox MonitorFrequency;
        private System.Windows.Forms.CheckBox LogOutputMode;

        /// <summary>
        /// Plain bool flag, false until set; it is read and written as an ordinary field with no
        /// locking.
        /// </summary>
        private bool _Plotting;
        /// <summary>
        /// A long with no unit fixed here; it starts at zero until assigned.
        /// </summary>
        private long updateTime;
        /// <summary>
        /// The board object behind the screen; it stays null until something assigns it.
        /// </summary>
        private VALBEZA_IC101Board IC101;
        /// <summary>
        /// Array fields are null until created, so any code indexing AvgVal or Zeroes needs them
        /// allocated first, at the length the board's channels call for.
        /// </summary>
        private double[] AvgVal;
        /// <summary>
        /// Windows Forms controls may only be touched from the thread that created them, so
        /// anything this thread changes on the controls above must be marshalled back with Invoke
        /// or BeginInvoke.
        /// </summary>
        private System.Threading.Thread UpdateThread;
        private double[] Zeroes;
        /// <summary>
        /// Two lists of AddValue entries, null until constructed; CurrentRanges and CurrentTimes
        /// are separate instances.
        /// </summary>
        private System.Collections.Generic.List<PrivoVan.PSI.AddValue> CurrentRanges;
        private System.Collections.Generic.List<PrivoVan.PSI.AddValue> CurrentTimes;
        #endregion

        #region - Protected Methods -
        /// <summary>
        /// Standard Windows Forms dispose pattern: disposing is true for an explicit Dispose call
        /// and false from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are only released on an explicit dispose, because during
            // finalization they may already have been collected.
            if (disposing)
            {
                // On a null container there is nothing to release and the call is skipped.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both cases so the base form always releases its own resources, even when the
            // components container was null.
            base.Dispose(disposing);
        }
        #endregion

    }
}
