/*
 * Declares the state of the VALBEZA_I400BoardUI form, one part of a partial class that derives
 * from VALBEZA_IBoardUI and is hidden from COM by ComVisible(false). The fields fall into two
 * regions. The first holds working data: arrays of ArrayLists, double arrays, a plotting flag, two
 * threads, a long and a reference to a VALBEZA_I400Board. The second holds the Windows Forms and
 * NationalInstruments.UI controls: tab pages, graphs, numeric inputs, LEDs, combos and buttons.
 * Only Dispose carries logic: on an explicit dispose it frees the components container, and on
 * both paths it then passes the flag to the base class.
 */
using System.Collections;
using System.Windows.Forms;
using PrivoVan;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace PrivoVan.PSI.Boards.UI
{
	/// <summary>
	/// Summary description for VALBEZA_I400BoardUI.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class VALBEZA_I400BoardUI : VALBEZA_IBoardUI
	{
		#region Private ArrayLists, bool & ints
		/// <summary>
		/// An array of untyped lists, so every element read from an inner list comes back as object
		/// and needs a cast. The declaration allocates neither the outer array nor the inner
		/// ArrayLists. Each slot stays null until a list is created for it, and calling a member on
		/// a null slot throws NullReferenceException.
		/// </summary>
		private System.Collections.ArrayList [] ChannelData;
		/// <summary>
		/// An array of CheckBox references lets a checkbox be reached by index rather than by field
		/// name. The field is null until an array is assigned, and its slots stay null until
		/// filled.
		/// </summary>
		private System.Windows.Forms.CheckBox[] DisplayChannels;
		/// <summary>
		/// No list is created here, so the field is null until assigned. Items are stored as
		/// object, so value types such as double are boxed on Add and must be unboxed to their
		/// exact type when read back.
		/// </summary>
		private System.Collections.ArrayList CurrentRanges;
		/// <summary>
		/// Declared with the same ArrayList type as CurrentRanges, so the same boxing and null
		/// rules hold. Nothing in the type ties the two lists' lengths together, so code that pairs
		/// them by index has to keep them in step itself.
		/// </summary>
		private System.Collections.ArrayList CurrentTimes;
		/// <summary>
		/// Starts false, because bool fields default to false before any constructor code runs.
		/// </summary>
		private bool _Plotting;
		#endregion
		#region Windows Form objects
		/// <summary>
		/// The controls below are only declared here. Each field is null until an instance is
		/// created and assigned, so touching one before that throws NullReferenceException.
		/// </summary>
		private System.Windows.Forms.TabPage MainPage;
		/// <summary>
		/// Current1 to Current4 are declared in descending order. Field order has no effect on tab
		/// order or on-screen position, which come from control properties and from the order in
		/// which controls are added to their parents.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit Current4;
		private NationalInstruments.UI.WindowsForms.NumericEdit Current3;
		private NationalInstruments.UI.WindowsForms.NumericEdit Current2;
		private NationalInstruments.UI.WindowsForms.NumericEdit Current1;
		private NationalInstruments.UI.WindowsForms.NumericEdit Temperature;
		private NationalInstruments.UI.WindowsForms.NumericEdit Pressure;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label labelI40041;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button AbortButton;
		private System.Windows.Forms.Label labelI40050;
		private System.Windows.Forms.ComboBox ModeSelectCombo;
		private NationalInstruments.UI.WindowsForms.NumericEdit SignalBiasReadback;
		private NationalInstruments.UI.WindowsForms.NumericEdit SignalBias;
		private System.Windows.Forms.Label labelI40039;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBias;
		private System.Windows.Forms.Label labelI40040;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasReadback;
		private System.Windows.Forms.Label labelI40061;
		private System.Windows.Forms.GroupBox groupBox211;
		private System.Windows.Forms.GroupBox groupBox115;
		private System.Windows.Forms.GroupBox groupBox116;
		private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
		private System.Windows.Forms.GroupBox DataDisplayGroupBox;
		private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
		private System.Windows.Forms.Label labelI40012;
		private System.Windows.Forms.Button InitiateButton;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasReadbackFront;
		private NationalInstruments.UI.WindowsForms.NumericEdit SignalBiasReadbackFront;
		/// <summary>
		/// An array of NumericEdit references, separate from the individually named NumericEdit
		/// fields. Declaring it creates no controls, and its slots stay null until filled.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit[] CurrentReadbacks;
		/// <summary>
		/// These four checkboxes are separate fields from the DisplayChannels array. A checkbox is
		/// reachable through that array only if its reference has been stored there.
		/// </summary>
		private System.Windows.Forms.CheckBox DisplayChannel1CheckBox;
		private System.Windows.Forms.CheckBox DisplayChannel2CheckBox;
		private System.Windows.Forms.CheckBox DisplayChannel3CheckBox;
		private System.Windows.Forms.CheckBox DisplayChannel4CheckBox;
		private System.Windows.Forms.Label labelI40052;
		private NationalInstruments.UI.WindowsForms.NumericEdit Time1;
		private System.Windows.Forms.GroupBox groupBox1115;
		private System.Windows.Forms.GroupBox groupBox1116;
		private System.Windows.Forms.GroupBox groupBox1117;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.Label labelI40051;
		private System.Windows.Forms.Label labelI40053;
		private System.Windows.Forms.Label labelI40056;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasMax;
		private NationalInstruments.UI.WindowsForms.NumericEdit SignalBiasMax;
		private System.Windows.Forms.ComboBox ScalingSelectCombo;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelI40016;
		private System.Windows.Forms.ComboBox CapacitorCombo;
		private System.Windows.Forms.ComboBox AccumulateCombo;
		private System.Windows.Forms.GroupBox groupBox20;
		private NationalInstruments.UI.WindowsForms.NumericEdit SubsamplesInput;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelI4001144;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label labelI40057;
		private System.Windows.Forms.GroupBox groupBox1114;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.Button CalibrationSaveButton;
		private System.Windows.Forms.Button CalibrationDefaultsButton;
		/// <summary>
		/// Eight NumericEdit fields in two sets of four, CalGainCap1_* and CalGainCap0_*, each
		/// listed from suffix 3 down to 0. As with the other controls, this listing order changes
		/// nothing at run time.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_3;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_2;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap1_0;
		private System.Windows.Forms.Label labelI40026;
		private System.Windows.Forms.Label labelI40027;
		private System.Windows.Forms.Label labelI40028;
		private System.Windows.Forms.Label labelI40029;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap0_3;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap0_2;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap0_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGainCap0_0;
		private System.Windows.Forms.Button CalibrateButton;
		private System.Windows.Forms.Label labelI40022;
		private System.Windows.Forms.Label labelI40023;
		private System.Windows.Forms.Label labelI40024;
		private System.Windows.Forms.Label labelI40025;
		private NationalInstruments.UI.WindowsForms.Led CalCurrentLED;
		/// <summary>
		/// A NationalInstruments.UI Switch takes user input, while a Led such as CalCurrentLED only
		/// displays a state. The two therefore stay separate controls even though they are declared
		/// side by side.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.Switch CalCurrentSwitch;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label labelI40058;
		private System.Windows.Forms.GroupBox groupBox1112;
		private System.Windows.Forms.GroupBox groupBox23;
		private System.Windows.Forms.Label labelI40049;
		private System.Windows.Forms.Label BigCapGainLabel;
		private System.Windows.Forms.Label SmallCapGainLabel;
		private System.Windows.Forms.ComboBox TriggerSourceCombo;
		private NationalInstruments.UI.WindowsForms.NumericEdit DataPointsInput;
		private PrivoVan.Screen_Controls.valbezaCombo IntegrationPeriodCombo;
		private PrivoVan.Screen_Controls.valbezaCombo RangeCombo;
		private PrivoVan.Screen_Controls.InfiniteUINT32Input TriggerPointsInput;
		private System.Windows.Forms.Button TriggerPointsInfiniteButton;
		private System.Windows.Forms.CheckBox DataFeed1Check;
		private System.Windows.Forms.CheckBox DataFeed2Check;
		private System.Windows.Forms.CheckBox DataFeed3Check;
		private System.Windows.Forms.CheckBox DataFeed4Check;
		private NationalInstruments.UI.WindowsForms.NumericEdit MonitorVoltage;
		private System.Windows.Forms.Label TestLabel1;
		private System.Windows.Forms.Label SignalBiasMaxLabel;
		private System.Windows.Forms.ComboBox AveragingSelectCombo;
		private System.Windows.Forms.Button ZeroButton;
		private System.Windows.Forms.Button ResetAverageButton;
		private NationalInstruments.UI.WindowsForms.Led ZeroedLED;
		private System.Windows.Forms.Button ClearZeroButton;
		private System.Windows.Forms.GroupBox SignalBiasGroup;
		private System.Windows.Forms.GroupBox ExternalBiasGroup;
		private System.Windows.Forms.GroupBox groupBox24;
		/// <summary>
		/// Windows Forms makes RadioButtons exclusive only when AutoCheck is set and the buttons
		/// share one parent. Whether these two exclude each other therefore depends on the
		/// container each one is placed in.
		/// </summary>
		private System.Windows.Forms.RadioButton FallingEdgeRadioButton;
		private System.Windows.Forms.RadioButton RisingEdgeRadioButton;
		private NationalInstruments.UI.WindowsForms.Led Calibrated3LED;
		private NationalInstruments.UI.WindowsForms.Led Calibrated2LED;
		private NationalInstruments.UI.WindowsForms.Led Calibrated1LED;
		private NationalInstruments.UI.WindowsForms.Led Calibrated0LED;
		private System.Windows.Forms.Label labelI40045;
		private System.Windows.Forms.Label labelI40046;
		private System.Windows.Forms.Label labelI40047;
		private System.Windows.Forms.Label labelI40048;
		private System.Windows.Forms.Label labelI40055;
		private System.Windows.Forms.Label labelI40062;
		private System.Windows.Forms.GroupBox groupBox25;
		private NationalInstruments.UI.WindowsForms.Led GatedLED;
		private System.Windows.Forms.Label labelI40054;
		private System.Windows.Forms.Button DataClearButton;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCurrentChannel;
		private System.Windows.Forms.Label labelI40017;
		private NationalInstruments.UI.WindowsForms.NumericEdit YValEdit;
		private NationalInstruments.UI.WindowsForms.NumericEdit XValEdit;
		private System.Windows.Forms.TabControl GraphTabControl;
		private System.Windows.Forms.TabPage CurrentPlotTab;
		private System.Windows.Forms.TabPage XYPlotTab;
		/// <summary>
		/// The graph, its ScatterPlot and the two axes are four separate fields. A ScatterPlot
		/// draws against the X and Y axes set on it, so removing or renaming one of these fields
		/// means updating wherever they are linked.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.ScatterGraph QuadrantGraph;
		private NationalInstruments.UI.ScatterPlot scatterPlot1;
		private NationalInstruments.UI.XAxis xAxis2;
		private NationalInstruments.UI.YAxis yAxis2;
		private System.Windows.Forms.Button ClearCalibrationButton;
		private System.Windows.Forms.RadioButton FactoryCalRadio;
		private System.Windows.Forms.RadioButton UserCalRadio;
		private System.Windows.Forms.GroupBox groupBox26;
		private System.Windows.Forms.Label labelI40013;
		private System.Windows.Forms.Label labelI40010;
		private NationalInstruments.UI.WindowsForms.NumericEdit YGainVal;
		private NationalInstruments.UI.WindowsForms.NumericEdit XGainVal;
		private System.Windows.Forms.Label labelI40014;
		private System.Windows.Forms.ComboBox AvailableM400Combo;
		private System.Windows.Forms.TabPage XandYPlotTab;
		private NationalInstruments.UI.WindowsForms.ScatterGraph XSplitGraph;
		private NationalInstruments.UI.ScatterPlot scatterPlot2;
		private NationalInstruments.UI.XAxis xAxis3;
		private NationalInstruments.UI.YAxis yAxis3;
		private NationalInstruments.UI.WindowsForms.NumericEdit SplitCurrent1;
		private NationalInstruments.UI.WindowsForms.NumericEdit SplitCurrent4;
		private System.Windows.Forms.Label labelI40018;
		private System.Windows.Forms.Label labelI40015;
		private System.Windows.Forms.Label labelI40031;
		private System.Windows.Forms.Label labelI40032;
		private NationalInstruments.UI.WindowsForms.NumericEdit SplitCurrent2;
		private NationalInstruments.UI.WindowsForms.NumericEdit SplitCurrent3;
		private NationalInstruments.UI.WindowsForms.ScatterGraph YSplitGraph;
		private NationalInstruments.UI.ScatterPlot scatterPlot3;
		private NationalInstruments.UI.XAxis xAxis4;
		private NationalInstruments.UI.YAxis yAxis4;
		/// <summary>
		/// AvgVal holds doubles directly, unlike the ArrayList fields, so no boxing occurs. It is
		/// null until an array is assigned, and a newly created array's elements start at 0.0.
		/// </summary>
		private double[] AvgVal;
		private PrivoVan.UI.WindowsForms.valbezaScope Scope;
		private System.Windows.Forms.Label labelI40035;
		private NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
		private System.Windows.Forms.Button MessageTrigger;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label labelI4008;
		private System.Windows.Forms.Label labelI40036;
		private System.Windows.Forms.Label SmallCapGainLabel2;
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback0;
		private System.Windows.Forms.Label labelI4005;
		private System.Windows.Forms.Label labelI40033;
		private System.Windows.Forms.Label BigCapGainLabel2;
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback1;
		private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback0;
		private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback1;
		private NationalInstruments.UI.WindowsForms.NumericEdit SetupTimeInput;
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeInput;
		private System.Windows.Forms.Label labelI4007;
		private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeInput;
		private NationalInstruments.UI.WindowsForms.NumericEdit SetupTimeReadback;
		private System.Windows.Forms.Label labelI4006;
		/// <summary>
		/// Windows Forms controls may only be accessed from the thread that created their handle.
		/// Code running on these threads must marshal control access through Invoke or BeginInvoke.
		/// </summary>
		private System.Threading.Thread UpdateThread;
		private System.Threading.Thread PlotThread;
		/// <summary>
		/// Starts at 0. Reads and writes of a 64-bit field are not guaranteed atomic on a 32-bit
		/// runtime, which matters if more than one thread uses it.
		/// </summary>
		private long updateTime;
		private System.Windows.Forms.TabPage PositionPlotTab;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
		/// <summary>
		/// A field of the VALBEZA_I400BoardTester type from the PSI.Boards.Test namespace, declared
		/// among the controls. Like them, it is null until assigned.
		/// </summary>
		private PrivoVan.PSI.Boards.Test.VALBEZA_I400BoardTester valbeZa_I400BoardTester1;
		private System.Windows.Forms.GroupBox groupBox18;
		private System.Windows.Forms.ComboBox ModeXY;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Panel QuadCurrent2Panel;
		private System.Windows.Forms.Label QuadCurrent2Label;
		private NationalInstruments.UI.WindowsForms.NumericEdit QuadCurrent2;
		private System.Windows.Forms.Panel QuadCurrent4Panel;
		private System.Windows.Forms.Label QuadCurrent4Label;
		private NationalInstruments.UI.WindowsForms.NumericEdit QuadCurrent4;
		private System.Windows.Forms.Panel QuadCurrent1Panel;
		private NationalInstruments.UI.WindowsForms.NumericEdit QuadCurrent1;
		private System.Windows.Forms.Label QuadCurrent1Label;
		private System.Windows.Forms.Panel QuadCurrent3Panel;
		private System.Windows.Forms.Label QuadCurrent3Label;
		private NationalInstruments.UI.WindowsForms.NumericEdit QuadCurrent3;
		private System.Windows.Forms.GroupBox groupBox21;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label16;
		private NationalInstruments.UI.WindowsForms.NumericEdit YOffsetVal;
		private NationalInstruments.UI.WindowsForms.NumericEdit XOffsetVal;
		private System.Windows.Forms.GroupBox groupBox27;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain4;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain3;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain2;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCompGain1;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label46;
		private NationalInstruments.UI.WindowsForms.NumericEdit SignalInputGain;
		private System.Windows.Forms.Label label45;
		private NationalInstruments.UI.WindowsForms.NumericEdit SignalInputOffset;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalInputGain;
		private System.Windows.Forms.Label label51;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalInputOffset;
		private System.Windows.Forms.Label ExternalBiasMaxLabel;
		private System.Windows.Forms.Panel SetupExternalBias;
		private System.Windows.Forms.Panel SetupSignalBias;
		/// <summary>
		/// The form keeps its own reference to a VALBEZA_I400Board. It is null until assigned, so
		/// any member access through it before then throws.
		/// </summary>
		private VALBEZA_I400Board I400;
		/// <summary>
		/// A second double array beside AvgVal. Nothing in the declarations forces the two arrays
		/// to have the same length.
		/// </summary>
		private double[] Zeroes;
		/// <summary>
		/// _xVal and _yVal both start at 0.0, since double fields default to zero.
		/// </summary>
		private double _xVal;
		private double _yVal;
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true on an explicit Dispose() call and false when the finalizer runs.
			// In the finalizer case other managed objects may already be finalized, so they are
			// only touched when the flag is true.
			if( disposing )
			{
				// The null check covers a form whose components container was never created, which
				// would otherwise throw NullReferenceException here.
				if (components != null) 
				{
					// Disposing the container disposes each component added to it, so components
					// registered there need no separate Dispose call.
					components.Dispose();
				}
			}
			// Runs on both paths and after the local cleanup, so the base class can release its
			// own resources whatever the flag. Leaving this call out would leave those resources
			// unreleased.
			base.Dispose( disposing );
		}

	}
}
