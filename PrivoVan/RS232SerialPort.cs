using System;
using System.Linq;
using System.IO.Ports;
using System.Xml;
using System.ComponentModel;

namespace PrivoVan
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class RS232SerialPort : IOStream
    {
        private SerialPort serial;

              [CategoryAttribute("Serial Parameters")]
        public bool DiscardNull
        {
            // Mono's SerialPort does not implement DiscardNull (it throws), so the setting is
            // kept here; nulls are never discarded.
            set { discardNull = value; }
            get { return discardNull; }
        }
        private bool discardNull;

        [CategoryAttribute("Serial Parameters")]
        public Parity Parity
        {
            set { serial.Parity = value; }
            get { return serial.Parity; }
        }

        [CategoryAttribute("Serial Parameters")]
        public int OutBufferSize
        {
            set { serial.WriteBufferSize = value; }
            get { return serial.WriteBufferSize; }
        }

        [CategoryAttribute("Serial Parameters")]
        public int InBufferSize
        {
            set { serial.ReadBufferSize = value; }
            get { return serial.ReadBufferSize; }
        }

        [CategoryAttribute("Serial Parameters")]
        public string ComPort
        {
            set { serial.PortName = value; }
            get { return serial.PortName; }
        }

        [CategoryAttribute("Serial Parameters")]
        public int BaudRate
        {
            set { serial.BaudRate = value; }
            get { return serial.BaudRate; }
        }
        

        [CategoryAttribute("Serial Parameters")]
        public int DataBits
        {
            set { serial.DataBits = value; }
            get { return serial.DataBits; }
        }

        
                /// <summary>
        /// Default constructor
        /// </summary>
        public RS232SerialPort() : base()
        {
            // These defaults stay in effect until the properties or LoadXML change them.
            serial = new SerialPort();

            serial.PortName = "COM1";
            serial.BaudRate = 115200;
            serial.ReadBufferSize = 1000;
            serial.WriteBufferSize = 1000;
            serial.DataBits = 8;
            serial.Parity = Parity.None;
        }

        /// <summary>
        /// Returns a String array of available serial ports
        /// </summary>
        /// <returns></returns>
        public static string[] GetAvailableComPorts()
        {
            return SerialPort.GetPortNames();
        }

        #region Overide methods
        /// <summary>
        /// Loads this serial port object with the XML from the serial port node
        /// passed as a parameter
        /// </summary>
        /// <param name="iostream">The node who's children we shall use to set
        /// the values of the serial port object</param>
        public override void LoadXML(XmlNode iostream)
        {
            try
            {
                // The first child is skipped, then the settings are read in a fixed sibling order:
                // port, baud rate, data bits, discard-null. Each value is the text held in its
                // node's first child.
                XmlNode current = iostream.FirstChild.NextSibling; //skip plain text in xml doc
                this.ComPort = current.FirstChild.Value.ToString();

                current = current.NextSibling;
                this.BaudRate = Convert.ToInt32(current.FirstChild.Value);
                current = current.NextSibling;
                this.DataBits = Convert.ToInt16(current.FirstChild.Value);
                current = current.NextSibling;
                this.DiscardNull = Convert.ToBoolean(current.FirstChild.Value);
                // The flow control and parity nodes are located but never applied, so loading
                // leaves the current parity unchanged.
                XmlNode flowControl = current.NextSibling;
                XmlNode parity = flowControl.NextSibling;
            }
            catch (Exception e)
            {
                // Any missing node or bad value ends up here. The original exception is kept as
                // the inner exception, and its message is added to the text.
                throw new valbezaException("Error Loading RS232 XML \n" + e.Message, e);
            }
        }

        /// <summary>
        /// Inserts the RS232 serial port's information into the XML doc with
        /// respect to the supplied writer
        /// </summary>
        /// <param name="writer"></param>
        public override void SaveXML(XmlWriter writer)
        {
            writer.WriteStartElement("comms");
            writer.WriteElementString("type", "RS232");
            writer.WriteElementString("com", ComPort);
            writer.WriteElementString("baudrate", this.BaudRate.ToString());
            writer.WriteElementString("databits", this.DataBits.ToString());
            writer.WriteElementString("discardnull", this.DiscardNull.ToString());
            // Flow control is always written as "none", whatever the port is set to.
            writer.WriteElementString("flowcontrol", "none");
            // Parity is saved as its integer enum value, so Parity.None is written as "0".
            writer.WriteElementString("parity", ((int)Parity).ToString());
            writer.WriteEndElement();
     
        }

        /// <summary>
        /// Writes the given byte stream to the serial port and returns false
        /// if falied
        /// </summary>
        /// <param name="outBytes"></param>
        /// <returns></returns>
        public override bool Write(byte[] outBytes)
        {
            try
            {
                // A null array or a closed port throws here, and the caller sees false.
                serial.Write(outBytes, 0, outBytes.Length);
            }
            catch (Exception)
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the supplied bytestream to the SerialPort
        /// </summary>
        /// <param name="data">The data to write, expecting a byte array</param>
        public override bool setValue(int wire, DataType data)
        {
            // The wire argument is not used. A string payload (the serial instruments' commands)
            // goes out as its ASCII bytes; any other payload that is not a byte array throws.
            byte[] outData = data is StringData ? System.Text.Encoding.ASCII.GetBytes((string)data.data) : (byte[])data.data;
            try
            {
                serial.Write(outData, 0, outData.Length);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Assigns this com port to the hardware output channels
        /// </summary>
        public override void assignChannels()
        {
            if (this.TransmitChannel != null)
            {
                // This routes the transmit channel's output through this port. If there is no
                // transmit channel, nothing is assigned.
                TransmitChannel.controlHardware = this;
            }
        }

        /// <summary>
        /// Returns a all data in the InBuffer and erases the InBuffer of the hardware
        /// </summary>
        /// <returns></returns>
        public override byte[] Read()
        {
            try
            {

                // Callers get null both when no data is waiting and when an error occurs.
                if (serial.BytesToRead == 0)
                    return null;

                // This sizes the array from a snapshot of the pending count. Bytes that arrive
                // afterwards stay queued for the next call.
                byte[] toRet = new byte[serial.BytesToRead];

                if (serial.IsOpen)
                    serial.Read(toRet, 0, toRet.Length);

                return toRet;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all data in the IN buffer and places a pointer to where the data ENDS
        /// so your application knows where to start writing when you need to read data
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="bufferPtr"></param>
        /// <returns></returns>
        public override int ReadInBuffer(ref byte[] buffer, ref uint bufferPtr)
        {
            try
            {
                // When nothing is pending, the method returns 0 and the pointer is not moved.
                if (serial.BytesToRead == 0)
                    return 0;

                byte[] temp = new byte[serial.BytesToRead];

                // Read can return fewer bytes than requested, so only readed bytes are copied and
                // counted.
                int readed = serial.Read(temp, 0, temp.Length);//get the data


                // The buffer must have room for readed bytes starting at bufferPtr. If it does
                // not, the copy throws and the method returns 0 with the pointer unchanged.
                Array.Copy(temp, 0, buffer, bufferPtr, readed);//append it to our buffer

                // This is a checked add, so a pointer that would pass uint.MaxValue throws. The
                // catch below then returns 0, even though the bytes were already copied.
                bufferPtr = checked(bufferPtr + (uint)readed);//change the pointer

                return readed; //we have read "recieved" bytes
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Clears the data stored in the serial port
        /// </summary>
        public override void ClearInBuffer()
        {
            uint ptr = 0;
            // The 1000 bytes match the default read buffer size. If more than 1000 bytes are
            // pending, the copy fails and nothing is discarded.
            byte[] temp = new byte[1000];
            ReadInBuffer(ref temp, ref  ptr);
        }

        /// <summary>
        /// Clears Output on the serial Port
        /// </summary>
        public override void ClearOutBuffer()
        {
            serial.DiscardOutBuffer();
        }

        /// <summary>
        /// Passes what arrives to the receive channel as text, one reply (up to its carriage
        /// return) per update.
        /// </summary>
        protected override void InBufferMonitor()
        {
            while (monitor)
            {
                byte[] data = Read();
                if (data != null)
                    foreach (string reply in System.Text.RegularExpressions.Regex.Split(System.Text.Encoding.ASCII.GetString(data), "(?<=\r)"))
                        if (reply.Length > 0)
                            ReceiveChannel.updateChannel(new StringData(reply));
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Starts the input monitor when a device listens on the receive channel; loops read the
        /// port themselves.
        /// </summary>
        public override void startAcquisition()
        {
            if (ReceiveChannel == null || !ReceiveChannel.connectedToControl)
                return;
            monitor = true;
            Monitor = new System.Threading.Thread(InBufferMonitor);
            Monitor.IsBackground = true;
            Monitor.Start();
        }

        /// <summary>
        /// Opens this Serial Port
        /// </summary>
        public override void InitializeHardware()
        {
            // Initialization is the same as a reset, so calling it again closes and reopens the
            // port.
            ResetPort();
        }

        /// <summary>
        /// Resets this serial port
        /// </summary>
        public override void ResetPort()
        {

            try
            {
                // Opening a SerialPort that is already open throws, so it is closed first. This
                // makes a reset work from either state.
                if (serial.IsOpen)
                    serial.Close();

                serial.Open();
            }
            catch (Exception e)
            {
                throw new valbezaException("Could not open " + serial.PortName
                    + "\nException: " + e.Message, e);
            }

        }

        /// <summary>
        /// Shuts this serial port down
        /// </summary>
        public override void shutdownHardware()
        {
            // Close is only called when the port is open, so shutting down an unopened port does
            // nothing.
            if (serial.IsOpen)
                serial.Close();
        }
        #endregion
    }
}
