namespace PrivoVan.PSI.Boards.UI
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class VALBEZA_I400BoardUI : VALBEZA_IBoardUI
    {
        private void InitializeComponentPart4()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(VALBEZA_I400BoardUI));
            YGainVal.BackColor = global::System.Drawing.Color.White;
            YGainVal.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            YGainVal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            YGainVal.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            YGainVal.Location = new global::System.Drawing.Point(27, 47);
            YGainVal.Name = "YGainVal";
            YGainVal.Size = new global::System.Drawing.Size(68, 22);
            YGainVal.TabIndex = 73;
            YGainVal.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            YGainVal.Value = 1D;
            YGainVal.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainOffset_AfterChangeValue);
            XGainVal.BackColor = global::System.Drawing.Color.White;
            XGainVal.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            XGainVal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            XGainVal.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            XGainVal.Location = new global::System.Drawing.Point(27, 21);
            XGainVal.Name = "XGainVal";
            XGainVal.Size = new global::System.Drawing.Size(68, 22);
            XGainVal.TabIndex = 34;
            XGainVal.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            XGainVal.Value = 1D;
            XGainVal.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainOffset_AfterChangeValue);
            // 
            // AvailableM400Combo
            // 
            AvailableM400Combo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            AvailableM400Combo.FormattingEnabled = true;
            AvailableM400Combo.Location = new global::System.Drawing.Point(751, 3);
            AvailableM400Combo.Name = "AvailableM400Combo";
            AvailableM400Combo.Size = new global::System.Drawing.Size(207, 24);
            AvailableM400Combo.TabIndex = 0;
            AvailableM400Combo.SelectedIndexChanged += new global::System.EventHandler(this.AvailableM400Combo_SelectedIndexChanged);
            // 
            // labelI40014
            // 
            labelI40014.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
            labelI40014.AutoSize = true;
            labelI40014.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelI40014.Location = new global::System.Drawing.Point(621, 6);
            labelI40014.Name = "labelI40014";
            labelI40014.Size = new global::System.Drawing.Size(124, 18);
            labelI40014.TabIndex = 1;
            labelI40014.Text = "Available M400s";
            // 
            // valbeZa_I400BoardTester1
            // 
            valbeZa_I400BoardTester1.BackColor = global::System.Drawing.SystemColors.Control;
            valbeZa_I400BoardTester1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            valbeZa_I400BoardTester1.Enabled = false;
            valbeZa_I400BoardTester1.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valbeZa_I400BoardTester1.Location = new global::System.Drawing.Point(3, 40);
            valbeZa_I400BoardTester1.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            valbeZa_I400BoardTester1.Name = "valbeZa_I400BoardTester1";
            valbeZa_I400BoardTester1.Size = new global::System.Drawing.Size(961, 438);
            valbeZa_I400BoardTester1.TabIndex = 4;
            // 
            // MessageTrigger
            // 
            MessageTrigger.BackColor = global::System.Drawing.Color.White;
            MessageTrigger.Image = ((global::System.Drawing.Image)(resources.GetObject("MessageTrigger.Image")));
            MessageTrigger.Location = new global::System.Drawing.Point(67, 48);
            MessageTrigger.Margin = new global::System.Windows.Forms.Padding(0);
            MessageTrigger.Name = "MessageTrigger";
            MessageTrigger.Size = new global::System.Drawing.Size(25, 23);
            MessageTrigger.TabIndex = 93;
            MessageTrigger.UseVisualStyleBackColor = false;
            MessageTrigger.Click += new global::System.EventHandler(this.MessageTrigger_Click);
            // 
            // panel6
            // 
            panel6.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            panel6.Controls.Add(label41);
            panel6.Controls.Add(label40);
            panel6.Controls.Add(labelI40036);
            panel6.Controls.Add(SmallCapGainLabel2);
            panel6.Controls.Add(SettleTimeReadback0);
            panel6.Controls.Add(labelI40033);
            panel6.Controls.Add(BigCapGainLabel2);
            panel6.Controls.Add(SettleTimeReadback1);
            panel6.Controls.Add(ResetTimeReadback0);
            panel6.Controls.Add(ResetTimeReadback1);
            panel6.Controls.Add(SetupTimeInput);
            panel6.Controls.Add(SettleTimeInput);
            panel6.Controls.Add(labelI4007);
            panel6.Controls.Add(ResetTimeInput);
            panel6.Controls.Add(SetupTimeReadback);
            panel6.Controls.Add(labelI4008);
            panel6.Location = new global::System.Drawing.Point(535, 313);
            panel6.Name = "panel6";
            panel6.Size = new global::System.Drawing.Size(428, 165);
            panel6.TabIndex = 24;
            // 
            // label41
            // 
            label41.Location = new global::System.Drawing.Point(50, 71);
            label41.Name = "label41";
            label41.Size = new global::System.Drawing.Size(53, 16);
            label41.TabIndex = 104;
            label41.Text = "Settle";
            // 
            // label40
            // 
            label40.Location = new global::System.Drawing.Point(50, 48);
            label40.Name = "label40";
            label40.Size = new global::System.Drawing.Size(53, 16);
            label40.TabIndex = 103;
            label40.Text = "Reset";
            // 
            // labelI40036
            // 
            labelI40036.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Underline, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelI40036.Location = new global::System.Drawing.Point(51, 29);
            labelI40036.Name = "labelI40036";
            labelI40036.Size = new global::System.Drawing.Size(50, 22);
            labelI40036.TabIndex = 102;
            labelI40036.Text = "T(uS)";
            // 
            // SmallCapGainLabel2
            // 
            SmallCapGainLabel2.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            SmallCapGainLabel2.Location = new global::System.Drawing.Point(177, 20);
            SmallCapGainLabel2.Name = "SmallCapGainLabel2";
            SmallCapGainLabel2.Size = new global::System.Drawing.Size(64, 16);
            SmallCapGainLabel2.TabIndex = 100;
            SmallCapGainLabel2.Text = "small cap";
            SmallCapGainLabel2.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SettleTimeReadback0
            // 
            SettleTimeReadback0.BackColor = global::System.Drawing.Color.Black;
            SettleTimeReadback0.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            SettleTimeReadback0.ForeColor = global::System.Drawing.Color.Lime;
            SettleTimeReadback0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            SettleTimeReadback0.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            SettleTimeReadback0.Location = new global::System.Drawing.Point(177, 68);
            SettleTimeReadback0.Name = "SettleTimeReadback0";
            SettleTimeReadback0.Range = new NationalInstruments.UI.Range(0D, 65535D);
            SettleTimeReadback0.Size = new global::System.Drawing.Size(64, 22);
            SettleTimeReadback0.TabIndex = 89;
            SettleTimeReadback0.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelI40033
            // 
            labelI40033.Location = new global::System.Drawing.Point(118, 20);
            labelI40033.Name = "labelI40033";
            labelI40033.Size = new global::System.Drawing.Size(46, 16);
            labelI40033.TabIndex = 98;
            labelI40033.Text = "Cmd";
            // 
            // BigCapGainLabel2
            // 
            BigCapGainLabel2.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            BigCapGainLabel2.Location = new global::System.Drawing.Point(255, 20);
            BigCapGainLabel2.Name = "BigCapGainLabel2";
            BigCapGainLabel2.Size = new global::System.Drawing.Size(64, 16);
            BigCapGainLabel2.TabIndex = 101;
            BigCapGainLabel2.Text = "big cap";
            BigCapGainLabel2.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SettleTimeReadback1
            // 
            SettleTimeReadback1.BackColor = global::System.Drawing.Color.Black;
            SettleTimeReadback1.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            SettleTimeReadback1.ForeColor = global::System.Drawing.Color.Lime;
            SettleTimeReadback1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            SettleTimeReadback1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            SettleTimeReadback1.Location = new global::System.Drawing.Point(247, 68);
            SettleTimeReadback1.Name = "SettleTimeReadback1";
            SettleTimeReadback1.Range = new NationalInstruments.UI.Range(0D, 65535D);
            SettleTimeReadback1.Size = new global::System.Drawing.Size(64, 22);
            SettleTimeReadback1.TabIndex = 94;
            SettleTimeReadback1.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ResetTimeReadback0
            // 
            ResetTimeReadback0.BackColor = global::System.Drawing.Color.Black;
            ResetTimeReadback0.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            ResetTimeReadback0.ForeColor = global::System.Drawing.Color.Lime;
            ResetTimeReadback0.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            ResetTimeReadback0.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            ResetTimeReadback0.Location = new global::System.Drawing.Point(177, 44);
            ResetTimeReadback0.Name = "ResetTimeReadback0";
            ResetTimeReadback0.Range = new NationalInstruments.UI.Range(0D, 65535D);
            ResetTimeReadback0.Size = new global::System.Drawing.Size(64, 22);
            ResetTimeReadback0.TabIndex = 87;
            ResetTimeReadback0.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ResetTimeReadback1
            // 
            ResetTimeReadback1.BackColor = global::System.Drawing.Color.Black;
            ResetTimeReadback1.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            ResetTimeReadback1.ForeColor = global::System.Drawing.Color.Lime;
            ResetTimeReadback1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            ResetTimeReadback1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            ResetTimeReadback1.Location = new global::System.Drawing.Point(247, 44);
            ResetTimeReadback1.Name = "ResetTimeReadback1";
            ResetTimeReadback1.Range = new NationalInstruments.UI.Range(0D, 65535D);
            ResetTimeReadback1.Size = new global::System.Drawing.Size(64, 22);
            ResetTimeReadback1.TabIndex = 93;
            ResetTimeReadback1.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SetupTimeInput
            // 
            SetupTimeInput.BackColor = global::System.Drawing.Color.White;
            SetupTimeInput.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            SetupTimeInput.ForeColor = global::System.Drawing.Color.Black;
            SetupTimeInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            SetupTimeInput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            SetupTimeInput.Location = new global::System.Drawing.Point(106, 93);
            SetupTimeInput.Name = "SetupTimeInput";
            SetupTimeInput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            SetupTimeInput.Range = new NationalInstruments.UI.Range(0D, 65535D);
            SetupTimeInput.Size = new global::System.Drawing.Size(64, 22);
            SetupTimeInput.TabIndex = 97;
            SetupTimeInput.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            SetupTimeInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.SetupTimeInput_AfterChangeValue);
            // 
            // SettleTimeInput
            // 
            SettleTimeInput.BackColor = global::System.Drawing.Color.White;
            SettleTimeInput.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            SettleTimeInput.ForeColor = global::System.Drawing.Color.Black;
            SettleTimeInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            SettleTimeInput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            SettleTimeInput.Location = new global::System.Drawing.Point(106, 68);
            SettleTimeInput.Name = "SettleTimeInput";
            SettleTimeInput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            SettleTimeInput.Range = new NationalInstruments.UI.Range(0D, 65535D);
            SettleTimeInput.Size = new global::System.Drawing.Size(64, 22);
            SettleTimeInput.TabIndex = 96;
            SettleTimeInput.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            SettleTimeInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.SettleTimeInput_AfterChangeValue);
            // 
            // labelI4007
            // 
            labelI4007.Location = new global::System.Drawing.Point(50, 93);
            labelI4007.Name = "labelI4007";
            labelI4007.Size = new global::System.Drawing.Size(53, 16);
            labelI4007.TabIndex = 92;
            labelI4007.Text = "Setup";
            // 
            // ResetTimeInput
            // 
            ResetTimeInput.BackColor = global::System.Drawing.Color.White;
            ResetTimeInput.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            ResetTimeInput.ForeColor = global::System.Drawing.Color.Black;
            ResetTimeInput.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            ResetTimeInput.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            ResetTimeInput.Location = new global::System.Drawing.Point(106, 44);
            ResetTimeInput.Name = "ResetTimeInput";
            ResetTimeInput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            ResetTimeInput.Range = new NationalInstruments.UI.Range(0D, 65535D);
            ResetTimeInput.Size = new global::System.Drawing.Size(64, 22);
            ResetTimeInput.TabIndex = 95;
            ResetTimeInput.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            ResetTimeInput.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.ResetTimeInput_AfterChangeValue);
            // 
            // SetupTimeReadback
            // 
            SetupTimeReadback.BackColor = global::System.Drawing.Color.Black;
            SetupTimeReadback.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            SetupTimeReadback.ForeColor = global::System.Drawing.Color.Lime;
            SetupTimeReadback.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            SetupTimeReadback.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            SetupTimeReadback.Location = new global::System.Drawing.Point(177, 93);
            SetupTimeReadback.Name = "SetupTimeReadback";
            SetupTimeReadback.Range = new NationalInstruments.UI.Range(0D, 65535D);
            SetupTimeReadback.Size = new global::System.Drawing.Size(64, 22);
            SetupTimeReadback.TabIndex = 91;
            SetupTimeReadback.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelI4008
            // 
            labelI4008.Font = new global::System.Drawing.Font("Arial", 14.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelI4008.Location = new global::System.Drawing.Point(0, 0);
            labelI4008.Name = "labelI4008";
            labelI4008.Size = new global::System.Drawing.Size(79, 24);
            labelI4008.TabIndex = 9;
            labelI4008.Text = "RESet";
            // 
            // labelI4005
            // 
            labelI4005.Location = new global::System.Drawing.Point(51, 49);
            labelI4005.Name = "labelI4005";
            labelI4005.Size = new global::System.Drawing.Size(50, 22);
            labelI4005.TabIndex = 88;
            labelI4005.Text = "Reset";
            // 
            // labelI4006
            // 
            labelI4006.Location = new global::System.Drawing.Point(51, 71);
            labelI4006.Name = "labelI4006";
            labelI4006.Size = new global::System.Drawing.Size(49, 22);
            labelI4006.TabIndex = 90;
            labelI4006.Text = "Settle";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 110F));
            tableLayoutPanel3.Controls.Add(groupBox21, 0, 3);
            tableLayoutPanel3.Controls.Add(groupBox18, 0, 3);
            tableLayoutPanel3.Controls.Add(groupBox115, 0, 0);
            tableLayoutPanel3.Controls.Add(groupBox26, 0, 1);
            tableLayoutPanel3.Dock = global::System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new global::System.Drawing.Point(0, 0);
            tableLayoutPanel3.Margin = new global::System.Windows.Forms.Padding(0, 0, 0, 22);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 4;
            tableLayoutPanel3.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            tableLayoutPanel3.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            tableLayoutPanel3.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            tableLayoutPanel3.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            tableLayoutPanel3.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel3.Size = new global::System.Drawing.Size(110, 482);
            tableLayoutPanel3.TabIndex = 94;
            // 
            // groupBox21
            // 
            groupBox21.Controls.Add(YOffsetVal);
            groupBox21.Controls.Add(XOffsetVal);
            groupBox21.Controls.Add(label2);
            groupBox21.Controls.Add(label16);
            groupBox21.Dock = global::System.Windows.Forms.DockStyle.Fill;
            groupBox21.Font = new global::System.Drawing.Font("Arial", 11.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBox21.Location = new global::System.Drawing.Point(3, 355);
            groupBox21.Name = "groupBox21";
            groupBox21.Size = new global::System.Drawing.Size(104, 75);
            groupBox21.TabIndex = 73;
            groupBox21.TabStop = false;
            groupBox21.Text = "X/Y Offset";
            // 
            // YOffsetVal
            // 
            YOffsetVal.BackColor = global::System.Drawing.Color.White;
            YOffsetVal.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            YOffsetVal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            YOffsetVal.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            YOffsetVal.Location = new global::System.Drawing.Point(27, 49);
            YOffsetVal.Name = "YOffsetVal";
            YOffsetVal.Size = new global::System.Drawing.Size(68, 22);
            YOffsetVal.TabIndex = 78;
            YOffsetVal.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            YOffsetVal.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainOffset_AfterChangeValue);
            // 
            // XOffsetVal
            // 
            XOffsetVal.BackColor = global::System.Drawing.Color.White;
            XOffsetVal.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            XOffsetVal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            XOffsetVal.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            XOffsetVal.Location = new global::System.Drawing.Point(27, 23);
            XOffsetVal.Name = "XOffsetVal";
            XOffsetVal.Size = new global::System.Drawing.Size(68, 22);
            XOffsetVal.TabIndex = 77;
            XOffsetVal.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            XOffsetVal.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainOffset_AfterChangeValue);
            // 
            // label2
            // 
            label2.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new global::System.Drawing.Point(6, 50);
            label2.Name = "label2";
            label2.Size = new global::System.Drawing.Size(15, 16);
            label2.TabIndex = 74;
            label2.Text = "Y";
            // 
            // label16
            // 
            label16.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label16.Location = new global::System.Drawing.Point(6, 24);
            label16.Name = "label16";
            label16.Size = new global::System.Drawing.Size(15, 16);
            label16.TabIndex = 72;
            label16.Text = "X";
            // 
            // groupBox18
            // 
            groupBox18.Controls.Add(ModeXY);
            groupBox18.Dock = global::System.Windows.Forms.DockStyle.Fill;
            groupBox18.Font = new global::System.Drawing.Font("Arial", 11.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBox18.Location = new global::System.Drawing.Point(3, 436);
            groupBox18.Name = "groupBox18";
            groupBox18.Size = new global::System.Drawing.Size(104, 43);
            groupBox18.TabIndex = 72;
            groupBox18.TabStop = false;
            groupBox18.Text = "X/Y Mode";
            // 
            // ModeXY
            // 
            ModeXY.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            ModeXY.Font = new global::System.Drawing.Font("Arial", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            ModeXY.Items.AddRange(new object[] {
                                                   "Quadrant",
                                                   "Split"});
            ModeXY.Location = new global::System.Drawing.Point(2, 16);
            ModeXY.Name = "ModeXY";
            ModeXY.Size = new global::System.Drawing.Size(95, 23);
            ModeXY.TabIndex = 27;
            ModeXY.SelectedIndexChanged += new global::System.EventHandler(this.ModeXY_SelectedIndexChanged);
            // 
            // tableLayoutPanel9
            // 
            tableLayoutPanel9.ColumnCount = 3;
            tableLayoutPanel9.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            tableLayoutPanel9.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel9.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            tableLayoutPanel9.Controls.Add(flowLayoutPanel3, 2, 0);
            tableLayoutPanel9.Controls.Add(tableLayoutPanel3, 0, 0);
            tableLayoutPanel9.Controls.Add(GraphTabControl, 1, 0);
            tableLayoutPanel9.Dock = global::System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel9.Location = new global::System.Drawing.Point(0, 0);
            tableLayoutPanel9.Margin = new global::System.Windows.Forms.Padding(3, 3, 3, 22);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.RowCount = 1;
            tableLayoutPanel9.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel9.Size = new global::System.Drawing.Size(967, 504);
            tableLayoutPanel9.TabIndex = 95;
            // 
            // flowLayoutPanel3
            // 
            flowLayoutPanel3.AutoSize = true;
            flowLayoutPanel3.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanel3.Controls.Add(flowLayoutPanel2);
            flowLayoutPanel3.Controls.Add(DataDisplayGroupBox);
            flowLayoutPanel3.Controls.Add(groupBox211);
            flowLayoutPanel3.Controls.Add(groupBox25);
            flowLayoutPanel3.FlowDirection = global::System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanel3.Location = new global::System.Drawing.Point(758, 3);
            flowLayoutPanel3.Name = "flowLayoutPanel3";
            flowLayoutPanel3.Size = new global::System.Drawing.Size(206, 469);
            flowLayoutPanel3.TabIndex = 98;
            flowLayoutPanel3.WrapContents = false;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Anchor = (global::System.Windows.Forms.AnchorStyles)(global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right);
            flowLayoutPanel2.Controls.Add(InitiateButton);
            flowLayoutPanel2.Controls.Add(AbortButton);
            flowLayoutPanel2.Controls.Add(tableLayoutPanel10);
            flowLayoutPanel2.FlowDirection = global::System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanel2.Location = new global::System.Drawing.Point(38, 0);
            flowLayoutPanel2.Margin = new global::System.Windows.Forms.Padding(0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new global::System.Drawing.Size(168, 72);
            flowLayoutPanel2.TabIndex = 97;
            // 
            // tableLayoutPanel10
            // 
            tableLayoutPanel10.AutoSize = true;
            tableLayoutPanel10.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel10.ColumnCount = 3;
            tableLayoutPanel10.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            tableLayoutPanel10.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            tableLayoutPanel10.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            tableLayoutPanel10.Controls.Add(labelI40061, 1, 0);
            tableLayoutPanel10.Controls.Add(labelI40012, 1, 1);
            tableLayoutPanel10.Controls.Add(GatedLED, 0, 2);
            tableLayoutPanel10.Controls.Add(MessageTrigger, 2, 2);
            tableLayoutPanel10.Controls.Add(TriggeringLED, 0, 1);
            tableLayoutPanel10.Controls.Add(labelI40054, 1, 2);
            tableLayoutPanel10.Controls.Add(MeasuringLED, 0, 0);
            tableLayoutPanel10.Location = new global::System.Drawing.Point(78, 0);
            tableLayoutPanel10.Margin = new global::System.Windows.Forms.Padding(0);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.RowCount = 3;
            tableLayoutPanel10.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            tableLayoutPanel10.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            tableLayoutPanel10.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            tableLayoutPanel10.Size = new global::System.Drawing.Size(92, 72);
            tableLayoutPanel10.TabIndex = 96;
            // 
            // flowLayoutPanel4
            // 
            flowLayoutPanel4.AutoSize = true;
            flowLayoutPanel4.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanel4.Controls.Add(AvailableM400Combo);
            flowLayoutPanel4.Controls.Add(labelI40014);
            flowLayoutPanel4.Dock = global::System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel4.FlowDirection = global::System.Windows.Forms.FlowDirection.RightToLeft;
            flowLayoutPanel4.Location = new global::System.Drawing.Point(3, 3);
            flowLayoutPanel4.Name = "flowLayoutPanel4";
            flowLayoutPanel4.Size = new global::System.Drawing.Size(961, 30);
            flowLayoutPanel4.TabIndex = 5;
            flowLayoutPanel4.WrapContents = false;
            // 
            // tableLayoutPanel11
            // 
            tableLayoutPanel11.ColumnCount = 1;
            tableLayoutPanel11.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel11.Controls.Add(flowLayoutPanel4, 0, 0);
            tableLayoutPanel11.Controls.Add(valbeZa_I400BoardTester1, 0, 1);
            tableLayoutPanel11.Dock = global::System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel11.Location = new global::System.Drawing.Point(0, 0);
            tableLayoutPanel11.Name = "tableLayoutPanel11";
            tableLayoutPanel11.RowCount = 3;
            tableLayoutPanel11.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            tableLayoutPanel11.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel11.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 22F));
            tableLayoutPanel11.Size = new global::System.Drawing.Size(967, 504);
            tableLayoutPanel11.TabIndex = 6;
            // 
            // VALBEZA_I400BoardUI
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            AutoScrollMinSize = new global::System.Drawing.Size(858, 557);
            ClientSize = new global::System.Drawing.Size(975, 582);
            Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "VALBEZA_I400BoardUI";
            Text = "I400";
            PagesTabControl.ResumeLayout(false);
            MainTabPage.ResumeLayout(false);
            DiagnosticTabPage.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(ChecksumErrorCounter)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(EchoErrorCounter)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(TimeoutErrorCounter)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(MessagesSentCounter)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SafeOnTimeoutLED)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(TerminalLED)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ChecksumASCIILED)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(TimeoutSecInput)).EndInit();
            TestTab.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(AutoRecoverLED)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led3)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led4)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led5)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led6)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led7)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led8)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led9)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led10)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led11)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led12)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led13)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led14)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led15)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led16)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led24)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led23)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led22)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led21)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led20)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led19)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led18)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(led17)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Current4)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Current3)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Current2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Current1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(MeasuringLED)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ExternalBiasReadbackFront)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SignalBiasReadbackFront)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(MonitorVoltage)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Temperature)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Pressure)).EndInit();
            panel12.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(SignalBiasReadback)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SignalBias)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ExternalBias)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ExternalBiasReadback)).EndInit();
            groupBox211.ResumeLayout(false);
            DataDisplayGroupBox.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(TriggerCount)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(YValEdit)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(XValEdit)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Time1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ZeroedLED)).EndInit();
            groupBox115.ResumeLayout(false);
            groupBox115.PerformLayout();
            groupBox116.ResumeLayout(false);
            SignalBiasGroup.ResumeLayout(false);
            SignalBiasGroup.PerformLayout();
            SetupSignalBias.ResumeLayout(false);
            SetupSignalBias.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(SignalInputOffset)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SignalBiasMax)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SignalInputGain)).EndInit();
            ExternalBiasGroup.ResumeLayout(false);
            ExternalBiasGroup.PerformLayout();
            SetupExternalBias.ResumeLayout(false);
            SetupExternalBias.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(ExternalBiasMax)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ExternalInputGain)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ExternalInputOffset)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(TriggeringLED)).EndInit();
            groupBox1115.ResumeLayout(false);
            groupBox1116.ResumeLayout(false);
            groupBox1117.ResumeLayout(false);
            groupBox19.ResumeLayout(false);
            panel2.ResumeLayout(false);
            groupBox20.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(SubsamplesInput)).EndInit();
            panel3.ResumeLayout(false);
            groupBox24.ResumeLayout(false);
            groupBox13.ResumeLayout(false);
            groupBox13.PerformLayout();
            panel4.ResumeLayout(false);
            groupBox1114.ResumeLayout(false);
            groupBox22.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(DataPointsInput)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalGainCap1_3)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalGainCap1_2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalGainCap1_1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalGainCap1_0)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalGainCap0_3)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalGainCap0_2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalGainCap0_1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalGainCap0_0)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalCurrentLED)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalCurrentSwitch)).EndInit();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            groupBox27.ResumeLayout(false);
            groupBox27.PerformLayout();
            tableLayoutPanel13.ResumeLayout(false);
            tableLayoutPanel13.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(CalCompGain4)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalCompGain3)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalCompGain2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(CalCompGain1)).EndInit();
            groupBox23.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(CalCurrentChannel)).EndInit();
            groupBox1112.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(Calibrated3LED)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Calibrated2LED)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Calibrated1LED)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(Calibrated0LED)).EndInit();
            groupBox25.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(GatedLED)).EndInit();
            GraphTabControl.ResumeLayout(false);
            CurrentPlotTab.ResumeLayout(false);
            XYPlotTab.ResumeLayout(false);
            QuadCurrent3Panel.ResumeLayout(false);
            QuadCurrent3Panel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(QuadCurrent3)).EndInit();
            QuadCurrent1Panel.ResumeLayout(false);
            QuadCurrent1Panel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(QuadCurrent1)).EndInit();
            QuadCurrent4Panel.ResumeLayout(false);
            QuadCurrent4Panel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(QuadCurrent4)).EndInit();
            QuadCurrent2Panel.ResumeLayout(false);
            QuadCurrent2Panel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(QuadCurrent2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(QuadrantGraph)).EndInit();
            XandYPlotTab.ResumeLayout(false);
            XandYPlotTab.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(SplitCurrent2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SplitCurrent3)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(YSplitGraph)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SplitCurrent1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SplitCurrent4)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(XSplitGraph)).EndInit();
            groupBox26.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(YGainVal)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(XGainVal)).EndInit();
            panel6.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(SettleTimeReadback0)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SettleTimeReadback1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ResetTimeReadback0)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ResetTimeReadback1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SetupTimeInput)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SettleTimeInput)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(ResetTimeInput)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(SetupTimeReadback)).EndInit();
            tableLayoutPanel3.ResumeLayout(false);
            groupBox21.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(YOffsetVal)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(XOffsetVal)).EndInit();
            groupBox18.ResumeLayout(false);
            tableLayoutPanel9.ResumeLayout(false);
            tableLayoutPanel9.PerformLayout();
            flowLayoutPanel3.ResumeLayout(false);
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            tableLayoutPanel10.ResumeLayout(false);
            tableLayoutPanel10.PerformLayout();
            flowLayoutPanel4.ResumeLayout(false);
            flowLayoutPanel4.PerformLayout();
            tableLayoutPanel11.ResumeLayout(false);
            tableLayoutPanel11.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
