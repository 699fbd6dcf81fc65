/*
 * Sets position, size, font and items for the view's configuration, trigger, external bias,
 * calibration and zeroing controls, and hooks their input events to this class's handlers.
 */
using NationalInstruments.UI;
using PrivoVan.Screen_Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace PrivoVan.PSI.Boards.UI
{
    public partial class VALBEZA_I404BoardUI : VALBEZA_IBoardUI
    {
        /// <summary>
        /// The two gate polarity buttons take their images from this class's resource file by name.
        /// </summary>
        private void InitializeComponentPart2()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(VALBEZA_I404BoardUI));
            // DisplayChannel3CheckBox
            DisplayChannel3CheckBox.Location = new Point(14, 106);
            DisplayChannel3CheckBox.Name = "DisplayChannel3CheckBox";
            DisplayChannel3CheckBox.Size = new Size(40, 24);
            DisplayChannel3CheckBox.TabIndex = 17;
            DisplayChannel3CheckBox.Text = "C";
            DisplayChannel3CheckBox.UseVisualStyleBackColor = false;
            DisplayChannel3CheckBox.CheckedChanged += this.DisplayChannelCheckBox_CheckedChanged;
            // DisplayChannel4CheckBox
            DisplayChannel4CheckBox.AccessibleDescription = "3";
            DisplayChannel4CheckBox.BackColor = Color.Yellow;
            DisplayChannel4CheckBox.Checked = true;
            DisplayChannel4CheckBox.CheckState = CheckState.Checked;
            DisplayChannel4CheckBox.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            DisplayChannel4CheckBox.ForeColor = Color.Black;
            DisplayChannel4CheckBox.Location = new Point(14, 133);
            DisplayChannel4CheckBox.Name = "DisplayChannel4CheckBox";
            DisplayChannel4CheckBox.Size = new Size(40, 24);
            DisplayChannel4CheckBox.TabIndex = 18;
            DisplayChannel4CheckBox.Text = "D";
            DisplayChannel4CheckBox.UseVisualStyleBackColor = false;
            DisplayChannel4CheckBox.CheckedChanged += this.DisplayChannelCheckBox_CheckedChanged;
            // ClearZeroButton
            ClearZeroButton.BackColor = SystemColors.Control;
            ClearZeroButton.FlatStyle = FlatStyle.Popup;
            ClearZeroButton.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ClearZeroButton.Location = new Point(89, 18);
            ClearZeroButton.Name = "ClearZeroButton";
            ClearZeroButton.Size = new Size(64, 24);
            ClearZeroButton.TabIndex = 25;
            ClearZeroButton.Text = "Clear";
            ClearZeroButton.UseVisualStyleBackColor = false;
            ClearZeroButton.Click += this.ClearZeroButton_Click;
            // ZeroedLED
            ZeroedLED.LedStyle = LedStyle.Round3D;
            ZeroedLED.Location = new Point(161, 18);
            ZeroedLED.Name = "ZeroedLED";
            ZeroedLED.Size = new Size(24, 24);
            ZeroedLED.TabIndex = 64;
            // ZeroButton
            ZeroButton.BackColor = SystemColors.Control;
            ZeroButton.FlatStyle = FlatStyle.Popup;
            ZeroButton.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ZeroButton.Location = new Point(25, 18);
            ZeroButton.Name = "ZeroButton";
            ZeroButton.Size = new Size(64, 24);
            ZeroButton.TabIndex = 24;
            ZeroButton.Text = "Set";
            ZeroButton.UseVisualStyleBackColor = false;
            ZeroButton.Click += this.ZeroButton_Click;
            // groupBox115
            groupBox115.Controls.Add(labelI40462);
            groupBox115.Controls.Add(ExternalBiasReadbackFront);
            groupBox115.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox115.Location = new Point(3, 3);
            groupBox115.Name = "groupBox115";
            groupBox115.Size = new Size(109, 95);
            groupBox115.TabIndex = 7;
            groupBox115.TabStop = false;
            groupBox115.Text = "Data";
            // labelI40462
            labelI40462.AutoSize = true;
            labelI40462.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40462.Location = new Point(5, 29);
            labelI40462.Name = "labelI40462";
            labelI40462.Size = new Size(75, 16);
            labelI40462.TabIndex = 67;
            labelI40462.Text = "Ext Bias(V)";
            labelI40462.TextAlign = ContentAlignment.MiddleCenter;
            // groupBox116
            groupBox116.Controls.Add(TriggerSourceCombo);
            groupBox116.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox116.Location = new Point(8, 24);
            groupBox116.Name = "groupBox116";
            groupBox116.Size = new Size(152, 56);
            groupBox116.TabIndex = 7;
            groupBox116.TabStop = false;
            groupBox116.Text = "Source";
            // TriggerSourceCombo
            TriggerSourceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            TriggerSourceCombo.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TriggerSourceCombo.Items.AddRange(new object[2]
            {
        "Internal",
        "External Start"
            });
            TriggerSourceCombo.Location = new Point(8, 24);
            TriggerSourceCombo.Name = "TriggerSourceCombo";
            TriggerSourceCombo.Size = new Size(136, 24);
            TriggerSourceCombo.TabIndex = 39;
            TriggerSourceCombo.SelectedIndexChanged += this.TriggerSourceCombo_SelectedIndexChanged;
            // labelI40453
            labelI40453.Font = new Font("Arial", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40453.Location = new Point(8, 104);
            labelI40453.Name = "labelI40453";
            labelI40453.Size = new Size(80, 16);
            labelI40453.TabIndex = 16;
            labelI40453.Text = "Set Value";
            labelI40453.TextAlign = ContentAlignment.MiddleCenter;
            // labelI40456
            labelI40456.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40456.Location = new Point(96, 64);
            labelI40456.Name = "labelI40456";
            labelI40456.Size = new Size(24, 14);
            labelI40456.TabIndex = 23;
            labelI40456.Text = "V";
            labelI40456.TextAlign = ContentAlignment.MiddleCenter;
            // ExternalBiasGroup
            ExternalBiasGroup.Controls.Add(ExternalBias);
            ExternalBiasGroup.Controls.Add(labelI40440);
            ExternalBiasGroup.Controls.Add(ExternalBiasReadback);
            ExternalBiasGroup.Controls.Add(labelI4042);
            ExternalBiasGroup.Controls.Add(ExternalBiasMaxLabel);
            ExternalBiasGroup.Controls.Add(labelI40451);
            ExternalBiasGroup.Controls.Add(ExternalBiasMax);
            ExternalBiasGroup.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            // Beside the trigger panel: below it, the calibration tabs docked at the page's foot would cover it.
            ExternalBiasGroup.Location = new Point(516, 8);
            ExternalBiasGroup.Name = "ExternalBiasGroup";
            ExternalBiasGroup.Size = new Size(176, 217);
            ExternalBiasGroup.TabIndex = 8;
            ExternalBiasGroup.TabStop = false;
            ExternalBiasGroup.Text = "External Bias";
            // labelI4042
            labelI4042.AutoSize = true;
            labelI4042.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI4042.Location = new Point(14, 110);
            labelI4042.Name = "labelI4042";
            labelI4042.Size = new Size(75, 18);
            labelI4042.TabIndex = 14;
            labelI4042.Text = "Set Value";
            labelI4042.TextAlign = ContentAlignment.MiddleCenter;
            // ExternalBiasMaxLabel
            ExternalBiasMaxLabel.AutoSize = true;
            ExternalBiasMaxLabel.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ExternalBiasMaxLabel.Location = new Point(14, 46);
            ExternalBiasMaxLabel.Name = "ExternalBiasMaxLabel";
            ExternalBiasMaxLabel.Size = new Size(80, 18);
            ExternalBiasMaxLabel.TabIndex = 15;
            ExternalBiasMaxLabel.Text = "Max Value";
            ExternalBiasMaxLabel.TextAlign = ContentAlignment.MiddleLeft;
            // labelI40451
            labelI40451.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40451.Location = new Point(102, 78);
            labelI40451.Name = "labelI40451";
            labelI40451.Size = new Size(24, 14);
            labelI40451.TabIndex = 23;
            labelI40451.Text = "V";
            labelI40451.TextAlign = ContentAlignment.MiddleCenter;
            // ExternalBiasMax
            ExternalBiasMax.BackColor = Color.LightGoldenrodYellow;
            ExternalBiasMax.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ExternalBiasMax.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            ExternalBiasMax.InteractionMode = NumericEditInteractionModes.EditOnly;
            ExternalBiasMax.Location = new Point(14, 70);
            ExternalBiasMax.Name = "ExternalBiasMax";
            ExternalBiasMax.OutOfRangeMode = NumericOutOfRangeMode.Ignore;
            ExternalBiasMax.Size = new Size(88, 26);
            ExternalBiasMax.TabIndex = 36;
            ExternalBiasMax.TextAlign = HorizontalAlignment.Center;
            ExternalBiasMax.AfterChangeValue += this.ExternalBiasMax_AfterChangeValue;
            ExternalBiasMax.MouseDown += this.SelectText;
            // TriggeringLED
            TriggeringLED.LedStyle = LedStyle.Round3D;
            TriggeringLED.Location = new Point(0, 24);
            TriggeringLED.Margin = new Padding(0);
            TriggeringLED.Name = "TriggeringLED";
            TriggeringLED.Size = new Size(24, 24);
            TriggeringLED.TabIndex = 47;
            // labelI40412
            labelI40412.AutoSize = true;
            tableLayoutPanel10.SetColumnSpan(labelI40412, 2);
            labelI40412.Dock = DockStyle.Fill;
            labelI40412.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40412.Location = new Point(24, 24);
            labelI40412.Margin = new Padding(0);
            labelI40412.Name = "labelI40412";
            labelI40412.Size = new Size(74, 24);
            labelI40412.TabIndex = 48;
            labelI40412.Text = "Triggering";
            labelI40412.TextAlign = ContentAlignment.MiddleLeft;
            // groupBox1115
            groupBox1115.Controls.Add(labelI40449);
            groupBox1115.Controls.Add(CapacitorCombo);
            groupBox1115.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox1115.Location = new Point(160, 105);
            groupBox1115.Name = "groupBox1115";
            groupBox1115.Size = new Size(150, 64);
            groupBox1115.TabIndex = 11;
            groupBox1115.TabStop = false;
            groupBox1115.Text = "Capacitor";
            // labelI40449
            labelI40449.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40449.Location = new Point(111, 24);
            labelI40449.Name = "labelI40449";
            labelI40449.Size = new Size(30, 24);
            labelI40449.TabIndex = 24;
            labelI40449.Text = "pF";
            labelI40449.TextAlign = ContentAlignment.MiddleCenter;
            // CapacitorCombo
            CapacitorCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // The two capacitors the gain factors are labelled with, small (0) then large (1).
            CapacitorCombo.Items.AddRange(new object[2] { "100", "10000" });
            CapacitorCombo.Location = new Point(8, 24);
            CapacitorCombo.Name = "CapacitorCombo";
            CapacitorCombo.Size = new Size(97, 26);
            CapacitorCombo.TabIndex = 32;
            CapacitorCombo.SelectedIndexChanged += this.CapacitorCombo_SelectedIndexChanged;
            // groupBox1116
            groupBox1116.Controls.Add(labelI40441);
            groupBox1116.Controls.Add(IntegrationPeriodCombo);
            groupBox1116.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox1116.Location = new Point(160, 33);
            groupBox1116.Name = "groupBox1116";
            groupBox1116.Size = new Size(150, 64);
            groupBox1116.TabIndex = 11;
            groupBox1116.TabStop = false;
            groupBox1116.Text = "Integr.  Period";
            // IntegrationPeriodCombo
            IntegrationPeriodCombo.Items.AddRange(new object[7]
            {
        "1.000E-004",
        "1.000E-003",
        "1.000E-002",
        "1.000E-001",
        "1.000",
        "10.000",
        "100.000"
            });
            IntegrationPeriodCombo.Location = new Point(8, 24);
            IntegrationPeriodCombo.Name = "IntegrationPeriodCombo";
            IntegrationPeriodCombo.Size = new Size(109, 26);
            IntegrationPeriodCombo.TabIndex = 28;
            IntegrationPeriodCombo.UserChangeEvent += this.IntegrationPeriodCombo_UserChangeEvent;
            // groupBox1117
            groupBox1117.Controls.Add(labelI40450);
            groupBox1117.Controls.Add(RangeCombo);
            groupBox1117.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox1117.Location = new Point(6, 32);
            groupBox1117.Name = "groupBox1117";
            groupBox1117.Size = new Size(149, 64);
            groupBox1117.TabIndex = 11;
            groupBox1117.TabStop = false;
            groupBox1117.Text = "Range";
            // RangeCombo
            RangeCombo.Items.AddRange(new object[7]
            {
        "1 nA",
        "10 nA",
        "100 nA",
        "1 uA",
        "10 uA",
        "100 uA",
        "200 uA"
            });
            RangeCombo.Location = new Point(8, 24);
            RangeCombo.Name = "RangeCombo";
            RangeCombo.Size = new Size(109, 26);
            RangeCombo.TabIndex = 29;
            RangeCombo.UserChangeEvent += this.RangeCombo_UserChangeEvent;
            // panel2
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(groupBox22);
            panel2.Controls.Add(groupBox21);
            panel2.Controls.Add(groupBox20);
            panel2.Controls.Add(groupBox19);
            panel2.Controls.Add(groupBox1116);
            panel2.Controls.Add(groupBox18);
            panel2.Controls.Add(labelI40416);
            panel2.Controls.Add(groupBox1117);
            panel2.Controls.Add(groupBox1115);
            panel2.Location = new Point(8, 8);
            panel2.Name = "panel2";
            panel2.Size = new Size(320, 477);
            panel2.TabIndex = 8;
            // groupBox22
            groupBox22.Controls.Add(labelI40469);
            groupBox22.Controls.Add(Resolution);
            groupBox22.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox22.Location = new Point(6, 177);
            groupBox22.Name = "groupBox22";
            groupBox22.Size = new Size(149, 64);
            groupBox22.TabIndex = 100;
            groupBox22.TabStop = false;
            groupBox22.Text = "Resolution";
            // labelI40469
            labelI40469.AutoSize = true;
            labelI40469.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40469.Location = new Point(95, 29);
            labelI40469.Name = "labelI40469";
            labelI40469.Size = new Size(35, 18);
            labelI40469.TabIndex = 101;
            labelI40469.Text = "Bits";
            labelI40469.TextAlign = ContentAlignment.MiddleCenter;
            // Resolution
            Resolution.Items.AddRange(new object[5]
            {
        "16",
        "17",
        "18",
        "19",
        "20"
            });
            Resolution.Location = new Point(5, 26);
            Resolution.Name = "Resolution";
            Resolution.Size = new Size(74, 26);
            Resolution.TabIndex = 101;
            Resolution.SelectedIndexChanged += this.Resolution_SelectedIndexChanged;
            // groupBox21
            groupBox21.Controls.Add(labelI40470);
            groupBox21.Controls.Add(PositionPolarity);
            groupBox21.Controls.Add(labelI40455);
            groupBox21.Controls.Add(PositionMinimum);
            groupBox21.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox21.Location = new Point(160, 321);
            groupBox21.Name = "groupBox21";
            groupBox21.Size = new Size(149, 144);
            groupBox21.TabIndex = 99;
            groupBox21.TabStop = false;
            groupBox21.Text = "Position";
            // labelI40470
            labelI40470.AutoSize = true;
            labelI40470.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40470.Location = new Point(89, 55);
            labelI40470.Name = "labelI40470";
            labelI40470.Size = new Size(22, 18);
            labelI40470.TabIndex = 102;
            labelI40470.Text = "%";
            labelI40470.TextAlign = ContentAlignment.MiddleCenter;
            // PositionPolarity
            PositionPolarity.Location = new Point(16, 90);
            PositionPolarity.Name = "PositionPolarity";
            PositionPolarity.Size = new Size(106, 42);
            PositionPolarity.TabIndex = 101;
            PositionPolarity.Text = "Negative Input";
            PositionPolarity.UseVisualStyleBackColor = true;
            PositionPolarity.CheckedChanged += this.PositionPolarity_CheckedChanged;
            // labelI40455
            labelI40455.AutoSize = true;
            labelI40455.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40455.Location = new Point(12, 32);
            labelI40455.Name = "labelI40455";
            labelI40455.Size = new Size(76, 18);
            labelI40455.TabIndex = 100;
            labelI40455.Text = "Threshold";
            labelI40455.TextAlign = ContentAlignment.MiddleLeft;
            // PositionMinimum
            PositionMinimum.BackColor = Color.White;
            PositionMinimum.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            PositionMinimum.ForeColor = Color.Black;
            PositionMinimum.InteractionMode = NumericEditInteractionModes.EditOnly;
            PositionMinimum.Location = new Point(13, 55);
            PositionMinimum.Name = "PositionMinimum";
            PositionMinimum.OutOfRangeMode = NumericOutOfRangeMode.Ignore;
            PositionMinimum.Range = new Range(0.0, 100.0);
            PositionMinimum.Size = new Size(70, 26);
            PositionMinimum.TabIndex = 98;
            PositionMinimum.TextAlign = HorizontalAlignment.Center;
            PositionMinimum.AfterChangeValue += this.PositionMinimum_AfterChangeValue;
            // groupBox20
            groupBox20.Controls.Add(labelI40472);
            groupBox20.Controls.Add(FrequencyInputRange);
            groupBox20.Controls.Add(labelI40471);
            groupBox20.Controls.Add(Monitors);
            groupBox20.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox20.Location = new Point(11, 321);
            groupBox20.Name = "groupBox20";
            groupBox20.Size = new Size(142, 144);
            groupBox20.TabIndex = 98;
            groupBox20.TabStop = false;
            groupBox20.Text = "Monitors";
            // labelI40472
            labelI40472.AutoSize = true;
            labelI40472.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40472.Location = new Point(6, 85);
            labelI40472.Name = "labelI40472";
            labelI40472.Size = new Size(106, 18);
            labelI40472.TabIndex = 103;
            labelI40472.Text = "Freq.Mapping";
            labelI40472.TextAlign = ContentAlignment.MiddleCenter;
            // FrequencyInputRange
            FrequencyInputRange.DropDownStyle = ComboBoxStyle.DropDownList;
            FrequencyInputRange.Items.AddRange(new object[2] { "Normal", "Absolute" });
            FrequencyInputRange.Location = new Point(6, 108);
            FrequencyInputRange.Name = "FrequencyInputRange";
            FrequencyInputRange.Size = new Size(112, 26);
            FrequencyInputRange.TabIndex = 102;
            FrequencyInputRange.SelectedIndexChanged += this.FrequencyInputRange_SelectedIndexChanged;
            // labelI40471
            labelI40471.AutoSize = true;
            labelI40471.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40471.Location = new Point(6, 23);
            labelI40471.Name = "labelI40471";
            labelI40471.Size = new Size(109, 18);
            labelI40471.TabIndex = 102;
            labelI40471.Text = "Output Monitor";
            labelI40471.TextAlign = ContentAlignment.MiddleCenter;
            // Monitors
            Monitors.DropDownStyle = ComboBoxStyle.DropDownList;
            Monitors.Items.AddRange(new object[3]
            {
        "Current",
        "SplitXY",
        "QuadrantXY"
            });
            Monitors.Location = new Point(5, 46);
            Monitors.Name = "Monitors";
            Monitors.Size = new Size(112, 26);
            Monitors.TabIndex = 33;
            Monitors.SelectedIndexChanged += this.Monitors_SelectedIndexChanged;
            // groupBox19
            groupBox19.Controls.Add(ReadAverage);
            groupBox19.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox19.Location = new Point(160, 251);
            groupBox19.Name = "groupBox19";
            groupBox19.Size = new Size(150, 64);
            groupBox19.TabIndex = 34;
            groupBox19.TabStop = false;
            groupBox19.Text = "Read Avg";
            // ReadAverage
            ReadAverage.BackColor = Color.White;
            ReadAverage.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ReadAverage.ForeColor = Color.Black;
            ReadAverage.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            ReadAverage.InteractionMode = NumericEditInteractionModes.EditOnly;
            ReadAverage.Location = new Point(13, 25);
            ReadAverage.Name = "ReadAverage";
            ReadAverage.OutOfRangeMode = NumericOutOfRangeMode.Ignore;
            ReadAverage.Range = new Range(0.0, 65535.0);
            ReadAverage.Size = new Size(70, 26);
            ReadAverage.TabIndex = 97;
            ReadAverage.TextAlign = HorizontalAlignment.Center;
            ReadAverage.AfterChangeValue += this.Resolution_AfterChangeValue;
            // groupBox18
            groupBox18.Controls.Add(IntegrationAverage);
            groupBox18.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox18.Location = new Point(160, 177);
            groupBox18.Name = "groupBox18";
            groupBox18.Size = new Size(149, 64);
            groupBox18.TabIndex = 33;
            groupBox18.TabStop = false;
            groupBox18.Text = "Integration Avg";
            // IntegrationAverage
            IntegrationAverage.BackColor = Color.White;
            IntegrationAverage.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            IntegrationAverage.ForeColor = Color.Black;
            IntegrationAverage.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            IntegrationAverage.InteractionMode = NumericEditInteractionModes.EditOnly;
            IntegrationAverage.Location = new Point(14, 29);
            IntegrationAverage.Name = "IntegrationAverage";
            IntegrationAverage.OutOfRangeMode = NumericOutOfRangeMode.Ignore;
            IntegrationAverage.Range = new Range(0.0, 65535.0);
            IntegrationAverage.Size = new Size(70, 26);
            IntegrationAverage.TabIndex = 96;
            IntegrationAverage.TextAlign = HorizontalAlignment.Center;
            IntegrationAverage.AfterChangeValue += this.AveragingCount_AfterChangeValue;
            // labelI40416
            labelI40416.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelI40416.Location = new Point(0, 0);
            labelI40416.Name = "labelI40416";
            labelI40416.Size = new Size(191, 23);
            labelI40416.TabIndex = 9;
            labelI40416.Text = "CONFIGURATION";
            // panel3
            panel3.BorderStyle = BorderStyle.FixedSingle;
            panel3.Controls.Add(groupBox24);
            panel3.Controls.Add(labelI4041144);
            panel3.Controls.Add(groupBox116);
            panel3.Controls.Add(groupBox13);
            panel3.Location = new Point(334, 8);
            panel3.Name = "panel3";
            panel3.Size = new Size(176, 230);
            panel3.TabIndex = 9;
            // groupBox24
            groupBox24.Controls.Add(FallingEdgeRadioButton);
            groupBox24.Controls.Add(RisingEdgeRadioButton);
            groupBox24.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox24.Location = new Point(8, 88);
            groupBox24.Name = "groupBox24";
            groupBox24.Size = new Size(152, 64);
            groupBox24.TabIndex = 32;
            groupBox24.TabStop = false;
            groupBox24.Text = "Gate Polarity";
            // FallingEdgeRadioButton
            FallingEdgeRadioButton.Image = (Image)componentResourceManager.GetObject("FallingEdgeRadioButton.Image");
            FallingEdgeRadioButton.Location = new Point(86, 18);
            FallingEdgeRadioButton.Name = "FallingEdgeRadioButton";
            FallingEdgeRadioButton.Size = new Size(56, 40);
            FallingEdgeRadioButton.TabIndex = 72;
            FallingEdgeRadioButton.Click += this.FallingEdgeRadioButton_CheckedChanged;
            // RisingEdgeRadioButton
            RisingEdgeRadioButton.Checked = true;
            RisingEdgeRadioButton.Image = (Image)componentResourceManager.GetObject("RisingEdgeRadioButton.Image");
            RisingEdgeRadioButton.Location = new Point(11, 18);
            RisingEdgeRadioButton.Name = "RisingEdgeRadioButton";
            RisingEdgeRadioButton.Size = new Size(56, 40);
            RisingEdgeRadioButton.TabIndex = 71;
            RisingEdgeRadioButton.TabStop = true;
            RisingEdgeRadioButton.Click += this.RisingEdgeRadioButton_CheckedChanged;
            // labelI4041144
            labelI4041144.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelI4041144.Location = new Point(0, 0);
            labelI4041144.Name = "labelI4041144";
            labelI4041144.Size = new Size(152, 23);
            labelI4041144.TabIndex = 9;
            labelI4041144.Text = "TRIGGER";
            // groupBox13
            groupBox13.Controls.Add(TriggerPointsInfiniteButton);
            groupBox13.Controls.Add(TriggerPointsInput);
            groupBox13.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox13.Location = new Point(8, 161);
            groupBox13.Name = "groupBox13";
            groupBox13.Size = new Size(152, 56);
            groupBox13.TabIndex = 29;
            groupBox13.TabStop = false;
            groupBox13.Text = "Trigger Points";
            groupBox13.Visible = false;
            // TriggerPointsInfiniteButton
            TriggerPointsInfiniteButton.FlatStyle = FlatStyle.Popup;
            TriggerPointsInfiniteButton.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TriggerPointsInfiniteButton.Location = new Point(104, 24);
            TriggerPointsInfiniteButton.Name = "TriggerPointsInfiniteButton";
            TriggerPointsInfiniteButton.Size = new Size(40, 24);
            TriggerPointsInfiniteButton.TabIndex = 43;
            TriggerPointsInfiniteButton.Text = "INF";
            TriggerPointsInfiniteButton.Click += this.TriggerPointsInfiniteButton_Click;
            // TriggerPointsInput
            TriggerPointsInput.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TriggerPointsInput.Location = new Point(8, 24);
            TriggerPointsInput.Name = "TriggerPointsInput";
            TriggerPointsInput.Size = new Size(96, 22);
            TriggerPointsInput.TabIndex = 42;
            TriggerPointsInput.Text = "0";
            TriggerPointsInput.TextAlign = HorizontalAlignment.Center;
            TriggerPointsInput.Value = 0U;
            TriggerPointsInput.UserChangeEvent += this.TriggerPointsInput_UserChangeEvent;
            TriggerPointsInput.MouseDown += this.SelectText;
            // CalibrationSaveButton
            CalibrationSaveButton.FlatStyle = FlatStyle.Popup;
            CalibrationSaveButton.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            CalibrationSaveButton.ForeColor = Color.DarkGoldenrod;
            CalibrationSaveButton.Location = new Point(9, 88);
            CalibrationSaveButton.Name = "CalibrationSaveButton";
            CalibrationSaveButton.Size = new Size(96, 24);
            CalibrationSaveButton.TabIndex = 61;
            CalibrationSaveButton.Text = "Save";
            CalibrationSaveButton.Click += this.CalibrationSaveButton_Click;
            // CalibrationDefaultsButton
            CalibrationDefaultsButton.FlatStyle = FlatStyle.Popup;
            CalibrationDefaultsButton.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            CalibrationDefaultsButton.Location = new Point(9, 65);
            CalibrationDefaultsButton.Name = "CalibrationDefaultsButton";
            CalibrationDefaultsButton.Size = new Size(96, 24);
            CalibrationDefaultsButton.TabIndex = 59;
            CalibrationDefaultsButton.Text = "Load";
            CalibrationDefaultsButton.Click += this.CalibrationDefaultsButton_Click;
            // CalGainCap1_3
            CalGainCap1_3.BackColor = Color.Black;
            CalGainCap1_3.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            CalGainCap1_3.ForeColor = Color.Lime;
            CalGainCap1_3.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
            CalGainCap1_3.InteractionMode = NumericEditInteractionModes.NoEdit;
            CalGainCap1_3.Location = new Point(168, 112);
            CalGainCap1_3.Name = "CalGainCap1_3";
            CalGainCap1_3.Size = new Size(88, 22);
            CalGainCap1_3.TabIndex = 71;
            CalGainCap1_3.TextAlign = HorizontalAlignment.Center;
            // CalGainCap1_2
            CalGainCap1_2.BackColor = Color.Black;
            CalGainCap1_2.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            CalGainCap1_2.ForeColor = Color.Lime;
            CalGainCap1_2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
            CalGainCap1_2.InteractionMode = NumericEditInteractionModes.NoEdit;
            CalGainCap1_2.Location = new Point(168, 87);
            CalGainCap1_2.Name = "CalGainCap1_2";
            CalGainCap1_2.Size = new Size(88, 22);
            CalGainCap1_2.TabIndex = 70;
            CalGainCap1_2.TextAlign = HorizontalAlignment.Center;
            // CalGainCap1_1
            CalGainCap1_1.BackColor = Color.Black;
            CalGainCap1_1.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            CalGainCap1_1.ForeColor = Color.Lime;
            CalGainCap1_1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
            CalGainCap1_1.InteractionMode = NumericEditInteractionModes.NoEdit;
            CalGainCap1_1.Location = new Point(168, 63);
            CalGainCap1_1.Name = "CalGainCap1_1";
            CalGainCap1_1.Size = new Size(88, 22);
            CalGainCap1_1.TabIndex = 69;
            CalGainCap1_1.TextAlign = HorizontalAlignment.Center;
            // CalGainCap1_0
            CalGainCap1_0.BackColor = Color.Black;
            CalGainCap1_0.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            CalGainCap1_0.ForeColor = Color.Lime;
            CalGainCap1_0.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
            CalGainCap1_0.InteractionMode = NumericEditInteractionModes.NoEdit;
            CalGainCap1_0.Location = new Point(168, 40);
            CalGainCap1_0.Name = "CalGainCap1_0";
            CalGainCap1_0.Size = new Size(88, 22);
            CalGainCap1_0.TabIndex = 68;
            CalGainCap1_0.TextAlign = HorizontalAlignment.Center;
            // labelI40426
            labelI40426.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40426.Location = new Point(152, 112);
            labelI40426.Name = "labelI40426";
            labelI40426.Size = new Size(24, 27);
            labelI40426.TabIndex = 64;
            labelI40426.Text = "4";
            labelI40426.TextAlign = ContentAlignment.MiddleLeft;
            // labelI40427
            labelI40427.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40427.Location = new Point(152, 88);
            labelI40427.Name = "labelI40427";
            labelI40427.Size = new Size(24, 32);
            labelI40427.TabIndex = 63;
            labelI40427.Text = "3";
            labelI40427.TextAlign = ContentAlignment.MiddleLeft;
            // labelI40428
            labelI40428.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40428.Location = new Point(152, 64);
            labelI40428.Name = "labelI40428";
            labelI40428.Size = new Size(24, 32);
            labelI40428.TabIndex = 62;
            labelI40428.Text = "2";
            labelI40428.TextAlign = ContentAlignment.MiddleLeft;
            // labelI40429
            labelI40429.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40429.Location = new Point(152, 40);
            labelI40429.Name = "labelI40429";
            labelI40429.Size = new Size(24, 32);
            labelI40429.TabIndex = 61;
            labelI40429.Text = "1";
            labelI40429.TextAlign = ContentAlignment.MiddleLeft;
            // BigCapGainLabel
            BigCapGainLabel.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            BigCapGainLabel.Location = new Point(184, 24);
            BigCapGainLabel.Name = "BigCapGainLabel";
            BigCapGainLabel.Size = new Size(64, 16);
            BigCapGainLabel.TabIndex = 56;
            BigCapGainLabel.Text = "10000 pF";
            BigCapGainLabel.TextAlign = ContentAlignment.MiddleLeft;
            // CalGainCap0_3
            CalGainCap0_3.BackColor = Color.Black;
            CalGainCap0_3.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            CalGainCap0_3.ForeColor = Color.Lime;
            CalGainCap0_3.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
            CalGainCap0_3.InteractionMode = NumericEditInteractionModes.NoEdit;
            CalGainCap0_3.Location = new Point(56, 112);
            CalGainCap0_3.Name = "CalGainCap0_3";
            CalGainCap0_3.Size = new Size(88, 22);
            CalGainCap0_3.TabIndex = 67;
            CalGainCap0_3.TextAlign = HorizontalAlignment.Center;
            // CalGainCap0_2
            CalGainCap0_2.BackColor = Color.Black;
            CalGainCap0_2.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            CalGainCap0_2.ForeColor = Color.Lime;
            CalGainCap0_2.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
            CalGainCap0_2.InteractionMode = NumericEditInteractionModes.NoEdit;
            CalGainCap0_2.Location = new Point(56, 87);
            CalGainCap0_2.Name = "CalGainCap0_2";
            CalGainCap0_2.Size = new Size(88, 22);
            CalGainCap0_2.TabIndex = 66;
            CalGainCap0_2.TextAlign = HorizontalAlignment.Center;
            // CalGainCap0_1
            CalGainCap0_1.BackColor = Color.Black;
            CalGainCap0_1.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            CalGainCap0_1.ForeColor = Color.Lime;
            CalGainCap0_1.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
            CalGainCap0_1.InteractionMode = NumericEditInteractionModes.NoEdit;
            CalGainCap0_1.Location = new Point(56, 63);
            CalGainCap0_1.Name = "CalGainCap0_1";
            CalGainCap0_1.Size = new Size(88, 22);
            CalGainCap0_1.TabIndex = 65;
            CalGainCap0_1.TextAlign = HorizontalAlignment.Center;
            // CalGainCap0_0
            CalGainCap0_0.BackColor = Color.Black;
            CalGainCap0_0.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            CalGainCap0_0.ForeColor = Color.Lime;
            CalGainCap0_0.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(4);
            CalGainCap0_0.InteractionMode = NumericEditInteractionModes.NoEdit;
            CalGainCap0_0.Location = new Point(56, 40);
            CalGainCap0_0.Name = "CalGainCap0_0";
            CalGainCap0_0.Size = new Size(88, 22);
            CalGainCap0_0.TabIndex = 64;
            CalGainCap0_0.TextAlign = HorizontalAlignment.Center;
            // CalibrateButton
            CalibrateButton.FlatStyle = FlatStyle.Popup;
            CalibrateButton.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            CalibrateButton.Location = new Point(9, 8);
            CalibrateButton.Name = "CalibrateButton";
            CalibrateButton.Size = new Size(96, 24);
            CalibrateButton.TabIndex = 51;
            CalibrateButton.Text = "Calibrate";
            CalibrateButton.Click += this.CalibrateButton_Click;
            // SmallCapGainLabel
            SmallCapGainLabel.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            SmallCapGainLabel.Location = new Point(80, 24);
            SmallCapGainLabel.Name = "SmallCapGainLabel";
            SmallCapGainLabel.Size = new Size(48, 16);
            SmallCapGainLabel.TabIndex = 9;
            SmallCapGainLabel.Text = "100 pF";
            SmallCapGainLabel.TextAlign = ContentAlignment.MiddleLeft;
            // labelI40422
            labelI40422.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40422.Location = new Point(40, 107);
            labelI40422.Name = "labelI40422";
            labelI40422.Size = new Size(16, 32);
            labelI40422.TabIndex = 39;
            labelI40422.Text = "4";
            labelI40422.TextAlign = ContentAlignment.MiddleLeft;
            // labelI40424
            labelI40424.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40424.Location = new Point(40, 60);
            labelI40424.Name = "labelI40424";
            labelI40424.Size = new Size(24, 32);
            labelI40424.TabIndex = 37;
            labelI40424.Text = "2";
            labelI40424.TextAlign = ContentAlignment.MiddleLeft;
            // labelI40425
            labelI40425.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40425.Location = new Point(40, 36);
            labelI40425.Name = "labelI40425";
            labelI40425.Size = new Size(24, 32);
            labelI40425.TabIndex = 36;
            labelI40425.Text = "1";
            labelI40425.TextAlign = ContentAlignment.MiddleLeft;
            // CalCurrentLED
            CalCurrentLED.LedStyle = LedStyle.Round3D;
            CalCurrentLED.Location = new Point(147, 35);
            CalCurrentLED.Name = "CalCurrentLED";
            CalCurrentLED.OffColor = Color.DarkGray;
            CalCurrentLED.Size = new Size(32, 32);
            CalCurrentLED.TabIndex = 8;
            // CalCurrentSwitch
            CalCurrentSwitch.Location = new Point(88, 25);
            CalCurrentSwitch.Name = "CalCurrentSwitch";
            CalCurrentSwitch.Size = new Size(57, 49);
            CalCurrentSwitch.SwitchStyle = SwitchStyle.PushButton3D;
            CalCurrentSwitch.TabIndex = 63;
            CalCurrentSwitch.StateChanged += this.CalCurrentSwitch_StateChanged;
            // panel5
            panel5.BackColor = SystemColors.Control;
            panel5.BorderStyle = BorderStyle.FixedSingle;
            panel5.Controls.Add(ClearCalibrationButton);
            panel5.Controls.Add(CalibrateButton);
            panel5.Controls.Add(CalibrationDefaultsButton);
            panel5.Controls.Add(groupBox23);
            panel5.Controls.Add(CalibrationSaveButton);
            panel5.Controls.Add(groupBox1112);
            panel5.Dock = DockStyle.Fill;
            panel5.Location = new Point(3, 3);
            panel5.Name = "panel5";
            panel5.Size = new Size(415, 262);
            panel5.TabIndex = 23;
            // ClearCalibrationButton
            ClearCalibrationButton.FlatStyle = FlatStyle.Popup;
            ClearCalibrationButton.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ClearCalibrationButton.Location = new Point(9, 34);
            ClearCalibrationButton.Name = "ClearCalibrationButton";
            ClearCalibrationButton.Size = new Size(96, 24);
            ClearCalibrationButton.TabIndex = 83;
            ClearCalibrationButton.Text = "Clear";
            ClearCalibrationButton.Click += this.ClearCalibrationButton_Click;
            // groupBox23
            groupBox23.Controls.Add(CalCurrentChannel);
            groupBox23.Controls.Add(labelI40417);
            groupBox23.Controls.Add(CalCurrentLED);
            groupBox23.Controls.Add(CalCurrentSwitch);
            groupBox23.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox23.Location = new Point(144, 22);
            groupBox23.Name = "groupBox23";
            groupBox23.Size = new Size(199, 81);
            groupBox23.TabIndex = 10;
            groupBox23.TabStop = false;
            groupBox23.Text = "Cal. Current (500 nA)";
            // CalCurrentChannel
            CalCurrentChannel.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            CalCurrentChannel.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            CalCurrentChannel.Location = new Point(6, 46);
            CalCurrentChannel.Name = "CalCurrentChannel";
            CalCurrentChannel.OutOfRangeMode = NumericOutOfRangeMode.Ignore;
            CalCurrentChannel.Range = new Range(1.0, 4.0);
            CalCurrentChannel.Size = new Size(72, 22);
            CalCurrentChannel.TabIndex = 65;
            CalCurrentChannel.TextAlign = HorizontalAlignment.Center;
            CalCurrentChannel.Value = 1.0;
            CalCurrentChannel.AfterChangeValue += this.CalCurrentChannel_AfterChangeValue;
            // labelI40417
            labelI40417.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40417.Location = new Point(6, 27);
            labelI40417.Name = "labelI40417";
            labelI40417.Size = new Size(56, 16);
            labelI40417.TabIndex = 64;
            labelI40417.Text = "Channel";
            // groupBox1112
            groupBox1112.Controls.Add(labelI40445);
            groupBox1112.Controls.Add(CalGainCap0_2);
            groupBox1112.Controls.Add(CalGainCap0_1);
            groupBox1112.Controls.Add(CalGainCap0_0);
            groupBox1112.Controls.Add(SmallCapGainLabel);
            groupBox1112.Controls.Add(labelI40422);
            groupBox1112.Controls.Add(labelI40424);
            groupBox1112.Controls.Add(labelI40425);
            groupBox1112.Controls.Add(CalGainCap1_3);
            groupBox1112.Controls.Add(CalGainCap1_2);
            groupBox1112.Controls.Add(CalGainCap1_1);
            groupBox1112.Controls.Add(CalGainCap1_0);
            groupBox1112.Controls.Add(labelI40426);
            groupBox1112.Controls.Add(labelI40427);
            groupBox1112.Controls.Add(labelI40428);
            groupBox1112.Controls.Add(labelI40429);
            groupBox1112.Controls.Add(BigCapGainLabel);
            groupBox1112.Controls.Add(CalGainCap0_3);
            groupBox1112.Controls.Add(Calibrated3LED);
            groupBox1112.Controls.Add(Calibrated2LED);
            groupBox1112.Controls.Add(Calibrated1LED);
            groupBox1112.Controls.Add(Calibrated0LED);
            groupBox1112.Controls.Add(label38);
            groupBox1112.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox1112.Location = new Point(9, 121);
            groupBox1112.Name = "groupBox1112";
            groupBox1112.Size = new Size(264, 157);
            groupBox1112.TabIndex = 9;
            groupBox1112.TabStop = false;
            groupBox1112.Text = "Gain Factors";
            // labelI40445
            labelI40445.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelI40445.Location = new Point(8, 24);
            labelI40445.Name = "labelI40445";
            labelI40445.Size = new Size(40, 16);
            labelI40445.TabIndex = 84;
            labelI40445.Text = "Valid";
            labelI40445.TextAlign = ContentAlignment.MiddleLeft;
            // Calibrated3LED
            Calibrated3LED.LedStyle = LedStyle.Round3D;
            Calibrated3LED.Location = new Point(11, 110);
            Calibrated3LED.Name = "Calibrated3LED";
            Calibrated3LED.OffColor = Color.DarkGray;
            Calibrated3LED.Size = new Size(24, 24);
            Calibrated3LED.TabIndex = 83;
            // Calibrated2LED
            Calibrated2LED.LedStyle = LedStyle.Round3D;
            Calibrated2LED.Location = new Point(10, 87);
            Calibrated2LED.Name = "Calibrated2LED";
            Calibrated2LED.OffColor = Color.DarkGray;
            Calibrated2LED.Size = new Size(24, 24);
            Calibrated2LED.TabIndex = 82;
            // Calibrated1LED
            Calibrated1LED.LedStyle = LedStyle.Round3D;
            Calibrated1LED.Location = new Point(10, 63);
            Calibrated1LED.Name = "Calibrated1LED";
            Calibrated1LED.OffColor = Color.DarkGray;
            Calibrated1LED.Size = new Size(24, 24);
            Calibrated1LED.TabIndex = 81;
            // Calibrated0LED
            Calibrated0LED.LedStyle = LedStyle.Round3D;
            Calibrated0LED.Location = new Point(11, 40);
            Calibrated0LED.Name = "Calibrated0LED";
            Calibrated0LED.OffColor = Color.DarkGray;
            Calibrated0LED.Size = new Size(24, 24);
            Calibrated0LED.TabIndex = 80;
            // label38
            label38.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label38.Location = new Point(40, 83);
            label38.Name = "label38";
            label38.Size = new Size(24, 32);
            label38.TabIndex = 85;
            label38.Text = "3";
            label38.TextAlign = ContentAlignment.MiddleLeft;
            // groupBox25
            groupBox25.Controls.Add(ZeroButton);
            groupBox25.Controls.Add(ClearZeroButton);
            groupBox25.Controls.Add(ZeroedLED);
            groupBox25.Font = new Font("Arial", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox25.Location = new Point(3, 426);
            groupBox25.Name = "groupBox25";
            groupBox25.Size = new Size(200, 49);
            groupBox25.TabIndex = 65;
            groupBox25.TabStop = false;
        }
    }
}
