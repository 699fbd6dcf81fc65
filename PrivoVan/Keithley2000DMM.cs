/*
 * Drives a Keithley 2000 multimeter as a current meter over a serial link, publishing readings,
 * integrated charge and mean current to screen channels. InitializeHardware hooks receiveReply to
 * the receive channel; startAcquisition then starts a polling thread that sends the mode command
 * and then a read query each interval. Replies arrive on the port's thread and are told apart by
 * their length. currentRange suspends the poller while it sets and queries the range. An optional
 * timer, armed on each read and stopped by each reading, suspends the poller and clears the LED
 * when a reply is late.
 */
using System;
using PrivoVan;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan
{
	[System.Runtime.InteropServices.ComVisible(false)]
    public class Keithley2000DMM : PhysicalHardware
    {
        #region Data Members
        //Protected Receive Channel Data Members
        private SerialReadbackChannel _ReceiveChannel;
        //Protected Transmit Channel Data Members
        private SerialCommandChannel _TransmitChannel;
        /// <summary>
        /// Screen channels fed by receiveReply; ReadValue gets every corrected reading, the other
        /// two only while integrating.
        /// </summary>
        private ReadbackChannel _readValue;
        private ReadbackChannel _avgValue;
        private ReadbackChannel _integratedValue;
        /// <summary>
        /// Set to expecting_reading before each query; while idle every reply is dropped, and a
        /// parsed reading sets it back to idle.
        /// </summary>
        private Keithley_States state;
        /// <summary>
        /// True only when ReadValue was set by the time InitializeHardware ran; otherwise readings
        /// are never parsed or published.
        /// </summary>
        private bool connectedToUserChannel;
        private int _UpdatesPerSecond;
        /// <summary>
        /// pauseMs is interval in milliseconds; interval is the seconds between polls, 1 /
        /// UpdatesPerSecond, and is the time step of the charge sum.
        /// </summary>
        private double pauseMs;
        private double interval;
        private bool _integrate = false;
        /// <summary>
        /// Number of polls made while integrate is on, not seconds.
        /// </summary>
        private int integrationTime = 0;
        private double charge;
        /// <summary>
        /// Starts true and is set again on a time-out, so the LED is lit by the first good reading
        /// after each one rather than on every reading.
        /// </summary>
        private bool stateChanged = true;
        private bool updateControls;
        private System.Threading.Thread updateThread;
        /// <summary>
        /// Set by receiveReply on the port's thread when a range answer arrives; currentRange
        /// checks it to stop re-sending its query.
        /// </summary>
        private bool receivedRange = false;
        private bool _DC_Current;
        /// <summary>
        /// Time-out timer, armed by readValue when useTimeouts is on and stopped by a 15-character
        /// reply; its interval is copied from Timeout_ms only in InitializeHardware.
        /// </summary>
        private System.Timers.Timer timer;
        private int _Timeout;
        private bool _useTimeouts;
        /// <summary>
        /// While softZero is set, readings are summed into ZeroSum instead of published, and after
        /// ZeroSamples of them their mean becomes Zero, which is taken off every later reading.
        /// </summary>
        private bool softZero = false;
        private double Zero = 0;
        private double ZeroSamples = 5;
        private double ZeroSum;
        private double ZeroCounter;
        #endregion //Data Members
        #region Events
        /// <summary>
        /// The attribute targets the event's backing field, so handlers are left out when the
        /// object is serialized.
        /// </summary>
        [field:System.NonSerializedAttribute()]
        public event rangeUpdate updateRange;
        #endregion //Events        
        #region Constructors
        public Keithley2000DMM():base(5) 
        {
            state = Keithley_States.idle;
            connectedToUserChannel = false;
            updateControls = false;
            _DC_Current = true;
            timer = new System.Timers.Timer(300);
            timer.Enabled = false;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timeout_Elapsed);
            _useTimeouts = false; //assume no timeout
            _Timeout = 300;
        }
        #endregion //Constructors
        #region Public Properties
        [System.ComponentModel.Browsable(false)]
        public bool integrate
        {
            // Read by the poller each cycle and by receiveReply, so switching it on counts polls
            // and adds charge only from then on.
            get { return _integrate; }

            set { _integrate = value; }
        }

        NationalInstruments.UI.WindowsForms.Led _ConnectedLED;
        [System.ComponentModel.Category("Keithley 2000 Settings")]
        public NationalInstruments.UI.WindowsForms.Led ConnectedLED
        {
            get { return _ConnectedLED; }
            set { _ConnectedLED = value; }
        }

        [System.ComponentModel.Category("Keithley 2000 Settings")]
        public bool useTimeouts
        {
            get { return _useTimeouts; }
            set { _useTimeouts = value; }
        }

        /// <summary>
        /// Changing this after InitializeHardware has no effect on the running timer.
        /// </summary>
        [System.ComponentModel.Category("Keithley 2000 Settings")]
        public int Timeout_ms
        {
            get { return _Timeout; }
            set { _Timeout = value; }
        }

        [System.ComponentModel.Category("Keithley 2000 Settings")]
        public bool DC_Current
        {
            get { return _DC_Current; }
            set { _DC_Current = value; }
        }

        /// <summary>
        /// Zero or less makes startAcquisition start nothing.
        /// </summary>
        [System.ComponentModel.Category("Keithley 2000 Settings")]
        public int UpdatesPerSecond
        {
            get { return _UpdatesPerSecond; }
            set { _UpdatesPerSecond = value; }
        }

        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel ReadValue
        {
            get { return _readValue; }
            set { _readValue = value; }
        }

        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel AverageValue
        {
            get { return _avgValue; }
            set { _avgValue = value; }
        }

        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel IntegratedValue
        {
            get { return _integratedValue; }
            set { _integratedValue = value; }
        }

        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public SerialReadbackChannel ReceiveChannel
        {
            get { return _ReceiveChannel; }
            set { _ReceiveChannel = value; }
        }

        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public SerialCommandChannel TransmitChannel
        {
            get { return _TransmitChannel; }
            set { _TransmitChannel = value; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Only raises the flag; the next five readings set the offset and the sixth ends the
        /// sampling, so none of those six reach the channels.
        /// </summary>
        public void SoftZero()
        {
            softZero = true;
        }

        /// <summary>
        /// Runs on the timer's thread when no reading came within the interval; the poller stays
        /// suspended until currentRange or resetAcquisition resumes it, and stateChanged makes the
        /// next good reading relight the LED.
        /// </summary>
        private void timeout_Elapsed(Object sender,System.Timers.ElapsedEventArgs e)
        {
            timer.Enabled = false;
            updateThread.Suspend();
            stateChanged = true;
            showConnected(false);
            valbezaForm.displayException(new valbezaException("Keithley 2000 DMM Timeout"));
        }

        public void resetAcquisition()
        {
            updateControls = false; //shut down update thread;
            // Suspended before the range commands so no read query goes out between them;
            // currentRange leaves it suspended because updateControls is now false.
            updateThread.Suspend();
            currentRange(0);        //set the range to autorange first
            timer.Enabled = false;
            updateThread.Resume();  //let the old thread see updateControls and end
            // Waits for the old loop to see updateControls false after its current sleep, so two
            // pollers never run at once.
            updateThread.Join();
            timer.Enabled = false;  //the old thread may have armed it again before it ended
            updateControls = true;  //turn on the update thread again
            updateThread = new System.Threading.Thread(updateValueChannel); //set up the thread
            updateThread.Start();
        }

        /// <summary>
        /// Replies come in on the port's thread and time-outs on the timer's, so the LED is set
        /// on its own thread; before its handle exists, or once it is gone, nothing is shown.
        /// </summary>
        private void showConnected(bool connected)
        {
            try
            {
                if (_ConnectedLED != null)
                    _ConnectedLED.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate { _ConnectedLED.Value = connected; }));
            }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Sends :conf:curr:dc or :conf:curr:ac; the poller calls it once at its start with
        /// DC_Current.
        /// </summary>
        public void currentMode(bool DC)
        {
            String tmp = ":conf:curr:";
            if (DC) tmp += "dc";
            else tmp += "ac";
            sendMessage(tmp);
        }

        /// <summary>
        /// Codes: 0 is autorange and 1 to 4 the fixed ranges 0.01, 0.1, 1 and 3; any other code
        /// sends the bare command with no value. When updateRange has a handler, the range is read
        /// back and reported through it.
        /// </summary>
        public void currentRange(int range)
        {
            string msg = ":curr:rang"; //set the mode
            string msg1 = ":curr:rang?";//this is the query for the range
            switch (range)
            {
                case 0:
                    msg += ":auto 1";
                    // Auto mode is read back with its own query, whose one-character answer
                    // receiveReply tells apart by length.
                    msg1 = "curr:rang:auto?";
                    break;
                case 1:
                    msg += " 0.01";
                    break;
                case 2:
                    msg += " 0.1";
                    break;
                case 3:
                    msg +=" 1";
                    break;
                case 4:
                    msg +=" 3";
                    break;
                default:
                    break;
            }
            // Holds the poller so its read queries don't interleave with the range command and its
            // answers.
            if (updateThread != null) updateThread.Suspend();
            sendMessage(msg);
            // receiveReply drops every reply while idle, so the state is set before the range
            // query goes out.
            state = Keithley_States.expecting_reading;
            if (updateRange != null) //clear current range indicator light
            {
                receivedRange = false;

                updateRange(Keithley_Ranges.clear);
                sendMessage(msg1);
                // After 250 ms up to ten more queries are sent back to back until receiveReply
                // sets receivedRange, so at most eleven go out.
                System.Threading.Thread.Sleep(250);
                for (int i = 0; (!receivedRange) && (i < 10); i++)
                    sendMessage(msg1);     //try 10 times to query
            } 
            // The thread resumes only while acquisition is meant to run, so during
            // resetAcquisition the old thread stays suspended until resetAcquisition lets it end.
            if (updateThread != null && updateControls ) updateThread.Resume();
        }

        /// <summary>
        /// One poll; the reply is handled later by receiveReply on the port's thread, which also
        /// stops the timer armed here.
        /// </summary>
        public void readValue()
        {
            state = Keithley_States.expecting_reading;
            sendMessage(":read?");
            
            if (_useTimeouts) timer.Enabled = true;
        }

        public void receiveReply(DataType data)
        {
            String tmp = (String)data.data;
            // Strips carriage returns and NULs from both ends so the length checks below see only
            // the payload.
            tmp = tmp.Trim(new char[2]{'\r','\0'});
            Keithley_States tmpstate = state;
            switch (tmpstate)
            {
                case Keithley_States.idle: //this function only applies when expecting a reading.
                    break;
                case Keithley_States.expecting_reading:
                    // Replies are classed by length alone: one character is the autorange answer,
                    // six a fixed range, fifteen a reading, and any other length is reported as
                    // bad.
                    if (tmp.Length == 1)
                    {
                        //received the auto query return
                        if (updateRange != null)
                        {
                            updateRange(Keithley_Ranges.rangeAuto);
                            receivedRange = true;
                        }
                    }
                    else if (tmp.Length == 6)
                    {
                        // Any six-character answer other than the three listed is shown as the 3 A
                        // range.
                        if (updateRange != null)
                        {
                            /* 0.01 
                               0.10 
                               1.00 
                               3.0000 */

                            if (tmp == "0.0100")
                                updateRange(Keithley_Ranges.range10mA);
                            else if (tmp == "0.1000")
                                updateRange(Keithley_Ranges.range100mA);
                            else if (tmp == "1.0000")
                                updateRange(Keithley_Ranges.range1A);
                            else updateRange(Keithley_Ranges.range3A);
                            receivedRange = true;
                        }
                    }
                    //received the reading
                    else if (tmp.Length == 15)
                    {
                        // The reading stops the time-out even if it then fails to parse.
                        if (_useTimeouts) timer.Enabled=false;
                        if (connectedToUserChannel)
                        {
                            try
                            {
                                // Invariant culture reads the decimal point the same whatever the
                                // PC's locale; a parse failure is swallowed below and leaves state
                                // at expecting_reading.
                                double reading = double.Parse(tmp, System.Globalization.CultureInfo.InvariantCulture);
                                if (softZero)
                                {
                                    if (ZeroCounter < ZeroSamples)
                                    {
                                        ZeroSum += reading;
                                        ZeroCounter++;
                                    }
                                    else
                                    {
                                        // Example: five readings of 0.000002 sum to 0.00001, so
                                        // Zero becomes 0.000002 and later readings start from
                                        // zero; the sixth reading, which reaches this branch, is
                                        // discarded.
                                        Zero = ZeroSum / ZeroCounter;
                                        ZeroCounter = 0;
                                        ZeroSum = 0;
                                        softZero = false;
                                    }
                                    // Returns before state goes idle and before the LED update, so
                                    // zeroing replies never light the LED.
                                    return;
                                }
                                else
                                {
                                    reading -= Zero;
                                    // Scaled by a million after the offset is taken off; every
                                    // channel below carries the scaled value.
                                    reading *= 1e6;
                                    _readValue.updateChannel(new AnalogData(reading));
                                    if (_integratedValue != null && integrate)
                                    {
                                        // Rectangle sum of reading times seconds per poll; at 4
                                        // updates per second interval is 0.25, so a scaled reading
                                        // of 2 adds 0.5.
                                        charge += reading * interval;
                                        _integratedValue.updateChannel(new AnalogData(charge));
                                        if (_avgValue != null && integrationTime > 0)
                                        {
                                            // integrationTime counts polls, not seconds, so it is
                                            // converted to seconds to give the mean reading. It is skipped
                                            // while the count is zero, which avoids dividing by
                                            // zero.
                                            _avgValue.updateChannel(new AnalogData(charge / (integrationTime * interval)));
                                        }
                                    }
                                }
                                // Back to idle only after a parsed reading that was published.
                                state = Keithley_States.idle;
                            }
                            catch (Exception) { }
                        }
                        //update the connected to hardware light
                        if (_ConnectedLED != null && stateChanged)
                        {
                            // Reached even when the reading failed to parse or no ReadValue is
                            // connected, so the LED follows replies, not published values.
                            showConnected(true);
                            stateChanged = false;
                        }

                    }
                    else
                    {
                        // Only reported; state is left as it was, so the next reply is still
                        // handled.
                        valbezaForm.displayException(new valbezaException("Bad received message"));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Restarts integration: charge and poll count go to zero and both channels are shown zero.
        /// </summary>
        public void ResetCharge()
        {
            charge = 0;
            integrationTime = 0;
            if (_integratedValue != null) _integratedValue.updateChannel(new AnalogData(charge));
            if (_avgValue != null) _avgValue.updateChannel(new AnalogData(charge));
        }

        /// <summary>
        /// Errors from the port are shown in the form instead of thrown, so calling threads carry
        /// on.
        /// </summary>
        public void sendMessage(string message)
        {
            try
            {                    
                 _TransmitChannel.setValue(new StringData(message));
            }
            catch (valbezaException e) //exception thrown by the port
            {
                valbezaForm.displayException(e);
            }
        }
        #endregion  // Public Methods
        #region Overridden Methods
        /// <summary>
        /// Must run before startAcquisition: it wires replies to receiveReply and fixes the
        /// time-out interval and whether readings are published.
        /// </summary>
        public override void InitializeHardware()
        {
            if ((_ReceiveChannel == null) || (_TransmitChannel == null) )
                throw new valbezaException(uniqueID + " Control Hardware Channels Not Set");
            //assign the control channels
            _ReceiveChannel.updateControls += new controlUpdate(receiveReply);
            _ReceiveChannel.connectedToControl = true;
            //connected to the user channels
            if (_readValue != null)
                connectedToUserChannel = true;
            //set the timeout interval
            timer.Interval = _Timeout;
        }

        private void updateValueChannel()
        {
            // Truncated to whole milliseconds; at 3 updates per second pauseMs is 333.33 and the
            // sleep is 333.
            int pauseMsInt = (int) pauseMs;
            currentMode(_DC_Current);
            // Gives the meter a second after the mode command before the first read.
            System.Threading.Thread.Sleep(1000);
            while (updateControls)
            {
                // Counted when the query is sent, not when its reply arrives.
                if (integrate) integrationTime++;
                readValue();
                System.Threading.Thread.Sleep(pauseMsInt);
            }
        }

        public override void assignChannels()
        {}
        public override void shutdownHardware()
        {
            updateControls = false;
            // Stops the poller at once instead of waiting for its sleep to end.
            if (updateThread != null) updateThread.Abort();
        }
        public override void startAcquisition()
        {
            // A rate of zero or less starts no poller.
            if (_UpdatesPerSecond > 0)
            {
                interval = 1.0 / _UpdatesPerSecond;
                pauseMs = interval * 1000;
                updateControls = true; //set in case it was turned off by the UI thread
                updateThread=new System.Threading.Thread(updateValueChannel);
                updateThread.Start(); //start the update thread
                // The poller sends the mode command first; half a second later, while it is still
                // in its one-second pause, autorange is set and read back.
                System.Threading.Thread.Sleep(500);
                currentRange(0);
            }
        }
        public override void stopAcquisition()
        {
            updateControls = false;
            timer.Enabled = false;
            if (updateThread != null)
            {
                // Abort on a suspended thread throws ThreadStateException, so a poller held by a
                // time-out or by currentRange is resumed first.
                if ((updateThread.ThreadState & System.Threading.ThreadState.Suspended) != 0) updateThread.Resume();
                updateThread.Abort();
            }
        }
        /// <summary>
        /// Does nothing and reports success; commands to the meter go out through sendMessage.
        /// </summary>
        public override bool setValue(int wire, DataType data)
        {
            //this function should never be called;
            return true;
        }
        #endregion
    }
}
