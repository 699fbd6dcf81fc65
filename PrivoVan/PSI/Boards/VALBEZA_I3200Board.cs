/*
 * Drives a 32-channel, two-capacitor measurement board through the inherited board plumbing.
 * Outgoing commands are built as small byte payloads and sent under the name of a
 * StandardBSMessageCodes member. Incoming frames arrive through the Process overrides, which check
 * the error flag and an exact payload length, read the fields in order at a running index with
 * BitConverter, and raise an event. Value, output, calibration and configuration frames are also
 * kept in private fields, so those fields hold the last frame that passed its length check.
 * Replies to explicit commands are routed by code to per-command events that carry only the error
 * code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards
{
	[ComVisibleAttribute(false)]
	public class VALBEZA_I3200Board : VALBEZA_IBoard
	{
		/// <summary>
		/// Status bits decoded from a single byte of each I/O frame: measuring is bit 0 and so on
		/// up to fastmode at bit 7, in the order of the fields.
		/// </summary>
		public struct DeviceDigital : IIDeviceDigital
		{
			private bool _measuring;
			private bool _triggering;
			private bool _calibrated;
			private bool _hvEnable;
			private bool _gate;
			public bool actuatorA;
			public bool actuatorB;
			public bool fastmode;

			public bool measuring { get { return _measuring; } set { _measuring = value; } }
			public bool triggering { get { return _triggering; } set { _triggering = value; } }
			public bool calibrated { get { return _calibrated; } set { _calibrated = value; } }
			public bool hvEnable { get { return _hvEnable; } set { _hvEnable = value; } }
			public bool gate { get { return _gate; } set { _gate = value; } }
		}

		public struct DeviceDataIn
		{
			public byte reserved1;
			public byte reserved2;
		}

		public struct DeviceJumper
		{
			public byte hvExternal;
			public bool hvExternalNeg;
			public byte capacitor1;
			public byte capacitor2;
			public bool sw1;
			public bool sw2;
		}

		public struct DeviceMuxMaster
		{
			public byte calMuxAddr;
			public byte reserved1;
			public byte adcMuxAddr;
			public byte auxCap;
			public byte reserved2;
		}

		public struct DeviceMuxSlave
		{
			public byte calMuxAddr;
			public bool readHighAdc;
			public byte calMuxEnable;
		}

		/// <summary>
		/// Board value frame as decoded by ProcessBoardValue; capacitor is allocated with
		/// CAPACITOR_COUNT entries on each decode.
		/// </summary>
		public struct DeviceValue
		{
			public DeviceJumper jumper;
			public UInt16[] capacitor;
			public Int16 maxExternalHV;
		}

		public struct DeviceConfiguration
		{
			public Int16 externalBiasMax;
		}

		/// <summary>
		/// Board output settings as decoded by ProcessBoardOutput; the array fields are sized by
		/// CAPACITOR_COUNT.
		/// </summary>
		public struct DeviceOutput : IIDeviceOutput
		{
			private byte _capacitor;
			public byte capacitor { get { return _capacitor; } set { _capacitor = value; } }
			private byte _accumulation;
			public byte accumulation { get { return _accumulation; } set { _accumulation = value; } }
			public byte calibrationSource;
			private float _period;
			public float period { get { return _period; } set { _period = value; } }
			private float _range;
			public float range { get { return _range; } set { _range = value; } }
			private byte _subSamples;
			public byte subSamples { get { return _subSamples; } set { _subSamples = value; } }
			public byte holdDuringMux;
			public byte triggerConnector;
			private float _triggerDelay;
			public float triggerDelay { get { return _triggerDelay; } set { _triggerDelay = value; } }
			private UInt32 _triggerPoints;
			public UInt32 triggerPoints { get { return _triggerPoints; } set { _triggerPoints = value; } }
			private bool _triggerPolarity;
			public bool triggerPolarity { get { return _triggerPolarity; } set { _triggerPolarity = value; } }
			private byte _triggerSource;
			public byte triggerSource { get { return _triggerSource; } set { _triggerSource = value; } }
			private Int16 _externalBias;
			public Int16 externalBias { get { return _externalBias; } set { _externalBias = value; } }
			public Boolean relayActuated;
			public Boolean continuity;
			private UInt16[] _resetTime;
			public UInt16[] resetTime { get { return _resetTime; } set { _resetTime = value; } }
			private UInt16[] _settleTime;
			public UInt16[] settleTime { get { return _settleTime; } set { _settleTime = value; } }
			private UInt16 _setupTime;
			public UInt16 setupTime { get { return _setupTime; } set { _setupTime = value; } }
			private byte[] _sw1Time;
			public byte[] sw1Time { get { return _sw1Time; } set { _sw1Time = value; } }
			public byte progGain;
		}

		/// <summary>
		/// Per-channel gain and validity, both CHANNEL_COUNT long once ProcessBoardCalibration has
		/// run.
		/// </summary>
		public struct DeviceCalibrationPacked
		{
			public float[] gain;
			public Boolean[] valid;
		}

		public struct DeviceDataOut : IIDeviceDataOut
		{
			/// <summary>
			/// 12 header bytes + 4 trigger count + 1 digital byte + 4 overrange mask + 4 time + 32
			/// channels × 4 bytes = 153; ProcessIOResponse ignores frames of any other length.
			/// </summary>
			public const UInt16 size = 153; // bytes

			private VALBEZABoard.MessageHeader _header;
			public VALBEZABoard.MessageHeader header { get { return _header; } set { _header = value; } }
			private UInt32 _triggerCount;
			public UInt32 triggerCount { get { return _triggerCount; } set { _triggerCount = value; } }
			public DeviceDigital digital;
			private bool[] _overrangeFlags;
			public bool[] overrangeFlags { get { return _overrangeFlags; } set { _overrangeFlags = value; } }
			private UInt32 _overrangeMask;
			public UInt32 overrangeMask { get { return _overrangeMask; } set { _overrangeMask = value; } }
			private float _time;
			public float time { get { return _time; } set { _time = value; } }
			private float[] _data;
			public float[] data { get { return _data; } set { _data = value; } }
		}

		[ComVisibleAttribute(false)]
		public delegate void DeviceStatusInDelegate(UInt32 triggerCount, DeviceDigital digital);
		[ComVisibleAttribute(false)]
		public delegate void GetValueDelegate(DeviceValue value);
		[ComVisibleAttribute(false)]
		public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);
		[ComVisibleAttribute(false)]
		public delegate void GetOutputDelegate(DeviceOutput output);
		[ComVisibleAttribute(false)]
		public delegate void GetCalibrationDelegate(DeviceCalibrationPacked calibration);

		/// <summary>
		/// Values run upward from ACTUATERELAY = 1, so TRIGGERCONNECTOR is 22; all of them fit in a
		/// byte, which GetStandardBSMessageCode relies on.
		/// </summary>
		public enum StandardBSMessageCodes
		{
			ACTUATERELAY = 1,
			CALIBRATIONGAIN,
			CALIBRATIONSOURCE,
			CALIBRATIONRCL,
			CALIBRATIONSAVE,
			CONFIGUREACCUMULATION,
			CONFIGURECAPACITOR,
			CONFIGUREGATEEXTERNALPOLARITY,
			CONFIGUREGATEINTERNALHOLD,
			CONFIGUREGATEINTERNALPERIOD,
			CONFIGUREGATEINTERNALRANGE,
			CONFIGUREGATEINTERNALRESET,
			CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
			CONFIGUREHIVOLTAGEEXTERNALVOLTS,
			CONTINUITY,
			FETCHCHARGE,
			FETCHEXTERNAL,
			FETCHDIGITAL,
			SETPROGGAIN,
			SENDFASTIO,
			SETCONFIGURATION,
			TRIGGERCONNECTOR,
			// The bias names the windows and testers use.
			SetVoltage4 = CONFIGUREHIVOLTAGEEXTERNALVOLTS, SetVoltage6 = CONFIGUREHIVOLTAGEEXTERNALMAXVALUE,
		}

		public event DeviceStatusInDelegate DeviceStatusIn;
		public event GetValueDelegate DeviceValueIn;
		public event GetConfigurationDelegate DeviceConfigurationIn;
		public event GetCalibrationDelegate DeviceCalibrationIn;
		public event GetOutputDelegate DeviceOutputIn;
		public event PSIElement.CommandReceived SetExternalBiasIn;
		public event PSIElement.CommandReceived SetExternalBiasMaxIn;
		public event PSIElement.CommandReceived CalibrateIn;
		public event PSIElement.CommandReceived RangePeriodIn;
		public event PSIElement.CommandReceived SetContinuityIn;
		public event PSIElement.CommandReceived SetResetTimeIn;
		public event PSIElement.CommandReceived ActuateRelayIn;
		public event PSIElement.CommandReceived SetCapacitorIn;
		public event PSIElement.CommandReceived SetTriggerConnectorIn;
		public event PSIElement.CommandReceived CalibrateRclIn;
		public event PSIElement.MessageIn CalibrationReadIn;
		public event PSIElement.DataIn ExternalBiasIn;

		public const byte CAPACITOR_COUNT = 2;
		public const byte CHANNEL_COUNT = 32;

		private DeviceCalibrationPacked _calibration;
		[BrowsableAttribute(false)]
		public DeviceCalibrationPacked calibration { get { return _calibration; } }
		private DeviceConfiguration _configuration;
		[BrowsableAttribute(false)]
		public DeviceConfiguration configuration { get { return _configuration; } }
		private DeviceOutput _output;
		[BrowsableAttribute(false)]
		public override IIDeviceOutput output { get { return (IIDeviceOutput)_output; } }
		private DeviceValue _value;
		[BrowsableAttribute(false)]
		public DeviceValue value { get { return _value; } }

		[BrowsableAttribute(false)]
		override protected Int16 ExternalHV { get { return _value.maxExternalHV; } }
		[BrowsableAttribute(false)]
		public override Int16 ChannelCount { get { return CHANNEL_COUNT; } }

		public VALBEZA_I3200Board()
		{
			DeviceType = PSIDeviceTypes.DEVICE_TYPE_I3200;
		}

		/// <summary>
		/// Enum.Parse is case-sensitive and throws for a name that is not a member; an alias such
		/// as SetVoltage4 yields the value of the member it names. The checked cast cannot
		/// overflow, since the largest value is 22.
		/// </summary>
		public override byte GetStandardBSMessageCode(String message)
		{
			object theEnum = Enum.Parse(typeof(StandardBSMessageCodes), message);
			StandardBSMessageCodes num = (StandardBSMessageCodes)theEnum;
			return checked((byte)num);
		}

		/// <summary>
		/// The first argument passed to SendExplicitMessageBS equals the numeric code of the
		/// command sent, 2 for CALIBRATIONGAIN. The same pattern appears in the other senders: 3,
		/// 1, 15, 22, 12 and 19.
		/// </summary>
		public void Calibrate(bool clear, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			const byte lengthExpected = 2;
			// Only the first byte is set; the second stays zero.
			byte[] data = new byte[2];

			// Convert.ToByte maps true to 1 and false to 0.
			data[0] = Convert.ToByte(clear);

			SendExplicitMessageBS(lengthExpected, data, background, StandardBSMessageCodes.CALIBRATIONGAIN.ToString(), priority);
		}

		public override void SetCalibrationCurrentChannel(byte channel, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
		{
			const byte lengthExpected = 3;
			// The channel goes in byte 0 as is; the value is not range-checked against
			// CHANNEL_COUNT.
			byte[] data = new byte[2];

			data[0] = channel;

			SendExplicitMessageBS(lengthExpected, data, background,
				StandardBSMessageCodes.CALIBRATIONSOURCE.ToString(), priority);
		}

		public void ActuateRelay(bool actuate, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			const byte lengthExpected = 1;
			byte[] data = new byte[2];

			data[0] = Convert.ToByte(actuate);

			SendExplicitMessageBS(lengthExpected, data, background,
				StandardBSMessageCodes.ACTUATERELAY.ToString(), priority);
		}

		public void SetContinuity(bool continuity, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			const byte lengthExpected = 15;
			byte[] data = new byte[2];

			data[0] = Convert.ToByte(continuity);

			SendExplicitMessageBS(lengthExpected, data, background,
				StandardBSMessageCodes.CONTINUITY.ToString(), priority);
		}

		/// <summary>
		/// The connector type byte is sent unchanged; the reply comes back through
		/// SetTriggerConnectorIn.
		/// </summary>
		public void SetTriggerConnector(byte type, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			const byte lengthExpected = 22;
			byte[] data = new byte[2];

			data[0] = type;

			SendExplicitMessageBS(lengthExpected, data, background,
				StandardBSMessageCodes.TRIGGERCONNECTOR.ToString(), priority);
		}

		/// <summary>
		/// Frames with the error flag set or a length other than 153 are dropped without raising
		/// anything.
		/// </summary>
		protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
		{
			if ((IOmessage.Error == false) && (IOmessage.Data.Length == DeviceDataOut.size))
			{
				DeviceDataOut deviceData;
				deviceData = new DeviceDataOut();
				deviceData.header = GetMessageHeader(IOmessage.Data);

				// Bytes 0 to 11 belong to the header read by GetMessageHeader, so the payload
				// starts at 12.
				int messageIndex = 12;

				deviceData.triggerCount = BitConverter.ToUInt32(IOmessage.Data, messageIndex);
				messageIndex += 4;

				// Each flag is tested with its own single-bit mask. For example, byte 0x05 gives
				// measuring and calibrated true and every other flag false.
				deviceData.digital.measuring = ((IOmessage.Data[messageIndex] & (1 << 0)) == (1 << 0));
				deviceData.digital.triggering = ((IOmessage.Data[messageIndex] & (1 << 1)) == (1 << 1));
				deviceData.digital.calibrated = ((IOmessage.Data[messageIndex] & (1 << 2)) == (1 << 2));
				deviceData.digital.hvEnable = ((IOmessage.Data[messageIndex] & (1 << 3)) == (1 << 3));
				deviceData.digital.gate = ((IOmessage.Data[messageIndex] & (1 << 4)) == (1 << 4));
				deviceData.digital.actuatorA = ((IOmessage.Data[messageIndex] & (1 << 5)) == (1 << 5));
				deviceData.digital.actuatorB = ((IOmessage.Data[messageIndex] & (1 << 6)) == (1 << 6));
				deviceData.digital.fastmode = ((IOmessage.Data[messageIndex] & (1 << 7)) == (1 << 7));

				messageIndex++;

				// Status is raised before the a500Time check, so subscribers get trigger count and
				// flags even for frames whose measurement data is marked as not available.
				if (DeviceStatusIn != null)
					DeviceStatusIn(deviceData.triggerCount, deviceData.digital);

				// Without measurement data, overrange, time and channel values are skipped, and
				// OnDeviceIOIn is not called for this frame.
				if (deviceData.header.a500Time != DATA_NOT_AVAILABLE)
				{
					deviceData.overrangeFlags = new bool[VALBEZA_I3200Board.CHANNEL_COUNT];
					deviceData.overrangeMask = BitConverter.ToUInt32(IOmessage.Data, messageIndex);
					messageIndex += 4;
					UInt32 mask = 1;
					// The mask doubles each pass, so bit i of overrangeMask sets
					// overrangeFlags[i]. For example, mask 0x00000005 flags channels 0 and 2.
					for (int i = 0; i < VALBEZA_I3200Board.CHANNEL_COUNT; i++)
					{
						deviceData.overrangeFlags[i] = ((deviceData.overrangeMask & mask) == (mask));
						mask *= 2;
					}
					deviceData.time = BitConverter.ToSingle(IOmessage.Data, messageIndex);
					messageIndex += 4;
					deviceData.data = new Single[VALBEZA_I3200Board.CHANNEL_COUNT];
					for (int i = 0; i < VALBEZA_I3200Board.CHANNEL_COUNT; i++)
					{
						deviceData.data[i] = BitConverter.ToSingle(IOmessage.Data, messageIndex);
						messageIndex += 4;

						// NaN readings are replaced with 0 so that downstream consumers never see
						// NaN in data.
						if (Single.IsNaN(deviceData.data[i]))
							deviceData.data[i] = 0.0f;
					}

					OnDeviceIOIn(deviceData);
				}
			}
		}

		/// <summary>
		/// The payload is 2 bytes each for reset, settle and setup time, then the front and back
		/// sw1 bytes: 8 bytes in all. The byte order of the three 16-bit values is that of
		/// BitConverter on the host.
		/// </summary>
		public void SetResetTime(UInt16 resetTime, UInt16 settleTime, UInt16 setupTime, byte sw1TimeFront, byte sw1TimeBack,
			PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			byte[] theResetData = BitConverter.GetBytes(resetTime);
			byte[] theSettleData = BitConverter.GetBytes(settleTime);
			byte[] theSetupData = BitConverter.GetBytes(setupTime);

			// Each array from GetBytes(UInt16) is 2 bytes long, which matches the fixed index
			// steps of 2 below.
			byte[] data = new byte[theResetData.Length + theSettleData.Length + theSetupData.Length + 2];
			int index = 0;

			theResetData.CopyTo(data, index);
			index += 2;
			theSettleData.CopyTo(data, index);
			index += 2;
			theSetupData.CopyTo(data, index);
			index += 2;

			data[index++] = sw1TimeFront;

			data[index++] = sw1TimeBack;

			SendExplicitMessageBS(12, data, background, StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET.ToString(), priority);
		}

		public void SetProgrammableGain(byte gain, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			const byte lengthExpected = 19;
			byte[] data = new byte[2];

			data[0] = gain;

			SendExplicitMessageBS(lengthExpected, data, background, StandardBSMessageCodes.SETPROGGAIN.ToString(), priority);
		}

		/// <summary>
		/// The value frame is 8 bytes: a 2-byte jumper word, two 2-byte capacitor values, and a
		/// 2-byte signed maximum external HV. Any other length leaves _value unchanged.
		/// </summary>
		protected override void ProcessBoardValue(VALBEZALoopInMessage value)
		{
			if ((value.Error == false) && (value.Data.Length == 8))
			{
				int messageIndex = 0;
				UInt16 jumper = BitConverter.ToUInt16(value.Data, messageIndex);
				messageIndex += 2;
				// The fields are masked but not shifted. Bits 0 to 2 give hvExternal, bit 3 the
				// sign flag, bits 4 and 5 capacitor1 (0, 16, 32 or 48), bits 6 and 7 capacitor2
				// (0, 64, 128 or 192), bit 10 sw1 and bit 11 sw2. For example, 0x0425 gives
				// hvExternal 5, hvExternalNeg false, capacitor1 32, capacitor2 0, sw1 true and sw2
				// false.
				_value.jumper.hvExternal = (byte)(jumper & (3 + 4));
				_value.jumper.hvExternalNeg = Convert.ToBoolean(jumper & 8);
				_value.jumper.capacitor1 = (byte)(jumper & 0x30);
				_value.jumper.capacitor2 = (byte)(jumper & 0xC0);
				_value.jumper.sw1 = Convert.ToBoolean(jumper & 0x400);
				_value.jumper.sw2 = Convert.ToBoolean(jumper & 0x800);

				_value.capacitor = new UInt16[CAPACITOR_COUNT];
				for (int i = 0; i < CAPACITOR_COUNT; i++)
				{
					_value.capacitor[i] = BitConverter.ToUInt16(value.Data, messageIndex);
					messageIndex += 2;
				}

				// Stored here, maxExternalHV is what the ExternalHV property reports.
				_value.maxExternalHV = BitConverter.ToInt16(value.Data, messageIndex);

				if (DeviceValueIn != null)
					DeviceValueIn(_value);
			}
		}

		/// <summary>
		/// The 41-byte layout: 3 single bytes, two floats (11), 3 bytes (14), a float and a UInt32
		/// (22), 2 bytes (24), an Int16 (26), 2 flags (28), two UInt16 reset times (32), two settle
		/// times (36), setup time (38), two sw1 bytes (40), and the programmable gain (41).
		/// </summary>
		protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
		{
			if ((output.Error == false) && (output.Data.Length == 41))
			{
				int messageIndex = 0;
				_output.capacitor = output.Data[messageIndex++];
				_output.accumulation = output.Data[messageIndex++];
				_output.calibrationSource = output.Data[messageIndex++];
				_output.period = BitConverter.ToSingle(output.Data, messageIndex);
				messageIndex += 4;
				_output.range = BitConverter.ToSingle(output.Data, messageIndex);
				messageIndex += 4;
				_output.subSamples = output.Data[messageIndex++];
				_output.holdDuringMux = output.Data[messageIndex++];
				_output.triggerConnector = output.Data[messageIndex++];
				_output.triggerDelay = BitConverter.ToSingle(output.Data, messageIndex);
				messageIndex += 4;
				_output.triggerPoints = BitConverter.ToUInt32(output.Data, messageIndex);
				messageIndex += 4;
				// BitConverter.ToBoolean treats any nonzero byte as true.
				_output.triggerPolarity = BitConverter.ToBoolean(output.Data, messageIndex++);
				_output.triggerSource = output.Data[messageIndex++];
				_output.externalBias = BitConverter.ToInt16(output.Data, messageIndex);
				messageIndex += 2;
				_output.relayActuated = BitConverter.ToBoolean(output.Data, messageIndex++);
				_output.continuity = BitConverter.ToBoolean(output.Data, messageIndex++);
				// Fresh arrays are allocated on each frame, so arrays handed out by an earlier
				// DeviceOutputIn event are not overwritten.
				_output.resetTime = new UInt16[CAPACITOR_COUNT];
				for (int i = 0; i < CAPACITOR_COUNT; i++)
				{
					_output.resetTime[i] = BitConverter.ToUInt16(output.Data, messageIndex);
					messageIndex += 2;
				}
				_output.settleTime = new UInt16[CAPACITOR_COUNT];
				for (int i = 0; i < CAPACITOR_COUNT; i++)
				{
					_output.settleTime[i] = BitConverter.ToUInt16(output.Data, messageIndex);
					messageIndex += 2;
				}
				_output.setupTime = BitConverter.ToUInt16(output.Data, messageIndex);
				messageIndex += 2;
				_output.sw1Time = new byte[CAPACITOR_COUNT];
				_output.sw1Time[0] = output.Data[messageIndex++];
				_output.sw1Time[1] = output.Data[messageIndex++];
				_output.progGain = output.Data[messageIndex++];

				if (DeviceOutputIn != null)
					DeviceOutputIn(_output);
			}
		}

		/// <summary>
		/// The frame holds 32 gains of 4 bytes each (128 bytes), then a 4-byte validity mask, for
		/// 132 in total.
		/// </summary>
		protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
		{
			if ((calibration.Error == false) && (calibration.Data.Length == 132))
			{
				int messageIndex = 0;
				_calibration.gain = new float[CHANNEL_COUNT];
				for (int i = 0; i < CHANNEL_COUNT; i++)
				{
					_calibration.gain[i] = BitConverter.ToSingle(calibration.Data, messageIndex);
					messageIndex += 4;
				}
				UInt32 validity = BitConverter.ToUInt32(calibration.Data, messageIndex);
				messageIndex += 4;
				_calibration.valid = new Boolean[CHANNEL_COUNT];
				UInt32 mask = 1;
				// Bit n of the validity word marks gain n as valid. For example, 0x80000001 marks
				// channels 0 and 31 only.
				for (int channel = 0; channel < CHANNEL_COUNT; channel++)
				{
					_calibration.valid[channel] = ((validity & mask) == mask);
					mask *= 2;
				}

				if (DeviceCalibrationIn != null)
					DeviceCalibrationIn(_calibration);
			}
		}

		protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
		{
			// The configuration frame is a single signed 16-bit maximum bias; any other length is
			// ignored.
			if ((configuration.Error == false) && (configuration.Data.Length == 2))
			{
				int messageIndex = 0;
				_configuration.externalBiasMax = BitConverter.ToInt16(configuration.Data, messageIndex);
				if (DeviceConfigurationIn != null)
					DeviceConfigurationIn(_configuration);
			}
		}

		protected override void ProcessBoardSetup(VALBEZALoopInMessage setup)
		{

		}

		/// <summary>
		/// Each reply is matched on its command byte, and its ErrorCode is cast to ErrorCodes and
		/// passed to the event for that command. Codes without a case, such as SETPROGGAIN or
		/// CALIBRATIONSOURCE, are accepted and produce no event.
		/// </summary>
		protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
		{
			// Any exception raised by the cast or by a subscriber is caught here and not passed to
			// the caller.
			try
			{
				switch ((StandardBSMessageCodes)BSmessage.Command)
				{
					// Period and range replies share RangePeriodIn, so a subscriber cannot tell
					// from the event alone which of the two it is answering.
					case StandardBSMessageCodes.CONFIGUREGATEINTERNALPERIOD:
						if (RangePeriodIn != null)
							RangePeriodIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.CONFIGUREGATEINTERNALRANGE:
						if (RangePeriodIn != null)
							RangePeriodIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.CALIBRATIONGAIN:
						if (CalibrateIn != null)
							CalibrateIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALVOLTS:
						if (SetExternalBiasIn != null)
							SetExternalBiasIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.TRIGGERCONNECTOR:
						if (SetTriggerConnectorIn != null)
							SetTriggerConnectorIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.CONFIGUREHIVOLTAGEEXTERNALMAXVALUE:
						if (SetExternalBiasMaxIn != null)
							SetExternalBiasMaxIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.CONTINUITY:
						if (SetContinuityIn != null)
							SetContinuityIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.CONFIGUREGATEINTERNALRESET:
						if (SetResetTimeIn != null)
							SetResetTimeIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.ACTUATERELAY:
						if (ActuateRelayIn != null)
							ActuateRelayIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.FETCHEXTERNAL:
						// The reading is the float in the first 4 payload bytes; shorter payloads
						// raise no event, even when the error code would be worth reporting.
						if ((ExternalBiasIn != null) && (BSmessage.Data.Length >= 4))
						{
							ExternalBiasIn((ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
						}
						break;

					case StandardBSMessageCodes.CONFIGURECAPACITOR:
						if (SetCapacitorIn != null)
							SetCapacitorIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					case StandardBSMessageCodes.CALIBRATIONRCL:
						if (CalibrateRclIn != null)
							CalibrateRclIn((ErrorCodes)BSmessage.ErrorCode);
						break;

					default:
						break;
				}
			}
			catch (System.Exception)
			{

			}
		}
	}
}
