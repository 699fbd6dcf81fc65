using System;
using System.ComponentModel;
using System.Text;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace PrivoVan
{
    // Abstract class to represent data
    #region DataTypes
    /// <summary>
    /// The abstract base of all data types.  Used internally by the library.
    /// </summary>
    [ComVisible(false)]
    public abstract class DataType
    {
        /// <summary>
        /// Returns the data of the object in a format appropriate for the underlying datatype.
        /// </summary>
        public abstract object data
        {
            get;
        }
    }

    /// <summary>
    /// Generic analog datatype
    /// </summary>
    [ComVisible(false)]
    public class AnalogData : DataType
    {
        /// <summary>
        /// Opportunity to set the reading externally
        /// </summary>
        protected double _data;
        /// <summary>
        /// Returns the data of the object in a format appropriate for the underlying datatype.
        /// </summary>
        public override object data
        {
            // The value is boxed as a double, so callers must unbox it as double rather than
            // float.
            get { return _data; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">Double value to create the analog datatype</param>
        public AnalogData(double data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Generic digital datatype
    /// </summary>
    [ComVisible(false)]
    public class DigitalData : DataType
    {
        private bool _data;

        /// <summary>
        /// Returns the data of the object in a format appropriate for the underlying datatype.
        /// </summary>
        public override object data
        {
            get { return _data; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">Boolean value to create the digital datatype</param>
        public DigitalData(bool data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Generic string datatype
    /// </summary>
    [ComVisible(false)]
    public class StringData : DataType
    {
        private string _data;

        /// <summary>
        /// Returns the data of the object in a format appropriate for the underlying datatype.
        /// </summary>
        public override object data
        {
            get { return _data; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">String value to create the string datatype</param>
        public StringData(string data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Generic byte array datatype
    /// </summary>
    [ComVisible(false)]
    public class ByteArrayData : DataType
    {
        private byte[] _data;

        /// <summary>
        /// Returns the data of the object in a format appropriate for the underlying datatype.
        /// </summary>
        public override object data
        {
            get { return _data; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">byte array to create the byte array datatype</param>
        public ByteArrayData(byte[] data)
        {
            _data = data;
        }
    }
#endregion

    /// <summary>
    /// State object for reading client data asynchronously
    /// </summary>
    [ComVisible(false)]
    public class StateObject
    {
        /// <summary>
        /// Size of receive buffer.
        /// </summary>
        public const int BufferSize = 1024;
        /// <summary>
        /// time stamp when message is packed up for IO
        /// </summary>
        public DateTime TimeStamp;
        /// <summary>
        /// Connection state
        /// </summary>
        public bool connected = false;

        /// <summary>
        /// Client socket.
        /// </summary>
        public Socket workSocket = null;
        /// <summary>
        /// Counterpart client socket
        /// </summary>
        public Socket partnerSocket = null;

        /// <summary>
        /// Receive buffer.
        /// </summary>
        public byte[] buffer = new byte[BufferSize];

        /// <summary>
        /// Received data string.
        /// </summary>
        public StringBuilder sb = new StringBuilder();

        /// <summary>
        /// IP address of session partnering
        /// </summary>
        // String ID
        public string id = string.Empty;
    };

    /// <summary>
    /// Abstract base class for defining all types of IO interface to the device.
    /// </summary>
    [ComVisible(false)]
    public abstract class IOStream : ControlHardware
    {
        /// <summary>
        /// Boolean flag that indicates whether the IO buffer should pull messages in the background
        /// </summary>
        protected bool monitor;
        /// <summary>
        /// Timing thread that pulls messages off the IO stream into a buffer.
        /// </summary>
        protected System.Threading.Thread Monitor;

        /// <summary>
        /// Each implementation will read the engineering and transport values
        /// from xml.
        /// </summary>
        /// <param name="iostream">XML stream object to read values from</param>
        public abstract void LoadXML(System.Xml.XmlNode iostream);

        /// <summary>
        /// Allows you to load all the specifics of communication with a PSI device from
        /// a standard process configuration file.
        /// </summary>
        /// <param name="iostream">XML object to load</param>
        /// <returns>The IOStream object created from the XML.</returns>
        public static IOStream CreateIOStreamFromXML(System.Xml.XmlNode iostream)
        {
            // The first child node's own first child must hold the link type as text, such as
            // RS232, USB or ETHERNET. A missing node throws NullReferenceException.
            System.Xml.XmlNode type = iostream.FirstChild;

            IOStream newiostream;

            switch (type.FirstChild.Value)
            {
                // An unknown type returns null, so callers must check the result before use.
                default:
                    return null;                    
                case "RS232":
                    newiostream = new RS232SerialPort();
                    break;
                case "USB":
                    // On a 64-bit OS the USB link is refused, and null is returned as for an
                    // unknown type.
                    if (MSWindows.Is64BitOS())
                    {
                        return null;
                    }
                    else
                    {
                        newiostream = new USBPort();
                    }
                    break;
                case "Sim":
                    newiostream = new PrivoVan.PSI.Boards.VALBEZABoardSim();
                    break;
                case "ETHERNET":
                    {
                        newiostream = new EthernetSocket();
                        ((EthernetSocket)newiostream).Protocol = EthernetSocket.NetworkProtocol.UDP;
                    }
                    break;
             }

            // Each concrete stream reads its own settings from the whole node that was passed in,
            // not only from the type child.
            newiostream.LoadXML(iostream);

            return newiostream;
        }

        /// <summary>
        /// Saves all the settings within this object out to an XML writer object.
        /// </summary>
        /// <param name="writer">XML writer object</param>
        public abstract void SaveXML(System.Xml.XmlWriter writer);

        /// <summary>
        /// Clears packets from the input buffer and resets any requisite classes.
        /// Derived classes implement this (such as the SocketStream)
        /// </summary>
        public abstract void ResetPort();

        /// <summary>
        /// Sometimes a stream will echo bytes that must be discarded.  This
        /// allows you to tell the system how many echoed bytes to discard.
        /// </summary>
        [Browsable(false)]
        public virtual int EchoBytes
        {
            get { return _EchoBytes; }
            set { _EchoBytes = value; }
        }
        /// <summary>
        /// Opportunity to read or set the number of echo bytes
        /// </summary>
        protected int _EchoBytes;

        /// <summary>
        /// Channel that allows you to pull state information from the various devices that can be interated with through this interface.
        /// </summary>
        [Category("Channels")]
        public SerialReadbackChannel ReceiveChannel
        {
            // Slot 0 of the two wires reserved by the base constructor is the receive channel and
            // slot 1 is the transmit channel. Setting a property replaces that slot.
            get { return (SerialReadbackChannel)wires[0]; }
            set { wires[0] = (SerialReadbackChannel)value; }
        }

        /// <summary>
        /// The channel that allows you to write data to the various devices the control this interface.
        /// </summary>
        [Category("Channels")]
        public SerialCommandChannel TransmitChannel
        {
            get { return (SerialCommandChannel)wires[1]; }
            set { wires[1] = (SerialCommandChannel)value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public IOStream() : base(2)
        {
        }

        /// <summary>
        /// A blocking API for reading a buffer of data from the port.
        /// </summary>
        /// <returns>The contents of the input buffer.</returns>
        public virtual byte[] Read()
        {
            return null;
        }
        /// <summary>
        /// A blocking API for writing data to the port.
        /// </summary>
        /// <param name="outBytes">The outgoing packet of data</param>
        public virtual bool Write(byte[] outBytes)
        {
            return false;
        }
        /// <summary>
        /// A blocking clear method that purges all the buffered incoming Read API data from the port.
        /// </summary>
        public virtual void ClearInBuffer()
        {
            return;
        }
        /// <summary>
        /// A blocking clear method that purges all the buffered outgoing Write API data from the port.
        /// </summary>
        public virtual void ClearOutBuffer()
        {
            return;
        }
        /// <summary>
        /// Monitors the incoming buffer if the stream provides one.
        /// </summary>
        protected virtual void InBufferMonitor()
        {
            return;
        }
        /// <summary>
        /// Reads data queued in the the monitor thread
        /// </summary>
        /// <param name="buffer">Preallocated array or buffer of null.  For the null case, the system allocates the data for you.</param>
        /// <param name="bufferPtr">Position indicator in the buffer.  Allows you to select a subset of the buffer.</param>
        /// <returns>Number of bytes that are actually written into your buffer.</returns>
        public virtual int ReadInBuffer(ref byte[] buffer, ref uint bufferPtr)
        {
            return 0;
        }

        /// <summary>
        /// Base calls are empty but classes derived from this class will override these methods and implement using derived hardware classes that have
        /// the actual code for communicating with the PSI hardware.
        /// </summary>
        public override void startAcquisition()
        {
        }

        /// <summary>
        /// Sets the thread priority of the monitor thread.  For example if polling a device is more important than processing the responses, then you'd
        /// set the threadpriority to something higher than normal processing priority.
        /// </summary>
        /// <param name="priority">The monitor thread priority.</param>
        public void AcquisitionPriority(System.Threading.ThreadPriority priority)
        {
            // The monitor thread exists only once a derived stream has started it; before that the
            // call does nothing.
            if (Monitor != null)
            {
                Monitor.Priority = priority;
            }
        }

        /// <summary>
        /// Base calls are empty but classes derived from this class will override these methods and implement using derived hardware classes that have
        /// the actual code for communicating with the PSI hardware.
        /// </summary>
        public override void stopAcquisition()
        {
            // This only clears the flag; the monitor loop is expected to see it and exit, and the
            // thread is not joined here.
            monitor = false;
        }

        /// <summary>
        /// Internally used method to setup number block unpacking for specific
        /// types.
        /// </summary>
        /// <param name="source">ArrayList to turn into ByteArray</param>
        /// <param name="count">Number of bytes to move into ByteArray</param>
        /// <param name="clear">Whther to clear the ArrayList</param>
        /// <returns>A byte array version of the source ArrayList</returns>
        protected byte[] GetByteArrayFromArrayList(System.Collections.ArrayList source, int count, bool clear)
        {
            // The first count items of source are taken in order. Each must be a boxed byte, or
            // the cast throws InvalidCastException, and count must not exceed source.Count.
            byte[] result = new byte[count];

            for(int i = 0; i < count; i++)
            {
                result[i] = (byte)(source[i]);
            }

            if (clear)
            {
                // Clearing removes only the bytes that were copied, so any later bytes stay queued
                // at the front of the list.
                source.RemoveRange(0, count);
            }

            return result;
        }

    }
}
