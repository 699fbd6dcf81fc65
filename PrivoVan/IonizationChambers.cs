/*
 * Turns raw readings from four ionization-chamber channels into readback values that are
 * zero-corrected and gain-scaled: a current, a running average and an integrated value for each
 * channel. assignChannels hooks fresh board channels to the per-channel handlers. startAcquisition
 * starts one of two threads: a one-second simulator that feeds those handlers with 5 when no board
 * is set, or a two-second connection monitor that recalls calibration. It also starts a one-second
 * integrator. The handlers and the integrator share the per-channel sums and counters, which
 * ResetCharge clears. SoftZero makes each handler average its next samples into an offset before
 * it publishes again.
 */
using System;
using PrivoVan;
using PrivoVan.PSI.Boards;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;

namespace PrivoVan {
    [ComVisible(false)]
    public class IonizationChambers : PhysicalHardware {
        /// <summary>
        /// Scale factor for channels 1 and 3, applied to their current, average and integrated
        /// outputs; 1 leaves readings unchanged.
        /// </summary>
        double _GainFactor1 = 1;
        /// <summary>
        /// Scale factor for channels 2 and 4, used the same way.
        /// </summary>
        double _GainFactor2 = 1;

        /// <summary>
        /// Board whose channels assignChannels replaces; when it is null at startAcquisition, the
        /// simulator runs instead.
        /// </summary>
        VALBEZA_I400Board _I400;
        ReadbackChannel _Channel1;
        ReadbackChannel _Channel2;
        ReadbackChannel _Channel3;
        ReadbackChannel _Channel4;
        /// <summary>
        /// Receives the inverse of the board's timeout channel, so it is true when that channel
        /// reports false.
        /// </summary>
        ReadbackChannel _MessageSuccess;
        /// <summary>
        /// Each receives the gain-scaled mean of all values accumulated while Integrate was on.
        /// </summary>
        ReadbackChannel _Channel1Average;
        ReadbackChannel _Channel2Average;
        ReadbackChannel _Channel3Average;
        ReadbackChannel _Channel4Average;
        /// <summary>
        /// Each receives mean × elapsed integration seconds × gain once per second from
        /// IntegratorLoop.
        /// </summary>
        ReadbackChannel _Channel1Integrated;
        ReadbackChannel _Channel2Integrated;
        ReadbackChannel _Channel3Integrated;
        ReadbackChannel _Channel4Integrated;

        USBPort _IODevice;
        
        /// <summary>
        /// The loop compares itself with this field, so assigning a new thread in startAcquisition
        /// ends an older loop after its next sleep.
        /// </summary>
        Thread ConnectionMonitorThread;
        bool ConnectionMonitor = false;

        Thread IntegratorThread;
        /// <summary>
        /// Cleared by stopAcquisition; IntegratorLoop then exits after its current one-second
        /// sleep.
        /// </summary>
        bool IntegrateMonitor = false;
        /// <summary>
        /// Gates both accumulation in the readback handlers and the seconds count in
        /// IntegratorLoop.
        /// </summary>
        bool _Integrate = false;
        /// <summary>
        /// Seconds counted while Integrate was true, cleared only by ResetCharge.
        /// </summary>
        long IntegrationSeconds;

