/*
 * Turns byte payloads from a board on a loop into typed structs and events, and turns method calls
 * into outgoing board-specific command messages. The base class hands incoming messages to the
 * protected Process* overrides. Each override checks the Error flag and the exact payload length,
 * then decodes the fields at fixed offsets, caches the result in a private struct and raises the
 * matching event if it has subscribers. Outgoing commands pack a small byte payload, tag it with a
 * StandardBSMessageCodes value and queue it through the loop. Replies come back through
 * ProcessExplicitBSResponse, which raises one event per command with the board's error code.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards
{
	[ComVisible(false)]
	public class VALBEZA_M40Board : VALBEZABoard
	{
		/// <summary>
		/// Live I/O packet decoded by ProcessIOResponse. size is 52 bytes: a 12-byte header,
		/// trigger count at 12, status bits at 16, an unread byte at 17, digital inputs at 18,
		/// overrange bits at 19, then eight 4-byte floats from 20 to 51.
		/// </summary>
		public struct DeviceDataOut
		{
			public VALBEZABoard.MessageHeader header;
			public UInt32 triggerCount;
			public DeviceDigital digital;
			public bool[] digIn;
			public bool[] overrange;
			public float[] volts;
			static public int size = 52;
		}

		/// <summary>
		/// Calibration block of four 8-entry float arrays, so size is 4 × 8 × 4 = 128 bytes.
		/// Calibrate writes the arrays in the same order that ProcessBoardCalibration reads them.
		/// </summary>
		public struct DeviceCalibration
		{
			public float[] gainOutput;
			public float[] zeroOutput;
			public float[] gainInput;
			public float[] zeroInput;
			static public int size = 128;
		}

		/// <summary>
		/// Only the first byte of the 29-byte payload is decoded, and bit i of it gives
		/// digitalPolarity[i].
		/// </summary>
		public struct DeviceConfiguration
		{
			public bool[] digitalPolarity;
			static public int size = 29;
		}

		/// <summary>
		/// Board identity and ranges in 12 bytes: jumper at 0, model at 1, input range as a float
		/// at 2–5, input bipolar bit at 6, output range at 7–10 and output bipolar bit at 11.
		/// </summary>
		public struct DeviceValue
		{
			public byte jumper;
			public char model;
			public float inputRange;
			public bool inputBipolar;
			public float outputRange;
			public bool outputBipolar;
			static public int size = 12;
		}

		/// <summary>
		/// Output state: digital outputs as one bit byte at 0, eight DAC floats at 1–32, period at
		/// 33–36 and trigger points at 37–40. The bytes after offset 41 are not read.
		/// </summary>
		public struct DeviceOutput
		{
			public bool[] digOut;
			public float[] dac;
			public float period;
			public UInt32 triggerPoints;
			static public int size = 69;
		}

		/// <summary>
		/// Decoded from one status byte: bit 0x01 is measuring, bit 0x02 is triggering and bit 0x80
		/// is fastmode.
		/// </summary>
		public struct DeviceDigital
		{
			public bool measuring;
			public bool triggering;
			public bool fastmode;
		}

		[ComVisible(false)]
		public delegate void DeviceIOInDelegate(DeviceDataOut io);
		[ComVisible(false)]
		public delegate void DeviceStatusInDelegate(UInt32 triggerCount, DeviceDigital digital);

		[ComVisible(false)]
		public delegate void GetValueDelegate(DeviceValue value);
		[ComVisible(false)]
		public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);
		[ComVisible(false)]
		public delegate void GetCalibrationDelegate(DeviceCalibration calibration);
		[ComVisible(false)]
		public delegate void GetOutputDelegate(DeviceOutput output);

		public const int ADC_COUNT = 8;
		public const int DAC_COUNT = 8;
		public const int DIGIN_COUNT = 8;
		public const int DIGOUT_COUNT = 8;
		public const int ANALOGIN_COUNT = 8;
		public const int ANALOGOUT_COUNT = 8;

		/// <summary>
		/// Each event is raised only when it has a subscriber, so a response that arrives with no
		/// handler attached is parsed and then dropped.
		/// </summary>
		public event DeviceStatusInDelegate DeviceStatusIn = null;
		public event DeviceIOInDelegate DeviceIOIn = null;
		public event GetValueDelegate DeviceValueIn = null;
		public event GetConfigurationDelegate DeviceConfigurationIn = null;
		public event GetCalibrationDelegate DeviceCalibrationIn = null;
		public event GetOutputDelegate DeviceOutputIn = null;
		public event PSIElement.CommandReceived SetAnalogIn = null;
		public event PSIElement.CommandReceived SetDigitalIn = null;
		public event PSIElement.CommandReceived SetPeriodIn = null;
		public event PSIElement.CommandReceived CalibrateIn = null;
		public event PSIElement.DataIn GetTemperatureIn = null;

		/// <summary>
		/// Overwritten by each valid response of the matching kind. The properties return struct
		/// copies, but the arrays inside those copies are the same objects, so a later response
		/// replaces the array contents a caller still holds.
		/// </summary>
		private DeviceCalibration _calibration;
		private DeviceConfiguration _configuration;
		private DeviceOutput _output;
		private DeviceValue _value;

		[Browsable(false)]
		public DeviceCalibration calibration
		{
			get { return _calibration; }
		}

		[Browsable(false)]
		public DeviceConfiguration configuration
		{
			get { return _configuration; }
		}

		[Browsable(false)]
		public DeviceOutput output
		{
			get { return _output; }
		}

		[Browsable(false)]
		public DeviceValue value
		{
			get { return _value; }
		}

		public enum StandardBSMessageCodes : int
		{
			Calibrate = 1,
			CalibrateClear = 2,
			ConfigureDigitalPolarity = 3,
			ConfigurePeriod = 4,
			FetchTemperature = 7,
			OutputDigital = 8,
			OutputVoltage = 10
		}

        public VALBEZA_M40Board()
        {
            DeviceType = VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M400;

			// All four arrays hold 8 entries because ADC_COUNT and DAC_COUNT are both 8. The
			// single loop below relies on that.
			_calibration.gainOutput = new float[ADC_COUNT];
			_calibration.zeroOutput = new float[ADC_COUNT];
			_calibration.gainInput = new float[DAC_COUNT];
			_calibration.zeroInput = new float[DAC_COUNT];
			for (int i = 0; i < ADC_COUNT; i++)
			{
				_calibration.gainOutput[i] = 0.0f;
				_calibration.zeroOutput[i] = 0.0f;
				_calibration.gainInput[i] = 0.0f;
				_calibration.zeroInput[i] = 0.0f;
			}
        }

        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
			if (!IOmessage.Error)
			{
				// Packets of any other length are ignored silently.
				if (IOmessage.Data.Length == DeviceDataOut.size)
				{
					DeviceDataOut ioData = new DeviceDataOut();
					ioData.header = GetMessageHeader(IOmessage.Data);
					// Decoding starts after the 12-byte header read by GetMessageHeader.
					int index = 12;
					ioData.triggerCount = BitConverter.ToUInt32(IOmessage.Data, index);
					index += 4;

					byte digBits = IOmessage.Data[index];
					ioData.digital.measuring = (digBits & 0x01) == 0x01;
					ioData.digital.triggering = (digBits & 0x02) == 0x02;
					ioData.digital.fastmode = (digBits & 0x80) == 0x80;

					// The byte at offset 17 is skipped, so the digital-input byte is read at 18.
					index++;
					index++;

					// Status is reported for every valid packet, even when the header marks the
					// measurement data as unavailable.
					if (DeviceStatusIn != null)
					{
						DeviceStatusIn(ioData.triggerCount, ioData.digital);
					}

					// When a500Time equals DATA_NOT_AVAILABLE, digIn, overrange and volts stay
					// null and DeviceIOIn is not raised.
					if (ioData.header.a500Time != DATA_NOT_AVAILABLE)
					{
						uint bitmask = 0x01;
						ioData.digIn = new bool[DIGIN_COUNT];
						for (int adcIndex = 0; adcIndex < ADC_COUNT; adcIndex++)
						{
							// Bit i of the byte gives input i, with bitmask doubling 1, 2, 4 …
							// 128. For example, byte 0x05 sets inputs 0 and 2.
							ioData.digIn[adcIndex] = (IOmessage.Data[index] & bitmask) == bitmask;
							bitmask *= 2;
						}
						index++;

						ioData.overrange = new bool[ADC_COUNT];
						bitmask = 0x01;
						for (int adcIndex = 0; adcIndex < ADC_COUNT; adcIndex++)
						{
							ioData.overrange[adcIndex] = (IOmessage.Data[index] & bitmask) == bitmask;
							bitmask *= 2;
						}
						index++;

						ioData.volts = new float[ADC_COUNT];
						for (int adcIndex = 0; adcIndex < ADC_COUNT; adcIndex++)
						{
							ioData.volts[adcIndex] = BitConverter.ToSingle(IOmessage.Data, index);
							index += 4;
						}

						if (DeviceIOIn != null)
						{
							DeviceIOIn(ioData);
						}
					}
				}
			}
        }

        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
			// Command codes not listed here fall through with no event.
			switch ((StandardBSMessageCodes)BSmessage.Command)
			{
				case StandardBSMessageCodes.ConfigurePeriod:
					if (SetPeriodIn != null)
						SetPeriodIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
					break;

				case StandardBSMessageCodes.OutputVoltage:
					if (SetAnalogIn != null)
						SetAnalogIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
					break;

				case StandardBSMessageCodes.OutputDigital:
					if (SetDigitalIn != null)
						SetDigitalIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
					break;

				case StandardBSMessageCodes.FetchTemperature:
					// The temperature is reported only when the reply has no error and carries
					// exactly one 4-byte float.
					if (!BSmessage.Error && GetTemperatureIn != null && BSmessage.Data != null && BSmessage.Data.Length == 4)
					{
						GetTemperatureIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode, BitConverter.ToSingle(BSmessage.Data, 0));
					}
					break;


				case StandardBSMessageCodes.Calibrate:
					if (CalibrateIn != null)
						CalibrateIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
					break;

				// Calibrate and CalibrateClear both raise CalibrateIn, so a subscriber cannot tell
				// from the event which command was answered.
				case StandardBSMessageCodes.CalibrateClear:
					if (CalibrateIn != null)
						CalibrateIn((VALBEZABoard.ErrorCodes)BSmessage.ErrorCode);
					break;
			}
        }

        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
            if (!value.Error && value.Data.Length == DeviceValue.size)
            {
                int offset = 0;
                // offset advances byte by byte, reaching 12 after outputBipolar, which matches
                // DeviceValue.size.
                _value.jumper = value.Data[offset++];
                _value.model = (char)value.Data[offset++];
                _value.inputRange = BitConverter.ToSingle(value.Data, offset);
                offset += 4;
                _value.inputBipolar = (value.Data[offset++] & 0x01) == 0x01;

                _value.outputRange = BitConverter.ToSingle(value.Data, offset);
                offset += 4;
                _value.outputBipolar = (value.Data[offset++] & 0x01) == 0x01;

                if (DeviceValueIn != null)
                {
                    DeviceValueIn(_value);
                }
            }
        }

        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            if (!output.Error && output.Data.Length == DeviceOutput.size)
            {
                int offset = 0;
				_output.digOut = new bool[DIGOUT_COUNT];
				uint bitmask = 0x01;
				// Bit i of byte 0 gives digOut[i]. ADC_COUNT and DIGOUT_COUNT are both 8.
				for (int dacIndex = 0; dacIndex < ADC_COUNT; dacIndex++)
				{
					_output.digOut[dacIndex] = (output.Data[offset] & bitmask) == bitmask;
					bitmask *= 2;
				}
				offset ++;

				_output.dac = new float[DAC_COUNT];
				for (int dacIndex = 0; dacIndex < DAC_COUNT; dacIndex++)
				{
					_output.dac[dacIndex] = BitConverter.ToSingle(output.Data, offset);
					offset += 4;
				}

				_output.period = BitConverter.ToSingle(output.Data, offset);
				offset += 4;

				_output.triggerPoints = BitConverter.ToUInt32(output.Data, offset);
				offset += 4;

				if (DeviceOutputIn != null)
				{
					DeviceOutputIn(_output);
				}
            }
        }

        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {
			if (!configuration.Error && configuration.Data.Length == DeviceConfiguration.size)
			{
				int offset = 0;
				_configuration.digitalPolarity = new bool[DIGOUT_COUNT];
				uint bitmask = 0x01;
				for (int dacIndex = 0; dacIndex < ADC_COUNT; dacIndex++)
				{
					_configuration.digitalPolarity[dacIndex] = (configuration.Data[offset] & bitmask) == bitmask;
					bitmask *= 2;
				}
				offset++;

				if (DeviceConfigurationIn != null)
				{
					DeviceConfigurationIn(_configuration);
				}
			}
        }

		protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
			// Reads 32 floats in four runs of 8 into the arrays allocated in the constructor. Each
			// run starts at 0, 32, 64 and 96 bytes.
			if (!calibration.Error && calibration.Data.Length == DeviceCalibration.size)
			{
				int index = 0;
				for (int i = 0; i < ADC_COUNT; i++)
				{
					_calibration.gainOutput[i] = BitConverter.ToSingle(calibration.Data, index);
					index += 4;
				}

				for (int i = 0; i < ADC_COUNT; i++)
				{
					_calibration.zeroOutput[i] = BitConverter.ToSingle(calibration.Data, index);
					index += 4;
				}

				for (int i = 0; i < ADC_COUNT; i++)
				{
					_calibration.gainInput[i] = BitConverter.ToSingle(calibration.Data, index);
					index += 4;
				}

				for (int i = 0; i < ADC_COUNT; i++)
				{
					_calibration.zeroInput[i] = BitConverter.ToSingle(calibration.Data, index);
					index += 4;
				}

				if (DeviceCalibrationIn != null)
				{
					DeviceCalibrationIn(_calibration);
				}
			}
        }

		/// <summary>
		/// The calibration arrays must be non-null and hold at least 8 entries each, or the copy
		/// loops throw before anything is sent. The message is queued with the Calibrate code, and
		/// its reply raises CalibrateIn.
		/// </summary>
		public void Calibrate(DeviceCalibration calibration, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			byte[] data = new byte[DeviceCalibration.size];

			int index = 0;
			for (int i = 0; i < ADC_COUNT; i++)
			{
				Array.Copy(BitConverter.GetBytes(calibration.gainOutput[i]), 0, data, index, 4);
				index += 4;
			}

			for (int i = 0; i < ADC_COUNT; i++)
			{
				Array.Copy(BitConverter.GetBytes(calibration.zeroOutput[i]), 0, data, index, 4);
				index += 4;
			}

			for (int i = 0; i < ADC_COUNT; i++)
			{
				Array.Copy(BitConverter.GetBytes(calibration.gainInput[i]), 0, data, index, 4);
				index += 4;
			}

			for (int i = 0; i < ADC_COUNT; i++)
			{
				Array.Copy(BitConverter.GetBytes(calibration.zeroInput[i]), 0, data, index, 4);
				index += 4;
			}

			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.Calibrate, data, StandardBSMessageCodes.Calibrate.ToString());
			// Only the BackgroundMessage value of the concurrency argument sets the background
			// flag; every other value leaves it false.
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
			ExplicitBSMessageOut(message);
		}

		public void CalibrateClear(PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			// Clear and temperature requests send a 2-byte payload of zeros.
			byte[] data = new byte[2];
			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.CalibrateClear, data, StandardBSMessageCodes.CalibrateClear.ToString());
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
			ExplicitBSMessageOut(message);
		}

		public void GetTemperature(PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			byte[] data = new byte[2];
			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, (byte)StandardBSMessageCodes.FetchTemperature, data, StandardBSMessageCodes.FetchTemperature.ToString());
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
			ExplicitBSMessageOut(message);
		}

		public void SetAnalog(byte channel, float data, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			// Payload is the channel byte followed by the 4-byte float, 5 bytes in all.
			byte[] dataOut = new byte[5];
			dataOut[0] = channel;
			Array.Copy(BitConverter.GetBytes(data), 0, dataOut, 1, 4);
			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
				(byte)StandardBSMessageCodes.OutputVoltage, dataOut, StandardBSMessageCodes.OutputVoltage.ToString());
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
			ExplicitBSMessageOut(message);
		}

		public void SetDigital(byte digital, bool data, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			byte highLow = 0;
			if (data)
				highLow = 1;
			// Payload is the output number followed by 1 for true and 0 for false.
			byte[] dataOut = { digital, highLow };
			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC,
				(byte)StandardBSMessageCodes.OutputDigital, dataOut, StandardBSMessageCodes.OutputDigital.ToString());
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
            byte[] bytestring = message.GetByteArray();
			ExplicitBSMessageOut(message);
		}

		public void SetPeriod(float period, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			byte[] dataOut = new Byte[4];
			BitConverter.GetBytes(period).CopyTo(dataOut, 0);
			// Code 4 is the value of ConfigurePeriod. Unlike the other senders, this one goes
			// through SendExplicitMessageBS with the priority last.
			SendExplicitMessageBS(4, dataOut, background, StandardBSMessageCodes.ConfigurePeriod.ToString(), priority);
		}

		public void SetPeriodToLineFrequency(PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			// A 50 Hz setting gives a 0.02 s period. Any other frequency value gives 0.01666667 s,
			// which is about 1/60 s.
			float period = SystemConfiguration.frequency == 50 ? 0.02f : 0.01666667f;
			SetPeriod(period, background, priority);
		}

		public void SetInputPolarity(byte channel, bool polarity, PSIMessageConcurrency background, PSIMessagePriority priority)
		{
			byte[] data = { channel, Convert.ToByte(polarity) };
			// The literal 3 is the value of ConfigureDigitalPolarity. Convert.ToByte turns the
			// polarity into 1 or 0.
			VALBEZALoopOutMessage message = Loop.GetLoopOutMessage(this, priority, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 3, data, StandardBSMessageCodes.ConfigureDigitalPolarity.ToString());
			message.BackgroundMessage = background == PSIMessageConcurrency.BackgroundMessage;
			ExplicitBSMessageOut(message);
		}

		/// <summary>
		/// These result hooks and LoadXML add no handling for this board.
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

		public override void LoadXML(XmlNode loopNode)
		{
		}

		/// <summary>
		/// Maps wires 8–11 to analog channels 0–3 and wires 12–15 to digital outputs 0–3. For
		/// example, wire 13 sets digital output 1. Every write is sent in the background at MEDIUM
		/// priority. Any other wire returns false without sending anything.
		/// </summary>
		public override bool setValue(int wire, DataType data)
		{
			if (wire > 7 && wire < 12)
			{
				SetAnalog((byte)(wire - 8), Convert.ToSingle(data.data), PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
			}
			else if (wire > 11 && wire < 16)
			{
				SetDigital((byte)(wire - 12), Convert.ToBoolean(data.data), PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
			}
			else
			{
				return false;
			}
			return true;
		}
	}
}
