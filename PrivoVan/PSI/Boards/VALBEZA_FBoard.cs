using System;
using System.Xml;
using PrivoVan.PSI.Loops;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using System.Timers;
using System.Xml.Serialization;
using System.ComponentModel;

namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// Base class for current measurement boards
    /// </summary>
    abstract public class VALBEZA_FBoard : VALBEZABoard
    {
        #region --Definitions--

        
        /// <summary>
        /// Handlers receive each measured data block.
        /// </summary>
        [ComVisible(false)]
        public delegate void DeviceIOInDelegate(DeviceDataOut io);
        private DeviceIOInDelegate DeviceIOInEvent;

        /// <summary>
        /// Gets the status of the Fibrometer system
        /// </summary>
        [Browsable(false)]
        abstract public DeviceOutput output{get;}
        
        /// <summary>
        /// Input data sent to the board
        /// </summary>
        public struct DeviceDataIn
        {
            public byte reserved1;		// Reserve for future use
            public byte reserved2;		// Reserve for future use
        }
        /// <summary>
        /// One block of measured data from the board, passed to DeviceIOIn handlers.
        /// </summary>
        public class DeviceDataOut
        {
            // returned in the data array of a LoopInMessage
            private MessageHeader _header;
            public MessageHeader header
            {
                get { return _header; }
                set { _header = value; }
            }

            private uint _triggerCount;
            public uint triggerCount
            {
                get { return _triggerCount; }
                set { _triggerCount = value; }
            }

            public byte _range;
            public byte range
            {
                get { return _range; }
                set { _range = value; }
            }

            private bool[] _overrangeFlags;
            public bool[] overrangeFlags
            {
                get { return _overrangeFlags; }
                set { _overrangeFlags = value; }
            }

            private uint _overrangeMask;
            public uint overrangeMask
            {
                get { return _overrangeMask; }
                set { _overrangeMask = value; }
            }

            private float[] _data;
            public float[] data
            {
                get { return _data; }
                set { _data = value; }
            }
        }
        /// <summary>
        /// Digital status flags of the board.
        /// </summary>
        public class DeviceDigital
        {
            private bool _measuring;
            public bool measuring
            {
                get { return _measuring; }
                set { _measuring = value; }
            }

            private bool _triggering;
            public bool triggering
            {
                get { return _triggering; }
                set { _triggering = value; }
            }

            private bool _calibrated;
            public bool calibrated
            {
                get { return _calibrated; }
                set { _calibrated = value; }
            }

            private bool _hvEnable;
            public bool hvEnable
            {
                get { return _hvEnable; }
                set { _hvEnable = value; }
            }

            private bool _gate;
            public bool gate
            {
                get { return _gate; }
                set { _gate = value; }
            }

            private bool _actuatorA;
            public bool actuatorA
            {
                get { return _actuatorA; }
                set { _actuatorA = value; }
            }

            private bool _actuatorB;
            public bool actuatorB
            {
                get { return _actuatorB; }
                set { _actuatorB = value; }
            }
        }
        #endregion --Definitions--

        #region --Commands--
        [ComVisible(false)]
        public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);
        private GetConfigurationDelegate GetConfigurationEvent;
        private PSIElement.DataIn ExternalBiasInEvent;
        private PSIElement.CommandReceived SetExternalBiasInEvent;
        private PSIElement.CommandReceived SetExternalBiasMaxInEvent;
        private PSIElement.CommandReceived CalibrateInEvent;
        private PSIElement.CommandReceived CalibrationRclEvent;
        private PSIElement.CommandReceived SetPeriodInEvent;
        private PSIElement.CommandReceived SetRangeInEvent;
        private PSIElement.CommandReceived ActuateRelayInEvent;
        private DeviceConfiguration _configuration;
        /// <summary>
        /// Time (in seconds) of the given trigger count at the current sampling period
        /// </summary>
        public virtual float GetTime(uint triggerCount)
        {
            // Time grows linearly with the count: a period of 0.001 s and a count of 250 give 0.25
            // s. This uses the period held in output now, so counts taken before a period change
            // map to the wrong time.
            return output.period * (float)triggerCount;
        }
        
        /// <summary>
        /// 0 param Configuration message in from board.
        /// </summary>
        public event GetConfigurationDelegate DeviceConfigurationIn
        {
            add { GetConfigurationEvent += value; }
            remove { GetConfigurationEvent -= value; }
        }

        public event DeviceIOInDelegate DeviceIOIn
        {
            add { DeviceIOInEvent += value; }
            remove { DeviceIOInEvent -= value; }
        }

        /// <summary>
        /// One param ( bias) 
        /// </summary>
        public event PSIElement.DataIn ExternalBiasIn
        {
            add { ExternalBiasInEvent += value; }
            remove { ExternalBiasInEvent -= value; }
        }

        /// <summary>
        /// Reply from board to a set external bias command.
        /// </summary>
        public event PSIElement.CommandReceived SetExternalBiasIn
        {
            add { SetExternalBiasInEvent += value; }
            remove { SetExternalBiasInEvent -= value; }
        }
        /// <summary>
        /// Reply from board to a set external bias max command.
        /// </summary>
        public event PSIElement.CommandReceived SetExternalBiasMaxIn
        {
            add { SetExternalBiasMaxInEvent += value; }
            remove { SetExternalBiasMaxInEvent -= value; }
        }

        public event PSIElement.CommandReceived CalibrateIn
        {
            add { CalibrateInEvent += value; }
            remove { CalibrateInEvent -= value; }
        }
        public event PSIElement.CommandReceived CalibrationRcl
        {
            add { CalibrationRclEvent += value; }
            remove { CalibrationRclEvent -= value; }
        }

        public event PSIElement.CommandReceived SetPeriodIn
        {
            add { SetPeriodInEvent += value; }
            remove { SetPeriodInEvent -= value; }
        }
        public event PSIElement.CommandReceived SetRangeIn
        {
            add { SetRangeInEvent += value; }
            remove { SetRangeInEvent -= value; }
        }
        /// <summary>
        /// Reply from board to an actuate relay command.
        /// </summary>
        public event PSIElement.CommandReceived ActuateRelayIn
        {
            add { ActuateRelayInEvent += value; }
            remove { ActuateRelayInEvent -= value; }
        }
        #endregion --Commands--

        #region --Structures--
        /// <summary>
        /// Snapshot of the board settings as exposed through output; GetTime depends on period
        /// being set here.
        /// </summary>
        public class DeviceOutput
        {
            /// <summary>
            /// Sampling Period (in seconds).
            /// </summary>
            public float period;

            /// <summary>
            /// Range (in Amps)
            /// </summary>
            public float range;

            /// <summary>
            /// Range index
            /// </summary>
            public byte rangeIndex;

            /// <summary>
            /// Pre-trigger time
            /// </summary>
            public float triggerDelay;

            /// <summary>
            /// Number of samples per trigger. If subSamples > 1, each data point is still the sum of multiple A/D conversions
            /// </summary>
            public uint triggerPoints;
            /// <summary>
            /// Trigger polarity
            /// </summary>
            public bool triggerPolarity;

            /// <summary>
            /// Trigger source 
            /// </summary>
            public byte triggerSource;

            /// <summary>
            /// Specify number of data points to store from received trigger
            /// </summary>
            public byte dataPoints;
            /// <summary>
            /// Calibration source
            /// </summary>
            public byte calibrationSource;

            /// <summary>
            /// Last external bias value sent to board
            /// </summary>
            public short externalBias;
        }

        /// <summary>
        /// Configuration read back from the board; only the maximum bias voltage is carried.
        /// </summary>
        public struct DeviceConfiguration
        {
            /// <summary>
            /// Max HVPS voltage
            /// </summary>
            public short externalBiasMax;
        }

        /// <summary>
        /// Last configuration received from the board
        /// </summary>
        [Browsable(false)]
        public DeviceConfiguration configuration
        {
            // Returns a copy of the struct; it holds default zeros until a valid configuration
            // reply arrives.
            get { return _configuration; }
        }

        #endregion --Structures--

        #region --Construction/Destruction--

        public VALBEZA_FBoard() 
        { 
        
        }
        #endregion --Construction/Destruction--

        #region --Public methods--

        /// <summary>
        /// Start the calibration / routine process on the board.
        /// </summary>
        /// <param name="runRoutine">True = Run run calibration routine. False = Quit routine and recall the calibration.</param>
        /// <param name="background"> PSIMessageConcurrency.notBackground = Returns only after we've finished validating the message with the device
        /// PSIMessageConcurrency.background = Returns immediately</param>
        /// <param name="priority"></param>
        public virtual void Calibrate(bool runRoutine, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte cid = GetStandardBSMessageCode("CALIBRATIONINTERNAL");
            byte[] data = new byte[2];
            // The board takes the inverse flag: runRoutine true sends 0 (start the routine), false
            // sends 1 (quit and recall the stored calibration). The second byte stays zero.
            data[0] = Convert.ToByte(!runRoutine);
            SendExplicitMessageBS(cid, data, background, "CALIBRATIONINTERNAL", priority);
        }

        /// <summary>
        /// Save the current calibration.
        /// </summary>
        /// <param name="background"> PSIMessageConcurrency.notBackground = Returns only after we've finished validating the message with the device
        /// PSIMessageConcurrency.background = Returns immediately</param>
        /// <param name="priority"></param>
        public virtual void SaveCalibration(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte cid = GetStandardBSMessageCode("CALIBRATIONSAVE");
            // The payload is two zero bytes; only the message code selects the action.
            byte[] data = new byte[2];
            SendExplicitMessageBS(cid, data, background, "CALIBRATIONSAVE", priority);
        }


        /// <summary>
        /// Recall the cal saved in eeprom on the board.
        /// </summary>
        /// <param name="background"> PSIMessageConcurrency.notBackground = Returns only after we've finished validating the message with the device
        /// PSIMessageConcurrency.background = Returns immediately</param>
        /// <param name="priority"></param>
        public virtual void RecallCalibration(PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte cid = GetStandardBSMessageCode("CALIBRATIONRCL");
            // The payload is two zero bytes; only the message code selects the action.
            byte[] data = new byte[2];
            SendExplicitMessageBS(cid, data, background, "CALIBRATIONRCL", priority);
        }


        public virtual void SetRange(byte range, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            byte cid = GetStandardBSMessageCode("CONFIGUREGATEINTERNALRANGE");
            // Only byte 0 carries the range index; byte 1 stays zero.
            byte[] data = new byte[2];
            // range code/index
            data[0] = range;
            SendExplicitMessageBS(cid, data, background, "CONFIGUREGATEINTERNALRANGE", priority);

        }

        /// <summary>
        /// Specify range.  Board will adjust gain of internal amplifier to match range more accurately and will adjust subsampling to decrease noise
        /// </summary>
        /// <param name="amps"></param>
        /// <param name="subSamples"></param>
        /// <param name="background"></param>
        /// <param name="priority"></param>
        public virtual void SetRange(float amps, byte subSamples, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Five bytes: the float amps in bytes 0-3 in the machine's byte order from
            // BitConverter, then the subsample count in byte 4. The one-byte overload sends two
            // bytes under the same message code, so the board tells the two forms apart by length.
            byte[] data = new byte[5];
            // Range in Amps
            BitConverter.GetBytes(amps).CopyTo(data, 0);
            // Range subsamples (1 = no subsamples, 2 = 2 subsamples at each point and average).  Subsamples is chosen by firmware to decrease the output voltage noise.
            data[4] = subSamples;

            SendExplicitMessageBS(GetStandardBSMessageCode("CONFIGUREGATEINTERNALRANGE"), data, background, "CONFIGUREGATEINTERNALRANGE", priority);
        }

        /// <summary>
        /// Set data point period.  Sample period / number of samples per point (subSamples) should not be less than 25us (except on device with internal timer) which is the A/D integration time.
        /// </summary>
        /// <param name="time">In seconds.</param>
        /// <param name="background"></param>
        /// <param name="priority"></param>
        public virtual void SetPeriod(float time, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte cid = GetStandardBSMessageCode("CONFIGUREGATEINTERNALPERIOD");
            // Sends only the four bytes of the float, unlike the zero-padded two-byte commands; no
            // check is made against the 25 us limit named above.
            SendExplicitMessageBS(cid, BitConverter.GetBytes(time), background, "CONFIGUREGATEINTERNALPERIOD", priority);
        }

        /// <summary>
        /// Set gate polarity. If rising is true, triger occurs on rising edge of trigger
        /// </summary>
        /// <param name="rising"></param>
        /// <param name="background"></param>
        /// <param name="priority"></param>
        public virtual void SetGatePolarity(bool rising, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // Rising edge is sent as 0 and falling edge as 1.
            byte trigger = 0;
            if (!rising)
                trigger = 1;
            byte cid = GetStandardBSMessageCode("CONFIGUREGATEEXTERNALPOLARITY");
            byte[] data = new byte[2];
            data[0] = trigger;
            SendExplicitMessageBS(cid, data, background, "CONFIGUREGATEEXTERNALPOLARITY", priority);
        }

        /// <summary>
        /// Set High voltage bias.
        /// </summary>
        /// <param name="volts"></param>
        /// <param name="background"></param>
        /// <param name="priority"></param>
        public virtual void SetBias(Enum biasType, short volts, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // The volts are sent as two bytes in the machine's byte order. The enum member name is
            // both the message code lookup key and the message name, so each member must match a
            // name known to GetStandardBSMessageCode.
            byte[] data = BitConverter.GetBytes(volts);
            SendExplicitMessageBS(GetStandardBSMessageCode(biasType.ToString()), data, background, biasType.ToString(), priority);
        }

        /// <summary>
        /// Read current External HV value from board. 
        /// </summary>
        /// <param name="background"></param>
        /// <param name="priority"></param>
        public virtual void GetExternalBias(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            byte cid = GetStandardBSMessageCode("FETCHEXTERNAL");
            // The payload is two zero bytes; the value comes back later through ExternalBiasIn.
            byte[] data = new byte[2];
            SendExplicitMessageBS(cid, data, background, "FETCHEXTERNAL", priority);
        }

        #endregion --Public methods--

        #region --Overrides--

        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {
            if (!configuration.Error)
            {
                // Only a two-byte payload is accepted; any other length or an error reply is
                // dropped silently, leaving the last configuration and raising no event.
                if (configuration.Data.Length == 2)
                {
                    int loc = 0;

                    // Reads a signed 16-bit value from the start of the payload.
                    _configuration.externalBiasMax = BitConverter.ToInt16(configuration.Data, loc);
                    // DeviceConfiguration is a struct, so handlers get a copy and cannot change
                    // the stored configuration.
                    OnDeviceConfigurationIn(_configuration);
                }
            }
        }
       
        /// <summary>
        /// Method for triggering events from outside the board class but within the board dll
        /// </summary>
        /// <param name="errorCode"></param>
        protected void OnSetRangeIn(ErrorCodes errorCode)
        {
            // Each On... method checks for subscribers first, because raising a delegate with none
            // attached would throw.
            if (SetRangeInEvent != null)
            {
                SetRangeInEvent(errorCode);
            }
        }

        protected void OnSetPeriodIn(ErrorCodes errorCode)
        {
            if (SetPeriodInEvent != null)
            {
                SetPeriodInEvent(errorCode);
            }
        }

        protected void OnActuateRelayIn(ErrorCodes errorCode)
        {
            if (ActuateRelayInEvent != null)
            {
                ActuateRelayInEvent(errorCode);
            }
        }
        protected void OnCalibrationRcl(ErrorCodes errorCode)
        {
            if (CalibrationRclEvent != null)
            {
                CalibrationRclEvent(errorCode);
            }
        }

        protected void OnSetExternalBiasIn(ErrorCodes errorCode)
        {
            if (SetExternalBiasInEvent != null)
            {
                SetExternalBiasInEvent(errorCode);
            }
        }
        protected void OnSetExternalBiasMaxIn(VALBEZABoard.ErrorCodes errorCode)
        {
            if (SetExternalBiasMaxInEvent != null)
            {
                SetExternalBiasMaxInEvent(errorCode);
            }
        }
        /// <summary>
        /// Method for triggering events from outside the board class but within the board dll
        /// </summary>
        /// <param name="errorCode"></param>
        protected void OnCalibrateIn(ErrorCodes errorCode)
        {
            if (CalibrateInEvent != null)
            {
                CalibrateInEvent(errorCode);
            }
        }

        protected void OnExternalBiasIn(ErrorCodes errorCode, float data)
        {
            if (ExternalBiasInEvent != null)
            {
                ExternalBiasInEvent(errorCode, data);
            }
        }

        protected void OnDeviceIOIn(DeviceDataOut data)
        {
            if (DeviceIOInEvent != null)
            {
                DeviceIOInEvent(data);
            }
        }

        protected void OnDeviceConfigurationIn(DeviceConfiguration configuration)
        {
            if (GetConfigurationEvent != null)
            {
                GetConfigurationEvent(configuration);
            }
        }

        /// <summary>
        /// Bias value written to the saved XML; each board type supplies where it is read from.
        /// </summary>
        protected abstract short ExternalHV { get;}

        protected override void SaveXML_BS(XmlWriter writer)
        {
            writer.WriteStartElement("HVPS");
            // Written as an int element named HVPS.
            writer.WriteValue((int)ExternalHV);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Left empty here, so nothing in this class reads back the HVPS element written by
        /// SaveXML_BS.
        /// </summary>
        public override void LoadXML(XmlNode loopNode)
        {
        }

        /// <summary>
        /// Maps a command name to the board's one-byte message code; each board type supplies its
        /// own table.
        /// </summary>
        public abstract byte GetStandardBSMessageCode(string message);


        /// <summary>
        /// The error and success hooks below do nothing here, so failures reach callers only
        /// through whatever the base class reports.
        /// </summary>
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

        #endregion --Overrides--

    }
}
