/*
 * Runs the electrometer start-up sequence as a chain of states. Each state queues device commands,
 * feeds them one per reply to the comm state, and parses the collected replies once its queue is
 * empty. initializeCNMC starts CNMCIncBaudRateState, whose reply switches the port to 9600 baud
 * and moves on to CNMCWOIState, which reads the EEPROM record. CNMCCheckHVState then checks the
 * high voltage, CNMCCheckOffsetState averages ten readings per channel into offsets, and
 * CNMCMeasureState keeps polling both channels, passing each pair of readings to receiveDose. Each
 * state is installed with changeState before its sendInit runs, so that replies reach it.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan
{
	[ComVisible(false)]
	#region CNMCState
	/// <summary>
	/// Description of CNMCState.
	/// </summary>
	public abstract class CNMCState
	{
		protected CNMC_PWS cnmc;
		/// <summary>
		/// Replaced by the comm states themselves through changeCommState as an exchange moves
		/// between sending and receiving.
		/// </summary>
		protected CNMCCommState cnmcCommState;
		
		protected Thread sendThread;
		/// <summary>
		/// Belongs to this state and is separate from the static flag in CNMCCommState: it tells
		/// sendMessages to load the next queued command.
		/// </summary>
		protected bool sendNext = false;
		protected bool sending = false;
		protected Queue outBuffer = new Queue();
		protected Queue inBuffer = new Queue();
		
		public CNMCState(CNMC_PWS cnmc)
		{
			this.cnmc = cnmc;
			// Constructing any state starts a new sending comm state, whose constructor stops the
			// previous sender.
			cnmcCommState = new CNMCCommSending(this, cnmc);
		}
		
		public void changeCommState(CNMCCommState cnmcCommState)
		{
			this.cnmcCommState = cnmcCommState;
		}
		
		public void receive(string inChar)
		{
			cnmcCommState.receive(inChar);
		}
		
		public void initializeCNMC()
		{
			CNMCIncBaudRateState cnmci = new CNMCIncBaudRateState(cnmc);
			// The new state is installed before sendInit so that the reply to its command is
			// routed to it.
			cnmc.changeState(cnmci);
			cnmci.sendInit();
		}
		
		public virtual void messageBack(string message) {}
		
		/// <summary>
		/// Sign-extends the low numBits bits of data. A set top bit becomes -2^(numBits-1), with
		/// every higher bit set, and the remaining lower bits are ORed in; bits above numBits are
		/// dropped. For numBits 24: 0xFFFFFF gives -1, 0x800000 gives -8388608, and 0x000010 gives
		/// 16.
		/// </summary>
		protected int nBitTwosComp(Int32 data, int numBits)
		{
			Int32 mask;
			mask = 0 - (data & (1 << (numBits - 1)));
			for(int ii = (numBits - 2); ii >= 0; ii--)
			{
				mask |= data & (1 << ii);
			}
			return mask;
		}
	}
	#endregion
	
	[ComVisible(false)]
	#region CNMCIdelState
	public class CNMCIdleState : CNMCState
	{
		public CNMCIdleState(CNMC_PWS cnmc) : base(cnmc) {}
	}
	#endregion
	
	[ComVisible(false)]
	#region CNMCMeasureState
	public class CNMCMeasureState : CNMCState
	{

		public CNMCMeasureState(CNMC_PWS cnmc) : base(cnmc)
		{
			sendNext = true;
			sending = true;
		}
		
		private void processFullInitMessage()
		{
			// Replies are queued in command order, so the first dequeued answers B1 and the second
			// answers B2.
			string buffInA = (string)inBuffer.Dequeue();
			string buffInB = (string)inBuffer.Dequeue();
			// Each reply holds a six-hex-digit signed 24-bit reading from offset 4, then two hex
			// digits at offset 10 for the interval count and two at offset 12, passed on as the
			// numShorts count.
			string valInA = buffInA.Substring(4, 6);
			string valInB = buffInB.Substring(4, 6);
			string numIntA = buffInA.Substring(10, 2);
			string numIntB = buffInB.Substring(10, 2);
			string doseA = buffInA.Substring(12, 2);
			string doseB = buffInB.Substring(12,2);
			
			Int32 newValInA = nBitTwosComp(Convert.ToInt32(valInA, 16), 24);
			Int32 newValInB = nBitTwosComp(Convert.ToInt32(valInB, 16), 24);
			
			Byte newNumIntA = Convert.ToByte(numIntA, 16);
			Byte newNumIntB = Convert.ToByte(numIntB, 16);
			
			Byte newDoseA = Convert.ToByte(doseA, 16);
			Byte newDoseB = Convert.ToByte(doseB, 16);
			
			cnmc.receiveDose(newValInA, newValInB, newNumIntA, newNumIntB, newDoseA, newDoseB);
			// Requeues the same pair of reads, so this state keeps polling with no end.
			getDose();
		}
		
		private void getDose()
		{
			outBuffer.Enqueue("{1}B1\r");
			outBuffer.Enqueue("{1}B2\r");
			Thread.Sleep(500);
			sendNext = true;
		}
		
		public void sendInit()
		{
			// Stops any sendMessages loop this instance already runs; the 100 ms pause lets that
			// loop see the flag before the queue is refilled.
			sending = false;
			Thread.Sleep(100);
			outBuffer.Clear();
			outBuffer.Enqueue("{1}B1\r");
			outBuffer.Enqueue("{1}B2\r");
			sending = true;
			sendThread = new Thread(sendMessages);
			sendThread.Start();
		}

		public override void messageBack(string message)
		{
			inBuffer.Enqueue(message);
			// The queue is empty only once the reply to the last queued command has arrived, so
			// every expected reply is in inBuffer at this point.
			if (outBuffer.Count == 0)
			{
				sendNext = false;
				processFullInitMessage();
			}
			else
			{
				// Otherwise the shared comm buffers are cleared so the next command starts at
				// index 0, and setting sendNext lets sendMessages load it.
				CNMCCommState.resetBuffers(); //you need to do this!
				Thread.Sleep(200);
				sendNext = true;
			}
		}
		
		private void sendMessages()
		{
			while(sending)
			{
				// Loads one command per sendNext, and messageBack sets it again only after a
				// reply, so commands go out strictly one at a time.
				if(sendNext)
				{
					string toSend = (string)outBuffer.Dequeue();
					cnmcCommState.loadOutBuffer(toSend);
					sendNext = false;
				}
				Thread.Sleep(25);
			}			
		}
	}
	#endregion
	
	[ComVisible(false)]
	#region CNMCCheckOffsetState
	public class CNMCCheckOffsetState : CNMCState
	{
		public CNMCCheckOffsetState(CNMC_PWS cnmc) : base(cnmc)
		{
			sendNext = true;
			sending = true;
		}
		
		private void processFullInitMessage()
		{
			// The five warm-up replies, to the first M and two B1/B2 pairs, are discarded.
			for(int ii = 0; ii < 5; ii++)
			{
				inBuffer.Dequeue();
			}
			
			Int32 intCurrentA;
            Int32 intCurrentB;
			Double dblCurrentA = 0;
			Double dblCurrentB = 0;
			for(int ii = 0;ii < 10; ii++)
			{
				string buffInA;
				string buffInB;
				// Each of the ten groups is an M reply, which is dropped, followed by the B1 and
				// B2 replies.
				inBuffer.Dequeue();
				buffInA = (string)inBuffer.Dequeue();
				buffInB = (string)inBuffer.Dequeue();
				try
				{
					buffInA = buffInA.Substring(4, 6);
					buffInB = buffInB.Substring(4, 6);
				}
				catch(Exception e)
				{
					// After this report the offset check stops here, so the unsliced text of a
					// corrupt reply is not parsed.
					valbezaForm.displayException(new valbezaException("Corrupted CNMC message (offset)", e));
					return;
				}
				// Each reading is a signed 24-bit hex value; the ten are summed, then divided by
				// ten to give the mean offset per channel.
				intCurrentA = nBitTwosComp(Convert.ToInt32(buffInA, 16), 24);
				intCurrentB = nBitTwosComp(Convert.ToInt32(buffInB, 16), 24);
				dblCurrentA += intCurrentA;
				dblCurrentB += intCurrentB;
			}
			dblCurrentA /= 10;
			dblCurrentB /= 10;
			cnmc.offsetA = dblCurrentA;
			cnmc.offsetB = dblCurrentB;
			// The offsets are stored before moving on, because receiveDose subtracts them during
			// measurement.
			CNMCMeasureState cnmcm = new CNMCMeasureState(cnmc);
			cnmc.changeState(cnmcm);
			cnmcm.sendInit();
		}
		
		public void sendInit()
		{
			sending = false;
			Thread.Sleep(100);
			outBuffer.Clear();
			outBuffer.Enqueue("{1}M\r");
			outBuffer.Enqueue("{1}B1\r");
			outBuffer.Enqueue("{1}B2\r");
			outBuffer.Enqueue("{1}B1\r");
			outBuffer.Enqueue("{1}B2\r");
			for(int ii = 0; ii < 10; ii++)
			{
				outBuffer.Enqueue("{1}M\r");
				outBuffer.Enqueue("{1}B1\r");
				outBuffer.Enqueue("{1}B2\r");
			}
			sending = true;
			sendThread = new Thread(sendMessages);
			sendThread.Start();
		}
		
		public override void messageBack(string message)
		{
			inBuffer.Enqueue(message);
			if (outBuffer.Count == 0)
			{
				sending = false;
				sendThread.Abort();
				processFullInitMessage();
			}
			else
			{
				CNMCCommState.resetBuffers(); //you need to do this!
				Thread.Sleep(200);
				sendNext = true;
			}
		}
		
		private void sendMessages()
		{
			while(sending)
			{
				if(sendNext)
				{
					string toSend = (string)outBuffer.Dequeue();
					cnmcCommState.loadOutBuffer(toSend);
					sendNext = false;
				}
				Thread.Sleep(25);
			}			
		}
	}
	#endregion
	
	[ComVisible(false)]
	#region CNMCCheckHVState
	public class CNMCCheckHVState : CNMCState
	{
		public CNMCCheckHVState(CNMC_PWS cnmc) : base(cnmc)
		{
			sendNext = true;
			sending = true;
		}
		
		private void processFullInitMessage()
		{
			// The first eight replies answer PU, S, V, HN30 and R2 to R5 and are dropped; only the
			// reply to R6 is used.
			for(int ii = 0; ii < 8; ii++) inBuffer.Dequeue();
			string buffIn = (string)inBuffer.Dequeue();
			// Everything after the first five characters is parsed as a 16-bit hex number.
			buffIn = buffIn.Substring(5);
			// HVCal acts as a percentage scale: HVCal 100 with hex "012C" (300) gives 300, which
			// falls inside the 275 to 325 window. A reading outside the window reports an error
			// and starts no further state.
			Double highVoltage = ((double)cnmc.electrometerEEPROM.HVCal / 100) * Convert.ToInt16(buffIn, 16);
			if ((highVoltage < 275.0) || (highVoltage > 325.0))
			{
				valbezaForm.displayException(new valbezaException("Unexpected CNMC HV Reading...Please Reset"));
			}
			else
			{
				CNMCCheckOffsetState cnmcco = new CNMCCheckOffsetState(cnmc);
				cnmc.changeState(cnmcco);
				cnmcco.sendInit();
			}
		}

		public override void messageBack(string message)
		{
			inBuffer.Enqueue(message);
			if (outBuffer.Count == 0)
			{
				sending = false;
				sendThread.Abort();
				processFullInitMessage();
			}
			else
			{
				CNMCCommState.resetBuffers(); //you need to do this!
				Thread.Sleep(200);
				sendNext = true;
			}
		}
		
		public void sendInit()
		{
			sending = false;
			Thread.Sleep(100);
			outBuffer.Clear();
			outBuffer.Enqueue("{1}PU\r");
			outBuffer.Enqueue("{1}S\r");
			outBuffer.Enqueue("{1}V\r");
			outBuffer.Enqueue("{1}HN30\r");
			outBuffer.Enqueue("{1}R2\r");
			outBuffer.Enqueue("{1}R3\r");
			outBuffer.Enqueue("{1}R4\r");
			outBuffer.Enqueue("{1}R5\r");
			outBuffer.Enqueue("{1}R6\r");
			sending = true;
			sendThread = new Thread(sendMessages);
			sendThread.Start();
		}
		
		private void sendMessages()
		{
			while(sending)
			{
				if(sendNext)
				{
					string toSend = (string)outBuffer.Dequeue();
					cnmcCommState.loadOutBuffer(toSend);
					sendNext = false;
				}
				Thread.Sleep(25);
			}			
		}
	}
	#endregion
	
	[ComVisible(false)]
	#region CNMCWOIState
	public class CNMCWOIState : CNMCState
	{
		public CNMCWOIState(CNMC_PWS cnmc) : base(cnmc)
		{
			sendNext = true;
			sending = true;
		}
		
		private void processFullInitMessage()
		{
			string toParse = "";
			
			while (inBuffer.Count > 0)
			{
				string buffIn = (string)inBuffer.Dequeue();
				// Each of the sixteen EEPROM replies contributes everything after its first five
				// characters. The joined text is split on colons, fields 1 to 16 fill the record,
				// and whatever precedes the first colon is ignored.
				buffIn = buffIn.Substring(5);
				toParse += buffIn;
			}
			string[] parsed = toParse.Split(':');
			CNMC_PWS.ElectrometerEEPROM eeprom;
			eeprom = new CNMC_PWS.ElectrometerEEPROM();
			eeprom.model = parsed[1];
			eeprom.description = parsed[2];
			eeprom.serial = parsed[3];
			eeprom.date1 = parsed[4];
			eeprom.date2 = parsed[5];
			eeprom.date3 = parsed[6];
			eeprom.CH1FactoryCal = Convert.ToDouble(parsed[7]);
			eeprom.CH2FactoryCal = Convert.ToDouble(parsed[8]);
			eeprom.ADCLCalDate = parsed[9];
			eeprom.CH1ADCLCal = Convert.ToDouble(parsed[10]);
			eeprom.CH2ADCLCal = Convert.ToDouble(parsed[11]);
			eeprom.HVCal = Convert.ToDouble(parsed[12]);
			eeprom.Cal12Volt = Convert.ToDouble(parsed[13]);
			eeprom.Cal5Volt = Convert.ToDouble(parsed[14]);
			eeprom.CH1DTCorrection = Convert.ToDouble(parsed[15]);
			eeprom.CH2DTCorrection = Convert.ToDouble(parsed[16]);
			cnmc.electrometerEEPROM = eeprom;
			
			//Go onto next task
			CNMCCheckHVState cnmchv = new CNMCCheckHVState(cnmc);
            cnmc.changeState(cnmchv);
            cnmchv.sendInit();
		}
		
		public override void messageBack(string message)
		{
			inBuffer.Enqueue(message);
			if (outBuffer.Count == 0)
			{
				sending = false;
				sendThread.Abort();
				processFullInitMessage();
			}
			else
			{
				CNMCCommState.resetBuffers(); //you need to do this!
				Thread.Sleep(200);
				sendNext = true;
			}
		}
		
		public void sendInit()
		{
			sending = false;
			Thread.Sleep(100);
			outBuffer.Clear();
			// Sixteen reads, ER00 to ERF0, whose replies together form one colon-separated record.
			outBuffer.Enqueue("{1}ER00\r");
			outBuffer.Enqueue("{1}ER10\r");
			outBuffer.Enqueue("{1}ER20\r");
			outBuffer.Enqueue("{1}ER30\r");
			outBuffer.Enqueue("{1}ER40\r");
			outBuffer.Enqueue("{1}ER50\r");
			outBuffer.Enqueue("{1}ER60\r");
			outBuffer.Enqueue("{1}ER70\r");
			outBuffer.Enqueue("{1}ER80\r");
			outBuffer.Enqueue("{1}ER90\r");
			outBuffer.Enqueue("{1}ERA0\r");
			outBuffer.Enqueue("{1}ERB0\r");
			outBuffer.Enqueue("{1}ERC0\r");
			outBuffer.Enqueue("{1}ERD0\r");
			outBuffer.Enqueue("{1}ERE0\r");
			outBuffer.Enqueue("{1}ERF0\r");
			sending = true;
			sendThread = new Thread(sendMessages);
			sendThread.Start();
		}
		
		private void sendMessages()
		{
			while(sending)
			{
				if(sendNext)
				{
					string toSend = (string)outBuffer.Dequeue();
					cnmcCommState.loadOutBuffer(toSend);
					sendNext = false;
				}
				Thread.Sleep(25);
			}			
		}
	}
	#endregion
	
	[ComVisible(false)]
	#region CMNCIncBaudRateState
	public class CNMCIncBaudRateState : CNMCState
	{
		public CNMCIncBaudRateState(CNMC_PWS cnmc) : base(cnmc)
		{
			sendNext = true;
			sending = true;
		}
		
		private void processFullInitMessage()
		{
			// The local port is switched to 9600 baud only after the device has replied to the
			// baud-rate command.
			cnmc.ChangeBaudRate(9600);
			CNMCWOIState cnmcwoi = new CNMCWOIState(cnmc);
            cnmc.changeState(cnmcwoi);
            cnmcwoi.sendInit();
		}
		
		public override void messageBack(string message)
		{
			// Any reply to the baud-rate command moves on, whatever its content.
			processFullInitMessage();
		}

		public void sendInit()
		{
			sending = false;
			Thread.Sleep(100);
			outBuffer.Clear();
			outBuffer.Enqueue("{0}B96\r");
			// This state starts no thread: its single command is loaded directly on the calling
			// thread.
			sendMessages();
		}
		
		private void sendMessages()
		{
			string toSend = (string)outBuffer.Dequeue();
			cnmcCommState.loadOutBuffer(toSend);
			sendNext = false;	
		}
	}
	#endregion
}
