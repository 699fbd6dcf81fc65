using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using PrivoVan.PSI.Loops;


namespace PrivoVan.PSI.Boards
{

	/// <summary>
	/// VALBEZA ++ series Board Connection Class.
	/// </summary>
	[ComVisible(false)]
	public class VALBEZA_I400Board : VALBEZA_IBoard
	{

		#region constants

		/// <summary>Maximum capacitors.</summary>
		public const byte CAPACITOR_COUNT = 2;

		/// <summary>Maximum channels.</summary>
		public const byte CHANNEL_COUNT = 4;

		/// <summary>Standard explict codes for this board.</summary>
		public enum StandardBSMessageCodes
		{
			/// <summary>Calibrate the board.</summary>
			CALIBRATIONCHARGEGAIN = 1,
			/// <summary>Calibrate the board.</summary>
			CALIBRATIONCHARGESOURCE = 2,
			/// <summary>Restore calibration to factory setting.</summary>
			CALIBRATIONRCL = 3,
			/// <summary>Save the calibration constants in non-volatile memory.</summary>
			CALIBRATIONSAVE = 4,
			/// <summary>Configure the selected capacitor charge accumulation parameters.</summary>
			CONFIGUREACCUMULATION = 5,
			/// <summary>Configure the selected capacitors.</summary>
			CONFIGURECAPACITOR = 6,
			/// <summary>Configure the external gate polarity.</summary>
			CONFIGUREGATEEXTERNALPOLARITY = 7,
			/// <summary>Configure the internal gate timing period.</summary>
			CONFIGUREGATEINTERNALPERIOD = 8,
			/// <summary>Configure the internal gate timing range.</summary>
			CONFIGUREGATEINTERNALRANGE = 9,
			/// <summary>Configure the internal gate timing reset, settle and setup times.</summary>
			CONFIGUREGATEINTERNALRESET = 10,
			/// <summary>Configure the external bias max value.</summary>
			CONFIGUREHIVOLTAGEEXTERNALMAXVALUE = 11,
			/// <summary>Configure the external bias value.</summary>
			CONFIGUREHIVOLTAGEEXTERNALVOLTS = 12,
			/// <summary>Configure the signal bias max value.</summary>
			CONFIGUREHIVOLTAGESIGNALMAXVALUE = 13,
			/// <summary>Configure the signal bias value.</summary>
			CONFIGUREHIVOLTAGESIGNALVOLTS = 14,
			/// <summary>Fetch the charge for a selected capacitor.</summary>
			FETCHCHARGE = 15,
			/// <summary>Fetch the monitor's HVPS.</summary>
			FETCHMONITOR = 16,
			/// <summary>Fetch the monitor's pressure.</summary>
			FETCHPRESSURE = 17,
			/// <summary>Fetch the monitor's temperature.</summary>
			FETCHTEMPERATURE = 18,
			/// <summary>Fetch the HVPS external bias value.</summary>
			FETCHEXTERNAL = 19,
			/// <summary>Fetch the HVPS signal bias value.</summary>
			FETCHSIGNAL = 20,
			/// <summary>Fetch the the latched digital data.</summary>
			FETCHDIGITAL = 21,
			/// <summary>Calibrate the board external.</summary>
			CALIBRATIONCHARGEGAINEXTERNAL = 22,
			/// <summary>Calibrate the board with factory reference.</summary>
			CALIBRATIONCHARGEGAINFACTORY = 23,
			/// <summary>Calibrate the HVPS channels.</summary>
			CALIBRATIONHV = 24,
			/// <summary>Get the extra HV calibration data.</summary>
			GETEXTRA = 25,
			// The bias names the windows and testers use.
			EXTERN_BIAS = CONFIGUREHIVOLTAGEEXTERNALVOLTS, CommandExternalBias = CONFIGUREHIVOLTAGEEXTERNALVOLTS, EXTERN_MAX = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE, CommandExternalBiasMax = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
			SIGNAL_BIAS = CONFIGUREHIVOLTAGESIGNALVOLTS, CommandSignalBias = CONFIGUREHIVOLTAGESIGNALVOLTS, SIGNAL_MAX = CONFIGUREHIVOLTAGESIGNALMAXVALUE, CommandSignalBiasMax = CONFIGUREHIVOLTAGESIGNALMAXVALUE,
		}

		/// <summary>Trigger sources used.</summary>
		public enum TriggerSources
		{
			/// <summary>Uses the internal gate.</summary>
			TRIGGERSOURCEINTERNAL = 1,
			/// <summary>Uses the external gate.</summary>
			TRIGGERSOURCEGATED = 2,
			/// <summary>Uses triggers.</summary>
			TRIGGERSOURCETRIGGERED = 3,
			/// <summary>Executes the message data stream.</summary>
			TRIGGERSOURCEMESSAGE = 4
		}

		#endregion
		#region std data structures

		/// <summary>General data out</summary>
		public struct DeviceDataOut : IIDeviceDataOut
		{

			/// <summary>Size of the structure.</summary>
			public const ushort size = 38;

			/// <summary>Message header and CPS.</summary>
			public VALBEZABoard.MessageHeader header
			{
				get
				{
					return _header;
				}
				set
				{
					_header = value;
				}
			}

			/// <summary>Trigger count when data was last updated.</summary>
			public uint triggerCount
			{
				get
				{
					return _triggerCount;
				}
				set
				{
					_triggerCount = value;
				}
			}

			/// <summary>Various states.</summary>
			public DeviceDigital digital;

			/// <summary>Channel over range status.</summary>
			public bool[] overrangeFlags
			{
				get
				{
					return _overrangeFlags;
				}
				set
				{
					_overrangeFlags = value;
				}
			}

			/// <summary>Channel over range raw status.</summary>
			public uint overrangeMask
			{
				get
				{
					return _overrangeMask;
				}
				set
				{
					_overrangeMask = value;
				}
			}

