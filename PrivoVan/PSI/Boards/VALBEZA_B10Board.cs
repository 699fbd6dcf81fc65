/*
 * Models a B10 board on a loop. Each overridden Process method checks a reply's error flag and
 * exact payload length, unpacks the bytes into one of the nested structs and raises the matching
 * event. The public Set, Get and Reset methods pack small payloads into explicit board-specific
 * messages through Loop.GetLoopOutMessage and pass them to ExplicitBSMessageOut. Replies to those
 * commands arrive in ProcessExplicitBSResponse, keyed by the command byte from
 * StandardBSMessageCodes. Decoded value, output, configuration and calibration are kept in private
 * struct fields whose getters return copies.
 */
using System;
using System.Text;
using PrivoVan.PSI.Loops;
using System.Runtime.InteropServices;
using System.Xml;
using PrivoVan.PSI;

namespace PrivoVan.PSI.Boards
{
    [ComVisible(false)]
    public class VALBEZA_B10Board : VALBEZABoard
    {
        /// <summary>
        /// Eight inputs fit one byte, one bit each, least significant bit first; the outputs are
        /// packed the same way.
        /// </summary>
        public const int DIGIN_COUNT = 8;
        public const int DIGOUT_COUNT = 8;
        
        #region Events
        [ComVisible(false)]
        public delegate void DeviceStatusInDelegate(UInt32 triggerCount, DeviceDigital digital);
        /// <summary>
        /// Raised for every valid IO reply, even when the rest of its data is marked not available.
        /// </summary>
        public event DeviceStatusInDelegate DeviceStatusIn;

        [ComVisible(false)]
        public delegate void DeviceIOInDelegate(DeviceDataOut io);
        /// <summary>
        /// Raised only when the header time shows the input data is present.
        /// </summary>
        public event DeviceIOInDelegate DeviceIOIn;

        [ComVisible(false)]
        public delegate void GetValueDelegate(DeviceValue value);
        public event GetValueDelegate DeviceValueIn;

        [ComVisible(false)]
        public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);
        public event GetConfigurationDelegate DeviceConfigurationIn;

        [ComVisible(false)]
        public delegate void GetCalibrationDelegate(DeviceCalibration calibration);
        public event GetCalibrationDelegate DeviceCalibrationIn;

        [ComVisible(false)]
        public delegate void GetOutputDelegate(DeviceOutput output);
        public event GetOutputDelegate DeviceOutputIn;

        public event PSIElement.CommandReceived SetAnalogIn;
        public event PSIElement.CommandReceived SetDigitalIn;
        public event PSIElement.CommandReceived SetCountersIn;
        public event PSIElement.CommandReceived SetRangeIn;
        public event PSIElement.DataIn GetTemperatureIn;
        #endregion

        /// <summary>
        /// Decoded state lives in struct fields. The properties below return copies, so changing a
        /// returned struct leaves the board's own copy unchanged.
        /// </summary>
        private DeviceCalibration _calibration;
        private DeviceConfiguration _configuration;
        private DeviceOutput _output;
        private DeviceValue _value;

        public DeviceValue value
        {
            get
            { return (_value); }
        }

        public DeviceOutput output
        {
            get
            { return (_output); }
        }

        public DeviceConfiguration configuration
        {
            get
            { return (_configuration); }
        }

        public DeviceCalibration calibration
        {
            get
            { return (_calibration); }
        }

        /// <summary>
        /// Each value is sent as the command byte of an explicit board-specific message and is
        /// matched against the Command of the reply.
        /// </summary>
        public enum StandardBSMessageCodes : int
        {
            ConfigurePolarity   = 1,
            FetchTemperature    = 2,
            OutputDigital       = 3,
            EncoderReset         = 4,
            ConfigureEncoder    = 5,
            ConfigureCounters   = 6
        };

        public VALBEZA_B10Board()
            : base()
        {
            this.DeviceType = PSIDeviceTypes.DEVICE_TYPE_B10;
        }

