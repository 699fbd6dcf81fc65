/*
 * Gives the operator a window onto one D100 board: setup edits, live readouts, counters and a
 * spectrum graph. The constructor builds the controls, fills both axis arrays with bin numbers and
 * sets the unit captions. HookUpEvents then attaches handlers to the board's reply events, and
 * InitializeThreads starts a polling thread that requests value, configuration and output once,
 * then temperatures about every second. Replies are marshalled to the UI thread with
 * BeginInvokeSafe, and readbacks raise SettingValues so that filling an edit does not send it back
 * to the board. DisplayPlot draws the mode picked by the display radios and rebuilds the axes only
 * when SpectrumChanged is set. The file buttons save, reload and upload setups, spectra and ROI
 * tables as comma-separated sections.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;


namespace PrivoVan.PSI.Boards.UI
{
#region Class Description
///
/// <summary>VALBEZA board UI inheritance class for the D100 Spectrometer.
/// 
/// This Class provides graphical user interface control over an VALBEZA board.
/// It provides board control and status fields.
/// </summary>
#endregion
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALBEZA_D100BoardUI : VALBEZABoardUI
    {

        #region Form Designer Components

        //Form overrides dispose to clean up the component list.
        [ System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose ( bool disposing )
        {
            // The component container is released only on an explicit dispose. When the runtime
            // finalizes the form, disposing is false and only the base class runs, because other
            // managed objects may already be gone at that point.
            if ( disposing )
            {
                // components is assigned at the top of InitializeComponent. The null test covers a
                // form whose construction stopped before that line ran, so Dispose does not throw
                // a second exception on top of the first.
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            // The base call runs on both paths. The form's own handle and the inherited controls
            // are then released after this class's container.
            base.Dispose ( disposing );
        }

        //Required by the Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Form Designer
        //It can be modified using the Form Designer.  
        //Do not modify it using the code editor.
        [ System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent ()
    {
            // The container is created first because the tool tip further down is built with it.
            // That lets Dispose release the tool tip together with the form.
            this.components = new System.ComponentModel.Container();
            MainPage = new System.Windows.Forms.TabPage();
            // Every control field is created before any property is set. The property blocks below
            // can therefore refer to controls in any order, for example a group box adding an edit
            // whose own block comes later.
            this.MeasuringLED = new NationalInstruments.UI.WindowsForms.Led();
            this.labelD10061 = new System.Windows.Forms.Label();
            this.InitiateButton = new System.Windows.Forms.Button();
            this.AbortButton = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.TestLabel1 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.SavePlotButton = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.numericEdit1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.KCTEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.ShapingTimeBox = new System.Windows.Forms.GroupBox();
            this.KSTEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.numericEdit2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.KCDEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.KPTEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DecayTimeBox = new System.Windows.Forms.GroupBox();
            this.KDTEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.OffsetAverageBox = new System.Windows.Forms.GroupBox();
            this.KOAEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.PeakWidthBox = new System.Windows.Forms.GroupBox();
            this.labelD1006 = new System.Windows.Forms.Label();
            this.KPWMaxEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.labelD1005 = new System.Windows.Forms.Label();
            this.KPWMinEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.PileUpBox = new System.Windows.Forms.GroupBox();
            this.KPUEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox32 = new System.Windows.Forms.GroupBox();
            this.OffsetEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.DerivativeTimeBox = new System.Windows.Forms.GroupBox();
            this.KDDEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.KPDEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox33 = new System.Windows.Forms.GroupBox();
            this.GainEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.labelD10016 = new System.Windows.Forms.Label();
            this.BiasScaleEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.BiasMaxEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.panelD3 = new System.Windows.Forms.Panel();
            this.FreezeCounters = new System.Windows.Forms.CheckBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.SaturatedCountEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox28 = new System.Windows.Forms.GroupBox();
            this.TimerEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.WideRejectionEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.NarrowRejectionEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.CloseRejectionEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.labelD1002 = new System.Windows.Forms.Label();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.ValidCountEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.SpectrumModeRadio = new System.Windows.Forms.RadioButton();
            this.ClearAcquisitionButton = new System.Windows.Forms.Button();
            // SpectrumGraph is the project's own scatter-graph type. This class uses its
            // selection, cursor, zoom and ROI-drawing members, so replacing it with a plain graph
            // breaks several handlers.
            this.SpectrumGraph = new PrivoVan.Screen_Controls.valbezaScatterGraph();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.scatterPlot2 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot3 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot4 = new NationalInstruments.UI.ScatterPlot();
            this.ROIModeRadio = new System.Windows.Forms.RadioButton();
            this.PulseLEDSwitch = new NationalInstruments.UI.WindowsForms.Switch();
            this.GateSwitch = new NationalInstruments.UI.WindowsForms.Switch();
            this.BoardTempDisplay = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.PMTTempDisplay = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.UploadROIButton = new System.Windows.Forms.Button();
            this.OpenROIFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.BiasEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.panel4 = new System.Windows.Forms.Panel();
            this.SaturationPct = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.labelD10010 = new System.Windows.Forms.Label();
            this.CurrentDisplay = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.CursorCountDisplay = new System.Windows.Forms.TextBox();
            this.CursorEnergyDisplay = new System.Windows.Forms.TextBox();
            this.LiveDisplay = new System.Windows.Forms.TextBox();
            this.RateOutDisplay = new System.Windows.Forms.TextBox();
            this.RateInDisplay = new System.Windows.Forms.TextBox();
            this.TotalCountDisplay = new System.Windows.Forms.TextBox();
            this.labelD1007 = new System.Windows.Forms.Label();
            this.labelD10021 = new System.Windows.Forms.Label();
            this.labelD10019 = new System.Windows.Forms.Label();
            this.labelD10018 = new System.Windows.Forms.Label();
            this.labelD10017 = new System.Windows.Forms.Label();
            this.labelD10020 = new System.Windows.Forms.Label();
            this.labelD10015 = new System.Windows.Forms.Label();
            this.labelD10014 = new System.Windows.Forms.Label();
            this.labelD10013 = new System.Windows.Forms.Label();
            // The tool tip is registered with the container created above. The readout text boxes
            // attach their hover texts to it later in this method.
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ReadPlotData = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.CurrentScaleEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox34 = new System.Windows.Forms.GroupBox();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.labelD10023 = new System.Windows.Forms.Label();
            this.DrawLinesToBase = new System.Windows.Forms.Panel();

            // OptionReadSetup is read by Load Data to decide whether a file's setups are sent to
            // the board. OptionSetupsInBinary switches the setup edits between raw board values
            // and converted units.
            this.OptionReadSetup = new System.Windows.Forms.CheckBox();
            this.OptionSetupsInBinary = new System.Windows.Forms.CheckBox();

            this.OptionLinesToBase = new System.Windows.Forms.CheckBox();
            this.labelD1008 = new System.Windows.Forms.Label();
            this.WidthModeRadio = new System.Windows.Forms.RadioButton();
            this.RawModeRadio = new System.Windows.Forms.RadioButton();
            this.groupBox35 = new System.Windows.Forms.GroupBox();
            this.DisplayBox = new System.Windows.Forms.GroupBox();
            this.labelD1009 = new System.Windows.Forms.Label();
            this.RawModeHRadio = new System.Windows.Forms.RadioButton();
            this.RawYLimitHigh = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.RawYLimitLow = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.groupBox37 = new System.Windows.Forms.GroupBox();
            this.OptionAllowWidthRaw = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            // Layout is suspended on the inherited tab pages and on each panel of this class while
            // properties are set, so the framework does not lay them out once per change. Each
            // SuspendLayout below is matched by a ResumeLayout near the end of the method, and the
            // BeginInit calls are matched by EndInit calls.
            this.PagesTabControl.SuspendLayout();
            this.MainTabPage.SuspendLayout();
            this.DiagnosticTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ChecksumErrorCounter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.EchoErrorCounter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.TimeoutErrorCounter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.MessagesSentCounter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.SafeOnTimeoutLED).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.TerminalLED).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ChecksumASCIILED).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.TimeoutSecInput).BeginInit();
            // The factory tab and the LEDs and counters around it belong to the base form. Only
            // their suspend and init calls are made here, and this method adds the counters panel
            // and the factory-debug check box to the tab.
            this.FactoryTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.AutoRecoverLED).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led13).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led15).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led16).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led24).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led23).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led22).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led21).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led20).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led19).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led18).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.led17).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.MeasuringLED).BeginInit();
            // From here on, the suspend and BeginInit calls cover the panels and controls declared
            // in this class, in the same pattern as the inherited ones above.
            this.panel12.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.groupBox19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.numericEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.KCTEdit).BeginInit();
            this.ShapingTimeBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.KSTEdit).BeginInit();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.numericEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.KCDEdit).BeginInit();
            this.groupBox22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.KPTEdit).BeginInit();
            this.DecayTimeBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.KDTEdit).BeginInit();
            this.OffsetAverageBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.KOAEdit).BeginInit();
            this.PeakWidthBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.KPWMaxEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.KPWMinEdit).BeginInit();
            this.PileUpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.KPUEdit).BeginInit();
            this.groupBox32.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.OffsetEdit).BeginInit();
            this.DerivativeTimeBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.KDDEdit).BeginInit();
            this.groupBox30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.KPDEdit).BeginInit();
            this.groupBox33.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.GainEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.BiasScaleEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.BiasMaxEdit).BeginInit();
            this.panelD3.SuspendLayout();
            this.groupBox20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.SaturatedCountEdit).BeginInit();
            this.groupBox28.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.TimerEdit).BeginInit();
            this.groupBox24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.WideRejectionEdit).BeginInit();
            this.groupBox25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.NarrowRejectionEdit).BeginInit();
            this.groupBox26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.CloseRejectionEdit).BeginInit();
            this.groupBox27.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ValidCountEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.SpectrumGraph).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.PulseLEDSwitch).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.GateSwitch).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.BoardTempDisplay).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.PMTTempDisplay).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.BiasEdit).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.SaturationPct).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.CurrentDisplay).BeginInit();
            this.panel5.SuspendLayout();
            this.groupBox18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.CurrentScaleEdit).BeginInit();
            this.groupBox34.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.DrawLinesToBase.SuspendLayout();
            this.groupBox35.SuspendLayout();
            this.DisplayBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.RawYLimitHigh).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RawYLimitLow).BeginInit();
            this.groupBox37.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            // The form itself is suspended last. It is resumed after all its children at the end
            // of the method, so a single final layout pass covers everything.
            this.SuspendLayout();
            //  
            //PagesTabControl
            //  
            this.PagesTabControl.SelectedIndex = 0;
            // The main tab is selected here. The constructor sets SelectedIndex to 0 again after
            // SetupFields, so the main tab stays in front.
            this.PagesTabControl.SelectedTab = this.MainTabPage;
            this.PagesTabControl.Size = new System.Drawing.Size(888, 569);
            this.PagesTabControl.Text = "";
            // 
            //DeviceLabel
            // 
            this.DeviceLabel.Size = new System.Drawing.Size(286, 31);
            // DeviceLabel belongs to the base form. Only its size and text are set for this board
            // type.
            this.DeviceLabel.Text = "D100 Pulse Processor";
            //  
            //MainTabPage
            //  
            this.MainTabPage.Controls.Add(this.tableLayoutPanel3);
            // The main tab's only child, added on the line above, is tableLayoutPanel3, which
            // holds the graph, the readout strip and the right-hand control column.
            this.MainTabPage.ForeColor = System.Drawing.Color.Black;
            this.MainTabPage.Size = new System.Drawing.Size(880, 533);
            // 
            //DiagnosticTabPage
            // 
            this.DiagnosticTabPage.Controls.Add(this.DrawLinesToBase);
            // The diagnostic tab gets three side-by-side panels: acquisition setups in panel2,
            // configuration in panel5, and preferences in the panel named DrawLinesToBase, at x
            // positions 8, 308 and 485.
            this.DiagnosticTabPage.Controls.Add(this.panel5);
            this.DiagnosticTabPage.Controls.Add(this.panel2);
            this.DiagnosticTabPage.Size = new System.Drawing.Size(880, 533);
            // 
            //DevicePage
            // 
            this.DevicePage.Size = new System.Drawing.Size(880, 533);
            //  
            //FactoryTab
            //  
            this.FactoryTab.Controls.Add(this.OptionAllowWidthRaw);
            // The counters panel and the factory-debug check box are added to the inherited
            // factory tab, next to the base form's own controls.
            this.FactoryTab.Controls.Add(this.panelD3);
            this.FactoryTab.Size = new System.Drawing.Size(880, 533);
            // SetChildIndex with 0 moves a control to the front of the z-order. The second call
            // wins, so OptionAllowWidthRaw ends up in front of panelD3, and both sit in front of
            // the base form's controls.
            this.FactoryTab.Controls.SetChildIndex(this.panelD3, 0);
            this.FactoryTab.Controls.SetChildIndex(this.OptionAllowWidthRaw, 0);
            // 
            //TestTab
            // 
            this.TestTab.Size = new System.Drawing.Size(880, 533);
            // 
            //MainPage
            // 
            this.MainPage.BackColor = System.Drawing.SystemColors.Control;
            this.MainPage.Location = new System.Drawing.Point(4, 25);
            this.MainPage.Name = "MainPage";
            this.MainPage.Size = new System.Drawing.Size(832, 435);
            this.MainPage.TabIndex = 0;
            this.MainPage.Text = "Main";
            // 
            //MeasuringLED
            // 
            this.MeasuringLED.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            // Its value is driven from D100.Measuring in D100_SpectrumIn and from the status flag
            // passed to UpdateDeviceStatus.
            this.MeasuringLED.Location = new System.Drawing.Point(2, 90);
            this.MeasuringLED.Name = "MeasuringLED";
            this.MeasuringLED.Size = new System.Drawing.Size(24, 24);
            this.MeasuringLED.TabIndex = 25;
            // 
            //labelD10061
            // 
            this.labelD10061.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10061.Location = new System.Drawing.Point(27, 91);
            this.labelD10061.Name = "labelD10061";
            this.labelD10061.Size = new System.Drawing.Size(72, 22);
            this.labelD10061.TabIndex = 38;
            this.labelD10061.Text = "Measuring";
            this.labelD10061.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //  
            //InitiateButton
            //  
            this.InitiateButton.BackColor = System.Drawing.SystemColors.Control;
            this.InitiateButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.InitiateButton.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InitiateButton.Location = new System.Drawing.Point(2, 3);
            this.InitiateButton.Name = "InitiateButton";
            this.InitiateButton.Size = new System.Drawing.Size(92, 24);
            this.InitiateButton.TabIndex = 11;
            this.InitiateButton.Text = "Initiate";
            this.InitiateButton.UseVisualStyleBackColor = false;
            // Clicks go to InitiateButton_Click, which this class overrides to send Initiate to
            // the board at high priority.
            this.InitiateButton.Click += new System.EventHandler(this.InitiateButton_Click);
            // 
            //AbortButton
            // 
            this.AbortButton.BackColor = System.Drawing.SystemColors.Control;
            this.AbortButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AbortButton.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AbortButton.Location = new System.Drawing.Point(2, 33);
            this.AbortButton.Name = "AbortButton";
            this.AbortButton.Size = new System.Drawing.Size(92, 24);
            this.AbortButton.TabIndex = 12;
            this.AbortButton.Text = "Abort";
            this.AbortButton.UseVisualStyleBackColor = false;
            // 
            //checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(0, 0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(104, 24);
            this.checkBox1.TabIndex = 0;
            // 
            //panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Location = new System.Drawing.Point(168, 8);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(152, 216);
            this.panel10.TabIndex = 1;
            // 
            //panel11
            // 
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Location = new System.Drawing.Point(176, 8);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(152, 216);
            this.panel11.TabIndex = 1;
            // 
            //TestLabel1
            // 
            this.TestLabel1.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TestLabel1.Location = new System.Drawing.Point(0, 0);
            this.TestLabel1.Name = "TestLabel1";
            this.TestLabel1.Size = new System.Drawing.Size(128, 23);
            this.TestLabel1.TabIndex = 1;
            this.TestLabel1.Text = "Device Status";
            // 
            //panel12
            // 
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Controls.Add(this.TestLabel1);
            this.panel12.Location = new System.Drawing.Point(168, 8);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(152, 216);
            this.panel12.TabIndex = 2;
            // 
            //button1
            // 
            this.button1.Location = new System.Drawing.Point(360, 88);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            // 
            //SavePlotButton
            // 
            this.SavePlotButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SavePlotButton.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold);
            this.SavePlotButton.Location = new System.Drawing.Point(7, 21);
            this.SavePlotButton.Name = "SavePlotButton";
            this.SavePlotButton.Size = new System.Drawing.Size(92, 26);
            this.SavePlotButton.TabIndex = 10;
            this.SavePlotButton.Text = "Save Data";
            // Save Data and Load Data share saveFileDialog1. Each handler sets OverwritePrompt
            // before showing the dialog, so the prompt matches the action in use.
            this.SavePlotButton.Click += new System.EventHandler(this.SavePlotButton_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            // The filter lists only csv files, the format that SavePlotButton_Click writes and
            // ReadPlotButton_Click reads.
            this.saveFileDialog1.Filter = "VALBEZA D100 Data Files(*.csv)|*.csv";
            this.saveFileDialog1.Title = "Save VALBEZA D100 Data File";
            //  
            //panel2
            //  
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.tableLayoutPanel9);
            this.panel2.Controls.Add(this.labelD10016);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(294, 503);
            this.panel2.TabIndex = 8;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            // Cells are given as column then row. The left column holds shaping time, peak
            // threshold, derivative discrim., pulse discrim., pile-up and decay time. The right
            // column holds peak width over two rows, then gain, offset, offset average, current
            // denominator and current time.
            this.tableLayoutPanel9.Controls.Add(this.groupBox19, 1, 6);
            this.tableLayoutPanel9.Controls.Add(this.ShapingTimeBox, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.groupBox13, 1, 5);
            this.tableLayoutPanel9.Controls.Add(this.groupBox22, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.DecayTimeBox, 0, 5);
            this.tableLayoutPanel9.Controls.Add(this.OffsetAverageBox, 1, 4);
            this.tableLayoutPanel9.Controls.Add(this.PeakWidthBox, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.PileUpBox, 0, 4);
            this.tableLayoutPanel9.Controls.Add(this.groupBox32, 1, 3);
            this.tableLayoutPanel9.Controls.Add(this.DerivativeTimeBox, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.groupBox30, 0, 3);
            this.tableLayoutPanel9.Controls.Add(this.groupBox33, 1, 2);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 21);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // Seven rows are needed because the current-time box sits in row 6, below the
            // current-denominator box in row 5.
            this.tableLayoutPanel9.RowCount = 7;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.Size = new System.Drawing.Size(282, 477);
            this.tableLayoutPanel9.TabIndex = 13;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.numericEdit1);
            this.groupBox19.Controls.Add(this.KCTEdit);
            this.groupBox19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox19.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox19.Location = new System.Drawing.Point(144, 413);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(135, 61);
            this.groupBox19.TabIndex = 67;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Current Time (us)";
            // 
            // numericEdit1
            // 
            this.numericEdit1.BackColor = System.Drawing.Color.White;
            this.numericEdit1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericEdit1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numericEdit1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.numericEdit1.Location = new System.Drawing.Point(19, 93);
            this.numericEdit1.Name = "numericEdit1";
            this.numericEdit1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.numericEdit1.Range = new NationalInstruments.UI.Range(-131072D, 131071D);
            this.numericEdit1.Size = new System.Drawing.Size(88, 26);
            this.numericEdit1.TabIndex = 38;
            this.numericEdit1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // KCTEdit
            // 
            this.KCTEdit.BackColor = System.Drawing.Color.White;
            this.KCTEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Zero decimal places match the unsigned 16-bit value that KCTEdit_AfterChangeValue
            // sends.
            this.KCTEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KCTEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KCTEdit.Location = new System.Drawing.Point(19, 25);
            this.KCTEdit.Name = "KCTEdit";
            this.KCTEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            // The range 0..65535 matches the ushort cast in KCTEdit_AfterChangeValue. Coercion
            // pulls an out-of-range entry back into this range before the handler reads the value.
            this.KCTEdit.Range = new NationalInstruments.UI.Range(0D, 65535D);
            this.KCTEdit.Size = new System.Drawing.Size(88, 26);
            this.KCTEdit.TabIndex = 37;
            this.KCTEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Operator changes go to KCTEdit_AfterChangeValue. The output readback fills this edit
            // with SettingValues raised, so the handler then returns without sending.
            this.KCTEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KCTEdit_AfterChangeValue);
            // 
            // ShapingTimeBox
            // 
            this.ShapingTimeBox.Controls.Add(this.KSTEdit);
            this.ShapingTimeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ShapingTimeBox.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShapingTimeBox.Location = new System.Drawing.Point(3, 3);
            this.ShapingTimeBox.Name = "ShapingTimeBox";
            this.ShapingTimeBox.Size = new System.Drawing.Size(135, 61);
            this.ShapingTimeBox.TabIndex = 16;
            this.ShapingTimeBox.TabStop = false;
            this.ShapingTimeBox.Text = "Shaping Time (us)";
            // 
            // KSTEdit
            // 
            this.KSTEdit.BackColor = System.Drawing.Color.White;
            this.KSTEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // This two-decimal format holds only until the constructor calls SetupFields, which
            // replaces it with 0 decimals in binary mode or 3 in converted mode.
            this.KSTEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.KSTEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KSTEdit.Location = new System.Drawing.Point(19, 25);
            this.KSTEdit.Name = "KSTEdit";
            this.KSTEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            // In binary mode the range 0..255 fits the byte cast in KSTEdit_AfterChangeValue. In
            // converted mode the value is microseconds and ConvertTimeToBinary turns it into the
            // byte that is sent.
            this.KSTEdit.Range = new NationalInstruments.UI.Range(0D, 255D);
            this.KSTEdit.Size = new System.Drawing.Size(88, 26);
            this.KSTEdit.TabIndex = 37;
            this.KSTEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.KSTEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KSTEdit_AfterChangeValue);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.numericEdit2);
            this.groupBox13.Controls.Add(this.KCDEdit);
            this.groupBox13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox13.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox13.Location = new System.Drawing.Point(144, 346);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(135, 61);
            this.groupBox13.TabIndex = 66;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Current Denom.";
            // 
            // numericEdit2
            // 
            this.numericEdit2.BackColor = System.Drawing.Color.White;
            this.numericEdit2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericEdit2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numericEdit2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.numericEdit2.Location = new System.Drawing.Point(19, 93);
            this.numericEdit2.Name = "numericEdit2";
            this.numericEdit2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.numericEdit2.Range = new NationalInstruments.UI.Range(-131072D, 131071D);
            this.numericEdit2.Size = new System.Drawing.Size(88, 26);
            this.numericEdit2.TabIndex = 38;
            this.numericEdit2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // KCDEdit
            // 
            this.KCDEdit.BackColor = System.Drawing.Color.White;
            this.KCDEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KCDEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KCDEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KCDEdit.Location = new System.Drawing.Point(19, 25);
            this.KCDEdit.Name = "KCDEdit";
            this.KCDEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            // The range 0..65535 matches the ushort cast in KCDEdit_AfterChangeValue.
            this.KCDEdit.Range = new NationalInstruments.UI.Range(0D, 65535D);
            this.KCDEdit.Size = new System.Drawing.Size(88, 26);
            this.KCDEdit.TabIndex = 37;
            this.KCDEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.KCDEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KCDEdit_AfterChangeValue);
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.KPTEdit);
            this.groupBox22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox22.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox22.Location = new System.Drawing.Point(3, 70);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(135, 69);
            this.groupBox22.TabIndex = 15;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Peak Threshold";
            // 
            // KPTEdit
            // 
            this.KPTEdit.BackColor = System.Drawing.Color.White;
            this.KPTEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KPTEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KPTEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KPTEdit.Location = new System.Drawing.Point(19, 25);
            this.KPTEdit.Name = "KPTEdit";
            this.KPTEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            // The peak threshold goes out as a byte, and this 0..255 range keeps the edit within
            // that.
            this.KPTEdit.Range = new NationalInstruments.UI.Range(0D, 255D);
            this.KPTEdit.Size = new System.Drawing.Size(88, 26);
            this.KPTEdit.TabIndex = 37;
            this.KPTEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.KPTEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KPTEdit_AfterChangeValue);
            // 
            // DecayTimeBox
            // 
            this.DecayTimeBox.Controls.Add(this.KDTEdit);
            this.DecayTimeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DecayTimeBox.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DecayTimeBox.Location = new System.Drawing.Point(3, 346);
            this.DecayTimeBox.Name = "DecayTimeBox";
            this.DecayTimeBox.Size = new System.Drawing.Size(135, 61);
            this.DecayTimeBox.TabIndex = 11;
            this.DecayTimeBox.TabStop = false;
            this.DecayTimeBox.Text = "Decay Time";
            // 
            // KDTEdit
            // 
            this.KDTEdit.BackColor = System.Drawing.Color.White;
            this.KDTEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KDTEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KDTEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KDTEdit.Location = new System.Drawing.Point(19, 25);
            this.KDTEdit.Name = "KDTEdit";
            this.KDTEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            // Decay time is the only setup edit here with a signed range. Its handler sends an int
            // rather than a byte: a plain cast in binary mode, or ConvertDecayTimeToBinary of the
            // percent value otherwise.
            this.KDTEdit.Range = new NationalInstruments.UI.Range(-131072D, 131071D);
            this.KDTEdit.Size = new System.Drawing.Size(88, 26);
            this.KDTEdit.TabIndex = 37;
            this.KDTEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.KDTEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KDTEdit_AfterChangeValue);
            // 
            // OffsetAverageBox
            // 
            this.OffsetAverageBox.Controls.Add(this.KOAEdit);
            this.OffsetAverageBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OffsetAverageBox.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OffsetAverageBox.Location = new System.Drawing.Point(144, 279);
            this.OffsetAverageBox.Name = "OffsetAverageBox";
            this.OffsetAverageBox.Size = new System.Drawing.Size(135, 61);
            this.OffsetAverageBox.TabIndex = 65;
            this.OffsetAverageBox.TabStop = false;
            this.OffsetAverageBox.Text = "Offset Avg. Time";
            // 
            // KOAEdit
            // 
            this.KOAEdit.BackColor = System.Drawing.Color.White;
            this.KOAEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KOAEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KOAEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KOAEdit.Location = new System.Drawing.Point(19, 25);
            this.KOAEdit.Name = "KOAEdit";
            this.KOAEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.KOAEdit.Range = new NationalInstruments.UI.Range(0D, 65535D);
            this.KOAEdit.Size = new System.Drawing.Size(88, 26);
            this.KOAEdit.TabIndex = 37;
            this.KOAEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.KOAEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KOAEdit_AfterChangeValue);
            // 
            // PeakWidthBox
            // 
            this.PeakWidthBox.Controls.Add(this.labelD1006);
            this.PeakWidthBox.Controls.Add(this.KPWMaxEdit);
            this.PeakWidthBox.Controls.Add(this.labelD1005);
            this.PeakWidthBox.Controls.Add(this.KPWMinEdit);
            this.PeakWidthBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PeakWidthBox.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PeakWidthBox.Location = new System.Drawing.Point(144, 3);
            this.PeakWidthBox.Name = "PeakWidthBox";
            // The box spans two table rows because it holds both the Min and Max edits, stacked at
            // y 43 and y 96, with a label above each.
            this.tableLayoutPanel9.SetRowSpan(this.PeakWidthBox, 2);
            this.PeakWidthBox.Size = new System.Drawing.Size(135, 136);
            this.PeakWidthBox.TabIndex = 14;
            this.PeakWidthBox.TabStop = false;
            this.PeakWidthBox.Text = "Peak Width (us)";
            // 
            // labelD1006
            // 
            this.labelD1006.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD1006.Location = new System.Drawing.Point(21, 77);
            this.labelD1006.Name = "labelD1006";
            this.labelD1006.Size = new System.Drawing.Size(88, 16);
            this.labelD1006.TabIndex = 40;
            this.labelD1006.Text = "Max";
            this.labelD1006.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // KPWMaxEdit
            // 
            this.KPWMaxEdit.BackColor = System.Drawing.Color.White;
            this.KPWMaxEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KPWMaxEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KPWMaxEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KPWMaxEdit.Location = new System.Drawing.Point(21, 96);
            this.KPWMaxEdit.Name = "KPWMaxEdit";
            this.KPWMaxEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.KPWMaxEdit.Range = new NationalInstruments.UI.Range(0D, 255D);
            this.KPWMaxEdit.Size = new System.Drawing.Size(88, 26);
            this.KPWMaxEdit.TabIndex = 39;
            this.KPWMaxEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // KPWMaxEdit and KPWMinEdit are both wired to KPWEdit_AfterChangeValue, so a change to
            // either edit sends the pair.
            this.KPWMaxEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KPWEdit_AfterChangeValue);
            // 
            // labelD1005
            // 
            this.labelD1005.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD1005.Location = new System.Drawing.Point(21, 22);
            this.labelD1005.Name = "labelD1005";
            this.labelD1005.Size = new System.Drawing.Size(88, 16);
            this.labelD1005.TabIndex = 38;
            this.labelD1005.Text = "Min";
            this.labelD1005.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // KPWMinEdit
            // 
            this.KPWMinEdit.BackColor = System.Drawing.Color.White;
            this.KPWMinEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KPWMinEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KPWMinEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KPWMinEdit.Location = new System.Drawing.Point(21, 43);
            this.KPWMinEdit.Name = "KPWMinEdit";
            this.KPWMinEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.KPWMinEdit.Range = new NationalInstruments.UI.Range(0D, 255D);
            this.KPWMinEdit.Size = new System.Drawing.Size(88, 26);
            this.KPWMinEdit.TabIndex = 37;
            this.KPWMinEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // This is the second of the two edits on the shared peak-width handler. In non-binary
            // mode each value is treated as microseconds and converted before sending.
            this.KPWMinEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KPWEdit_AfterChangeValue);
            // 
            // PileUpBox
            // 
            this.PileUpBox.Controls.Add(this.KPUEdit);
            this.PileUpBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PileUpBox.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PileUpBox.Location = new System.Drawing.Point(3, 279);
            this.PileUpBox.Name = "PileUpBox";
            this.PileUpBox.Size = new System.Drawing.Size(135, 61);
            this.PileUpBox.TabIndex = 13;
            this.PileUpBox.TabStop = false;
            this.PileUpBox.Text = "Pile Up Time (us)";
            // 
            // KPUEdit
            // 
            this.KPUEdit.BackColor = System.Drawing.Color.White;
            this.KPUEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KPUEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KPUEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KPUEdit.Location = new System.Drawing.Point(19, 25);
            this.KPUEdit.Name = "KPUEdit";
            this.KPUEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            // Pile-up time is sent as a byte. In binary mode this 0..255 range matches the cast;
            // in converted mode ConvertTimeToBinary produces the byte.
            this.KPUEdit.Range = new NationalInstruments.UI.Range(0D, 255D);
            this.KPUEdit.Size = new System.Drawing.Size(88, 26);
            this.KPUEdit.TabIndex = 37;
            this.KPUEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.KPUEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KPUEdit_AfterChangeValue);
            // 
            // groupBox32
            // 
            this.groupBox32.Controls.Add(this.OffsetEdit);
            this.groupBox32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox32.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox32.Location = new System.Drawing.Point(144, 212);
            this.groupBox32.Name = "groupBox32";
            this.groupBox32.Size = new System.Drawing.Size(135, 61);
            this.groupBox32.TabIndex = 64;
            this.groupBox32.TabStop = false;
            this.groupBox32.Text = "Offset";
            // 
            // OffsetEdit
            // 
            this.OffsetEdit.BackColor = System.Drawing.Color.White;
            this.OffsetEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OffsetEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.OffsetEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.OffsetEdit.Location = new System.Drawing.Point(19, 25);
            this.OffsetEdit.Name = "OffsetEdit";
            this.OffsetEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.OffsetEdit.Range = new NationalInstruments.UI.Range(0D, 255D);
            this.OffsetEdit.Size = new System.Drawing.Size(88, 26);
            this.OffsetEdit.TabIndex = 37;
            this.OffsetEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // OffsetEdit raises the gain handler instead of one of its own. Both edits range
            // 0..255 here, and the handler casts each to short for SetKOG.
            this.OffsetEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainEdit_AfterChangeValue);
            // 
            // DerivativeTimeBox
            // 
            this.DerivativeTimeBox.Controls.Add(this.KDDEdit);
            this.DerivativeTimeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DerivativeTimeBox.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DerivativeTimeBox.Location = new System.Drawing.Point(3, 145);
            this.DerivativeTimeBox.Name = "DerivativeTimeBox";
            this.DerivativeTimeBox.Size = new System.Drawing.Size(135, 61);
            this.DerivativeTimeBox.TabIndex = 12;
            this.DerivativeTimeBox.TabStop = false;
            this.DerivativeTimeBox.Text = "Derivative Discrim.";
            // 
            // KDDEdit
            // 
            this.KDDEdit.BackColor = System.Drawing.Color.White;
            this.KDDEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KDDEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KDDEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KDDEdit.Location = new System.Drawing.Point(19, 25);
            this.KDDEdit.Name = "KDDEdit";
            this.KDDEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            // The derivative discriminator goes out as a byte, and this range fits that cast in
            // KDDEdit_AfterChangeValue.
            this.KDDEdit.Range = new NationalInstruments.UI.Range(0D, 255D);
            this.KDDEdit.Size = new System.Drawing.Size(88, 26);
            this.KDDEdit.TabIndex = 37;
            this.KDDEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.KDDEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KDDEdit_AfterChangeValue);
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.KPDEdit);
            this.groupBox30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox30.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox30.Location = new System.Drawing.Point(3, 212);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(135, 61);
            this.groupBox30.TabIndex = 17;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "Pulse Discrim.";
            // 
            // KPDEdit
            // 
            this.KPDEdit.BackColor = System.Drawing.Color.White;
            this.KPDEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KPDEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.KPDEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.KPDEdit.Location = new System.Drawing.Point(19, 25);
            this.KPDEdit.Name = "KPDEdit";
            this.KPDEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            // The pulse discriminator also goes out as a byte, through KPDEdit_AfterChangeValue.
            this.KPDEdit.Range = new NationalInstruments.UI.Range(0D, 255D);
            this.KPDEdit.Size = new System.Drawing.Size(88, 26);
            this.KPDEdit.TabIndex = 37;
            this.KPDEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.KPDEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.KPDEdit_AfterChangeValue);
            // 
            // groupBox33
            // 
            this.groupBox33.Controls.Add(this.GainEdit);
            this.groupBox33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox33.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox33.Location = new System.Drawing.Point(144, 145);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(135, 61);
            this.groupBox33.TabIndex = 63;
            this.groupBox33.TabStop = false;
            this.groupBox33.Text = "Gain";
            // 
            // GainEdit
            // 
            this.GainEdit.BackColor = System.Drawing.Color.White;
            this.GainEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GainEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.GainEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.GainEdit.Location = new System.Drawing.Point(19, 26);
            this.GainEdit.Name = "GainEdit";
            this.GainEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.GainEdit.Range = new NationalInstruments.UI.Range(0D, 255D);
            this.GainEdit.Size = new System.Drawing.Size(88, 26);
            this.GainEdit.TabIndex = 37;
            this.GainEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Gain changes send offset and gain together, reading both edits at the time of the
            // change.
            this.GainEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.GainEdit_AfterChangeValue);
            // 
            // labelD10016
            // 
            this.labelD10016.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10016.Location = new System.Drawing.Point(0, 0);
            this.labelD10016.Name = "labelD10016";
            this.labelD10016.Size = new System.Drawing.Size(123, 23);
            this.labelD10016.TabIndex = 9;
            this.labelD10016.Text = "Acquisition";
            // 
            // BiasScaleEdit
            // 
            this.BiasScaleEdit.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.BiasScaleEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BiasScaleEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.BiasScaleEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.BiasScaleEdit.Location = new System.Drawing.Point(21, 26);
            this.BiasScaleEdit.Name = "BiasScaleEdit";
            this.BiasScaleEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.BiasScaleEdit.Size = new System.Drawing.Size(88, 26);
            this.BiasScaleEdit.TabIndex = 65;
            this.BiasScaleEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Bias scale goes out as a float through BiasScaleEdit_AfterChangeValue. An error
            // reply triggers a configuration readback in D100_SetBiasScaleIn.
            this.BiasScaleEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.BiasScaleEdit_AfterChangeValue);
            // 
            // BiasMaxEdit
            // 
            this.BiasMaxEdit.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.BiasMaxEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BiasMaxEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.BiasMaxEdit.Location = new System.Drawing.Point(20, 24);
            this.BiasMaxEdit.Name = "BiasMaxEdit";
            this.BiasMaxEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.BiasMaxEdit.Size = new System.Drawing.Size(88, 26);
            this.BiasMaxEdit.TabIndex = 40;
            this.BiasMaxEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Bias maximum uses the same pattern, through BiasMaxEdit_AfterChangeValue and
            // D100_SetBiasMaxIn.
            this.BiasMaxEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.BiasMaxEdit_AfterChangeValue);
            // 
            // panelD3
            // 
            this.panelD3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelD3.Controls.Add(this.FreezeCounters);
            this.panelD3.Controls.Add(this.groupBox20);
            this.panelD3.Controls.Add(this.groupBox28);
            this.panelD3.Controls.Add(this.button2);
            this.panelD3.Controls.Add(this.groupBox24);
            this.panelD3.Controls.Add(this.groupBox25);
            this.panelD3.Controls.Add(this.groupBox26);
            this.panelD3.Controls.Add(this.labelD1002);
            this.panelD3.Controls.Add(this.groupBox27);
            this.panelD3.Location = new System.Drawing.Point(400, 5);
            this.panelD3.Name = "panelD3";
            this.panelD3.Size = new System.Drawing.Size(184, 493);
            this.panelD3.TabIndex = 11;
            // 
            // FreezeCounters
            // 
            this.FreezeCounters.AutoSize = true;
            this.FreezeCounters.Location = new System.Drawing.Point(28, 32);
            this.FreezeCounters.Name = "FreezeCounters";
            this.FreezeCounters.Size = new System.Drawing.Size(71, 20);
            this.FreezeCounters.TabIndex = 16;
            this.FreezeCounters.Text = "Freeze ";
            this.FreezeCounters.UseVisualStyleBackColor = true;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.SaturatedCountEdit);
            this.groupBox20.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox20.Location = new System.Drawing.Point(13, 318);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(152, 56);
            this.groupBox20.TabIndex = 15;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Saturated";
            // 
            // SaturatedCountEdit
            // 
            this.SaturatedCountEdit.BackColor = System.Drawing.SystemColors.Control;
            this.SaturatedCountEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SaturatedCountEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            // The counter edits are read-only for the operator. D100_CountersIn writes their
            // values from the board's counter structure.
            this.SaturatedCountEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.SaturatedCountEdit.Location = new System.Drawing.Point(32, 24);
            this.SaturatedCountEdit.Name = "SaturatedCountEdit";
            this.SaturatedCountEdit.Size = new System.Drawing.Size(96, 26);
            this.SaturatedCountEdit.TabIndex = 13;
            this.SaturatedCountEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox28
            // 
            this.groupBox28.Controls.Add(this.TimerEdit);
            this.groupBox28.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox28.Location = new System.Drawing.Point(13, 380);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(152, 56);
            this.groupBox28.TabIndex = 13;
            this.groupBox28.TabStop = false;
            this.groupBox28.Text = "Timer";
            // 
            // TimerEdit
            // 
            this.TimerEdit.BackColor = System.Drawing.SystemColors.Control;
            this.TimerEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimerEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.TimerEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.TimerEdit.Location = new System.Drawing.Point(32, 24);
            this.TimerEdit.Name = "TimerEdit";
            this.TimerEdit.Size = new System.Drawing.Size(96, 26);
            this.TimerEdit.TabIndex = 13;
            this.TimerEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(13, 454);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(136, 24);
            this.button2.TabIndex = 14;
            this.button2.Text = "Reset Counters";
            // Reset Counters calls DataClearButton_Click, which sends SetDataClear to the board
            // and empties the graph's data.
            this.button2.Click += new System.EventHandler(this.DataClearButton_Click);
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.WideRejectionEdit);
            this.groupBox24.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox24.Location = new System.Drawing.Point(13, 256);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(152, 56);
            this.groupBox24.TabIndex = 12;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Wide Rejection";
            // 
            // WideRejectionEdit
            // 
            this.WideRejectionEdit.BackColor = System.Drawing.SystemColors.Control;
            this.WideRejectionEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WideRejectionEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.WideRejectionEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.WideRejectionEdit.Location = new System.Drawing.Point(32, 24);
            this.WideRejectionEdit.Name = "WideRejectionEdit";
            this.WideRejectionEdit.Size = new System.Drawing.Size(96, 26);
            this.WideRejectionEdit.TabIndex = 13;
            this.WideRejectionEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.NarrowRejectionEdit);
            this.groupBox25.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox25.Location = new System.Drawing.Point(13, 192);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(152, 56);
            this.groupBox25.TabIndex = 11;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "Narrow Rejection";
            // 
            // NarrowRejectionEdit
            // 
            this.NarrowRejectionEdit.BackColor = System.Drawing.SystemColors.Control;
            this.NarrowRejectionEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NarrowRejectionEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.NarrowRejectionEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.NarrowRejectionEdit.Location = new System.Drawing.Point(32, 24);
            this.NarrowRejectionEdit.Name = "NarrowRejectionEdit";
            this.NarrowRejectionEdit.Size = new System.Drawing.Size(96, 26);
            this.NarrowRejectionEdit.TabIndex = 11;
            this.NarrowRejectionEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox26
            // 
            this.groupBox26.Controls.Add(this.CloseRejectionEdit);
            this.groupBox26.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox26.Location = new System.Drawing.Point(13, 128);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(152, 56);
            this.groupBox26.TabIndex = 10;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "Close Rejection";
            // 
            // CloseRejectionEdit
            // 
            this.CloseRejectionEdit.BackColor = System.Drawing.SystemColors.Control;
            this.CloseRejectionEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseRejectionEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.CloseRejectionEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.CloseRejectionEdit.Location = new System.Drawing.Point(32, 24);
            this.CloseRejectionEdit.Name = "CloseRejectionEdit";
            this.CloseRejectionEdit.Size = new System.Drawing.Size(96, 26);
            this.CloseRejectionEdit.TabIndex = 9;
            this.CloseRejectionEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelD1002
            // 
            this.labelD1002.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD1002.Location = new System.Drawing.Point(0, 0);
            this.labelD1002.Name = "labelD1002";
            this.labelD1002.Size = new System.Drawing.Size(224, 23);
            this.labelD1002.TabIndex = 9;
            this.labelD1002.Text = "Counters";
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.ValidCountEdit);
            this.groupBox27.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox27.Location = new System.Drawing.Point(13, 64);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(152, 56);
            this.groupBox27.TabIndex = 7;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "Valid";
            // 
            // ValidCountEdit
            // 
            this.ValidCountEdit.BackColor = System.Drawing.SystemColors.Control;
            this.ValidCountEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ValidCountEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.ValidCountEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.ValidCountEdit.Location = new System.Drawing.Point(32, 24);
            this.ValidCountEdit.Name = "ValidCountEdit";
            this.ValidCountEdit.Size = new System.Drawing.Size(96, 26);
            this.ValidCountEdit.TabIndex = 15;
            this.ValidCountEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SpectrumModeRadio
            // 
            this.SpectrumModeRadio.AutoSize = true;
            // Checked is set before the handler is attached a few lines below, so starting in
            // Spectrum mode does not raise RawModeRadio_CheckedChanged or send an acquisition-mode
            // command.
            this.SpectrumModeRadio.Checked = true;
            this.SpectrumModeRadio.Location = new System.Drawing.Point(10, 23);
            this.SpectrumModeRadio.Name = "SpectrumModeRadio";
            this.SpectrumModeRadio.Size = new System.Drawing.Size(82, 20);
            this.SpectrumModeRadio.TabIndex = 97;
            this.SpectrumModeRadio.TabStop = true;
            this.SpectrumModeRadio.Text = "Spectrum";
            this.SpectrumModeRadio.UseVisualStyleBackColor = true;
            this.SpectrumModeRadio.CheckedChanged += new System.EventHandler(this.RawModeRadio_CheckedChanged);
            // 
            // ClearAcquisitionButton
            // 
            this.ClearAcquisitionButton.BackColor = System.Drawing.SystemColors.Control;
            this.ClearAcquisitionButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ClearAcquisitionButton.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClearAcquisitionButton.Location = new System.Drawing.Point(2, 63);
            this.ClearAcquisitionButton.Name = "ClearAcquisitionButton";
            this.ClearAcquisitionButton.Size = new System.Drawing.Size(92, 24);
            this.ClearAcquisitionButton.TabIndex = 96;
            this.ClearAcquisitionButton.Text = "Clear";
            this.ClearAcquisitionButton.UseVisualStyleBackColor = false;
            // Clear asks the board to clear its spectrum and at once redraws from the board's
            // histogram and a zeroed ROI array.
            this.ClearAcquisitionButton.Click += new System.EventHandler(this.ClearAcquisitionButton_Click);
            // 
            // SpectrumGraph
            // 
            this.SpectrumGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            // The graph's built-in interaction is turned off. This class reacts to the graph's own
            // SelectionComplete and CursorComplete events instead.
            this.SpectrumGraph.InteractionMode = NationalInstruments.UI.GraphInteractionModes.None;
            this.SpectrumGraph.Location = new System.Drawing.Point(3, 3);
            this.SpectrumGraph.Name = "SpectrumGraph";
            // Plot order matters. Index 0 carries the main data in every mode, and index 1 carries
            // the second raw buffer or is blanked in Spectrum mode. The constructor copies this
            // order into the Plots array.
            this.SpectrumGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1,
            this.scatterPlot2,
            this.scatterPlot3,
            this.scatterPlot4});
            this.SpectrumGraph.ROIColor = System.Drawing.Color.LightPink;
            this.SpectrumGraph.SelectionBorderSize = 1;
            this.SpectrumGraph.SelectionColor = System.Drawing.Color.DarkGray;
            this.SpectrumGraph.SelectionMode = true;
            this.SpectrumGraph.Size = new System.Drawing.Size(760, 446);
            this.SpectrumGraph.TabIndex = 95;
            this.SpectrumGraph.Translucence = 85;
            this.SpectrumGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.SpectrumGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // SelectionComplete rebuilds the axes, CursorComplete fills the cursor readouts, and
            // AfterDrawPlotArea overlays the ROI counts after each repaint of the plot area.
            this.SpectrumGraph.SelectionComplete += new PrivoVan.Screen_Controls.valbezaScatterGraph.SelectionHandler(this.SpectrumGraph_SelectionComplete);
            this.SpectrumGraph.AfterDrawPlotArea += new NationalInstruments.UI.AfterDrawEventHandler(this.SpectrumGraph_AfterDrawPlotArea);
            this.SpectrumGraph.CursorComplete += new PrivoVan.Screen_Controls.valbezaScatterGraph.CursorHandler(this.SpectrumGraph_CursorComplete);
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.FillToBaseColor = System.Drawing.Color.DarkRed;
            this.scatterPlot1.LineColor = System.Drawing.Color.Yellow;
            this.scatterPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot1.LineStyle = NationalInstruments.UI.LineStyle.None;
            this.scatterPlot1.PointSize = new System.Drawing.Size(1, 1);
            this.scatterPlot1.PointStyle = NationalInstruments.UI.PointStyle.SolidSquare;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Caption = "Energy";
            // A fixed 0..1024 axis captioned Energy is in place until EstablishXAxis or a mode
            // change replaces the caption and range.
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis1.Range = new NationalInstruments.UI.Range(0D, 1024D);
            // 
            // yAxis1
            // 
            this.yAxis1.MinimumWidth = 60;
            // 
            // scatterPlot2
            // 
            this.scatterPlot2.LineColor = System.Drawing.Color.Red;
            this.scatterPlot2.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.scatterPlot2.PointColor = System.Drawing.Color.Red;
            this.scatterPlot2.PointSize = new System.Drawing.Size(1, 1);
            this.scatterPlot2.PointStyle = NationalInstruments.UI.PointStyle.SolidTriangleUp;
            this.scatterPlot2.XAxis = this.xAxis1;
            this.scatterPlot2.YAxis = this.yAxis1;
            // 
            // scatterPlot3
            // 
            this.scatterPlot3.LineStyle = NationalInstruments.UI.LineStyle.None;
            this.scatterPlot3.PointColor = System.Drawing.Color.LightCoral;
            this.scatterPlot3.PointSize = new System.Drawing.Size(1, 1);
            this.scatterPlot3.PointStyle = NationalInstruments.UI.PointStyle.SolidSquare;
            this.scatterPlot3.XAxis = this.xAxis1;
            this.scatterPlot3.YAxis = this.yAxis1;
            // 
            // scatterPlot4
            // 
            this.scatterPlot4.LineColor = System.Drawing.Color.LightCoral;
            this.scatterPlot4.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot4.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.scatterPlot4.XAxis = this.xAxis1;
            this.scatterPlot4.YAxis = this.yAxis1;
            // 
            // ROIModeRadio
            // 
            this.ROIModeRadio.AutoSize = true;
            this.ROIModeRadio.Location = new System.Drawing.Point(10, 48);
            this.ROIModeRadio.Name = "ROIModeRadio";
            this.ROIModeRadio.Size = new System.Drawing.Size(48, 20);
            this.ROIModeRadio.TabIndex = 99;
            this.ROIModeRadio.Text = "ROI";
            this.ROIModeRadio.UseVisualStyleBackColor = true;
            this.ROIModeRadio.CheckedChanged += new System.EventHandler(this.RawModeRadio_CheckedChanged);
            // 
            // PulseLEDSwitch
            // 
            this.PulseLEDSwitch.Caption = "Pulse LED";
            this.PulseLEDSwitch.CaptionFont = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PulseLEDSwitch.Location = new System.Drawing.Point(4, 296);
            this.PulseLEDSwitch.Name = "PulseLEDSwitch";
            this.PulseLEDSwitch.OnColor = System.Drawing.Color.Lime;
            this.PulseLEDSwitch.Size = new System.Drawing.Size(55, 59);
            this.PulseLEDSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
            this.PulseLEDSwitch.TabIndex = 102;
            // Each state change of this switch goes straight to the board through
            // PulseLEDSwitch_StateChanged.
            this.PulseLEDSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.PulseLEDSwitch_StateChanged);
            // 
            // GateSwitch
            // 
            this.GateSwitch.Caption = "Gate";
            this.GateSwitch.CaptionFont = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GateSwitch.Location = new System.Drawing.Point(55, 296);
            this.GateSwitch.Name = "GateSwitch";
            this.GateSwitch.OnColor = System.Drawing.Color.Lime;
            this.GateSwitch.Size = new System.Drawing.Size(55, 59);
            this.GateSwitch.SwitchStyle = NationalInstruments.UI.SwitchStyle.PushButton3D;
            this.GateSwitch.TabIndex = 103;
            // The gate switch works the same way, through GateSwitch_StateChanged and SetGate.
            this.GateSwitch.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.GateSwitch_StateChanged);
            // 
            // BoardTempDisplay
            // 
            this.BoardTempDisplay.BackColor = System.Drawing.Color.Black;
            this.BoardTempDisplay.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BoardTempDisplay.ForeColor = System.Drawing.Color.Lime;
            this.BoardTempDisplay.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.BoardTempDisplay.Location = new System.Drawing.Point(539, 24);
            this.BoardTempDisplay.Name = "BoardTempDisplay";
            this.BoardTempDisplay.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.BoardTempDisplay.Size = new System.Drawing.Size(74, 25);
            this.BoardTempDisplay.TabIndex = 104;
            this.BoardTempDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PMTTempDisplay
            // 
            this.PMTTempDisplay.BackColor = System.Drawing.Color.Black;
            this.PMTTempDisplay.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PMTTempDisplay.ForeColor = System.Drawing.Color.Lime;
            this.PMTTempDisplay.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.PMTTempDisplay.Location = new System.Drawing.Point(617, 24);
            this.PMTTempDisplay.Name = "PMTTempDisplay";
            this.PMTTempDisplay.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.PMTTempDisplay.Size = new System.Drawing.Size(74, 25);
            this.PMTTempDisplay.TabIndex = 105;
            this.PMTTempDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // UploadROIButton
            // 
            this.UploadROIButton.BackColor = System.Drawing.SystemColors.Control;
            this.UploadROIButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.UploadROIButton.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UploadROIButton.Location = new System.Drawing.Point(7, 78);
            this.UploadROIButton.Name = "UploadROIButton";
            this.UploadROIButton.Size = new System.Drawing.Size(92, 26);
            this.UploadROIButton.TabIndex = 108;
            this.UploadROIButton.Text = "Load ROI";
            this.UploadROIButton.UseVisualStyleBackColor = false;
            // Load ROI reads a list of channel values and sends it to the board through
            // UploadROIButton_Click.
            this.UploadROIButton.Click += new System.EventHandler(this.UploadROIButton_Click);
            // 
            // OpenROIFileDialog
            // 
            this.OpenROIFileDialog.Filter = "VALBEZA ROI Files(*.csv)|*.csv";
            // ROI files carry the csv extension, but UploadROIButton_Click reads them as a single
            // number on each line.
            this.OpenROIFileDialog.Title = "Open VALBEZA ROI File";
            // 
            // BiasEdit
            // 
            this.BiasEdit.BackColor = System.Drawing.Color.White;
            this.BiasEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BiasEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.BiasEdit.Location = new System.Drawing.Point(5, 19);
            this.BiasEdit.Name = "BiasEdit";
            this.BiasEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.BiasEdit.Size = new System.Drawing.Size(92, 26);
            this.BiasEdit.TabIndex = 38;
            this.BiasEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Bias is sent as a float through BiasEdit_AfterChangeValue, and D100_SetBiasIn
            // handles the reply.
            this.BiasEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.BiasEdit_AfterChangeValue);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Controls.Add(this.SaturationPct);
            this.panel4.Controls.Add(this.labelD10010);
            this.panel4.Controls.Add(this.CurrentDisplay);
            this.panel4.Controls.Add(this.CursorCountDisplay);
            this.panel4.Controls.Add(this.CursorEnergyDisplay);
            this.panel4.Controls.Add(this.LiveDisplay);
            this.panel4.Controls.Add(this.RateOutDisplay);
            this.panel4.Controls.Add(this.RateInDisplay);
            this.panel4.Controls.Add(this.TotalCountDisplay);
            this.panel4.Controls.Add(this.labelD1007);
            this.panel4.Controls.Add(this.labelD10021);
            this.panel4.Controls.Add(this.labelD10019);
            this.panel4.Controls.Add(this.labelD10018);
            this.panel4.Controls.Add(this.labelD10017);
            this.panel4.Controls.Add(this.labelD10020);
            this.panel4.Controls.Add(this.labelD10015);
            this.panel4.Controls.Add(this.labelD10014);
            this.panel4.Controls.Add(this.PMTTempDisplay);
            this.panel4.Controls.Add(this.BoardTempDisplay);
            this.panel4.Controls.Add(this.labelD10013);
            this.panel4.Location = new System.Drawing.Point(3, 455);
            this.panel4.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(759, 56);
            this.panel4.TabIndex = 8;
            // 
            // SaturationPct
            // 
            this.SaturationPct.BackColor = System.Drawing.Color.Black;
            this.SaturationPct.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SaturationPct.ForeColor = System.Drawing.Color.Lime;
            // Saturation percent is a read-only numeric edit, so D100_CountersIn assigns it a
            // number rather than formatted text.
            this.SaturationPct.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.SaturationPct.Location = new System.Drawing.Point(692, 24);
            this.SaturationPct.Name = "SaturationPct";
            this.SaturationPct.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.SaturationPct.Size = new System.Drawing.Size(64, 25);
            this.SaturationPct.TabIndex = 144;
            this.SaturationPct.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelD10010
            // 
            this.labelD10010.AutoSize = true;
            this.labelD10010.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10010.Location = new System.Drawing.Point(689, 7);
            this.labelD10010.Name = "labelD10010";
            this.labelD10010.Size = new System.Drawing.Size(69, 14);
            this.labelD10010.TabIndex = 144;
            this.labelD10010.Text = "Saturation %";
            // 
            // CurrentDisplay
            // 
            this.CurrentDisplay.BackColor = System.Drawing.Color.Black;
            this.CurrentDisplay.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentDisplay.ForeColor = System.Drawing.Color.Lime;
            // Scientific format with two decimals. The average current comes with each spectrum
            // reply and each ROI reply.
            this.CurrentDisplay.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.CurrentDisplay.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ReadOnly;
            this.CurrentDisplay.Location = new System.Drawing.Point(304, 24);
            this.CurrentDisplay.Name = "CurrentDisplay";
            this.CurrentDisplay.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.CurrentDisplay.Size = new System.Drawing.Size(82, 25);
            this.CurrentDisplay.TabIndex = 143;
            this.CurrentDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CursorCountDisplay
            // 
            this.CursorCountDisplay.BackColor = System.Drawing.Color.Black;
            this.CursorCountDisplay.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CursorCountDisplay.ForeColor = System.Drawing.Color.Lime;
            this.CursorCountDisplay.Location = new System.Drawing.Point(463, 24);
            this.CursorCountDisplay.Name = "CursorCountDisplay";
            this.CursorCountDisplay.ReadOnly = true;
            this.CursorCountDisplay.Size = new System.Drawing.Size(74, 25);
            this.CursorCountDisplay.TabIndex = 142;
            this.CursorCountDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CursorEnergyDisplay
            // 
            this.CursorEnergyDisplay.BackColor = System.Drawing.Color.Black;
            this.CursorEnergyDisplay.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CursorEnergyDisplay.ForeColor = System.Drawing.Color.Lime;
            this.CursorEnergyDisplay.Location = new System.Drawing.Point(387, 24);
            this.CursorEnergyDisplay.Name = "CursorEnergyDisplay";
            this.CursorEnergyDisplay.ReadOnly = true;
            this.CursorEnergyDisplay.Size = new System.Drawing.Size(74, 25);
            this.CursorEnergyDisplay.TabIndex = 141;
            this.CursorEnergyDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LiveDisplay
            // 
            this.LiveDisplay.BackColor = System.Drawing.Color.Black;
            this.LiveDisplay.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LiveDisplay.ForeColor = System.Drawing.Color.Lime;
            this.LiveDisplay.Location = new System.Drawing.Point(229, 24);
            this.LiveDisplay.Name = "LiveDisplay";
            this.LiveDisplay.ReadOnly = true;
            this.LiveDisplay.Size = new System.Drawing.Size(74, 25);
            this.LiveDisplay.TabIndex = 139;
            this.LiveDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // The hover texts give the meaning of each readout, since the labels above them are
            // abbreviated.
            this.toolTip.SetToolTip(this.LiveDisplay, "Live Time");
            // 
            // RateOutDisplay
            // 
            this.RateOutDisplay.BackColor = System.Drawing.Color.Black;
            this.RateOutDisplay.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RateOutDisplay.ForeColor = System.Drawing.Color.Lime;
            this.RateOutDisplay.Location = new System.Drawing.Point(154, 24);
            this.RateOutDisplay.Name = "RateOutDisplay";
            this.RateOutDisplay.ReadOnly = true;
            this.RateOutDisplay.Size = new System.Drawing.Size(74, 25);
            this.RateOutDisplay.TabIndex = 138;
            this.RateOutDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.RateOutDisplay, "Output Count Rate");
            // 
            // RateInDisplay
            // 
            this.RateInDisplay.BackColor = System.Drawing.Color.Black;
            this.RateInDisplay.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RateInDisplay.ForeColor = System.Drawing.Color.Lime;
            this.RateInDisplay.Location = new System.Drawing.Point(79, 24);
            this.RateInDisplay.Name = "RateInDisplay";
            this.RateInDisplay.ReadOnly = true;
            this.RateInDisplay.Size = new System.Drawing.Size(74, 25);
            this.RateInDisplay.TabIndex = 137;
            this.RateInDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.RateInDisplay, "Input Count Rate");
            // 
            // TotalCountDisplay
            // 
            this.TotalCountDisplay.BackColor = System.Drawing.Color.Black;
            this.TotalCountDisplay.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TotalCountDisplay.ForeColor = System.Drawing.Color.Lime;
            this.TotalCountDisplay.Location = new System.Drawing.Point(4, 24);
            this.TotalCountDisplay.Name = "TotalCountDisplay";
            this.TotalCountDisplay.ReadOnly = true;
            this.TotalCountDisplay.Size = new System.Drawing.Size(74, 25);
            this.TotalCountDisplay.TabIndex = 111;
            this.TotalCountDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.TotalCountDisplay, "Total of all counts in the spectrum");
            // 
            // labelD1007
            // 
            this.labelD1007.AutoSize = true;
            this.labelD1007.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD1007.Location = new System.Drawing.Point(155, 8);
            this.labelD1007.Name = "labelD1007";
            this.labelD1007.Size = new System.Drawing.Size(73, 14);
            this.labelD1007.TabIndex = 136;
            this.labelD1007.Text = "Rate Out (Hz)";
            // 
            // labelD10021
            // 
            this.labelD10021.AutoSize = true;
            this.labelD10021.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10021.Location = new System.Drawing.Point(623, 8);
            this.labelD10021.Name = "labelD10021";
            this.labelD10021.Size = new System.Drawing.Size(54, 14);
            this.labelD10021.TabIndex = 129;
            this.labelD10021.Text = "PMT T (C)";
            // 
            // labelD10019
            // 
            this.labelD10019.AutoSize = true;
            this.labelD10019.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10019.Location = new System.Drawing.Point(545, 8);
            this.labelD10019.Name = "labelD10019";
            this.labelD10019.Size = new System.Drawing.Size(63, 14);
            this.labelD10019.TabIndex = 128;
            this.labelD10019.Text = "Board T (C)";
            // 
            // labelD10018
            // 
            this.labelD10018.AutoSize = true;
            this.labelD10018.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10018.Location = new System.Drawing.Point(464, 8);
            this.labelD10018.Name = "labelD10018";
            this.labelD10018.Size = new System.Drawing.Size(71, 14);
            this.labelD10018.TabIndex = 127;
            this.labelD10018.Text = "Cursor Count";
            // 
            // labelD10017
            // 
            this.labelD10017.AutoSize = true;
            this.labelD10017.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10017.Location = new System.Drawing.Point(385, 8);
            this.labelD10017.Name = "labelD10017";
            this.labelD10017.Size = new System.Drawing.Size(77, 14);
            this.labelD10017.TabIndex = 126;
            this.labelD10017.Text = "Cursor Energy";
            // 
            // labelD10020
            // 
            this.labelD10020.AutoSize = true;
            this.labelD10020.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10020.Location = new System.Drawing.Point(323, 8);
            this.labelD10020.Name = "labelD10020";
            this.labelD10020.Size = new System.Drawing.Size(43, 14);
            this.labelD10020.TabIndex = 125;
            this.labelD10020.Text = "Current";
            // 
            // labelD10015
            // 
            this.labelD10015.AutoSize = true;
            this.labelD10015.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10015.Location = new System.Drawing.Point(235, 8);
            this.labelD10015.Name = "labelD10015";
            this.labelD10015.Size = new System.Drawing.Size(73, 14);
            this.labelD10015.TabIndex = 124;
            this.labelD10015.Text = "Live Time (%)";
            // 
            // labelD10014
            // 
            this.labelD10014.AutoSize = true;
            this.labelD10014.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10014.Location = new System.Drawing.Point(82, 8);
            this.labelD10014.Name = "labelD10014";
            this.labelD10014.Size = new System.Drawing.Size(64, 14);
            this.labelD10014.TabIndex = 123;
            this.labelD10014.Text = "Rate In (Hz)";
            // 
            // labelD10013
            // 
            this.labelD10013.AutoSize = true;
            this.labelD10013.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10013.Location = new System.Drawing.Point(7, 8);
            this.labelD10013.Name = "labelD10013";
            this.labelD10013.Size = new System.Drawing.Size(67, 14);
            this.labelD10013.TabIndex = 112;
            this.labelD10013.Text = "Total Counts";
            // 
            // ReadPlotData
            // 
            this.ReadPlotData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ReadPlotData.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold);
            this.ReadPlotData.Location = new System.Drawing.Point(7, 50);
            this.ReadPlotData.Name = "ReadPlotData";
            this.ReadPlotData.Size = new System.Drawing.Size(92, 26);
            this.ReadPlotData.TabIndex = 111;
            this.ReadPlotData.Text = "Load Data";
            // Load Data goes to ReadPlotButton_Click, which opens the same dialog as Save Data.
            this.ReadPlotData.Click += new System.EventHandler(this.ReadPlotButton_Click);
            // 
            //panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.groupBox18);
            this.panel5.Controls.Add(this.groupBox34);
            this.panel5.Controls.Add(this.groupBox29);
            this.panel5.Controls.Add(this.labelD10023);
            this.panel5.Location = new System.Drawing.Point(308, 8);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(171, 503);
            this.panel5.TabIndex = 11;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.CurrentScaleEdit);
            this.groupBox18.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox18.Location = new System.Drawing.Point(20, 191);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(128, 64);
            this.groupBox18.TabIndex = 66;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Current Scale";
            // 
            // CurrentScaleEdit
            // 
            this.CurrentScaleEdit.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.CurrentScaleEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Current scale shows in scientific format with two decimals, the same format as the
            // current readout it feeds.
            this.CurrentScaleEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateScientificMode(2);
            this.CurrentScaleEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.CurrentScaleEdit.Location = new System.Drawing.Point(16, 26);
            this.CurrentScaleEdit.Name = "CurrentScaleEdit";
            this.CurrentScaleEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.CurrentScaleEdit.Size = new System.Drawing.Size(95, 26);
            this.CurrentScaleEdit.TabIndex = 65;
            this.CurrentScaleEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // CurrentScaleEdit_AfterChangeValue sends the new scale. D100_SetCurrentScaleIn then
            // re-reads the configuration whatever the reply.
            this.CurrentScaleEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.CurrentScaleEdit_AfterChangeValue);
            // 
            // groupBox34
            // 
            this.groupBox34.Controls.Add(this.BiasScaleEdit);
            this.groupBox34.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox34.Location = new System.Drawing.Point(20, 112);
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Size = new System.Drawing.Size(128, 64);
            this.groupBox34.TabIndex = 65;
            this.groupBox34.TabStop = false;
            this.groupBox34.Text = "Bias Scale";
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.BiasMaxEdit);
            this.groupBox29.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox29.Location = new System.Drawing.Point(20, 40);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(128, 64);
            this.groupBox29.TabIndex = 64;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Bias Maximum";
            // 
            // labelD10023
            // 
            this.labelD10023.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD10023.Location = new System.Drawing.Point(0, 0);
            this.labelD10023.Name = "labelD10023";
            this.labelD10023.Size = new System.Drawing.Size(82, 23);
            this.labelD10023.TabIndex = 9;
            this.labelD10023.Text = "CONFig";
            // 
            // DrawLinesToBase
            // 
            this.DrawLinesToBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DrawLinesToBase.Controls.Add(this.OptionReadSetup);
            this.DrawLinesToBase.Controls.Add(this.OptionSetupsInBinary);
            this.DrawLinesToBase.Controls.Add(this.OptionLinesToBase);
            this.DrawLinesToBase.Controls.Add(this.labelD1008);
            this.DrawLinesToBase.Location = new System.Drawing.Point(485, 8);
            this.DrawLinesToBase.Name = "DrawLinesToBase";
            this.DrawLinesToBase.Size = new System.Drawing.Size(187, 503);
            this.DrawLinesToBase.TabIndex = 12;
            // 
            // OptionReadSetup
            // 
            this.OptionReadSetup.AutoSize = true;
            this.OptionReadSetup.Location = new System.Drawing.Point(18, 109);
            this.OptionReadSetup.Name = "OptionReadSetup";
            this.OptionReadSetup.Size = new System.Drawing.Size(168, 20);
            this.OptionReadSetup.TabIndex = 12;
            this.OptionReadSetup.Text = "Read setup on load data";
            // No handler is attached. ReadPlotButton_Click reads Checked for each line of a file's
            // setups section.
            this.OptionReadSetup.UseVisualStyleBackColor = true;
            // 
            // OptionSetupsInBinary
            // 
            this.OptionSetupsInBinary.AutoSize = true;
            this.OptionSetupsInBinary.Location = new System.Drawing.Point(18, 79);
            this.OptionSetupsInBinary.Name = "OptionSetupsInBinary";
            this.OptionSetupsInBinary.Size = new System.Drawing.Size(121, 20);
            this.OptionSetupsInBinary.TabIndex = 11;
            this.OptionSetupsInBinary.Text = "Setups in binary";
            this.OptionSetupsInBinary.UseVisualStyleBackColor = true;
            // Toggling this box calls SetupFields and asks the board for its output again, so the
            // edits refill in the new units.
            this.OptionSetupsInBinary.CheckedChanged += new System.EventHandler(this.OptionSetupsInBinary_CheckedChanged);
            // 
            // OptionLinesToBase
            // 
            this.OptionLinesToBase.AutoSize = true;
            this.OptionLinesToBase.Location = new System.Drawing.Point(18, 48);
            this.OptionLinesToBase.Name = "OptionLinesToBase";
            this.OptionLinesToBase.Size = new System.Drawing.Size(134, 20);
            this.OptionLinesToBase.TabIndex = 10;
            this.OptionLinesToBase.Text = "Draw lines to base";
            this.OptionLinesToBase.UseVisualStyleBackColor = true;
            // Toggling this box forces an axis rebuild, because fill mode is set only while the
            // axes are rebuilt.
            this.OptionLinesToBase.CheckedChanged += new System.EventHandler(this.OptionLinesToBase_CheckedChanged);
            // 
            // labelD1008
            // 
            this.labelD1008.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD1008.Location = new System.Drawing.Point(0, 0);
            this.labelD1008.Name = "labelD1008";
            this.labelD1008.Size = new System.Drawing.Size(155, 23);
            this.labelD1008.TabIndex = 9;
            this.labelD1008.Text = "Preferences";
            // 
            // WidthModeRadio
            // 
            this.WidthModeRadio.AutoSize = true;
            this.WidthModeRadio.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WidthModeRadio.Location = new System.Drawing.Point(10, 73);
            this.WidthModeRadio.Name = "WidthModeRadio";
            this.WidthModeRadio.Size = new System.Drawing.Size(47, 16);
            this.WidthModeRadio.TabIndex = 112;
            this.WidthModeRadio.Text = "Width";
            this.WidthModeRadio.UseVisualStyleBackColor = true;
            this.WidthModeRadio.Visible = false;
            this.WidthModeRadio.CheckedChanged += new System.EventHandler(this.RawModeRadio_CheckedChanged);
            // 
            // RawModeRadio
            // 
            this.RawModeRadio.AutoSize = true;
            this.RawModeRadio.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RawModeRadio.Location = new System.Drawing.Point(10, 89);
            this.RawModeRadio.Name = "RawModeRadio";
            this.RawModeRadio.Size = new System.Drawing.Size(41, 16);
            this.RawModeRadio.TabIndex = 113;
            this.RawModeRadio.Text = "Raw";
            this.RawModeRadio.UseVisualStyleBackColor = true;
            this.RawModeRadio.Visible = false;
            this.RawModeRadio.CheckedChanged += new System.EventHandler(this.RawModeRadio_CheckedChanged);
            // 
            // groupBox35
            // 
            this.groupBox35.Controls.Add(this.SavePlotButton);
            this.groupBox35.Controls.Add(this.UploadROIButton);
            this.groupBox35.Controls.Add(this.ReadPlotData);
            this.groupBox35.Location = new System.Drawing.Point(2, 115);
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.Size = new System.Drawing.Size(108, 113);
            this.groupBox35.TabIndex = 114;
            this.groupBox35.TabStop = false;
            this.groupBox35.Text = "File";
            // 
            // DisplayBox
            // 
            this.DisplayBox.Controls.Add(this.labelD1009);
            this.DisplayBox.Controls.Add(this.RawModeHRadio);
            this.DisplayBox.Controls.Add(this.RawYLimitHigh);
            this.DisplayBox.Controls.Add(this.RawYLimitLow);
            this.DisplayBox.Controls.Add(this.SpectrumModeRadio);
            this.DisplayBox.Controls.Add(this.ROIModeRadio);
            this.DisplayBox.Controls.Add(this.RawModeRadio);
            this.DisplayBox.Controls.Add(this.WidthModeRadio);
            this.DisplayBox.Location = new System.Drawing.Point(2, 355);
            this.DisplayBox.Name = "DisplayBox";
            this.DisplayBox.Size = new System.Drawing.Size(108, 72);
            this.DisplayBox.TabIndex = 115;
            this.DisplayBox.TabStop = false;
            this.DisplayBox.Text = "Display";
            // 
            // labelD1009
            // 
            this.labelD1009.AutoSize = true;
            this.labelD1009.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD1009.Location = new System.Drawing.Point(63, 75);
            this.labelD1009.Name = "labelD1009";
            this.labelD1009.Size = new System.Drawing.Size(39, 12);
            this.labelD1009.TabIndex = 137;
            this.labelD1009.Text = "Min/Max";
            // 
            // RawModeHRadio
            // 
            this.RawModeHRadio.AutoSize = true;
            this.RawModeHRadio.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RawModeHRadio.Location = new System.Drawing.Point(10, 105);
            this.RawModeHRadio.Name = "RawModeHRadio";
            this.RawModeHRadio.Size = new System.Drawing.Size(48, 16);
            this.RawModeHRadio.TabIndex = 145;
            this.RawModeHRadio.Text = "RawH";
            this.RawModeHRadio.UseVisualStyleBackColor = true;
            this.RawModeHRadio.Visible = false;
            this.RawModeHRadio.CheckedChanged += new System.EventHandler(this.RawModeRadio_CheckedChanged);
            // 
            // RawYLimitHigh
            // 
            this.RawYLimitHigh.BackColor = System.Drawing.Color.White;
            this.RawYLimitHigh.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RawYLimitHigh.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.RawYLimitHigh.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.RawYLimitHigh.Location = new System.Drawing.Point(64, 109);
            this.RawYLimitHigh.Name = "RawYLimitHigh";
            this.RawYLimitHigh.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            // Both raw Y limits share this range. Their handlers move the edited limit to one unit
            // past the other whenever the two cross.
            this.RawYLimitHigh.Range = new NationalInstruments.UI.Range(-32767D, 32767D);
            this.RawYLimitHigh.Size = new System.Drawing.Size(40, 18);
            this.RawYLimitHigh.TabIndex = 144;
            this.RawYLimitHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.RawYLimitHigh.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.RawYLimitHigh_AfterChangeValue);
            // 
            // RawYLimitLow
            // 
            this.RawYLimitLow.BackColor = System.Drawing.Color.White;
            this.RawYLimitLow.Font = new System.Drawing.Font("Arial", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RawYLimitLow.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.RawYLimitLow.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.EditOnly;
            this.RawYLimitLow.Location = new System.Drawing.Point(64, 90);
            this.RawYLimitLow.Name = "RawYLimitLow";
            this.RawYLimitLow.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
            this.RawYLimitLow.Range = new NationalInstruments.UI.Range(-32767D, 32767D);
            this.RawYLimitLow.Size = new System.Drawing.Size(40, 18);
            this.RawYLimitLow.TabIndex = 114;
            this.RawYLimitLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.RawYLimitLow.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.RawYLimitLow_AfterChangeValue);
            // 
            // groupBox37
            // 
            this.groupBox37.Controls.Add(this.BiasEdit);
            this.groupBox37.Location = new System.Drawing.Point(2, 231);
            this.groupBox37.Name = "groupBox37";
            this.groupBox37.Size = new System.Drawing.Size(108, 55);
            this.groupBox37.TabIndex = 116;
            this.groupBox37.TabStop = false;
            this.groupBox37.Text = "Bias Volts";
            // 
            // OptionAllowWidthRaw
            // 
            this.OptionAllowWidthRaw.AutoSize = true;
            this.OptionAllowWidthRaw.Location = new System.Drawing.Point(5, 250);
            this.OptionAllowWidthRaw.Name = "OptionAllowWidthRaw";
            this.OptionAllowWidthRaw.Size = new System.Drawing.Size(156, 20);
            this.OptionAllowWidthRaw.TabIndex = 12;
            this.OptionAllowWidthRaw.Text = "Enable Factory Debug";
            this.OptionAllowWidthRaw.UseVisualStyleBackColor = true;
            // Labelled Enable Factory Debug. Checking it shows the width and raw radios, the Y
            // limit edits and the offset average box.
            this.OptionAllowWidthRaw.CheckedChanged += new System.EventHandler(this.OptionAllowWidthRaw_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 114F));
            // Cells are given as column then row: panel1 to the right of the graph, and panel4
            // under the graph in column 0.
            this.tableLayoutPanel3.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.SpectrumGraph, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(880, 533);
            this.tableLayoutPanel3.TabIndex = 145;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.InitiateButton);
            this.panel1.Controls.Add(this.PulseLEDSwitch);
            this.panel1.Controls.Add(this.GateSwitch);
            this.panel1.Controls.Add(this.AbortButton);
            this.panel1.Controls.Add(this.DisplayBox);
            this.panel1.Controls.Add(this.ClearAcquisitionButton);
            this.panel1.Controls.Add(this.groupBox37);
            this.panel1.Controls.Add(this.MeasuringLED);
            this.panel1.Controls.Add(this.labelD10061);
            this.panel1.Controls.Add(this.groupBox35);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(766, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(114, 452);
            this.panel1.TabIndex = 0;
            // 
            // VALBEZA_D100BoardUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            // AutoScrollMinSize makes the form scroll rather than squeeze its layout when the
            // window is smaller than 866 by 585.
            this.AutoScrollMinSize = new System.Drawing.Size(866, 585);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(888, 611);
            this.Name = "VALBEZA_D100BoardUI";
            this.Text = "D100";
            // ResumeLayout(false) ends suspension without an immediate layout. PerformLayout is
            // then called on the containers whose auto-sized children need a pass.
            this.PagesTabControl.ResumeLayout(false);
            this.MainTabPage.ResumeLayout(false);
            this.DiagnosticTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ChecksumErrorCounter).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.EchoErrorCounter).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.TimeoutErrorCounter).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.MessagesSentCounter).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.SafeOnTimeoutLED).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.TerminalLED).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ChecksumASCIILED).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.TimeoutSecInput).EndInit();
            this.FactoryTab.ResumeLayout(false);
            this.FactoryTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.AutoRecoverLED).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led4).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led5).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led6).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led7).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led8).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led9).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led10).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led11).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led12).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led13).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led14).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led15).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led16).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led24).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led23).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led22).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led21).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led20).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led19).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led18).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.led17).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.MeasuringLED).EndInit();
            this.panel12.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.numericEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.KCTEdit).EndInit();
            this.ShapingTimeBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.KSTEdit).EndInit();
            this.groupBox13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.numericEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.KCDEdit).EndInit();
            this.groupBox22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.KPTEdit).EndInit();
            this.DecayTimeBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.KDTEdit).EndInit();
            this.OffsetAverageBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.KOAEdit).EndInit();
            this.PeakWidthBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.KPWMaxEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.KPWMinEdit).EndInit();
            this.PileUpBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.KPUEdit).EndInit();
            this.groupBox32.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.OffsetEdit).EndInit();
            this.DerivativeTimeBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.KDDEdit).EndInit();
            this.groupBox30.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.KPDEdit).EndInit();
            this.groupBox33.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.GainEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.BiasScaleEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.BiasMaxEdit).EndInit();
            this.panelD3.ResumeLayout(false);
            this.panelD3.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.SaturatedCountEdit).EndInit();
            this.groupBox28.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.TimerEdit).EndInit();
            this.groupBox24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.WideRejectionEdit).EndInit();
            this.groupBox25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.NarrowRejectionEdit).EndInit();
            this.groupBox26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.CloseRejectionEdit).EndInit();
            this.groupBox27.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ValidCountEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.SpectrumGraph).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.PulseLEDSwitch).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.GateSwitch).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.BoardTempDisplay).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.PMTTempDisplay).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.BiasEdit).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.SaturationPct).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.CurrentDisplay).EndInit();
            this.panel5.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.CurrentScaleEdit).EndInit();
            this.groupBox34.ResumeLayout(false);
            this.groupBox29.ResumeLayout(false);
            this.DrawLinesToBase.ResumeLayout(false);
            this.DrawLinesToBase.PerformLayout();
            this.groupBox35.ResumeLayout(false);
            this.DisplayBox.ResumeLayout(false);
            this.DisplayBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.RawYLimitHigh).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RawYLimitLow).EndInit();
            this.groupBox37.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            // The form resumes last, and the PerformLayout after it lays out everything set above
            // in one pass.
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion







        #region Common Features

            public bool Plotting
            {
                get {  return _Plotting;             }
                set {  _Plotting = value;            }
              }
            private bool _Plotting = false;

            public bool InitialSetup
            {
                get { return _InitialSetup; }
                set { _InitialSetup = value; }
            }
            private bool _InitialSetup = true;
        #endregion

        #region Fields
            /// <summary>
            /// Holds the designer's four scatter plots. The constructor fills it, and DisplayPlot
            /// blanks the second trace through index 1.
            /// </summary>
            private NationalInstruments.UI.ScatterPlot[] Plots = null;
            /// <summary>
            /// Both axis arrays start with 1024 entries, the spectrum length used by EstablishXAxis
            /// and by the Load Data format. EstablishXAxis and the ROI loaders replace them with
            /// new arrays rather than filling them in place.
            /// </summary>
            private double[] XAxisValues = new double[1024];
            private double[] ROIAxisValues = new double[1024];
            /// <summary>
            /// ROIData stays null until an ROI reply or a file load fills it. While it is null, ROI
            /// mode draws nothing.
            /// </summary>
            private double[] ROIData = null;
            #endregion

        #region Class Methods

        #region Input Methods

            /// <summary>
            /// Builds the screen for one D100 board. The base class receives the same board, and
            /// this class keeps its own typed reference for the D100-specific calls and events.
            /// </summary>
            public VALBEZA_D100BoardUI(VALBEZA_D100Board D100)
            : base ( (VALBEZABoard) D100)
        {
                // InitializeComponent runs first because every line after it uses a control it
                // creates.
                InitializeComponent ();
                this.D100 = D100;
                SpectrumGraph._D100 = D100;
                // Both axis arrays start as plain bin indices 0..1023. They stay that way until a
                // calibration is applied or an ROI table replaces them.
                for (int i = 0; i < XAxisValues.Length; i++)
                {
                    XAxisValues[i] = i;
                    ROIAxisValues[i] = i;
                }
                // The raw-mode Y limits are set in code, after the designer has applied its ranges
                // of -32767..32767. Their change handlers keep low below high.
                this.RawYLimitLow.Value = -100;
                this.RawYLimitHigh.Value = 500;
                // Forces the first DisplayPlot call to rebuild the axes, not just redraw the data.
                this.SpectrumChanged = true;
                // The Abort click handler is attached here, not in InitializeComponent, so the
                // designer does not hook it up a second time.
                this.AbortButton.Click += new System.EventHandler(this.AbortButton_Click);
                long mstimeNow = HighResClock.TicksToMs(HighResClock.NowTicks);
                // Holds the four designer plots in the same order as SpectrumGraph.Plots.
                // DisplayPlot uses index 1 of this array to blank the second trace.
                this.Plots = new NationalInstruments.UI.ScatterPlot[] { this.scatterPlot1, this.scatterPlot2, this.scatterPlot3, this.scatterPlot4 };
                // The setup group captions and decimal places depend on OptionSetupsInBinary. They
                // have to be set before the first readback fills the edits.
                this.SetupFields();
                this.PagesTabControl.SelectedIndex = 0;
        }

            /// <summary>
            /// Every handler attached here must be removed again in UnhookEvents with the same
            /// delegate type. If one is missed, the board keeps calling into a closed form.
            /// </summary>
            protected override void HookUpEvents()
            {
                // The board-specific handlers are attached before base.HookUpEvents, so they are
                // in place by the time the base class attaches its own.
                this.D100.DeviceValueIn += new VALBEZA_D100Board.GetValueDelegate(D100_DeviceValueIn);
                this.D100.DeviceConfigurationIn += new VALBEZA_D100Board.GetConfigurationDelegate(D100_DeviceConfigurationIn);
                this.D100.DeviceOutputIn += new VALBEZA_D100Board.GetOutputDelegate(D100_DeviceOutputIn);
                this.D100.SpectrumIn += new VALBEZA_D100Board.SpectrumInDelegate(D100_SpectrumIn);
                this.D100.CountersIn += new VALBEZA_D100Board.GetCountersDelegate(D100_CountersIn);
                this.D100.SetBiasIn += new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetBiasIn);
                this.D100.SetBiasMaxIn += new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetBiasMaxIn);
                this.D100.SetBiasScaleIn += new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetBiasScaleIn);
                this.D100.SetCurrentScaleIn += new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetCurrentScaleIn);
                this.D100.TemperatureIn += new VALBEZA_D100Board.TemperatureInDelegate(D100_TemperatureIn);
                this.D100.SetOffsetGainIn += new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetOffsetGainIn);
                this.D100.SetROIIn += new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetROIIn);
                this.D100.GetROIIn += new VALBEZA_D100Board.ROIInDelegate(D100_GetROIIn);
                base.HookUpEvents();
            }

            protected override void UnhookEvents()
            {
                // Removal with a new delegate instance works because delegates compare equal when
                // target and method match, so each instance built here matches the one added in
                // HookUpEvents.
                this.D100.DeviceValueIn -= new VALBEZA_D100Board.GetValueDelegate(D100_DeviceValueIn);
                this.D100.DeviceConfigurationIn -= new VALBEZA_D100Board.GetConfigurationDelegate(D100_DeviceConfigurationIn);
                this.D100.DeviceOutputIn -= new VALBEZA_D100Board.GetOutputDelegate(D100_DeviceOutputIn);
                this.D100.SpectrumIn -= new VALBEZA_D100Board.SpectrumInDelegate(D100_SpectrumIn);
                this.D100.CountersIn -= new VALBEZA_D100Board.GetCountersDelegate(D100_CountersIn);
                this.D100.SetBiasIn -= new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetBiasIn);
                this.D100.SetBiasMaxIn -= new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetBiasMaxIn);
                this.D100.SetBiasScaleIn -= new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetBiasScaleIn);
                this.D100.SetCurrentScaleIn -= new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetCurrentScaleIn);
                this.D100.TemperatureIn -= new VALBEZA_D100Board.TemperatureInDelegate(D100_TemperatureIn);
                this.D100.SetOffsetGainIn -= new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetOffsetGainIn);
                this.D100.SetROIIn -= new PrivoVan.PSI.PSIElement.CommandReceived(D100_SetROIIn);
                this.D100.GetROIIn -= new VALBEZA_D100Board.ROIInDelegate(D100_GetROIIn);
                base.UnhookEvents();
            }

            /// <summary>
            /// Only a successful ROI upload is reported to the operator. A failed upload shows
            /// nothing here.
            /// </summary>
            void D100_SetROIIn(VALBEZABoard.ErrorCodes errorCode)
            {
                if (errorCode == VALBEZABoard.ErrorCodes.None)
                {
                    // MessageBox is shown with this form as owner, so the call is queued to the UI
                    // thread rather than run from the board's callback.
                    this.BeginInvokeSafe(new MethodInvoker(() =>
                    {
                        MessageBox.Show(this, "Success", "ROI Uploaded");
                        return;
                    }));
                }
            }

            /// <summary>
            /// ROIData is assigned on the board's callback thread, before the marshal to the UI
            /// thread. DisplayPlot then reads it on the UI thread.
            /// </summary>
            void D100_GetROIIn(VALBEZABoard.ErrorCodes errorCode, uint[] data, float averageCurrent)
            {
            if (errorCode == VALBEZABoard.ErrorCodes.None)
                {
                    // Array.ConvertAll returns a new double array of the same length. A later ROI
                    // reply replaces ROIData instead of changing it in place; for example, counts
                    // {3, 7} become {3.0, 7.0}.
                    this.ROIData = Array.ConvertAll(data, new Converter<uint, double>(UintToDouble));
                    this.BeginInvokeSafe(new MethodInvoker(() =>
                    {
                        // Only the current readout is updated here. The ROI plot picks up the new
                        // ROIData on the next DisplayPlot call.
                        this.CurrentDisplay.Value = (double)averageCurrent;
                        return;
                    }));
                }
            }
            /// <summary>
            /// The converter is passed to Array.ConvertAll in D100_GetROIIn and
            /// ReadPlotButton_Click. Widening a uint to double is exact.
            /// </summary>
            private double UintToDouble(uint val)
            {
                return (double)val;
            }

            /// <summary>
            /// If the offset/gain write fails, the code asks the board for its output settings
            /// again. The readback then puts the board's real values back into the Offset and Gain
            /// edits.
            /// </summary>
            void D100_SetOffsetGainIn(VALBEZABoard.ErrorCodes errorCode)
            {
                if (errorCode != VALBEZABoard.ErrorCodes.None)
                {
                    // This readback request is sent straight from the callback, without
                    // BeginInvokeSafe, because it touches no control. Its reply fills the edits
                    // through D100_DeviceOutputIn.
                    this.D100.GetOutput(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                    return;
                }

            }

            /// <summary>
            /// Temperatures arrive in reply to the GetTemperature calls in UpdateLoop. A failed
            /// reply leaves the last shown values in place.
            /// </summary>
            void D100_TemperatureIn(VALBEZABoard.ErrorCodes errorCode, float boardTemp, float pmtTemp)
            {
                if (errorCode == VALBEZABoard.ErrorCodes.None)
                {
                    this.BeginInvokeSafe(new MethodInvoker(() =>
                    {
                        
                        // The float temperatures widen to double when assigned to the numeric
                        // edits.
                        this.BoardTempDisplay.Value = boardTemp;
                        this.PMTTempDisplay.Value = pmtTemp;
                        return;
                    }));
                }
            }

            /// <summary>
            /// A rejected bias write triggers a fresh output readback. BiasEdit then shows the
            /// value the board actually holds.
            /// </summary>
            void D100_SetBiasIn(VALBEZABoard.ErrorCodes errorCode)
            {
                if (errorCode != VALBEZABoard.ErrorCodes.None)
                {
                    // Here the output readback is queued on the UI thread, unlike
                    // D100_SetOffsetGainIn, which asks from the callback directly.
                    this.BeginInvokeSafe(new MethodInvoker(() =>
                        {
                            this.D100.GetOutput(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                            return;
                        }));
                    return;
                }

            }

            /// <summary>
            /// When a bias-max or bias-scale write fails, the configuration is re-read so the
            /// yellow config fields return to the board's values.
            /// </summary>
            void D100_SetBiasMaxIn(VALBEZABoard.ErrorCodes errorCode)
            {
                if (errorCode != VALBEZABoard.ErrorCodes.None)
                {
                    // The configuration readback is queued on the UI thread. Its reply goes
                    // through D100_DeviceConfigurationIn, which fills the three yellow edits with
                    // SettingValues raised.
                    this.BeginInvokeSafe(new MethodInvoker(() =>
                    {
                        this.D100.GetConfiguration(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                        return;
                    }));
                    return;
                }

            }

            /// <summary>
            /// Same recovery as D100_SetBiasMaxIn: a failed bias-scale write re-reads the
            /// configuration.
            /// </summary>
            void D100_SetBiasScaleIn(VALBEZABoard.ErrorCodes errorCode)
            {
                if (errorCode != VALBEZABoard.ErrorCodes.None)
                {
                    this.BeginInvokeSafe(new MethodInvoker(() =>
                    {
                        this.D100.GetConfiguration(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                        return;
                    }));
                    return;
                }

            }
            /// <summary>
            /// The configuration is re-read after every current-scale reply, whatever the error
            /// code.
            /// </summary>
            void D100_SetCurrentScaleIn(VALBEZABoard.ErrorCodes errorCode)
            {
                // Reading back after a successful write too puts the value the board stored into
                // CurrentScaleEdit through D100_DeviceConfigurationIn.
                BeginInvokeSafe(new MethodInvoker(() =>
                    {
                        this.D100.GetConfiguration(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                        return;
                    }));
                    return;
                
            }


            /// <summary>
            /// Draws whichever display mode is checked. Axis captions, ranges and fill mode are
            /// rebuilt only when SpectrumChanged is set; otherwise only the data is replotted. The
            /// flag is cleared at the end.
            /// </summary>
            public void DisplayPlot()
            {
                // noData is a scratch array of two zeros, used only to blank the second trace.
                double[] noData;

                // The display radios share one group box, so at most one is checked. At most one
                // of the mode blocks below therefore draws on a given call.
                if (this.SpectrumModeRadio.Checked)
                {
                    if (this.SpectrumChanged)
                    {
                        // The axis is always 1024 bins here, matching the 1024-entry file format
                        // read in ReadPlotButton_Click.
                        this.EstablishXAxis(1024);
                        if (SpectrumData != null)
                        {
                            // Plotting a two-point array of zeros onto the second trace hides any
                            // raw-mode overlay that was left from an earlier mode.
                            noData = new double[2];
                            this.Plots[1].PlotXY(noData, noData);
                        }
                    }
                    // The data is replotted on every call, also when the axes were not rebuilt. A
                    // new spectrum thus refreshes the plot without resetting a zoom.
                    if (this.SpectrumData != null)
                    {
                        this.SpectrumGraph.Plots[0].PlotXY(this.XAxisValues, this.SpectrumData);
                    }
                }
                // ROI mode plots the ROI counts against ROIAxisValues, which hold the channel
                // values from an uploaded or loaded ROI table, or plain indices.
                if (this.ROIModeRadio.Checked)
                {
                    if (this.ROIData != null)
                    {

                        // If the number of ROI values differs from the axis array, the axis is
                        // rebuilt as plain indices 0..n-1. This keeps the two arrays the same
                        // length for PlotXY.
                        if (this.ROIAxisValues.Length != this.ROIData.Length)
                        {
                            this.ROIAxisValues = new double[this.ROIData.Length];
                            for (int i = 0; i < this.ROIData.Length; i++)
                            {
                                this.ROIAxisValues[i] = i;
                            }
                        }
                        if (this.SpectrumChanged)
                        {
                            // The X range runs up to the last ROI index. With 50 ROI values the
                            // range is 0..49.
                            this.xAxis1.Range = new NationalInstruments.UI.Range(0, ROIAxisValues[ROIData.Length - 1]);
                            // AutoScaleEveryUpdate lets the Y axis follow the ROI counts on each
                            // new plot.
                            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleEveryUpdate;
                            // The caption uses the same two calibration flags that EstablishXAxis
                            // tests. The ROI axis values themselves are not converted here.
                            this.xAxis1.Caption = (D100.calibration.valid == 1 && D100.calibration.apply == 1) ? "ROI Energy (KeV)" : "ROI Energy (bins)";
                            // The 50-pixel fill is set only in ROI mode. The other modes set their
                            // own fill mode when their axes are rebuilt, so leaving ROI mode
                            // replaces it.
                            this.SpectrumGraph.Plots[0].FillMode = NationalInstruments.UI.PlotFillMode.Width50Pixels;
                        }
                        // Plotted on each call. ROIAxisValues and ROIData have the same length
                        // here, from the length check above.
                        this.SpectrumGraph.Plots[0].PlotXY(this.ROIAxisValues, this.ROIData);
                    }
                }
                if (this.WidthModeRadio.Checked)
                {
                    if (this.SpectrumChanged)
                    {
                        // Width, raw and histogrammed raw modes read the lines-to-base preference
                        // here directly. Spectrum mode reads it inside EstablishXAxis.
                        this.SpectrumGraph.Plots[0].FillMode = OptionLinesToBase.Checked ? NationalInstruments.UI.PlotFillMode.ToBaseline : NationalInstruments.UI.PlotFillMode.None;
                        this.xAxis1.Caption = "Width";
                        this.xAxis1.Range = new NationalInstruments.UI.Range(0, 50);
                        this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleEveryUpdate;
                    }
                    // Width mode always shows the first 50 spectrum entries. It needs SpectrumData
                    // to hold at least 50 values; before a spectrum has come or been loaded nothing
                    // is plotted.
                    if (this.SpectrumData != null)
                    {
                        // Fresh 50-entry arrays are built on each call. The x values are the
                        // indices 0..49, which fit the 0..50 range set above.
                        double[] data50x = new double[50];
                        double[] data50y = new double[50];
                        for (int i = 0; i < 50; i++)
                        {
                            data50x[i] = i;
                            data50y[i] = SpectrumData[i];
                        }
                        this.SpectrumGraph.Plots[0].PlotXY(data50x, data50y);
                    }
                }
                if (this.RawModeRadio.Checked)
                {
                    if (this.SpectrumChanged)
                    {
                        this.SpectrumGraph.Plots[0].FillMode = OptionLinesToBase.Checked ? NationalInstruments.UI.PlotFillMode.ToBaseline : NationalInstruments.UI.PlotFillMode.None;
                        this.xAxis1.Caption = "Raw Pulse Data";
                        this.xAxis1.Range = new NationalInstruments.UI.Range(0, 1024);
                        // Raw mode uses the operator's fixed Y limits instead of autoscale, so the
                        // two raw traces can be compared between updates.
                        this.yAxis1.Range = new NationalInstruments.UI.Range(this.RawYLimitLow.Value, this.RawYLimitHigh.Value);
                        this.yAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
                    }
                    // The two raw buffers are plotted against XAxisValues, so each buffer has to
                    // be as long as that array.
                    this.SpectrumGraph.Plots[0].PlotXY(this.XAxisValues, D100.RawBuffer1);
                    // RawBuffer2 goes onto trace 1. A later rebuild in Spectrum mode blanks that
                    // trace again.
                    this.SpectrumGraph.Plots[1].PlotXY(this.XAxisValues, D100.RawBuffer2);
                }
                // Histogrammed raw mode plots SpectrumData against XAxisValues, as Spectrum mode
                // does, but without calling EstablishXAxis.
                if (this.RawModeHRadio.Checked)
                {
                    if (this.SpectrumChanged)
                    {
                        this.SpectrumGraph.Plots[0].FillMode = OptionLinesToBase.Checked ? NationalInstruments.UI.PlotFillMode.ToBaseline : NationalInstruments.UI.PlotFillMode.None;
                        this.xAxis1.Caption = "Raw Pulse Data - Histogrammed";
                        this.xAxis1.Range = new NationalInstruments.UI.Range(0, 1024);
                        this.xAxis1.Range = new NationalInstruments.UI.Range(0, 50);
                        this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleEveryUpdate;
                    }
                    if (this.SpectrumData != null)
                    {
                        // The X range stays at 0..50 from the rebuild above, so only the first
                        // bins of the spectrum are in view.
                        this.SpectrumGraph.Plots[0].PlotXY(this.XAxisValues, this.SpectrumData);
                    }
                }
                // Cleared after every draw. The next call then only replots data unless a handler
                // has set the flag again.
                this.SpectrumChanged = false;
            }
            /// <summary>
            /// Holds the array last received or loaded. It is the same array object as the reply's
            /// or D100.Histogram, not a copy.
            /// </summary>
            double[] SpectrumData = null;
            double[] WidthData = null;
            double[] RawData = null;

            /// <summary>
            /// The board's spectrum callback. All UI work is marshalled to the UI thread. The
            /// spectrum and totals are taken only while the board reports it is measuring, so a
            /// stopped acquisition leaves the last plot in place.
            /// </summary>
            void D100_SpectrumIn(VALBEZABoard.ErrorCodes errorCode, double[] spectrum, VALBEZA_D100Board.Counters counters, float averageCurrent)
            {

                // The D100.Measuring test also runs inside the queued call, so the flag is read
                // when the UI thread gets to it, not when the reply arrived.
                this.BeginInvokeSafe(new MethodInvoker(() =>
                {
                    // The LED follows the board's measuring flag on each reply, also when the
                    // spectrum itself is not taken.
                    this.MeasuringLED.Value = D100.Measuring;
                    if (D100.Measuring)
                    {
                        // The reference is stored before DisplayPlot, so the redraw, the cursor
                        // readout and the ROI overlay all use the new spectrum.
                        this.SpectrumData = spectrum;

                        this.CurrentDisplay.Value = (double)averageCurrent;
                        this.DisplayPlot();
                        // Total counts come from the counter structure sent with this spectrum,
                        // formatted with two decimals.
                        this.TotalCountDisplay.Text = VALBEZA_D100Board.FormatNumber(counters.Total, 2);
                    }
                    return;
                }));
            }

            /// <summary>
            /// Sets the X axis caption and range and fills XAxisValues, either with calibrated
            /// energies or with bin numbers. A zoomed graph keeps its zoom window. Any exception is
            /// swallowed, so a failure leaves the axis partly updated.
            /// </summary>
            public void EstablishXAxis(int length)
            {
                try
                {
                    // The fill mode is set again on each rebuild, since ROI mode may have left its
                    // 50-pixel fill on the main trace.
                    this.SpectrumGraph.Plots[0].FillMode = OptionLinesToBase.Checked ? NationalInstruments.UI.PlotFillMode.ToBaseline : NationalInstruments.UI.PlotFillMode.None;

                    // The array is replaced, not filled in place. Any code still holding the old
                    // array will not see the new values.
                    this.XAxisValues = new double[length];
                    string type;
                    float low;
                    float high;
                    // Calibration is used only when both valid and apply equal 1. Any other value,
                    // including other nonzero ones, gives the bin axis.
                    if ((this.D100.calibration.valid == 1) && (this.D100.calibration.apply == 1))
                    {
                        // A zoomed graph keeps the bounds the graph recorded, as they are, with no
                        // conversion between bins and energy.
                        if (this.SpectrumGraph._zoomed)
                        {
                            low = this.SpectrumGraph._zoomedX0;
                            high = this.SpectrumGraph._zoomedX1;
                        }
                        else
                        {
                            low = this.D100.calibration.offset;
                            // Without zoom, the calibrated range runs from the offset to the
                            // quadratic evaluated at the bin count. For example, offset 0, linear
                            // 2 and quadratic 0 over 1024 bins give 0..2048 KeV.
                            high = PrivoVan.Fit.FunctionQuadratic((float)length, D100.calibration.offset, D100.calibration.linear, D100.calibration.quadratic);
                        }
                        type = "Energy (KeV)";
                    }
                    else
                    {
                        if (this.SpectrumGraph._zoomed)
                        {
                            low = this.SpectrumGraph._zoomedX0;
                            high = this.SpectrumGraph._zoomedX1;
                        }
                        else
                        {
                            // Uncalibrated and unzoomed, the axis runs from 0 to length, for
                            // example 0..1024 for the spectrum.
                            low = 0;
                            high = (float)length;
                        }
                        type = "Energy (bins)";
                    }

                    // XAxes[0] is xAxis1, the only X axis added to the graph.
                    this.SpectrumGraph.XAxes[0].Caption = type;
                    this.SpectrumGraph.XAxes[0].Range = new NationalInstruments.UI.Range(low, high);
                    // The Y axis autoscales after a rebuild. Raw mode sets a fixed Y range of its
                    // own when it rebuilds.
                    this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleEveryUpdate;

                    if ((this.D100.calibration.valid == 1) && (this.D100.calibration.apply == 1))
                    {
                        for (int i = 0; i < length; i++)
                        {
                            // Each bin index is mapped through the same quadratic, so the plot
                            // points line up with the axis range set above.
                            XAxisValues[i] = PrivoVan.Fit.FunctionQuadratic((float)i, D100.calibration.offset, D100.calibration.linear, D100.calibration.quadratic);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < length; i++)
                        {
                            // Without calibration each point sits at its own bin index, so bin 10
                            // is plotted at x 10.
                            XAxisValues[i] = i;
                        }
                    }
                }
            catch
                {
                }
            }

            /// <summary>
            /// Counter updates are skipped entirely while Freeze is checked. The detailed counters
            /// are written only when tab index 4 is selected. The live, rate and saturation
            /// readouts on the main page update on every callback.
            /// </summary>
            private void D100_CountersIn(VALBEZA_D100Board.Counters counters)
            {
                // Checked is read here, before the marshal, so a frozen display queues no work at
                // all.
                if (!this.FreezeCounters.Checked)
                {
                    this.BeginInvokeSafe(new MethodInvoker(() =>
                    {
                        // Tab index 4 is the tab holding the detailed counters. The six counter
                        // edits are written only while it is in front.
                        if (this.PagesTabControl.SelectedIndex == 4)
                        {
                            this.ValidCountEdit.Value = (double)counters.Valid;
                            this.CloseRejectionEdit.Value = (double)counters.CloseRejection;
                            this.NarrowRejectionEdit.Value = (double)counters.NarrowRejection;
                            this.WideRejectionEdit.Value = (double)counters.WideRejection;
                            this.SaturatedCountEdit.Value = (double)counters.SaturatedRejection;
                            this.TimerEdit.Value = (double)counters.Timer;
                        }
                        LiveDisplay.Text = VALBEZA_D100Board.FormatNumber(counters.LivePct, 1);
                        RateInDisplay.Text = VALBEZA_D100Board.FormatNumber(counters.InputRate, 1);
                        RateOutDisplay.Text = VALBEZA_D100Board.FormatNumber(counters.OutputRate, 1);
                        // SaturationPct is a numeric edit, so it takes the value directly instead
                        // of formatted text.
                        SaturationPct.Value = (double)counters.SaturatedPct;
                        return;
                    }));
                }
            }

            private void D100_SetExternalBiasIn(VALBEZABoard.ErrorCodes errorCode)
            {
                if (errorCode != VALBEZABoard.ErrorCodes.None)
                {
                    // On an error reply the output settings are requested again, from the calling
                    // thread.
                    this.D100.GetOutput(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                    return;
                }

            }

            /// <summary>
            /// Copies the board's output settings into the edits. SettingValues is held true for
            /// the whole block, so the edits' change handlers do not send each value back to the
            /// board.
            /// </summary>
            private void D100_DeviceOutputIn(VALBEZA_D100Board.DeviceOutput output)
            {
                this.BeginInvokeSafe(new MethodInvoker(() =>
                    {
                        // The flag is raised inside the queued call, on the UI thread, so it
                        // covers exactly the edit assignments that follow.
                        this.SettingValues = true;
                        // Each assignment can raise the edit's AfterChangeValue handler. Those
                        // handlers return at once while SettingValues is true, so nothing is sent
                        // back.
                        this.BiasEdit.Value = output.bias;
                        this.KCDEdit.Value = output.currentDenominator;
                        this.KCTEdit.Value = output.currentTime;
                        this.KDDEdit.Value = output.derivativeDiscriminator;
                        // In non-binary mode the raw board values are converted to percent or
                        // microseconds. The change handlers apply the reverse conversion before
                        // sending.
                        this.KDTEdit.Value = OptionSetupsInBinary.Checked ? output.decayTime : VALBEZA_D100Board.ConvertDecayTimeToPct(output.decayTime);
                        this.KPDEdit.Value = output.pulseDiscriminator;
                        // Peak width, pile-up, shaping time and offset average use ConvertTimeToUs
                        // in converted mode. Decay time uses its own percent conversion.
                        this.KPWMinEdit.Value = OptionSetupsInBinary.Checked ? output.peakWidthMinimum : VALBEZA_D100Board.ConvertTimeToUs(output.peakWidthMinimum);
                        this.KPWMaxEdit.Value = OptionSetupsInBinary.Checked ? output.peakWidthMaximum : VALBEZA_D100Board.ConvertTimeToUs(output.peakWidthMaximum);
                        this.KPUEdit.Value = OptionSetupsInBinary.Checked ? output.pileUpTime : VALBEZA_D100Board.ConvertTimeToUs(output.pileUpTime);
                        this.KPTEdit.Value = output.peakThreshold;
                        this.KSTEdit.Value = OptionSetupsInBinary.Checked ? output.shapingTimeConstant : VALBEZA_D100Board.ConvertTimeToUs(output.shapingTimeConstant);
                        this.KOAEdit.Value = OptionSetupsInBinary.Checked ? output.offsetAverage : VALBEZA_D100Board.ConvertTimeToUs(output.offsetAverage);
                        // The two switches take the board's states here as well. Their handlers do
                        // not test SettingValues.
                        this.PulseLEDSwitch.Value = output.pulseLed;
                        this.GateSwitch.Value = output.gate;
                        // Offset and gain are shown as received in both unit modes.
                        this.OffsetEdit.Value = output.offset;
                        this.GainEdit.Value = output.gain;
                        // Lowering the flag at the end lets the operator's next edit reach the
                        // board again.
                        this.SettingValues = false;
                        return;
                    }));
                return;
            }

            /// <summary>
            /// Uses the same SettingValues guard as the output readback, so loading the
            /// configuration does not trigger SetBiasMax, SetBiasScale or SetCurrentScale.
            /// </summary>
            private void D100_DeviceConfigurationIn(VALBEZA_D100Board.DeviceConfiguration configuration)
            {
                this.BeginInvokeSafe(new MethodInvoker(() =>
                    {
                        this.SettingValues = true;
                        this.BiasMaxEdit.Value = configuration.biasMax;
                        this.BiasScaleEdit.Value = configuration.biasScale;
                        this.CurrentScaleEdit.Value = configuration.currentScale;
                        this.SettingValues = false;
                        return;
                    }));
                return;
            }

            /// <summary>
            /// Value replies are accepted, but this screen shows nothing from them.
            /// </summary>
            private void D100_DeviceValueIn(VALBEZA_D100Board.DeviceValue value)
            {
            }
            private void D100_SetExternalBiasMaxIn(VALBEZABoard.ErrorCodes errorCode)
            {
                // While a readback is filling the edits, no further configuration request is sent.
                if (!this.SettingValues)
                {
                    this.D100.GetConfiguration(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                }
            }

            /// <summary>
            /// Holds the last status passed to UpdateDeviceStatus. The LED update below uses the
            /// parameter directly.
            /// </summary>
            private VALBEZA_D100Board.DeviceDigital status;
            public void UpdateDeviceStatus(VALBEZA_D100Board.DeviceDigital status)
            {
                this.status = status;
                this.BeginInvokeSafe(new MethodInvoker(() =>
                {
                    // The measuring LED takes the status flag on the UI thread, as it also does
                    // from D100_SpectrumIn.
                    this.MeasuringLED.Value = status.measuring;
                    return;
                }));
                return;
            }
        
            #endregion

        #region Board Thread Methods

            /// <summary>
            /// The typed board reference set by the constructor. The board calls in this class go
            /// through it.
            /// </summary>
            private VALBEZA_D100Board D100 = null;
            /// <summary>
            /// The polling thread created and started in InitializeThreads.
            /// </summary>
            private Thread UpdateThread = null;
            /// <summary>
            /// The loop condition for UpdateLoop. InitializeThreads sets it and Shutdown clears it.
            /// </summary>
            private bool update = false;
            
	      /// <summary>
	      /// The spectrum is cleared before the polling thread starts, so the first spectra come
	      /// from a fresh acquisition.
	      /// </summary>
	      public override void InitializeThreads() 
	      {
                // The base threads start first. Then the spectrum clear is queued, and the polling
                // thread begins last.
                base.InitializeThreads();
	          this.D100.ClearSpectrum(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                this.UpdateThread = new Thread(this.UpdateLoop);
	          // The flag is set before Start, so the loop condition is true when the new thread
	          // first tests it.
	          this.update = true;
                this.UpdateThread.Start();
            }

            /// <summary>
            /// Clearing the flag ends UpdateLoop after its current one-second sleep. The thread is
            /// not joined here.
            /// </summary>
            public override void Shutdown()
            {
                this.update = false;
            }

            public override void ChannelReadback(object IOData)
            {
                // The cast checks the object's type. An object of another type throws
                // InvalidCastException here.
                VALBEZA_D100Board.DeviceDataOut ioData = (VALBEZA_D100Board.DeviceDataOut) IOData;
            }

            /// <summary>
            /// Background polling thread. It first requests value, configuration and output once.
            /// After that it requests the temperature about every second while sendIO is set.
            /// </summary>
            private void UpdateLoop()
            {
                // The three one-off requests are queued back to back at background priority before
                // the loop starts. Their replies fill the screen through the handlers attached in
                // HookUpEvents.
                this.D100.GetValue(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                this.D100.GetConfiguration(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                this.D100.GetOutput(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
                while (this.update)
                {
                    if (this.D100.sendIO)
                    {
                        // Temperature requests use Idle priority, below the Background priority of
                        // the startup requests.
                        this.D100.GetTemperature(PSIMessageConcurrency.Background, PSIMessagePriority.Idle);
                    }
                    // The one-second sleep sets the temperature rate, so a stop request can wait
                    // up to a second before the loop ends.
                    Thread.Sleep(1000);
                }
            }

        #endregion

            /// <summary>
            /// Toggles the board's sendIO flag, which decides whether UpdateLoop asks for
            /// temperatures.
            /// </summary>
            private void IOButton_Click(object sender, EventArgs e)
            {
                this.D100.sendIO = !this.D100.sendIO;
            }


        #endregion

        #region Buttons and Labels
        protected override void InitiateButton_Click(object sender, EventArgs e)
        {
            // Initiate is sent at high priority and without a concurrency argument, unlike the
            // setting calls below.
            this.D100.Initiate(PSIMessagePriority.High);
        }

        #endregion

        #region Graphic Fields

            private System.Windows.Forms.RadioButton WidthModeRadio;
            private System.Windows.Forms.RadioButton RawModeRadio;
            private Panel panel4;
            private Label labelD10013;
            private Label labelD10017;
            private Label labelD10020;
            private Label labelD10015;
            private Label labelD10014;
            private Label labelD10018;
            private Label labelD10021;
            private Label labelD10019;
            private Label labelD1007;
            private TextBox TotalCountDisplay;
            private TextBox CursorEnergyDisplay;
            private TextBox LiveDisplay;
            private TextBox RateOutDisplay;
            private TextBox RateInDisplay;
            private TextBox CursorCountDisplay;
            private ToolTip toolTip;
            private Button ReadPlotData;
            private Panel panel5;
            private GroupBox groupBox34;
            private GroupBox groupBox29;
            private Label labelD10023;
            private Panel DrawLinesToBase;
            private CheckBox OptionLinesToBase;
            private Label labelD1008;
            private GroupBox groupBox35;
            private GroupBox groupBox37;
            private GroupBox DisplayBox;

            private NationalInstruments.UI.WindowsForms.NumericEdit CurrentDisplay;

        private Label labelD10061;
        private Label TestLabel1;
        /// <summary>
        /// The counter label, panel and edits are protected, unlike most fields, so a derived form
        /// can reach them.
        /// </summary>
        protected Label labelD1002;
        private Label labelD1005;
        private Label labelD1006;
        private CheckBox checkBox1;
        private RadioButton SpectrumModeRadio;
        private Button ClearAcquisitionButton;
        private Button button1;
        private Button AbortButton;
        private Button InitiateButton;
        private Button SavePlotButton;
        private NationalInstruments.UI.WindowsForms.Led MeasuringLED;

        private TabPage MainPage;
        private Panel panel10;
        private Panel panel11;
        private Panel panel12;
        private Panel panel2;
        private Label labelD10016;
        private GroupBox DecayTimeBox;
        private NationalInstruments.UI.WindowsForms.NumericEdit KDTEdit;
        private GroupBox ShapingTimeBox;
        private NationalInstruments.UI.WindowsForms.NumericEdit KSTEdit;
        private GroupBox groupBox22;
        private NationalInstruments.UI.WindowsForms.NumericEdit KPTEdit;
        private GroupBox PeakWidthBox;
        private NationalInstruments.UI.WindowsForms.NumericEdit KPWMaxEdit;
        private NationalInstruments.UI.WindowsForms.NumericEdit KPWMinEdit;
        private GroupBox PileUpBox;
        private NationalInstruments.UI.WindowsForms.NumericEdit KPUEdit;
        private GroupBox DerivativeTimeBox;
        private NationalInstruments.UI.WindowsForms.NumericEdit KDDEdit;
        protected Panel panelD3;
        protected Button button2;
        protected GroupBox groupBox24;
        protected NationalInstruments.UI.WindowsForms.NumericEdit WideRejectionEdit;
        protected GroupBox groupBox25;
        protected NationalInstruments.UI.WindowsForms.NumericEdit NarrowRejectionEdit;
        protected GroupBox groupBox26;
        protected NationalInstruments.UI.WindowsForms.NumericEdit CloseRejectionEdit;
        protected GroupBox groupBox27;
        protected NationalInstruments.UI.WindowsForms.NumericEdit ValidCountEdit;
        protected GroupBox groupBox28;
        protected NationalInstruments.UI.WindowsForms.NumericEdit TimerEdit;
        protected GroupBox groupBox20;
        protected NationalInstruments.UI.WindowsForms.NumericEdit SaturatedCountEdit;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// The graph field has the project's scatter-graph type, whose zoom fields EstablishXAxis
        /// reads and whose ROI drawing the paint handler calls.
        /// </summary>
        private PrivoVan.Screen_Controls.valbezaScatterGraph SpectrumGraph;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.ScatterPlot scatterPlot2;
        private NationalInstruments.UI.ScatterPlot scatterPlot3;
        private NationalInstruments.UI.ScatterPlot scatterPlot4;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private RadioButton ROIModeRadio;
        private NationalInstruments.UI.WindowsForms.Switch PulseLEDSwitch;
        private NationalInstruments.UI.WindowsForms.Switch GateSwitch;
        private GroupBox groupBox30;
        private NationalInstruments.UI.WindowsForms.NumericEdit KPDEdit;
        private NationalInstruments.UI.WindowsForms.NumericEdit PMTTempDisplay;
        private NationalInstruments.UI.WindowsForms.NumericEdit BoardTempDisplay;
        private GroupBox groupBox32;
        private NationalInstruments.UI.WindowsForms.NumericEdit OffsetEdit;
        private GroupBox groupBox33;
        private NationalInstruments.UI.WindowsForms.NumericEdit GainEdit;
        private Button UploadROIButton;
        private OpenFileDialog OpenROIFileDialog;
        private NationalInstruments.UI.WindowsForms.NumericEdit BiasEdit;
        private NationalInstruments.UI.WindowsForms.NumericEdit BiasMaxEdit;
        private NationalInstruments.UI.WindowsForms.NumericEdit BiasScaleEdit;
        private CheckBox OptionAllowWidthRaw;
        private NationalInstruments.UI.WindowsForms.NumericEdit RawYLimitLow;
        private NationalInstruments.UI.WindowsForms.NumericEdit RawYLimitHigh;
        private RadioButton RawModeHRadio;
        private Label labelD1009;
        private CheckBox OptionReadSetup;
        private GroupBox OffsetAverageBox;
        private NationalInstruments.UI.WindowsForms.NumericEdit KOAEdit;
        private GroupBox groupBox13;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit2;
        private NationalInstruments.UI.WindowsForms.NumericEdit KCDEdit;
        private GroupBox groupBox18;
        private NationalInstruments.UI.WindowsForms.NumericEdit CurrentScaleEdit;
        private GroupBox groupBox19;
        private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit1;
        private NationalInstruments.UI.WindowsForms.NumericEdit KCTEdit;
        private Label labelD10010;
        private NationalInstruments.UI.WindowsForms.NumericEdit SaturationPct;
        private CheckBox FreezeCounters;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel9;
        private CheckBox OptionSetupsInBinary;
        #endregion

        #region Board-Specific Methods

            /// <summary>
            /// Writes the setups, counts, spectrum or raw data, and ROI sections to a CSV file.
            /// ReadPlotButton_Click reads the same section headers, and each section ends with a
            /// blank line.
            /// </summary>
            private void SavePlotButton_Click(object sender, System.EventArgs e)
            {
                // Overwrite prompting is turned on here because ReadPlotButton_Click turns it off
                // on the same dialog.
                this.saveFileDialog1.OverwritePrompt = true;
                // Declared outside the try, so the close at the end of the method can reach it on
                // every path.
                StreamWriter InFile = null;
                if (DialogResult.OK == this.saveFileDialog1.ShowDialog())
                {
                    try
                    {
                        // The false argument opens the file for overwrite, not for append.
                        InFile = new StreamWriter(this.saveFileDialog1.FileName, false);
                        // The title line and the date line are not parsed back.
                        // ReadPlotButton_Click acts only on the section names it knows.
                        InFile.WriteLine("[D100 Data Acquisition File]");
                        // The date uses a long weekday, month, day and year format. It is for the
                        // reader of the file only.
                        InFile.WriteLine(DateTime.Now.ToString("dddd, MMMM dd yyyy"));

                        InFile.WriteLine("");
                        // Setups are written in the edits' current units. A file saved in
                        // converted mode holds microseconds and percent; a file saved in binary
                        // mode holds raw values.
                        InFile.WriteLine("[Setups]");
                        InFile.WriteLine("DecayTime," + this.KDTEdit.Value.ToString());
                        InFile.WriteLine("DerivativeDiscriminator," + this.KDDEdit.Value.ToString());
                        InFile.WriteLine("Gain," + this.GainEdit.Value.ToString());
                        InFile.WriteLine("Offset," + this.OffsetEdit.Value.ToString());
                        InFile.WriteLine("PeakWidthMaximum," + this.KPWMaxEdit.Value.ToString());
                        InFile.WriteLine("PeakWidthMinimum," + this.KPWMinEdit.Value.ToString());
                        InFile.WriteLine("PileUpTime," + this.KPUEdit.Value.ToString());
                        InFile.WriteLine("PulseDiscriminator," + this.KPDEdit.Value.ToString());
                        InFile.WriteLine("PeakThreshold," + this.KPTEdit.Value.ToString());
                        // The shaping-time edit is saved under the key SmoothingTime, which is the
                        // key ReadPlotButton_Click matches to send SetKST.
                        InFile.WriteLine("SmoothingTime," + this.KSTEdit.Value.ToString());

                        InFile.WriteLine("");
                        // Counts come from the board object's counters. Loading reads these lines
                        // but keeps none of their values.
                        InFile.WriteLine("[Counts]");
                        InFile.WriteLine("InputCounts," + this.D100.counters.TotalInput.ToString());
                        InFile.WriteLine("OutputCounts," + this.D100.counters.TotalOutput.ToString());
                        InFile.WriteLine("TotalCounts," + this.D100.counters.Total.ToString());

                        InFile.WriteLine("");
                        int i;
                        // In Raw mode the raw buffers take the place of the spectrum. A file saved
                        // this way has no [Spectrum] section for Load Data to read.
                        if (RawModeRadio.Checked)
                        {
                            InFile.WriteLine("[RawData]");
                            for (i = 0; i < this.D100.RawBuffer1.Length; i++)
                            {
                                // Each row is index, buffer 1 and buffer 2. RawBuffer2 is read at
                                // buffer 1's indices, so it has to be at least as long.
                                InFile.WriteLine(i.ToString() + "," + this.D100.RawBuffer1[i].ToString()+","+this.D100.RawBuffer2[i].ToString());
                            }
                            InFile.WriteLine("");
                        }
                        else
                        {
                            InFile.WriteLine("[Spectrum]");
                            double[] tspectrum;
                            // The spectrum section saves D100.Histogram, the board object's
                            // histogram, not the SpectrumData array held for the plot.
                            tspectrum = this.D100.Histogram;
                            for (i = 0; i < tspectrum.Length; i++)
                            {
                                // Uses the spectrum index to look up XAxisValues. The histogram
                                // must not be longer than that array.
                                InFile.WriteLine(this.XAxisValues[i].ToString() + "," + tspectrum[i].ToString());
                            }
                            InFile.WriteLine("");
                        }

                        // The ROI section has its own catch, so a missing ROI histogram or one
                        // longer than ROIAxisValues does not fail the whole save.
                        try
                        {
                            // The header is written before the ROI histogram is read. A failure
                            // below still leaves an empty [ROI] section at the end of the file.
                            InFile.WriteLine("[ROI]");
                            uint[] tspectrum;
                            tspectrum = this.D100.HistogramRoi;
                            for (i = 0; i < tspectrum.Length; i++)
                            {
                                // The channel column is ROIAxisValues cast to uint, so fractional
                                // axis values are truncated; for example 12.7 is written as 12.
                                uint channel = (uint)ROIAxisValues[i];
                                InFile.WriteLine(channel.ToString() + "," + tspectrum[i].ToString());
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors outside the ROI block are reported with the file name left
                        // unsaid. The writer is still closed below.
                        valbezaForm.displayException(new valbezaException("Could not save to file", ex));
                    }
                }
                // The writer is closed on every path, including when the dialog was cancelled and
                // InFile is still null.
                try
                {
                    // InFile stays null when the dialog was cancelled or the file could not be
                    // created.
                    if (InFile != null)
                    {
                        InFile.Close();
                    }
                }
                catch { }

            }

            /// <summary>
            /// Loads a file written by SavePlotButton_Click through the same dialog, with overwrite
            /// prompting turned off. Setups are sent to the board only when "Read setup on load
            /// data" is checked.
            /// </summary>
            private void ReadPlotButton_Click(object sender, System.EventArgs e)
            {
                double[] spectrum;
                // time turns a file or edit value into the byte the board takes: a plain cast in
                // binary mode, ConvertTimeToBinary otherwise. In binary mode 12.0 gives 12.
                Converter<double, byte> time = t => OptionSetupsInBinary.Checked ? (byte)t : VALBEZA_D100Board.ConvertTimeToBinary(t);
                // The save dialog serves as the open dialog too. With overwrite prompting off,
                // choosing an existing file asks nothing.
                this.saveFileDialog1.OverwritePrompt = false;
                if (DialogResult.OK == this.saveFileDialog1.ShowDialog())
                {
                    try
                    {
                        StreamReader InFile;

                        // The second argument is detectEncodingFromByteOrderMarks, so false reads
                        // the file without byte-order-mark detection.
                        InFile = new StreamReader(this.saveFileDialog1.FileName, false);
                        string line;
                        char[] delimiterChars = { ',' };
                        // Lines outside the known sections, such as the title and date, match none
                        // of the tests below and are skipped.
                        while ((line = InFile.ReadLine()) != null)
                        {
                            if (line == "[Setups]")
                            {
                                // Reads key/value lines until a blank line. A file that ends
                                // inside this section makes line null and throws, which is
                                // reported as "Could not read file".
                                while (true)
                                {
                                    line = InFile.ReadLine();
                                    // Splitting on commas gives the key in values[0] and the value
                                    // in values[1]. A blank line gives a single empty string.
                                    string[] values = line.Split(delimiterChars);
                                    // With the option unchecked the section is still read up to
                                    // its blank line, so the reader stays in step for the next
                                    // section.
                                    if (OptionReadSetup.Checked)
                                    {
                                        switch (values[0])
                                        {
                                            case "DecayTime":
                                                // The file holds the edits' values: % and us are converted as the edits' handlers do.
                                                int v1 = OptionSetupsInBinary.Checked ? (int)Convert.ToDouble(values[1]) : VALBEZA_D100Board.ConvertDecayTimeToBinary(Convert.ToDouble(values[1]));
                                                this.D100.SetKDT(v1, PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                break;
                                            case "DerivativeDiscriminator":
                                                byte v2 = (byte)Convert.ToDouble(values[1]);
                                                this.D100.SetKDD(v2, PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                break;
                                            case "Gain":
                                                // Gain and offset are read as doubles and cast to
                                                // short for SetKOG.
                                                short v = (short)Convert.ToDouble(values[1]);
                                                // Gain and offset are sent as one command, so the
                                                // other half is taken from the value currently in
                                                // its edit.
                                                this.D100.SetKOG((short)this.OffsetEdit.Value, v, PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                // The Offset line sends the gain from its edit, so
                                                // the edit takes the gain just loaded.
                                                this.SettingValues = true;
                                                // The edit is set while SettingValues is raised, so
                                                // GainEdit_AfterChangeValue does not send a second
                                                // SetKOG.
                                                this.GainEdit.Value = v;
                                                this.SettingValues = false;
                                                break;
                                            case "Offset":
                                                // Here only the board is updated. OffsetEdit keeps
                                                // its old value after the load.
                                                v = (short)Convert.ToDouble(values[1]);
                                                this.D100.SetKOG(v, (short)this.GainEdit.Value, PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                break;
                                            case "PeakWidthMaximum":
                                                double max = Convert.ToDouble(values[1]);
                                                // Peak width min and max are also sent together. The
                                                // half that is not in the file line comes from the
                                                // current edit.
                                                this.D100.SetKPW(time(this.KPWMinEdit.Value), time(max), PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                // KPWMaxEdit is updated with sending blocked, so the
                                                // later PeakWidthMinimum line reads the loaded
                                                // maximum from it.
                                                this.SettingValues = true;
                                                this.KPWMaxEdit.Value = max;
                                                this.SettingValues = false;
                                                break;
                                            case "PeakWidthMinimum":
                                                // time returns a byte, so v2, declared in the
                                                // DerivativeDiscriminator case, is reused here. The
                                                // case blocks of one switch share a single scope.
                                                v2 = time(Convert.ToDouble(values[1]));
                                                this.D100.SetKPW(v2, time(this.KPWMaxEdit.Value), PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                break;
                                            case "PileUpTime":
                                                v2 = time(Convert.ToDouble(values[1]));
                                                this.D100.SetKPU(v2, PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                break;
                                            case "PulseDiscriminator":
                                                v2 = (byte)Convert.ToDouble(values[1]);
                                                this.D100.SetKPD(v2, PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                break;
                                            case "PeakThreshold":
                                                v2 = (byte)Convert.ToDouble(values[1]);
                                                this.D100.SetKPT(v2, PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                break;
                                            case "SmoothingTime":
                                                v2 = time(Convert.ToDouble(values[1]));
                                                this.D100.SetKST(v2, PSIMessageConcurrency.Background, PSIMessagePriority.High);
                                                break;
                                        }
                                    }
                                    // The blank line ends the section after its line has been
                                    // handled. An empty key also matches no case above.
                                    if (values[0] == "")
                                    {
                                        break;
                                    }
                                }
                            }
                            else if (line == "[Counts]")
                            {
                                // Count lines are parsed for their key only. No case stores a
                                // value, so loading leaves the board's counters as they are.
                                while (true)
                                {
                                    line = InFile.ReadLine();
                                    string[] values = line.Split(delimiterChars);
                                    switch (values[0])
                                    {
                                        case "TotalCounts":
                                            break;
                                        case "InputCounts":
                                            break;
                                        case "OutputCounts":
                                            break;

                                    }
                                    if (values[0] == "")
                                    {
                                        break;
                                    }
                                }
                            }
                            else if (line == "[Spectrum]")
                            {
                                // The spectrum section is expected to hold exactly 1024 lines. A
                                // shorter section throws.
                                spectrum = new double[1024];
                                for (int i = 0; i < 1024; i++)
                                {
                                    line = InFile.ReadLine();
                                    string[] values = line.Split(delimiterChars);
                                    // Only the second column is used. The saved x values do not
                                    // change the axis, so the loaded counts are drawn against the
                                    // current XAxisValues.
                                    spectrum[i] = Convert.ToDouble(values[1]);
                                }
                                // The loaded spectrum is put into the board object, so a later
                                // save writes it out again from there.
                                this.D100.Histogram = spectrum;
                            }
                            else if (line == "[ROI]")
                            {
                                // The ROI section is read to its end, one line a bin as the save
                                // writes it. Its first column replaces the ROI axis values.
                                List<double> axis = new List<double>();
                                List<uint> tspectrum = new List<uint>();
                                // The loop ends at the end of the file or at the first blank line.
                                while ((line = InFile.ReadLine()) != null && line != "")
                                {
                                    string[] values = line.Split(delimiterChars);
                                    axis.Add(Convert.ToDouble(values[0]));
                                    tspectrum.Add(Convert.ToUInt32(values[1]));
                                }
                                // The first column becomes the ROI axis as read, so the channels
                                // written by a save come back as axis values.
                                this.ROIAxisValues = axis.ToArray();
                                this.D100.HistogramRoi = tspectrum.ToArray();
                            }
                        }
                        InFile.Close();
                        // After loading, the displayed data and the ROI data come from the board
                        // object, and the axes are rebuilt.
                        this.SpectrumData = this.D100.Histogram;
                        // Array.ConvertAll throws on a null HistogramRoi. A load that fails here
                        // is reported as a read error.
                        this.ROIData = Array.ConvertAll(D100.HistogramRoi, new Converter<uint, double>(UintToDouble));
                        // The flag makes DisplayPlot rebuild the axes for the loaded data rather
                        // than only replot.
                        this.SpectrumChanged = true;
                        this.DisplayPlot();

                    }
                    catch (Exception)
                    {
                        // Any parse or read error on the way ends here with a single message. The
                        // exception's own text is not shown.
                        valbezaForm.displayException(new valbezaException("Could not read file"));
                    }
                }
            }

        private void DataClearButton_Click(object sender, EventArgs e)
            {
                // Operator actions use concurrency None and high priority, while the readbacks use
                // Background.
                this.D100.SetDataClear(true, PSIMessageConcurrency.None, PSIMessagePriority.High);
                this.SpectrumGraph.ClearData();
            }

            protected override void SelectText(object sender, MouseEventArgs e)
            {
                base.SelectText(sender, e);
            }


            /// <summary>
            /// In non-binary mode the percent value is converted back to the board's binary form
            /// before it is sent.
            /// </summary>
            private void KDTEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                // Each edit handler checks SettingValues first. Readbacks raise it, so the values
                // they put into the edits are not sent back to the board.
                if (!this.SettingValues)
                {
                    this.D100.SetKDT(this.OptionSetupsInBinary.Checked ? (int)this.KDTEdit.Value : VALBEZA_D100Board.ConvertDecayTimeToBinary(this.KDTEdit.Value), PSIMessageConcurrency.None, PSIMessagePriority.High);
                }

            }

            private void BiasEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // Bias is sent as a float. On an error reply D100_SetBiasIn takes over.
                    this.D100.SetBias((float)this.BiasEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }


            private void BiasMaxEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // Bias maximum is sent as a float, and D100_SetBiasMaxIn handles the reply.
                    this.D100.SetBiasMax((float)this.BiasMaxEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void BiasScaleEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // Bias scale is sent as a float, and D100_SetBiasScaleIn handles the reply.
                    this.D100.SetBiasScale((float)this.BiasScaleEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void KDDEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // The edit's 0..255 range fits the byte cast.
                    this.D100.SetKDD((byte)this.KDDEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void KPDEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // The pulse discriminator is sent as a byte. Its edit is limited to 0..255 as
                    // well.
                    this.D100.SetKPD((byte)this.KPDEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void KPUEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // In binary mode the edit value is cast to a byte. Otherwise it is treated as
                    // microseconds and converted.
                    this.D100.SetKPU(this.OptionSetupsInBinary.Checked ? (byte)this.KPUEdit.Value : VALBEZA_D100Board.ConvertTimeToBinary(this.KPUEdit.Value), PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            /// <summary>
            /// Min and max are always sent together, whichever edit changed.
            /// </summary>
            private void KPWEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // Both values go through the same rule, so min and max stay in the same units
                    // when they reach the board.
                    byte min = this.OptionSetupsInBinary.Checked ? (byte)this.KPWMinEdit.Value : VALBEZA_D100Board.ConvertTimeToBinary(this.KPWMinEdit.Value);
                    byte max = this.OptionSetupsInBinary.Checked ? (byte)this.KPWMaxEdit.Value : VALBEZA_D100Board.ConvertTimeToBinary(this.KPWMaxEdit.Value);
                    this.D100.SetKPW(min, max, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void KPTEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // The peak threshold goes straight out as a byte, with no unit conversion in
                    // either mode.
                    this.D100.SetKPT((byte)this.KPTEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void KSTEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {

                    // Shaping time follows the same binary-or-microseconds rule as pile-up time.
                    this.D100.SetKST(this.OptionSetupsInBinary.Checked ? (byte)this.KSTEdit.Value : VALBEZA_D100Board.ConvertTimeToBinary(this.KSTEdit.Value), PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            /// <summary>
            /// All five display radios share this handler. Only the newly checked one acts, and the
            /// unchecked partner is ignored. The ROI view puts the board in Spectrum acquisition
            /// mode.
            /// </summary>
            private void RawModeRadio_CheckedChanged(object sender, EventArgs e)
            {
            // While SettingValues is raised, a mode change is neither sent to the board nor drawn.
            if (!this.SettingValues)
            {
                RadioButton sw = (RadioButton)sender;
                    if (sw.Checked)
                    {
                        // The mode is read from the radios, not from sender. Since only a checked
                        // sender gets here, both give the same answer.
                        if (this.SpectrumModeRadio.Checked)
                        {
                            AcquistionMode(VALBEZA_D100Board.AcquistionModes.Spectrum);
                        }
                        else if (this.ROIModeRadio.Checked)
                        {
                            AcquistionMode(VALBEZA_D100Board.AcquistionModes.Spectrum);
                        }
                        else if (this.WidthModeRadio.Checked)
                        {
                            AcquistionMode(VALBEZA_D100Board.AcquistionModes.Width);
                        }
                        else if (this.RawModeRadio.Checked)
                        {
                            AcquistionMode(VALBEZA_D100Board.AcquistionModes.Raw);
                        }
                        else if (this.RawModeHRadio.Checked)
                        {
                            AcquistionMode(VALBEZA_D100Board.AcquistionModes.RawH);
                        }
                        // The flag makes DisplayPlot rebuild the axis caption, range and fill for
                        // the new mode.
                        this.SpectrumChanged = true;
                        this.DisplayPlot();
                    }
                }

            }

            private void PulseLEDSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
            {
                // The switch's new state goes straight to the board, with no SettingValues test.
                this.D100.PulseLED(this.PulseLEDSwitch.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
            }

            private void GateSwitch_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
            {
                // The gate works the same way, sending the switch's new state with SetGate.
                this.D100.SetGate(this.GateSwitch.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
            }

            /// <summary>
            /// The Offset edit also uses this handler, because both values go out in one command.
            /// </summary>
            private void GainEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // Both values are read from the edits and cast to short, so one call carries
                    // the current pair whichever edit changed.
                    this.D100.SetKOG((short)this.OffsetEdit.Value, (short)this.GainEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void AcquistionMode(VALBEZA_D100Board.AcquistionModes mode)
            {
                // Operator-level mode change, sent with concurrency None and high priority like
                // the other handlers.
                this.D100.SetAcquistionMode(mode, PSIMessageConcurrency.None, PSIMessagePriority.High);
            }

            private void ClearAcquisitionButton_Click(object sender, EventArgs e)
            {
                // The clear is queued to the board, and the screen is refreshed at once from
                // D100.Histogram.
                this.D100.ClearSpectrum(PSIMessageConcurrency.None, PSIMessagePriority.High);
                // The plot takes the emptied spectrum and ROI too (Load Data leaves copies of the old ones here).
                this.SpectrumData = this.D100.Histogram;
                // A new array of the same length, all zeros, keeps the ROI plot's x and y arrays
                // the same length.
                if (this.ROIData != null)
                    this.ROIData = new double[this.ROIData.Length];
                this.SpectrumChanged = true;
                this.DisplayPlot();
            }

            /// <summary>
            /// Set by any handler that changes the mode, axes or options, and read and cleared by
            /// DisplayPlot. The constructor sets it to true.
            /// </summary>
            private bool SpectrumChanged = false;

            /// <summary>
            /// Re-enters itself on the UI thread when it is called from another thread. It then
            /// rebuilds the axes so the new selection or zoom window takes effect.
            /// </summary>
            private void SpectrumGraph_SelectionComplete()
            {

                // InvokeRequiredEx comes from the base form. When it reports true, the method
                // queues itself on the UI thread and returns.
                if (this.InvokeRequiredEx)
                {
                    this.BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(this.SpectrumGraph_SelectionComplete));
                }
                else
                {
                    this.SpectrumChanged = true;
                    this.DisplayPlot();
                }
            }
            void SpectrumGraph_CursorComplete(double x, int bin)
            {
                // The readouts change only while a spectrum is held. Before the first spectrum
                // arrives, moving the cursor shows nothing.
                this.BeginInvokeSafe(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                if (this.SpectrumData != null)
                {
                    // x is shown as the graph passed it. bin is used only to look up the count.
                    this.CursorEnergyDisplay.Text = VALBEZA_D100Board.FormatNumber(x, 2);
                    // The bin is clamped to 0..1023, the fixed spectrum length, before indexing. A
                    // cursor outside the plot then reads the edge bin.
                    bin = Math.Min(1023, bin);
                    bin = Math.Max(0, bin);
                    this.CursorCountDisplay.Text = VALBEZA_D100Board.FormatNumber(this.SpectrumData[bin], 2);
                        }
                    }));

            }
            private void SpectrumGraph_AfterDrawPlotArea(object sender, NationalInstruments.UI.AfterDrawEventArgs e)
            {
                // Runs after each repaint of the plot area. SpectrumData is passed as it is, also
                // while it is still null.
                this.SpectrumGraph.DrawROICountsAll(e.Graphics, this.SpectrumData);
            }
            /// <summary>
            /// Switches the setup captions and decimal places between raw binary values and
            /// converted time or percent units. The same flag is used for every send and readback
            /// conversion.
            /// </summary>
            private void SetupFields()
            {
                // Each caption drops its unit suffix in binary mode; for example, Decay Time(%)
                // becomes Decay Time.
                this.DecayTimeBox.Text = this.OptionSetupsInBinary.Checked ? "Decay Time" : "Decay Time(%)";
                this.ShapingTimeBox.Text = this.OptionSetupsInBinary.Checked ? "Shaping Time" : "Shaping Time(us)";
                this.PileUpBox.Text = this.OptionSetupsInBinary.Checked ? "Pile Up Time" : "Pile Up(us)";
                this.PeakWidthBox.Text = this.OptionSetupsInBinary.Checked ? "Peak Width" : "Peak Width(us)";
                this.PeakWidthBox.Text = this.OptionSetupsInBinary.Checked ? "Peak Width" : "Peak Width(us)";
                this.OffsetAverageBox.Text = this.OptionSetupsInBinary.Checked ? "Offset Avg" : "Offset Avg(us)";
                // Binary mode shows no decimals and converted mode two or three. The edit values
                // themselves are not converted here.
                this.KDTEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(this.OptionSetupsInBinary.Checked ? 0 : 2);
                this.KSTEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(this.OptionSetupsInBinary.Checked ? 0 : 3);
                this.KPUEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(this.OptionSetupsInBinary.Checked ? 0 : 3);
                this.KPWMinEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(this.OptionSetupsInBinary.Checked ? 0 : 3);
                this.KPWMaxEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(this.OptionSetupsInBinary.Checked ? 0 : 3);
                this.KOAEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(this.OptionSetupsInBinary.Checked ? 0 : 2);
            }
            private void OptionSetupsInBinary_CheckedChanged(object sender, EventArgs e)
            {
                // Captions and decimal places change at once. The values in the new units follow
                // when the readback arrives.
                SetupFields();
                // The values shown are still in the old units, so the board output is re-read to
                // fill them in the new format.
                this.D100.GetOutput(PSIMessageConcurrency.Background, PSIMessagePriority.Background);
            }

            private void OptionLinesToBase_CheckedChanged(object sender, EventArgs e)
            {
                // Fill mode is set only while the axes are rebuilt, so this flag forces a rebuild
                // for the option to show.
                this.SpectrumChanged = true;
                this.DisplayPlot();
            }

            /// <summary>
            /// The factory option shows the width and raw display modes. Turning it off puts the
            /// display back to Spectrum and shrinks the box to its normal 72-pixel height.
            /// </summary>
            private void OptionAllowWidthRaw_CheckedChanged(object sender, EventArgs e)
            {
                // The three hidden radios turn visible or hidden together with the factory option.
                this.WidthModeRadio.Visible = this.OptionAllowWidthRaw.Checked;
                this.RawModeRadio.Visible = this.OptionAllowWidthRaw.Checked;
                this.RawModeHRadio.Visible = this.OptionAllowWidthRaw.Checked;
                if (!this.OptionAllowWidthRaw.Checked)
                {
                    // If Spectrum was not checked already, checking it raises
                    // RawModeRadio_CheckedChanged, which sends the Spectrum acquisition mode and
                    // redraws.
                    this.SpectrumModeRadio.Checked = true;
                    this.DisplayBox.Height = 72;
                }
                else
                {
                    // Grows the box by four edit heights to make room for the hidden radios and
                    // the Y limit edits.
                    this.DisplayBox.Height = 72 + RawYLimitHigh.Height * 4;
                }
                // The offset average box is shown only while the factory option is on.
                this.OffsetAverageBox.Visible = this.OptionAllowWidthRaw.Checked;
            }

            private void RawYLimitLow_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                double low = this.RawYLimitLow.Value;
                double high = this.RawYLimitHigh.Value;
                // Keeps low strictly below high by moving the edited limit to one unit away from
                // the other. For example, high 500 and low 600 give low 499.
                if (low >= high)
                {
                    this.RawYLimitLow.Value = Math.Max(-32768,this.RawYLimitHigh.Value-1);
                }
                // The raw Y range is set only during a rebuild, so the flag makes the new limit
                // take effect at once in raw mode.
                this.SpectrumChanged = true;
                this.DisplayPlot();
            }

            private void RawYLimitHigh_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                double low = this.RawYLimitLow.Value;
                double high = this.RawYLimitHigh.Value;
                // Mirror of the low-limit rule. With low 600 and high 550, high becomes 601. That
                // assignment raises this handler again, which then finds the limits in order and
                // only redraws.
                if (low >= high)
                {
                    this.RawYLimitHigh.Value = Math.Min(32767, this.RawYLimitLow.Value + 1);
                }
                this.SpectrumChanged = true;
                this.DisplayPlot();
            }

            private void KOAEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // The board takes a 16-bit count: in binary mode the edit's value, else the us
                    // value through the 16-bit conversion.
                    this.D100.SetKOA(this.OptionSetupsInBinary.Checked ? (ushort)this.KOAEdit.Value : VALBEZA_D100Board.ConvertTimeToBinary16(this.KOAEdit.Value), PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void KCDEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // Sent as an unsigned 16-bit value, which the edit's 0..65535 range fits.
                    this.D100.SetKCD((ushort)this.KCDEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void KCTEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // Sent as an unsigned 16-bit value, like the current denominator.
                    this.D100.SetKCT((ushort)this.KCTEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            private void CurrentScaleEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
            {
                if (!this.SettingValues)
                {
                    // Sent as a float. D100_SetCurrentScaleIn follows each reply with a
                    // configuration readback.
                    this.D100.SetCurrentScale((float)this.CurrentScaleEdit.Value, PSIMessageConcurrency.None, PSIMessagePriority.High);
                }
            }

            /// <summary>
            /// Reads one unsigned 16-bit value per line. The values must strictly increase, and
            /// there must be 1 to 50 of them. The list is checked as a whole before anything is
            /// sent to the board. ROIAxisValues is replaced even when the later count check rejects
            /// the upload.
            /// </summary>
            private void UploadROIButton_Click(object sender, EventArgs e)
        {
                if (OpenROIFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Values are collected first and sent in one SetROI call, and only after the
                    // whole file has passed the checks.
                    List<UInt16> vars = new List<UInt16>();

                    StreamReader InFile = null;
                    try
                    {
                        // The inner try around Close in the catch covers a reader that never
                        // opened, since InFile is then still null.
                        InFile = new StreamReader(this.OpenROIFileDialog.FileName);
                        while (!InFile.EndOfStream)
                        {
                            // Convert.ToUInt16 throws on text that is not a whole number in
                            // 0..65535, and on a blank line. Those cases end in the catch with a
                            // format error message.
                            ushort var = Convert.ToUInt16(InFile.ReadLine());
                            if (var<0||var>ushort.MaxValue)
                            {
                                InFile.Close();
                                MessageBox.Show(this, "All values must be greater than 0 and less than "+ushort.MaxValue.ToString()+" (line " + (vars.Count + 1).ToString() + ").", "Error");
                                return;
                            }
                            // The first value has nothing to compare with and is accepted as it
                            // is.
                            if (vars.Count > 0)
                            {
                                // Strictly ascending order is required, so a repeated value is
                                // rejected as well.
                                if (var <= vars[vars.Count - 1])
                                {
                                    InFile.Close();
                                    MessageBox.Show(this, "Values must increase ascending (line " + (vars.Count + 1).ToString() + ").", "Error");
                                    return;
                                }
                            }
                            vars.Add(var);
                        }
                        InFile.Close();
                        ROIAxisValues = new double[vars.Count];
                        for (int i = 0; i < vars.Count; i++)
                        {
                            this.ROIAxisValues[i] = vars[i];
                        }
                    }
                    catch (Exception error)
                    {
                        try
                        {
                            InFile.Close();

                        }
                        catch { }
                        MessageBox.Show(this, "File format error." + error.Message, "Error");
                        return;
                    }
                    // An empty file passes the read loop with no values and is stopped here, as is
                    // a file with more than 50 values.
                    if (vars.Count < 1 || vars.Count > 50)
                    {
                        MessageBox.Show(this, "There must be 1-50 values.", "Error");
                        return;
                    }
                    else
                    {
                        // The ROI goes out as the ushort array. D100_SetROIIn reports a successful
                        // upload.
                        this.D100.SetROI(vars.ToArray(), PSIMessageConcurrency.None, PSIMessagePriority.High);
                    }
                }
        }
        #endregion
        }
}