			/// <summary>When the data was taken.</summary>
			public float time
			{
				get
				{
					return _time;
				}
				set
				{
					_time = value;
				}
			}

			/// <summary>Data values, V/V.</summary>
			public float[] data
			{
				get
				{
					return _data;
				}
				set
				{
					_data = value;
				}
			}

			/// <summary>Message header</summary>
			private VALBEZABoard.MessageHeader _header;
			/// <summary>Trigger count</summary>
			private uint _triggerCount;
			/// <summary>Over range flags</summary>
			private bool[] _overrangeFlags;
			/// <summary>Over range mask</summary>
			private uint _overrangeMask;
			/// <summary>Time</summary>
			private float _time;
			/// <summary>Data values</summary>
			private float[] _data;

		} // end DeviceDataOut

		/// <summary>General digital states.</summary>
		public struct DeviceDigital : IIDeviceDigital
		{
			/// <summary>True if a measurement is going on.</summary>
			public bool measuring
			{
				get
				{
					return _measuring;
				}
				set
				{
					_measuring = value;
				}
			}

			/// <summary>True if a triggered expected.</summary>
			public bool triggering
			{
				get
				{
					return _triggering;
				}
				set
				{
					_triggering = value;
				}
			}

			/// <summary>True if the board is calibrated.</summary>
			public bool calibrated
			{
				get
				{
					return _calibrated;
				}
				set
				{
					_calibrated = value;
				}
			}

			/// <summary>True if the board's HV enabled.</summary>
			public bool hvEnable
			{
				get
				{
					return _hvEnable;
				}
				set
				{
					_hvEnable = value;
				}
			}

			/// <summary>True if the board's internal gate enabled.</summary>
			public bool gate
			{
				get
				{
					return _gate;
				}
				set
				{
					_gate = value;
				}
			}

			/// <summary>Reserved</summary>
			public bool reserved;

			/// <summary>Measuring state</summary>
			private bool _measuring;
			/// <summary>Triggering state</summary>
			private bool _triggering;
			/// <summary>Calibrated state</summary>
			private bool _calibrated;
			/// <summary>HV enable state</summary>
			private bool _hvEnable;
			/// <summary>Gate state</summary>
			private bool _gate;

		} // end DeviceDigital

		#endregion
		#region delegates

		/// <summary>Board statuses.</summary>
		/// <param name="triggerCount">Trigger count when data was last updated.</param>
		/// <param name="digital">Various states.</param>
		[ComVisible(false)]
		public delegate void DeviceStatusInDelegate(uint triggerCount, DeviceDigital digital);

		/// <summary>Device value.</summary>
		/// <param name="value">See <see cref="DeviceValue"/></param>
		[ComVisible(false)]
		public delegate void GetValueDelegate(DeviceValue value);

		/// <summary>Device configuration.</summary>
		/// <param name="configuration">See <see cref="DeviceConfiguration"/></param>
		[ComVisible(false)]
		public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);

		/// <summary>Device calibration.</summary>
		/// <param name="calibration">See <see cref="DeviceCalibration"/></param>
		[ComVisible(false)]
		public delegate void GetCalibrationDelegate(DeviceCalibration calibration);

		/// <summary>Device extra.</summary>
		/// <param name="calibration">See <see cref="DeviceExtra"/></param>
		[ComVisible(false)]
		public delegate void GetExtraDelegate(DeviceExtra calibration);

		/// <summary>Device output.</summary>
		/// <param name="output">See <see cref="DeviceOutput"/></param>
		[ComVisible(false)]
		public delegate void GetOutputDelegate(DeviceOutput output);

		/// <summary>Data stream status.</summary>
		/// <param name="packets">The packet data.</param>
		/// <param name="done">True if the packet is last one.</param>
		[ComVisible(false)]
		public delegate void DataStreamDelegate(DataStreamPacket[] packets, bool done);
		#endregion
		#region policy

		/// <summary>Event raised when the device statues has been changed.</summary>
		public event DeviceStatusInDelegate DeviceStatusIn;

		/// <summary>Data stream packets have been received.</summary>
		public event DataStreamDelegate DataStreamIn;

		/// <summary>Board values.</summary>
		public event GetValueDelegate DeviceValueIn;

		/// <summary>Board configuration values.</summary>
		public event GetConfigurationDelegate DeviceConfigurationIn;

		/// <summary>Board calibration values.</summary>
		public event GetCalibrationDelegate DeviceCalibrationIn;

		/// <summary>Extra data.</summary>
		public event GetExtraDelegate DeviceExtraIn;

		/// <summary>Board output settings.</summary>
		public event GetOutputDelegate DeviceOutputIn;

		/// <summary>The board's monitor voltage has been fetched.</summary>
		public event PSIElement.DataIn GetMonitorVoltageIn;

		/// <summary>The board's pressure has been fetched.</summary>
		public event PSIElement.DataIn GetPressureIn;

		/// <summary>The board's temperature has been fetched.</summary>
		public event PSIElement.DataIn GetTemperatureIn;

		/// <summary>The board's signal bias voltage has been fetched.</summary>
		public event PSIElement.DataIn GetSignalBiasIn;

		/// <summary>The board's external voltage bias has been fetched.</summary>
		public event PSIElement.DataIn GetExternalBiasIn;

		/// <summary>Calibration constants were saved.</summary>
		public event PSIElement.CommandReceived SaveCalibrationIn;

		/// <summary>Device has been calibrated.</summary>
		public event PSIElement.CommandReceived CalibrateIn;

		/// <summary>Device signal bias max value set.</summary>
		public event PSIElement.CommandReceived SetSignalBiasMaxIn;

		/// <summary>Device signal bias value set.</summary>
		public event PSIElement.CommandReceived SetSignalBiasIn;

		/// <summary>Device external bias max value set.</summary>
		public event PSIElement.CommandReceived SetExternalBiasMaxIn;

		/// <summary>Device external bias value set.</summary>
		public event PSIElement.CommandReceived SetExternalBiasIn;