        [Category("Hardware")]
        public VALBEZA_I400Board I400 {
            get { return _I400; }
            set { _I400 = value; }
        }
        [Category("Hardware")]
        public USBPort IODevice {
            get { return _IODevice; }
            set { _IODevice = value; }
        }
        [Browsable(false)]
        public Boolean Integrate {
            get { return _Integrate; }
            set { _Integrate = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel1 {
            get { return _Channel1; }
            set { _Channel1 = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel1Average {
            get { return _Channel1Average; }
            set { _Channel1Average = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel1Integrated {
            get { return _Channel1Integrated; }
            set { _Channel1Integrated = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel2 {
            get { return _Channel2; }
            set { _Channel2 = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel2Average {
            get { return _Channel2Average; }
            set { _Channel2Average = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel2Integrated {
            get { return _Channel2Integrated; }
            set { _Channel2Integrated = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel3 {
            get { return _Channel3; }
            set { _Channel3 = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel3Average {
            get { return _Channel3Average; }
            set { _Channel3Average = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel3Integrated {
            get { return _Channel3Integrated; }
            set { _Channel3Integrated = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel4 {
            get { return _Channel4; }
            set { _Channel4 = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel4Average {
            get { return _Channel4Average; }
            set { _Channel4Average = value; }
        }
        [Category("Readback Channels")]
        public ReadbackChannel Channel4Integrated {
            get { return _Channel4Integrated; }
            set { _Channel4Integrated = value; }
        }

        [Category("Readback Channels")]
        public ReadbackChannel MessageSuccess {
            get { return _MessageSuccess; }
            set { _MessageSuccess = value; }
        }

        [Browsable(false)]
        public double GainFactor1 {
            get { return _GainFactor1; }
            set { _GainFactor1 = value; }
        }

        [Browsable(false)]
        public double GainFactor2 {
            get { return _GainFactor2; }
            set { _GainFactor2 = value; }
        }

        /// <summary>
        /// Gives the board new ReadbackChannel objects and subscribes the handlers to them; does
        /// nothing when I400 is null. Calling it again replaces the board's channels, and only the
        /// new ones are subscribed here.
        /// </summary>
        public override void assignChannels() {          
            if (I400 != null) {
                I400.Channel1 = new ReadbackChannel();
                I400.Channel1.updateControls += new controlUpdate(Channel1Readback);

                I400.Channel2 = new ReadbackChannel();
                I400.Channel2.updateControls += new controlUpdate(Channel2Readback);

                I400.Channel3 = new ReadbackChannel();
                I400.Channel3.updateControls += new controlUpdate(Channel3Readback);

                I400.Channel4 = new ReadbackChannel();
                I400.Channel4.updateControls += new controlUpdate(Channel4Readback);

                I400.TimeoutError = new ReadbackChannel();
                I400.TimeoutError.updateControls += new controlUpdate(TimeoutError_updateControls);
            }
        }

        /// <summary>
        /// Keeps the simulator loop running; set from I400 being null in startAcquisition and
        /// cleared by stopAcquisition.
        /// </summary>
        bool simulate = false;

        /// <summary>
        /// Offsets subtracted from every raw reading; they stay 0 until a soft zero completes.
        /// </summary>
        double Channel1Zero = 0;
        double Channel2Zero = 0;
        double Channel3Zero = 0;
        double Channel4Zero = 0;

        /// <summary>
        /// Set by SoftZero; while true, the channel's readings go into the zero average and nothing
        /// is published for it.
        /// </summary>
        bool softZero1 = false;
        bool softZero2 = false;
        bool softZero3 = false;
        bool softZero4 = false;

        /// <summary>
        /// Number of samples averaged per soft zero, compared against the byte counters below.
        /// </summary>
        int ZeroSamples = 5;

        public IonizationChambers()
            : base(0) {

        }
        public void CalCurrent(bool on) {
        }

        private void ConnectionMonitorLoop() {
            // Polls every two seconds, and expects IODevice to be assigned whenever I400 is, since
            // both are read here.
            while (ConnectionMonitor == true && ConnectionMonitorThread == Thread.CurrentThread) {
                if (I400.Calibrated == false && IODevice.Connected == true) {
                    Reset();
                }
                Thread.Sleep(2000);
            }
        }

        private void IntegratorLoop() {
            // The thread check is repeated after the sleep, so a loop that was replaced while it
            // slept makes no further update.
            while (IntegrateMonitor == true && IntegratorThread == Thread.CurrentThread) {
                Thread.Sleep(1000);
                if(Integrate == true && IntegratorThread == Thread.CurrentThread) {
                    // Example: a running mean of 2.0 after 10 ticks with gain 1 publishes 2.0 × 10
                    // × 1 = 20.
                    IntegrationSeconds++;//on one second intervals.

                    double avg;
                    // A zero counter means no samples yet, so the division is skipped and nothing
                    // is published for that channel.
                    if ((Channel1Integrated != null)&&(Channel1Counter != 0)) {
                        avg = Channel1Avg / Channel1Counter;
                        Channel1Integrated.updateChannel(new AnalogData(avg * IntegrationSeconds * _GainFactor1));
                    }
                    if ((Channel2Integrated != null) && (Channel2Counter != 0)) {
                        avg = Channel2Avg / Channel2Counter;
                        Channel2Integrated.updateChannel(new AnalogData(avg * IntegrationSeconds * _GainFactor2));
                    }
                    if ((Channel3Integrated != null) && (Channel3Counter != 0)) {
                        avg = Channel3Avg / Channel3Counter;
                        // Channel 3 uses _GainFactor1 like channel 1, and channel 4 below uses
                        // _GainFactor2 like channel 2.
                        Channel3Integrated.updateChannel(new AnalogData(avg * IntegrationSeconds * _GainFactor1));
                    }
                    if ((Channel4Integrated != null) && (Channel4Counter != 0)) {
                        avg = Channel4Avg / Channel4Counter;
                        Channel4Integrated.updateChannel(new AnalogData(avg * IntegrationSeconds * _GainFactor2));
                    }
                }
            }
        }

        /// <summary>
        /// Recalls the board's stored calibration.
        /// </summary>
        public void Reset() {
            // Also called from ConnectionMonitorLoop whenever the board reports it is not
            // calibrated while the device is connected.
            I400.RecallCalibration();
        }

        /// <summary>
        /// Takes effect on the next readings: each channel then needs ZeroSamples readings plus one
        /// more before it publishes again. Calling it during a soft zero keeps the samples already
        /// gathered.
        /// </summary>
        public void SoftZero() {
            softZero1 = true;
            softZero2 = true;
            softZero3 = true;
            softZero4 = true;

        }

        /// <summary>
        /// Restarts averaging and integration from zero, while the soft-zero offsets are kept.
        /// </summary>
        public void ResetCharge() {
            Channel1Avg = 0;
            Channel1Counter = 0;
            Channel2Avg = 0;
            Channel2Counter = 0;
            Channel3Avg = 0;
            Channel3Counter = 0;
            Channel4Avg = 0;
            Channel4Counter = 0;
            IntegrationSeconds = 0;
        }

        /// <summary>
        /// Running sums of zero-corrected values, not averages; they are divided by the matching
        /// counters when published.
        /// </summary>
        double Channel1Avg;
        double Channel2Avg;
        double Channel3Avg;
        double Channel4Avg;
        ulong Channel1Counter;
        ulong Channel2Counter;
        ulong Channel3Counter;
        ulong Channel4Counter;

        /// <summary>
        /// Samples gathered so far in the current soft zero, reset to 0 once the offset is set.
        /// </summary>
        byte Channel1ZeroCounter;
        byte Channel2ZeroCounter;
        byte Channel3ZeroCounter;
        byte Channel4ZeroCounter;

        double Channel1ZeroSum;
        double Channel2ZeroSum;
        double Channel3ZeroSum;
        double Channel4ZeroSum;


        /// <summary>
        /// Handles one board reading for channel 1: it either feeds the soft zero or publishes
        /// corrected values. Channels 2 to 4 follow the same steps.
        /// </summary>
        void Channel1Readback(DataType data) {
            if (softZero1 == true) {
                // Example: five readings of 5 give a sum of 25; the sixth call takes the else
                // branch, sets the offset to 25 / 5 = 5, and is itself not published.
                if (Channel1ZeroCounter < ZeroSamples) {//average samples to get zero
                    Channel1ZeroSum = Channel1ZeroSum + (Double)data.data;
                    Channel1ZeroCounter++;
                }
                else {
                    Channel1Zero = Channel1ZeroSum / Channel1ZeroCounter;
                    Channel1ZeroCounter = 0;
                    Channel1ZeroSum = 0;
                    softZero1 = false;
                }
            }
            else {
                // With an offset of 5, a reading of 7 becomes 2 before the gain is applied.
                Double value = (Double)data.data - Channel1Zero;
                // Accumulates only while Integrate is on and either an average or an integrated
                // output is assigned; the current below is published either way.
                if ((Channel1Integrated != null || Channel1Average != null) && Integrate == true) {
                    Channel1Counter++;
                    Channel1Avg += value;
                    if ((Channel1Average != null) && (Channel1Counter != 0)) {
                        Channel1Average.updateChannel(new AnalogData((Channel1Avg / Channel1Counter) * _GainFactor1));
                    }
                }
                if (Channel1 != null) {
                    Channel1.updateChannel(new AnalogData(value * _GainFactor1));//Current
                }
            }
        }

        /// <summary>
        /// Same steps as Channel1Readback, scaled by _GainFactor2.
        /// </summary>
        void Channel2Readback(DataType data) {
            if (softZero2 == true) {
                if (Channel2ZeroCounter < ZeroSamples) {//average samples to get zero
                    Channel2ZeroSum = Channel2ZeroSum + (Double)data.data;
                    Channel2ZeroCounter++;
                }
                else {
                    Channel2Zero = Channel2ZeroSum / Channel2ZeroCounter;
                    Channel2ZeroCounter = 0;
                    Channel2ZeroSum = 0;
                    softZero2 = false;
                }
            }
            else {
                Double value = (Double)data.data - Channel2Zero;
                if ((Channel2Integrated != null || Channel2Average != null) && Integrate == true) {
                    Channel2Counter++;
                    Channel2Avg += value;
                    if ((Channel2Average != null) && (Channel2Counter != 0)) {
                        Channel2Average.updateChannel(new AnalogData((Channel2Avg / Channel2Counter) * _GainFactor2));
                    }
                }
                if (Channel2 != null) {
                    Channel2.updateChannel(new AnalogData(value * _GainFactor2));//Current
                }
            }
        }

        /// <summary>
        /// Same steps as Channel1Readback, scaled by _GainFactor1.
        /// </summary>
        void Channel3Readback(DataType data) {
            if (softZero3 == true) {
                if (Channel3ZeroCounter < ZeroSamples) {//average samples to get zero
                    Channel3ZeroSum = Channel3ZeroSum + (Double)data.data;
                    Channel3ZeroCounter++;
                }
                else {
                    Channel3Zero = Channel3ZeroSum / Channel3ZeroCounter;
                    Channel3ZeroCounter = 0;
                    Channel3ZeroSum = 0;
                    softZero3 = false;
                }
            }
            else {
                Double value = (Double)data.data - Channel3Zero;
                if ((Channel3Integrated != null || Channel3Average != null) && Integrate == true) {
                    Channel3Counter++;
                    Channel3Avg += value;
                    if ((Channel3Average != null) && (Channel3Counter != 0)) {
                        Channel3Average.updateChannel(new AnalogData((Channel3Avg / Channel3Counter) * _GainFactor1));
                    }
                }
                if (Channel3 != null) {
                    Channel3.updateChannel(new AnalogData(value * _GainFactor1));//Current
                }
            }
        }

        /// <summary>
        /// Same steps as Channel1Readback, scaled by _GainFactor2.
        /// </summary>
        void Channel4Readback(DataType data) {
            if (softZero4 == true) {
                if (Channel4ZeroCounter < ZeroSamples) {//average samples to get zero
                    Channel4ZeroSum = Channel4ZeroSum + (Double)data.data;
                    Channel4ZeroCounter++;
                }
                else {
                    Channel4Zero = Channel4ZeroSum / Channel4ZeroCounter;
                    Channel4ZeroCounter = 0;
                    Channel4ZeroSum = 0;
                    softZero4 = false;
                }
            }
            else {
                Double value = (Double)data.data - Channel4Zero;
                if ((Channel4Integrated != null || Channel4Average != null) && Integrate == true) {
                    Channel4Counter++;
                    Channel4Avg += value;
                    if ((Channel4Average != null) && (Channel4Counter != 0)) {
                        Channel4Average.updateChannel(new AnalogData((Channel4Avg / Channel4Counter) * _GainFactor2));
                    }
                }
                if (Channel4 != null) {
                    Channel4.updateChannel(new AnalogData(value * _GainFactor2));//Current
                }
            }
        }
        
        public override void InitializeHardware() {
            
        }

        public override void shutdownHardware() {          
        }

        /// <summary>
        /// Feeds a constant reading of 5 to all four handlers once per second, so soft zero,
        /// averaging and integration can run without a board.
        /// </summary>
        void I400Simulator() {
            while (simulate == true) {
                AnalogData data = new AnalogData(5);

                Channel1Readback(data);
                Channel2Readback(data);
                Channel3Readback(data);
                Channel4Readback(data);

                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Each call starts new threads; an earlier monitor or integrator loop ends because its
        /// thread field no longer matches.
        /// </summary>
        public override void startAcquisition() {
            // Without a board the chambers read the simulator.
            simulate = I400 == null;
            if (simulate) {
                // The simulator thread is not stored; it ends when stopAcquisition clears
                // simulate.
                new Thread(I400Simulator).Start();
            } else {
                ConnectionMonitorThread = new Thread(ConnectionMonitorLoop);
                ConnectionMonitor = true;
                ConnectionMonitorThread.Start();
            }

            IntegratorThread = new Thread(IntegratorLoop);
            IntegrateMonitor = true;
            IntegratorThread.Start();
        }

        /// <summary>
        /// Only clears the loop flags; the threads finish after their current sleep, and nothing
        /// waits for them.
        /// </summary>
        public override void stopAcquisition() {
            simulate = false;
            ConnectionMonitor = false;
            IntegrateMonitor = false;
        }

        public override bool setValue(int wire, DataType data) {
            return true;
        }

        /// <summary>
        /// Copies the inverse of the board's timeout flag into MessageSuccess, so data.data must
        /// hold a Boolean.
        /// </summary>
        void TimeoutError_updateControls(DataType data) {
            if (_MessageSuccess != null) {
                _MessageSuccess.updateChannel(new DigitalData(!(Boolean)data.data));
            }
        }

    }
}
