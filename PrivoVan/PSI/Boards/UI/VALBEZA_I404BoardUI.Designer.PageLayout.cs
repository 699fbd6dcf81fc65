/*
 * Arranges the board's Main, calibration, compensation and Test pages in code, and supplies
 * helpers that build lamp and caption controls, colour the X/Y readings and refill combo lists.
 * InitializeComponent calls InitializeComponentPart4 after all the controls are created, so Part4
 * only places and wires controls that already exist. FillList holds SettingValues true for the
 * whole refill.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_I404BoardUI : VALBEZA_IBoardUI
	{
		// A position overrange stays shown for divisor / 10 display updates (5 a second).
		private int divisor = 50;
		private int positionOverrange = 0;
		// With fast data display the data display group is not refreshed on each reading.
		private bool DisplayFastData = false;

		/// <summary>
		/// Lays out the Main page (graphs; buttons, state lamps, data display, X/Y gain, zero,
		/// averaging and bias readback beside them), the calibration and compensation pages of the
		/// Diagnostic page's tabControl1, and the Test page (the M10 and B10 lists and the tester),
		/// and hooks the compensation, offset and board-list handlers.
		/// </summary>
		private void InitializeComponentPart4()
		{
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tableLayoutPanel3.Controls.Add(this.GraphTabControl, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel2, 1, 0);
			this.tableLayoutPanel3.Dock = DockStyle.Fill;
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.GraphTabControl.Dock = DockStyle.Fill;
			this.flowLayoutPanel2.AutoSize = true;
			this.flowLayoutPanel2.Dock = DockStyle.Fill;
			this.flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
			this.flowLayoutPanel2.WrapContents = false;
			this.flowLayoutPanel2.Controls.AddRange(new Control[] { this.flowLayoutPanel3, this.flowLayoutPanel4, this.DataDisplayGroupBox,
				this.XYGainGroupBox, this.groupBox25, this.groupBox211, this.groupBox115 });
			this.flowLayoutPanel3.AutoSize = true;
			this.flowLayoutPanel3.Controls.AddRange(new Control[] { this.InitiateButton, this.AbortButton });
			this.InitiateButton.Text = "Initiate";
			this.AbortButton.Text = "Abort";
			this.flowLayoutPanel4.AutoSize = true;
			this.flowLayoutPanel4.Controls.AddRange(new Control[] { Lamp(this.MeasuringLED, "Measuring"), Lamp(this.TriggeringLED, "Triggering"), Lamp(this.GatedLED, "Gated") });

			this.tabControl1.Dock = DockStyle.Bottom;
			this.tabControl1.Height = 320;
			this.tabControl1.Controls.AddRange(new Control[] { this.tabPage1, this.tabPage2 });
			this.tabPage1.Text = "Calibration";
			this.tabPage1.Controls.Add(this.panel5);
			this.panel5.Dock = DockStyle.Fill;
			this.tabPage2.Text = "Compensation";
			this.tabPage2.Controls.Add(this.tableLayoutPanel13);
			this.tableLayoutPanel13.AutoSize = true;
			this.tableLayoutPanel13.ColumnCount = 3;
			this.tableLayoutPanel13.Controls.AddRange(new Control[] { this.label2, this.CalCompGain1, this.CalCompOffset1, this.label33, this.CalCompGain2,
				this.CalCompOffset2, this.label16, this.CalCompGain3, this.CalCompOffset3, this.label35, this.CalCompGain4, this.CalCompOffset4 });
			this.label33.Text = "2";
			this.MapCompensatedValues.AutoSize = true;
			this.MapCompensatedValues.Location = new Point(380, 8);
			this.MapCompensatedValues.Text = "Map compensated values";
			this.tabPage2.Controls.Add(this.MapCompensatedValues);
			this.groupBox26.Location = new Point(380, 40);
			this.groupBox26.Size = new Size(200, 90);
			this.groupBox26.Text = "X / Y Offset";
			this.XOffsetVal.Location = new Point(8, 22);
			this.YOffsetVal.Location = new Point(8, 54);
			this.groupBox26.Controls.AddRange(new Control[] { this.XOffsetVal, this.YOffsetVal });
			this.tabPage2.Controls.Add(this.groupBox26);

			this.tableLayoutPanel12.Dock = DockStyle.Fill;
			this.tableLayoutPanel12.RowCount = 2;
			this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			FlowLayoutPanel boards = new FlowLayoutPanel();
			boards.AutoSize = true;
			boards.Controls.AddRange(new Control[] { Caption("Available M10s"), this.AvailableM10Combo, Caption("Available B10s"), this.AvailableB10Combo });
			this.AvailableM10Combo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.AvailableB10Combo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.AvailableM10Combo.Width = this.AvailableB10Combo.Width = 200;
			this.tableLayoutPanel12.Controls.Add(boards, 0, 0);
			this.tableLayoutPanel12.Controls.Add(this.valbeZa_I404BoardTester1, 0, 1);
			this.valbeZa_I404BoardTester1.Dock = DockStyle.Fill;

			this.CalCompGain1.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain1_AfterChangeValue);
			this.CalCompGain2.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain1_AfterChangeValue);
			this.CalCompGain3.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain1_AfterChangeValue);
			this.CalCompOffset1.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain1_AfterChangeValue);
			this.CalCompOffset2.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain1_AfterChangeValue);
			this.CalCompOffset3.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain1_AfterChangeValue);
			this.CalCompOffset4.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain1_AfterChangeValue);
			this.MapCompensatedValues.CheckedChanged += new EventHandler(this.MapCompensatedValues_CheckedChanged);
			this.XOffsetVal.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainOffset_AfterChangeValue);
			this.YOffsetVal.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainOffset_AfterChangeValue);
			this.AvailableM10Combo.SelectedIndexChanged += new EventHandler(this.AvailableM10Combo_SelectedIndexChanged);
			this.AvailableB10Combo.SelectedIndexChanged += new EventHandler(this.AvailableB10Combo_SelectedIndexChanged);
		}

		/// <summary>
		/// Places an LED and its caption in one auto-sized panel. Part4 runs after the designer
		/// code, so the 20x20 size set here replaces the MeasuringLED's earlier 24x24.
		/// </summary>
		private static Control Lamp(NationalInstruments.UI.WindowsForms.Led led, string text)
		{
			FlowLayoutPanel lamp = new FlowLayoutPanel();
			lamp.AutoSize = true;
			led.Size = new Size(20, 20);
			lamp.Controls.Add(led);
			lamp.Controls.Add(Caption(text));
			return lamp;
		}

		private static Label Caption(string text)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Text = text;
			return label;
		}

		/// <summary>Shows the X and Y readings in red while a position overrange is counted down.</summary>
		private void SetPositionOverrange(int count)
		{
			// Only a count above zero turns both readings red. A count of zero or below turns them
			// lime again.
			XValEdit.ForeColor = YValEdit.ForeColor = count > 0 ? Color.Red : Color.Lime;
		}

		/// <summary>The data display group: the trigger count of the readings shown.</summary>
		private void UpdateDataDisplay()
		{
			TriggerCount.Value = LastTriggerCount;
		}

		/// <summary>Appends the four currents, at their time, to the scope.</summary>
		private void AddValues(double current0, double current1, double current2, double current3, double time)
		{
			// The scope takes the four currents as one array, in the order of the arguments, under
			// a single time value.
			Scope.Add(time, new double[] { current0, current1, current2, current3 });
		}

		private void SetTestMessage(string message)
		{
			valbezaForm.displayException(new valbezaException(message));
		}

		/// <summary>The ranges between min and max offered in the range list.</summary>
		private void CurrentRangeDelegate(double min, double max)
		{
			// The range list comes from CurrentRanges limited to min and max, and FillList keeps
			// the text the list already shows.
			FillList(RangeCombo, GetRangeTimeList(CurrentRanges, min, max));
		}

		/// <summary>The integration periods the capacitor allows, offered in the period list.</summary>
		private void CurrentPeriodDelegate(AddValue[] periods)
		{
			FillList(IntegrationPeriodCombo, periods);
		}

		/// <summary>Refills a list, keeping the text it shows.</summary>
		private void FillList(ComboBox combo, AddValue[] values)
		{
			SettingValues = true;
			// Clearing the items can empty the shown text, so it is saved here and set back after
			// the new items are added.
			string text = combo.Text;
			combo.Items.Clear();
			combo.Items.AddRange(values);
			combo.Text = text;
			SettingValues = false;
		}
	}
}
