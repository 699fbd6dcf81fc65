/*
 * Decodes the H10 board's incoming loop messages into typed structs and events, and packs the
 * outgoing board-specific commands. Each Process override checks the message error flag and an
 * exact payload length, reads fields at fixed byte offsets with BitConverter (host byte order),
 * caches the result in a private struct where one exists, then raises the matching event.
 * Calibrate, CalibrateClear, GetTemperature, SetRange and SetPeriod send explicit board-specific
 * messages, and their replies come back through ProcessExplicitBSResponse as completion events.
 * The model letter cached from the board value decides the calibration layout, so the board value
 * should be read before calibration is read or written.
 */
using System;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards
{
	[System.Runtime.InteropServices.ComVisible(false)] 
	public class VALBEZA_H10Board : VALBEZABoard
	{
		/// <summary>
		/// Calibration gain and zero tables are ANIN_COUNT rows by ADC_COUNT columns of 4-byte
		/// floats, so each table is 2 × 2 × 4 = 16 bytes on the wire.
		/// </summary>
		public const int ADC_COUNT = 2;
		public const int ANIN_COUNT = 2;
		public const int ANOUT_COUNT = 2;
		public const int RANGE_COUNT = 2;

		// Explicit BS Codes
		public enum StandardBSMessageCodes :int
		{
			/// <summary>
			/// The same code byte is sent as the command and read back from BSmessage.Command to
			/// route the reply.
			/// </summary>
			Calibrate = 0x01,
			ConfigurePeriod = 0x02,
			ConfigureRange = 0x03,
			FetchTemperature = 0x04,
			CalibrateClear = 0x05
		}

		/// <summary>
		/// Recomputed on every calibration reply: true when the device minor version is below 1.
		/// </summary>
		private bool oldVersion = false;

		public struct DeviceCalibration
		{
			/// <summary>
			/// Indexed [input, adc] and filled input by input, so the wire order is [0,0], [0,1],
			/// [1,0], [1,1], for both gainInput and zeroInput.
			/// </summary>
			public float[,] gainInput;
			public float[,] zeroInput;
			public float tempcoA1;
			public float tempcoA2;
			public float tempcoOffset;
			public float calTemp;
			public uint probeNumber;
			public uint probeValid;

			/// <summary>
			/// A 32-byte payload holds the two 16-byte tables only. 86 is the accepted long reply
			/// length and the buffer length Calibrate sends; the tables plus the tempco block (four
			/// floats, a 4-byte probe number and a 2-byte valid flag) fill its first 54 bytes.
			/// </summary>
			public static int sizeOld = 32;
			public static int size = 86;
		}

		public struct DeviceDataOut
		{
			public MessageHeader header;
			public uint triggerCount;
			public DeviceDigital digital;
			public byte overrange;
			public float[] data;

			/// <summary>
			/// 26 = 12 header bytes + 4 trigger count + 1 flag byte + 1 overrange byte + two 4-byte
			/// floats.
			/// </summary>
			public static int size = 26;
		}

		public struct DeviceConfiguration
		{
			public byte[] range;
		}

		public struct DeviceDigital
		{
			public bool measuring;
			public bool triggering;
			public bool fastmode;
		}

		[System.Runtime.InteropServices.ComVisible(false)] 
		public delegate void DeviceIOInDelegate(DeviceDataOut io);

		public struct DeviceJumper
		{
			public byte unused;
		}

		public struct DeviceOutput
		{
			public float period;
			public uint triggerPoints;
		}

		[System.Runtime.InteropServices.ComVisible(false)] 
		public delegate void DeviceStatusInDelegate(uint triggerCount, DeviceDigital digital);

		public struct DeviceValue
		{
			public char model;
			public float[] inputRange;
		}

		[System.Runtime.InteropServices.ComVisible(false)] 
		public delegate void GetCalibrationDelegate(DeviceCalibration calibration);

		[System.Runtime.InteropServices.ComVisible(false)] 
		public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);

		[System.Runtime.InteropServices.ComVisible(false)] 
		public delegate void GetOutputDelegate(DeviceOutput output);

		[System.Runtime.InteropServices.ComVisible(false)] 
		public delegate void GetValueDelegate(DeviceValue value);

		// Delegates
		private DeviceStatusInDelegate _DeviceStatusIn;
		/// <summary>
		/// Backing delegates for the explicit events below. Each stays null until a handler is
		/// added, so every raise site checks for null first.
		/// </summary>
		private DeviceIOInDelegate _DeviceIOIn;
		private GetValueDelegate _DeviceValueIn;
		private GetConfigurationDelegate _DeviceConfigurationIn;
		private GetCalibrationDelegate _DeviceCalibrationIn;
		private GetOutputDelegate _DeviceOutputIn;

		private PSIElement.CommandReceived _SetRangeIn;
		private PSIElement.CommandReceived _SetPeriodIn;
		private PSIElement.CommandReceived _CalibrateIn;
		private PSIElement.DataIn _GetTemperatureIn;

		// Eventhandlers
		public event DeviceStatusInDelegate DeviceStatusIn
		{
			add	{_DeviceStatusIn += value;}
			remove{_DeviceStatusIn -= value;}
		}

		public event DeviceIOInDelegate DeviceIOIn
		{
			add	{_DeviceIOIn += value;}
			remove{_DeviceIOIn -= value;}
		}

		public event GetValueDelegate DeviceValueIn
		{
			add	{_DeviceValueIn += value;}
			remove{_DeviceValueIn -= value;}
		}

		public event GetConfigurationDelegate DeviceConfigurationIn
		{
			add	{_DeviceConfigurationIn += value;}
			remove{_DeviceConfigurationIn -= value;}
		}

		public event GetCalibrationDelegate DeviceCalibrationIn
		{
			add	{_DeviceCalibrationIn += value;}
			remove{_DeviceCalibrationIn -= value;}
		}

		public event GetOutputDelegate DeviceOutputIn
		{
			add	{_DeviceOutputIn += value;}
			remove{_DeviceOutputIn -= value;}
		}


		public event PSIElement.CommandReceived SetRangeIn
		{
			add	{_SetRangeIn += value;}
			remove{_SetRangeIn -= value;}
		}

		public event PSIElement.CommandReceived SetPeriodIn
		{
			add	{_SetPeriodIn += value;}
			remove{_SetPeriodIn -= value;}
		}

		public event PSIElement.CommandReceived CalibrateIn
		{
			add	{_CalibrateIn += value;}
			remove{_CalibrateIn -= value;}
		}

		public event PSIElement.DataIn GetTemperatureIn
		{
			add	{_GetTemperatureIn += value;}
			remove{_GetTemperatureIn -= value;}
		}

		// Public vars
		private DeviceCalibration _calibration;
		private DeviceConfiguration _configuration;
		private DeviceOutput _output;
		/// <summary>
		/// Latest decoded replies. The properties return struct copies, but any arrays inside those
		/// copies are the same instances that the next reply replaces.
		/// </summary>
		private DeviceValue _value;

		[System.ComponentModel.Browsable(false)]
		public DeviceCalibration calibration{get{return this._calibration;}}
		[System.ComponentModel.Browsable(false)]
		public DeviceConfiguration configuration{get{return this._configuration;}}
		[System.ComponentModel.Browsable(false)]
		public DeviceOutput output{get{return this._output;}}
		[System.ComponentModel.Browsable(false)]
		public DeviceValue value{get{return this._value;}}

		// Public functions
		public VALBEZA_H10Board()
		{
			// This type tag is what identifies the board as an H10 to the shared board code.
			this.DeviceType = VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_H10;
		}

		// Event Processing
		protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
		{
			// Any payload other than exactly 26 bytes is dropped silently. The trigger count sits
			// at bytes 12–15 and the flag byte at 16: bit 0x01 is measuring, 0x02 is triggering
			// and 0x80 is fast mode, so a flag byte of 0x81 means measuring in fast mode and not
			// triggering.
			if (!IOmessage.Error && IOmessage.Data.Length == 26)
			{
				DeviceDataOut io = new DeviceDataOut();
				io.header = GetMessageHeader(IOmessage.Data);
			
				int offset = 12;

				io.triggerCount = BitConverter.ToUInt32(IOmessage.Data, offset); offset += 4;
				io.digital.measuring = (IOmessage.Data[offset] & 0x01) == 0x01;
				io.digital.triggering = (IOmessage.Data[offset] & 0x02) == 0x02;
				io.digital.fastmode = (IOmessage.Data[offset] & 0x80) == 0x80;
				offset++;

				// Status is raised for every valid IO reply, even when the header says no
				// measurement data is attached.
				if (_DeviceStatusIn != null)
					_DeviceStatusIn(io.triggerCount, io.digital);

				// Only when a data time is present are the overrange byte (offset 17) and the two
				// floats (offsets 18 and 22) read. This ends at offset 26, the full payload.
				if (io.header.a500Time != VALBEZABoard.DATA_NOT_AVAILABLE)
				{
					io.overrange = IOmessage.Data[offset++];
					io.data = new float[2];

					for (int x = 0; x < io.data.Length; x++)
					{
						io.data[x] = BitConverter.ToSingle(IOmessage.Data, offset);
						offset += 4;
					}

					if (_DeviceIOIn != null)
						_DeviceIOIn(io);
				}
			}
		}

		protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
		{
			// Unlisted codes fall through the switch without raising any event. CalibrateClear
			// completes like Calibrate.
			switch ((StandardBSMessageCodes) BSmessage.Command)
			{
				case StandardBSMessageCodes.ConfigureRange:
				{
					if (_SetRangeIn != null) _SetRangeIn((ErrorCodes) BSmessage.ErrorCode);
				}
					break;
				case StandardBSMessageCodes.ConfigurePeriod:
				{
					if (_SetPeriodIn != null) _SetPeriodIn((ErrorCodes) BSmessage.ErrorCode);
				}
					break;
				case StandardBSMessageCodes.FetchTemperature:
				{
					// A temperature reply is raised only without error and with exactly 4 data
					// bytes, read as one float. The other completion events pass the error code on
					// even when the message failed.
					if (!BSmessage.Error && _GetTemperatureIn != null && BSmessage.Data != null && BSmessage.Data.Length == 4)
						_GetTemperatureIn((ErrorCodes) BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
				}
					break;
				case StandardBSMessageCodes.Calibrate:
				case StandardBSMessageCodes.CalibrateClear:
				{
					if (_CalibrateIn != null) _CalibrateIn((ErrorCodes) BSmessage.ErrorCode);
				}
					break;
			}
		}

		protected override void ProcessBoardValue(VALBEZALoopInMessage value)
		{
			// 9 bytes = one model character + two 4-byte input-range floats.
			if (!value.Error && value.Data.Length == 9)
			{
				int offset = 0;

				_value.model = (char)value.Data[offset++];

				// Any model byte outside 'A'–'D' is stored as 'A', which then also removes the
				// tempco block from calibration parsing and sending.
				if (_value.model < 'A' || _value.model > 'D')
					_value.model = 'A';

				_value.inputRange = new float[2];

				for (int x = 0; x < _value.inputRange.Length; x++)
				{
					_value.inputRange[x] = BitConverter.ToSingle(value.Data, offset);
					offset += 4;
				}

				if(_DeviceValueIn != null)
					this._DeviceValueIn(this._value);
			}
		}

		protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
		{
			// 8 bytes = a 4-byte float period followed by a 4-byte unsigned trigger point count.
			if (!output.Error && output.Data.Length == 8)
			{
				int offset = 0;
				this._output.period = BitConverter.ToSingle(output.Data, offset);
				offset += 4;
				this._output.triggerPoints = BitConverter.ToUInt32(output.Data, offset);
				offset += 4;

				if(_DeviceOutputIn != null)
					this._DeviceOutputIn(this._output);
			}
		}

		protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
		{
			// One range byte per analog input, in input order, so the payload must be exactly
			// ANIN_COUNT (2) bytes.
			if (!configuration.Error && configuration.Data.Length == 2)
			{
				int offset = 0;
				_configuration.range = new byte[ANIN_COUNT];

				for (int x = 0; x < _configuration.range.Length; x++)
					_configuration.range[x] = configuration.Data[offset++];

				if(_DeviceConfigurationIn != null)
					this._DeviceConfigurationIn(this._configuration);
			}
		}

		protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
		{
			// Connect.versionDeviceMinor is read here, when a calibration reply arrives.
			oldVersion = Connect.versionDeviceMinor < 1;

			if (!calibration.Error)
			{
				int offset = 0;

				// Other lengths are ignored with no event, and the previous cached calibration
				// stays as it was.
				if (calibration.Data.Length == DeviceCalibration.sizeOld || 
					calibration.Data.Length == DeviceCalibration.size)
				{
					this._calibration.gainInput = new float[ANIN_COUNT, ADC_COUNT];
					for (int j = 0; j < ANIN_COUNT; j++)
					{
						for (int i = 0; i < ADC_COUNT; i++)
						{
							this._calibration.gainInput[j,i] = BitConverter.ToSingle(calibration.Data, offset);
							offset += 4;
						}
					}

					this._calibration.zeroInput = new float[ANIN_COUNT, ADC_COUNT];
					for (int j = 0; j < ANIN_COUNT; j++)
					{
						for (int i = 0; i < ADC_COUNT; i++)
						{
							this._calibration.zeroInput[j,i] = BitConverter.ToSingle(calibration.Data, offset);
							offset += 4;
						}
					}

					// The tempco block is parsed only for models other than 'A'. A 32-byte payload
					// has no tempco block, so it is parsed only from the full-length payload.
					if (value.model != 'A' && calibration.Data.Length == DeviceCalibration.size)
					{
						// The tempco block starts right after the two tables, at offset 32.
						this._calibration.tempcoA1 = BitConverter.ToSingle(calibration.Data, offset);
						offset += 4;
						this._calibration.tempcoA2 = BitConverter.ToSingle(calibration.Data, offset);
						offset += 4;
						this._calibration.tempcoOffset = BitConverter.ToSingle(calibration.Data, offset);
						offset += 4;
						this._calibration.calTemp = BitConverter.ToSingle(calibration.Data, offset);
						offset += 4;

						this._calibration.probeNumber = BitConverter.ToUInt32(calibration.Data, offset);
						offset += 4;

						// probeValid is two bytes on the wire, widened into the uint field. The
						// block ends at offset 54, and the rest of an 86-byte reply is not read.
						this._calibration.probeValid = BitConverter.ToUInt16(calibration.Data, offset);
						offset += 2;
					}

					// The event is raised for both accepted lengths. After a 32-byte reply, the
					// tempco fields keep whatever values they held before.
					if(_DeviceCalibrationIn != null)
						this._DeviceCalibrationIn(this._calibration);
				}
			}
		}

		public void Calibrate(DeviceCalibration calibration, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			// The buffer is always 86 bytes and zero-filled, so any bytes not written below go out
			// as zeros. gainInput and zeroInput must be at least 2×2, or the copy throws.
			byte[] data = new byte[DeviceCalibration.size];
			int offset = 0;

			// Fill in data byte array
			for (int j = 0; j < ANIN_COUNT; j++)
			{
				for (int i = 0; i < ADC_COUNT; i++)
				{
					Array.Copy(BitConverter.GetBytes(calibration.gainInput[j,i]), 0, data, offset, 4);
					offset += 4;
				}
			}

			for (int j = 0; j < ANIN_COUNT; j++)
			{
				for (int i = 0; i < ADC_COUNT; i++)
				{
					Array.Copy(BitConverter.GetBytes(calibration.zeroInput[j,i]), 0, data, offset, 4);
					offset += 4;
				}
			}

			// Uses the cached model. Before any board value arrives, model is the default '\0',
			// which is not 'A', so the tempco block is written to bytes 32–53.
			if (value.model != 'A')
			{
				Array.Copy(BitConverter.GetBytes(calibration.tempcoA1), 0, data, offset, 4);
				offset += 4;
				Array.Copy(BitConverter.GetBytes(calibration.tempcoA2), 0, data, offset, 4);
				offset += 4;
				Array.Copy(BitConverter.GetBytes(calibration.tempcoOffset), 0, data, offset, 4);
				offset += 4;
				Array.Copy(BitConverter.GetBytes(calibration.calTemp), 0, data, offset, 4);
				offset += 4;

				Array.Copy(BitConverter.GetBytes(calibration.probeNumber), 0, data, offset, 4);
				offset += 4;

				Array.Copy(BitConverter.GetBytes(calibration.probeValid), 0, data, offset, 2);
				offset += 2;
			}

			// Queued as an explicit board-specific message with the Calibrate code, so its reply
			// raises CalibrateIn.
			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte) StandardBSMessageCodes.Calibrate, data, StandardBSMessageCodes.Calibrate.ToString());
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
			ExplicitBSMessageOut(message);
		}

		public void CalibrateClear(PSIMessageConcurrency background, PSIMessagePriority priority)
		{

			// The request carries two zero bytes. Its reply shares the Calibrate completion path.
			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte) StandardBSMessageCodes.CalibrateClear, new byte[2], StandardBSMessageCodes.CalibrateClear.ToString());
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
			ExplicitBSMessageOut(message);
		}

		public void GetTemperature(PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte) StandardBSMessageCodes.FetchTemperature, new byte[2], StandardBSMessageCodes.FetchTemperature.ToString());
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
			ExplicitBSMessageOut(message);
		}

		public void SetRange(Byte channel, Byte range, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			// Payload is channel then range. The reply raises SetRangeIn with the device's error
			// code.
			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte) StandardBSMessageCodes.ConfigureRange, new byte[2]{channel, range}, StandardBSMessageCodes.ConfigureRange.ToString());
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
			ExplicitBSMessageOut(message);
		}

		public void SetPeriod(float period, PSIMessageConcurrency background, PSIMessagePriority priority)
		{	
			byte[] data = new byte[4];
			BitConverter.GetBytes(period).CopyTo(data, 0);
			
			// Sent through the base helper rather than built here. The 4-byte float period's reply
			// raises SetPeriodIn.
			SendExplicitMessageBS((byte) StandardBSMessageCodes.ConfigurePeriod, data, background, StandardBSMessageCodes.ConfigurePeriod.ToString(), priority);
		}

		// Error handling
		protected override void TimeoutErrorBS()
		{
		}

		/// <summary>
		/// Echo, checksum, timeout and success notifications take no H10-specific action.
		/// </summary>
		protected override void EchoErrorBS()
		{
		}

		protected override void ChecksumErrorBS()
		{
		}

		protected override void MessageSuccessBS()
		{
		}

		/// <summary>
		/// No loop XML settings are read for this board.
		/// </summary>
		public override void LoadXML(System.Xml.XmlNode loopNode)
		{
			
		}
	}
}
