/*
 * Drives the S100 serial converter board: each command method sends one explicit BS message whose
 * code byte is a StandardBSMessageCodes value and whose enum name is passed as the message text.
 * Incoming frames come back through the overridden Process methods. Bytes the port received are
 * stripped of the message header and raised on DeviceIOIn. An 8-byte configuration frame is
 * decoded into _configuration and raised on DeviceConfigurationIn. Events fire only for frames
 * without an error and only when someone has subscribed.
 */
using System;

namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// Board class for the S100 serial converter: it sends bytes out of its serial port, reports
    /// the bytes its port receives, and keeps the port's baud rate, parity, terminators and XON.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class VALBEZA_S100Board : VALBEZABoard
    {
        #region PSI Boards container classes

        /// <summary>
        /// Standard BS Message Codes for this device type.
        /// </summary>
        public enum StandardBSMessageCodes
        {
            /// <summary>
            /// Each value is cast to byte to become the message code, so the codes must stay below
            /// 256.
            /// </summary>
            Write = 0x0001,
            SetBaudRate = 0x0002,
            SetParity = 0x0003,
            SetTerminators = 0x0004,
            SetXon = 0x0005,
        }

        /// <summary>
        /// Parity numbers as the board reports them.
        /// </summary>
        public enum Parity
        {
            /// <summary>
            /// SetParity takes a raw byte, so nothing restricts what is sent to these five values.
            /// </summary>
            None = 0,
            Odd = 1,
            Even = 2,
            Mark = 3,
            Space = 4,
        }

        /// <summary>
        /// Configuration frame: baud rate (32 bits), Rx terminator, Tx terminator, parity, XON.
        /// </summary>
        public struct DeviceConfiguration
        {
            /// <summary>
            /// The frame offsets are: bytes 0 to 3 hold baudRate, then bytes 4, 5, 6 and 7 hold
            /// terminatorRx, terminatorTx, parity and xon.
            /// </summary>
            public uint baudRate;
            public byte terminatorRx;
            public byte terminatorTx;
            public byte parity;
            public byte xon;

            /// <summary>
            /// ProcessBoardConfiguration accepts a frame only when its length equals this value, 4
            /// bytes of baud rate plus four single bytes.
            /// </summary>
            public static int size = 8;
        }

        /// <summary>
        /// The struct has no fields, so a DeviceOutputIn subscriber learns only that an output
        /// frame arrived without an error.
        /// </summary>
        public struct DeviceOutput
        {
        }

        #endregion // PSI Boards container classes

        #region DELEGATES

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public delegate void DeviceIOInDelegate(byte[] data);
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public delegate void GetOutputDelegate(DeviceOutput output);

        #endregion // DELEGATES

        #region EVENT HANDLERS

        public event DeviceIOInDelegate DeviceIOIn;
        public event GetConfigurationDelegate DeviceConfigurationIn;
        public event GetOutputDelegate DeviceOutputIn;

        #endregion // EVENT HANDLERS

        /// <summary>
        /// This holds all zeros until the first valid configuration frame arrives. Because it is a
        /// struct, the property hands out a copy.
        /// </summary>
        private DeviceConfiguration _configuration;

        public DeviceConfiguration configuration
        {
            get { return _configuration; }
        }

        public VALBEZA_S100Board()
        {
            DeviceType = VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_S100;
        }

        /// <summary>Sends the bytes out of the board's serial port.</summary>
        public void Write(byte[] data, PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
        {
            SendExplicitMessageBS((byte)StandardBSMessageCodes.Write, data, background, StandardBSMessageCodes.Write.ToString(), priority);
        }

        public void SetBaudRate(uint baudRate, PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
        {
            // The uint goes out in machine byte order, little-endian on x86, so 9600 is sent as 80
            // 25 00 00.
            SendExplicitMessageBS((byte)StandardBSMessageCodes.SetBaudRate, BitConverter.GetBytes(baudRate), background, StandardBSMessageCodes.SetBaudRate.ToString(), priority);
        }

        public void SetParity(byte parity, PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
        {
            SendExplicitMessageBS((byte)StandardBSMessageCodes.SetParity, new byte[] { parity }, background, StandardBSMessageCodes.SetParity.ToString(), priority);
        }

        public void SetTerminators(byte terminatorRx, byte terminatorTx, PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
        {
            // The Rx terminator goes first, the same order as bytes 4 and 5 of the configuration
            // frame.
            SendExplicitMessageBS((byte)StandardBSMessageCodes.SetTerminators, new byte[] { terminatorRx, terminatorTx }, background, StandardBSMessageCodes.SetTerminators.ToString(), priority);
        }

        public void SetXon(bool xon, PSIMessageConcurrency background, PrivoVan.PSI.Loops.PSIMessagePriority priority)
        {
            // Convert.ToByte sends true as 1 and false as 0.
            SendExplicitMessageBS((byte)StandardBSMessageCodes.SetXon, new byte[] { Convert.ToByte(xon) }, background, StandardBSMessageCodes.SetXon.ToString(), priority);
        }

        /// <summary>
        /// The port's setup is the configuration frame (the output frame is empty), so reading the
        /// setup reads that.
        /// </summary>
        public override void GetSetup(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage)
        {
            // The priority is fixed at MEDIUM whatever the caller wants.
            GetConfiguration(background, PrivoVan.PSI.Loops.PSIMessagePriority.MEDIUM);
        }

        #region ABSTRACT METHODS

        /// <summary>
        /// The I/O frame holds, after the message header, the bytes the board's serial port has
        /// received since the last poll.
        /// </summary>
        protected override void ProcessIOResponse(PrivoVan.PSI.Loops.VALBEZALoopInMessage IOmessage)
        {
            // The length must exceed the header, so a frame with no received bytes raises nothing.
            if (!IOmessage.Error && IOmessage.Data != null && IOmessage.Data.Length > MESSAGE_HEADER_SIZE && DeviceIOIn != null)
            {
                // For example, a frame holding the header plus 3 bytes gives a 3-byte array. Each
                // event call gets a fresh array.
                byte[] data = new byte[IOmessage.Data.Length - MESSAGE_HEADER_SIZE];
                Array.Copy(IOmessage.Data, MESSAGE_HEADER_SIZE, data, 0, data.Length);
                DeviceIOIn(data);
            }
        }

        protected override void ProcessBoardOutput(PrivoVan.PSI.Loops.VALBEZALoopInMessage output)
        {
            // No length is checked here, since there is nothing to decode.
            if (!output.Error && DeviceOutputIn != null)
                DeviceOutputIn(new DeviceOutput());
        }

        protected override void ProcessBoardConfiguration(PrivoVan.PSI.Loops.VALBEZALoopInMessage configuration)
        {
            // An exact length of 8 is required; a frame of any other length is dropped silently
            // and _configuration keeps its old values.
            if (!configuration.Error && configuration.Data.Length == DeviceConfiguration.size)
            {
                // This is read in machine byte order, the same order SetBaudRate uses to encode.
                _configuration.baudRate = BitConverter.ToUInt32(configuration.Data, 0);
                _configuration.terminatorRx = configuration.Data[4];
                _configuration.terminatorTx = configuration.Data[5];
                _configuration.parity = configuration.Data[6];
                _configuration.xon = configuration.Data[7];

                // Subscribers receive a copy of the struct, so changing it does not alter the
                // cached configuration.
                if (DeviceConfigurationIn != null)
                    DeviceConfigurationIn(_configuration);
            }
        }

        /// <summary>
        /// Command replies are ignored, so callers get no acknowledgement or error for the Set
        /// methods or Write.
        /// </summary>
        protected override void ProcessExplicitBSResponse(PrivoVan.PSI.Loops.VALBEZALoopInMessage BSmessage)
        {
        }

        protected override void TimeoutErrorBS()
        {
        }

        protected override void EchoErrorBS()
        {
        }

        protected override void ChecksumErrorBS()
        {
        }

        protected override void MessageSuccessBS()
        {
        }

        /// <summary>
        /// The XML node is ignored, so nothing about this board is loaded from XML.
        /// </summary>
        public override void LoadXML(System.Xml.XmlNode loopNode)
        {
        }

        #endregion // ABSTRACT METHODS
    }
}
