namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
	public partial class VALBEZA_ILKBoardTester : PrivoVan.PSI.Boards.Test.VALBEZABoardTester
	{
        private System.Windows.Forms.TabPage Results_Tab;
        private System.Windows.Forms.SaveFileDialog ReportSave;
        protected System.Windows.Forms.Label label16;
        protected System.Windows.Forms.TextBox HardwareRevEdit;
        private System.Windows.Forms.CheckBox ILK_TestReadbacks;
        private System.Windows.Forms.CheckBox ILK_TestRotarySwitch;
        private System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.TextBox FPGARevEdit;
        private System.Windows.Forms.CheckBox ILK_TestEnableOpen;
        private System.Windows.Forms.CheckBox ILK_TestA500Ready;
        private System.Windows.Forms.CheckBox ILK_TestPowerUpDown;
        private System.Windows.Forms.CheckBox ILK_TestSettingWDEnable;
        private System.Windows.Forms.CheckBox ILK_TestWaitForEnableClear;
        private System.Windows.Forms.CheckBox ILK_TestEnableOutput;
        private System.Windows.Forms.CheckBox ILK_TestVerifyEnableOpen;
        private System.Windows.Forms.CheckBox ILK_CheckILOCKOpen;
        private System.Windows.Forms.CheckBox ILK_TestCheckEnableOpen;
        private System.Windows.Forms.CheckBox ILK_TestWatchdogFault;
        private System.Windows.Forms.CheckBox ILK_TestOpenILOCKOutput;
        private System.Windows.Forms.CheckBox ILK_TestSetILOCKOutput;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Results_Tab = new System.Windows.Forms.TabPage();
            this.ILK_CheckILOCKOpen = new System.Windows.Forms.CheckBox();
            this.ILK_TestCheckEnableOpen = new System.Windows.Forms.CheckBox();
            this.ILK_TestWatchdogFault = new System.Windows.Forms.CheckBox();
            this.ILK_TestOpenILOCKOutput = new System.Windows.Forms.CheckBox();
            this.ILK_TestSetILOCKOutput = new System.Windows.Forms.CheckBox();
            this.ILK_TestEnableOutput = new System.Windows.Forms.CheckBox();
            this.ILK_TestVerifyEnableOpen = new System.Windows.Forms.CheckBox();
            this.ILK_TestWaitForEnableClear = new System.Windows.Forms.CheckBox();
            this.ILK_TestSettingWDEnable = new System.Windows.Forms.CheckBox();
            this.ILK_TestA500Ready = new System.Windows.Forms.CheckBox();
            this.ILK_TestPowerUpDown = new System.Windows.Forms.CheckBox();
            this.ILK_TestEnableOpen = new System.Windows.Forms.CheckBox();
            this.ILK_TestReadbacks = new System.Windows.Forms.CheckBox();
            this.ILK_TestRotarySwitch = new System.Windows.Forms.CheckBox();
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.label16 = new System.Windows.Forms.Label();
            this.HardwareRevEdit = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.FPGARevEdit = new System.Windows.Forms.TextBox();
            this.TesterTabControl.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.Results_Tab.SuspendLayout();
            this.SuspendLayout();

            //TesterTabControl
            this.TesterTabControl.Controls.Add(this.Results_Tab);
            this.TesterTabControl.Location = new System.Drawing.Point(0, 38);
            this.TesterTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.TesterTabControl.Size = new System.Drawing.Size(700, 368);
            this.TesterTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TesterTabControl_Selecting);
            this.TesterTabControl.Controls.SetChildIndex(this.Results_Tab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.SetupTabPage, 0);
            
            //StartButton
			this.StartButton.Location = new System.Drawing.Point(236, -1);
            this.StartButton.Margin = new System.Windows.Forms.Padding(4);            
            this.StartButton.Size = new System.Drawing.Size(75, 29);
            this.StartButton.Visible = false;
            
            //CancelButton
			this.CancelButton.Location = new System.Drawing.Point(310, 0);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.CancelButton.Size = new System.Drawing.Size(75, 29);
            this.CancelButton.Visible = false;
            
            //FileButton
            this.FileButton.Location = new System.Drawing.Point(162, 0);
            this.FileButton.Margin = new System.Windows.Forms.Padding(4);
            this.FileButton.Size = new System.Drawing.Size(75, 29);
            
            //ResetButton
			this.ResetButton.Location = new System.Drawing.Point(88, -1);
            this.ResetButton.Margin = new System.Windows.Forms.Padding(4);
            this.ResetButton.Size = new System.Drawing.Size(75, 29);
            
            //SetupTabPage
			this.SetupTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.SetupTabPage.Controls.Add(this.label7);
            this.SetupTabPage.Controls.Add(this.FPGARevEdit);
            this.SetupTabPage.Controls.Add(this.label16);
            this.SetupTabPage.Controls.Add(this.HardwareRevEdit);
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Size = new System.Drawing.Size(692, 339);
            this.SetupTabPage.Controls.SetChildIndex(this.HardwareRevEdit, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label16, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.FPGARevEdit, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label7, 0);
            
            //ProcedureButton
			this.ProcedureButton.Location = new System.Drawing.Point(3, -1);
            this.ProcedureButton.Size = new System.Drawing.Size(86, 29);
            
            //Results_Tab
            this.Results_Tab.BackColor = System.Drawing.SystemColors.Control;
            this.Results_Tab.Controls.Add(this.ILK_CheckILOCKOpen);
            this.Results_Tab.Controls.Add(this.ILK_TestCheckEnableOpen);
            this.Results_Tab.Controls.Add(this.ILK_TestWatchdogFault);
            this.Results_Tab.Controls.Add(this.ILK_TestOpenILOCKOutput);
            this.Results_Tab.Controls.Add(this.ILK_TestSetILOCKOutput);
            this.Results_Tab.Controls.Add(this.ILK_TestEnableOutput);
            this.Results_Tab.Controls.Add(this.ILK_TestVerifyEnableOpen);
            this.Results_Tab.Controls.Add(this.ILK_TestWaitForEnableClear);
            this.Results_Tab.Controls.Add(this.ILK_TestSettingWDEnable);
            this.Results_Tab.Controls.Add(this.ILK_TestA500Ready);
            this.Results_Tab.Controls.Add(this.ILK_TestPowerUpDown);
            this.Results_Tab.Controls.Add(this.ILK_TestEnableOpen);
            this.Results_Tab.Controls.Add(this.ILK_TestReadbacks);
            this.Results_Tab.Controls.Add(this.ILK_TestRotarySwitch);
            this.Results_Tab.Location = new System.Drawing.Point(4, 25);
            this.Results_Tab.Margin = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Name = "Results_Tab";
            this.Results_Tab.Padding = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Size = new System.Drawing.Size(692, 339);
            this.Results_Tab.TabIndex = 2;
            this.Results_Tab.Text = "Results";
            
            //ILK_CheckILOCKOpen
            this.ILK_CheckILOCKOpen.AutoSize = true;
            this.ILK_CheckILOCKOpen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ILK_CheckILOCKOpen.Location = new System.Drawing.Point(353, 164);
            this.ILK_CheckILOCKOpen.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_CheckILOCKOpen.Name = "ILK_CheckILOCKOpen";
            this.ILK_CheckILOCKOpen.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_CheckILOCKOpen.Size = new System.Drawing.Size(164, 20);
            this.ILK_CheckILOCKOpen.TabIndex = 33;
            this.ILK_CheckILOCKOpen.Text = "Check ILOCK open test";
            this.ILK_CheckILOCKOpen.UseVisualStyleBackColor = true;
            this.ILK_CheckILOCKOpen.Click += new System.EventHandler(this.UpdateTestResults);
            
			// ILK_TestCheckEnableOpen
			this.ILK_TestCheckEnableOpen.AutoSize = true;
            this.ILK_TestCheckEnableOpen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ILK_TestCheckEnableOpen.Location = new System.Drawing.Point(353, 136);
            this.ILK_TestCheckEnableOpen.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestCheckEnableOpen.Name = "ILK_TestCheckEnableOpen";
            this.ILK_TestCheckEnableOpen.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestCheckEnableOpen.Size = new System.Drawing.Size(164, 20);
            this.ILK_TestCheckEnableOpen.TabIndex = 32;
            this.ILK_TestCheckEnableOpen.Text = "Check enable open test";
            this.ILK_TestCheckEnableOpen.UseVisualStyleBackColor = true;
            this.ILK_TestCheckEnableOpen.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestWatchdogFault
			this.ILK_TestWatchdogFault.AutoSize = true;
            this.ILK_TestWatchdogFault.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestWatchdogFault.Location = new System.Drawing.Point(353, 108);
			this.ILK_TestWatchdogFault.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestWatchdogFault.Name = "ILK_TestWatchdogFault";
            this.ILK_TestWatchdogFault.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestWatchdogFault.Size = new System.Drawing.Size(140, 20);
            this.ILK_TestWatchdogFault.TabIndex = 31;
            this.ILK_TestWatchdogFault.Text = "Watchdog fault test";
            this.ILK_TestWatchdogFault.UseVisualStyleBackColor = true;
            this.ILK_TestWatchdogFault.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestOpenILOCKOutput
			this.ILK_TestOpenILOCKOutput.AutoSize = true;
            this.ILK_TestOpenILOCKOutput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestOpenILOCKOutput.Location = new System.Drawing.Point(353, 80);
			this.ILK_TestOpenILOCKOutput.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestOpenILOCKOutput.Name = "ILK_TestOpenILOCKOutput";
            this.ILK_TestOpenILOCKOutput.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestOpenILOCKOutput.Size = new System.Drawing.Size(166, 20);
            this.ILK_TestOpenILOCKOutput.TabIndex = 29;
            this.ILK_TestOpenILOCKOutput.Text = "Open ILOCK output test";
            this.ILK_TestOpenILOCKOutput.UseVisualStyleBackColor = true;
            this.ILK_TestOpenILOCKOutput.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestSetILOCKOutput
			this.ILK_TestSetILOCKOutput.AutoSize = true;
            this.ILK_TestSetILOCKOutput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestSetILOCKOutput.Location = new System.Drawing.Point(353, 52);
			this.ILK_TestSetILOCKOutput.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestSetILOCKOutput.Name = "ILK_TestSetILOCKOutput";
            this.ILK_TestSetILOCKOutput.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestSetILOCKOutput.Size = new System.Drawing.Size(155, 20);
            this.ILK_TestSetILOCKOutput.TabIndex = 28;
            this.ILK_TestSetILOCKOutput.Text = "Set ILOCK output test";
            this.ILK_TestSetILOCKOutput.UseVisualStyleBackColor = true;
            this.ILK_TestSetILOCKOutput.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestEnableOutput
			this.ILK_TestEnableOutput.AutoSize = true;
            this.ILK_TestEnableOutput.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestEnableOutput.Location = new System.Drawing.Point(353, 24);
			this.ILK_TestEnableOutput.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestEnableOutput.Name = "ILK_TestEnableOutput";
            this.ILK_TestEnableOutput.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestEnableOutput.Size = new System.Drawing.Size(155, 20);
            this.ILK_TestEnableOutput.TabIndex = 27;
            this.ILK_TestEnableOutput.Text = "Set enable output test";
            this.ILK_TestEnableOutput.UseVisualStyleBackColor = true;
            this.ILK_TestEnableOutput.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestVerifyEnableOpen
			this.ILK_TestVerifyEnableOpen.AutoSize = true;
            this.ILK_TestVerifyEnableOpen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestVerifyEnableOpen.Location = new System.Drawing.Point(18, 220);
			this.ILK_TestVerifyEnableOpen.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestVerifyEnableOpen.Name = "ILK_TestVerifyEnableOpen";
            this.ILK_TestVerifyEnableOpen.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestVerifyEnableOpen.Size = new System.Drawing.Size(160, 20);
            this.ILK_TestVerifyEnableOpen.TabIndex = 26;
            this.ILK_TestVerifyEnableOpen.Text = "Verify enable open test";
            this.ILK_TestVerifyEnableOpen.UseVisualStyleBackColor = true;
            this.ILK_TestVerifyEnableOpen.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestWaitForEnableClear
			this.ILK_TestWaitForEnableClear.AutoSize = true;
            this.ILK_TestWaitForEnableClear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestWaitForEnableClear.Location = new System.Drawing.Point(18, 192);
			this.ILK_TestWaitForEnableClear.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestWaitForEnableClear.Name = "ILK_TestWaitForEnableClear";
            this.ILK_TestWaitForEnableClear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestWaitForEnableClear.Size = new System.Drawing.Size(179, 20);
            this.ILK_TestWaitForEnableClear.TabIndex = 25;
            this.ILK_TestWaitForEnableClear.Text = "Wait for enabled clear test";
            this.ILK_TestWaitForEnableClear.UseVisualStyleBackColor = true;
            this.ILK_TestWaitForEnableClear.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestSettingWDEnable
			this.ILK_TestSettingWDEnable.AutoSize = true;
            this.ILK_TestSettingWDEnable.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestSettingWDEnable.Location = new System.Drawing.Point(18, 164);
			this.ILK_TestSettingWDEnable.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestSettingWDEnable.Name = "ILK_TestSettingWDEnable";
            this.ILK_TestSettingWDEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestSettingWDEnable.Size = new System.Drawing.Size(162, 20);
            this.ILK_TestSettingWDEnable.TabIndex = 24;
            this.ILK_TestSettingWDEnable.Text = "Setting WD enable test";
            this.ILK_TestSettingWDEnable.UseVisualStyleBackColor = true;
            this.ILK_TestSettingWDEnable.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestA500Ready
			this.ILK_TestA500Ready.AutoSize = true;
            this.ILK_TestA500Ready.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestA500Ready.Location = new System.Drawing.Point(18, 136);
			this.ILK_TestA500Ready.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestA500Ready.Name = "ILK_TestA500Ready";
            this.ILK_TestA500Ready.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestA500Ready.Size = new System.Drawing.Size(231, 20);
            this.ILK_TestA500Ready.TabIndex = 23;
            this.ILK_TestA500Ready.Text = "A500 ready test (startup sequence)";
            this.ILK_TestA500Ready.UseVisualStyleBackColor = true;
            this.ILK_TestA500Ready.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestPowerUpDown
			this.ILK_TestPowerUpDown.AutoSize = true;
            this.ILK_TestPowerUpDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestPowerUpDown.Location = new System.Drawing.Point(18, 24);
			this.ILK_TestPowerUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestPowerUpDown.Name = "ILK_TestPowerUpDown";
            this.ILK_TestPowerUpDown.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestPowerUpDown.Size = new System.Drawing.Size(141, 20);
            this.ILK_TestPowerUpDown.TabIndex = 22;
            this.ILK_TestPowerUpDown.Text = "Power up/down test";
            this.ILK_TestPowerUpDown.UseVisualStyleBackColor = true;
            this.ILK_TestPowerUpDown.Click += new System.EventHandler(this.UpdateTestResults);
            
			// ILK_TestEnableOpen
			this.ILK_TestEnableOpen.AutoSize = true;
            this.ILK_TestEnableOpen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestEnableOpen.Location = new System.Drawing.Point(18, 108);
			this.ILK_TestEnableOpen.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestEnableOpen.Name = "ILK_TestEnableOpen";
            this.ILK_TestEnableOpen.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestEnableOpen.Size = new System.Drawing.Size(125, 20);
            this.ILK_TestEnableOpen.TabIndex = 21;
            this.ILK_TestEnableOpen.Text = "Enable open test";
            this.ILK_TestEnableOpen.UseVisualStyleBackColor = true;
            this.ILK_TestEnableOpen.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestReadbacks
			this.ILK_TestReadbacks.AutoSize = true;
            this.ILK_TestReadbacks.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestReadbacks.Location = new System.Drawing.Point(18, 80);
			this.ILK_TestReadbacks.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestReadbacks.Name = "ILK_TestReadbacks";
            this.ILK_TestReadbacks.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestReadbacks.Size = new System.Drawing.Size(282, 20);
            this.ILK_TestReadbacks.TabIndex = 18;
            this.ILK_TestReadbacks.Text = "Readback test (board ready, watchdog fault)";
            this.ILK_TestReadbacks.UseVisualStyleBackColor = true;
            this.ILK_TestReadbacks.Click += new System.EventHandler(this.UpdateTestResults);

			// ILK_TestRotarySwitch
			this.ILK_TestRotarySwitch.AutoSize = true;
            this.ILK_TestRotarySwitch.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ILK_TestRotarySwitch.Location = new System.Drawing.Point(18, 52);
			this.ILK_TestRotarySwitch.Margin = new System.Windows.Forms.Padding(4);
            this.ILK_TestRotarySwitch.Name = "ILK_TestRotarySwitch";
            this.ILK_TestRotarySwitch.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ILK_TestRotarySwitch.Size = new System.Drawing.Size(132, 20);
            this.ILK_TestRotarySwitch.TabIndex = 17;
            this.ILK_TestRotarySwitch.Text = "Rotary switch test";
            this.ILK_TestRotarySwitch.UseVisualStyleBackColor = true;
            this.ILK_TestRotarySwitch.Click += new System.EventHandler(this.UpdateTestResults);

            // ReportSave
			this.ReportSave.Filter = "VALBEZA ILK Report Files|*.html";
            this.ReportSave.Title = "Save M10 Report";

			// label16
			this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(283, 8);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 16);
            this.label16.TabIndex = 105;
            this.label16.Text = "Hardware Rev";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            
			// HardwareRevEdit
			this.HardwareRevEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HardwareRevEdit.Location = new System.Drawing.Point(380, 6);
            this.HardwareRevEdit.Margin = new System.Windows.Forms.Padding(4);
            this.HardwareRevEdit.Name = "HardwareRevEdit";
            this.HardwareRevEdit.Size = new System.Drawing.Size(132, 22);
            this.HardwareRevEdit.TabIndex = 104;

			// label4
			this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(635, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 22);
            this.label4.TabIndex = 7;
            this.label4.Text = "ILK";
            
			// label7
			this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(306, 34);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 107;
            this.label7.Text = "FPGA Rev";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            
			// FPGARevEdit
			this.FPGARevEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FPGARevEdit.Location = new System.Drawing.Point(380, 32);
            this.FPGARevEdit.Margin = new System.Windows.Forms.Padding(4);
            this.FPGARevEdit.Name = "FPGARevEdit";
            this.FPGARevEdit.Size = new System.Drawing.Size(132, 22);
            this.FPGARevEdit.TabIndex = 106;

			// VALBEZA_ILKBoardTester
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VALBEZA_ILKBoardTester";
            this.Size = new System.Drawing.Size(700, 406);
            this.Controls.SetChildIndex(this.TesterTabControl, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
			this.Controls.SetChildIndex(this.StartButton, 0);
            this.Controls.SetChildIndex(this.FileButton, 0);
            this.Controls.SetChildIndex(this.ResetButton, 0);
			this.Controls.SetChildIndex(this.ProcedureButton, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.TesterTabControl.ResumeLayout(false);
            this.SetupTabPage.ResumeLayout(false);
            this.SetupTabPage.PerformLayout();
            this.Results_Tab.ResumeLayout(false);
            this.Results_Tab.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
