using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
    public partial class VALBEZA_B10BoardTester : PrivoVan.PSI.Boards.Test.VALBEZABoardTester
    {
        private TabPage Results_Tab;
        private SaveFileDialog ReportSave;
        private CheckBox B10_TestDigitalTravelLow;
        private CheckBox B10_TestDigitalAllHigh;
        private Label label4;
        private CheckBox B10_TestDigitalTravellingHigh;
        private CheckBox B10_TestDigitalAllLow;
        protected TextBox B10_FPGARev;
        protected Label label7;
        protected TextBox B10_FirmwareRev;
        protected Label label8;
        protected TextBox B10_HardwareRev;
        protected Label label9;
        private CheckBox B10_TestEncoder2;
        private CheckBox B10_TestEncoder1;
        private GroupBox B10_TestEncoders;
        private GroupBox groupBox2;

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.Results_Tab = new System.Windows.Forms.TabPage();
            this.B10_TestEncoders = new System.Windows.Forms.GroupBox();
            this.B10_TestEncoder1 = new System.Windows.Forms.CheckBox();
            this.B10_TestEncoder2 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.B10_TestDigitalAllLow = new System.Windows.Forms.CheckBox();
            this.B10_TestDigitalAllHigh = new System.Windows.Forms.CheckBox();
            this.B10_TestDigitalTravelLow = new System.Windows.Forms.CheckBox();
            this.B10_TestDigitalTravellingHigh = new System.Windows.Forms.CheckBox();
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.B10_FPGARev = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.B10_FirmwareRev = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.B10_HardwareRev = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TesterTabControl.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.Results_Tab.SuspendLayout();
            this.B10_TestEncoders.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Controls.Add(this.Results_Tab);
            this.TesterTabControl.Location = new System.Drawing.Point(0, 32);
            this.TesterTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.TesterTabControl.Size = new System.Drawing.Size(773, 352);
            this.TesterTabControl.VisibleChanged += new System.EventHandler(this.TesterTabControl_VisibleChanged);
            this.TesterTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TesterTabControl_Selecting);
            this.TesterTabControl.Controls.SetChildIndex(this.Results_Tab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.SetupTabPage, 0);
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(237, 0);
            this.StartButton.Margin = new System.Windows.Forms.Padding(4);
            this.StartButton.Size = new System.Drawing.Size(75, 29);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(311, 0);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.CancelButton.Size = new System.Drawing.Size(75, 29);
            // 
            // FileButton
            // 
            this.FileButton.Location = new System.Drawing.Point(162, 0);
            this.FileButton.Margin = new System.Windows.Forms.Padding(4);
            this.FileButton.Size = new System.Drawing.Size(75, 29);
            // 
            // ResetButton
            // 
            this.ResetButton.Location = new System.Drawing.Point(88, -1);
            this.ResetButton.Margin = new System.Windows.Forms.Padding(4);
            this.ResetButton.Size = new System.Drawing.Size(75, 29);
            // 
            // SetupTabPage
            // 
            this.SetupTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.SetupTabPage.Controls.Add(this.B10_FPGARev);
            this.SetupTabPage.Controls.Add(this.label7);
            this.SetupTabPage.Controls.Add(this.B10_FirmwareRev);
            this.SetupTabPage.Controls.Add(this.label8);
            this.SetupTabPage.Controls.Add(this.B10_HardwareRev);
            this.SetupTabPage.Controls.Add(this.label9);
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Size = new System.Drawing.Size(765, 323);
            this.SetupTabPage.Controls.SetChildIndex(this.label9, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.B10_HardwareRev, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label8, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.B10_FirmwareRev, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label7, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.B10_FPGARev, 0);
            // 
            // ProcedureButton
            // 
            this.ProcedureButton.Location = new System.Drawing.Point(3, -1);
            this.ProcedureButton.Size = new System.Drawing.Size(86, 29);
            // 
            // Results_Tab
            // 
            this.Results_Tab.BackColor = System.Drawing.SystemColors.Control;
            this.Results_Tab.Controls.Add(this.B10_TestEncoders);
            this.Results_Tab.Controls.Add(this.groupBox2);
            this.Results_Tab.Location = new System.Drawing.Point(4, 25);
            this.Results_Tab.Margin = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Name = "Results_Tab";
            this.Results_Tab.Padding = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Size = new System.Drawing.Size(765, 323);
            this.Results_Tab.TabIndex = 2;
            this.Results_Tab.Text = "Results";
            // 
            // B10_TestEncoders
            // 
            this.B10_TestEncoders.Controls.Add(this.B10_TestEncoder1);
            this.B10_TestEncoders.Controls.Add(this.B10_TestEncoder2);
            this.B10_TestEncoders.Location = new System.Drawing.Point(7, 169);
            this.B10_TestEncoders.Name = "B10_TestEncoders";
            this.B10_TestEncoders.Size = new System.Drawing.Size(332, 80);
            this.B10_TestEncoders.TabIndex = 33;
            this.B10_TestEncoders.TabStop = false;
            this.B10_TestEncoders.Text = "Encoder test";
            // 
            // B10_TestEncoder1
            // 
            this.B10_TestEncoder1.AutoCheck = false;
            this.B10_TestEncoder1.AutoSize = true;
            this.B10_TestEncoder1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B10_TestEncoder1.Location = new System.Drawing.Point(16, 22);
            this.B10_TestEncoder1.Margin = new System.Windows.Forms.Padding(4);
            this.B10_TestEncoder1.Name = "B10_TestEncoder1";
            this.B10_TestEncoder1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.B10_TestEncoder1.Size = new System.Drawing.Size(115, 20);
            this.B10_TestEncoder1.TabIndex = 29;
            this.B10_TestEncoder1.Text = "Encoder 1 Test";
            this.B10_TestEncoder1.UseVisualStyleBackColor = true;
            // 
            // B10_TestEncoder2
            // 
            this.B10_TestEncoder2.AutoCheck = false;
            this.B10_TestEncoder2.AutoSize = true;
            this.B10_TestEncoder2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B10_TestEncoder2.Location = new System.Drawing.Point(16, 50);
            this.B10_TestEncoder2.Margin = new System.Windows.Forms.Padding(4);
            this.B10_TestEncoder2.Name = "B10_TestEncoder2";
            this.B10_TestEncoder2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.B10_TestEncoder2.Size = new System.Drawing.Size(115, 20);
            this.B10_TestEncoder2.TabIndex = 30;
            this.B10_TestEncoder2.Text = "Encoder 2 Test";
            this.B10_TestEncoder2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.B10_TestDigitalAllLow);
            this.groupBox2.Controls.Add(this.B10_TestDigitalAllHigh);
            this.groupBox2.Controls.Add(this.B10_TestDigitalTravelLow);
            this.groupBox2.Controls.Add(this.B10_TestDigitalTravellingHigh);
            this.groupBox2.Location = new System.Drawing.Point(7, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(332, 137);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Digital test";
            // 
            // B10_TestDigitalAllLow
            // 
            this.B10_TestDigitalAllLow.AutoCheck = false;
            this.B10_TestDigitalAllLow.AutoSize = true;
            this.B10_TestDigitalAllLow.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B10_TestDigitalAllLow.Location = new System.Drawing.Point(16, 22);
            this.B10_TestDigitalAllLow.Margin = new System.Windows.Forms.Padding(4);
            this.B10_TestDigitalAllLow.Name = "B10_TestDigitalAllLow";
            this.B10_TestDigitalAllLow.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.B10_TestDigitalAllLow.Size = new System.Drawing.Size(98, 20);
            this.B10_TestDigitalAllLow.TabIndex = 22;
            this.B10_TestDigitalAllLow.Text = "All Low Test";
            this.B10_TestDigitalAllLow.UseVisualStyleBackColor = true;
            // 
            // B10_TestDigitalAllHigh
            // 
            this.B10_TestDigitalAllHigh.AutoCheck = false;
            this.B10_TestDigitalAllHigh.AutoSize = true;
            this.B10_TestDigitalAllHigh.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B10_TestDigitalAllHigh.Location = new System.Drawing.Point(16, 50);
            this.B10_TestDigitalAllHigh.Margin = new System.Windows.Forms.Padding(4);
            this.B10_TestDigitalAllHigh.Name = "B10_TestDigitalAllHigh";
            this.B10_TestDigitalAllHigh.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.B10_TestDigitalAllHigh.Size = new System.Drawing.Size(101, 20);
            this.B10_TestDigitalAllHigh.TabIndex = 17;
            this.B10_TestDigitalAllHigh.Text = "All High Test";
            this.B10_TestDigitalAllHigh.UseVisualStyleBackColor = true;
            this.B10_TestDigitalAllHigh.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // B10_TestDigitalTravelLow
            // 
            this.B10_TestDigitalTravelLow.AutoCheck = false;
            this.B10_TestDigitalTravelLow.AutoSize = true;
            this.B10_TestDigitalTravelLow.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B10_TestDigitalTravelLow.Location = new System.Drawing.Point(16, 78);
            this.B10_TestDigitalTravelLow.Margin = new System.Windows.Forms.Padding(4);
            this.B10_TestDigitalTravelLow.Name = "B10_TestDigitalTravelLow";
            this.B10_TestDigitalTravelLow.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.B10_TestDigitalTravelLow.Size = new System.Drawing.Size(127, 20);
            this.B10_TestDigitalTravelLow.TabIndex = 18;
            this.B10_TestDigitalTravelLow.Text = "Travelling Low Bit";
            this.B10_TestDigitalTravelLow.UseVisualStyleBackColor = true;
            this.B10_TestDigitalTravelLow.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // B10_TestDigitalTravellingHigh
            // 
            this.B10_TestDigitalTravellingHigh.AutoCheck = false;
            this.B10_TestDigitalTravellingHigh.AutoSize = true;
            this.B10_TestDigitalTravellingHigh.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B10_TestDigitalTravellingHigh.Location = new System.Drawing.Point(16, 106);
            this.B10_TestDigitalTravellingHigh.Margin = new System.Windows.Forms.Padding(4);
            this.B10_TestDigitalTravellingHigh.Name = "B10_TestDigitalTravellingHigh";
            this.B10_TestDigitalTravellingHigh.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.B10_TestDigitalTravellingHigh.Size = new System.Drawing.Size(130, 20);
            this.B10_TestDigitalTravellingHigh.TabIndex = 23;
            this.B10_TestDigitalTravellingHigh.Text = "Travelling High Bit";
            this.B10_TestDigitalTravellingHigh.UseVisualStyleBackColor = true;
            // 
            // ReportSave
            // 
            this.ReportSave.Filter = "VALBEZA B10 Report Files|*.html";
            this.ReportSave.Title = "Save M10 Report";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(723, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 22);
            this.label4.TabIndex = 7;
            this.label4.Text = "B10";
            // 
            // B10_FPGARev
            // 
            this.B10_FPGARev.BackColor = System.Drawing.SystemColors.Control;
            this.B10_FPGARev.Location = new System.Drawing.Point(394, 56);
            this.B10_FPGARev.Margin = new System.Windows.Forms.Padding(4);
            this.B10_FPGARev.Name = "B10_FPGARev";
            this.B10_FPGARev.ReadOnly = true;
            this.B10_FPGARev.Size = new System.Drawing.Size(132, 22);
            this.B10_FPGARev.TabIndex = 116;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(297, 9);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 16);
            this.label7.TabIndex = 113;
            this.label7.Text = "Hardware Rev";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // B10_FirmwareRev
            // 
            this.B10_FirmwareRev.BackColor = System.Drawing.SystemColors.Control;
            this.B10_FirmwareRev.Location = new System.Drawing.Point(394, 30);
            this.B10_FirmwareRev.Margin = new System.Windows.Forms.Padding(4);
            this.B10_FirmwareRev.Name = "B10_FirmwareRev";
            this.B10_FirmwareRev.ReadOnly = true;
            this.B10_FirmwareRev.Size = new System.Drawing.Size(132, 22);
            this.B10_FirmwareRev.TabIndex = 114;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(301, 33);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 16);
            this.label8.TabIndex = 115;
            this.label8.Text = "Firmware Rev";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // B10_HardwareRev
            // 
            this.B10_HardwareRev.BackColor = System.Drawing.SystemColors.Control;
            this.B10_HardwareRev.Location = new System.Drawing.Point(394, 6);
            this.B10_HardwareRev.Margin = new System.Windows.Forms.Padding(4);
            this.B10_HardwareRev.Name = "B10_HardwareRev";
            this.B10_HardwareRev.ReadOnly = true;
            this.B10_HardwareRev.Size = new System.Drawing.Size(132, 22);
            this.B10_HardwareRev.TabIndex = 112;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(320, 58);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 16);
            this.label9.TabIndex = 117;
            this.label9.Text = "FPGA Rev";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // VALBEZA_B10BoardTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VALBEZA_B10BoardTester";
            this.Size = new System.Drawing.Size(773, 384);
            this.VisibleChanged += new System.EventHandler(this.VALBEZA_B10BoardTester_VisibleChanged);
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
            this.B10_TestEncoders.ResumeLayout(false);
            this.B10_TestEncoders.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
