#region using


using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


#endregion

namespace PrivoVan.PSI.Loops.UI
{	//--- end using ---//

/// <summary>
/// Summary description for VALBEZA_A500LoopControllerUI.
/// </summary>
public partial class VALBEZA_A500LoopControllerUI : VALBEZALoopUI 
{ //--- class declaration ---//

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponentPart5() 
    {
      //
      // TotalF100
      // 
      this.TotalF100.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateEngineeringMode("S'A'", true);
      this.TotalF100.Location = new System.Drawing.Point(8, 21);
      this.TotalF100.Name = "TotalF100";
      this.TotalF100.Size = new System.Drawing.Size(100, 26);
      this.TotalF100.TabIndex = 2;
      this.TotalF100.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.TotalF100.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
      this.groupBox20.Controls.Add(this.TotalF3200);
      this.groupBox20.Location = new System.Drawing.Point(747, 3);
      this.groupBox20.Name = "groupBox20";
      this.groupBox20.Size = new System.Drawing.Size(118, 58);
      this.groupBox20.TabIndex = 11;
      this.groupBox20.TabStop = false;
      this.groupBox20.Text = "F3200 Integral";
      //
      // TotalF3200
      // 
      this.TotalF3200.BackColor = System.Drawing.Color.White;
      this.TotalF3200.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TotalF3200.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateEngineeringMode("S'A'", true);
      this.TotalF3200.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
      this.TotalF3200.Location = new System.Drawing.Point(7, 21);
      this.TotalF3200.Name = "TotalF3200";
      this.TotalF3200.Size = new System.Drawing.Size(100, 26);
      this.TotalF3200.TabIndex = 2;
      this.TotalF3200.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // UploadCodeDialog
      //
      this.UploadCodeDialog.Filter = "SOLRENEX Device Firmware (*.hex)|*.hex";
      // 
      // TestTab
      //
      this.TestTab.Controls.Add(this.valbeZa_A500BoardTester1);
      this.TestTab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TestTab.ImageIndex = -1;
      this.TestTab.Location = new System.Drawing.Point(4, 32);
      this.TestTab.Name = "TestTab";
      this.TestTab.Size = new System.Drawing.Size(996, 537);
      this.TestTab.TabIndex = 8;
      this.TestTab.Text = "Test";
      // 
      // valbeZa_A500BoardTester1
      // 
      this.valbeZa_A500BoardTester1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.valbeZa_A500BoardTester1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.valbeZa_A500BoardTester1.Location = new System.Drawing.Point(0, 0);
      this.valbeZa_A500BoardTester1.Margin = new System.Windows.Forms.Padding(4);
      this.valbeZa_A500BoardTester1.Name = "valbeZa_A500BoardTester1";
      this.valbeZa_A500BoardTester1.Size = new System.Drawing.Size(996, 537);
      this.valbeZa_A500BoardTester1.TabIndex = 0;
      // 
      // ReportSave
      // 
      this.ReportSave.Filter = "VALBEZA A500 Report Files|*.html";
      this.ReportSave.Title = "Save M10 Report";
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1008, 648);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.InitiateButton});
      this.MaximumSize = new System.Drawing.Size(1024, 686);
      this.MinimumSize = new System.Drawing.Size(1024, 686);
      this.Name = "VALBEZA_A500LoopControllerUI";
      this.Text = "VALBEZA_A500LoopControllerUI";
      this.Controls.SetChildIndex(this.InitiateButton, 0);
      this.Controls.SetChildIndex(this.panel1, 0);
      this.Controls.SetChildIndex(this.PagesTabControl, 0);
      this.Controls.SetChildIndex(this.JaggedEdgePanel, 0);
      this.Controls.SetChildIndex(this.ErrorLabel, 0);
      this.PagesTabControl.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.SystemPanel.ResumeLayout(false);
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.PropertiesPanel.ResumeLayout(false);
      this.groupBox16.ResumeLayout(false);
      this.groupBox15.ResumeLayout(false);
      this.groupBox14.ResumeLayout(false);
      this.CommunicationPanel.ResumeLayout(false);
      this.groupBox11.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).EndInit();
      this.groupBox10.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.TagErrorCounter)).EndInit();
      this.groupBox9.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).EndInit();
      this.groupBox8.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).EndInit();
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ConnectedLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PendingLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorLED)).EndInit();
      this.CommVersionBox.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.IpAddressEdit1)).EndInit();
      this.UtilitiesPanel.ResumeLayout(false);
      this.UploadFpga.ResumeLayout(false);
      this.groupBox6.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ConnectStateLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.FatalStateLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.BootStateLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ResetStateLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorStateLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.IdleStateLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RunStateLED)).EndInit();
      this.ScopePage.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.AcquisitionStatusPanel.ResumeLayout(false);
      this.AcquisitionStatusPanel.PerformLayout();
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.RunStopSwitch)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeTimeoutEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeNumberSamplesEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch5)).EndInit();
      this.groupBox111.ResumeLayout(false);
      this.groupBox111.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSampleRateEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScopeSwitch0)).EndInit();
      this.GCTab.ResumeLayout(false);
      this.GateCounterInternalTabControl.ResumeLayout(false);
      this.GateDataTabPage.ResumeLayout(false);
      this.GateDataTabPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.TriggeringLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.MeasuringLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData10Edit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerTriggerNumberEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData9Edit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData8Edit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerTimeSinceStartEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData7Edit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.CycleNumberEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData6Edit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData5Edit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData1Edit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData4Edit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData2Edit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ScalerData3Edit)).EndInit();
      this.GateSetupTabPage.ResumeLayout(false);
      this.groupBox13.ResumeLayout(false);
      this.groupBox24.ResumeLayout(false);
      this.groupBox26.ResumeLayout(false);
      this.groupBox27.ResumeLayout(false);
      this.groupBox27.PerformLayout();
      this.groupBox29.ResumeLayout(false);
      this.groupBox17.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Gate1TriggerLED)).EndInit();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Gate2TriggerLED)).EndInit();
      this.groupBox12.ResumeLayout(false);
      this.groupBox12.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Gate4TriggerLED)).EndInit();
      this.groupBox7.ResumeLayout(false);
      this.groupBox7.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Gate3TriggerLED)).EndInit();
      this.groupBox18.ResumeLayout(false);
      this.groupBox18.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop1Errors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorLoop0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop8Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop2Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop5Errors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop6Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop4Errors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop7Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop3Errors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop2Errors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop9Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop10Errors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop10Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop9Errors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop5Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop1Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop6Errors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop8Errors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop4Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop3Messages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Loop7Errors)).EndInit();
      this.groupBox19.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.EthernetTagErrors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.EthernetSyncErrors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.EthernetMessages)).EndInit();
      this.TCTab.ResumeLayout(false);
      this.TCTab.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.FullScaleF100X)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.FullScaleF3200X)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.FullScaleF3200Y)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TC_Acquire)).EndInit();
      this.AcquistionStatusPanel_TC.ResumeLayout(false);
      this.AcquistionStatusPanel_TC.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.YProfile.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.YProfilePlot)).EndInit();
      this.XProfileF3200.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.XProfileF3200Plot)).EndInit();
      this.XProfileF100.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.XProfileF100Plot)).EndInit();
      this.groupBox21.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.TotalF100)).EndInit();
      this.groupBox20.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.TotalF3200)).EndInit();
      this.TestTab.ResumeLayout(false);
      this.ResumeLayout(false);
    }	
    #endregion
} //--- end class declaration ---//
} //--- end namespace ---//
