using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrivoVan.PSI.Loops;
using System.Xml;
using System.Threading;

namespace PrivoVan.PSI
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Discover
    {
        #region Fields

        private PortDelegate CheckingPortImpl;
        private Action<string> DetectErrorOccuredImpl;
        private Action<List<VALBEZALoop>> DetectFinishedImpl;

        private List<string> _ports_RS232 = null;
        private string[] _ports_USB = null;
        private UriBuilder[] _ips = null;
        private Thread _detectThread = null;

        #endregion
        /// <summary>
        /// Backing field for Cancel.
        /// </summary>
        private bool _Cancel = false;
        #region Methods and Events

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void PortDelegate(string port);
        public event PortDelegate CheckingPort
        {
            add
            {
                PortDelegate wrappedHandler;
                PortDelegate currentHandler = this.CheckingPortImpl;
                do
                {
                    wrappedHandler = currentHandler;
                    PortDelegate newHandler = (PortDelegate)Delegate.Combine(wrappedHandler, value);
                    // The swap stores the combined delegate only if the field still holds the one
                    // read. If another thread changed it in between, the loop retries with the
                    // newer value, so concurrent subscriptions are not lost.
                    currentHandler = System.Threading.Interlocked.CompareExchange<PortDelegate>(ref this.CheckingPortImpl, newHandler, wrappedHandler);
                }
                while (currentHandler != wrappedHandler);
            }
            remove
            {
                PortDelegate wrappedHandler;
                PortDelegate currentHandler = this.CheckingPortImpl;
                do
                {
                    wrappedHandler = currentHandler;
                    PortDelegate newHandler = (PortDelegate)Delegate.Remove(wrappedHandler, value);
                    // This uses the same retry-until-unchanged swap as add, so a removal racing
                    // with an add on another thread keeps both effects.
                    currentHandler = System.Threading.Interlocked.CompareExchange<PortDelegate>(ref this.CheckingPortImpl, newHandler, wrappedHandler);
                }
                while (currentHandler != wrappedHandler);
            }
        }
        public event Action<String> DeviceDetectError
        {
            add
            {
                Action<String> wrappedHandler;
                Action<String> currentHandler = this.DetectErrorOccuredImpl;
                do
                {
                    wrappedHandler = currentHandler;
                    Action<String> newHandler = (Action<String>)Delegate.Combine(wrappedHandler, value);
                    // This is the same lock-free swap as CheckingPort. Handlers are raised from
                    // the "Detect" thread, not the thread that subscribed.
                    currentHandler = System.Threading.Interlocked.CompareExchange<Action<String>>(ref this.DetectErrorOccuredImpl, newHandler, wrappedHandler);
                }
                while (currentHandler != wrappedHandler);
            }
            remove
            {
                Action<String> wrappedHandler;
                Action<String> currentHandler = this.DetectErrorOccuredImpl;
                do
                {
                    wrappedHandler = currentHandler;
                    Action<String> newHandler = (Action<String>)Delegate.Remove(wrappedHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<Action<String>>(ref this.DetectErrorOccuredImpl, newHandler, wrappedHandler);
                }
                while (currentHandler != wrappedHandler);
            }
        }
        public event Action<List<VALBEZALoop>> DetectFinished
        {
            add
            {
                Action<List<VALBEZALoop>> wrappedHandler;
                Action<List<VALBEZALoop>> currentHandler = this.DetectFinishedImpl;
                do
                {
                    wrappedHandler = currentHandler;
                    Action<List<VALBEZALoop>> newHandler = (Action<List<VALBEZALoop>>)Delegate.Combine(wrappedHandler, value);
                    // This is the same lock-free swap as CheckingPort. The handler receives null
                    // when the scan was cancelled and a list, possibly empty, when it ran to the
                    // end.
                    currentHandler = System.Threading.Interlocked.CompareExchange<Action<List<VALBEZALoop>>>(ref this.DetectFinishedImpl, newHandler, wrappedHandler);
                }
                while (currentHandler != wrappedHandler);
            }
            remove
            {
                Action<List<VALBEZALoop>> wrappedHandler;
                Action<List<VALBEZALoop>> currentHandler = this.DetectFinishedImpl;
                do
                {
                    wrappedHandler = currentHandler;
                    Action<List<VALBEZALoop>> newHandler = (Action<List<VALBEZALoop>>)Delegate.Remove(wrappedHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<Action<List<VALBEZALoop>>>(ref this.DetectFinishedImpl, newHandler, wrappedHandler);
                }
                while (currentHandler != wrappedHandler);
            }
        }
        /// <summary>
        /// Instructs the Discover class to discontinue its port search.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _Cancel;
            }
            set
            {
                _Cancel = value;
            }
        }
        /// <summary>
        /// Creates a new Discover object.
        /// </summary>
        public Discover() { }
        public void DetectAllLoops(List<String> ports_RS232, string[] ports_USB, UriBuilder[] ips)
        {
            // While the previous scan thread is still alive, a new call returns at
            // once, and the port lists from that call are ignored.
            if (_detectThread != null)
                if (_detectThread.IsAlive)
                    return;

            // The lists are kept by reference and read later on the scan thread. Changing them
            // after this call changes what the running scan sees.
            _ports_RS232 = ports_RS232;
            _ports_USB = ports_USB;
            _ips = ips;

            // The scan runs on its own thread, so every event below is raised on that thread and
            // handlers must marshal to a UI thread themselves.
            _detectThread = new Thread(new ThreadStart(this.DetectAllLoops));
            _detectThread.Name = "Detect";
            _detectThread.Start();
        }
        /// <summary>
        /// DetectFinished is raised exactly once per scan: with null on any cancel, otherwise with
        /// the found loops in order RS232, USB, then Ethernet.
        /// </summary>
        private void DetectAllLoops()
        {
            List<VALBEZALoop> activeLoops = new List<VALBEZALoop>();

            // Speeds are tried in this order per port. The first speed that finds a device wins,
            // so reordering changes which speed a loop is opened with and how long a scan takes.
            int[] baudrates = new int[] { 115200, 19200, 57600 };

            // Scan RS232 COM ports.
            for (int p = 0; p < _ports_RS232.Count; p++)
            {
                // Cancel is checked before every port and every speed, never during a probe, so a
                // slow probe finishes before the cancel takes effect. Nothing here resets Cancel;
                // once set, later scans end immediately with null.
                if (_Cancel)
                {
                    OnDetectFinished(null);
                    return;
                }

                string port = _ports_RS232[p];
                OnCheckingPort(port);

                for (int b = 0; b < baudrates.Length; b++)
                {
                    if (_Cancel)
                    {
                        OnDetectFinished(null);
                        return;
                    }

                    VALBEZALoop loop = CheckRS232(port, baudrates[b]);
                    if (loop != null)
                    {
                        activeLoops.Add(loop);
                        // This skips the remaining speeds for this port once one answered, so a
                        // port is never added twice.
                        break;
                    }
                }
            }

            // Scan USB ports.
            for (int p = 0; p < _ports_USB.Length; p++)
            {
                if (_Cancel)
                {
                    OnDetectFinished(null);
                    return;
                }

                VALBEZALoop loop = CheckUSB(_ports_USB[p]);
                if (loop != null)
                {
                    activeLoops.Add(loop);
                    // Progress for USB is reported only for found devices and uses the loop name,
                    // unlike RS232 which reports every port before probing.
                    OnCheckingPort(loop.Name);
                }
            }

            // Scan Ethernet.
            for (int p = 0; p < _ips.Length; p++)
            {
                // Scanned for cancel.
                if (_Cancel)
                {
                    OnDetectFinished(null);
                    return;
                }

                // This host and port pair only changes the progress text. The broadcast entry goes
                // through the same CheckEthernet call as any other address.
                if (_ips[p].Host == "255.255.255.255" && _ips[p].Port == 100)
                {
                    OnCheckingPort("LAN Broadcast");
                }
                else
                {
                    OnCheckingPort("IP " + _ips[p].Host + ":" + _ips[p].Port.ToString());
                }

                VALBEZALoopController[] loopControllers = CheckEthernet(_ips[p]);
                if (loopControllers != null)
                    activeLoops.AddRange(loopControllers);
            }

            OnDetectFinished(activeLoops);
        }
        /// <summary>
        /// The loop controllers that answer at the address, each with the sub-loops that have boards; null when the
        /// address or the socket fails (reported).
        /// </summary>
        internal VALBEZALoopController[] CheckEthernet(UriBuilder uri)
        {
            // A socket or address failure counts as not found, as an unopenable COM port does.
            VALBEZALoopController[] loopControllers;
            try
            {
                loopControllers = VALBEZALoopController.DiscoverLoopController(uri.Host, uri.Port);
            }
            catch (Exception e)
            {
                OnDeviceDetectError(e.Message);
                return null;
            }
            for (int c = 0; c < loopControllers.Length; c++)
            {
                // The subscription comes before DiscoverSubLoops so that errors raised
                // while finding sub-loops reach DeviceDetectError.
                loopControllers[c].DeviceDetectError += this.OnDeviceDetectError;
                loopControllers[c].DiscoverSubLoops();
            }
            return loopControllers;
        }
        private VALBEZALoop CheckUSB(string serial)
        {
            // On a 64-bit OS USB ports are never probed and each one counts as not found, with no
            // error raised.
            if (MSWindows.Is64BitOS())
                return null;

            USBPort port = new USBPort();
            port.DeviceSerial = serial;
            // Latency and baud rate are fixed for USB; only the serial number varies between
            // probes.
            port.LatencyMs = 16;
            port.BaudRate = 3000000;
            VALBEZALoop8Bit target = NewLoop(port);
            target.Name = "USB " + serial;

            // The loop is returned only when at least one device answered. Its hardware and
            // transport are already shut down by then, so the caller must start them again before
            // use. A device that cannot be opened counts as not found, as in CheckRS232.
            if (Identify(target) > 0)
                return target;
            else
                return null;
        }
        private VALBEZALoop CheckRS232(string port, int baudrate)
        {
            RS232SerialPort com = new RS232SerialPort();
            com.ComPort = port;
            com.BaudRate = baudrate;
            VALBEZALoop8Bit target = NewLoop(com);
            target.Name = port;

            // A port with no answering device returns null. The caller then moves to the next
            // speed, and the shut-down target is dropped.
            if (Identify(target) > 0)
                return target;
            else
                return null;
        }

        /// <summary>
        /// An 8-bit loop over the stream; the loop and the stream share one pair of serial channels.
        /// </summary>
        internal static VALBEZALoop8Bit NewLoop(IOStream com)
        {
            VALBEZALoop8Bit target = new VALBEZALoop8Bit();
            SerialReadbackChannel dataChannel = new SerialReadbackChannel();
            SerialCommandChannel commandChannel = new SerialCommandChannel();

            target.ReceiveChannel = dataChannel;
            target.TransmitChannel = commandChannel;
            com.ReceiveChannel = dataChannel;
            com.TransmitChannel = commandChannel;

            target.Timeout_ms = VALBEZALoop.MasterTimeout;
            target.Comms = com;
            return target;
        }

        /// <summary>
        /// Starts the stream and the loop, asks the loop's identify (which adds the boards that
        /// answer), and shuts both down again. Gives the number of devices, 0 when none answered.
        /// The transport is started before the loop and stopped after it, in reverse order, so
        /// the loop never runs on a closed port.
        /// </summary>
        internal int Identify(VALBEZALoop target)
        {
            // Only opening the port is guarded. A valbezaException here, such as a busy or
            // missing COM port, is reported and this speed counts as not found, so the next speed
            // is still tried.
            try
            {
                target.Comms.InitializeHardware();
            }
            catch (valbezaException valbezaErr)
            {
                OnDeviceDetectError(valbezaErr.Message);
                return 0;
            }

            target.Comms.assignChannels();
            target.Comms.startAcquisition();

            target.InitializeHardware();
            target.assignChannels();
            target.startAcquisition();

            // This is subscribed after the transport and loop are started, so errors during those
            // steps do not reach DeviceDetectError through this handler.
            target.DeviceDetectError += this.OnDeviceDetectError;

            int devices = target.GetDeviceIDsBlock();

            target.stopAcquisition();
            target.Comms.stopAcquisition();

            target.shutdownHardware();
            target.Comms.shutdownHardware();
            return devices;
        }

        protected void OnCheckingPort(string port)
        {
            // The handler is optional; with no subscriber, progress is simply not reported.
            if (CheckingPortImpl != null)
                CheckingPortImpl(port);
        }
        protected virtual void OnDeviceDetectError(string error)
        {
            if (DetectErrorOccuredImpl != null)
                DetectErrorOccuredImpl(error);
        }
        protected virtual void OnDetectFinished(List<VALBEZALoop> activeLoops)
        {
            if (DetectFinishedImpl != null)
                DetectFinishedImpl(activeLoops);
        }
        #endregion
    }
}
namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// This drives one E1223 current-measurement board. Each command below sends one explicit
    /// message whose code byte is the StandardBSMessageCodes value and whose name is passed along
    /// as the message text.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALBEZA_E1223Board : VALBEZABoard
    {
        #region Fields

        /// <summary>
        /// The board has one channel, and the calibration zero table is laid out for 16 ranges;
        /// RANGE_COUNT must stay 16 to match it.
        /// </summary>
        public const int CHANNEL_COUNT = 1;
        public const int RANGE_COUNT = 16;

        private GetValueDelegate GetValueIn;
        private GetConfigurationDelegate GetConfigurationIn;
        private GetCalibrationDelegate GetCalibrationIn;
        private GetOutputDelegate GetOutputIn;
        private DataIn ExtBiasIn;
        private CommandReceived SetExtBiasIn;
        private CommandReceived SetExtBiasMaxIn;
        private CommandReceived CalibrateInFn;
        private CommandReceived RecallCalibrationIn;
        private CommandReceived SetPeriodInFn;
        private Thread CalibrationManagerThread;

        #endregion

        #region Methods and Events
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetCalibrationDelegate(DeviceCalibration calibration);
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetOutputDelegate(DeviceOutput output);
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetValueDelegate(DeviceValue value);
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void DeviceIOInDelegate(DeviceDataOut io);

        /// <summary>
        /// Event that fires with each measurement the board sends.
        /// </summary>
        public event DeviceIOInDelegate DeviceIOIn;
        public enum TriggerSources : int
        {
            TRIGGERSOURCEINTERNAL = 1,
            TRIGGERSOURCETRIGGERED = 2,
            TRIGGERSOURCEMESSAGE = 3
        };

        public enum StandardBSMessageCodes
        {
            ACTUATERELAY = 1,
            CALIBRATIONINTERNAL = 2,
            CALIBRATIONSOURCE = 3,
            CALIBRATIONRCL = 4,
            CALIBRATIONSAVE = 5,
            CONFIGUREGATEEXTERNALPOLARITY = 6,
            CONFIGUREGATEINTERNALPERIOD = 7,
            CONFIGUREGATEINTERNALRANGE = 8,
            CONFIGUREHIVOLTAGEEXTERNALMAXVALUE = 9,
            CONFIGUREHIVOLTAGEEXTERNALVOLTS = 10,
            FETCHCURRENT = 11,
            FETCHDIGITAL = 12,
            FETCHEXTERNAL = 13,
            // The bias names the windows and testers use.
            STD_BS_EXTERNAL_BIAS = CONFIGUREHIVOLTAGEEXTERNALVOLTS, STD_BS_EXTERNAL_MAX_BIAS = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
        };


        /// <summary>
        /// Event that fires when the value array gets updated.
        /// </summary>
        public event GetValueDelegate DeviceValueIn { add { GetValueIn += value; } remove { GetValueIn -= value; } }

        /// <summary>
        /// Event that fires when the configuration array gets updated.
        /// </summary>
        public event GetConfigurationDelegate DeviceConfigurationIn { add { GetConfigurationIn += value; } remove { GetConfigurationIn -= value; } }

        /// <summary>
        /// Event that fires when the calibration array gets updated.
        /// </summary>
        public event GetCalibrationDelegate DeviceCalibrationIn { add { GetCalibrationIn += value; } remove { GetCalibrationIn -= value; } }

        /// <summary>
        /// Event that fires when an update to the output array is received.
        /// </summary>
        public event GetOutputDelegate DeviceOutputIn { add { GetOutputIn += value; } remove { GetOutputIn -= value; } }

        /// <summary>
        /// (Read-Only) Backing storage for the device’s calibration values.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DeviceCalibration calibration { get { return _calibration; } }
        private DeviceCalibration _calibration;

        /// <summary>
        /// (Read-Only) Backing storage for the device's output values.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DeviceOutput output { get { return _output; } }
        private DeviceOutput _output;

        /// <summary>
        /// (Read-Only) Backing storage for the device’s configuration table.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DeviceConfiguration configuration { get { return _configuration; } }
        private DeviceConfiguration _configuration;

        /// <summary>
        /// (Read-Only) Backing storage for the device’s output array.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DeviceValue value { get { return _value; } }
        private DeviceValue _value;

        /// <summary>
        /// (Read-Only) Returns true if this channel is calibrated.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Calibrated { get { return _Calibrated; } }
        private bool _Calibrated = false;

        /// <summary>
        /// Event that fires when the external bias value gets updated.
        /// </summary>
        public event DataIn ExternalBiasIn { add { ExtBiasIn += value; } remove { ExtBiasIn -= value; } }
        public event CommandReceived SetExternalBiasIn { add { SetExtBiasIn += value; } remove { SetExtBiasIn -= value; } }
        public event CommandReceived SetExternalBiasMaxIn { add { SetExtBiasMaxIn += value; } remove { SetExtBiasMaxIn -= value; } }
        /// <summary>
        /// Event that fires when the board is told to calibrate.
        /// </summary>
        public event CommandReceived CalibrateIn { add { CalibrateInFn += value; } remove { CalibrateInFn -= value; } }
        /// <summary>
        /// Event that fires when the board is told to recall calibration constants.
        /// </summary>
        public event CommandReceived CalibrationRcl { add { RecallCalibrationIn += value; } remove { RecallCalibrationIn -= value; } }
        /// <summary>
        /// Event that fires when the board is told to set internal gate period.
        /// </summary>
        public event CommandReceived SetPeriodIn { add { SetPeriodInFn += value; } remove { SetPeriodInFn -= value; } }
        public VALBEZA_E1223Board()
        {
            // The device type and single I/O mode are set here, before any message is sent.
            DeviceType = PSIDeviceTypes.DEVICE_TYPE_E1223;
            IOMode = IOModes.SINGLE;
        }
        public void CalibrationSource(byte source, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Commands with a one-byte argument still send two bytes; the second byte is always
            // zero.
            byte[] payload = new byte[2];

            payload[0] = source;

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.CALIBRATIONSOURCE)), payload, background, StandardBSMessageCodes.CALIBRATIONSOURCE.ToString(), priority);
        }
        public void Calibrate(bool runRoutine, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] payload = new byte[2];

            // The flag is inverted on the wire: runRoutine true sends 0 and false sends 1.
            payload[0] = Convert.ToByte(!runRoutine);

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.CALIBRATIONINTERNAL)), payload, background, StandardBSMessageCodes.CALIBRATIONINTERNAL.ToString(), priority);
        }
        public void SaveCalibration(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The payload carries no argument and is two zero bytes.
            byte[] payload = new byte[2];

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.CALIBRATIONSAVE)), payload, background, StandardBSMessageCodes.CALIBRATIONSAVE.ToString(), priority);
        }
        public void RecallCalibration(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] payload = new byte[2];

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.CALIBRATIONRCL)), payload, background, StandardBSMessageCodes.CALIBRATIONRCL.ToString(), priority);
        }
        /// <summary>
        /// Configures the internal range of the board.
        /// </summary>
        public void SetRange(byte range, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] payload = new byte[2];

            // This overload sends a range index byte. The float overload below uses the same
            // message code with a five-byte payload instead.
            payload[0] = range;

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE)), payload, background, StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE.ToString(), priority);
        }
        public void SetPeriod(float time, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            const byte MESSAGE_LENGTH = 7;
            // The float is sent as its four raw bytes in machine byte order, little-endian on x86,
            // so 1.0f goes out as 00 00 80 3F. The code byte 7 is the same value as
            // CONFIGUREGATEINTERNALPERIOD.
            byte[] payload = BitConverter.GetBytes(time);

            SendExplicitMessageBS(MESSAGE_LENGTH, payload, background, StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD.ToString(), priority);
        }
        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
            // The frame is laid out as the F boards send theirs: the 12-byte header, the 4-byte
            // trigger count, the status byte, the range, the overrange mask and the reading, 23
            // bytes in all.
            if (!IOmessage.Error && IOmessage.Data.Length == 23)
            {
                DeviceDataOut io = new DeviceDataOut();
                int position = 16;

                byte b = IOmessage.Data[position++];
                io.digital.measuring = (b & 0x01) == 0x01;
                io.digital.triggering = (b & 0x02) == 0x02;
                io.digital.calibrated = (b & 0x04) == 0x04;
                io.digital.hvEnable = (b & 0x08) == 0x08;
                io.digital.gate = (b & 0x10) == 0x10;
                io.digital.actuatorA = (b & 0x20) == 0x20;
                io.digital.actuatorB = (b & 0x40) == 0x40;
                io.digital.autorange = (b & 0x80) == 0x80;

                io.range = IOmessage.Data[position++];
                io.overRange = new bool[CHANNEL_COUNT];
                io.overRange[0] = (IOmessage.Data[position++] & 0x01) == 0x01;
                io.data = new float[CHANNEL_COUNT];
                io.data[0] = BitConverter.ToSingle(IOmessage.Data, position);

                if (DeviceIOIn != null)
                    DeviceIOIn(io);
            }
        }//required by base class
        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
            // A 2-byte jumper word, the 2-byte maximum external HV, then RANGE_COUNT floats: 68
            // bytes.
            if (!value.Error && value.Data.Length == 4 + 4 * RANGE_COUNT)
            {
                UInt16 bits = BitConverter.ToUInt16(value.Data, 0);
                _value.jumper.hvExternal = (byte)(bits & 0x7);
                _value.jumper.hvExternalNeg = (byte)((bits & 0x8) >> 3);
                _value.jumper.range = (byte)((bits & 0x30) >> 4);
                _value.jumper.sw1 = (bits & 0x100) == 0x100;
                _value.jumper.sw2 = (bits & 0x200) == 0x200;
                _value.maxExternalHV = BitConverter.ToInt16(value.Data, 2);
                _value.range = new float[RANGE_COUNT];
                for (int i = 0; i < RANGE_COUNT; i++)
                    _value.range[i] = BitConverter.ToSingle(value.Data, 4 + 4 * i);

                if (GetValueIn != null)
                    GetValueIn(_value);
            }
        }

        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            // The fields of DeviceOutput in order, 25 bytes.
            if (!output.Error && output.Data.Length == 25)
            {
                int position = 0;
                _output.period = BitConverter.ToSingle(output.Data, position);
                position += 4;
                _output.range = BitConverter.ToSingle(output.Data, position);
                position += 4;
                _output.rangeIndex = output.Data[position++];
                _output.rangeAuto = output.Data[position++] != 0;
                _output.triggerDelay = BitConverter.ToSingle(output.Data, position);
                position += 4;
                _output.triggerPoints = BitConverter.ToUInt32(output.Data, position);
                position += 4;
                _output.triggerPolarity = output.Data[position++] != 0;
                _output.triggerSource = output.Data[position++];
                _output.dataPoints = output.Data[position++];
                _output.calibrationSource = output.Data[position++];
                _output.externalBias = BitConverter.ToInt16(output.Data, position);
                position += 2;
                _output.relayActuated = output.Data[position++] != 0;

                if (GetOutputIn != null)
                    GetOutputIn(_output);
            }
        }

        protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
            // A 4-byte valid mask (bits 0-15 the offsets, bit 16 the gain), the gain, then the
            // zero of each range: 72 bytes.
            if (!calibration.Error && calibration.Data.Length == 4 + 4 * CHANNEL_COUNT + 4 * CHANNEL_COUNT * RANGE_COUNT)
            {
                uint validMask = BitConverter.ToUInt32(calibration.Data, 0);
                int position = 4;
                _calibration.validGains = new bool[CHANNEL_COUNT];
                _calibration.validGains[0] = (validMask & 0x00010000) == 0x00010000;
                _calibration.validOffsets = new bool[RANGE_COUNT];
                for (int i = 0; i < RANGE_COUNT; i++)
                    _calibration.validOffsets[i] = (validMask & (1u << i)) != 0;
                _calibration.gain = new float[CHANNEL_COUNT];
                for (int i = 0; i < CHANNEL_COUNT; i++, position += 4)
                    _calibration.gain[i] = BitConverter.ToSingle(calibration.Data, position);
                _calibration.zero = new float[CHANNEL_COUNT, RANGE_COUNT];
                for (int i = 0; i < CHANNEL_COUNT; i++)
                    for (int j = 0; j < RANGE_COUNT; j++, position += 4)
                        _calibration.zero[i, j] = BitConverter.ToSingle(calibration.Data, position);

                if (GetCalibrationIn != null)
                    GetCalibrationIn(_calibration);
            }
        }
        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {
            if (!configuration.Error && configuration.Data.Length == 2)
            {
                _configuration.externalBiasMax = BitConverter.ToInt16(configuration.Data, 0);

                if (GetConfigurationIn != null)
                    GetConfigurationIn(_configuration);
            }
        }
        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
            ErrorCodes errorCode = (ErrorCodes)BSmessage.ErrorCode;
            CommandReceived received = null;
            switch ((StandardBSMessageCodes)BSmessage.Command)
            {
                case StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD: received = SetPeriodInFn; break;
                case StandardBSMessageCodes.CALIBRATIONRCL: received = RecallCalibrationIn; break;
                case StandardBSMessageCodes.CALIBRATIONINTERNAL: received = CalibrateInFn; break;
                case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALVOLTS: received = SetExtBiasIn; break;
                case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALMAXVALUE: received = SetExtBiasMaxIn; break;
                case StandardBSMessageCodes.FETCHEXTERNAL:
                    // The reading is decoded only from a successful 4-byte reply; otherwise 0 goes
                    // with the error code.
                    float bias = 0;
                    if (BSmessage.ErrorCode == 0 && BSmessage.Data != null && BSmessage.Data.Length == 4)
                        bias = BitConverter.ToSingle(BSmessage.Data, 0);
                    if (ExtBiasIn != null)
                        ExtBiasIn(errorCode, bias);
                    break;
            }
            if (received != null)
                received(errorCode);
        }
        protected override void ProcessBoardSetup(VALBEZALoopInMessage setup)
        {
        }
        public void SetGatePolarity(bool rising, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // A rising edge is sent as 0 and a falling edge as 1.
            byte polarity = 0;
            if (!rising)
                polarity = 1;

            byte[] payload = new byte[2];

            payload[0] = polarity;

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.CONFIGUREGATEEXTERNALPOLARITY)), payload, background, StandardBSMessageCodes.CONFIGUREGATEEXTERNALPOLARITY.ToString(), priority);
        }
        public void SetBias(StandardBSMessageCodes biasType, short volts, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The short goes out as two bytes, low byte first on little-endian machines, so 500
            // becomes F4 01. The biasType value itself becomes the message code, and any enum
            // member is accepted.
            byte[] payload = BitConverter.GetBytes(volts);

            SendExplicitMessageBS((byte)biasType, payload, background, biasType.ToString(), priority);
        }
        public void SetAcquisitionTime(float integrationTime, byte subSamples, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The layout is bytes 0 to 3 for the float integration time and byte 4 for the
            // sub-sample count. For example, 0.5f with 4 sub-samples gives 00 00 00 3F 04.
            byte[] payload = new byte[5];

            BitConverter.GetBytes(integrationTime).CopyTo(payload, 0);
            payload[4] = subSamples;

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD)), payload, background, StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD.ToString(), priority);
        }
        public void SetRange(float amps, byte subSamples, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // This uses the same five-byte layout as SetAcquisitionTime, with the float holding
            // amps. It shares the message code with the byte SetRange; only the payload length
            // differs.
            byte[] payload = new byte[5];

            BitConverter.GetBytes(amps).CopyTo(payload, 0);
            payload[4] = subSamples;

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE)), payload, background, StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE.ToString(), priority);
        }
        public void GetExternalBias(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] payload = new byte[2];

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.FETCHEXTERNAL)), payload, background, StandardBSMessageCodes.FETCHEXTERNAL.ToString(), priority);
        }
        public void ActuateRelay(bool actuate, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] payload = new byte[2];

            // true sends 1 and false sends 0.
            payload[0] = Convert.ToByte(actuate);

            SendExplicitMessageBS(((byte)(StandardBSMessageCodes.ACTUATERELAY)), payload, background, StandardBSMessageCodes.ACTUATERELAY.ToString(), priority);
        }
        public override void LoadXML(XmlNode loopNode)
        {
        }
        protected override void TimeoutErrorBS()
        {
        }
        protected override void EchoErrorBS()
        {
        }
        protected override void ChecksumErrorBS()
        {
        }
        protected override void MessageSuccessBS()
        {
        }
        protected override void SaveXML_BS(XmlWriter writer)
        {
            // The value is written as a whole number inside an HVPS element, truncated to int from
            // the short field.
            writer.WriteStartElement("HVPS");
            writer.WriteValue((int)_value.maxExternalHV);
            writer.WriteEndElement();
        }
        #endregion

        #region Board Device Structs
        /// <summary>
        /// Device is used to describe the calibration information stored by the board.
        /// </summary>
        public struct DeviceCalibration
        {
            /// <summary>
            /// Describes if this range is valid.
            /// </summary>
            public bool[] validGains;
            /// <summary>
            /// Describes if this range is valid.
            /// </summary>
            public bool[] validOffsets;
            /// <summary>
            /// Holds the gain for this range + code.
            /// </summary>
            public float[] gain;
            /// <summary>
            /// Holds the zero value for each range + code. 
            /// RANGE_COUNT = 16, CODE_COUNT = 2.  <33, 0><33, 1>...<41, 0><41, 1>
            /// NOTE: It is important that E1223_RANGE_COUNT = 16!!
            /// </summary>
            public float[,] zero;
        }
        /// <summary>
        /// Device is the struct from the E1223 board that puts the channel into dose mode.
        /// Dummy variables can be easily modified.
        /// </summary>
        public struct DeviceConfiguration
        {
            /// <summary>
            /// Represents External HV Bias value
            /// </summary>
            public short externalBiasMax;
        }
        /// <summary>
        /// Device is used to logically describe the contents of the byte array that the 
        /// HV board sends back to PXI rack.
        /// </summary>
        public struct DeviceDataIn
        {
            public byte reserved1;
            public byte reserved2;
        }
        /// <summary>
        /// Device is the main data struct for the E1223 board.
        /// </summary>
        public struct DeviceDataOut
        {
            public DeviceDigital digital;		/* Layout: byte 0	bit 0	Measure  */
            /* bit 1	Trigger  */
            /* bit 2	Calibrated */
            /* bit 3	HVENable  */
            /* bit 4	software gate */
            /* bit 5	Actuator A */
            /* bit 6	Actuator B */
            /* bit 7	AutoRange  */
            public byte range;
            public bool[] overRange;            /* array location mirrors range,  */
            /* 1 == valid AD count results.  */
            /* 0 == range saturated  */
            public float[] data;        /* integral of range given from the AD measurement  */
            /* 16 entries, 	*/
            /* if in dose mode, two long numbers */
            /* 32bit address is split across two */
            /* bytes.  */

        }
        
        public struct DeviceDigital
        {
            public bool measuring;
            public bool triggering;
            public bool calibrated;
            public bool hvEnable;
            public bool gate;
            public bool actuatorA;
            public bool actuatorB;
            public bool autorange;
        }
        /// <summary>
        /// Represents the jumper settings on the E1223 board
        /// </summary>
        public struct DeviceJumper
        {
            public byte hvExternal;
            public byte hvExternalNeg;
            /// <summary>
            /// The byte selects the calibration range jumper; the listed values are the ones named
            /// in this comment.
            /// </summary>
            public byte range; //J11... for calibration 0x3F = AUTO, 0x0F = 30Amp, 0x07 = 3Amp, 0x03 = 300mA fixed...
            public bool sw1;
            public bool sw2;
        }
        /// <summary>
        /// Device is used to describe the message protocol used to output fields from the PXI rack to the board.
        /// RangeIndex will automatically reflect the correct range as defined by the index for when manual range control is selected.
        /// </summary>
        public struct DeviceOutput
        {
            public float period;
            public float range;
            public byte rangeIndex;
            public bool rangeAuto;
            public float triggerDelay;
            public UInt32 triggerPoints;
            public bool triggerPolarity;
            public byte triggerSource;
            public byte dataPoints;
            public byte calibrationSource;
            public short externalBias;
            public bool relayActuated;
        }
        /// <summary>
        /// Device is used to hold the value information in this module.
        /// </summary>
        public struct DeviceValue
        {
            public DeviceJumper jumper;
            public short maxExternalHV;
            public float[] range;
        }
        #endregion
    }
}
