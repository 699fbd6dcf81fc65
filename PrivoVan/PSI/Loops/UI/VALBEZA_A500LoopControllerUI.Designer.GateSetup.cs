/*
 * Sets layout, fonts and event handlers for the scaler readouts, the gate and scaler setup tab,
 * and the loop error panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Loops.UI
{
	public partial class VALBEZA_A500LoopControllerUI : VALBEZALoopUI
	{
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(VALBEZA_A500LoopControllerUI));
            this.ScalerData4Edit.TabIndex = 67;
            this.ScalerData4Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ScalerData2Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData2Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ScalerData2Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData2Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData2Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.ScalerData2Edit.Location = new System.Drawing.Point(883, 207);
            this.ScalerData2Edit.Name = "ScalerData2Edit";
            this.ScalerData2Edit.Size = new System.Drawing.Size(81, 22);
            this.ScalerData2Edit.TabIndex = 63;
            this.ScalerData2Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;


            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label31.Location = new System.Drawing.Point(811, 235);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(66, 16);
            this.label31.TabIndex = 66;
            this.label31.Text = "Channel 3";

            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label30.Location = new System.Drawing.Point(811, 207);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(66, 16);
            this.label30.TabIndex = 64;
            this.label30.Text = "Channel 2";

            this.ScalerData3Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData3Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ScalerData3Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData3Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData3Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.ScalerData3Edit.Location = new System.Drawing.Point(883, 235);
            this.ScalerData3Edit.Name = "ScalerData3Edit";
            this.ScalerData3Edit.Size = new System.Drawing.Size(81, 22);
            this.ScalerData3Edit.TabIndex = 65;
            this.ScalerData3Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;


            this.GateSetupTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.GateSetupTabPage.Controls.Add(this.groupBox13);
            this.GateSetupTabPage.Controls.Add(this.groupBox17);
            this.GateSetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.GateSetupTabPage.Name = "GateSetupTabPage";
            this.GateSetupTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.GateSetupTabPage.Size = new System.Drawing.Size(981, 502);
            this.GateSetupTabPage.TabIndex = 1;
            this.GateSetupTabPage.Text = "Setup";

            this.groupBox13.Controls.Add(this.groupBox24);
            this.groupBox13.Controls.Add(this.groupBox26);
            this.groupBox13.Controls.Add(this.groupBox27);
            this.groupBox13.Controls.Add(this.groupBox29);
            this.groupBox13.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox13.Location = new System.Drawing.Point(247, 15);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(214, 457);
            this.groupBox13.TabIndex = 63;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Scaler Configuration";

            this.groupBox24.Controls.Add(this.FallingEdgeRadioButton);
            this.groupBox24.Controls.Add(this.RisingEdgeRadioButton);
            this.groupBox24.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox24.Location = new System.Drawing.Point(17, 160);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(182, 64);
            this.groupBox24.TabIndex = 35;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Trigger Polarity";

            this.FallingEdgeRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("FallingEdgeRadioButton.Image")));
            this.FallingEdgeRadioButton.Location = new System.Drawing.Point(80, 16);
            this.FallingEdgeRadioButton.Name = "FallingEdgeRadioButton";
            this.FallingEdgeRadioButton.Size = new System.Drawing.Size(56, 40);
            this.FallingEdgeRadioButton.TabIndex = 41;
            this.FallingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.FallingEdgeRadioButton_CheckedChanged);

            this.RisingEdgeRadioButton.Checked = true;
            this.RisingEdgeRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("RisingEdgeRadioButton.Image")));
            this.RisingEdgeRadioButton.Location = new System.Drawing.Point(8, 16);
            this.RisingEdgeRadioButton.Name = "RisingEdgeRadioButton";
            this.RisingEdgeRadioButton.Size = new System.Drawing.Size(56, 40);
            this.RisingEdgeRadioButton.TabIndex = 40;
            this.RisingEdgeRadioButton.TabStop = true;
            this.RisingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.RisingEdgeRadioButton_CheckedChanged);

            this.groupBox26.Controls.Add(this.TriggerSourceCombo);
            this.groupBox26.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox26.Location = new System.Drawing.Point(17, 104);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(182, 56);
            this.groupBox26.TabIndex = 33;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "Source";

            this.TriggerSourceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TriggerSourceCombo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TriggerSourceCombo.Items.AddRange(new object[] {
            "Internal",
            "External Start",
            "External Start-Stop"});
            this.TriggerSourceCombo.Location = new System.Drawing.Point(8, 24);
            this.TriggerSourceCombo.Name = "TriggerSourceCombo";
            this.TriggerSourceCombo.Size = new System.Drawing.Size(136, 24);
            this.TriggerSourceCombo.TabIndex = 39;
            this.TriggerSourceCombo.SelectedIndexChanged += new System.EventHandler(this.TriggerSourceCombo_SelectedIndexChanged);

            this.groupBox27.Controls.Add(this.TriggerPointsInfiniteButton);
            this.groupBox27.Controls.Add(this.TriggerPointsInput);
            this.groupBox27.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox27.Location = new System.Drawing.Point(17, 230);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(182, 56);
            this.groupBox27.TabIndex = 34;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "Trigger Points";

            this.TriggerPointsInfiniteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.TriggerPointsInfiniteButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TriggerPointsInfiniteButton.Location = new System.Drawing.Point(110, 23);
            this.TriggerPointsInfiniteButton.Name = "TriggerPointsInfiniteButton";
            this.TriggerPointsInfiniteButton.Size = new System.Drawing.Size(40, 24);
            this.TriggerPointsInfiniteButton.TabIndex = 43;
            this.TriggerPointsInfiniteButton.Text = "INF";
            this.TriggerPointsInfiniteButton.Click += new System.EventHandler(this.TriggerPointsInfiniteButton_Click);

            this.TriggerPointsInput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TriggerPointsInput.Location = new System.Drawing.Point(8, 24);
            this.TriggerPointsInput.Name = "TriggerPointsInput";
            this.TriggerPointsInput.Size = new System.Drawing.Size(96, 22);
            this.TriggerPointsInput.TabIndex = 42;
            this.TriggerPointsInput.Text = "0";
            this.TriggerPointsInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TriggerPointsInput.Value = ((uint)(0u));
            this.TriggerPointsInput.UserChangeEvent += new PrivoVan.Screen_Controls.InfiniteUINT32Input.UserChange(this.TriggerPointsInput_UserChangeEvent);

            this.groupBox29.Controls.Add(this.label47);
            this.groupBox29.Controls.Add(this.IntegrationPeriodCombo);
            this.groupBox29.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox29.Location = new System.Drawing.Point(17, 34);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(182, 64);
            this.groupBox29.TabIndex = 12;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Integration Period";

            this.label47.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label47.Location = new System.Drawing.Point(136, 32);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(16, 20);
            this.label47.TabIndex = 21;
            this.label47.Text = "s";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.IntegrationPeriodCombo.Items.AddRange(new object[] {
            "1.000E-004",
            "1.000E-003",
            "1.000E-002",
            "1.000E-001",
            "1.000",
            "10.000",
            "100.000"});
            this.IntegrationPeriodCombo.Location = new System.Drawing.Point(8, 24);
            this.IntegrationPeriodCombo.Name = "IntegrationPeriodCombo";
            this.IntegrationPeriodCombo.Size = new System.Drawing.Size(128, 26);
            this.IntegrationPeriodCombo.TabIndex = 28;
            this.IntegrationPeriodCombo.UserChangeEvent += new PrivoVan.Screen_Controls.valbezaCombo.UserChange(this.IntegrationPeriodCombo_UserChangeEvent);

            this.groupBox17.Controls.Add(this.groupBox3);
            this.groupBox17.Controls.Add(this.groupBox4);
            this.groupBox17.Controls.Add(this.groupBox12);
            this.groupBox17.Controls.Add(this.groupBox7);
            this.groupBox17.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox17.Location = new System.Drawing.Point(15, 15);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(226, 457);
            this.groupBox17.TabIndex = 62;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Gate Configuration";

            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.Gate1TriggerLED);
            this.groupBox3.Controls.Add(this.GCFiber5Radio_1);
            this.groupBox3.Controls.Add(this.GCFiber4Radio_1);
            this.groupBox3.Controls.Add(this.GCFiber3Radio_1);
            this.groupBox3.Controls.Add(this.GCFiber2Radio_1);
            this.groupBox3.Controls.Add(this.GCFiber1Radio_1);
            this.groupBox3.Controls.Add(this.GCCounterRadio_1);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(11, 34);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(99, 182);
            this.groupBox3.TabIndex = 56;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Gate In A";

            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label21.Location = new System.Drawing.Point(11, 156);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(46, 15);
            this.label21.TabIndex = 57;
            this.label21.Text = "Trigger";

            this.Gate1TriggerLED.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Gate1TriggerLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.Gate1TriggerLED.Location = new System.Drawing.Point(55, 152);
            this.Gate1TriggerLED.Name = "Gate1TriggerLED";
            this.Gate1TriggerLED.Size = new System.Drawing.Size(27, 26);
            this.Gate1TriggerLED.TabIndex = 57;

            this.GCFiber5Radio_1.AutoSize = true;
            this.GCFiber5Radio_1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber5Radio_1.Location = new System.Drawing.Point(22, 127);
            this.GCFiber5Radio_1.Name = "GCFiber5Radio_1";
            this.GCFiber5Radio_1.Size = new System.Drawing.Size(64, 19);
            this.GCFiber5Radio_1.TabIndex = 61;
            this.GCFiber5Radio_1.Text = "Fiber 5";
            this.GCFiber5Radio_1.UseVisualStyleBackColor = true;
            this.GCFiber5Radio_1.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber4Radio_1.AutoSize = true;
            this.GCFiber4Radio_1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber4Radio_1.Location = new System.Drawing.Point(22, 106);
            this.GCFiber4Radio_1.Name = "GCFiber4Radio_1";
            this.GCFiber4Radio_1.Size = new System.Drawing.Size(64, 19);
            this.GCFiber4Radio_1.TabIndex = 60;
            this.GCFiber4Radio_1.Text = "Fiber 4";
            this.GCFiber4Radio_1.UseVisualStyleBackColor = true;
            this.GCFiber4Radio_1.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber3Radio_1.AutoSize = true;
            this.GCFiber3Radio_1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber3Radio_1.Location = new System.Drawing.Point(22, 84);
            this.GCFiber3Radio_1.Name = "GCFiber3Radio_1";
            this.GCFiber3Radio_1.Size = new System.Drawing.Size(64, 19);
            this.GCFiber3Radio_1.TabIndex = 59;
            this.GCFiber3Radio_1.Text = "Fiber 3";
            this.GCFiber3Radio_1.UseVisualStyleBackColor = true;
            this.GCFiber3Radio_1.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber2Radio_1.AutoSize = true;
            this.GCFiber2Radio_1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber2Radio_1.Location = new System.Drawing.Point(22, 63);
            this.GCFiber2Radio_1.Name = "GCFiber2Radio_1";
            this.GCFiber2Radio_1.Size = new System.Drawing.Size(64, 19);
            this.GCFiber2Radio_1.TabIndex = 59;
            this.GCFiber2Radio_1.Text = "Fiber 2";
            this.GCFiber2Radio_1.UseVisualStyleBackColor = true;
            this.GCFiber2Radio_1.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber1Radio_1.AutoSize = true;
            this.GCFiber1Radio_1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber1Radio_1.Location = new System.Drawing.Point(22, 42);
            this.GCFiber1Radio_1.Name = "GCFiber1Radio_1";
            this.GCFiber1Radio_1.Size = new System.Drawing.Size(64, 19);
            this.GCFiber1Radio_1.TabIndex = 58;
            this.GCFiber1Radio_1.Text = "Fiber 1";
            this.GCFiber1Radio_1.UseVisualStyleBackColor = true;
            this.GCFiber1Radio_1.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCCounterRadio_1.AutoSize = true;
            this.GCCounterRadio_1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCCounterRadio_1.Location = new System.Drawing.Point(22, 21);
            this.GCCounterRadio_1.Name = "GCCounterRadio_1";
            this.GCCounterRadio_1.Size = new System.Drawing.Size(70, 19);
            this.GCCounterRadio_1.TabIndex = 57;
            this.GCCounterRadio_1.Text = "Counter";
            this.GCCounterRadio_1.UseVisualStyleBackColor = true;
            this.GCCounterRadio_1.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.Gate2TriggerLED);
            this.groupBox4.Controls.Add(this.GCFiber5Radio_2);
            this.groupBox4.Controls.Add(this.GCFiber4Radio_2);
            this.groupBox4.Controls.Add(this.GCFiber3Radio_2);
            this.groupBox4.Controls.Add(this.GCFiber2Radio_2);
            this.groupBox4.Controls.Add(this.GCFiber1Radio_2);
            this.groupBox4.Controls.Add(this.GCCounterRadio_2);
            this.groupBox4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(116, 34);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(99, 182);
            this.groupBox4.TabIndex = 57;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Gate In B";

            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label22.Location = new System.Drawing.Point(11, 156);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(46, 15);
            this.label22.TabIndex = 57;
            this.label22.Text = "Trigger";

            this.Gate2TriggerLED.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Gate2TriggerLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.Gate2TriggerLED.Location = new System.Drawing.Point(55, 152);
            this.Gate2TriggerLED.Name = "Gate2TriggerLED";
            this.Gate2TriggerLED.Size = new System.Drawing.Size(27, 26);
            this.Gate2TriggerLED.TabIndex = 57;

            this.GCFiber5Radio_2.AutoSize = true;
            this.GCFiber5Radio_2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber5Radio_2.Location = new System.Drawing.Point(22, 127);
            this.GCFiber5Radio_2.Name = "GCFiber5Radio_2";
            this.GCFiber5Radio_2.Size = new System.Drawing.Size(64, 19);
            this.GCFiber5Radio_2.TabIndex = 61;
            this.GCFiber5Radio_2.Text = "Fiber 5";
            this.GCFiber5Radio_2.UseVisualStyleBackColor = true;
            this.GCFiber5Radio_2.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber4Radio_2.AutoSize = true;
            this.GCFiber4Radio_2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber4Radio_2.Location = new System.Drawing.Point(22, 106);
            this.GCFiber4Radio_2.Name = "GCFiber4Radio_2";
            this.GCFiber4Radio_2.Size = new System.Drawing.Size(64, 19);
            this.GCFiber4Radio_2.TabIndex = 60;
            this.GCFiber4Radio_2.Text = "Fiber 4";
            this.GCFiber4Radio_2.UseVisualStyleBackColor = true;
            this.GCFiber4Radio_2.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber3Radio_2.AutoSize = true;
            this.GCFiber3Radio_2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber3Radio_2.Location = new System.Drawing.Point(22, 84);
            this.GCFiber3Radio_2.Name = "GCFiber3Radio_2";
            this.GCFiber3Radio_2.Size = new System.Drawing.Size(64, 19);
            this.GCFiber3Radio_2.TabIndex = 59;
            this.GCFiber3Radio_2.Text = "Fiber 3";
            this.GCFiber3Radio_2.UseVisualStyleBackColor = true;
            this.GCFiber3Radio_2.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber2Radio_2.AutoSize = true;
            this.GCFiber2Radio_2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber2Radio_2.Location = new System.Drawing.Point(22, 63);
            this.GCFiber2Radio_2.Name = "GCFiber2Radio_2";
            this.GCFiber2Radio_2.Size = new System.Drawing.Size(64, 19);
            this.GCFiber2Radio_2.TabIndex = 59;
            this.GCFiber2Radio_2.Text = "Fiber 2";
            this.GCFiber2Radio_2.UseVisualStyleBackColor = true;
            this.GCFiber2Radio_2.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber1Radio_2.AutoSize = true;
            this.GCFiber1Radio_2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber1Radio_2.Location = new System.Drawing.Point(22, 42);
            this.GCFiber1Radio_2.Name = "GCFiber1Radio_2";
            this.GCFiber1Radio_2.Size = new System.Drawing.Size(64, 19);
            this.GCFiber1Radio_2.TabIndex = 58;
            this.GCFiber1Radio_2.Text = "Fiber 1";
            this.GCFiber1Radio_2.UseVisualStyleBackColor = true;
            this.GCFiber1Radio_2.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCCounterRadio_2.AutoSize = true;
            this.GCCounterRadio_2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCCounterRadio_2.Location = new System.Drawing.Point(22, 21);
            this.GCCounterRadio_2.Name = "GCCounterRadio_2";
            this.GCCounterRadio_2.Size = new System.Drawing.Size(70, 19);
            this.GCCounterRadio_2.TabIndex = 57;
            this.GCCounterRadio_2.Text = "Counter";
            this.GCCounterRadio_2.UseVisualStyleBackColor = true;
            this.GCCounterRadio_2.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.groupBox12.Controls.Add(this.label28);
            this.groupBox12.Controls.Add(this.Gate4TriggerLED);
            this.groupBox12.Controls.Add(this.GCFiber5Radio_4);
            this.groupBox12.Controls.Add(this.GCFiber4Radio_4);
            this.groupBox12.Controls.Add(this.GCFiber3Radio_4);
            this.groupBox12.Controls.Add(this.GCFiber2Radio_4);
            this.groupBox12.Controls.Add(this.GCFiber1Radio_4);
            this.groupBox12.Controls.Add(this.GCCounterRadio_4);
            this.groupBox12.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox12.Location = new System.Drawing.Point(116, 222);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(99, 182);
            this.groupBox12.TabIndex = 59;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Gate In D";

            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label28.Location = new System.Drawing.Point(11, 156);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(46, 15);
            this.label28.TabIndex = 57;
            this.label28.Text = "Trigger";

            this.Gate4TriggerLED.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Gate4TriggerLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.Gate4TriggerLED.Location = new System.Drawing.Point(55, 152);
            this.Gate4TriggerLED.Name = "Gate4TriggerLED";
            this.Gate4TriggerLED.Size = new System.Drawing.Size(27, 26);
            this.Gate4TriggerLED.TabIndex = 57;

            this.GCFiber5Radio_4.AutoSize = true;
            this.GCFiber5Radio_4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber5Radio_4.Location = new System.Drawing.Point(22, 127);
            this.GCFiber5Radio_4.Name = "GCFiber5Radio_4";
            this.GCFiber5Radio_4.Size = new System.Drawing.Size(64, 19);
            this.GCFiber5Radio_4.TabIndex = 61;
            this.GCFiber5Radio_4.Text = "Fiber 5";
            this.GCFiber5Radio_4.UseVisualStyleBackColor = true;
            this.GCFiber5Radio_4.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber4Radio_4.AutoSize = true;
            this.GCFiber4Radio_4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber4Radio_4.Location = new System.Drawing.Point(22, 106);
            this.GCFiber4Radio_4.Name = "GCFiber4Radio_4";
            this.GCFiber4Radio_4.Size = new System.Drawing.Size(64, 19);
            this.GCFiber4Radio_4.TabIndex = 60;
            this.GCFiber4Radio_4.Text = "Fiber 4";
            this.GCFiber4Radio_4.UseVisualStyleBackColor = true;
            this.GCFiber4Radio_4.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber3Radio_4.AutoSize = true;
            this.GCFiber3Radio_4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber3Radio_4.Location = new System.Drawing.Point(22, 84);
            this.GCFiber3Radio_4.Name = "GCFiber3Radio_4";
            this.GCFiber3Radio_4.Size = new System.Drawing.Size(64, 19);
            this.GCFiber3Radio_4.TabIndex = 59;
            this.GCFiber3Radio_4.Text = "Fiber 3";
            this.GCFiber3Radio_4.UseVisualStyleBackColor = true;
            this.GCFiber3Radio_4.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber2Radio_4.AutoSize = true;
            this.GCFiber2Radio_4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber2Radio_4.Location = new System.Drawing.Point(22, 63);
            this.GCFiber2Radio_4.Name = "GCFiber2Radio_4";
            this.GCFiber2Radio_4.Size = new System.Drawing.Size(64, 19);
            this.GCFiber2Radio_4.TabIndex = 59;
            this.GCFiber2Radio_4.Text = "Fiber 2";
            this.GCFiber2Radio_4.UseVisualStyleBackColor = true;
            this.GCFiber2Radio_4.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber1Radio_4.AutoSize = true;
            this.GCFiber1Radio_4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber1Radio_4.Location = new System.Drawing.Point(22, 42);
            this.GCFiber1Radio_4.Name = "GCFiber1Radio_4";
            this.GCFiber1Radio_4.Size = new System.Drawing.Size(64, 19);
            this.GCFiber1Radio_4.TabIndex = 58;
            this.GCFiber1Radio_4.Text = "Fiber 1";
            this.GCFiber1Radio_4.UseVisualStyleBackColor = true;
            this.GCFiber1Radio_4.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCCounterRadio_4.AutoSize = true;
            this.GCCounterRadio_4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCCounterRadio_4.Location = new System.Drawing.Point(22, 21);
            this.GCCounterRadio_4.Name = "GCCounterRadio_4";
            this.GCCounterRadio_4.Size = new System.Drawing.Size(70, 19);
            this.GCCounterRadio_4.TabIndex = 57;
            this.GCCounterRadio_4.Text = "Counter";
            this.GCCounterRadio_4.UseVisualStyleBackColor = true;
            this.GCCounterRadio_4.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.groupBox7.Controls.Add(this.label27);
            this.groupBox7.Controls.Add(this.Gate3TriggerLED);
            this.groupBox7.Controls.Add(this.GCFiber5Radio_3);
            this.groupBox7.Controls.Add(this.GCFiber4Radio_3);
            this.groupBox7.Controls.Add(this.GCFiber3Radio_3);
            this.groupBox7.Controls.Add(this.GCFiber2Radio_3);
            this.groupBox7.Controls.Add(this.GCFiber1Radio_3);
            this.groupBox7.Controls.Add(this.GCCounterRadio_3);
            this.groupBox7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(11, 222);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(99, 182);
            this.groupBox7.TabIndex = 58;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Gate In C";

            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label27.Location = new System.Drawing.Point(11, 156);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(46, 15);
            this.label27.TabIndex = 57;
            this.label27.Text = "Trigger";

            this.Gate3TriggerLED.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Gate3TriggerLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.Gate3TriggerLED.Location = new System.Drawing.Point(55, 152);
            this.Gate3TriggerLED.Name = "Gate3TriggerLED";
            this.Gate3TriggerLED.Size = new System.Drawing.Size(27, 26);
            this.Gate3TriggerLED.TabIndex = 57;

            this.GCFiber5Radio_3.AutoSize = true;
            this.GCFiber5Radio_3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber5Radio_3.Location = new System.Drawing.Point(22, 127);
            this.GCFiber5Radio_3.Name = "GCFiber5Radio_3";
            this.GCFiber5Radio_3.Size = new System.Drawing.Size(64, 19);
            this.GCFiber5Radio_3.TabIndex = 61;
            this.GCFiber5Radio_3.Text = "Fiber 5";
            this.GCFiber5Radio_3.UseVisualStyleBackColor = true;
            this.GCFiber5Radio_3.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber4Radio_3.AutoSize = true;
            this.GCFiber4Radio_3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber4Radio_3.Location = new System.Drawing.Point(22, 106);
            this.GCFiber4Radio_3.Name = "GCFiber4Radio_3";
            this.GCFiber4Radio_3.Size = new System.Drawing.Size(64, 19);
            this.GCFiber4Radio_3.TabIndex = 60;
            this.GCFiber4Radio_3.Text = "Fiber 4";
            this.GCFiber4Radio_3.UseVisualStyleBackColor = true;
            this.GCFiber4Radio_3.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber3Radio_3.AutoSize = true;
            this.GCFiber3Radio_3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber3Radio_3.Location = new System.Drawing.Point(22, 84);
            this.GCFiber3Radio_3.Name = "GCFiber3Radio_3";
            this.GCFiber3Radio_3.Size = new System.Drawing.Size(64, 19);
            this.GCFiber3Radio_3.TabIndex = 59;
            this.GCFiber3Radio_3.Text = "Fiber 3";
            this.GCFiber3Radio_3.UseVisualStyleBackColor = true;
            this.GCFiber3Radio_3.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber2Radio_3.AutoSize = true;
            this.GCFiber2Radio_3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber2Radio_3.Location = new System.Drawing.Point(22, 63);
            this.GCFiber2Radio_3.Name = "GCFiber2Radio_3";
            this.GCFiber2Radio_3.Size = new System.Drawing.Size(64, 19);
            this.GCFiber2Radio_3.TabIndex = 59;
            this.GCFiber2Radio_3.Text = "Fiber 2";
            this.GCFiber2Radio_3.UseVisualStyleBackColor = true;
            this.GCFiber2Radio_3.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCFiber1Radio_3.AutoSize = true;
            this.GCFiber1Radio_3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCFiber1Radio_3.Location = new System.Drawing.Point(22, 42);
            this.GCFiber1Radio_3.Name = "GCFiber1Radio_3";
            this.GCFiber1Radio_3.Size = new System.Drawing.Size(64, 19);
            this.GCFiber1Radio_3.TabIndex = 58;
            this.GCFiber1Radio_3.Text = "Fiber 1";
            this.GCFiber1Radio_3.UseVisualStyleBackColor = true;
            this.GCFiber1Radio_3.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.GCCounterRadio_3.AutoSize = true;
            this.GCCounterRadio_3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GCCounterRadio_3.Location = new System.Drawing.Point(22, 21);
            this.GCCounterRadio_3.Name = "GCCounterRadio_3";
            this.GCCounterRadio_3.Size = new System.Drawing.Size(70, 19);
            this.GCCounterRadio_3.TabIndex = 57;
            this.GCCounterRadio_3.Text = "Counter";
            this.GCCounterRadio_3.UseVisualStyleBackColor = true;
            this.GCCounterRadio_3.CheckedChanged += new System.EventHandler(this.GCCounter_ConfigChanged);

            this.groupBox18.Controls.Add(this.RunCounters);
            this.groupBox18.Controls.Add(this.ResetErrors);
            this.groupBox18.Controls.Add(this.label66);
            this.groupBox18.Controls.Add(this.ErrorLoop9);
            this.groupBox18.Controls.Add(this.ErrorLoop8);
            this.groupBox18.Controls.Add(this.ErrorLoop7);
            this.groupBox18.Controls.Add(this.ErrorLoop6);
            this.groupBox18.Controls.Add(this.ErrorLoop5);
            this.groupBox18.Controls.Add(this.ErrorLoop4);
            this.groupBox18.Controls.Add(this.ErrorLoop3);
            this.groupBox18.Controls.Add(this.ErrorLoop2);
            this.groupBox18.Controls.Add(this.ErrorLoop1);
            this.groupBox18.Controls.Add(this.Loop1Errors);
            this.groupBox18.Controls.Add(this.label68);
            this.groupBox18.Controls.Add(this.ErrorLoop0);
            this.groupBox18.Controls.Add(this.Loop8Messages);
            this.groupBox18.Controls.Add(this.Loop2Messages);
            this.groupBox18.Controls.Add(this.label48);
            this.groupBox18.Controls.Add(this.label49);
            this.groupBox18.Controls.Add(this.label50);
            this.groupBox18.Controls.Add(this.Loop5Errors);
            this.groupBox18.Controls.Add(this.label51);
            this.groupBox18.Controls.Add(this.Loop6Messages);
            this.groupBox18.Controls.Add(this.label52);
            this.groupBox18.Controls.Add(this.Loop4Errors);
            this.groupBox18.Controls.Add(this.label53);
            this.groupBox18.Controls.Add(this.Loop7Messages);
            this.groupBox18.Controls.Add(this.label54);
            this.groupBox18.Controls.Add(this.Loop3Errors);
            this.groupBox18.Controls.Add(this.label55);
            this.groupBox18.Controls.Add(this.Loop2Errors);
            this.groupBox18.Controls.Add(this.label56);
            this.groupBox18.Controls.Add(this.Loop9Messages);
            this.groupBox18.Controls.Add(this.label57);
            this.groupBox18.Controls.Add(this.Loop10Errors);
            this.groupBox18.Controls.Add(this.Loop10Messages);
            this.groupBox18.Controls.Add(this.Loop9Errors);
            this.groupBox18.Controls.Add(this.Loop5Messages);
            this.groupBox18.Controls.Add(this.Loop1Messages);
            this.groupBox18.Controls.Add(this.Loop6Errors);
            this.groupBox18.Controls.Add(this.Loop8Errors);
            this.groupBox18.Controls.Add(this.Loop4Messages);
            this.groupBox18.Controls.Add(this.Loop3Messages);
            this.groupBox18.Controls.Add(this.Loop7Errors);
            this.groupBox18.Controls.Add(this.label58);
            this.groupBox18.Controls.Add(this.label59);
            this.groupBox18.Controls.Add(this.label60);
            this.groupBox18.Controls.Add(this.label62);
            this.groupBox18.Location = new System.Drawing.Point(197, 352);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(787, 173);
            this.groupBox18.TabIndex = 110;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Loops";

            this.RunCounters.AutoSize = true;
            this.RunCounters.Location = new System.Drawing.Point(502, 29);
            this.RunCounters.Name = "RunCounters";
            this.RunCounters.Size = new System.Drawing.Size(50, 17);
            this.RunCounters.TabIndex = 123;
            this.RunCounters.Text = "RUN";
            this.RunCounters.UseVisualStyleBackColor = true;
            this.RunCounters.CheckedChanged += new System.EventHandler(this.RunCounters_CheckedChanged);

            this.ResetErrors.Location = new System.Drawing.Point(364, 144);
            this.ResetErrors.Name = "ResetErrors";
            this.ResetErrors.Size = new System.Drawing.Size(75, 23);
            this.ResetErrors.TabIndex = 122;
            this.ResetErrors.Text = "Reset";
            this.ResetErrors.UseVisualStyleBackColor = true;
            this.ResetErrors.Click += new System.EventHandler(this.ResetErrors_Click);

            this.label66.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label66.Location = new System.Drawing.Point(14, 147);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(443, 23);
            this.label66.TabIndex = 121;
            this.label66.Text = "0=None   1=Timeout   2=Echo   3=Checksum   4=BOM   5=Unknown";
            this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.ErrorLoop9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop9.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop9.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop9.Location = new System.Drawing.Point(428, 113);
            this.ErrorLoop9.Name = "ErrorLoop9";
            this.ErrorLoop9.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop9.TabIndex = 120;
            this.ErrorLoop9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.ErrorLoop8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop8.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop8.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop8.Location = new System.Drawing.Point(428, 92);
            this.ErrorLoop8.Name = "ErrorLoop8";
            this.ErrorLoop8.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop8.TabIndex = 119;
            this.ErrorLoop8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.ErrorLoop7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop7.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop7.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop7.Location = new System.Drawing.Point(428, 71);
            this.ErrorLoop7.Name = "ErrorLoop7";
            this.ErrorLoop7.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop7.TabIndex = 118;
            this.ErrorLoop7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.ErrorLoop6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop6.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop6.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop6.Location = new System.Drawing.Point(428, 50);
            this.ErrorLoop6.Name = "ErrorLoop6";
            this.ErrorLoop6.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop6.TabIndex = 117;
            this.ErrorLoop6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.ErrorLoop5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop5.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop5.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop5.Location = new System.Drawing.Point(428, 30);
            this.ErrorLoop5.Name = "ErrorLoop5";
            this.ErrorLoop5.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop5.TabIndex = 116;
            this.ErrorLoop5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.ErrorLoop4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop4.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop4.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop4.Location = new System.Drawing.Point(194, 113);
            this.ErrorLoop4.Name = "ErrorLoop4";
            this.ErrorLoop4.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop4.TabIndex = 115;
            this.ErrorLoop4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.ErrorLoop3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop3.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop3.Location = new System.Drawing.Point(194, 92);
            this.ErrorLoop3.Name = "ErrorLoop3";
            this.ErrorLoop3.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop3.TabIndex = 114;
            this.ErrorLoop3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.ErrorLoop2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop2.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop2.Location = new System.Drawing.Point(194, 71);
            this.ErrorLoop2.Name = "ErrorLoop2";
            this.ErrorLoop2.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop2.TabIndex = 113;
            this.ErrorLoop2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.ErrorLoop1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop1.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop1.Location = new System.Drawing.Point(194, 50);
            this.ErrorLoop1.Name = "ErrorLoop1";
            this.ErrorLoop1.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop1.TabIndex = 112;
            this.ErrorLoop1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.Loop1Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Loop1Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop1Errors.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.Loop1Errors.Location = new System.Drawing.Point(114, 30);
            this.Loop1Errors.Name = "Loop1Errors";
            this.Loop1Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop1Errors.TabIndex = 77;
            this.Loop1Errors.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.label68.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label68.Location = new System.Drawing.Point(176, 7);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(47, 23);
            this.label68.TabIndex = 111;
            this.label68.Text = "Last";
            this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.ErrorLoop0.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ErrorLoop0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ErrorLoop0.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.ErrorLoop0.Location = new System.Drawing.Point(194, 30);
            this.ErrorLoop0.Name = "ErrorLoop0";
            this.ErrorLoop0.Size = new System.Drawing.Size(29, 20);
            this.ErrorLoop0.TabIndex = 108;
            this.ErrorLoop0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.Loop8Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Loop8Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop8Messages.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.Loop8Messages.Location = new System.Drawing.Point(272, 72);
            this.Loop8Messages.Name = "Loop8Messages";
            this.Loop8Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop8Messages.TabIndex = 84;
            this.Loop8Messages.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.Loop2Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Loop2Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop2Messages.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.Loop2Messages.Location = new System.Drawing.Point(35, 51);
            this.Loop2Messages.Name = "Loop2Messages";
            this.Loop2Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop2Messages.TabIndex = 73;
            this.Loop2Messages.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.label48.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label48.Location = new System.Drawing.Point(246, 110);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(20, 23);
            this.label48.TabIndex = 101;
            this.label48.Text = "10";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.label49.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label49.Location = new System.Drawing.Point(246, 92);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(20, 23);
            this.label49.TabIndex = 100;
            this.label49.Text = "9";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.label50.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label50.Location = new System.Drawing.Point(246, 74);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(20, 23);
            this.label50.TabIndex = 99;
            this.label50.Text = "8";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.Loop5Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Loop5Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop5Errors.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.Loop5Errors.Location = new System.Drawing.Point(114, 113);
            this.Loop5Errors.Name = "Loop5Errors";
            this.Loop5Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop5Errors.TabIndex = 81;
            this.Loop5Errors.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.label51.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label51.Location = new System.Drawing.Point(246, 53);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(20, 23);
            this.label51.TabIndex = 98;
            this.label51.Text = "7";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.Loop6Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Loop6Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop6Messages.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.Loop6Messages.Location = new System.Drawing.Point(272, 30);
            this.Loop6Messages.Name = "Loop6Messages";
            this.Loop6Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop6Messages.TabIndex = 82;
            this.Loop6Messages.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.label52.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label52.Location = new System.Drawing.Point(246, 31);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(20, 23);
            this.label52.TabIndex = 97;
            this.label52.Text = "6";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.Loop4Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Loop4Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop4Errors.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.Loop4Errors.Location = new System.Drawing.Point(114, 92);
            this.Loop4Errors.Name = "Loop4Errors";
            this.Loop4Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop4Errors.TabIndex = 80;
            this.Loop4Errors.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.label53.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label53.Location = new System.Drawing.Point(8, 112);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(20, 23);
            this.label53.TabIndex = 96;
            this.label53.Text = "5";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.Loop7Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Loop7Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop7Messages.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.Loop7Messages.Location = new System.Drawing.Point(272, 51);
            this.Loop7Messages.Name = "Loop7Messages";
            this.Loop7Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop7Messages.TabIndex = 83;
            this.Loop7Messages.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.label54.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label54.Location = new System.Drawing.Point(8, 93);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(20, 23);
            this.label54.TabIndex = 95;
            this.label54.Text = "4";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.Loop3Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Loop3Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop3Errors.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)(2));
            this.Loop3Errors.Location = new System.Drawing.Point(114, 71);
            this.Loop3Errors.Name = "Loop3Errors";
            this.Loop3Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop3Errors.TabIndex = 79;
            this.Loop3Errors.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.label55.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label55.Location = new System.Drawing.Point(8, 71);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(20, 23);
            this.label55.TabIndex = 94;
            this.label55.Text = "3";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.Loop2Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        }
    }
}
