/*
 * Runs a serial loopback test on a board through a Windows Forms control. For each of eight baud
 * rates, the board is switched and its configuration read back, then several byte patterns are
 * written. The bytes the board returns through DeviceIOIn are compared with what was sent. The
 * base class's StartTests calls ProcessTest once per rate index. The event handler and
 * ValidateData share _data and _dataCount under thisLock, and S100Write empties them before each
 * pattern. s100 stays null until SetS100 runs, and the test methods use it without a null check,
 * so SetS100 must be called before Start.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using PrivoVan;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.Test;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.UI.WindowsForms.PSI.Boards
{
    /// <summary>
    /// Makes the control available in the Windows Forms designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class VALBEZA_S100BoardTester : VALBEZABoardTester
    {
        #region Members
        /// <summary>
        /// This is static, so all instances share one folder. It starts as a Reports subfolder of
        /// the executable's directory, and UpdateParameters can replace it from the INI file.
        /// </summary>
        private static string reportFileFolder = Application.StartupPath + "\\Reports\\";
        /// <summary>
        /// This stays null until SetS100 assigns a board. The hook and unhook helpers skip null,
        /// but the test and reset paths pass or dereference it directly.
        /// </summary>
        private VALBEZA_S100Board s100 = null;

        /// <summary>
        /// Holds one result checkbox per baud rate. The index that StartTests passes to ProcessTest
        /// selects an entry here and in _baudRates.
        /// </summary>
        private CheckBox[] _testBoxes;
        private uint[] _baudRates;

        /// <summary>
        /// ResponseIn and ResponseError are reset to false and NoError before each board command.
        /// S100Write reads ResponseError afterwards to decide success.
        /// </summary>
        private bool ResponseIn = false;
        private bool DataIn = false;
        private VALBEZABoard.ErrorCodes ResponseError = VALBEZABoard.ErrorCodes.NoError;
        /// <summary>
        /// Holds received byte[] chunks in arrival order, one entry per DeviceIOIn callback.
        /// S100Write replaces it with a new list before each pattern.
        /// </summary>
        private ArrayList _data = new ArrayList();
        /// <summary>
        /// Counts the chunks in _data. ValidateData polls this count to learn that a new chunk can
        /// be read.
        /// </summary>
        private int _dataCount = 0;
        /// <summary>
        /// Guards _data and _dataCount, which the board's callback and the test code both touch.
        /// </summary>
        private object thisLock = new Object();
        #endregion

        #region Designer Members
        private System.Windows.Forms.TabPage Results_Tab;
        private System.Windows.Forms.SaveFileDialog ReportSave;
        private System.Windows.Forms.CheckBox S100_Test4800;
        private System.Windows.Forms.CheckBox S100_Test2400;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox S100_Test115200;
        private System.Windows.Forms.CheckBox S100_Test57600;
        private System.Windows.Forms.CheckBox S100_Test38400;
        private System.Windows.Forms.CheckBox S100_Test9600;
        private System.Windows.Forms.CheckBox S100_Test1200;
        private System.Windows.Forms.CheckBox S100_Test19200;
        protected System.Windows.Forms.TextBox S100_FPGARev;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.TextBox S100_FirmwareRev;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.TextBox S100_HardwareRev;
        protected System.Windows.Forms.Label label9;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public VALBEZA_S100BoardTester() : base()
        {
            InitializeComponent();

            // _testBoxes and _baudRates are matched by index. Both must keep the same order and
            // length.
            _testBoxes = new CheckBox[] { S100_Test1200, S100_Test2400, S100_Test4800, S100_Test9600, S100_Test19200, S100_Test38400, S100_Test57600, S100_Test115200 };
            _baudRates = new uint[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
            // Reads the INI settings during construction, so reportFileFolder is set before any
            // report is written.
            UpdateParameters();
            HasIntelligence();
        }

        #region S100 Events
        /// <summary>
        /// Does nothing when no board is assigned. Otherwise it adds one DeviceIOIn subscription
        /// per call.
        /// </summary>
        private void HookUpS100Events()
        {
            if (s100 != null)
            {
                s100.DeviceIOIn += new VALBEZA_S100Board.DeviceIOInDelegate(s100_DeviceIOIn);
            }
        }
        /// <summary>
        /// A new delegate over the same method and instance compares equal to the stored one, so
        /// this removes one earlier subscription. It does nothing when s100 is null.
        /// </summary>
        private void UnhookS100Events()
        {
            if (s100 != null)
            {
                s100.DeviceIOIn -= new VALBEZA_S100Board.DeviceIOInDelegate(s100_DeviceIOIn);
            }
        }

        /// <summary>
        /// Raised by the board, possibly off the UI thread. Each chunk is appended under thisLock
        /// so ValidateData can read it while this handler adds more.
        /// </summary>
        private void s100_DeviceIOIn(byte[] data)
        {
            lock (thisLock)
            {
                _data.Add(data);
                _dataCount++;
            }
        }
        #endregion

        /// <summary>
        /// Events are hooked on the new board. Calling this again adds another subscription unless
        /// UnhookS100Events runs first.
        /// </summary>
        public void SetS100(VALBEZA_S100Board S100)
        {
            s100 = S100;
            HookUpS100Events();
        }

        #region Generic VALBEZATester Functions
        #region Setup
        /// <summary>
        /// Values come from the "S100" section of the test-parameters INI file. Any exception is
        /// swallowed, so the existing values are kept.
        /// </summary>
        private void UpdateParameters()
        {
            // Overwrites the static default, so the new folder applies to every instance.
            ReadTestParameters("S100", ref reportFileFolder);
        }

        /// <summary>
        /// Wired in InitializeComponent to the Click events of the 2400 and 4800 boxes. It
        /// recomputes the overall result from all eight boxes through EvaluateTests. Because
        /// AutoCheck is off, the click itself does not toggle the box.
        /// </summary>
        private void UpdateTestResults(object sender, System.EventArgs e)
        {
            EvaluateTests(_testBoxes);
        }

        protected override bool ValidateSetup()
        {
            // Setup is valid only if the tester and serial number pass validation, all three
            // revision fields are filled in, and both manual checks are ticked.
            bool isValid = (ValidateTester() && ValidateSerialNumber() && (S100_FirmwareRev.Text != "") && (S100_FPGARev.Text != "") && (S100_HardwareRev.Text != "") && TestVisualInspection.Checked && Test24HourBurnIn.Checked);

            // Colors the first tab lime when setup passes and restores the default color
            // otherwise, so the color follows each validation call.
            TabColors[0] = isValid ? Color.Lime : SystemColors.Control;
            return isValid;
        }

        #endregion

        #region Save Report
        protected override bool Reset()
        {
            // The INI file is re-read on every reset, so a change to the report folder takes
            // effect without restarting.
            UpdateParameters();
            return ResetFromBoard(s100, "S100", S100_HardwareRev, S100_FirmwareRev, S100_FPGARev, _testBoxes);
        }

        protected override bool SaveReport()
        {
            // Each row pairs a placeholder token with the text that replaces it. The rows sit
            // inside a lambda, so the revision text and checkbox states are read only when
            // WriteReport calls it.
            return WriteReport("S100", reportFileFolder, () => new string[,] {
                { "PUT_HARDWARE_REVISION", S100_HardwareRev.Text }, { "PUT_FIRMWARE_VERSION", S100_FirmwareRev.Text }, { "PUT_FPGA_VERSION", S100_FPGARev.Text },
                { "PUT_TEST_RESULT", ReportResult(TestPassed) }, { "PUT_VISUAL_INSPECTION_RESULT", ReportResult(TestVisualInspection.Checked) },
                { "PUT_24HR_BURN_RESULT", ReportResult(Test24HourBurnIn.Checked) },
                { "PUT_1200_RESULT", ReportResult(S100_Test1200.Checked) }, { "PUT_2400_RESULT", ReportResult(S100_Test2400.Checked) },
                { "PUT_4800_RESULT", ReportResult(S100_Test4800.Checked) }, { "PUT_9600_RESULT", ReportResult(S100_Test9600.Checked) },
                { "PUT_19200_RESULT", ReportResult(S100_Test19200.Checked) }, { "PUT_38400_RESULT", ReportResult(S100_Test38400.Checked) },
                { "PUT_57600_RESULT", ReportResult(S100_Test57600.Checked) }, { "PUT_115200_RESULT", ReportResult(S100_Test115200.Checked) } });
        }
        #endregion

        #region Test Procedure

        #region Event Handling
        /// <summary>
        /// Returns once the worker thread has started. Results arrive asynchronously through ProcessTest.
        /// </summary>
        protected override bool Start()
        {
            return StartTests(_testBoxes, ProcessTest);
        }

        protected override bool Cancel()
        {
            // Clears the second tab's color and only raises _Cancel. Nothing here stops a baud
            // switch or a pattern that is already running.
            TabColors[1] = SystemColors.Control;
            _Cancel = true;
            return true;
        }
        #endregion

        #region Test Methods
        /// <summary>
        /// The index selects both the rate and its checkbox. For example, index 3 gives 9600 baud.
        /// If the board does not confirm the rate, no patterns are sent and the result is false.
        /// </summary>
        private bool ProcessTest(int index)
        {
            bool result = SetS100BaudRate(_baudRates[index]);

            if (result)
            {
                // Runs GetDataForTest(0), (1), ... until it returns null, so adding a case adds a
                // pattern to every baud rate. The first write or compare failure ends the loop
                // with false.
                for (int i = 0; result; i++)
                {
                    byte[] tmpData = GetDataForTest(i);

                    if (tmpData != null)
                    {
                        result = S100Write(tmpData);

                        if (result)
                        {
                            result = ValidateData(tmpData);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null for any index past the last case, and ProcessTest relies on that to end its
        /// loop.
        /// </summary>
        private byte[] GetDataForTest(int index)
        {
            // Stays null for any index that matches no case (7 and above), and the caller treats
            // null as the end of the patterns.
            byte[] tmpData = null;

            switch (index)
            {
                case 0:
                    // 250 bytes, 0 - 249
                    tmpData = new byte[250];

                    for (int i = 0; i < tmpData.Length; i++)
                    {
                        tmpData[i] = (byte)i;
                    }
                    break;
                case 1:
                    // 200 bytes of all 1s
                    tmpData = new byte[200];

                    for (int i = 0; i < tmpData.Length; i++)
                    {
                        tmpData[i] = 255;
                    }
                    break;
                case 2:
                    // 150 bytes of all 0s
                    tmpData = new byte[150];

                    for (int i = 0; i < tmpData.Length; i++)
                    {
                        tmpData[i] = 0;
                    }
                    break;
                case 3:
                    // 100 bytes of 10101010
                    tmpData = new byte[100];

                    for (int i = 0; i < tmpData.Length; i++)
                    {
                        tmpData[i] = 170;
                    }
                    break;
                case 4:
                    // 50 bytes of 01010101
                    tmpData = new byte[50];

                    for (int i = 0; i < tmpData.Length; i++)
                    {
                        tmpData[i] = 85;
                    }
                    break;
                case 5:
                    // 250 bytes of all walking 1s
                    tmpData = new byte[250];

                    // Declared inside the switch section, so its scope covers only case 5.
                    byte tmpByte = 1;
                    for (int i = 0; i < tmpData.Length; i++)
                    {
                        tmpData[i] = tmpByte;
                        // Cycles 1, 2, 4 ... 128, then back to 1. The byte cast keeps the shift in
                        // range.
                        tmpByte = (byte)((tmpByte == 128) ? 1 : (tmpByte << 1));
                    }
                    break;
                case 6:
                    // 250 bytes of alternating 0 and 1
                    tmpData = new byte[250];

                    for (int i = 0; i < tmpData.Length; i++)
                    {
                        // Even positions get 255 and odd positions get 0, so the bytes run 255, 0,
                        // 255, 0, ...
                        tmpData[i] = (byte)((i % 2 == 0) ? 255 : 0);
                    }
                    break;
            }

            return tmpData;
        }

        /// <summary>
        /// Returns true only when the received chunks, joined in order, exactly reproduce data. A
        /// null argument fails. An empty array passes at once without waiting for any chunk.
        /// </summary>
        private bool ValidateData(byte[] data)
        {
            int localCount = 0;
            int dataIndex = 0;

            byte[] tmpData;
            int i;

            if (data == null)
            {
                return false;
            }

            // Received chunks are matched in order against the expected bytes. A pattern can
            // arrive split over several DeviceIOIn callbacks, e.g. 250 bytes as 100 + 150.
            while (dataIndex < data.Length)
            {
                // wait for data to come in
                // Polls without holding thisLock; the lock is taken only to dequeue. Waits up to
                // 2000 ms per chunk, measured from when this wait starts, so a slow trickle of
                // chunks can take longer than 2 s in total.
                if (!WaitFor(() => _dataCount > localCount, 2000))
                {
                    return false;
                }

                // get data
                lock (thisLock)
                {
                    // localCount indexes _data. S100Write replaces _data before each pattern, so
                    // indexing restarts at zero for every pattern.
                    tmpData = (byte[])_data[localCount++];
                }

                // verify data:
                for (i = 0; i < tmpData.Length && dataIndex < data.Length; i++)
                {
                    // Fails at the first differing byte. The rest of the chunk and any later
                    // chunks are left unread.
                    if (data[dataIndex++] != tmpData[i])
                    {
                        return false;    // data compare error
                    }
                }

                // check for data remaining
                if (i < tmpData.Length)
                {
                    return false;    // received more than expected
                }
            }

            // Reached once dataIndex equals data.Length, with every chunk read so far consumed
            // exactly to its end.
            return true;
        }

        /// <summary>
        /// Takes at least 4 seconds because of the two fixed sleeps, so a full run over eight rates
        /// spends at least 32 s just switching.
        /// </summary>
        private bool SetS100BaudRate(uint baudRate)
        {
            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;

            // Sent with synchronous concurrency and immediate priority, the same settings every
            // board command in this class uses.
            s100.SetBaudRate(baudRate, PSIMessageConcurrency.Synchronous, PSIMessagePriority.SendImmediate);

            // have to account for s100 clock not switching immediately - 3 seconds delay
            Thread.Sleep(3000);

            // verify baudRate succeeded
            s100.GetConfiguration(PSIMessageConcurrency.Synchronous, PSIMessagePriority.SendImmediate);

            // there seems to be a couple of seconds delay required between writing to the S100
            // and retrieving the configuration; otherwise it's possible to retireve old baudRate
            Thread.Sleep(1000);

            // Passes only if the board reports back exactly the requested rate.
            return (s100.configuration.baudRate == baudRate);
        }

        private bool S100Write(byte[] data)
        {
            // The buffer is cleared before the write, not after, so echoed bytes that arrive
            // during the synchronous Write still land in the new list.
            lock (thisLock)
            {
                _data = new ArrayList();
                _dataCount = 0;
            }

            ResponseIn = false;
            ResponseError = VALBEZABoard.ErrorCodes.NoError;
            // Sent synchronously, so by the time the next line runs the write call has returned
            // and ResponseError reflects it.
            s100.Write(data, PSIMessageConcurrency.Synchronous, PSIMessagePriority.SendImmediate);

            // Only ResponseError is checked here. The echoed data is compared separately in
            // ValidateData.
            return (ResponseError == VALBEZABoard.ErrorCodes.NoError);
        }
        #endregion
        #endregion
        #endregion
        #region UI Event Handling

        /// <summary>
        /// An empty serial number triggers a Reset, which fills in the setup fields once a board is
        /// attached.
        /// </summary>
        private void TesterTabControl_VisibleChanged(object sender, System.EventArgs e)
        {
            if (SerialNumberInput.Text == "")
            {
                Reset();
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer's component container when it exists, then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reuses the base class's tab control, buttons and setup tab. It adds a Results tab with
        /// the eight rate checkboxes, plus three read-only revision boxes on the setup tab. The
        /// checkboxes have AutoCheck off, so only code changes their state. Only the 2400 and 4800
        /// boxes get a Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.Results_Tab = new System.Windows.Forms.TabPage();
            this.S100_Test1200 = new System.Windows.Forms.CheckBox();
            this.S100_Test2400 = new System.Windows.Forms.CheckBox();
            this.S100_Test19200 = new System.Windows.Forms.CheckBox();
            this.S100_Test38400 = new System.Windows.Forms.CheckBox();
            this.S100_Test4800 = new System.Windows.Forms.CheckBox();
            this.S100_Test57600 = new System.Windows.Forms.CheckBox();
            this.S100_Test115200 = new System.Windows.Forms.CheckBox();
            this.S100_Test9600 = new System.Windows.Forms.CheckBox();
            this.ReportSave = new System.Windows.Forms.SaveFileDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.S100_FPGARev = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.S100_FirmwareRev = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.S100_HardwareRev = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TesterTabControl.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.Results_Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // TesterTabControl
            // 
            this.TesterTabControl.Controls.Add(this.Results_Tab);
            this.TesterTabControl.Location = new System.Drawing.Point(0, 35);
            this.TesterTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.TesterTabControl.Size = new System.Drawing.Size(800, 428);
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
            this.SetupTabPage.Controls.Add(this.S100_FPGARev);
            this.SetupTabPage.Controls.Add(this.label7);
            this.SetupTabPage.Controls.Add(this.S100_FirmwareRev);
            this.SetupTabPage.Controls.Add(this.label8);
            this.SetupTabPage.Controls.Add(this.S100_HardwareRev);
            this.SetupTabPage.Controls.Add(this.label9);
            this.SetupTabPage.Location = new System.Drawing.Point(4, 25);
            this.SetupTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.SetupTabPage.Size = new System.Drawing.Size(792, 399);
            this.SetupTabPage.Controls.SetChildIndex(this.label9, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.S100_HardwareRev, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label8, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.S100_FirmwareRev, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.label7, 0);
            this.SetupTabPage.Controls.SetChildIndex(this.S100_FPGARev, 0);
            // 
            // ProcedureButton
            // 
            this.ProcedureButton.Location = new System.Drawing.Point(3, -1);
            this.ProcedureButton.Size = new System.Drawing.Size(86, 29);
            // 
            // Results_Tab
            // 
            this.Results_Tab.BackColor = System.Drawing.SystemColors.Control;
            this.Results_Tab.Controls.Add(this.S100_Test1200);
            this.Results_Tab.Controls.Add(this.S100_Test2400);
            this.Results_Tab.Controls.Add(this.S100_Test19200);
            this.Results_Tab.Controls.Add(this.S100_Test38400);
            this.Results_Tab.Controls.Add(this.S100_Test4800);
            this.Results_Tab.Controls.Add(this.S100_Test57600);
            this.Results_Tab.Controls.Add(this.S100_Test115200);
            this.Results_Tab.Controls.Add(this.S100_Test9600);
            this.Results_Tab.Location = new System.Drawing.Point(4, 25);
            this.Results_Tab.Margin = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Name = "Results_Tab";
            this.Results_Tab.Padding = new System.Windows.Forms.Padding(4);
            this.Results_Tab.Size = new System.Drawing.Size(517, 399);
            this.Results_Tab.TabIndex = 2;
            this.Results_Tab.Text = "Results";
            // 
            // S100_Test1200
            // 
            this.S100_Test1200.AutoCheck = false;
            this.S100_Test1200.AutoSize = true;
            this.S100_Test1200.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.S100_Test1200.Location = new System.Drawing.Point(30, 26);
            this.S100_Test1200.Margin = new System.Windows.Forms.Padding(4);
            this.S100_Test1200.Name = "S100_Test1200";
            this.S100_Test1200.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.S100_Test1200.Size = new System.Drawing.Size(118, 20);
            this.S100_Test1200.TabIndex = 22;
            this.S100_Test1200.Text = "1200 Baud Test";
            this.S100_Test1200.UseVisualStyleBackColor = true;
            // 
            // S100_Test2400
            // 
            this.S100_Test2400.AutoCheck = false;
            this.S100_Test2400.AutoSize = true;
            this.S100_Test2400.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.S100_Test2400.Location = new System.Drawing.Point(30, 54);
            this.S100_Test2400.Margin = new System.Windows.Forms.Padding(4);
            this.S100_Test2400.Name = "S100_Test2400";
            this.S100_Test2400.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.S100_Test2400.Size = new System.Drawing.Size(118, 20);
            this.S100_Test2400.TabIndex = 17;
            this.S100_Test2400.Text = "2400 Baud Test";
            this.S100_Test2400.UseVisualStyleBackColor = true;
            this.S100_Test2400.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // S100_Test19200
            // 
            this.S100_Test19200.AutoCheck = false;
            this.S100_Test19200.AutoSize = true;
            this.S100_Test19200.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.S100_Test19200.Location = new System.Drawing.Point(30, 138);
            this.S100_Test19200.Margin = new System.Windows.Forms.Padding(4);
            this.S100_Test19200.Name = "S100_Test19200";
            this.S100_Test19200.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.S100_Test19200.Size = new System.Drawing.Size(129, 20);
            this.S100_Test19200.TabIndex = 27;
            this.S100_Test19200.Text = "19,200 Baud Test";
            this.S100_Test19200.UseVisualStyleBackColor = true;
            // 
            // S100_Test38400
            // 
            this.S100_Test38400.AutoCheck = false;
            this.S100_Test38400.AutoSize = true;
            this.S100_Test38400.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.S100_Test38400.Location = new System.Drawing.Point(30, 166);
            this.S100_Test38400.Margin = new System.Windows.Forms.Padding(4);
            this.S100_Test38400.Name = "S100_Test38400";
            this.S100_Test38400.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.S100_Test38400.Size = new System.Drawing.Size(129, 20);
            this.S100_Test38400.TabIndex = 24;
            this.S100_Test38400.Text = "38,400 Baud Test";
            this.S100_Test38400.UseVisualStyleBackColor = true;
            // 
            // S100_Test4800
            // 
            this.S100_Test4800.AutoCheck = false;
            this.S100_Test4800.AutoSize = true;
            this.S100_Test4800.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.S100_Test4800.Location = new System.Drawing.Point(30, 82);
            this.S100_Test4800.Margin = new System.Windows.Forms.Padding(4);
            this.S100_Test4800.Name = "S100_Test4800";
            this.S100_Test4800.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.S100_Test4800.Size = new System.Drawing.Size(118, 20);
            this.S100_Test4800.TabIndex = 18;
            this.S100_Test4800.Text = "4800 Baud Test";
            this.S100_Test4800.UseVisualStyleBackColor = true;
            this.S100_Test4800.Click += new System.EventHandler(this.UpdateTestResults);
            // 
            // S100_Test57600
            // 
            this.S100_Test57600.AutoCheck = false;
            this.S100_Test57600.AutoSize = true;
            this.S100_Test57600.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.S100_Test57600.Location = new System.Drawing.Point(30, 194);
            this.S100_Test57600.Margin = new System.Windows.Forms.Padding(4);
            this.S100_Test57600.Name = "S100_Test57600";
            this.S100_Test57600.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.S100_Test57600.Size = new System.Drawing.Size(129, 20);
            this.S100_Test57600.TabIndex = 25;
            this.S100_Test57600.Text = "57,600 Baud Test";
            this.S100_Test57600.UseVisualStyleBackColor = true;
            // 
            // S100_Test115200
            // 
            this.S100_Test115200.AutoCheck = false;
            this.S100_Test115200.AutoSize = true;
            this.S100_Test115200.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.S100_Test115200.Location = new System.Drawing.Point(30, 222);
            this.S100_Test115200.Margin = new System.Windows.Forms.Padding(4);
            this.S100_Test115200.Name = "S100_Test115200";
            this.S100_Test115200.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.S100_Test115200.Size = new System.Drawing.Size(136, 20);
            this.S100_Test115200.TabIndex = 26;
            this.S100_Test115200.Text = "115,200 Baud Test";
            this.S100_Test115200.UseVisualStyleBackColor = true;
            // 
            // S100_Test9600
            // 
            this.S100_Test9600.AutoCheck = false;
            this.S100_Test9600.AutoSize = true;
            this.S100_Test9600.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.S100_Test9600.Location = new System.Drawing.Point(30, 110);
            this.S100_Test9600.Margin = new System.Windows.Forms.Padding(4);
            this.S100_Test9600.Name = "S100_Test9600";
            this.S100_Test9600.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.S100_Test9600.Size = new System.Drawing.Size(118, 20);
            this.S100_Test9600.TabIndex = 23;
            this.S100_Test9600.Text = "9600 Baud Test";
            this.S100_Test9600.UseVisualStyleBackColor = true;
            // 
            // ReportSave
            // 
            this.ReportSave.Filter = "VALBEZA S100 Report Files|*.html";
            this.ReportSave.Title = "Save M10 Report";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(741, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 22);
            this.label4.TabIndex = 7;
            this.label4.Text = "S100";
            // 
            // S100_FPGARev
            // 
            this.S100_FPGARev.BackColor = System.Drawing.SystemColors.Control;
            this.S100_FPGARev.Location = new System.Drawing.Point(384, 62);
            this.S100_FPGARev.Margin = new System.Windows.Forms.Padding(4);
            this.S100_FPGARev.Name = "S100_FPGARev";
            this.S100_FPGARev.ReadOnly = true;
            this.S100_FPGARev.Size = new System.Drawing.Size(132, 22);
            this.S100_FPGARev.TabIndex = 116;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(287, 15);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 16);
            this.label7.TabIndex = 113;
            this.label7.Text = "Hardware Rev";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // S100_FirmwareRev
            // 
            this.S100_FirmwareRev.BackColor = System.Drawing.SystemColors.Control;
            this.S100_FirmwareRev.Location = new System.Drawing.Point(384, 36);
            this.S100_FirmwareRev.Margin = new System.Windows.Forms.Padding(4);
            this.S100_FirmwareRev.Name = "S100_FirmwareRev";
            this.S100_FirmwareRev.ReadOnly = true;
            this.S100_FirmwareRev.Size = new System.Drawing.Size(132, 22);
            this.S100_FirmwareRev.TabIndex = 114;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(291, 39);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 16);
            this.label8.TabIndex = 115;
            this.label8.Text = "Firmware Rev";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // S100_HardwareRev
            // 
            this.S100_HardwareRev.BackColor = System.Drawing.SystemColors.Control;
            this.S100_HardwareRev.Location = new System.Drawing.Point(384, 12);
            this.S100_HardwareRev.Margin = new System.Windows.Forms.Padding(4);
            this.S100_HardwareRev.Name = "S100_HardwareRev";
            this.S100_HardwareRev.ReadOnly = true;
            this.S100_HardwareRev.Size = new System.Drawing.Size(132, 22);
            this.S100_HardwareRev.TabIndex = 112;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(310, 64);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 16);
            this.label9.TabIndex = 117;
            this.label9.Text = "FPGA Rev";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // VALBEZA_S100BoardTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VALBEZA_S100BoardTester";
            this.Size = new System.Drawing.Size(800, 463);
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
