/*
 * MSWindows reports whether the operating system is 64-bit. USBPort implements IOStream over an
 * FTDI device through P/Invoke calls into FTD2XX.dll. A port is identified by DeviceSerial, which
 * LoadXML and SaveXML store along with BaudRate. ResetPort, also used by InitializeHardware,
 * closes any open handle, opens the device by serial number and applies the baud rate, 8-N-1
 * framing, no flow control and LatencyMs. The handle field is the only connection state: while it
 * is zero, reads return nothing, writes fail and purges are skipped.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace PrivoVan
{
    /// <summary>
    /// Tells which Windows the program runs on.
    /// </summary>
    public static class MSWindows
    {
        public static bool Is64BitOS()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }

    /// <summary>
    /// A loop reached through an FTDI USB serial converter, opened by the converter's serial number
    /// through the FTDI D2XX driver (FTD2XX.dll, 32-bit).
    /// </summary>
    public class USBPort : IOStream
    {
        private const uint FT_OPEN_BY_SERIAL_NUMBER = 1;
        private const uint FT_LIST_NUMBER_ONLY = 0x80000000;
        private const uint FT_LIST_BY_INDEX = 0x40000000;
        private const uint FT_PURGE_RX = 1;
        private const uint FT_PURGE_TX = 2;

        [DllImport("FTD2XX.dll")]
        private static extern uint FT_OpenEx(string serial, uint flags, out IntPtr handle);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_Close(IntPtr handle);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_SetBaudRate(IntPtr handle, uint baud);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_SetDataCharacteristics(IntPtr handle, byte bits, byte stopBits, byte parity);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_SetFlowControl(IntPtr handle, ushort flow, byte xon, byte xoff);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_SetLatencyTimer(IntPtr handle, byte latency);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_GetQueueStatus(IntPtr handle, out uint rxBytes);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_Read(IntPtr handle, byte[] buffer, uint toRead, out uint read);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_Write(IntPtr handle, byte[] buffer, uint toWrite, out uint written);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_Purge(IntPtr handle, uint mask);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_ListDevices(ref uint count, IntPtr unused, uint flags);
        [DllImport("FTD2XX.dll")]
        private static extern uint FT_ListDevices(uint index, StringBuilder serial, uint flags);

        /// <summary>
        /// IntPtr.Zero means closed. ResetPort and shutdownHardware set it back to zero on every
        /// close or failed open, which is what Connected tests.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;

        public string DeviceSerial { get; set; }
        public byte LatencyMs { get; set; }
        public int BaudRate { get; set; }

        public bool Connected
        {
            get { return handle != IntPtr.Zero; }
        }

        public USBPort() : base()
        {
            // LatencyMs is not read or written by the XML methods, so it stays 16 unless code sets
            // it.
            LatencyMs = 16;
            BaudRate = 3000000;
        }

        /// <summary>
        /// The serial numbers of the FTDI converters plugged in.
        /// </summary>
        public static string[] GetConnectedSerialNumbers()
        {
            uint count = 0;
            // If nothing is listed, count stays 0 and the method returns an empty array.
            FT_ListDevices(ref count, IntPtr.Zero, FT_LIST_NUMBER_ONLY);
            string[] serials = new string[count];
            for (uint i = 0; i < count; i++)
            {
                // Each serial number gets its own 64-character buffer.
                StringBuilder serial = new StringBuilder(64);
                FT_ListDevices(i, serial, FT_LIST_BY_INDEX | FT_OPEN_BY_SERIAL_NUMBER);
                serials[i] = serial.ToString();
            }
            return serials;
        }

        public override void LoadXML(XmlNode iostream)
        {
            try
            {
                // The read is by position: the first child (the type element SaveXML writes) is
                // skipped, the second supplies the serial text and the third the baud text. A
                // missing node or a non-numeric baud throws, and the error is rethrown as a
                // valbezaException.
                XmlNode current = iostream.FirstChild.NextSibling;
                DeviceSerial = current.FirstChild.Value;
                current = current.NextSibling;
                BaudRate = Convert.ToInt32(current.FirstChild.Value);
            }
            catch (Exception e)
            {
                throw new valbezaException("Error Loading USB XML \n" + e.Message, e);
            }
        }

        public override void SaveXML(XmlWriter writer)
        {
            // The element order must stay type, serial, baud, because LoadXML reads the children
            // by position.
            writer.WriteStartElement("comms");
            writer.WriteElementString("type", "USB");
            writer.WriteElementString("serial", DeviceSerial);
            writer.WriteElementString("baud", BaudRate.ToString());
            writer.WriteEndElement();
        }

        public override bool Write(byte[] outBytes)
        {
            uint written;
            // Returns true only when the port is open, FT_Write returns status 0 and every byte
            // was written; a partial write returns false.
            return handle != IntPtr.Zero && FT_Write(handle, outBytes, (uint)outBytes.Length, out written) == 0
                && written == outBytes.Length;
        }

        public override bool setValue(int wire, DataType data)
        {
            // data.data must hold a byte[], which is sent whole through Write.
            return Write((byte[])data.data);
        }

        public override void assignChannels()
        {
            // Makes the transmit channel's controlHardware point at this port, so the channel's
            // output goes through this port.
            if (this.TransmitChannel != null)
                TransmitChannel.controlHardware = this;
        }

        public override byte[] Read()
        {
            uint pending, read;
            // Returns null when the port is closed, the queue query fails or no bytes are waiting,
            // and never an empty array.
            if (handle == IntPtr.Zero || FT_GetQueueStatus(handle, out pending) != 0 || pending == 0)
                return null;
            byte[] toRet = new byte[pending];
            // Asks for exactly the number of bytes the queue reported, so the returned array is
            // sized to that count.
            FT_Read(handle, toRet, pending, out read);
            return toRet;
        }

        public override int ReadInBuffer(ref byte[] buffer, ref uint bufferPtr)
        {
            byte[] data = Read();
            if (data == null)
                return 0;
            // The caller's buffer must have room from bufferPtr for the whole read, or Array.Copy
            // throws. Advancing bufferPtr makes successive calls append; for example, bufferPtr 10
            // and 6 new bytes fill positions 10–15, leave bufferPtr at 16 and return 6.
            Array.Copy(data, 0, buffer, bufferPtr, data.Length);
            bufferPtr += (uint)data.Length;
            return data.Length;
        }

        public override void ClearInBuffer()
        {
            if (handle != IntPtr.Zero)
                FT_Purge(handle, FT_PURGE_RX);
        }

        public override void ClearOutBuffer()
        {
            if (handle != IntPtr.Zero)
                FT_Purge(handle, FT_PURGE_TX);
        }

        public override void InitializeHardware()
        {
            ResetPort();
        }

        public override void ResetPort()
        {
            // Closing first means a repeated reset reopens the device instead of leaving an
            // earlier handle open.
            shutdownHardware();
            if (FT_OpenEx(DeviceSerial, FT_OPEN_BY_SERIAL_NUMBER, out handle) != 0)
            {
                // The out parameter is cleared after a failed open so Connected reports false.
                handle = IntPtr.Zero;
                throw new valbezaException("Could not open USB device " + DeviceSerial);
            }
            FT_SetBaudRate(handle, (uint)BaudRate);
            FT_SetDataCharacteristics(handle, (byte)USBDataBits.FT_BITS_8, (byte)USBStopBits.STOP_BITS_1, (byte)USBParity.NONE);
            FT_SetFlowControl(handle, (ushort)USBFlowControl.NONE, 0x11, 0x13);
            FT_SetLatencyTimer(handle, LatencyMs);
        }

        public override void shutdownHardware()
        {
            if (handle != IntPtr.Zero)
                FT_Close(handle);
            // The handle is cleared even when it was already zero, so Connected is false after
            // every call.
            handle = IntPtr.Zero;
        }
    }
}
