/*
 * Decodes the binary replies of a one-channel, two-capacitor measurement board into value structs
 * and raises a typed event for each kind of reply. It also encodes configuration commands as small
 * byte payloads. The base board class hands each reply to one of the Process overrides by kind: IO
 * readings, explicit command responses, and the board's output, value, calibration and
 * configuration records. Each decoder checks the error flag and an exact payload length, walks the
 * bytes with a running offset, stores the result in a private struct and notifies subscribers. A
 * reply of any other length is dropped without notice. GetTime reads the stored output timing, so
 * it returns a non-zero time only after an output record has been decoded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PrivoVan;
using PrivoVan.PSI.Loops;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// Each accepted reply overwrites one piece of board state: _output, _value, _calibration,
    /// _configuration, or the trigger count of the last forwarded reading. Readers therefore always
    /// see the most recent record of each kind.
    /// </summary>
    public class VALBEZA_IC101Board : PrivoVan.PSI.Boards.VALBEZA_IBoard
    {
        /// <summary>
        /// Sizes every per-capacitor array decoded here: reset, actual reset, settle and sw1 times,
        /// capacitor values, and the calibration rows. The output and calibration layouts assume
        /// exactly two capacitors.
        /// </summary>
        public const byte CAPACITOR_COUNT = 2;
        /// <summary>
        /// Sizes the channel dimension of the calibration arrays and the valid flags. ChannelCount
        /// returns the literal 1, not this constant.
        /// </summary>
        public const byte CHANNEL_COUNT = 1;
        /// <summary>
        /// One decoded IO reading, passed to the base class through OnDeviceIOIn. The struct holds
        /// references to its flag and data arrays, so copies of it share those arrays.
        /// </summary>
        public struct DeviceDataOut : IIDeviceDataOut
        {
            /// <summary>
            /// Exact payload length that ProcessIOResponse requires: 12 header bytes, 4
            /// trigger-count bytes, 1 status byte, 1 overrange byte and one 4-byte float, so
            /// 12+4+1+1+4 = 22.
            /// </summary>
            public const ushort size = 22;
            private MessageHeader _header;
            private uint _triggerCount;
            public DeviceDigital digital;
            private bool[] _overrangeFlags;	// scratch working array of overrange flags produced from the overrange mask
            /// <summary>
            /// Only one byte of the message is copied in. Bit 0 maps to overrangeFlags[0] for the
            /// single channel.
            /// </summary>
            private uint _overrangeMask;
            private float[] _data;

            #region Properties
            /// <summary>
            /// structure containing board status information taken at the time of the reading.
            /// </summary>
            public MessageHeader header
            {
                get { return _header; }
                set { _header = value; }
            }
            /// <summary>
            /// every time a new reading gets taken, this number increments.
            /// It is an absolute indicator of time. Pair with the actual reading number for a specific capacitor.
            /// </summary>
            public uint triggerCount
            {
                get { return _triggerCount; }
                set { _triggerCount = value; }
            }
            /// <summary>
            /// this is a scratch working array of overrange flags produced from the overrange mask
            /// </summary>
            public bool[] overrangeFlags
            {
                get { return _overrangeFlags; }
                set { _overrangeFlags = value; }
            }
            /// <summary>
            /// each of these bits denote the voltages that are over-ranged on the measurement
            /// </summary>
            public uint overrangeMask
            {
                get { return _overrangeMask; }
                set { _overrangeMask = value; }
            }
            /// <summary>
            /// Not supported on this board.
            /// </summary>
            public float time
            {
                // Reading or writing time on this struct always throws NotSupportedException;
                // GetTime computes a time from the trigger count instead.
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }
            /// <summary>
            /// this is array of sampled data values that corresponds to the number of active capacitors reading at the time
            /// </summary>
            public float[] data
            {
                get { return _data; }
                set { _data = value; }
            }
            #endregion
        }
        #region Accessors
        /// <summary>
        /// Holds the last calibration record. Its arrays stay null until ProcessBoardCalibration
        /// accepts a 13-byte reply.
        /// </summary>
        [Browsable(false)]
		public DeviceCalibration calibration
		{
			get
			{
				return _calibration;
			}
		}
		private DeviceCalibration _calibration;
		[Browsable(false)]
		public DeviceConfiguration configuration
		{
			get
			{
				return _configuration;
			}
		}
		private DeviceConfiguration _configuration;
		/// <summary>
		/// Casting the _output struct to the interface boxes a copy. Changes made through this
		/// property therefore never reach _output.
		/// </summary>
		[Browsable( false )]
		public override IIDeviceOutput output
		{
			get
			{
				return (IIDeviceOutput)_output;
			}
		}
		private DeviceOutput _output;
		[Browsable(false)]
		public DeviceValue value
		{
			get
			{
				return _value;
			}
		}
		/// <summary>
		/// Public field behind the value property. ProcessBoardValue overwrites its jumper,
		/// capacitor and maxExternalHV parts in place.
		/// </summary>
		public DeviceValue _value;
		[Browsable(false)]
		public bool Calibrated
		{
			get
			{
				return _Calibrated;
			}
		}
		/// <summary>
		/// Reports the maximum external high voltage from the last value record. It stays 0 until
		/// ProcessBoardValue has accepted an 8-byte reply.
		/// </summary>
		[Browsable(false)]
		protected override short ExternalHV
		{
			get
			{
				return _value.maxExternalHV;
			}
		}
		[Browsable(false)]
		public override short ChannelCount
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// Trigger count of the last IO reading forwarded to the base class; a reading with the
		/// same count is not forwarded. Because the field starts at 0, a first reading with trigger
		/// count 0 is also skipped.
		/// </summary>
		public uint _triggerCountLast = 0;
		/// <summary>
		/// Set from bit 2 of each IO status byte, so Calibrated reflects the latest reading, not
		/// the calibration record.
		/// </summary>
		private bool _Calibrated = false;
		#endregion
        #region FirmwareStructs
        public enum TriggerSources : Int32
        {
		    TRIGGERSOURCEINTERNAL  =  1 ,
		    TRIGGERSOURCEGATED     =  2 ,
		    TRIGGERSOURCETRIGGERED =  3 ,
		    TRIGGERSOURCEMESSAGE   =  4 ,
        }
        [ComVisible(false)]
		public delegate void DataStreamDelegate(
            DataStreamPacket[] packets,
            Boolean done
            );


        /// <summary>
        /// Filled by ProcessBoardCalibration. valid has one flag per channel, and gain and offset
        /// are indexed [capacitor, channel].
        /// </summary>
        public struct DeviceCalibration
		{
			public bool[]      valid;
			public float[,]    gain;
			public int[,]      offset;
		}
		public struct DeviceConfiguration
		{
			public short               externalBiasMax;
		}
		/// <summary>
		/// Status bits of an IO reading: measuring is bit 0, triggering bit 1, calibrated bit 2,
		/// hvEnable bit 3 and gate bit 4 of the status byte. The decoder never sets reserved.
		/// </summary>
		public struct DeviceDigital : IIDeviceDigital
		{
			private bool _measuring;
			private bool _triggering;
			private bool _calibrated;
			private bool _hvEnable;
			private bool _gate;
			public bool reserved;

			#region Properties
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
			#endregion
		}

        /// <summary>
        /// Jumper settings unpacked from the low six bits of the value record's first 16-bit word.
        /// </summary>
        public struct DeviceJumper
		{
			public byte                hvExternal;
			public bool                hvExternalNeg;
			public int                 capacitor;
		}
		[ComVisible(false)]
		public delegate void DeviceStatusInDelegate(uint triggerCount, DeviceDigital digital);

        /// <summary>
        /// Last board output record decoded by ProcessBoardOutput. GetTime indexes the
        /// per-capacitor arrays with its capacitor field.
        /// </summary>
        public struct DeviceOutput : IIDeviceOutput
		{
			private byte _capacitor;
			public byte                calibrationSource;
			private float _period;
			private float _range;
			private float _triggerDelay;
			private uint _triggerPoints;
			private bool _triggerPolarity;
			private byte _triggerSource;
			private short _externalBias;
			private ushort[] _resetTime;
			private ushort[] _settleTime;
			private ushort _setupTime;
			/// <summary>
			/// Read from the payload right after resetTime. GetTime uses this value, not resetTime,
			/// as the reset duration between readings.
			/// </summary>
			public ushort[] resetTimeActual;
			public byte[] sw1Time;
			public byte integrationAvg;
			public byte readAvg;
			public byte resolution;
			public byte monitor;
			public byte frequencyInputRange;
			public float monitorGain;
			public byte logOutputMode;
			#region Properties
			public byte capacitor
			{
				get { return _capacitor; }
				set { _capacitor = value; }
			}
			/// <summary>
			/// accumulation and subSamples both throw NotSupportedException on this board. This
			/// matches SetDeviceMode throwing and the overloads that drop subSamples.
			/// </summary>
			public byte accumulation
			{
				get { throw new NotSupportedException(); }
				set { throw new NotSupportedException(); }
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
				get { throw new NotSupportedException(); }
				set { throw new NotSupportedException(); }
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
			#endregion
		}
        [ComVisible(false)]
		public delegate void GetCalibrationDelegate(DeviceCalibration calibration);
        [ComVisible(false)]
		public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);
        [ComVisible(false)]
		public delegate void GetOutputDelegate(DeviceOutput output);
        [ComVisible(false)]
		public delegate void GetValueDelegate(DeviceValue value);
        /// <summary>
        /// Command codes passed to SendExplicitMessageBS and matched in ProcessExplicitBSResponse.
        /// The two alias members share values 12 and 11 with the external-voltage codes, so either
        /// name parses to the same byte.
        /// </summary>
        public enum StandardBSMessageCodes : int
        {
		    CALIBRATIONCHARGEGAIN   =  1 ,
		    CALIBRATIONCHARGESOURCE =  2 ,
		    CALIBRATIONRCL          =  3 ,
		    CALIBRATIONSAVE = 4 ,
		    CONFIGUREAVERAGING = 5 ,
		    CONFIGURECAPACITOR = 6 ,
		    CONFIGUREGATEEXTERNALPOLARITY = 7 ,
		    CONFIGUREGATEINTERNALPERIOD = 8 ,
		    CONFIGUREGATEINTERNALRANGE = 9 ,
		    CONFIGUREGATEINTERNALRESET = 10 ,
		    CONFIGUREHIVOLTAGEEXTERNALMAXVALUE  =  11 ,
		    CONFIGUREHIVOLTAGEEXTERNALVOLTS  =  12 ,
		    CONFIGUREMONITOR = 13 ,
		    FETCHCHARGE                         =  14 ,
		    FETCHEXTERNAL     =  15 ,
		    FETCHDIGITAL     =  16 ,
		    CONFIGURERESOLUTION = 17 ,
		    CONFIGUREFREQUENCY = 18 ,
		    CONFIGUREMONITORGAIN = 19 ,
		    CONFIGURELOGOUTPUTMODE = 20 ,
		    // The bias names the windows and testers use.
		    SET_EXTERNAL_BIAS = CONFIGUREHIVOLTAGEEXTERNALVOLTS, SET_EXTERNAL_MAX = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
        }
        /// <summary>
        /// Last value record: jumper settings, one reading per capacitor and the signed maximum
        /// external high voltage.
        /// </summary>
        public struct DeviceValue
        {
            public DeviceJumper jumper;
            public ushort[] capacitor;
            public short maxExternalHV;
        }
        #endregion
        /// <summary>
        /// Runs the base constructor, then tags the instance with the IC101 device type before any
        /// message is handled.
        /// </summary>
        public VALBEZA_IC101Board() : base()
        {
            DeviceType = VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_IC101;
        }

        #region Events
        /// <summary>
        /// Events are raised synchronously inside the Process methods, on whatever thread calls
        /// them. An exception thrown by a handler of an explicit response is swallowed there.
        /// </summary>
        public event DeviceStatusInDelegate DeviceStatusIn;

		public event DataStreamDelegate DataStreamIn;

		public event GetValueDelegate DeviceValueIn;

		public event GetConfigurationDelegate DeviceConfigurationIn;

		public event GetCalibrationDelegate DeviceCalibrationIn;

		public event GetOutputDelegate DeviceOutputIn;

		public event PSIElement.DataIn GetExternalBiasIn;

		public event PSIElement.CommandReceived SaveCalibrationIn;

		public event PSIElement.CommandReceived CalibrateIn;

		public event PSIElement.CommandReceived SetExternalBiasMaxIn;

		public event PSIElement.CommandReceived SetExternalBiasIn;

		public event PSIElement.CommandReceived SetDeviceModeIn;

		public event PSIElement.CommandReceived SetCalibrationCurrentIn;

		public event PSIElement.CommandReceived CalibrationRclIn;

		public event PSIElement.CommandReceived SetCapacitorIn;

		public event PSIElement.CommandReceived SetPeriodIn;

		public event PSIElement.CommandReceived SetRangeIn;

		public event PSIElement.CommandReceived SetResolutionIn;

		public event PSIElement.CommandReceived ExternalCalibrateIn;
		#endregion

        /// <summary>
        /// Converts a trigger count into seconds: settle time, plus count times period, plus one
        /// reset, settle and setup gap between each pair of readings. Timing fields are stored in
        /// microseconds and scaled by 1e-06. Example: resetActual 100, settle 50, setup 10, period
        /// 0.01 and count 3 give 0.00005 + 0.03 + 2 * 0.00016 = 0.03037.
        /// </summary>
        public override float GetTime(uint triggerCount, float time)
        {
            // Both arrays stay null until an output record has been decoded, so 0 is returned
            // before then.
            if (output.resetTime != null && output.settleTime != null)
            {
                float resetTime = _output.resetTimeActual[output.capacitor] * 1e-06f;
                float settleTime = output.settleTime[output.capacitor] * 1e-06f;
                float setupTime = output.setupTime * 1e-06f;
                // The (int) cast turns the unsigned difference for a trigger count of 0 into -1.
                // The gap term is then subtracted rather than wrapping to about four billion.
                return settleTime + (float)triggerCount * output.period + (int)(triggerCount - 1) * (resetTime + settleTime + setupTime);
            }
            return 0f;
        }

        /// <summary>
        /// Maps a command name to its byte with a case-sensitive Enum.Parse. An unknown name throws
        /// ArgumentException, and an alias name yields the same byte as the code it aliases.
        /// </summary>
        public override byte GetStandardBSMessageCode(string message)
        {
            StandardBSMessageCodes code = (StandardBSMessageCodes)Enum.Parse(typeof(StandardBSMessageCodes), message);
            return (byte)code;
        }

        /// <summary>
        /// Decodes a periodic IO reading. The status event fires for every valid 22-byte payload.
        /// The full reading goes to OnDeviceIOIn only when the header carries a time and the
        /// trigger count has changed.
        /// </summary>
        protected override void ProcessIOResponse( VALBEZALoopInMessage IOmessage )
		{
			if( !IOmessage.Error && IOmessage.Data.Length == DeviceDataOut.size )
			{
				DeviceDataOut output;
				output = new DeviceDataOut();
                output.header = base.GetMessageHeader(IOmessage.Data);
				// Bytes 0..11 are the header already parsed by GetMessageHeader. The trigger count
				// follows at 12..15 and the status byte at 16.
				int c = 12;
				output.triggerCount = BitConverter.ToUInt32(IOmessage.Data,c);c += 4;
				// These chained assignments also update the _Measuring, _Triggering and
				// _Calibrated state from the same status byte.
				output.digital.measuring = _Measuring = (byte)(IOmessage.Data[c]&(byte)0x01) == (byte)0x01;
				output.digital.triggering= _Triggering= (byte)(IOmessage.Data[c]&(byte)0x02) == (byte)0x02;
				output.digital.calibrated= _Calibrated= (byte)(IOmessage.Data[c]&(byte)0x04) == (byte)0x04;
				output.digital.hvEnable  = (byte)(IOmessage.Data[c]&(byte)0x08) == (byte)0x08;
				output.digital.gate      = (byte)(IOmessage.Data[c]&(byte)0x10) == (byte)0x10;
				c++;
				//make sure subscribers still get this event but other code needs to filter it out.
				if(DeviceStatusIn!=null)
					DeviceStatusIn.Invoke(output.triggerCount, output.digital);
				// If the header time equals DATA_NOT_AVAILABLE or the trigger count repeats,
				// processing stops after the status event and bytes 17..21 are not read.
				if(output.header.a500Time!=DATA_NOT_AVAILABLE && _triggerCountLast != output.triggerCount)
				{
					_triggerCountLast = output.triggerCount;
					// Both arrays are sized for the single channel, so the loops below run once.
					output.data = new float[1];
					output.overrangeFlags = new bool[1];
					// deserialize the voltage mask
					output.overrangeMask = (uint)IOmessage.Data[c++];
					// Walks the mask from bit 0 upward, one bit per channel. With one channel only
					// bit 0 is tested: a mask of 0x01 sets overrangeFlags[0] to true.
					byte _loopoutmask = 1;
					for(int i=0; i<1; i++)
					{
						output.overrangeFlags[i] = ((output.overrangeMask&_loopoutmask)==_loopoutmask);
						_loopoutmask = (byte)(_loopoutmask<<1);
					}
					// Reads the channel value as a 4-byte float at offsets 18..21.
					for(int i=0; i<1; i++)
					{
						output.data[i] = BitConverter.ToSingle(IOmessage.Data,c);
						c += 4;
					}

                    // _triggerCountLast is updated before this call, so a resend with the same
                    // count is suppressed.
                    base.OnDeviceIOIn(output);
				}
			}
		}
        /// <summary>
        /// Routes an explicit command response to the event for its command code, passing along the
        /// board's error code. Codes without a case, such as averaging, monitor or reset time,
        /// raise nothing.
        /// </summary>
        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
		{
			try
			{
				// Any exception from the cast, from reading the payload, or from a subscriber is
				// caught and discarded by the handler at the end.
				switch((StandardBSMessageCodes)BSmessage.Command)
				{
				case StandardBSMessageCodes.CALIBRATIONRCL  :
					if(CalibrationRclIn!=null)
						CalibrationRclIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
				case StandardBSMessageCodes.CALIBRATIONSAVE :
					if(SaveCalibrationIn!=null)
						SaveCalibrationIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
                // The bias reply carries its value as a float at the start of the payload. A
                // shorter payload throws inside BitConverter, so the event is not raised.
                case StandardBSMessageCodes.FETCHEXTERNAL :
					if(GetExternalBiasIn!=null)
						GetExternalBiasIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode,BitConverter.ToSingle(BSmessage.Data,0));
                    break;
                case StandardBSMessageCodes.CALIBRATIONCHARGEGAIN :
					if(CalibrateIn!=null)
						CalibrateIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALMAXVALUE :
					if(SetExternalBiasMaxIn!=null)
						SetExternalBiasMaxIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALVOLTS :
					if(SetExternalBiasIn!=null)
						SetExternalBiasIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CALIBRATIONCHARGESOURCE :
					if(SetCalibrationCurrentIn!=null)
						SetCalibrationCurrentIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CONFIGURECAPACITOR :
					if(SetCapacitorIn!=null)
						SetCapacitorIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD :
					if(SetPeriodIn!=null)
						SetPeriodIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE :
					if(SetRangeIn!=null)
						SetRangeIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
                case StandardBSMessageCodes.CONFIGURERESOLUTION :
					if(SetResolutionIn!=null)
						SetResolutionIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                    break;
			}
			}catch(Exception){}//because this is explicit response, and can be no other request result, we eat these exceptions
		}
        /// <summary>
        /// Decodes the 55-byte output record into _output at the fixed offsets noted on each line.
        /// The reads end at offset 48, so bytes 48..54 are not used here.
        /// </summary>
        protected override void ProcessBoardOutput( VALBEZALoopInMessage output )
		{
			if( !output.Error && output.Data.Length == 55 )
			{
				int c = 0;
				_output.capacitor = output.Data[c++];							//  0
			    _output.calibrationSource = output.Data[c++];					//	1
				_output.period = BitConverter.ToSingle(output.Data,c);	c += 4;	//	2..5
				_output.range = BitConverter.ToSingle(output.Data,c);	c += 4;	//	6..9
				_output.triggerDelay = BitConverter.ToSingle(output.Data,c);c += 4;	//	10..13
				_output.triggerPoints = BitConverter.ToUInt32(output.Data,c);c += 4;//	14..17
				// The stored polarity is the inverse of the byte: any non-zero byte gives false,
				// and 0 gives true.
				_output.triggerPolarity = !BitConverter.ToBoolean(output.Data,c);c += 1;//	18
				_output.triggerSource = output.Data[c++];						//	19
				_output.externalBias = BitConverter.ToInt16(output.Data,c);c += 2;	//	20..21
				// Fresh arrays are allocated for every record, so arrays handed to earlier
				// DeviceOutputIn subscribers keep their old values. The reset loops read bytes
				// 22..25 and 26..29, and the settle times follow at 30..33.
				_output.resetTime = new ushort[CAPACITOR_COUNT];
				_output.resetTimeActual = new ushort[CAPACITOR_COUNT];
				for(int i=0; i<CAPACITOR_COUNT; i++)
				{
					this._output.resetTime[i] = BitConverter.ToUInt16(output.Data,c);c += 2;
				}
				for(int i=0; i<CAPACITOR_COUNT; i++)
				{
					this._output.resetTimeActual[i] = BitConverter.ToUInt16(output.Data,c);c += 2;
				}
				_output.settleTime = new ushort[CAPACITOR_COUNT];
				for(int i=0; i<CAPACITOR_COUNT; i++)
				{
					this._output.settleTime[i] = BitConverter.ToUInt16(output.Data,c);c += 2;
				}
				// Setup time sits at 34..35, then the sw1 times at 36 and 37, the averaging bytes
				// at 38 and 39, resolution at 40, monitor at 41 and frequency range at 42.
				this._output.setupTime = BitConverter.ToUInt16(output.Data,c);c += 2;
				_output.sw1Time = new byte[CAPACITOR_COUNT];
				_output.sw1Time[0] = output.Data[c++];
				_output.sw1Time[1] = output.Data[c++];
				_output.integrationAvg = output.Data[c++];
				_output.readAvg = output.Data[c++];
				_output.resolution = output.Data[c++];
				_output.monitor = output.Data[c++];
				_output.frequencyInputRange = output.Data[c++];
				// Monitor gain is a float at 43..46, and the log output mode byte follows at 47.
				_output.monitorGain = BitConverter.ToSingle(output.Data,c);c += 4;
				_output.logOutputMode = output.Data[c++];

				// Subscribers receive a copy of the struct, but its arrays are the same instances
				// held in _output.
				if(DeviceOutputIn!=null)
					DeviceOutputIn(_output);
			}
		}

        /// <summary>
        /// Decodes the 8-byte value record: a jumper word at 0..1, two capacitor words at 2..5, and
        /// the signed maximum external high voltage at 6..7.
        /// </summary>
        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
		{
            if (!value.Error && value.Data.Length == 8)
            {
                int c = 0;

                ushort jumpers = BitConverter.ToUInt16(value.Data, c); c += 2;
                // Jumper bits 0..2 give the external high-voltage setting, bit 3 the negative
                // flag, and bits 4..5 the capacitor. Example: jumpers 0x002B gives hvExternal 3,
                // hvExternalNeg true and capacitor 2.
                _value.jumper.hvExternal = (byte)(jumpers & 0x0007);
                _value.jumper.hvExternalNeg = Convert.ToBoolean(jumpers & 0x0008);
                _value.jumper.capacitor = (byte)((jumpers & (uint)(0x0030)) >> 4);

                _value.capacitor = new ushort[CAPACITOR_COUNT];
                for (int i = 0; i < CAPACITOR_COUNT; i++)
                {
                    _value.capacitor[i] = BitConverter.ToUInt16(value.Data, c); c += 2;
                }

                _value.maxExternalHV = BitConverter.ToInt16(value.Data, c); c += 2;

                // The value property returns a copy of _value, but its capacitor array is shared
                // with the field.
                if (DeviceValueIn != null)
                    DeviceValueIn(this.value);
            }
        
		}

        /// <summary>
        /// Decodes the 13-byte calibration record: one valid-flag byte, then the gains as floats
        /// and the offsets as signed 16-bit values. Both are ordered by capacitor, with channel as
        /// the inner index, so 1 + 2*4 + 2*2 = 13.
        /// </summary>
        protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
		{
            if (!calibration.Error && calibration.Data.Length == 13)
            {
                int c = 0;
                _calibration.valid = new bool[CHANNEL_COUNT];
                _calibration.gain = new float[CAPACITOR_COUNT, CHANNEL_COUNT];
                _calibration.offset = new int[CAPACITOR_COUNT, CHANNEL_COUNT];
                byte _calibrationValid = calibration.Data[c++];
                byte _loopoutmask = 1;
                // Bit i of the first byte marks channel i as valid. With one channel, only bit 0
                // counts.
                for (int i = 0; i < CHANNEL_COUNT; i++)
                {
                    _calibration.valid[i] = ((_loopoutmask & _calibrationValid) == 0) ? false : true;
                    _loopoutmask = (byte)(_loopoutmask << 1);
                }
                for (int i = 0; i < CAPACITOR_COUNT; i++)
                {
                    for (int j = 0; j < CHANNEL_COUNT; j++)
                    {
                        _calibration.gain[i, j] = BitConverter.ToSingle(calibration.Data, c); c += 4;
                    }
                }
                for (int i = 0; i < CAPACITOR_COUNT; i++)
                {
                    for (int j = 0; j < CHANNEL_COUNT; j++)
                    {
                        // Each offset is read as a 2-byte signed value and widened into the int
                        // array.
                        _calibration.offset[i, j] = BitConverter.ToInt16(calibration.Data, c); c += 2;
                    }
                }

                if (DeviceCalibrationIn != null)
                    DeviceCalibrationIn(_calibration);
            }
		}

        /// <summary>
        /// Decodes the 2-byte configuration record, which holds only the signed maximum external
        /// bias.
        /// </summary>
        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
		{
            if (!configuration.Error && configuration.Data.Length == 2)
            {
                int c = 0;

                _configuration.externalBiasMax = BitConverter.ToInt16(configuration.Data, c); c += 2;

                if (DeviceConfigurationIn != null)
                    DeviceConfigurationIn(_configuration);
            }
        
		}

        #region API Methods
		/// <summary>
		/// Always throws, since no accumulation mode command exists for this board.
		/// </summary>
		public override void SetDeviceMode(byte accumulateMode, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			throw new NotSupportedException("The IC101 does not support accumulation");
		}

		/// <summary>
		/// Sends a 2-byte payload: integration average first, read average second. No response
		/// event is raised for this code.
		/// </summary>
		public void SetAveraging(byte integrationAvg, byte readAvg, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			byte[] dataSend = new byte[] { integrationAvg, readAvg };
			SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREAVERAGING,dataSend,background,
				StandardBSMessageCodes.CONFIGUREAVERAGING.ToString(), priority );
		}

		/// <summary>
		/// The payload is 2 bytes, with the monitor selection in byte 0 and byte 1 left at 0.
		/// </summary>
		public void SetMonitor(byte monitor,PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			int l_messageId=	(int)StandardBSMessageCodes.CONFIGUREMONITOR;
			byte[] dataSend = new byte[2];
			dataSend[0] = monitor;
			SendExplicitMessageBS((byte)l_messageId,dataSend,background,
                ((StandardBSMessageCodes)l_messageId).ToString(), priority );
		}

		/// <summary>
		/// Sends the period as a 4-byte float in the host's byte order, the same order BitConverter
		/// uses when decoding replies. The response raises SetPeriodIn.
		/// </summary>
		public void SetIntegrationPeriod(float integrationTime, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			byte[] period = new byte[4];
			BitConverter.GetBytes(integrationTime).CopyTo(period,0);
			SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD,period,background,
				StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD.ToString(), priority );
		}
        /// <summary>
        /// Forwards to the three-argument overload; subSamples is not sent.
        /// </summary>
        public override void SetIntegrationPeriod(float integrationTime, byte subSamples, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        { SetIntegrationPeriod(integrationTime,background,priority); }

		/// <summary>
		/// Two-byte payload with the resolution in byte 0 and a zero second byte. The response
		/// raises SetResolutionIn.
		/// </summary>
		public void SetResolution(byte resolution,PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			int l_messageId=	(int)StandardBSMessageCodes.CONFIGURERESOLUTION;
			byte[] dataSend = new byte[2];
			dataSend[0] = resolution;
			SendExplicitMessageBS((byte)l_messageId,dataSend,background,
                ((StandardBSMessageCodes)l_messageId).ToString(), priority );
		}
		/// <summary>
		/// Uses the same 2-byte layout as SetMonitor, with the range code in byte 0.
		/// </summary>
		public void SetFrequencyInputRange(byte range,PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			int l_messageId=	(int)StandardBSMessageCodes.CONFIGUREFREQUENCY;
			byte[] dataSend = new byte[2];
			dataSend[0] = range;
			SendExplicitMessageBS((byte)l_messageId,dataSend,background,
                ((StandardBSMessageCodes)l_messageId).ToString(), priority );
		}

		/// <summary>
		/// Sends the gain as a 4-byte float, with no response event for this code.
		/// </summary>
		public void SetMonitorGain(float gain,PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			int l_messageId=	(int)StandardBSMessageCodes.CONFIGUREMONITORGAIN;
			byte[] dataSend = new byte[4];
			BitConverter.GetBytes(gain).CopyTo(dataSend,0);
			SendExplicitMessageBS((byte)l_messageId,dataSend,background,
                ((StandardBSMessageCodes)l_messageId).ToString(), priority );
		}

		/// <summary>
		/// Two-byte payload with the mode in byte 0. The value is sent as given, not reduced to 0
		/// or 1.
		/// </summary>
		public void SetLogOutputMode(byte enabled,PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			int l_messageId=	(int)StandardBSMessageCodes.CONFIGURELOGOUTPUTMODE;
			byte[] dataSend = new byte[2];
			dataSend[0] = enabled;
			SendExplicitMessageBS((byte)l_messageId,dataSend,background,
                ((StandardBSMessageCodes)l_messageId).ToString(), priority );
		}

		/// <summary>
		/// The payload is a single 4-byte float, so the length is 4*1. The response raises
		/// SetRangeIn.
		/// </summary>
		public void SetRange(float amps,PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			int length = 4*0x1;
			byte[] range = new byte[length];
			BitConverter.GetBytes(amps).CopyTo(range,0);
			SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE,range,background,
				StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE.ToString(), priority );
		}
        /// <summary>
        /// Forwards without subSamples, like the period overload.
        /// </summary>
        public override void SetRange(float amps, byte subSamples, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        { SetRange(amps,background,priority); }

		/// <summary>
		/// Builds a 6-byte payload: reset time at 0..1, settle time at 2..3, then the front and
		/// back sw1 bytes at 4 and 5. No capacitor index is included.
		/// </summary>
		public void SetResetTime(ushort resetTime,ushort settleTime, byte sw1TimeFront,byte sw1TimeBack,PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			byte[] temp = BitConverter.GetBytes(resetTime);
			byte[] temp2 = BitConverter.GetBytes(settleTime);
			byte[] data = new byte[temp.Length+temp2.Length+0x2];
			int x=0;
			temp.CopyTo(data,x);
			x += 2;
			temp2.CopyTo(data, x);
			x += 2;
			data[x++] = sw1TimeFront;
			data[x++] = sw1TimeBack;
			SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET,data,background,
				StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET.ToString(), priority );
		}

		public void Calibrate(bool runRoutine, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			int length = 0x1*0x1 +0x1;
			byte[] cal = new byte[length];
			// Byte 0 is the inverse of runRoutine: 0 when the routine should run and 1 when it
			// should not. Byte 1 stays 0, and the response raises CalibrateIn.
			cal[0] = Convert.ToByte(!runRoutine);
			SendExplicitMessageBS((byte)StandardBSMessageCodes.CALIBRATIONCHARGEGAIN,cal,background,
				StandardBSMessageCodes.CALIBRATIONCHARGEGAIN.ToString(), priority );
		}

        #endregion

    }
}
