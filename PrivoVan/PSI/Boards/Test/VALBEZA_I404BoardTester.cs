/*
 * Drives an I404 board, with M10 and B10 boards and a Keithley 238, from production test pages
 * that are built in code. SetI404, SetM10 and SetB10 attach boards by unhooking the old board's
 * events before hooking the new one's. Command acknowledgements from all three boards go to
 * m10_ResponseIn, while IO samples, the bias readback and the calibration reply have their own
 * handlers. I404 commands run synchronously: WaitForI404 clears the shared reply flags, sends,
 * then polls until a handler raises ResponseIn or ten master timeouts pass. IO samples are
 * one-shot: a Collect flag arms a handler, which stores the next sample and disarms itself.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI.Loops;
using PrivoVan.Screen_Controls;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.Test
{
	/// <summary>
	/// The I404 production tester: the boards and instruments it drives, the replies it waits for,
	/// and its pages, in the order RunTest numbers the tests (1 Gates, 2 Calibration Check, 3 Zero
	/// Current, 4 External Calibration, 5 Pulse Rate, 6 High Voltage), then the Keithley page.
	/// </summary>
	public partial class VALBEZA_I404BoardTester : VALBEZABoardTester
	{
		/// <summary>The pages HandleTestErrors returns a button to.</summary>
		private enum TabType { M10, Gates, Continuity, Setup }

		// The M10 reads the bias through a 1000:1 divider.
		private const double M10HVDivider = 1000.0;

		/// <summary>
		/// The boards stay null until a Set method supplies one, and the Keithley is only created
		/// in tester mode, so code touching these must allow for null.
		/// </summary>
		private VALBEZA_I404Board I404 = null;
		private VALBEZA_M10Board m10 = null;
		private VALBEZA_B10Board b10 = null;
		private Keithley238 keithley = null;

		private bool testRunning = false;
		private int individualTestIndex = 0;
		private bool SaveInProcess = false;
		private bool runHV = false;

		/// <summary>
		/// Reply handshake shared by WaitForI404 and the reply handlers; i404_ExternalBiasIn stores
		/// the error before raising ResponseIn, so a waiter that sees the flag also sees that
		/// reply's error.
		/// </summary>
		private bool ResponseIn = false;
		private VALBEZABoard.ErrorCodes ResponseError = VALBEZABoard.ErrorCodes.NoError;
		/// <summary>
		/// For the I404 and the B10, the Collect flag arms the next DeviceIOIn sample, Collected
		/// reports that one arrived, and IOState holds it; samples arriving while disarmed are
		/// dropped.
		/// </summary>
		private bool CollectI404IO = false;
		private bool I404IOCollected = false;
		private VALBEZA_I404Board.DeviceDataOut I404IOState;
		private bool Collectm10IO = false;
		private bool m10IOCollected = false;
		private VALBEZA_M10Board.DeviceDataOut m10IOState;
		private bool Collectb10IO = false;
		private bool b10IOCollected = false;
		private VALBEZA_B10Board.DeviceDataOut b10IOState;
		/// <summary>
		/// Last bias accepted by i404_ExternalBiasIn; an error reply leaves the previous value in
		/// place.
		/// </summary>
		private float I404BiasReadback = 0;

		private bool GatesPass = false;
		private bool CalibrationCheckPass = false;
		private bool ZeroCurrentNoisePass = false;
		private bool ExternalCalibrationPass = false;
		private bool PulseRatePass = false;
		private bool HighVoltagePass = false;
		private double[] ZeroCurrentNoiseSmallCap;
		private double[] ZeroCurrentAvgSmallCap;
		private double[] ZeroCurrentNoiseBigCap;
		private double[] ZeroCurrentAvgBigCap;

		private System.ComponentModel.IContainer components = null;
		private SaveFileDialog ReportSave;
		private Button LoadProcedureButton, RunGatesButton, RunActuator, RunZeroCurrentNoiseButton, RunExternalCalibrationButton,
			RunContinuityButton, RunHighVoltageButton, KeithleyRunButton, KeithleyStopButton;
		private valbezaLED GatesLED, CalibrationCheckLED, ZeroCurrentNoiseLED, ExternalCalibrationLED, PulseRateLED, HighVoltageLED;
		private DataGridView GatesDataGrid, CalibrationDataGrid, ZeroCurrentSmallCapDataGrid, ZeroCurrentLargeCapDataGrid,
			ExternalCalibrationSmallCapDataGrid, ExternalCalibrationLargeCapDataGrid, PulseRateSmallCapDataGrid, PulseRateLargeCapDataGrid, HighVoltageDataGrid;
		private ListBox GatesFalseStateLB, GatesTrueStateLB, SmallCapNoiseLB, SmallCapOffsetLB, SmallCapNoiseLimitLB, SmallCapStatusLB,
			BigCapNoiseLB, BigCapOffsetLB, BigCapNoiseLimitLB, BigCapStatusLB, TestChannelLB, CountsLB, RatioLB, HVCommandLB, HVm10MonitorLB,
			HVi404MonitorLB, HVExternalFullScaleErrorLB, HVExternalFullScaleToleranceLB, HVExternalCommandErrorLB, HVExternalCommandToleranceLB,
			HVExternalStatusLB, HVInternalFullScaleErrorLB, HVInternalFullScaleToleranceLB, HVInternalCommandErrorLB, HVInternalCommandToleranceLB,
			HVInternalStatusLB;
		private GroupBox ZeroCurrentSmallCapGroupBox, ZeroCurrentLargeCapGroupBox;
		private TabControl ExternalCalibrationTabControl, PulseRateSmallCapTabControl, PulseRateLargeCapTabControl;
		private TabPage ExternalCalibrationSmallCapTabPage, ExternalCalibrationLargeCapTabPage;
		private CheckBox EnableHVCheck;
		private Switch KeithleyModeSwitch;
		private NumericEdit KeithleyOutputLevel;

		public VALBEZA_I404BoardTester()
		{
			InitializeComponent();
			// Outside tester mode the page is built but disabled, and no Keithley, setup, tab or
			// parameter initialisation runs; HasIntelligence and HasRS232 are called in both
			// modes.
			if (PSIApp.TesterMode)
			{
				keithley = new Keithley238(0, 16);
				InitializeSetup();
				InitializeTabs();
				UpdateParameters();
				Enabled = true;
			}
			else
			{
				Enabled = false;
			}
			HasIntelligence();
			HasRS232();
		}

		/// <summary>The report's procedure and folder, from the [I404] section of the parameter file.</summary>
		protected override void UpdateParameters()
		{
			try
			{
				// Cleared first so a failed read leaves it false; it is set only after both values
				// have been read. A failure is shown to the user, not rethrown.
				_parametersLoaded = false;
				IniFile iniFile = new IniFile(PSIApp.TestParametersIniFile);
				ProcedureFilePath = iniFile.IniReadValue("I404", "procedureFilePath");
				reportFileFolder = iniFile.IniReadValue("I404", "reportFileFolder");
				_parametersLoaded = true;
			}
			catch (Exception e)
			{
				valbezaForm.displayException(new valbezaException("testparameters.ini file error: " + e.Message, e));
			}
		}

		private void InitializeTabs()
		{
			InitializeGates();
			InitializeCalibrationCheck();
			InitializeZeroCurrentNoise();
			InitializeExternalCalibration();
			InitializePulseRate();
			InitializeHighVoltage();
			// Keeps the first colour entry and sets the other seven to the default control colour;
			// Refresh then repaints the tab headers with them.
			TabColors = new Color[] { TabColors[0], SystemColors.Control, SystemColors.Control, SystemColors.Control, SystemColors.Control,
				SystemColors.Control, SystemColors.Control, SystemColors.Control };
			TesterTabControl.Refresh();
		}

		/// <summary>Returns a button to its normal look once its error has been shown.</summary>
		private void UnSelectButton(Button button, TabType tab)
		{
			// Re-enables the button and drops any custom back colour, so the visual style draws it
			// again.
			button.Enabled = true;
			button.UseVisualStyleBackColor = true;
		}

		#region Boards
		public void SetI404(VALBEZA_I404Board I404)
		{
			// Unhooking first means a swap never leaves handlers on the old board, and setting the
			// same board twice doesn't double its handlers; passing null just detaches the old
			// board.
			UnhookI404Events();
			this.I404 = I404;
			HookI404Events();
			InitializeSetup();
		}

		public void SetM10(VALBEZA_M10Board M10)
		{
			UnhookM10Events();
			m10 = M10;
			HookM10Events();
		}

		public void SetB10(VALBEZA_B10Board B10)
		{
			UnhookB10Events();
			b10 = B10;
			HookB10Events();
		}

		private void HookI404Events()
		{
			if (I404 == null)
				return;
			// The ten command acknowledgements share m10_ResponseIn with the M10 and B10
			// acknowledgements, since WaitForI404 waits on the single ResponseIn flag.
			I404.DeviceIOIn += new VALBEZA_IBoard.DeviceIOInDelegate(i404_DeviceIOIn);
			I404.GetExternalBiasIn += new PSIElement.DataIn(i404_ExternalBiasIn);
			I404.InitiateIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetPasswordIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.TriggerSourceIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetCapacitorIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetPeriodIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetCalibrationCurrentIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetExternalBiasIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetExternalBiasMaxIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.CalibrateIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SaveCalibrationIn += new PSIElement.CommandReceived(m10_ResponseIn);
			I404.DeviceCalibrationIn += new VALBEZA_I404Board.GetCalibrationDelegate(i404_DeviceCalibrationIn);
		}

		private void UnhookI404Events()
		{
			if (I404 == null)
				return;
			// New delegates to the same methods compare equal to the ones added, so these removals
			// work; this list must stay in step with HookI404Events or handlers will pile up.
			I404.DeviceIOIn -= new VALBEZA_IBoard.DeviceIOInDelegate(i404_DeviceIOIn);
			I404.GetExternalBiasIn -= new PSIElement.DataIn(i404_ExternalBiasIn);
			I404.InitiateIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetPasswordIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.TriggerSourceIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetCapacitorIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetPeriodIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetCalibrationCurrentIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetExternalBiasIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SetExternalBiasMaxIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.CalibrateIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.SaveCalibrationIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			I404.DeviceCalibrationIn -= new VALBEZA_I404Board.GetCalibrationDelegate(i404_DeviceCalibrationIn);
		}

		private void HookM10Events()
		{
			if (m10 == null)
				return;
			m10.SetDigitalIn += new PSIElement.CommandReceived(m10_ResponseIn);
			m10.SetAnalogIn += new PSIElement.CommandReceived(m10_ResponseIn);
			m10.SetRangeIn += new PSIElement.CommandReceived(m10_ResponseIn);
			m10.CalibrateIn += new PSIElement.CommandReceived(m10_ResponseIn);
			m10.InitiateIn += new PSIElement.CommandReceived(m10_ResponseIn);
			m10.DeviceIOIn += new VALBEZA_M10Board.DeviceIOInDelegate(m10_DeviceIOIn);
		}

		private void UnhookM10Events()
		{
			if (m10 == null)
				return;
			m10.SetDigitalIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			m10.SetAnalogIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			m10.SetRangeIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			m10.CalibrateIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			m10.InitiateIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			m10.DeviceIOIn -= new VALBEZA_M10Board.DeviceIOInDelegate(m10_DeviceIOIn);
		}

		private void HookB10Events()
		{
			if (b10 == null)
				return;
			b10.SetDigitalIn += new PSIElement.CommandReceived(m10_ResponseIn);
			b10.InitiateIn += new PSIElement.CommandReceived(m10_ResponseIn);
			b10.DeviceIOIn += new VALBEZA_B10Board.DeviceIOInDelegate(b10_DeviceIOIn);
		}

		private void UnhookB10Events()
		{
			if (b10 == null)
				return;
			b10.SetDigitalIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			b10.InitiateIn -= new PSIElement.CommandReceived(m10_ResponseIn);
			b10.DeviceIOIn -= new VALBEZA_B10Board.DeviceIOInDelegate(b10_DeviceIOIn);
		}

		/// <summary>Takes one IO sample only while CollectI404IOSample has armed CollectI404IO.</summary>
		private void i404_DeviceIOIn(IIDeviceDataOut io)
		{
			if (CollectI404IO)
			{
				// The cast throws InvalidCastException if the board reports any other data type.
				// The sample is stored before Collected is set, so a waiter that sees the flag
				// finds it.
				I404IOState = (VALBEZA_I404Board.DeviceDataOut)io;
				CollectI404IO = false;
				I404IOCollected = true;
			}
		}

		private void b10_DeviceIOIn(VALBEZA_B10Board.DeviceDataOut io)
		{
			if (Collectb10IO)
			{
				b10IOState = io;
				Collectb10IO = false;
				b10IOCollected = true;
			}
		}

		/// <summary>The bias readback; the error is stored before the flag, as for every reply.</summary>
		private void i404_ExternalBiasIn(VALBEZABoard.ErrorCodes errorCode, float data)
		{
			if (errorCode == VALBEZABoard.ErrorCodes.NoError)
				I404BiasReadback = data;
			ResponseError = errorCode;
			ResponseIn = true;
		}

		private void i404_DeviceCalibrationIn(VALBEZA_I404Board.DeviceCalibration calibration)
		{
			// The calibration record itself isn't kept; this only ends the wait, and ResponseError
			// keeps the NoError that WaitForI404 set.
			ResponseIn = true;
		}
		#endregion

		#region I404 commands
		/// <summary>Clears the reply flags, sends, and waits up to ten master timeouts for the reply.</summary>
		private bool WaitForI404(Action send)
		{
			// Reset before sending, since a handler may fire before send returns.
			ResponseIn = false;
			ResponseError = VALBEZABoard.ErrorCodes.NoError;
			send();
			// Elapsed time is in milliseconds, so with a 100 ms MasterTimeout the wait lasts about
			// one second; it polls every 10 ms and can overrun by one sleep.
			long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < VALBEZALoop.MasterTimeout * 10))
				Thread.Sleep(10);
			// A timeout and an error reply both give false, so callers can't tell them apart.
			return ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.NoError);
		}

		/// <summary>0: small capacitor, 1: large; takes effect with the Initiate that follows.</summary>
		private bool SetI404Capacitor(byte capacitor)
		{
			// && short-circuits: if the capacitor command fails, InitiateI404 isn't called.
			return WaitForI404(() => I404.SetCapacitor(capacitor)) && InitiateI404();
		}

		private bool SetI404Period(float period)
		{
			return WaitForI404(() => I404.SetIntegrationPeriod(period)) && InitiateI404();
		}

		private bool SetI404TriggerSource(byte source)
		{
			return WaitForI404(() => I404.SetTriggerSource(source));
		}

		private bool SetI404CalibrationCurrent(byte channel)
		{
			return WaitForI404(() => I404.SetCalibrationCurrentChannel(channel));
		}

		/// <summary>The bias in volts, or (max) the bias maximum, which needs the password first.</summary>
		private bool SetI404Voltage(bool max, short volts)
		{
			// Only the maximum needs the password; if that fails, no bias command is sent.
			if (max && !SetI404Password())
				return false;
			return WaitForI404(() => I404.SetBias(max ? VALBEZA_I404Board.StandardBSMessageCodes.CMD_SET_EXTERNAL_BIAS_VOLTAGE_MAX
				: VALBEZA_I404Board.StandardBSMessageCodes.CMD_SET_EXTERNAL_BIAS_VOLTAGE, volts)) && InitiateI404();
		}

		/// <summary>The board's value record (capacitors, bias maximum), once.</summary>
		private bool GetI404Value()
		{
			// The record is fetched only while capacitor is still null; once it is set, later
			// calls return at once without asking the board.
			if (I404.value.capacitor != null)
				return true;
			I404.GetValue();
			long startTicks = HighResClock.TicksToMs(HighResClock.NowTicks);
			// Polls the field itself rather than ResponseIn, so no reply handler is involved; the
			// limit is the same ten master timeouts.
			while (I404.value.capacitor == null && (HighResClock.TicksToMs(HighResClock.NowTicks) - startTicks < VALBEZALoop.MasterTimeout * 10))
				Thread.Sleep(10);
			return I404.value.capacitor != null;
		}

		/// <summary>Saves the calibration, which needs the password first.</summary>
		private bool SaveI404Calibration()
		{
			// If the password fails, the save isn't sent.
			return SetI404Password() && WaitForI404(() => I404.SaveCalibration());
		}

		#endregion

		/// <summary>
		/// Pages are added after any already on TesterTabControl, in the order gates, calibration,
		/// zero current, external calibration, pulse rate, high voltage, Keithley. The thirteen
		/// high-voltage lists start at x 8 and step 57 pixels, so the last sits at 8 + 57 × 12 =
		/// 692.
		/// </summary>
		private void InitializeComponent()
		{
			ReportSave = new SaveFileDialog();
			TabPage gates = TestPage("Gates", out RunGatesButton, RunGatesButton_Click, out GatesLED);
			TabPage calibration = TestPage("Calibration Check", out RunActuator, RunActuator_Click, out CalibrationCheckLED);
			TabPage zero = TestPage("Zero Current", out RunZeroCurrentNoiseButton, RunZeroCurrentNoiseButton_Click, out ZeroCurrentNoiseLED);
			TabPage external = TestPage("External Calibration", out RunExternalCalibrationButton, RunExternalCalibrationButton_Click, out ExternalCalibrationLED);
			TabPage pulse = TestPage("Pulse Rate", out RunContinuityButton, RunContinuityButton_Click, out PulseRateLED);
			TabPage hv = TestPage("High Voltage", out RunHighVoltageButton, RunHighVoltageButton_Click, out HighVoltageLED);
			TabPage keithleyPage = new TabPage("Keithley");

			GatesDataGrid = Grid(gates, 8, 40, 300, "Gate", "Result");
			GatesFalseStateLB = List(gates, 320, "Inactive");
			GatesTrueStateLB = List(gates, 420, "Active");

			CalibrationDataGrid = Grid(calibration, 8, 40, 400, "Channel", "Gain Small Cap", "Gain Large Cap");

			ZeroCurrentSmallCapGroupBox = Group(zero, 8, "Small Capacitor");
			ZeroCurrentSmallCapDataGrid = Grid(ZeroCurrentSmallCapGroupBox, 6, 18, 360, "Channel", "Noise", "Offset");
			SmallCapNoiseLB = List(ZeroCurrentSmallCapGroupBox, 6, "Noise", 160);
			SmallCapOffsetLB = List(ZeroCurrentSmallCapGroupBox, 96, "Offset", 160);
			SmallCapNoiseLimitLB = List(ZeroCurrentSmallCapGroupBox, 186, "Limit", 160);
			SmallCapStatusLB = List(ZeroCurrentSmallCapGroupBox, 276, "Status", 160);
			ZeroCurrentLargeCapGroupBox = Group(zero, 384, "Large Capacitor");
			ZeroCurrentLargeCapDataGrid = Grid(ZeroCurrentLargeCapGroupBox, 6, 18, 360, "Channel", "Noise", "Offset");
			BigCapNoiseLB = List(ZeroCurrentLargeCapGroupBox, 6, "Noise", 160);
			BigCapOffsetLB = List(ZeroCurrentLargeCapGroupBox, 96, "Offset", 160);
			BigCapNoiseLimitLB = List(ZeroCurrentLargeCapGroupBox, 186, "Limit", 160);
			BigCapStatusLB = List(ZeroCurrentLargeCapGroupBox, 276, "Status", 160);

			ExternalCalibrationTabControl = new TabControl();
			ExternalCalibrationTabControl.Location = new Point(8, 40);
			ExternalCalibrationTabControl.Size = new Size(740, 280);
			ExternalCalibrationSmallCapTabPage = CalibrationPage("Small Capacitor", out ExternalCalibrationSmallCapDataGrid);
			ExternalCalibrationLargeCapTabPage = CalibrationPage("Large Capacitor", out ExternalCalibrationLargeCapDataGrid);
			ExternalCalibrationTabControl.TabPages.AddRange(new TabPage[] { ExternalCalibrationSmallCapTabPage, ExternalCalibrationLargeCapTabPage });
			external.Controls.Add(ExternalCalibrationTabControl);

			PulseRateSmallCapTabControl = PulseRatePages(pulse, 8, "Small Capacitor", out PulseRateSmallCapDataGrid);
			PulseRateLargeCapTabControl = PulseRatePages(pulse, 258, "Large Capacitor", out PulseRateLargeCapDataGrid);
			TestChannelLB = List(pulse, 508, "Channel");
			CountsLB = List(pulse, 588, "Counts/s");
			RatioLB = List(pulse, 668, "Ratio");

			EnableHVCheck = new CheckBox();
			EnableHVCheck.AutoSize = true;
			EnableHVCheck.Location = new Point(130, 10);
			EnableHVCheck.Text = "Run high voltage test";
			EnableHVCheck.CheckedChanged += new EventHandler(EnableHVCheck_CheckedChanged);
			hv.Controls.Add(EnableHVCheck);
			HighVoltageDataGrid = Grid(hv, 8, 40, 740, "Output Voltage", "Internal Readback", "Internal % Error", "External Readback", "External % Error");
			HighVoltageDataGrid.Height = 110;
			ListBox[] hvLists = new ListBox[13];
			string[] hvNames = { "Command", "M10 Monitor", "I404 Monitor", "Ext FS Error", "Ext FS Tol", "Ext Cmd Error", "Ext Cmd Tol", "Ext Status",
				"Int FS Error", "Int FS Tol", "Int Cmd Error", "Int Cmd Tol", "Int Status" };
			for (int i = 0; i < hvLists.Length; i++)
				hvLists[i] = List(hv, 8 + 57 * i, hvNames[i], 150, 55);
			HVCommandLB = hvLists[0]; HVm10MonitorLB = hvLists[1]; HVi404MonitorLB = hvLists[2];
			HVExternalFullScaleErrorLB = hvLists[3]; HVExternalFullScaleToleranceLB = hvLists[4]; HVExternalCommandErrorLB = hvLists[5];
			HVExternalCommandToleranceLB = hvLists[6]; HVExternalStatusLB = hvLists[7]; HVInternalFullScaleErrorLB = hvLists[8];
			HVInternalFullScaleToleranceLB = hvLists[9]; HVInternalCommandErrorLB = hvLists[10]; HVInternalCommandToleranceLB = hvLists[11];
			HVInternalStatusLB = hvLists[12];

			KeithleyControls(keithleyPage, out KeithleyModeSwitch, KeithleyModeSwitch_StateChanged, out KeithleyOutputLevel, KeithleyOutputLevel_AfterChangeValue);
			KeithleyRunButton = PageButton(keithleyPage, "Run", 220, KeithleyRunButton_Click);
			KeithleyStopButton = PageButton(keithleyPage, "Stop", 300, KeithleyStopButton_Click);

			LoadProcedureButton = PageButton(SetupTabPage, "Edit Parameters", 320, EditAcceptanceCriteriaFile_Click);
			LoadProcedureButton.Width = 120;

			TesterTabControl.TabPages.AddRange(new TabPage[] { gates, calibration, zero, external, pulse, hv, keithleyPage });
			TesterTabControl.Selecting += new TabControlCancelEventHandler(TesterTabControl_Selecting);
			Name = "VALBEZA_I404BoardTester";
		}

		/// <summary>
		/// The caption goes at (left, top) and the list 16 pixels below it; the defaults give a
		/// caption at y 190 and an 80 by 100 list at y 206.
		/// </summary>
		private static ListBox List(Control parent, int left, string caption, int top = 190, int width = 80)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(left, top);
			label.Text = caption;
			ListBox list = new ListBox();
			list.Location = new Point(left, top + 16);
			list.Size = new Size(width, 100);
			parent.Controls.Add(label);
			parent.Controls.Add(list);
			return list;
		}

		private static GroupBox Group(Control parent, int left, string text)
		{
			// Every group is 372 by 280 at y 40; the zero-current page puts two side by side at x
			// 8 and 384, leaving a 4-pixel gap.
			GroupBox group = new GroupBox();
			group.Location = new Point(left, 40);
			group.Size = new Size(372, 280);
			group.Text = text;
			parent.Controls.Add(group);
			return group;
		}

		/// <summary>
		/// An external calibration page: its grid, and for each of the 16 points (6 to 21: four
		/// levels of four channels) the mean, spread and result of the channel and of the monitor,
		/// in labels RunExternalCalibration finds by name.
		/// </summary>
		private static TabPage CalibrationPage(string text, out DataGridView grid)
		{
			TabPage page = new TabPage(text);
			grid = Grid(page, 4, 4, 330, "Level", "Channel", "Mean", "Result");
			grid.Height = 240;
			string[] kinds = { "chxUnitMean", "chxUnitStdDev", "chxUnitFailInfo", "mntrUnitMean", "mntrUnitStdDev", "mntrUnitFailInfo" };
			for (int n = 6; n < 22; n++)
			{
				for (int k = 0; k < kinds.Length; k++)
				{
					Label label = new Label();
					// Names join the kind and the point number, for example chxUnitMean6.
					label.Name = kinds[k] + n;
					// Columns step 65 pixels from x 340 and rows step 15 from y 4, so point 21
					// sits at y 4 + 15 × 15 = 229, inside the page beside the 240-high grid.
					label.Location = new Point(340 + 65 * k, 4 + 15 * (n - 6));
					label.Size = new Size(64, 14);
					page.Controls.Add(label);
				}
			}
			return page;
		}

		private static TabControl PulseRatePages(Control parent, int left, string text, out DataGridView grid)
		{
			// Each control is 245 wide at y 40; placed at x 8 and 258, the two end at 503, clear
			// of the lists that start at x 508.
			TabControl tabs = new TabControl();
			tabs.Location = new Point(left, 40);
			tabs.Size = new Size(245, 280);
			TabPage page = new TabPage(text);
			grid = Grid(page, 2, 2, 235, "Reference", "Channel", "Counts/s");
			grid.Height = 245;
			tabs.TabPages.Add(page);
			parent.Controls.Add(tabs);
			return tabs;
		}
	}
}