		/// <summary>Device mode set.</summary>
		public event PSIElement.CommandReceived SetDeviceModeIn;

		/// <summary>Calibration source set.</summary>
		public event PSIElement.CommandReceived SetCalibrationCurrentIn;

		/// <summary>Device has been calibrated factory.</summary>
		public event PSIElement.CommandReceived FactoryCalibrateIn;

		/// <summary>Device has been returned to factory calibration.</summary>
		public event PSIElement.CommandReceived CalibrationRclIn;

		/// <summary>Device capacitor selection set.</summary>
		public event PSIElement.CommandReceived SetCapacitorIn;

		/// <summary>Device period set.</summary>
		public event PSIElement.CommandReceived SetPeriodIn;

		/// <summary>Device range set.</summary>
		public event PSIElement.CommandReceived SetRangeIn;

		/// <summary>Device signal external calibration is completed.</summary>
		public event PSIElement.CommandReceived ExternalCalibrateIn;

		#endregion
		#region config

		/// <summary>Device settings.</summary>
		[Browsable(false)]
		public DeviceCalibration calibration
		{
			get
			{
				return this._calibration;
			}
		}

		/// <summary>Device settings.</summary>
		[Browsable(false)]
		public DeviceConfiguration configuration
		{
			get
			{
				return this._configuration;
			}
		}

		/// <summary>Device settings.</summary>
		[Browsable(false)]
		public override IIDeviceOutput output
		{
			get
			{
				return (IIDeviceOutput)this._output;
			}
		}

		/// <summary>Device value settings.</summary>
		[Browsable(false)]
		public DeviceValue value
		{
			get
			{
				return this._value;
			}
		}

		/// <summary>Data capture.</summary>
		[Browsable(false)]
		public DataStream ds
		{
			get
			{
				return _ds;
			}
		}

		/// <summary>True means calibrated.</summary>
		[Browsable(false)]
		public bool Calibrated
		{
			get
			{
				return _Calibrated;
			}
		}

		/// <summary>Gets the maximum external HV value.</summary>
		[Browsable(false)]
		protected override short ExternalHV
		{
			get
			{
				return _value.maxExternalHV;
			}
		}

		/// <summary>Sets or gets channel 1 setting.</summary>
		[Category("Current Readback Channels")]
		public ReadbackChannel Channel1
		{
			get
			{
				return (ReadbackChannel)this.wires[0];
			}
			set
			{
				this.wires[0] = value;
			}
		}

		/// <summary>Sets or gets channel 2 setting.</summary>
		[Category("Current Readback Channels")]
		public ReadbackChannel Channel2
		{
			get
			{
				return (ReadbackChannel)this.wires[1];
			}
			set
			{
				this.wires[1] = value;
			}
		}

		/// <summary>Sets or gets channel 3 setting.</summary>
		[Category("Current Readback Channels")]
		public ReadbackChannel Channel3
		{
			get
			{
				return (ReadbackChannel)this.wires[2];
			}
			set
			{
				this.wires[2] = value;
			}
		}

		/// <summary>Sets or gets channel 4 setting.</summary>
		[Category("Current Readback Channels")]
		public ReadbackChannel Channel4
		{
			get
			{
				return (ReadbackChannel)this.wires[3];
			}
			set
			{
				this.wires[3] = value;
			}
		}

		/// <summary>Sets or gets integration time setting.</summary>
		[Category("Current Readback Channels")]
		public ReadbackChannel IntegrationTime
		{
			get
			{
				return (ReadbackChannel)this.wires[4];
			}
			set
			{
				this.wires[4] = value;
			}
		}

		/// <summary>Sets or gets measurement range setting.</summary>
		[Category("Command Channels")]
		public CommandChannel Range
		{
			get
			{
				return (CommandChannel)this.wires[5];
			}
			set
			{
				this.wires[5] = value;
			}
		}

		/// <summary>Sets or gets gate time (period) setting.</summary>
		[Category("Command Channels")]
		public CommandChannel GateTime
		{
			get
			{
				return (CommandChannel)this.wires[6];
			}
			set
			{
				this.wires[6] = value;
			}
		}

		/// <summary>Sets or gets bias tracking input setting.</summary>
		[Category("Command Channels")]
		public CommandChannel SignalBias
		{
			get
			{
				return (CommandChannel)this.wires[7];
			}
			set
			{
				this.wires[7] = value;
			}
		}

		/// <summary>Sets or gets bias tracking input setting.</summary>
		[Category("Command Channels")]
		public CommandChannel ExternalBias
		{
			get
			{
				return (CommandChannel)this.wires[8];
			}
			set
			{
				this.wires[8] = value;
			}
		}

		/// <summary>Gets input/output channel count.</summary>
		[Browsable(false)]
		public override short ChannelCount
		{
			get
			{
				return CHANNEL_COUNT;
			}
		}

		#endregion
		#region members

		/// <summary>Last captured trigger.</summary>
		public uint _triggerCountLast = 0;

		/// <summary>Device calibration</summary>
		private DeviceCalibration _calibration = new DeviceCalibration();
		/// <summary>Device configuration</summary>
		private DeviceConfiguration _configuration = new DeviceConfiguration();
		/// <summary>Device output</summary>
		private DeviceOutput _output = new DeviceOutput();
		/// <summary>Device value</summary>
		private DeviceValue _value = new DeviceValue();
		/// <summary>Device data</summary>
		private DataStream _ds;
		/// <summary>Device extra</summary>
		private DeviceExtra _extra = new DeviceExtra();
		/// <summary>True if the device has been calibrated.</summary>
		private bool _Calibrated = false;

		/// <summary>temporary space holder</summary>
		private volatile object TempIn = null;

		#endregion members

		#region constructors and destructor
		#region constructors

		/// <summary>Creates a new instance of <see cref="VALBEZA_I400Board"/></summary>
		public VALBEZA_I400Board()
			: base(9)
		{
			DeviceType = VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I400;
			_ds = new DataStream(10000);
		}

