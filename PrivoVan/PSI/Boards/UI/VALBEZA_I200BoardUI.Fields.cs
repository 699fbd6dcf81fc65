using System.Windows.Forms;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.Test;

namespace PrivoVan.PSI.Boards.UI
{
#pragma warning disable 0618
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class VALBEZA_I200BoardUI : PrivoVan.PSI.Boards.UI.VALBEZA_IBoardUI
	{
		/// <summary>
		/// Everything from here down to GatedLED's last companion, PIDReference, sits inside the
		/// warning 0618 suppression, so uses of members marked Obsolete in these field types
		/// compile without warnings. A field added after PIDReference is outside that region and
		/// will warn again if its type is obsolete.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.Led GatedLED;
		/// <summary>
		/// These Led fields, like every control field below, hold no state of their own. Whatever
		/// an LED shows lives in the control object the field refers to once that object is
		/// assigned.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.Led TriggeringLED;
		private NationalInstruments.UI.WindowsForms.Led MeasuringLED;
		private System.Windows.Forms.Label labelI20054;
		private System.Windows.Forms.GroupBox groupBox25;
		private System.Windows.Forms.Button ZeroButton;
		private System.Windows.Forms.Button ClearZeroButton;
		private NationalInstruments.UI.WindowsForms.Led ZeroedLED;
		private System.Windows.Forms.Label labelI20012;
		private System.Windows.Forms.Label labelI20061;
		private System.Windows.Forms.Button InitiateButton;
		private System.Windows.Forms.Button AbortButton;
		private System.Windows.Forms.GroupBox groupBox211;
		private System.Windows.Forms.ComboBox AveragingSelectCombo;
		private System.Windows.Forms.Button ResetAverageButton;
		private System.Windows.Forms.GroupBox DataDisplayGroupBox;
		/// <summary>
		/// Time1, Current1 and Current2 are numeric display controls. Reading or writing their
		/// values before the fields are assigned throws NullReferenceException.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit Time1;
		private System.Windows.Forms.Label labelI20052;
		/// <summary>
		/// Current2 and Current1 are separate fields from the CurrentReadbacks array. Array
		/// elements of a reference type store references, so an element assigned from Current1
		/// refers to the same control, not a copy.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit Current2;
		private NationalInstruments.UI.WindowsForms.NumericEdit Current1;
		/// <summary>
		/// DisplayChannel1CheckBox and DisplayChannel2CheckBox stand apart from DisplayChecks in
		/// the same way. Changing a checkbox through either path changes the one shared object.
		/// </summary>
		private System.Windows.Forms.CheckBox DisplayChannel1CheckBox;
		private System.Windows.Forms.CheckBox DisplayChannel2CheckBox;
		private System.Windows.Forms.ComboBox ModeSelectCombo;
		private System.Windows.Forms.ComboBox ScalingSelectCombo;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label labelI20058;
		private System.Windows.Forms.Button CalibrateButton;
		private System.Windows.Forms.Button CalibrationRecallButton;
		private System.Windows.Forms.GroupBox groupBox23;
		private NationalInstruments.UI.WindowsForms.Led CalCurrentLED;
		private NationalInstruments.UI.WindowsForms.Switch CalCurrentSwitch;
		private System.Windows.Forms.Button CalibrationSaveButton;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.Label labelI20045;
		/// <summary>
		/// Calibrated1LED and Calibrated0LED are separate from the CalibratedLEDs array. Putting
		/// them in that array does not reorder or duplicate them; it only adds further references.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.Led Calibrated1LED;
		private NationalInstruments.UI.WindowsForms.Led Calibrated0LED;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.GroupBox groupBox24;
		/// <summary>
		/// These two RadioButtons are independent controls as declared. Nothing in these
		/// declarations makes them exclusive of each other.
		/// </summary>
		private System.Windows.Forms.RadioButton FallingEdgeRadioButton;
		private System.Windows.Forms.RadioButton RisingEdgeRadioButton;
		private System.Windows.Forms.Label labelI2002;
		private System.Windows.Forms.GroupBox groupBox26;
		private System.Windows.Forms.ComboBox TriggerSourceCombo;
		private System.Windows.Forms.GroupBox groupBox27;
		private System.Windows.Forms.Button TriggerPointsInfiniteButton;
		/// <summary>
		/// TriggerPointsInput is typed as InfiniteUINT32Input from PrivoVan.Screen_Controls, not as
		/// a Windows Forms or NationalInstruments control. Code using it is limited to whatever
		/// members that type exposes.
		/// </summary>
		private PrivoVan.Screen_Controls.InfiniteUINT32Input TriggerPointsInput;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBox28;
		private NationalInstruments.UI.WindowsForms.NumericEdit SubsamplesInput;
		private System.Windows.Forms.Label labelI20016;
		private System.Windows.Forms.GroupBox groupBox29;
		private System.Windows.Forms.Label labelI20041;
		/// <summary>
		/// IntegrationPeriodCombo and RangeCombo use valbezaCombo. The other selectors, such as
		/// AccumulateCombo and CapacitorCombo, are plain System.Windows.Forms.ComboBox.
		/// </summary>
		private PrivoVan.Screen_Controls.valbezaCombo IntegrationPeriodCombo;
		private System.Windows.Forms.GroupBox groupBox30;
		private System.Windows.Forms.Label labelI20050;
		private PrivoVan.Screen_Controls.valbezaCombo RangeCombo;
		private System.Windows.Forms.GroupBox groupBox31;
		private System.Windows.Forms.ComboBox AccumulateCombo;
		private System.Windows.Forms.GroupBox groupBox32;
		private System.Windows.Forms.Label labelI20049;
		private System.Windows.Forms.ComboBox CapacitorCombo;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBias;
		private System.Windows.Forms.Label labelI20040;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasReadback;
		private System.Windows.Forms.Label labelI2005;
		private System.Windows.Forms.Label ExternalBiasMaxLabel;
		private System.Windows.Forms.Label labelI20051;
		private NationalInstruments.UI.WindowsForms.NumericEdit ExternalBiasMax;
		private System.Windows.Forms.GroupBox ExternalBiasGroup;
		private System.Windows.Forms.Label labelI2006;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalCurrentChannel;
		/// <summary>
		/// CalGain0_1, CalGain0_0, CalGain1_1 and CalGain1_0 are four single fields apart from the
		/// CalGains array. Code that indexes CalGains reaches only the controls that were actually
		/// stored in it.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGain0_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGain0_0;
		/// <summary>
		/// GainLabel2 and GainLabel1 relate to the GainLabels array the same way. Renaming one
		/// field does not update any array element that already holds it.
		/// </summary>
		private System.Windows.Forms.Label GainLabel2;
		private System.Windows.Forms.Label GainLabel1;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.RadioButton IOModeSingleRadioButton;
		private System.Windows.Forms.RadioButton IOModeDataStreamRadioButton;
		private System.Windows.Forms.Button CalibrationClearButton;
		private System.Windows.Forms.Label SmallCapGainLabel;
		private System.Windows.Forms.Label BigCapGainLabel;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGain1_1;
		private NationalInstruments.UI.WindowsForms.NumericEdit CalGain1_0;
		private System.Windows.Forms.Label labelI20013;
		private System.Windows.Forms.Label labelI20014;
		private System.Windows.Forms.GroupBox groupBox13;
		private NationalInstruments.UI.WindowsForms.NumericEdit DacAux;
		private PrivoVan.UI.WindowsForms.valbezaScope Scope;
		/// <summary>
		/// Declaring TabDataCurrent and TabDataPID does not put them inside TabData. A TabPage
		/// appears in a TabControl only after it is added to that control's TabPages collection.
		/// </summary>
		private System.Windows.Forms.TabControl TabData;
		private System.Windows.Forms.TabPage TabDataCurrent;
		private System.Windows.Forms.TabPage TabDataPID;

		/// <summary>
		/// A compile-time constant. It is private, so only this class can read it, and changing it
		/// needs only this file rebuilt.
		/// </summary>
		private const int PidMaxPlot = 100;

		/// <summary>
		/// PIDStopDAC begins the PID group of fields. Because PidMaxPlot above is a const, it takes
		/// no storage in the object and does not split this group of fields at runtime.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDStopDAC;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDStartDAC;
		private NationalInstruments.UI.WindowsForms.Led PIDProilfeLED;
		private System.Windows.Forms.Button PIDProfile;
		private System.Windows.Forms.Label labelI20020;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDPoints;
		private System.Windows.Forms.Label labelI20019;
		private System.Windows.Forms.Label labelI20018;
		private NationalInstruments.UI.WindowsForms.Led PIDServoLED;
		private System.Windows.Forms.Button PIDServo;
		private System.Windows.Forms.Label labelI20021;
		private System.Windows.Forms.Label labelI20022;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDkIntegral;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDkProp;
		private System.Windows.Forms.Label labelI20026;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDHighDacLimit;
		private System.Windows.Forms.Label labelI20025;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDLowDacLimit;
		private System.Windows.Forms.Label labelI20027;
		private System.Windows.Forms.ComboBox PIDMode;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDActualCurrent;
		private System.Windows.Forms.Label labelI20029;
		private System.Windows.Forms.GroupBox groupBox18;
		private NationalInstruments.UI.WindowsForms.NumericEdit MonitorAdc;
		private System.Windows.Forms.Label labelI20015;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDRate;
		/// <summary>
		/// ProfilePlot, CurrentPlot, MonitorPlot, xAxis1, CurrentAxis and MonitorAxis are declared
		/// separately. These declarations do not say which plot is drawn against which y axis or
		/// graph.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.ScatterGraph ProfilePlot;
		private NationalInstruments.UI.ScatterPlot CurrentPlot;
		private NationalInstruments.UI.XAxis xAxis1;
		private NationalInstruments.UI.YAxis CurrentAxis;
		private NationalInstruments.UI.YAxis MonitorAxis;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDTargetCurrent;
		private System.Windows.Forms.Label labelI20023;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDErrorSum;
		private System.Windows.Forms.Label labelI20017;
		private System.Windows.Forms.Label labelI20024;
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDFollowError;
		private NationalInstruments.UI.ScatterPlot MonitorPlot;
		private System.Windows.Forms.Button ZoomButton;
		private System.Windows.Forms.Label labelI20028;
		/// <summary>
		/// PIDI1I2LowLimit is an editable numeric control. PIDDacLimitHit and PIDI1I2Limit further
		/// down are Leds, so they can show only an on or off state.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDI1I2LowLimit;
		private System.Windows.Forms.Label labelI20030;
		private NationalInstruments.UI.WindowsForms.Led PIDDacLimitHit;
		private System.Windows.Forms.Label labelI200111;
		private NationalInstruments.UI.WindowsForms.Led PIDI1I2Limit;
		private System.Windows.Forms.GroupBox groupBox20;
		private System.Windows.Forms.Label labelI20032;
		private System.Windows.Forms.Label labelI20031;
		private NationalInstruments.UI.WindowsForms.Led OptoA;
		private NationalInstruments.UI.WindowsForms.Led OptoB;
		private System.Windows.Forms.GroupBox groupBox35;
		private System.Windows.Forms.RadioButton ConnectorOptical;
		private System.Windows.Forms.RadioButton ConnectorBNC;
		private System.Windows.Forms.Button MessageTrigger;
		private System.Windows.Forms.Label labelI20035;
		private NationalInstruments.UI.WindowsForms.NumericEdit TriggerCount;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label labelI20037;
		/// <summary>
		/// Each reset and settle time has one Input field and two Readback fields with suffixes 0
		/// and 1. SetupTime, Sw1TimeBack and Sw1TimeFront each have a single Readback.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback0;
		private System.Windows.Forms.Label labelI2008;
		private System.Windows.Forms.Label SmallCapGainLabel2;
		private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeInput;
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeInput;
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback0;
		private NationalInstruments.UI.WindowsForms.NumericEdit SetupTimeReadback;
		private NationalInstruments.UI.WindowsForms.NumericEdit SetupTimeInput;
		private System.Windows.Forms.Label labelI2007;
		private System.Windows.Forms.Label labelI20010;
		private System.Windows.Forms.Label labelI20033;
		private NationalInstruments.UI.WindowsForms.NumericEdit ResetTimeReadback1;
		private NationalInstruments.UI.WindowsForms.NumericEdit SettleTimeReadback1;
		private System.Windows.Forms.Label BigCapGainLabel2;
		private System.Windows.Forms.Label labelI20036;
		private System.Windows.Forms.Label labelI20038;
		private System.Windows.Forms.Label labelI20039;
		private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeBackReadback;
		private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeBackInput;
		private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeFrontReadback;
		private NationalInstruments.UI.WindowsForms.NumericEdit Sw1TimeFrontInput;
		private System.Windows.Forms.Label labelI20046;
		private NationalInstruments.UI.WindowsForms.Led FastModeLED;
		private System.Windows.Forms.Label labelI20066;
		/// <summary>
		/// Within TableLayoutPanel and FlowLayoutPanel, controls are arranged by the order of their
		/// Controls collection and their cell settings. The order of these field declarations plays
		/// no part.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
		/// <summary>
		/// VALBEZA_I200BoardTester is named without qualification. This works only because the
		/// using directives at the top bring its namespace into scope.
		/// </summary>
		private VALBEZA_I200BoardTester valbeZa_I200BoardTester1;
		private System.Windows.Forms.ComboBox AvailableB10Combo;
		private System.Windows.Forms.Label labelI3220;
		private System.Windows.Forms.ComboBox AvailableM10Combo;
		private System.Windows.Forms.Label labelI3219;
		/// <summary>
		/// This is the last declaration covered by the 0618 suppression. Keep new obsolete-typed
		/// fields above it if the warning should stay silenced.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit PIDReference;
#pragma warning restore 0618
		/// <summary>
		/// From here on, obsolete warnings are reported again.
		/// </summary>
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// I200 is the only field typed as the board class itself. It stays null until assigned, so
		/// any method that dereferences it first needs that assignment.
		/// </summary>
		private VALBEZA_I200Board I200;
		/// <summary>
		/// These array fields have no initializer, so each stays null until code in this class
		/// assigns it. Anything that indexes them before that point throws a
		/// NullReferenceException.
		/// </summary>
		private NationalInstruments.UI.WindowsForms.NumericEdit[] CurrentReadbacks;
		private System.Windows.Forms.CheckBox[] DisplayChecks;
		private NationalInstruments.UI.WindowsForms.NumericEdit[] CalGains;
		private System.Windows.Forms.Label[] GainLabels;
		private NationalInstruments.UI.WindowsForms.Led[] CalibratedLEDs;
		/// <summary>
		/// AvgVal and Zeroes are plain double arrays. Their length is fixed when they are
		/// allocated, and indexing past it throws IndexOutOfRangeException.
		/// </summary>
		private double[] AvgVal;
		private double[] Zeroes;
		/// <summary>
		/// Like every bool field, update starts false until some code in the class sets it.
		/// </summary>
		private bool update;
		/// <summary>
		/// Declaring UpdateThread creates and starts no thread. The field stays null until a Thread
		/// is assigned, and Dispose below does not refer to it.
		/// </summary>
		private System.Threading.Thread UpdateThread;

		/// <summary>
		/// This is the standard Windows Forms dispose pattern. It runs with disposing true from an
		/// explicit Dispose call and with disposing false from finalization.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed objects are touched only on the explicit path. During finalization they may
			// already have been collected, so they must not be accessed then.
			if (disposing)
			{
				// components is null when the designer created nothing that needs tracked
				// disposal, so the check avoids a NullReferenceException in that case.
				if (components != null)
				{
					// This call releases the objects held by components on the explicit dispose
					// path. If Dispose(true) is called twice, it reaches this line again, so
					// repeated disposal depends on components tolerating a second Dispose.
					components.Dispose();
				}
			}
			// The base class is told in both cases so it can release its own resources. This call
			// has to stay outside the disposing branch, or finalization would skip the base
			// cleanup.
			base.Dispose (disposing);
		}
	}
}
