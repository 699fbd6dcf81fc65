/*
 * Abstract base for one board on a VALBEZA loop: it builds board-level commands and hands them to
 * the loop, and it takes the loop's replies into three queues that a monitor thread drains. For
 * every reply the monitor thread first updates the shared connection, pending, device-error and
 * output state, then passes the reply to the board-level dispatcher here or to the subclass hooks.
 * Firmware and FPGA images are parsed from Intel HEX style files into address-tagged blocks in
 * hexProgram. A separate thread sends those blocks, waiting on volatile acknowledgement flags that
 * the dispatcher sets, and the FPGA blocks are then read back and compared. FPGA contents can also
 * be read out into a new hex file. Loop must be assigned before any send, and startAcquisition
 * must be running for replies, upload acknowledgements included, to be processed at all.
 */
using System;
using System.IO;
using PrivoVan.PSI.Loops;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;

namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// Subclasses supply the board-specific reply handling, error hooks and XML loading.
    /// CreateVALBEZABoardFromXML picks the concrete subclass from a saved type string, and SaveXML
    /// writes that string back in the same form.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class VALBEZABoard : PSIElement
    {
        /// <summary>
        /// Static, so one switch covers every board in the process. It gates the diagnostic events
        /// for errors, success, pending and SCPI status and the decoded status event. In
        /// TimeoutErrorNotify it also marks the board disconnected, which clears the three
        /// data-received flags.
        /// </summary>
        public static bool DiagnosticMode = false;

        /// <summary>
        /// Numeric codes for board models. FilterHexFile compares the low byte of the hex file's
        /// deviceType line with the value of DeviceType, so these numbers must match what firmware
        /// files declare.
        /// </summary>
        public enum PSIDeviceTypes
        {
            DEVICE_TYPE_I400 = 1,
            DEVICE_TYPE_M400 = 2,
            /// <summary>
            /// M40 and M400 share the value 2, so a device reporting type 2 maps to both names.
            /// </summary>
            DEVICE_TYPE_M40 = 2,
            DEVICE_TYPE_D100 = 3,
            DEVICE_TYPE_S100 = 4,
            DEVICE_TYPE_I3200 = 5,
            DEVICE_TYPE_F100 = 6,
            DEVICE_TYPE_E1223 = 7,
            DEVICE_TYPE_M10 = 8,
            DEVICE_TYPE_I200 = 9,
            DEVICE_TYPE_B10 = 10,
            DEVICE_TYPE_N2400 = 11,
            DEVICE_TYPE_F3200 = 12,
            DEVICE_TYPE_H10 = 13,
            DEVICE_TYPE_I404 = 14,
            DEVICE_TYPE_IC101 = 15,
            DEVICE_TYPE_H20 = 16,
            DEVICE_TYPE_A300 = 240,
            DEVICE_TYPE_A500 = 241,
            DEVICE_TYPE_A500_R5T5 = 242,
            DEVICE_TYPE_A500_T10 = 243,
            DEVICE_TYPE_A500_GC = 244,
        }

        /// <summary>
        /// Decoded from the single reason byte that ErrorReasonIn receives. A byte with no named
        /// member still compares unequal to DEVERROR_None and is reported by its number.
        /// </summary>
        private enum DeviceErrorType
        {
            DEVERROR_None = 0x0,
            HighVoltageShort = 0x1,
        }

        /// <summary>
        /// ConfigurationIn copies this many leading bytes of the system configuration reply into
        /// serialNumber, and the bytes that follow are read from this index onward.
        /// </summary>
        public const byte PSI_SERIAL_NUMBER_LENGTH = 10;
        public const uint DATA_NOT_AVAILABLE = 0xFFFFFFFF;
        /// <summary>
        /// Wire bytes a standard value takes on an 8-bit loop, which carries each data byte as two
        /// nibbles: a 4-byte value.
        /// </summary>
        public const int MESSAGE_BYTE_COUNT = 8;
        /// <summary>
        /// Three 4-byte unsigned fields of MessageHeader at offsets 0, 4 and 8. ProcessMessageQueue
        /// writes a header of this size in front of plain 8-bit SENDIO data, and GetMessageHeader
        /// reads it back from the same offsets.
        /// </summary>
        public const int MESSAGE_HEADER_SIZE = 12;
        /// <summary>
        /// Shared retry limit: each firmware or FPGA data block may be resent this many times after
        /// its first send, and VerifyFpga uses it both for resends of a read request and for
        /// compare attempts.
        /// </summary>
        public const uint MAX_UPLOAD_ATTEMPTS = 3;

        /// <summary>
        /// Filled by ConnectIn from an 11-byte CONNECT reply, with reply byte 0 going to
        /// passwordLevel and each following byte to the next field in declaration order, ending
        /// with byte 10 in versionFpgaBuild. All fields stay zero until such a reply arrives.
        /// </summary>
        public struct PSI_CONNECT
        {
            public byte passwordLevel;
            public byte deviceType;
            public byte versionDeviceMinor;
            public byte versionDeviceMajor;
            public byte versionDeviceDebug;
            public byte versionFpgaMinor;
            public byte versionFpgaMajor;
            public byte versionHardware;
            public byte ioInputLength;
            public byte ioOutputLength;
            public byte versionFpgaBuild;
        }

        /// <summary>
        /// Filled by ConfigurationIn from a GETCONFIGURATIONSYSTEM reply. serialNumber stays null
        /// until the first such reply, which SerialNumber and IsSerialNumberValid depend on and
        /// which SaveXML checks before writing it.
        /// </summary>
        public struct PSI_CONFIGURE
        {
            public byte[] serialNumber;
            public byte timeoutSec;
            public byte safeOnTimeout;
            public bool terminalMode;
            public bool checksumASCII;
            public byte frequency;
        }

        /// <summary>
        /// Decoded by DecodeStatus from byte 5 of a status reply, with Connected as bit 0 through
        /// OSB as bit 7.
        /// </summary>
        public struct STATUS
        {
            public bool Connected;
            public bool Pending;
            public bool EAV;
            public bool QSB;
            public bool MAV;
            public bool ESB;
            public bool RQS;
            public bool OSB;
        }

        /// <summary>
        /// Decoded from the 16-bit word at offset 12. Voltage through Temperature are bits 0 to 4,
        /// and Calibration through Overrange are bits 8 to 11.
        /// </summary>
        public struct STATUS_QUESTIONABLE
        {
            public bool Voltage;
            public bool Current;
            public bool Time;
            public bool Power;
            public bool Temperature;
            public bool Calibration;
            public bool Zero;
            public bool Eeprom;
            public bool Overrange;
        }

        /// <summary>
        /// Decoded from byte 18 of the status reply, with OperationComplete as bit 0 through
        /// PowerOn as bit 7.
        /// </summary>
        public struct STATUS_STANDARD
        {
            public bool OperationComplete;
            public bool RequestControl;
            public bool QueryError;
            public bool DeviceDependentError;
            public bool ExecutionError;
            public bool CommandError;
            public bool UserRequest;
            public bool PowerOn;
        }

        /// <summary>
        /// Decoded from the 16-bit word at offset 6. Measuring through Reading are bits 4 to 7.
        /// </summary>
        public struct STATUS_OPERATION
        {
            public bool Calibrating;
            public bool Setting;
            public bool Ranging;
            public bool Measuring;
            public bool WaitingForTrigger;
            public bool Saving;
            public bool Reading;
        }

        /// <summary>
        /// The extra capitalised names are aliases with the same two underlying values, so code may
        /// use either spelling. GetIORequest treats SINGLE specially and sends DATASTREAM polls for
        /// every other value.
        /// </summary>
        public enum IOModes
        {
            SINGLE,
            STREAMING,
            Single = SINGLE, Datastream = STREAMING, DataStream = STREAMING
        }

        public enum IOStates
        {
            SINGLE, STREAMING
        }

        /// <summary>
        /// Negative codes a reply carries in ErrorCode. The dispatcher casts that integer to this
        /// enum before passing it to the CommandReceived events, so a code with no member here
        /// still arrives as its number.
        /// </summary>
        public enum ErrorCodes
        {
            None = 0,
            UndefinedHeader = -113,
            UnexpectedNumberOfParameters = -115,
            NumericDataError = -120,
            InvalidCharacterInNumber = -121,
            NotConnected = -200,
            CommandProtected = -203,
            SettingConflict = -221,
            DataOutOfRange = -222,
            IllegalParameterValue = -224,
            DataCorruptOrStale = -230,
            HardwareError = -240,
            HardwareMissing = -241,
            CorruptMedia = -253,
            OutOfMemory = -291,
            DeviceBusy = -311,
            ProgramNotLoaded = -335,
            QueueOverflow = -350,
            DataNotAvailable = -401,
            // Other names the windows and testers use: no error, and the loop's communication timeout.
            NoError = None, NONE = None, noError = None, NO_ERROR = None, E_NoError = None, RETURNED_OK = None,
            VALBEZASuccess = None,
            VALBEZACommunicationTimeOut = PrivoVan.Common.VALBEZAErrorCode.ERROR_COMM_TIMEOUT,
            E_COMMUNICATION = PrivoVan.Common.VALBEZAErrorCode.ERROR_COMM_TIMEOUT,
        }

        /// <summary>
        /// Command byte placed in each outgoing message and matched against a reply's Command in
        /// ProcessExplicitBLResponse. The values sit in separate ranges: 0xF0 to 0xFF, 0xE0 to
        /// 0xEA, 0xD0 to 0xDA, 0xC0 to 0xCA, plus 0xBF.
        /// </summary>
        public enum StandardBLMessageCodes
        {
            SENDIO = 0xF0,
            CONFIGURE = 0xF1,
            CONNECT = 0xF2,
            DLSTART = 0xF3,
            DLDATA = 0xF4,
            DLEND = 0xF5,
            GETCALIBRATION = 0xF6,
            GETCONFIGURATIONSYSTEM = 0xF7,
            GETCONFIGURATION = 0xF8,
            GETOUTPUT = 0xF9,
            GETSTATUS = 0xFA,
            GETVALUE = 0xFB,
            RESETNOBOOT = 0xFC,
            TIMEDOUT = 0xFF,
            CLS = 0xE0,
            ESE = 0xE1,
            RCL = 0xE2,
            RST = 0xE3,
            SAV = 0xE4,
            FPGA_READ_REGISTER = 0xE5,
            FPGA_WRITE_REGISTER = 0xE6,
            FPGAERASE = 0xE8,
            ULFPGADATA = 0xE9,
            DLFPGADATA = 0xEA,
            ABORT = 0xD0,
            DATACLEAR = 0xD1,
            DATAFEED = 0xD2,
            DATAPOINTS = 0xD3,
            DATASTREAM = 0xD4,
            DATAVALUE = 0xD5,
            INITIATE = 0xD6,
            TRIGGERCOUNT = 0xD7,
            TRIGGERDELAY = 0xD8,
            TRIGGERPOINTS = 0xD9,
            TRIGGERSOURCE = 0xDA,
            SYSTEMCOMMCHECKSUM = 0xC0,
            SYSTEMCOMMECHO = 0xC1,
            SYSTEMCOMMIDENTITY = 0xC2,
            SYSTEMCOMMTERMINAL = 0xC3,
            SYSTEMCOMMTIMEOUT = 0xC4,
            SYSTEMFREQUENCY = 0xC5,
            SYSTEMPASSWORD = 0xC6,
            SYSTEMSAFESTATE = 0xC7,
            SYSTEMSERIALNUMBER = 0xC8,
            SYSTEMSTATUSQUESTIONABLEENABLE = 0xC9,
            SYSTEMSTATUSOPERATIONENABLE = 0xCA,
            GETERRORREASON = 0xBF
        }

        /// <summary>
        /// Three 4-byte counters that GetMessageHeader reads from the start of an IO reply's data.
        /// a500Time is in the tick unit that GetTimeFromA500Time divides by 10000.
        /// </summary>
        public struct MessageHeader
        {
            public uint a500Time;
            public uint a500SampleCount;
            public uint deviceSampleCount;
        }

        [ComVisible(false)]
        public delegate void FpgsRegisterInDelegate(byte[] data);
        /// <summary>
        /// Raised by the dispatcher with the data of each FPGA_READ_REGISTER reply.
        /// </summary>
        public event FpgsRegisterInDelegate FpgaRegisterIn;

        [ComVisible(false)]
        public delegate void FpgsRegisterWriteInDelegate(byte[] data);
        /// <summary>
        /// Raised with the data of each FPGA_WRITE_REGISTER reply.
        /// </summary>
        public event FpgsRegisterInDelegate FpgaRegisterWriteIn;

        [ComVisible(false)]
        public delegate void SCPIStatusChangeDelegate(byte status);
        /// <summary>
        /// Raised in diagnostic mode with the Status byte of every reply that ProcessMessageQueue
        /// handles, whatever queue it came from.
        /// </summary>
        public event SCPIStatusChangeDelegate SCPIStatusChanged;

        [ComVisible(false)]
        public delegate void StatusInDelegate(STATUS status, STATUS_QUESTIONABLE statusQues, STATUS_STANDARD statusStand, STATUS_OPERATION statusOper);
        /// <summary>
        /// Raised only in diagnostic mode, after a 20-byte GETSTATUS reply without error has been
        /// fully decoded.
        /// </summary>
        public event StatusInDelegate StatusIn;

        /// <summary>
        /// These CommandReceived events each receive the reply's error code for the matching
        /// command. DeviceConnected is the exception: ConnectIn raises it with None, and only for
        /// an error-free 11-byte connect reply.
        /// </summary>
        public event CommandReceived InitiateIn;
        public event CommandReceived AbortIn;
        public event CommandReceived ResetIn;
        public event CommandReceived SetChecksumASCIIIn;
        public event CommandReceived SetSafeOnTimeoutIn;
        public event CommandReceived SetSerialNumberIn;
        public event CommandReceived SetTerminalModeIn;
        public event CommandReceived SetTimeoutIn;
        public event CommandReceived SetPasswordIn;
        public event CommandReceived SetFrequencyIn;
        public event CommandReceived DeviceConnected;
        /// <summary>
        /// Raised with the whole reply, only in diagnostic mode and only for a foreground reply
        /// whose error code is CommandProtected.
        /// </summary>
        public event MessageReturn CommandProtected;
        public event CommandReceived TriggerSourceIn;

        /// <summary>
        /// Receives the freshly decoded configuration struct each time a 67-byte system
        /// configuration reply arrives without error.
        /// </summary>
        public event ConfigurationSystemDelegate ConfigurationSystemIn;

        [ComVisible(false)]
        public delegate void DownloadProgressDelegate(int percent);
        /// <summary>
        /// Reports progress while the FPGA contents are read into a file by DLFpga.
        /// FpgaUploadProgressChanged below is the counterpart for FPGA uploads.
        /// </summary>
        public event DownloadProgressDelegate FpgaDownloadProgressChanged;

        public event UploadProgressDelegate FpgaUploadProgressChanged;

        /// <summary>
        /// Receives both upload failures and verify failures, since OnFpgaVerifyError raises this
        /// same event.
        /// </summary>
        public event Action<string> FpgaUploadError;

        /// <summary>
        /// A single callback rather than an event. FilterHexFile asks it whether to continue when a
        /// hex file's version is incompatible, and a true return lets the load go on.
        /// </summary>
        public Func<string, bool> InvalidVersionApproval;

        public event Action<string> FpgaReadError;

        public event Action FpgaUploadSuccess;
        public event Action<bool> FpgaUploadActiveToggled;
        public event Action<bool> FpgaDownloadActiveToggled;
        /// <summary>
        /// In diagnostic mode it is raised with true on an echo error and with false by
        /// MessageSuccessNotify after a good message.
        /// </summary>
        public event Action<bool> EchoErrorEvent;

        /// <summary>
        /// The three error channels are set to true by their Notify methods, and
        /// MessageSuccessNotify resets all three to false while setting MessageSuccess to true. A
        /// channel left null is skipped.
        /// </summary>
        [Category("Error Handling Channels")]
        public ReadbackChannel TimeoutError
        {
            get { return _TimeoutError; }
            set { _TimeoutError = value; }
        }

        [Category("Error Handling Channels")]
        public ReadbackChannel EchoError
        {
            get { return _EchoError; }
            set { _EchoError = value; }
        }

        [Category("Error Handling Channels")]
        public ReadbackChannel ChecksumError
        {
            get { return _ChecksumError; }
            set { _ChecksumError = value; }
        }

        [Category("Error Handling Channels")]
        public ReadbackChannel MessageSuccess
        {
            get { return _MessageSuccess; }
            set { _MessageSuccess = value; }
        }

        /// <summary>
        /// Loop address of the board. CreateVALBEZABoardFromXML sets it from the decimal text of
        /// the third child node, and SaveXML writes it back as a decimal string.
        /// </summary>
        [Category("VALBEZA Loop")]
        public byte Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        /// <summary>
        /// Returns a copy of the struct, so changes made by a caller do not reach the board.
        /// </summary>
        [Browsable(false)]
        public PSI_CONNECT Connect
        {
            get { return connectMessage; }
        }

        [Browsable(false)]
        public PSI_CONFIGURE SystemConfiguration
        {
            get { return configureMessage; }
        }

        /// <summary>
        /// Cleared at the start of each firmware or FPGA transfer thread.
        /// </summary>
        [Browsable(false)]
        public bool explicitTimeout
        {
            get { return this._explicitTimeout; }
            set { this._explicitTimeout = value; }
        }

        /// <summary>
        /// A change only reaches IOState when GetIORequest runs next.
        /// </summary>
        [Browsable(false)]
        public IOModes IOMode
        {
            get { return _IOMode; }
            set
            {
                _IOMode = value;
            }
        }

        [Browsable(false)]
        public IOModes IOState
        {
            get { return _IOState; }
            set { _IOState = value; }
        }

        /// <summary>
        /// When false, IsActive returns false, so IO polling for this board stops. Firmware and
        /// FPGA transfers turn it off and set it back on when they end or fail.
        /// </summary>
        [Browsable(false)]
        public bool sendIO
        {
            get { return _sendIO; }
            set
            {
                if (DiagnosticMode)
                    _sendIO = value;
                else
                    _sendIO = value;
            }
        }

        [Browsable(false)]
        public bool ValidVersion
        {
            get { return _ValidVersion; }
            set { _ValidVersion = value; }
        }

        /// <summary>
        /// The setter runs for every reply ProcessMessageQueue handles, so OnConnectedToggled is
        /// raised on each one even when the value has not changed. A false value also clears the
        /// three data-received flags.
        /// </summary>
        [Browsable(false)]
        public bool Connected
        {
            get
            {
                return _Connected;
            }
            set 
            {
                _Connected = value;
                if (!value)
                {
                    _DeviceValueInFlag = false;
                    _DeviceConfigurationInFlag = false;
                    _SystemConfigurationInFlag = false;
                }
                OnConnectedToggled(value); 
            }
        }

        /// <summary>
        /// This flag and the two below are set when the GETVALUE, GETCONFIGURATION and
        /// GETCONFIGURATIONSYSTEM replies are handled, and cleared when Connected goes false.
        /// InitializeData requests all three.
        /// </summary>
        [Browsable(false)]
        public bool DeviceValueInFlag
        {
            get { return _DeviceValueInFlag; }
        }

        [Browsable(false)]
        public bool DeviceConfigurationInFlag
        {
            get { return _DeviceConfigurationInFlag; }
        }

        [Browsable(false)]
        public bool SystemConfigurationInFlag
        {
            get { return _SystemConfigurationInFlag; }
        }


        /// <summary>
        /// Decodes all 10 serial bytes as ASCII, so trailing zero bytes come back as '\0'
        /// characters in the string. Before any configuration reply serialNumber is null, and
        /// GetString then throws.
        /// </summary>
        public String SerialNumber()
        {
            ASCIIEncoding encoder = new ASCIIEncoding();
            return encoder.GetString(configureMessage.serialNumber);
        }

        /// <summary>
        /// A serial number counts as valid if any byte is nonzero. This throws if no configuration
        /// has been received, because serialNumber is then null.
        /// </summary>
        public bool IsSerialNumberValid()
        {
            int sum = 0;
            for (int i = 0; i < configureMessage.serialNumber.Length; i++)
                sum += configureMessage.serialNumber[i];
            return sum > 0;
        }

        /// <summary>
        /// FilterHexFile rejects every hex file while this is zero, so it must be set before an
        /// upload.
        /// </summary>
        [Browsable(false)]
        public PSIDeviceTypes DeviceType { set { _DeviceType = value; } get { return _DeviceType; } }

        [Browsable(false)]
        public String DeviceVersion
        {
            // For example, major 2, minor 5 and debug byte 0x62 give "2.5b". A debug byte that is
            // not a letter is left out, giving "2.5".
            get
            {
                string debug = "";
                if (Char.IsLetter((char)connectMessage.versionDeviceDebug))
                    debug = ((char)connectMessage.versionDeviceDebug).ToString();
                return "" + connectMessage.versionDeviceMajor + "." + connectMessage.versionDeviceMinor + debug;
            }
        }

        [Browsable(false)]
        public String FPGAVersion
        {
            // All three parts come from the last valid connect reply, so the string is "0.0.0"
            // before one arrives.
            get { return "" + connectMessage.versionFpgaMajor + "." + connectMessage.versionFpgaMinor + "." + connectMessage.versionFpgaBuild; }
        }

        [Browsable(false)]
        public String HardwareVersion
        {
            get { return connectMessage.versionHardware.ToString(); }
        }

        [Browsable(false)]
        public bool Reset
        {
            get { return _Reset; }
            set { _Reset = value; }
        }

        [Browsable(false)]
        public bool Measuring
        {
            get { return _Measuring;}
        }

        [Browsable(false)]
        public bool Pending
        {
            // Mirrors ExplicitMessagePending, which ProcessMessageQueue copies from the Pending
            // bit of each reply. The FPGA erase sequence waits on this property.
            get { return ExplicitMessagePending; }
        }

        [Browsable(false)]
        public bool Triggering
        {
            get { return _Triggering; }
        }

        [Browsable(false)]
        public bool sendExplicit
        {
            get { return _sendExplicit; }
            set { _sendExplicit = value; }
        }

        /// <summary>
        /// Every send in this class goes through this loop, so it must be set before any Get or Set
        /// call, upload or IO poll.
        /// </summary>
        [Browsable(false)]
        public VALBEZALoop Loop
        {
            get { return _Loop; }
            set { _Loop = value; }
        }

        /// <summary>
        /// Updated from the terminal flag of each system configuration reply. SetTerminalMode only
        /// sends the command and does not change this value.
        /// </summary>
        [Browsable(false)]
        public bool TerminalMode
        {
            get { return _TerminalMode; }
            set { _TerminalMode = value; }
        }

        [Browsable(false)]
        public bool IsAcquisitionStarted
        {
            get { return _acquisitionStarted; }
        }

        //  Data
        private volatile bool ResetNoBootIn = false;
        /// <summary>
        /// These flags, with ResetNoBootIn above, are set by the reply dispatcher on the monitor
        /// thread and polled in spin loops by the transfer threads. volatile makes each poll read
        /// the current value, and each sender clears its flag just before sending so an old
        /// acknowledgement is not counted.
        /// </summary>
        private volatile bool DLStartIn = false;
        private volatile bool DLDataIn = false;
        private volatile bool DLEndIn = false;
        /// <summary>
        /// True from a GetOutput call until its GETOUTPUT reply, or until a reply shows the board
        /// disconnected. While it is set, a SetupChanged bit in a reply does not queue another
        /// GETOUTPUT.
        /// </summary>
        private bool OutputPending = false;

        /// <summary>
        /// Lets ProcessMessageQueue act only on changes of a reply's DeviceError bit, so the error
        /// reason is requested once per error episode rather than once per reply.
        /// </summary>
        private bool _deviceError = false;

        protected bool _DeviceValueInFlag = false;
        protected bool _DeviceConfigurationInFlag = false;
        protected bool _SystemConfigurationInFlag = false;
        /// <summary>
        /// Filled by FilterHexFile from the hex file's version line and sent in the DLSTART
        /// payload.
        /// </summary>
        private byte uploadVersionMinor = 0;
        private byte uploadVersionMajor = 0;

        private PSIDeviceTypes _DeviceType;
        protected bool _ValidVersion;
        private Thread monitorThread;
        /// <summary>
        /// Loop condition of the monitor thread. stopAcquisition sets it false, and
        /// startAcquisition sets it true again before starting a new thread.
        /// </summary>
        protected bool monitor = true;
        protected VALBEZALoop _Loop;
        protected byte _Address;
        /// <summary>
        /// The loop thread adds replies through the Queue methods under each queue's own lock, and
        /// the monitor thread removes them under the same lock.
        /// </summary>
        protected Queue<VALBEZALoopInMessage> InIOQueue = new Queue<VALBEZALoopInMessage>();
        protected Queue<VALBEZALoopInMessage> InExplicitBLQueue = new Queue<VALBEZALoopInMessage>();
        protected Queue<VALBEZALoopInMessage> InExplicitBSQueue = new Queue<VALBEZALoopInMessage>();
        protected Thread DownloadThread;
        /// <summary>
        /// Holds byte[] blocks while an upload is prepared and sent. A ULFPGADATA reply replaces it
        /// with an ArrayList of the reply's bytes, which VerifyFpga and DLFpga then read, so its
        /// contents depend on the step in progress.
        /// </summary>
        protected ArrayList hexProgram;
        protected bool PassBLMessages = false;
        /// <summary>
        /// Overwritten from every processed reply; read through the Pending property.
        /// </summary>
        protected bool ExplicitMessagePending = false;
        protected bool _sendIO = true;
        protected bool _sendExplicit = true;
        protected bool _Connected = false;
        protected bool _Measuring = false;
        protected bool _Triggering = false;
        protected bool _Reset = false;
        protected bool _explicitTimeout = false;
        protected bool _TerminalMode;
        protected bool explicitError = false;
        private IOModes _IOMode;
        private IOModes _IOState;
        private PSI_CONNECT connectMessage;
        /// <summary>
        /// Public field as well as the SystemConfiguration property. ConfigurationIn replaces the
        /// whole struct on each valid reply.
        /// </summary>
        public PSI_CONFIGURE configureMessage;
        private STATUS status;
        private STATUS_QUESTIONABLE statusQues;
        private STATUS_STANDARD statusStand;
        private STATUS_OPERATION statusOper;
        /// <summary>
        /// Writer for the FPGA read-back file. ReadFpga opens it, and DLFpga and its error paths
        /// close it.
        /// </summary>
        private StreamWriter FileFPGA;
        /// <summary>
        /// Tick value of the first header in the current run. GetTimeFromA500Time subtracts it, and
        /// GetMessageHeader resets it while _resetA500Time is set or when the clock goes backwards.
        /// </summary>
        private uint _a500StartTime = 0;
        private bool _resetA500Time = true;
        protected ReadbackChannel _TimeoutError;
        protected ReadbackChannel _EchoError;
        protected ReadbackChannel _ChecksumError;
        protected ReadbackChannel _MessageSuccess;
        private bool _acquisitionStarted;

        /// <summary>
        /// Hooks that run last in the matching Notify method, after the channels and any diagnostic
        /// events have been updated.
        /// </summary>
        protected abstract void TimeoutErrorBS();
        protected abstract void EchoErrorBS();
        protected abstract void ChecksumErrorBS();
        protected abstract void MessageSuccessBS();
        public abstract void LoadXML(XmlNode loopNode);
        /// <summary>
        /// Both hooks receive the value ProcessMessageQueue returns, which is null when a null was
        /// queued. For IO replies from 8-bit SENDIO it already carries the 12-byte header.
        /// </summary>
        protected abstract void ProcessIOResponse(VALBEZALoopInMessage IOmessage);
        protected abstract void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage);

        /// <summary>
        /// Reads the three counters in the machine's byte order, the same order ProcessMessageQueue
        /// used to write them. The data must hold at least 12 bytes, otherwise BitConverter throws.
        /// </summary>
        public MessageHeader GetMessageHeader(byte[] data)
        {
            MessageHeader header;
            header.a500Time = BitConverter.ToUInt32(data, 0);
            header.a500SampleCount = BitConverter.ToUInt32(data, 4);
            header.deviceSampleCount = BitConverter.ToUInt32(data, 8);
            // The reference time restarts on the first header after INITIATE, or whenever the
            // device clock goes backwards. This keeps GetTimeFromA500Time relative to the current
            // run.
            if (_resetA500Time || header.a500Time < _a500StartTime)
            {
                _resetA500Time = false;
                _a500StartTime = header.a500Time;
            }
            return header;
        }

        public static VALBEZABoard CreateVALBEZABoardFromXML(XmlNode boardNode)
        {
            // The board node's first three children must be type, name and address, in that order.
            // An unknown type returns null.
            XmlNode typeNode = boardNode.FirstChild;
            VALBEZABoard board;
            // The type text is matched exactly and case-sensitively. These are the strings SaveXML
            // produces by stripping the class name, for example "I404" for VALBEZA_I404Board.
            switch (typeNode.FirstChild.Value)
            {
                case "I400":
                    board = new VALBEZA_I400Board();
                    break;
                case "M40":
                    board = new VALBEZA_M40Board();
                    break;
                case "S100":
                    board = new VALBEZA_S100Board();
                    break;
                case "I3200":
                    board = new VALBEZA_I3200Board();
                    break;
                case "F100":
                    board = new VALBEZA_F100Board();
                    break;
                case "F3200":
                    board = new VALBEZA_F3200Board();
                    break;
                case "E1223":
                    board = new VALBEZA_E1223Board();
                    break;
                case "M10":
                    board = new VALBEZA_M10Board();
                    break;
                case "M400":
                    board = new VALBEZA_M400Board();
                    break;
                case "D100":
                    board = new VALBEZA_D100Board();
                    break;
                case "I200":
                    board = new VALBEZA_I200Board();
                    break;
                case "B10":
                    board = new VALBEZA_B10Board();
                    break;
                case "N2400":
                    board = new VALBEZA_N2400Board();
                    break;
                case "H10":
                    board = new VALBEZA_H10Board();
                    break;
                case "H20":
                    board = new VALBEZA_H20Board();
                    break;
                case "I404":
                    board = new VALBEZA_I404Board();
                    break;
                case "IC101":
                    board = new VALBEZA_IC101Board();
                    break;
                default:
                    return null;
            }
            XmlNode nameNode = typeNode.NextSibling;
            board.Name = nameNode.FirstChild.Value;
            XmlNode addressNode = nameNode.NextSibling;
            // The address must be decimal text from 0 to 255. Larger or non-numeric text makes
            // Convert.ToByte throw, and the exception reaches the caller.
            board.Address = Convert.ToByte(addressNode.FirstChild.Value);
            return board;
        }

        /// <summary>
        /// Delegates to the channel-count constructor with zero channels. Both constructors leave
        /// IOMode at SINGLE and give the board an empty hexProgram list.
        /// </summary>
        public VALBEZABoard() : this(0)
        {
            hexProgram = new ArrayList();
            _IOMode = IOModes.SINGLE;
        }
        public VALBEZABoard(int channels) : base(channels)
        {
            hexProgram = new ArrayList();
            _IOMode = IOModes.SINGLE;
        }

        /// <summary>
        /// Queues three LOW-priority background requests. When their replies are dispatched, the
        /// three data-received flags are set and the subclass value and configuration hooks run.
        /// </summary>
        public virtual void InitializeData()
        {
            GetConfigurationSystem(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.LOW);
            GetConfiguration(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.LOW);
            GetValue(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.LOW);
        }

        /// <summary>
        /// Builds the poll the loop sends for IO, at CRITICAL priority with a 2-byte zero payload.
        /// </summary>
        public virtual VALBEZALoopOutMessage GetIORequest()
        {
            // The current mode is copied to IOState on every poll, so a mode change takes effect
            // on the next IO request.
            if (IOMode != IOState)
            {
                IOState = IOMode;
            }
            VALBEZALoopOutMessage message = null;

            switch (IOMode)
            {
                case IOModes.SINGLE:
                    message = Loop.GetLoopOutMessage(this, PSIMessagePriority.CRITICAL, VALBEZALoopOutMessage.MessageType.SENDIO, (byte)StandardBLMessageCodes.SENDIO, new byte[2], StandardBLMessageCodes.SENDIO.ToString());
                    break;
                default:
                    // Any mode other than SINGLE polls with DATASTREAM instead of SENDIO.
                    message = Loop.GetLoopOutMessage(this, PSIMessagePriority.CRITICAL, VALBEZALoopOutMessage.MessageType.SENDIO, (byte)StandardBLMessageCodes.DATASTREAM, new byte[2], StandardBLMessageCodes.DATASTREAM.ToString());
                    break;
            }
            // The poll is marked background so that its errors are treated like those of other
            // background traffic in ProcessMessageQueue.
            message.BackgroundMessage = true;
            return message;
        }

        
        /// <summary>
        /// Both conditions must hold, so turning sendIO off silences this board even while the loop
        /// itself stays active.
        /// </summary>
        public override bool IsActive()
        {
            return Loop.IsActive() && sendIO;
        }

        /// <summary>
        /// Writes the backing field directly, which has the same effect as setting sendIO.
        /// </summary>
        public void SetActive(bool active)
        {
            this._sendIO = active;
        }

        /// <summary>
        /// Notify event and update channel.
        /// </summary>
        public void TimeoutErrorNotify()
        {
            // Order matters: the channel is updated first, then the diagnostic events and the
            // disconnect, and the subclass hook runs last.
            if (TimeoutError != null)
            {
                TimeoutError.updateChannel(new DigitalData(true));
            }
            if (DiagnosticMode)
            {
                OnTimeoutErrorEvent(true);
                Connected = false;
            }
            TimeoutErrorBS();
        }

        /// <summary>
        /// Notify event and update channel.
        /// </summary>
        public void EchoErrorNotify()
        {
            if (EchoError != null)
            {
                EchoError.updateChannel(new DigitalData(true));
            }
            if (DiagnosticMode)
            {
                OnEchoErrorEvent(true);
            }
            EchoErrorBS();
        }

        /// <summary>
        /// Notify event and update channel.
        /// </summary>
        public void ChecksumErrorNotify()
        {
            if (ChecksumError != null)
            {
                ChecksumError.updateChannel(new DigitalData(true));
            }
            if (DiagnosticMode)
            {
                OnChecksumErrorEvent(true);
            }
            ChecksumErrorBS();
        }

        /// <summary>
        /// Notify event and update channel.
        /// </summary>
        public void MessageSuccessNotify()
        {
            if (TimeoutError != null)
            {
                TimeoutError.updateChannel(new DigitalData(false));
            }
            if (EchoError != null)
            {
                EchoError.updateChannel(new DigitalData(false));
            }
            if (ChecksumError != null)
            {
                ChecksumError.updateChannel(new DigitalData(false));
            }
            if (MessageSuccess != null)
            {
                MessageSuccess.updateChannel(new DigitalData(true));
            }

            if (DiagnosticMode)
            {
                OnEchoErrorEvent(false);
                OnChecksumErrorEvent(false);
                OnTimeoutErrorEvent(false);
                OnMessageSuccessEvent();
            }

            MessageSuccessBS();
        }

        /// <summary>
        /// The type element is the class name with its prefix and suffix removed, for example
        /// VALBEZA_M10Board gives "M10". Type, name and address come first and in this order
        /// because CreateVALBEZABoardFromXML reads them as the first three children. The version
        /// elements written after them are not read back by that method.
        /// </summary>
        public virtual void SaveXML(XmlWriter writer)
         {
             writer.WriteStartElement("board");
             writer.WriteElementString("type", GetType().Name.Replace("VALBEZA_", "").Replace("Board", ""));
             writer.WriteElementString("name", this.Name);
             writer.WriteElementString("address", Address.ToString());
             writer.WriteElementString("deviceversion", DeviceVersion);
             writer.WriteElementString("fpgaversion", FPGAVersion);
             writer.WriteElementString("hardwareversion", HardwareVersion);
             if (this.configureMessage.serialNumber != null)
             {
                 string serial = new ASCIIEncoding().GetString(this.configureMessage.serialNumber);
                 writer.WriteElementString("serial", serial);
             }
             SaveXML_BS(writer);
             writer.WriteEndElement();
         }

        /// <summary>
        /// Subclasses write extra elements here, inside the board element, before SaveXML closes
        /// it.
        /// </summary>
        protected virtual void SaveXML_BS(XmlWriter writer)
        {

        }

        /// <summary>
        /// Called on the loop's side. Locking the queue object itself is what makes this safe
        /// alongside the Dequeue in ProcessMessageQueue, which takes the same lock.
        /// </summary>
        public void QueueIOMessage(VALBEZALoopInMessage message)
        {
            lock (InIOQueue)
                InIOQueue.Enqueue(message);
        }

        public void QueueExplicitBSMessage(VALBEZALoopInMessage message)
        {
            lock (InExplicitBSQueue)
                InExplicitBSQueue.Enqueue(message);
        }

        public void QueueExplicitBLMessage(VALBEZALoopInMessage message)
        {
            lock (InExplicitBLQueue)
                InExplicitBLQueue.Enqueue(message);
        }

        /// <summary>
        /// monitor is set true after the thread is created and before it starts, so a flag left
        /// false by an earlier stopAcquisition cannot end the new thread at its first check.
        /// </summary>
        public override void startAcquisition()
        {
            this.monitorThread = new Thread(new ThreadStart(monitorResponseBuffers));
            this.monitor = true;
            this.monitorThread.Start();
            _acquisitionStarted = true;
            this.OnAcquisitionStarted();
        }

        /// <summary>
        /// The monitor thread is not joined. It exits at its next loop check once monitor is false,
        /// and the 100 ms sleep only gives it time to do so.
        /// </summary>
        public override void stopAcquisition()
        {
            this.monitor = false;
            //Give it a moment to stop.
            Thread.Sleep(100);
            _acquisitionStarted = false;
            this.OnAcquisitionStopped();
        }

        public override void InitializeHardware()
        {
            
        }

        public override void shutdownHardware()
        {
            
        }

        /// <summary>
        /// Empty defaults. The dispatcher calls these for GETVALUE, GETOUTPUT, GETCALIBRATION and
        /// GETCONFIGURATION replies, and a subclass overrides those it decodes.
        /// </summary>
        protected virtual void ProcessBoardValue(VALBEZALoopInMessage value)
        {

        }

        protected virtual void ProcessBoardOutput(VALBEZALoopInMessage output)
        {

        }

        protected virtual void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
            
        }

        protected virtual void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {

        }

        protected virtual void ProcessBoardSetup(VALBEZALoopInMessage setup)
        {

        }

        /// <summary>
        /// By default a setup refresh is a GETOUTPUT at MEDIUM priority, which also sets
        /// OutputPending.
        /// </summary>
        public virtual void GetSetup(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage)
        {
            GetOutput(background, PSIMessagePriority.MEDIUM);
        }

        /// <summary>
        /// The reply is dispatched to ConnectIn, which fills the Connect struct and may raise
        /// DeviceConnected.
        /// </summary>
        public void DeviceConnect(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.CONNECT, new byte[2], StandardBLMessageCodes.CONNECT.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        /// <summary>
        /// Commands not listed here are ignored. The download flags are set only for replies
        /// without error, so an error reply looks like no reply to the waiting transfer thread,
        /// which then times out or resends.
        /// </summary>
        protected virtual void ProcessExplicitBLResponse(VALBEZALoopInMessage BLmessage)
        {
            switch ((StandardBLMessageCodes)BLmessage.Command)
            {
                case StandardBLMessageCodes.TRIGGERSOURCE:
                    if (TriggerSourceIn != null)
                        TriggerSourceIn((ErrorCodes)BLmessage.ErrorCode);
                    break;
                case StandardBLMessageCodes.CONNECT:
                    ConnectIn(BLmessage);
                    break;
                case StandardBLMessageCodes.GETVALUE:
                    ProcessBoardValue(BLmessage);
                    this._DeviceValueInFlag = true;
                    break;
                case StandardBLMessageCodes.GETCONFIGURATION:
                    ProcessBoardConfiguration(BLmessage);
                    this._DeviceConfigurationInFlag = true;
                    break;
                case StandardBLMessageCodes.GETCALIBRATION:
                    ProcessBoardCalibration(BLmessage);
                    break;
                case StandardBLMessageCodes.GETCONFIGURATIONSYSTEM:
                    // The flag is raised before decoding, and only for error-free replies.
                    // ConfigurationIn still checks the reply length, so a reply of the wrong size
                    // sets the flag without updating the configuration.
                    if (!BLmessage.Error)
                    {
                        this._SystemConfigurationInFlag = true;
                        ConfigurationIn(BLmessage);
                    }
                    break;
                case StandardBLMessageCodes.GETOUTPUT:
                    // Cleared before the hook runs and even when the reply carries an error, so a
                    // later SetupChanged can request the output again.
                    OutputPending = false;
                    ProcessBoardOutput(BLmessage);
                    break;
                case StandardBLMessageCodes.RST:
                    if (ResetIn != null) ResetIn((ErrorCodes)BLmessage.ErrorCode);
                    break;
                case StandardBLMessageCodes.ABORT:
                    if (AbortIn != null) AbortIn((ErrorCodes)BLmessage.ErrorCode);
                    break;
                case StandardBLMessageCodes.INITIATE:
                    // The A500 time reference is only reset when an InitiateIn handler is
                    // attached.
                    if (InitiateIn != null)
                    {
                        this._resetA500Time = true;
                        InitiateIn((ErrorCodes)BLmessage.ErrorCode);
                    }
                    break;
                case StandardBLMessageCodes.GETSTATUS:
                    if (!BLmessage.Error)
                        DecodeStatus(BLmessage.Data);
                    break;
                case StandardBLMessageCodes.SYSTEMSAFESTATE:
                    if (SetSafeOnTimeoutIn != null)
                        SetSafeOnTimeoutIn((ErrorCodes)BLmessage.ErrorCode);
                    break;
                case StandardBLMessageCodes.SYSTEMCOMMCHECKSUM:
                    if (SetChecksumASCIIIn != null)
                        SetChecksumASCIIIn((ErrorCodes)BLmessage.ErrorCode);
                    break;
                case StandardBLMessageCodes.SYSTEMCOMMTERMINAL:
                    if (SetTerminalModeIn != null)
                        SetTerminalModeIn((ErrorCodes)BLmessage.ErrorCode);
                    break;
                case StandardBLMessageCodes.SYSTEMSERIALNUMBER:
                    if (SetSerialNumberIn != null)
                        SetSerialNumberIn((ErrorCodes)BLmessage.ErrorCode);
                    break;
                case StandardBLMessageCodes.SYSTEMPASSWORD:
                    if (SetPasswordIn != null)
                        SetPasswordIn((ErrorCodes)BLmessage.ErrorCode);
                    break;
                case StandardBLMessageCodes.SYSTEMFREQUENCY:
                    if (SetFrequencyIn != null)
                        SetFrequencyIn((ErrorCodes)BLmessage.ErrorCode);
                    break;
                case StandardBLMessageCodes.RESETNOBOOT:
                    if (!BLmessage.Error)
                        ResetNoBootIn = true;
                    break;
                case StandardBLMessageCodes.DLSTART:
                    if (!BLmessage.Error)
                        DLStartIn = true;
                    break;
                case StandardBLMessageCodes.DLEND:
                    if (!BLmessage.Error)
                        DLEndIn = true;
                    break;
                case StandardBLMessageCodes.DLDATA:
                    if (!BLmessage.Error)
                        DLDataIn = true;
                    break;
                case StandardBLMessageCodes.ULFPGADATA:
                    if (!BLmessage.Error)
                    {
                        // The read-back block replaces hexProgram. The FPGA verify and read
                        // routines depend on this side effect.
                        this.hexProgram = new ArrayList(BLmessage.Data);
                        DLDataIn = true;
                    }
                    break;
                case StandardBLMessageCodes.DLFPGADATA:
                    if (!BLmessage.Error)
                        DLDataIn = true;
                    break;
                case StandardBLMessageCodes.FPGAERASE:
                    if (!BLmessage.Error)
                        DLDataIn = true;
                    break;
                case StandardBLMessageCodes.FPGA_READ_REGISTER:
                    if (FpgaRegisterIn != null) FpgaRegisterIn(BLmessage.Data);
                    break;
                case StandardBLMessageCodes.FPGA_WRITE_REGISTER:
                    if (FpgaRegisterWriteIn != null) FpgaRegisterWriteIn(BLmessage.Data);
                    break;
                case StandardBLMessageCodes.GETERRORREASON:
                    ErrorReasonIn(BLmessage.Data);
                    break;
            }
        }

        /// <summary>
        /// Thread to collect and parse all message responses.
        /// </summary>
        private void monitorResponseBuffers()
        {
            while (monitor)
            {
                try
                {
                    //IO messages.
                    if (InIOQueue.Count > 0)
                        ProcessIOResponse(ProcessMessageQueue(InIOQueue));

                    //Explicit Board-Level messages.
                    if (InExplicitBLQueue.Count > 0)
                        ProcessExplicitBLResponse(ProcessMessageQueue(InExplicitBLQueue));

                    //Explicit Board-Specific messages.
                    if (InExplicitBSQueue.Count > 0)
                        ProcessExplicitBSResponse(ProcessMessageQueue(InExplicitBSQueue));
                }
                catch (Exception)
                {
                    // A fault in a reply's handler drops that reply; the thread goes on.
                }
                Thread.Sleep(1);

            }
        }

        /// <summary>
        /// Bookkeeping shared by every reply, whatever queue it came from: an optional header is
        /// prepended, device-error changes are tracked, errors are reported, Connected and Pending
        /// are refreshed, output is re-requested on setup change, and diagnostic events are raised.
        /// A queued null is returned at once without any of this.
        /// </summary>
        private VALBEZALoopInMessage ProcessMessageQueue(Queue<VALBEZALoopInMessage> queue)
        {
            VALBEZALoopInMessage BLmessage;
            lock (queue)
                BLmessage = queue.Dequeue();

            if (BLmessage == null)
                return BLmessage;

            // A500 SPECIFIC IO CODE  START
            if ((BLmessage is VALBEZALoopInMessage8Bit)
                && BLmessage.Command == (byte)StandardBLMessageCodes.SENDIO)
            {
                MessageHeader mh = new MessageHeader();
                // Plain 8-bit SENDIO replies carry no header, so a 12-byte header is prepended
                // with local time in 100-us ticks (the unit GetTimeFromA500Time reads) and zero
                // sample counts. This lets header parsers handle every IO reply the same way.
                mh.a500Time = (uint)(10 * HighResClock.TicksToMs(HighResClock.NowTicks));
                mh.a500SampleCount = 0;
                mh.deviceSampleCount = 0;

                byte[] Data = new byte[MESSAGE_HEADER_SIZE + BLmessage.Data.Length];
                BitConverter.GetBytes(mh.a500Time).CopyTo(Data, 0);
                BitConverter.GetBytes(mh.a500SampleCount).CopyTo(Data, 4);
                BitConverter.GetBytes(mh.deviceSampleCount).CopyTo(Data, 8);
                Array.Copy(BLmessage.Data, 0, Data, MESSAGE_HEADER_SIZE, BLmessage.Data.Length);
                BLmessage.Data = Data;
            }
            // A500 SPECIFIC IO CODE END

            //Not really a message, but the best place to put this code.
            if (BLmessage.DeviceError && !_deviceError)
            {
                _deviceError = true;
                GetErrorReason(PSIMessageConcurrency.BackgroundMessage, false, PSIMessagePriority.MEDIUM);
            }
            else if (!BLmessage.DeviceError && _deviceError)
            {
                _deviceError = false;
                OnImportantDeviceError("");
            }

            if (BLmessage.Error)
            {
                // The local time is captured here so that OnDeviceError gets the time the reply
                // was handled.
                string errorTime = DateTime.Now.ToLongTimeString();
                // A foreground CommandProtected error is handed to its own event in diagnostic
                // mode, then marked background so the generic error handling treats it quietly.
                if (!BLmessage.BackgroundMessage && DiagnosticMode && BLmessage.ErrorCode == (int)ErrorCodes.CommandProtected)
                {
                    if (CommandProtected != null)
                        CommandProtected(BLmessage);
                    BLmessage.BackgroundMessage = true;
                }
                OnDeviceError(BLmessage, errorTime);
            }
            // The Connected setter clears the three data-received flags on disconnect, so every
            // reply can invalidate previously read data.
            Connected = BLmessage.Connected;

            // Comes from whichever reply was handled last, IO or explicit. During the FPGA erase
            // this is how IO replies carry the device's busy state to the waiting thread.
            ExplicitMessagePending = BLmessage.Pending;

            //Do board level processing.
            if (BLmessage.SetupChanged && !OutputPending)
                GetOutput(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
            // A lost GETOUTPUT reply would otherwise leave OutputPending set for good. Clearing it
            // while disconnected lets the next SetupChanged request the output again.
            if (!Connected)
                OutputPending = false;

            if (DiagnosticMode)
            {
                OnMessagePendingToggled(BLmessage.Pending);
                OnSCPIStatusChanged(BLmessage.Status);
            }
            return BLmessage;
        }
        /// <summary>
        /// Decodes a read STATUS? into board status and notifies event.
        /// </summary>
        /// <param name="statusBytes"></param>
        public void DecodeStatus(byte[] statusBytes)
        {
            // A status reply must be exactly 20 bytes. Any other length leaves the previous status
            // unchanged and raises no event.
            if (statusBytes.Length != 20)
                return;
            // All four structs are rebuilt from zero on each valid reply, so no bit survives from
            // an earlier status.
            status = new STATUS();
            statusQues = new STATUS_QUESTIONABLE();
            statusStand = new STATUS_STANDARD();
            statusOper = new STATUS_OPERATION();

            status.Connected = ((statusBytes[5] & 0x01) == 0x01);
            status.Pending = ((statusBytes[5] & 0x02) == 0x02);
            status.EAV = ((statusBytes[5] & 0x04) == 0x04);
            status.QSB = ((statusBytes[5] & 0x08) == 0x08);
            status.MAV = ((statusBytes[5] & 0x10) == 0x10);
            status.ESB = ((statusBytes[5] & 0x20) == 0x20);
            status.RQS = ((statusBytes[5] & 0x40) == 0x40);
            status.OSB = ((statusBytes[5] & 0x80) == 0x80);

            // Bit 0x0008 of the operation word is not decoded.
            ushort opEnable = BitConverter.ToUInt16(statusBytes, 6);

            statusOper.Calibrating = ((opEnable & 0x0001) == 0x0001);
            statusOper.Setting = ((opEnable & 0x0002) == 0x0002);
            statusOper.Ranging = ((opEnable & 0x0004) == 0x0004);
            statusOper.Measuring = ((opEnable & 0x0010) == 0x0010);
            statusOper.WaitingForTrigger = ((opEnable & 0x0020) == 0x0020);
            statusOper.Saving = ((opEnable & 0x0040) == 0x0040);
            statusOper.Reading = ((opEnable & 0x0080) == 0x0080);

            ushort quesCond = BitConverter.ToUInt16(statusBytes, 12);

            statusQues.Voltage = ((quesCond & 0x0001) == 0x0001);
            statusQues.Current = ((quesCond & 0x0002) == 0x0002);
            statusQues.Time = ((quesCond & 0x0004) == 0x0004);
            statusQues.Power = ((quesCond & 0x0008) == 0x0008);
            statusQues.Temperature = ((quesCond & 0x0010) == 0x0010);
            statusQues.Calibration = ((quesCond & 0x0100) == 0x0100);
            statusQues.Zero = ((quesCond & 0x0200) == 0x0200);
            statusQues.Eeprom = ((quesCond & 0x0400) == 0x0400);
            statusQues.Overrange = ((quesCond & 0x0800) == 0x0800);

            byte standby = statusBytes[18];

            statusStand.OperationComplete = ((standby & 0x01) == 0x01);
            statusStand.RequestControl = ((standby & 0x02) == 0x02);
            statusStand.QueryError = ((standby & 0x04) == 0x04);
            statusStand.DeviceDependentError = ((standby & 0x08) == 0x08);
            statusStand.ExecutionError = ((standby & 0x10) == 0x10);
            statusStand.CommandError = ((standby & 0x20) == 0x20);
            statusStand.UserRequest = ((standby & 0x40) == 0x40);
            statusStand.PowerOn = ((standby & 0x80) == 0x80);

            if (DiagnosticMode && StatusIn != null)
                StatusIn(status, statusQues, statusStand, statusOper);

        }
        /// <summary>
        /// Decodes a read board connect response.
        /// </summary>
        /// <param name="message"></param>
        public void ConnectIn(VALBEZALoopInMessage message)
        {
            // Connected is set before the length check, so even an error reply updates the
            // connection state and, on false, clears the data-received flags.
            Connected = message.Connected;
            // Only an 11-byte connect reply updates the version fields. Connected is still taken
            // from the message either way.
            if (!message.Error && message.Data.Length == 11)
            {
                connectMessage.passwordLevel = message.Data[0];
                connectMessage.deviceType = message.Data[1];
                connectMessage.versionDeviceMinor = message.Data[2];
                connectMessage.versionDeviceMajor = message.Data[3];
                connectMessage.versionDeviceDebug = message.Data[4];
                connectMessage.versionFpgaMinor = message.Data[5];
                connectMessage.versionFpgaMajor = message.Data[6];
                connectMessage.versionHardware = message.Data[7];
                connectMessage.ioInputLength = message.Data[8];
                connectMessage.ioOutputLength = message.Data[9];
                connectMessage.versionFpgaBuild = message.Data[10];

                // A zero FPGA major version is replaced with the device type code, so FPGAVersion
                // never begins with "0.".
                if (connectMessage.versionFpgaMajor == 0) connectMessage.versionFpgaMajor = connectMessage.deviceType;
                if (DeviceConnected != null)
                    DeviceConnected(ErrorCodes.None);
            }
        }

        /// <summary>
        /// The bank number goes in the first payload byte. The reply reaches
        /// ProcessBoardCalibration, which does nothing unless a subclass overrides it.
        /// </summary>
        public void GetCalibration(byte bank, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.GETCALIBRATION, new byte[2] { bank, 0x00 }, StandardBLMessageCodes.GETCALIBRATION.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        /// <summary>
        /// Like most senders below, this uses a 2-byte payload with any argument in the first byte
        /// and zero in the second. The background argument only decides the message's
        /// BackgroundMessage flag.
        /// </summary>
        public void GetConfigurationSystem(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.GETCONFIGURATIONSYSTEM, new byte[2], StandardBLMessageCodes.GETCONFIGURATIONSYSTEM.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void GetConfiguration(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.GETCONFIGURATION, new byte[2], StandardBLMessageCodes.GETCONFIGURATION.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void GetOutput(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.GETOUTPUT, new byte[2], StandardBLMessageCodes.GETOUTPUT.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
            // Set after the request is queued. The GETOUTPUT reply or a disconnect clears it
            // again.
            OutputPending = true;
        }

        /// <summary>
        /// Sends a GETVALUE message to PSI board.
        /// </summary>
        public void GetValue(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.GETVALUE, new byte[2], StandardBLMessageCodes.GETVALUE.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void SetDataClear(bool clear, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // Convert.ToByte turns true into 1 and false into 0, so the payload is {1, 0} or {0,
            // 0}.
            byte[] data = new byte[2] { Convert.ToByte(clear), 0x00 };
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.DATACLEAR, data, StandardBLMessageCodes.DATACLEAR.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void Echo(bool echo, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2] { Convert.ToByte(echo), 0x00 };
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.SYSTEMCOMMECHO, data, StandardBLMessageCodes.SYSTEMCOMMECHO.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void SetDataPoints(byte points, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte[] data = new byte[2] { points, 0x00 };
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.DATAPOINTS, data, StandardBLMessageCodes.DATAPOINTS.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void SetDataFeed(bool[] feed, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // Only the first four flags are packed into bits 0 to 3. The array must hold at least
            // four entries.
            byte val = 0x00;
            // For example, feed {true, false, true, false} gives 0x05 in the first payload byte.
            val |= (Convert.ToByte(feed[0]));
            val |= (byte)(Convert.ToByte(feed[1]) << 1);
            val |= (byte)(Convert.ToByte(feed[2]) << 2);
            val |= (byte)(Convert.ToByte(feed[3]) << 3);
            byte[] data = new byte[2] { val, 0x00 };
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.DATAFEED, data, StandardBLMessageCodes.DATAFEED.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void SetPassword(ushort pw, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // The 2-byte password goes out in the machine's byte order, for example 0x1234 as
            // {0x34, 0x12} on a little-endian host. The reply raises SetPasswordIn.
            byte[] data = BitConverter.GetBytes(pw);
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.SYSTEMPASSWORD, data, StandardBLMessageCodes.SYSTEMPASSWORD.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void GetStatus(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.GETSTATUS, new byte[2], StandardBLMessageCodes.GETSTATUS.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        /// <summary>
        /// The clear flag is sent as 1 or 0 in the first byte. ProcessMessageQueue requests the
        /// reason without clearing when a reply first shows DeviceError.
        /// </summary>
        public void GetErrorReason(PSIMessageConcurrency background, bool clear, PSIMessagePriority priority)
        {
            byte clearVal = clear ? (byte)0x01 : (byte)0x00;

            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, 
                (byte)StandardBLMessageCodes.GETERRORREASON, new byte[2] { clearVal, 0x00 }, StandardBLMessageCodes.GETERRORREASON.ToString());

            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void ErrorReasonIn(byte[] data)
        {
            // Only a single-byte reason is decoded, and reason 0 raises nothing.
            if (data != null && data.Length == 1)
            {
                DeviceErrorType err = (DeviceErrorType)data[0];

                if (err != DeviceErrorType.DEVERROR_None)
                {
                    // Only a nonzero reason sets the flag again and raises the important-error
                    // notice, for example reason 1 gives "Device Error: HighVoltageShort".
                    _deviceError = true;
                    OnImportantDeviceError("Device Error: " + err.ToString());
                }
            }
        }

        public void SetTriggerPoints(uint points, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // Unlike most senders this uses a 4-byte payload, the count in the machine's byte
            // order, for example 300 as {0x2C, 0x01, 0x00, 0x00} on a little-endian host.
            byte[] data = BitConverter.GetBytes(points);
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.TRIGGERPOINTS, data, StandardBLMessageCodes.TRIGGERPOINTS.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void SetTriggerSource(byte arg, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage,PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // The reply is dispatched to TriggerSourceIn with its error code.
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.TRIGGERSOURCE, new byte[2] { arg, 0x00 }, StandardBLMessageCodes.TRIGGERSOURCE.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void ResetDevice(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Sends RST, and the reply raises ResetIn. This is separate from RESETNOBOOT, which
            // only the firmware upload sends.
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.RST, new byte[2], StandardBLMessageCodes.RST.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        /// <summary>
        /// Decodes a board GETCONFIGURATIONSYSTEM response.
        /// </summary>
        /// <param name="message"></param>
        public void ConfigurationIn(VALBEZALoopInMessage message)
        {
            // The system configuration reply must be 0x43 (67) bytes. Only its first 15 bytes are
            // decoded: a 10-byte serial number, timeout, safe state, terminal flag, checksum flag
            // and frequency.
            if (!message.Error && message.Data.Length == 0x43)
            {
                configureMessage = new PSI_CONFIGURE();
                configureMessage.serialNumber = new byte[PSI_SERIAL_NUMBER_LENGTH];
                // index runs on after the serial loop, so the fields take bytes 10 to 14: timeout
                // at 10, safe state at 11, terminal at 12, checksum at 13 and frequency at 14.
                // BitConverter.ToBoolean treats any nonzero byte as true.
                int index = 0;
                for (; index < PSI_SERIAL_NUMBER_LENGTH; index++)
                    configureMessage.serialNumber[index] = message.Data[index];
                configureMessage.timeoutSec = message.Data[index++];
                configureMessage.safeOnTimeout = message.Data[index++];
                configureMessage.terminalMode = BitConverter.ToBoolean(message.Data, index++);
                configureMessage.checksumASCII = BitConverter.ToBoolean(message.Data, index++);
                configureMessage.frequency = message.Data[index++];
                this._TerminalMode = configureMessage.terminalMode;

                if (ConfigurationSystemIn != null)
                    ConfigurationSystemIn(configureMessage);
            }
        }

        /// <summary>
        /// The payload follows the length of the serial passed in, with one zero byte appended; a
        /// 10-byte serial gives an 11-byte payload. A null serial makes AddRange throw before
        /// anything is sent.
        /// </summary>
        public void SetSerialNumber(byte[] serial, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            List<byte> payload = new List<byte>();
            payload.AddRange(serial);
            // A zero byte is appended after the serial number, so the payload is one byte longer
            // than the serial passed in.
            payload.Add(0);
          
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.SYSTEMSERIALNUMBER, payload.ToArray(), StandardBLMessageCodes.SYSTEMSERIALNUMBER.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void SetSafeOnTimeout(byte state, PSIMessageConcurrency background,
            PSIMessagePriority priority)
        {
            // The state byte is sent as given, and the reply raises SetSafeOnTimeoutIn.
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.SYSTEMSAFESTATE, new byte[2] { state, 0x00 }, StandardBLMessageCodes.SYSTEMSAFESTATE.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void ReadFpgaRegister(byte address, byte type, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Register address and type code form the 2-byte payload, and the reply data is passed
            // to FpgaRegisterIn.
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.FPGA_READ_REGISTER, 
                new byte[2] { address, type }, StandardBLMessageCodes.FPGA_READ_REGISTER.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void WriteFpgaRegister(byte address, byte type, uint data, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Payload layout: address, type code, then the 4-byte value in the machine's byte
            // order. For example, address 0x10, type 2 and 0x01020304 give {0x10, 0x02, 0x04,
            // 0x03, 0x02, 0x01} on a little-endian host.
            byte[] dataArr = new byte[6];
            dataArr[0] = address;
            dataArr[1] = type;
            BitConverter.GetBytes(data).CopyTo(dataArr, 2);
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, 
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.FPGA_WRITE_REGISTER, dataArr, StandardBLMessageCodes.FPGA_WRITE_REGISTER.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void WriteFpgaRegister(byte address, float data, PSIMessageConcurrency background, 
            PSIMessagePriority priority)
        {
            // Same 6-byte layout as the integer overload, with a fixed type code for the float
            // value.
            byte[] dataArr = new byte[6];
            dataArr[0] = address;
            // Type code 8 marks the 4 data bytes as an IEEE single-precision float, stored
            // little-endian.
            dataArr[1] = 8; // type is float
            BitConverter.GetBytes(data).CopyTo(dataArr, 2);
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.FPGA_WRITE_REGISTER, dataArr,
                StandardBLMessageCodes.FPGA_WRITE_REGISTER.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void SetTerminalMode(bool mode, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The flag is sent as 1 or 0, and the reply raises SetTerminalModeIn.
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.SYSTEMCOMMTERMINAL, new byte[2] { Convert.ToByte(mode), 0x00 }, StandardBLMessageCodes.SYSTEMCOMMTERMINAL.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void ChecksumASCII(bool checksum, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Sent as 1 or 0 in the first byte, and the reply raises SetChecksumASCIIIn.
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.SYSTEMCOMMCHECKSUM, new byte[2] { Convert.ToByte(checksum), 0x00 }, StandardBLMessageCodes.SYSTEMCOMMCHECKSUM.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void SetTimeout(byte sec, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The timeout in seconds goes in the first byte, so 0 to 255. The reply raises
            // SetTimeoutIn.
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.SYSTEMCOMMTIMEOUT, new byte[2] { sec, 0x00 }, StandardBLMessageCodes.SYSTEMCOMMTIMEOUT.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }

        public void SetFrequency(byte frequency, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The frequency byte is sent as given, and the reply raises SetFrequencyIn.
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.SYSTEMFREQUENCY, new byte[2] { frequency, 0x00}, StandardBLMessageCodes.SYSTEMFREQUENCY.ToString());
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBLMessageOut(outMessage);
        }



        /// <summary>
        /// The hex file's first two lines must be "deviceType=N" and "version=major.minor". N must
        /// match this board's DeviceType, and DeviceType must be nonzero. On success the reader is
        /// left open and positioned at the first record line.
        /// </summary>
        bool FilterHexFile(string hexFilePath, ref StreamReader sr, bool isFpga, ref byte majorVersion, ref byte minorVersion)
        {
            int deviceType;
            string version = null;
            // Both header lines are read before any check, so a file shorter than two lines throws
            // when its missing line is split.
            sr = new StreamReader(hexFilePath);
            string readLine = sr.ReadLine();
            // ReadLine returns null on an empty file, so Split throws here rather than reporting a
            // parse error.
            string[] splitFile = readLine.Split(new char[] { '=' });
            //Check deviceType = 
            if (splitFile.Length < 2 || splitFile[0] != "deviceType")
            {
                OnHexFileParseError("Device type not found.  Corrupted firmware file.");
                return false;
            }
            readLine = sr.ReadLine();
            string[] strArray2 = readLine.Split(new char[] { '=' });
            //Get then check program version.
            if (strArray2.Length < 2 || strArray2[0] != "version")
            {
                OnHexFileParseError("Version number not found.  Corrupted firmware file.");
                return false;
            }
            else
            {
                deviceType = Convert.ToInt32(splitFile[1]);
                // The comparison uses only the low byte, so a type of 256+k in the file matches
                // device type k.
                if ((((byte)this.DeviceType) != ((byte)deviceType)) || (this.DeviceType == 0))
                {
                    OnHexFileParseError("Program is incorrect device type.");
                    return false;
                }
                version = strArray2[1];
                // Only the first two dot-separated parts are stored, for example "3.12.7" gives
                // major 3 and minor 12. A missing minor part or a part above 255 throws inside the
                // try and is reported as malformed. The full text is still what the compatibility
                // check receives.
                string[] versions = version.Split('.');
                try
                {
                    majorVersion = Convert.ToByte(versions[0]);
                    minorVersion = Convert.ToByte(versions[1]);
                }
                catch (Exception)
                {
                    OnHexFileParseError("Malformatted version number.  Corrupted firmware file.");
                    return false;
                }

                // When the version is incompatible, loading continues only if
                // InvalidVersionApproval is set and returns true. With no handler attached, the
                // load is refused.
                if ((!isFpga && !VersionCompatibility.ValidDeviceVersion((int)DeviceType, version))
                    || (isFpga && !VersionCompatibility.ValidFPGAVersion((int)DeviceType, version)))
                    if (InvalidVersionApproval == null || !InvalidVersionApproval("Program is an incompatible version and cannot be supported by this version of the diagnostic.\nCONTINUE WITH LOAD?"))
                    {
                        OnHexFileParseError("Program is an incompatible version and cannot be supported by this version of the diagnostic.");
                        return false;
                    }

                return true;
            }
        }

        /// <summary>
        /// Returns as soon as the blocks are built and the sending thread has started. Success or
        /// failure of the transfer itself is reported later through the upload events. A false
        /// return means the header check or the parse failed, and nothing was sent.
        /// </summary>
        public bool UploadProgram(string hexFilePath)
        {
            StreamReader sr = null;
            if (!FilterHexFile(hexFilePath, ref sr, false, ref uploadVersionMajor, ref uploadVersionMinor))
            {
                return false;
            }
            sendIO = false;
            OnProgramUploadActiveToggled(true);
            // The image buffer is pre-filled with 0xFF, the erased flash value, so any gaps
            // between records upload as erased bytes.
            byte[] data = new byte[0x20000];
            int i = 0;
            for (; i < data.Length; i++)
                data[i] = 0xFF;
            uint address;
            uint progAddr = 0;
            uint dataLength = 0;
            string readLine;
            try
            {
                address = 0;
                hexProgram.Clear();
                // Each record line is read as ':' then byte count, address high and low bytes and
                // record type, two hex digits each. Only data (00) and extended linear address
                // (04) records are used, and lines of any other type are skipped.
                while ((readLine = sr.ReadLine()) != null)
                {
                    // Trim returns a new string, which is not assigned here, so leading whitespace
                    // is not removed. Remove(0, 1) drops the ':' record mark.
                    readLine.Trim();
                    readLine = readLine.Remove(0, 1);
                    byte byteCount = Convert.ToByte(readLine.Substring(0, 2), 16);
                    readLine = readLine.Remove(0, 2);
                    byte addrHigh = Convert.ToByte(readLine.Substring(0, 2), 16);
                    readLine = readLine.Remove(0, 2);
                    byte addrLo = Convert.ToByte(readLine.Substring(0, 2), 16);
                    readLine = readLine.Remove(0, 2);
                    byte recordType = Convert.ToByte(readLine.Substring(0, 2), 16);
                    readLine = readLine.Remove(0, 2);

                    if (recordType == 0x04)
                    {
                        // A type 04 record supplies the upper 16 address bits. For example, "0001"
                        // gives a base address of 0x10000.
                        address = Convert.ToUInt32(readLine.Substring(0, 4), 16) * 0x10000;
                        continue;
                    }
                    if (recordType == 0)
                    {
                        // For example, base 0x10000 with address bytes 0x23 and 0x40 gives
                        // 0x12340.
                        progAddr = address + (uint)(addrHigh << 8) + addrLo;
                        // Records outside 0x1000 to 0x1FFFF are skipped, so bytes below 0x1000 are
                        // never sent. A record that starts below 0x20000 but runs past its end
                        // would index past the buffer and fail the parse.
                        if (progAddr < 0x1000 || progAddr >= 0x20000)
                            continue;
                        uint j = 0;
                        for (; j < byteCount; j++)
                        {
                            byte nextByte = Convert.ToByte(readLine.Substring(0, 2), 16);
                            readLine = readLine.Remove(0, 2);
                            data[progAddr + j] = nextByte;
                            // dataLength tracks the highest non-0xFF address. Trailing 0xFF bytes
                            // are treated as erased flash and not sent.
                            if ((nextByte != 0xFF) && ((progAddr + j) > dataLength))
                            {
                                dataLength = (uint)(progAddr + j);
                            }
                        }
                        continue;
                    }
                }
                sr.Close();
            }
            catch (Exception)
            {
                OnHexFileParseError("Error parsing HEX file.  It may be corrupted.  Please contact Example Instruments.");
                sendIO = true;
                OnProgramUploadActiveToggled(false);
                return false;
            }
            // For example, a highest non-0xFF address of 0x1085 gives blocks at 0x1000, 0x1040 and
            // 0x1080, and the last one carries 64 bytes up to 0x10BF. If no record put a non-0xFF
            // byte into the window, dataLength stays 0, no blocks are built and the thread sends
            // only the control messages.
            uint addr = 0x1000;
            //Collect the program data in 64 byte chunks starting at address 0x1000. Data is little endian.
            for (; addr <= dataLength; addr += 64)
            {
                // Each block is 68 bytes: the start address as 4 little-endian bytes, for example
                // 0x1040 as {0x40, 0x10, 0x00, 0x00}, followed by 64 image bytes.
                byte[] message = new byte[68];
                message[0] = (byte)(addr & 0x0FF);
                message[1] = (byte)((addr >> 8) & 0x0FF);
                message[2] = (byte)((addr >> 16) & 0x0FF);
                message[3] = (byte)((addr >> 24) & 0x0FF);
                for (uint j = 0; j < 64; j++)
                {
                    message[j + 4] = data[addr + j];
                }
                hexProgram.Add(message);
            }
            DownloadThread = new Thread(new ThreadStart(DoUploadProgram));
            DownloadThread.Start();
            return true;
        }

        /// <summary>
        /// Runs on its own thread in a fixed sequence: RESETNOBOOT, a pause, DLSTART, every DLDATA
        /// block in order, then DLEND. Each wait polls a flag that the monitor thread sets when the
        /// reply is dispatched, so acquisition must be running. Every failure path ends in
        /// OnProgramUploadError, which turns IO back on.
        /// </summary>
        private void DoUploadProgram()
        {
            this.explicitError = false;
            this.explicitTimeout = false;
            sendIO = false;
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this,PSIMessagePriority.CRITICAL, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.RESETNOBOOT, new byte[2] { 0x00, 0x00 }, StandardBLMessageCodes.RESETNOBOOT.ToString());
            // Every step of the transfer is marked Critical, which the loop receives through the
            // message.
            message.Critical = true;
            ResetNoBootIn = false;
            ExplicitBLMessageOut(message);
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            // Reset, start and erase waits allow three times MasterTimeout, while each data block
            // gets a single MasterTimeout.
            while (!ResetNoBootIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 3)
            {
                Thread.Sleep(1);
            }
            if (!ResetNoBootIn)
            {
                OnProgramUploadError("Timeout on ResetNoBoot command.");
                return;
            }

            // The one-second pause gives the device time to restart into its bootloader before
            // DLSTART is sent.
            Thread.Sleep(1000);

            // DLSTART carries the firmware version parsed from the hex file header, with the minor
            // byte first.
            message = Loop.GetLoopOutMessage(this, PSIMessagePriority.CRITICAL, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.DLSTART, new byte[2] { uploadVersionMinor, uploadVersionMajor }, StandardBLMessageCodes.DLSTART.ToString());
            message.Critical = true;
            DLStartIn = false;
            ExplicitBLMessageOut(message);
            start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!DLStartIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 3)
            {
                Thread.Sleep(1);
            }

            if (!DLStartIn)
            {
                OnProgramUploadError("Timeout on DLStart command.");
                return;
            }
            int count = 0;
            double progress;
            // With a limit of 3, a block is sent at most four times: once, plus three retries.
            for (int i = 0; i < hexProgram.Count; i++)
            {
                message = Loop.GetLoopOutMessage(this, PSIMessagePriority.HIGH, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.DLDATA, (byte[])hexProgram[i], StandardBLMessageCodes.DLDATA.ToString());
                message.Critical = true;
                message.BackgroundMessage = true; //Don't want to flood the error log with failed attempts.
                DLDataIn = false;
                ExplicitBLMessageOut(message);
                start = HighResClock.TicksToMs(HighResClock.NowTicks);
                while (!DLDataIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout)
                {
                    Thread.Sleep(1);
                }

                if (!DLDataIn)
                {
                    // A block is resent until MAX_UPLOAD_ATTEMPTS retries in a row have failed.
                    // The counter resets after every acknowledged block.
                    if (count < MAX_UPLOAD_ATTEMPTS)
                    {
                        // Decrementing i makes the loop increment return to the same block.
                        i--;
                        count++;
                        continue;
                    }
                    else
                    {
                        OnProgramUploadError("Time out on DLData.");
                        return;
                    }
                }
                else
                {
                    count = 0;
                    // For example, block 49 of 100 reports 49 percent. Progress never reaches 100
                    // before it is reset to 0.
                    progress = ((double)i / (double)hexProgram.Count) * 100.0;
                    OnProgramUploadProgressChanged((int)progress);
                }          
            }
            message = Loop.GetLoopOutMessage(this, PSIMessagePriority.CRITICAL, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.DLEND, new byte[2] { 0x00, 0x00 }, StandardBLMessageCodes.DLEND.ToString());
            message.Critical = true;
            // DLEND expects no reply, so the upload is declared finished without waiting for
            // DLEndIn.
            message.NoReply = true;
            DLEndIn = false;
            ExplicitBLMessageOut(message);
            OnProgramUploadActiveToggled(false);
            OnProgramUploadProgressChanged(0);
            sendIO = true;
        }

        /// <summary>
        /// Same flow as UploadProgram, except that there is no address window. Every data record is
        /// placed from offset 0 and the blocks go to DoUploadFpga.
        /// </summary>
        public bool UploadFpga(string hexFilePath)
        {
            StreamReader sr = null;
            if (!FilterHexFile(hexFilePath, ref sr, true, ref uploadVersionMajor, ref uploadVersionMinor))
            {
                return false;
            }
            sendIO = false;
            OnFpgaUploadActiveToggled(true);
            // The FPGA image buffer is 0x60000 bytes. Any address beyond it throws
            // IndexOutOfRange, which the catch below reports as a parse error.
            byte[] data = new byte[0x60000];
            int i = 0;
            for (; i < data.Length; i++)
                data[i] = 0xFF;
            uint addr;
            uint dataLength = 0;
            string readLine;
            try
            {
                addr = 0;
                hexProgram.Clear();
                while ((readLine = sr.ReadLine()) != null)
                {
                    readLine.Trim();
                    readLine = readLine.Remove(0, 1);
                    byte byteCount = Convert.ToByte(readLine.Substring(0, 2), 16);
                    readLine = readLine.Remove(0, 2);
                    byte addrHigh = Convert.ToByte(readLine.Substring(0, 2), 16);
                    readLine = readLine.Remove(0, 2);
                    byte addrLo = Convert.ToByte(readLine.Substring(0, 2), 16);
                    readLine = readLine.Remove(0, 2);
                    byte recordType = Convert.ToByte(readLine.Substring(0, 2), 16);
                    readLine = readLine.Remove(0, 2);

                    if (recordType == 0x04) 
                    {
                        addr = Convert.ToUInt32(readLine.Substring(0, 4), 16) * 0x10000;
                        continue;
                    }
                    if (recordType == 0) 
                    {
                        // Unlike the firmware parser, no range filter applies here, so any address
                        // within the 0x60000 buffer is kept.
                        uint progAddr = addr + (uint)(addrHigh << 8) + addrLo;
                        for (uint j = 0; j < byteCount; j++)
                        {
                            byte nextByte = Convert.ToByte(readLine.Substring(0, 2), 16);
                            readLine = readLine.Remove(0, 2);
                            data[progAddr + j] = nextByte;
                            if ((nextByte != 0xFF) && ((progAddr + j) > dataLength))
                            {
                                dataLength = progAddr + j;
                            }   
                        }
                        continue;
                    }
                }
                sr.Close();
            }
            catch (Exception )
            {
                OnHexFileParseError("Error parsing HEX file.  It may be corrupted.  Please contact Example Instruments.");
                sendIO = true;
                OnFpgaUploadActiveToggled(false);
                return false;
            }
            addr = 0;
            // Each DLFPGADATA payload is a 4-byte little-endian address, the length byte 0x80 and
            // 128 data bytes, for 133 bytes in all. The length byte is what VerifyFpga later reads
            // back from Message[4].
            for (; addr <= dataLength; addr += 128)
            {
                // For example, a highest non-0xFF address of 0x17F gives three blocks, at 0x000,
                // 0x080 and 0x100.
                byte[] message = new byte[133];
                message[0] = (byte)(addr & 0x0FF);
                message[1] = (byte)((addr >> 8) & 0x0FF);
                message[2] = (byte)((addr >> 16) & 0x0FF);
                message[3] = (byte)((addr >> 24) & 0x0FF);
                message[4] = 0x80;
                for (uint j = 0; j < 128; j++)
                {
                    message[j + 5] = data[addr + j];
                }
                hexProgram.Add(message);
            }
            DownloadThread = new Thread(new ThreadStart(DoUploadFpga));
            DownloadThread.Start();
            return true;
        }

        /// <summary>
        /// Runs on its own thread: erase, wait for the device to finish erasing, send every block
        /// with retries, then read back each block through VerifyFpga. Progress moves through 0 to
        /// 30, 30 to 70 and 70 to 100 percent. Any failure goes to OnFpgaUploadError, which turns
        /// IO back on and clears hexProgram.
        /// </summary>
        private void DoUploadFpga()
        {
            this.explicitError = false;
            this.explicitTimeout = false;
            this.sendIO = false;

            //Erase.
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, PSIMessagePriority.CRITICAL, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.FPGAERASE, new byte[2] { 0x00, 0x00 }, StandardBLMessageCodes.FPGAERASE.ToString());
            message.Critical = true;
            // The erase acknowledgement sets DLDataIn, the same flag the data blocks use, so it is
            // cleared here before the erase is sent.
            DLDataIn = false;
            ExplicitBLMessageOut(message);
            long start = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (!DLDataIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 3)
            {
                Thread.Sleep(1);
            }
            if (!DLDataIn)
            {
                OnFpgaUploadError("Timeout on Erase.");
                return;
            }
            // IO polling is turned back on during the erase so that the Pending bit in each reply
            // keeps updating. The wait loops below depend on it.
            sendIO = true;
            //Spin waiting for "pending" flag.
            start = HighResClock.TicksToMs(HighResClock.NowTicks);
            // The device must raise Pending within 100 ms of the erase acknowledgement. Otherwise
            // the erase is taken as never having started.
            while (!Pending && (HighResClock.TicksToMs(HighResClock.NowTicks) - start) < 100)
                Thread.Sleep(1);
            if (!Pending)
            {
                OnFpgaUploadError("Never got Pending flag on FPGA Erase.");
                return;
            }
            // The 11000 ms limit is measured from the same start, so it includes the wait for
            // Pending. Erase fills progress from 0 to about 30 percent, and download and verify
            // cover 30 to 70 and 70 to 100.
            while (Pending && (HighResClock.TicksToMs(HighResClock.NowTicks) - start) < 11000)
            {
                // For example, 5550 ms after the start it reports 15 percent. The divisor of 11100
                // keeps the value below 30 within the 11000 ms limit.
                double temp = ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) / 11100.0) * 30.0;
                OnFpgaUploadProgressChanged((int)temp);
                Thread.Sleep(60);
            }

            if (Pending)
            {
                OnFpgaUploadError("Device stuck in Pending during Erase.");
                return;
            }
            // IO is stopped again so that data blocks are not interleaved with IO traffic on the
            // loop.
            sendIO = false;

            //Download Hex File.
            int count = 0;
            for (int i = 0; i < hexProgram.Count; i++)
            {
                message = Loop.GetLoopOutMessage(this, PSIMessagePriority.HIGH, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.DLFPGADATA, (byte[])hexProgram[i], StandardBLMessageCodes.DLFPGADATA.ToString());
                message.Critical = true;
                message.BackgroundMessage = true; //Don't want to flood the error log with failed attempts.
                DLDataIn = false;
                ExplicitBLMessageOut(message);
                start = HighResClock.TicksToMs(HighResClock.NowTicks);
                while (!DLDataIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout)
                {
                    Thread.Sleep(1);
                }
                if (!DLDataIn)
                {
                    if (count < MAX_UPLOAD_ATTEMPTS)
                    {
                        i--;
                        count++;
                        continue;
                    }
                    else
                    {
                        OnFpgaUploadError("Timeout on FPGA Upload.");
                        return;
                    }
                }
                else
                {
                    count = 0;
                    // For example, block 50 of 100 reports 50.
                    double temp = ((double)i) / hexProgram.Count * 40.0 + 30.0;
                    OnFpgaUploadProgressChanged((int)temp);
                }
            }

            //Verify.
            ArrayList tempArray = new ArrayList(hexProgram);
            hexProgram.Clear();
            for (int i = 0; i < tempArray.Count; i++)
            {
                //If it doesn't verify then the process stops.
                if (!VerifyFpga((byte[])tempArray[i]))
                {
                    OnFpgaUploadError("Error verifying upload.");
                    return;
                }
                // For example, block 50 of 100 reports 85.
                double temp = ((double)i) / tempArray.Count * 30.0 + 70.0;
                OnFpgaUploadProgressChanged((int)temp);
            }

            this.OnFpgaUploadSuccess();
        }

        /// <summary>
        /// Takes one 133-byte upload block and returns true once the device's copy matches it. The
        /// read reply's bytes reach hexProgram through the dispatcher, so this must not run at the
        /// same time as another ULFPGADATA read. Failures are reported through OnFpgaVerifyError
        /// and false.
        /// </summary>
        public bool VerifyFpga(byte[] Message)
        {
            // Only the 4-byte little-endian address and the length byte are sent, which asks the
            // device to return that block.
            byte[] message = new byte[5];
            for (int j = 0; j < 5; j++)
            {
                message[j] = Message[j];
            }
            VALBEZALoopOutMessage message2 = Loop.GetLoopOutMessage(this, PSIMessagePriority.HIGH,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.ULFPGADATA,
                message, StandardBLMessageCodes.ULFPGADATA.ToString());
            message2.Critical = true;
            long start;
            int i = 0;
            bool flag = true;

            //Iterate over tries.
            while (i < MAX_UPLOAD_ATTEMPTS)
            {
                // This inner loop resends the read request up to MAX_UPLOAD_ATTEMPTS times if no
                // reply arrives. The outer counter only advances when the returned data
                // mismatches.
                for (int j = 0; j < MAX_UPLOAD_ATTEMPTS; j++)
                {
                    this.DLDataIn = false;
                    this.ExplicitBLMessageOut(message2);
                    start = HighResClock.TicksToMs(HighResClock.NowTicks);
                    while (!this.DLDataIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout))
                    {
                        Thread.Sleep(1);
                    }
                    if (this.DLDataIn)
                    {
                        break;
                    }
                }
                //Check for timeout messages.
                if (!this.DLDataIn)
                {
                    OnFpgaVerifyError("FPGA Verify Error - No reply to Read Data command");
                    return false;
                }
                //Got a good message.  Compare the data by byte.
                if (Message[4] == this.hexProgram.Count)
                {
                    flag = true;
                    for (int j = 0; j < Message[4]; j++)
                    {
                        // hexProgram was built from the reply's byte array, so its items are boxed
                        // bytes, and this cast unboxes them.
                        byte hexByte = (byte)hexProgram[j];
                        byte dataByte = Message[j + 5];
                        if (hexByte != dataByte)
                        {
                            //Raise a flag, retry 3 times, then return false.
                            flag = false;
                            i++;
                            Console.WriteLine("FPGA upload verify attempt " + i.ToString() + " failed.");
                            break;
                        }
                    }
                }
                else
                {
                    flag = false;
                    i++;
                    Console.WriteLine("FPGA upload verify attempt " + i.ToString() + " failed.");
                    // A length mismatch also breaks out of the outer while, so this path goes
                    // straight to the bad-data error without another attempt.
                    break;
                }
                if (flag)
                {
                    // hexProgram is cleared once a block matches, so that stale reply bytes are
                    // never compared against the next block.
                    this.hexProgram.Clear();
                    return true;
                }
            }
            OnFpgaVerifyError("FPGA Verify Error - Got bad data");
            return false;
        }

        /// <summary>
        /// Opens the output file on the caller's thread, so a bad path is reported here with a
        /// false return. The read itself runs on DLFpga's thread after this returns true.
        /// </summary>
        public bool ReadFpga(string hexFilePath)
        {
            this.sendIO = false;
            // The event is raised without a null check, so a handler must be attached before
            // calling this.
            if (this.FpgaDownloadActiveToggled != null) this.FpgaDownloadActiveToggled(true);
            try
            {
                this.FileFPGA = new StreamWriter(hexFilePath);
                this.DownloadThread = new Thread(new ThreadStart(DLFpga));
                this.DownloadThread.Start();
            }
            catch (Exception)
            {
                OnFpgaReadError("Cannot open file to write FPGA firmware to.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the FPGA back in 128 fixed blocks, 16384 bytes in all, and writes one Intel HEX
        /// data line per block after a leading address record. A read timeout ends the read, closes
        /// the file and turns IO back on.
        /// </summary>
        private void DLFpga()
        {
            this.explicitError = false;
            this.explicitTimeout = false;
            this.sendIO = false;
            // Seed the output with an extended-linear-address record for upper address zero, so
            // every data line that follows is read relative to address 0.
            this.FileFPGA.Write(":020000040000FA\r\n");
            // 128 blocks of 128 bytes are read back, covering offsets 0 through 0x3FFF.
            for (int i = 0; i < 128; i++)
            {
                byte[] message = new byte[5];
                // The read request has the same 5-byte layout VerifyFpga sends: the offset i*128
                // as 4 bytes in the machine's byte order, then the length 0x80.
                BitConverter.GetBytes(i * 128).CopyTo(message, 0);
                message[4] = 0x80;
                VALBEZALoopOutMessage message2 = Loop.GetLoopOutMessage(this, PSIMessagePriority.HIGH, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.ULFPGADATA, message, StandardBLMessageCodes.ULFPGADATA.ToString());
                message2.Critical = true;
                this.DLDataIn = false;
                this.ExplicitBLMessageOut(message2);
                long start = HighResClock.TicksToMs(HighResClock.NowTicks);
                while (!this.DLDataIn && ((HighResClock.TicksToMs(HighResClock.NowTicks) - start) < (VALBEZALoop.MasterTimeout * 3)))
                {
                    Thread.Sleep(1);
                }
                if (!this.DLDataIn)
                {
                    OnFpgaReadError("FPGA read Error - Timeout on FPGA read");
                    this.FileFPGA.Close();
                    this.sendIO = true;
                    return;
                }
                else
                {
                    try
                    {
                        // Each line is an Intel HEX data record with a byte count of 0x80 (128), a
                        // five-digit hex offset i*128 and record type 00. For example, i = 3 gives
                        // ":800018000" followed by the data. Offsets above 0xFFFF spill into a
                        // fifth digit rather than a new 04 record.
                        string hexLine = ":8" + string.Format("{0:X5}", i * 128) + "00";
                        for (int j = 0; j < 128; j++)
                        {
                            // hexProgram holds the data of the last ULFPGADATA reply, because the
                            // response handler replaces it with the reply bytes. Fewer than 128
                            // bytes in it throws here, which is caught below.
                            hexLine += string.Format("{0:X2}", this.hexProgram[j]);
                        }
                        byte hashValue = 0x00;
                        // The checksum sums every byte after the ':' colon, read as hex pairs, and
                        // wraps at 8 bits. The two's complement of that sum makes the line's byte
                        // total come to zero modulo 256.
                        for (int i2 = 1; i2 < hexLine.Length; i2 += 2)
                        {
                            // HexToBin only decodes '0'-'9' and uppercase 'A'-'F'. The X format
                            // specifiers above always produce uppercase, so lowercase never
                            // reaches it.
                            hashValue += HexToBin((byte)hexLine[i2], (byte)hexLine[i2 + 1]);
                        }
                        // When the byte sum is 0, the value 0x100 is truncated to a byte and the
                        // checksum becomes 0x00, as the format requires.
                        hashValue = (byte)(0x100 - hashValue);
                        // For example, a byte sum of 0x2C gives 0xD4, written as two uppercase hex
                        // digits at the end of the line.
                        hexLine += string.Format("{0:X2}", hashValue);
                        this.FileFPGA.Write(hexLine + "\r\n");
                    }
                    catch
                    {
                        OnFpgaReadError("Error writing FPGA file");
                        this.FileFPGA.Close();
                    }
                }
                // For example, i = 64 reports 50 percent. The final block reports 99 percent, and
                // the count is then reset to 0 below.
                double percent = ((double)i) / 128.0 * 100.0;
                if (this.FpgaDownloadProgressChanged != null) this.FpgaDownloadProgressChanged((int)percent);
            }
            this.FileFPGA.Close();
            if (this.FpgaDownloadActiveToggled != null) this.FpgaDownloadActiveToggled(false);
            if (this.FpgaDownloadProgressChanged != null) this.FpgaDownloadProgressChanged(0);
            this.sendIO = true;
        }

        private byte HexToBin(byte h1, byte h0)
        {
            // Each ASCII hex digit maps to its value, '0'-'9' to 0-9 and 'A'-'F' to 10-15. For
            // example, '3','C' gives 0x3C.
            byte i1 = (byte)(((h1 >= 0x30) && (h1 <= 0x39)) ? h1 - 0x30 : 0x0A + h1 - 0x41);
            byte i0 = (byte)(((h0 >= 0x30) && (h0 <= 0x39)) ? h0 - 0x30 : 0x0A + h0 - 0x41);
            return (byte)(i0 + (i1 << 4));
        }

        /// <summary>
        /// The reply raises AbortIn with its error code.
        /// </summary>
        public void Abort(PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage message = 
                Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, 
                (byte)StandardBLMessageCodes.ABORT, new byte[2] { 0x00, 0x00 }, StandardBLMessageCodes.ABORT.ToString());
            ExplicitBLMessageOut(message);
        }

        // The form the I404 window calls; an abort is always sent in the foreground.
        public void Abort(PSIMessageConcurrency background, PSIMessagePriority priority) { Abort(priority); }

        /// <summary>
        /// When the INITIATE reply arrives and an InitiateIn handler is attached, the A500 time
        /// reference is reset, so the next header's time becomes zero in GetTimeFromA500Time.
        /// </summary>
        public void Initiate(PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, (byte)StandardBLMessageCodes.INITIATE,
                new byte[2] { 0x00, 0x00 }, StandardBLMessageCodes.INITIATE.ToString());
            ExplicitBLMessageOut(message);
        }

        /// <summary>
        /// Board-level and board-specific sends go through the same ExplicitMessageEnqueue call on
        /// the loop. The kind of message is already set inside the message.
        /// </summary>
        protected void ExplicitBLMessageOut(VALBEZALoopOutMessage outMess)
        {
            Loop.ExplicitMessageEnqueue(outMess);
        }

        protected void ExplicitBSMessageOut(VALBEZALoopOutMessage outMess)
        {
            Loop.ExplicitMessageEnqueue(outMess);
        }

        public float GetTimeFromA500Time(uint a500Time)
        {
            // Times at or before the start clamp to 0. Ticks are divided by 10000, so 25000 ticks
            // past start gives 2.5.
            uint time = (a500Time > _a500StartTime) ? (a500Time - _a500StartTime) : (0);
            return ((float)time / 10000.0f);
        }

        /// <summary>
        /// Subclasses use this for their own commands. The message is typed EXPLICITBOARDSPECIFIC,
        /// and the caller chooses the command byte, payload and label text.
        /// </summary>
        protected void SendExplicitMessageBS(byte command, byte[] args, PSIMessageConcurrency background, string commandString, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage outMessage = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, command, args, commandString);
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(outMessage);
        }

        /// <summary>
        /// Display, Value and ToString return the same _Name.
        /// </summary>
        public string Display
        {
            get
            {
                return _Name;
            }
        }

        public override string ToString()
        {
            return _Name;
        }

        public string Value
        {
            get
            {
                return _Name;
            }
        }

        /// <summary>
        /// Gives each non-null wire this board as its controlling hardware and its index in the
        /// array as its wire number. Null slots are left alone.
        /// </summary>
        public override void assignChannels()
        {
            for (int i = 0; i < wires.Length; i++)
            {
                if (wires[i] != null)
                {
                    wires[i].controlHardware = this;
                    wires[i].wire = i;
                }
            }
       }

        #region Events
       protected void OnEchoErrorEvent(bool status)
       {
           if (EchoErrorEvent != null)
               EchoErrorEvent(status);
       }

       protected void OnSCPIStatusChanged(byte status)
       {
           if (SCPIStatusChanged != null)
               SCPIStatusChanged(status);
       }

       /// <summary>
       /// Any upload error turns IO polling back on, so the loop resumes normal traffic.
       /// </summary>
       protected override void OnProgramUploadError(string error)
       {
           base.OnProgramUploadError(error);
           sendIO = true;
       }

       /// <summary>
       /// These On methods raise an event only when a handler is attached.
       /// </summary>
       protected void OnFpgaUploadActiveToggled(bool status)
       {
           if (FpgaUploadActiveToggled != null)
               FpgaUploadActiveToggled(status);
       }

       protected void OnFpgaUploadProgressChanged(int percent)
       {
           if (FpgaUploadProgressChanged != null)
               FpgaUploadProgressChanged(percent);
       }

       /// <summary>
       /// A failed FPGA upload resets progress, turns IO back on and drops the pending blocks.
       /// </summary>
       protected void OnFpgaUploadError(string error)
       {
           OnFpgaUploadActiveToggled(false);
           OnFpgaUploadProgressChanged(0);
           if (FpgaUploadError != null)
               FpgaUploadError(error);
           sendIO = true;
           hexProgram.Clear();
       }

       /// <summary>
       /// Verify errors only notify. The caller's OnFpgaUploadError performs the cleanup.
       /// </summary>
       protected void OnFpgaVerifyError(string error)
       {
           if (FpgaUploadError != null)
               FpgaUploadError(error);
       }

       /// <summary>
       /// The success event is raised first. Active state, progress, IO polling and hexProgram are
       /// reset only after it returns.
       /// </summary>
       protected void OnFpgaUploadSuccess()
       {
           if (FpgaUploadSuccess != null)
               FpgaUploadSuccess();
           OnFpgaUploadActiveToggled(false);
           OnFpgaUploadProgressChanged(0);
           sendIO = true;
           hexProgram.Clear();
       }

       /// <summary>
       /// Only notifies and resets the read-back active state and progress. Closing the file and
       /// turning IO back on are left to DLFpga, and ReadFpga's open failure runs before DLFpga
       /// ever starts.
       /// </summary>
       protected void OnFpgaReadError(string error)
       {
           if (FpgaReadError != null)
               FpgaReadError(error);
           if (this.FpgaDownloadActiveToggled != null) this.FpgaDownloadActiveToggled(false);
           if (this.FpgaDownloadProgressChanged != null) this.FpgaDownloadProgressChanged(0);
       }
       #endregion


    }



}
