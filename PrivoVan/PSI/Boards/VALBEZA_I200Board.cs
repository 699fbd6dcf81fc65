/*
 * Drives a board with two channels and two capacitors over a message loop. The Set and Get methods
 * pack parameters into small byte arrays and hand them to SendExplicitMessageBS. The overridden
 * Process methods take the board's replies, check the payload length, unpack fields at fixed
 * offsets into private struct fields and raise the matching event. Replies to explicit messages
 * arrive in ProcessExplicitBSResponse, which dispatches on the command code to an acknowledgement
 * event or to a parser. The output reply sets _hasReference, which chooses the 32- or 36-byte PID
 * setup layout for both sending and parsing, and the PID setup read back fills _pidSetup, which
 * SetProfile uses to size the profile buffers that ProcessProfileData later fills. So the output
 * reply must be processed before PID setup traffic, and SetProfile(true) must run before profile
 * replies are stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using PrivoVan.PSI.Loops;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// ComVisible(false) hides this class, and each delegate marked the same way below, from COM
    /// clients.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALBEZA_I200Board : VALBEZA_IBoard
    {
        // counts of objects
        public const byte CAPACITOR_COUNT   = 2;
        /// <summary>
        /// CHANNEL_COUNT is what ChannelCount reports. CAPACITOR_COUNT sizes the overrange flags,
        /// the capacitor values and the first gain dimension. ANOUT_COUNT sizes the analog
        /// readings, the reset and settle times, sw1Time, the valid flags and the second gain
        /// dimension.
        /// </summary>
        public const byte CHANNEL_COUNT     = 2;
        public const byte ANOUT_COUNT       = 2;

        #region Structures
        /// <summary>
        /// Command codes for explicit messages: each is cast to a byte when sent, and a reply's
        /// Command is cast back to this enum for dispatch. The four names at the end are aliases
        /// with the same values as the external high-voltage codes. GetStandardBSMessageCode
        /// accepts either spelling and gives the same byte, and a reply with that code matches the
        /// original name's switch case.
        /// </summary>
        public enum StandardBSMessageCodes : int
        {
            CALIBRATIONCHARGEGAIN = 1,
            CALIBRATIONCHARGESOURCE = 2,
            CALIBRATIONRCL = 3,
            CALIBRATIONSAVE = 4,
            CONFIGUREACCUMULATION = 5,
            CONFIGURECAPACITOR = 6,
            CONFIGUREGATEEXTERNALPOLARITY = 7,
            CONFIGUREGATEINTERNALPERIOD = 8,
            CONFIGUREGATEINTERNALRANGE = 9,
            CONFIGUREGATEINTERNALRESET = 10,
            CONFIGUREHIVOLTAGEEXTERNALMAXVALUE = 11,
            CONFIGUREHIVOLTAGEEXTERNALVOLTS = 12,
            FETCHCHARGE = 13,
            FETCHMONITOR = 14,
            FETCHEXTERNAL = 15,
            FETCHDIGITAL = 16,
            OUTPUTVOLTAGE = 17,
            SETCONFIGURATION = 18,
            TRIGGERCONNECTOR = 19,
            PIDSETUP = 20,
            PIDSETUPREAD = 21,
            PID = 22,
            PIDREAD = 23,
            PROFILE = 24,
            PROFILEREAD = 25,
            SENDFASTIO = 26,
            // The bias names the windows and testers use.
            cmdSetExtBias = CONFIGUREHIVOLTAGEEXTERNALVOLTS, QueryExternalBias = CONFIGUREHIVOLTAGEEXTERNALVOLTS,
            cmdSetExtBiasMax = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE, QueryExternalBiasMax = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
        }

        /// <summary>
        /// Decoded form of one 32-byte IO reply, built by ProcessIOResponse: the header, trigger
        /// count and status bits, then, when timing data is present, the overrange flags and mask,
        /// a time value and ANOUT_COUNT analog readings.
        /// </summary>
        public struct DeviceDataOut : IIDeviceDataOut
        {
            /// <summary>
            /// Exact payload length ProcessIOResponse requires; a reply of any other length is
            /// ignored.
            /// </summary>
            public const ushort     size = 32;
            VALBEZABoard.MessageHeader  _header;
            uint                    _triggerCount;
            /// <summary>
            /// digital is a public field, not a property, so ProcessIOResponse can set its members
            /// in place; through a property it would only reach a copy of the struct.
            /// </summary>
            public DeviceDigital    digital;
            bool[]                  _overrangeFlags;
            uint                    _overrangeMask;
            float                   _time;
            float[]                 _data;

            public VALBEZABoard.MessageHeader header
            {
                get { return _header; }
                set { _header = value; }
            }
            public uint triggerCount
            {
                get { return _triggerCount; }
                set { _triggerCount = value; }
            }
            public bool[] overrangeFlags
            {
                get { return _overrangeFlags; }
                set { _overrangeFlags = value; }
            }
            public uint overrangeMask
            {
                get { return _overrangeMask; }
                set { _overrangeMask = value; }
            }
            public float time
            {
                get { return _time; }
                set { _time = value; }
            }
            public float[] data
            {
                get { return _data; }
                set { _data = value; }
            }
        }

        /// <summary>
        /// Status byte of the IO reply, one flag per bit in declared order, from bit 0 (measuring,
        /// mask 1) up to bit 7 (fastmode, mask 128).
        /// </summary>
        public struct DeviceDigital : IIDeviceDigital
        {
            bool _measuring;
            bool _triggering;
            bool _calibrated;
            bool _hvEnable;
            bool _gate;
            public bool actuatorA;
            public bool actuatorB;
            public bool fastmode;
            public bool measuring
            {
                get { return _measuring; }
                set { _measuring = value; }
            }
            public bool triggering
            {
                get { return _triggering; }
                set { _triggering = value; }
            }
            public bool calibrated
            {
                get { return _calibrated; }
                set { _calibrated = value; }
            }
            public bool hvEnable
            {
                get { return _hvEnable; }
                set { _hvEnable = value; }
            }
            public bool gate
            {
                get { return _gate; }
                set { _gate = value; }
            }
         }

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void DeviceStatusInDelegate(uint triggerCount, DeviceDigital digital );
        /// <summary>
        /// Raised for each error-free 32-byte IO reply, before and apart from the timing check, so
        /// status updates still arrive when the header marks timing data as not available. The
        /// field target puts NonSerialized on the delegate field that backs the event, which keeps
        /// subscribers out of serialization; the same holds for each event below.
        /// </summary>
        [field: NonSerialized]
        public event DeviceStatusInDelegate DeviceStatusIn;

        /// <summary>
        /// Board settings as read from the 45-byte output reply. ProcessBoardOutput fills the
        /// private _output, and the output property returns it boxed as IIDeviceOutput, a snapshot
        /// that later replies do not change because each reply also allocates new arrays.
        /// </summary>
        public struct DeviceOutput : IIDeviceOutput
        {

            byte    _capacitor;
            byte    _accumulation;
            public byte calibrationSource;
            float   _period;
            float   _range;
            byte    _subSamples;
            public byte triggerConnector;
            float   _triggerDelay;
            uint    _triggerPoints;
            bool    _triggerPolarity;
            byte    _triggerSource;
            public byte dataFeed;
            public byte dataPoints;
            short   _externalBias;
            public float    dacAux;
            /// <summary>
            /// resetTime and settleTime are read from the reply as ANOUT_COUNT values each, while
            /// SetResetTime sends one value of each.
            /// </summary>
            ushort[]   _resetTime;
            ushort[]   _settleTime;
            ushort  _setupTime;
            byte[]  _sw1Time;
            /// <summary>
            /// pidEnable and profileEnable are raw bytes; isPidEnabled and isProfileEnabled count
            /// only the value 1 as on.
            /// </summary>
            public byte pidEnable;
            public byte profileEnable;

            public byte capacitor
            {
                get { return _capacitor; }
                set { _capacitor = value; }
            }
            public byte accumulation
            {
                get { return _accumulation; }
                set { _accumulation = value; }
            }

            public float period
            {
                get { return _period; }
                set { _period = value; }
            }
            public float range
            {
                get { return _range; }
                set { _range = value; }
            }
            public byte subSamples
            {
                get { return _subSamples; }
                set { _subSamples = value; }
            }
            public float triggerDelay
            {
                get { return _triggerDelay; }
                set { _triggerDelay = value; }
            }
            public uint triggerPoints
            {
                get { return _triggerPoints; }
                set { _triggerPoints = value; }
            }
            public bool triggerPolarity
            {
                get { return _triggerPolarity; }
                set { _triggerPolarity = value; }
            }
            public byte triggerSource
            {
                get { return _triggerSource; }
                set { _triggerSource = value; }
            }
            public short externalBias
            {
                get { return _externalBias; }
                set { _externalBias = value; }
            }

            public ushort[] resetTime
            {
                get { return _resetTime; }
                set { _resetTime = value; }
            }
            public ushort[] settleTime
            {
                get { return _settleTime; }
                set { _settleTime = value; }
            }

            public ushort setupTime
            {
                get { return _setupTime; }
                set { _setupTime = value; }
            }

            public byte[] sw1Time
            {
                get { return _sw1Time; }
                set { _sw1Time = value; }
            }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetOutputDelegate(DeviceOutput output );
        
        [field: NonSerialized]
        public event GetOutputDelegate DeviceOutputIn;

        /// <summary>
        /// Jumper settings decoded from the first byte of the 12-byte value reply: hvExternal is
        /// the two low bits (0 to 3), and each bool is one higher bit.
        /// </summary>
        public struct DeviceJumper
        {
            public byte     hvExternal;
            public bool     hvExternalNeg;
            public bool     capacitor1;
            public bool     capacitor2;
            public bool     pressure;
            public bool     pid;
        }

        /// <summary>
        /// Values from the 12-byte value reply; maxExternalHV also backs the ExternalHV override,
        /// and capacitor holds CAPACITOR_COUNT raw 16-bit values.
        /// </summary>
        public struct DeviceValue
        {
            public  DeviceJumper    jumper;
            public  ushort[]        capacitor;
            public  short           maxExternalHV;
            public  float           outputRange;
            public  bool            outputBipolar;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetValueDelegate(DeviceValue value);
        
        /// <summary>
        /// Raised after each accepted value reply with a copy of _value; the capacitor array inside
        /// is the instance just created for that reply.
        /// </summary>
        [field: NonSerialized]
        public event GetValueDelegate DeviceValueIn;


        /// <summary>
        /// gain is indexed [capacitor, analog output] and valid has one flag per analog output.
        /// ProcessBoardCalibration creates both, and they stay null until the first 17-byte
        /// calibration reply.
        /// </summary>
        public struct DeviceCalibration
        {
            public float[,] gain;
            public bool[] valid;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetCalibrationDelegate(DeviceCalibration calibration);
        
        [field: NonSerialized]
        public event GetCalibrationDelegate DeviceCalibrationIn;


        /// <summary>
        /// Holds the single 16-bit value of the 2-byte configuration reply.
        /// </summary>
        public struct DeviceConfiguration
        {
            public short     externalBiasMax;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);

        
        [field: NonSerialized]
        public event GetConfigurationDelegate DeviceConfigurationIn;

        public struct DeviceDataIn
        {
            public byte     reserved1;
            public byte     reserved2;
        }

        /// <summary>
        /// PID readings from the 29-byte PIDREAD reply: seven floats in declared order, then
        /// limitHit as one byte.
        /// </summary>
        public struct DevicePidData
        {
            public float    dacStart;
            public float    dacActual;
            public float    dacMonitor;
            public float    currentActual;
            public float    currentTarget;
            public float    errorSum;
            public float    followingError;
            public byte     limitHit;
        }

        /// <summary>
        /// PID parameters in the order SetPidSetup writes them and the PIDSETUPREAD reply returns
        /// them; reference is on the wire only when _hasReference is true. profilePoints and the
        /// two profile DAC limits also drive the buffer setup in SetProfile.
        /// </summary>
        public struct DevicePidSetup
        {
            public byte     dataMode;
            public byte     rate;
            public float    dacLowLimit;
            public float    dacHighLimit;
            public float    kP;
            public float    kI;
            public float    I1I2LowLimit;
            public float    reference;
            public ushort   profilePoints;
            public float    profileDacLowLimit;
            public float    profileDacHighLimit;
        }
        #endregion

        #region Privates
        /// <summary>
        /// Profile buffers, each profilePoints long. SetProfile allocates them and fills
        /// _profileDac; ProcessProfileData fills current and monitor at the positions the board
        /// reports. They stay null until profiling is first enabled with a nonzero point count, and
        /// profile replies are dropped while any of them is null.
        /// </summary>
        private double[] _profileMonitor = null;
        private double[] _profileCurrent = null;
        private double[] _profileDac = null;
        #endregion

        #region Delegates and Events
        /// <summary>
        /// count is the index one past the last slot written, not the number of points in this
        /// reply. The arrays are the live buffers, so a handler that keeps them sees later writes
        /// too.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetProfileDelegate(int count, double[] dac, double[] current, double[] monitor);
        [field: NonSerialized]
        public event GetProfileDelegate GetProfileIn;
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetPidDelegate(DevicePidData pidData);
        [field: NonSerialized]
        public event GetPidDelegate DevicePidIn;
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetPidSetupDelegate(DevicePidSetup pidSetup);
        [field: NonSerialized]
        public event GetPidSetupDelegate DevicePidSetupIn;

        #endregion

        #region Calibration and Configuration Properties
        /// <summary>
        /// Both properties return struct copies, but the arrays inside calibration are the
        /// instances held here until the next calibration reply replaces them.
        /// </summary>
        [Browsable(false)]                          
        public DeviceCalibration calibration        { get { return _calibration; } }

        [Browsable(false)]
        public DeviceConfiguration configuration    { 
            get 
            { 
                return _configuration; 
            } 
        }
        #endregion

        /// <summary>
        /// Latest decoded state for each reply type, default-initialized: numbers are zero and
        /// arrays null until the matching reply arrives.
        /// </summary>
        DeviceCalibration   _calibration;
        DeviceConfiguration _configuration;
        DeviceOutput        _output;
        DeviceValue         _value;
        DevicePidData       _pidData;
        DevicePidSetup      _pidSetup;

        /// <summary>
        /// ProcessBoardOutput sets these from DeviceVersion: all but the last character parsed as a
        /// number, and the last character itself. With these defaults the rule it applies would
        /// also give false, which matches the initial _hasReference.
        /// </summary>
        public double _version = 0.0;
        public char _debug = 'A';

        #region Constructor
        /// <summary>
        /// Only DeviceType is set, so each cached struct starts at its default values.
        /// </summary>
        public VALBEZA_I200Board()
        {
            DeviceType = VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I200;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns _output boxed as IIDeviceOutput, a copy taken at the time of the call.
        /// </summary>
        [Browsable(false)]
        public override IIDeviceOutput output
        {
            get 
            { 
                return _output; 
            }
        }

        /// <summary>
        /// value, pidData and pidSetup return struct copies of the last parsed replies; changing a
        /// returned copy leaves the cached state unchanged.
        /// </summary>
        [Browsable(false)]
        public DeviceValue value
        {
            get 
            { 
                return _value; 
            }
        }

        [Browsable(false)]
        public DevicePidData pidData
        {
            get
            {
                return _pidData;
            }
        }

        [Browsable(false)]
        public DevicePidSetup pidSetup
        {
            get
            {
                return _pidSetup;
            }
        }

        /// <summary>
        /// Maximum external high voltage from the last value reply; it is zero until
        /// ProcessBoardValue has run.
        /// </summary>
        [Browsable(false)]
        protected override short ExternalHV
        {
            get
            {
                return _value.maxExternalHV;
            }
        }

        /// <summary>
        /// True when PID setup carries a reference value. ProcessBoardOutput sets it; SetPidSetup
        /// and ProcessPidSetup read it to choose the 36-byte layout over the 32-byte one. It is
        /// public, so code outside this class can also set it.
        /// </summary>
        public bool _hasReference   = false;

        [Browsable(false)]
        public override short ChannelCount      => CHANNEL_COUNT;

        #endregion

        #region Event Delegates
        /// <summary>
        /// These acknowledgement events get only the reply's error code, raised from
        /// ProcessExplicitBSResponse when a reply with the matching command arrives; RangePeriodIn
        /// serves both the gate period and the gate range commands.
        /// </summary>
        [field: NonSerialized]
        public event PSIElement.CommandReceived CalibrationRclIn;
        
        [field: NonSerialized]
        public event PSIElement.CommandReceived SetExternalBiasIn;
        
        [field: NonSerialized]
        public event PSIElement.CommandReceived SetExternalBiasMaxIn;
        
        [field: NonSerialized]
        public event PSIElement.CommandReceived SetOutputVoltageIn;
        
        [field: NonSerialized]
        public event PSIElement.CommandReceived CalibrateIn;
        
        [field: NonSerialized]
        public event PSIElement.CommandReceived RangePeriodIn;
        
        [field: NonSerialized]
        public event PSIElement.CommandReceived ProfileIn;
        
        [field: NonSerialized]
        public event PSIElement.CommandReceived PidIn;
        
        [field: NonSerialized]
        public event PSIElement.CommandReceived SetResetIn;

        /// <summary>
        /// ExternalBiasIn and MonitorIn also pass a float read from the first four bytes of the
        /// reply, and fire only when the reply holds at least four bytes.
        /// </summary>
        [field: NonSerialized]
        public event PSIElement.DataIn ExternalBiasIn;
        
        [field: NonSerialized]
        public event PSIElement.DataIn MonitorIn;
        
        #endregion

        #region Standard BS Message Codes
        /// <summary>
        /// Maps a command name to its wire byte. Enum.Parse matches case-sensitively and throws
        /// ArgumentException for an unknown name; it also accepts a numeric string. For example
        /// "PIDREAD" gives 23, and "cmdSetExtBias" gives 12.
        /// </summary>
        public override byte GetStandardBSMessageCode(string message)
        {
            // look up message code
            var code = System.Enum.Parse(typeof(StandardBSMessageCodes), message);
            // convert to byte
            StandardBSMessageCodes messageCode = (StandardBSMessageCodes)code;
            return (byte)( messageCode);
        }
        #endregion

        #region Explicit Message Calls
        // These methods encapsulate the details of explicit messages

        public void SetResetTime(ushort resetTime, ushort settleTime, ushort setupTime, byte sw1TimeFront, byte sw1TimeBack, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // Sends the internal gate reset timing as an 8-byte payload: reset at 0-1, settle at
            // 2-3, setup at 4-5, then sw1TimeFront at 6 and sw1TimeBack at 7. BitConverter lays
            // out each ushort in the host's byte order. The acknowledgement raises SetResetIn.
            byte[] resetBytes = BitConverter.GetBytes(resetTime);
            byte[] settleBytes = BitConverter.GetBytes(settleTime);
            byte[] setupBytes = BitConverter.GetBytes(setupTime);

            // Three 2-byte values plus the two sw1 bytes make 8 bytes; the fixed steps of 2 below
            // match BitConverter's size for a ushort.
            byte[] data = new byte[resetBytes.Length + settleBytes.Length + setupBytes.Length + 2];
            int dataIndex = 0;
            resetBytes.CopyTo(data, dataIndex);
            dataIndex = dataIndex + 2;
            settleBytes.CopyTo(data, dataIndex);
            dataIndex = dataIndex + 2;
            setupBytes.CopyTo(data, dataIndex);
            dataIndex = dataIndex + 2;

            data[dataIndex] = sw1TimeFront;
            // The pre-increment moves dataIndex from 6 to 7 before the write, so the back byte
            // follows the front byte.
            data[++dataIndex] = sw1TimeBack;

            SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET, data, background, StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET.ToString(), priority);  
        }

        /// <summary>
        /// The command byte passed is dataLength, 1, which is the value of CALIBRATIONCHARGEGAIN,
        /// so the reply is routed to CalibrateIn. The payload is the clear flag as 1 or 0 followed
        /// by a zero byte.
        /// </summary>
        public void Calibrate(bool clear, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            int dataLength = 1;
            byte[] data = new byte[dataLength + 1];
            data[0] = Convert.ToByte(clear);
            SendExplicitMessageBS((byte)dataLength, data, background, StandardBSMessageCodes.CALIBRATIONCHARGEGAIN.ToString(), priority);           
        }

        public void GetMonitorVoltage(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // 14 is the FETCHMONITOR code. The two zero bytes are the whole payload, and the
            // reading comes back through MonitorIn.
            int dataLength = 14;
            byte[] data = new byte[2];
            SendExplicitMessageBS((byte)dataLength, data, background, StandardBSMessageCodes.FETCHMONITOR.ToString(), priority);           
        }

        /// <summary>
        /// Sends the volts as a 4-byte float in host byte order; the reply raises
        /// SetOutputVoltageIn with its error code. background and priority have no defaults here,
        /// unlike in the Get methods.
        /// </summary>
        public void SetOutputVoltage ( float volts, PSIMessageConcurrency background, PSIMessagePriority priority )
        {
            byte[] data = new byte[4];
            Array.Copy(BitConverter.GetBytes(volts), 0, data, 0, 4 );
            SendExplicitMessageBS((byte)StandardBSMessageCodes.OUTPUTVOLTAGE, data, background, StandardBSMessageCodes.OUTPUTVOLTAGE.ToString(), priority);
        }

        /// <summary>
        /// Packs the PID parameters: mode at 0, rate at 1, dacLow 2-5, dacHigh 6-9, kP 10-13, kI
        /// 14-17, I1I2LowLimit 18-21, profilePoints 22-23, profile DAC low 24-27 and high 28-31,
        /// then reference at 32-35. When the board acknowledges, ProcessExplicitBSResponse asks for
        /// the setup back, which refreshes _pidSetup.
        /// </summary>
        public void SetPidSetup(byte mode, byte rate, float dacLow, float dacHigh, float kP, float kI, float I1I2LowLimit, ushort profilePoints, float profileDacLow, float profileDacHigh, float reference, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            int index = 0;
            // The array is 36 bytes in both layouts. When _hasReference is false, the reference is
            // not written, the last four bytes stay zero, and all 36 bytes are still sent.
            byte[] data = new byte[36];
            data[index++] = mode;
            data[index++] = rate;
            BitConverter.GetBytes(dacLow).CopyTo(data, index);
            index += 4;
            BitConverter.GetBytes(dacHigh).CopyTo(data, index);
            index += 4;
            BitConverter.GetBytes(kP).CopyTo(data, index);
            index += 4;
            BitConverter.GetBytes(kI).CopyTo(data, index);
            index += 4;
            BitConverter.GetBytes(I1I2LowLimit).CopyTo(data, index);
            index += 4;
            BitConverter.GetBytes(profilePoints).CopyTo(data, index);
            index += 2;
            BitConverter.GetBytes(profileDacLow).CopyTo(data, index);
            index += 4;
            BitConverter.GetBytes(profileDacHigh).CopyTo(data, index);
            index += 4;
            if (_hasReference)
            {
                BitConverter.GetBytes(reference).CopyTo(data, index);
                index += 4;
            }

            SendExplicitMessageBS((byte)StandardBSMessageCodes.PIDSETUP, data, background, StandardBSMessageCodes.PIDSETUP.ToString(), priority);
        }

        /// <summary>
        /// The payload is the enable flag as 1 or 0 and a zero byte, and the reply raises PidIn.
        /// isPidEnabled shows the new state only after a later output reply updates _output.
        /// </summary>
        public void SetPid(bool enable, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2];
            data[0] = (byte)(enable ? 1 : 0);
            data[1] = 0;
            SendExplicitMessageBS((byte)StandardBSMessageCodes.PID, data, background, StandardBSMessageCodes.PID.ToString(), priority);
        }

        /// <summary>
        /// Enabling needs _pidSetup from an earlier PIDSETUPREAD reply with a nonzero
        /// profilePoints. The three buffers are then reallocated, which discards any earlier
        /// profile. If enable is asked for while profilePoints is zero, a disable is sent instead.
        /// </summary>
        public void SetProfile(bool enable, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2];
            data[0] = (byte)(enable ? 1 : 0);
            data[1] = 0;
            // be sure to setup data arrays so that GUI can plot it
            if (enable && _pidSetup.profilePoints > 0)
            {
                _profileCurrent = new double[_pidSetup.profilePoints];
                _profileMonitor = new double[_pidSetup.profilePoints];
                _profileDac = new double[_pidSetup.profilePoints];
                // dacStep divides the DAC span by the point count, so the points start at the low
                // limit and end one step short of the high limit. For example, low 0, high 5 and
                // 10 points give 0, 0.5, ... 4.5.
                double dacStep = (_pidSetup.profileDacHighLimit - _pidSetup.profileDacLowLimit) / (double)_pidSetup.profilePoints;
                for (int i = 0; i < _pidSetup.profilePoints; i++)
                {
                    _profileDac[i] = _pidSetup.profileDacLowLimit + i * dacStep;
                }
            }
            else
            {
                // Sends a disable; any earlier buffers stay as they were, so later profile replies
                // still land in them.
                enable = false;
                data[0] = 0;
            }
            SendExplicitMessageBS((byte)StandardBSMessageCodes.PROFILE, data, background, StandardBSMessageCodes.PROFILE.ToString(), priority);
        }

        public void SetTriggerConnector(byte type, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // 19 is the TRIGGERCONNECTOR code, and the payload is the connector type byte and a
            // zero. ProcessExplicitBSResponse has no case for this reply.
            int dataLength = 19;
            byte[] data = new byte[2];
            data[0] = type;
            SendExplicitMessageBS((byte)dataLength, data, background, StandardBSMessageCodes.TRIGGERCONNECTOR.ToString(), priority);
        }

        public void GetProfile(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // 25 is the PROFILEREAD code. ProcessProfileData stores the reply only if SetProfile
            // has allocated the buffers and GetProfileIn has a subscriber.
            int dataLength = 25;
            byte[] data = new byte[2];
            SendExplicitMessageBS((byte)dataLength, data, background, StandardBSMessageCodes.PROFILEREAD.ToString(), priority);           
        }

        public void GetPid(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // 23 is the PIDREAD code; ProcessPidData parses the reply and raises DevicePidIn.
            int dataLength = 23;
            byte[] data = new byte[2];
            SendExplicitMessageBS((byte)dataLength, data, background, StandardBSMessageCodes.PIDREAD.ToString(), priority);
        }

        public void GetPidSetup(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // 21 is the PIDSETUPREAD code, and the reply goes to ProcessPidSetup.
            // ProcessExplicitBSResponse also sends it when a PIDSETUP acknowledgement arrives.
            int dataLength = 21;
            byte[] data = new byte[2];
            SendExplicitMessageBS((byte)dataLength, data, background, StandardBSMessageCodes.PIDSETUPREAD.ToString(), priority);
        }

        #endregion

        #region Idle Message Processing
        // This method takes incoming Idle messages and updates the corresponding properties
        // It then calls any event subscribers

        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
            // Only error-free 32-byte replies are parsed; anything else is dropped without an
            // event. GetMessageHeader reads the header from the front of the buffer. After it come
            // the trigger count at 12-15, the status byte at 16, the overrange mask at 17, two
            // skipped bytes at 18-19, the time at 20-23, and two floats at 24-27 and 28-31.
            if (false == IOmessage.Error && IOmessage.Data.Length == DeviceDataOut.size)
            {
                DeviceDataOut deviceDataOut = new DeviceDataOut();

                deviceDataOut.header = GetMessageHeader(IOmessage.Data);

                int dataIndex = 12;
                uint flagMask = 1;

                deviceDataOut.triggerCount = BitConverter.ToUInt32(IOmessage.Data, dataIndex);
                dataIndex += 4;

                // Each status bit is tested with its own mask; for example, a status byte of 0x0B
                // (1+2+8) sets measuring, triggering and hvEnable.
                deviceDataOut.digital.measuring = ((IOmessage.Data[dataIndex] & 1) == 1);
                deviceDataOut.digital.triggering = ((IOmessage.Data[dataIndex] & 2) == 2);
                deviceDataOut.digital.calibrated = ((IOmessage.Data[dataIndex] & 4) == 4);
                deviceDataOut.digital.hvEnable = ((IOmessage.Data[dataIndex] & 8) == 8);
                deviceDataOut.digital.gate = ((IOmessage.Data[dataIndex] & 16) == 16);
                deviceDataOut.digital.actuatorA = ((IOmessage.Data[dataIndex] & 32) == 32);
                deviceDataOut.digital.actuatorB = ((IOmessage.Data[dataIndex] & 64) == 64);
                deviceDataOut.digital.fastmode = ((IOmessage.Data[dataIndex] & 128) == 128);

                dataIndex += 1;

                // fire status event
                if (DeviceStatusIn != null)
                    DeviceStatusIn(deviceDataOut.triggerCount, deviceDataOut.digital);

                // The timing part is decoded and handed to OnDeviceIOIn only when the header's
                // a500Time differs from DATA_NOT_AVAILABLE; otherwise only the status event has
                // fired.
                if (deviceDataOut.header.a500Time != DATA_NOT_AVAILABLE)
                {
                    flagMask = 1;
                    deviceDataOut.overrangeFlags = new bool[CAPACITOR_COUNT];
                    deviceDataOut.overrangeMask = IOmessage.Data[dataIndex++];
                    for (int capIndex = 0; capIndex < CAPACITOR_COUNT; capIndex++)
                    {
                        // Bit i of the mask gives capacitor i, so a mask of 0x02 yields {false,
                        // true}. The whole mask is kept in overrangeMask as well.
                        deviceDataOut.overrangeFlags[capIndex] = ((deviceDataOut.overrangeMask & flagMask) == flagMask);
                        flagMask *= 2;
                    }

                    // Skips bytes 18 and 19 so that time is read at offset 20.
                    dataIndex += 2;

                    deviceDataOut.time = BitConverter.ToSingle(IOmessage.Data, dataIndex);
                    dataIndex += 4;

                    // The readings are consecutive 4-byte floats from offset 24, ending exactly at
                    // byte 32.
                    deviceDataOut.data = new float[ANOUT_COUNT];
                    for (int anIndex = 0; anIndex < ANOUT_COUNT; anIndex++)
                    {
                        deviceDataOut.data[anIndex] = BitConverter.ToSingle(IOmessage.Data, dataIndex);
                        dataIndex += 4;
                    }

                    OnDeviceIOIn(deviceDataOut);
                }

            }
        }
        #endregion

        #region Dynamic Value Processing
        // This method takes incoming dynamic value messages and updates the corresponding properties
        // It then calls any event subscribers

        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
            // validate response, deal with missing file
            if (false == value.Error && value.Data.Length == 12)
            {
                // Parses the 12-byte value reply: jumper byte at 0, two capacitor values at 1-4,
                // maxExternalHV at 5-6, outputRange at 7-10 and outputBipolar at 11. Any other
                // length, or an error flag, leaves _value unchanged and raises nothing.
                int dataIndex = 0;
                byte jumpers = value.Data[dataIndex++];
                // For example, a jumper byte of 0x93 gives hvExternal 3 from the low two bits,
                // sets capacitor1 from 0x10 and pid from 0x80, and leaves hvExternalNeg,
                // capacitor2 and pressure false.
                _value.jumper.hvExternal = (byte)(jumpers & 0x03);
                _value.jumper.hvExternalNeg = ((jumpers & 0x08) != 0);
                _value.jumper.capacitor1 = ((jumpers & 0x10) != 0);
                _value.jumper.capacitor2 = ((jumpers & 0x20) != 0);
                _value.jumper.pressure = ((jumpers & 0x40) != 0);
                _value.jumper.pid = ((jumpers & 0x80) != 0);


                _value.capacitor = new UInt16[CAPACITOR_COUNT];
                for (int capIndex = 0; capIndex < CAPACITOR_COUNT; capIndex++)
                {
                    _value.capacitor[capIndex] = BitConverter.ToUInt16(value.Data, dataIndex);
                    dataIndex += 2;
                }

                _value.maxExternalHV = BitConverter.ToInt16(value.Data, dataIndex);
                dataIndex += 2;

                _value.outputRange = BitConverter.ToSingle(value.Data, dataIndex);
                dataIndex += 4;

                // Any nonzero byte counts as bipolar.
                _value.outputBipolar = Convert.ToBoolean(value.Data[dataIndex]);
                dataIndex += 1;

                // call subscribers
                if (DeviceValueIn != null)
                {
                    DeviceValueIn(_value);
                }
            }

         }
        #endregion

        #region Static Output Processing
        // This method takes output responses and updates the corresponding properties
        // It then calls any event subscribers

        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            if (!output.Error && output.Data.Length == 45)
            {
                int dataIndex = 0;
                // The last character becomes _debug, and the rest is parsed with the invariant
                // culture, so a dot is the decimal separator. For example, "4.0E" gives 4.0 and
                // 'E', so _hasReference is true; "4.0D" gives false; "4.1A" gives true because 4.1
                // exceeds 4.0.
                _version = Convert.ToDouble(this.DeviceVersion.Remove(this.DeviceVersion.Length - 1, 1), System.Globalization.CultureInfo.InvariantCulture);
                _debug = this.DeviceVersion[this.DeviceVersion.Length - 1];
                _hasReference = ((_version > 4.0) || (_debug >= 'E'));
                // Offsets: three bytes at 0-2, period 3-6, range 7-10, subSamples 11,
                // triggerConnector 12, triggerDelay 13-16, triggerPoints 17-20, four single bytes
                // 21-24, externalBias 25-26, dacAux 27-30, reset times 31-34, settle times 35-38,
                // setupTime 39-40, sw1Time 41-42, pidEnable 43 and profileEnable 44.
                _output.capacitor = output.Data[dataIndex++];
                _output.accumulation = output.Data[dataIndex++];
                _output.calibrationSource = output.Data[dataIndex++];
                _output.period = BitConverter.ToSingle(output.Data, dataIndex);
                dataIndex += 4;
                _output.range = BitConverter.ToSingle(output.Data, dataIndex);
                dataIndex += 4;
                _output.subSamples = output.Data[dataIndex++];
                _output.triggerConnector = output.Data[dataIndex++];
                _output.triggerDelay = BitConverter.ToSingle(output.Data, dataIndex);
                dataIndex += 4;
                _output.triggerPoints = BitConverter.ToUInt32(output.Data, dataIndex);
                dataIndex += 4;
                // BitConverter.ToBoolean treats any nonzero byte as true.
                _output.triggerPolarity = BitConverter.ToBoolean(output.Data, dataIndex++);
                _output.triggerSource = output.Data[dataIndex++];
                _output.dataFeed = output.Data[dataIndex++];
                _output.dataPoints = output.Data[dataIndex++];
                _output.externalBias = BitConverter.ToInt16(output.Data, dataIndex);
                dataIndex += 2;
                _output.dacAux = BitConverter.ToSingle(output.Data, dataIndex);
                dataIndex += 4;

                _output.resetTime = new UInt16[ANOUT_COUNT];
                for (int anIndex = 0; anIndex < ANOUT_COUNT; anIndex++)
                {
                    _output.resetTime[anIndex] = BitConverter.ToUInt16(output.Data, dataIndex);
                    dataIndex += 2;
                }

                _output.settleTime = new UInt16[ANOUT_COUNT];
                for (int anIndex = 0; anIndex < ANOUT_COUNT; anIndex++)
                {
                    _output.settleTime[anIndex] = BitConverter.ToUInt16(output.Data, dataIndex);
                    dataIndex += 2;
                }

                _output.setupTime = BitConverter.ToUInt16(output.Data, dataIndex);
                dataIndex += 2;

                _output.sw1Time = new byte[ANOUT_COUNT];
                _output.sw1Time[0] = output.Data[dataIndex++];
                _output.sw1Time[1] = output.Data[dataIndex++];

                _output.pidEnable = output.Data[dataIndex++];
                _output.profileEnable = output.Data[dataIndex++];

                if (DeviceOutputIn != null)
                    DeviceOutputIn(_output);
            }
        }

        /// <summary>
        /// Parses the 29-byte PIDREAD reply: seven floats at offsets 0 to 27 in DevicePidData
        /// order, then limitHit at 28. It is reached only through ProcessExplicitBSResponse;
        /// another length or an error flag leaves _pidData unchanged.
        /// </summary>
        void ProcessPidData(VALBEZALoopInMessage pidData)
        {
            // validate response, deal with missing file
            if (false == pidData.Error && pidData.Data.Length == 29)
            {
                //parse PID data
                int dataIndex = 0;
                _pidData.dacStart = BitConverter.ToSingle(pidData.Data, dataIndex);
                dataIndex += 4;
                _pidData.dacActual = BitConverter.ToSingle(pidData.Data, dataIndex);
                dataIndex += 4;
                _pidData.dacMonitor = BitConverter.ToSingle(pidData.Data, dataIndex);
                dataIndex += 4;
                _pidData.currentActual = BitConverter.ToSingle(pidData.Data, dataIndex);
                dataIndex += 4;
                _pidData.currentTarget = BitConverter.ToSingle(pidData.Data, dataIndex);
                dataIndex += 4;
                _pidData.errorSum = BitConverter.ToSingle(pidData.Data, dataIndex);
                dataIndex += 4;
                _pidData.followingError = BitConverter.ToSingle(pidData.Data, dataIndex);
                dataIndex += 4;
                _pidData.limitHit = pidData.Data[dataIndex++];


                // call subscribers
                if (DevicePidIn != null)
                {
                    DevicePidIn(_pidData);
                }
            }

        }

        /// <summary>
        /// Expects 36 bytes when _hasReference is true and 32 otherwise, at the same offsets
        /// SetPidSetup writes. A reply of the other length is ignored, so _pidSetup keeps its
        /// earlier values, and while profilePoints stays zero SetProfile will not enable profiling.
        /// </summary>
        void ProcessPidSetup(VALBEZALoopInMessage pidSetup)
        {
            var pidLength = 32;
            if (_hasReference)
            {
                pidLength = 36;
            }
            if (!pidSetup.Error && pidSetup.Data.Length == pidLength)
            {
                int dataIndex = 0;
                _pidSetup.dataMode = pidSetup.Data[dataIndex++];
                _pidSetup.rate = pidSetup.Data[dataIndex++];
                _pidSetup.dacLowLimit = BitConverter.ToSingle(pidSetup.Data, dataIndex);
                dataIndex += 4;
                _pidSetup.dacHighLimit = BitConverter.ToSingle(pidSetup.Data, dataIndex);
                dataIndex += 4;
                _pidSetup.kP = BitConverter.ToSingle(pidSetup.Data, dataIndex);
                dataIndex += 4;
                _pidSetup.kI = BitConverter.ToSingle(pidSetup.Data, dataIndex);
                dataIndex += 4;
                _pidSetup.I1I2LowLimit = BitConverter.ToSingle(pidSetup.Data, dataIndex);
                dataIndex += 4;
                _pidSetup.profilePoints = BitConverter.ToUInt16(pidSetup.Data, dataIndex);
                dataIndex += 2;
                _pidSetup.profileDacLowLimit = BitConverter.ToSingle(pidSetup.Data, dataIndex);
                dataIndex += 4;
                _pidSetup.profileDacHighLimit = BitConverter.ToSingle(pidSetup.Data, dataIndex);
                dataIndex += 4;
                if (_hasReference)
                {
                    _pidSetup.reference = BitConverter.ToSingle(pidSetup.Data, dataIndex);
                    dataIndex += 4;
                }

                // call subscribers
                if (DevicePidSetupIn != null)
                {
                    DevicePidSetupIn(_pidSetup);
                }
            }

        }

        /// <summary>
        /// Stores one chunk of profile readings: a count byte at 0, a 16-bit start index at 1-2,
        /// then count pairs of floats (current, monitor), so the length must be 3 plus 8 times
        /// count. This method checks ErrorCode rather than Error, and nothing is stored unless the
        /// buffers exist and GetProfileIn has a subscriber.
        /// </summary>
        void ProcessProfileData(VALBEZALoopInMessage profileData)
        {
            // validate response, deal with missing file
            if ((profileData.ErrorCode == 0) && profileData.Data.Length >= 1)
            {
                if (_profileMonitor != null && _profileCurrent != null && _profileDac != null)
                {
                    int dataIndex = 0;
                    int readBack = profileData.Data[dataIndex++];
                    // data length is readBack*8+3
                    if ((readBack > 0) && (profileData.Data.Length == 3 + readBack * 8) && GetProfileIn != null)
                    {
                        int start = BitConverter.ToUInt16(profileData.Data, dataIndex);
                        dataIndex += 2;
                        int pos = start;
                        // Writing stops at the end of the buffers, so points past profilePoints
                        // are dropped. For example, count 2, start 10 and a 19-byte reply fill
                        // slots 10 and 11, and pos ends at 12, which subscribers receive as count.
                        for (int counter = 0; counter < readBack && pos < _profileMonitor.Length; counter++, pos++)
                        {
                            _profileCurrent[pos] = BitConverter.ToSingle(profileData.Data, dataIndex);
                            dataIndex += 4;
                            _profileMonitor[pos] = BitConverter.ToSingle(profileData.Data, dataIndex);
                            dataIndex += 4;
                        }

                        // call subscribers
                        if (GetProfileIn != null)
                        {
                            GetProfileIn(pos, _profileDac, _profileCurrent, _profileMonitor);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Parses the 17-byte calibration reply: four gain floats at 0-15 in the order [0,0],
        /// [0,1], [1,0], [1,1], then a valid byte at 16 whose bit i marks analog output i. For
        /// example, a valid byte of 0x01 gives {true, false}.
        /// </summary>
        protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
            if (false == calibration.Error && calibration.Data.Length == 17)
            {
                int dataIndex = 0;
                _calibration.gain = new float[CAPACITOR_COUNT, ANOUT_COUNT];
                for (int capIndex = 0; capIndex < CAPACITOR_COUNT; capIndex++)
                {
                    for (int anIndex = 0; anIndex < ANOUT_COUNT; anIndex++)
                    {
                        _calibration.gain[capIndex, anIndex] = BitConverter.ToSingle(calibration.Data, dataIndex);
                        dataIndex += 4;
                    }
                }

                Byte valid = calibration.Data[dataIndex++];
                Byte flagMask = 1;
                _calibration.valid = new Boolean[ANOUT_COUNT];
                for (int anIndex = 0; anIndex < ANOUT_COUNT; anIndex++)
                {
                    _calibration.valid[anIndex] = ((valid & flagMask) == flagMask);
                    flagMask = (Byte)(flagMask * 2);
                }

                // call subscribers
                if (DeviceCalibrationIn != null)
                {
                    DeviceCalibrationIn(_calibration);
                }
            }
        }

        /// <summary>
        /// Reads externalBiasMax from the 2-byte configuration reply and raises
        /// DeviceConfigurationIn; another length or an error flag leaves it unchanged.
        /// </summary>
        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {
            // validate response, deal with missing file
            if (false == configuration.Error && configuration.Data.Length == 2)
            {
                int dataIndex = 0;
                _configuration.externalBiasMax = BitConverter.ToInt16(configuration.Data, dataIndex);

                // call subscribers
                if (DeviceConfigurationIn != null)
                {
                    DeviceConfigurationIn(_configuration);
                }
            }
        }

        #region Standard BS Message Processing
        // This method takes incoming Background/Standard responses and updates the corresponding properties
        // It then calls any event subscribers

        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
            // Routes each explicit reply by its command code. Acknowledgement commands raise their
            // event with the reply's error code. PIDSETUP instead sends a PIDSETUPREAD request,
            // whatever its error code, so _pidSetup reflects what the board holds. PIDREAD,
            // PIDSETUPREAD and PROFILEREAD go to their parsers, and codes without a case are
            // ignored. An exception from parsing, from the follow-up send or from a subscriber is
            // caught and discarded here.
            try
            {
                switch ((StandardBSMessageCodes)BSmessage.Command)
                {
                    case StandardBSMessageCodes.OUTPUTVOLTAGE:
                        if (null != SetOutputVoltageIn)
                        {
                            SetOutputVoltageIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.FETCHMONITOR:
                        if (null != MonitorIn)
                        {
                            if (null != MonitorIn)
                            {
                                if (BSmessage.Data.Length >= 4)
                                {
                                    MonitorIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
                                }
                            }
                        }
                        break;
                    case StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD:
                        if (null != RangePeriodIn)
                        {
                            RangePeriodIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE:
                        if (null != RangePeriodIn)
                        {
                            RangePeriodIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.CALIBRATIONCHARGEGAIN:
                        if (null != CalibrateIn)
                        {
                            CalibrateIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALVOLTS:
                        if (null != SetExternalBiasIn)
                        {
                            SetExternalBiasIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET:
                        if (null != SetResetIn)
                        {
                            SetResetIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALMAXVALUE:
                        if (null != SetExternalBiasMaxIn)
                        {
                            SetExternalBiasMaxIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.FETCHEXTERNAL:
                        if (null != ExternalBiasIn)
                        {
                            if (BSmessage.Data.Length >= 4)
                            {
                                ExternalBiasIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
                            }
                        }
                        break;
                    case StandardBSMessageCodes.CALIBRATIONRCL:
                        if (null != CalibrationRclIn)
                        {
                            CalibrationRclIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.PID:
                        if (null != PidIn)
                        {
                            PidIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.PIDSETUP:
                        GetPidSetup(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                        break;
                    case StandardBSMessageCodes.PIDREAD:
                        ProcessPidData(BSmessage);
                        break;
                    case StandardBSMessageCodes.PIDSETUPREAD:
                        ProcessPidSetup(BSmessage);
                        break;
                    case StandardBSMessageCodes.PROFILE:
                        if (null != ProfileIn)
                        {
                            ProfileIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        }
                        break;
                    case StandardBSMessageCodes.PROFILEREAD:
                        ProcessProfileData(BSmessage);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
        /// <summary>
        /// Reads the PID enable byte from the last output reply, counting only 1 as enabled, so the
        /// answer can lag behind SetPid until the next output reply.
        /// </summary>
        public bool isPidEnabled()
        {
            return _output.pidEnable == 1;
        }

        /// <summary>
        /// Same rule for the profile enable byte; SetProfile changes the board's setting but not
        /// _output.
        /// </summary>
        public bool isProfileEnabled()
        {
            return _output.profileEnable == 1;
        }
    }
}
