using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards
{
	/// <summary>
	/// Base communications class for use with the I404 series of modules.
	/// </summary>
    public class VALBEZA_I404Board : VALBEZA_IBoard
    {
        public const byte CAPACITOR_COUNT = 2;
        public const byte CHANNEL_COUNT = 4;
        public const byte POSITION_COUNT = 2;         

        #region " Structures "
        #region "IDeviceValue"
        /// <summary>
		/// Structure to hold value data from the device.
		/// </summary>
		public struct DeviceValue
		{
			public const int size = 28;
            public VALBEZA_I404Board.DeviceJumper jumper;
			public ushort[] capacitor;
			public short maxExternalHV;
		}
        #endregion
		
		#region "IDeviceJumper"
		/// <summary>
        /// Structure to hold values from the Jumpers.
        /// </summary>
        public struct DeviceJumper
        {
            public byte hvExternal;
            public bool hvExternalNeg;
            public bool capacitorSmall;
            public bool capacitorLarge;
            public bool sw1;
            public bool reserved;
        }
		#endregion
		
		#region " DeviceStatusInDelegate "
		/// <summary>
		/// Delegate for the DeviceStatusIn event, which is called when byte messages are received.
		/// </summary>
        /// <param name="triggerCount">The value of the trigger count.</param>
        /// <param name="digital">The value of the byte struct.</param>
        [ComVisibleAttribute(false)]
        public delegate void DeviceStatusInDelegate(UInt32 triggerCount, VALBEZA_I404Board.DeviceDigital digital);

		/// <summary>
		/// Event that occurs when byte data is received.  Client applications can register an
		/// event handler for this event in order to receive notification when byte messages are received
		/// from the device.
		/// </summary>
        public event DeviceStatusInDelegate DeviceStatusIn;
		#endregion
		
	    #region " DataStreamDelegate "
        /// <summary>
        /// Delegate for the StreamIn event, called when data stream packets are received from
        /// the device.
        /// </summary>
        /// <param name="packets">Array of data stream packets.</param>
        /// <param name="done">Has the data stream completed or not.</param>
        [ComVisibleAttribute(false)]
        public delegate void DataStreamDelegate(DataStreamPacket[] packets, bool done);
		
		/// <summary>
		/// Event that occurs when data stream packets are received.  Client applications can register an
		/// event handler for this event to receive notification when the device calls the data strm
		/// packets back to the library.
		/// </summary>
		public event DataStreamDelegate DataStreamIn;
		#endregion
		
		#region " GetValueDelegate "
		/// <summary>
		/// Delegate for the DeviceValueIn event, which is called when the value block is received.
		/// </summary>
		/// <param name="value">The value of the structure.</param>
        [ComVisibleAttribute(false)]
        public delegate void GetValueDelegate(VALBEZA_I404Board.DeviceValue value);

		/// <summary>
		/// Event that occurs when Data messages are received.  Client applications can register an
		/// event handler for this event in order to receive notification when Data messages are received
		/// from the device.
		/// </summary>
		public event GetValueDelegate DeviceValueIn;
		#endregion
		
		#region " GetConfigurationDelegate "
		/// <summary>
		/// Delegate for the DeviceConfigurationIn event, which is called when the configuration block is
		/// received.
		/// </summary>
		/// <param name="configuration">The value of the structure.</param>
        [ComVisibleAttribute(false)]
        public delegate void GetConfigurationDelegate(VALBEZA_I404Board.DeviceConfiguration configuration);

		/// <summary>
		/// Event that occurs when Data messages are received.  Client applications can register an
		/// event handler for this event in order to receive notification when Data messages are received
		/// from the device.
		/// </summary>
		public event GetConfigurationDelegate DeviceConfigurationIn;
		#endregion

		#region " GetCalibrationDelegate "
		/// <summary>
		/// Delegate for the DeviceCalibrationIn event, which is called when the calibration block is
		/// received.
		/// </summary>
		/// <param name="calibration">The value of the structure.</param>
        [ComVisibleAttribute(false)]
        public delegate void GetCalibrationDelegate(VALBEZA_I404Board.DeviceCalibration calibration);

		/// <summary>
		/// Event that occurs when Data messages are received.  Client applications can register an
		/// event handler for this event in order to receive notification when Data messages are received
		/// from the device.
		/// </summary>
		public event GetCalibrationDelegate DeviceCalibrationIn;
		#endregion
		
		#region " GetOutputDelegate "
		/// <summary>
		/// Delegate for the DeviceOutputIn event, which is called when the output block is received.
		/// </summary>
		/// <param name="output">The value of the structure.</param>
        [ComVisibleAttribute(false)]
        public delegate void GetOutputDelegate(VALBEZA_I404Board.DeviceOutput output);

		/// <summary>
		/// Event that occurs when Data messages are received.  Client applications can register an
		/// event handler for this event in order to receive notification when Data messages are received
		/// from the device.
		/// </summary>
		public event GetOutputDelegate DeviceOutputIn;
		#endregion

		/// <summary>
		/// Structure to hold configuration values from the device.
		/// </summary>
		public struct DeviceConfiguration
		{
			public const int size = 22;
			public Int16 externalBiasMax;
		}
		
		/// <summary>
		/// Structure to hold calibration values from the device.
		/// </summary>
		public struct DeviceCalibration
		{
			public const int size = 94;
			public bool[] valid;
			public float[,] gain;
			public Int32[,] offset;       
			public float[] compGain;
			public float[] compOffset;
			public bool mapCompensatedValues;       
		}

		/// <summary>
		/// Structure to hold output values from the device.
		/// </summary>
		public struct DeviceOutput : IIDeviceOutput
		{
			public const int size = 66;

            private byte _capacitor;
            public byte calibrationSource;
            private float _period;
            private float _range;
            private float _triggerDelay;
            private UInt32 _triggerPoints;
            private bool _triggerPolarity;
            private byte _triggerSource;
            private Int16 _externalBias;
            private UInt16[] _resetTime;
            private UInt16[] _settleTime;
            private UInt16 _setupTime;
			public UInt16[] resetTimeActual;
			public byte[] sw1Time;
			public byte integrationAvg;
			public byte readAvg;
			public byte resolution;
			public byte monitor;
			public byte frequencyInputRange;
            public UInt16 positionMinimum;
            public byte positionPolarity;

            /// <summary>
            /// The value of the capacitor
            /// </summary>
            public byte capacitor
            {
                get { return _capacitor; }
                set { _capacitor = value; }
            }

            /// <summary>
            /// N/A for I404
            /// </summary>
            public byte accumulation
            {
                // Accumulation does not apply to this module, so both accessors always throw.
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            /// <summary>
            /// The value of the integration period in seconds.
            /// </summary>
            public float period
            {
                get { return _period; }
                set { _period = value; }
            }

            /// <summary>
            /// The integration range.
            /// </summary>
            public float range
            {
                get { return _range; }
                set { _range = value; }
            }

            /// <summary>
            /// N/A for I404
            /// </summary>
            public byte subSamples
            {
                // Subsamples do not apply to this module, so both accessors always throw.
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            /// <summary>
            /// The value of the trigger delay.
            /// </summary>
            public float triggerDelay
            {
                get { return _triggerDelay; }
                set { _triggerDelay = value; }
            }

            /// <summary>
            /// The value of the trigger points.
            /// </summary>
            public UInt32 triggerPoints
            {
                get { return _triggerPoints; }
                set { _triggerPoints = value; }
            }

            /// <summary>
            /// Flag which indicates the trigger polarity.
            /// </summary>
            public bool triggerPolarity
            {
                get { return _triggerPolarity; }
                set { _triggerPolarity = value; }
            }

            /// <summary>
            /// This value is an enumeration which indicates the trigger source.
            /// </summary>
            public byte triggerSource
            {
                get { return _triggerSource; }
                set { _triggerSource = value; }
            }

            /// <summary>
            /// The value of the external bias limit, expressed in V
            /// </summary>
            public Int16 externalBias
            {
                get { return _externalBias; }
                set { _externalBias = value; }
            }

            /// <summary>
            /// Array of reset times (uS), representing the "on" part of the SW2 clock
            /// </summary>
            public UInt16[] resetTime
            {
                get { return _resetTime; }
                set { _resetTime = value; }
            }

            /// <summary>
            /// Array of settle times (uS), representing the "off" part of the SW2 clock
            /// </summary>
            public UInt16[] settleTime
            {
                get { return _settleTime; }
                set { _settleTime = value; }
            }

            /// <summary>
            /// One setup time (uS), representing the post "on" part of the SW1 clock
            /// </summary>
            public UInt16 setupTime
            {
                get { return _setupTime; }
                set { _setupTime = value; }
            }
		}

		/// <summary>
		/// The header, be, and digital structures make up the specific portion of the IDeviceDataOut
		/// structure for the I404 Series.
		/// </summary>
		public struct DeviceDataOut : IIDeviceDataOut
		{
			public const ushort size = 42;
            private VALBEZABoard.MessageHeader _header;
            private UInt32 _triggerCount;
            public VALBEZA_I404Board.DeviceDigital digital;
            private bool[] _overrangeFlags;
            private UInt32 _overrangeMask;
            private float[] _data;
            public float[] position;

            public VALBEZABoard.MessageHeader header
            {
                get { return _header; }
                set { _header = value; }
            }

            public UInt32 triggerCount
            {
                get { return _triggerCount; }
                set { _triggerCount = value; }
            }

            public bool[] overrangeFlags
            {
                get { return _overrangeFlags; }
                set { _overrangeFlags = value; }
            }

            public UInt32 overrangeMask
            {
                get { return _overrangeMask; }
                set { _overrangeMask = value; }
            }

            public float time
            {
                // The packet carries no time field, so both accessors always throw. Use GetTime
                // with the trigger count instead.
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }
              
            public float[] data
            {
                get { return _data; }
                set { _data = value; }
            }
		}
		
		/// <summary>
		/// Byte data structure.
		/// </summary>
		public struct DeviceDigital : IIDeviceDigital 
		{
            private bool _measuring;
            private bool _triggering;
			private bool _calibrated;
			private bool _hvEnable;
			private bool _gate;
			public bool reserved;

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
		#endregion
		
		#region " Enumerations/Delegates "	
		public enum StandardBSMessageCodes
        {
            CALIBRATIONCHARGEGAIN = 1,
			CALIBRATIONCHARGESOURCE = 2,
			CALIBRATIONRCL = 3,
            CALIBRATIONSAVE = 4,
            CONFIGUREAVERAGING = 5,
            CONFIGURECAPACITOR = 6,
            CONFIGUREGATEEXTERNALPOLARITY = 7,
            CONFIGUREGATEINTERNALPERIOD = 8,
            CONFIGUREGATEINTERNALRANGE = 9,
            CONFIGUREGATEINTERNALRESET = 10,
            CONFIGUREHIVOLTAGEEXTERNALMAXVALUE = 11,
            CONFIGUREHIVOLTAGEEXTERNALVOLTS = 12,
            CONFIGUREMONITOR = 13,
            FETCHCHARGE = 14,
            FETCHEXTERNAL = 15,
            FETCHDIGITAL = 16,
            CONFIGUREPOSITION = 17,
            CONFIGURERESOLUTION = 18,
            CONFIGUREFREQUENCY = 19,
            CALIBRATIONCOMPENSATIONFACTORS = 20,
            // The bias names the windows and testers use.
            CMD_SET_EXTERNAL_BIAS_VOLTAGE = CONFIGUREHIVOLTAGEEXTERNALVOLTS, CMD_SET_EXTERNAL_BIAS_VOLTAGE_MAX = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
        }

        public enum TriggerSources
        {
            TRIGGERSOURCEINTERNAL = 1,
            TRIGGERSOURCEGATED = 2,
            TRIGGERSOURCETRIGGERED = 3,
            TRIGGERSOURCEMESSAGE = 4
        }
		#endregion
		
        #region " Private/Store "
		DeviceCalibration _calibration;
		DeviceConfiguration _configuration;
		DeviceOutput _output;
		DeviceValue _value;
		bool _Calibrated = false;
        #endregion

        #region " Public Events "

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
        public event PSIElement.CommandReceived CalibrationCompensationFactorsIn;

        #endregion

        #region " Public/Properties "
        /// <summary>
        /// Device calibration data.
        /// </summary>
        [BrowsableAttribute(false)]
        public DeviceCalibration calibration
        {
            get { return _calibration; }
        }

        /// <summary>
        /// Device configuration data.
        /// </summary>
        [BrowsableAttribute(false)]
        public DeviceConfiguration configuration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// Device output data.
        /// </summary>
        [BrowsableAttribute(false)]
        public override IIDeviceOutput output
        {
            get { return _output; }
        }

        /// <summary>
        /// Device value data.
        /// </summary>
        [BrowsableAttribute(false)]
        public DeviceValue value
        {
            get { return _value; }
        }

		/// <summary>
		/// Flag which indicates whether the device is calibrated.
		/// </summary>
		[BrowsableAttribute(false)]
		public bool Calibrated
        {
			get { return _Calibrated; }
		}

		/// <summary>
		/// External bias high voltage maximum value.
		/// </summary>
		[BrowsableAttribute(false)]
        protected override Int16 ExternalHV
        {
			get { return _value.maxExternalHV; }
		}

        /// <summary>
        /// I404 number of channels.
        /// </summary>
        [BrowsableAttribute(false)]
        public override short ChannelCount
        {
            get { return CHANNEL_COUNT; }
        }
        #endregion

        #region " Constructors / Destructors "

        public VALBEZA_I404Board()
        {
            DeviceType = VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I404;
        }

        #endregion
        #region "Public"
        /// <summary>
        /// This holds the last trigger count that was published. It starts at 0, so a first packet
        /// whose count is 0 is treated as a duplicate and not published.
        /// </summary>
        public UInt32 _triggerCountLast = 0;

        #region " Public Methods "

        /// <summary>
        /// Gets the time value associated with a particular trigger value.  The format of the returned
        /// time value is fractional Seconds.
        /// </summary>
        public override float GetTime(UInt32 triggerCount, float time)
		{
			float t;

			// Before any output packet has been decoded, these arrays are null and the time is
			// reported as 0.
			if (output.resetTime != null && output.settleTime != null)
			{
				// The times are stored in microseconds and are scaled to seconds here. The
				// capacitor index must be below CAPACITOR_COUNT, or the array access throws.
				float reset = (_output.resetTimeActual[output.capacitor] * 0.000001f);
				float settle = (output.settleTime[output.capacitor] * 0.000001f);
				float setup = (output.setupTime * 0.000001f);

				// Time from the start to the end of trigger N is one settle, plus N periods, plus
				// (N-1) gaps of reset + settle + setup. For example, with settle 100 µs, period
				// 0.01 s, reset 50 µs, setup 20 µs and N = 3: 0.0001 + 0.03 + 2 × 0.00017 =
				// 0.03044 s. For N = 0 the unsigned subtraction wraps, and the int cast turns it
				// into -1.
				t = settle + (triggerCount * output.period) + ((int)(triggerCount - 1) * (reset + settle + setup));
			}
			else
				t = 0;

			return t;
		}
	
		/// <summary>
		/// Used to get the Standard BS command for a particular enum
		/// </summary>
		public override byte GetStandardBSMessageCode(string message)
		{
			// Enum.Parse throws ArgumentException on a name that is not in StandardBSMessageCodes,
			// and the match is case-sensitive.
			System.Object o = Enum.Parse(typeof(StandardBSMessageCodes), message);
			StandardBSMessageCodes value = (StandardBSMessageCodes)o;
			return (byte)value;
		}

        /// <summary>
        /// The I404 does not support trigger accumulation
        /// </summary>
        public override void SetDeviceMode(byte accumulateMode, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // This always throws, so base-class callers that set a mode must not be used with this
            // board.
            throw new NotSupportedException("The I404 does not support accumulation");
        }
        
        /// <summary>
        /// Set integration averaging.
        /// </summary>
        public void SetAveraging(byte integrationAvg, byte readAvg, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Integration averaging goes in the first byte and read averaging in the second.
            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREAVERAGING, new byte[2] { integrationAvg, readAvg }, background, StandardBSMessageCodes.CONFIGUREAVERAGING.ToString(), priority);
        }

        #endregion

        #region " Protected/Overrides "
        /// <summary>
        /// Processes the respons from the device that come during Trigger mode
        /// </summary>
        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
		{			
			// Packets with an error or a length other than 42 bytes are dropped silently. The 42
			// bytes are a 12-byte header, a 4-byte trigger count, 1 status byte, 1 overrange byte,
			// 4 channel floats (16) and 2 position floats (8).
			if (!IOmessage.Error && IOmessage.Data.Length == DeviceDataOut.size)
			{
                DeviceDataOut iomessage = new DeviceDataOut();

                iomessage.header = this.GetMessageHeader(IOmessage.Data);

                // The header takes bytes 0 to 11, so the trigger count starts at offset 12.
                int z = 12;
                iomessage.triggerCount = BitConverter.ToUInt32(IOmessage.Data, z);
                z += 4;
                
				#region " Byte Codes Variables "
                // The status byte holds one flag per bit: 0x01 measuring, 0x02 triggering, 0x04
                // calibrated, 0x08 HV enable, 0x10 gate. Bits 0x20 to 0x80 are ignored.
                iomessage.digital.measuring = ((byte)(IOmessage.Data[z] & 0x01) == 0x01);
                // Measuring, triggering and calibrated are cached on the board as well as in the
                // packet, so the properties follow the latest status byte.
                _Measuring = iomessage.digital.measuring;
                iomessage.digital.triggering = ((byte)(IOmessage.Data[z] & 0x02) == 0x02);
                _Triggering = iomessage.digital.triggering;
                iomessage.digital.calibrated = ((byte)(IOmessage.Data[z] & 0x04) == 0x04);
                _Calibrated = iomessage.digital.calibrated;
                iomessage.digital.hvEnable = ((byte)(IOmessage.Data[z] & 0x08) == 0x08);
                iomessage.digital.gate = ((byte)(IOmessage.Data[z] & 0x10) == 0x10);                
                z++;

                // The status event is raised for every valid packet, before the duplicate check
                // below. Subscribers therefore see a status update even when no new measurement is
                // published.
                if (DeviceStatusIn != null)
                    DeviceStatusIn(iomessage.triggerCount, iomessage.digital);                    
				#endregion

                // A measurement is published only when the header time is available and the
                // trigger count differs from the last one published. A repeated count is treated
                // as a duplicate. Because only the last count is kept, a count that comes back
                // after a different one is published again.
                if (iomessage.header.a500Time != DATA_NOT_AVAILABLE && _triggerCountLast != iomessage.triggerCount)
                {
                    // The count is recorded before decoding, so a later packet with the same count
                    // is skipped.
                    _triggerCountLast = iomessage.triggerCount;
                    iomessage.data = new float[CHANNEL_COUNT];
                    iomessage.position = new float[POSITION_COUNT];
                    iomessage.overrangeFlags = new bool[CHANNEL_COUNT];
                    // In the overrange byte, bit n flags channel n. For example, a mask of 0x05
                    // marks channels 0 and 2. Bits above the fourth channel are kept in the mask
                    // but get no flag.
                    iomessage.overrangeMask = IOmessage.Data[z++];

                    byte z2 = 0x01;

                    // Output formatting 
                    for (byte count = 0; count < CHANNEL_COUNT; count++)
                    {
                        iomessage.overrangeFlags[count] = (((iomessage.overrangeMask & z2) == z2) ? true : false);
                        z2 <<= 1;
                    }

                    // The channel floats follow the overrange byte at offsets 18 to 33, and the
                    // position floats at 34 to 41.
                    for (byte count = 0; count < CHANNEL_COUNT; count++)
                    {
                        iomessage.data[count] = BitConverter.ToSingle(IOmessage.Data, z);
                        z += sizeof(float);
                    }

                    for (byte count = 0; count < POSITION_COUNT; count++)
                    {
                        iomessage.position[count] = BitConverter.ToSingle(IOmessage.Data, z);
                        z += sizeof(float);
                    }

                    this.OnDeviceIOIn(iomessage);
                }
            }
		}

		protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
		{
			// Any exception from decoding or from a subscriber is swallowed, so one bad response
			// or handler does not stop later responses from being processed.
			try
			{
				switch (BSmessage.Command)
				{		
					case (byte)StandardBSMessageCodes.CALIBRATIONRCL:
                        if (this.CalibrationRclIn != null)
                            CalibrationRclIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        break;

					case (byte)StandardBSMessageCodes.CALIBRATIONSAVE:
						if (this.SaveCalibrationIn != null)
                            SaveCalibrationIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
						break;

					case (byte)StandardBSMessageCodes.FETCHEXTERNAL:
                        if (this.GetExternalBiasIn != null)
                            GetExternalBiasIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
                        break;

					case (byte)StandardBSMessageCodes.CALIBRATIONCHARGEGAIN:
                        if (this.CalibrateIn != null)
                            CalibrateIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        break;

					case (byte)StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALMAXVALUE:
						if (this.SetExternalBiasMaxIn != null)
                            SetExternalBiasMaxIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
						break;

    				case (byte)StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALVOLTS:
						if (this.SetExternalBiasIn != null)
                            SetExternalBiasIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
						break;
					
					case (byte)StandardBSMessageCodes.CALIBRATIONCHARGESOURCE:
                        if (this.SetCalibrationCurrentIn != null)
                            SetCalibrationCurrentIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
                        break;

					case (byte)StandardBSMessageCodes.CONFIGURECAPACITOR:                        
						if (this.SetCapacitorIn != null)
                            SetCapacitorIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
						break;

    				case (byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD:						
						if (this.SetPeriodIn != null)
                            SetPeriodIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
						break;

    				case (byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE:						
						if (this.SetRangeIn != null)
                            SetRangeIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
						break;

    				case (byte)StandardBSMessageCodes.CONFIGURERESOLUTION:						
						if (this.SetResolutionIn != null)
                            SetResolutionIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
						break;

    				case (byte)StandardBSMessageCodes.CALIBRATIONCOMPENSATIONFACTORS:
						if (this.CalibrationCompensationFactorsIn != null)
                            CalibrationCompensationFactorsIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
		{
			DeviceOutput o = new DeviceOutput();
			// Packets with an error or the wrong length are ignored without raising
			// DeviceOutputIn.
			if (!output.Error && output.Data.Length == DeviceOutput.size)
			{
				int z = 0;
				// Fields are read in fixed wire order, little-endian as BitConverter reads on the
				// platform. Reordering any read shifts every later field.
				o.capacitor = output.Data[z++];
				o.calibrationSource = output.Data[z++];
				o.period = System.BitConverter.ToSingle(output.Data, z);
				z += sizeof(float);
				o.range = System.BitConverter.ToSingle(output.Data, z);
				z += sizeof(float);
				o.triggerDelay = System.BitConverter.ToSingle(output.Data, z);
				z += sizeof(float);
				o.triggerPoints = System.BitConverter.ToUInt32(output.Data, z);
				z += sizeof(UInt32);
				// The stored trigger polarity is the inverse of the wire byte: a nonzero byte
				// gives false and zero gives true.
				o.triggerPolarity = (System.BitConverter.ToBoolean(output.Data, z) ? false : true);
				z += sizeof(bool);
                o.triggerSource = output.Data[z++];
				o.externalBias = System.BitConverter.ToInt16(output.Data, z);
				z += sizeof(Int16);
                // Both reset-time arrays are sized per capacitor. All requested values are read
                // first, then all actual values, not interleaved.
                o.resetTime = new UInt16[CAPACITOR_COUNT];
                o.resetTimeActual = new UInt16[CAPACITOR_COUNT];
                for (byte count = 0; count < CAPACITOR_COUNT; count++)
				{
                    o.resetTime[count] = System.BitConverter.ToUInt16(output.Data, z);
					z += sizeof(UInt16);
				}
				for (byte count = 0; count < CAPACITOR_COUNT; count++)
				{
					o.resetTimeActual[count] = System.BitConverter.ToUInt16(output.Data, z);
					z += sizeof(UInt16);
				}
				o.settleTime = new UInt16[CAPACITOR_COUNT];
				for (byte count = 0; count < CAPACITOR_COUNT; count++)
				{
					o.settleTime[count] = System.BitConverter.ToUInt16(output.Data, z);
					z += sizeof(UInt16);
				}
				o.setupTime = System.BitConverter.ToUInt16(output.Data, z);
				z += sizeof(UInt16);
				o.sw1Time = new byte[2];
				o.sw1Time[0] = output.Data[z++];
				o.sw1Time[1] = output.Data[z++];
				o.integrationAvg = output.Data[z++];
				o.readAvg = output.Data[z++];
				o.resolution = output.Data[z++];
				o.monitor = output.Data[z++];
				o.frequencyInputRange = output.Data[z++];
				o.positionMinimum = System.BitConverter.ToUInt16(output.Data, z);
				z += sizeof(UInt16);
                o.positionPolarity = output.Data[z++];
                    
				// The cached output is replaced only after every field has decoded, so readers
				// never see a half-filled structure. Packets that fail the length check leave the
				// previous output in place.
				_output = o;
								
				if (DeviceOutputIn != null)
					DeviceOutputIn(o);
			}
		}

		protected override void ProcessBoardValue(VALBEZALoopInMessage value)
		{
			int z = 0;
            DeviceValue v = new DeviceValue();
 			if (!value.Error && value.Data.Length == DeviceValue.size)
			{ 
                UInt16 n = BitConverter.ToUInt16(value.Data, z);
                z += sizeof(UInt16);
                // The low three bits of the jumper word give the external HV setting (0 to 7).
                // Bits 0x08, 0x10 and 0x20 are the negative-HV flag and the small and large
                // capacitor jumpers. sw1 and reserved are never set here and stay false.
                v.jumper.hvExternal = (byte)(n & 0x0007);
                v.jumper.hvExternalNeg = System.Convert.ToBoolean(n & 0x0008);
                v.jumper.capacitorSmall = System.Convert.ToBoolean(n & 0x0010);
                v.jumper.capacitorLarge = System.Convert.ToBoolean(n & 0x0020);
					
                v.capacitor = new UInt16[CAPACITOR_COUNT];

                // One 16-bit capacitor value is read per capacitor, starting at offset 2, and the
                // HV maximum follows at offset 6.
                for (byte count = 0; count < CAPACITOR_COUNT; count++)
                {
                    v.capacitor[count] = BitConverter.ToUInt16(value.Data, z);
                    z += sizeof(UInt16);
                }

				v.maxExternalHV = System.BitConverter.ToInt16(value.Data, z);
				z += sizeof(Int16);

				// ExternalHV reads maxExternalHV from this cached value, so it reads 0 until the
				// first value packet arrives.
				_value = v;
				if (DeviceValueIn != null)
					DeviceValueIn(v);
			}
		}

		protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
		{
			int z = 0;
			DeviceCalibration c;

            if (!calibration.Error && calibration.Data.Length == DeviceCalibration.size)
            {
                #region "Setup arrays"
                c.valid = new bool[CHANNEL_COUNT];
                c.gain = new float[CAPACITOR_COUNT, CHANNEL_COUNT];
                c.offset = new Int32[CAPACITOR_COUNT, CHANNEL_COUNT];
                c.compGain = new float[CHANNEL_COUNT];
                c.compOffset = new float[CHANNEL_COUNT];
                #endregion

                #region "Get Valid Calibration Channels"
                // Bit n of the first byte marks channel n's calibration as valid.
                byte bitMask = calibration.Data[z++];
                for (byte val = 0; val < CHANNEL_COUNT; val++)
                {
                    c.valid[val] = ((bitMask & (0x01 << val)) != 0) ? true : false;
                }
                #endregion

                #region "Data grab calibration"
                byte z2 = 0;

                // Gains are laid out capacitor-major: all four channels for capacitor 0, then all
                // four for capacitor 1. Thirty-two bytes start at offset 1.
                for (byte count = 0; count < CAPACITOR_COUNT; count++)
                {
                    for (z2 = 0; z2 < CHANNEL_COUNT; z2++)
                    {
                        c.gain[count, z2] = System.BitConverter.ToSingle(calibration.Data, z);
                        z += sizeof(float);
                    }
                }

                for (byte count = 0; count < CAPACITOR_COUNT; count++)
                {
                    for (z2 = 0; z2 < CHANNEL_COUNT; z2++)
                    {
                        // Each offset is sent as a 16-bit signed value and widened into the Int32
                        // array. The reader advances by 2 bytes, not 4.
                        c.offset[count, z2] = System.BitConverter.ToInt16(calibration.Data, z);
                        z += sizeof(Int16);
                    }
                }

                for (byte count = 0; count < CHANNEL_COUNT; count++)
                {
                    c.compGain[count] = System.BitConverter.ToSingle(calibration.Data, z);
                    // A NaN compensation factor, such as one from uninitialised module storage, is
                    // replaced with 0 so it does not spread through later arithmetic.
                    if (Single.IsNaN(c.compGain[count])) c.compGain[count] = 0;
                    z += sizeof(float);
                }

                for (byte count = 0; count < CHANNEL_COUNT; count++)
                {
                    c.compOffset[count] = System.BitConverter.ToSingle(calibration.Data, z);
                    if (Single.IsNaN(c.compOffset[count])) c.compOffset[count] = 0;
                    z += sizeof(float);
                }

                // Any nonzero byte turns on mapping of compensated values.
                c.mapCompensatedValues = ((calibration.Data[z++] == 0) ? false : true);
                #endregion

                // The struct is assigned only when the length check passes. Every array is
                // therefore allocated before it is cached.
                _calibration = c;
                if (DeviceCalibrationIn != null)
                    DeviceCalibrationIn(c);
            }
		}

		protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
		{
			int z = 0;
			DeviceConfiguration c;
			if (!configuration.Error && configuration.Data.Length == DeviceConfiguration.size)
			{
				// Only the first two bytes of the configuration block are decoded.
				c.externalBiasMax = BitConverter.ToInt16(configuration.Data, z);
			    z += sizeof(Int16);
			    
				_configuration = c;
			    if (DeviceConfigurationIn != null)
					DeviceConfigurationIn(c);
			}
		}		
        #endregion

        #region " Protected/New "
        /// <summary>
        /// Sets the monitor state (on/off).
        /// </summary>
        /// <param name="monitor">Monitor state.</param>
        /// <param name="background">Background flag.</param>
        /// <param name="priority">Message priority.</param>
        public void SetMonitor(byte monitor, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The module takes a two-byte payload here. The second byte is always 0.
            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREMONITOR, new byte[2] { monitor, 0 },
                background, StandardBSMessageCodes.CONFIGUREMONITOR.ToString(), priority);
        }

        /// <summary>
        /// Sets the position acculumation settings.
        /// </summary>
        /// <param name="minimum">Minimum position count.</param>
        /// <param name="polarity">Count when position only Side A or Side B.</param>
        /// <param name="background">Background flag.</param>
        /// <param name="priority">Message priority.</param>
        public void SetPosition(UInt16 minimum, byte polarity, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte[] sendData = new byte[3];

            byte[] tempArr;

            // The minimum takes two bytes, written little-endian as BitConverter writes on the
            // platform, and the polarity byte follows at index 2.
            tempArr = System.BitConverter.GetBytes((UInt16)minimum);
            tempArr.CopyTo(sendData, 0);

            sendData[2] = polarity;

            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREPOSITION, sendData,
                background, StandardBSMessageCodes.CONFIGUREPOSITION.ToString(), priority);
        }

        /// <summary>
        /// Sets the integration period for data accumulation.
        /// </summary>
        /// <param name="integrationTime">Integration period in seconds.</param>
        /// <param name="background">Background flag.</param>
        /// <param name="priority">Message priority.</param>
        public void SetIntegrationPeriod(float integrationTime, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte[] sendData = new byte[sizeof(float)];

            byte[] tempArr;

            tempArr = System.BitConverter.GetBytes(integrationTime);
            tempArr.CopyTo(sendData, 0);

            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD, sendData,
                background, StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD.ToString(), priority);
        }

        /// <summary>
        /// The I404 has no subsamples, so the subSamples argument is ignored.
        /// </summary>
        public override void SetIntegrationPeriod(float integrationTime, byte subSamples, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            this.SetIntegrationPeriod(integrationTime, background, priority);
        }

        /// <summary>
        /// Sets the internal resolution of the module.
        /// </summary>
        /// <param name="resolution">Resolution level.</param>
        /// <param name="background">Background flag.</param>
        /// <param name="priority">Message priority.</param>
        public void SetResolution(byte resolution, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The second payload byte is always 0.
            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGURERESOLUTION, new byte[2] { resolution, 0 }, 
                background, StandardBSMessageCodes.CONFIGURERESOLUTION.ToString(), priority);
        }
         
        /// <summary>
        /// Sets the frequency input range of the module.
        /// </summary>
        /// <param name="range">Range level.</param>
        /// <param name="background">Background flag.</param>
        /// <param name="priority">Message priority.</param>
        public void SetFrequencyInputRange(byte range, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The second payload byte is always 0.
            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREFREQUENCY, new byte[2] { range, 0 }, 
                background, StandardBSMessageCodes.CONFIGUREFREQUENCY.ToString(), priority);
        }

        /// <summary>
        /// Sets the integration range for data accumulation.
        /// </summary>        
        /// <param name="amps">Integration range in amps.</param>
        /// <param name="background">Background flag.</param>
        /// <param name="priority">Message priority.</param>
        public void SetRange(float amps, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte[] sendData = new byte[sizeof(float)];

            byte[] tempArr;

            tempArr = System.BitConverter.GetBytes(amps);
            tempArr.CopyTo(sendData, 0);

            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE, sendData, 
                background, StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE.ToString(), priority);
        }

        /// <summary>
        /// The subSamples argument is ignored, and the range is sent exactly as with the
        /// three-argument form.
        /// </summary>
        public override void SetRange(float amps, byte subSamples, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            this.SetRange(amps, background, priority);
        }

        /// <summary>
        /// Sets the current output by switches SW1 and SW2.
        /// </summary>
        /// <param name="resetTime">Reset time for SW2.</param>
        /// <param name="settleTime">Settle time for SW2.</param>
        /// <param name="sw1TimeFront">Front Panel Start time for SW1.</param>
        /// <param name="sw1TimeBack">Back Panel Start time for SW1.</param>
        /// <param name="background">Background flag.</param>
        /// <param name="priority">Message priority.</param>
        public void SetResetTime(UInt16 resetTime, UInt16 settleTime, byte sw1TimeFront, byte sw1TimeBack, 
            PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // The payload is the reset time and the settle time as 16-bit values, then the front
            // and back SW1 bytes, for 6 bytes in total.
            byte[] eBuff1 = BitConverter.GetBytes((UInt16)resetTime);
            byte[] eBuff2 = BitConverter.GetBytes((UInt16)settleTime);

            byte[] sendData = new byte[(eBuff1.Length + eBuff2.Length + 2)];

            int z = 0;

            eBuff1.CopyTo(sendData, z);
            z +=  eBuff1.Length;

            eBuff2.CopyTo(sendData, z);
            z += eBuff2.Length;

            sendData[z++] = sw1TimeFront;
            sendData[z++] = sw1TimeBack;

            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET, sendData,
                background, StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET.ToString(), priority);
        }

		/// <summary>
		/// Calibrates the charge.
		/// </summary>
		public void Calibrate(bool runRoutine = true, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // The first byte carries the inverse of runRoutine: 0 runs the routine and 1 does not.
            // The second byte is always 0.
            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CALIBRATIONCHARGEGAIN, new byte[2] { System.Convert.ToByte(!runRoutine), 0 }, 
                background, StandardBSMessageCodes.CALIBRATIONCHARGEGAIN.ToString(), priority);
        }

        public void SetCalibrationCompensationFactors(bool mapCompensatedValues, float[] compFactorsGain, float[] compFactorsOffset,
            PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The payload is one flag byte followed by all gain floats and then all offset floats,
            // four bytes each. With four channels that is 1 + 16 + 16 = 33 bytes. The array
            // lengths are sent as given, and both must be non-null.
            byte[] sendData = new byte[1 + compFactorsGain.Length * 4 + compFactorsOffset.Length * 4];

            int z = 0;
            byte[] tempArr;

            sendData[z++] = (byte)((mapCompensatedValues) ? 1 : 0);

            for (int x = 0; x < compFactorsGain.Length; x++)
            {
                tempArr = System.BitConverter.GetBytes((float)compFactorsGain[x]);
                tempArr.CopyTo(sendData, z);
                z += tempArr.Length;
            }

            for (int x = 0; x < compFactorsOffset.Length; x++)
            {
                tempArr = System.BitConverter.GetBytes((float)compFactorsOffset[x]);
                tempArr.CopyTo(sendData, z);
                z += tempArr.Length;
            }

            this.SendExplicitMessageBS((byte)StandardBSMessageCodes.CALIBRATIONCOMPENSATIONFACTORS, sendData,
                background, StandardBSMessageCodes.CALIBRATIONCOMPENSATIONFACTORS.ToString(), priority);
        }
                
        #endregion
        #endregion
	}
}
