namespace PrivoVan.PSI.Loops.UI
{
    public partial class VALBEZA_A500LoopControllerUI : VALBEZALoopUI
    {
        private void InitializeComponentPart2()
        {
            //
            // RunStopSwitch
            //
            this.RunStopSwitch.AccessibleDescription = "4";
            this.RunStopSwitch.Location = new System.Drawing.Point(94, 0);
            this.RunStopSwitch.Margin = new System.Windows.Forms.Padding(0);
            this.RunStopSwitch.Name = "RunStopSwitch";
            this.RunStopSwitch.OffColor = System.Drawing.Color.Gray;
            this.RunStopSwitch.OnColor = System.Drawing.Color.Lime;
            this.RunStopSwitch.Size = new System.Drawing.Size(53, 48);
            this.RunStopSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.RunStopSwitch.TabIndex = 30;
            this.RunStopSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.RunStopSwitch_StateChanged);
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(0, 0);
            this.label20.Margin = new System.Windows.Forms.Padding(0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(94, 22);
            this.label20.TabIndex = 31;
            this.label20.Text = "Run/Stop:";
            // 
            // Once
            // 
            this.Once.AutoSize = true;
            this.Once.Checked = true;
            this.Once.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Once.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Once.Location = new System.Drawing.Point(31, 24);
            this.Once.Name = "Once";
            this.Once.Size = new System.Drawing.Size(60, 20);
            this.Once.TabIndex = 54;
            this.Once.Text = "Once";
            this.Once.UseVisualStyleBackColor = true;
            //
            // pictureBox1
            //
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::PrivoVan.PSI.UI.WindowsForms.Properties.Resources.pyramid;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(41, 41);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // valbezaScope1
            // 
            this.valbezaScope1.AveragingControlsVisible = false;
            this.valbezaScope1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.valbezaScope1.ColorHistogram = System.Drawing.Color.Yellow;
            this.valbezaScope1.CouplingControlsVisible = false;
            this.valbezaScope1.DataLegendVisible = false;
            this.valbezaScope1.DataScaleFactor = 1D;
            this.valbezaScope1.Location = new System.Drawing.Point(3, 3);
            this.valbezaScope1.Name = "valbezaScope1";
            this.valbezaScope1.RunSwitchVisible = false;
            this.valbezaScope1.Size = new System.Drawing.Size(600, 484);
            this.valbezaScope1.TabIndex = 57;
            this.valbezaScope1.ZeroingControlsVisible = false;
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.label73);
            this.groupBox2.Controls.Add(this.ScopeTimeoutEdit);
            this.groupBox2.Controls.Add(this.label72);
            this.groupBox2.Controls.Add(this.ScopeNumberSamplesEdit);
            this.groupBox2.Location = new System.Drawing.Point(831, 458);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(153, 74);
            this.groupBox2.TabIndex = 55;
            this.groupBox2.TabStop = false;
            //
            // label73
            //
            this.label73.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(42, 23);
            this.label73.Margin = new System.Windows.Forms.Padding(0);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(42, 16);
            this.label73.TabIndex = 63;
            this.label73.Text = "Count";
            //
            // ScopeTimeoutEdit
            //
            this.ScopeTimeoutEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScopeTimeoutEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditableWhenEnabled;
            this.ScopeTimeoutEdit.Location = new System.Drawing.Point(93, 45);
            this.ScopeTimeoutEdit.Name = "ScopeTimeoutEdit";
            this.ScopeTimeoutEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.ScopeTimeoutEdit.Size = new System.Drawing.Size(54, 20);
            this.ScopeTimeoutEdit.TabIndex = 61;
            this.ScopeTimeoutEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ScopeTimeoutEdit.Value = 1;
            this.ScopeTimeoutEdit.Leave += new System.EventHandler(this.ScopeTimeoutEdit_Leave);
            //
            // label72
            //
            this.label72.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(15, 47);
            this.label72.Margin = new System.Windows.Forms.Padding(0);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(69, 16);
            this.label72.TabIndex = 62;
            this.label72.Text = "Timeout(s)";
            //
            // ScopeNumberSamplesEdit
            //
            this.ScopeNumberSamplesEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScopeNumberSamplesEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScopeNumberSamplesEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditableWhenEnabled;
            this.ScopeNumberSamplesEdit.Location = new System.Drawing.Point(92, 21);
            this.ScopeNumberSamplesEdit.Name = "ScopeNumberSamplesEdit";
            this.ScopeNumberSamplesEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.ScopeNumberSamplesEdit.Size = new System.Drawing.Size(55, 20);
            this.ScopeNumberSamplesEdit.TabIndex = 11;
            this.ScopeNumberSamplesEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ScopeNumberSamplesEdit.Value = 1024;
            this.ScopeNumberSamplesEdit.Leave += new System.EventHandler(this.ScopeNumberSamplesEdit_Leave);
            //
            // Switch9Label
            //
            this.Switch9Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch9Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch9Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch9Label.Location = new System.Drawing.Point(864, 363);
            this.Switch9Label.Name = "Switch9Label";
            this.Switch9Label.ReadOnly = true;
            this.Switch9Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch9Label.Size = new System.Drawing.Size(128, 79);
            this.Switch9Label.TabIndex = 52;
            this.Switch9Label.Text = "UNASSIGNED";
            //
            // Switch8Label
            //
            this.Switch8Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch8Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch8Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch8Label.Location = new System.Drawing.Point(864, 281);
            this.Switch8Label.Name = "Switch8Label";
            this.Switch8Label.ReadOnly = true;
            this.Switch8Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch8Label.Size = new System.Drawing.Size(128, 79);
            this.Switch8Label.TabIndex = 51;
            this.Switch8Label.Text = "UNASSIGNED";
            //
            // Switch7Label
            //
            this.Switch7Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch7Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch7Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch7Label.Location = new System.Drawing.Point(864, 199);
            this.Switch7Label.Name = "Switch7Label";
            this.Switch7Label.ReadOnly = true;
            this.Switch7Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch7Label.Size = new System.Drawing.Size(128, 79);
            this.Switch7Label.TabIndex = 50;
            this.Switch7Label.Text = "UNASSIGNED";
            //
            // Switch6Label
            //
            this.Switch6Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch6Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch6Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch6Label.Location = new System.Drawing.Point(864, 117);
            this.Switch6Label.Name = "Switch6Label";
            this.Switch6Label.ReadOnly = true;
            this.Switch6Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch6Label.Size = new System.Drawing.Size(128, 79);
            this.Switch6Label.TabIndex = 49;
            this.Switch6Label.Text = "UNASSIGNED";
            //
            // Switch5Label
            //
            this.Switch5Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch5Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch5Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch5Label.Location = new System.Drawing.Point(864, 35);
            this.Switch5Label.Name = "Switch5Label";
            this.Switch5Label.ReadOnly = true;
            this.Switch5Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch5Label.Size = new System.Drawing.Size(128, 79);
            this.Switch5Label.TabIndex = 48;
            this.Switch5Label.Text = "UNASSIGNED";
            //
            // label13
            //
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label13.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(805, 421);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 21);
            this.label13.TabIndex = 47;
            this.label13.Text = "#10";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label23
            //
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label23.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(805, 339);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 21);
            this.label23.TabIndex = 46;
            this.label23.Text = "#9";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label24
            //
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label24.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(805, 257);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 21);
            this.label24.TabIndex = 45;
            this.label24.Text = "#8";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label25
            //
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label25.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(805, 175);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 21);
            this.label25.TabIndex = 44;
            this.label25.Text = "#7";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label26
            //
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label26.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(804, 93);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(54, 21);
            this.label26.TabIndex = 43;
            this.label26.Text = "#6";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // ScopeSwitch9
            //
            this.ScopeSwitch9.AccessibleDescription = "9";
            this.ScopeSwitch9.BackColor = System.Drawing.Color.White;
            this.ScopeSwitch9.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch9.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch9.Location = new System.Drawing.Point(805, 363);
            this.ScopeSwitch9.Name = "ScopeSwitch9";
            this.ScopeSwitch9.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch9.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch9.TabIndex = 42;
            this.ScopeSwitch9.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // ScopeSwitch8
            //
            this.ScopeSwitch8.AccessibleDescription = "8";
            this.ScopeSwitch8.BackColor = System.Drawing.Color.SkyBlue;
            this.ScopeSwitch8.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch8.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch8.Location = new System.Drawing.Point(805, 281);
            this.ScopeSwitch8.Name = "ScopeSwitch8";
            this.ScopeSwitch8.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch8.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch8.TabIndex = 41;
            this.ScopeSwitch8.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // ScopeSwitch7
            //
            this.ScopeSwitch7.AccessibleDescription = "7";
            this.ScopeSwitch7.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.ScopeSwitch7.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch7.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch7.Location = new System.Drawing.Point(805, 199);
            this.ScopeSwitch7.Name = "ScopeSwitch7";
            this.ScopeSwitch7.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch7.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch7.TabIndex = 40;
            this.ScopeSwitch7.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // ScopeSwitch6
            //
            this.ScopeSwitch6.AccessibleDescription = "6";
            this.ScopeSwitch6.BackColor = System.Drawing.Color.Silver;
            this.ScopeSwitch6.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch6.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch6.Location = new System.Drawing.Point(805, 117);
            this.ScopeSwitch6.Name = "ScopeSwitch6";
            this.ScopeSwitch6.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch6.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch6.TabIndex = 39;
            this.ScopeSwitch6.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // ScopeSwitch5
            //
            this.ScopeSwitch5.AccessibleDescription = "5";
            this.ScopeSwitch5.BackColor = System.Drawing.Color.Magenta;
            this.ScopeSwitch5.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch5.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch5.Location = new System.Drawing.Point(805, 35);
            this.ScopeSwitch5.Name = "ScopeSwitch5";
            this.ScopeSwitch5.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch5.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch5.TabIndex = 38;
            this.ScopeSwitch5.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // FileDataButton
            //
            this.FileDataButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileDataButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FileDataButton.Location = new System.Drawing.Point(606, 490);
            this.FileDataButton.Name = "FileDataButton";
            this.FileDataButton.Size = new System.Drawing.Size(97, 47);
            this.FileDataButton.TabIndex = 36;
            this.FileDataButton.Text = "File Data";
            this.FileDataButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FileDataButton.Click += new System.EventHandler(this.FileDataButton_Click);
            //
            // groupBox111
            //
            this.groupBox111.Controls.Add(this.ScopeSamplingRateEditCheck);
            this.groupBox111.Controls.Add(this.ScopeSampleRateMaxCheck);
            this.groupBox111.Controls.Add(this.ScopeSampleRateEdit);
            this.groupBox111.Location = new System.Drawing.Point(712, 458);
            this.groupBox111.Name = "groupBox111";
            this.groupBox111.Size = new System.Drawing.Size(113, 74);
            this.groupBox111.TabIndex = 34;
            this.groupBox111.TabStop = false;
            this.groupBox111.Text = "Sample Rate";
            //
            // ScopeSamplingRateEditCheck
            //
            this.ScopeSamplingRateEditCheck.AutoSize = true;
            this.ScopeSamplingRateEditCheck.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScopeSamplingRateEditCheck.Location = new System.Drawing.Point(15, 23);
            this.ScopeSamplingRateEditCheck.Name = "ScopeSamplingRateEditCheck";
            this.ScopeSamplingRateEditCheck.Size = new System.Drawing.Size(37, 18);
            this.ScopeSamplingRateEditCheck.TabIndex = 16;
            this.ScopeSamplingRateEditCheck.Text = "us";
            this.ScopeSamplingRateEditCheck.UseVisualStyleBackColor = true;
            this.ScopeSamplingRateEditCheck.CheckedChanged += new System.EventHandler(this.ScopeSamplingRateEditCheck_CheckedChanged);
            //
            // ScopeSampleRateMaxCheck
            //
            this.ScopeSampleRateMaxCheck.AutoSize = true;
            this.ScopeSampleRateMaxCheck.Checked = true;
            this.ScopeSampleRateMaxCheck.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScopeSampleRateMaxCheck.Location = new System.Drawing.Point(15, 47);
            this.ScopeSampleRateMaxCheck.Name = "ScopeSampleRateMaxCheck";
            this.ScopeSampleRateMaxCheck.Size = new System.Drawing.Size(69, 18);
            this.ScopeSampleRateMaxCheck.TabIndex = 15;
            this.ScopeSampleRateMaxCheck.TabStop = true;
            this.ScopeSampleRateMaxCheck.Text = "Maximum";
            this.ScopeSampleRateMaxCheck.UseVisualStyleBackColor = true;
            this.ScopeSampleRateMaxCheck.CheckedChanged += new System.EventHandler(this.ScopeSampleRateMaxCheck_CheckedChanged);
            //
            // ScopeSampleRateEdit
            //
            this.ScopeSampleRateEdit.Enabled = false;
            this.ScopeSampleRateEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScopeSampleRateEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScopeSampleRateEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditableWhenEnabled;
            this.ScopeSampleRateEdit.Location = new System.Drawing.Point(58, 23);
            this.ScopeSampleRateEdit.Name = "ScopeSampleRateEdit";
            this.ScopeSampleRateEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.ScopeSampleRateEdit.Size = new System.Drawing.Size(42, 20);
            this.ScopeSampleRateEdit.TabIndex = 13;
            this.ScopeSampleRateEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ScopeSampleRateEdit.Value = 50;
            this.ScopeSampleRateEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ScopeSampleRateEdit_AfterChangeValue);
            //
            // WaveformEditButton
            //
            this.WaveformEditButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WaveformEditButton.Location = new System.Drawing.Point(883, 3);
            this.WaveformEditButton.Name = "WaveformEditButton";
            this.WaveformEditButton.Size = new System.Drawing.Size(108, 29);
            this.WaveformEditButton.TabIndex = 28;
            this.WaveformEditButton.Text = "Waveforms";
            this.WaveformEditButton.UseVisualStyleBackColor = true;
            this.WaveformEditButton.Click += new System.EventHandler(this.WaveformEditButton_Click);
            //
            // Switch4Label
            //
            this.Switch4Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch4Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch4Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch4Label.Location = new System.Drawing.Point(669, 363);
            this.Switch4Label.Name = "Switch4Label";
            this.Switch4Label.ReadOnly = true;
            this.Switch4Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch4Label.Size = new System.Drawing.Size(128, 79);
            this.Switch4Label.TabIndex = 27;
            this.Switch4Label.Text = "UNASSIGNED";
            //
            // Switch3Label
            //
            this.Switch3Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch3Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch3Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch3Label.Location = new System.Drawing.Point(669, 281);
            this.Switch3Label.Name = "Switch3Label";
            this.Switch3Label.ReadOnly = true;
            this.Switch3Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch3Label.Size = new System.Drawing.Size(128, 79);
            this.Switch3Label.TabIndex = 26;
            this.Switch3Label.Text = "UNASSIGNED";
            //
            // Switch2Label
            //
            this.Switch2Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch2Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch2Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch2Label.Location = new System.Drawing.Point(669, 199);
            this.Switch2Label.Name = "Switch2Label";
            this.Switch2Label.ReadOnly = true;
            this.Switch2Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch2Label.Size = new System.Drawing.Size(128, 79);
            this.Switch2Label.TabIndex = 25;
            this.Switch2Label.Text = "UNASSIGNED";
            //
            // Switch1Label
            //
            this.Switch1Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch1Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch1Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch1Label.Location = new System.Drawing.Point(669, 117);
            this.Switch1Label.Name = "Switch1Label";
            this.Switch1Label.ReadOnly = true;
            this.Switch1Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch1Label.Size = new System.Drawing.Size(128, 79);
            this.Switch1Label.TabIndex = 24;
            this.Switch1Label.Text = "UNASSIGNED";
            //
            // Switch0Label
            //
            this.Switch0Label.BackColor = System.Drawing.SystemColors.Control;
            this.Switch0Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Switch0Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Switch0Label.Location = new System.Drawing.Point(669, 35);
            this.Switch0Label.Name = "Switch0Label";
            this.Switch0Label.ReadOnly = true;
            this.Switch0Label.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Switch0Label.Size = new System.Drawing.Size(128, 79);
            this.Switch0Label.TabIndex = 23;
            this.Switch0Label.Text = "UNASSIGNED";
            //
            // label19
            //
            this.label19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label19.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(610, 421);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 21);
            this.label19.TabIndex = 22;
            this.label19.Text = "#5";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label18
            //
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label18.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(610, 339);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 21);
            this.label18.TabIndex = 21;
            this.label18.Text = "#4";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label17
            //
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label17.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(610, 257);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 21);
            this.label17.TabIndex = 20;
            this.label17.Text = "#3";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label16
            //
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label16.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(610, 175);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 21);
            this.label16.TabIndex = 19;
            this.label16.Text = "#2";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label15
            //
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(609, 93);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(54, 21);
            this.label15.TabIndex = 18;
            this.label15.Text = "#1";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label14
            //
            this.label14.BackColor = System.Drawing.Color.LightGray;
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label14.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(610, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(382, 29);
            this.label14.TabIndex = 17;
            this.label14.Text = "Scope Channels";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // ScopeSwitch4
            //
            this.ScopeSwitch4.AccessibleDescription = "4";
            this.ScopeSwitch4.BackColor = System.Drawing.Color.Pink;
            this.ScopeSwitch4.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch4.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch4.Location = new System.Drawing.Point(610, 363);
            this.ScopeSwitch4.Name = "ScopeSwitch4";
            this.ScopeSwitch4.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch4.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch4.TabIndex = 16;
            this.ScopeSwitch4.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // ScopeSwitch3
            //
            this.ScopeSwitch3.AccessibleDescription = "3";
            this.ScopeSwitch3.BackColor = System.Drawing.Color.Yellow;
            this.ScopeSwitch3.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch3.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch3.Location = new System.Drawing.Point(610, 281);
            this.ScopeSwitch3.Name = "ScopeSwitch3";
            this.ScopeSwitch3.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch3.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch3.TabIndex = 15;
            this.ScopeSwitch3.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // ScopeSwitch2
            //
            this.ScopeSwitch2.AccessibleDescription = "2";
            this.ScopeSwitch2.BackColor = System.Drawing.Color.Red;
            this.ScopeSwitch2.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch2.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch2.Location = new System.Drawing.Point(610, 199);
            this.ScopeSwitch2.Name = "ScopeSwitch2";
            this.ScopeSwitch2.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch2.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch2.TabIndex = 14;
            this.ScopeSwitch2.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // ScopeSwitch1
            //
            this.ScopeSwitch1.AccessibleDescription = "1";
            this.ScopeSwitch1.BackColor = System.Drawing.Color.Lime;
            this.ScopeSwitch1.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch1.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch1.Location = new System.Drawing.Point(610, 117);
            this.ScopeSwitch1.Name = "ScopeSwitch1";
            this.ScopeSwitch1.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch1.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch1.TabIndex = 13;
            this.ScopeSwitch1.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // ScopeSwitch0
            //
            this.ScopeSwitch0.AccessibleDescription = "0";
            this.ScopeSwitch0.BackColor = System.Drawing.Color.SlateBlue;
            this.ScopeSwitch0.Border = NationalInstruments.UI.Border.SolidBlack;
            this.ScopeSwitch0.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Momentary;
            this.ScopeSwitch0.Location = new System.Drawing.Point(610, 35);
            this.ScopeSwitch0.Name = "ScopeSwitch0";
            this.ScopeSwitch0.Size = new System.Drawing.Size(53, 55);
            this.ScopeSwitch0.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton;
            this.ScopeSwitch0.TabIndex = 12;
            this.ScopeSwitch0.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.ScopeSwitch0_StateChanged);
            //
            // InitiateButton
            //
            this.InitiateButton.Location = new System.Drawing.Point(866, 627);
            this.InitiateButton.Name = "InitiateButton";
            this.InitiateButton.Size = new System.Drawing.Size(146, 23);
            this.InitiateButton.TabIndex = 56;
            this.InitiateButton.Text = "Initiate Devices";
            this.InitiateButton.UseVisualStyleBackColor = true;
            this.InitiateButton.Click += new System.EventHandler(this.InitiateDevicesButton_Click);
            //
            // SaveScopeFileDialog
            //
            this.SaveScopeFileDialog.Filter = "A500 Scope File (*.csv)|*.csv";
            //
            // GCTab
            //
            this.GCTab.Controls.Add(this.GateCounterInternalTabControl);
            this.GCTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GCTab.ImageIndex = -1;
            this.GCTab.Location = new System.Drawing.Point(4, 32);
            this.GCTab.Name = "GCTab";
            this.GCTab.Size = new System.Drawing.Size(996, 537);
            this.GCTab.TabIndex = 6;
            this.GCTab.Text = "Gate-Counter";
            this.GCTab.Visible = false;
            //
            // GateCounterInternalTabControl
            //
            this.GateCounterInternalTabControl.Controls.Add(this.GateDataTabPage);
            this.GateCounterInternalTabControl.Controls.Add(this.GateSetupTabPage);
            this.GateCounterInternalTabControl.Location = new System.Drawing.Point(3, 3);
            this.GateCounterInternalTabControl.Name = "GateCounterInternalTabControl";
            this.GateCounterInternalTabControl.SelectedIndex = 0;
            this.GateCounterInternalTabControl.Size = new System.Drawing.Size(989, 531);
            this.GateCounterInternalTabControl.TabIndex = 63;
            //
            // GateDataTabPage
            //
            this.GateDataTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.GateDataTabPage.Controls.Add(this.GateCounterPlot);
            this.GateDataTabPage.Controls.Add(this.GCRateCheck);
            this.GateDataTabPage.Controls.Add(this.TriggeringLED);
            this.GateDataTabPage.Controls.Add(this.MeasuringLED);
            this.GateDataTabPage.Controls.Add(this.label41);
            this.GateDataTabPage.Controls.Add(this.label61);
            this.GateDataTabPage.Controls.Add(this.label35);
            this.GateDataTabPage.Controls.Add(this.label46);
            this.GateDataTabPage.Controls.Add(this.ScalerData10Edit);
            this.GateDataTabPage.Controls.Add(this.label36);
            this.GateDataTabPage.Controls.Add(this.ScalerTriggerNumberEdit);
            this.GateDataTabPage.Controls.Add(this.ScalerData9Edit);
            this.GateDataTabPage.Controls.Add(this.GCInitiateButton);
            this.GateDataTabPage.Controls.Add(this.label37);
            this.GateDataTabPage.Controls.Add(this.label45);
            this.GateDataTabPage.Controls.Add(this.ScalerData8Edit);
            this.GateDataTabPage.Controls.Add(this.GCAbortButton);
            this.GateDataTabPage.Controls.Add(this.label38);
            this.GateDataTabPage.Controls.Add(this.ScalerTimeSinceStartEdit);
            this.GateDataTabPage.Controls.Add(this.ScalerData7Edit);
            this.GateDataTabPage.Controls.Add(this.CycleNumberEdit);
            this.GateDataTabPage.Controls.Add(this.label39);
            this.GateDataTabPage.Controls.Add(this.ScalerData6Edit);
            this.GateDataTabPage.Controls.Add(this.label40);
            this.GateDataTabPage.Controls.Add(this.label33);
            this.GateDataTabPage.Controls.Add(this.ScalerData5Edit);
            this.GateDataTabPage.Controls.Add(this.ScalerData1Edit);
            this.GateDataTabPage.Controls.Add(this.label32);
            this.GateDataTabPage.Controls.Add(this.label29);
            this.GateDataTabPage.Controls.Add(this.ScalerData4Edit);
            this.GateDataTabPage.Controls.Add(this.ScalerData2Edit);
            this.GateDataTabPage.Controls.Add(this.label31);
            this.GateDataTabPage.Controls.Add(this.label30);
            this.GateDataTabPage.Controls.Add(this.ScalerData3Edit);
            this.GateDataTabPage.Location = new System.Drawing.Point(4, 25);
            this.GateDataTabPage.Name = "GateDataTabPage";
            this.GateDataTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.GateDataTabPage.Size = new System.Drawing.Size(981, 502);
            this.GateDataTabPage.TabIndex = 0;
            this.GateDataTabPage.Text = "Data";
            //
            // GateCounterPlot
            //
            this.GateCounterPlot.AveragingControlsVisible = false;
            this.GateCounterPlot.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.GateCounterPlot.ColorHistogram = System.Drawing.Color.Yellow;
            this.GateCounterPlot.CouplingControlsVisible = false;
            this.GateCounterPlot.DataLegendVisible = false;
            this.GateCounterPlot.DataScaleFactor = 1D;
            this.GateCounterPlot.Location = new System.Drawing.Point(6, 5);
            this.GateCounterPlot.Name = "GateCounterPlot";
            this.GateCounterPlot.RunSwitchVisible = false;
            this.GateCounterPlot.Size = new System.Drawing.Size(732, 496);
            this.GateCounterPlot.TabIndex = 97;
            this.GateCounterPlot.ZeroingControlsVisible = false;
            //
            // GCRateCheck
            //
            this.GCRateCheck.AutoSize = true;
            this.GCRateCheck.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GCRateCheck.Location = new System.Drawing.Point(858, 459);
            this.GCRateCheck.Name = "GCRateCheck";
            this.GCRateCheck.Size = new System.Drawing.Size(106, 20);
            this.GCRateCheck.TabIndex = 96;
            this.GCRateCheck.Text = "Display Rate";
            this.GCRateCheck.UseVisualStyleBackColor = true;
            this.GCRateCheck.CheckedChanged += new System.EventHandler(this.GCRateCheck_CheckedChanged);
            //
            // TriggeringLED
            //
            this.TriggeringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.TriggeringLED.Location = new System.Drawing.Point(883, 63);
            this.TriggeringLED.Name = "TriggeringLED";
            this.TriggeringLED.Size = new System.Drawing.Size(24, 24);
            this.TriggeringLED.TabIndex = 94;
            //
            // MeasuringLED
            //
            this.MeasuringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.MeasuringLED.Location = new System.Drawing.Point(883, 39);
            this.MeasuringLED.Name = "MeasuringLED";
            this.MeasuringLED.Size = new System.Drawing.Size(24, 24);
            this.MeasuringLED.TabIndex = 92;
            //
            // label41
            //
            this.label41.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(907, 63);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(72, 22);
            this.label41.TabIndex = 95;
            this.label41.Text = "Triggering";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label61
            //
            this.label61.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(907, 39);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(72, 22);
            this.label61.TabIndex = 93;
            this.label61.Text = "Measuring";
            this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label35
            //
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(810, 431);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(73, 16);
            this.label35.TabIndex = 80;
            this.label35.Text = "Channel 10";
            //
            // label46
            //
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(759, 110);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(117, 16);
            this.label46.TabIndex = 90;
            this.label46.Text = "Integration Number";
            //
            // ScalerData10Edit
            //
            this.ScalerData10Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData10Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerData10Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData10Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData10Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerData10Edit.Location = new System.Drawing.Point(883, 431);
            this.ScalerData10Edit.Name = "ScalerData10Edit";
            this.ScalerData10Edit.Size = new System.Drawing.Size(81, 22);
            this.ScalerData10Edit.TabIndex = 79;
            this.ScalerData10Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label36
            //
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(811, 403);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(66, 16);
            this.label36.TabIndex = 78;
            this.label36.Text = "Channel 9";
            //
            // ScalerTriggerNumberEdit
            //
            this.ScalerTriggerNumberEdit.BackColor = System.Drawing.Color.Black;
            this.ScalerTriggerNumberEdit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerTriggerNumberEdit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerTriggerNumberEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerTriggerNumberEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerTriggerNumberEdit.Location = new System.Drawing.Point(883, 110);
            this.ScalerTriggerNumberEdit.Name = "ScalerTriggerNumberEdit";
            this.ScalerTriggerNumberEdit.Size = new System.Drawing.Size(81, 22);
            this.ScalerTriggerNumberEdit.TabIndex = 89;
            this.ScalerTriggerNumberEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // ScalerData9Edit
            //
            this.ScalerData9Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData9Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerData9Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData9Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData9Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerData9Edit.Location = new System.Drawing.Point(883, 403);
            this.ScalerData9Edit.Name = "ScalerData9Edit";
            this.ScalerData9Edit.Size = new System.Drawing.Size(81, 22);
            this.ScalerData9Edit.TabIndex = 77;
            this.ScalerData9Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // GCInitiateButton
            //
            this.GCInitiateButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GCInitiateButton.Location = new System.Drawing.Point(744, 6);
            this.GCInitiateButton.Name = "GCInitiateButton";
            this.GCInitiateButton.Size = new System.Drawing.Size(74, 29);
            this.GCInitiateButton.TabIndex = 81;
            this.GCInitiateButton.Text = "Initiate";
            this.GCInitiateButton.UseVisualStyleBackColor = true;
            this.GCInitiateButton.Click += new System.EventHandler(this.GCInitiateButton_Click);
            //
            // label37
            //
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(810, 375);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(66, 16);
            this.label37.TabIndex = 76;
            this.label37.Text = "Channel 8";
            //
            // label45
            //
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(772, 138);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(105, 16);
            this.label45.TabIndex = 88;
            this.label45.Text = "Time Since Start";
            //
            // ScalerData8Edit
            //
            this.ScalerData8Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData8Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerData8Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData8Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData8Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerData8Edit.Location = new System.Drawing.Point(882, 375);
            this.ScalerData8Edit.Name = "ScalerData8Edit";
            this.ScalerData8Edit.Size = new System.Drawing.Size(81, 22);
            this.ScalerData8Edit.TabIndex = 75;
            this.ScalerData8Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // GCAbortButton
            //
            this.GCAbortButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GCAbortButton.Location = new System.Drawing.Point(824, 6);
            this.GCAbortButton.Name = "GCAbortButton";
            this.GCAbortButton.Size = new System.Drawing.Size(74, 29);
            this.GCAbortButton.TabIndex = 82;
            this.GCAbortButton.Text = "Abort";
            this.GCAbortButton.UseVisualStyleBackColor = true;
            this.GCAbortButton.Click += new System.EventHandler(this.GCAbortButton_Click);
            //
            // label38
            //
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(811, 347);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(66, 16);
            this.label38.TabIndex = 74;
            this.label38.Text = "Channel 7";
            //
            // ScalerTimeSinceStartEdit
            //
            this.ScalerTimeSinceStartEdit.BackColor = System.Drawing.Color.Black;
            this.ScalerTimeSinceStartEdit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerTimeSinceStartEdit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerTimeSinceStartEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateEngineeringMode("S's'", true);
            this.ScalerTimeSinceStartEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerTimeSinceStartEdit.Location = new System.Drawing.Point(883, 138);
            this.ScalerTimeSinceStartEdit.Name = "ScalerTimeSinceStartEdit";
            this.ScalerTimeSinceStartEdit.Size = new System.Drawing.Size(81, 22);
            this.ScalerTimeSinceStartEdit.TabIndex = 87;
            this.ScalerTimeSinceStartEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // ScalerData7Edit
            //
            this.ScalerData7Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData7Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerData7Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData7Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData7Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerData7Edit.Location = new System.Drawing.Point(883, 347);
            this.ScalerData7Edit.Name = "ScalerData7Edit";
            this.ScalerData7Edit.Size = new System.Drawing.Size(81, 22);
            this.ScalerData7Edit.TabIndex = 73;
            this.ScalerData7Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // CycleNumberEdit
            //
            this.CycleNumberEdit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CycleNumberEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.CycleNumberEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditableWhenEnabled;
            this.CycleNumberEdit.Location = new System.Drawing.Point(802, 41);
            this.CycleNumberEdit.Name = "CycleNumberEdit";
            this.CycleNumberEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.CycleNumberEdit.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            this.CycleNumberEdit.Size = new System.Drawing.Size(81, 22);
            this.CycleNumberEdit.TabIndex = 83;
            this.CycleNumberEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label39
            //
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(811, 319);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(66, 16);
            this.label39.TabIndex = 72;
            this.label39.Text = "Channel 6";
            //
            // ScalerData6Edit
            //
            this.ScalerData6Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData6Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerData6Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData6Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData6Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerData6Edit.Location = new System.Drawing.Point(883, 319);
            this.ScalerData6Edit.Name = "ScalerData6Edit";
            this.ScalerData6Edit.Size = new System.Drawing.Size(81, 22);
            this.ScalerData6Edit.TabIndex = 71;
            this.ScalerData6Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label40
            //
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(743, 41);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(52, 16);
            this.label40.TabIndex = 84;
            this.label40.Text = "Cycle #";
            //
            // label33
            //
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(811, 291);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(66, 16);
            this.label33.TabIndex = 70;
            this.label33.Text = "Channel 5";
            //
            // ScalerData5Edit
            //
            this.ScalerData5Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData5Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerData5Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData5Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData5Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerData5Edit.Location = new System.Drawing.Point(883, 291);
            this.ScalerData5Edit.Name = "ScalerData5Edit";
            this.ScalerData5Edit.Size = new System.Drawing.Size(81, 22);
            this.ScalerData5Edit.TabIndex = 69;
            this.ScalerData5Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // ScalerData1Edit
            //
            this.ScalerData1Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData1Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerData1Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData1Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData1Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerData1Edit.Location = new System.Drawing.Point(883, 179);
            this.ScalerData1Edit.Name = "ScalerData1Edit";
            this.ScalerData1Edit.Size = new System.Drawing.Size(81, 22);
            this.ScalerData1Edit.TabIndex = 60;
            this.ScalerData1Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(811, 263);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(66, 16);
            this.label32.TabIndex = 68;
            this.label32.Text = "Channel 4";
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(811, 179);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(66, 16);
            this.label29.TabIndex = 62;
            this.label29.Text = "Channel 1";
            //
            // ScalerData4Edit
            //
            this.ScalerData4Edit.BackColor = System.Drawing.Color.Black;
            this.ScalerData4Edit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScalerData4Edit.ForeColor = System.Drawing.Color.Lime;
            this.ScalerData4Edit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ScalerData4Edit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EventsOnly;
            this.ScalerData4Edit.Location = new System.Drawing.Point(883, 263);
            this.ScalerData4Edit.Name = "ScalerData4Edit";
            this.ScalerData4Edit.Size = new System.Drawing.Size(81, 22);
        }
    }
}
