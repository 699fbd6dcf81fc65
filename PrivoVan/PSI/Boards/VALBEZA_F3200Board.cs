using System;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace PrivoVan.PSI.Boards
{
    [ComVisible(false)]
    public class VALBEZA_F3200Board : VALBEZA_FBoard
    {
        public const byte CHANNEL_COUNT = 32;
        public const byte RANGE_COUNT = 16;

        public enum StandardBSMessageCodes : int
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
            TRIGGERCONNECTOR = 14,
            V5Relay = 15,
            // The bias names the windows and testers use.
            SetExternalHVDCBias = CONFIGUREHIVOLTAGEEXTERNALVOLTS, SetExternalHVDCBiasMax = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
        }

        public class DeviceDataOut : VALBEZA_FBoard.DeviceDataOut
        {
            /// <summary>
            /// This hides the base size and matches the 150-byte length that ProcessIOResponse
            /// requires.
            /// </summary>
            public new const ushort size = 150;

            public DeviceDigital digital = new DeviceDigital();

            public DeviceDataOut() { }
        }

        /// <summary>
        /// This is the delegate called when the device IO is retrieved from the controller.
        /// </summary>
        /// <param name="data">The device i/o data structure.</param>
        [ComVisible(false)]
        public delegate void DeviceStatusInDelegate(uint triggerCount, DeviceDigital digital);
        public event DeviceStatusInDelegate DeviceStatusIn;

        public class DeviceDigital : VALBEZA_FBoard.DeviceDigital
        {
            public bool fastMode;

            public DeviceDigital() { }
        }

        public struct DeviceJumper
        {
            public byte hvExternal;
            public byte hvExternalNeg;
            public byte range;
            public bool sw1;
            public bool sw2;
        }

        public struct DeviceValue
        {
            public DeviceJumper jumper;
            public Int16 maxExternalHV;
            public float[] range;
        }

        /// <summary>
        /// This is the delegate called when the device value is retrieved from the controller.
        /// </summary>
        /// <param name="value">The device value structure.</param>
        [ComVisible(false)]
        public delegate void GetValueDelegate(DeviceValue value);
        public event GetValueDelegate DeviceValueIn;

        public struct DeviceCalibration
        {
            public byte rangeIndex;
            public bool[] valid;
            public float[] gain;
            public float[] zero;
            public UInt16 checksum;
        }

        /// <summary>
        /// This is the delegate called when the device calibration is retrieved from the controller.
        /// </summary>
        /// <param name="info">The device calibration structure.</param>
        [ComVisible(false)]
        public delegate void GetCalibrationDelegate(DeviceCalibration calibration);
        public event GetCalibrationDelegate DeviceCalibrationIn;

        public class DeviceOutput : VALBEZA_FBoard.DeviceOutput
        {
            public byte triggerConnector;
            public float calibrationCurrent;
            public byte relayActuated;

            public DeviceOutput() { }
        }

        private DeviceCalibration _calibration;
        private DeviceValue _value;
        private readonly DeviceOutput _output = new DeviceOutput();

        [Browsable(false)]
        public DeviceCalibration calibration
        {
            get { return _calibration; }
        }

        [Browsable(false)]
        public override VALBEZA_FBoard.DeviceOutput output
        {
            get { return _output; }
        }

        [Browsable(false)]
        public DeviceValue value
        {
            get
            {
                return _value;
            }
        }

        [Browsable(false)]
        protected override short ExternalHV
        {
            get
            {
                return _value.maxExternalHV;
            }
        }

        /// <summary>
        /// This is the delegate called when the device output is retrieved from the controller.
        /// </summary>
        /// <param name="data">The device output structure.</param>
        [ComVisible(false)]
        public delegate void GetOutputDelegate(DeviceOutput output);
        public event GetOutputDelegate DeviceOutputIn;

        /// <summary>
        /// This is the delegate called when the correct command response is sent back from the PSI device
        /// SetTriggerConnector
        /// </summary>
        public event CommandReceived SetTriggerConnectorIn;

        /// <summary>
        /// This is the delegate called when the correct command response is sent back from the PSI device
        /// SetV5Relay
        /// </summary>
        public event CommandReceived V5RelayIn;

        public VALBEZA_F3200Board()
            : base()
        {
            // The device type and single IO mode are set after the base constructor has run.
            DeviceType = PSIDeviceTypes.DEVICE_TYPE_F3200;
            IOMode = IOModes.SINGLE;
        }

        /// <summary>
        /// Gets the StandardBSMessageCode from the application specific list of messages
        /// </summary>
        /// <param name="message">the name of the StandardBSMessage</param>
        /// <returns>returns the enum value of the message</returns>
        public override byte GetStandardBSMessageCode(string message)
        {
            // Enum.Parse matches names case-sensitively and throws for a name that is not in
            // StandardBSMessageCodes. All codes fit in a byte.
            Object obj = Enum.Parse(typeof(StandardBSMessageCodes), message);
            StandardBSMessageCodes messageCode = (StandardBSMessageCodes)obj;
            return (byte)messageCode;
        }

        #region REQUESTS

        /// <summary>
        /// Sends an explicit message to drive the calibration source of the device.
        /// </summary>
        /// <param name="current">The index of the channel to be driven by the calibration source.</param>
        /// <param name="background">The concurrency level of the message.</param>
        /// <param name="priority">The priority of the message.</param>
        public void SetCalibrationCurrent(byte channel, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The argument array is two bytes long. Only the first byte is set, and the second is
            // sent as 0.
            int BSmessageCode = (int)StandardBSMessageCodes.CALIBRATIONSOURCE;
            byte[] args = new byte[2];
            args[0] = channel;
            SendExplicitMessageBS((byte)BSmessageCode, args, background, StandardBSMessageCodes.CALIBRATIONSOURCE.ToString(), priority);
        }

        /// <summary>
        /// This sends explicit message to the Pico Board to set the TriggerConnector
        /// </summary>
        /// <param name="type">
        ///     0 - GROUND
        ///     1 - DATE
        /// </param>
        /// <param name="background"></param>
        /// <param name="priority"></param>
        public void SetTriggerConnector(byte type, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Per the summary, 0 selects GROUND and 1 selects DATE. The byte is passed on
            // unchecked.
            int BSmessageCode = (int)StandardBSMessageCodes.TRIGGERCONNECTOR;
            byte[] args = new byte[2];
            args[0] = type;
            SendExplicitMessageBS((byte)BSmessageCode, args, background, StandardBSMessageCodes.TRIGGERCONNECTOR.ToString(), priority);
        }

        /// <summary>
        /// IOID = 0 and message length =150. Add range in.
        /// </summary>
        /// <param name="io">The loop message in</param>        
        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
            // Only a reply of exactly 150 bytes with no error flag is decoded; any other reply is
            // dropped silently and raises no event. The 150 bytes are a 12-byte header, a 4-byte
            // trigger count, 1 status byte, 1 range byte, a 4-byte over-range mask and 32
            // four-byte floats (12+4+1+1+4+128).
            if (!IOmessage.Error && IOmessage.Data.Length == 150)
            {
                int i = 0;
                DeviceDataOut dataOut = new DeviceDataOut();
                dataOut.header = GetMessageHeader(IOmessage.Data);
                // The header is parsed by GetMessageHeader, but the offset is moved forward here
                // by hand, so it must stay equal to the header's length on the wire.
                i += 12;

                // BitConverter reads in the host's byte order, so the board's multi-byte fields
                // line up only on a little-endian host.
                dataOut.triggerCount = BitConverter.ToUInt32(IOmessage.Data, i);
                i += 4;

                // Each bit of the status byte sets one flag, from bit 0 (measuring) to bit 7
                // (fastMode). For example, 0x05 sets measuring and calibrated.
                byte digital = IOmessage.Data[i++];
                dataOut.digital.measuring = System.Convert.ToBoolean(digital & 0b00000001);
                dataOut.digital.triggering = System.Convert.ToBoolean(digital & 0b00000010);
                dataOut.digital.calibrated = System.Convert.ToBoolean(digital & 0b00000100);
                dataOut.digital.hvEnable = System.Convert.ToBoolean(digital & 0b00001000);
                dataOut.digital.gate = System.Convert.ToBoolean(digital & 0b00010000);
                dataOut.digital.actuatorA = System.Convert.ToBoolean(digital & 0b00100000);
                dataOut.digital.actuatorB = System.Convert.ToBoolean(digital & 0b01000000);
                dataOut.digital.fastMode = System.Convert.ToBoolean(digital & 0b10000000);

                // The status event is raised before the a500Time check, so subscribers get trigger
                // count and status bits even when the reply carries no readings.
                if (DeviceStatusIn != null)
                {
                    DeviceStatusIn(dataOut.triggerCount, dataOut.digital);
                }

                // When a500Time is DATA_NOT_AVAILABLE, the range, mask and readings are not
                // decoded and OnDeviceIOIn is not called.
                if (dataOut.header.a500Time != DATA_NOT_AVAILABLE)
                {
                    dataOut.range = IOmessage.Data[i++];

                    dataOut.overrangeFlags = new bool[CHANNEL_COUNT];
                    dataOut.overrangeMask = BitConverter.ToUInt32(IOmessage.Data, i);
                    i += 4;
                    // Bit j of the mask flags channel j. For example, a mask of 0x00000005 marks
                    // channels 0 and 2 as over range. Doubling walks all 32 bits of the uint.
                    uint bits = 1;
                    for (int j = 0; j < CHANNEL_COUNT; j++)
                    {
                        dataOut.overrangeFlags[j] = ((dataOut.overrangeMask & bits) == bits);
                        bits = bits * 2;
                    }

                    // A new array is allocated for every reply, so a DeviceDataOut handed to a
                    // listener is not changed by later replies.
                    dataOut.data = new float[CHANNEL_COUNT];
                    for (int j = 0; j < CHANNEL_COUNT; j++)
                    {
                        dataOut.data[j] = BitConverter.ToSingle(IOmessage.Data, i);
                        i += 4;
                    }

                    OnDeviceIOIn(dataOut);
                }
            }
        }

        /// <summary>
        /// IOID = 0 and message length = 68.
        /// </summary>
        /// <param name="io">The loop message in</param>        
        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
            // The 68 bytes are a 2-byte jumper word, a 2-byte maximum external HV and 16 four-byte
            // range floats (2+2+64).
            if (!value.Error && value.Data.Length == 68)
            {
                int i = 0;

                UInt16 jumper = BitConverter.ToUInt16(value.Data, i);
                i += 2;
                // The masked jumper fields keep their bit positions and are not shifted down.
                // hvExternal is 0 to 7, hvExternalNeg is 0 or 8, and range is 0, 16, 32 or 48.
                // Bits 8 and 9 give sw1 and sw2.
                _value.jumper.hvExternal = (byte)(jumper & 0b00000111);
                _value.jumper.hvExternalNeg = (byte)(jumper & 0b00001000);
                _value.jumper.range = (byte)(jumper & 0b00110000);
                _value.jumper.sw1 = System.Convert.ToBoolean(jumper & 0b0000000100000000);
                _value.jumper.sw2 = System.Convert.ToBoolean(jumper & 0b0000001000000000);

                // This value is also returned through the ExternalHV override, so it stays at its
                // default until the first value reply arrives.
                _value.maxExternalHV = BitConverter.ToInt16(value.Data, i);
                i += 2;

                _value.range = new float[RANGE_COUNT];
                for (int j = 0; j < RANGE_COUNT; j++)
                {
                    _value.range[j] = BitConverter.ToSingle(value.Data, i);
                    i += 4;
                }

                if (DeviceValueIn != null)
                {
                    // The event gets a copy of the struct, but the range array inside it is the
                    // same array that _value holds.
                    DeviceValueIn(_value);
                }
            }
        }

        /// <summary>
        /// IOID = 0 and message length = 29.
        /// </summary>
        /// <param name="io">The loop message in</param>        
        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            // The 29 bytes are read field by field in the order 4+4+1+1+4+4+1+1+1+1+4+2+1. Adding,
            // removing or resizing any field shifts every field after it and changes the length
            // check.
            if (!output.Error && output.Data.Length == 29)
            {
                int i = 0;

                _output.period = BitConverter.ToSingle(output.Data, i);
                i += 4;

                _output.range = BitConverter.ToSingle(output.Data, i);
                i += 4;

                _output.rangeIndex = output.Data[i++];
                
                _output.triggerConnector = output.Data[i++];

                _output.triggerDelay = BitConverter.ToSingle(output.Data, i);
                i += 4;

                _output.triggerPoints = BitConverter.ToUInt32(output.Data, i);
                i += 4;

                // This reads one byte, and any non-zero value counts as true.
                _output.triggerPolarity = BitConverter.ToBoolean(output.Data, i);
                i += 1;

                _output.triggerSource = output.Data[i++];

                _output.dataPoints = output.Data[i++];

                _output.calibrationSource = output.Data[i++];

                _output.calibrationCurrent = BitConverter.ToSingle(output.Data, i);
                i += 4;

                _output.externalBias = BitConverter.ToInt16(output.Data, i);
                i += 2;

                _output.relayActuated = output.Data[i++];

                if (DeviceOutputIn != null)
                {
                    // Listeners always receive the same _output instance, so its fields are
                    // overwritten in place by the next output reply.
                    DeviceOutputIn(_output);
                }
            }
        }

        /// <summary>
        /// IOID = 0 and message length = 199.
        /// </summary>
        /// <param name="io">The loop message in</param>        
        protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
            // The calibration reply must be exactly 199 bytes. The fields read here use 197 of
            // them: 1 range index, a 4-byte valid mask, 32 four-byte gains and 32 two-byte zeros.
            // checksum is not assigned here.
            if (!calibration.Error && calibration.Data.Length == 199)
            {
                int i = 0;
                _calibration.rangeIndex = calibration.Data[i++];

                _calibration.valid = new bool[CHANNEL_COUNT];
                UInt32 flags = BitConverter.ToUInt32(calibration.Data, i);
                i += 4;
                // Bit j of the flags marks calibration for channel j as valid. For example, flags
                // of 0x80000001 mark channels 0 and 31 as valid.
                UInt32 bits = 0x00000001;
                for (int j = 0; j < CHANNEL_COUNT; j++)
                {
                    _calibration.valid[j] = ((flags & bits) != 0);
                    bits = (UInt32)(bits << 1);
                }

                _calibration.gain = new float[CHANNEL_COUNT];
                for (int j = 0; j < CHANNEL_COUNT; j++)
                {
                    _calibration.gain[j] = BitConverter.ToSingle(calibration.Data, i);
                    i += 4;
                }
                _calibration.zero = new float[CHANNEL_COUNT];
                for (int j = 0; j < CHANNEL_COUNT; j++)
                {
                    // Zeros arrive as signed 16-bit tenths. For example, a raw value of -25
                    // becomes -2.5.
                    _calibration.zero[j] = (float)(0.1 * BitConverter.ToInt16(calibration.Data, i));
                    i += 2;
                }
                if (DeviceCalibrationIn != null)
                {
                    DeviceCalibrationIn(_calibration);
                }
            }
        }

        /// <summary>
        /// All the explicit messages are handled in this function
        /// </summary>
        /// <param name="BSmessage">The message that is sent back from the PSI device</param>
        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
            // The reply's command byte is matched against this board's message codes. Codes with
            // no case here, such as the fetch and save codes, raise no event.
            switch ((StandardBSMessageCodes)BSmessage.Command)
            {
                case StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE:
                    OnSetRangeIn((ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD:
                    OnSetPeriodIn((ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.ACTUATERELAY:
                    OnActuateRelayIn((ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CALIBRATIONRCL:
                    OnCalibrationRcl((ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALVOLTS:
                    OnSetExternalBiasIn((ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALMAXVALUE:
                    OnSetExternalBiasMaxIn((ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CALIBRATIONINTERNAL:
                    OnCalibrateIn((ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.FETCHEXTERNAL:
                    float bias = 0;
                    // The bias is decoded only when the board reports no error and exactly 4 data
                    // bytes arrive. Otherwise the handler is still called, with a bias of 0.
                    if ((BSmessage.ErrorCode == 0) && (BSmessage.Data != null) && (BSmessage.Data.Length == 4))
                    {
                        bias = BitConverter.ToSingle(BSmessage.Data, 0);
                    }
                    OnExternalBiasIn((ErrorCodes)BSmessage.ErrorCode, bias);
                    break;
                case StandardBSMessageCodes.TRIGGERCONNECTOR:
                    // These events have no On-helper in this class, so a null check is made here
                    // before raising them.
                    if (SetTriggerConnectorIn != null)
                    {
                        SetTriggerConnectorIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                case StandardBSMessageCodes.V5Relay:
                    if (V5RelayIn != null)
                    {
                        V5RelayIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// IOID = 0x02. This message is used during scan updates. Cannot be sent by the client. Used firmware only.
        /// </summary>
        /// <param name="io">The loop message in</param>        
        protected override void ProcessBoardSetup(VALBEZALoopInMessage setup)
        {
        }

        /// <summary>
        /// Should be used to set the state of the relay carefully.
        /// </summary>
        /// <param name="on">New state of the relay.</param>       
       public void SetV5Relay(bool on, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            int BSmessageCode = (int)StandardBSMessageCodes.V5Relay;
            byte[] args = new byte[2];
            // true is sent as 1 and false as 0, followed by a zero padding byte.
            args[0] = System.Convert.ToByte(on);
            SendExplicitMessageBS((byte)BSmessageCode, args, background, StandardBSMessageCodes.V5Relay.ToString(), priority);
        }

        /// <summary>
        /// Actuates the relay on the device if it exits.
        /// </summary>
        /// <param name="actuate">True to actuate. False to return to the NC state.</param>        
        public void ActuateRelay(bool actuate, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            int BSmessageCode = (int)StandardBSMessageCodes.ACTUATERELAY;
            byte[] args = new byte[2];
            // true is sent as 1 (actuated) and false as 0 (return to NC), followed by a zero
            // padding byte.
            args[0] = System.Convert.ToByte(actuate);
            SendExplicitMessageBS((byte)BSmessageCode, args, background, StandardBSMessageCodes.ACTUATERELAY.ToString(), priority);
        }      

        #endregion
    }
}
