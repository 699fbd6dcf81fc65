/*
 * Manages one serial loop of addressed boards. It builds the loop and its boards either from XML
 * or from a device-ID reply, and keeps the boards in a list and in an address-keyed table.
 * Outgoing messages wait in three priority queues, read through ExplicitMessageDequeue and
 * ExplicitMessagePeek. CreateLoopFromXML and GetDeviceIDsBlock fill the list through AddNewBoard,
 * which raises BoardAdded; InitializeHardware then copies the list into the table that Connect
 * reads. startAcquisition runs the abstract MessagingLoop on a new thread and starts each board,
 * and stopAcquisition clears the flag that IsActive reports.
 */
using System;
using System.Collections.Generic;
using PrivoVan.PSI.Boards;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using System.Collections;


namespace PrivoVan.PSI.Loops
{
    public abstract class VALBEZALoop : PSIElement
    {
        protected bool DetectingLoops = false;
        /// <summary>
        /// Set to true by ProcessLoopMessage when a CONNECT (0xF2) reply arrives; nothing in this
        /// class clears it again.
        /// </summary>
        protected bool ConnectIn = false;

        [ComVisible(false)]
        public delegate void BoardAddedHandler(VALBEZABoard board);
        /// <summary>
        /// Backing delegate for BoardAdded. The add and remove accessors lock on this instance, so
        /// concurrent subscriptions do not lose handlers.
        /// </summary>
        private BoardAddedHandler _boardAdded;
        private Action<string> _onDeviceDetectError;

