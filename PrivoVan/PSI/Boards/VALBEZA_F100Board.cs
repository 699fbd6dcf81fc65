using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using PrivoVan.PSI.Loops;
using System.Diagnostics;

namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// Specialization for the single channel bipolar Waveform Monitor
    /// </summary>
    [ComVisible(false)]
    public class VALBEZA_F100Board : VALBEZA_FBoard
    {
        /// <summary>
        /// Delegate for previewing the status message returned from the board
        /// </summary>
        [ComVisible(false)]
        public delegate void DeviceStatusInDelegate
        (
            uint triggerCount,
            DeviceDigital digital
        );

        /// <summary>
        /// Delegate for fetching the current values for the board
        /// </summary>
        [ComVisible(false)]
        public delegate void GetValueDelegate
        (
            DeviceValue value
        );

        /// <summary>
        /// Delegate for fetching the current calibration table and values for the board
        /// </summary>
        [ComVisible(false)]
        public delegate void GetCalibrationDelegate
        (
            DeviceCalibration calibration
        );

        /// <summary>
        /// Delegate for fetching the current output control values from the board
        /// </summary>
        [ComVisible(false)]
        public delegate void GetOutputDelegate
        (
            DeviceOutput output
        );

        /// <summary>
        /// This board has one channel
        /// </summary>
        public const byte CHANNEL_COUNT = 1;
        /// <summary>
        /// This board supports sixteen ranges
        /// </summary>
        public const byte RANGE_COUNT = 16;
        /// <summary>
        /// This class represents the IO structure that is output from the board.
        /// This is the result from a read.
        /// </summary>
        public class DeviceDataOut : VALBEZA_FBoard.DeviceDataOut
        {
            /// <summary>
            /// Size of the structure in bytes
            /// </summary>
            public new const ushort size = 23;
            /// <summary>
            /// The structure of the status bits that determine operation states.
            /// </summary>
            public DeviceDigital digital = new DeviceDigital();
        }

        /// <summary>
        /// This class represents the state of various operational characteristics
        /// about the device.
        /// </summary>
        public class DeviceDigital: VALBEZA_FBoard.DeviceDigital
        {
            /// <summary>
            /// Signifies that there is new data that is valid to be serviced from the
            /// board.  This data may be struct DeviceDataOut data.  If the board is
            /// continuously generating new data, it may be necessary to poll at a rate
            /// faster (or much faster) than the data generating rate and compare new
            /// data to the trigger count to ensure the correct data is serviced.
            /// A host-server model is typically used (PC is Host, Board is Server)
            /// where the host polls at some predetermined rate and the server is only
            /// allowed to handshake transfers on the polled intervals.
            /// </summary>
            public bool newData;
        }

        /// <summary>
        /// This class represents the output control structure.  The majority of the
        /// values represent control that the user has set to operate the board instance.
        /// </summary>
        public class DeviceOutput: VALBEZA_FBoard.DeviceOutput
        {
            /// <summary>
            /// True if the board is in _auto_ranging mode and will adjust
            /// input ranges to best fit the input data.
            /// Manual sets this to false.
            /// </summary>
            public bool rangeAuto;
            /// <summary>
            /// When the _actuator_ is set to _RELAY_ this byte represents
            /// which relay will be actuated.  0=A and 1=B.
            /// </summary>
            public byte actuateRelay;
            /// <summary>
            /// When _combine_ mode is enabeld this byte represents which
            /// relay will be actuated when the _combine_ is true.  0=A and 1=B
            /// </summary>
            public byte combineRelay;
            public float trimOffset;
            public float chargeMonitor;
            public float beamDetectLevel;
            public uint beamDetectTimeUp;
            public uint beamDetectTimeDown;
        }

        /// <summary>
        /// This structure represents a generic calibration table which contains
        /// all the gain and offset values for the board.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DeviceCalibration
        {
            /// <summary>
            /// Array of true/false that reflects whether each gain value is valid.
            /// </summary>
            public bool[] validGains;
            /// <summary>
            /// Array of true/false that reflects whether each offset value is valid.
            /// </summary>
            public bool[] validOffsets;
            /// <summary>
            /// Array of gain settings for each range
            /// </summary>
            // This a one-dimensional array of floats.
            public float[] gain;
            /// <summary>
            /// Array of offset settings for each range
            /// </summary>
            // This a two-dimensional array of floats
            // Channels x Ranges
            public float[,] zero;
        }

        /// <summary>
        /// This structure represents a collection of all the hardware
        /// jumpers that are detectable within the the board.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DeviceJumper
        {
            /// <summary>
            /// This byte represents the range that the external bias voltage
            /// can achieve.
            /// </summary>
            public byte hvExternal;
            /// <summary>
            /// This byte is the direction the external bias is applied
            /// 0=Positive, 1=Negative
            /// </summary>
            public byte hvExternalNeg;
            /// <summary>
            /// This byte is the _short range_ for input matching.
            /// </summary>
            public byte range;
            /// <summary>
            /// Although not explicitly stated, this _enhanced_ mode
            /// disables the input filters.
            /// This board is enhanced only.
            /// </summary>
            public bool enhancedMode;
            public bool combine;
            /// <summary>
            /// State of switch 1
            /// </summary>
            public bool sw1;
            /// <summary>
            /// State of switch 2
            /// </summary>
            public bool sw2;
        }

        /// <summary>
        /// This structure represents a collection of values that are only
        /// updated on power-on
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DeviceValue
        {
            /// <summary>
            /// Contains the state of the printed circuit board jumpers
            /// </summary>
            public DeviceJumper jumper;
            /// <summary>
            /// Contains the maximum value for the external high voltage source.
            /// Essentially what the measured high voltage.
            /// </summary>
            public Int16 maxExternalHV;
            /// <summary>
            /// An array of the ranges that are supported.
            /// </summary>
            // Contains the full scale ranges for each pair of channels
            public float[] range;
        }

        /// <summary>
        /// Delegate method signature for the device status
        /// </summary>
        public event DeviceStatusInDelegate DeviceStatusIn;

        /// <summary>
        /// Delegate method signature for the device values delegate
        /// </summary>
        public event GetValueDelegate DeviceValueIn;

        /// <summary>
        /// Delegate method signature for the device calibration delegate
        /// </summary>
        public event GetCalibrationDelegate DeviceCalibrationIn;

        /// <summary>
        /// Delegate method signature for the device output delegate
        /// </summary>
        public event GetOutputDelegate DeviceOutputIn;

        /// <summary>
        /// Delegate method signature for the combine relay command
        /// </summary>
        public event PSIElement.CommandReceived CombineRelayIn;

        /// <summary>
        /// The calibration parameters that are attached to the board.
        /// Not attached means no connection made.
        /// </summary>
        // This object represents _all_ the calibration details that
        // are known to the instrument.
        // Because this is a C# application you must avoid attempting
        // to get at the binary details of the structure.  It will
        // render the library as garbage collectible and may result in
        // all sorts of horrible memory mess ups.
        [Browsable(false)]
        public DeviceCalibration calibration
        {
            get { return _calibration; }
        }

        /// <summary>
        /// This object represents what the controls within the board are currently set to.
        /// If you read the structure, this may or maynot represent what the device is set
        /// to that is attached to your computer.  Please make sure your program has logic
        /// that uses some confirmation that the device is set to the attributes you want.
        /// </summary>
        // This object represents _all_ the current output of the device.
        // Because this is a C# application you must avoid attempting
        // to get at the binary details of the structure.  It will
        // render the library as garbage collectible and may result in
        // all sorts of horrible memory mess ups.
        [Browsable(false)]
        public override VALBEZA_FBoard.DeviceOutput output
        {
            get { return _output; }
        }

        /// <summary>
        /// This object represents what is known about the properties of the device
        /// that does not change once the device is running firmware.  If you see different
        /// values here than you expect, please:
        /// 
        ///  1) Check your jumpers on the board
        ///  2) Make sure the board power was not removed from the device since it was first
        ///     polled.
        ///  3) If this is a service application, add logic that makes sure your device matches
        ///     the data you expect.
        /// </summary>
        [Browsable(false)]
        public DeviceValue value
        {
            get { return _value; }
        }

        /// <summary>
        /// The maximum value for the external high voltage source.
        /// </summary>
        [Browsable(false)]
        protected override short ExternalHV
        {
            get { return _value.maxExternalHV; }
        }

        /// <summary>
        /// _output is created up front so the output property never returns null. _calibration and
        /// _value have null arrays until their first frame is decoded.
        /// </summary>
        private DeviceOutput _output = new DeviceOutput();
        private DeviceCalibration _calibration;
        private DeviceValue _value;

        /// <summary>
        /// The class constructor
        /// </summary>
        public VALBEZA_F100Board() : base()
        {
            // The device type and IO mode are set after the base constructor has run, replacing
            // whatever it assigned.
            DeviceType = PSIDeviceTypes.DEVICE_TYPE_F100;
            IOMode = IOModes.SINGLE;
        }

        /// <summary>
        /// Standard command codes that are sent from the host computer to the board.
        /// </summary>
        public enum StandardBSMessageCodes
        {
            /// <summary>
            /// Command the relay to actuate
            /// </summary>
            ACTUATERELAY = 1,
            /// <summary>
            /// Not available
            /// </summary>
            CALIBRATIONINTERNAL,
            /// <summary>
            /// Requests that the calibration source be Normal, Internal Ground or internal precision reference.
            /// </summary>
            /// <param name="string">NORMAL, GROUND, REFERENCE, +FS, -FS, +ZS, -ZS, +OS, -OS</param>
            CALIBRATIONSOURCE,
            /// <summary>
            /// Not available
            /// </summary>
            CALIBRATIONRCL,
            /// <summary>
            /// Not available
            /// </summary>
            CALIBRATIONSAVE,
            /// <summary>
            /// Not available
            /// </summary>
            CONFIGUREGATEEXTERNALPOLARITY,
            /// <summary>
            /// Configures the internal period between data acquisitions.
            /// </summary>
            /// <param name="float">The period in seconds that data is sampled.
            /// seconds=period
            /// </param>
            CONFIGUREGATEINTERNALPERIOD,
            /// <summary>
            /// Configures the firmware to only measure on a certain input range.
            /// </summary>
            /// <param name="byte">The index of the desired range.</param>
            CONFIGUREGATEINTERNALRANGE,
            /// <summary>
            /// Not available
            /// </summary>
            CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
            /// <summary>
            /// Not available
            /// </summary>
            CONFIGUREHIVOLTAGEEXTERNALVOLTS,
            /// <summary>
            /// Not available
            /// </summary>
            FETCHCURRENT,
            /// <summary>
            /// Not available
            /// </summary>
            FETCHDIGITAL,
            /// <summary>
            /// Not available
            /// </summary>
            FETCHEXTERNAL,
            /// <summary>
            /// Constructs a pre-amp for a specific input.  An offset voltage added to all
            /// measurements.
            /// </summary>
            /// <param name="float">The voltage added to each measurement.
            /// volts=value
            /// </param>
            SETTRIMOFFSET,
            SETCHARGEMONITOR,
            /// <summary>
            /// Configures relay A to actuate instead of relay B.
            /// </summary>
            /// <param name="byte">True to actuate relay A.
            /// state=value
            /// </param>
            COMBINERELAY,
            CONFIGUREBEAMDETECT,
            // The bias names the windows and testers use.
            SetExternalBias = CONFIGUREHIVOLTAGEEXTERNALVOLTS, SetMinVoltage = CONFIGUREHIVOLTAGEEXTERNALVOLTS,
            SetExternalBiasMax = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE, SetMaxVoltage = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
        }

        /// <summary>
        /// Constructs the correct payload format for sending a command from the
        /// ConfigurableStandardCommands enumeration to the device.
        /// </summary>
        /// <param name="message">The command from ConfigurableStandardCommands enumeration</param>
        /// <returns>Converted command byte</returns>
        public override byte GetStandardBSMessageCode(string message)
        {
            // Enum.Parse matches names case-sensitively and throws ArgumentException for a name
            // that is not in StandardBSMessageCodes.
            object bytecommand = Enum.Parse(typeof(StandardBSMessageCodes), message);
            StandardBSMessageCodes code = (StandardBSMessageCodes)bytecommand;
            // Values count up from ACTUATERELAY = 1 in declaration order, so inserting or
            // reordering members changes the bytes sent to the board.
            return (byte)code;
        }

        /// <summary>
        /// Allows you to select between two calibration sources.  This
        /// is not generally used.
        /// To use the ground source, you must have a shunt installed in
        /// J10 to ground the input.  Calibration sources are only available
        /// on the _enhanced_ version of this board.
        /// </summary>
        /// <param name="source">True to select the internal calibration reference</param>
        /// <param name="background">The communications type and message concurrency.
        /// Background=Allowed for adding to a queue for execution.
        /// Blocking=Execution in the current stack (immediate).</param>
        /// <param name="priority">If the message is _forceable_ by another message.
        /// Normal=Not forcable in a queue.
        /// Override=Forceable in a queue.</param>
        public void CalibrationSource
        (
            byte source,
            PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage,
            PSIMessagePriority priority = PSIMessagePriority.MEDIUM
        )
        {
            int command = (int)StandardBSMessageCodes.CALIBRATIONSOURCE;
            // The payload is two bytes with only the first one set; the second byte stays zero.
            byte[] message = new byte[2];
            message[0] = source;
            SendExplicitMessageBS
            (
                (byte)command,
                message,
                background,
                StandardBSMessageCodes.CALIBRATIONSOURCE.ToString(),
                priority
            );
        }

        /// <summary>
        /// Allows you to configure a trim offset that is added to all measurements.
        /// </summary>
        /// <param name="offset">The offset added to each measurement.</param>
        /// <param name="background">The communications type and message concurrency.
        /// Background=Allowed for adding to a queue for execution.
        /// Blocking=Execution in the current stack (immediate).</param>
        /// <param name="priority">If the message is _forceable_ by another message.
        /// Normal=Not forcable in a queue.
        /// Override=Forceable in a queue.</param>
        public void SetTrimOffset
        (
            float offset,
            PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage,
            PSIMessagePriority priority = PSIMessagePriority.MEDIUM
        )
        {
            int command = (int)StandardBSMessageCodes.SETTRIMOFFSET;
            SendExplicitMessageBS
            (
                (byte)command,
                BitConverter.GetBytes(offset),
                background,
                StandardBSMessageCodes.SETTRIMOFFSET.ToString(),
                priority
            );
        }

        /// <param name="background">The communications type and message concurrency.
        /// Background=Allowed for adding to a queue for execution.
        /// Blocking=Execution in the current stack (immediate).</param>
        /// <param name="priority">If the message is _forceable_ by another message.
        /// Normal=Not forcable in a queue.
        /// Override=Forceable in a queue.</param>
        public void SetBeamDetect
        (
            float level, uint timeUp, uint timeDown,
            PSIMessageConcurrency background,
            PSIMessagePriority priority
        )
        {
            int command = (int)StandardBSMessageCodes.CONFIGUREBEAMDETECT;
            // The beam-detect payload is 12 bytes: the level float at offset 0, time up at 4 and
            // time down at 8, in host byte order.
            Byte[] payload = new Byte[12];
            BitConverter.GetBytes(level).CopyTo(payload, 0);
            BitConverter.GetBytes(timeUp).CopyTo(payload, 4);
            BitConverter.GetBytes(timeDown).CopyTo(payload, 8);

            SendExplicitMessageBS
            (
                (byte)command,
                payload,
                background,
                StandardBSMessageCodes.CONFIGUREBEAMDETECT.ToString(),
                priority
            );
        }

        /// <param name="background">The communications type and message concurrency.
        /// Background=Allowed for adding to a queue for execution.
        /// Blocking=Execution in the current stack (immediate).</param>
        /// <param name="priority">If the message is _forceable_ by another message.
        /// Normal=Not forcable in a queue.
        /// Override=Forceable in a queue.</param>
        public void SetChargeMonitor
        (
            float charge,
            PSIMessageConcurrency background,
            PSIMessagePriority priority
        )
        {
            int command = (int)StandardBSMessageCodes.SETCHARGEMONITOR;
            SendExplicitMessageBS
            (
                (byte)command,
                BitConverter.GetBytes(charge),
                background,
                StandardBSMessageCodes.SETCHARGEMONITOR.ToString(),
                priority
            );
        }

        // read response normal io
        /// <summary>
        /// Works with IBoard method.  Not to be used outside of IBoard.
        /// </summary>
        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
            // Only a frame of exactly 23 bytes is decoded, matching DeviceDataOut.size; shorter or
            // longer frames and error frames are dropped silently with no event raised.
            if ((!IOmessage.Error) && IOmessage.Data.Length == 23)
            {
                DeviceDataOut io = new DeviceDataOut();
                io.header = GetMessageHeader(IOmessage.Data);
                // Bytes 0 to 11 belong to the common header read by GetMessageHeader, so the
                // payload starts at offset 12: trigger count at 12 to 15, status byte at 16, range
                // at 17, overrange mask at 18, and the single float reading at 19 to 22.
                int position = 12;

                io.triggerCount = BitConverter.ToUInt32(IOmessage.Data, position);
                position += 4;

                // The status byte carries eight flags, one per bit from 0x01 (measuring) up to
                // 0x80 (newData). For example 0x85 means measuring, calibrated and newData are
                // set.
                byte b = IOmessage.Data[position++];

                io.digital.measuring = (b & 0x01) == 0x01;
                io.digital.triggering = (b & 0x02) == 0x02;
                io.digital.calibrated = (b & 0x04) == 0x04;
                io.digital.hvEnable = (b & 0x08) == 0x08;
                io.digital.gate = (b & 0x10) == 0x10;
                io.digital.actuatorA = (b & 0x20) == 0x20;
                io.digital.actuatorB = (b & 0x40) == 0x40;
                io.digital.newData = (b & 0x80) == 0x80;

                // The status event fires before the reading is checked, so subscribers get trigger
                // count and flags even for frames whose reading is later skipped or discarded.
                if(DeviceStatusIn != null)
                {
                    DeviceStatusIn(io.triggerCount, io.digital);
                }

                // When the header time holds DATA_NOT_AVAILABLE the frame carries status only, and
                // the range, mask and reading bytes are not decoded.
                if (io.header.a500Time != DATA_NOT_AVAILABLE)
                {
                    io.range = IOmessage.Data[position++];
                    // A range byte above RANGE_COUNT aborts the whole frame before OnDeviceIOIn. A
                    // value equal to RANGE_COUNT (16) passes this test even though valid indexes
                    // run 0 to 15.
                    if (io.range > RANGE_COUNT)
                    {
                        Debug.WriteLine("Discarding board value.");
                        return;
                    }

                    io.overrangeMask = IOmessage.Data[position++];
                    io.overrangeFlags = new bool[CHANNEL_COUNT];
                    // With one channel only bit 0 of the overrange mask is meaningful; higher bits
                    // are ignored.
                    io.overrangeFlags[0] = (io.overrangeMask & 0x01) == 0x01;
                    io.data = new float[CHANNEL_COUNT];
                    // Each channel adds four bytes, so the 23-byte length check holds only while
                    // CHANNEL_COUNT stays 1.
                    for (uint i = 0; i < CHANNEL_COUNT; i++)
                    {
                        io.data[i] = BitConverter.ToSingle(IOmessage.Data, position);
                        position += sizeof(Single);
                    }

                    OnDeviceIOIn(io);
                }
            }
        }

        /// <summary>
        /// Works with IBoard method.  Not to be used outside of IBoard.
        /// </summary>
        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
            // A value frame is exactly 68 bytes: a 2-byte jumper word, a 2-byte maximum external
            // HV, then RANGE_COUNT floats (2 + 2 + 16 * 4 = 68). Any other length leaves the
            // previous _value in place.
            if ((!value.Error) && value.Data.Length == 68)
            {
                int position = 0;

                UInt16 bits = BitConverter.ToUInt16(value.Data, position);
                position += sizeof(UInt16);

                // Bits 0 to 2 give the external HV range (0 to 7), bit 3 its polarity, bits 4 to 5
                // the short range (0 to 3), bit 6 enhanced mode, bit 7 combine, and bits 8 and 9
                // the two switches. For example, a word of 0x0153 gives hvExternal 3, range 1,
                // enhanced true and sw1 true.
                _value.jumper.hvExternal = (byte)(bits & 0x7);
                _value.jumper.hvExternalNeg = (byte)((bits & 0x8) >> 3);
                _value.jumper.range = (byte)((bits & 0x30) >> 4);
                _value.jumper.enhancedMode = (bits & 0x40) == 0x40;
                _value.jumper.combine = (bits & 0x80) == 0x80;
                _value.jumper.sw1 = Convert.ToBoolean(bits & 0x100);
                _value.jumper.sw2 = Convert.ToBoolean(bits & 0x200);

                _value.maxExternalHV = BitConverter.ToInt16(value.Data, position);
                position += sizeof(Int16);
                // A new array is allocated on every frame, so a DeviceValue copy handed out
                // earlier keeps its old ranges rather than seeing them change.
                _value.range = new float[RANGE_COUNT];

                for (int i = 0; i < RANGE_COUNT; i++)
                {
                    _value.range[i] = BitConverter.ToSingle(value.Data, position);
                    position += sizeof(Single);
                }

                if (DeviceValueIn != null)
                {
                    // DeviceValue is a struct, so handlers receive a copy of the fields; only the
                    // range array is shared with _value.
                    DeviceValueIn(_value);
                }
            }
        }

        /// <summary>
        /// Works with IBoard method.  Not to be used outside of IBoard.
        /// </summary>
        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            // The output frame must be exactly 46 bytes. The fields below sum to
            // 4+4+1+1+4+4+1+1+1+1+2+1+1+4+4+4+4+4 = 46, so adding, removing or reordering a field
            // here breaks the length check and every field after it.
            if ((!output.Error) && output.Data.Length == 46)
            {
                int position = 0;

                _output.period = BitConverter.ToSingle(output.Data, position);
                position += sizeof(Single);

                _output.range = BitConverter.ToSingle(output.Data, position);
                position += sizeof(Single);

                _output.rangeIndex = output.Data[position++];
                // Post-increment reads the flag at the current offset and then moves past its
                // single byte.
                _output.rangeAuto = BitConverter.ToBoolean(output.Data, position++);

                _output.triggerDelay = BitConverter.ToSingle(output.Data, position);
                position += sizeof(Single);

                _output.triggerPoints = BitConverter.ToUInt32(output.Data, position);
                position += sizeof(UInt32);

                // BitConverter.ToBoolean treats any nonzero byte as true.
                _output.triggerPolarity = BitConverter.ToBoolean(output.Data, position);
                position += sizeof(byte);

                _output.triggerSource = output.Data[position++];

                _output.dataPoints = output.Data[position++];

                _output.calibrationSource = output.Data[position++];

                _output.externalBias = BitConverter.ToInt16(output.Data, position);
                position += sizeof(Int16);

                _output.actuateRelay = output.Data[position++];

                _output.combineRelay = output.Data[position++];

                // The fields from here on exist only on this board and follow the fields shared
                // with the base output layout.
                _output.trimOffset = BitConverter.ToSingle(output.Data, position);
                position += sizeof(Single);

                _output.chargeMonitor = BitConverter.ToSingle(output.Data, position);
                position += sizeof(Single);

                _output.beamDetectLevel = BitConverter.ToSingle(output.Data, position);
                position += sizeof(Single);

                _output.beamDetectTimeUp = BitConverter.ToUInt32(output.Data, position);
                position += sizeof(UInt32);

                _output.beamDetectTimeDown = BitConverter.ToUInt32(output.Data, position);
                position += sizeof(UInt32);

                if (DeviceOutputIn != null)
                {
                    DeviceOutputIn(_output);
                }
           }
        }

        /// <summary>
        /// Works with IBoard method.  Not to be used outside of IBoard.
        /// </summary>
        protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
            // A calibration frame is exactly 72 bytes: a 4-byte valid mask, CHANNEL_COUNT gain
            // floats and CHANNEL_COUNT x RANGE_COUNT zero floats (4 + 4 + 16 * 4 = 72).
            if ((!calibration.Error) && calibration.Data.Length == 72)
            {
                int position = 0;

                uint validMask = BitConverter.ToUInt32(calibration.Data, position);
                position += sizeof(UInt32);

                _calibration.validGains = new bool[CHANNEL_COUNT];
                // Bit 16 of the mask flags the one channel gain, above the sixteen offset bits 0
                // to 15.
                _calibration.validGains[0] = (validMask & 0x00010000) == 0x00010000;

                // The bit doubles each pass, so offset i is tested against bit i. For example, a
                // mask of 0x00010005 marks the gain and offsets 0 and 2 as valid.
                UInt32 bit = 0x01;
                _calibration.validOffsets = new bool[RANGE_COUNT];
                for (uint i = 0; i < RANGE_COUNT; i++)
                {
                    _calibration.validOffsets[i] = (validMask & bit) == bit;
                    bit *= 2;
                }

                _calibration.gain = new float[CHANNEL_COUNT];
                for (uint i = 0; i < CHANNEL_COUNT; i++)
                {
                    _calibration.gain[i] = BitConverter.ToSingle(calibration.Data, position);
                    position += sizeof(Single);
                }

                // Zeros are stored channel-major, with all ranges of channel 0 first, matching the
                // order of the float reads.
                _calibration.zero = new float[CHANNEL_COUNT, RANGE_COUNT];
                for (uint i = 0; i < CHANNEL_COUNT; i++)
                {
                    for (uint j = 0; j < RANGE_COUNT; j++)
                    {
                        _calibration.zero[i, j] = BitConverter.ToSingle(calibration.Data, position);
                        position += sizeof(Single);
                    }
                }

                if (DeviceCalibrationIn != null)
                {
                    DeviceCalibrationIn(_calibration);
                }
            }
        }

        /// <summary>
        /// Works with IBoard method.  Not to be used outside of IBoard.
        /// </summary>
        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
            // Only the codes listed here raise a completion; replies to any other command, such as
            // SETTRIMOFFSET or CONFIGUREBEAMDETECT, are ignored.
            switch ((StandardBSMessageCodes)BSmessage.Command)
            {
                case StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE: OnSetRangeIn((ErrorCodes)BSmessage.ErrorCode); break;
                case StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD: OnSetPeriodIn((ErrorCodes)BSmessage.ErrorCode); break;
                case StandardBSMessageCodes.ACTUATERELAY: OnActuateRelayIn((ErrorCodes)BSmessage.ErrorCode); break;
                case StandardBSMessageCodes.COMBINERELAY:
                    if (CombineRelayIn != null)
                    {
                        CombineRelayIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                case StandardBSMessageCodes.CALIBRATIONRCL: OnCalibrationRcl((ErrorCodes)BSmessage.ErrorCode); break;
                case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALVOLTS: OnSetExternalBiasIn((ErrorCodes)BSmessage.ErrorCode); break;
                case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALMAXVALUE: OnSetExternalBiasMaxIn((ErrorCodes)BSmessage.ErrorCode); break;
                case StandardBSMessageCodes.CALIBRATIONINTERNAL: OnCalibrateIn((ErrorCodes)BSmessage.ErrorCode); break;
                case StandardBSMessageCodes.CALIBRATIONSAVE: OnCalibrateIn((ErrorCodes)BSmessage.ErrorCode); break;
                case StandardBSMessageCodes.FETCHEXTERNAL:
                    {
                        float v = 0;
                        // The reading is decoded only on success with exactly four bytes;
                        // otherwise 0 is passed along with the error code.
                        if ((BSmessage.ErrorCode == 0) && (BSmessage.Data != null) && (BSmessage.Data.Length == 4))
                        {
                            v = BitConverter.ToSingle(BSmessage.Data, 0);
                        }
                        OnExternalBiasIn((ErrorCodes)BSmessage.ErrorCode, v);
                    }
                    break;
            }
        }

        /// <summary>
        /// Works with IBoard method.  Not to be used outside of IBoard.
        /// </summary>
        protected override void ProcessBoardSetup(VALBEZALoopInMessage setup)
        {
            // This board has no setup frame to decode.
            return;
        }

        #region BOARD PUBLIC SERVICE ROUTINES
        /// <summary>
        /// Allows you to configure which relay will be actuating.
        /// </summary>
        /// <param name="actuate">True to actuate Relay A</param>
        /// <param name="background">The communications type and message concurrency.
        /// Background=Allowed for adding to a queue for execution.
        /// Blocking=Execution in the current stack (immediate).</param>
        /// <param name="priority">If the message is _forceable_ by another message.
        /// Normal=Not forcable in a queue.
        /// Override=Forceable in a queue.</param>
        public void ActuateRelay
        (
            bool actuate,
            PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage,
            PSIMessagePriority priority = PSIMessagePriority.MEDIUM
        )
        {
            int command = (int)StandardBSMessageCodes.ACTUATERELAY;
            byte[] message = new byte[2];
            // Convert.ToByte maps true to 1 and false to 0 in the first payload byte.
            message[0] = Convert.ToByte(actuate);
            SendExplicitMessageBS
            (
                (byte)command,
                message,
                background,
                StandardBSMessageCodes.ACTUATERELAY.ToString(),
                priority
            );
        }

        /// <summary>
        /// Allows you to configure the device to combine relay when its triggered
        /// from something other than trigger-in.
        /// </summary>
        /// <param name="combine">True for combine mode.  False for normal mode.</param>
        /// <param name="background">The communications type and message concurrency.
        /// Background=Allowed for adding to a queue for execution.
        /// Blocking=Execution in the current stack (immediate).</param>
        /// <param name="priority">If the message is _forceable_ by another message.
        /// Normal=Not forcable in a queue.
        /// Override=Forceable in a queue.</param>
        public void CombineRelay
        (
            bool combine,
            PSIMessageConcurrency background,
            PSIMessagePriority priority
        )
        {
            int command = (int)StandardBSMessageCodes.COMBINERELAY;
            byte[] message = new byte[2];
            message[0] = Convert.ToByte(combine);
            SendExplicitMessageBS
            (
                (byte)command,
                message,
                background,
                StandardBSMessageCodes.COMBINERELAY.ToString(),
                priority
            );
        }
        #endregion
    }
}
