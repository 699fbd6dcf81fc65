/*
 * Drives a relay board: it sends relay-switch commands and turns the board's incoming loop
 * messages into per-channel arrays handed out through events. SwitchRelay packs a channel and
 * on/off byte into an explicit BS message, and the board's reply comes back through
 * ProcessExplicitBSResponse, which raises SwitchRelayIn with the reply's error code.
 * ProcessIOResponse, ProcessBoardValue and ProcessBoardOutput each accept a message only when its
 * error flag is clear and its data length matches exactly; any other message is dropped without an
 * event. The last decoded value and output stay in private fields, readable through the properties
 * until the next matching message replaces them.
 */
using System;
using System.Linq;

namespace PrivoVan.PSI.Boards
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class VALBEZA_N2400Board : VALBEZABoard
    {
        #region PSI Boards container classes

        /// <summary>
        /// Standard BS Message Codes for this device type.
        /// </summary>
        public enum StandardBSMessageCodes
        {
            SwitchRelay = 0x0001,
        }


        /// <summary>
        /// Exact data length of a board value message: one jumper byte followed by one channel
        /// count byte, as read in ProcessBoardValue.
        /// </summary>
        private const int DEVICE_IO_IN_SIZE = 2;
        public struct DeviceDataOut
        {
            public VALBEZABoard.MessageHeader header;
            public ActuatorModes[] modeSwitch;

            public bool[] relaySwitch;

            public bool[] limitPos;

            public bool[] limitNeg;



            /// <summary>
            /// Exact data length of an I/O message that ProcessIOResponse accepts: the payload
            /// starts at offset 12 and holds four 32-bit words, so 12 + 16 = 28 bytes.
            /// </summary>
            public static int size = 28;
        }
        private const int DEVICE_IO_OUT_SIZE = 16;

        public struct DeviceValue
        {
            public byte jumper;
            public byte channelCount;

         
        }


        public struct DeviceOutput
        {
            public bool[] relayOutput;
            
        }

        public struct DeviceCalibration
        {
            public byte[] reserved;
        }

        public struct DeviceConfiguration
        {
            public byte[] reserved;
        }

        public struct DeviceJumper
        {
            public byte reserved;
        }


        #endregion // PSI Boards container classes

        #region DELEGATES

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public delegate void IODelegate( DeviceDataOut io);
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public delegate void GetValueDelegate( DeviceValue value);
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public delegate void GetConfigurationDelegate( DeviceConfiguration configuration);
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public delegate void GetCalibrationDelegate( DeviceCalibration calibration);
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public delegate void GetOutputDelegate( DeviceOutput output);

        #endregion // DELEGATES

        #region EVENT HANDLERS

        public event IODelegate DeviceIOIn;
        public event GetValueDelegate DeviceValueIn;
        public event GetConfigurationDelegate DeviceConfigurationIn;
        public event GetCalibrationDelegate DeviceCalibrationIn;
        public event GetOutputDelegate DeviceOutputIn;

        /// <summary>
        /// Raised by ProcessExplicitBSResponse with the error code the board returns for a
        /// SwitchRelay message.
        /// </summary>
        public event PSIElement.CommandReceived SwitchRelayIn;
        #endregion // EVENT HANDLERS

        #region ATTRIBUTES

        /// <summary>
        /// Holds the last accepted value message; since DeviceValue is a struct, DeviceValueIn
        /// handlers and the value property receive copies.
        /// </summary>
        private DeviceValue _value;
        /// <summary>
        /// The relay array inside is replaced by a new array on each accepted output message, so an
        /// array already handed to a DeviceOutputIn handler is not changed by later messages.
        /// </summary>
        private DeviceOutput _output;
        private DeviceConfiguration _configuration;
        private DeviceCalibration _calibration;

        #endregion // ATTRIBUTES
        #region PROPERTIES

        public DeviceValue value
        {
            get
            {
                return _value;
            }
        }

        public DeviceOutput output
        {
            get
            {
                return _output;
            }
        }

        public DeviceConfiguration configuration
        {
            get
            {
                return _configuration;
            }
        }

        public DeviceCalibration calibration
        {
            get
            {
                return _calibration;
            }
        }

        #endregion // PROPERTIES
        public VALBEZA_N2400Board()
        {
            PrivoVan.PSI.Boards.VALBEZABoard.PSIDeviceTypes devType;
            devType = VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_N2400;
            DeviceType = devType;
        }

        /// <summary>
        /// Method that sends a message to the VALBEZA Board to switch one of the relays.
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="state"></param>
        /// <param name="background"></param>
        /// <param name="priority"></param>
        public void SwitchRelay( byte channel, bool state, PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
        {
            // Convert.ToByte on a bool gives 1 or 0, so switching channel 3 on sends the parameter
            // bytes {3, 1}.
            byte[] param = { channel, Convert.ToByte( state) };
            SendExplicitMessageBS( 1, param, background, StandardBSMessageCodes.SwitchRelay.ToString(), priority);
        }

        #region ABSTRACT METHODS

        /// <summary>
        /// Method process the I/O data coming form the board.
        /// </summary>
        /// <param name="IOmessage"></param>
        protected override void ProcessIOResponse(PrivoVan.PSI.Loops.VALBEZALoopInMessage IOmessage)
        {
            // Messages of any other length, such as 24 or 32 bytes, are ignored, so each later
            // read of bytes 12 to 27 stays within the array.
            if ( !IOmessage.Error && IOmessage.Data.Length == VALBEZA_N2400Board.DeviceDataOut.size)
            {
                DeviceDataOut dataHead = new DeviceDataOut();

                dataHead.header = GetMessageHeader( IOmessage.Data );                       // Process the message header.

                // The four words are read in the machine's byte order by BitConverter, from
                // offsets 12, 16, 20 and 24.
                int position = 12;
                
                uint modeSwitch = BitConverter.ToUInt32( IOmessage.Data, position);
                position += 4;
                uint relaySwitch = BitConverter.ToUInt32( IOmessage.Data, position);
                position += 4;
                uint limitPos = BitConverter.ToUInt32( IOmessage.Data, position);
                position += 4;
                uint limitNeg = BitConverter.ToUInt32( IOmessage.Data, position);
                position += 4;

                dataHead.modeSwitch = new ActuatorModes[24];
                dataHead.relaySwitch = new bool[24];
                dataHead.limitPos = new bool[24];
                dataHead.limitNeg = new bool[24];

                // The mask doubles on every pass (1, 2, 4 ... 2^23), so only the low 24 bits of
                // each word are decoded and bit i maps to channel i.
                uint bit = 1;
                for ( int i = 0; i < 24; i++)
                {
                   // Masking and shifting by i leaves 0 or 1, so each mode is the enum value 0 or
                   // 1; for example a mode word of 5 gives channel 0 = 1, channel 1 = 0, channel 2
                   // = 1.
                   dataHead.modeSwitch[i] = (ActuatorModes)((modeSwitch & bit)>>i);
                   // Each flag is true when its channel's bit is set; with a relay word of
                   // 0x000003, channels 0 and 1 are true and channels 2 to 23 are false.
                   dataHead.relaySwitch[i] = (relaySwitch & bit) == bit;
                   dataHead.limitPos[i] = (limitPos & bit) == bit;
                   dataHead.limitNeg[i] = (limitNeg & bit) == bit;
                   bit *= 2;
                }

                if (DeviceIOIn != null)
                    DeviceIOIn(dataHead);
            }
        }


        /// <summary>
        /// Method processes the board jumpers and channel count.
        /// </summary>
        /// <param name="value"></param>
        protected override void ProcessBoardValue(PrivoVan.PSI.Loops.VALBEZALoopInMessage value)
        {
            // A value message must be exactly two bytes long; only then are the stored jumper and
            // channel count replaced.
            if (!value.Error && value.Data.Length == VALBEZA_N2400Board.DEVICE_IO_IN_SIZE)
            {
                _value.jumper = value.Data[0];

                _value.channelCount = value.Data[1];

                if (DeviceValueIn != null)
                    DeviceValueIn( _value );
            }
        }

        protected override void ProcessBoardOutput(PrivoVan.PSI.Loops.VALBEZALoopInMessage output)
        {
            // Output data must be exactly one 32-bit word; its upper 8 bits fall outside the 24
            // decoded channels and are never read.
            if (!output.Error && output.Data.Length == 4)
            {
                int position = 0;

                // An output word of 0x000105 sets relayOutput[0], [2] and [8] to true and every
                // other channel to false.
                uint relayOutput = BitConverter.ToUInt32(output.Data, 0);
                position += 4;

                _output.relayOutput = new bool[24];
                uint bit = 1;
                for (int i = 0; i < 24; i++)
                {
                    _output.relayOutput[i] = ((relayOutput & bit) == bit);
                    bit *= 2;
                }

                if (DeviceOutputIn != null)
                {
                    DeviceOutputIn(_output);
                }
            }
        }

        protected override void ProcessBoardCalibration(PrivoVan.PSI.Loops.VALBEZALoopInMessage calibration)
        {
            if (!calibration.Error && calibration.Data.Length < 0)
            {
                if (DeviceCalibrationIn != null)
                {
                    DeviceCalibrationIn(_calibration);
                }
            }
        }

        protected override void ProcessBoardConfiguration(PrivoVan.PSI.Loops.VALBEZALoopInMessage configuration)
        {
        }

        #region CONCURRENT MESSAGE ACCESS

        /// <summary>
        /// Method that processes the response from the board from an explicit BS message sent to it.
        /// </summary>
        /// <param name="BSmessage"></param>
        protected override void ProcessExplicitBSResponse(PrivoVan.PSI.Loops.VALBEZALoopInMessage BSmessage)
        {
            // The command field is cast to this board's message codes; a code with no matching
            // case reaches the default branch and raises no event.
            switch ((StandardBSMessageCodes)BSmessage.Command)			// Check the command field to find the device response.
            {
                case StandardBSMessageCodes.SwitchRelay:
                    if (this.SwitchRelayIn != null)
                    {
                        // The board's error code is cast to ErrorCodes and passed to
                        // SwitchRelayIn, with no check here of whether it reports success.
                        this.SwitchRelayIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                default:
                    break;
            }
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

        #endregion // CONCURRENT MESSAGE ACCESS

        #region LEVEL 2

        public override void LoadXML(System.Xml.XmlNode loopNode)
        {
        }

        #endregion // LEVEL 2

        #endregion // ABSTRACT METHODS





    }
}
