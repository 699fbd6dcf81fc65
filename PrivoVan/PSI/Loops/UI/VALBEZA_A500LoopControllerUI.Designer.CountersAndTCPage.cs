using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PrivoVan.Screen_Controls;


namespace PrivoVan.PSI.Loops.UI
{
    public partial class VALBEZA_A500LoopControllerUI : VALBEZALoopUI
    {


        /// <summary>
        /// Part 4 routine for the initialize component function
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.Loop2Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop2Errors.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop2Errors.Location = new System.Drawing.Point(114, 50);
            this.Loop2Errors.Name = "Loop2Errors";
            this.Loop2Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop2Errors.TabIndex = 78;
            this.Loop2Errors.TextAlign = HorizontalAlignment.Right;
            // 
            // label56
            // 
            this.label56.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(8, 50);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(20, 23);
            this.label56.TabIndex = 93;
            this.label56.Text = "2";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Loop9Messages
            // 
            this.Loop9Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop9Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop9Messages.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop9Messages.Location = new System.Drawing.Point(272, 93);
            this.Loop9Messages.Name = "Loop9Messages";
            this.Loop9Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop9Messages.TabIndex = 85;
            this.Loop9Messages.TextAlign = HorizontalAlignment.Right;
            // 
            // label57
            // 
            this.label57.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.Location = new System.Drawing.Point(8, 31);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(20, 23);
            this.label57.TabIndex = 92;
            this.label57.Text = "1";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Loop10Errors
            // 
            this.Loop10Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop10Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop10Errors.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop10Errors.Location = new System.Drawing.Point(351, 113);
            this.Loop10Errors.Name = "Loop10Errors";
            this.Loop10Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop10Errors.TabIndex = 91;
            this.Loop10Errors.TextAlign = HorizontalAlignment.Right;
            // 
            // Loop10Messages
            // 
            this.Loop10Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop10Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop10Messages.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop10Messages.Location = new System.Drawing.Point(272, 114);
            this.Loop10Messages.Name = "Loop10Messages";
            this.Loop10Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop10Messages.TabIndex = 86;
            this.Loop10Messages.TextAlign = HorizontalAlignment.Right;
            // 
            // Loop9Errors
            // 
            this.Loop9Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop9Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop9Errors.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop9Errors.Location = new System.Drawing.Point(351, 92);
            this.Loop9Errors.Name = "Loop9Errors";
            this.Loop9Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop9Errors.TabIndex = 90;
            this.Loop9Errors.TextAlign = HorizontalAlignment.Right;
            // 
            // Loop5Messages
            // 
            this.Loop5Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop5Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop5Messages.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop5Messages.Location = new System.Drawing.Point(35, 114);
            this.Loop5Messages.Name = "Loop5Messages";
            this.Loop5Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop5Messages.TabIndex = 76;
            this.Loop5Messages.TextAlign = HorizontalAlignment.Right;
            // 
            // Loop1Messages
            // 
            this.Loop1Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop1Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop1Messages.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop1Messages.Location = new System.Drawing.Point(35, 30);
            this.Loop1Messages.Name = "Loop1Messages";
            this.Loop1Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop1Messages.TabIndex = 72;
            this.Loop1Messages.TextAlign = HorizontalAlignment.Right;
            // 
            // Loop6Errors
            // 
            this.Loop6Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop6Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop6Errors.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop6Errors.Location = new System.Drawing.Point(351, 29);
            this.Loop6Errors.Name = "Loop6Errors";
            this.Loop6Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop6Errors.TabIndex = 87;
            this.Loop6Errors.TextAlign = HorizontalAlignment.Right;
            // 
            // Loop8Errors
            // 
            this.Loop8Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop8Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop8Errors.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop8Errors.Location = new System.Drawing.Point(351, 71);
            this.Loop8Errors.Name = "Loop8Errors";
            this.Loop8Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop8Errors.TabIndex = 89;
            this.Loop8Errors.TextAlign = HorizontalAlignment.Right;
            // 
            // Loop4Messages
            // 
            this.Loop4Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop4Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop4Messages.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop4Messages.Location = new System.Drawing.Point(35, 93);
            this.Loop4Messages.Name = "Loop4Messages";
            this.Loop4Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop4Messages.TabIndex = 75;
            this.Loop4Messages.TextAlign = HorizontalAlignment.Right;
            // 
            // Loop3Messages
            // 
            this.Loop3Messages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop3Messages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop3Messages.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop3Messages.Location = new System.Drawing.Point(35, 72);
            this.Loop3Messages.Name = "Loop3Messages";
            this.Loop3Messages.Size = new System.Drawing.Size(71, 20);
            this.Loop3Messages.TabIndex = 74;
            this.Loop3Messages.TextAlign = HorizontalAlignment.Right;
            // 
            // Loop7Errors
            // 
            this.Loop7Errors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Loop7Errors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.Loop7Errors.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.Loop7Errors.Location = new System.Drawing.Point(351, 50);
            this.Loop7Errors.Name = "Loop7Errors";
            this.Loop7Errors.Size = new System.Drawing.Size(71, 20);
            this.Loop7Errors.TabIndex = 88;
            this.Loop7Errors.TextAlign = HorizontalAlignment.Right;
            // 
            // label58
            // 
            this.label58.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.Location = new System.Drawing.Point(361, 8);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(45, 23);
            this.label58.TabIndex = 106;
            this.label58.Text = "Errors";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label59
            // 
            this.label59.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(125, 8);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(47, 23);
            this.label59.TabIndex = 105;
            this.label59.Text = "Errors";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label60
            // 
            this.label60.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(274, 8);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(62, 23);
            this.label60.TabIndex = 104;
            this.label60.Text = "Messages";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label62
            // 
            this.label62.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.Location = new System.Drawing.Point(37, 8);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(62, 23);
            this.label62.TabIndex = 103;
            this.label62.Text = "Messages";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.EthernetTagErrors);
            this.groupBox19.Controls.Add(this.EthernetSyncErrors);
            this.groupBox19.Controls.Add(this.EthernetMessages);
            this.groupBox19.Controls.Add(this.label63);
            this.groupBox19.Controls.Add(this.label64);
            this.groupBox19.Controls.Add(this.label65);
            this.groupBox19.Location = new System.Drawing.Point(12, 353);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(180, 172);
            this.groupBox19.TabIndex = 109;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Ethernet";
            // 
            // EthernetTagErrors
            // 
            this.EthernetTagErrors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EthernetTagErrors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.EthernetTagErrors.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.EthernetTagErrors.Location = new System.Drawing.Point(98, 98);
            this.EthernetTagErrors.Name = "EthernetTagErrors";
            this.EthernetTagErrors.Size = new System.Drawing.Size(71, 20);
            this.EthernetTagErrors.TabIndex = 71;
            this.EthernetTagErrors.TextAlign = HorizontalAlignment.Right;
            // 
            // EthernetSyncErrors
            // 
            this.EthernetSyncErrors.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EthernetSyncErrors.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.EthernetSyncErrors.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.EthernetSyncErrors.Location = new System.Drawing.Point(98, 77);
            this.EthernetSyncErrors.Name = "EthernetSyncErrors";
            this.EthernetSyncErrors.Size = new System.Drawing.Size(71, 20);
            this.EthernetSyncErrors.TabIndex = 70;
            this.EthernetSyncErrors.TextAlign = HorizontalAlignment.Right;
            // 
            // EthernetMessages
            // 
            this.EthernetMessages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EthernetMessages.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.EthernetMessages.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.EthernetMessages.Location = new System.Drawing.Point(98, 55);
            this.EthernetMessages.Name = "EthernetMessages";
            this.EthernetMessages.Size = new System.Drawing.Size(71, 20);
            this.EthernetMessages.TabIndex = 69;
            this.EthernetMessages.TextAlign = HorizontalAlignment.Right;
            // 
            // label63
            // 
            this.label63.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.Location = new System.Drawing.Point(4, 95);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(88, 23);
            this.label63.TabIndex = 68;
            this.label63.Text = "Tag Errors";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label64
            // 
            this.label64.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label64.Location = new System.Drawing.Point(4, 76);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(88, 23);
            this.label64.TabIndex = 67;
            this.label64.Text = "Sync Errors";
            this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label65
            // 
            this.label65.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label65.Location = new System.Drawing.Point(4, 54);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(88, 23);
            this.label65.TabIndex = 66;
            this.label65.Text = "Messages";
            this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TCTab
            //
            this.TCTab.Controls.Add(this.label71);
            this.TCTab.Controls.Add(this.label70);
            this.TCTab.Controls.Add(this.label67);
            this.TCTab.Controls.Add(this.label4);
            this.TCTab.Controls.Add(this.FullScaleF100X);
            this.TCTab.Controls.Add(this.FullScaleF3200X);
            this.TCTab.Controls.Add(this.FullScaleF3200Y);
            this.TCTab.Controls.Add(this.AutoStart_TC);
            this.TCTab.Controls.Add(this.FileData_TC);
            this.TCTab.Controls.Add(this.TC_Acquire);
            this.TCTab.Controls.Add(this.AcquistionStatusPanel_TC);
            this.TCTab.Controls.Add(this.tabControl1);
            this.TCTab.Controls.Add(this.groupBox21);
            this.TCTab.Controls.Add(this.groupBox20);
            this.TCTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCTab.ImageIndex = -1;
            this.TCTab.Location = new System.Drawing.Point(4, 32);
            this.TCTab.Name = "TCTab";
            this.TCTab.Size = new System.Drawing.Size(996, 537);
            this.TCTab.TabIndex = 7;
            this.TCTab.Text = "TC";
            // 
            // label71
            // 
            this.label71.Location = new System.Drawing.Point(472, 8);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(52, 20);
            this.label71.TabIndex = 64;
            this.label71.Text = "SCALE";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(530, 59);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(48, 16);
            this.label70.TabIndex = 63;
            this.label70.Text = "F100-X";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(530, 34);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(55, 16);
            this.label67.TabIndex = 62;
            this.label67.Text = "F3200-X";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(530, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 16);
            this.label4.TabIndex = 61;
            this.label4.Text = "F3200-Y";
            // 
            // FullScaleF100X
            // 
            this.FullScaleF100X.BackColor = System.Drawing.Color.White;
            this.FullScaleF100X.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FullScaleF100X.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateEngineeringMode("S'A'", true);
            this.FullScaleF100X.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.FullScaleF100X.Location = new System.Drawing.Point(594, 55);
            this.FullScaleF100X.Name = "FullScaleF100X";
            this.FullScaleF100X.Size = new System.Drawing.Size(100, 26);
            this.FullScaleF100X.TabIndex = 60;
            this.FullScaleF100X.TextAlign = HorizontalAlignment.Right;
            this.FullScaleF100X.Value = 0.2;
            this.FullScaleF100X.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.FullScaleF100X_AfterChangeValue);
            // 
            // FullScaleF3200X
            // 
            this.FullScaleF3200X.BackColor = System.Drawing.Color.White;
            this.FullScaleF3200X.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FullScaleF3200X.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateEngineeringMode("S'A'", true);
            this.FullScaleF3200X.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.FullScaleF3200X.Location = new System.Drawing.Point(594, 27);
            this.FullScaleF3200X.Name = "FullScaleF3200X";
            this.FullScaleF3200X.Size = new System.Drawing.Size(100, 26);
            this.FullScaleF3200X.TabIndex = 59;
            this.FullScaleF3200X.TextAlign = HorizontalAlignment.Right;
            this.FullScaleF3200X.Value = 0.01;
            this.FullScaleF3200X.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.FullScaleF3200X_AfterChangeValue);
            // 
            // FullScaleF3200Y
            // 
            this.FullScaleF3200Y.BackColor = System.Drawing.Color.White;
            this.FullScaleF3200Y.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FullScaleF3200Y.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateEngineeringMode("S'A'", true);
            this.FullScaleF3200Y.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Text; ;
            this.FullScaleF3200Y.Location = new System.Drawing.Point(594, 2);
            this.FullScaleF3200Y.Name = "FullScaleF3200Y";
            this.FullScaleF3200Y.Size = new System.Drawing.Size(100, 26);
            this.FullScaleF3200Y.TabIndex = 58;
            this.FullScaleF3200Y.TextAlign = HorizontalAlignment.Right;
            this.FullScaleF3200Y.Value = 0.01;
            this.FullScaleF3200Y.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.FullScaleF3200Y_AfterChangeValue);
            // 
            // AutoStart_TC
            // 
            this.AutoStart_TC.AutoCheck = false;
            this.AutoStart_TC.AutoSize = true;
            this.AutoStart_TC.Location = new System.Drawing.Point(69, 20);
            this.AutoStart_TC.Name = "AutoStart_TC";
            this.AutoStart_TC.Size = new System.Drawing.Size(73, 17);
            this.AutoStart_TC.TabIndex = 57;
            this.AutoStart_TC.Text = "Auto Start";
            this.AutoStart_TC.UseVisualStyleBackColor = true;
            this.AutoStart_TC.Click += new System.EventHandler(this.AutoStart_TC_Click);
            // 
            // FileData_TC
            // 
            this.FileData_TC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FileData_TC.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileData_TC.Location = new System.Drawing.Point(155, 54);
            this.FileData_TC.Name = "FileData_TC";
            this.FileData_TC.Size = new System.Drawing.Size(94, 27);
            this.FileData_TC.TabIndex = 56;
            this.FileData_TC.Text = "File Data";
            this.FileData_TC.UseVisualStyleBackColor = false;
            this.FileData_TC.Click += new System.EventHandler(this.FileDataButton_Click);
            // 
            // TC_Acquire
            // 
            this.TC_Acquire.AccessibleDescription = "4";
            this.TC_Acquire.BackColor = System.Drawing.SystemColors.Control;
            this.TC_Acquire.Border = NationalInstruments.UI.Border.SolidBlack;
            this.TC_Acquire.Location = new System.Drawing.Point(10, 4);
            this.TC_Acquire.Name = "TC_Acquire";
            this.TC_Acquire.OffColor = System.Drawing.Color.Gray;
            this.TC_Acquire.OnColor = System.Drawing.Color.Lime;
            this.TC_Acquire.Size = new System.Drawing.Size(53, 48);
            this.TC_Acquire.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.TC_Acquire.TabIndex = 55;
            this.TC_Acquire.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.TC_Acquire_StateChanged);
            // 
            // AcquistionStatusPanel_TC
            // 
            this.AcquistionStatusPanel_TC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.AcquistionStatusPanel_TC.Controls.Add(this.label69);
            this.AcquistionStatusPanel_TC.Controls.Add(this.AcquistionStatusLabel_TC);
            this.AcquistionStatusPanel_TC.Controls.Add(this.AcquistionStatusProgress_TC);
            this.AcquistionStatusPanel_TC.Location = new System.Drawing.Point(155, 12);
            this.AcquistionStatusPanel_TC.Name = "AcquistionStatusPanel_TC";
            this.AcquistionStatusPanel_TC.Size = new System.Drawing.Size(288, 34);
            this.AcquistionStatusPanel_TC.TabIndex = 54;
            this.AcquistionStatusPanel_TC.Visible = false;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(145, 9);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(0, 16);
            this.label69.TabIndex = 19;
            // 
            // AcquistionStatusLabel_TC
            // 
            this.AcquistionStatusLabel_TC.AutoSize = true;
            this.AcquistionStatusLabel_TC.Location = new System.Drawing.Point(3, 9);
            this.AcquistionStatusLabel_TC.Name = "AcquistionStatusLabel_TC";
            this.AcquistionStatusLabel_TC.Size = new System.Drawing.Size(136, 16);
            this.AcquistionStatusLabel_TC.TabIndex = 18;
            this.AcquistionStatusLabel_TC.Text = "Retrieving Waveform #";
            // 
            // AcquistionStatusProgress_TC
            // 
            this.AcquistionStatusProgress_TC.BackColor = System.Drawing.Color.White;
            this.AcquistionStatusProgress_TC.BarColor = System.Drawing.Color.Yellow;
            this.AcquistionStatusProgress_TC.BorderColor = System.Drawing.Color.White;
            this.AcquistionStatusProgress_TC.FillStyle = PrivoVan.Screen_Controls.ColorProgressBar.FillStyles.Dashed;
            this.AcquistionStatusProgress_TC.ForeColor = System.Drawing.Color.White;
            this.AcquistionStatusProgress_TC.Location = new System.Drawing.Point(169, 10);
            this.AcquistionStatusProgress_TC.Maximum = 100;
            this.AcquistionStatusProgress_TC.Minimum = 0;
            this.AcquistionStatusProgress_TC.Name = "AcquistionStatusProgress_TC";
            this.AcquistionStatusProgress_TC.Size = new System.Drawing.Size(106, 15);
            this.AcquistionStatusProgress_TC.Step = 1;
            this.AcquistionStatusProgress_TC.TabIndex = 17;
            this.AcquistionStatusProgress_TC.Value = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.YProfile);
            this.tabControl1.Controls.Add(this.XProfileF3200);
            this.tabControl1.Controls.Add(this.XProfileF100);
            this.tabControl1.Location = new System.Drawing.Point(10, 87);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(981, 445);
            this.tabControl1.TabIndex = 15;
            // 
            // YProfile
            //
            this.YProfile.Controls.Add(this.YProfilePlot);
            this.YProfile.Location = new System.Drawing.Point(4, 25);
            this.YProfile.Name = "YProfile";
            this.YProfile.Padding = new System.Windows.Forms.Padding(3);
            this.YProfile.Size = new System.Drawing.Size(973, 416);
            this.YProfile.TabIndex = 0;
            this.YProfile.Text = "Y Profile (F3200)";
            this.YProfile.UseVisualStyleBackColor = true;
            //
            // YProfilePlot
            // 
            this.YProfilePlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.YProfilePlot.Location = new System.Drawing.Point(3, 3);
            this.YProfilePlot.Name = "YProfilePlot";
            this.YProfilePlot.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot1});
            this.YProfilePlot.Size = new System.Drawing.Size(967, 410);
            this.YProfilePlot.TabIndex = 0;
            this.YProfilePlot.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxisF3200Y});
            this.YProfilePlot.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxisF3200Y});
            // 
            // waveformPlot1
            // 
            this.waveformPlot1.FillMode = NationalInstruments.UI.PlotFillMode.Lines;
            this.waveformPlot1.LineToBaseColor = System.Drawing.Color.Yellow;
            this.waveformPlot1.LineToBaseWidth = 18F;
            this.waveformPlot1.XAxis = this.xAxisF3200Y;
            this.waveformPlot1.YAxis = this.yAxisF3200Y;
            // 
            // xAxisF3200Y
            // 
            this.xAxisF3200Y.Range = new NationalInstruments.UI.Range(1, 32);
            // 
            // XProfileF3200
            // 
            this.XProfileF3200.Controls.Add(this.XProfileF3200Plot);
            this.XProfileF3200.Location = new System.Drawing.Point(4, 25);
            this.XProfileF3200.Name = "XProfileF3200";
            this.XProfileF3200.Padding = new System.Windows.Forms.Padding(3);
            this.XProfileF3200.Size = new System.Drawing.Size(973, 416);
            this.XProfileF3200.TabIndex = 1;
            this.XProfileF3200.Text = "X Profile (F3200)";
            this.XProfileF3200.UseVisualStyleBackColor = true;
            // 
            // XProfileF3200Plot
            // 
            this.XProfileF3200Plot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.XProfileF3200Plot.Location = new System.Drawing.Point(3, 3);
            this.XProfileF3200Plot.Name = "XProfileF3200Plot";
            this.XProfileF3200Plot.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot33,
            this.scatterPlot34,
            this.scatterPlot35,
            this.scatterPlot36,
            this.scatterPlot37,
            this.scatterPlot38,
            this.scatterPlot39,
            this.scatterPlot40,
            this.scatterPlot41,
            this.scatterPlot42,
            this.scatterPlot43,
            this.scatterPlot44,
            this.scatterPlot45,
            this.scatterPlot46,
            this.scatterPlot47,
            this.scatterPlot48,
            this.scatterPlot49,
            this.scatterPlot50,
            this.scatterPlot51,
            this.scatterPlot52,
            this.scatterPlot53,
            this.scatterPlot54,
            this.scatterPlot55,
            this.scatterPlot56,
            this.scatterPlot57,
            this.scatterPlot58,
            this.scatterPlot59,
            this.scatterPlot60,
            this.scatterPlot61,
            this.scatterPlot62,
            this.scatterPlot63,
            this.scatterPlot64});
            this.XProfileF3200Plot.Size = new System.Drawing.Size(967, 410);
            this.XProfileF3200Plot.TabIndex = 11;
            this.XProfileF3200Plot.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxisF3200X});
            this.XProfileF3200Plot.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxisF3200X});
            // 
            // scatterPlot33
            // 
            this.scatterPlot33.XAxis = this.xAxisF3200X;
            this.scatterPlot33.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot34
            // 
            this.scatterPlot34.LineColor = System.Drawing.Color.Red;
            this.scatterPlot34.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot34.XAxis = this.xAxisF3200X;
            this.scatterPlot34.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot35
            // 
            this.scatterPlot35.LineColor = System.Drawing.Color.Turquoise;
            this.scatterPlot35.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot35.XAxis = this.xAxisF3200X;
            this.scatterPlot35.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot36
            // 
            this.scatterPlot36.LineColor = System.Drawing.Color.Magenta;
            this.scatterPlot36.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot36.XAxis = this.xAxisF3200X;
            this.scatterPlot36.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot37
            // 
            this.scatterPlot37.LineColor = System.Drawing.Color.White;
            this.scatterPlot37.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot37.XAxis = this.xAxisF3200X;
            this.scatterPlot37.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot38
            // 
            this.scatterPlot38.LineColor = System.Drawing.Color.Blue;
            this.scatterPlot38.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot38.XAxis = this.xAxisF3200X;
            this.scatterPlot38.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot39
            // 
            this.scatterPlot39.LineColor = System.Drawing.Color.MediumOrchid;
            this.scatterPlot39.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot39.XAxis = this.xAxisF3200X;
            this.scatterPlot39.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot40
            // 
            this.scatterPlot40.LineColor = System.Drawing.Color.Yellow;
            this.scatterPlot40.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot40.XAxis = this.xAxisF3200X;
            this.scatterPlot40.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot41
            // 
            this.scatterPlot41.LineColor = System.Drawing.Color.MediumAquamarine;
            this.scatterPlot41.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot41.XAxis = this.xAxisF3200X;
            this.scatterPlot41.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot42
            // 
            this.scatterPlot42.LineColor = System.Drawing.Color.LightSkyBlue;
            this.scatterPlot42.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot42.XAxis = this.xAxisF3200X;
            this.scatterPlot42.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot43
            // 
            this.scatterPlot43.LineColor = System.Drawing.Color.PaleVioletRed;
            this.scatterPlot43.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot43.XAxis = this.xAxisF3200X;
            this.scatterPlot43.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot44
            // 
            this.scatterPlot44.LineColor = System.Drawing.Color.SeaGreen;
            this.scatterPlot44.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot44.XAxis = this.xAxisF3200X;
            this.scatterPlot44.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot45
            // 
            this.scatterPlot45.LineColor = System.Drawing.Color.Teal;
            this.scatterPlot45.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot45.XAxis = this.xAxisF3200X;
            this.scatterPlot45.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot46
            // 
            this.scatterPlot46.LineColor = System.Drawing.Color.PaleTurquoise;
            this.scatterPlot46.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot46.XAxis = this.xAxisF3200X;
            this.scatterPlot46.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot47
            // 
            this.scatterPlot47.LineColor = System.Drawing.Color.SlateBlue;
            this.scatterPlot47.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot47.XAxis = this.xAxisF3200X;
            this.scatterPlot47.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot48
            // 
            this.scatterPlot48.LineColor = System.Drawing.Color.Aquamarine;
            this.scatterPlot48.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot48.XAxis = this.xAxisF3200X;
            this.scatterPlot48.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot49
            // 
            this.scatterPlot49.LineColor = System.Drawing.Color.LightSteelBlue;
            this.scatterPlot49.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot49.XAxis = this.xAxisF3200X;
            this.scatterPlot49.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot50
            // 
            this.scatterPlot50.LineColor = System.Drawing.Color.Khaki;
            this.scatterPlot50.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot50.XAxis = this.xAxisF3200X;
            this.scatterPlot50.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot51
            // 
            this.scatterPlot51.LineColor = System.Drawing.Color.GreenYellow;
            this.scatterPlot51.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot51.XAxis = this.xAxisF3200X;
            this.scatterPlot51.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot52
            // 
            this.scatterPlot52.LineColor = System.Drawing.Color.OliveDrab;
            this.scatterPlot52.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot52.XAxis = this.xAxisF3200X;
            this.scatterPlot52.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot53
            // 
            this.scatterPlot53.LineColor = System.Drawing.Color.SlateGray;
            this.scatterPlot53.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot53.XAxis = this.xAxisF3200X;
            this.scatterPlot53.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot54
            // 
            this.scatterPlot54.LineColor = System.Drawing.Color.Violet;
            this.scatterPlot54.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot54.XAxis = this.xAxisF3200X;
            this.scatterPlot54.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot55
            // 
            this.scatterPlot55.LineColor = System.Drawing.Color.Thistle;
            this.scatterPlot55.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot55.XAxis = this.xAxisF3200X;
            this.scatterPlot55.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot56
            // 
            this.scatterPlot56.LineColor = System.Drawing.Color.LightGoldenrodYellow;
            this.scatterPlot56.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot56.XAxis = this.xAxisF3200X;
            this.scatterPlot56.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot57
            // 
            this.scatterPlot57.LineColor = System.Drawing.Color.PaleGoldenrod;
            this.scatterPlot57.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot57.XAxis = this.xAxisF3200X;
            this.scatterPlot57.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot58
            // 
            this.scatterPlot58.LineColor = System.Drawing.Color.DodgerBlue;
            this.scatterPlot58.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot58.XAxis = this.xAxisF3200X;
            this.scatterPlot58.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot59
            // 
            this.scatterPlot59.LineColor = System.Drawing.Color.Orchid;
            this.scatterPlot59.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot59.XAxis = this.xAxisF3200X;
            this.scatterPlot59.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot60
            // 
            this.scatterPlot60.LineColor = System.Drawing.Color.HotPink;
            this.scatterPlot60.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot60.XAxis = this.xAxisF3200X;
            this.scatterPlot60.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot61
            // 
            this.scatterPlot61.LineColor = System.Drawing.Color.HotPink;
            this.scatterPlot61.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot61.XAxis = this.xAxisF3200X;
            this.scatterPlot61.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot62
            // 
            this.scatterPlot62.LineColor = System.Drawing.Color.MediumTurquoise;
            this.scatterPlot62.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot62.XAxis = this.xAxisF3200X;
            this.scatterPlot62.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot63
            // 
            this.scatterPlot63.LineColor = System.Drawing.Color.BlueViolet;
            this.scatterPlot63.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot63.XAxis = this.xAxisF3200X;
            this.scatterPlot63.YAxis = this.yAxisF3200X;
            // 
            // scatterPlot64
            // 
            this.scatterPlot64.LineColor = System.Drawing.Color.RoyalBlue;
            this.scatterPlot64.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot64.XAxis = this.xAxisF3200X;
            this.scatterPlot64.YAxis = this.yAxisF3200X;
            // 
            // XProfileF100
            // 
            this.XProfileF100.Controls.Add(this.XProfileF100Plot);
            this.XProfileF100.Location = new System.Drawing.Point(4, 25);
            this.XProfileF100.Name = "XProfileF100";
            this.XProfileF100.Size = new System.Drawing.Size(973, 416);
            this.XProfileF100.TabIndex = 2;
            this.XProfileF100.Text = "X Profile(F100)";
            this.XProfileF100.UseVisualStyleBackColor = true;
            // 
            // XProfileF100Plot
            // 
            this.XProfileF100Plot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.XProfileF100Plot.Location = new System.Drawing.Point(0, 0);
            this.XProfileF100Plot.Name = "XProfileF100Plot";
            this.XProfileF100Plot.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this.XProfileF100Plot.Size = new System.Drawing.Size(973, 416);
            this.XProfileF100Plot.TabIndex = 0;
            this.XProfileF100Plot.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxisF100X});
            this.XProfileF100Plot.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxisF100X});
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.XAxis = this.xAxisF100X;
            this.scatterPlot1.YAxis = this.yAxisF100X;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.TotalF100);
            this.groupBox21.Location = new System.Drawing.Point(870, 5);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(121, 58);
            this.groupBox21.TabIndex = 12;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "F100 Integral";
            // 
            // TotalF100
            // 
            this.TotalF100.BackColor = System.Drawing.Color.White;
            this.TotalF100.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
    }
}