        public void GetTemperature(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Command byte 2 is the value of FetchTemperature. The two data bytes are zero, and
            // the label is the enum name.
            VALBEZALoopOutMessage messageOut = Loop.GetLoopOutMessage(
                this,
                priority,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                2,
                new byte[2],
                StandardBSMessageCodes.FetchTemperature.ToString());
            messageOut.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
            ExplicitBSMessageOut(messageOut);
        }

        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
            // A reply is decoded only if it has no error and is exactly DeviceDataOut.size bytes
            // (46); any other reply is dropped without an event.
            if ((!IOmessage.Error) && (IOmessage.Data.Length == DeviceDataOut.size))
            {
                DeviceDataOut outData = new DeviceDataOut();
                outData.header = GetMessageHeader(IOmessage.Data);

                // Decoding starts at offset 12, so the 4-byte trigger count fills bytes 12 to 15
                // and the status byte is at 16.
                int index = 12;
                outData.triggerCount = BitConverter.ToUInt32(IOmessage.Data, index); index += 4;
                byte status = IOmessage.Data[index++];
                // Bit 0 of the status byte is measuring and bit 1 is triggering; status 0x03 sets
                // both.
                outData.digital.measuring = ((status & 0x01) == 0x01);
                outData.digital.triggering = ((status & 0x02) == 0x02);

                if (DeviceStatusIn != null)
                    DeviceStatusIn(outData.triggerCount, outData.digital);

                // The remaining 29 bytes are read only when the header time is available: 1 input
                // byte, two 4-byte encoders, the 4-byte counter time and four 4-byte counters. 17
                // + 1 + 8 + 4 + 16 ends exactly at 46.
                if (outData.header.a500Time != DATA_NOT_AVAILABLE)
                {
                    byte temp = 0x01;
                    outData.digIn = new bool[DIGIN_COUNT];
                    // temp doubles from 1 to 128, so input x takes bit x; byte 0x05 sets inputs 0
                    // and 2.
                    for (int x = 0; x < DIGIN_COUNT; x++)
                    {
                        outData.digIn[x] = ((IOmessage.Data[index] & temp) == temp);
                        temp *= 2;
                    }
                    index++;

                    // BitConverter reads each group of four bytes in the machine's byte order.
                    outData.encoderA = BitConverter.ToInt32(IOmessage.Data, index); index += 4;
                    outData.encoderB = BitConverter.ToInt32(IOmessage.Data, index); index += 4;

                    outData.counters = new UInt32[4];
                    outData.counterTime = BitConverter.ToUInt32(IOmessage.Data, index); index += 4;
                    for (int x = 0; x < 4; x++)
                    {
                        outData.counters[x] = BitConverter.ToUInt32(IOmessage.Data, index);
                        index += 4;
                    }
       
                    if (DeviceIOIn != null)
                        DeviceIOIn(outData);
                }
            }
        }

        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
            // Accepts only an error-free 4-byte reply. The low two bits of byte 0 give the jumper
            // board type, followed by the model character, the input count and the output count.
            if ((!value.Error) && (value.Data.Length == 4))
            {
                int index = 0;
                _value.jumper.boardType = (byte)(value.Data[index++] & 0x03);
                _value.model = (char)value.Data[index++];
                _value.inputCount = value.Data[index++];
                _value.outputCount = value.Data[index++];
                if (DeviceValueIn != null)
                    DeviceValueIn(_value);
            }
        }

        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            // Five bytes: one byte of output bits, least significant first, then a 4-byte trigger
            // point count.
            if ((!output.Error) && (output.Data.Length == 5))
            {
                int index = 0;
                _output.digOut = new bool[DIGOUT_COUNT];
                byte temp = 0x01;
                for (int x = 0; x < DIGOUT_COUNT; x++)
                {
                    _output.digOut[x] = ((output.Data[index] & temp) == temp);
                    temp *= 2;
                }
                index++;
                _output.triggerPoints = BitConverter.ToUInt32(output.Data, index);
                index += 4;
                if (DeviceOutputIn != null)
                    DeviceOutputIn(_output);
            }
        }

        protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
            // The event fires only for an error-free reply of exactly 2 bytes.
            if ((!calibration.Error) && (calibration.Data.Length == 2))
            {
                if (DeviceCalibrationIn != null)
                    DeviceCalibrationIn(_calibration);
            }
        }

        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {
            // Fourteen bytes: 1 polarity byte, 4 encoder flag bytes, two 4-byte full scales and 1
            // counter-state byte, so 1 + 4 + 8 + 1 = 14.
            if ((!configuration.Error) && (configuration.Data.Length == 14))
            {
                int index = 0;
                _configuration.digitalPolarity = new bool[DIGIN_COUNT];
                byte temp = 0x01;
                for (int x = 0; x < DIGIN_COUNT; x++)
                {
                    _configuration.digitalPolarity[x] = ((configuration.Data[index] & temp) == temp);
                    temp *= 2;
                }
                index++;

                _configuration.encoderIndexEnable = new bool[2];
                _configuration.encoderIndexInvert = new bool[2];
                _configuration.encoderFullScale = new int[2];
                // Each encoder flag is true only for exactly 0x01, while counterState below is
                // true for any non-zero byte.
                _configuration.encoderIndexEnable[0] = (configuration.Data[index++] == 0x01);
                _configuration.encoderIndexEnable[1] = (configuration.Data[index++] == 0x01);
                _configuration.encoderIndexInvert[0] = (configuration.Data[index++] == 0x01);
                _configuration.encoderIndexInvert[1] = (configuration.Data[index++] == 0x01);
                _configuration.encoderFullScale[0] = System.BitConverter.ToInt32(configuration.Data, index);
                index += 4;
                _configuration.encoderFullScale[1] = System.BitConverter.ToInt32(configuration.Data, index);
                index += 4;

                _configuration.counterState = (configuration.Data[index++] != 0x00);

                if (DeviceConfigurationIn != null)
                    DeviceConfigurationIn(_configuration);
            }
        }

        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
            // Any exception from decoding or from a handler is caught here and does not reach the
            // caller.
            try
            {
                // Codes without a case here, such as ConfigurePolarity, ConfigureEncoder and
                // EncoderReset, raise no event.
                switch ((StandardBSMessageCodes)BSmessage.Command)
                {
                    case StandardBSMessageCodes.FetchTemperature:
                        // The temperature is a 4-byte single read from offset 0 and passed on with
                        // the reply's error code.
                        if ((!BSmessage.Error) && 
                            (GetTemperatureIn != null) &&
                            (BSmessage.Data != null) &&
                            (BSmessage.Data.Length == 4))
                            GetTemperatureIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
                        break;

                    case StandardBSMessageCodes.OutputDigital:
                        if (SetDigitalIn != null)
                            SetDigitalIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        break;

                    case StandardBSMessageCodes.ConfigureCounters:
                        if (SetCountersIn != null)
                            SetCountersIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        break;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public void SetDigital(byte digital, bool data, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte temp = 0;
            if (data)
                temp = 1;

            // The payload is the channel, then 1 or 0; SetDigital(3, true) sends {3, 1}.
            byte[] messageData = new byte[] { digital, temp };

            VALBEZALoopOutMessage messageOut = Loop.GetLoopOutMessage(
                this,
                priority,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                (byte)StandardBSMessageCodes.OutputDigital,
                messageData,
                StandardBSMessageCodes.OutputDigital.ToString());
            // BackgroundMessage is true only for PSIMessageConcurrency.BackgroundMessage; any
            // other value leaves it false.
            messageOut.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
            byte[] explicitBSMessage = messageOut.GetByteArray();
            ExplicitBSMessageOut(messageOut);
        }

        public void SetInputPolarity(byte channel, bool polarity, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Convert.ToByte maps true to 1 and false to 0.
            byte[] messageData = new byte[] { channel, Convert.ToByte(polarity) };

            VALBEZALoopOutMessage messageOut = Loop.GetLoopOutMessage(
                this,
                priority,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                (byte)StandardBSMessageCodes.ConfigurePolarity,
                messageData,
                StandardBSMessageCodes.ConfigurePolarity.ToString());
            messageOut.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
            ExplicitBSMessageOut(messageOut);
        }

        public void SetCounterState(bool state, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The second payload byte is always zero.
            byte[] messageData = new byte[] { Convert.ToByte(state), 0 };
            VALBEZALoopOutMessage messageOut = Loop.GetLoopOutMessage(
                this,
                priority,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                (byte)StandardBSMessageCodes.ConfigureCounters,
                messageData,
                StandardBSMessageCodes.ConfigureCounters.ToString());
            messageOut.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
            ExplicitBSMessageOut(messageOut);
        }

        public void SetEncoderConfiguration(
            byte channel,
            bool indexEnable,
            bool indexInvert,
            int fullScale,
            PSIMessageConcurrency background, 
            PSIMessagePriority priority)
        {
            // Seven bytes: channel, index enable, index invert, then full scale in the machine's
            // byte order. A full scale of 1000 becomes E8 03 00 00 on a little-endian machine.
            byte[] messageData = new byte[7];
            messageData[0] = Convert.ToByte(channel);
            messageData[1] = Convert.ToByte(indexEnable);
            messageData[2] = Convert.ToByte(indexInvert);
            Array.Copy(BitConverter.GetBytes(fullScale), 0, messageData, 3, 4);

            VALBEZALoopOutMessage messageOut = Loop.GetLoopOutMessage(
                this,
                priority,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                (byte)StandardBSMessageCodes.ConfigureEncoder,
                messageData,
                StandardBSMessageCodes.ConfigureEncoder.ToString());
            messageOut.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
            ExplicitBSMessageOut(messageOut);
        }

        /// <summary>
        /// By default the reset goes as a background message at MEDIUM priority, and the second
        /// payload byte is zero.
        /// </summary>
        public void EncoderReset(byte channel, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte[] messageData = new byte[] { channel, 0 };
            VALBEZALoopOutMessage messageOut = Loop.GetLoopOutMessage(
                this,
                priority,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                (byte)StandardBSMessageCodes.EncoderReset,
                messageData,
                StandardBSMessageCodes.EncoderReset.ToString());
            messageOut.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
            ExplicitBSMessageOut(messageOut);
        }

        #region explicit board specific error functions
        /// <summary>
        /// These overrides are empty, so board-specific timeout, echo, checksum and success
        /// outcomes take no extra action for this board.
        /// </summary>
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
        #endregion

        #region XML functions
        /// <summary>
        /// Nothing is read from the node.
        /// </summary>
        public override void LoadXML(XmlNode loopNode)
        {
        }
        #endregion

        public struct DeviceJumper
        {
            public byte boardType;
        }

        public struct DeviceValue
        {
            public DeviceJumper jumper;
            public char model;
            public byte inputCount;
            public byte outputCount;
        }

        public struct DeviceOutput
        {
            public bool[] digOut;
            public UInt32 triggerPoints;
        }

        /// <summary>
        /// ProcessBoardConfiguration creates these arrays: eight polarities and two entries for
        /// each encoder field.
        /// </summary>
        public struct DeviceConfiguration
        {
            public bool[] digitalPolarity;
            public bool[] encoderIndexEnable;
            public bool[] encoderIndexInvert;
            public int[] encoderFullScale;
            public bool counterState;
        }

        public struct DeviceCalibration
        {
            public Int16 reserved;
        }

        public struct DeviceDigital
        {
            public bool measuring;
            public bool triggering;
        }

        /// <summary>
        /// Fields follow the reply layout decoded in ProcessIOResponse. size is the total reply
        /// length that method checks, and it is a static field rather than a constant.
        /// </summary>
        public struct DeviceDataOut
        {
            public VALBEZABoard.MessageHeader header;
            public UInt32 triggerCount;
            public DeviceDigital digital;
            public bool[] digIn;
            public int encoderA;
            public int encoderB;
            public UInt32 counterTime;
            public UInt32[] counters;
            public static int size = 46;
        }
    }
}
