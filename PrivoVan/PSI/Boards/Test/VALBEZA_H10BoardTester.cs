/*
 * A Windows Forms control that tests an H10 board: it nulls its offsets, calibrates its field
 * gain, checks its field reading at set positive and negative fields, and measures its noise. A
 * reference meter read through lib5100 and an M10 board that drives a test magnet supply the known
 * fields. In tester mode the constructor starts a background servo thread. While _runServo is set,
 * that thread reads the meter and drives the M10 analog output until the field holds near
 * _servoField, and tests wait on the _fieldOk flag it raises. Each Run button starts one test on a
 * worker thread through RunIndividualTest, ProcessTest and RunTest. The test sends H10 and M10
 * commands through helpers that poll the ResponseIn and ResponseError fields, which the board
 * event handlers set. Results fill the grids and per-test flags that EvaluateTestResults combines
 * into TestPassed, and SaveReport writes them as HTML with grid images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.IO;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.UI.WindowsForms;
using PrivoVan;
using System.Drawing.Printing;
using System.Threading;
using System.Collections.Generic;

namespace PrivoVan.PSI.Boards.Test
{
	[System.ComponentModel.ToolboxItem(true)]
	public class VALBEZA_H10BoardTester : PrivoVan.PSI.Boards.Test.VALBEZABoardTester
	{
		#region Header
        /// <summary>
        /// Default report root beside the executable. UpdateParameters replaces it with the
        /// reportFileFolder value from the ini, and SaveReport passes it to GetReportDirectory.
        /// Being static, it is shared by every instance of the control.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + @"\Reports\";
		/// <summary>
		/// Handle of the open reference meter returned by openUSB5100. Zero or below means no
		/// meter, and each meter call here checks that before using it. It is static, so every
		/// instance of the control shares one meter handle.
		/// </summary>
		private static int _usbID = 0;
		#endregion
        #region Declarations
        /// <summary>
        /// Index of the M10 analog channel that drives the magnet; SetMagnetPolarity, EndTest and
        /// the servo pass the literal 0 for the same channel.
        /// </summary>
        private const byte m10FieldChannel = 0;
        /// <summary>
        /// Index of the M10 digital output that SetMagnetPolarity switches to select the magnet
        /// polarity; the calls pass the literal 0.
        /// </summary>
        private const byte m10RelayChannel = 0;
        /// <summary>
        /// Fixed dB/dT gain that the gain calibration writes for range 0 (1x) in place of a
        /// measured value.
        /// </summary>
        private const float dBdTGainLow = 20f;
        /// <summary>
        /// Fixed dB/dT gain that the gain calibration writes for range 1 (10x); it is a tenth of
        /// the 1x value.
        /// </summary>
        private const float dBdTGainHigh = 2f;
        /// <summary>
        /// Channel index of dB/dT in the H10 data and calibration arrays; data[0] and the second
        /// subscript 0 follow this layout.
        /// </summary>
        private const int RB_dBdT = 0;
        /// <summary>
        /// Channel index of the field reading; data[1], _h10Value[1] and gainInput[range, 1] all
        /// use position 1.
        /// </summary>
        private const int RB_Field = 1;
        private TabPage OffsetTab;
        private System.Windows.Forms.SaveFileDialog ReportSave;
        private Label label4;
        private TextBox SyprisField;
        private Button HallProbeInitialize;
        /// <summary>
        /// Display refresh timer created enabled at 250 ms; its Tick runs on the UI thread and only
        /// reads shared state.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Button RunOffsetCalibration;
        private DataGridView OffsetDataGrid;
        private Label label9;
        private TabPage CalibrationTab;
        private Label label15;
        private TextBox M10Output;
        private Label label14;
        private Label label13;
        private Label label12;
        private TextBox kIInput;
        private TextBox kPInput;
        private Label label16;
        private TextBox RequestedField;
        private NationalInstruments.UI.WindowsForms.Led RequestedFieldLed;
        private Button RequestedFieldCancel;
        private Button RequestedFieldStart;
        private Button ZeroHallProbe;
        private NationalInstruments.UI.WindowsForms.Led FieldOk;
        private Label label66;
        private TextBox H10Field;
        private Label label10;
        private TabPage NoiseTab;
        private Label label17;
        private Button RunNoiseTestButton;
        private Label label18;
        private TextBox ProbeSerialNumber;
        private TabPage FieldTabPos;
        private Button RunFieldCalibrationPositive;
        private DataGridView FieldCalibrationPosGrid;
        private Label label19;
        private Button RunGainCalibration;
        private DataGridView GainDataGrid;
        private DataGridView NoiseDataGrid;
        private DataGridViewTextBoxColumn ContinuitySourceColumn;
        private DataGridViewTextBoxColumn Range;
        private DataGridViewTextBoxColumn ContinuityResultColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn Column1;
        private GroupBox groupBox1;
        private Label label20;
        private TextBox ProbeHWRev;
        private TabPage FieldTabNeg;
        private Label label21;
        /// <summary>
        /// Run button on the negative field tab; its handler starts test index 4.
        /// </summary>
        private Button button1;
        private DataGridView FieldCalibrationNegGrid;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Board under test, set by SetH10 and null until then. InitializeSetup and
        /// RunIndividualTest return early while it is null.
        /// </summary>
        private VALBEZA_H10Board h10 = null;
        /// <summary>
        /// Board that drives the test magnet and its polarity relay, set by SetM10. The servo reads
        /// m10.output once _runServo is set, so SetM10 must come before any servo start.
        /// </summary>
        private VALBEZA_M10Board m10 = null;
        /// <summary>
        /// Handshake pair for one H10 packet. CollectH10IOSample clears h10IOCollected and then
        /// arms Collecth10IO, and h10_DeviceIOIn disarms it and raises the collected flag on the
        /// next packet.
        /// </summary>
        private bool Collecth10IO = false;
        private bool h10IOCollected = false;
        /// <summary>
        /// The same handshake for M10 IO packets, served by m10_DeviceIOIn, which copies the packet
        /// only while armed.
        /// </summary>
        private bool Collectm10IO = false;
        private bool m10IOCollected = false;
        /// <summary>
        /// Error code from the most recent command response of either board. The response handlers
        /// write it just before setting ResponseIn.
        /// </summary>
        private VALBEZABoard.ErrorCodes ResponseError = VALBEZABoard.ErrorCodes.None;
        /// <summary>
        /// Buffer that fwbGetReading fills by reference. GetSyprisReading reads its value field and
        /// scales it.
        /// </summary>
        private lib5100.MeterReading _meterReading;
        /// <summary>
        /// Latest H10 IO packet, replaced on every arrival. data[0] is dB/dT and data[1] is the
        /// field value shown in kG.
        /// </summary>
        private VALBEZA_H10Board.DeviceDataOut h10IOState;
        /// <summary>
        /// M10 IO packet captured by m10_DeviceIOIn while Collectm10IO is armed.
        /// </summary>
        private VALBEZA_M10Board.DeviceDataOut m10IOState;
        /// <summary>
        /// Mean readings from the last CollectH10IOSample: [0] is dB/dT and [1] is field. The test
        /// thread writes them and reads them inside Invoke closures, which run before the next
        /// sample starts.
        /// </summary>
        private float[] _h10Value = new float[2];
        /// <summary>
        /// Limit on the absolute averaged offset in the offset test, compared with a strict
        /// less-than. While it is zero every offset fails, because Abs(x) &lt; 0 never holds.
        /// </summary>
        private static double adcOffsetTolerance = 0d;
        /// <summary>
        /// Proportional gain of the servo, loaded from the ini and editable through kPInput; the
        /// servo reads it on each cycle.
        /// </summary>
        private static double kP = 0d;
        /// <summary>
        /// Integral gain applied to _servoSum, loaded and edited the same way as kP.
        /// </summary>
        private static double kI = 0d;
        /// <summary>
        /// Upper clamp on the servo output; reaching it triggers the anti-windup step.
        /// </summary>
        private static double m10Max = 0d;
        /// <summary>
        /// Lower clamp on the servo output, handled the same way as m10Max.
        /// </summary>
        private static double m10Min = 0d;
        /// <summary>
        /// Settle window on the absolute servo error. Only readings within it count toward the run
        /// of cycles that raises _fieldOk.
        /// </summary>
        private static double fieldTolerance = 0d;
        /// <summary>
        /// Fixed allowance in kG for the field tests. A reading passes if its error is within this
        /// or within the percentage allowance.
        /// </summary>
        private static double calibrationToleranceKGauss = 0d;
        /// <summary>
        /// Fractional allowance for the field tests, multiplied by the target magnitude. For
        /// example, 0.01 at a 2.0 kG target allows 0.02.
        /// </summary>
        private static double calibrationTolerancePercent = 0d;
        /// <summary>
        /// Noise limits for the noise test. dB/dT and field each have an RMS limit and a
        /// peak-to-peak limit, and all four are checked with &lt;=.
        /// </summary>
        private static double dBdTNoiseRmsTolerance = 0d;
        private static double fieldNoiseRmsTolerance = 0d;
        private static double dBdTNoisePPTolerance = 0d;
        private static double fieldNoisePPTolerance = 0d;
        /// <summary>
        /// Response flag for the command helpers. Each helper clears it before sending, and either
        /// board's response handler sets it.
        /// </summary>
        private bool ResponseIn = false;
        /// <summary>
        /// Tab index passed from RunIndividualTest to the worker thread, since ThreadStart takes no
        /// argument.
        /// </summary>
        private int individualTestIndex = 0;
        /// <summary>
        /// Latest meter reading in kG, or NaN when there is no meter or a read fails. The servo
        /// writes it and the timer displays it.
        /// </summary>
        private static double _syprisField = double.NaN;
        /// <summary>
        /// Lets the servo loop drive the M10. The loop clears it itself on a NaN reading, a missing
        /// DAC state or a failed write, so a waiting test then runs into its timeout.
        /// </summary>
        private bool _runServo = false;
        /// <summary>
        /// Raised by the servo after the settle count, and cleared by SetMagnetField for each new
        /// target.
        /// </summary>
        private bool _fieldOk;
        /// <summary>
        /// _servoField is the target in kG. _servoSum is the integral that ServoToField
        /// accumulates, reset by RequestedFieldStart_Click.
        /// </summary>
        private double _servoField = 0d, _servoOutput = 0d, _servoSum = 0d;
        /// <summary>
        /// Set by the worker thread while a test runs; RunIndividualTest checks it to refuse a
        /// second test.
        /// </summary>
        private bool testRunning = false;
        /// <summary>
        /// Working calibration arrays indexed [range, channel]. The tests build a full calibration
        /// here and send it to the board with SetH10Calibration.
        /// </summary>
        private VALBEZA_H10Board.DeviceCalibration _calibration = new VALBEZA_H10Board.DeviceCalibration();
        /// <summary>
        /// Outcome of one test. None is a pass and TestFail is an ordinary failure. ProcessTest
        /// treats every other value as an error that shows a message and sets _Cancel.
        /// </summary>
        public enum TestErrors
        {
            None = 0,
            CommsError = 1,
            TestFail = 2,
            SyprisError = 3,
            CannotAchieveMagnetField = 4,
            Cancelled = 5
        }
        /// <summary>
        /// Last result of each test. All start as TestFail, so EvaluateTestResults reports a pass
        /// only once every test has returned None since the last reset.
        /// </summary>
        private TestErrors offsetCalibrationTestPassed = TestErrors.TestFail;
        private TestErrors gainCalibrationTestPassed = TestErrors.TestFail;
        private TestErrors fieldTestPosPassed = TestErrors.TestFail;
        private TestErrors fieldTestNegPassed = TestErrors.TestFail;
        private TestErrors noiseTestPassed = TestErrors.TestFail;
        /// <summary>
        /// Records that the H10 handlers are attached, so UnhookH10Events detaches only after a
        /// successful hook.
        /// </summary>
        private bool _eventsHooked = false;
        /// <summary>
        /// Keeps ServoToField looping. It is set before the thread starts, because a false value
        /// would end the loop at once.
        /// </summary>
        private bool _servo = false;
        #region Protected
        protected override void Dispose(bool disposing)
        {
            // Runs before the container is disposed so no H10 event reaches this control
            // afterward; when hooks were attached it also stops the servo thread.
            UnhookH10Events();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            this.OffsetTab = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.RunOffsetCalibration = new System.Windows.Forms.Button();
            this.OffsetDataGrid = new System.Windows.Forms.DataGridView();
            this.ContinuitySourceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Range = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContinuityResultColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.SyprisField = new System.Windows.Forms.TextBox();
            this.HallProbeInitialize = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.CalibrationTab = new System.Windows.Forms.TabPage();
            this.GainDataGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RunGainCalibration = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.kPInput = new System.Windows.Forms.TextBox();
            this.kIInput = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.M10Output = new System.Windows.Forms.TextBox();
            this.RequestedField = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.RequestedFieldLed = new NationalInstruments.UI.WindowsForms.Led();
            this.RequestedFieldCancel = new System.Windows.Forms.Button();
            this.RequestedFieldStart = new System.Windows.Forms.Button();
            this.ZeroHallProbe = new System.Windows.Forms.Button();
            this.FieldOk = new NationalInstruments.UI.WindowsForms.Led();
            this.label66 = new System.Windows.Forms.Label();
            this.H10Field = new System.Windows.Forms.TextBox();
            this.NoiseTab = new System.Windows.Forms.TabPage();
            this.NoiseDataGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label17 = new System.Windows.Forms.Label();
            this.RunNoiseTestButton = new System.Windows.Forms.Button();
            this.ProbeSerialNumber = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.FieldTabPos = new System.Windows.Forms.TabPage();
            this.RunFieldCalibrationPositive = new System.Windows.Forms.Button();
            this.FieldCalibrationPosGrid = new System.Windows.Forms.DataGridView();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.ProbeHWRev = new System.Windows.Forms.TextBox();
            this.FieldTabNeg = new System.Windows.Forms.TabPage();
            this.label21 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.FieldCalibrationNegGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TesterTabControl.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.OffsetTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetDataGrid)).BeginInit();
            this.CalibrationTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GainDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequestedFieldLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldOk)).BeginInit();
            this.NoiseTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoiseDataGrid)).BeginInit();
            this.FieldTabPos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FieldCalibrationPosGrid)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.FieldTabNeg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FieldCalibrationNegGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Controls.Add(this.OffsetTab);
            this.TesterTabControl.Controls.Add(this.CalibrationTab);
            this.TesterTabControl.Controls.Add(this.FieldTabPos);
            this.TesterTabControl.Controls.Add(this.FieldTabNeg);
            this.TesterTabControl.Controls.Add(this.NoiseTab);
            this.TesterTabControl.Location = new System.Drawing.Point(0, 37);
            this.TesterTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.TesterTabControl.Size = new System.Drawing.Size(790, 407);
            this.TesterTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TesterTabControl_Selecting);
            this.TesterTabControl.Controls.SetChildIndex(this.NoiseTab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.FieldTabNeg, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.FieldTabPos, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.CalibrationTab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.OffsetTab, 0);
            this.TesterTabControl.Controls.SetChildIndex(this.SetupTabPage, 0);
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(236, -1);
            this.StartButton.Margin = new System.Windows.Forms.Padding(4);
            this.StartButton.Size = new System.Drawing.Size(75, 29);
            this.StartButton.Visible = false;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(310, 0);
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
            this.SetupTabPage.Controls.Add(this.label20);
            this.SetupTabPage.Controls.Add(this.ProbeHWRev);
            this.SetupTabPage.Controls.Add(this.groupBox1);
            this.SetupTabPage.Controls.Add(this.label18);
            this.SetupTabPage.Controls.Add(this.ProbeSerialNumber);
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Size = new System.Drawing.Size(782, 378);
            this.SetupTabPage.Controls.SetChildIndex(this.ProbeSerialNumber, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label18, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.groupBox1, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.ProbeHWRev, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label20, 0);
            // 
            // ProcedureButton
            // 
            this.ProcedureButton.Location = new System.Drawing.Point(3, -1);
            this.ProcedureButton.Size = new System.Drawing.Size(86, 29);
            // 
            // OffsetTab
            // 
            this.OffsetTab.BackColor = System.Drawing.SystemColors.Control;
            this.OffsetTab.Controls.Add(this.label9);
            this.OffsetTab.Controls.Add(this.RunOffsetCalibration);
            this.OffsetTab.Controls.Add(this.OffsetDataGrid);
            this.OffsetTab.Location = new System.Drawing.Point(4, 25);
            this.OffsetTab.Margin = new System.Windows.Forms.Padding(4);
            this.OffsetTab.Name = "OffsetTab";
            this.OffsetTab.Padding = new System.Windows.Forms.Padding(4);
            this.OffsetTab.Size = new System.Drawing.Size(782, 378);
            this.OffsetTab.TabIndex = 2;
            this.OffsetTab.Text = "Offset";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(24, 158);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(302, 79);
            this.label9.TabIndex = 106;
            this.label9.Text = "OFFSET CALIBRATION: Move H10 and Sypris probes to non-magnetic area and press \"Run" +
                " Test\".";
            // 
            // RunOffsetCalibration
            // 
            this.RunOffsetCalibration.Location = new System.Drawing.Point(28, 132);
            this.RunOffsetCalibration.Name = "RunOffsetCalibration";
            this.RunOffsetCalibration.Size = new System.Drawing.Size(75, 23);
            this.RunOffsetCalibration.TabIndex = 103;
            this.RunOffsetCalibration.Text = "Run Test";
            this.RunOffsetCalibration.UseVisualStyleBackColor = true;
            this.RunOffsetCalibration.Click += new System.EventHandler(this.RunOffsetCalibrationTest_Click);
            // 
            // OffsetDataGrid
            // 
            this.OffsetDataGrid.AllowUserToAddRows = false;
            this.OffsetDataGrid.AllowUserToDeleteRows = false;
            this.OffsetDataGrid.AllowUserToResizeColumns = false;
            this.OffsetDataGrid.AllowUserToResizeRows = false;
            this.OffsetDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.OffsetDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OffsetDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.OffsetDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.OffsetDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.OffsetDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.OffsetDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ContinuitySourceColumn,
            this.Range,
            this.ContinuityResultColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.OffsetDataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.OffsetDataGrid.Enabled = false;
            this.OffsetDataGrid.EnableHeadersVisualStyles = false;
            this.OffsetDataGrid.GridColor = System.Drawing.Color.Black;
            this.OffsetDataGrid.Location = new System.Drawing.Point(28, 17);
            this.OffsetDataGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.OffsetDataGrid.Name = "OffsetDataGrid";
            this.OffsetDataGrid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.OffsetDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.OffsetDataGrid.RowHeadersVisible = false;
            this.OffsetDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.OffsetDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OffsetDataGrid.RowTemplate.DefaultCellStyle.Format = "E2";
            this.OffsetDataGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.OffsetDataGrid.Size = new System.Drawing.Size(276, 108);
            this.OffsetDataGrid.TabIndex = 102;
            // 
            // ContinuitySourceColumn
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ContinuitySourceColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.ContinuitySourceColumn.HeaderText = "Channel";
            this.ContinuitySourceColumn.Name = "ContinuitySourceColumn";
            this.ContinuitySourceColumn.ReadOnly = true;
            this.ContinuitySourceColumn.Width = 75;
            // 
            // Range
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Range.DefaultCellStyle = dataGridViewCellStyle5;
            this.Range.HeaderText = "Range";
            this.Range.Name = "Range";
            this.Range.ReadOnly = true;
            this.Range.Width = 75;
            // 
            // ContinuityResultColumn
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ContinuityResultColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.ContinuityResultColumn.HeaderText = "Offset (V)";
            this.ContinuityResultColumn.Name = "ContinuityResultColumn";
            this.ContinuityResultColumn.ReadOnly = true;
            this.ContinuityResultColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ContinuityResultColumn.Width = 125;
            // 
            // ReportSave
            // 
            this.ReportSave.Filter = "VALBEZA H10 Report Files|*.html";
            this.ReportSave.Title = "Save M10 Report";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(745, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 22);
            this.label4.TabIndex = 7;
            this.label4.Text = "H10";
            // 
            // SyprisField
            // 
            this.SyprisField.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SyprisField.Location = new System.Drawing.Point(99, 119);
            this.SyprisField.Name = "SyprisField";
            this.SyprisField.ReadOnly = true;
            this.SyprisField.Size = new System.Drawing.Size(108, 26);
            this.SyprisField.TabIndex = 107;
            // 
            // HallProbeInitialize
            // 
            this.HallProbeInitialize.Location = new System.Drawing.Point(99, 28);
            this.HallProbeInitialize.Name = "HallProbeInitialize";
            this.HallProbeInitialize.Size = new System.Drawing.Size(75, 44);
            this.HallProbeInitialize.TabIndex = 106;
            this.HallProbeInitialize.Text = "Start Sypris";
            this.HallProbeInitialize.UseVisualStyleBackColor = true;
            this.HallProbeInitialize.Click += new System.EventHandler(this.HallProbeInitialize_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CalibrationTab
            // 
            this.CalibrationTab.BackColor = System.Drawing.SystemColors.Control;
            this.CalibrationTab.Controls.Add(this.GainDataGrid);
            this.CalibrationTab.Controls.Add(this.RunGainCalibration);
            this.CalibrationTab.Controls.Add(this.label10);
            this.CalibrationTab.Location = new System.Drawing.Point(4, 25);
            this.CalibrationTab.Name = "CalibrationTab";
            this.CalibrationTab.Padding = new System.Windows.Forms.Padding(3);
            this.CalibrationTab.Size = new System.Drawing.Size(782, 378);
            this.CalibrationTab.TabIndex = 3;
            this.CalibrationTab.Text = "Gain";
            // 
            // GainDataGrid
            // 
            this.GainDataGrid.AllowUserToAddRows = false;
            this.GainDataGrid.AllowUserToDeleteRows = false;
            this.GainDataGrid.AllowUserToResizeColumns = false;
            this.GainDataGrid.AllowUserToResizeRows = false;
            this.GainDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.GainDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GainDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.GainDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GainDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.GainDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GainDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GainDataGrid.DefaultCellStyle = dataGridViewCellStyle8;
            this.GainDataGrid.Enabled = false;
            this.GainDataGrid.EnableHeadersVisualStyles = false;
            this.GainDataGrid.GridColor = System.Drawing.Color.Black;
            this.GainDataGrid.Location = new System.Drawing.Point(28, 17);
            this.GainDataGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GainDataGrid.Name = "GainDataGrid";
            this.GainDataGrid.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GainDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.GainDataGrid.RowHeadersVisible = false;
            this.GainDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.GainDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GainDataGrid.RowTemplate.DefaultCellStyle.Format = "E2";
            this.GainDataGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.GainDataGrid.Size = new System.Drawing.Size(276, 108);
            this.GainDataGrid.TabIndex = 120;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn7.HeaderText = "Channel";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 75;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn10.HeaderText = "Range";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 75;
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn11.HeaderText = "Gain";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn11.Width = 125;
            // 
            // RunGainCalibration
            // 
            this.RunGainCalibration.Location = new System.Drawing.Point(28, 132);
            this.RunGainCalibration.Name = "RunGainCalibration";
            this.RunGainCalibration.Size = new System.Drawing.Size(75, 23);
            this.RunGainCalibration.TabIndex = 119;
            this.RunGainCalibration.Text = "Run Test";
            this.RunGainCalibration.UseVisualStyleBackColor = true;
            this.RunGainCalibration.Click += new System.EventHandler(this.RunGainCalibration_Click);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(24, 158);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(302, 79);
            this.label10.TabIndex = 112;
            this.label10.Text = "GAIN CALIBRATION: Move H10 and Sypris probes to test magnet area and press \"Run Te" +
                "st\".";
            // 
            // kPInput
            // 
            this.kPInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kPInput.Location = new System.Drawing.Point(99, 215);
            this.kPInput.Name = "kPInput";
            this.kPInput.Size = new System.Drawing.Size(108, 26);
            this.kPInput.TabIndex = 108;
            this.kPInput.Leave += new System.EventHandler(this.kPInput_Leave);
            // 
            // kIInput
            // 
            this.kIInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kIInput.Location = new System.Drawing.Point(99, 247);
            this.kIInput.Name = "kIInput";
            this.kIInput.Size = new System.Drawing.Size(108, 26);
            this.kIInput.TabIndex = 109;
            this.kIInput.Leave += new System.EventHandler(this.kIInput_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 126);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 16);
            this.label12.TabIndex = 110;
            this.label12.Text = "Sypris Field";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(66, 222);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(24, 16);
            this.label13.TabIndex = 111;
            this.label13.Text = "kP";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(72, 254);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(18, 16);
            this.label14.TabIndex = 112;
            this.label14.Text = "kI";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 189);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(74, 16);
            this.label15.TabIndex = 114;
            this.label15.Text = "M10 Output";
            // 
            // M10Output
            // 
            this.M10Output.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.M10Output.Location = new System.Drawing.Point(99, 183);
            this.M10Output.Name = "M10Output";
            this.M10Output.ReadOnly = true;
            this.M10Output.Size = new System.Drawing.Size(108, 26);
            this.M10Output.TabIndex = 113;
            // 
            // RequestedField
            // 
            this.RequestedField.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RequestedField.Location = new System.Drawing.Point(99, 87);
            this.RequestedField.Name = "RequestedField";
            this.RequestedField.Size = new System.Drawing.Size(108, 26);
            this.RequestedField.TabIndex = 115;
            this.RequestedField.Text = "0";
            this.RequestedField.Leave += new System.EventHandler(this.RequestedField_Leave);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 95);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(81, 16);
            this.label16.TabIndex = 116;
            this.label16.Text = "Target Field";
            // 
            // RequestedFieldLed
            // 
            this.RequestedFieldLed.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.RequestedFieldLed.Location = new System.Drawing.Point(213, 87);
            this.RequestedFieldLed.Name = "RequestedFieldLed";
            this.RequestedFieldLed.Size = new System.Drawing.Size(33, 33);
            this.RequestedFieldLed.TabIndex = 117;
            // 
            // RequestedFieldCancel
            // 
            this.RequestedFieldCancel.Location = new System.Drawing.Point(314, 88);
            this.RequestedFieldCancel.Name = "RequestedFieldCancel";
            this.RequestedFieldCancel.Size = new System.Drawing.Size(61, 25);
            this.RequestedFieldCancel.TabIndex = 118;
            this.RequestedFieldCancel.Text = "Cancel";
            this.RequestedFieldCancel.UseVisualStyleBackColor = true;
            this.RequestedFieldCancel.Click += new System.EventHandler(this.RequestedFieldCancel_Click);
            // 
            // RequestedFieldStart
            // 
            this.RequestedFieldStart.Location = new System.Drawing.Point(247, 88);
            this.RequestedFieldStart.Name = "RequestedFieldStart";
            this.RequestedFieldStart.Size = new System.Drawing.Size(61, 25);
            this.RequestedFieldStart.TabIndex = 119;
            this.RequestedFieldStart.Text = "Start";
            this.RequestedFieldStart.UseVisualStyleBackColor = true;
            this.RequestedFieldStart.Click += new System.EventHandler(this.RequestedFieldStart_Click);
            // 
            // ZeroHallProbe
            // 
            this.ZeroHallProbe.Location = new System.Drawing.Point(180, 28);
            this.ZeroHallProbe.Name = "ZeroHallProbe";
            this.ZeroHallProbe.Size = new System.Drawing.Size(75, 44);
            this.ZeroHallProbe.TabIndex = 120;
            this.ZeroHallProbe.Text = "Zero Sypris";
            this.ZeroHallProbe.UseVisualStyleBackColor = true;
            this.ZeroHallProbe.Visible = false;
            this.ZeroHallProbe.Click += new System.EventHandler(this.ZeroHallProbe_Click);
            // 
            // FieldOk
            // 
            this.FieldOk.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.FieldOk.Location = new System.Drawing.Point(213, 118);
            this.FieldOk.Name = "FieldOk";
            this.FieldOk.Size = new System.Drawing.Size(33, 33);
            this.FieldOk.TabIndex = 121;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(24, 158);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(65, 16);
            this.label66.TabIndex = 123;
            this.label66.Text = "H10 Field";
            // 
            // H10Field
            // 
            this.H10Field.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.H10Field.Location = new System.Drawing.Point(99, 151);
            this.H10Field.Name = "H10Field";
            this.H10Field.ReadOnly = true;
            this.H10Field.Size = new System.Drawing.Size(108, 26);
            this.H10Field.TabIndex = 122;
            // 
            // NoiseTab
            // 
            this.NoiseTab.BackColor = System.Drawing.SystemColors.Control;
            this.NoiseTab.Controls.Add(this.NoiseDataGrid);
            this.NoiseTab.Controls.Add(this.label17);
            this.NoiseTab.Controls.Add(this.RunNoiseTestButton);
            this.NoiseTab.Location = new System.Drawing.Point(4, 25);
            this.NoiseTab.Name = "NoiseTab";
            this.NoiseTab.Padding = new System.Windows.Forms.Padding(3);
            this.NoiseTab.Size = new System.Drawing.Size(782, 378);
            this.NoiseTab.TabIndex = 4;
            this.NoiseTab.Text = "Noise";
            // 
            // NoiseDataGrid
            // 
            this.NoiseDataGrid.AllowUserToAddRows = false;
            this.NoiseDataGrid.AllowUserToDeleteRows = false;
            this.NoiseDataGrid.AllowUserToResizeColumns = false;
            this.NoiseDataGrid.AllowUserToResizeRows = false;
            this.NoiseDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.NoiseDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NoiseDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.NoiseDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.NoiseDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.NoiseDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.NoiseDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn12,
            this.Column1});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.NoiseDataGrid.DefaultCellStyle = dataGridViewCellStyle14;
            this.NoiseDataGrid.Enabled = false;
            this.NoiseDataGrid.EnableHeadersVisualStyles = false;
            this.NoiseDataGrid.GridColor = System.Drawing.Color.Black;
            this.NoiseDataGrid.Location = new System.Drawing.Point(28, 17);
            this.NoiseDataGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.NoiseDataGrid.Name = "NoiseDataGrid";
            this.NoiseDataGrid.ReadOnly = true;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.NoiseDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.NoiseDataGrid.RowHeadersVisible = false;
            this.NoiseDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.NoiseDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoiseDataGrid.RowTemplate.DefaultCellStyle.Format = "E2";
            this.NoiseDataGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.NoiseDataGrid.Size = new System.Drawing.Size(402, 108);
            this.NoiseDataGrid.TabIndex = 115;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn8.HeaderText = "Channel";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 75;
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn9.HeaderText = "Range";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 75;
            // 
            // dataGridViewTextBoxColumn12
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn12.HeaderText = "Noise(RMS)";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn12.Width = 125;
            // 
            // Column1
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle19;
            this.Column1.HeaderText = "Noise(PP)";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 125;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(24, 158);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(302, 79);
            this.label17.TabIndex = 114;
            this.label17.Text = "NOISE TEST: Move H10 probe to zero field area and press \"Run Test\".";
            // 
            // RunNoiseTestButton
            // 
            this.RunNoiseTestButton.Location = new System.Drawing.Point(28, 132);
            this.RunNoiseTestButton.Name = "RunNoiseTestButton";
            this.RunNoiseTestButton.Size = new System.Drawing.Size(75, 23);
            this.RunNoiseTestButton.TabIndex = 113;
            this.RunNoiseTestButton.Text = "Run Test";
            this.RunNoiseTestButton.UseVisualStyleBackColor = true;
            this.RunNoiseTestButton.Click += new System.EventHandler(this.RunNoiseTestButton_Click);
            // 
            // ProbeSerialNumber
            // 
            this.ProbeSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProbeSerialNumber.Location = new System.Drawing.Point(443, 18);
            this.ProbeSerialNumber.Name = "ProbeSerialNumber";
            this.ProbeSerialNumber.Size = new System.Drawing.Size(133, 26);
            this.ProbeSerialNumber.TabIndex = 124;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(346, 24);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 16);
            this.label18.TabIndex = 125;
            this.label18.Text = "Probe Serial#";
            // 
            // FieldTabPos
            // 
            this.FieldTabPos.BackColor = System.Drawing.SystemColors.Control;
            this.FieldTabPos.Controls.Add(this.RunFieldCalibrationPositive);
            this.FieldTabPos.Controls.Add(this.FieldCalibrationPosGrid);
            this.FieldTabPos.Controls.Add(this.label19);
            this.FieldTabPos.Location = new System.Drawing.Point(4, 25);
            this.FieldTabPos.Name = "FieldTabPos";
            this.FieldTabPos.Padding = new System.Windows.Forms.Padding(3);
            this.FieldTabPos.Size = new System.Drawing.Size(782, 378);
            this.FieldTabPos.TabIndex = 5;
            this.FieldTabPos.Text = "Field Pos";
            // 
            // RunFieldCalibrationPositive
            // 
            this.RunFieldCalibrationPositive.Location = new System.Drawing.Point(28, 245);
            this.RunFieldCalibrationPositive.Name = "RunFieldCalibrationPositive";
            this.RunFieldCalibrationPositive.Size = new System.Drawing.Size(79, 23);
            this.RunFieldCalibrationPositive.TabIndex = 118;
            this.RunFieldCalibrationPositive.Text = "Run Test";
            this.RunFieldCalibrationPositive.UseVisualStyleBackColor = true;
            this.RunFieldCalibrationPositive.Click += new System.EventHandler(this.RunFieldCalibrationPositive_Click);
            // 
            // FieldCalibrationPosGrid
            // 
            this.FieldCalibrationPosGrid.AllowUserToAddRows = false;
            this.FieldCalibrationPosGrid.AllowUserToDeleteRows = false;
            this.FieldCalibrationPosGrid.AllowUserToResizeColumns = false;
            this.FieldCalibrationPosGrid.AllowUserToResizeRows = false;
            this.FieldCalibrationPosGrid.BackgroundColor = System.Drawing.Color.White;
            this.FieldCalibrationPosGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FieldCalibrationPosGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.FieldCalibrationPosGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FieldCalibrationPosGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle20;
            this.FieldCalibrationPosGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FieldCalibrationPosGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.FieldCalibrationPosGrid.DefaultCellStyle = dataGridViewCellStyle21;
            this.FieldCalibrationPosGrid.Enabled = false;
            this.FieldCalibrationPosGrid.EnableHeadersVisualStyles = false;
            this.FieldCalibrationPosGrid.GridColor = System.Drawing.Color.Black;
            this.FieldCalibrationPosGrid.Location = new System.Drawing.Point(28, 17);
            this.FieldCalibrationPosGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FieldCalibrationPosGrid.Name = "FieldCalibrationPosGrid";
            this.FieldCalibrationPosGrid.ReadOnly = true;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FieldCalibrationPosGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.FieldCalibrationPosGrid.RowHeadersVisible = false;
            this.FieldCalibrationPosGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.FieldCalibrationPosGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FieldCalibrationPosGrid.RowTemplate.DefaultCellStyle.Format = "E2";
            this.FieldCalibrationPosGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.FieldCalibrationPosGrid.Size = new System.Drawing.Size(329, 221);
            this.FieldCalibrationPosGrid.TabIndex = 117;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(24, 271);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(302, 79);
            this.label19.TabIndex = 116;
            this.label19.Text = "FIELD TEST POSITIVE: Move H10 and Sypris probes to test magnet area and press \"Run" +
                " Test\".";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.HallProbeInitialize);
            this.groupBox1.Controls.Add(this.SyprisField);
            this.groupBox1.Controls.Add(this.kPInput);
            this.groupBox1.Controls.Add(this.label66);
            this.groupBox1.Controls.Add(this.kIInput);
            this.groupBox1.Controls.Add(this.H10Field);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.FieldOk);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.ZeroHallProbe);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.RequestedFieldStart);
            this.groupBox1.Controls.Add(this.M10Output);
            this.groupBox1.Controls.Add(this.RequestedFieldCancel);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.RequestedFieldLed);
            this.groupBox1.Controls.Add(this.RequestedField);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Location = new System.Drawing.Point(330, 89);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(384, 280);
            this.groupBox1.TabIndex = 126;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Magnet Field Control";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(337, 49);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(99, 16);
            this.label20.TabIndex = 128;
            this.label20.Text = "Probe HW Rev";
            // 
            // ProbeHWRev
            // 
            this.ProbeHWRev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProbeHWRev.Location = new System.Drawing.Point(443, 43);
            this.ProbeHWRev.Name = "ProbeHWRev";
            this.ProbeHWRev.Size = new System.Drawing.Size(133, 26);
            this.ProbeHWRev.TabIndex = 127;
            // 
            // FieldTabNeg
            // 
            this.FieldTabNeg.BackColor = System.Drawing.SystemColors.Control;
            this.FieldTabNeg.Controls.Add(this.label21);
            this.FieldTabNeg.Controls.Add(this.button1);
            this.FieldTabNeg.Controls.Add(this.FieldCalibrationNegGrid);
            this.FieldTabNeg.Location = new System.Drawing.Point(4, 25);
            this.FieldTabNeg.Name = "FieldTabNeg";
            this.FieldTabNeg.Padding = new System.Windows.Forms.Padding(3);
            this.FieldTabNeg.Size = new System.Drawing.Size(782, 378);
            this.FieldTabNeg.TabIndex = 6;
            this.FieldTabNeg.Text = "Field Neg";
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(27, 274);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(302, 79);
            this.label21.TabIndex = 123;
            this.label21.Text = "FIELD TEST NEGATIVE: Move H10 and Sypris probes to test magnet area and press \"Run" +
                " Test\".";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(28, 245);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(79, 23);
            this.button1.TabIndex = 122;
            this.button1.Text = "Run Test";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FieldCalibrationNegGrid
            // 
            this.FieldCalibrationNegGrid.AllowUserToAddRows = false;
            this.FieldCalibrationNegGrid.AllowUserToDeleteRows = false;
            this.FieldCalibrationNegGrid.AllowUserToResizeColumns = false;
            this.FieldCalibrationNegGrid.AllowUserToResizeRows = false;
            this.FieldCalibrationNegGrid.BackgroundColor = System.Drawing.Color.White;
            this.FieldCalibrationNegGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FieldCalibrationNegGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.FieldCalibrationNegGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FieldCalibrationNegGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.FieldCalibrationNegGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FieldCalibrationNegGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn15});
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.FieldCalibrationNegGrid.DefaultCellStyle = dataGridViewCellStyle24;
            this.FieldCalibrationNegGrid.Enabled = false;
            this.FieldCalibrationNegGrid.EnableHeadersVisualStyles = false;
            this.FieldCalibrationNegGrid.GridColor = System.Drawing.Color.Black;
            this.FieldCalibrationNegGrid.Location = new System.Drawing.Point(28, 17);
            this.FieldCalibrationNegGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FieldCalibrationNegGrid.Name = "FieldCalibrationNegGrid";
            this.FieldCalibrationNegGrid.ReadOnly = true;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FieldCalibrationNegGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this.FieldCalibrationNegGrid.RowHeadersVisible = false;
            this.FieldCalibrationNegGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.FieldCalibrationNegGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FieldCalibrationNegGrid.RowTemplate.DefaultCellStyle.Format = "E2";
            this.FieldCalibrationNegGrid.RowTemplate.DefaultCellStyle.NullValue = null;
            this.FieldCalibrationNegGrid.Size = new System.Drawing.Size(329, 221);
            this.FieldCalibrationNegGrid.TabIndex = 121;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewTextBoxColumn1.HeaderText = "Range";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 75;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn2.HeaderText = "Test Field(kG)";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 125;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle28;
            this.dataGridViewTextBoxColumn3.HeaderText = "H10 Field(kG)";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 125;
            // 
            // dataGridViewTextBoxColumn13
            // 
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle29;
            this.dataGridViewTextBoxColumn13.HeaderText = "Range";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Width = 75;
            // 
            // dataGridViewTextBoxColumn14
            // 
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn14.DefaultCellStyle = dataGridViewCellStyle30;
            this.dataGridViewTextBoxColumn14.HeaderText = "Test Field(kG)";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Width = 125;
            // 
            // dataGridViewTextBoxColumn15
            // 
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle31;
            this.dataGridViewTextBoxColumn15.HeaderText = "H10 Field(kG)";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn15.Width = 125;
            // 
            // VALBEZA_H10BoardTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VALBEZA_H10BoardTester";
            this.Size = new System.Drawing.Size(790, 444);
            this.VisibleChanged += new System.EventHandler(this.VALBEZA_H10BoardTester_VisibleChanged);
            this.TesterTabControl.ResumeLayout(false);
            this.SetupTabPage.ResumeLayout(false);
            this.SetupTabPage.PerformLayout();
            this.OffsetTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OffsetDataGrid)).EndInit();
            this.CalibrationTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GainDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequestedFieldLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldOk)).EndInit();
            this.NoiseTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NoiseDataGrid)).EndInit();
            this.FieldTabPos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FieldCalibrationPosGrid)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.FieldTabNeg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FieldCalibrationNegGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Construction/Destruction
        /// <summary>
        /// In tester mode, loads parameters and starts the servo thread for the life of the
        /// control; otherwise the control stays disabled.
        /// </summary>
        public VALBEZA_H10BoardTester()
		{
			// Builds the controls first, since UpdateParameters and Reset write to the text boxes
			// and grids.
			InitializeComponent();
			// The setup asks for the visual inspection and burn-in checks (ValidateSetup).
			HasIntelligence();
			// Outside tester mode no servo thread starts and nothing loads; the control is
			// disabled instead.
			if (PrivoVan.PSI.PSIApp.TesterMode)
			{
				// Allocates the 2x2 [range, channel] arrays before any test runs. The gain test
				// fills these in place without reallocating them.
				_calibration.gainInput = new float[2, 2];
				_calibration.zeroInput = new float[2, 2];
				UpdateParameters();
				// With h10 still null, Reset clears the result state and selects the Setup tab,
				// but InitializeSetup returns early.
				Reset();
				// Must be set before the thread starts, or the servo loop would exit on its first
				// check.
				_servo = true;
				// A new Thread is a foreground thread by default, so it keeps the process alive
				// until _servo is cleared.
				new Thread(new ThreadStart(ServoToField)).Start();
			}
			else Enabled = false;
		}
		#endregion 

		#region Methods
		/// <summary>
		/// Fills the Setup tab from the board's identity and clears all five result grids and their
		/// pass flags.
		/// </summary>
		private void InitializeSetup()
		{
			// Does nothing until a board with a serial number is known, so calls from the
			// constructor and from Reset before SetH10 are harmless.
			if ((h10 == null) || (h10.SystemConfiguration.serialNumber == null)) return;
			// Called from worker threads too. The work is queued to the UI thread without waiting,
			// and this call returns.
			if (InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(InitializeSetup));
				return;
			}
			// The serial number comes from the board, so the operator cannot edit it.
			SerialNumberInput.ReadOnly = true;
			TesterInput.Text = "";
			DeviceTypeInput.Text = "H10";
			// The board returns the serial as a byte array, which is decoded as ASCII text.
			SerialNumberInput.Text = System.Text.Encoding.ASCII.GetString(h10.SystemConfiguration.serialNumber);
			DateInput.Text = System.DateTime.Now.ToShortDateString();
			TimeInput.Text = System.DateTime.Now.ToShortTimeString();
			InitializeOffsetCalibration();
			InitializeGainCalibration();
			InitializeFieldPosTest();
			InitializeFieldNegTest();
			InitializeNoiseTest();
		}

		/// <summary>
		/// h10 is assigned first, so the setup is filled in from this board.
		/// </summary>
		public void SetH10(VALBEZA_H10Board h10)
		{
			// The field must be set before the calls below, because InitializeSetup reads the
			// board's configuration.
			this.h10 = h10;
			if (PrivoVan.PSI.PSIApp.TesterMode)
			{
				Enabled = true;
				InitializeSetup();
				InitializeTabs();
			}
			else Enabled = false;
			// The handlers are hooked in both modes, so response and IO events reach this control
			// even when it is disabled.
			HookH10Events();
		}

		public void SetM10(VALBEZA_M10Board M10)
		{
			m10 = M10;
			// M10 command responses feed the same ResponseIn and ResponseError pair as H10
			// responses.
			HookM10Events();
			// The servo drives the magnet only once the M10's outputs are known (ServoToField).
			m10.GetOutput(PrivoVan.PSI.PSIMessageConcurrency.BackgroundMessage, PrivoVan.PSI.Loops.PSIMessagePriority.MEDIUM);
		}

		/// <summary>
		/// Routes the three H10 command responses to one handler, so a waiting helper only learns
		/// that some response arrived and with which error.
		/// </summary>
		private void HookH10Events()
		{
			if (h10 != null)
			{
				h10.SetRangeIn += new PrivoVan.PSI.PSIElement.CommandReceived(h10_ResponseIn);
				h10.CalibrateIn += new PrivoVan.PSI.PSIElement.CommandReceived(h10_ResponseIn);
				h10.InitiateIn += new PrivoVan.PSI.PSIElement.CommandReceived(h10_ResponseIn);
				// IO packets use a separate handler that keeps the latest packet and serves the
				// sample handshake.
				h10.DeviceIOIn += new VALBEZA_H10Board.DeviceIOInDelegate(h10_DeviceIOIn);
				_eventsHooked = true;
			}
		}

		/// <summary>
		/// Also clears _servo, which ends the ServoToField loop.
		/// </summary>
		private void UnhookH10Events()
		{
			if (_eventsHooked)
			{
				// Removing a new delegate instance works because delegate equality compares the
				// target and the method.
				h10.SetRangeIn -= new PrivoVan.PSI.PSIElement.CommandReceived(h10_ResponseIn);
				h10.CalibrateIn -= new PrivoVan.PSI.PSIElement.CommandReceived(h10_ResponseIn);
				h10.InitiateIn -= new PrivoVan.PSI.PSIElement.CommandReceived(h10_ResponseIn);
				h10.DeviceIOIn -= new VALBEZA_H10Board.DeviceIOInDelegate(h10_DeviceIOIn);
				_servo = _eventsHooked = false;
			}
		}

		private void HookM10Events()
		{
			// Every M10 command response, like the H10 responses, goes into the same pair of
			// fields.
			m10.SetDigitalIn += new PrivoVan.PSI.PSIElement.CommandReceived(m10_ResponseIn);
			m10.SetAnalogIn += new PrivoVan.PSI.PSIElement.CommandReceived(m10_ResponseIn);
			m10.SetRangeIn += new PrivoVan.PSI.PSIElement.CommandReceived(m10_ResponseIn);
			m10.CalibrateIn += new PrivoVan.PSI.PSIElement.CommandReceived(m10_ResponseIn);
			m10.InitiateIn += new PrivoVan.PSI.PSIElement.CommandReceived(m10_ResponseIn);
			m10.DeviceIOIn += new VALBEZA_M10Board.DeviceIOInDelegate(m10_DeviceIOIn);
		}

		/// <summary>
		/// Cancel stays enabled and visible even while the other buttons are disabled, so a running
		/// test can always be stopped.
		/// </summary>
		protected override void EnableControlButtons(bool enable)
		{
			base.EnableControlButtons(enable);
			// Runs on the UI thread, because test threads call this method.
			InvokeSafe(new MethodInvoker(()=>
				{
					CancelButton.Enabled = true;
					CancelButton.Visible = true;
				}));
		}

		private void InitializeTabs()
		{
			// Six entries: Setup plus the five test tabs in tab order, all reset to the neutral
			// colour.
			TabColors = new Color[]{SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control};
					TesterTabControl.Refresh();
		}

		protected override bool Reset()
		{
			// Clears the overall pass until the tests run again.
			TestPassed = false;
			InitializeSetup();
			InitializeTabs();
			// Rereads the ini so a changed parameter file takes effect on reset.
			UpdateParameters();
			// Returns the operator to the Setup tab.
			TesterTabControl.SelectedIndex = 0;
			return true;
		}

		/// <summary>
		/// Writes the grid images and a filled-in HTML template into the report folder. The image
		/// folder and the report name share a suffix from GetReportSuffix so repeat reports do not
		/// overwrite each other. Any exception ends up as a single error box.
		/// </summary>
		protected override bool SaveReport()
		{
			// Refuses to write a report while limits are unloaded, since the pass results would
			// not rest on real limits.
			if (!_parametersLoaded)
			{
				MessageBox.Show("Parameter File Not Loaded!", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			// A null folder means the folder could not be obtained, and nothing is written.
			string reportFolder = GetReportDirectory(reportFileFolder);
			if (reportFolder == null) return false;
			try
			{
				// The base name joins the H10 prefix, the serial, and the date text with its
				// spaces and slashes removed.
				string reportName = "H10_" + SerialNumberInput.Text + "_" + DateInput.Text.Replace(" ", "").Replace("/", "");
				ReportSave.FileName = reportName+".html";
				string imageFolder = reportFolder + @"\" + reportName + "_images";
				// The suffix is chosen against the image folder name, so the folder and the HTML
				// file share it; a null suffix aborts.
				string suffix = GetReportSuffix(imageFolder);
				if (suffix == null) return false;
				reportName += suffix + ".html";
				// Relative image folder name used inside the HTML, such as "H10_123_images_2" from
				// "H10_123_2.html".
				string pictureFolder = reportName.Replace(suffix + ".html", "_images" + suffix);
				imageFolder += suffix;
				// The grid images and the logo go into this suffixed folder, which the HTML refers
				// to by the relative pictureFolder name.
				Directory.CreateDirectory(imageFolder);
                FormPrint.Save(OffsetDataGrid, ImageFormat.Gif, imageFolder + @"\OffsetDataGrid.gif");
                FormPrint.Save(GainDataGrid, ImageFormat.Gif, imageFolder + @"\GainDataGrid.gif");
                FormPrint.Save(FieldCalibrationPosGrid, ImageFormat.Gif, imageFolder + @"\FieldCalibrationPosGrid.gif");
                FormPrint.Save(FieldCalibrationNegGrid, ImageFormat.Gif, imageFolder + @"\FieldCalibrationNegGrid.gif");
                FormPrint.Save(NoiseDataGrid, ImageFormat.Gif, imageFolder + @"\NoiseDataGrid.gif");
				// File.Copy without overwrite throws if the target exists; the freshly suffixed
				// folder keeps this from happening on repeat reports.
				System.IO.File.Copy(Application.StartupPath + @"\ReportTemplates\ptclogo.gif", imageFolder + @"\ptclogo.gif");
				// The template path is fixed beside the executable, and a missing template ends in
				// the catch below.
				StreamReader srf = new StreamReader(Application.StartupPath + @"\ReportTemplates\H10ReportTemplate.html");
				string reportString = srf.ReadToEnd();
				srf.Close();
				// Points the logo and the template's own image folder name at the report's image
				// folder.
				reportString = reportString.Replace("ptclogo.gif", pictureFolder + @"/ptclogo.gif");
                reportString = reportString.Replace("<title>H10 Test Report</title>", "<title>H10 Test Report - serial number: " + SerialNumberInput.Text + "</title>");
				reportString = reportString.Replace("H10ReportTemplate_files", pictureFolder);
				// Swaps the template's image placeholders for the five saved grid images, in tab
				// order.
				reportString = reportString.Replace(@"image002.gif", @"OffsetDataGrid.gif");
				reportString = reportString.Replace(@"image003.gif", @"GainDataGrid.gif");
				reportString = reportString.Replace(@"image004.gif", @"FieldCalibrationPosGrid.gif");
				reportString = reportString.Replace(@"image005.gif", @"FieldCalibrationNegGrid.gif");
				reportString = reportString.Replace(@"image006.gif", @"NoiseDataGrid.gif");
				string procFilePath = ProcedureFilePath;
				// Keeps only the file name after the last backslash. With no backslash,
				// LastIndexOf gives -1 and the whole string is kept.
				procFilePath = procFilePath.Substring(1 + procFilePath.LastIndexOf('\\'));
				reportString = reportString.Replace("PUT_DATE", DateInput.Text + " " + TimeInput.Text);
				reportString = reportString.Replace("PUT_TEST_PROCEDURE", procFilePath);
				reportString = reportString.Replace("PUT_DIAGNOSTIC_VERSION", PrivoVan.PSI.PSIApp.DiagnosticVersion);
				reportString = reportString.Replace("PUT_TEST_ENGINEER", TesterInput.Text);
				reportString = reportString.Replace("PUT_SERIAL", SerialNumberInput.Text);
				reportString = reportString.Replace("PUT_HARDWARE_REVISION", h10.HardwareVersion);
				reportString = reportString.Replace("PUT_FPGA_VERSION", h10.FPGAVersion);
				reportString = reportString.Replace("PUT_DEVICE_VERSION", h10.DeviceVersion);
				reportString = reportString.Replace("PUT_PROBE_SERIAL", ProbeSerialNumber.Text);
				reportString = reportString.Replace("PUT_PROBE_HARDWARE_REVISION", ProbeHWRev.Text);
				// Uses the TestPassed value last set by EvaluateTestResults.
				reportString = reportString.Replace("PUT_TEST_RESULT", ReportResult(TestPassed));
				reportString = reportString.Replace("PUT_VISUAL_INSPECTION_RESULT", TestVisualInspection.Checked ? "PASSED" : "FAILED");
				reportString = reportString.Replace("PUT_24HR_BURN_RESULT", Test24HourBurnIn.Checked ? "PASSED" : "FAILED");
				string path = reportFolder + "\\" + reportName;
				// Records where the report was written.
				_reportPath = path;
				StreamWriter sw = new StreamWriter(path);
				sw.Write(reportString);
				sw.Close();
				MessageBox.Show(this, path + " written successfully.", "Success");
				return true;
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Could not save report.", "Error");
				return false;
			}
		}

		/// <summary>
		/// Reloads limits and servo gains from the H10 section of the parameters ini. A missing or
		/// non-numeric value leaves _parametersLoaded unchanged and keeps the earlier values, so
		/// reports stay blocked until a full load succeeds.
		/// </summary>
		private void UpdateParameters()
		{
			try
			{
				// All values come from the H10 section of the shared test parameters file.
				IniFile ini = new IniFile(PSIApp.TestParametersIniFile);
				ProcedureFilePath = ini.IniReadValue("H10","procedureFilePath");
				reportFileFolder = ini.IniReadValue("H10","reportFileFolder");
				adcOffsetTolerance = Convert.ToDouble(ini.IniReadValue("H10", "adcOffsetTolerance"));
				kP = Convert.ToDouble(ini.IniReadValue("H10", "kP"));
				kI = Convert.ToDouble(ini.IniReadValue("H10", "kI"));
				m10Max = Convert.ToDouble(ini.IniReadValue("H10", "m10Max"));
				m10Min = Convert.ToDouble(ini.IniReadValue("H10", "m10Min"));
				fieldTolerance = Convert.ToDouble(ini.IniReadValue("H10", "fieldTolerance"));
				calibrationToleranceKGauss = Convert.ToDouble(ini.IniReadValue("H10", "calibrationToleranceKGauss"));
				calibrationTolerancePercent = Convert.ToDouble(ini.IniReadValue("H10", "calibrationTolerancePercent"));
				dBdTNoisePPTolerance = Convert.ToDouble(ini.IniReadValue("H10", "dBdTNoisePPTolerance"));
				fieldNoisePPTolerance = Convert.ToDouble(ini.IniReadValue("H10", "fieldNoisePPTolerance"));
				dBdTNoiseRmsTolerance = Convert.ToDouble(ini.IniReadValue("H10", "dBdTNoiseRmsTolerance"));
				fieldNoiseRmsTolerance = Convert.ToDouble(ini.IniReadValue("H10", "fieldNoiseRmsTolerance"));
				// Reached only when every value above converted.
				_parametersLoaded = true;
			}
			catch (Exception) { }
			// Shows the gains in use whether or not the load succeeded, and marshals to the UI
			// thread because test threads call this.
			InvokeSafe(new MethodInvoker(()=>
			{
				kPInput.Text = kP.ToString();
				kIInput.Text = kI.ToString();
			}));
		}

		#region Sypris
		/// <summary>
		/// Returns one meter reading in kG. ServoToField calls this about every 100 ms, and
		/// HallProbeInitialize calls it once.
		/// </summary>
		private double GetSyprisReading()
		{
			// No open meter means no reading; the servo treats the NaN as a stop condition.
			if (_usbID <= 0) return double.NaN;
			// A nonzero return marks a failed read, and _meterReading is then not used.
			int ret = lib5100.MeterComm.fwbGetReading(_usbID, ref _meterReading);
			if (ret != 0) return double.NaN;
			// The meter value is scaled by 0.001 into the kG units used throughout. NaN signals no
			// meter or a failed read.
			return _meterReading.value * 0.001;
		}
		#endregion

		#region M10/H10 Methods
		/// <summary>
		/// Each command helper clears ResponseIn and ResponseError, sends, then polls until the
		/// shared response handler sets them or the timeout passes. H10 and M10 responses share
		/// these fields, so only one command may be outstanding at a time.
		/// </summary>
		private bool InitiateH10()
		{
			ResponseIn = false;
			ResponseError = VALBEZABoard.ErrorCodes.None;
			h10.Initiate(PrivoVan.PSI.Loops.PSIMessagePriority.Immediate);
			long responseStart = HighResClock.TicksToMs(HighResClock.NowTicks);
			// Polls every 10 ms for up to ten times VALBEZALoop.MasterTimeout on the millisecond
			// clock.
			while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - responseStart) < PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)
				Thread.Sleep(10);
			// A response that arrives after the timeout still counts as failure for this call.
			return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None));
		}

		/// <summary>
		/// Same send-and-poll pattern as InitiateH10, sent to the M10.
		/// </summary>
		private bool InitiateM10()
		{
			ResponseIn = false;
			ResponseError = VALBEZABoard.ErrorCodes.None;
			m10.Initiate(PrivoVan.PSI.Loops.PSIMessagePriority.Immediate);
			long responseStart = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - responseStart) < PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)
				Thread.Sleep(10);
			return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None));
		}

		/// <summary>
		/// Averages count consecutive H10 IO packets into _h10Value, one packet per handshake with
		/// h10_DeviceIOIn. Returns false if any single packet fails to arrive within the timeout,
		/// leaving _h10Value partly summed. count must be positive.
		/// </summary>
		private bool CollectH10IOSample(int count)
		{
			// Zeroes the sums so a failed earlier call does not leak into this average.
			_h10Value[0] = _h10Value[1] = 0.0f;
			for (int i = 0; i < count; i++)
			{
				// The flag is cleared before arming. If the order were reversed, a packet arriving
				// between the two steps would be marked collected and then cleared, and the wait
				// would time out.
				h10IOCollected = false;
				Collecth10IO = true;
				long responseStart = HighResClock.TicksToMs(HighResClock.NowTicks);
				while (!h10IOCollected && (HighResClock.TicksToMs(HighResClock.NowTicks) - responseStart) < PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)
					Thread.Sleep(10);
				if (!h10IOCollected) return false;
				// Reads the packet that h10_DeviceIOIn stored just before raising the flag.
				_h10Value[0] += h10IOState.data[0];
				_h10Value[1] += h10IOState.data[1];
			}
			// Turns the sums into means. For example, 60 packets summing to 0.6 on channel 1 give
			// 0.01.
			_h10Value[0] /= count;
			_h10Value[1] /= count;
			return true;
		}

		private bool SetH10Calibration(VALBEZA_H10Board.DeviceCalibration calibration)
		{
			ResponseIn = false;
			ResponseError = VALBEZABoard.ErrorCodes.None;
			h10.Calibrate(calibration, PrivoVan.PSI.PSIMessageConcurrency.Command, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
			long responseStart = HighResClock.TicksToMs(HighResClock.NowTicks);
			// Uses a fixed 4000 ms timeout rather than the MasterTimeout multiple.
			while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - responseStart) < 4000)
				Thread.Sleep(10);
			return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None));
		}

        /// <summary>
        /// Sets the servo target and blocks until the servo loop reports the field settled, the
        /// test is cancelled, or timeout ms pass. The 1 s sleep first lets the servo loop clear any
        /// stale _fieldOk before polling starts.
        /// </summary>
        private bool SetMagnetField(double field, long timeout)
        {
			// Invoke waits for the UI thread, so the target box shows the value before the servo
			// picks up the new target.
			this.Invoke(new MethodInvoker(delegate { RequestedField.Text = field.ToString(); }));
			// The servo reads this on its next cycle, while _runServo stays set by the caller.
			_servoField = field;
            _fieldOk = false;
			Thread.Sleep(1000);
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            // Cancellation ends the wait early with false, and the callers report that as
            // CannotAchieveMagnetField.
            while (!_Cancel && (HighResClock.TicksToMs(HighResClock.NowTicks) - start) < timeout)
            {
                Thread.Sleep(10);
                if (_fieldOk)
                {
                    return true;
                }
            }
            return false;
        }

		private bool SetM10Analog(byte channel, float value)
		{
			ResponseIn = false;
			ResponseError = VALBEZABoard.ErrorCodes.None;
			// Sent as a query at Immediate priority; the response arrives through m10_ResponseIn.
			m10.SetAnalog(channel, value, PrivoVan.PSI.PSIMessageConcurrency.Query, PrivoVan.PSI.Loops.PSIMessagePriority.Immediate);
			long responseStart = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - responseStart) < PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)
				Thread.Sleep(10);
			return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None));
		}

		private bool SetM10Digital(byte channel, bool value)
		{
			ResponseIn = false;
			ResponseError = VALBEZABoard.ErrorCodes.None;
			// Drives the polarity relay for SetMagnetPolarity through the same send-and-poll
			// pattern.
			m10.SetDigital(channel, value, PrivoVan.PSI.PSIMessageConcurrency.Query, PrivoVan.PSI.Loops.PSIMessagePriority.Immediate);
			long responseStart = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - responseStart) < PrivoVan.PSI.Loops.VALBEZALoop.MasterTimeout * 10)
				Thread.Sleep(10);
			return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None));
		}

		private bool SetH10Range(byte channel, byte range)
		{
			ResponseIn = false;
			ResponseError = VALBEZABoard.ErrorCodes.None;
			// Sent as a command at Normal priority with a fixed 4000 ms wait, like
			// SetH10Calibration.
			h10.SetRange(channel, range, PrivoVan.PSI.PSIMessageConcurrency.Command, PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
			long responseStart = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - responseStart) < 4000)
				Thread.Sleep(10);
			return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.None));
		}

		#endregion

		/// <summary>
		/// Stops the servo and waits for its current cycle to finish before zeroing the drive and
		/// switching the polarity relay, so the polarity is never changed under load.
		/// </summary>
		private bool SetMagnetPolarity(bool negative)
		{
			_runServo = false;
			// About one servo cycle, so a cycle already past its _runServo check can finish its
			// write.
			Thread.Sleep(100);
			// If zeroing fails, the relay is left untouched and the caller reports a comms error.
			if (!SetM10Analog(0, 0)) return false;
			if (!SetM10Digital(0, negative)) return false;
			return true;
		}

		/// <summary>
		/// Always run after a test, whatever its outcome: stops the servo, zeroes the target and
		/// the M10 drive, and shows the zero target.
		/// </summary>
		private void EndTest()
		{
			_runServo = false;
            _servoField = 0;
			Thread.Sleep(100);
			// The result is ignored, since the test outcome is already decided.
			SetM10Analog(0, 0);
            InvokeSafe(new MethodInvoker(delegate { RequestedField.Text = _servoField.ToString(); }));
		}
		#region NationalInstruments

		private void InitializeOffsetCalibration()
		{
			// The pass flag resets right away, even when the grid clearing is queued to the UI
			// thread.
			offsetCalibrationTestPassed = TestErrors.TestFail;
			if (InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(InitializeOffsetCalibration));
				return;
			}
			OffsetDataGrid.Rows.Clear();
			// Four rows: dB/dT and field, each at the 1x and 10x ranges.
			for (int i = 0; i < 4; i++)
			{
				OffsetDataGrid.Rows.Add(new string[] { "", "", "" });
			}
			OffsetDataGrid.ClearSelection();
		}

		private void InitializeGainCalibration()
		{
			gainCalibrationTestPassed = TestErrors.TestFail;
			if (InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(InitializeGainCalibration));
				return;
			}
			GainDataGrid.Rows.Clear();
			for (int i = 0; i < 4; i++)
			{
				GainDataGrid.Rows.Add(new string[] { "", "", "" });
			}
			GainDataGrid.ClearSelection();
		}

		private void InitializeFieldPosTest()
		{
			fieldTestPosPassed = TestErrors.TestFail;
			if (InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(InitializeFieldPosTest));
				return;
			}
			FieldCalibrationPosGrid.Rows.Clear();
			// Nine rows: five 1x targets plus four 10x targets.
			for (int i = 0; i < 9; i++)
			{
				FieldCalibrationPosGrid.Rows.Add(new string[] { "", "", "" });
			}
		}

		private void InitializeFieldNegTest()
		{
			fieldTestNegPassed = TestErrors.TestFail;
			if (InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(InitializeFieldNegTest));
				return;
			}
			FieldCalibrationNegGrid.Rows.Clear();
			// Same nine-row layout as the positive field grid.
			for (int i = 0; i < 9; i++)
			{
				FieldCalibrationNegGrid.Rows.Add(new string[] { "", "", "" });
			}
		}

		private void InitializeNoiseTest()
		{
			noiseTestPassed = TestErrors.TestFail;
			if (InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(InitializeNoiseTest));
				return;
			}
			NoiseDataGrid.Rows.Clear();
			// Four rows of four cells: channel, range, RMS and peak-to-peak.
			for (int i = 0; i < 4; i++)
			{
				NoiseDataGrid.Rows.Add(new string[] { "", "", "" , ""});
			}
			NoiseDataGrid.ClearSelection();
		}
		#endregion

		/// <summary>
		/// Tab colours: yellow while running, lime on pass, red on fail. Any error other than a
		/// plain failure also shows a message and sets _Cancel.
		/// </summary>
		private void ProcessTest(int test)
		{
			TabColors[test] = Color.Yellow;
			// Shows the tab being tested.
			ChangeTab(test);
			// Blocks this worker thread until the test returns; RunTest also stores the result in
			// the test's pass flag.
			TestErrors errorCode = RunTest(test);
            // Runs before the colour is set so TestPassed reflects this test's result together
            // with the earlier ones.
            EvaluateTestResults();
			switch (errorCode)
			{
				case TestErrors.None:
					TabColors[test] = Color.Lime;
					break;
				case TestErrors.TestFail:
					TabColors[test] = Color.Red;
					break;
				default:
					// Posts a message box for the error without waiting for it.
					HandleTestErrors(errorCode);
					TabColors[test] = Color.Red;
					// Asks long-running steps to stop. RunIndividualTestThread clears the flag at
					// the start of the next test.
					_Cancel = true;
					break;
			}
            // The magnet is zeroed after every outcome, including errors and cancellation.
            EndTest();
			ChangeTab(test);
		}

		private void RunIndividualTest(int index)
		{
			// Both boards must be set, since every test sends commands or drives the magnet.
			if ((h10 != null) && (m10 != null))
			{
				if (!testRunning)
				{
					individualTestIndex = index;
					// The test runs off the UI thread, so the UI stays responsive and the worker
					// can Invoke grid updates.
					new Thread(RunIndividualTestThread).Start();
				}
				else MessageBox.Show(this, "Test in progress.", "Error");
			}
			else MessageBox.Show(this, "H10 or M10 object not initialized.", "Error");
		}

		/// <summary>
		/// Runs on a worker thread; testRunning blocks a second test from starting until this one
		/// ends.
		/// </summary>
		private void RunIndividualTestThread()
		{
			testRunning = true;
			// Disables the control buttons but keeps Cancel usable through the override above.
			EnableControlButtons(false);
			// Clears any cancel left from an earlier test before this one starts.
			_Cancel = false;
			// Reloads the limits and gains so edits to the ini apply to this run.
			UpdateParameters();
			ProcessTest(individualTestIndex);
			EnableControlButtons(true);
			testRunning = false;
		}

        /// <summary>
        /// Indices 1 to 5 match tab positions after Setup (tab 0); any other index is a failure.
        /// </summary>
        private TestErrors RunTest(int index)
        {
            TestErrors result;
			switch (index)
			{
				case 1:
                    // The result is stored in the test's flag as well as returned, so
                    // EvaluateTestResults sees it.
                    offsetCalibrationTestPassed = result = RunOffsetCalibrationTest();
					return result;
				case 2:
					gainCalibrationTestPassed = result = RunGainCalibrationTest();
					return result;
				case 3:
                    fieldTestPosPassed = result = RunFieldTestPositive();
					return result;
				case 4:
                    fieldTestNegPassed = result = RunFieldTestNegative();
					return result;
				case 5:
                    noiseTestPassed = result = RunNoiseTest();
					return result;
				default:
					return TestErrors.TestFail;
			}
        }

		private TestErrors RunOffsetCalibrationTest()
		{
			bool success = true;
			// Clears the grid and sets the pass flag to TestFail before anything can fail.
			InitializeOffsetCalibration();
			if (_usbID <= 0)
			{
				// Opens the meter on first use. If the open throws, the operator is told and the
				// test ends with SyprisError.
				try { _usbID = lib5100.MeterComm.openUSB5100(); }
				catch { MessageBox.Show("Cyprus not properly installed"); return TestErrors.SyprisError; }
			}
			// A non-positive handle means no meter is available.
			if (_usbID <= 0) return TestErrors.SyprisError;
			// Resets the board to unity gain and zero offset before sampling, so the collected
			// values are raw offsets rather than values already corrected by an earlier
			// calibration.
			_calibration.gainInput = new float[2, 2];
			_calibration.zeroInput = new float[2, 2];
			_calibration.gainInput[0, 0] = 1f;
			_calibration.gainInput[0, 1] = 1f;
			_calibration.gainInput[1, 0] = 1f;
			_calibration.gainInput[1, 1] = 1f;
			_calibration.zeroInput[0, 0] = 0.0f;
			_calibration.zeroInput[0, 1] = 0.0f;
			_calibration.zeroInput[1, 0] = 0.0f;
			_calibration.zeroInput[1, 1] = 0.0f;
			if (!SetH10Calibration(_calibration)) return TestErrors.CommsError; // set zeros before collecting reading
			// Each range fills two rows: range 0 uses rows 0 and 1, and range 1 uses rows 2 and 3.
			for (int range = 0, row = 0; range < 2; range++, row += 2)
			{
				// Both channels go to the same range before sampling.
				if (!SetH10Range(0, (byte)range) || !SetH10Range(1, (byte)range)) return TestErrors.CommsError;
				if (!InitiateH10()) return TestErrors.CommsError;
				// Takes the mean of 60 packets for each channel.
				if (!CollectH10IOSample(60)) return TestErrors.CommsError;
				// The averaged no-field reading becomes the zero for this range; it is written to
				// the board only after both ranges are collected.
				_calibration.zeroInput[range, 0] = _h10Value[0];
				_calibration.zeroInput[range, 1] = _h10Value[1];
				// A strict less-than test on the absolute mean. For example, with a tolerance of
				// 0.01, an offset of -0.012 fails and 0.008 passes.
				bool v1 = System.Math.Abs(_h10Value[0]) < adcOffsetTolerance;
				bool v2 = System.Math.Abs(_h10Value[1]) < adcOffsetTolerance;
				if (!v1 || !v2) success = false;

				// Invoke waits, so the closure reads this range's values and row before the next
				// range overwrites them.
				Invoke(new MethodInvoker(delegate
				{
					OffsetDataGrid.Rows[row].Cells[0].Value = "dB/dT";
					OffsetDataGrid.Rows[row].Cells[1].Value = (range == 0) ? "1x" : "10x";
					OffsetDataGrid.Rows[row].Cells[2].Value = string.Format("{0:F4}", _h10Value[0]);
					OffsetDataGrid.Rows[row].Cells[2].Style.BackColor = v1 ? Color.Lime : Color.Red;

					OffsetDataGrid.Rows[row + 1].Cells[0].Value = "Field";
					OffsetDataGrid.Rows[row + 1].Cells[1].Value = (range == 0) ? "1x" : "10x";
					OffsetDataGrid.Rows[row + 1].Cells[2].Value = string.Format("{0:F4}", _h10Value[1]);
					OffsetDataGrid.Rows[row + 1].Cells[2].Style.BackColor = v2 ? Color.Lime : Color.Red;
				}));
			}
			if (!SetH10Calibration(_calibration)) return TestErrors.CommsError; // store calibration zeros and set default gain
			if (success) return TestErrors.None;
			return TestErrors.TestFail;
		}

		private TestErrors RunGainCalibrationTest()
		{
			// One target per range: 2.5 at 1x and 0.25 at 10x, indexed by range.
			double[] target = new double[] {2.5, 0.25 };
			bool success = true;
			InitializeGainCalibration();
			// Selects positive polarity and zeroes the drive before servoing.
			if (!SetMagnetPolarity(false)) return TestErrors.CommsError;
			for (byte range = 0, row = 0; range < 2; range++, row += 2)
			{
				// Checked once per range, so a cancel takes effect between ranges.
				if (_Cancel) return TestErrors.Cancelled;
				// Only the field channel's range is set, because only its gain is measured.
				if (!SetH10Range(1, range)) return TestErrors.CommsError;
				if (!InitiateH10()) return TestErrors.CommsError;
				// The servo runs only while the field settles and is stopped before sampling, so
				// no new drive values are sent during the 240-packet average.
				_runServo = true;
				if (!SetMagnetField(target[range], 30000)) return TestErrors.CannotAchieveMagnetField;
				_runServo = false;
				if (!CollectH10IOSample(240)) return TestErrors.CommsError;
				// Field-channel gain correction: target over measured. Example: target 2.5,
				// averaged reading 2.4 gives 1.0417, which scales the board's existing gain. A
				// zero reading yields gain 0 instead of dividing by zero.
				double gain = (_h10Value[1] != 0) ? target[range] / _h10Value[1] : 0.0;
				// Starts from the zeros and gains currently on the board so that only this range's
				// field gain changes; dB/dT gains are forced to the fixed constants.
				_calibration.zeroInput[0, 0] = h10.calibration.zeroInput[0, 0];
				_calibration.zeroInput[0, 1] = h10.calibration.zeroInput[0, 1];
				_calibration.zeroInput[1, 0] = h10.calibration.zeroInput[1, 0];
				_calibration.zeroInput[1, 1] = h10.calibration.zeroInput[1, 1];
				_calibration.gainInput[0, 0] = dBdTGainLow;
				_calibration.gainInput[0, 1] = h10.calibration.gainInput[0, 1];
				_calibration.gainInput[1, 0] = dBdTGainHigh;
				_calibration.gainInput[1, 1] = h10.calibration.gainInput[1, 1];
				// Only the field gain for this range changes, as correction times the current
				// board gain. For example, a correction of 1.0417 on a board gain of 1.1 gives
				// 1.1458.
				_calibration.gainInput[range, 1] = (float)gain * h10.calibration.gainInput[range, 1];
				if (!SetH10Calibration(_calibration)) return TestErrors.CommsError;
				Invoke(new MethodInvoker(delegate
				{
					GainDataGrid.Rows[row].Cells[0].Value = "dB/dT";
					GainDataGrid.Rows[row].Cells[1].Value = (range == 0) ? "1x" : "10x";
					// Shows the fixed dB/dT constant, always marked green because it is written
					// rather than measured.
					GainDataGrid.Rows[row].Cells[2].Value = string.Format("{0:F4}", _calibration.gainInput[range, 0]);
					GainDataGrid.Rows[row].Cells[2].Style.BackColor = Color.Lime;				
	
					GainDataGrid.Rows[row + 1].Cells[0].Value = "Field";
					GainDataGrid.Rows[row + 1].Cells[1].Value = (range == 0) ? "1x" : "10x";
					GainDataGrid.Rows[row + 1].Cells[2].Value = string.Format("{0:F4}", _calibration.gainInput[range, 1]);
					GainDataGrid.Rows[row + 1].Cells[2].Style.BackColor = Color.Lime;
					
				}));
			}
			if (success) return TestErrors.None;
			return TestErrors.TestFail;
		}

		private TestErrors RunFieldTestPositive()
		{
			// Targets in kG for the 1x range; the 10x pass reuses the last four divided by ten.
			double[] target = new double[] { 2.55, 2, 1.5, 1, 0.5};
			bool success = true;
			InitializeFieldPosTest();
			// Selects positive polarity and zeroes the drive first.
			if (!SetMagnetPolarity(false)) return TestErrors.CommsError;
			// row is declared beside range and not reset between ranges, so the 10x results follow
			// the 1x results.
			for (byte range = 0, row = 0; range < 2; range++)
			{
				int count = target.Length;
				if (!SetH10Range(1, range)) return TestErrors.CommsError;
				if (!InitiateH10()) return TestErrors.CommsError;
				// Starts at index 1 on the 10x range, so the first target is skipped there.
				for (int i = (range == 1) ? 1 : 0; i < count; i++)
				{
					// On the 10x range each target is divided by ten, and the first target is
					// skipped there. Example: 10x targets become 0.2, 0.15, 0.1, 0.05.
					double localTarget = (range == 0) ? target[i] : (target[i] / 10.0);
					_runServo = true;
					// Each point gets up to 30 s to settle; a cancel or timeout ends the whole
					// test.
					if (!SetMagnetField(localTarget, 30000)) return TestErrors.CannotAchieveMagnetField;
					_runServo = false;
					// Averages 120 packets once the field has settled and the servo has stopped.
					if (!CollectH10IOSample(120)) return TestErrors.CommsError;
					Invoke(new MethodInvoker(delegate
					{
						// Holds the absolute error in kG, not a percentage.
						double pctError = System.Math.Abs(localTarget - _h10Value[1]);
						// Passes if the absolute error is within either the percentage tolerance
						// of the target or the fixed kG tolerance, whichever is looser. Example:
						// target 2.0, percent 0.01, kG 0.005 gives a 0.02 allowance.
						bool passV2 = (pctError <= System.Math.Abs(calibrationTolerancePercent * localTarget)) || (pctError <= calibrationToleranceKGauss);
						// The closure runs on the UI thread, but Invoke returns only after it, so
						// the test thread sees the updated success flag.
						if (!passV2) success = false;
						FieldCalibrationPosGrid.Rows[row].Cells[0].Value = (range == 0) ? "1x" : "10x";
						FieldCalibrationPosGrid.Rows[row].Cells[1].Value = string.Format("{0:F4}", localTarget);
						FieldCalibrationPosGrid.Rows[row].Cells[2].Value = string.Format("{0:F4}", _h10Value[1]);
						FieldCalibrationPosGrid.Rows[row].Cells[2].Style.BackColor = passV2 ? Color.Lime : Color.Red;
					}));
					// Row advances across both ranges: 5 rows for 1x plus 4 for 10x fill the 9
					// rows made by InitializeFieldPosTest.
					row++;
				}
			}
			if (success) return TestErrors.None;
			return TestErrors.TestFail;
		}

		private TestErrors RunFieldTestNegative()
		{
			// Negative targets in kG, mirroring the positive test with -2.5 as the first point.
			double[] target = new double[] { -2.5, -2, -1.5, -1, -0.5 };
			bool success = true;
			InitializeFieldNegTest();
			// Switches the relay to negative polarity with the drive zeroed.
			if (!SetMagnetPolarity(true)) return TestErrors.CommsError;
			for (byte range = 0, row = 0; range < 2; range++)
			{
				int count = target.Length;
				if (!SetH10Range(1, range)) return TestErrors.CommsError;
				if (!InitiateH10()) return TestErrors.CommsError;
				for (int i = (range == 1) ? 1 : 0; i < count; i++)
				{
					// On 10x the targets are scaled the same way. For example, -2 becomes -0.2.
					double localTarget = (range == 0) ? target[i] : (target[i] / 10.0);
					_runServo = true;
					if (!SetMagnetField(localTarget, 30000)) return TestErrors.CannotAchieveMagnetField;
					_runServo = false;
					if (!CollectH10IOSample(120)) return TestErrors.CommsError;
					Invoke(new MethodInvoker(delegate
					{
						double pctError = System.Math.Abs(localTarget - _h10Value[1]);
						// Abs is needed because the target is negative. For example, percent 0.01
						// at -2.0 gives -0.02, and Abs makes the allowance 0.02.
						bool passV2 = (pctError <= System.Math.Abs(calibrationTolerancePercent * localTarget)) || (pctError <= calibrationToleranceKGauss);
						if (!passV2) success = false;
						FieldCalibrationNegGrid.Rows[row].Cells[0].Value = (range == 0) ? "1x" : "10x";
						FieldCalibrationNegGrid.Rows[row].Cells[1].Value = string.Format("{0:F4}", localTarget);
						FieldCalibrationNegGrid.Rows[row].Cells[2].Value = string.Format("{0:F4}", _h10Value[1]);
						FieldCalibrationNegGrid.Rows[row].Cells[2].Style.BackColor = passV2 ? Color.Lime : Color.Red;
					}));
					// Row advances across both ranges: 5 rows for 1x plus 4 for 10x fill the 9
					// rows made by InitializeFieldNegTest.
					row++;
				}
			}
			if (success) return TestErrors.None;
			return TestErrors.TestFail;
		}

		/// <summary>
		/// For each range, takes 100 single-packet samples of both channels. RMS and peak-to-peak
		/// are checked against separate limits for dB/dT and field.
		/// </summary>
		private TestErrors RunNoiseTest()
		{
			List<double[]> result;
			bool success = true;
			InitializeNoiseTest();
			// Each range fills two rows: dB/dT at row and field at row+1.
			for (int range = 0, row = 0; range < 2; range++, row += 2)
			{
				// Sets both channels to the range under test before sampling.
				if (!SetH10Range(0, (byte)range) || !SetH10Range(1, (byte)range)) return TestErrors.CommsError;
				if (!InitiateH10()) return TestErrors.CommsError;
				result = new List<double[]>();
				double[] dBdT = new double[100];
				double[] field = new double[100];
				for (int i = 0; i < field.Length; i++)
				{
					// One packet per sample, so the statistics see packet-to-packet variation
					// instead of averages.
					if (!CollectH10IOSample(1)) return TestErrors.CommsError;
					dBdT[i] = _h10Value[0];
					field[i] = _h10Value[1];
				}
				result.Add(dBdT);
				result.Add(field);
				PrivoVan.statistics statDBDT = new statistics(result[0]);
				PrivoVan.statistics statField = new statistics(result[1]);
				double dBdTNoiseRms = statDBDT.rms();
				double fieldNoiseRms = statField.rms();
				// Peak-to-peak is the maximum minus the minimum of the 100 samples.
				double dBdTNoisePP = statDBDT.max() - statDBDT.min();
				double fieldNoisePP = statField.max() - statField.min();	
				
				Invoke(new MethodInvoker(delegate
				{
					// All four checks are inclusive; any one failure fails the test but the rest
					// are still shown.
					bool dBdTRms = dBdTNoiseRms <= dBdTNoiseRmsTolerance;
					bool dBdTPP = dBdTNoisePP <= dBdTNoisePPTolerance;
					bool fieldRms = fieldNoiseRms <= fieldNoiseRmsTolerance;
					bool fieldPP = fieldNoisePP <= fieldNoisePPTolerance;
					if (!dBdTRms || !dBdTPP || !fieldRms || !fieldPP) success = false;

					NoiseDataGrid.Rows[row].Cells[0].Value = "dB/dT";
					NoiseDataGrid.Rows[row].Cells[1].Value = (range == 0) ? "1x" : "10x";
					NoiseDataGrid.Rows[row].Cells[2].Value = string.Format("{0:F4}", dBdTNoiseRms);
					NoiseDataGrid.Rows[row].Cells[2].Style.BackColor = dBdTRms ? Color.Lime : Color.Red;
					NoiseDataGrid.Rows[row].Cells[3].Value = string.Format("{0:F4}", dBdTNoisePP);
					NoiseDataGrid.Rows[row].Cells[3].Style.BackColor = dBdTPP ? Color.Lime : Color.Red;
		
					NoiseDataGrid.Rows[row + 1].Cells[0].Value = "Field";
					NoiseDataGrid.Rows[row + 1].Cells[1].Value = (range == 0) ? "1x" : "10x";
					NoiseDataGrid.Rows[row + 1].Cells[2].Value = string.Format("{0:F4}", fieldNoiseRms);
					NoiseDataGrid.Rows[row + 1].Cells[2].Style.BackColor = fieldRms ? Color.Lime : Color.Red;
					NoiseDataGrid.Rows[row + 1].Cells[3].Value = string.Format("{0:F4}", fieldNoisePP);
					NoiseDataGrid.Rows[row + 1].Cells[3].Style.BackColor = fieldPP ? Color.Lime : Color.Red;
					
				}));
			}
			if (success) return TestErrors.None;
			return TestErrors.TestFail;
		}

		private void HandleTestErrors(TestErrors error)
		{
			MethodInvoker method = null;
			// Cancellation and success show no message.
			if ((error != TestErrors.None) && (error != TestErrors.Cancelled))
			{
				if (method == null) method = new MethodInvoker(delegate { MessageBox.Show(this, error.ToString(), "Error"); });
				// Posted without waiting, so the worker thread goes on to EndTest while the box is
				// open.
				BeginInvokeSafe(method);
			}
		}

		/// <summary>
		/// Requires the tester and serial checks, both probe fields non-empty, and both burn-in and
		/// visual-inspection boxes ticked.
		/// </summary>
		protected override bool ValidateSetup()
		{
			bool setupOk = ValidateTester() &&
				ValidateSerialNumber() &&
				(ProbeSerialNumber.Text != "") &&
				(ProbeHWRev.Text != "") &&
				Test24HourBurnIn.Checked &&
				TestVisualInspection.Checked;
			// Colours only the Setup tab; test tabs are coloured by ProcessTest.
			TabColors[0] = setupOk ? Color.Lime : SystemColors.Control;
			return setupOk;

		}

		private void EvaluateTestResults()
		{
			// A single test left at TestFail or at any error value makes the overall result fail.
			bool passed = (offsetCalibrationTestPassed == TestErrors.None) &&
				(gainCalibrationTestPassed == TestErrors.None) &&
				(fieldTestPosPassed == TestErrors.None) &&
				(fieldTestNegPassed == TestErrors.None) &&
				(noiseTestPassed == TestErrors.None);

			TestPassed = passed;
		}
		#endregion

		#region Events
		/// <summary>
		/// Background servo loop started from the constructor; runs until _servo is cleared
		/// (UnhookH10Events on dispose). It always polls the meter, but only drives the M10 analog
		/// output while _runServo is set.
		/// </summary>
		private void ServoToField()
		{
			// Counts consecutive in-tolerance cycles; it is local to this thread and survives
			// across target changes.
			int changeCount = 0;
            // Starts idle at a zero target, whatever state was left from before.
            _servoField = 0;
			_runServo = false;
			while (_servo)
			{
				Thread.Sleep(1);
				// Timestamp of the cycle start, used to pad the cycle to 100 ms.
				long start = HighResClock.TicksToMs(HighResClock.NowTicks);
				// A NaN reading stops the servo and skips the control step, so a lost meter
				// connection never drives the magnet from stale data.
				_syprisField = _syprisField = GetSyprisReading();
				if (double.IsNaN(_syprisField))
				{
					_runServo = false;
					continue;
				}
				// With the servo off, the meter is still read each cycle but nothing is sent.
				if (!_runServo) continue;
                // Waits until the M10 has reported its outputs and a meter is open before driving.
                if ((m10.output.dac == null)||(_usbID == 0))
                {
                    _runServo = false;
                    continue;
                }
                // PI step: error is target minus the reference meter reading, in the meter's
                // units. Example: target 2.5, reading 2.3, kP 0.5, kI 0.1, prior sum 1.0 gives sum
                // 1.2 and output 0.1 + 0.12 = 0.22.
                double error = _servoField - _syprisField;
                // The integral grows by the raw error each cycle. For example, three cycles at
                // error 0.1 add 0.3.
                _servoSum += error;
                double output = kP * error + kI * _servoSum; 
                // Anti-windup: when the output clamps to m10Min or m10Max, this cycle's error is
                // taken back out of the integral so the sum does not keep growing while saturated.
                if (output < m10Min)
                {
                    _servoSum -= error;
                    output = m10Min;
                }
                else if (output > m10Max)
                {
                    _servoSum -= error;
                    output = m10Max;
                }
                // The field counts as settled only after more than 20 consecutive in-tolerance
                // cycles; at roughly 100 ms per cycle that is over two seconds. One
                // out-of-tolerance reading restarts the count.
                if (System.Math.Abs(error) <= fieldTolerance) changeCount++;
                else changeCount = 0;
                // _fieldOk drops as soon as one reading leaves the window, which can happen while
                // SetMagnetField is polling.
                _fieldOk = (changeCount > 20);
                // The servo works on magnitude; for zero or negative targets the sign of the drive
                // is flipped. Polarity itself is selected separately by the M10 digital output in
                // SetMagnetPolarity.
                double analogOut = (_servoField > 0) ? output : -output;
                // Goes through the same shared ResponseIn handshake as the test thread's commands,
                // so the servo and a test step must not send commands at the same time; tests stop
                // the servo before sending their own.
                if (!SetM10Analog(0, (float)analogOut)) 
				{
					// A failed M10 write stops the servo, so the waiting test times out rather
					// than trusting the field.
					_runServo = false;
					continue;
				}
                // Pads each loop iteration to at least 100 ms from its start, so the integral gain
                // acts per fixed-length step regardless of how long the meter read and M10 write
                // took.
                long elapsed;
                do
                {
                    elapsed = HighResClock.TicksToMs(HighResClock.NowTicks) - start;
                    Thread.Sleep(1);
                } while (elapsed < 100);
			}
		}

		private void kPInput_Leave(object sender, EventArgs e)
		{
			try
			{
				// Invalid text throws and leaves the previous gain in place.
				kP = Convert.ToDouble(kPInput.Text);
			}
			catch { }
			// Writes back the gain in use, so invalid text is replaced by the old value.
			kPInput.Text = kP.ToString();
		}

		private void kIInput_Leave(object sender, EventArgs e)
		{
			try
			{
				// The same rule applies to kI as to kP.
				kI = Convert.ToDouble(kIInput.Text);
			}
			catch { }
			kIInput.Text = kI.ToString();
		}

		private void RequestedFieldCancel_Click(object sender, EventArgs e)
		{
			// Stops only the control loop. Unlike EndTest, no zero is written to the M10 here.
			_runServo = false;
		}

		/// <summary>
		/// Clears the integral so a manual start does not carry windup from an earlier run.
		/// </summary>
		private void RequestedFieldStart_Click(object sender, EventArgs e)
		{
			_servoSum = 0;
			_runServo = true;
		}

		private void ZeroHallProbe_Click(object sender, EventArgs e)
		{
			// Asks the meter to zero itself, but only while it is open.
			if (_usbID > 0) lib5100.MeterComm.fwbAutoZero(_usbID);
		}

		private void RequestedField_Leave(object sender, EventArgs e)
		{
            try
            {
                // Invalid text keeps the old target. The box is not rewritten, so it can disagree
                // with _servoField.
                _servoField = Convert.ToDouble(RequestedField.Text);
            }
            catch { }
		}

        /// <summary>
        /// Reopens the meter if it is already open, then selects range 1 and takes one reading.
        /// </summary>
        private void HallProbeInitialize_Click(object sender, EventArgs e)
        {
            if (_usbID <= 0)
            {
                // First use opens the meter and selects range 1 if the open succeeded.
                _usbID = lib5100.MeterComm.openUSB5100();
				if (_usbID > 0) lib5100.MeterComm.fwbSetRange(_usbID, 1);
            }
            else
            {
                // Closing before reopening gives a fresh handle for a meter that stopped
                // responding.
                lib5100.MeterComm.closeUSB5100(_usbID);
				_usbID = lib5100.MeterComm.openUSB5100();
				if (_usbID > 0) lib5100.MeterComm.fwbSetRange(_usbID, 1);
			}
			// Takes one reading at once so the display updates before the servo's next cycle.
			_syprisField = GetSyprisReading();
		}

		private void RunOffsetCalibrationTest_Click(object sender, EventArgs e)
		{
			// The index matches the tab position: 1 is Offset, 2 Gain, 3 Field Pos, 4 Field Neg
			// and 5 Noise.
			RunIndividualTest(1);
		}

		private void RunGainCalibration_Click(object sender, EventArgs e)
		{
			RunIndividualTest(2);
		}

		private void RunFieldCalibrationPositive_Click(object sender, EventArgs e)
		{
			RunIndividualTest(3);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			RunIndividualTest(4);
		}

		private void RunNoiseTestButton_Click(object sender, EventArgs e)
		{
			RunIndividualTest(5);
		}

		/// <summary>
		/// Refreshes the display every 250 ms from the latest values; it sends nothing to the
		/// boards.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (m10 != null)
			{
				// data is null until the first H10 packet arrives, so nothing shows before then.
				if (h10IOState.data != null)
				{
					// A NaN reading is shown as NaN kG.
					SyprisField.Text = string.Format("{0:F3} kG", _syprisField);
					RequestedFieldLed.Value = _runServo;
					FieldOk.Value = _fieldOk;
					H10Field.Text = string.Format("{0:F3} kG", h10IOState.data[1]);
					// The M10 DAC state is null until GetOutput has answered.
					if (m10.output.dac != null)
					{
						M10Output.Text = string.Format("{0:F3} kG", m10.output.dac[0]);
					}
				}
			}

		}

		/// <summary>
		/// Always keeps the latest packet for the display timer; the collected flag is raised only
		/// for a packet that arrives after CollectH10IOSample armed Collecth10IO.
		/// </summary>
		private void h10_DeviceIOIn(VALBEZA_H10Board.DeviceDataOut io)
		{
			// The packet is stored before the flag is raised, so CollectH10IOSample reads this
			// packet once it sees the flag.
			h10IOState = io;
			if (Collecth10IO)
			{
				Collecth10IO = false;
				h10IOCollected = true;
			}
		}

		private void h10_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// The error is written before the flag, so a helper that sees ResponseIn reads the
			// matching code.
			ResponseError = errorCode;
			ResponseIn = true;
		}

		private void m10_DeviceIOIn(VALBEZA_M10Board.DeviceDataOut io)
		{
			// Only an armed request copies the packet; other M10 packets are dropped.
			if (Collectm10IO)
			{
				m10IOState = io;
				Collectm10IO = false;
				m10IOCollected = true;
			}
		}

		private void m10_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// Shares the H10 fields, so an M10 response can end the wait of an H10 helper and the
			// reverse.
			ResponseError = errorCode;
			ResponseIn = true;
		}

		private void VALBEZA_H10BoardTester_VisibleChanged(object sender, EventArgs e)
		{
			if (PrivoVan.PSI.PSIApp.TesterMode)
			{
				// An empty serial means the setup has not been filled yet, so Reset tries again
				// now that the control is shown.
				if (SerialNumberInput.Text == "")
				{
					Reset();
				}
			}
		}

		private void UpdateTestResults(object sender, EventArgs e)
		{
			// Wraps EvaluateTestResults in an event-handler signature so an event can trigger it.
			EvaluateTestResults();
		}
		#endregion
	}
}
