/*
 * Sets layout, fonts, value ranges and event handlers for the board's configuration, trigger,
 * data, bias and calibration controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.ComponentModel;
using System.Drawing;

using PrivoVan.Screen_Controls;



namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>
    /// This is the user interface class for the VALBEZA_I400_Board.  
    /// It inherits VALBEZA_IBoardUI.
    /// </summary>
    public partial class VALBEZA_I400BoardUI : VALBEZA_IBoardUI    
    {
        /// <summary>
        /// Only assigns properties to existing controls, so each control must already be
        /// constructed before this runs.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALBEZA_I400BoardUI));
            this.Time1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.Time1.Location = new System.Drawing.Point(64, 165);
            this.Time1.Name = "Time1";
            this.Time1.Size = new System.Drawing.Size(128, 26);
            this.Time1.TabIndex = 23;
            this.Time1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelI40052
            // 
            this.labelI40052.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40052.Location = new System.Drawing.Point(9, 165);
            this.labelI40052.Name = "labelI40052";
            this.labelI40052.Size = new System.Drawing.Size(48, 25);
            this.labelI40052.TabIndex = 28;
            this.labelI40052.Text = "T (s)";
            this.labelI40052.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DisplayChannel1CheckBox
            // 
            this.DisplayChannel1CheckBox.AccessibleDescription = "0";
            this.DisplayChannel1CheckBox.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.DisplayChannel1CheckBox.Checked = true;
            this.DisplayChannel1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel1CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayChannel1CheckBox.ForeColor = System.Drawing.Color.Black;
            this.DisplayChannel1CheckBox.Location = new System.Drawing.Point(14, 52);
            this.DisplayChannel1CheckBox.Name = "DisplayChannel1CheckBox";
            this.DisplayChannel1CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel1CheckBox.TabIndex = 15;
            this.DisplayChannel1CheckBox.Text = "1";
            this.DisplayChannel1CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel1CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // DisplayChannel2CheckBox
            // 
            this.DisplayChannel2CheckBox.AccessibleDescription = "1";
            this.DisplayChannel2CheckBox.BackColor = System.Drawing.Color.Red;
            this.DisplayChannel2CheckBox.Checked = true;
            this.DisplayChannel2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel2CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayChannel2CheckBox.ForeColor = System.Drawing.Color.Black;
            this.DisplayChannel2CheckBox.Location = new System.Drawing.Point(14, 78);
            this.DisplayChannel2CheckBox.Name = "DisplayChannel2CheckBox";
            this.DisplayChannel2CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel2CheckBox.TabIndex = 16;
            this.DisplayChannel2CheckBox.Text = "2";
            this.DisplayChannel2CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel2CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // DisplayChannel3CheckBox
            // 
            this.DisplayChannel3CheckBox.AccessibleDescription = "2";
            this.DisplayChannel3CheckBox.BackColor = System.Drawing.Color.Lime;
            this.DisplayChannel3CheckBox.Checked = true;
            this.DisplayChannel3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel3CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayChannel3CheckBox.ForeColor = System.Drawing.Color.White;
            this.DisplayChannel3CheckBox.Location = new System.Drawing.Point(14, 106);
            this.DisplayChannel3CheckBox.Name = "DisplayChannel3CheckBox";
            this.DisplayChannel3CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel3CheckBox.TabIndex = 17;
            this.DisplayChannel3CheckBox.Text = "3";
            this.DisplayChannel3CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel3CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // DisplayChannel4CheckBox
            // 
            this.DisplayChannel4CheckBox.AccessibleDescription = "3";
            this.DisplayChannel4CheckBox.BackColor = System.Drawing.Color.Yellow;
            this.DisplayChannel4CheckBox.Checked = true;
            this.DisplayChannel4CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayChannel4CheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayChannel4CheckBox.ForeColor = System.Drawing.Color.Black;
            this.DisplayChannel4CheckBox.Location = new System.Drawing.Point(14, 133);
            this.DisplayChannel4CheckBox.Name = "DisplayChannel4CheckBox";
            this.DisplayChannel4CheckBox.Size = new System.Drawing.Size(40, 24);
            this.DisplayChannel4CheckBox.TabIndex = 18;
            this.DisplayChannel4CheckBox.Text = "4";
            this.DisplayChannel4CheckBox.UseVisualStyleBackColor = false;
            this.DisplayChannel4CheckBox.CheckedChanged += new System.EventHandler(this.DisplayChannelCheckBox_CheckedChanged);
            // 
            // ClearZeroButton
            // 
            this.ClearZeroButton.BackColor = System.Drawing.SystemColors.Control;
            this.ClearZeroButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ClearZeroButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClearZeroButton.Location = new System.Drawing.Point(89, 18);
            this.ClearZeroButton.Name = "ClearZeroButton";
            this.ClearZeroButton.Size = new System.Drawing.Size(64, 24);
            this.ClearZeroButton.TabIndex = 25;
            this.ClearZeroButton.Text = "Clear";
            this.ClearZeroButton.UseVisualStyleBackColor = false;
            this.ClearZeroButton.Click += new System.EventHandler(this.ClearZeroButton_Click);
            // 
            // ZeroedLED
            // 
            this.ZeroedLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ZeroedLED.Location = new System.Drawing.Point(161, 18);
            this.ZeroedLED.Name = "ZeroedLED";
            this.ZeroedLED.Size = new System.Drawing.Size(24, 24);
            this.ZeroedLED.TabIndex = 64;
            // 
            // ZeroButton
            // 
            this.ZeroButton.BackColor = System.Drawing.SystemColors.Control;
            this.ZeroButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ZeroButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ZeroButton.Location = new System.Drawing.Point(25, 18);
            this.ZeroButton.Name = "ZeroButton";
            this.ZeroButton.Size = new System.Drawing.Size(64, 24);
            this.ZeroButton.TabIndex = 24;
            this.ZeroButton.Text = "Set";
            this.ZeroButton.UseVisualStyleBackColor = false;
            this.ZeroButton.Click += new System.EventHandler(this.ZeroButton_Click);
            // 
            // groupBox115
            // 
            this.groupBox115.Controls.Add(this.labelI40062);
            this.groupBox115.Controls.Add(this.labelI40055);
            this.groupBox115.Controls.Add(this.labelI40048);
            this.groupBox115.Controls.Add(this.labelI40047);
            this.groupBox115.Controls.Add(this.labelI40046);
            this.groupBox115.Controls.Add(this.ExternalBiasReadbackFront);
            this.groupBox115.Controls.Add(this.SignalBiasReadbackFront);
            this.groupBox115.Controls.Add(this.MonitorVoltage);
            this.groupBox115.Controls.Add(this.Temperature);
            this.groupBox115.Controls.Add(this.Pressure);
            this.groupBox115.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox115.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox115.Location = new System.Drawing.Point(3, 3);
            this.groupBox115.Name = "groupBox115";
            this.groupBox115.Size = new System.Drawing.Size(104, 265);
            this.groupBox115.TabIndex = 7;
            this.groupBox115.TabStop = false;
            this.groupBox115.Text = "Data";
            // 
            // labelI40062
            // 
            this.labelI40062.AutoSize = true;
            this.labelI40062.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40062.Location = new System.Drawing.Point(8, 211);
            this.labelI40062.Name = "labelI40062";
            this.labelI40062.Size = new System.Drawing.Size(75, 16);
            this.labelI40062.TabIndex = 67;
            this.labelI40062.Text = "Ext Bias(V)";
            this.labelI40062.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelI40055
            // 
            this.labelI40055.AutoSize = true;
            this.labelI40055.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40055.Location = new System.Drawing.Point(8, 164);
            this.labelI40055.Name = "labelI40055";
            this.labelI40055.Size = new System.Drawing.Size(74, 16);
            this.labelI40055.TabIndex = 66;
            this.labelI40055.Text = "Sig Bias(V)";
            this.labelI40055.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelI40048
            // 
            this.labelI40048.AutoSize = true;
            this.labelI40048.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40048.Location = new System.Drawing.Point(8, 117);
            this.labelI40048.Name = "labelI40048";
            this.labelI40048.Size = new System.Drawing.Size(68, 16);
            this.labelI40048.TabIndex = 65;
            this.labelI40048.Text = "Monitor(V)";
            this.labelI40048.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelI40047
            // 
            this.labelI40047.AutoSize = true;
            this.labelI40047.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40047.Location = new System.Drawing.Point(8, 69);
            this.labelI40047.Name = "labelI40047";
            this.labelI40047.Size = new System.Drawing.Size(66, 16);
            this.labelI40047.TabIndex = 64;
            this.labelI40047.Text = "Pres(kPa)";
            this.labelI40047.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelI40046
            // 
            this.labelI40046.AutoSize = true;
            this.labelI40046.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40046.Location = new System.Drawing.Point(8, 22);
            this.labelI40046.Name = "labelI40046";
            this.labelI40046.Size = new System.Drawing.Size(56, 16);
            this.labelI40046.TabIndex = 63;
            this.labelI40046.Text = "Temp(C)";
            this.labelI40046.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox116
            // 
            this.groupBox116.Controls.Add(this.TriggerSourceCombo);
            this.groupBox116.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox116.Location = new System.Drawing.Point(8, 24);
            this.groupBox116.Name = "groupBox116";
            this.groupBox116.Size = new System.Drawing.Size(152, 56);
            this.groupBox116.TabIndex = 7;
            this.groupBox116.TabStop = false;
            this.groupBox116.Text = "Source";
            // 
            // TriggerSourceCombo
            // 
            this.TriggerSourceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TriggerSourceCombo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerSourceCombo.Items.AddRange(new object[] {
            "Internal",
            "External Start",
            "External Gated",
            "Message",
            "External Start-Stop"});
            this.TriggerSourceCombo.Location = new System.Drawing.Point(8, 24);
            this.TriggerSourceCombo.Name = "TriggerSourceCombo";
            this.TriggerSourceCombo.Size = new System.Drawing.Size(136, 24);
            this.TriggerSourceCombo.TabIndex = 39;
            this.TriggerSourceCombo.SelectedIndexChanged += new System.EventHandler(this.TriggerSourceCombo_SelectedIndexChanged);
            // 
            // SignalBiasGroup
            // 
            this.SignalBiasGroup.Controls.Add(this.SetupSignalBias);
            this.SignalBiasGroup.Controls.Add(this.labelI40053);
            this.SignalBiasGroup.Controls.Add(this.SignalBias);
            this.SignalBiasGroup.Controls.Add(this.labelI40039);
            this.SignalBiasGroup.Controls.Add(this.SignalBiasReadback);
            this.SignalBiasGroup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SignalBiasGroup.Location = new System.Drawing.Point(176, 8);
            this.SignalBiasGroup.Name = "SignalBiasGroup";
            this.SignalBiasGroup.Size = new System.Drawing.Size(128, 234);
            this.SignalBiasGroup.TabIndex = 7;
            this.SignalBiasGroup.TabStop = false;
            this.SignalBiasGroup.Text = "Signal Bias";
            this.SignalBiasGroup.Enter += new System.EventHandler(this.groupBox7_Enter);
            // 
            // SetupSignalBias
            // 
            this.SetupSignalBias.Controls.Add(this.label47);
            this.SetupSignalBias.Controls.Add(this.SignalInputOffset);
            this.SetupSignalBias.Controls.Add(this.label46);
            this.SetupSignalBias.Controls.Add(this.SignalBiasMax);
            this.SetupSignalBias.Controls.Add(this.SignalInputGain);
            this.SetupSignalBias.Controls.Add(this.labelI40056);
            this.SetupSignalBias.Controls.Add(this.label45);
            this.SetupSignalBias.Controls.Add(this.SignalBiasMaxLabel);
            this.SetupSignalBias.Location = new System.Drawing.Point(9, 90);
            this.SetupSignalBias.Name = "SetupSignalBias";
            this.SetupSignalBias.Size = new System.Drawing.Size(113, 145);
            this.SetupSignalBias.TabIndex = 25;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(93, 72);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(19, 18);
            this.label47.TabIndex = 40;
            this.label47.Text = "V";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SignalInputOffset
            // 
            this.SignalInputOffset.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.SignalInputOffset.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SignalInputOffset.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.SignalInputOffset.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.DragWithMouse;
            this.SignalInputOffset.Location = new System.Drawing.Point(4, 66);
            this.SignalInputOffset.Name = "SignalInputOffset";
            this.SignalInputOffset.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.SignalInputOffset.Size = new System.Drawing.Size(88, 26);
            this.SignalInputOffset.TabIndex = 37;
            this.SignalInputOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SignalInputOffset.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.SignalInputOffset_AfterChangeValue);
            // 
            // label46
            // 
            this.label46.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(5, 94);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(80, 16);
            this.label46.TabIndex = 38;
            this.label46.Text = "Input Gain";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SignalBiasMax
            // 
            this.SignalBiasMax.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.SignalBiasMax.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SignalBiasMax.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.SignalBiasMax.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.DragWithMouse;
            this.SignalBiasMax.Location = new System.Drawing.Point(4, 19);
            this.SignalBiasMax.Name = "SignalBiasMax";
            this.SignalBiasMax.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.SignalBiasMax.Size = new System.Drawing.Size(88, 26);
            this.SignalBiasMax.TabIndex = 33;
            this.SignalBiasMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SignalBiasMax.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.SignalBiasMax_AfterChangeValue);
            this.SignalBiasMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
            // 
            // SignalInputGain
            // 
            this.SignalInputGain.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.SignalInputGain.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SignalInputGain.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.SignalInputGain.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.DragWithMouse;
            this.SignalInputGain.Location = new System.Drawing.Point(4, 111);
            this.SignalInputGain.Name = "SignalInputGain";
            this.SignalInputGain.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.SignalInputGain.Size = new System.Drawing.Size(88, 26);
            this.SignalInputGain.TabIndex = 39;
            this.SignalInputGain.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SignalInputGain.Value = 1;
            this.SignalInputGain.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.SignalInputGain_AfterChangeValue);
            // 
            // labelI40056
            // 
            this.labelI40056.AutoSize = true;
            this.labelI40056.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40056.Location = new System.Drawing.Point(93, 23);
            this.labelI40056.Name = "labelI40056";
            this.labelI40056.Size = new System.Drawing.Size(19, 18);
            this.labelI40056.TabIndex = 23;
            this.labelI40056.Text = "V";
            this.labelI40056.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label45
            // 
            this.label45.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(5, 49);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(80, 16);
            this.label45.TabIndex = 36;
            this.label45.Text = "Input Offset";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SignalBiasMaxLabel
            // 
            this.SignalBiasMaxLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SignalBiasMaxLabel.Location = new System.Drawing.Point(5, 2);
            this.SignalBiasMaxLabel.Name = "SignalBiasMaxLabel";
            this.SignalBiasMaxLabel.Size = new System.Drawing.Size(108, 13);
            this.SignalBiasMaxLabel.TabIndex = 17;
            this.SignalBiasMaxLabel.Text = "Max Value";
            this.SignalBiasMaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelI40053
            // 
            this.labelI40053.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40053.Location = new System.Drawing.Point(14, 21);
            this.labelI40053.Name = "labelI40053";
            this.labelI40053.Size = new System.Drawing.Size(80, 16);
            this.labelI40053.TabIndex = 16;
            this.labelI40053.Text = "Set Value";
            this.labelI40053.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExternalBiasGroup
            // 
            this.ExternalBiasGroup.Controls.Add(this.SetupExternalBias);
            this.ExternalBiasGroup.Controls.Add(this.label52);
            this.ExternalBiasGroup.Controls.Add(this.ExternalBias);
            this.ExternalBiasGroup.Controls.Add(this.labelI40040);
            this.ExternalBiasGroup.Controls.Add(this.ExternalBiasReadback);
            this.ExternalBiasGroup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalBiasGroup.Location = new System.Drawing.Point(174, 244);
            this.ExternalBiasGroup.Name = "ExternalBiasGroup";
            this.ExternalBiasGroup.Size = new System.Drawing.Size(128, 227);
            this.ExternalBiasGroup.TabIndex = 8;
            this.ExternalBiasGroup.TabStop = false;
            this.ExternalBiasGroup.Text = "External Bias";
            // 
            // SetupExternalBias
            // 
            this.SetupExternalBias.BackColor = System.Drawing.SystemColors.Control;
            this.SetupExternalBias.Controls.Add(this.ExternalBiasMax);
            this.SetupExternalBias.Controls.Add(this.label49);
            this.SetupExternalBias.Controls.Add(this.labelI40051);
            this.SetupExternalBias.Controls.Add(this.label50);
            this.SetupExternalBias.Controls.Add(this.ExternalBiasMaxLabel);
            this.SetupExternalBias.Controls.Add(this.ExternalInputGain);
            this.SetupExternalBias.Controls.Add(this.ExternalInputOffset);
            this.SetupExternalBias.Controls.Add(this.label51);
            this.SetupExternalBias.Location = new System.Drawing.Point(9, 90);
            this.SetupExternalBias.Name = "SetupExternalBias";
            this.SetupExternalBias.Size = new System.Drawing.Size(113, 137);
            this.SetupExternalBias.TabIndex = 29;
            // 
            // ExternalBiasMax
            // 
            this.ExternalBiasMax.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.ExternalBiasMax.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalBiasMax.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ExternalBiasMax.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.DragWithMouse;
            this.ExternalBiasMax.Location = new System.Drawing.Point(5, 20);
            this.ExternalBiasMax.Name = "ExternalBiasMax";
            this.ExternalBiasMax.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.ExternalBiasMax.Size = new System.Drawing.Size(88, 26);
            this.ExternalBiasMax.TabIndex = 36;
            this.ExternalBiasMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ExternalBiasMax.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternalBiasMax_AfterChangeValue);
            this.ExternalBiasMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(93, 72);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(19, 18);
            this.label49.TabIndex = 45;
            this.label49.Text = "V";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelI40051
            // 
            this.labelI40051.AutoSize = true;
            this.labelI40051.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40051.Location = new System.Drawing.Point(93, 28);
            this.labelI40051.Name = "labelI40051";
            this.labelI40051.Size = new System.Drawing.Size(19, 18);
            this.labelI40051.TabIndex = 23;
            this.labelI40051.Text = "V";
            this.labelI40051.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label50
            // 
            this.label50.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(5, 91);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(80, 16);
            this.label50.TabIndex = 43;
            this.label50.Text = "Input Gain";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExternalBiasMaxLabel
            // 
            this.ExternalBiasMaxLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalBiasMaxLabel.Location = new System.Drawing.Point(5, 5);
            this.ExternalBiasMaxLabel.Name = "ExternalBiasMaxLabel";
            this.ExternalBiasMaxLabel.Size = new System.Drawing.Size(112, 12);
            this.ExternalBiasMaxLabel.TabIndex = 39;
            this.ExternalBiasMaxLabel.Text = "Max Value";
            this.ExternalBiasMaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExternalInputGain
            // 
            this.ExternalInputGain.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.ExternalInputGain.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalInputGain.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.ExternalInputGain.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.DragWithMouse;
            this.ExternalInputGain.Location = new System.Drawing.Point(5, 108);
            this.ExternalInputGain.Name = "ExternalInputGain";
            this.ExternalInputGain.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.ExternalInputGain.Size = new System.Drawing.Size(88, 26);
            this.ExternalInputGain.TabIndex = 44;
            this.ExternalInputGain.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ExternalInputGain.Value = 1;
            this.ExternalInputGain.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternallInputGain_AfterChangeValue);
            // 
            // ExternalInputOffset
            // 
            this.ExternalInputOffset.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.ExternalInputOffset.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExternalInputOffset.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ExternalInputOffset.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.DragWithMouse;
            this.ExternalInputOffset.Location = new System.Drawing.Point(5, 65);
            this.ExternalInputOffset.Name = "ExternalInputOffset";
            this.ExternalInputOffset.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.ExternalInputOffset.Size = new System.Drawing.Size(88, 26);
            this.ExternalInputOffset.TabIndex = 42;
            this.ExternalInputOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ExternalInputOffset.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ExternalInputOffset_AfterChangeValue);
            // 
            // label51
            // 
            this.label51.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(5, 48);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(80, 16);
            this.label51.TabIndex = 41;
            this.label51.Text = "Input Offset";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label52
            // 
            this.label52.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(14, 19);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(80, 16);
            this.label52.TabIndex = 29;
            this.label52.Text = "Set Value";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TriggeringLED
            // 
            this.TriggeringLED.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TriggeringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.TriggeringLED.Location = new System.Drawing.Point(0, 24);
            this.TriggeringLED.Margin = new System.Windows.Forms.Padding(0);
            this.TriggeringLED.Name = "TriggeringLED";
            this.TriggeringLED.Size = new System.Drawing.Size(24, 24);
            this.TriggeringLED.TabIndex = 47;
            // 
            // labelI40012
            // 
            this.labelI40012.AutoSize = true;
            this.tableLayoutPanel10.SetColumnSpan(this.labelI40012, 2);
            this.labelI40012.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelI40012.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40012.Location = new System.Drawing.Point(24, 24);
            this.labelI40012.Margin = new System.Windows.Forms.Padding(0);
            this.labelI40012.Name = "labelI40012";
            this.labelI40012.Size = new System.Drawing.Size(68, 24);
            this.labelI40012.TabIndex = 48;
            this.labelI40012.Text = "Triggering";
            this.labelI40012.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1115
            // 
            this.groupBox1115.Controls.Add(this.labelI40049);
            this.groupBox1115.Controls.Add(this.CapacitorCombo);
            this.groupBox1115.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1115.Location = new System.Drawing.Point(8, 320);
            this.groupBox1115.Name = "groupBox1115";
            this.groupBox1115.Size = new System.Drawing.Size(160, 64);
            this.groupBox1115.TabIndex = 11;
            this.groupBox1115.TabStop = false;
            this.groupBox1115.Text = "Capacitor";
            // 
            // labelI40049
            // 
            this.labelI40049.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40049.Location = new System.Drawing.Point(120, 24);
            this.labelI40049.Name = "labelI40049";
            this.labelI40049.Size = new System.Drawing.Size(32, 24);
            this.labelI40049.TabIndex = 24;
            this.labelI40049.Text = "pF";
            this.labelI40049.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CapacitorCombo
            // 
            this.CapacitorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CapacitorCombo.Items.AddRange(new object[] {
            ""});
            this.CapacitorCombo.Location = new System.Drawing.Point(8, 24);
            this.CapacitorCombo.Name = "CapacitorCombo";
            this.CapacitorCombo.Size = new System.Drawing.Size(112, 26);
            this.CapacitorCombo.TabIndex = 32;
            this.CapacitorCombo.SelectedIndexChanged += new System.EventHandler(this.CapacitorCombo_SelectedIndexChanged);
            // 
            // groupBox1116
            // 
            this.groupBox1116.Controls.Add(this.labelI40041);
            this.groupBox1116.Controls.Add(this.IntegrationPeriodCombo);
            this.groupBox1116.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1116.Location = new System.Drawing.Point(8, 32);
            this.groupBox1116.Name = "groupBox1116";
            this.groupBox1116.Size = new System.Drawing.Size(160, 64);
            this.groupBox1116.TabIndex = 11;
            this.groupBox1116.TabStop = false;
            this.groupBox1116.Text = "Integration Period";
            // 
            // IntegrationPeriodCombo
            // 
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
            // 
            // groupBox1117
            // 
            this.groupBox1117.Controls.Add(this.labelI40050);
            this.groupBox1117.Controls.Add(this.RangeCombo);
            this.groupBox1117.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1117.Location = new System.Drawing.Point(8, 104);
            this.groupBox1117.Name = "groupBox1117";
            this.groupBox1117.Size = new System.Drawing.Size(160, 64);
            this.groupBox1117.TabIndex = 11;
            this.groupBox1117.TabStop = false;
            this.groupBox1117.Text = "Range";
            // 
            // RangeCombo
            // 
            this.RangeCombo.Items.AddRange(new object[] {
            "1.000E-012",
            "1.000E-009",
            "1.000E-006"});
            this.RangeCombo.Location = new System.Drawing.Point(8, 24);
            this.RangeCombo.Name = "RangeCombo";
            this.RangeCombo.Size = new System.Drawing.Size(128, 26);
            this.RangeCombo.TabIndex = 29;
            this.RangeCombo.UserChangeEvent += new PrivoVan.Screen_Controls.valbezaCombo.UserChange(this.RangeCombo_UserChangeEvent);
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.AccumulateCombo);
            this.groupBox19.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox19.Location = new System.Drawing.Point(8, 248);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(160, 64);
            this.groupBox19.TabIndex = 13;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Accumulate Mode";
            // 
            // AccumulateCombo
            // 
            this.AccumulateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AccumulateCombo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AccumulateCombo.Items.AddRange(new object[] {
            "None",
            "No Compensation",
            "Estimated",
            "Lossless"});
            this.AccumulateCombo.Location = new System.Drawing.Point(8, 24);
            this.AccumulateCombo.Name = "AccumulateCombo";
            this.AccumulateCombo.Size = new System.Drawing.Size(136, 24);
            this.AccumulateCombo.TabIndex = 31;
            this.AccumulateCombo.SelectedIndexChanged += new System.EventHandler(this.AccumulateCombo_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.groupBox20);
            this.panel2.Controls.Add(this.labelI40016);
            this.panel2.Controls.Add(this.groupBox1116);
            this.panel2.Controls.Add(this.groupBox1117);
            this.panel2.Controls.Add(this.groupBox19);
            this.panel2.Controls.Add(this.groupBox1115);
            this.panel2.Controls.Add(this.SignalBiasGroup);
            this.panel2.Controls.Add(this.ExternalBiasGroup);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(320, 477);
            this.panel2.TabIndex = 8;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.SubsamplesInput);
            this.groupBox20.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox20.Location = new System.Drawing.Point(8, 176);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(160, 64);
            this.groupBox20.TabIndex = 28;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Subsamples";
            // 
            // SubsamplesInput
            // 
            this.SubsamplesInput.BackColor = System.Drawing.Color.White;
            this.SubsamplesInput.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SubsamplesInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.SubsamplesInput.Location = new System.Drawing.Point(8, 24);
            this.SubsamplesInput.Name = "SubsamplesInput";
            this.SubsamplesInput.Range = new NationalInstruments.UI.Range(0, 255);
            this.SubsamplesInput.Size = new System.Drawing.Size(128, 26);
            this.SubsamplesInput.TabIndex = 30;
            this.SubsamplesInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SubsamplesInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.SubsamplesInput_AfterChangeValue);
            this.SubsamplesInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
            // 
            // labelI40016
            // 
            this.labelI40016.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40016.Location = new System.Drawing.Point(0, 0);
            this.labelI40016.Name = "labelI40016";
            this.labelI40016.Size = new System.Drawing.Size(152, 23);
            this.labelI40016.TabIndex = 9;
            this.labelI40016.Text = "CONFiguration";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.groupBox24);
            this.panel3.Controls.Add(this.labelI4001144);
            this.panel3.Controls.Add(this.groupBox116);
            this.panel3.Controls.Add(this.groupBox13);
            this.panel3.Location = new System.Drawing.Point(344, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(176, 208);
            this.panel3.TabIndex = 9;
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.FallingEdgeRadioButton);
            this.groupBox24.Controls.Add(this.RisingEdgeRadioButton);
            this.groupBox24.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox24.Location = new System.Drawing.Point(8, 80);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(152, 64);
            this.groupBox24.TabIndex = 32;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Gate Polarity";
            // 
            // FallingEdgeRadioButton
            // 
            this.FallingEdgeRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("FallingEdgeRadioButton.Image")));
            this.FallingEdgeRadioButton.Location = new System.Drawing.Point(80, 16);
            this.FallingEdgeRadioButton.Name = "FallingEdgeRadioButton";
            this.FallingEdgeRadioButton.Size = new System.Drawing.Size(56, 40);
            this.FallingEdgeRadioButton.TabIndex = 41;
            this.FallingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.FallingEdgeRadioButton_CheckedChanged);
            // 
            // RisingEdgeRadioButton
            // 
            this.RisingEdgeRadioButton.Checked = true;
            this.RisingEdgeRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("RisingEdgeRadioButton.Image")));
            this.RisingEdgeRadioButton.Location = new System.Drawing.Point(8, 16);
            this.RisingEdgeRadioButton.Name = "RisingEdgeRadioButton";
            this.RisingEdgeRadioButton.Size = new System.Drawing.Size(56, 40);
            this.RisingEdgeRadioButton.TabIndex = 40;
            this.RisingEdgeRadioButton.TabStop = true;
            this.RisingEdgeRadioButton.CheckedChanged += new System.EventHandler(this.RisingEdgeRadioButton_CheckedChanged);
            // 
            // labelI4001144
            // 
            this.labelI4001144.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI4001144.Location = new System.Drawing.Point(0, 0);
            this.labelI4001144.Name = "labelI4001144";
            this.labelI4001144.Size = new System.Drawing.Size(152, 23);
            this.labelI4001144.TabIndex = 9;
            this.labelI4001144.Text = "TRIGger";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.TriggerPointsInfiniteButton);
            this.groupBox13.Controls.Add(this.TriggerPointsInput);
            this.groupBox13.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox13.Location = new System.Drawing.Point(8, 144);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(152, 56);
            this.groupBox13.TabIndex = 29;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Trigger Points";
            // 
            // TriggerPointsInfiniteButton
            // 
            this.TriggerPointsInfiniteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.TriggerPointsInfiniteButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerPointsInfiniteButton.Location = new System.Drawing.Point(104, 24);
            this.TriggerPointsInfiniteButton.Name = "TriggerPointsInfiniteButton";
            this.TriggerPointsInfiniteButton.Size = new System.Drawing.Size(40, 24);
            this.TriggerPointsInfiniteButton.TabIndex = 43;
            this.TriggerPointsInfiniteButton.Text = "INF";
            this.TriggerPointsInfiniteButton.Click += new System.EventHandler(this.TriggerPointsInfiniteButton_Click);
            // 
            // TriggerPointsInput
            // 
            this.TriggerPointsInput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TriggerPointsInput.Location = new System.Drawing.Point(8, 24);
            this.TriggerPointsInput.Name = "TriggerPointsInput";
            this.TriggerPointsInput.Size = new System.Drawing.Size(96, 22);
            this.TriggerPointsInput.TabIndex = 42;
            this.TriggerPointsInput.Text = "0";
            this.TriggerPointsInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TriggerPointsInput.Value = ((uint)(0u));
            this.TriggerPointsInput.UserChangeEvent += new PrivoVan.Screen_Controls.InfiniteUINT32Input.UserChange(this.TriggerPointsInput_UserChangeEvent);
            this.TriggerPointsInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.groupBox1114);
            this.panel4.Controls.Add(this.DataClearButton);
            this.panel4.Controls.Add(this.labelI40057);
            this.panel4.Controls.Add(this.groupBox22);
            this.panel4.Location = new System.Drawing.Point(344, 224);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(176, 261);
            this.panel4.TabIndex = 22;
            // 
            // groupBox1114
            // 
            this.groupBox1114.Controls.Add(this.DataFeed1Check);
            this.groupBox1114.Controls.Add(this.DataFeed2Check);
            this.groupBox1114.Controls.Add(this.DataFeed3Check);
            this.groupBox1114.Controls.Add(this.DataFeed4Check);
            this.groupBox1114.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1114.Location = new System.Drawing.Point(11, 56);
            this.groupBox1114.Name = "groupBox1114";
            this.groupBox1114.Size = new System.Drawing.Size(152, 56);
            this.groupBox1114.TabIndex = 30;
            this.groupBox1114.TabStop = false;
            this.groupBox1114.Text = "Feed/Log";
            // 
            // DataFeed1Check
            // 
            this.DataFeed1Check.AccessibleDescription = "0";
            this.DataFeed1Check.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.DataFeed1Check.Checked = true;
            this.DataFeed1Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DataFeed1Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataFeed1Check.ForeColor = System.Drawing.Color.Black;
            this.DataFeed1Check.Location = new System.Drawing.Point(8, 24);
            this.DataFeed1Check.Name = "DataFeed1Check";
            this.DataFeed1Check.Size = new System.Drawing.Size(32, 24);
            this.DataFeed1Check.TabIndex = 46;
            this.DataFeed1Check.Text = "1";
            this.DataFeed1Check.UseVisualStyleBackColor = false;
            this.DataFeed1Check.CheckedChanged += new System.EventHandler(this.DataFeed1Check_CheckedChanged);
            // 
            // DataFeed2Check
            // 
            this.DataFeed2Check.AccessibleDescription = "1";
            this.DataFeed2Check.BackColor = System.Drawing.Color.Red;
            this.DataFeed2Check.Checked = true;
            this.DataFeed2Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DataFeed2Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataFeed2Check.ForeColor = System.Drawing.Color.Black;
            this.DataFeed2Check.Location = new System.Drawing.Point(40, 24);
            this.DataFeed2Check.Name = "DataFeed2Check";
            this.DataFeed2Check.Size = new System.Drawing.Size(32, 24);
            this.DataFeed2Check.TabIndex = 47;
            this.DataFeed2Check.Text = "2";
            this.DataFeed2Check.UseVisualStyleBackColor = false;
            this.DataFeed2Check.CheckedChanged += new System.EventHandler(this.DataFeed1Check_CheckedChanged);
            // 
            // DataFeed3Check
            // 
            this.DataFeed3Check.AccessibleDescription = "2";
            this.DataFeed3Check.BackColor = System.Drawing.Color.Lime;
            this.DataFeed3Check.Checked = true;
            this.DataFeed3Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DataFeed3Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataFeed3Check.ForeColor = System.Drawing.Color.Black;
            this.DataFeed3Check.Location = new System.Drawing.Point(72, 24);
            this.DataFeed3Check.Name = "DataFeed3Check";
            this.DataFeed3Check.Size = new System.Drawing.Size(32, 24);
            this.DataFeed3Check.TabIndex = 48;
            this.DataFeed3Check.Text = "3";
            this.DataFeed3Check.UseVisualStyleBackColor = false;
            this.DataFeed3Check.CheckedChanged += new System.EventHandler(this.DataFeed1Check_CheckedChanged);
            // 
            // DataFeed4Check
            // 
            this.DataFeed4Check.AccessibleDescription = "3";
            this.DataFeed4Check.BackColor = System.Drawing.Color.Yellow;
            this.DataFeed4Check.Checked = true;
            this.DataFeed4Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DataFeed4Check.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataFeed4Check.ForeColor = System.Drawing.Color.Black;
            this.DataFeed4Check.Location = new System.Drawing.Point(104, 24);
            this.DataFeed4Check.Name = "DataFeed4Check";
            this.DataFeed4Check.Size = new System.Drawing.Size(32, 24);
            this.DataFeed4Check.TabIndex = 49;
            this.DataFeed4Check.Text = "4";
            this.DataFeed4Check.UseVisualStyleBackColor = false;
            this.DataFeed4Check.CheckedChanged += new System.EventHandler(this.DataFeed1Check_CheckedChanged);
            // 
            // DataClearButton
            // 
            this.DataClearButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DataClearButton.Location = new System.Drawing.Point(88, 8);
            this.DataClearButton.Name = "DataClearButton";
            this.DataClearButton.Size = new System.Drawing.Size(75, 23);
            this.DataClearButton.TabIndex = 44;
            this.DataClearButton.Text = "CLEAR";
            this.DataClearButton.Click += new System.EventHandler(this.DataClearButton_Click);
            // 
            // labelI40057
            // 
            this.labelI40057.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40057.Location = new System.Drawing.Point(0, 0);
            this.labelI40057.Name = "labelI40057";
            this.labelI40057.Size = new System.Drawing.Size(64, 24);
            this.labelI40057.TabIndex = 9;
            this.labelI40057.Text = "DATa";
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.DataPointsInput);
            this.groupBox22.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox22.Location = new System.Drawing.Point(11, 112);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(152, 56);
            this.groupBox22.TabIndex = 32;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Data Points";
            // 
            // DataPointsInput
            // 
            this.DataPointsInput.BackColor = System.Drawing.Color.White;
            this.DataPointsInput.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataPointsInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.DataPointsInput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.DragWithMouse;
            this.DataPointsInput.Location = new System.Drawing.Point(16, 24);
            this.DataPointsInput.Name = "DataPointsInput";
            this.DataPointsInput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.DataPointsInput.Range = new NationalInstruments.UI.Range(0, 255);
            this.DataPointsInput.Size = new System.Drawing.Size(120, 26);
            this.DataPointsInput.TabIndex = 50;
            this.DataPointsInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.DataPointsInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.DataPointsInput_AfterChangeValue);
            this.DataPointsInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectText);
            // 
            // CalibrationSaveButton
            // 
            this.CalibrationSaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CalibrationSaveButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalibrationSaveButton.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.CalibrationSaveButton.Location = new System.Drawing.Point(10, 83);
            this.CalibrationSaveButton.Name = "CalibrationSaveButton";
            this.CalibrationSaveButton.Size = new System.Drawing.Size(96, 24);
            this.CalibrationSaveButton.TabIndex = 61;
            this.CalibrationSaveButton.Text = "Save";
            this.CalibrationSaveButton.Click += new System.EventHandler(this.CalibrationSaveButton_Click);
            // 
            // CalibrationDefaultsButton
            // 
            this.CalibrationDefaultsButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CalibrationDefaultsButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalibrationDefaultsButton.Location = new System.Drawing.Point(10, 58);
            this.CalibrationDefaultsButton.Name = "CalibrationDefaultsButton";
            this.CalibrationDefaultsButton.Size = new System.Drawing.Size(96, 24);
            this.CalibrationDefaultsButton.TabIndex = 59;
            this.CalibrationDefaultsButton.Text = "Load";
            this.CalibrationDefaultsButton.Click += new System.EventHandler(this.CalibrationDefaultsButton_Click_1);
            // 
            // CalGainCap1_3
            // 
            this.CalGainCap1_3.BackColor = System.Drawing.Color.Black;
            this.CalGainCap1_3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalGainCap1_3.ForeColor = System.Drawing.Color.Lime;
            this.CalGainCap1_3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.CalGainCap1_3.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.CalGainCap1_3.Location = new System.Drawing.Point(168, 112);
            this.CalGainCap1_3.Name = "CalGainCap1_3";
            this.CalGainCap1_3.Size = new System.Drawing.Size(88, 22);
            this.CalGainCap1_3.TabIndex = 71;
            this.CalGainCap1_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CalGainCap1_2
            // 
            this.CalGainCap1_2.BackColor = System.Drawing.Color.Black;
            this.CalGainCap1_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalGainCap1_2.ForeColor = System.Drawing.Color.Lime;
            this.CalGainCap1_2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.CalGainCap1_2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.CalGainCap1_2.Location = new System.Drawing.Point(168, 87);
            this.CalGainCap1_2.Name = "CalGainCap1_2";
            this.CalGainCap1_2.Size = new System.Drawing.Size(88, 22);
            this.CalGainCap1_2.TabIndex = 70;
            this.CalGainCap1_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CalGainCap1_1
            // 
            this.CalGainCap1_1.BackColor = System.Drawing.Color.Black;
            this.CalGainCap1_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalGainCap1_1.ForeColor = System.Drawing.Color.Lime;
            this.CalGainCap1_1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.CalGainCap1_1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.CalGainCap1_1.Location = new System.Drawing.Point(168, 63);
            this.CalGainCap1_1.Name = "CalGainCap1_1";
            this.CalGainCap1_1.Size = new System.Drawing.Size(88, 22);
            this.CalGainCap1_1.TabIndex = 69;
            this.CalGainCap1_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CalGainCap1_0
            // 
            this.CalGainCap1_0.BackColor = System.Drawing.Color.Black;
            this.CalGainCap1_0.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalGainCap1_0.ForeColor = System.Drawing.Color.Lime;
            this.CalGainCap1_0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.CalGainCap1_0.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            this.CalGainCap1_0.Location = new System.Drawing.Point(168, 40);
            this.CalGainCap1_0.Name = "CalGainCap1_0";
            this.CalGainCap1_0.Size = new System.Drawing.Size(88, 22);
            this.CalGainCap1_0.TabIndex = 68;
            this.CalGainCap1_0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelI40026
            // 
            this.labelI40026.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40026.Location = new System.Drawing.Point(152, 112);
            this.labelI40026.Name = "labelI40026";
            this.labelI40026.Size = new System.Drawing.Size(24, 32);
            this.labelI40026.TabIndex = 64;
            this.labelI40026.Text = "4";
            this.labelI40026.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelI40027
            // 
            this.labelI40027.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40027.Location = new System.Drawing.Point(152, 88);
            this.labelI40027.Name = "labelI40027";
            this.labelI40027.Size = new System.Drawing.Size(24, 32);
            this.labelI40027.TabIndex = 63;
            this.labelI40027.Text = "3";
            this.labelI40027.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelI40028
            // 
            this.labelI40028.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40028.Location = new System.Drawing.Point(152, 64);
            this.labelI40028.Name = "labelI40028";
            this.labelI40028.Size = new System.Drawing.Size(24, 32);
            this.labelI40028.TabIndex = 62;
            this.labelI40028.Text = "2";
            this.labelI40028.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelI40029
            // 
            this.labelI40029.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelI40029.Location = new System.Drawing.Point(152, 40);
            this.labelI40029.Name = "labelI40029";
            this.labelI40029.Size = new System.Drawing.Size(24, 32);
            this.labelI40029.TabIndex = 61;
            this.labelI40029.Text = "1";
            this.labelI40029.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BigCapGainLabel
            // 
            this.BigCapGainLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BigCapGainLabel.Location = new System.Drawing.Point(184, 24);
            this.BigCapGainLabel.Name = "BigCapGainLabel";
            this.BigCapGainLabel.Size = new System.Drawing.Size(64, 16);
            this.BigCapGainLabel.TabIndex = 56;
            this.BigCapGainLabel.Text = "10000 pF";
            this.BigCapGainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CalGainCap0_3
            // 
            this.CalGainCap0_3.BackColor = System.Drawing.Color.Black;
            this.CalGainCap0_3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CalGainCap0_3.ForeColor = System.Drawing.Color.Lime;
            this.CalGainCap0_3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.CalGainCap0_3.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
        }
    }
}
