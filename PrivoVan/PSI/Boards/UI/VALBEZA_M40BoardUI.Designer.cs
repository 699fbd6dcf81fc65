using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI.Boards.Test;
using PrivoVan.Screen_Controls;
using PrivoVan.UI.WindowsForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_M40BoardUI : VALBEZABoardUI
	{
		/// <summary>
		/// Builds the M40 screen as the M10's, with eight channels: Main holds the scope and a row
		/// per channel, Diagnostic the configuration, the calibration and the temporary scaling, Test
		/// the M40 tester. AccessibleDescription carries the channel index the shared handlers read.
		/// </summary>
		private void InitializeComponent()
		{
			AnalogOut0Edit = ChannelEdit(0, true, AnaOut_AfterChangeValue);
			AnalogOut1Edit = ChannelEdit(1, true, AnaOut_AfterChangeValue);
			AnalogOut2Edit = ChannelEdit(2, true, AnaOut_AfterChangeValue);
			AnalogOut3Edit = ChannelEdit(3, true, AnaOut_AfterChangeValue);
			AnalogOut4Edit = ChannelEdit(4, true, AnaOut_AfterChangeValue);
			AnalogOut5Edit = ChannelEdit(5, true, AnaOut_AfterChangeValue);
			AnalogOut6Edit = ChannelEdit(6, true, AnaOut_AfterChangeValue);
			AnalogOut7Edit = ChannelEdit(7, true, AnaOut_AfterChangeValue);
			AnalogInDisplay0 = ChannelEdit(0, false, null);
			AnalogInDisplay1 = ChannelEdit(1, false, null);
			AnalogInDisplay2 = ChannelEdit(2, false, null);
			AnalogInDisplay3 = ChannelEdit(3, false, null);
			AnalogInDisplay4 = ChannelEdit(4, false, null);
			AnalogInDisplay5 = ChannelEdit(5, false, null);
			AnalogInDisplay6 = ChannelEdit(6, false, null);
			AnalogInDisplay7 = ChannelEdit(7, false, null);
			Output0Units = UnitsLabel(); Output1Units = UnitsLabel(); Output2Units = UnitsLabel(); Output3Units = UnitsLabel();
			Output4Units = UnitsLabel(); Output5Units = UnitsLabel(); Output6Units = UnitsLabel(); Output7Units = UnitsLabel();
			Input0Units = UnitsLabel(); Input1Units = UnitsLabel(); Input2Units = UnitsLabel(); Input3Units = UnitsLabel();
			Input4Units = UnitsLabel(); Input5Units = UnitsLabel(); Input6Units = UnitsLabel(); Input7Units = UnitsLabel();
			DisplayChannel1CheckBox = ChannelCheck(0, "Plot", true, DisplayChannelCheckBox_CheckedChanged);
			DisplayChannel2CheckBox = ChannelCheck(1, "Plot", true, DisplayChannelCheckBox_CheckedChanged);
			DisplayChannel3CheckBox = ChannelCheck(2, "Plot", true, DisplayChannelCheckBox_CheckedChanged);
			DisplayChannel4CheckBox = ChannelCheck(3, "Plot", true, DisplayChannelCheckBox_CheckedChanged);
			DisplayChannel5CheckBox = ChannelCheck(4, "Plot", true, DisplayChannelCheckBox_CheckedChanged);
			DisplayChannel6CheckBox = ChannelCheck(5, "Plot", true, DisplayChannelCheckBox_CheckedChanged);
			DisplayChannel7CheckBox = ChannelCheck(6, "Plot", true, DisplayChannelCheckBox_CheckedChanged);
			DisplayChannel8CheckBox = ChannelCheck(7, "Plot", true, DisplayChannelCheckBox_CheckedChanged);
			DigOut0Check = ChannelCheck(0, "Out", false, DigOutCheck_CheckedChanged);
			DigOut1Check = ChannelCheck(1, "Out", false, DigOutCheck_CheckedChanged);
			DigOut2Check = ChannelCheck(2, "Out", false, DigOutCheck_CheckedChanged);
			DigOut3Check = ChannelCheck(3, "Out", false, DigOutCheck_CheckedChanged);
			DigOut4Check = ChannelCheck(4, "Out", false, DigOutCheck_CheckedChanged);
			DigOut5Check = ChannelCheck(5, "Out", false, DigOutCheck_CheckedChanged);
			DigOut6Check = ChannelCheck(6, "Out", false, DigOutCheck_CheckedChanged);
			DigOut7Check = ChannelCheck(7, "Out", false, DigOutCheck_CheckedChanged);
			DigInLed0 = NewLed(); DigInLed1 = NewLed(); DigInLed2 = NewLed(); DigInLed3 = NewLed();
			DigInLed4 = NewLed(); DigInLed5 = NewLed(); DigInLed6 = NewLed(); DigInLed7 = NewLed();
			Polarity0Check = ChannelCheck(0, "0", false, PolarityCheck_CheckedChanged);
			Polarity1Check = ChannelCheck(1, "1", false, PolarityCheck_CheckedChanged);
			Polarity2Check = ChannelCheck(2, "2", false, PolarityCheck_CheckedChanged);
			Polarity3Check = ChannelCheck(3, "3", false, PolarityCheck_CheckedChanged);
			Polarity4Check = ChannelCheck(4, "4", false, PolarityCheck_CheckedChanged);
			Polarity5Check = ChannelCheck(5, "5", false, PolarityCheck_CheckedChanged);
			Polarity6Check = ChannelCheck(6, "6", false, PolarityCheck_CheckedChanged);
			Polarity7Check = ChannelCheck(7, "7", false, PolarityCheck_CheckedChanged);
			OutputGain0 = ChannelEdit(0, true, GainOutput_AfterChangeValue);
			OutputGain1 = ChannelEdit(1, true, GainOutput_AfterChangeValue);
			OutputGain2 = ChannelEdit(2, true, GainOutput_AfterChangeValue);
			OutputGain3 = ChannelEdit(3, true, GainOutput_AfterChangeValue);
			OutputGain4 = ChannelEdit(4, true, GainOutput_AfterChangeValue);
			OutputGain5 = ChannelEdit(5, true, GainOutput_AfterChangeValue);
			OutputGain6 = ChannelEdit(6, true, GainOutput_AfterChangeValue);
			OutputGain7 = ChannelEdit(7, true, GainOutput_AfterChangeValue);
			OutputOffset0 = ChannelEdit(0, true, OffsetOutput_AfterChangeValue);
			OutputOffset1 = ChannelEdit(1, true, OffsetOutput_AfterChangeValue);
			OutputOffset2 = ChannelEdit(2, true, OffsetOutput_AfterChangeValue);
			OutputOffset3 = ChannelEdit(3, true, OffsetOutput_AfterChangeValue);
			OutputOffset4 = ChannelEdit(4, true, OffsetOutput_AfterChangeValue);
			OutputOffset5 = ChannelEdit(5, true, OffsetOutput_AfterChangeValue);
			OutputOffset6 = ChannelEdit(6, true, OffsetOutput_AfterChangeValue);
			OutputOffset7 = ChannelEdit(7, true, OffsetOutput_AfterChangeValue);
			InputGain0 = ChannelEdit(0, true, GainInput_AfterChangeValue);
			InputGain1 = ChannelEdit(1, true, GainInput_AfterChangeValue);
			InputGain2 = ChannelEdit(2, true, GainInput_AfterChangeValue);
			InputGain3 = ChannelEdit(3, true, GainInput_AfterChangeValue);
			InputGain4 = ChannelEdit(4, true, GainInput_AfterChangeValue);
			InputGain5 = ChannelEdit(5, true, GainInput_AfterChangeValue);
			InputGain6 = ChannelEdit(6, true, GainInput_AfterChangeValue);
			InputGain7 = ChannelEdit(7, true, GainInput_AfterChangeValue);
			InputOffset0 = ChannelEdit(0, true, OffsetInput_AfterChangeValue);
			InputOffset1 = ChannelEdit(1, true, OffsetInput_AfterChangeValue);
			InputOffset2 = ChannelEdit(2, true, OffsetInput_AfterChangeValue);
			InputOffset3 = ChannelEdit(3, true, OffsetInput_AfterChangeValue);
			InputOffset4 = ChannelEdit(4, true, OffsetInput_AfterChangeValue);
			InputOffset5 = ChannelEdit(5, true, OffsetInput_AfterChangeValue);
			InputOffset6 = ChannelEdit(6, true, OffsetInput_AfterChangeValue);
			InputOffset7 = ChannelEdit(7, true, OffsetInput_AfterChangeValue);
			OutputScaleGain0 = ChannelEdit(0, true, Scale_AfterChangeValue);
			OutputScaleGain1 = ChannelEdit(1, true, Scale_AfterChangeValue);
			OutputScaleGain2 = ChannelEdit(2, true, Scale_AfterChangeValue);
			OutputScaleGain3 = ChannelEdit(3, true, Scale_AfterChangeValue);
			OutputScaleGain4 = ChannelEdit(4, true, Scale_AfterChangeValue);
			OutputScaleGain5 = ChannelEdit(5, true, Scale_AfterChangeValue);
			OutputScaleGain6 = ChannelEdit(6, true, Scale_AfterChangeValue);
			OutputScaleGain7 = ChannelEdit(7, true, Scale_AfterChangeValue);
			OutputScaleOffset0 = ChannelEdit(0, true, Scale_AfterChangeValue);
			OutputScaleOffset1 = ChannelEdit(1, true, Scale_AfterChangeValue);
			OutputScaleOffset2 = ChannelEdit(2, true, Scale_AfterChangeValue);
			OutputScaleOffset3 = ChannelEdit(3, true, Scale_AfterChangeValue);
			OutputScaleOffset4 = ChannelEdit(4, true, Scale_AfterChangeValue);
			OutputScaleOffset5 = ChannelEdit(5, true, Scale_AfterChangeValue);
			OutputScaleOffset6 = ChannelEdit(6, true, Scale_AfterChangeValue);
			OutputScaleOffset7 = ChannelEdit(7, true, Scale_AfterChangeValue);
			InputScaleGain0 = ChannelEdit(0, true, null);
			InputScaleGain1 = ChannelEdit(1, true, null);
			InputScaleGain2 = ChannelEdit(2, true, null);
			InputScaleGain3 = ChannelEdit(3, true, null);
			InputScaleGain4 = ChannelEdit(4, true, null);
			InputScaleGain5 = ChannelEdit(5, true, null);
			InputScaleGain6 = ChannelEdit(6, true, null);
			InputScaleGain7 = ChannelEdit(7, true, null);
			InputScaleOffset0 = ChannelEdit(0, true, null);
			InputScaleOffset1 = ChannelEdit(1, true, null);
			InputScaleOffset2 = ChannelEdit(2, true, null);
			InputScaleOffset3 = ChannelEdit(3, true, null);
			InputScaleOffset4 = ChannelEdit(4, true, null);
			InputScaleOffset5 = ChannelEdit(5, true, null);
			InputScaleOffset6 = ChannelEdit(6, true, null);
			InputScaleOffset7 = ChannelEdit(7, true, null);
			OutputScaleUnits0 = UnitsBox(null); OutputScaleUnits1 = UnitsBox(null); OutputScaleUnits2 = UnitsBox(null); OutputScaleUnits3 = UnitsBox(null);
			OutputScaleUnits4 = UnitsBox(null); OutputScaleUnits5 = UnitsBox(null); OutputScaleUnits6 = UnitsBox(null); OutputScaleUnits7 = UnitsBox(null);
			InputScaleUnits0 = UnitsBox(UseTemporaryScaling_Click); InputScaleUnits1 = UnitsBox(UseTemporaryScaling_Click);
			InputScaleUnits2 = UnitsBox(UseTemporaryScaling_Click); InputScaleUnits3 = UnitsBox(UseTemporaryScaling_Click);
			InputScaleUnits4 = UnitsBox(UseTemporaryScaling_Click); InputScaleUnits5 = UnitsBox(UseTemporaryScaling_Click);
			InputScaleUnits6 = UnitsBox(UseTemporaryScaling_Click); InputScaleUnits7 = UnitsBox(UseTemporaryScaling_Click);

			Scope = new valbezaScope();
			tableLayoutPanel2 = new TableLayoutPanel();
			rightLayoutPanel = new FlowLayoutPanel();
			flowLayoutPanel2 = new FlowLayoutPanel();
			tableLayoutPanel3 = new TableLayoutPanel();
			tableLayoutPanelM7 = new TableLayoutPanel();
			tableLayoutPanel5 = new TableLayoutPanel();
			flowLayoutPanel3 = new FlowLayoutPanel();
			tableLayoutPanelM6 = new TableLayoutPanel();
			tableLayoutPanel6 = new TableLayoutPanel();
			flowLayoutPanel4 = new FlowLayoutPanel();
			groupBox13 = new GroupBox();
			groupBox18 = new GroupBox();
			groupBox19 = new GroupBox();
			groupBox115 = new GroupBox();
			InitiateButton = new Button();
			AbortButton = new Button();
			PlotAll = new Button();
			PlotNone = new Button();
			CalibrateClear = new Button();
			CalibrateSave = new Button();
			CalibrateLoad = new Button();
			TriggerPointsInfiniteButton = new Button();
			TriggerPointsInput = new InfiniteUINT32Input();
			PeriodCombo = new valbezaCombo();
			UseTemporaryScaling = new CheckBox();
			ScaleScientific = new CheckBox();
			MeasuringLED = NewLed();
			TriggeringLED = NewLed();
			FastModeLED = NewLed();
			TriggerCount = ChannelEdit(0, false, null);
			Temperature = ChannelEdit(0, false, null);
			TestTabControl = new TabControl();
			M40TestTabPage = new TabPage();
			valbeZa_M40BoardTester1 = new VALBEZA_M40BoardTester();
			SuspendLayout();

			DeviceLabel.Text = "M40 I/O Board";
			// 
			// Main: the scope, and right of it the buttons, the state lamps and a row per channel
			// 
			MainTabPage.Controls.Add(tableLayoutPanel2);
			tableLayoutPanel2.ColumnCount = 2;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanel2.Controls.Add(Scope, 0, 0);
			tableLayoutPanel2.Controls.Add(rightLayoutPanel, 1, 0);
			tableLayoutPanel2.Dock = DockStyle.Fill;
			tableLayoutPanel2.RowCount = 1;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			Scope.BorderStyle = BorderStyle.Fixed3D;
			Scope.DataLegendVisible = false;
			Scope.DataScaleFactor = 1.0;
			Scope.Dock = DockStyle.Fill;
			Scope.Name = "Scope";
			rightLayoutPanel.AutoSize = true;
			rightLayoutPanel.FlowDirection = FlowDirection.TopDown;
			rightLayoutPanel.WrapContents = false;
			rightLayoutPanel.Controls.Add(flowLayoutPanel2);
			rightLayoutPanel.Controls.Add(tableLayoutPanelM7);
			rightLayoutPanel.Controls.Add(groupBox115);
			flowLayoutPanel2.AutoSize = true;
			flowLayoutPanel2.Controls.Add(InitiateButton);
			flowLayoutPanel2.Controls.Add(AbortButton);
			flowLayoutPanel2.Controls.Add(PlotAll);
			flowLayoutPanel2.Controls.Add(PlotNone);
			flowLayoutPanel2.Controls.Add(tableLayoutPanel3);
			InitiateButton.Name = "InitiateButton";
			InitiateButton.Text = "Initiate";
			AbortButton.Name = "AbortButton";
			AbortButton.Text = "Abort";
			PlotAll.Name = "PlotAll";
			PlotAll.Text = "Plot All";
			PlotAll.Click += PlotAll_Click;
			PlotNone.Name = "PlotNone";
			PlotNone.Text = "Plot None";
			PlotNone.Click += PlotNone_Click;
			tableLayoutPanel3.AutoSize = true;
			tableLayoutPanel3.ColumnCount = 6;
			tableLayoutPanel3.Controls.Add(MeasuringLED, 0, 0);
			tableLayoutPanel3.Controls.Add(NewLabel("Measuring"), 1, 0);
			tableLayoutPanel3.Controls.Add(TriggeringLED, 2, 0);
			tableLayoutPanel3.Controls.Add(NewLabel("Triggering"), 3, 0);
			tableLayoutPanel3.Controls.Add(FastModeLED, 4, 0);
			tableLayoutPanel3.Controls.Add(NewLabel("Fast"), 5, 0);
			tableLayoutPanelM7.AutoSize = true;
			tableLayoutPanelM7.ColumnCount = 8;
			string[] heads = { "Ch", "Output", "", "Input", "", "", "", "In" };
			for (int c = 0; c < heads.Length; c++)
				tableLayoutPanelM7.Controls.Add(NewLabel(heads[c]), c, 0);
			Control[][] rows = {
				new Control[] { AnalogOut0Edit, Output0Units, AnalogInDisplay0, Input0Units, DisplayChannel1CheckBox, DigOut0Check, DigInLed0 },
				new Control[] { AnalogOut1Edit, Output1Units, AnalogInDisplay1, Input1Units, DisplayChannel2CheckBox, DigOut1Check, DigInLed1 },
				new Control[] { AnalogOut2Edit, Output2Units, AnalogInDisplay2, Input2Units, DisplayChannel3CheckBox, DigOut2Check, DigInLed2 },
				new Control[] { AnalogOut3Edit, Output3Units, AnalogInDisplay3, Input3Units, DisplayChannel4CheckBox, DigOut3Check, DigInLed3 },
				new Control[] { AnalogOut4Edit, Output4Units, AnalogInDisplay4, Input4Units, DisplayChannel5CheckBox, DigOut4Check, DigInLed4 },
				new Control[] { AnalogOut5Edit, Output5Units, AnalogInDisplay5, Input5Units, DisplayChannel6CheckBox, DigOut5Check, DigInLed5 },
				new Control[] { AnalogOut6Edit, Output6Units, AnalogInDisplay6, Input6Units, DisplayChannel7CheckBox, DigOut6Check, DigInLed6 },
				new Control[] { AnalogOut7Edit, Output7Units, AnalogInDisplay7, Input7Units, DisplayChannel8CheckBox, DigOut7Check, DigInLed7 } };
			AddRows(tableLayoutPanelM7, rows);
			groupBox115.AutoSize = true;
			groupBox115.Text = "Triggers / Temperature (C)";
			TriggerCount.Location = new Point(6, 20);
			TriggerCount.Name = "TriggerCount";
			TriggerCount.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
			Temperature.Location = new Point(100, 20);
			Temperature.Name = "Temperature";
			groupBox115.Controls.Add(TriggerCount);
			groupBox115.Controls.Add(Temperature);
			// 
			// Diagnostic: polarity, trigger points and period; calibration and temporary scaling
			// 
			DiagnosticTabPage.Controls.Add(tableLayoutPanel5);
			tableLayoutPanel5.ColumnCount = 2;
			tableLayoutPanel5.Controls.Add(flowLayoutPanel3, 0, 0);
			tableLayoutPanel5.Controls.Add(tableLayoutPanelM6, 1, 0);
			tableLayoutPanel5.Controls.Add(tableLayoutPanel6, 1, 1);
			tableLayoutPanel5.Dock = DockStyle.Fill;
			tableLayoutPanel5.AutoScroll = true;
			flowLayoutPanel3.AutoSize = true;
			flowLayoutPanel3.FlowDirection = FlowDirection.TopDown;
			flowLayoutPanel3.WrapContents = false;
			flowLayoutPanel3.Controls.Add(groupBox13);
			flowLayoutPanel3.Controls.Add(groupBox18);
			flowLayoutPanel3.Controls.Add(groupBox19);
			flowLayoutPanel3.Controls.Add(flowLayoutPanel4);
			groupBox13.AutoSize = true;
			groupBox13.Text = "Digital Input Polarity";
			FlowLayoutPanel polarities = new FlowLayoutPanel();
			polarities.AutoSize = true;
			polarities.Location = new Point(6, 20);
			polarities.Controls.AddRange(new Control[] { Polarity0Check, Polarity1Check, Polarity2Check, Polarity3Check, Polarity4Check, Polarity5Check, Polarity6Check, Polarity7Check });
			groupBox13.Controls.Add(polarities);
			groupBox18.Size = new Size(160, 56);
			groupBox18.Text = "Trigger Points";
			groupBox18.Controls.Add(TriggerPointsInput);
			groupBox18.Controls.Add(TriggerPointsInfiniteButton);
			TriggerPointsInput.Location = new Point(6, 22);
			TriggerPointsInput.Name = "TriggerPointsInput";
			TriggerPointsInput.Size = new Size(96, 22);
			TriggerPointsInput.Text = "0";
			TriggerPointsInput.Value = 0u;
			TriggerPointsInput.UserChangeEvent += TriggerPointsInput_UserChangeEvent;
			TriggerPointsInfiniteButton.Location = new Point(106, 22);
			TriggerPointsInfiniteButton.Name = "TriggerPointsInfiniteButton";
			TriggerPointsInfiniteButton.Size = new Size(44, 22);
			TriggerPointsInfiniteButton.Text = "INF";
			TriggerPointsInfiniteButton.Click += TriggerPointsInfiniteButton_Click_1;
			groupBox19.Size = new Size(160, 56);
			groupBox19.Text = "Avg. Period (s)";
			groupBox19.Controls.Add(PeriodCombo);
			PeriodCombo.Items.AddRange(new object[5] { "1.000E-004", "1.000E-003", "1.000E-002", "1.000E-001", "1.000" });
			PeriodCombo.Location = new Point(6, 22);
			PeriodCombo.Name = "PeriodCombo";
			PeriodCombo.Size = new Size(107, 26);
			PeriodCombo.UserChangeEvent += PeriodCombo_UserChangeEvent;
			flowLayoutPanel4.AutoSize = true;
			flowLayoutPanel4.Controls.Add(CalibrateLoad);
			flowLayoutPanel4.Controls.Add(CalibrateSave);
			flowLayoutPanel4.Controls.Add(CalibrateClear);
			CalibrateLoad.Name = "CalibrateLoad";
			CalibrateLoad.Text = "Load Scaling";
			CalibrateLoad.AutoSize = true;
			CalibrateLoad.Click += CalibrateLoad_Click;
			CalibrateSave.Name = "CalibrateSave";
			CalibrateSave.Text = "Save Scaling";
			CalibrateSave.AutoSize = true;
			CalibrateSave.Click += CalibrateSave_Click;
			CalibrateClear.Name = "CalibrateClear";
			CalibrateClear.Text = "Clear Calibration";
			CalibrateClear.AutoSize = true;
			CalibrateClear.Click += CalibrateClear_Click;
			tableLayoutPanelM6.AutoSize = true;
			tableLayoutPanelM6.ColumnCount = 11;
			heads = new string[] { "Ch", "Out Gain", "Out Offset", "In Gain", "In Offset", "Out Scale", "Out Offset", "Out Units", "In Scale", "In Offset", "In Units" };
			for (int c = 0; c < heads.Length; c++)
				tableLayoutPanelM6.Controls.Add(NewLabel(heads[c]), c, 0);
			rows = new Control[][] {
				new Control[] { OutputGain0, OutputOffset0, InputGain0, InputOffset0, OutputScaleGain0, OutputScaleOffset0, OutputScaleUnits0, InputScaleGain0, InputScaleOffset0, InputScaleUnits0 },
				new Control[] { OutputGain1, OutputOffset1, InputGain1, InputOffset1, OutputScaleGain1, OutputScaleOffset1, OutputScaleUnits1, InputScaleGain1, InputScaleOffset1, InputScaleUnits1 },
				new Control[] { OutputGain2, OutputOffset2, InputGain2, InputOffset2, OutputScaleGain2, OutputScaleOffset2, OutputScaleUnits2, InputScaleGain2, InputScaleOffset2, InputScaleUnits2 },
				new Control[] { OutputGain3, OutputOffset3, InputGain3, InputOffset3, OutputScaleGain3, OutputScaleOffset3, OutputScaleUnits3, InputScaleGain3, InputScaleOffset3, InputScaleUnits3 },
				new Control[] { OutputGain4, OutputOffset4, InputGain4, InputOffset4, OutputScaleGain4, OutputScaleOffset4, OutputScaleUnits4, InputScaleGain4, InputScaleOffset4, InputScaleUnits4 },
				new Control[] { OutputGain5, OutputOffset5, InputGain5, InputOffset5, OutputScaleGain5, OutputScaleOffset5, OutputScaleUnits5, InputScaleGain5, InputScaleOffset5, InputScaleUnits5 },
				new Control[] { OutputGain6, OutputOffset6, InputGain6, InputOffset6, OutputScaleGain6, OutputScaleOffset6, OutputScaleUnits6, InputScaleGain6, InputScaleOffset6, InputScaleUnits6 },
				new Control[] { OutputGain7, OutputOffset7, InputGain7, InputOffset7, OutputScaleGain7, OutputScaleOffset7, OutputScaleUnits7, InputScaleGain7, InputScaleOffset7, InputScaleUnits7 } };
			AddRows(tableLayoutPanelM6, rows);
			tableLayoutPanel6.AutoSize = true;
			tableLayoutPanel6.ColumnCount = 2;
			tableLayoutPanel6.Controls.Add(UseTemporaryScaling, 0, 0);
			tableLayoutPanel6.Controls.Add(ScaleScientific, 1, 0);
			UseTemporaryScaling.AutoSize = true;
			UseTemporaryScaling.Name = "UseTemporaryScaling";
			UseTemporaryScaling.Text = "Use temporary scaling";
			UseTemporaryScaling.Click += UseTemporaryScaling_Click;
			ScaleScientific.AutoSize = true;
			ScaleScientific.Name = "ScaleScientific";
			ScaleScientific.Text = "Scientific";
			ScaleScientific.Click += ScaleScientific_Click;
			// 
			// Test: the M40 tester
			// 
			TestTab.Controls.Add(TestTabControl);
			TestTabControl.Dock = DockStyle.Fill;
			TestTabControl.Controls.Add(M40TestTabPage);
			M40TestTabPage.Name = "M40TestTabPage";
			M40TestTabPage.Text = "M40 Test";
			M40TestTabPage.Controls.Add(valbeZa_M40BoardTester1);
			valbeZa_M40BoardTester1.Dock = DockStyle.Fill;
			valbeZa_M40BoardTester1.Enabled = false;
			valbeZa_M40BoardTester1.Name = "valbeZa_M40BoardTester1";

			AutoScaleDimensions = new SizeF(6f, 13f);
			ClientSize = new Size(900, 600);
			Name = "VALBEZA_M40BoardUI";
			ResumeLayout(false);
		}

		private static NumericEdit ChannelEdit(int channel, bool editable, AfterChangeNumericValueEventHandler changed)
		{
			NumericEdit edit = new NumericEdit();
			edit.AccessibleDescription = channel.ToString();
			edit.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
			edit.InteractionMode = editable ? (NumericEditInteractionModes)2 : (NumericEditInteractionModes)0;
			edit.BackColor = editable ? Color.White : Color.Black;
			edit.ForeColor = editable ? Color.Black : Color.Lime;
			edit.Size = new Size(80, 22);
			edit.TextAlign = HorizontalAlignment.Right;
			if (changed != null)
				edit.AfterChangeValue += changed;
			return edit;
		}

		private static CheckBox ChannelCheck(int channel, string text, bool check, EventHandler changed)
		{
			CheckBox box = new CheckBox();
			box.AccessibleDescription = channel.ToString();
			box.AutoSize = true;
			box.Text = text;
			box.Checked = check;
			box.CheckedChanged += changed;
			return box;
		}

		private static Led NewLed()
		{
			Led led = new Led();
			led.LedStyle = LedStyle.Round3D;
			led.Size = new Size(22, 22);
			return led;
		}

		private static Label NewLabel(string text)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Text = text;
			return label;
		}

		private static Label UnitsLabel()
		{
			return NewLabel("V");
		}

		private static TextBox UnitsBox(EventHandler changed)
		{
			TextBox box = new TextBox();
			box.Size = new Size(50, 22);
			if (changed != null)
				box.TextChanged += changed;
			return box;
		}

		/// <summary>One row per channel after the heading row, the channel number first.</summary>
		private static void AddRows(TableLayoutPanel table, Control[][] rows)
		{
			for (int r = 0; r < rows.Length; r++)
			{
				table.Controls.Add(NewLabel(r.ToString()), 0, r + 1);
				for (int c = 0; c < rows[r].Length; c++)
					table.Controls.Add(rows[r][c], c + 1, r + 1);
			}
		}
	}
}