        public event BoardAddedHandler BoardAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _boardAdded += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _boardAdded -= value;
            }
        }

        public event Action<string> DeviceDetectError 
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _onDeviceDetectError += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _onDeviceDetectError -= value;
            }
        }

        public enum ResponseMessageError
        {
            /// <summary>
            /// OK is an alias of SUCCESS, so both compare equal to 0. DEVICE_BUSY is the only
            /// negative code.
            /// </summary>
            SUCCESS = 0,
            OK = SUCCESS,
            TIMEOUT_ERROR = 1,
            ECHO_ERROR = 2,
            CHECKSUM_ERROR = 3,
            MESSAGE_FORMAT_ERROR = 4,
            LOOP_STOPPED_ERROR = 5,
            LOOP_BROKEN_ERROR = 6,
            TAG_ERROR = 7,
            LOOP_CONTROLLER_ERROR = 8,
            DEVICE_BUSY = -311,
        }

        public enum OperatingMode
        {
            Normal,
            HighPriority,
            // The A500 scope's names: while it acquires only its HIGH messages go out; when it stops, all do.
            FocusAcquiring = HighPriority, Disconnected = Normal
        }

        public OperatingMode operatingMode
        {
            get
            {
                return _operatingMode;
            }
            set
            {
                _operatingMode = value;
            }
        }
        protected OperatingMode _operatingMode = OperatingMode.Normal;

        [Category("Loop Parameters")]
        public int Sleep_ms
        {
            get
            {
                return _Sleep_ms;
            }
            set
            {
                _Sleep_ms = value;
            }
        }
        /// <summary>
        /// Default of 1 ms, exposed to the property grid under Loop Parameters.
        /// </summary>
        protected int _Sleep_ms = 1;

        [Category("Communication")]
        public IOStream Comms
        {
            get
            {
                return _Comms;
            }
            set
            {
                _Comms = value;
            }
        }
        protected IOStream _Comms;

        [Browsable(false)]
        public bool Echo
        {
            get
            {
                return _Echo;
            }
            set
            {
                _Echo = value;
            }
        }
        protected bool _Echo = true;

        [Category("VALBEZABoards"), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public List<VALBEZABoard> VALBEZABoardCollection
        {
            get
            {
                return _VALBEZABoardCollection;
            }
        }
        /// <summary>
        /// Ordered board list that AddNewBoard, GetBoard and the acquisition and hardware calls
        /// walk. The Boards table holds the same boards keyed by Address, but only after
        /// InitializeHardware has run.
        /// </summary>
        protected List<VALBEZABoard> _VALBEZABoardCollection = new List<VALBEZABoard>();
        protected Hashtable Boards = new Hashtable();

        [Category("Connection Parameters")]
        public bool AutoConfigure
        {
            get
            {
                return _AutoConfigure;
            }
            set
            {
                _AutoConfigure = value;
            }
        }
        protected bool _AutoConfigure = false;

        [Category("Connection Parameters")]
        public bool AutoIOUpdate
        {
            get
            {
                return _AutoIOUpdate;
            }
            set
            {
                _AutoIOUpdate = value;
            }
        }
        protected bool _AutoIOUpdate = true;

        [Category("Connection Parameters")]
        public bool VerifyEcho
        {
            get
            {
                return _VerifyEcho;
            }
            set
            {
                _VerifyEcho = value;
            }
        }
        protected bool _VerifyEcho = true;

        [Category("Connection Parameters")]
        public int Timeout_ms
        {
            get
            {
                return _Timeout_ms;
            }
            set
            {
                _Timeout_ms = value;
            }
        }
        /// <summary>
        /// This initializer is overridden by the constructor, which copies MasterTimeout.
        /// </summary>
        protected int _Timeout_ms = 1000;

        protected bool monitorActive = false;
        protected Thread Monitor;

        /// <summary>
        /// One FIFO per priority, indexed by the byte value of PSIMessagePriority. Index 0 is read
        /// first, and it is the only queue read in HighPriority mode.
        /// </summary>
        private Queue<VALBEZALoopOutMessage>[] ExplicitMessages;
        /// <summary>
        /// Maximum count per queue, checked by ExplicitMessageEnqueue; the constructor starts each
        /// at UInt32.MaxValue, which means no practical limit.
        /// </summary>
        private uint[] QueueLimits;

        protected SerialReadbackChannel inStream;
        protected SerialCommandChannel outStream;

        [Category("Channels")]
        public SerialReadbackChannel ReceiveChannel
        {
            get
            {
                return inStream;
            }
            set
            {
                inStream = value;
            }
        }

        [Category("Channels")]
        public SerialCommandChannel TransmitChannel
        {
            get
            {
                return outStream;
            }
            set
            {
                outStream = value;
            }
        }


        public VALBEZALoop()
        {
            // Exactly three queues exist, so SetQueueSizeLimit and ExplicitMessageCount throw
            // IndexOutOfRangeException for any priority whose byte value is 3 or more.
            ExplicitMessages = new Queue<VALBEZALoopOutMessage>[3];
            QueueLimits = new uint[3];

            for (int i = 0; i < ExplicitMessages.Length; i++)
            {
                ExplicitMessages[i] = new Queue<VALBEZALoopOutMessage>();
                QueueLimits[i] = UInt32.MaxValue;
            }

            // Copies the static MasterTimeout at construction time. Changing MasterTimeout later
            // does not affect loops that already exist.
            _Timeout_ms = MasterTimeout;
        }

        public VALBEZABoard GetBoard(string boardName)
        {
            // Returns the first board whose Name matches exactly, or null if none does. Boards
            // named by GetDeviceIDsBlock carry their address in the name, such as "D100(5)".
            for(int i = 0; i < VALBEZABoardCollection.Count; i++)
            {
                VALBEZABoard board = VALBEZABoardCollection[i];
                if(board.Name == boardName)
                {
                    return board;
                }
            }

            return null;
        }

        public void StartLoop()
        {
            // Only flips the flag; no thread is started here. startAcquisition is what launches
            // MessagingLoop.
            AutoIOUpdate = true;
        }

        public void StopLoop()
        {
            AutoIOUpdate = false;
        }

        /// <summary>
        /// Static and shared by every loop. CreateLoopFromXML also writes it into each new loop's
        /// Timeout_ms.
        /// </summary>
        public static int MasterTimeout = 1500;

        public int GetDeviceIDsBlock()
        {
            // Expected layout: byte 0 is the device count, followed by 5-byte records whose first
            // byte is the address. The next byte's high nibble is the type, and when that nibble
            // is 0 the byte after it is the type instead.
            byte[] Devices = GetDeviceIDs();

            if (Devices == null) return 0;
            // Six bytes is the smallest reply holding the count byte plus one full record. A zero
            // count also returns 0 without adding boards.
            if (Devices.Length < 6) return 0;
            if (Devices[0] == 0) return 0;

            try
            {
                // Record i starts at indexes 1, 6, 11 and so on. If the reply ends partway through
                // a record, the indexing throws, and the catch reports an ID format error.
                for (int i = 1; i < Devices.Length; i += 5)
                {
                    byte DeviceAddress = Devices[i];
                    // Example: a record of 05 30 … gives address 5 and type 0x30 >> 4 = 3, so a
                    // D100 board named "D100(5)". A second byte of 0x0F with a third byte of 0x10
                    // gives a high nibble of 0, so the type becomes 16, an H20.
                    byte DeviceType = (byte) (Devices[i + 1] >> 4);

                    if (DeviceType == 0)
                    {
                        DeviceType = Devices[i + 2];
                    }

                    VALBEZABoard newBoard = null;
                    switch (DeviceType)
                    {
                        case 1:
                            newBoard = new VALBEZA_I400Board();
                            newBoard.Name = "I400";
                            break;
                        case 14:
                            newBoard = new VALBEZA_I404Board();
                            newBoard.Name = "I404";
                            break;
                        case 15:
                            newBoard = new VALBEZA_IC101Board();
                            newBoard.Name = "IC101";
                            break;
                        case 2:
                            newBoard = new VALBEZA_M40Board();
                            newBoard.Name = "M40";
                            break;
                        case 3:
                            newBoard = new VALBEZA_D100Board();
                            newBoard.Name = "D100";
                            break;
                        case 4:
                            newBoard = new VALBEZA_S100Board();
                            newBoard.Name = "S100";
                            break;
                        case 5:
                            newBoard = new VALBEZA_I3200Board();
                            newBoard.Name = "I3200";
                            break;
                        case 6:
                            newBoard = new VALBEZA_F100Board();
                            newBoard.Name = "F100";
                            break;
                        case 12:
                            newBoard = new VALBEZA_F3200Board();
                            newBoard.Name = "F3200";
                            break;
                        case 7:
                            newBoard = new VALBEZA_E1223Board();
                            newBoard.Name = "E1223";
                            break;
                        case 8:
                            newBoard = new VALBEZA_M10Board();
                            newBoard.Name = "M10";
                            break;
                        case 10:
                            newBoard = new VALBEZA_B10Board();
                            newBoard.Name = "B10";
                            break;
                        case 9:
                            newBoard = new VALBEZA_I200Board();
                            newBoard.Name = "I200";
                            break;
                        case 11:
                            newBoard = new VALBEZA_N2400Board();
                            newBoard.Name = "N2400";
                            break;
                        case 13:
                            newBoard = new VALBEZA_H10Board();
                            newBoard.Name = "H10";
                            break;
                        case 16:
                            newBoard = new VALBEZA_H20Board();
                            newBoard.Name = "H20";
                            break;

                        // Unknown types still get a board, an I400 object with an error name, so
                        // the address is reserved and later duplicates are caught.
                        default:
                            newBoard = new VALBEZA_I400Board();
                            newBoard.Name = "Error Unknown Device";
                            break;
                    }

                    newBoard.Name += "(" + DeviceAddress.ToString() + ")";
                    newBoard.Address = DeviceAddress;

                    // A repeated address stops the whole scan and returns 0. Boards added from
                    // earlier records stay in the collection.
                    if (!AddNewBoard(newBoard))
                    {
                        OnDeviceDetectError("Duplicate address " + DeviceAddress + " on " + this.Name);
                        return 0;
                    }

                    // Called only after AddNewBoard succeeded, so the board already has its Loop
                    // set when it asks for its data.
                    newBoard.InitializeData();
                }
            }
            catch (Exception er)
            {
                OnDeviceDetectError("ID format error on " + this.Name + "\nException: " + er.Message);
                return 0;
            }

            // On success, returns the count byte from the reply, not the number of records
            // actually parsed.
            return Devices[0];
        }

        /// <summary>
        /// Base version returns null, which makes GetDeviceIDsBlock return 0; subclasses that can
        /// query the loop override it.
        /// </summary>
        public virtual byte[] GetDeviceIDs()
        {
            return null;
        }

        protected abstract void MessagingLoop();

        protected abstract ResponseMessageError ProcessInBuffer(byte[] echo, VALBEZALoopInMessage response);

        /// <summary>
        /// Picks the received-message format matching this loop's concrete width. Any other
        /// subclass gets null.
        /// </summary>
        public VALBEZALoopInMessage GetLoopInMessage()
        {
            if (this is VALBEZALoop8Bit)
            {
                return new VALBEZALoopInMessage8Bit();
            }
            else if (this is VALBEZALoop9Bit)
            {
                return new VALBEZALoopInMessage9Bit();
            }
            return null;
        }

        protected virtual void ProcessLoopMessage(VALBEZALoopInMessage message)
        {
            // Only CONNECT is handled here. Subclasses that override this method must call the
            // base version to keep ConnectIn working.
            byte responseCommand = message.Command;

            switch (responseCommand)
            {
                case 0xF2: // CONNECT
                    //Nothing really to do -- just pass it to the common loop
                    ConnectIn = true;
                    break;
            }
        }

        /// <summary>
        /// Empty in the base class.
        /// </summary>
        public virtual void TriggerMessage(PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {

        }

        /// <summary>
        /// Empty in the base class.
        /// </summary>
        public virtual void EchoState(bool echo, PSIMessagePriority priority)
        {

        }

        public override bool IsActive()
        {
            // Reflects the flag set by startAcquisition and cleared by stopAcquisition, not
            // whether the Monitor thread is still running.
            return monitorActive;
        }

        /// <summary>
        /// Chooses the 8-bit or 9-bit outgoing message class from this loop's runtime type and
        /// passes every argument through. Other subclasses get null.
        /// </summary>
        public VALBEZALoopOutMessage GetLoopOutMessage(VALBEZABoard source, PSIMessagePriority priority, VALBEZALoopOutMessage.MessageType type, byte command, byte[] data, string commandString)
        {
            if (this is VALBEZALoop8Bit)
            {
                return new VALBEZALoopOutMessage8Bit(source, priority, type, command, data, commandString);
            }
            else if (this is VALBEZALoop9Bit)
            {
                return new VALBEZALoopOutMessage9Bit(source, priority, type, command, data, commandString);
            }
            return null;
        }

        public static VALBEZALoop CreateLoopFromXML(XmlNode loopNode)
        {
            // The child order is fixed: width ("8" or "9"), name, loop number (9-bit only), comms,
            // then boards. The nodes are walked by sibling position, not by element name. Any
            // other width is a loop controller's type, read by VALBEZALoopController.
            XmlNode baudrate = loopNode.FirstChild;

            VALBEZALoop newLoop;
            switch (baudrate.FirstChild.Value)
            {
                case "8":
                    newLoop = new VALBEZALoop8Bit();
                    break;
                case "9":
                    newLoop = new VALBEZALoop9Bit();
                    break;
                default:
                    // Any other type names a loop controller, which reads its own layout.
                    return VALBEZALoopController.CreateLoopControllerFromXML(loopNode);
            }

            XmlNode loopname = baudrate.NextSibling;
            newLoop.Name = loopname.FirstChild.Value;

            XmlNode comsNode;

            if (newLoop is VALBEZALoop9Bit)
            {
                XmlNode loopNumber = loopname.NextSibling;
                ((VALBEZALoop9Bit)newLoop).LoopNumber = Convert.ToByte(loopNumber.FirstChild.Value);

                comsNode = loopNumber.NextSibling;
            }
            else
            {
                comsNode = loopname.NextSibling;
            }

            // The comms element must directly follow the name element, or the loop number element
            // for 9-bit loops, because siblings are read by position.
            newLoop.Comms = IOStream.CreateIOStreamFromXML(comsNode);

            newLoop.Timeout_ms = MasterTimeout;
            // Each loop gets its own fresh readback and command channels with fixed IDs, shared
            // between the loop's properties and its IOStream.
            SerialReadbackChannel inStream = new SerialReadbackChannel();
            SerialCommandChannel outStream = new SerialCommandChannel();

            inStream.uniqueID = "ReadChannel";
            outStream.uniqueID = "CommandChannel";
            newLoop.inStream = inStream;
            newLoop.outStream = outStream;
            newLoop.Comms.ReceiveChannel = inStream;
            newLoop.Comms.TransmitChannel = outStream;

            // The boards element is whatever sibling follows comms, and each of its child nodes is
            // read as one board.
            XmlNodeList boards = comsNode.NextSibling.ChildNodes;
            for (int i = 0; i < boards.Count; i++)
            {
                // Boards from XML that repeat an address are silently skipped, because AddNewBoard
                // returns false. One added asks for its data (configuration, serial number) as an
                // identified board does; behind a controller, once it is joined to the controller.
                VALBEZABoard board = VALBEZABoard.CreateVALBEZABoardFromXML(boards[i]);
                if (newLoop.AddNewBoard(board) && newLoop is VALBEZALoop8Bit)
                    board.InitializeData();
            }

            return newLoop;
        }


        public static unsafe byte[] MessageToBytes(ControllerMessage s)
        {
            // Copies the struct's raw in-memory bytes, so the array length and byte order follow
            // ControllerMessage's layout on this machine.
            byte[] arr = new byte[sizeof(ControllerMessage)];
            fixed (byte* ptr = arr)
                *(ControllerMessage*)ptr = s;
            return arr;
        }

        public static unsafe ControllerMessage BytesToMessage(byte[] arr)
        {
            ControllerMessage s;

            // Shorter arrays throw ArgumentException. Longer arrays are accepted, and only their
            // leading sizeof(ControllerMessage) bytes are read.
            if (arr.Length < sizeof(ControllerMessage)) throw new ArgumentException();

            fixed (byte* ptr = arr)
                s = *(ControllerMessage*)ptr;

            return s;
        }


        public static byte[] GetByteArrayFromArrayList(ArrayList source, int count, bool clear)
        {
            byte[] returnBuffer = new byte[count];

            for (int index = 0; index < count; index++)
            {
                // Unboxing requires each element to be a boxed byte; any other boxed type throws
                // InvalidCastException. A count larger than source.Count throws as well.
                returnBuffer[index] = (byte)source[index];
            }
            if (clear)
            {
                // With clear set, the copied prefix is removed, so the next call starts at the
                // following element. Example: with ten bytes and count 4, six remain.
                source.RemoveRange(0, count);
            }
            return returnBuffer;
        }

        public void SetQueueSizeLimit(PSIMessagePriority priority, uint limit)
        {
            // A limit of 0 makes ExplicitMessageEnqueue refuse every message of that priority.
            QueueLimits[(byte)priority] = limit;
        }

        public virtual void ExplicitMessageQueueClear()
        {
            try
            {
                for (int i = 0; i < ExplicitMessages.Length; i++)
                {
                    try
                    {
                        // Every queue is emptied, including any null entries.
                        ExplicitMessages[i].Clear();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        public virtual bool ExplicitMessageEnqueue(VALBEZALoopOutMessage message)
        {
            // In HighPriority mode, only messages whose Priority is HIGH get past this check; all
            // others return false without being queued.
            if (operatingMode == OperatingMode.Normal || (operatingMode == OperatingMode.HighPriority && message.Priority == PSIMessagePriority.HIGH))    //If in normal operating mode send all messages
            {
                if ((byte)message.Priority >= (byte)0x00 && (byte)message.Priority <= ExplicitMessages.Length) //If the priority is valid
                {
                    // A full queue returns false, so callers can tell a dropped message from a
                    // queued one.
                    if (ExplicitMessages[(byte)message.Priority].Count < QueueLimits[(byte)message.Priority]) //And there is room on the specific queue
                    {
                        try
                        {
                            ExplicitMessages[(byte)message.Priority].Enqueue(message);
                        }
                        catch (Exception)
                        {
                        }
                        return true;
                    }
                }
                return false;
            }
            else //otherwise only send high priority (polling) messages
            {
                return false;
            }
        }

        public VALBEZALoopOutMessage ExplicitMessageDequeue()
        {
            // Normal mode scans the queues from index 0 upward and returns the first head it
            // finds, so a lower index always goes out before a higher one.
            if (_operatingMode == OperatingMode.Normal)
            {
                for (int i = 0; i < ExplicitMessages.Length; i++)   //Enumerate by priority, top being the highest
                {
                    if (ExplicitMessages[i].Count > 0)
                    {
                        return ExplicitMessages[i].Dequeue();
                    }
                }
            }
            else    //If in HighPriority mode only return the highest priority and below not null messages
            {
                // HighPriority mode reads only queue 0. Messages in the other queues stay queued
                // until the mode returns to Normal.
                if (ExplicitMessages[0].Count > 0)
                {
                    return ExplicitMessages[0].Dequeue();
                }
            }

            return null;
        }

        public VALBEZALoopOutMessage ExplicitMessagePeek()
        {
            if(_operatingMode == OperatingMode.Normal)
            {
                for (int i = 0; i < ExplicitMessages.Length; i++)   //Enumerate by priority, top being the highest
                {
                    if (ExplicitMessages[i].Count > 0)
                    {
                        VALBEZALoopOutMessage returnMessage = ExplicitMessages[i].Peek();
                        // A null head is removed but null is still returned. The next call then
                        // reaches the following entry, unlike ExplicitMessageDequeue, which
                        // returns the null itself.
                        if (returnMessage == null) ExplicitMessages[i].Dequeue();   // Trash NULL messages

                        return returnMessage;
                    }
                }
            }
            else
            {
                if (ExplicitMessages[0].Count > 0)
                {
                    // No null trashing happens here, so a null at the head of queue 0 stays there.
                    return ExplicitMessages[0].Peek();
                }
            }

            return null;
        }

        public int ExplicitMessageCount(PSIMessagePriority priority)
        {
            return ExplicitMessages[(byte)priority].Count;
        }

        protected byte[] SendExplicitMessage(VALBEZALoopOutMessage message)
        {
            // Returns the bytes given to Comms.Write whatever Write reports, so the caller always
            // gets the exact frame that was attempted.
            byte[] buffer = message.GetByteArray();

            if (!Comms.Write(buffer))
            {
            }

            return buffer;
        }

        public virtual VALBEZALoopOutMessage SendIO(VALBEZABoard board)
        {
            // Only builds the board's IO request and hands it back; nothing is queued or written
            // here.
            VALBEZALoopOutMessage request = board.GetIORequest();

            return request;
        }

        public virtual VALBEZALoopOutMessage Connect(byte address, PSIMessagePriority priority)
        {
            // Looks the board up in the Boards table, which is filled by InitializeHardware and
            // emptied by shutdownHardware. Outside that window the result is null.
            VALBEZABoard board = (VALBEZABoard)Boards[address];
            if (board == null) return null;

            // Type 0x00, command 0xF2 and two zero data bytes form the CONNECT request whose reply
            // ProcessLoopMessage turns into ConnectIn.
            VALBEZALoopOutMessage connectMessage = 
                            GetLoopOutMessage(board, priority, 
                            0x00, 0xF2, new byte[2], 
                            VALBEZABoard.StandardBLMessageCodes.CONNECT.ToString());
            connectMessage.BackgroundMessage = true;

            return connectMessage;
        }

        #region PSIElement_Interface

        public override void startAcquisition()
        {
            // A new thread is created on each call, so calling this twice without a stop leaves
            // two MessagingLoop threads running.
            Monitor = new Thread(MessagingLoop);
            monitorActive = true;

            Monitor.Start();

            for (int i = 0; i < _VALBEZABoardCollection.Count; i++)
            {
                _VALBEZABoardCollection[i].startAcquisition();
            }
        }

        public override void stopAcquisition()
        {
            // Clears the flag, then pauses 100 ms before stopping the boards. The Monitor thread
            // is not joined.
            monitorActive = false;
            Thread.Sleep(100);

            for (int i = 0; i < VALBEZABoardCollection.Count; i++)
            {
                VALBEZABoardCollection[i].stopAcquisition();
            }
        }

        
        public override void InitializeHardware()
        {
            for (int i = 0; i < _VALBEZABoardCollection.Count; i++)
            {
                //If the board hasn't already been added
                try
                {
                    // Hashtable.Add throws ArgumentException on a key already present. That is
                    // caught, so the first board with a given address keeps the slot, but every
                    // board is still initialized.
                    Boards.Add(_VALBEZABoardCollection[i].Address, _VALBEZABoardCollection[i]);
                }
                catch (ArgumentException)
                {
                }

                _VALBEZABoardCollection[i].Loop = this;
                _VALBEZABoardCollection[i].InitializeHardware();
            }
        }

        public override void shutdownHardware()
        {
            // Clearing the address table makes Connect return null until InitializeHardware runs
            // again; the board list is left intact.
            Boards.Clear();
            for (int i = 0; i < VALBEZABoardCollection.Count; i++)
            {
                VALBEZABoardCollection[i].shutdownHardware();
            }
        }

        public override void assignChannels()
        {
            for (int i = 0; i < _VALBEZABoardCollection.Count; i++)
            {
                _VALBEZABoardCollection[i].assignChannels();
            }
        }

        public override bool setValue(int wire, DataType data)
        {
            // The wire argument is not used. Every value goes to the transmit channel set by
            // CreateLoopFromXML or TransmitChannel.
            outStream.setValue(data);
            return true;
        }
        #endregion

        public abstract void LoadXML(XmlNode loopNode);

        public abstract void SaveXML(XmlWriter writer);

        public bool AddNewBoard(VALBEZABoard board)
        {
            // Addresses must be unique within the loop. The check scans the list, not the Boards
            // table, so it works before InitializeHardware.
            if (_VALBEZABoardCollection.Any(b => b.Address == board.Address))
            {
                return false;
            }

            board.Loop = this;
            _VALBEZABoardCollection.Add(board);

            // Raised on the caller's thread after the board is already in the list, so handlers
            // can find it through GetBoard.
            OnBoardAdded(board);

            return true;
        }

        protected virtual void OnBoardAdded(VALBEZABoard board)
        {
            // Copying the delegate to a local means a handler removed on another thread after the
            // null check cannot cause a NullReferenceException.
            var handler = _boardAdded;
            if (handler != null)
            {
                handler(board);
            }
        }

        protected virtual void OnDeviceDetectError(string error)
        {
            // Same local-copy pattern as OnBoardAdded. With no subscribers, detection errors are
            // dropped without notice.
            var handler = _onDeviceDetectError;
            if (handler != null)
            {
                handler(error);
            }
        }
    }
}
