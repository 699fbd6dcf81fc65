/*
 * Discovers Ethernet loop controllers with a UDP CONNECT, rebuilds them from XML and saves them
 * back, and runs their message traffic. Requests to the controller itself are queued by
 * ControllerMessageOut and served by MessagingLoop. That loop sends them through Transfer and
 * passes replies that carry data to ProcessLoopMessage, so properties, configuration and reply
 * events are set or raised on that thread. The connect reply supplies the loop count, so
 * DiscoverSubLoops finds nothing until a connect reply has been read. Sub-loops reuse the
 * controller's Comms, and LockedOut pauses the messaging thread's sends.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using PrivoVan.Common;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Loops
{
    /// <summary>
    /// An Ethernet loop controller: it carries 9-bit messages over UDP to the boards of its loops
    /// (numbered from 1; loop 0 is the controller itself). One thread, this loop's MessagingLoop,
    /// does all the traffic on the socket: it polls the boards of every running sub-loop, then serves one
    /// queued message, whether it comes from a sub-loop's board or, with no SourceBoard, is the
    /// controller's own request.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class VALBEZALoopController : VALBEZALoop
    {
        /// <summary>
        /// Versions the controller reported when it was discovered or started.
        /// </summary>
        public struct LoopControllerProperties
        {
            /// <summary>
            /// ConnectIn fills the first three from reply bytes and leaves versionComm blank.
            /// </summary>
            public string versionHardware;
            public string versionPSI;
            public string versionFPGA;
            public string versionComm;
        }

        /// <summary>
        /// Where a discovery aimed at the broadcast address 255.255.255.255 is sent: there, unless the
        /// setting BroadcastAddress (appSettings of PrivoVan.exe.config) names another address.
        /// </summary>
        public static string BroadcastAddress = "255.255.255.255";

        /// <summary>
        /// How long a discovery waits for controllers to answer.
        /// </summary>
        public static int DiscoverTimeout_ms = 500;

        /// <summary>
        /// What GETCONFIGURATION reports: the IP address as SetIpAddress sends it ({0, o3, o2, o1})
        /// and the serial number.
        /// </summary>
        public struct DeviceConfiguration
        {
            /// <summary>
            /// ip is the first four bytes of a GETCONFIGURATION reply and serialNumber is
            /// everything after them; both arrays are replaced, not refilled, on each such reply.
            /// </summary>
            public byte[] ip;
            public byte[] serialNumber;
        }

        /// <summary>
        /// Loop-0 commands of a controller beside the board-level ones.
        /// </summary>
        public enum ControllerMessageCodes
        {
            /// <summary>
            /// Sent by SetIpAddress as the command byte of a loop-0 request and matched against the
            /// reply's Command in ProcessLoopMessage, which then raises SetIpAddressIn.
            /// </summary>
            SetIpAddress = 0xCB
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void LoopStateDelegate(byte state);
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void ConfigurationInDelegate(VALBEZABoard.ErrorCodes error, DeviceConfiguration configuration);
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void LoopPropertiesDelegate(LoopControllerProperties properties);
        /// <summary>
        /// LoopPropertiesChanged, ConfigurationIn, SetIpAddressIn and SetSerialNumberIn are raised
        /// from ConnectIn and ProcessLoopMessage, so their handlers run on the messaging thread.
        /// The exception is a discovered controller's first LoopPropertiesChanged, which runs on
        /// the thread calling DiscoverLoopController. The other five events can only be raised
        /// through the protected On helpers at the end of the class.
        /// </summary>
        public event LoopStateDelegate LoopStateChanged;
        public event LoopPropertiesDelegate LoopPropertiesChanged;
        public event ConfigurationInDelegate ConfigurationIn;
        public event PSIElement.CommandReceived SetIpAddressIn, SetSerialNumberIn;
        public event Action<string> DownloadTimeoutError;
        public event Action<string> FileUploadMessage;
        public event Action<string> FpgaUploadText;
        public event Action<bool> TagErrorEvent;

        /// <summary>
        /// The configuration last read with GetConfiguration.
        /// </summary>
        public DeviceConfiguration configuration;

        /// <summary>
        /// The 9-bit loops behind this controller.
        /// </summary>
        public VALBEZALoop[] loops = new VALBEZALoop[0];

        private VALBEZABoard.PSIDeviceTypes _Type;
        /// <summary>
        /// Volatile because another thread sets it while MessagingLoop reads it on every pass;
        /// without it the loop could act on a stale value and keep sending during a transfer.
        /// </summary>
        private volatile bool _LockedOut = false;
        /// <summary>
        /// Filled from reply byte 11 of a connect reply; while it is 0, DiscoverSubLoops asks no
        /// loop at all.
        /// </summary>
        private byte _LoopCount = 0;
        /// <summary>
        /// Empty until a connect reply arrives; ConnectIn then replaces it with reply bytes 12
        /// onward.
        /// </summary>
        private byte[] _SerialNumber = new byte[0];
        private LoopControllerProperties _Properties;

        [System.ComponentModel.Browsable(false)]
        public VALBEZABoard.PSIDeviceTypes Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Set while a transfer (code upload) uses the socket directly; the messaging thread sends
        /// nothing meanwhile.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool LockedOut
        {
            get { return _LockedOut; }
            set { _LockedOut = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public LoopControllerProperties properties
        {
            // LoopControllerProperties is a struct, so this returns a copy; changing a field of
            // the result leaves the controller unchanged.
            get { return _Properties; }
        }

        /// <summary>
        /// Decodes the stored bytes as ASCII; bytes above 127 come back as question marks under
        /// ASCIIEncoding's default replacement.
        /// </summary>
        public String SerialNumber()
        {
            return new ASCIIEncoding().GetString(_SerialNumber);
        }

        /// <summary>
        /// Sends a CONNECT to the controller (loop 0, address 0) at host:port and makes one
        /// controller for each that answers, with a UDP EthernetSocket to the address it answered
        /// from. The reply data is the board connect layout (deviceType at 1), then the number of
        /// loops and the serial number.
        /// </summary>
        public static VALBEZALoopController[] DiscoverLoopController(string host, int port)
        {
            List<VALBEZALoopController> controllers = new List<VALBEZALoopController>();
            // Takes the first IPv4 address the name resolves to; IPv6 results are passed over.
            IPAddress address = Array.Find(Dns.GetHostAddresses(host), a => a.AddressFamily == AddressFamily.InterNetwork);
            // A broadcast target is swapped for the BroadcastAddress app setting, or for the
            // static field when the setting is absent.
            if (address.Equals(IPAddress.Broadcast))
                address = IPAddress.Parse(ConfigurationManager.AppSettings["BroadcastAddress"] ?? BroadcastAddress);

            // One CONNECT to loop 0, address 0, with two zero data bytes; every reply below is
            // decoded against this request.
            VALBEZALoopOutMessage9Bit request = new VALBEZALoopOutMessage9Bit(0, PSIMessagePriority.CRITICAL, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, (byte)VALBEZABoard.StandardBLMessageCodes.CONNECT, new byte[2], VALBEZABoard.StandardBLMessageCodes.CONNECT.ToString());

            using (Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // Sending to a broadcast address is refused unless broadcast is enabled on the
                // socket.
                sock.EnableBroadcast = true;
                // The 100 ms receive timeout makes ReceiveFrom give up regularly so the outer loop
                // can check DiscoverTimeout_ms. With the default 500 ms, a silent network yields
                // about five timed-out receives and an empty array.
                sock.ReceiveTimeout = 100;
                sock.SendTo(request.GetByteArray(), new IPEndPoint(address, port));

                byte[] buffer = new byte[5000];
                long start = HighResClock.TicksToMs(HighResClock.NowTicks);
                // Every reply arriving within the window is gathered, so several controllers can
                // answer one broadcast.
                while (HighResClock.TicksToMs(HighResClock.NowTicks) - start < DiscoverTimeout_ms)
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int count;
                    try
                    {
                        count = sock.ReceiveFrom(buffer, ref from);
                    }
                    catch (SocketException)
                    {
                        // A timed-out or failed receive just starts the next wait until the window
                        // closes.
                        continue;
                    }
                    // Copies only the received bytes so the decoder sees the datagram's exact
                    // length, not the whole 5000-byte buffer.
                    byte[] bytes = new byte[count];
                    Array.Copy(buffer, bytes, count);
                    VALBEZALoopInMessage9Bit reply = new VALBEZALoopInMessage9Bit();
                    reply.OutMessage = request;
                    // Replies with fewer than 12 data bytes are rejected, because ConnectIn reads
                    // up to index 11 and takes the serial number from 12.
                    if (reply.DecodeMessage(bytes) != ResponseMessageError.SUCCESS || reply.Error || reply.Data.Length < 12)
                        continue;

                    IPEndPoint endPoint = (IPEndPoint)from;
                    // A further reply from the same address and port is dropped, so each
                    // controller is built once.
                    if (controllers.Exists(c => ((EthernetSocket)c.Comms).IP == endPoint.Address.ToString() && ((EthernetSocket)c.Comms).Port == endPoint.Port))
                        continue;

                    EthernetSocket comms = new EthernetSocket();
                    comms.IP = endPoint.Address.ToString();
                    comms.Port = endPoint.Port;
                    comms.Protocol = EthernetSocket.NetworkProtocol.UDP;

                    // Data byte 1 is the device type; a type that is not a loop controller gives
                    // null and is skipped.
                    VALBEZALoopController controller = CreateLoopController(comms, (VALBEZABoard.PSIDeviceTypes)reply.Data[1]);
                    if (controller == null)
                        continue;
                    // Names the controller by its type without the DEVICE_TYPE_ prefix, then the
                    // IP and port: a DEVICE_TYPE_A500_GC reply gives "A500_GC " followed by
                    // address and port.
                    controller.Name = controller.Type.ToString().Replace("DEVICE_TYPE_", "") + " " + comms.IP + ":" + comms.Port;
                    // Reads versions, loop count and serial number before the controller is
                    // returned, so DiscoverSubLoops can use the loop count.
                    controller.ConnectIn(reply.Data);
                    controllers.Add(controller);
                }
            }
            return controllers.ToArray();
        }

        /// <summary>
        /// The controller class for a device type, or null when the type is no loop controller.
        /// </summary>
        public static VALBEZALoopController CreateLoopController(IOStream comms, VALBEZABoard.PSIDeviceTypes type)
        {
            // A500 and its R5T5, T10 and GC variants all map to one controller class; any other
            // type falls through to the null return.
            switch (type)
            {
                case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A300:
                    return new VALBEZA_A300LoopController(comms, type);
                case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500:
                case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_R5T5:
                case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_T10:
                case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC:
                    return new VALBEZA_A500LoopController(comms, type);
            }
            return null;
        }

        /// <summary>
        /// Reads the controller's connect reply.
        /// </summary>
        private void ConnectIn(byte[] data)
        {
            // Versions are built from bytes in reverse order: if data[2] is 4 and data[3] is 1,
            // versionPSI is "1.4". versionFPGA takes bytes 6, 5 and 10, and the hardware version
            // takes byte 7.
            _Properties.versionPSI = data[3] + "." + data[2];
            _Properties.versionFPGA = data[6] + "." + data[5] + "." + data[10];
            _Properties.versionHardware = data[7].ToString();
            _Properties.versionComm = "";
            _LoopCount = data[11];
            // The serial number is whatever follows byte 11: a 16-byte reply gives a 4-byte serial
            // number, a 12-byte reply an empty one.
            _SerialNumber = new byte[data.Length - 12];
            Array.Copy(data, 12, _SerialNumber, 0, _SerialNumber.Length);
            if (LoopPropertiesChanged != null)
                LoopPropertiesChanged(_Properties);
        }

        /// <summary>
        /// Queues a request to the controller itself (loop 0).
        /// </summary>
        protected void ControllerMessageOut(byte command, byte[] data, string commandString, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // No SourceBoard is set here; that is how MessagingLoop tells the controller's own
            // requests apart and hands their replies to ProcessLoopMessage.
            VALBEZALoopOutMessage9Bit outMessage = new VALBEZALoopOutMessage9Bit(0, priority, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, command, data, commandString);
            outMessage.LoopNumber = 0;
            // Only the BackgroundMessage value sets the flag; any other concurrency value queues a
            // foreground message.
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            // Queued, not sent: MessagingLoop sends it when it peeks it at the head of the queue
            // while LockedOut is clear.
            ExplicitMessageEnqueue(outMessage);
        }

        public void GetConfiguration(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // ProcessLoopMessage splits the reply into ip and serialNumber and reports it through
            // ConfigurationIn.
            ControllerMessageOut((byte)VALBEZABoard.StandardBLMessageCodes.GETCONFIGURATION, new byte[2], VALBEZABoard.StandardBLMessageCodes.GETCONFIGURATION.ToString(), background, priority);
        }

        /// <summary>
        /// ip is {0, o3, o2, o1}, as the controller reports it back.
        /// </summary>
        public void SetIpAddress(byte[] ip, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The reply raises SetIpAddressIn with the reply's error code.
            ControllerMessageOut((byte)ControllerMessageCodes.SetIpAddress, ip, ControllerMessageCodes.SetIpAddress.ToString(), background, priority);
        }

        public void SetSerialNumber(byte[] serialNumber, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // serialNumber goes out as given; the reply raises SetSerialNumberIn.
            ControllerMessageOut((byte)VALBEZABoard.StandardBLMessageCodes.SYSTEMSERIALNUMBER, serialNumber, VALBEZABoard.StandardBLMessageCodes.SYSTEMSERIALNUMBER.ToString(), background, priority);
        }

        /// <summary>
        /// Keeps the controller's link alive while no board traffic does: a status request.
        /// </summary>
        public void LoopHeartbeat()
        {
            // ProcessLoopMessage has no case for the GETSTATUS reply, so only the base class
            // handling applies to it.
            ControllerMessageOut((byte)VALBEZABoard.StandardBLMessageCodes.GETSTATUS, new byte[2], VALBEZABoard.StandardBLMessageCodes.GETSTATUS.ToString(), PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.LOW);
        }

        /// <summary>
        /// Starts the acquisition of every board on the controller's loops.
        /// </summary>
        public void InitiateDevices()
        {
            // Runs on the caller's thread, calling Initiate on each board in turn, loop by loop.
            foreach (VALBEZALoop loop in loops)
                foreach (VALBEZABoard board in loop.VALBEZABoardCollection)
                    board.Initiate();
        }

        protected override void ProcessLoopMessage(VALBEZALoopInMessage message)
        {
            // The base class handles the message first; the cases below only add
            // controller-specific handling.
            base.ProcessLoopMessage(message);
            // The reply's error code is cast once and passed to each event below.
            VALBEZABoard.ErrorCodes error = (VALBEZABoard.ErrorCodes)message.ErrorCode;
            switch (message.Command)
            {
                case (byte)VALBEZABoard.StandardBLMessageCodes.CONNECT:
                    // A reply shorter than the 12 bytes ConnectIn reads is ignored.
                    if (message.Data.Length >= 12)
                        ConnectIn(message.Data);
                    break;
                case (byte)VALBEZABoard.StandardBLMessageCodes.GETCONFIGURATION:
                    // With fewer than four bytes the previous configuration is kept, but
                    // ConfigurationIn still fires with the reply's error code.
                    if (message.Data.Length >= 4)
                    {
                        configuration.ip = new byte[4];
                        Array.Copy(message.Data, configuration.ip, 4);
                        configuration.serialNumber = new byte[message.Data.Length - 4];
                        Array.Copy(message.Data, 4, configuration.serialNumber, 0, configuration.serialNumber.Length);
                    }
                    if (ConfigurationIn != null)
                        ConfigurationIn(error, configuration);
                    break;
                case (byte)ControllerMessageCodes.SetIpAddress:
                    if (SetIpAddressIn != null)
                        SetIpAddressIn(error);
                    break;
                case (byte)VALBEZABoard.StandardBLMessageCodes.SYSTEMSERIALNUMBER:
                    if (SetSerialNumberIn != null)
                        SetSerialNumberIn(error);
                    break;
            }
        }

        /// <summary>
        /// Asks each loop of the controller for its boards and keeps the loops that have any. The
        /// socket is opened for this and closed again, as the serial discovery does.
        /// </summary>
        public void DiscoverSubLoops()
        {
            List<VALBEZALoop> found = new List<VALBEZALoop>();
            try
            {
                // If opening the stream fails, the error is reported and loops is left as it was.
                Comms.InitializeHardware();
            }
            catch (valbezaException e)
            {
                OnDeviceDetectError(e.Message);
                return;
            }

            // Loops are numbered from 1 up to the count from the connect reply; loop 0 is the
            // controller itself.
            for (byte n = 1; n <= _LoopCount; n++)
            {
                VALBEZALoop9Bit loop = NewSubLoop(n);
                loop.Name = Name + " Loop " + n;
                // Each sub-loop's detect errors are forwarded to this controller's own handler.
                loop.DeviceDetectError += OnDeviceDetectError;
                // Only loops reporting at least one board are kept: with a count of 3 and boards
                // on loops 1 and 3, two loops remain.
                if (loop.GetDeviceIDsBlock() > 0)
                    found.Add(loop);
            }

            Comms.shutdownHardware();
            // The found loops replace the whole array, dropping loops from an earlier scan or
            // file.
            loops = found.ToArray();
        }

        /// <summary>
        /// A 9-bit loop behind this controller, talking through its socket.
        /// </summary>
        protected VALBEZALoop9Bit NewSubLoop(byte number)
        {
            VALBEZALoop9Bit loop = new VALBEZALoop9Bit();
            loop.LoopNumber = number;
            // The back-reference and the shared Comms mean the sub-loop sends and receives over
            // the controller's own stream; Timeout_ms is set from the controller's when the loop
            // is made.
            loop.LoopController = this;
            loop.Comms = Comms;
            loop.Timeout_ms = Timeout_ms;
            return loop;
        }

        /// <summary>
        /// Reads the controller node SaveXML writes: type, name, comms, then the loops.
        /// </summary>
        public static VALBEZALoopController CreateLoopControllerFromXML(XmlNode loopNode)
        {
            // Children are read by position (type, name, comms, then the loops element), the order
            // SaveXML writes them.
            XmlNode typeNode = loopNode.FirstChild;
            VALBEZABoard.PSIDeviceTypes type;
            try
            {
                type = (VALBEZABoard.PSIDeviceTypes)Enum.Parse(typeof(VALBEZABoard.PSIDeviceTypes), typeNode.FirstChild.Value);
            }
            catch (ArgumentException)
            {
                // An unknown type name makes Enum.Parse throw ArgumentException, and the whole
                // controller is skipped by returning null.
                return null;
            }
            XmlNode nameNode = typeNode.NextSibling;
            XmlNode comsNode = nameNode.NextSibling;
            // A known type that is not a loop controller also gives null here.
            VALBEZALoopController controller = CreateLoopController(IOStream.CreateIOStreamFromXML(comsNode), type);
            if (controller == null)
                return null;
            controller.Name = nameNode.FirstChild.Value;

            List<VALBEZALoop> subLoops = new List<VALBEZALoop>();
            foreach (XmlNode subNode in comsNode.NextSibling.ChildNodes)
            {
                // Sub-loops that do not load as 9-bit loops are skipped rather than failing the
                // controller.
                VALBEZALoop9Bit loop = CreateLoopFromXML(subNode) as VALBEZALoop9Bit;
                if (loop == null)
                    continue;
                loop.LoopController = controller;
                // Loaded sub-loops are wired as NewSubLoop wires them: a back-reference to the
                // controller and its Comms.
                loop.Comms = controller.Comms;
                // Each board's data is initialized before the loops are stored on the controller.
                foreach (VALBEZABoard board in loop.VALBEZABoardCollection)
                    board.InitializeData();
                subLoops.Add(loop);
            }
            controller.loops = subLoops.ToArray();
            return controller;
        }

        public override void SaveXML(XmlWriter writer)
        {
            // Writes elements in the order CreateLoopControllerFromXML reads them by position;
            // reordering these writes breaks loading.
            writer.WriteStartElement("loop");
            writer.WriteElementString("type", Type.ToString());
            writer.WriteElementString("name", Name);

            // Comms writes its own node between the name and the loops.
            Comms.SaveXML(writer);

            writer.WriteStartElement("loops");
            for (int j = 0; j < loops.Length; j++)
            {
                loops[j].SaveXML(writer);
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Lets a controller turn a reply's status into loop-controller errors and events. The
        /// base passes it on unchanged.
        /// </summary>
        public virtual ResponseMessageError FilterLoopControllerErrors(ResponseMessageError status, VALBEZALoopInMessage message)
        {
            // Transfer applies this once, after its retries, so each request's final status is
            // filtered a single time.
            return status;
        }

        /// <summary>
        /// Sends a message and waits for its reply, up to three times while it times out.
        /// </summary>
        private ResponseMessageError Transfer(VALBEZALoopOutMessage message, VALBEZALoopInMessage9Bit inMessage)
        {
            ResponseMessageError status = ResponseMessageError.TIMEOUT_ERROR;
            // Only a timeout retries: timeout, timeout, success sends three times and returns
            // SUCCESS; three timeouts return TIMEOUT_ERROR; a checksum error returns after one
            // send.
            for (int tries = 0; tries < 3 && status == ResponseMessageError.TIMEOUT_ERROR; tries++)
            {
                status = ProcessInBuffer(SendExplicitMessage(message), inMessage);
            }
            return FilterLoopControllerErrors(status, inMessage);
        }

        protected override void MessagingLoop()
        {
            // Runs until monitorActive is cleared; each pass polls boards, then serves at most one
            // queued request.
            while (monitorActive)
            {
                //////////////////////// AUTOIO //////////////////////////
                if (AutoIOUpdate)
                {
                    // Auto-IO polls every board with sendIO set on each active loop. monitorActive
                    // and LockedOut are re-checked before each board, so a stop or lock takes
                    // effect mid-pass.
                    for (int l = 0; l < loops.Length; l++)
                    {
                        VALBEZALoop loop = loops[l];
                        for (int i = 0; i < loop.VALBEZABoardCollection.Count && monitorActive && !LockedOut && loop.IsActive(); i++)
                        {
                            VALBEZABoard board = loop.VALBEZABoardCollection[i];
                            if (!board.sendIO)
                                continue;

                            VALBEZALoopOutMessage outMessage;
                            // A board not yet connected, or flagged for reset, gets a connect
                            // request instead of IO.
                            if ((!board.Connected) || (board.Reset))
                            {
                                if ((outMessage = loop.Connect(board.Address, PSIMessagePriority.MEDIUM)) != null)
                                {
                                    // Clearing both flags once the connect request exists sends
                                    // its reply to ConnectIn in the success case below.
                                    board.Connected = false;
                                    board.Reset = false;
                                }
                            }
                            else
                            {
                                // Otherwise the loop builds an IO request for the board; null
                                // means there is nothing to send.
                                outMessage = loop.SendIO(board);
                            }
                            // Skipping here also skips the sleep, so boards with nothing to send
                            // cost no delay.
                            if (outMessage == null)
                                continue;

                            // The reply holder is a background message with the request's command,
                            // and it keeps a link back to the request.
                            VALBEZALoopInMessage9Bit inMessage = new VALBEZALoopInMessage9Bit();
                            inMessage.BackgroundMessage = true;
                            inMessage.Command = outMessage.Command;
                            inMessage.CommandString = outMessage.CommandString;
                            inMessage.OutMessage = outMessage;

                            // On success the reply is handed to the board; timeouts and checksum
                            // errors only notify it, and any other status is dropped.
                            switch (Transfer(outMessage, inMessage))
                            {
                                case ResponseMessageError.SUCCESS:
                                    board.MessageSuccessNotify();
                                    if (!board.Connected)
                                        board.ConnectIn(inMessage);
                                    else
                                        board.QueueIOMessage(inMessage);
                                    break;
                                case ResponseMessageError.TIMEOUT_ERROR:
                                    board.TimeoutErrorNotify();
                                    break;
                                case ResponseMessageError.CHECKSUM_ERROR:
                                    board.ChecksumErrorNotify();
                                    break;
                            }
                            // Pauses Sleep_ms between board polls.
                            Thread.Sleep(Sleep_ms);
                        }
                    }
                }

                //////////////////////// MESSAGES //////////////////////////
                VALBEZALoopOutMessage requestMessage = ExplicitMessagePeek();
                // The head is served only when not locked out and it either has no source board,
                // has a board that is not pending, or is critical. Otherwise it stays queued and
                // is checked again next pass.
                if (requestMessage != null && !LockedOut && (requestMessage.SourceBoard == null || !requestMessage.SourceBoard.Pending || requestMessage.Critical))
                {
                    requestMessage = ExplicitMessageDequeue();

                    VALBEZALoopInMessage9Bit inMessage = new VALBEZALoopInMessage9Bit();
                    inMessage.Command = requestMessage.Command;
                    inMessage.CommandString = requestMessage.CommandString;
                    inMessage.BackgroundMessage = requestMessage.BackgroundMessage;
                    inMessage.MasterMode = requestMessage.MasterMode;
                    inMessage.NoReply = requestMessage.NoReply;
                    inMessage.OutMessage = requestMessage;

                    ResponseMessageError status = Transfer(requestMessage, inMessage);
                    VALBEZABoard board = requestMessage.SourceBoard;
                    // No source board marks the controller's own request: a reply with data goes
                    // to ProcessLoopMessage, and one without data is dropped.
                    if (board == null)
                    {
                        if (inMessage.Data != null)
                            ProcessLoopMessage(inMessage);
                    }
                    else
                    {
                        switch (status)
                        {
                            case ResponseMessageError.SUCCESS:
                                // For board requests, success is counted only when a reply was
                                // expected and the message is not LOOPSTANDARD.
                                if (!inMessage.NoReply && requestMessage.messageType != VALBEZALoopOutMessage.MessageType.LOOPSTANDARD)
                                    board.MessageSuccessNotify();
                                break;
                            case ResponseMessageError.TIMEOUT_ERROR:
                                // On timeout the reply holder is marked with the timeout error,
                                // and explicitTimeout is set on the board.
                                inMessage.Error = true;
                                inMessage.ErrorCode = VALBEZAErrorCode.ERROR_COMM_TIMEOUT;
                                inMessage.ErrorMessage = SystemError.Error.Timeout.ToString();
                                board.explicitTimeout = true;
                                board.TimeoutErrorNotify();
                                break;
                            case ResponseMessageError.CHECKSUM_ERROR:
                                inMessage.Error = true;
                                inMessage.ErrorCode = VALBEZAErrorCode.ERROR_MODULE_BAD_CHECKSUM;
                                inMessage.ErrorMessage = SystemError.Error.Checksum.ToString();
                                board.ChecksumErrorNotify();
                                break;
                        }
                        // Replies with data go back to the board's board-level or board-specific
                        // queue by message type; other types are not queued.
                        if (inMessage.Data != null)
                        {
                            if (requestMessage.messageType == VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL)
                                board.QueueExplicitBLMessage(inMessage);
                            else if (requestMessage.messageType == VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC)
                                board.QueueExplicitBSMessage(inMessage);
                        }
                    }
                }
                // A 1 ms pause per pass keeps the loop from spinning when the queue is empty and
                // auto-IO is off.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Reads datagrams until the reply to this request comes (replies to earlier tries are
        /// passed over) or Timeout_ms goes by.
        /// </summary>
        protected override ResponseMessageError ProcessInBuffer(byte[] echo, VALBEZALoopInMessage response)
        {
            // A NoReply request reads nothing and counts as SUCCESS at once.
            if (response.NoReply)
                return ResponseMessageError.SUCCESS;

            long timeout = HighResClock.TicksToMs(HighResClock.NowTicks);
            // The wait is measured from entry and includes the edge, so a read landing exactly at
            // Timeout_ms still counts.
            while (HighResClock.TicksToMs(HighResClock.NowTicks) - timeout <= Timeout_ms)
            {
                byte[] tempBytes = Comms.Read();
                if (tempBytes != null)
                {
                    ResponseMessageError status = response.DecodeMessage(tempBytes);
                    // TAG_ERROR means the datagram belongs to another request and the wait goes
                    // on; any other status ends it.
                    if (status != ResponseMessageError.TAG_ERROR)
                        return status;
                }
                else
                {
                    // With nothing to read, it sleeps 1 ms before polling again.
                    Thread.Sleep(1);
                }
            }
            return ResponseMessageError.TIMEOUT_ERROR;
        }

        #region PSIElement_Interface

        public override void startAcquisition()
        {
            base.startAcquisition();
            // The connect reply (versions, serial number) is read as the controller starts, as discovery reads it, so a
            // controller built from a file has it too.
            ControllerMessageOut((byte)VALBEZABoard.StandardBLMessageCodes.CONNECT, new byte[2], VALBEZABoard.StandardBLMessageCodes.CONNECT.ToString(), PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
            // Sub-loops start after the controller, and OnAcquisitionStarted fires only once all
            // of them have started.
            for (int i = 0; i < loops.Length; i++)
                loops[i].startAcquisition();
            OnAcquisitionStarted();
        }

        public override void stopAcquisition()
        {
            // Stop follows the order of start: the controller's base first, then each sub-loop,
            // then the stopped event.
            base.stopAcquisition();
            for (int i = 0; i < loops.Length; i++)
                loops[i].stopAcquisition();
            OnAcquisitionStopped();
        }

        public override void InitializeHardware()
        {
            // Hardware setup, shutdown and channel assignment all handle the controller before its
            // sub-loops.
            base.InitializeHardware();
            for (int i = 0; i < loops.Length; i++)
                loops[i].InitializeHardware();
        }

        public override void shutdownHardware()
        {
            base.shutdownHardware();
            for (int i = 0; i < loops.Length; i++)
                loops[i].shutdownHardware();
        }

        public override void assignChannels()
        {
            base.assignChannels();
            for (int i = 0; i < loops.Length; i++)
                loops[i].assignChannels();
        }

        #endregion

        /// <summary>
        /// Each On helper raises its event on the calling thread when a handler is attached; with
        /// none attached the call does nothing.
        /// </summary>
        protected void OnLoopStateChanged(byte state)
        {
            if (LoopStateChanged != null)
                LoopStateChanged(state);
        }

        protected void OnDownloadTimeoutError(string error)
        {
            if (DownloadTimeoutError != null)
                DownloadTimeoutError(error);
        }

        protected void OnFileUploadMessage(string message)
        {
            if (FileUploadMessage != null)
                FileUploadMessage(message);
        }

        protected void OnFpgaUploadText(string text)
        {
            if (FpgaUploadText != null)
                FpgaUploadText(text);
        }

        protected void OnTagErrorEvent(bool error)
        {
            if (TagErrorEvent != null)
                TagErrorEvent(error);
        }
    }
}
