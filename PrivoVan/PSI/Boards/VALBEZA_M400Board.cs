/*
 * Runs one M400 board on a VALBEZA loop. It decodes the board's reply messages into channel values
 * and sends channel commands as explicit board-specific messages. A 44-slot wire array from the
 * base class is reached through properties: slots 0–7 are analog readback, 8–11 analog command,
 * 12–27 digital command and 28–43 digital readback. ProcessIOResponse pushes each I/O reply into
 * the readback wires, while value, output and configuration replies are parsed into snapshot
 * structs that the diagnostic properties expose and the matching events announce. SetAnalog,
 * SetDigital, SetRange and SetInputPolarity each build a small payload whose first byte is the
 * channel, and setValue maps command-wire indices onto the first two. Replies to voltage and
 * digital-output commands come back through ProcessExplicitBSResponse as SetAnalogIn and
 * SetDigitalIn events that carry the reply's error code.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using PrivoVan.PSI.Loops;
using System.Runtime.InteropServices;


namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// This class defines the API for a GP module
    /// </summary> 
    [ComVisible(false)]
    public class VALBEZA_M400Board : VALBEZABoard
    {


        #region Board Specific Constants

        /// <summary>
        /// ProcessBoardConfiguration reads this many full-scale floats and accepts only a payload
        /// of 4 * 8 + 2 = 34 bytes.
        /// </summary>
        public const int ADC_COUNT = 8;

        /// <summary>
        /// ProcessBoardOutput reads this many floats after the 2-byte digital word, so an output
        /// reply must be 2 + 4 * 4 = 18 bytes.
        /// </summary>
        public const int DAC_COUNT = 4;

        public const int DIGIN_COUNT = 4;

        /// <summary>
        /// setValue uses this to split the command wires: 8 + 4 = 12 is the first index sent to
        /// SetDigital, and 12 + 4 = 16 is the end of that range.
        /// </summary>
        public const int DIGOUT_COUNT = 4;

        public const int ANALOGIN_COUNT = 2;

        public const int ANALOGOUT_COUNT = 1;

        /// <summary>
        /// ProcessBoardValue reads this many floats and accepts only a 16-byte payload, 4 * 4.
        /// </summary>
        public const int RANGE_COUNT = 4;


        #endregion


        #region Structures For Raw Sensor Data

        /// <summary>
        /// Snapshot of the reported output state, filled by ProcessBoardOutput with 16 digital
        /// flags and DAC_COUNT floats; both arrays stay null until the first accepted output reply.
        /// </summary>
        public struct DeviceOutput
        {
            public bool[] digital;

            public float[] dac;
        }

        /// <summary>
        /// range holds RANGE_COUNT floats taken from ProcessBoardValue and stays null until the
        /// first accepted value reply.
        /// </summary>
        public struct DeviceValue
        {
            public float[] range;
        }

        /// <summary>
        /// Filled by ProcessBoardConfiguration: inputFullScale gets ADC_COUNT floats, and
        /// digitalPolarity gets 16 flags, where bit i of the reply word sets element i.
        /// </summary>
        public struct DeviceConfiguration
        {
            public float[] inputFullScale;

            public bool[] digitalPolarity;
        }

        public struct DeviceCalibration
        {
            public byte reserved1;
        }

        /// <summary>
        /// Carries one decoded I/O reply to DeviceIOIn handlers: 16 digital flags and 8 ADC floats,
        /// held in the same arrays that are later fed to the wires.
        /// </summary>
        public struct DeviceDataOut
        {
            public bool[] digitals;

            public float[] adc;
        }


        #endregion


        #region Messages For Sensor Data

        [ComVisible(false)]
        public delegate void DeviceIOInDelegate(DeviceDataOut io);

        /// <summary>
        /// The custom accessors keep handlers in deviceIODelegate; ProcessIOResponse invokes it
        /// only when DiagnosticMode is true, after decoding and before any wire is updated.
        /// </summary>
        public event DeviceIOInDelegate DeviceIOIn
        {
            add { this.deviceIODelegate += value; }
            remove { this.deviceIODelegate -= value; }
        }

        [ComVisible(false)]
        public delegate void GetValueDelegate(DeviceValue value);

        /// <summary>
        /// Raised by ProcessBoardValue after a 16-byte value reply is parsed; handlers get a copy
        /// of the _value struct, but its range array is the one stored on the board.
        /// </summary>
        public event GetValueDelegate DeviceValueIn
        {
            add { this.deviceValueDelegate += value; }
            remove { this.deviceValueDelegate -= value; }
        }

        [ComVisible(false)]
        public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);

        /// <summary>
        /// Raised by ProcessBoardConfiguration after a 34-byte configuration reply is parsed.
        /// </summary>
        public event GetConfigurationDelegate DeviceConfigurationIn
        {
            add { this.deviceConfigurationDelegate += value; }
            remove { this.deviceConfigurationDelegate -= value; }
        }

        [ComVisible(false)]
        public delegate void GetCalibrationDelegate(DeviceCalibration calibration);

        public event GetCalibrationDelegate DeviceCalibrationIn
        {
            add { this.deviceCalibrationDelegate += value; }
            remove { this.deviceCalibrationDelegate -= value; }
        }

        [ComVisible(false)]
        public delegate void GetOutputDelegate(DeviceOutput output);

        /// <summary>
        /// Raised by ProcessBoardOutput after an 18-byte output reply is parsed.
        /// </summary>
        public event GetOutputDelegate DeviceOutputIn
        {
            add { this.deviceOutputDelegate += value; }
            remove { this.deviceOutputDelegate -= value; }
        }


        #endregion


        #region Explicit Board Specific Commands

        /// <summary>
        /// Defines special board specific commands for the GP module
        /// </summary>
        public enum StandardBSMessageCodes
        {
            /// <summary>
            /// Each setter passes its code's number as a literal and its name as a string: 1 for
            /// SetRange, 2 for SetInputPolarity, 3 for SetDigital and 4 for SetAnalog.
            /// ProcessExplicitBSResponse casts reply commands back to this enum.
            /// </summary>
            CONFANALOGFULLSCALE = 1,

            CONFDIGITALPOLARITY = 2,

            OUTPUTDIGITAL = 3,

            OUTPUTVOLTAGE = 4,
        }

        /// <summary>
        /// Raised by ProcessExplicitBSResponse when a reply to an OUTPUTVOLTAGE command, as sent by
        /// SetAnalog, arrives; the handler gets the reply's error code.
        /// </summary>
        public event CommandReceived SetAnalogIn
        {
            add { this.setAnalogIn += value; }
            remove { this.setAnalogIn -= value; }
        }

        /// <summary>
        /// Raised by ProcessExplicitBSResponse when a reply to an OUTPUTDIGITAL command, as sent by
        /// SetDigital, arrives; the handler gets the reply's error code.
        /// </summary>
        public event CommandReceived SetDigitalIn
        {
            add { this.setDigitalIn += value; }
            remove { this.setDigitalIn -= value; }
        }


        #endregion


        #region Diagnostic Hooks

        [Browsable(false)]
        public DeviceCalibration calibration { get { return this._calibration; } }

        /// <summary>
        /// These properties return struct copies, but the arrays inside them are the board's own.
        /// Each accepted reply assigns new arrays rather than refilling the old ones, so an array
        /// already obtained keeps its older contents.
        /// </summary>
        [Browsable(false)]
        public DeviceConfiguration configuration { get { return this._configuration; } }

        [Browsable(false)]
        public DeviceOutput output { get { return this._output; } }

        [Browsable(false)]
        public DeviceValue value { get { return this._value; } }

        #endregion


        #region Analog In Wires


        /// <summary>
        /// Slots 0–7 are the ADC readback wires, and ProcessIOResponse updates slot i with ADC i.
        /// The getter casts the slot, so an empty slot yields null and a slot holding another
        /// channel type throws InvalidCastException.
        /// </summary>
        [Category("Analog In Channels")]
        public ReadbackChannel ANIWire_1
        {
            get { return (ReadbackChannel)base.wires[0]; }
            set { base.wires[0] = value; }
        }

        [Category("Analog In Channels")]
        public ReadbackChannel ANIWire_2
        {
            get { return (ReadbackChannel)base.wires[1]; }
            set { base.wires[1] = value; }
        }

        [Category("Analog In Channels")]
        public ReadbackChannel ANIWire_3
        {
            get { return (ReadbackChannel)base.wires[2]; }
            set { base.wires[2] = value; }
        }

        [Category("Analog In Channels")]
        public ReadbackChannel ANIWire_4
        {
            get { return (ReadbackChannel)base.wires[3]; }
            set { base.wires[3] = value; }
        }

        [Category("Analog In Channels")]
        public ReadbackChannel ANIWire_5
        {
            get { return (ReadbackChannel)base.wires[4]; }
            set { base.wires[4] = value; }
        }

        [Category("Analog In Channels")]
        public ReadbackChannel ANIWire_6
        {
            get { return (ReadbackChannel)base.wires[5]; }
            set { base.wires[5] = value; }
        }

        [Category("Analog In Channels")]
        public ReadbackChannel ANIWire_7
        {
            get { return (ReadbackChannel)base.wires[6]; }
            set { base.wires[6] = value; }
        }

        [Category("Analog In Channels")]
        public ReadbackChannel ANIWire_8
        {
            get { return (ReadbackChannel)base.wires[7]; }
            set { base.wires[7] = value; }
        }


        #endregion


        #region Analog Out Wires


        /// <summary>
        /// Slots 8–11 take analog commands; setValue sends a value written to slot 8 + n through
        /// SetAnalog on channel n.
        /// </summary>
        [Category("Analog Out Channels")]
        public CommandChannel ANOWire_1
        {
            get { return (CommandChannel)base.wires[8]; }
            set { base.wires[8] = value; }
        }

        [Category("Analog Out Channels")]
        public CommandChannel ANOWire_2
        {
            get { return (CommandChannel)base.wires[9]; }
            set { base.wires[9] = value; }
        }

        [Category("Analog Out Channels")]
        public CommandChannel ANOWire_3
        {
            get { return (CommandChannel)base.wires[10]; }
            set { base.wires[10] = value; }
        }

        [Category("Analog Out Channels")]
        public CommandChannel ANOWire_4
        {
            get { return (CommandChannel)base.wires[11]; }
            set { base.wires[11] = value; }
        }


        #endregion


        #region Digital Out Wires


        /// <summary>
        /// Slots 12–27 are digital command wires. setValue forwards only slots 12–15, as SetDigital
        /// channels 0–3, and returns false for slots 16–27.
        /// </summary>
        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_1
        {
            get { return (CommandChannel)base.wires[12]; }
            set { base.wires[12] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_2
        {
            get { return (CommandChannel)base.wires[13]; }
            set { base.wires[13] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_3
        {
            get { return (CommandChannel)base.wires[14]; }
            set { base.wires[14] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_4
        {
            get { return (CommandChannel)base.wires[15]; }
            set { base.wires[15] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_5
        {
            get { return (CommandChannel)base.wires[16]; }
            set { base.wires[16] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_6
        {
            get { return (CommandChannel)base.wires[17]; }
            set { base.wires[17] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_7
        {
            get { return (CommandChannel)base.wires[18]; }
            set { base.wires[18] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_8
        {
            get { return (CommandChannel)base.wires[19]; }
            set { base.wires[19] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_9
        {
            get { return (CommandChannel)base.wires[20]; }
            set { base.wires[20] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_10
        {
            get { return (CommandChannel)base.wires[21]; }
            set { base.wires[21] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_11
        {
            get { return (CommandChannel)base.wires[22]; }
            set { base.wires[22] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_12
        {
            get { return (CommandChannel)base.wires[23]; }
            set { base.wires[23] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_13
        {
            get { return (CommandChannel)base.wires[24]; }
            set { base.wires[24] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_14
        {
            get { return (CommandChannel)base.wires[25]; }
            set { base.wires[25] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_15
        {
            get { return (CommandChannel)base.wires[26]; }
            set { base.wires[26] = value; }
        }

        [Category("Digital Out Channels")]
        public CommandChannel DGOWire_16
        {
            get { return (CommandChannel)base.wires[27]; }
            set { base.wires[27] = value; }
        }


        #endregion


        #region Digital In Wires

        /// <summary>
        /// Slots 28–43 are digital readback wires; ProcessIOResponse updates slot 28 + i with bit i
        /// of the I/O reply's digital word.
        /// </summary>
        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_1
        {
            get { return (ReadbackChannel)base.wires[28]; }
            set { base.wires[28] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_2
        {
            get { return (ReadbackChannel)base.wires[29]; }
            set { base.wires[29] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_3
        {
            get { return (ReadbackChannel)base.wires[30]; }
            set { base.wires[30] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_4
        {
            get { return (ReadbackChannel)base.wires[31]; }
            set { base.wires[31] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_5
        {
            get { return (ReadbackChannel)base.wires[32]; }
            set { base.wires[32] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_6
        {
            get { return (ReadbackChannel)base.wires[33]; }
            set { base.wires[33] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_7
        {
            get { return (ReadbackChannel)base.wires[34]; }
            set { base.wires[34] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_8
        {
            get { return (ReadbackChannel)base.wires[35]; }
            set { base.wires[35] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_9
        {
            get { return (ReadbackChannel)base.wires[36]; }
            set { base.wires[36] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_10
        {
            get { return (ReadbackChannel)base.wires[37]; }
            set { base.wires[37] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_11
        {
            get { return (ReadbackChannel)base.wires[38]; }
            set { base.wires[38] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_12
        {
            get { return (ReadbackChannel)base.wires[39]; }
            set { base.wires[39] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_13
        {
            get { return (ReadbackChannel)base.wires[40]; }
            set { base.wires[40] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_14
        {
            get { return (ReadbackChannel)base.wires[41]; }
            set { base.wires[41] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_15
        {
            get { return (ReadbackChannel)base.wires[42]; }
            set { base.wires[42] = value; }
        }

        [Category("Digital In Channels")]
        public ReadbackChannel DGIWire_16
        {
            get { return (ReadbackChannel)base.wires[43]; }
            set { base.wires[43] = value; }
        }


        #endregion

        #region Private Fields

        //
        // Message delegates
        //
        private DeviceIOInDelegate deviceIODelegate;
        private GetValueDelegate deviceValueDelegate;
        private GetConfigurationDelegate deviceConfigurationDelegate;
        private GetCalibrationDelegate deviceCalibrationDelegate;
        private GetOutputDelegate deviceOutputDelegate;

        /// <summary>
        /// Backing stores for SetAnalogIn and SetDigitalIn. They are null when no handler is
        /// attached, which is why the raise sites check them first.
        /// </summary>
        private CommandReceived setAnalogIn;
        private CommandReceived setDigitalIn;

        /// <summary>
        /// Latest decoded snapshots. Each Process method assigns fresh arrays into them, so arrays
        /// handed to earlier handlers are not overwritten later.
        /// </summary>
        private DeviceCalibration _calibration;
        private DeviceConfiguration _configuration;
        private DeviceOutput _output;
        private DeviceValue _value;

        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public VALBEZA_M400Board()
            : base(44)
        {
            // The base is given 44, the number of wire slots the properties index (0 through 43).
            this.DeviceType = PSIDeviceTypes.DEVICE_TYPE_M400;

            // In diagnostic mode slot 0 gets a ReadbackChannel at construction, so the first ADC
            // value reaches a channel without the caller wiring one.
            if (DiagnosticMode)
            {
                this.ANIWire_1 = new ReadbackChannel();
            }
        }


        /// <summary>
        /// Decodes an I/O reply. Starting at byte 12 it reads a UInt16 whose bit i is digital i,
        /// then 8 floats of 4 bytes each, so the payload must reach byte 46. If any exception is
        /// raised, for example when BitConverter finds the buffer too short, it is caught and
        /// dropped; wires already updated keep their new values and the rest are skipped.
        /// </summary>
        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
            try
            {
                // Index for parsing HSC count buffer
                int differentialBufferIndex = 12;

                // digital data always starts at bit 12
                int nDigitals = 16;
                int nADCs = 8;

                bool[] digitalIO = new bool[nDigitals];
                float[] adcIO = new float[nADCs];

                // convert digital status to bool
                UInt16 state = BitConverter.ToUInt16(IOmessage.Data, differentialBufferIndex);
                // Step past the 2-byte word so that the ADC floats start at byte 14 and continue
                // at 18, 22 and so on up to 42.
                differentialBufferIndex += 2;

                // The mask starts at bit 0 and doubles on each pass (1, 2, 4 … 32768), testing the
                // 16 bits in order; for example, state 0x0005 sets digitals 0 and 2.
                UInt32 tmpdigi = 1;
                for (int i = 0; i < nDigitals; i++)
                {
                    digitalIO[i] = ((state & tmpdigi) == tmpdigi);
                    tmpdigi *= 2;
                }

                for (int i = 0; i < nADCs; i++)
                {
                    adcIO[i] = BitConverter.ToSingle(IOmessage.Data, differentialBufferIndex);
                    differentialBufferIndex += 4;
                }

                // Populate debug struct
                if (DiagnosticMode)
                {
                    // The same arrays feed the wires below, so a handler that changes an element
                    // also changes what that wire receives.
                    DeviceDataOut output = new DeviceDataOut();
                    output.digitals = digitalIO;
                    output.adc = adcIO;
                    if (this.deviceIODelegate != null)
                    {
                        this.deviceIODelegate(output);
                    }
                }

                // Update wires
                for (int i = 0; i < nADCs; i++)
                {
                    // Empty slots are skipped, so only channels that are wired receive data.
                    if (this.wires[i] != null)
                    {
                        this.wires[i].updateChannel(new AnalogData(adcIO[i]));
                    }
                }

                for (int i = 0; i < nDigitals; i++)
                {
                    // Digital readback wires start at slot 28, so digital i goes to slot 28 + i.
                    if (this.wires[i + 28] != null)
                    {
                        this.wires[i + 28].updateChannel(new DigitalData(digitalIO[i]));
                    }
                }
            }
            catch (Exception) { }
        }


        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
            // The command is cast directly. CONFANALOGFULLSCALE and CONFDIGITALPOLARITY replies,
            // and numbers outside the enum, match neither branch and are ignored.
            StandardBSMessageCodes messageCode = (StandardBSMessageCodes)BSmessage.Command;

            if (messageCode == StandardBSMessageCodes.OUTPUTVOLTAGE)
            {
                if (this.setAnalogIn != null)
                {
                    this.setAnalogIn((ErrorCodes)BSmessage.ErrorCode);
                }
            }
            else if (messageCode == StandardBSMessageCodes.OUTPUTDIGITAL)
            {
                if (this.setDigitalIn != null)
                {
                    this.setDigitalIn((ErrorCodes)BSmessage.ErrorCode);
                }
            }
        }


        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
            // Only error-free replies of exactly 16 bytes are decoded; any other reply leaves
            // _value unchanged and raises no event.
            if (!value.Error && value.Data.Length == 16)
            {
                int dataBufferIndex = 0;
                this._value.range = new float[RANGE_COUNT];
                for (int i = 0; i < RANGE_COUNT; i++)
                {
                    // The range floats are read at bytes 0, 4, 8 and 12.
                    this._value.range[i] = BitConverter.ToSingle(value.Data, dataBufferIndex);
                    dataBufferIndex += 4;
                }

                if (this.deviceValueDelegate != null)
                {
                    this.deviceValueDelegate(this._value);
                }
            }
        }


        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            // 0x12 is 18 bytes: a 2-byte digital word followed by DAC_COUNT floats, 2 + 4 * 4. Any
            // other length, or a reply with an error, is ignored.
            if (!output.Error && output.Data.Length == 0x12)
            {
                int dataBufferIndex = 0;

                byte count = 16;
                this._output.digital = new bool[count];
                UInt16 data = BitConverter.ToUInt16(output.Data, dataBufferIndex);
                dataBufferIndex += 2;

                // Bit i of the word becomes digital[i]; for example, 0x8001 sets elements 0 and
                // 15.
                uint tmpInt = 1;
                for (int i = 0; i < count; i++)
                {
                    this._output.digital[i] = ((data & tmpInt) == tmpInt);
                    tmpInt *= 2;
                }

                // The DAC floats start at byte 2, right after the word, and occupy bytes 2–17.
                this._output.dac = new float[DAC_COUNT];
                for (int i = 0; i < DAC_COUNT; i++)
                {
                    this._output.dac[i] = BitConverter.ToSingle(output.Data, dataBufferIndex);
                    dataBufferIndex += 4;
                }

                if (this.deviceOutputDelegate != null)
                {
                    this.deviceOutputDelegate(this._output);
                }
            }
        }


        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {
            // The layout is the reverse of the output reply: ADC_COUNT full-scale floats come
            // first, in bytes 0–31, and the polarity word follows in bytes 32–33.
            if (!configuration.Error && configuration.Data.Length == 4 * ADC_COUNT + 2)
            {
                int dataBufferIndex = 0;
                this._configuration.inputFullScale = new float[ADC_COUNT];
                for (int i = 0; i < ADC_COUNT; i++)
                {
                    this._configuration.inputFullScale[i] = BitConverter.ToSingle(configuration.Data, dataBufferIndex);

                    dataBufferIndex += 4;
                }

                byte count = 16;
                this._configuration.digitalPolarity = new bool[count];
                UInt16 data = BitConverter.ToUInt16(configuration.Data, dataBufferIndex);
                dataBufferIndex += 2;


                // Decoded like the output word: bit i sets polarity element i, so 0x0003 marks
                // channels 0 and 1 true.
                UInt32 tmpInt = 1;
                for (int i = 0; i < count; i++)
                {
                    this._configuration.digitalPolarity[i] = ((data & tmpInt) == tmpInt);
                    tmpInt *= 2;
                }

                if (this.deviceConfigurationDelegate != null)
                {
                    this.deviceConfigurationDelegate(this._configuration);
                }
            }
        }


        /// <summary>
        /// Sends a 5-byte payload: the channel byte, then the four bytes of the float in the order
        /// BitConverter.GetBytes gives on this machine. The channel is sent as given; setValue
        /// passes 0–3. The literal 4 and the name string mark the message as OUTPUTVOLTAGE, and the
        /// board's reply is raised as SetAnalogIn.
        /// </summary>
        public void SetAnalog(byte channel, float data, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte[] sendData = new byte[1 + 4];
            sendData[0] = channel;
            Array.Copy(BitConverter.GetBytes(data), 0, sendData, 1, 4);

            VALBEZALoopOutMessage msg = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 4, sendData, StandardBSMessageCodes.OUTPUTVOLTAGE.ToString());
            // Only BackgroundMessage sets the flag; any other concurrency value clears it.
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;

            ExplicitBSMessageOut(msg);
        }

        /// <summary>
        /// Sends the channel and a byte of 1 for true or 0 for false under code 3; the board's
        /// reply is raised as SetDigitalIn.
        /// </summary>
        public void SetDigital(byte digital, bool data, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte fData = 0;

            if (data)
            {
                fData = 1;
            }

            byte[] sendData = { digital, fData };

            VALBEZALoopOutMessage msg = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 3, sendData, StandardBSMessageCodes.OUTPUTDIGITAL.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
            byte[] message = msg.GetByteArray();

            ExplicitBSMessageOut(msg);
        }

        /// <summary>
        /// Uses the same 5-byte layout as SetAnalog but under code 1. Its reply matches neither
        /// branch of ProcessExplicitBSResponse, so no event reports it.
        /// </summary>
        public void SetRange(byte channel, float range, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte[] sendData = new byte[1 + 4];
            sendData[0] = channel;
            Array.Copy(BitConverter.GetBytes(range), 0, sendData, 1, 4);

            VALBEZALoopOutMessage msg = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 1, sendData, StandardBSMessageCodes.CONFANALOGFULLSCALE.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;

            ExplicitBSMessageOut(msg);
        }

        /// <summary>
        /// Convert.ToByte maps true to 1 and false to 0. The message goes under code 2, and its
        /// reply raises no event on this board.
        /// </summary>
        public void SetInputPolarity(byte channel, bool polarity, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte[] sendData = { channel, Convert.ToByte(polarity) };

            VALBEZALoopOutMessage msg = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 2, sendData, StandardBSMessageCodes.CONFDIGITALPOLARITY.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;

            ExplicitBSMessageOut(msg);
        }

        #region Overrides for board level responses

        /// <summary>
        /// Implementation of method defined in base class
        /// </summary>
        protected override void TimeoutErrorBS()
        {
        }

        /// <summary>
        /// Implementation of method defined in base class
        /// </summary>
        protected override void EchoErrorBS()
        {
        }

        /// <summary>
        /// Implementation of method defined in base class
        /// </summary>
        protected override void ChecksumErrorBS()
        {
        }

        /// <summary>
        /// Empty, so this board adds no handling of its own when the base reports success.
        /// </summary>
        protected override void MessageSuccessBS()
        {
        }

        #endregion

        #region Overides of PSIBoard members
        /// <summary>
        /// Override of PSIBoard.LoadXML used to load board attributes from
        /// an XML loop element
        /// </summary>
        /// <param name="loopNode">XmlNode containing board element</param>
        public override void LoadXML(System.Xml.XmlNode loopNode)
        {
        }

        /// <summary>
        /// Sets the value of an output on module
        /// </summary>
        /// <param name="wire">wire index</param>
        /// <param name="data">wire value</param>
        /// <returns>Returns "true" if index is valid, "false" if not.</returns>
        public override bool setValue(int wire, DataType data)
        {
            // Command wires 8–11 become SetAnalog channels 0–3, and wires 12–15 become SetDigital
            // channels 0–3; for example, wire 13 sends SetDigital(1, …). Values pass through
            // Convert, which throws for data it cannot convert. Any other index sends nothing and
            // returns false.
            if (wire >= 8 && wire < 8 + DIGOUT_COUNT)
            {
                SetAnalog((byte)(wire - 8), Convert.ToSingle(data.data), PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
            }
            else if (wire >= 8 + DIGOUT_COUNT && wire < 8 + DIGOUT_COUNT + 4)
            {
                SetDigital((byte)(wire - 8 - DIGOUT_COUNT), Convert.ToBoolean(data.data), PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
            }
            else
            {
                return false;
            }

            // true means a message was handed to ExplicitBSMessageOut, not that the board has
            // accepted it.
            return true;
        }

        #endregion
    }
}
