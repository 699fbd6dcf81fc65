/*
 * Drives a character-by-character echo exchange with the electrometer. CNMCCommSending writes one
 * character of the loaded command at a time and moves on only when the device echoes it back, then
 * hands over to CNMCCommReceiving. That state collects the reply up to a carriage return and
 * returns it to the owning CNMCState. The message buffers, pointer and handshake flag are static,
 * so every comm-state instance shares one exchange, and resetBuffers must run before a new
 * command. A mismatched echo triggers a backslash, which must itself be echoed before the same
 * character is sent again.
 */
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;

namespace PrivoVan
{
	[ComVisible(false)]
	#region CNMCCommState
	/// <summary>
	/// Description of CNMCCommState.
	/// </summary>
	public abstract class CNMCCommState
	{
		protected readonly static int maxTimeouts = 3;
		
		protected CNMC_PWS cnmc;
		protected CNMCState cnmcState;
		
		protected static string currentOutMessage;
		protected static string currentInMessage;
		
		/// <summary>
		/// Handshake flag: set when an echo arrives, and consumed by the sending thread before it
		/// writes the next character.
		/// </summary>
		protected static bool sendNext;
		
		/// <summary>
		/// Index of the character of currentOutMessage whose echo is awaited.
		/// </summary>
		protected static int outPtr;
		
		protected static int timeoutCount;
		
		public abstract void send();
		public abstract void receive(string inChar);
		
		public CNMCCommState(CNMCState cnmcState, CNMC_PWS cnmc)
		{
			this.cnmcState = cnmcState;
			this.cnmc = cnmc;
		}
		
		public static void resetBuffers()
		{
			currentOutMessage = null;
			currentInMessage = null;
			sendNext = false;
			outPtr = 0;
			timeoutCount = 0;
		}
		
		public void loadOutBuffer(string message)
		{
			currentOutMessage = message;
		}
	}
	#endregion
	
	[ComVisible(false)]
	#region CNMCCommSending
	public class CNMCCommSending : CNMCCommState
	{
		private Thread sendThread;
		
		private volatile bool sending;
		
		private bool error = false;
		private bool errorEchoed = false;
		
		public CNMCCommSending(CNMCState cnmcState, CNMC_PWS cnmc) : base(cnmcState, cnmc)
		{
			sendNext = true;
			// One sender at a time: the one this replaces stops polling.
			if (activeSender != null)
				activeSender.sending = false;
			activeSender = this;
			
			sendThread = new Thread(send);
			sendThread.Priority = ThreadPriority.AboveNormal;
			sending = true;
			sendThread.Start();
		}
		
		public override void send()
		{
			while(sending)
			{
				if(currentOutMessage != null)
				{
					if (error)
					{
						if(!errorEchoed)
						{
							cnmc.sendRaw("\\");
							errorEchoed = true;
						}
					}
					else
					{
						if(TakeSendNext())
						{
							string outChar = currentOutMessage[outPtr].ToString();
							cnmc.sendRaw(outChar);
						
							// Writing the final "\r" ends this sender: the shared buffer and
							// pointer are cleared and the polling loop stops.
							if(outChar == "\r")
							{
								resetOutBuffers();
								sending = false;
								sendThread.Abort();
							}
						}
					}
				}	
				Thread.Sleep(1);
			}	
		}

		public override void receive(string inChar)
		{
			lock(this)
			{
				if(currentOutMessage != null)
				{
					if(error)
					{
						if(inChar == "\\")
						{
							error = false;
							sendNext = true;
						}
						return;
					}
					if (inChar == currentOutMessage[outPtr].ToString())
					{
						// Matching the second-to-last character switches to receiving. For
						// "{1}M\r" (length 5), the echo of 'M' at index 3 does it, and the "\r" at
						// index 4 is still written because sendNext is set just below.
						if(outPtr++ == (currentOutMessage.Length - 2))
						{
							//changeState to Receiving
							cnmcState.changeCommState(new CNMCCommReceiving(cnmcState, cnmc));
						}
						sendNext = true;
					}
					else
					{
						// outPtr is not advanced, so once the backslash echo clears error, the
						// same character is sent again.
						error = true;
						errorEchoed = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Each state and each finished reply starts a sender, which stops the one before it; only the
		/// sender that clears the flag sends the next character.
		/// </summary>
		private static bool TakeSendNext()
		{
			lock (sendLock)
			{
				bool next = sendNext;
				sendNext = false;
				return next;
			}
		}

		private static readonly object sendLock = new object();

		private static CNMCCommSending activeSender;

		private void resetOutBuffers()
		{
			outPtr = 0;
			currentOutMessage = null;
		}
	}
	#endregion
	
	[ComVisible(false)]
	#region CNMCCommReceiving
	public class CNMCCommReceiving : CNMCCommState
	{
		public CNMCCommReceiving(CNMCState cnmcState, CNMC_PWS cnmc) : base(cnmcState, cnmc)
		{
			// Starts an empty reply accumulator, shared through the static field.
			currentInMessage = "";
		}
		
		public override void send()
		{
		}

		public override void receive(string inChar)
		{
			if (inChar == "\r")
			{
				cnmc.sendRaw(inChar.ToString());
				//send this back to state for processing -process
				cnmcState.messageBack(currentInMessage);
				//preload next out Message... unless the reply moved the CNMC on to a state that
				//has started its own sender
				if (cnmc.currentState == cnmcState)
					cnmcState.changeCommState(new CNMCCommSending(cnmcState, cnmc));
			}
			else
			{
				// Every reply character is echoed back to the device as it is collected.
				currentInMessage += inChar;
				cnmc.sendRaw(inChar.ToString());
			}
		}
	}
	#endregion
}
