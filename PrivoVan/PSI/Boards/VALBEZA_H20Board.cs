/*
 * Decodes H20 board responses into typed structures and events, and packs outgoing board-specific
 * commands. The protected overrides receive VALBEZALoopInMessage objects. Each override checks the
 * error flag and the exact payload length, then reads fields in wire order with BitConverter. It
 * stores the result in a private field and raises the matching event. Public command methods build
 * a small payload, which usually starts with a probe byte. They wrap it with
 * Loop.GetLoopOutMessage and hand it to ExplicitBSMessageOut. When the response to a configure,
 * calibrate or settings command comes back, the class calls GetConfiguration and/or
 * GetCalibration.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// Wrapper for the H20 Board. - Derived from the base VALBEZABoard class.
    /// </summary>
    [ComVisible(false)]
    public class VALBEZA_H20Board : VALBEZABoard
    {
        #region externals

        public const int FIELD_COUNT = 2;
        public const int ANOUT_COUNT = 2;
        public const int ANIN_COUNT = 6;
        /// <summary>
        /// Sets how many probe blocks the configuration and calibration parsers read. It also sets
        /// the length of each per-probe float array inside the calibration, so changing it changes
        /// the wire layout those parsers expect.
        /// </summary>
        public const int PROBE_COUNT = 2;
        public const int PROBE_RANGE_COUNT = 2;

        #endregion

        #region PSIDeviceDelegates

        /// <summary>
        /// Raised for every IO response that passes the length check, right after the status byte
        /// is decoded, even when the rest of the payload carries no per-exchange data.
        /// </summary>
        public event DeviceStatusInDelegate DeviceStatusIn;

        /// <summary>
        /// Raised only when the header's a500Time differs from DATA_NOT_AVAILABLE, after all ten
        /// float readings have been decoded.
        /// </summary>
        public event DeviceIOInDelegate DeviceIOIn;

        /// <summary>
        /// Raised by ProcessBoardValue with the newly cached value.
        /// </summary>
        public event GetValueDelegate DeviceValueIn;

        /// <summary>
        /// Raised by ProcessBoardConfiguration once both probe blocks have been parsed into the
        /// cached configuration.
        /// </summary>
        public event GetConfigurationDelegate DeviceConfigurationIn;

        /// <summary>
        /// Raised by ProcessBoardCalibration after the full 192-byte calibration has been decoded.
        /// </summary>
        public event GetCalibrationDelegate DeviceCalibrationIn;

        /// <summary>
        /// Raised by ProcessBoardOutput with the cached output settings.
        /// </summary>
        public event GetOutputDelegate DeviceOutputIn;

        /// <summary>
        /// Raised on a FetchTemperature response with the response error code and the decoded
        /// 4-byte float.
        /// </summary>
        public event DataIn GetTemperatureIn;

        #endregion

        #region enums

        /// <summary>
        /// Each value is the command byte sent in explicit board-specific messages, and the enum
        /// name is passed as the message's text. Incoming response commands are cast back to this
        /// enum in ProcessExplicitBSResponse, so the numbers must stay in step with the board.
        /// </summary>
        public enum StandardBSMessageCodes
        {
            CalibrateH20 = 1,
            CalibrateProbe = 2,
            CalibrateTemperature = 3,
            ConfigureIdentification = 4,
            ConfigurePeriod = 5,
            ConfigureRange = 6,
            ConfigureMode = 7,
            ConfigurePID = 8,
            SetDefaults = 9,
            FetchTemperature = 10,
            SaveSettings = 11, // save all serial number and channel calibration
            RecallSettings = 12,
            UseTemperatureCorrection = 13,
            SetDac = 14,
            SetTargetField = 15
        }

        #endregion

        #region structures

        /// <summary>
        /// One entry per probe in DeviceCalibration. On the wire each entry is a 96-byte block: 40
        /// bytes of H20 parameters, 8 padding, 20 bytes of probe parameters, 8 padding, 12 bytes of
        /// temperature coefficients and 8 padding.
        /// </summary>
        public struct DeviceCalibrationProbe
        {
            public DeviceH20Parameters h20;
            public DeviceProbeParameters probe;
            public DeviceTemperatureParameters temperature;
        }

        #endregion

        #region delegates

        [ComVisible(false)]
        public delegate void DeviceStatusInDelegate(uint triggerCount, DeviceDigital digital);

        [ComVisible(false)]
        public delegate void DeviceIOInDelegate(DeviceDataOut io);

        [ComVisible(false)]
        public delegate void GetValueDelegate(DeviceValue value);

        [ComVisible(false)]
        public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);

        [ComVisible(false)]
        public delegate void GetCalibrationDelegate(DeviceCalibration calibration);

        [ComVisible(false)]
        public delegate void GetOutputDelegate(DeviceOutput output);

        #endregion

        #region structures

        /// <summary>
        /// Decoded from one status byte of an IO response: bit 0 measuring, bit 1 triggering, bit 2
        /// newdata, bit 3 settingsSaved, bit 7 fastmode.
        /// </summary>
        public struct DeviceDigital
        {
            public bool measuring;
            public bool triggering;
            public bool newdata;
            public bool settingsSaved;
            public bool fastmode;
        }

        /// <summary>
        /// Occupies 44 bytes on the wire: a 4-byte serial number, three single bytes plus one
        /// padding byte, then nine 4-byte PID floats.
        /// </summary>
        public struct DeviceConfigurationProbe
        {
            public uint probeSerialNumber;
            public byte probeType;
            public byte range;
            public byte mode;
            public byte padding; // for alignment
            public DevicePIDParameters pid;
        }

        /// <summary>
        /// probe is reallocated with PROBE_COUNT entries on each successful configuration parse.
        /// </summary>
        public struct DeviceConfiguration
        {
            public float period;
            public DeviceConfigurationProbe[] probe; // dimension 2

            /// <summary>
            /// The incoming payload must be exactly this length or ProcessBoardConfiguration
            /// ignores it. The parser reads 4 + 2 × 44 = 92 bytes from the front of it.
            /// </summary>
            public static int size = 96; // bytes
        }

        /// <summary>
        /// Both arrays are allocated with PROBE_COUNT entries during parsing, so each holds two
        /// gains or offsets.
        /// </summary>
        public struct DeviceH20Parameters
        {
            public float[] probeAdcGain;
            public float[] probeAdcOffset;
            public float temperatureAdcGain;
            public float temperatureAdcOffset;
            public float inputAdcGain;
            public float inputAdcOffset;
            public float outputDacGain;
            public float outputDacOffset;
        }

        public struct DeviceProbeParameters
        {
            public float calibrationTemp;
            public float[] voltsToGaussGain;
            public float[] voltsToGaussOffset;
        }

        public struct DeviceTemperatureParameters
        {
            public float tempCoA0;
            public float tempCoA1;
            public float tempCoA2;
        }

        public struct DeviceCalibration
        {
            public DeviceCalibrationProbe[] probe;

            /// <summary>
            /// Required exact payload length, which equals PROBE_COUNT × 96 bytes per probe block
            /// (2 × 96 = 192).
            /// </summary>
            public static int size = 192; // bytes
        }

        /// <summary>
        /// Only the first byte of a 92-byte value payload is decoded, into jumper.
        /// </summary>
        public struct DeviceValue
        {
            public byte jumper;

            public static int size = 92; // bytes
        }

        /// <summary>
        /// The field order here differs from the wire order: the payload holds triggerPoints as a
        /// uint at offset 0 and applyTemperatureCorrection as a byte at offset 4.
        /// </summary>
        public struct DeviceOutput
        {
            public byte applyTemperatureCorrection;
            public uint triggerPoints;

            public static int size = 96; // bytes
        }

        public struct DevicePIDParameters
        {
            public float proportional;
            public float integral;
            public float derivative;
            public float dacMin;
            public float dacMax;
            public float slewLimit;
            public float voltsToGauss;
            public float gaussToVolts;
            public float feedForward;
        }

        /// <summary>
        /// Fields appear in wire order after a 12-byte header. The trigger count is at 12–15, the
        /// status byte at 16, reserved, digIn and overrange at 17–19, and ten floats at 20–59.
        /// </summary>
        public struct DeviceDataOut
        {
            public MessageHeader header;
            public uint triggerCount;

            public DeviceDigital digital;
            public byte reserved; // for alignment
            public byte digIn;
            public byte overrange;

            public float dacA;
            public float dacB;
            public float fieldCommandA;
            public float fieldCommandB;
            public float temperatureA;
            public float fieldA;
            public float temperatureB;
            public float fieldB;
            public float externalA;
            public float externalB;

            /// <summary>
            /// 12 header + 4 trigger count + 1 status + 3 bytes + 10 × 4 floats = 60, the exact
            /// length ProcessIOResponse requires.
            /// </summary>
            public static int size = 60; // bytes
        }

        #endregion

        #region privates

        /// <summary>
        /// Latest decoded board state. Each parse replaces the arrays inside these structs with new
        /// ones, so arrays already handed out through events or properties keep their old values.
        /// </summary>
        private DeviceCalibration _calibration;
        private DeviceConfiguration _configuration;
        private DeviceOutput _output;
        private DeviceValue _value;

        #endregion

        #region publics

        /// <summary>
        /// Returns a copy of the struct, but its array field still references the same probe array
        /// held in the cache.
        /// </summary>
        [Browsable(false)]
        public DeviceCalibration calibration
        {
            get
            {
                return _calibration;
            }
        }

        [Browsable(false)]
        public DeviceConfiguration configuration
        {
            get
            {
                return _configuration;
            }
        }

        [Browsable(false)]
        public DeviceOutput output
        {
            get
            {
                return _output;
            }
        }

        [Browsable(false)]
        public DeviceValue value
        {
            get
            {
                return _value;
            }
        }

        #endregion

        /// <summary>
        /// The base class uses DeviceType to tell boards apart; this board sets the H20 type.
        /// </summary>
        public VALBEZA_H20Board()
        {
            DeviceType = PSIDeviceTypes.DEVICE_TYPE_H20;
        }

        #region parse message responses

        /// <summary>
        /// Unlike the other parsers, this one accepts a null message, which it silently drops along
        /// with error responses and any payload that is not exactly 60 bytes. The status part is
        /// always reported; the measurement part is reported only when the header says per-exchange
        /// data is present.
        /// </summary>
        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
            // could be error message
            if ((IOmessage != null) && !IOmessage.Error && (IOmessage.Data.Length == DeviceDataOut.size))
            {
                DeviceDataOut io = new DeviceDataOut();

                // header
                io.header = GetMessageHeader(IOmessage.Data);

                // The header occupies bytes 0–11, so the body starts here.
                int offset = 12;
                io.triggerCount = BitConverter.ToUInt32(IOmessage.Data, offset);
                offset += sizeof(uint);

                // Higher Speed Digital status bits
                io.digital.measuring = ((IOmessage.Data[offset] & 1) == 1);
                io.digital.triggering = ((IOmessage.Data[offset] & 2) == 2);
                io.digital.newdata = ((IOmessage.Data[offset] & 4) == 4);
                io.digital.settingsSaved = ((IOmessage.Data[offset] & 8) == 8);
                // Bits 4 to 6 of the status byte are not decoded. Example: a status byte of 0x85
                // sets measuring (1), newdata (4) and fastmode (128) and leaves the others false.
                io.digital.fastmode = ((IOmessage.Data[offset] & 128) == 128);
                offset++; // byte size

                // Fired before the per-exchange check so subscribers see trigger count and status
                // even for triggered-only responses.
                if (DeviceStatusIn != null)
                    DeviceStatusIn(io.triggerCount, io.digital);

                // did we happen to get per-exchange data or only triggered data?
                if (io.header.a500Time != DATA_NOT_AVAILABLE)
                {
                    // Offset is 17 here. These three bytes take it to 20, and the ten floats then
                    // run to 60, matching DeviceDataOut.size.
                    io.reserved = IOmessage.Data[offset++];
                    io.digIn = IOmessage.Data[offset++];
                    io.overrange = IOmessage.Data[offset++];

                    io.dacA = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);
                    io.dacB = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);

                    io.fieldCommandA = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);
                    io.fieldCommandB = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);

                    io.temperatureA = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);
                    io.fieldA = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);
                    io.temperatureB = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);
                    io.fieldB = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);

                    io.externalA = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);
                    io.externalB = BitConverter.ToSingle(IOmessage.Data, offset);
                    offset += sizeof(float);

                    // io is a local copy, so this data is passed only through the event and is not
                    // cached.
                    if (DeviceIOIn != null)
                        DeviceIOIn(io);
                }
            }
        }
        /// <summary>
        /// Follow-up calls run whether or not the response is flagged as an error.
        /// UseTemperatureCorrection, SetDac and SetTargetField responses, and command bytes outside
        /// the enum, fall through with no action.
        /// </summary>
        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
            switch ((StandardBSMessageCodes)BSmessage.Command)
            {
                // After any configure command, GetConfiguration is called in the background at
                // MEDIUM priority.
                case StandardBSMessageCodes.ConfigureIdentification:
                case StandardBSMessageCodes.ConfigurePeriod:
                case StandardBSMessageCodes.ConfigureRange:
                case StandardBSMessageCodes.ConfigureMode:
                case StandardBSMessageCodes.ConfigurePID:
                    GetConfiguration(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                    break;
                // After any calibrate command, GetCalibration is called with a first argument of 0
                // in the background at MEDIUM priority.
                case StandardBSMessageCodes.CalibrateH20:
                case StandardBSMessageCodes.CalibrateProbe:
                case StandardBSMessageCodes.CalibrateTemperature:
                    GetCalibration(0, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                    break;
                // These commands can affect both configuration and calibration, so both getters
                // are called, configuration first.
                case StandardBSMessageCodes.SetDefaults:
                case StandardBSMessageCodes.SaveSettings:
                case StandardBSMessageCodes.RecallSettings:
                    {
                        GetConfiguration(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                        GetCalibration(0, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                    }
                    break;
                case StandardBSMessageCodes.FetchTemperature:
                    {
                        // The temperature is delivered only for a non-error response whose payload
                        // is exactly 4 bytes, read as one float from offset 0.
                        if ((!BSmessage.Error) && (GetTemperatureIn != null) && (BSmessage.Data != null) && (BSmessage.Data.Length == 4))
                            GetTemperatureIn((ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
                    }
                    break;
            }
        }

        /// <summary>
        /// The payload must be exactly 92 bytes; only byte 0 is read, into jumper, before the
        /// cached value is raised through DeviceValueIn.
        /// </summary>
        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
            if (!value.Error && (value.Data.Length == DeviceValue.size))
            {
                int offset = 0;
                _value.jumper = value.Data[offset++];
                if (DeviceValueIn != null)
                    DeviceValueIn(_value);
            }
        }

        /// <summary>
        /// Requires exactly 96 bytes. Bytes 0–3 become triggerPoints and byte 4 becomes
        /// applyTemperatureCorrection; the rest is not read.
        /// </summary>
        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            if (!output.Error && (output.Data.Length == DeviceOutput.size))
            {
                int offset = 0;
                _output.triggerPoints = BitConverter.ToUInt32(output.Data, offset);
                offset += sizeof(uint);
                _output.applyTemperatureCorrection = output.Data[offset++];
                
                if (DeviceOutputIn != null)
                    DeviceOutputIn(_output);
            }
        }

        /// <summary>
        /// Requires exactly 96 bytes. The period float is at 0–3, probe 0 starts at offset 4 and
        /// probe 1 at offset 48, each 44 bytes long.
        /// </summary>
        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {
            if (!configuration.Error && (configuration.Data.Length == DeviceConfiguration.size))
            {
                int offset = 0; // all bytes

                _configuration.period = BitConverter.ToSingle(configuration.Data, offset);
                offset += sizeof(float);

                    // A new array per parse means a probe array given to an earlier
                    // DeviceConfigurationIn subscriber is never overwritten.
                    _configuration.probe = new DeviceConfigurationProbe[PROBE_COUNT];
                    for (int probe = 0; probe < PROBE_COUNT; probe++)
                    {
                        _configuration.probe[probe].probeSerialNumber = BitConverter.ToUInt32(configuration.Data, offset);
                        offset += sizeof(uint);

                        _configuration.probe[probe].probeType = configuration.Data[offset++];
                        _configuration.probe[probe].range = configuration.Data[offset++];
                        _configuration.probe[probe].mode = configuration.Data[offset++];
                        // Skips the alignment byte so the PID floats start on a 4-byte boundary.
                        // Example: for probe 0, mode is at 10, the pad at 11, and proportional at
                        // 12.
                        offset++; // padding

                        _configuration.probe[probe].pid.proportional = BitConverter.ToSingle(configuration.Data, offset);
                        offset += sizeof(float);
                        _configuration.probe[probe].pid.integral = BitConverter.ToSingle(configuration.Data, offset);
                        offset += sizeof(float);
                        _configuration.probe[probe].pid.derivative = BitConverter.ToSingle(configuration.Data, offset);
                        offset += sizeof(float);
                        _configuration.probe[probe].pid.dacMin = BitConverter.ToSingle(configuration.Data, offset);
                        offset += sizeof(float);
                        _configuration.probe[probe].pid.dacMax = BitConverter.ToSingle(configuration.Data, offset);
                        offset += sizeof(float);
                        _configuration.probe[probe].pid.slewLimit = BitConverter.ToSingle(configuration.Data, offset);
                        offset += sizeof(float);
                        _configuration.probe[probe].pid.voltsToGauss = BitConverter.ToSingle(configuration.Data, offset);
                        offset += sizeof(float);
                        _configuration.probe[probe].pid.gaussToVolts = BitConverter.ToSingle(configuration.Data, offset);
                        offset += sizeof(float);
                        _configuration.probe[probe].pid.feedForward = BitConverter.ToSingle(configuration.Data, offset);
                        offset += sizeof(float);
                    }

                // Raised only after both probe blocks are fully parsed.
                if (DeviceConfigurationIn != null)
                    DeviceConfigurationIn(_configuration);
            }
        }

        /// <summary>
        /// Requires exactly 192 bytes. The two probe blocks are decoded back to back, each
        /// advancing offset by 96, so probe 1 starts at byte 96.
        /// </summary>
        protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
            if (!calibration.Error && (calibration.Data.Length == DeviceCalibration.size)) // only when this is true can we process the message
            {
                int offset = 0; // all bytes
                    _calibration.probe = new DeviceCalibrationProbe[PROBE_COUNT];
                    for (int probe = 0; probe < PROBE_COUNT; probe++)
                    {
                        // The inner arrays are sized by PROBE_COUNT as well, so each probe block
                        // holds two ADC gains, two ADC offsets, two volts-to-gauss gains and two
                        // offsets.
                        _calibration.probe[probe].h20.probeAdcGain = new float[PROBE_COUNT];
                        for (int a = 0; a < PROBE_COUNT; a++)
                        {
                            _calibration.probe[probe].h20.probeAdcGain[a] = BitConverter.ToSingle(calibration.Data, offset);
                            offset += sizeof(float);
                        }
                        _calibration.probe[probe].h20.probeAdcOffset = new float[PROBE_COUNT];
                        for (int a = 0; a < PROBE_COUNT; a++)
                        {
                            _calibration.probe[probe].h20.probeAdcOffset[a] = BitConverter.ToSingle(calibration.Data, offset);
                            offset += sizeof(float);
                        }
                        _calibration.probe[probe].h20.temperatureAdcGain = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);
                        _calibration.probe[probe].h20.temperatureAdcOffset = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);
                        _calibration.probe[probe].h20.inputAdcGain = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);
                        _calibration.probe[probe].h20.inputAdcOffset = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);
                        _calibration.probe[probe].h20.outputDacGain = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);
                        _calibration.probe[probe].h20.outputDacOffset = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);

                        // After the 40 bytes of H20 parameters, 8 padding bytes are skipped, so
                        // calibrationTemp is read at block offset 48.
                        offset += 2 * sizeof(float); // padding

                        _calibration.probe[probe].probe.calibrationTemp = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);
                        _calibration.probe[probe].probe.voltsToGaussGain = new float[PROBE_COUNT];
                        for (int a = 0; a < PROBE_COUNT; a++)
                        {
                            _calibration.probe[probe].probe.voltsToGaussGain[a] = BitConverter.ToSingle(calibration.Data, offset);
                            offset += sizeof(float);
                        }
                        _calibration.probe[probe].probe.voltsToGaussOffset = new float[PROBE_COUNT];
                        for (int a = 0; a < PROBE_COUNT; a++)
                        {
                            _calibration.probe[probe].probe.voltsToGaussOffset[a] = BitConverter.ToSingle(calibration.Data, offset);
                            offset += sizeof(float);
                        }

                        // Probe parameters end at block offset 68; 8 padding bytes put tempCoA0 at
                        // block offset 76.
                        offset += 2 * sizeof(float); // padding

                        _calibration.probe[probe].temperature.tempCoA0 = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);
                        _calibration.probe[probe].temperature.tempCoA1 = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);
                        _calibration.probe[probe].temperature.tempCoA2 = BitConverter.ToSingle(calibration.Data, offset);
                        offset += sizeof(float);

                        // Brings the block to 96 bytes (76 + 12 + 8), so the next probe starts on
                        // the next 96-byte boundary.
                        offset += 2 * sizeof(float); // padding
                    }
                // Raised only once both probe blocks have been decoded.
                if (DeviceCalibrationIn != null)
                    DeviceCalibrationIn(_calibration);
            }
        }
        #endregion

        #region board specific messages

        /// <summary>
        /// The payload is the probe byte followed by every float in calibration. The array length
        /// is not checked here, so the board receives whatever count is passed. The response
        /// triggers GetCalibration.
        /// </summary>
        public void CalibrateH20(byte probe, float[] calibration, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.CalibrateH20, FloatToByteArray(probe, calibration), ((StandardBSMessageCodes.CalibrateH20)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Same payload shape as CalibrateH20, under the CalibrateProbe command code.
        /// </summary>
        public void CalibrateProbe(byte probe, float[] calibration, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.CalibrateProbe, FloatToByteArray(probe, calibration), ((StandardBSMessageCodes.CalibrateProbe)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Same payload shape as CalibrateH20, under the CalibrateTemperature command code.
        /// </summary>
        public void CalibrateTemperature(byte probe, float[] calibration, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.CalibrateTemperature, FloatToByteArray(probe, calibration), ((StandardBSMessageCodes.CalibrateTemperature)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Builds a 6-byte payload: probe at 0, serial number at 1–4 in BitConverter's host byte
        /// order, type at 5. The response triggers GetConfiguration.
        /// </summary>
        public void ConfigureIdentification(byte probe, uint serialNumber, byte type, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[6];
            // data[0] is probe byte
            data[0] = probe;
            Array.Copy(BitConverter.GetBytes(serialNumber), 0, data, 1, 4);
            data[5] = type;
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.ConfigureIdentification, data, ((StandardBSMessageCodes.ConfigureIdentification)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// The payload is just the 4 float bytes of period, with no probe byte, since the period
        /// applies to the whole board.
        /// </summary>
        public void ConfigurePeriod(float period, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[4];
            Array.Copy(BitConverter.GetBytes(period), 0, data, 0, 4);
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.ConfigurePeriod, data, ((StandardBSMessageCodes.ConfigurePeriod)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Sends a 2-byte payload of probe then mode; the response triggers GetConfiguration.
        /// </summary>
        public void ConfigureMode(byte probe, byte mode, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2];
            data[0] = probe;
            data[1] = mode;
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.ConfigureMode, data, ((StandardBSMessageCodes.ConfigureMode)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Sends the probe byte followed by the pid floats. The parser reads nine PID values per
        /// probe, but the length of pid is not checked here.
        /// </summary>
        public void ConfigurePID(byte probe, float[] pid, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.ConfigurePID, FloatToByteArray(probe, pid), ((StandardBSMessageCodes.ConfigurePID)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Sends a 2-byte payload of probe then range; the response triggers GetConfiguration.
        /// </summary>
        public void ConfigureRange(byte probe, byte range, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2];
            data[0] = probe;
            data[1] = range;
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.ConfigureRange, data, ((StandardBSMessageCodes.ConfigureRange)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Sends two zero bytes as filler; the response triggers both GetConfiguration and
        /// GetCalibration.
        /// </summary>
        public void SaveSettings(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2]; // just to avoid issues with the message construction
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.SaveSettings, data, ((StandardBSMessageCodes.SaveSettings)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Same two-byte filler payload as SaveSettings; the response also triggers both getters.
        /// </summary>
        public void RecallSettings(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2]; // just to avoid issues with the message construction
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.RecallSettings, data, ((StandardBSMessageCodes.RecallSettings)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Sends probe at byte 0 and a zero filler byte at byte 1; the response triggers both
        /// getters.
        /// </summary>
        public void SetDefaults(byte probe, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2];
            data[0] = probe;
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.SetDefaults, data, ((StandardBSMessageCodes.SetDefaults)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// The reply arrives through ProcessExplicitBSResponse and is delivered through
        /// GetTemperatureIn, not returned from this call.
        /// </summary>
        public void GetTemperature(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2]; // just to avoid issues with the message construction
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.FetchTemperature, data, ((StandardBSMessageCodes.FetchTemperature)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage); // specify per message
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Sends a 5-byte payload: probe at 0, then the dac float at 1–4. No follow-up request is
        /// made on its response.
        /// </summary>
        public void SetDac(byte probe, float dac, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[5];
            data[0] = probe;
            Array.Copy(BitConverter.GetBytes(dac), 0, data, 1, 4);
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.SetDac, data, ((StandardBSMessageCodes.SetDac)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Same 5-byte layout as SetDac, carrying the target field value; its response triggers no
        /// follow-up.
        /// </summary>
        public void SetTargetField(byte probe, float field, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[5];
            data[0] = probe;
            Array.Copy(BitConverter.GetBytes(field), 0, data, 1, 4);
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.SetTargetField, data, ((StandardBSMessageCodes.SetTargetField)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Sends use at byte 0 and a zero filler at byte 1. The board reports the setting back as
        /// applyTemperatureCorrection in DeviceOutput.
        /// </summary>
        public void SetTemperatureCorrection(byte use, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] data = new byte[2];
            data[0] = use;
            VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.UseTemperatureCorrection, data, ((StandardBSMessageCodes.UseTemperatureCorrection)).ToString());
            message.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitBSMessageOut(message);
        }

        /// <summary>
        /// Output length is 1 + 4 × data.Length. Example: probe 1 with three floats gives 13 bytes,
        /// with the floats at offsets 1, 5 and 9. An empty array yields just the probe byte, and a
        /// null array throws when its Length is read.
        /// </summary>
        public byte[] FloatToByteArray(byte probe, float[] data)
        {
            byte[] returnData = new byte[1 + data.Length * sizeof(float)];
            returnData[0] = probe;
            for (int x = 0, offset = 1; x < data.Length; x++, offset += sizeof(float))
                Array.Copy(BitConverter.GetBytes(data[x]), 0, returnData, offset, sizeof(float));
            return returnData;
        }

        /// <summary>
        /// These overrides of the base error and success hooks take no board-specific action.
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

        #region xml loading

        /// <summary>
        /// Accepts the loop node but reads nothing from it, so this board gets no settings from
        /// XML.
        /// </summary>
        public override void LoadXML(XmlNode loopNode)
        {
            // No H20 device specific information in the XML at this time
        }
        #endregion
    }
}