		#endregion constructors
		#endregion constructors and destructor
		#region public methods

		/// <summary>Returns the data stream.</summary>
		public DataStream GetDataStream()
		{
			return ds;
		}

		/// <summary>Get's a standard BS message code into a byte.</summary>
		/// <param name="message">Enumeration name of <see cref="StandardBSMessageCodes"/> to change to a byte.</param>
		/// <returns>Byte translated from the enumeration.</returns>
		public override byte GetStandardBSMessageCode(string message)
		{
			object temp = Enum.Parse(typeof(StandardBSMessageCodes), message);
			StandardBSMessageCodes code = (StandardBSMessageCodes)temp;
			return (byte)code;
		}

		/// <summary>Saves the calibration for the current transmitter.</summary>
		public override void SaveCalibration(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PrivoVan.PSI.Loops.PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			throw new System.NotSupportedException("Use different overload of method for I400.");
		}

		/// <summary>Saves the calibration for the current transmitter.</summary>
		public void SaveCalibration(bool user, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PrivoVan.PSI.Loops.PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			byte size = sizeof(byte) * 2;// size of the explicit info

			// create explicit info
			byte[] explicitdata = new byte[size];
			explicitdata[0] = Convert.ToByte(user);

			SendExplicitMessageBS((byte)StandardBSMessageCodes.CALIBRATIONSAVE, explicitdata, background, StandardBSMessageCodes.CALIBRATIONSAVE.ToString(), priority);
		}

		/// <summary>Configure the timing of the settle and reset delay.</summary>
		/// <param name="resetTime">Reset time 0-10000 us.</param>
		/// <param name="settleTime">Settle time 0-10000 us.</param>
		/// <param name="setupTime">Total setup time 0-60000 us.</param>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void SetResetTime(ushort resetTime, ushort settleTime, ushort setupTime, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PrivoVan.PSI.Loops.PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{

			// create explicit info
			byte[] resetdata = BitConverter.GetBytes(resetTime);
			byte[] settledata = BitConverter.GetBytes(settleTime);
			byte[] setupdata = BitConverter.GetBytes(setupTime);

			byte[] explicitdata = new byte[resetdata.Length + settledata.Length + setupdata.Length];
			resetdata.CopyTo(explicitdata, 0);
			settledata.CopyTo(explicitdata, resetdata.Length);
			setupdata.CopyTo(explicitdata, resetdata.Length + settledata.Length);

