using System;
using System.Collections.Generic;
using System.Xml;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PrivoVan
{
    /// <summary>
    /// An I/O Stream to communicate with hardware over an ethernet socket.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class EthernetSocket : IOStream
    {
        #region ENUMS/CLASSES

        #region NETWORK PROTOCOL  -  STANDARD

        /// <summary>
        /// Different network protocols that this module will support.
        /// </summary>
        public enum NetworkProtocol
        {
            TCP,
            UDP,
        }

        #endregion // STANDARD

        #endregion // ENUMS/CLASSES

        #region ATTRIBUTES

        protected System.Threading.Thread readValues;
        protected bool canAcquire;

        protected Socket sock;

        protected string _IP;
        protected int _Port;
        protected byte[] ReceiveBuffer;

        protected bool threadsAlive = true;
        protected int _ReceiveBufferSize = 1024;

        protected NetworkProtocol _Protocol = NetworkProtocol.TCP;

        protected List<byte> InBuffer = new List<byte>();
        protected bool readingBuffer = false;
        protected bool writingBuffer = false;
        protected bool connected = false;

        #endregion

        #region PROPERTIES

        #region CONNECTION PARAMETERS  -  STANDARD

        /// <summary>
        /// Gets of sets the Socket's IP address to connect to.
        /// </summary>	
        /// <semantics>Gets of sets the Socket's IP address to connect to.</semantics>
        /// <contraints>None</contraints>
        /// <notes>None</notes>
        [System.ComponentModel.Category("Connection Parameters")]
        public string IP
        {
            get
            {
                return _IP;
            }
            set
            {
                _IP = value;
            }
        }

        [System.ComponentModel.Category("Connection Parameters")]
        public int ReceiveBufferSize
        {
            get
            {
                return _ReceiveBufferSize;
            }
            set
            {
                _ReceiveBufferSize = value;
            }
        }

        /// <summary>
        /// Gets of sets the Socket's Port to connect to.
        /// </summary>	
        /// <semantics>Gets of sets the Socket's Port to connect to.</semantics>
        /// <contraints>None</contraints>
        /// <notes>None</notes>
        [System.ComponentModel.Category("Connection Parameters")]
        public int Port
        {
            get
            {
                return _Port;
            }
            set
            {
                _Port = value;
            }
        }

        /// <summary>
        /// Gets of sets the network protocol used by communication port.
        /// </summary>	
        /// <semantics>Gets of sets the network protocol used by communication port.</semantics>
        /// <contraints>None</contraints>
        /// <notes>None</notes>
        [System.ComponentModel.Category("Connection Parameters")]
        public NetworkProtocol Protocol
        {
            get
            {
                return _Protocol;
            }
            set
            {
                _Protocol = value;
            }
        }

        #endregion // STANDARD

        #endregion // PROPERTIES

        #region LEVEL 0  -  SPECIFIC

        public EthernetSocket()
        {
        }

        public override void startAcquisition()
        {
            
        }

        #endregion // LEVEL 0

        #region LEVEL 2  -  STANDARD

        /// <summary>
        /// Loads the IP address and port from the XML node.
        /// </summary>	
        /// <semantics>Loads the IP address and port from the XML node.</semantics>
        /// <contraints>None</contraints>
        /// <notes>None</notes>
        public override void LoadXML(XmlNode iostream)
        {
            try
            {
                // Expected layout: the second child node holds the IP as its text, and the sibling
                // after it holds the port. This is positional, so reordering the elements changes
                // what is read.
                XmlNode type = iostream.FirstChild.NextSibling;

                IP = System.Convert.ToString(type.FirstChild.Value);

                XmlNode port = type.NextSibling;

                // A non-numeric or missing port throws here and is rethrown as valbezaException
                // with the original error kept as the inner exception.
                Port = System.Convert.ToInt32(port.FirstChild.Value);
            }
            catch (System.Exception ex)
            {
                throw new valbezaException("Error Loading Ethernet XML \n" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Method writes the connection settings (XML style) to the writer.
        /// </summary>
        /// <param name="writer"></param>
        public override void SaveXML(XmlWriter writer)
        {
            // Writes type, ip and port as child elements of a comms element, the order LoadXML
            // reads them in.
            writer.WriteStartElement("comms");

            writer.WriteElementString("type", "ETHERNET");

            writer.WriteElementString("ip", IP);

            writer.WriteElementString("port", Port.ToString());

            writer.WriteEndElement();
        }



        #endregion // STANDARD

        #region ABSTRACT METHODS  -  SPECIFIC

        /// <summary>
        /// Sets up the communication port for I/O operations.
        /// </summary>
        /// <returns>True if the connection is successfully opened.</returns>
        public virtual bool Connect()
        {
            StateObject state = new StateObject();

            try
            {
                // The IP setting can be a host name. DNS resolution is done on each connect, and
                // only the first address returned is used.
                IPAddress[] ips = Dns.GetHostAddresses(IP);      // For Dynamically acquired IPs.

                if (ips.Length > 0)
                {

                    if (Protocol == NetworkProtocol.TCP)
                    {
                        // Only IPv4 sockets are created, so an IPv6 first address from DNS would
                        // make Connect fail and return false.
                        sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    }
                    else
                    {
                        sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    }

                    sock.ReceiveTimeout = 100;
                    // DontFragment applies to IPv4 sockets only, which matches the InterNetwork
                    // family chosen above.
                    sock.DontFragment = true;

                    // For UDP, Connect only fixes the default remote endpoint and sends nothing.
                    sock.Connect(new IPEndPoint(ips[0], Port));

                    sock.ReceiveTimeout = 100;
                    connected = true;
                }
                else
                {
                    // No resolved address is treated as a failure and goes to the catch below, so
                    // the method returns false.
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                // Any failure, including DNS and connect errors, is reported only as false, and
                // the exception detail is lost.
                return false;
            }

            return true;
        }

        private void WriteBuffer(byte[] bytes)
        {
            // Waits while a reader holds the buffer, polling every 10 ms. The flags are plain
            // bools, not locks.
            while (readingBuffer == true)
            {
                System.Threading.Thread.Sleep(10);
            }

            writingBuffer = true;
            InBuffer.AddRange(bytes);
            writingBuffer = false;
        }

        /// <summary>
        /// Transmits a large amount of bytes from the port.
        /// </summary>
        /// <param name="outBytes">Bytes sent to the port.</param>
        public override bool Write(byte[] outBytes)
        {
            // A dropped socket is closed and reconnected before sending. If the reconnect fails,
            // nothing is sent.
            if (sock.Connected == false)
            {
                sock.Close();

                if (!Connect())
                {
                    return false;
                }
            }

            try
            {
                // Sending is asynchronous, so true means the send was started, not that it
                // finished.
                sock.BeginSend(outBytes, 0, outBytes.Length, SocketFlags.None, new AsyncCallback(this.WriteCallback), new StateObject());
            }
            catch (Exception)
            {
                return false;
            }


            return true;
        }


        /// <summary>
        /// Reads the available bytes from the port.
        /// </summary>
        public override byte[] Read()
        {
            // A single Receive returns at most 5000 bytes, and any remaining data is left for the
            // next call.
            byte[] bytes = new byte[5000];

            try
            {
                // With ReceiveTimeout at 100 ms, a quiet line throws a SocketException after about
                // 100 ms, and the method then returns null.
                int readBytes = sock.Receive(bytes);

                byte[] returnBytes = new byte[readBytes];

                Array.Copy(bytes, returnBytes, readBytes);

                return returnBytes;
            }
            catch (System.Net.Sockets.SocketException socketException)
            {
                SocketError error = socketException.SocketErrorCode;
            }
            catch (ObjectDisposedException)
            {
                // The socket was closed meanwhile (the controller stopped): nothing read.
            }

            return null;
        }

        public override int ReadInBuffer(ref byte[] buffer, ref uint bufferPtr)
        {
            byte[] bytes = Read();

            if (bytes != null && bytes.Length > 0)
            {
                // The caller's buffer must have room at bufferPtr for the bytes read. The pointer
                // is advanced by the number of bytes copied.
                Array.Copy(bytes, 0, buffer, bufferPtr, bytes.Length);

                bufferPtr += (uint)bytes.Length;

                return bytes.Length;
            }

            return 0;
        }


        protected void WriteCallback(IAsyncResult ar)
        {
        }

        private void ReadCallback(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;

            int bytesRead = sock.EndReceive(ar);

            if (bytesRead > 0)
            {
                if (ReceiveChannel != null)
                {
                    ReceiveChannel.updateChannel(new ByteArrayData(state.buffer));
                }
                WriteBuffer(state.buffer);
            }


            state.buffer = new byte[1024];
            // Re-arms the receive with a new 1024-byte buffer, so the buffer already passed on is
            // not reused.
            sock.BeginReceive(state.buffer, 0, 1024, SocketFlags.None, new AsyncCallback(this.ReadCallback), state);
        }

        private bool HasConnectionDropped()
        {
            byte[] buff = new byte[1000];

            try
            {
                int size = sock.Receive(buff, SocketFlags.Peek);
            }
            catch (SocketException)
            {
            }

            return true;
        }

        /// <summary>
        /// Closes and opens the communication port again - used to re-initialize comms.
        /// </summary>
        public override void ResetPort()
        {
            if (sock.Connected == false)
            {
                sock.Close();

                if (!Connect())
                {
                    throw new valbezaException("Could not establish connection to " + IP + ":" + Port.ToString() + "\n");
                }
            }
        }


        /// <summary>
        /// Shuts down the communication port resources.
        /// </summary>
        public override void shutdownHardware()
        {
            if (sock != null)
            {
                sock.Close();
            }
        }

        /// <summary>
        /// Clears the data in the input buffer of the given comm port.
        /// </summary>
        public override void ClearInBuffer()
        {
            byte[] buff = new byte[1000];

            try
            {
                // Discards at most one receive of up to 1000 bytes. A timeout or socket error is
                // swallowed.
                int size = sock.Receive(buff);
            }
            catch (Exception)
            {
            }
        }

        public override void InitializeHardware()
        {
            // The receive buffer is sized from ReceiveBufferSize, so that setting has to be made
            // before this call.
            ReceiveBuffer = new byte[_ReceiveBufferSize];

            if (!Connect())
            {
                throw new valbezaException("Could not establish connection to " + IP + ":" + Port.ToString() + "\n");
            }
        }

        /// <summary>
        /// Writes the data bytes to the port.
        /// </summary>
        /// <param name="wire">The wire being written to.</param>
        public override bool setValue(int wire, DataType data)
        {
            return Write((byte[])data.data);
        }

        /// <summary>
        /// Assigns the wire channels that allow this instance to process
        /// </summary>
        public override void assignChannels()
        {
            if (TransmitChannel != null)
                TransmitChannel.controlHardware = this;
        }

        #endregion // STANDARD
    }
}
