/*
 * Drives an M10 board on a VALBEZA loop. The command methods turn their arguments into small byte
 * payloads and hand them to the loop, and the overridden Process methods decode the board's
 * replies back into the nested structs. Before any bytes are read, each fixed-length reply is
 * checked against its struct's size field, and a reply that does not match is dropped silently.
 * Value, output, configuration and calibration replies are cached in private fields, exposed
 * through read-only properties and pushed to subscribers through events, while acknowledgements of
 * explicit commands are routed by command code to events that carry only an error code. The same
 * StandardBSMessageCodes value names a command on the way out and selects its handler on the way
 * back, so the payload layouts in the command methods and the Process methods must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PrivoVan.PSI.Loops;
using System.ComponentModel;
using System.Runtime.InteropServices;
using PrivoVan.PSI;

namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// Board subclass for the M10 model, whose protected Process overrides are the entry points for
    /// incoming replies. ComVisible(false) keeps the class out of COM type libraries.
    /// </summary>
    [ComVisible(false)]
    public class VALBEZA_M10Board : VALBEZABoard
    {
        #region VALBEZA_M10Board constants and enumerations


        //class constants
        public const int CalibrationSize = 80;
        /// <summary>
        /// These counts size every array and bound every loop in the encoders and decoders, so
        /// changing one changes the wire layouts and the fixed size checks no longer match.
        /// </summary>
        public const int ADC_COUNT = 2;
        public const int DAC_COUNT = 2;
        public const int DIGIN_COUNT = 4;
        public const int DIGOUT_COUNT = 4;
        /// <summary>
        /// ANALOGIN_COUNT and ANALOGOUT_COUNT are aliases, so they always equal the ADC and DAC
        /// counts.
        /// </summary>
        public const int ANALOGIN_COUNT = ADC_COUNT;
        public const int ANALOGOUT_COUNT = DAC_COUNT;
        /// <summary>
        /// Number of input ranges in a value reply; it sizes both inputRange and inputBipolar.
        /// </summary>
        public const int RANGE_COUNT = 4;

        /// <summary>
        /// Neither padding constant is read in this class. 28 is exactly the gap between the
        /// decoded and full lengths of both the configuration reply (24 of 52 bytes decoded) and
        /// the output reply (17 of 45).
        /// </summary>
        public const int M10_CONFIGURAION_PADDING = 28;
        public const int M10_OUTPUT_PADDING = 28;

        /// <summary>
        /// Each value is the command byte of an explicit board-specific message. The command
        /// methods cast it to byte to send it, and ProcessExplicitBSResponse casts the reply's
        /// command back to this enum to dispatch.
        /// </summary>
        public enum StandardBSMessageCodes
        {
            Calibrate = 0x01,
            CalibrateClear = 0x02,
            ConfigureDigitalPolarity = 0x03,
            ConfigurePeriod = 0x04,
            ConfigurePulseTrain = 0x05,
            ConfigureRange = 0x06,
            FetchTemperature = 0x07,
            OutputDigital = 0x08,
            OutputPulseTrain = 0x09,
            OutputVoltage = 0x0A,
            ConfigureRamp = 0x0B,
            OutputPulse = 0x0C
    };
        #endregion

        #region VALBEZA_M10Board data structures

        /// <summary>
        /// Decoded form of a 28-byte I/O reply. The four arrays stay null when the header reports
        /// no data available, so readers must check them before indexing.
        /// </summary>
        public struct DeviceDataOut
        {
            public VALBEZABoard.MessageHeader header;
            public uint triggerCount;
            public DeviceDigital digital;
            public bool[] digIn;
            public bool[] pulsing;
            public bool[] overrange;
            public float[] volts;

            public static int size = 28;
        }

        /// <summary>
        /// Decoded configuration readback: range and ramp have one entry per DAC channel and
        /// digitalPolarity has one per digital input.
        /// </summary>
        public struct DeviceConfiguration
        {
            public byte[] range;
            public bool[] digitalPolarity;
            public byte pulseTrainPolarity;
            public ushort pulseTrainPeriod;
            public ushort pulseTrainHighTime;
            public ushort[] pulseTrainPoints;
            public float[] ramp;

            /// <summary>
            /// The decoder accepts either length and takes the ramp branch only when the reply
            /// length equals size.
            /// </summary>
            public static int sizeOld = 16;
            public static int size = 52;
        }

        /// <summary>
        /// Board identity and input/output range table from a value reply; each reply replaces the
        /// arrays rather than reusing them.
        /// </summary>
        public struct DeviceValue
        {
            public byte jumper;
            public char model;
            public float[] inputRange;
            public bool[] inputBipolar;
            public float outputRange;
            public bool outputBipolar;

            public static int size = 24;
        }

        /// <summary>
        /// Output state read back from the board: four digital outputs, two DAC values, the period
        /// float and a trigger point count.
        /// </summary>
        public struct DeviceOutput
        {
            public bool[] digOut;
            public float[] dac;
            public float period;
            public uint triggerPoints;

            public static int sizeOld = 17;
            public static int size = 45;

        }

        /// <summary>
        /// Input tables are indexed [row, ADC channel] with four rows. The constructor allocates
        /// all four arrays once, and every later calibration reply fills those same arrays.
        /// </summary>
        public struct DeviceCalibration
        {
            public float[] gainOutput;
            public float[] zeroOutput;
            public float[,] gainInput;
            public float[,] zeroInput;
        }

        /// <summary>
        /// Three flags decoded from bits 0, 1 and 7 of the status byte in an I/O reply.
        /// </summary>
        public struct DeviceDigital
        {
           public bool measuring; //Board is measuring
           public bool triggering; //Input trigger is triggering
           public bool fastmode;  //Board is in fast filtering mode
        }

        #endregion

        #region VALBEZA_M10Board delegates and event definitions

        /// <summary>
        /// Delegate types for the events below. Each carries an already decoded struct, or for
        /// status the trigger count and flags, so handlers never parse bytes.
        /// </summary>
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

        /// <summary>
        /// Every event is raised synchronously from a Process method after a null check, so an
        /// exception thrown by a handler propagates back into the reply processing.
        /// </summary>
        public event DeviceStatusInDelegate DeviceStatusIn = null;
        public event DeviceIOInDelegate DeviceIOIn = null;
        public event GetValueDelegate DeviceValueIn = null;
        public event GetConfigurationDelegate DeviceConfigurationIn = null;
        public event GetCalibrationDelegate DeviceCalibrationIn = null;
        public event GetOutputDelegate DeviceOutputIn = null;

        /// <summary>
        /// SetRangeIn, SetPeriodIn, SetAnalogIn and SetDigitalIn answer SetRange, SetPeriod,
        /// SetAnalog and SetDigital respectively, matched through the reply's command code.
        /// </summary>
        public event CommandReceived SetAnalogIn = null;
        public event CommandReceived SetDigitalIn = null;
        public event CommandReceived SetRangeIn = null;
        public event CommandReceived SetPeriodIn = null;
        public event CommandReceived CalibrateIn = null;

        /// <summary>
        /// Answers GetTemperature; unlike the acknowledgement events, it also carries a decoded
        /// value.
        /// </summary>
        public event DataIn GetTemperatureIn;
        #endregion

        /// <summary>
        /// The calibration arrays are allocated here because ProcessBoardCalibration writes into
        /// them in place and does not create them.
        /// </summary>
        public VALBEZA_M10Board()
        {
            // Marks the instance as an M10; nothing else in this class changes DeviceType.
            this.DeviceType = VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10;
            _calibration.gainOutput = new float[DAC_COUNT];
            _calibration.zeroOutput = new float[DAC_COUNT];
            // The first dimension is 4 (the digital count) and the second the 2 ADC channels,
            // giving the 8 input entries per table that the 80-byte layout expects.
            _calibration.gainInput = new float[DIGOUT_COUNT, ADC_COUNT];
            _calibration.zeroInput = new float[DIGOUT_COUNT, ADC_COUNT];

            // New float arrays already hold zero, so these loops only make the starting values
            // explicit. All-zero tables are what the calibration property returns until a
            // calibration reply is decoded.
            for (int i = 0; i < DAC_COUNT; i++)
            {
                _calibration.gainOutput[i] = 0.0F;
                _calibration.zeroOutput[i] = 0.0F;
            }
            for (int i = 0; i < DIGOUT_COUNT; i++)
            {
                for (int j = 0; j < ADC_COUNT; j++)
                {
                    _calibration.gainInput[i, j] = 0.0F;
                    _calibration.zeroInput[i, j] = 0.0F;
                }
            }
        }

        #region Board specific message processing

        /// <summary>
        /// Decodes a periodic I/O reply into a DeviceDataOut. It raises DeviceStatusIn first and
        /// then, if the header carries data, DeviceIOIn.
        /// </summary>
        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
            // Only a reply of exactly DeviceDataOut.size (28) bytes is decoded; any other length
            // or an errored message is dropped without raising an event.
            if (IOmessage.Error || IOmessage.Data.Length != DeviceDataOut.size)
                return;

            // A fresh struct and fresh arrays are made for every reply, so the data handed to
            // DeviceIOIn is never overwritten by a later reply.
            DeviceDataOut io = new DeviceDataOut();

            // Of the header, only a500Time is used below, to decide whether the I/O section holds
            // data.
            io.header = GetMessageHeader(IOmessage.Data);

            // Fixed offset past the 12-byte message header; the trigger count occupies bytes
            // 12..15 and the status flags byte is at 16.
            int idx = 12;

            // BitConverter reads the 4 bytes in the host's byte order.
            io.triggerCount = BitConverter.ToUInt32(IOmessage.Data, idx);
            idx += 4;

            byte data = IOmessage.Data[idx++];
            // Example: a flags byte of 0x81 sets measuring and fastmode and clears triggering;
            // bits 2 to 6 are ignored.
            io.digital.measuring = ((byte)(data & 0x01) == (byte)(0x01));
            io.digital.triggering = ((byte)(data & 0x02) == 0x02);
            io.digital.fastmode = ((byte)(data & 0x80) == 0x80);

            // Trigger count and status flags are raised on every accepted reply, before the
            // availability check below, so listeners see them even when no I/O reading is present.
            if (DeviceStatusIn != null)
            {
                DeviceStatusIn(io.triggerCount, io.digital);
            }
            
            //If we got an io status - send it out to appropriate listeners
            if (io.header.a500Time != DATA_NOT_AVAILABLE)
            {
                // When a500Time equals DATA_NOT_AVAILABLE, this whole block is skipped: digIn,
                // pulsing, overrange and volts stay null and DeviceIOIn is not raised.
                byte mask;
                int i;

                mask = 0x01;
                io.digIn = new Boolean[DIGIN_COUNT];
                // Bit n of the byte is input n, so 0x05 gives inputs 0 and 2 on.
                for (i = 0; i < DIGIN_COUNT; i++)
                {
                    io.digIn[i] = ((byte)(IOmessage.Data[idx] & mask) == (byte)(mask));
                    // Doubling walks the mask through 0x01, 0x02, 0x04 and 0x08.
                    mask *= 2;
                }
                idx++;


                // The pulsing flags use the same bit layout in the next byte, one bit per digital
                // input.
                mask = 0x01;
                io.pulsing = new Boolean[DIGIN_COUNT];
                for (i = 0; i < DIGIN_COUNT; i++)
                {
                    io.pulsing[i] = ((byte)(IOmessage.Data[idx] & mask) == (byte)(mask));
                    mask *= 2;
                }
                idx++;

                // The literal length of 2 must match ANALOGIN_COUNT, which bounds the loop.
                io.overrange = new Boolean[2];
                mask = 0x01;
                for (i = 0; i < ANALOGIN_COUNT; ++i)
                {
                    // Only bits 0 and 1 of the overrange byte are read, one per ADC channel.
                    io.overrange[i] = ((byte)(IOmessage.Data[idx] & mask) == (byte)(mask));
                    mask *= 2;
                }
                idx++;

                io.volts = new float[ADC_COUNT];
                // Layout after the header: 4 count + 1 flags + 1 inputs + 1 pulsing + 1 overrange
                // + 2 x 4 volts = 16 bytes, which with the 12-byte header makes the 28 bytes
                // checked above.
                for (i = 0; i < ADC_COUNT; ++i)
                {
                    // The voltages follow as consecutive 4-byte floats, channel 0 at offset 20 and
                    // channel 1 at offset 24.
                    io.volts[i] = BitConverter.ToSingle(IOmessage.Data, idx);
                    idx += 4;
                }

                if (DeviceIOIn != null)
                {
                    DeviceIOIn(io);
                }
            }
        }

        /// <summary>
        /// This function handles explicit messages meant for the board's slave
        /// services
        /// </summary>
        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
            // The command byte is cast directly; codes with no case below are ignored.
            StandardBSMessageCodes message = (StandardBSMessageCodes)BSmessage.Command;

            // The codes without a case are ConfigureDigitalPolarity, ConfigurePulseTrain,
            // OutputPulseTrain, ConfigureRamp and OutputPulse, so replies to SetInputPolarity,
            // ConfigurePulseTrain, SetRamp and OutputPulse raise no event.
            switch (message)
            {
                // These acknowledgement cases pass ErrorCode on whether or not Error is set, so a
                // listener learns of a failure only from the code itself.
                case StandardBSMessageCodes.ConfigureRange:
                    if (SetRangeIn != null)
                        SetRangeIn((ErrorCodes)BSmessage.ErrorCode);
                    break;

                case StandardBSMessageCodes.ConfigurePeriod:
                    if (SetPeriodIn != null)
                        SetPeriodIn((ErrorCodes)BSmessage.ErrorCode);
                    break;

                case StandardBSMessageCodes.OutputVoltage:
                    if (SetAnalogIn != null)
                        SetAnalogIn((ErrorCodes)BSmessage.ErrorCode);
                    break;

                case StandardBSMessageCodes.OutputDigital:
                    if (SetDigitalIn != null)
                        SetDigitalIn((ErrorCodes)BSmessage.ErrorCode);
                    break;

                case StandardBSMessageCodes.FetchTemperature:
                    // Temperature is only forwarded for a non-error reply carrying exactly one
                    // 4-byte float.
                    if (!BSmessage.Error && GetTemperatureIn != null && BSmessage.Data != null && BSmessage.Data.Length == 4)
                        GetTemperatureIn((ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
                    break;

                case StandardBSMessageCodes.Calibrate:
                    if (CalibrateIn != null)
                        CalibrateIn((ErrorCodes)BSmessage.ErrorCode);
                    break;

                // Both calibrate and calibrate-clear replies report through the same CalibrateIn
                // event, so listeners cannot tell them apart by the event alone.
                case StandardBSMessageCodes.CalibrateClear:
                    if (CalibrateIn != null)
                        CalibrateIn((ErrorCodes)BSmessage.ErrorCode);
                    break;
            }
        }

        /// <summary>
        /// Decodes a value reply into _value and raises DeviceValueIn. A reply with Error set or of
        /// the wrong length leaves the cached value unchanged.
        /// </summary>
        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
            // The value reply must be exactly 24 bytes: 1 jumper + 1 model + 4 x 4 input ranges +
            // 1 bipolar flags + 4 output range + 1 output bipolar.
            if(!value.Error && value.Data.Length == DeviceValue.size)
            {
                int idx = 0;

                _value.jumper = value.Data[idx++];
                // The model is a single byte widened to char, so byte 0x41 reads as 'A'.
                _value.model = (char)value.Data[idx++];

                // New arrays are made for each reply, so a DeviceValue a listener kept from an
                // earlier reply keeps its old ranges.
                _value.inputRange = new float[RANGE_COUNT];
                for (int i = 0; i < RANGE_COUNT; ++i)
                {
                    // Input range 0 sits at offset 2, then 6, 10 and 14; the bipolar flags byte
                    // follows at 18.
                    _value.inputRange[i] = BitConverter.ToSingle(value.Data, idx);
                    idx += 4;
                }
                _value.inputBipolar = new bool[RANGE_COUNT];
                byte mask = 0x01;
                for (int i = 0; i < RANGE_COUNT; ++i)
                {
                    // Bit n of this byte marks input range n as bipolar.
                    _value.inputBipolar[i] = ((byte)(value.Data[idx] & mask) == mask);
                    mask *= 2;
                }
                idx++;

                // The output range float is at offset 19 and its bipolar bit is at offset 23, the
                // last of the 24 bytes.
                _value.outputRange = BitConverter.ToSingle(value.Data, idx);
                idx += 4;

                _value.outputBipolar = ((byte)(value.Data[idx++] & 0x01) == 0x01);

                if (DeviceValueIn != null)
                {
                    // The listener receives a copy of the struct, whose arrays are the ones now
                    // cached in _value.
                    DeviceValueIn(_value);
                }
            }
        }

        /// <summary>
        /// Decodes an output readback into _output and raises DeviceOutputIn. A reply with Error
        /// set or of a bad length leaves the cache as it was.
        /// </summary>
        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            // Both reply lengths are accepted; a 17-byte reply is fully read as 1 digital byte + 2
            // x 4 DAC + 4 period + 4 trigger points, and the remaining bytes of a 45-byte reply
            // are not read.
            if (!output.Error && (output.Data.Length == DeviceOutput.size || output.Data.Length == DeviceOutput.sizeOld))
            {
                int idx = 0;
                byte mask;

                // Bit n of byte 0 is digital output n; for example, 0x0A gives outputs 1 and 3 on.
                _output.digOut = new Boolean[DIGOUT_COUNT];
                mask = 0x01;
                for (int i = 0; i < DIGOUT_COUNT; ++i)
                {
                    _output.digOut[i] = ((byte)(output.Data[idx] & mask) == mask);
                    mask *= 2;
                }
                idx++;
                
                _output.dac = new float[DAC_COUNT];
                for (int i = 0; i < DAC_COUNT; ++i)
                {
                    // The DAC floats are at offsets 1 and 5, followed by the period at 9 and the
                    // trigger point count at 13.
                    _output.dac[i] = BitConverter.ToSingle(output.Data, idx);
                    idx += 4;
                }

                _output.period = BitConverter.ToSingle(output.Data, idx);
                idx += 4;

                _output.triggerPoints = BitConverter.ToUInt32(output.Data, idx);
                idx += 4;

                if (DeviceOutputIn != null)
                {
                    // The arrays were freshly allocated above, so this copy does not change when
                    // the next reply arrives.
                    DeviceOutputIn(_output);
                }
            }
        }

        /// <summary>
        /// Decodes a configuration readback into _configuration and raises DeviceConfigurationIn.
        /// </summary>
        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {
            // Both reply lengths are accepted; the 16-byte form has no ramp section, so ramps are
            // left at zero for it.
            if (!configuration.Error && (configuration.Data.Length == DeviceConfiguration.size || configuration.Data.Length == DeviceConfiguration.sizeOld))
            {
                int idx = 0;

                // Range bytes are read per DAC channel, one byte each, starting at offset 0.
                _configuration.range = new byte[DAC_COUNT];
                for (int i = 0; i < DAC_COUNT; ++i)
                {
                    _configuration.range[i] = configuration.Data[idx++];
                }

                _configuration.digitalPolarity = new bool[DIGIN_COUNT];
                byte mask = 0x01;
                for (int i = 0; i < DIGIN_COUNT; ++i)
                {
                    // Bit n of byte 2 is the polarity of digital input n, the setting sent per
                    // channel with the ConfigureDigitalPolarity code.
                    _configuration.digitalPolarity[i] = ((byte)(configuration.Data[idx] & mask) == mask);
                    mask *= 2;
                }
                idx++;

                // The pulse train fields are skipped, not decoded, so pulseTrainPolarity, period,
                // high time and points stay at their defaults; 13 matches the payload built in
                // ConfigurePulseTrain.
                idx += 13; //13 bytes for pulse train information

                // The ramp array is allocated for both lengths, so it is never null after a
                // decode.
                _configuration.ramp = new float[DAC_COUNT];
                // With the full 52-byte layout the ramps start at offset 16: 2 range + 1 polarity
                // + 13 pulse train.
                if (configuration.Data.Length == DeviceConfiguration.size)
                {
                    for (int i = 0; i < DAC_COUNT; ++i)
                    {
                        _configuration.ramp[i] = BitConverter.ToSingle(configuration.Data, idx);
                        idx += 4;
                    }
                }
                
                if (DeviceConfigurationIn != null)
                {
                    // The struct is passed by value, and range, digitalPolarity and ramp are new
                    // arrays created by this call.
                    DeviceConfigurationIn(_configuration);
                }
            }
        }

        /// <summary>
        /// Decodes a calibration readback into the arrays allocated by the constructor and raises
        /// DeviceCalibrationIn.
        /// </summary>
        protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
            // Calibration must be exactly 80 bytes: 2 output gains + 2 output zeros + 4 x 2 input
            // gains + 4 x 2 input zeros, all 4-byte floats.
            if (!calibration.Error && calibration.Data.Length == CalibrationSize)
            {
                int idx = 0;

                for (int i = 0; i < DAC_COUNT; ++i)
                {
                    // Output gains are at offsets 0 and 4, output zeros at 8 and 12, input gains
                    // from 16 to 47 and input zeros from 48 to 79.
                    _calibration.gainOutput[i] = BitConverter.ToSingle(calibration.Data, idx);
                    idx += 4;
                }

                for (int i = 0; i < DAC_COUNT; ++i)
                {
                    _calibration.zeroOutput[i] = BitConverter.ToSingle(calibration.Data, idx);
                    idx += 4;
                }

                // Input gain order is row-major, all ADC channels for row 0 first, matching the
                // order Calibrate writes.
                for (int j = 0; j < DIGIN_COUNT; ++j)
                {
                    for (int i = 0; i < ADC_COUNT; ++i)
                    {
                        _calibration.gainInput[j, i] = BitConverter.ToSingle(calibration.Data, idx);
                        idx += 4;
                    }
                }

                // The input zeros use the same row-major order as the gains.
                for (int j = 0; j < DIGIN_COUNT; ++j)
                {
                    for (int i = 0; i < ADC_COUNT; ++i)
                    {
                        _calibration.zeroInput[j, i] = BitConverter.ToSingle(calibration.Data, idx);
                        idx += 4;
                    }
                }

                // The event receives the struct, but its arrays are the same instances held by
                // this board, so later replies overwrite them in place.
                if (DeviceCalibrationIn != null)
                {
                    DeviceCalibrationIn(_calibration);
                }            
            }
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// 
        /// Send calibration data to the board
        ///
        /// </summary>
        public void Calibrate(DeviceCalibration calibration, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // Builds the 80-byte calibration payload and sends it as an explicit Calibrate
            // message; the board's reply comes back through the Calibrate case as CalibrateIn.
            int idx = 0;
            // Serialized in the same order ProcessBoardCalibration reads: output gains, output
            // zeros, then input gains and zeros row by row; the arrays in the argument must have
            // at least these dimensions.
            byte[] dAry = new byte[CalibrationSize];

            for (int i = 0; i < DAC_COUNT; i++)
            {
                // Each float takes 4 bytes in BitConverter's host byte order, the same order
                // ProcessBoardCalibration reads them in.
                Array.Copy(BitConverter.GetBytes(calibration.gainOutput[i]), 0, dAry, idx, 4);
                idx += 4;
            }
            for (int i = 0; i < DAC_COUNT; i++)
            {
                Array.Copy(BitConverter.GetBytes(calibration.zeroOutput[i]), 0, dAry, idx, 4);
                idx += 4;
            }
            // DIGOUT_COUNT bounds the rows here while the decoder uses DIGIN_COUNT; both are 4, so
            // the two orders agree.
            for (int i = 0; i < DIGOUT_COUNT; i++)
            {
                for (int j = 0; j < ADC_COUNT; j++)
                {
                    Array.Copy(BitConverter.GetBytes(calibration.gainInput[i, j]), 0, dAry, idx, 4);
                    idx += 4;
                }
            }
            for (int i = 0; i < DIGOUT_COUNT; i++)
            {
                for (int j = 0; j < ADC_COUNT; j++)
                {
                    Array.Copy(BitConverter.GetBytes(calibration.zeroInput[i, j]), 0, dAry, idx, 4);
                    idx += 4;
                }
            }

            // The code cast to byte fills the command field, and its enum name labels the message.
            VALBEZALoopOutMessage msg = Loop.GetLoopOutMessage(this, 
                                                           priority, 
                                                           VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 
                                                           (byte)StandardBSMessageCodes.Calibrate, 
                                                           dAry, 
                                                           StandardBSMessageCodes.Calibrate.ToString());

            // Only PSIMessageConcurrency.BackgroundMessage sets the background flag; every other
            // value sets it to false.
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage ? true : false;
            // ExplicitBSMessageOut takes the finished message; every command method here ends the
            // same way.
            this.ExplicitBSMessageOut(msg);
        }
        /// <summary>
        /// 
        /// Clear calibration data to defaults
        ///
        /// </summary>
        public void CalibrateClear(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // Sends CalibrateClear with a DAC_COUNT-byte payload that stays zero-filled, and the
            // reply arrives as CalibrateIn. The calibration property changes only when a
            // calibration reply is decoded, not when this command is sent.
            VALBEZALoopOutMessage msg = this.Loop.GetLoopOutMessage(this, 
                                                                priority, 
                                                                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 
                                                                (byte)StandardBSMessageCodes.CalibrateClear, 
                                                                new byte[DAC_COUNT], 
                                                                StandardBSMessageCodes.CalibrateClear.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage ? true : false;
            this.ExplicitBSMessageOut(msg);

       }

       /// <summary>
       /// Requests the board temperature. The result comes later through GetTemperatureIn rather
       /// than as a return value, and unlike most commands here, concurrency and priority have no
       /// defaults.
       /// </summary>
       public void GetTemperature(PSIMessageConcurrency background, PSIMessagePriority priority)
        {            
                VALBEZALoopOutMessage msg = this.Loop.GetLoopOutMessage(this,
                                                               priority,
                                                                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                                                               (byte)StandardBSMessageCodes.FetchTemperature,
                                                               new byte[DAC_COUNT],
                                                               StandardBSMessageCodes.FetchTemperature.ToString());
                msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage ? true : false;
                this.ExplicitBSMessageOut(msg);
        }

        /// <summary>
        /// Sets one analog output with the OutputVoltage code; the acknowledgement arrives through
        /// SetAnalogIn.
        /// </summary>
        public void SetAnalog(byte channel, float data, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // Payload is 1 channel byte followed by a 4-byte float; the buffer size depends on
            // MESSAGE_BYTE_COUNT from the base class and must leave at least 5 bytes.
            byte[] ary = new byte[1 + (VALBEZABoard.MESSAGE_BYTE_COUNT / 2)];

            // Example: channel 1 and 2.5F give byte 1, then the four bytes of 2.5F at offsets 1 to
            // 4; any bytes after offset 4 stay zero.
            ary[0] = channel;
            Array.Copy(BitConverter.GetBytes(data), 0, ary, 1, 4);
            VALBEZALoopOutMessage msg = Loop.GetLoopOutMessage(this,
                                                            priority,
                                                            VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                                                           (byte)StandardBSMessageCodes.OutputVoltage,
                                                           ary,
                                                           StandardBSMessageCodes.OutputVoltage.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage ? true : false;
            this.ExplicitBSMessageOut(msg);
        }

        /// <summary>
        /// Drives one digital output on or off; the acknowledgement arrives through SetDigitalIn.
        /// </summary>
        public void SetDigital(byte digital, bool data, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte state = 0;

            if (data)
            {
                state = 1;
            }

            // The payload is two bytes, the output index and then 1 for on or 0 for off; for
            // example, output 2 on sends {2, 1}.
            byte[] ary = { digital, state };

            VALBEZALoopOutMessage msg = this.Loop.GetLoopOutMessage(this, 
                                                                priority,
                                                                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 
                                                                (byte)StandardBSMessageCodes.OutputDigital, 
                                                                ary, 
                                                                StandardBSMessageCodes.OutputDigital.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage ? true : false;
            byte[] test = msg.GetByteArray();
            this.ExplicitBSMessageOut(msg);
        }

        /// <summary>
        /// Sends one timed pulse on a channel with the OutputPulse code; no event reports the
        /// reply.
        /// </summary>
        public void OutputPulse(byte channel, bool polarity, uint ms, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] ary = new byte[4];

            ary[0] = channel;
            // The byte sent is inverted: true polarity sends 0 and false sends 1.
            ary[1] = (byte)(polarity ? 0 : 1);
            // Only the low two bytes of ms are copied in little-endian order, so durations above
            // 65535 are truncated; the last byte of the payload stays zero.
            Array.Copy(BitConverter.GetBytes(ms), 0, ary, 2, 2);

            VALBEZALoopOutMessage msg = this.Loop.GetLoopOutMessage(this,
                                                                priority,
                                                            VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                                                           (byte)StandardBSMessageCodes.OutputPulse,
                                                           ary,
                                                           StandardBSMessageCodes.OutputPulse.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage ? true : false;

            this.ExplicitBSMessageOut(msg);
        }

        /// <summary>
        /// Sends one channel's ramp value using the same channel-plus-float layout as SetAnalog; no
        /// acknowledgement event exists for ConfigureRamp.
        /// </summary>
        public void SetRamp(byte channel, float ramp, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] ary = new byte[1 + (VALBEZABoard.MESSAGE_BYTE_COUNT / 2)];

            ary[0] = channel;
            Array.Copy(BitConverter.GetBytes(ramp), 0, ary, 1, 4);
            VALBEZALoopOutMessage msg = this.Loop.GetLoopOutMessage(this,
                                                                priority,
                                                                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                                                               (byte)StandardBSMessageCodes.ConfigureRamp,
                                                               ary,
                                                               StandardBSMessageCodes.ConfigureRamp.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage ? true : false;

            this.ExplicitBSMessageOut(msg);
        }

        /// <summary>
        /// Selects an input range for a channel; the acknowledgement arrives through SetRangeIn.
        /// </summary>
        public void SetRange(byte channel, byte range, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // The payload is channel then range; for example, channel 0 with range 3 sends {0, 3}.
            byte[] ary = { channel, range };

            // The literal 6 is the ConfigureRange code.
            VALBEZALoopOutMessage msg = this.Loop.GetLoopOutMessage(this,
                                                                priority,
                                                                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
                                                                6,
                                                                ary,
                                                                StandardBSMessageCodes.ConfigureRange.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage ? true : false;

            this.ExplicitBSMessageOut(msg);
        }

        /// <summary>
        /// Sends a period float through SendExplicitMessageBS rather than building the message
        /// here; the acknowledgement arrives through SetPeriodIn.
        /// </summary>
        public void SetPeriod(float period, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] ary = new byte[4];

            BitConverter.GetBytes(period).CopyTo(ary, 0);
            // The literal 4 is the ConfigurePeriod code.
            this.SendExplicitMessageBS(4, ary, background, StandardBSMessageCodes.ConfigurePeriod.ToString(), priority);
        }


        /// <summary>
        /// Only a frequency of exactly 50 selects the 50 Hz period; any other value, including
        /// zero, selects the 60 Hz one.
        /// </summary>
        public void SetPeriodToLineFrequency(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // One line cycle: 20 ms at 50 Hz, otherwise about 16.67 ms for 60 Hz.
            float period = (SystemConfiguration.frequency == 50) ? .020F : .01666667F;

            this.SetPeriod(period, background, priority);
        }


        public void SetInputPolarity(byte channel, bool polarity, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // Convert.ToByte maps true to 1 and false to 0, the opposite of the inverted polarity
            // byte OutputPulse sends.
            byte[] ary = { channel, Convert.ToByte(polarity) };
            VALBEZALoopOutMessage msg = this.Loop.GetLoopOutMessage(this,
                                                                priority,
                                                                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 
                                                                (byte)StandardBSMessageCodes.ConfigureDigitalPolarity, 
                                                                ary, 
                                                                StandardBSMessageCodes.ConfigureDigitalPolarity.ToString());
            msg.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage ? true : false;

            this.ExplicitBSMessageOut(msg);

        }

        /// <summary>
        /// The pulseCount array must hold at least DIGOUT_COUNT values; the 13-byte payload is 1
        /// polarity + 2 period + 2 high time + 4 x 2 counts.
        /// </summary>
        public void ConfigurePulseTrain(byte polarity, UInt16 period, UInt16 highTime, UInt16[] pulseCount, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Layout: polarity at 0, period at 1, high time at 3, then the counts at 5, 7, 9 and
            // 11, filling all 13 bytes.
            byte[] ary = new byte[13];
            int index = 0;
            ary[index++] = polarity;
            BitConverter.GetBytes(period).CopyTo(ary, index);
            index += sizeof(UInt16);

            BitConverter.GetBytes(highTime).CopyTo(ary, index);
            index += sizeof(UInt16);

            // Exactly DIGOUT_COUNT entries are read, so extra entries in pulseCount are ignored
            // and a shorter array throws IndexOutOfRangeException before anything is sent.
            for (int i = 0; i < DIGOUT_COUNT; i++)
            {
                BitConverter.GetBytes(pulseCount[i]).CopyTo(ary, index);
                index += sizeof(UInt16);
            }
            // The literal 5 is the ConfigurePulseTrain code.
            this.SendExplicitMessageBS(5, ary, background, StandardBSMessageCodes.ConfigurePulseTrain.ToString(), priority);

        }
        #endregion

        #region Error condition handling overrides

        /// <summary>
        /// These overrides take no board-specific action on timeouts, echo and checksum errors, or
        /// success.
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

        #region VALBEZA_M10Board variables, properties and accessors

        /// <summary>
        /// Backing fields for the cached replies. Each property returns a struct copy, but the copy
        /// shares its arrays with the field, so writing through an array element changes the cached
        /// data.
        /// </summary>
        private DeviceCalibration _calibration;
        [Browsable(false)]
        public DeviceCalibration calibration
        {
            get { return _calibration; }
        }

        private DeviceConfiguration _configuration;
        [Browsable(false)]
        public DeviceConfiguration configuration
        {
            get { return _configuration; }
        }

        private DeviceOutput _output;
        [Browsable(false)]
        public DeviceOutput output
        {
            get { return _output; }
        }

        private DeviceValue _value;
        [Browsable(false)]
        public DeviceValue value
        {
            get { return _value; }
        }
        #endregion

        /// <summary>
        /// Starts at the largest UInt32 value.
        /// </summary>
        private UInt32 _lasttriggerCount = 0xFFFFFFFF;


        #region public override void LoadXML(XmlNode loopNode)


        /// <summary>
        /// No settings are read from the XML node, and the board's state is left unchanged.
        /// </summary>
        public override void LoadXML(System.Xml.XmlNode loopNode)
        {
        }

        #endregion

        #region Datalogger Related Methods
        /// <summary>
        /// Method to set data from a data logger wiredata object
        /// </summary>
        
        public override bool setValue(int wire, DataType data)
        {
            // Maps a data-logger wire number to a command and reports whether the wire is handled;
            // commands are sent in the background at MEDIUM priority.
            bool valid;
            switch (wire)
            {
                #region Analog Output
                // Wires 8 to 11 become channels 0 to 3 by subtracting 8; for example, wire 10 sets
                // channel 2. A value that Convert.ToSingle cannot convert throws before any
                // message is sent.
                case 8:
                case 9:
                case 10:
                case 11:
                    {
                        SetAnalog((byte)(wire - 8), Convert.ToSingle(data.data), PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                        valid = true;
                        break;
                    }
                #endregion
                #region Analog Input Range
                // Wires 12 to 15 become channels 0 to 3 by subtracting 12; for example, wire 13
                // sets the range of channel 1. Convert.ToByte throws for values outside 0 to 255.
                case 12:
                case 13:
                case 14:
                case 15:
                    {
                        SetRange((byte)(wire - 12), Convert.ToByte(data.data), PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                        valid = true;
                        break;
                    }
                #endregion
                // Any other wire sends nothing and returns false.
                default:
                    valid = false;
                    break;
            }

            // true only means a command was handed off, not that the board accepted it; the
            // acknowledgement comes later through SetAnalogIn or SetRangeIn.
            return valid;
        }
        #endregion
    }
}
