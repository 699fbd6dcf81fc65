/*
 * Abstract board base that turns configuration requests into short byte payloads and sends them
 * through SendExplicitMessageBS. The message code for each payload comes from the subclass's
 * GetStandardBSMessageCode, keyed by a command-name string that is also passed along as the
 * message label. Subclasses supply the output description, channel count and external HV. The
 * output's timing arrays feed GetTime, which converts a trigger count into elapsed time. Incoming
 * device data reaches subscribers when a subclass calls OnDeviceIOIn, which raises the DeviceIOIn
 * event.
 */
using System;

using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards
{
	public abstract class VALBEZA_IBoard : VALBEZABoard
	{
		[ComVisible(false)]
		public delegate void DeviceIOInDelegate(IIDeviceDataOut io);

		/// <summary>
		/// Backing delegate for DeviceIOIn; it is null while nobody is subscribed, and the event
		/// accessors replace it atomically.
		/// </summary>
		private DeviceIOInDelegate deviceIOIn;

		public abstract IIDeviceOutput output
		{
			get;
		}

		protected abstract short ExternalHV { get; }
		public abstract short ChannelCount { get; }

		public enum TriggerConnector
		{
			BNC = 1,
			Optical = 2,
			// The testers' names: Fiber is the optical input; Internal is the one they report as BNC.
			Fiber = Optical, Internal = BNC
		}

		public event DeviceIOInDelegate DeviceIOIn {
			add {
				DeviceIOInDelegate tmp = this.deviceIOIn;
				DeviceIOInDelegate tmp2;
				// Rebuilds the combined delegate from the latest value and retries until
				// CompareExchange confirms no other thread swapped the field in between, so
				// concurrent subscriptions are not lost.
				do {
					tmp2 = tmp;
					DeviceIOInDelegate tmp3 = (DeviceIOInDelegate)Delegate.Combine(tmp2, value);
					tmp = Interlocked.CompareExchange<DeviceIOInDelegate>(ref this.deviceIOIn, tmp3, tmp2);
				} while ((object)tmp != (object)tmp2);
			} remove {
				DeviceIOInDelegate tmp = this.deviceIOIn;
				DeviceIOInDelegate tmp2;
				// Same retry loop as add, so a concurrent add or remove cannot overwrite this
				// removal.
				do {
					tmp2 = tmp;
					DeviceIOInDelegate tmp3 = (DeviceIOInDelegate)Delegate.Remove(tmp2, value);
					tmp = Interlocked.CompareExchange<DeviceIOInDelegate>(ref this.deviceIOIn, tmp3, tmp2);
				} while ((object)tmp != (object)tmp2);
			}
		}

		public VALBEZA_IBoard() : base() { }
		public VALBEZA_IBoard(int channels) : base(channels) { }

		/// <summary>
		/// Computes the time only when the output is not accumulating, both timing arrays exist and
		/// triggerCount is nonzero; otherwise the caller's time is returned unchanged. Reset and
		/// settle times are looked up by the current capacitor index and, with setupTime,
		/// multiplied by 0.000001.
		/// </summary>
		public virtual float GetTime(uint triggerCount, float time) {
			float retVal;
			if(output.accumulation == 0 && output.resetTime != null && output.settleTime != null && triggerCount != 0) {
				float resetTime = output.resetTime[output.capacitor] * .000001f;
				float settleTime = output.settleTime[output.capacitor] * .000001f;
				float setupTime = output.setupTime * .000001f;
				// A subSamples value of zero or less is treated as 1, which also prevents division
				// by zero below.
				int subSamples = (output.subSamples > 0) ? output.subSamples : 1;
				float period = output.period / subSamples;

				// One settle time, plus one sub-period per trigger, plus a reset+settle+setup
				// cycle for each completed group of subSamples triggers, using integer division.
				// For example, subSamples 4 and triggerCount 9 give (9-1)/4 = 2 extra cycles.
				retVal = settleTime + (triggerCount * period) + (int)((triggerCount - 1) / subSamples) * (resetTime + settleTime + setupTime);
			} else {
				retVal = time;
			}
			return retVal;
		}

		public virtual void SetDeviceMode(byte accumulateMode, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			byte addr = GetStandardBSMessageCode("CONFIGUREACCUMULATION");
			// The second payload byte is always zero padding.
			byte[] data = new byte[2] { accumulateMode, 0x00 };
			SendExplicitMessageBS(addr, data, background, "CONFIGUREACCUMULATION", priority);
		}

		public virtual void SaveCalibration(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			byte addr = GetStandardBSMessageCode("CALIBRATIONSAVE");
			// Save and recall carry no argument, only two zero bytes.
			byte[] data = new byte[2] { 0x00, 0x00 };
			SendExplicitMessageBS(addr, data, background, "CALIBRATIONSAVE", priority);
		}

		public virtual void RecallCalibration(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			byte addr = GetStandardBSMessageCode("CALIBRATIONRCL");
			byte[] data = new byte[2] { 0x00, 0x00 };
			SendExplicitMessageBS(addr, data, background, "CALIBRATIONRCL", priority);
		}

		public virtual void SetGatePolarity(bool rising, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			byte polarity = 0x00;
			// Rising edge is sent as 0x00 and falling edge as 0x01.
			if(!rising) {
				polarity = 0x01;
			}
			byte addr = GetStandardBSMessageCode("CONFIGUREGATEEXTERNALPOLARITY");
			byte[] data = new byte[2] { polarity, 0x00 };
			SendExplicitMessageBS(addr, data, background, "CONFIGUREGATEEXTERNALPOLARITY", priority);
		}

		public virtual void SetCapacitor(byte capacitor, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			byte addr = GetStandardBSMessageCode("CONFIGURECAPACITOR");
			byte[] data = new byte[2] { capacitor, 0x00 };
			SendExplicitMessageBS(addr, data, background, "CONFIGURECAPACITOR", priority);
		}

		public virtual void SetBias(Enum biasType, short volts, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			// The enum member's name selects both the message code and the label. The payload is
			// the two bytes of volts in the machine's byte order.
			byte[] data = BitConverter.GetBytes(volts);
			SendExplicitMessageBS(GetStandardBSMessageCode(biasType.ToString()), data, background, biasType.ToString(), priority);
		}

		public virtual void SetIntegrationPeriod(float integrationTime, byte subSamples, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			// Five-byte payload: bytes 0 to 3 hold the float in the machine's byte order, and byte
			// 4 holds subSamples.
			byte[] data = new byte[5];
			byte[] dataFloat = BitConverter.GetBytes(integrationTime);
			dataFloat.CopyTo(data, 0);
			data[4] = subSamples;
			SendExplicitMessageBS(GetStandardBSMessageCode("CONFIGUREGATEINTERNALPERIOD"), data, background, "CONFIGUREGATEINTERNALPERIOD", priority);
		}

		public virtual void SetRange(float amps, byte subSamples, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			// Same five-byte layout as SetIntegrationPeriod, with amps in place of the period.
			byte[] data = new byte[5];
			byte[] dataFloat = BitConverter.GetBytes(amps);
			dataFloat.CopyTo(data, 0);
			data[4] = subSamples;
			SendExplicitMessageBS(GetStandardBSMessageCode("CONFIGUREGATEINTERNALRANGE"), data, background, "CONFIGUREGATEINTERNALRANGE", priority);
		}

		public virtual void SetCalibrationCurrentChannel(byte channel, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			// Accepts channels 0 through ChannelCount inclusive; a larger value throws before any
			// message is sent.
			if(channel < 0 || channel > this.ChannelCount) {
				throw new ArgumentOutOfRangeException("Invalid channel number: " + channel);
			}
			byte addr = GetStandardBSMessageCode("CALIBRATIONCHARGESOURCE");
			byte[] data = new byte[2] { channel, 0x00 };
			SendExplicitMessageBS(addr, data, background, "CALIBRATIONCHARGESOURCE", priority);
		}

		public virtual void GetExternalBias(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM) {
			byte addr = GetStandardBSMessageCode("FETCHEXTERNAL");
			byte[] data = new byte[2] { 0x00, 0x00 };
			SendExplicitMessageBS(addr, data, background, "FETCHEXTERNAL", priority);
		}

		/// <summary>
		/// The field of value that mask covers, shifted down to bit 0 (0x30 picks bits 4 and 5).
		/// </summary>
		public static int DecodeBoardData(int value, int mask)
		{
			// Without this check, a zero mask would make the shift loop below run forever.
			if (mask == 0)
				return 0;
			value &= mask;
			// Shifts the value and the mask together until the mask's lowest set bit reaches bit
			// 0. For example, value 0x25 with mask 0x30 becomes 0x20, and four shifts give 2.
			while ((mask & 1) == 0)
			{
				mask >>= 1;
				value >>= 1;
			}
			return value;
		}

		public abstract byte GetStandardBSMessageCode(string message);

		protected void OnDeviceIOIn(IIDeviceDataOut data) {
			// With no subscribers the data is dropped silently.
			if(null != deviceIOIn) {
				deviceIOIn(data);
			}
		}

		protected override void SaveXML_BS(XmlWriter writer) {
			// Stores ExternalHV as the text of a single HVPS element.
			writer.WriteStartElement("HVPS");
			writer.WriteValue(this.ExternalHV);
			writer.WriteEndElement();
		}

		public override void LoadXML(XmlNode loopNode) { }

		/// <summary>
		/// The timeout, echo, checksum and success hooks do nothing at this level.
		/// </summary>
		protected override void TimeoutErrorBS() { }

		protected override void EchoErrorBS() { }

		protected override void ChecksumErrorBS() { }

		protected override void MessageSuccessBS() { }
	}
}
