using NationalInstruments.UI;

namespace PrivoVan.PSI.Boards.UI
{
	public partial class VALBEZA_I400BoardUI : VALBEZA_IBoardUI
	{
		private void InitializeComponentPart3()
		{
			// 
			// CalGainCap0_3
			// 
			CalGainCap0_3.Location = new System.Drawing.Point(56, 112);
			CalGainCap0_3.Name = "CalGainCap0_3";
			CalGainCap0_3.Size = new System.Drawing.Size(88, 22);
			CalGainCap0_3.TabIndex = 67;
			CalGainCap0_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// CalGainCap0_2
			// 
			CalGainCap0_2.BackColor = System.Drawing.Color.Black;
			CalGainCap0_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			CalGainCap0_2.ForeColor = System.Drawing.Color.Lime;
			CalGainCap0_2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
			CalGainCap0_2.InteractionMode = 0;
			CalGainCap0_2.Location = new System.Drawing.Point(56, 87);
			CalGainCap0_2.Name = "CalGainCap0_2";
			CalGainCap0_2.Size = new System.Drawing.Size(88, 22);
			CalGainCap0_2.TabIndex = 66;
			CalGainCap0_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// CalGainCap0_1
			// 
			CalGainCap0_1.BackColor = System.Drawing.Color.Black;
			CalGainCap0_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			CalGainCap0_1.ForeColor = System.Drawing.Color.Lime;
			CalGainCap0_1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
			CalGainCap0_1.InteractionMode = 0;
			CalGainCap0_1.Location = new System.Drawing.Point(56, 63);
			CalGainCap0_1.Name = "CalGainCap0_1";
			CalGainCap0_1.Size = new System.Drawing.Size(88, 22);
			CalGainCap0_1.TabIndex = 65;
			CalGainCap0_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// CalGainCap0_0
			// 
			CalGainCap0_0.BackColor = System.Drawing.Color.Black;
			CalGainCap0_0.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			CalGainCap0_0.ForeColor = System.Drawing.Color.Lime;
			CalGainCap0_0.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
			CalGainCap0_0.InteractionMode = 0;
			CalGainCap0_0.Location = new System.Drawing.Point(56, 40);
			CalGainCap0_0.Name = "CalGainCap0_0";
			CalGainCap0_0.Size = new System.Drawing.Size(88, 22);
			CalGainCap0_0.TabIndex = 64;
			CalGainCap0_0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// CalibrateButton
			// 
			CalibrateButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			CalibrateButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			CalibrateButton.Location = new System.Drawing.Point(184, 3);
			CalibrateButton.Name = "CalibrateButton";
			CalibrateButton.Size = new System.Drawing.Size(88, 24);
			CalibrateButton.TabIndex = 51;
			CalibrateButton.Text = "Calibrate";
			CalibrateButton.Click += new System.EventHandler(this.CalibrateButton_Click);
			// 
			// SmallCapGainLabel
			// 
			SmallCapGainLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			SmallCapGainLabel.Location = new System.Drawing.Point(80, 24);
			SmallCapGainLabel.Name = "SmallCapGainLabel";
			SmallCapGainLabel.Size = new System.Drawing.Size(48, 16);
			SmallCapGainLabel.TabIndex = 9;
			SmallCapGainLabel.Text = "100 pF";
			SmallCapGainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelI40022
			// 
			labelI40022.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelI40022.Location = new System.Drawing.Point(40, 107);
			labelI40022.Name = "labelI40022";
			labelI40022.Size = new System.Drawing.Size(16, 32);
			labelI40022.TabIndex = 39;
			labelI40022.Text = "4";
			labelI40022.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelI40023
			// 
			labelI40023.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelI40023.Location = new System.Drawing.Point(40, 83);
			labelI40023.Name = "labelI40023";
			labelI40023.Size = new System.Drawing.Size(24, 32);
			labelI40023.TabIndex = 38;
			labelI40023.Text = "3";
			labelI40023.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelI40024
			// 
			labelI40024.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelI40024.Location = new System.Drawing.Point(40, 60);
			labelI40024.Name = "labelI40024";
			labelI40024.Size = new System.Drawing.Size(24, 32);
			labelI40024.TabIndex = 37;
			labelI40024.Text = "2";
			labelI40024.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelI40025
			// 
			labelI40025.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelI40025.Location = new System.Drawing.Point(40, 36);
			labelI40025.Name = "labelI40025";
			labelI40025.Size = new System.Drawing.Size(24, 32);
			labelI40025.TabIndex = 36;
			labelI40025.Text = "1";
			labelI40025.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CalCurrentLED
			// 
			CalCurrentLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			CalCurrentLED.Location = new System.Drawing.Point(147, 35);
			CalCurrentLED.Name = "CalCurrentLED";
			CalCurrentLED.OffColor = System.Drawing.Color.DarkGray;
			CalCurrentLED.Size = new System.Drawing.Size(32, 32);
			CalCurrentLED.TabIndex = 8;
			// 
			// CalCurrentSwitch
			// 
			CalCurrentSwitch.Location = new System.Drawing.Point(88, 25);
			CalCurrentSwitch.Name = "CalCurrentSwitch";
			CalCurrentSwitch.Size = new System.Drawing.Size(57, 49);
			CalCurrentSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
			CalCurrentSwitch.TabIndex = 63;
			CalCurrentSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.CalCurrentSwitch_StateChanged);
			// 
			// panel5
			// 
			panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panel5.Controls.Add(groupBox27);
			panel5.Controls.Add(FactoryCalRadio);
			panel5.Controls.Add(UserCalRadio);
			panel5.Controls.Add(ClearCalibrationButton);
			panel5.Controls.Add(labelI40058);
			panel5.Controls.Add(CalibrateButton);
			panel5.Controls.Add(CalibrationDefaultsButton);
			panel5.Controls.Add(groupBox23);
			panel5.Controls.Add(CalibrationSaveButton);
			panel5.Controls.Add(groupBox1112);
			panel5.Location = new System.Drawing.Point(536, 8);
			panel5.Name = "panel5";
			panel5.Size = new System.Drawing.Size(427, 299);
			panel5.TabIndex = 23;
			// 
			// groupBox27
			// 
			groupBox27.Controls.Add(tableLayoutPanel13);
			groupBox27.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			groupBox27.Location = new System.Drawing.Point(282, 136);
			groupBox27.Name = "groupBox27";
			groupBox27.Size = new System.Drawing.Size(138, 157);
			groupBox27.TabIndex = 86;
			groupBox27.TabStop = false;
			groupBox27.Text = "Compensation Factors";
			// 
			// tableLayoutPanel13
			// 
			tableLayoutPanel13.AutoSize = true;
			tableLayoutPanel13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			tableLayoutPanel13.ColumnCount = 2;
			tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel13.Controls.Add(CalCompGain4, 1, 3);
			tableLayoutPanel13.Controls.Add(CalCompGain3, 1, 2);
			tableLayoutPanel13.Controls.Add(CalCompGain2, 1, 1);
			tableLayoutPanel13.Controls.Add(CalCompGain1, 1, 0);
			tableLayoutPanel13.Controls.Add(label33, 0, 1);
			tableLayoutPanel13.Controls.Add(label35, 0, 0);
			tableLayoutPanel13.Controls.Add(label38, 0, 2);
			tableLayoutPanel13.Controls.Add(label39, 0, 3);
			tableLayoutPanel13.Location = new System.Drawing.Point(6, 38);
			tableLayoutPanel13.Name = "tableLayoutPanel13";
			tableLayoutPanel13.RowCount = 4;
			tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			tableLayoutPanel13.Size = new System.Drawing.Size(111, 112);
			tableLayoutPanel13.TabIndex = 0;
			// 
			// CalCompGain4
			// 
			CalCompGain4.CoercionInterval = 1E-05;
			CalCompGain4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			CalCompGain4.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
			CalCompGain4.InteractionMode = NumericEditInteractionModes.Buttons;
			CalCompGain4.Location = new System.Drawing.Point(20, 87);
			CalCompGain4.Name = "CalCompGain4";
			CalCompGain4.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
			CalCompGain4.Size = new System.Drawing.Size(88, 22);
			CalCompGain4.TabIndex = 72;
			CalCompGain4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			CalCompGain4.Value = 1.0d;
			CalCompGain4.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain_AfterChangeValue);
			// 
			// CalCompGain3
			// 
			CalCompGain3.CoercionInterval = 1E-05;
			CalCompGain3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			CalCompGain3.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
			CalCompGain3.InteractionMode = NumericEditInteractionModes.Buttons;
			CalCompGain3.Location = new System.Drawing.Point(20, 59);
			CalCompGain3.Name = "CalCompGain3";
			CalCompGain3.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
			CalCompGain3.Size = new System.Drawing.Size(88, 22);
			CalCompGain3.TabIndex = 71;
			CalCompGain3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			CalCompGain3.Value = 1.0d;
			CalCompGain3.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain_AfterChangeValue);
			// 
			// CalCompGain2
			// 
			CalCompGain2.CoercionInterval = 1E-05;
			CalCompGain2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			CalCompGain2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
			CalCompGain2.InteractionMode = NumericEditInteractionModes.Buttons;
			CalCompGain2.Location = new System.Drawing.Point(20, 31);
			CalCompGain2.Name = "CalCompGain2";
			CalCompGain2.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
			CalCompGain2.Size = new System.Drawing.Size(88, 22);
			CalCompGain2.TabIndex = 70;
			CalCompGain2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			CalCompGain2.Value = 1.0d;
			CalCompGain2.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain_AfterChangeValue);
			// 
			// CalCompGain1
			// 
			CalCompGain1.CoercionInterval = 1E-05;
			CalCompGain1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			CalCompGain1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
			CalCompGain1.InteractionMode = NumericEditInteractionModes.Buttons;
			CalCompGain1.Location = new System.Drawing.Point(20, 3);
			CalCompGain1.Name = "CalCompGain1";
			CalCompGain1.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
			CalCompGain1.Size = new System.Drawing.Size(88, 22);
			CalCompGain1.TabIndex = 69;
			CalCompGain1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			CalCompGain1.Value = 1.0d;
			CalCompGain1.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCompGain_AfterChangeValue);
			// 
			// label33
			// 
			label33.AutoSize = true;
			label33.Dock = System.Windows.Forms.DockStyle.Fill;
			label33.Location = new System.Drawing.Point(0, 28);
			label33.Margin = new System.Windows.Forms.Padding(0);
			label33.Name = "label33";
			label33.Size = new System.Drawing.Size(17, 28);
			label33.TabIndex = 2;
			label33.Text = "2";
			label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label35
			// 
			label35.AutoSize = true;
			label35.Dock = System.Windows.Forms.DockStyle.Fill;
			label35.Location = new System.Drawing.Point(0, 0);
			label35.Margin = new System.Windows.Forms.Padding(0);
			label35.Name = "label35";
			label35.Size = new System.Drawing.Size(17, 28);
			label35.TabIndex = 0;
			label35.Text = "1";
			label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label38
			// 
			label38.AutoSize = true;
			label38.Dock = System.Windows.Forms.DockStyle.Fill;
			label38.Location = new System.Drawing.Point(0, 56);
			label38.Margin = new System.Windows.Forms.Padding(0);
			label38.Name = "label38";
			label38.Size = new System.Drawing.Size(17, 28);
			label38.TabIndex = 1;
			label38.Text = "3";
			label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label39
			// 
			label39.AutoSize = true;
			label39.Dock = System.Windows.Forms.DockStyle.Fill;
			label39.Location = new System.Drawing.Point(0, 84);
			label39.Margin = new System.Windows.Forms.Padding(0);
			label39.Name = "label39";
			label39.Size = new System.Drawing.Size(17, 28);
			label39.TabIndex = 3;
			label39.Text = "4";
			label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FactoryCalRadio
			// 
			FactoryCalRadio.AutoSize = true;
			FactoryCalRadio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			FactoryCalRadio.Location = new System.Drawing.Point(59, 111);
			FactoryCalRadio.Name = "FactoryCalRadio";
			FactoryCalRadio.Size = new System.Drawing.Size(60, 18);
			FactoryCalRadio.TabIndex = 85;
			FactoryCalRadio.Text = "factory";
			FactoryCalRadio.UseVisualStyleBackColor = true;
			// 
			// UserCalRadio
			// 
			UserCalRadio.AutoSize = true;
			UserCalRadio.Checked = true;
			UserCalRadio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			UserCalRadio.Location = new System.Drawing.Point(10, 111);
			UserCalRadio.Name = "UserCalRadio";
			UserCalRadio.Size = new System.Drawing.Size(47, 18);
			UserCalRadio.TabIndex = 84;
			UserCalRadio.TabStop = true;
			UserCalRadio.Text = "user";
			UserCalRadio.UseVisualStyleBackColor = true;
			// 
			// ClearCalibrationButton
			// 
			ClearCalibrationButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			ClearCalibrationButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			ClearCalibrationButton.Location = new System.Drawing.Point(277, 3);
			ClearCalibrationButton.Name = "ClearCalibrationButton";
			ClearCalibrationButton.Size = new System.Drawing.Size(56, 24);
			ClearCalibrationButton.TabIndex = 83;
			ClearCalibrationButton.Text = "Clear";
			ClearCalibrationButton.Click += new System.EventHandler(this.ClearCalibrationButton_Click);
			// 
			// labelI40058
			// 
			labelI40058.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			labelI40058.Location = new System.Drawing.Point(0, 0);
			labelI40058.Name = "labelI40058";
			labelI40058.Size = new System.Drawing.Size(128, 24);
			labelI40058.TabIndex = 9;
			labelI40058.Text = "CALIbration";
			// 
			// groupBox23
			// 
			groupBox23.Controls.Add(CalCurrentChannel);
			groupBox23.Controls.Add(labelI40017);
			groupBox23.Controls.Add(CalCurrentLED);
			groupBox23.Controls.Add(CalCurrentSwitch);
			groupBox23.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			groupBox23.Location = new System.Drawing.Point(122, 48);
			groupBox23.Name = "groupBox23";
			groupBox23.Size = new System.Drawing.Size(199, 81);
			groupBox23.TabIndex = 10;
			groupBox23.TabStop = false;
			groupBox23.Text = "Cal. Current (500 nA)";
			// 
			// CalCurrentChannel
			// 
			CalCurrentChannel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			CalCurrentChannel.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
			CalCurrentChannel.Location = new System.Drawing.Point(6, 46);
			CalCurrentChannel.Name = "CalCurrentChannel";
			CalCurrentChannel.OutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
			CalCurrentChannel.Range = new Range(1.0d, 4.0d);
			CalCurrentChannel.Size = new System.Drawing.Size(72, 22);
			CalCurrentChannel.TabIndex = 65;
			CalCurrentChannel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			CalCurrentChannel.Value = 1.0d;
			CalCurrentChannel.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CalCurrentChannel_AfterChangeValue);
			// 
			// labelI40017
			// 
			labelI40017.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelI40017.Location = new System.Drawing.Point(6, 27);
			labelI40017.Name = "labelI40017";
			labelI40017.Size = new System.Drawing.Size(56, 16);
			labelI40017.TabIndex = 64;
			labelI40017.Text = "Channel";
			// 
			// groupBox1112
			// 
			groupBox1112.Controls.Add(labelI40045);
			groupBox1112.Controls.Add(CalGainCap0_2);
			groupBox1112.Controls.Add(CalGainCap0_1);
			groupBox1112.Controls.Add(CalGainCap0_0);
			groupBox1112.Controls.Add(SmallCapGainLabel);
			groupBox1112.Controls.Add(labelI40022);
			groupBox1112.Controls.Add(labelI40024);
			groupBox1112.Controls.Add(labelI40025);
			groupBox1112.Controls.Add(CalGainCap1_3);
			groupBox1112.Controls.Add(CalGainCap1_2);
			groupBox1112.Controls.Add(CalGainCap1_1);
			groupBox1112.Controls.Add(CalGainCap1_0);
			groupBox1112.Controls.Add(labelI40026);
			groupBox1112.Controls.Add(labelI40027);
			groupBox1112.Controls.Add(labelI40028);
			groupBox1112.Controls.Add(labelI40029);
			groupBox1112.Controls.Add(BigCapGainLabel);
			groupBox1112.Controls.Add(CalGainCap0_3);
			groupBox1112.Controls.Add(Calibrated3LED);
			groupBox1112.Controls.Add(Calibrated2LED);
			groupBox1112.Controls.Add(Calibrated1LED);
			groupBox1112.Controls.Add(Calibrated0LED);
			groupBox1112.Controls.Add(labelI40023);
			groupBox1112.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			groupBox1112.Location = new System.Drawing.Point(8, 148);
			groupBox1112.Name = "groupBox1112";
			groupBox1112.Size = new System.Drawing.Size(264, 142);
			groupBox1112.TabIndex = 9;
			groupBox1112.TabStop = false;
			groupBox1112.Text = "Gain Factors";
			// 
			// labelI40045
			// 
			labelI40045.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelI40045.Location = new System.Drawing.Point(8, 24);
			labelI40045.Name = "labelI40045";
			labelI40045.Size = new System.Drawing.Size(40, 16);
			labelI40045.TabIndex = 84;
			labelI40045.Text = "Valid";
			labelI40045.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Calibrated3LED
			// 
			Calibrated3LED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			Calibrated3LED.Location = new System.Drawing.Point(11, 110);
			Calibrated3LED.Name = "Calibrated3LED";
			Calibrated3LED.OffColor = System.Drawing.Color.DarkGray;
			Calibrated3LED.Size = new System.Drawing.Size(24, 24);
			Calibrated3LED.TabIndex = 83;
			// 
			// Calibrated2LED
			// 
			Calibrated2LED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			Calibrated2LED.Location = new System.Drawing.Point(10, 87);
			Calibrated2LED.Name = "Calibrated2LED";
			Calibrated2LED.OffColor = System.Drawing.Color.DarkGray;
			Calibrated2LED.Size = new System.Drawing.Size(24, 24);
			Calibrated2LED.TabIndex = 82;
			// 
			// Calibrated1LED
			// 
			Calibrated1LED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			Calibrated1LED.Location = new System.Drawing.Point(10, 63);
			Calibrated1LED.Name = "Calibrated1LED";
			Calibrated1LED.OffColor = System.Drawing.Color.DarkGray;
			Calibrated1LED.Size = new System.Drawing.Size(24, 24);
			Calibrated1LED.TabIndex = 81;
			// 
			// Calibrated0LED
			// 
			Calibrated0LED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			Calibrated0LED.Location = new System.Drawing.Point(11, 40);
			Calibrated0LED.Name = "Calibrated0LED";
			Calibrated0LED.OffColor = System.Drawing.Color.DarkGray;
			Calibrated0LED.Size = new System.Drawing.Size(24, 24);
			Calibrated0LED.TabIndex = 80;
			// 
			// groupBox25
			// 
			groupBox25.Controls.Add(ZeroButton);
			groupBox25.Controls.Add(ClearZeroButton);
			groupBox25.Controls.Add(ZeroedLED);
			groupBox25.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			groupBox25.Location = new System.Drawing.Point(3, 417);
			groupBox25.Name = "groupBox25";
			groupBox25.Size = new System.Drawing.Size(200, 49);
			groupBox25.TabIndex = 65;
			groupBox25.TabStop = false;
			groupBox25.Text = "Zero";
			// 
			// GatedLED
			// 
			GatedLED.Anchor = System.Windows.Forms.AnchorStyles.None;
			GatedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			GatedLED.Location = new System.Drawing.Point(0, 48);
			GatedLED.Margin = new System.Windows.Forms.Padding(0);
			GatedLED.Name = "GatedLED";
			GatedLED.Size = new System.Drawing.Size(24, 24);
			GatedLED.TabIndex = 66;
			// 
			// labelI40054
			// 
			labelI40054.AutoSize = true;
			labelI40054.Dock = System.Windows.Forms.DockStyle.Fill;
			labelI40054.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelI40054.Location = new System.Drawing.Point(24, 48);
			labelI40054.Margin = new System.Windows.Forms.Padding(0);
			labelI40054.Name = "labelI40054";
			labelI40054.Size = new System.Drawing.Size(43, 24);
			labelI40054.TabIndex = 67;
			labelI40054.Text = "Gated";
			labelI40054.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GraphTabControl
			// 
			GraphTabControl.Controls.Add(CurrentPlotTab);
			GraphTabControl.Controls.Add(PositionPlotTab);
			GraphTabControl.Controls.Add(XYPlotTab);
			GraphTabControl.Controls.Add(XandYPlotTab);
			GraphTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			GraphTabControl.Location = new System.Drawing.Point(113, 3);
			GraphTabControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
			GraphTabControl.Name = "GraphTabControl";
			GraphTabControl.SelectedIndex = 0;
			GraphTabControl.Size = new System.Drawing.Size(639, 479);
			GraphTabControl.TabIndex = 70;
			// 
			// CurrentPlotTab
			// 
			CurrentPlotTab.Controls.Add(Scope);
			CurrentPlotTab.Location = new System.Drawing.Point(4, 25);
			CurrentPlotTab.Name = "CurrentPlotTab";
			CurrentPlotTab.Padding = new System.Windows.Forms.Padding(3);
			CurrentPlotTab.Size = new System.Drawing.Size(631, 450);
			CurrentPlotTab.TabIndex = 0;
			CurrentPlotTab.Text = "Current";
			CurrentPlotTab.UseVisualStyleBackColor = true;
			// 
			// Scope
			// 
			Scope.AveragingControlsVisible = false;
			Scope.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			Scope.ColorHistogram = System.Drawing.Color.Yellow;
			Scope.CouplingControlsVisible = false;
			Scope.DataLegendVisible = false;
			Scope.DataScaleFactor = 1D;
			Scope.Dock = System.Windows.Forms.DockStyle.Fill;
			Scope.Location = new System.Drawing.Point(3, 3);
			Scope.Name = "Scope";
			Scope.RunSwitchVisible = false;
			Scope.Size = new System.Drawing.Size(625, 444);
			Scope.TabIndex = 0;
			Scope.ZeroingControlsVisible = false;
			// 
			// PositionPlotTab
			// 
			PositionPlotTab.Location = new System.Drawing.Point(4, 25);
			PositionPlotTab.Name = "PositionPlotTab";
			PositionPlotTab.Size = new System.Drawing.Size(348, 412);
			PositionPlotTab.TabIndex = 3;
			PositionPlotTab.Text = "Position";
			PositionPlotTab.UseVisualStyleBackColor = true;
			// 
			// XYPlotTab
			// 
			XYPlotTab.BackColor = System.Drawing.Color.Black;
			XYPlotTab.Controls.Add(QuadCurrent3Panel);
			XYPlotTab.Controls.Add(QuadCurrent1Panel);
			XYPlotTab.Controls.Add(QuadCurrent4Panel);
			XYPlotTab.Controls.Add(QuadCurrent2Panel);
			XYPlotTab.Controls.Add(QuadrantGraph);
			XYPlotTab.Location = new System.Drawing.Point(4, 25);
			XYPlotTab.Name = "XYPlotTab";
			XYPlotTab.Padding = new System.Windows.Forms.Padding(3);
			XYPlotTab.Size = new System.Drawing.Size(348, 412);
			XYPlotTab.TabIndex = 1;
			XYPlotTab.Text = "XY";
			XYPlotTab.UseVisualStyleBackColor = true;
			// 
			// QuadCurrent3Panel
			// 
			QuadCurrent3Panel.Controls.Add(QuadCurrent3Label);
			QuadCurrent3Panel.Controls.Add(QuadCurrent3);
			QuadCurrent3Panel.Location = new System.Drawing.Point(503, 422);
			QuadCurrent3Panel.Name = "QuadCurrent3Panel";
			QuadCurrent3Panel.Size = new System.Drawing.Size(122, 19);
			QuadCurrent3Panel.TabIndex = 84;
			// 
			// QuadCurrent3Label
			// 
			QuadCurrent3Label.AutoSize = true;
			QuadCurrent3Label.BackColor = System.Drawing.Color.Lime;
			QuadCurrent3Label.Dock = System.Windows.Forms.DockStyle.Right;
			QuadCurrent3Label.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			QuadCurrent3Label.ForeColor = System.Drawing.Color.Black;
			QuadCurrent3Label.Location = new System.Drawing.Point(103, 0);
			QuadCurrent3Label.Name = "QuadCurrent3Label";
			QuadCurrent3Label.Size = new System.Drawing.Size(19, 18);
			QuadCurrent3Label.TabIndex = 77;
			QuadCurrent3Label.Text = "C";
			// 
			// QuadCurrent3
			// 
			QuadCurrent3.BackColor = System.Drawing.Color.Black;
			QuadCurrent3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			QuadCurrent3.Dock = System.Windows.Forms.DockStyle.Left;
			QuadCurrent3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			QuadCurrent3.ForeColor = System.Drawing.Color.Lime;
			QuadCurrent3.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
			QuadCurrent3.InteractionMode = 0;
			QuadCurrent3.Location = new System.Drawing.Point(0, 0);
			QuadCurrent3.Name = "QuadCurrent3";
			QuadCurrent3.Size = new System.Drawing.Size(99, 22);
			QuadCurrent3.TabIndex = 73;
			QuadCurrent3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// QuadCurrent1Panel
			// 
			QuadCurrent1Panel.Controls.Add(QuadCurrent1);
			QuadCurrent1Panel.Controls.Add(QuadCurrent1Label);
			QuadCurrent1Panel.Location = new System.Drawing.Point(498, 10);
			QuadCurrent1Panel.Name = "QuadCurrent1Panel";
			QuadCurrent1Panel.Size = new System.Drawing.Size(122, 19);
			QuadCurrent1Panel.TabIndex = 83;
			// 
			// QuadCurrent1
			// 
			QuadCurrent1.BackColor = System.Drawing.Color.Black;
			QuadCurrent1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			QuadCurrent1.Dock = System.Windows.Forms.DockStyle.Left;
			QuadCurrent1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			QuadCurrent1.ForeColor = System.Drawing.Color.Lime;
			QuadCurrent1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
			QuadCurrent1.InteractionMode = 0;
			QuadCurrent1.Location = new System.Drawing.Point(0, 0);
			QuadCurrent1.Name = "QuadCurrent1";
			QuadCurrent1.Size = new System.Drawing.Size(99, 22);
			QuadCurrent1.TabIndex = 71;
			QuadCurrent1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// QuadCurrent1Label
			// 
			QuadCurrent1Label.AutoSize = true;
			QuadCurrent1Label.BackColor = System.Drawing.Color.DeepSkyBlue;
			QuadCurrent1Label.Dock = System.Windows.Forms.DockStyle.Right;
			QuadCurrent1Label.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			QuadCurrent1Label.ForeColor = System.Drawing.Color.Black;
			QuadCurrent1Label.Location = new System.Drawing.Point(105, 0);
			QuadCurrent1Label.Name = "QuadCurrent1Label";
			QuadCurrent1Label.Size = new System.Drawing.Size(17, 18);
			QuadCurrent1Label.TabIndex = 78;
			QuadCurrent1Label.Text = "A";
			// 
			// QuadCurrent4Panel
			// 
			QuadCurrent4Panel.Controls.Add(QuadCurrent4Label);
			QuadCurrent4Panel.Controls.Add(QuadCurrent4);
			QuadCurrent4Panel.Location = new System.Drawing.Point(5, 422);
			QuadCurrent4Panel.Name = "QuadCurrent4Panel";
			QuadCurrent4Panel.Size = new System.Drawing.Size(122, 19);
			QuadCurrent4Panel.TabIndex = 82;
			// 
			// QuadCurrent4Label
			// 
			QuadCurrent4Label.AutoSize = true;
			QuadCurrent4Label.BackColor = System.Drawing.Color.Yellow;
			QuadCurrent4Label.Dock = System.Windows.Forms.DockStyle.Left;
			QuadCurrent4Label.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			QuadCurrent4Label.ForeColor = System.Drawing.Color.Black;
			QuadCurrent4Label.Location = new System.Drawing.Point(0, 0);
			QuadCurrent4Label.Name = "QuadCurrent4Label";
			QuadCurrent4Label.Size = new System.Drawing.Size(19, 18);
			QuadCurrent4Label.TabIndex = 76;
			QuadCurrent4Label.Text = "D";
			// 
			// QuadCurrent4
			// 
			QuadCurrent4.BackColor = System.Drawing.Color.Black;
			QuadCurrent4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			QuadCurrent4.Dock = System.Windows.Forms.DockStyle.Right;
			QuadCurrent4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			QuadCurrent4.ForeColor = System.Drawing.Color.Lime;
			QuadCurrent4.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
			QuadCurrent4.InteractionMode = 0;
			QuadCurrent4.Location = new System.Drawing.Point(23, 0);
			QuadCurrent4.Name = "QuadCurrent4";
			QuadCurrent4.Size = new System.Drawing.Size(99, 22);
			QuadCurrent4.TabIndex = 74;
			// 
			// QuadCurrent2Panel
			// 
			QuadCurrent2Panel.Controls.Add(QuadCurrent2Label);
			QuadCurrent2Panel.Controls.Add(QuadCurrent2);
			QuadCurrent2Panel.Location = new System.Drawing.Point(6, 8);
			QuadCurrent2Panel.Name = "QuadCurrent2Panel";
			QuadCurrent2Panel.Size = new System.Drawing.Size(122, 19);
			QuadCurrent2Panel.TabIndex = 81;
			// 
			// QuadCurrent2Label
			// 
			QuadCurrent2Label.AutoSize = true;
			QuadCurrent2Label.BackColor = System.Drawing.Color.Red;
			QuadCurrent2Label.Dock = System.Windows.Forms.DockStyle.Left;
			QuadCurrent2Label.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			QuadCurrent2Label.ForeColor = System.Drawing.Color.White;
			QuadCurrent2Label.Location = new System.Drawing.Point(0, 0);
			QuadCurrent2Label.Name = "QuadCurrent2Label";
			QuadCurrent2Label.Size = new System.Drawing.Size(19, 18);
			QuadCurrent2Label.TabIndex = 79;
			QuadCurrent2Label.Text = "B";
			// 
			// QuadCurrent2
			// 
			QuadCurrent2.BackColor = System.Drawing.Color.Black;
			QuadCurrent2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			QuadCurrent2.Dock = System.Windows.Forms.DockStyle.Right;
			QuadCurrent2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			QuadCurrent2.ForeColor = System.Drawing.Color.Lime;
			QuadCurrent2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
			QuadCurrent2.InteractionMode = 0;
			QuadCurrent2.Location = new System.Drawing.Point(23, 0);
			QuadCurrent2.Name = "QuadCurrent2";
			QuadCurrent2.Size = new System.Drawing.Size(99, 22);
			QuadCurrent2.TabIndex = 72;
			// 
			// QuadrantGraph
			// 
			QuadrantGraph.BackColor = System.Drawing.Color.Transparent;
			QuadrantGraph.Border = NationalInstruments.UI.Border.None;
			QuadrantGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			QuadrantGraph.InteractionMode = NationalInstruments.UI.GraphInteractionModes.ZoomX | NationalInstruments.UI.GraphInteractionModes.ZoomY;
			QuadrantGraph.Location = new System.Drawing.Point(3, 3);
			QuadrantGraph.Margin = new System.Windows.Forms.Padding(0);
			QuadrantGraph.Name = "QuadrantGraph";
			QuadrantGraph.PlotAreaBorder = NationalInstruments.UI.Border.None;
			QuadrantGraph.PlotAreaImage = PrivoVan.PSI.UI.WindowsForms.Properties.Resources.QuadBackdrop2;
			QuadrantGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] { scatterPlot1 });
			QuadrantGraph.Size = new System.Drawing.Size(342, 406);
			QuadrantGraph.TabIndex = 0;
			QuadrantGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] { xAxis2 });
			QuadrantGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] { yAxis2 });
			// 
			// scatterPlot1
			// 
			scatterPlot1.LineStyle = NationalInstruments.UI.LineStyle.None;
			scatterPlot1.LineWidth = 5F;
			scatterPlot1.PointSize = new System.Drawing.Size(130, 130);
			scatterPlot1.PointStyle = NationalInstruments.UI.PointStyle.Plus;
			scatterPlot1.XAxis = xAxis2;
			scatterPlot1.YAxis = yAxis2;
			// 
			// xAxis2
			// 
			xAxis2.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.Off;
			xAxis2.Mode = NationalInstruments.UI.AxisMode.Fixed;
			xAxis2.Range = new NationalInstruments.UI.Range(-2.0d, 2.0d);
			xAxis2.Visible = false;
			// 
			// yAxis2
			// 
			yAxis2.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.Off;
			yAxis2.Mode = NationalInstruments.UI.AxisMode.Fixed;
			yAxis2.Range = new NationalInstruments.UI.Range(-2.0d, 2.0d);
			yAxis2.Visible = false;
			// 
			// XandYPlotTab
			// 
			XandYPlotTab.BackColor = System.Drawing.Color.Black;
			XandYPlotTab.Controls.Add(labelI40031);
			XandYPlotTab.Controls.Add(labelI40032);
			XandYPlotTab.Controls.Add(SplitCurrent2);
			XandYPlotTab.Controls.Add(SplitCurrent3);
			XandYPlotTab.Controls.Add(YSplitGraph);
			XandYPlotTab.Controls.Add(labelI40018);
			XandYPlotTab.Controls.Add(labelI40015);
			XandYPlotTab.Controls.Add(SplitCurrent1);
			XandYPlotTab.Controls.Add(SplitCurrent4);
			XandYPlotTab.Controls.Add(XSplitGraph);
			XandYPlotTab.Location = new System.Drawing.Point(4, 25);
			XandYPlotTab.Name = "XandYPlotTab";
			XandYPlotTab.Padding = new System.Windows.Forms.Padding(3);
			XandYPlotTab.Size = new System.Drawing.Size(348, 412);
			XandYPlotTab.TabIndex = 2;
			XandYPlotTab.Text = "X & Y";
			XandYPlotTab.UseVisualStyleBackColor = true;
			// 
			// labelI40031
			// 
			labelI40031.AutoSize = true;
			labelI40031.BackColor = System.Drawing.Color.Red;
			labelI40031.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			labelI40031.ForeColor = System.Drawing.Color.Black;
			labelI40031.Location = new System.Drawing.Point(442, 185);
			labelI40031.Name = "labelI40031";
			labelI40031.Size = new System.Drawing.Size(16, 18);
			labelI40031.TabIndex = 81;
			labelI40031.Text = "2";
			// 
			// labelI40032
			// 
			labelI40032.AutoSize = true;
			labelI40032.BackColor = System.Drawing.Color.Lime;
			labelI40032.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			labelI40032.ForeColor = System.Drawing.Color.Black;
			labelI40032.Location = new System.Drawing.Point(13, 185);
			labelI40032.Name = "labelI40032";
			labelI40032.Size = new System.Drawing.Size(16, 18);
			labelI40032.TabIndex = 80;
			labelI40032.Text = "3";
			// 
			// SplitCurrent2
			// 
			SplitCurrent2.BackColor = System.Drawing.Color.Black;
			SplitCurrent2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			SplitCurrent2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			SplitCurrent2.ForeColor = System.Drawing.Color.Lime;
			SplitCurrent2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
			SplitCurrent2.InteractionMode = 0;
			SplitCurrent2.Location = new System.Drawing.Point(337, 192);
			SplitCurrent2.Name = "SplitCurrent2";
			SplitCurrent2.Size = new System.Drawing.Size(99, 22);
			SplitCurrent2.TabIndex = 79;
			SplitCurrent2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// SplitCurrent3
			// 
			SplitCurrent3.BackColor = System.Drawing.Color.Black;
			SplitCurrent3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			SplitCurrent3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			SplitCurrent3.ForeColor = System.Drawing.Color.Lime;
			SplitCurrent3.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
			SplitCurrent3.InteractionMode = 0;
			SplitCurrent3.Location = new System.Drawing.Point(35, 192);
			SplitCurrent3.Name = "SplitCurrent3";
			SplitCurrent3.Size = new System.Drawing.Size(99, 22);
			SplitCurrent3.TabIndex = 78;
			// 
			// YSplitGraph
			// 
			YSplitGraph.BackColor = System.Drawing.Color.Gainsboro;
			YSplitGraph.Location = new System.Drawing.Point(13, 185);
			YSplitGraph.Name = "YSplitGraph";
			YSplitGraph.PlotAreaBorder = NationalInstruments.UI.Border.None;
			YSplitGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] { scatterPlot3 });
			YSplitGraph.Size = new System.Drawing.Size(443, 114);
			YSplitGraph.TabIndex = 77;
			YSplitGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] { xAxis4 });
			YSplitGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] { yAxis4 });
			// 
			// scatterPlot3
			// 
			scatterPlot3.LineStyle = NationalInstruments.UI.LineStyle.None;
			scatterPlot3.LineWidth = 5F;
			scatterPlot3.PointSize = new System.Drawing.Size(30, 30);
			scatterPlot3.PointStyle = NationalInstruments.UI.PointStyle.SolidDiamond;
			scatterPlot3.XAxis = xAxis4;
			scatterPlot3.YAxis = yAxis4;
			// 
			// xAxis4
			// 
			xAxis4.MajorDivisions.TickVisible = false;
			xAxis4.Mode = NationalInstruments.UI.AxisMode.Fixed;
			xAxis4.Range = new NationalInstruments.UI.Range(-1.0d, 1.0d);
			// 
			// yAxis4
			// 
			yAxis4.MajorDivisions.Base = 0.5d;
			yAxis4.MajorDivisions.GridColor = System.Drawing.Color.Silver;
			yAxis4.MajorDivisions.GridVisible = true;
			yAxis4.MajorDivisions.LabelVisible = false;
			yAxis4.MajorDivisions.TickVisible = false;
			yAxis4.MinorDivisions.GridColor = System.Drawing.Color.Red;
			yAxis4.MinorDivisions.TickColor = System.Drawing.Color.Red;
			yAxis4.Mode = NationalInstruments.UI.AxisMode.Fixed;
			yAxis4.Range = new NationalInstruments.UI.Range(-1.0d, 1.0d);
			// 
			// labelI40018
			// 
			labelI40018.AutoSize = true;
			labelI40018.BackColor = System.Drawing.Color.DeepSkyBlue;
			labelI40018.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			labelI40018.ForeColor = System.Drawing.Color.White;
			labelI40018.Location = new System.Drawing.Point(442, 31);
			labelI40018.Name = "labelI40018";
			labelI40018.Size = new System.Drawing.Size(16, 18);
			labelI40018.TabIndex = 76;
			labelI40018.Text = "1";
			// 
			// labelI40015
			// 
			labelI40015.AutoSize = true;
			labelI40015.BackColor = System.Drawing.Color.Yellow;
			labelI40015.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			labelI40015.ForeColor = System.Drawing.Color.Black;
			labelI40015.Location = new System.Drawing.Point(13, 31);
			labelI40015.Name = "labelI40015";
			labelI40015.Size = new System.Drawing.Size(16, 18);
			labelI40015.TabIndex = 75;
			labelI40015.Text = "4";
			// 
			// SplitCurrent1
			// 
			SplitCurrent1.BackColor = System.Drawing.Color.Black;
			SplitCurrent1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			SplitCurrent1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			SplitCurrent1.ForeColor = System.Drawing.Color.Lime;
			SplitCurrent1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
			SplitCurrent1.InteractionMode = 0;
			SplitCurrent1.Location = new System.Drawing.Point(336, 38);
			SplitCurrent1.Name = "SplitCurrent1";
			SplitCurrent1.Size = new System.Drawing.Size(99, 22);
			SplitCurrent1.TabIndex = 74;
			SplitCurrent1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// SplitCurrent4
			// 
			SplitCurrent4.BackColor = System.Drawing.Color.Black;
			SplitCurrent4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			SplitCurrent4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			SplitCurrent4.ForeColor = System.Drawing.Color.Lime;
			SplitCurrent4.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(3);
			SplitCurrent4.InteractionMode = 0;
			SplitCurrent4.Location = new System.Drawing.Point(34, 38);
			SplitCurrent4.Name = "SplitCurrent4";
			SplitCurrent4.Size = new System.Drawing.Size(99, 22);
			SplitCurrent4.TabIndex = 73;
			// 
			// XSplitGraph
			// 
			XSplitGraph.BackColor = System.Drawing.Color.Gainsboro;
			XSplitGraph.InteractionMode = NationalInstruments.UI.GraphInteractionModes.ZoomX | NationalInstruments.UI.GraphInteractionModes.ZoomY;
			XSplitGraph.Location = new System.Drawing.Point(13, 31);
			XSplitGraph.Name = "XSplitGraph";
			XSplitGraph.PlotAreaBorder = NationalInstruments.UI.Border.None;
			XSplitGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] { scatterPlot2 });
			XSplitGraph.Size = new System.Drawing.Size(443, 114);
			XSplitGraph.TabIndex = 0;
			XSplitGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] { xAxis3 });
			XSplitGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] { yAxis3 });
			// 
			// scatterPlot2
			// 
			scatterPlot2.LineStyle = NationalInstruments.UI.LineStyle.None;
			scatterPlot2.LineWidth = 5F;
			scatterPlot2.PointSize = new System.Drawing.Size(30, 30);
			scatterPlot2.PointStyle = NationalInstruments.UI.PointStyle.SolidDiamond;
			scatterPlot2.XAxis = xAxis3;
			scatterPlot2.YAxis = yAxis3;
			// 
			// xAxis3
			// 
			xAxis3.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.Off;
			xAxis3.MajorDivisions.TickVisible = false;
			xAxis3.Mode = NationalInstruments.UI.AxisMode.Fixed;
			xAxis3.Range = new NationalInstruments.UI.Range(-1.0d, 1.0d);
			// 
			// yAxis3
			// 
			yAxis3.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.Off;
			yAxis3.MajorDivisions.Base = 0.5d;
			yAxis3.MajorDivisions.GridColor = System.Drawing.Color.Silver;
			yAxis3.MajorDivisions.GridVisible = true;
			yAxis3.MajorDivisions.LabelVisible = false;
			yAxis3.MajorDivisions.TickVisible = false;
			yAxis3.MinorDivisions.GridColor = System.Drawing.Color.Red;
			yAxis3.MinorDivisions.TickColor = System.Drawing.Color.Red;
			yAxis3.Mode = NationalInstruments.UI.AxisMode.Fixed;
			yAxis3.Range = new NationalInstruments.UI.Range(-1.0d, 1.0d);
			// 
			// groupBox26
			// 
			groupBox26.Controls.Add(labelI40013);
			groupBox26.Controls.Add(labelI40010);
			groupBox26.Controls.Add(YGainVal);
			groupBox26.Controls.Add(XGainVal);
			groupBox26.Dock = System.Windows.Forms.DockStyle.Fill;
			groupBox26.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			groupBox26.Location = new System.Drawing.Point(3, 274);
			groupBox26.Name = "groupBox26";
			groupBox26.Size = new System.Drawing.Size(104, 75);
			groupBox26.TabIndex = 71;
			groupBox26.TabStop = false;
			groupBox26.Text = "X/Y Gain";
			// 
			// labelI40013
			// 
			labelI40013.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			labelI40013.Location = new System.Drawing.Point(6, 50);
			labelI40013.Name = "labelI40013";
			labelI40013.Size = new System.Drawing.Size(15, 16);
			labelI40013.TabIndex = 74;
			labelI40013.Text = "Y";
			// 
			// labelI40010
			// 
			labelI40010.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			labelI40010.Location = new System.Drawing.Point(6, 24);
			labelI40010.Name = "labelI40010";
			labelI40010.Size = new System.Drawing.Size(15, 16);
			labelI40010.TabIndex = 72;
			labelI40010.Text = "X";
		}
	}
}