			SendExplicitMessageBS((byte)StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET, explicitdata, background, StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET.ToString(), priority);
		}

		/// <summary>Runs the calibration routine.</summary>
		/// <param name="runRoutine">True to run the calibration routine.</param>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void Calibrate(bool runRoutine = true, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PrivoVan.PSI.Loops.PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			byte size = sizeof(byte) * 2;// size of the explicit info

			// create explicit info
			byte[] explicitdata = new byte[size];
			explicitdata[0] = Convert.ToByte(!runRoutine);

			SendExplicitMessageBS((byte)StandardBSMessageCodes.CALIBRATIONCHARGEGAIN, explicitdata, background, StandardBSMessageCodes.CALIBRATIONCHARGEGAIN.ToString(), priority);

		}

		/// <summary>Configure the HV signal and external biases from host.</summary>
		/// <param name="signalOffset">Signal offset.</param>
		/// <param name="signalGain">Signal gain.</param>
		/// <param name="externalOffset">External offset.</param>
		/// <param name="externalGain">External gain.</param>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void SetCalibrationHV(short signalOffset, float signalGain, short externalOffset, float externalGain, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PrivoVan.PSI.Loops.PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{

			// create explicit info
			byte[] resetdata = BitConverter.GetBytes(signalOffset);
			byte[] settledata = BitConverter.GetBytes(signalGain);
			byte[] setupdata = BitConverter.GetBytes(externalOffset);
			byte[] externaldata = BitConverter.GetBytes(externalGain);

			byte[] explicitdata = new byte[resetdata.Length + settledata.Length + setupdata.Length + externaldata.Length];
			resetdata.CopyTo(explicitdata, 0);
			settledata.CopyTo(explicitdata, resetdata.Length);
			setupdata.CopyTo(explicitdata, resetdata.Length + settledata.Length);
			externaldata.CopyTo(explicitdata, resetdata.Length + settledata.Length + setupdata.Length);

			SendExplicitMessageBS((byte)StandardBSMessageCodes.CALIBRATIONHV, explicitdata, background, StandardBSMessageCodes.CALIBRATIONHV.ToString(), priority);
		}

		/// <summary>Calibrate the device using an external current source.</summary>
		/// <param name="channel">Board's channels.</param>
		/// <param name="current">Current in A.</param>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void CalibrateExternal(byte channel, float current, PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
		{
			const byte size = sizeof(byte) + sizeof(float);// size of the explicit info
			// create explicit info
			byte[] explicitdata = new byte[size];
			explicitdata[0] = channel;
			BitConverter.GetBytes(current).CopyTo(explicitdata, 1);

			SendExplicitMessageBS((byte)StandardBSMessageCodes.CALIBRATIONCHARGEGAINEXTERNAL, explicitdata, background, StandardBSMessageCodes.CALIBRATIONCHARGEGAINEXTERNAL.ToString(), priority);
		}

		/// <summary>Calibrate the device using a factory setting.</summary>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void CalibrateFactory(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PrivoVan.PSI.Loops.PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			byte size = sizeof(byte) * 2;// size of the explicit info

			// create explicit info
			byte[] explicitdata = new byte[size];

			SendExplicitMessageBS((byte)StandardBSMessageCodes.CALIBRATIONCHARGEGAINFACTORY, explicitdata, background, StandardBSMessageCodes.CALIBRATIONCHARGEGAINFACTORY.ToString(), priority);
		}

		/// <summary>Gets the board signal bias.</summary>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void GetSignalBias(PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
		{
			byte size = sizeof(byte) * 2;// size of the explicit info

			// create explicit info
			byte[] explicitdata = new byte[size];

			SendExplicitMessageBS((byte)StandardBSMessageCodes.FETCHSIGNAL, explicitdata, background, StandardBSMessageCodes.FETCHSIGNAL.ToString(), priority);
		}

		/// <summary>Gets the board temperature.</summary>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void GetTemperature(PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
		{
			byte size = sizeof(byte) * 2;// size of the explicit info

			// create explicit info
			byte[] explicitdata = new byte[size];

			SendExplicitMessageBS((byte)StandardBSMessageCodes.FETCHTEMPERATURE, explicitdata, background, StandardBSMessageCodes.FETCHTEMPERATURE.ToString(), priority);
		}

		/// <summary>Gets the extra HV calibration data.</summary>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void GetExtra(PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
		{
			byte size = sizeof(byte) * 2;// size of the explicit info

			// create explicit info
			byte[] explicitdata = new byte[size];

			SendExplicitMessageBS((byte)StandardBSMessageCodes.GETEXTRA, explicitdata, background, StandardBSMessageCodes.GETEXTRA.ToString(), priority);
		}

		/// <summary>Fetches the board temperature and waits for the answer; NaN when none comes in three
		/// loop timeouts (a reply the loop drops, or an error reply, sets nothing).</summary>
		public float FetchTemperature(PrivoVan.PSI.Loops.PSIMessagePriority priority)
		{
			TempIn = null;

			byte size = sizeof(byte) * 2;// size of the explicit info

			// create explicit info
			byte[] explicitdata = new byte[size];

			SendExplicitMessageBS((byte)StandardBSMessageCodes.FETCHTEMPERATURE, explicitdata, PSIMessageConcurrency.BlockingMessage, StandardBSMessageCodes.FETCHTEMPERATURE.ToString(), priority);

			long start = HighResClock.TicksToMs(HighResClock.NowTicks);
			while (TempIn == null && (HighResClock.TicksToMs(HighResClock.NowTicks) - start) < VALBEZALoop.MasterTimeout * 3)
			{
				System.Threading.Thread.Sleep(1);
			}

			return TempIn == null ? float.NaN : (float)TempIn;
		}

		/// <summary>Gets the board monitor voltage.</summary>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void GetMonitorVoltage(PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
		{
			byte size = sizeof(byte) * 2;// size of the explicit info

			// create explicit info
			byte[] explicitdata = new byte[size];

			SendExplicitMessageBS((byte)StandardBSMessageCodes.FETCHMONITOR, explicitdata, background, StandardBSMessageCodes.FETCHMONITOR.ToString(), priority);
		}

		/// <summary>Gets the board pressure.</summary>
		/// <param name="background">True if the operation is blocking and non-blocking.</param>
		/// <param name="priority">Command priority.</param>
		public void GetPressure(PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
		{
			byte size = sizeof(byte) * 2;// size of the explicit info

			// create explicit info
			byte[] explicitdata = new byte[size];

			SendExplicitMessageBS((byte)StandardBSMessageCodes.FETCHPRESSURE, explicitdata, background, StandardBSMessageCodes.FETCHPRESSURE.ToString(), priority);
		}
		#endregion public methods
		#region protected methods

		/// <summary>Process board data.</summary>
		/// <param name="IOmessage">Input message from the LTI.</param>
		protected override void ProcessIOResponse(PrivoVan.PSI.Loops.VALBEZALoopInMessage IOmessage)
		{
			if (!IOmessage.Error && IOmessage.Data.Length == DeviceDataOut.size)
			{
				// overrange flags
				byte mask;

				// create space
				DeviceDataOut dataOut = new DeviceDataOut();

				// update data output
				dataOut.header = GetMessageHeader(IOmessage.Data);
				int pos = 12; // next open position
				dataOut.triggerCount = BitConverter.ToUInt32(IOmessage.Data, pos);
				pos += sizeof(uint);

				// update status
				dataOut.digital.measuring = (IOmessage.Data[pos] & 0x1) == 0x1;
				_Measuring = dataOut.digital.measuring;
				dataOut.digital.triggering = (IOmessage.Data[pos] & 0x2) == 0x2;
				_Triggering = dataOut.digital.triggering;
				dataOut.digital.calibrated = (IOmessage.Data[pos] & 0x4) == 0x4;
				_Calibrated = dataOut.digital.calibrated;
				dataOut.digital.hvEnable = (IOmessage.Data[pos] & 0x8) == 0x8;
				dataOut.digital.gate = (IOmessage.Data[pos] & 0x10) == 0x10;
				pos++;

				if (DeviceStatusIn != null)
				{
					DeviceStatusIn(dataOut.triggerCount, dataOut.digital);
				}

				// update data only if conditions are met
				if (dataOut.header.a500Time != DATA_NOT_AVAILABLE && _triggerCountLast != dataOut.triggerCount)
				{
					_triggerCountLast = dataOut.triggerCount;

					// create values
					dataOut.data = new float[CHANNEL_COUNT];
					dataOut.overrangeFlags = new bool[CHANNEL_COUNT];

					// get mask
					dataOut.overrangeMask = IOmessage.Data[pos++];

					// parser mask
					mask = 0x1;
					// through each channel...
					for (int index = 0; index < CHANNEL_COUNT; index++)
					{
						// update mask
						dataOut.overrangeFlags[index] = (dataOut.overrangeMask & mask) == mask;
						// shift mask for next channel
						mask *= 2;
					}

					// gather time...
					dataOut.time = BitConverter.ToSingle(IOmessage.Data, pos);
					pos += sizeof(float);

					// gather data....
					for (int index = 0; index < CHANNEL_COUNT; index++)
					{
						dataOut.data[index] = BitConverter.ToSingle(IOmessage.Data, pos);
						pos += sizeof(float);
						// Channel1 to Channel4 are wires 0 to 3.
						if (this.wires[index] != null)
						{
							this.wires[index].updateChannel(new AnalogData(dataOut.data[index]));
						}
					}

					OnDeviceIOIn(dataOut);
				}
			}
		}

		/// <summary>PX accepted an Explicit message.</summary>
		/// <param name="BSmessage">The BS message being received.</param>
		protected override void ProcessExplicitBSResponse(PrivoVan.PSI.Loops.VALBEZALoopInMessage BSmessage)
		{
			try 
			{
				switch ((StandardBSMessageCodes)BSmessage.Command)
				{
					case StandardBSMessageCodes.CALIBRATIONCHARGEGAINEXTERNAL:
						if (ExternalCalibrateIn != null)
						{
							ExternalCalibrateIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CALIBRATIONCHARGEGAINFACTORY:
						if (FactoryCalibrateIn != null)
						{
							FactoryCalibrateIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CALIBRATIONRCL:
						if (CalibrationRclIn != null)
						{
							CalibrationRclIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CALIBRATIONSAVE:
						if (SaveCalibrationIn != null)
						{
							SaveCalibrationIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.FETCHMONITOR:
						if (GetMonitorVoltageIn != null)
						{
							GetMonitorVoltageIn((ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
						}
						break;
					case StandardBSMessageCodes.FETCHPRESSURE:
						if (GetPressureIn != null)
						{
							GetPressureIn((ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
						}
						break;
					case StandardBSMessageCodes.FETCHTEMPERATURE:
						TempIn = BitConverter.ToSingle(BSmessage.Data, 0);
						if (GetTemperatureIn != null)
						{
							GetTemperatureIn((ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
						}
						break;
					case StandardBSMessageCodes.FETCHSIGNAL:
						if (GetSignalBiasIn != null)
						{
							GetSignalBiasIn((ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
						}
						break;
					case StandardBSMessageCodes.FETCHEXTERNAL:
						if (GetExternalBiasIn != null)
						{
							GetExternalBiasIn((ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
						}
						break;
					case StandardBSMessageCodes.CALIBRATIONCHARGEGAIN:
						if (CalibrateIn != null)
						{
							CalibrateIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CONFIGUREHIVOLTAGESIGNALMAXVALUE:
						if (SetSignalBiasMaxIn != null)
						{
							SetSignalBiasMaxIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CONFIGUREHIVOLTAGESIGNALVOLTS:
						if (SetSignalBiasIn != null)
						{
							SetSignalBiasIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALMAXVALUE:
						if (SetExternalBiasMaxIn != null)
						{
							SetExternalBiasMaxIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALVOLTS:
						if (SetExternalBiasIn != null)
						{
							SetExternalBiasIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CONFIGUREACCUMULATION:
						if (SetDeviceModeIn != null)
						{
							SetDeviceModeIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CALIBRATIONCHARGESOURCE:
						if (SetCalibrationCurrentIn != null)
						{
							SetCalibrationCurrentIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CONFIGURECAPACITOR:
						if (SetCapacitorIn != null)
						{
							SetCapacitorIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD:
						if (SetPeriodIn != null)
						{
							SetPeriodIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE:
						if (SetRangeIn != null)
						{
							SetRangeIn((ErrorCodes)BSmessage.ErrorCode);
						}
						break;
					case StandardBSMessageCodes.GETEXTRA:
						ProcessBoardExtra(BSmessage);
						if (DeviceExtraIn != null) 
						DeviceExtraIn(_extra);
						break;
					default:
						break;
				}
			}	// try
			catch (Exception) 
			{
			}
		}

		/// <summary>Data received from LTI (voltage status).</summary>
		/// <param name="output">Data recevied from the LTI.</param>
		protected override void ProcessBoardOutput(PrivoVan.PSI.Loops.VALBEZALoopInMessage output)
		{
			// process the output message -- must be more careful with message time because it's not a PX packet
			if (!output.Error && output.Data.Length == 38)
			{
				int pos = 0;// next open position

				_output.capacitor = output.Data[pos++];
				_output.accumulation = output.Data[pos++];
				_output.calibrationSource = BitConverter.ToBoolean(output.Data, pos++);
				_output.period = BitConverter.ToSingle(output.Data, pos);
				pos += sizeof(float);
				_output.range = BitConverter.ToSingle(output.Data, pos);
				pos += sizeof(float);
				_output.subSamples = output.Data[pos++];
				_output.triggerDelay = BitConverter.ToSingle(output.Data, pos);
				pos += sizeof(float);
				_output.triggerPoints = BitConverter.ToUInt32(output.Data, pos);
				pos += sizeof(uint);
				_output.triggerPolarity = !BitConverter.ToBoolean(output.Data, pos++);
				_output.triggerSource = output.Data[pos++];
				_output.dataFeed = output.Data[pos++];
				_output.dataPoints = output.Data[pos++];
				_output.externalBias = BitConverter.ToInt16(output.Data, pos);
				pos += sizeof(short);
				_output.signalBias = BitConverter.ToInt16(output.Data, pos);
				pos += sizeof(short);
				_output.resetTime = new ushort[2];
				for (int index = 0; index < 2; index++)
				{
					_output.resetTime[index] = BitConverter.ToUInt16(output.Data, pos);
					pos += sizeof(ushort);
				}
				_output.settleTime = new ushort[2];
				for (int index = 0; index < 2; index++)
				{
					_output.settleTime[index] = BitConverter.ToUInt16(output.Data, pos);
					pos += sizeof(ushort);
				}
				_output.setupTime = BitConverter.ToUInt16(output.Data, pos);
				pos += sizeof(ushort);

				if (DeviceOutputIn != null)
				{
					DeviceOutputIn(_output);
				}
			}
		}

		/// <summary>Data received from LTI (voltage level).</summary>
		/// <param name="value">Data recevied from the LTI.</param>
		protected override void ProcessBoardValue(PrivoVan.PSI.Loops.VALBEZALoopInMessage value)
		{
			// process the output message -- must be more careful with message time because it's not a PX packet
			if (!value.Error && value.Data.Length == 10)
			{
				int pos = 0;// next open position
				// extract jumpers
				ushort jumpers = BitConverter.ToUInt16(value.Data, pos);
				pos += sizeof(ushort);

				// parse jumpers
				_value.jumper.hvExternal = (byte)(jumpers & 0x03);
				_value.jumper.hvSignal = (byte)(jumpers & 0xc);
				_value.jumper.capacitorSmall = Convert.ToBoolean((byte)(jumpers & 0x10));
				_value.jumper.capacitorLarge = Convert.ToBoolean((byte)(jumpers & 0x20));
				_value.jumper.pressure = Convert.ToBoolean((byte)(jumpers & 0x40));
				_value.jumper.hvExternalNeg = Convert.ToBoolean(jumpers & 0x100);
				_value.jumper.hvSignalNeg = Convert.ToBoolean(jumpers & 0x200);
				// get capacitors
				_value.capacitor = new ushort[CAPACITOR_COUNT];
				for(int index = 0; index < CAPACITOR_COUNT; index++)
				{
					// get current value
					_value.capacitor[index] = BitConverter.ToUInt16(value.Data, pos);
					pos += sizeof(ushort);
				}
				// get hvs
				_value.maxSignalHV = BitConverter.ToInt16(value.Data, pos);
				pos += sizeof(short);
				_value.maxExternalHV = BitConverter.ToInt16(value.Data, pos);
				pos += sizeof(short);

				if (DeviceValueIn != null)
				{
					DeviceValueIn(this.value);
				}	// if
			}
		}

		/// <summary>Data received from LTI (calibration value).</summary>
		/// <param name="calibration">Data recevied from the LTI.</param>
		protected override void ProcessBoardCalibration(PrivoVan.PSI.Loops.VALBEZALoopInMessage calibration)
		{
			// process the output message -- must be more careful with message time because it's not a PX packet
			if (!calibration.Error && calibration.Data.Length == 66)
			{
				int pos = 0;// next open position

				// store factor list size
				byte factorySize = calibration.Data[pos++];
				_calibration.gainFactory = new float[CAPACITOR_COUNT, CHANNEL_COUNT];
				for (int capacitor = 0; capacitor < CAPACITOR_COUNT; capacitor++)
				{
					for (int channel = 0; channel < CHANNEL_COUNT; channel++)
					{
						// store factor list item
						_calibration.gainFactory[capacitor, channel] = BitConverter.ToSingle(calibration.Data, pos);
						pos += sizeof(float);
					}
				}

				// get first valid list size
				byte validSize = calibration.Data[pos++];
				_calibration.validFactory = new bool[CHANNEL_COUNT];
				_calibration.valid = new bool[CHANNEL_COUNT];
				for (int index = 0; index < CHANNEL_COUNT; index++)
				{
					// mask bits
					byte mask = (byte)System.Math.Pow(2, index);
					// store factor
					_calibration.validFactory[index] = (factorySize & mask) == mask;
					// store calibration
					_calibration.valid[index] = (validSize & mask) == mask;
				}

				// store list
				_calibration.gain = new float[CAPACITOR_COUNT, CHANNEL_COUNT];
				for (int capacitor = 0; capacitor < CAPACITOR_COUNT; capacitor++)
				{
					for (int channel = 0; channel < CHANNEL_COUNT; channel++)
					{
						// store list item
						_calibration.gain[capacitor, channel] = BitConverter.ToSingle(calibration.Data, pos);
						pos += sizeof(float);
					}
				}

				if (DeviceCalibrationIn != null)
				{
					DeviceCalibrationIn(_calibration);
				}	// if
			}
		}

		/// <summary>Data received from LTI (voltage level).</summary>
		/// <param name="configuration">Data recevied from the LTI.</param>
		protected override void ProcessBoardConfiguration(PrivoVan.PSI.Loops.VALBEZALoopInMessage configuration)
		{
			// process the output message -- must be more careful with message time because it's not a PX packet
			if (!configuration.Error && configuration.Data.Length == 4)
			{
				int pos = 0;// next open position
				// extract external bias
				_configuration.externalBiasMax = BitConverter.ToInt16(configuration.Data, pos);
				pos += sizeof(short);
				// extract signal bias
				_configuration.signalBiasMax = BitConverter.ToInt16(configuration.Data, pos);
				pos += sizeof(short);
				if (DeviceConfigurationIn != null)
				{
					DeviceConfigurationIn(_configuration);
				}	// if
			}
		}

		/// <summary>Data received from LTI (extra HV calibration).</summary>
		/// <param name="extra">Data recevied from the LTI.</param>
		protected void ProcessBoardExtra(PrivoVan.PSI.Loops.VALBEZALoopInMessage extra)
		{
			// process the output message -- must be more careful with message time because it's not a PX packet
			if (!extra.Error && extra.Data.Length >= 12)
			{
				int pos = 0;// next open position
				// extract signal bias
				_extra.hvOffsetSignal = BitConverter.ToInt16(extra.Data, pos);
				pos += sizeof(short);
				_extra.hvGainSignal = BitConverter.ToSingle(extra.Data, pos);
				pos += sizeof(float);
				// extract external bias
				_extra.hvOffsetExternal = BitConverter.ToInt16(extra.Data, pos);
				pos += sizeof(short);
				_extra.hvGainExternal = BitConverter.ToSingle(extra.Data, pos);
				pos += sizeof(float);

				if (DeviceExtraIn != null)
				{
					DeviceExtraIn(_extra);
				}	// if
			}
		}
		#endregion protected
		/// <summary>Device calibration</summary>
		public struct DeviceCalibration
		{
			/// <summary>True if we want to use the factory calibration.</summary>
			public bool[] validFactory;
			/// <summary>Factory gains used.</summary>
			public float[,] gainFactory;
			/// <summary>True if we want to use the user calibration.</summary>
			public bool[] valid;
			/// <summary>User gains used.</summary>
			public float[,] gain;
		}	// DeviceCalibration
		/// <summary>Device configuration.</summary>
		public struct DeviceConfiguration
		{
			/// <summary>External HV max value.</summary>
			public short externalBiasMax;
			/// <summary>Signal HV max value.</summary>
			public short signalBiasMax;
		}

		/// <summary>Device extra HV calibration.</summary>
		public struct DeviceExtra
		{
			/// <summary>Col of Signal HV.</summary>
			public short hvOffsetSignal;
			/// <summary>Gain of Signal HV.</summary>
			public float hvGainSignal;
			/// <summary>Col of External HV.</summary>
			public short hvOffsetExternal;
			/// <summary>Gain of External HV.</summary>
			public float hvGainExternal;
			/// <summary>Byte padding</summary>
			public byte[] padding;
		}


		/// <summary>Device value.</summary>
		public struct DeviceValue
		{
			/// <summary>Jumper settings.</summary>
			public DeviceJumper jumper;
			/// <summary>Largest capacitor value.</summary>
			public ushort[] capacitor;
			/// <summary>Max Signal HV value.</summary>
			public short maxSignalHV;
			/// <summary>Max External HV value.</summary>
			public short maxExternalHV;
		}
		/// <summary>Device Jumper values.</summary>
		public struct DeviceJumper
		{
			/// <summary>External Bias Range</summary>
			public byte hvExternal;
			/// <summary>Signal Bias Range.</summary>
			public byte hvSignal;
			/// <summary>Small capacitor value installed.</summary>
			public bool capacitorSmall;
			/// <summary>Large capacitor value installed.</summary>
			public bool capacitorLarge;
			/// <summary>Device has pressure</summary>
			public bool pressure;
			/// <summary>I400 signal high voltage</summary>
			public bool hvSignalNeg;
			/// <summary>I400 external high voltage</summary>
			public bool hvExternalNeg;
			/// <summary>Reserved</summary>
			public bool sw1;
			/// <summary>Reserved</summary>
			public bool reserved;
		}
		/// <summary>Device output programming.</summary>
		public struct DeviceOutput : IIDeviceOutput
		{


			#region config

			/// <summary>Capacitor to use.</summary>
			public byte capacitor
			{
				get
				{
					return this._capacitor;
				}
				set
				{
					this._capacitor = value;
				}
			}



			/// <summary>Charge accumulation options.</summary>
			public byte accumulation
			{
				get
				{
					return this._accumulation;
				}
				set
				{
					this._accumulation = value;
				}
			}

			/// <summary>Use the calibration (false) or adapter source (true)?</summary>
			public bool calibrationSource;

			/// <summary>Period for internal gate.</summary>
			public float period
			{
				get
				{
					return this._period;
				}
				set
				{
					this._period = value;
				}
			}

			/// <summary>Range the value.</summary>
			public float range
			{
				get
				{
					return this._range;
				}
				set
				{
					this._range = value;
				}
			}

			/// <summary>Sub sampling for the internal gate.</summary>
			public byte subSamples
			{
				get
				{
					return this._subSamples;
				}
				set
				{
					this._subSamples = value;
				}
			}

			/// <summary>Trigger delay.</summary>
			public float triggerDelay
			{
				get
				{
					return this._triggerDelay;
				}
				set
				{
					this._triggerDelay = value;
				}
			}

			/// <summary>Trigger points.</summary>
			public uint triggerPoints
			{
				get
				{
					return this._triggerPoints;
				}
				set
				{
					this._triggerPoints = value;
				}
			}

			/// <summary>Trigger polarity, true for rising.</summary>
			public bool triggerPolarity
			{
				get
				{
					return this._triggerPolarity;
				}
				set
				{
					this._triggerPolarity = value;
				}
			}

			/// <summary><see cref="TriggerSources"/></summary>
			public byte triggerSource
			{
				get
				{
					return this._triggerSource;
				}
				set
				{
					this._triggerSource = value;
				}
			}

			/// <summary>Data feed type to use.</summary>
			public byte dataFeed;

			/// <summary>Data points to transfer per trigger using a data stream.</summary>
			public byte dataPoints;
                
			/// <summary>Desired external bias.</summary>
			public short externalBias
			{
				get
				{
					return this._externalBias;
				}
				set
				{
					this._externalBias = value;
				}
			}

			/// <summary>Desired signal bias.</summary>
			public short signalBias;

			/// <summary>Reset time for each channel.</summary>
			public ushort[] resetTime
			{
				get
				{
					return this._resetTime;
				}
				set
				{
					this._resetTime = value;
				}
			}

			/// <summary>Settle time for each channel.</summary>
			public ushort[] settleTime
			{
				get
				{
					return this._settleTime;
				}
				set
				{
					this._settleTime = value;
				}
			}

			/// <summary>Setup time for all channels.</summary>
			public ushort setupTime
			{
				get
				{
					return this._setupTime;
				}
				set
				{
					this._setupTime = value;
				}
			}
			#endregion config
			#region members
			/// <summary>Capacitor size</summary>
			byte _capacitor;
			/// <summary>Capacitor integration</summary>
			byte _accumulation;
			/// <summary>Period for gate</summary>
			float _period;
			/// <summary>Range</summary>
			float _range;
			/// <summary>Sub sampling</summary>
			byte _subSamples;
			/// <summary>Trigger delay</summary>
			float _triggerDelay;
			/// <summary>Trigger points</summary>
			uint _triggerPoints;
			/// <summary>Trigger polarity</summary>
			bool _triggerPolarity;
			/// <summary>Trigger source</summary>
			byte _triggerSource;
			/// <summary>External bias voltage.</summary>
			short _externalBias;
			/// <summary>Reset time</summary>
			ushort[] _resetTime;
			/// <summary>Settle time</summary>
			ushort[] _settleTime;
			/// <summary>Setup time</summary>
			ushort _setupTime;
			#endregion members
		}	// DeviceOutput
	}
}
