using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.Screen_Controls;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.UI
{
	// The F3200 window's controls: the 32-channel scope and status on the Main page, range,
	// period, trigger, external bias, relays and calibration on the Diagnostic page.
	public partial class VALBEZA_F3200BoardUI
	{
		private VALBEZA_F3200Board F3200;
		private Thread UpdateThread;
		private NumericEdit[] CalValues;
		private Led[] CalibratedLEDs;

		private Button InitiateButton, AbortButton, MessageTrigger, TriggerPointsInfiniteButton;
		private Button CalibrateButton, CalibrationClearButton, DataClearButton, IOButton;
		private Led MeasuringLED, TriggeringLED, GatedLED, ActuatorALED, ActuatorBLED, FastModeLED;
		private Led RelayActuatedLED, V5LED, CalCurrentLED;
		private Switch RelayActuatedSwitch, V5Switch, CalCurrentSwitch;
		private NumericEdit TriggerCount, ExternalBias, ExternalBiasMax, ExternalBiasReadback, CalibrationCurrent, CalCurrentChannel;
		private ComboBox ScalingSelectCombo, RangeCombo, RangeCombo2, TriggerSourceCombo;
		private valbezaCombo PeriodCombo;
		private InfiniteUINT32Input TriggerPointsInput;
		private valbezaScope Scope;
		private Label RangeText, RangePga, RangeResistor, ExternalBiasMaxLabel;
		private GroupBox ExternalBiasGroup;
		private RadioButton RisingEdgeRadioButton, FallingEdgeRadioButton, ConnectorBNC, ConnectorOptical;
		private RadioButton ShowGains, ShowOffsets, GainBankSelect1, GainBankSelect2;
		private RadioButton IOModeSingleRadioButton, IOModeDataStreamRadioButton;
		private NumericEdit CalValue1, CalValue2, CalValue3, CalValue4, CalValue5, CalValue6, CalValue7, CalValue8,
			CalValue9, CalValue10, CalValue11, CalValue12, CalValue13, CalValue14, CalValue15, CalValue16,
			CalValue17, CalValue18, CalValue19, CalValue20, CalValue21, CalValue22, CalValue23, CalValue24,
			CalValue25, CalValue26, CalValue27, CalValue28, CalValue29, CalValue30, CalValue31, CalValue32;
		private Led CalLed1, CalLed2, CalLed3, CalLed4, CalLed5, CalLed6, CalLed7, CalLed8,
			CalLed9, CalLed10, CalLed11, CalLed12, CalLed13, CalLed14, CalLed15, CalLed16,
			CalLed17, CalLed18, CalLed19, CalLed20, CalLed21, CalLed22, CalLed23, CalLed24,
			CalLed25, CalLed26, CalLed27, CalLed28, CalLed29, CalLed30, CalLed31, CalLed32;

		private void InitializeComponent()
		{
			this.PagesTabControl.SuspendLayout();
			this.SuspendLayout();
			this.DeviceLabel.Text = "F3200 32 Channel Current Monitor";
			this.DeviceLabel.Size = new Size(420, 31);

			// Main page: buttons and status across the top, the scope below.
			this.InitiateButton = NewButton("Initiate");
			this.AbortButton = NewButton("Abort");
			this.MessageTrigger = NewButton("Trigger");
			this.MessageTrigger.Click += new System.EventHandler(this.MessageTrigger_Click);
			this.MeasuringLED = new Led();
			this.TriggeringLED = new Led();
			this.GatedLED = new Led();
			this.ActuatorALED = new Led();
			this.ActuatorBLED = new Led();
			this.FastModeLED = new Led();
			this.TriggerCount = NewEdit(true);
			this.ScalingSelectCombo = new ComboBox();
			this.ScalingSelectCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ScalingSelectCombo.Items.AddRange(new object[] { "pA", "nA", "uA", "mA", "A" });
			this.ScalingSelectCombo.Width = 60;
			this.ScalingSelectCombo.SelectedIndexChanged += new System.EventHandler(this.ScalingSelectCombo_SelectedIndexChanged);
			this.RangeCombo2 = NewCombo();
			this.RangeCombo2.SelectedIndexChanged += new System.EventHandler(this.RangeCombo2_SelectedIndexChanged);
			this.RelayActuatedLED = new Led();
			this.RelayActuatedSwitch = NewSwitch();
			this.RelayActuatedSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.RelayActuatedSwitch_StateChanged);
			this.V5LED = new Led();
			this.V5Switch = NewSwitch();
			this.V5Switch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.V5OutSwitch_StateChanged);
			FlowLayoutPanel mainTop = NewFlow(DockStyle.Top);
			mainTop.Controls.AddRange(new Control[] { this.InitiateButton, this.AbortButton, this.MessageTrigger,
				Caption("Measuring"), this.MeasuringLED, Caption("Triggering"), this.TriggeringLED, Caption("Gated"), this.GatedLED,
				Caption("Actuator A"), this.ActuatorALED, Caption("Actuator B"), this.ActuatorBLED, Caption("Fast"), this.FastModeLED,
				Caption("Triggers"), this.TriggerCount, Caption("Units"), this.ScalingSelectCombo, Caption("Range"), this.RangeCombo2,
				Caption("Relay"), this.RelayActuatedSwitch, this.RelayActuatedLED, Caption("5 V Relay"), this.V5Switch, this.V5LED });
			this.Scope = new valbezaScope();
			this.Scope.Dock = DockStyle.Fill;
			this.MainTabPage.Controls.Add(this.Scope);
			this.MainTabPage.Controls.Add(mainTop);

			// Diagnostic page: one group per setting.
			this.RangeCombo = NewCombo();
			this.RangeCombo.SelectedIndexChanged += new System.EventHandler(this.RangeCombo_SelectedIndexChanged);
			this.RangeText = Caption("");
			this.RangePga = Caption("");
			this.RangeResistor = Caption("");
			GroupBox rangeGroup = NewGroup("Range", this.RangeCombo, Caption("Index"), this.RangeText, Caption("PGA"), this.RangePga,
				Caption("Resistor"), this.RangeResistor);

			this.PeriodCombo = new valbezaCombo();
			this.PeriodCombo.Width = 130;
			this.PeriodCombo.UserChangeEvent += new valbezaCombo.UserChange(this.PeriodCombo_UserChangeEvent);
			GroupBox periodGroup = NewGroup("Period (s)", this.PeriodCombo);

			this.TriggerSourceCombo = NewCombo();
			this.TriggerSourceCombo.Items.AddRange(new object[] { "Internal", "External", "Message" });
			this.TriggerSourceCombo.SelectedIndexChanged += new System.EventHandler(this.TriggerSourceCombo_SelectedIndexChanged);
			this.RisingEdgeRadioButton = NewRadio("Rising");
			this.RisingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.RisingEdgeRadioButton_CheckedChanged);
			this.FallingEdgeRadioButton = NewRadio("Falling");
			this.FallingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.FallingEdgeRadioButton_CheckedChanged);
			this.TriggerPointsInput = new InfiniteUINT32Input();
			this.TriggerPointsInput.UserChangeEvent += new InfiniteUINT32Input.UserChange(this.TriggerPointsInput_UserChangeEvent);
			this.TriggerPointsInfiniteButton = NewButton("INF");
			this.TriggerPointsInfiniteButton.Click += new System.EventHandler(this.TriggerPointsInfiniteButton_Click);
			Panel edges = NewPanel(this.RisingEdgeRadioButton, this.FallingEdgeRadioButton);
			this.ConnectorBNC = NewRadio("BNC");
			this.ConnectorBNC.CheckedChanged += new System.EventHandler(this.Connector_CheckedChanged);
			this.ConnectorOptical = NewRadio("Optical");
			this.ConnectorOptical.CheckedChanged += new System.EventHandler(this.Connector_CheckedChanged);
			Panel connectors = NewPanel(this.ConnectorBNC, this.ConnectorOptical);
			GroupBox triggerGroup = NewGroup("Trigger", this.TriggerSourceCombo, edges, Caption("Points"), this.TriggerPointsInput,
				this.TriggerPointsInfiniteButton, connectors);

			this.ExternalBias = NewEdit(false);
			this.ExternalBias.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternalBias_AfterChangeValue);
			this.ExternalBiasMax = NewEdit(false);
			this.ExternalBiasMax.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternalBiasMax_AfterChangeValue);
			this.ExternalBiasReadback = NewEdit(true);
			this.ExternalBiasMaxLabel = Caption("Max");
			this.ExternalBiasGroup = NewGroup("External Bias (V)", Caption("Set"), this.ExternalBias, this.ExternalBiasMaxLabel,
				this.ExternalBiasMax, Caption("Readback"), this.ExternalBiasReadback);

			this.CalCurrentSwitch = NewSwitch();
			this.CalCurrentSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.CalCurrentSwitch_StateChanged);
			this.CalCurrentLED = new Led();
			this.CalCurrentChannel = NewEdit(false);
			this.CalCurrentChannel.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCurrentChannel_AfterChangeValue);
			this.CalibrationCurrent = NewEdit(true);
			this.CalibrateButton = NewButton("Calibrate");
			this.CalibrateButton.Click += new System.EventHandler(this.CalibrateButton_Click);
			this.CalibrationClearButton = NewButton("Clear Cal");
			this.CalibrationClearButton.Click += new System.EventHandler(this.CalibrationClearButton_Click);
			this.DataClearButton = NewButton("Data Clear");
			this.DataClearButton.Click += new System.EventHandler(this.DataClearButton_Click);
			this.IOButton = NewButton("IO On/Off");
			this.IOButton.Click += new System.EventHandler(this.IOButton_Click);
			this.IOModeSingleRadioButton = NewRadio("Single");
			this.IOModeSingleRadioButton.Checked = true;
			this.IOModeSingleRadioButton.CheckedChanged += new System.EventHandler(this.IOModeSingleRadioButton_CheckedChanged);
			this.IOModeDataStreamRadioButton = NewRadio("Stream");
			this.IOModeDataStreamRadioButton.CheckedChanged += new System.EventHandler(this.IOModeDataStreamRadioButton_CheckedChanged);
			GroupBox calGroup = NewGroup("Calibration Current", this.CalCurrentSwitch, this.CalCurrentLED, Caption("Channel"),
				this.CalCurrentChannel, Caption("Current"), this.CalibrationCurrent, this.CalibrateButton, this.CalibrationClearButton,
				this.DataClearButton, this.IOButton, NewPanel(this.IOModeSingleRadioButton, this.IOModeDataStreamRadioButton));

			this.ShowGains = NewRadio("Gains");
			this.ShowGains.Checked = true;
			this.ShowGains.CheckedChanged += new System.EventHandler(this.ShowGains_CheckedChanged);
			this.ShowOffsets = NewRadio("Offsets");
			this.ShowOffsets.CheckedChanged += new System.EventHandler(this.ShowOffsets_CheckedChanged);
			this.GainBankSelect1 = NewRadio("Bank 1");
			this.GainBankSelect1.Checked = true;
			this.GainBankSelect1.CheckedChanged += new System.EventHandler(this.GainBankSelect1_CheckedChanged);
			this.GainBankSelect2 = NewRadio("Bank 2");
			this.GainBankSelect2.CheckedChanged += new System.EventHandler(this.GainBankSelect2_CheckedChanged);
			GroupBox valuesGroup = NewGroup("Calibration Values", NewPanel(this.ShowGains, this.ShowOffsets),
				NewPanel(this.GainBankSelect1, this.GainBankSelect2));
			valuesGroup.Size = new Size(900, 210);
			NumericEdit[] values = new NumericEdit[32];
			Led[] leds = new Led[32];
			for (int i = 0; i < 32; i++)
			{
				values[i] = NewEdit(true);
				leds[i] = new Led();
				((FlowLayoutPanel)valuesGroup.Controls[0]).Controls.AddRange(new Control[] { Caption((i + 1).ToString()), values[i], leds[i] });
			}
			this.CalValue1 = values[0]; this.CalValue2 = values[1]; this.CalValue3 = values[2]; this.CalValue4 = values[3];
			this.CalValue5 = values[4]; this.CalValue6 = values[5]; this.CalValue7 = values[6]; this.CalValue8 = values[7];
			this.CalValue9 = values[8]; this.CalValue10 = values[9]; this.CalValue11 = values[10]; this.CalValue12 = values[11];
			this.CalValue13 = values[12]; this.CalValue14 = values[13]; this.CalValue15 = values[14]; this.CalValue16 = values[15];
			this.CalValue17 = values[16]; this.CalValue18 = values[17]; this.CalValue19 = values[18]; this.CalValue20 = values[19];
			this.CalValue21 = values[20]; this.CalValue22 = values[21]; this.CalValue23 = values[22]; this.CalValue24 = values[23];
			this.CalValue25 = values[24]; this.CalValue26 = values[25]; this.CalValue27 = values[26]; this.CalValue28 = values[27];
			this.CalValue29 = values[28]; this.CalValue30 = values[29]; this.CalValue31 = values[30]; this.CalValue32 = values[31];
			this.CalLed1 = leds[0]; this.CalLed2 = leds[1]; this.CalLed3 = leds[2]; this.CalLed4 = leds[3];
			this.CalLed5 = leds[4]; this.CalLed6 = leds[5]; this.CalLed7 = leds[6]; this.CalLed8 = leds[7];
			this.CalLed9 = leds[8]; this.CalLed10 = leds[9]; this.CalLed11 = leds[10]; this.CalLed12 = leds[11];
			this.CalLed13 = leds[12]; this.CalLed14 = leds[13]; this.CalLed15 = leds[14]; this.CalLed16 = leds[15];
			this.CalLed17 = leds[16]; this.CalLed18 = leds[17]; this.CalLed19 = leds[18]; this.CalLed20 = leds[19];
			this.CalLed21 = leds[20]; this.CalLed22 = leds[21]; this.CalLed23 = leds[22]; this.CalLed24 = leds[23];
			this.CalLed25 = leds[24]; this.CalLed26 = leds[25]; this.CalLed27 = leds[26]; this.CalLed28 = leds[27];
			this.CalLed29 = leds[28]; this.CalLed30 = leds[29]; this.CalLed31 = leds[30]; this.CalLed32 = leds[31];

			FlowLayoutPanel diagnostic = NewFlow(DockStyle.Fill);
			diagnostic.AutoScroll = true;
			diagnostic.Controls.AddRange(new Control[] { rangeGroup, periodGroup, triggerGroup, this.ExternalBiasGroup, calGroup, valuesGroup });
			this.DiagnosticTabPage.Controls.Add(diagnostic);

			this.PagesTabControl.Size = new Size(950, 600);
			this.ClientSize = new Size(960, 650);
			this.Name = "VALBEZA_F3200BoardUI";
			this.PagesTabControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private static Label Caption(string text)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Margin = new Padding(3, 6, 0, 0);
			return label;
		}

		private static Button NewButton(string text)
		{
			Button button = new Button();
			button.Text = text;
			button.Width = 80;
			return button;
		}

		private static NumericEdit NewEdit(bool indicator)
		{
			NumericEdit edit = new NumericEdit();
			edit.Width = 80;
			if (indicator)
				edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
			return edit;
		}

		private static Switch NewSwitch()
		{
			Switch button = new Switch();
			button.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
			button.Size = new Size(40, 24);
			return button;
		}

		private static ComboBox NewCombo()
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Width = 100;
			return combo;
		}

		private static RadioButton NewRadio(string text)
		{
			RadioButton radio = new RadioButton();
			radio.Text = text;
			radio.AutoSize = true;
			return radio;
		}

		private static FlowLayoutPanel NewFlow(DockStyle dock)
		{
			FlowLayoutPanel flow = new FlowLayoutPanel();
			flow.Dock = dock;
			flow.AutoSize = dock != DockStyle.Fill;
			return flow;
		}

		/// <summary>A panel of its own, so the radio buttons in it form one group.</summary>
		private static Panel NewPanel(params Control[] controls)
		{
			FlowLayoutPanel panel = NewFlow(DockStyle.None);
			panel.Controls.AddRange(controls);
			return panel;
		}

		private static GroupBox NewGroup(string text, params Control[] controls)
		{
			GroupBox group = new GroupBox();
			group.Text = text;
			group.Size = new Size(440, 110);
			FlowLayoutPanel flow = NewFlow(DockStyle.Fill);
			flow.Controls.AddRange(controls);
			group.Controls.Add(flow);
			return group;
		}
	}
}
