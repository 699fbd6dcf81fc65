/*
 * Simulates a board on a byte stream. Bytes written to it collect in a buffer, and a background
 * thread cuts them into messages at each end byte and queues the ones that decode. A second thread
 * echoes each queued message onto the transmit channel and, when its address equals this board's
 * Address, answers with a test reply. Bytes passed to ProcessOutgoingMessage are kept until Read
 * or ReadInBuffer hands them out. assignChannels has to run before InitializeHardware starts the
 * threads, because the monitor writes to DeviceTransmitChannel for every message it dequeues.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using PrivoVan.PSI.Loops;
using System.ComponentModel;
using System.Xml;

namespace PrivoVan.PSI.Boards
{
    [ComVisible(false)]
    public class VALBEZABoardSim : IOStream
    {
        #region private member

        /// <summary>
        /// Decoded messages waiting for the monitor thread; the queue itself is the lock object.
        /// </summary>
        private Queue InBuffer = new Queue();
        private Channel _DeviceReceiveChannel;
        private Channel _DeviceTransmitChannel;
        private byte _Address = 0;
        /// <summary>
        /// Payload for simulated replies; as a byte it wraps from 255 back to 0.
        /// </summary>
        private byte counter = 0;
        /// <summary>
        /// Raw bytes received but not yet cut into messages. The writer's thread and the
        /// FormMessages thread share it under lock(this).
        /// </summary>
        private ArrayList buildMessage = new ArrayList();
        /// <summary>
        /// Bytes seen on the transmit channel until Read drains them; guarded by locking the list.
        /// </summary>
        private ArrayList sentMessage = new ArrayList();
        private Thread FormMessageThread;
        /// <summary>
        /// Keeps FormMessages looping; shutdownHardware clears it.
        /// </summary>
        private bool form;

        #endregion

        #region Constructor

        public VALBEZABoardSim()
            : base()
        {
        }

        #endregion

        #region public property

        [Category("Channels")]
        public Channel DeviceReceiveChannel
        {
            get { return _DeviceReceiveChannel; }
            set { _DeviceReceiveChannel = value; }
        }

        // The transmit will be the Receive of the whole IOstream
        [Category("Channels")]
        public Channel DeviceTransmitChannel
        {
            get { return _DeviceTransmitChannel; }
            set { _DeviceTransmitChannel = value; }
        }

        [Category("Board Parameters")]
        public byte Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        #endregion

        #region private functions

        /// <summary>
        /// Scans the accumulated bytes for an end byte, whose high nibble is 0x8 (end of a request)
        /// or 0x9 (end of a reply), and queues the message up to it if it decodes successfully.
        /// </summary>
        private void FormMessages()
        {
            while (form)
            {
                lock (this)
                {
                    for (int x = 0; x < buildMessage.Count; x++)
                    {
                        // The message is everything up to and including the end byte; those bytes are
                        // removed, and the scan goes on over what is left.
                        if ((((byte)buildMessage[x] & 0xF0) == 0x80) ||
                            (((byte)buildMessage[x] & 0xF0) == 0x90))
                        {
                            byte[] tempMessage = GetByteArrayFromArrayList(buildMessage, x + 1, true);
                            VALBEZALoopInMessage8Bit InMessage = new VALBEZALoopInMessage8Bit();
                            if (InMessage.DecodeMessage(tempMessage) == VALBEZALoop.ResponseMessageError.SUCCESS)
                                lock (InBuffer)
                                    InBuffer.Enqueue(InMessage);
                            // Removing the message shifts the remaining bytes to the front, so
                            // resetting to -1 makes the loop's increment restart the scan at 0. A
                            // message that fails to decode is dropped, not queued.
                            x = -1;
                        }
                    }
                }
                // Sleeping 1 ms between passes gives up the CPU and lets ProcessIncomingMessage
                // take the lock.
                Thread.Sleep(1);
            }
        }

        private void ProcessIncomingMessage(DataType data)
        {
            lock (this)
            {
                byte[] newMessage = (byte[])data.data;
                // Bytes are only appended here and framing waits for FormMessages, so a message
                // split across several writes is joined before its end byte is found.
                buildMessage.AddRange(newMessage);
            }
        }

        /// <summary>
        /// What the simulator sends back on its transmit channel is what a loop reads.
        /// </summary>
        private void ProcessOutgoingMessage(DataType data)
        {
            lock (sentMessage)
            {
                sentMessage.AddRange((byte[])data.data);
            }
        }

        #endregion

        protected override void InBufferMonitor()
        {
            while (monitor)
            {
                if (InBuffer.Count > 0)
                {
                    VALBEZALoopInMessage8Bit InMessage;
                    lock (InBuffer)
                        InMessage = (VALBEZALoopInMessage8Bit)InBuffer.Dequeue();
                    // Every decoded message is echoed back first as its raw bytes, whatever its
                    // address.
                    if (ReceiveChannel != null)
                        DeviceTransmitChannel.updateChannel(new ByteArrayData(InMessage.RawMessage));
                    else
                        DeviceTransmitChannel.setValue(new ByteArrayData(InMessage.RawMessage));

                    if (InMessage.Address == this.Address)
                    {
                        VALBEZA_I400Board sim = new VALBEZA_I400Board();
                        sim.Address = this.Address;
                        // The reply is a TEST message with command 0 and two equal data bytes. The
                        // array takes counter, then counter++ yields the same value before
                        // incrementing, so counter 5 gives {5, 5} and leaves counter at 6.
                        VALBEZALoopOutMessage8Bit outMessage = new VALBEZALoopOutMessage8Bit(
                            sim,
                            PSIMessagePriority.PSI_MESSAGE_PRIORITY_HIGH,
                            VALBEZALoopOutMessage.MessageType.TEST,
                            (byte)0,
                            new byte[] { counter, counter++ },
                            "NULL");
                        if (ReceiveChannel != null)
                            DeviceTransmitChannel.updateChannel(new ByteArrayData(outMessage.GetByteArray()));
                        else
                            DeviceTransmitChannel.setValue(new ByteArrayData(outMessage.GetByteArray()));
                    }
                }
                Thread.Sleep(1);
            }
        }
        
        /// <summary>
        /// Crosses the stream's channels: what the stream transmits, the device receives, and what
        /// the device transmits, the stream receives. If either device channel is still null after
        /// this, the lines below throw. Removing the handler before adding it keeps repeated calls
        /// from subscribing ProcessOutgoingMessage twice.
        /// </summary>
        public override void assignChannels()
        {
            // Assign the Transmit/Receive channel to the Receive/Transmit Channel of the IOstream
            if (TransmitChannel != null)
                DeviceReceiveChannel = TransmitChannel;
            if (ReceiveChannel != null)
                DeviceTransmitChannel = ReceiveChannel;

            DeviceReceiveChannel.controlHardware = this;
            DeviceTransmitChannel.updateControls -= ProcessOutgoingMessage;
            DeviceTransmitChannel.updateControls += ProcessOutgoingMessage;
        }

        #region Overrides of iostream

        /// <summary>
        /// The wire number is ignored. Every write lands in the same build buffer and always
        /// reports true.
        /// </summary>
        public override bool setValue(int wire, DataType data)
        {
            ProcessIncomingMessage(data);
            return (true);
        }

        public override bool Write(byte[] outBytes)
        {
            return setValue(0, new ByteArrayData(outBytes));
        }

        public override byte[] Read()
        {
            lock (sentMessage)
            {
                // Returns null when nothing has been sent. Otherwise it returns every collected
                // byte at once, taken with the same removing call FormMessages uses, so each byte
                // is handed out only once.
                return (sentMessage.Count == 0) ? null : GetByteArrayFromArrayList(sentMessage, sentMessage.Count, true);
            }
        }

        public override int ReadInBuffer(ref byte[] buffer, ref uint bufferPtr)
        {
            byte[] bytes = Read();
            if (bytes == null)
                return 0;
            // The buffer needs room for the whole read starting at bufferPtr, or Array.Copy
            // throws. On success, bufferPtr advances by the count returned.
            Array.Copy(bytes, 0, buffer, bufferPtr, bytes.Length);
            bufferPtr += (uint)bytes.Length;
            return bytes.Length;
        }


        /// <summary>
        /// Each flag is set before its thread starts, because a loop that saw it false would exit
        /// at once.
        /// </summary>
        public override void InitializeHardware()
        {
            FormMessageThread = new Thread(FormMessages);
            form = true;
            this.FormMessageThread.Start();
            Monitor = new Thread(InBufferMonitor);
            monitor = true;
            Monitor.Start();
        }

        public override void shutdownHardware()
        {
            form = false;
        }

         public override void ResetPort()
        {
        }

        public override void LoadXML(XmlNode loopNode)
        {
        }
        #endregion

        public override void SaveXML(XmlWriter writer)
        {
            // Writes a comms element holding a type element with the text Sim. LoadXML above reads
            // nothing back.
            writer.WriteStartElement("comms");
            writer.WriteElementString("type", "Sim");
            writer.WriteEndElement();
        }
    }
}
