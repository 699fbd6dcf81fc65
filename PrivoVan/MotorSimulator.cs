/*
 * Simulates a motor axis that moves toward a commanded position at a set speed. setValue stores
 * the target. startAcquisition launches a background loop that every 25 ms steps the current
 * position toward the target and publishes it on the Position channel. stopAcquisition clears the
 * loop flag, then aborts and joins the thread. Both positions start at 50, and Velocity defaults
 * to 0, so nothing moves until Velocity is set.
 */
using System.Threading;

namespace PrivoVan
{
    /// <summary>
    /// Summary description for MotorSimulator.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MotorSimulator : ControlHardware
    {
        private ReadbackChannel _LowLimit;
        private ReadbackChannel _HighLimit;
        private ReadbackChannel _Enabled;
        private ReadbackChannel _Position;
        private CommandChannel _Enable;
        private CommandChannel _DacOutput;

        protected Thread readValues;
        /// <summary>
        /// canAcquire is not read or written by the code shown here.
        /// </summary>
        protected bool canAcquire;
        /// <summary>
        /// Polled by updateReadBacks on every loop pass; setting it false makes the loop exit after
        /// its current iteration.
        /// </summary>
        protected bool threadsAlive = true;

        /// <summary>
        /// Both positions start at 50, so the first published readback is 50 even before any
        /// setValue call.
        /// </summary>
        private double TargetPosition = 50;
        private double CurrentPosition = 50;
        private double _Velocity = 0;

        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public ReadbackChannel LowLimit
        {
            get { return _LowLimit; }
            set { _LowLimit = value; }
        }

        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public ReadbackChannel HighLimit
        {
            get { return _HighLimit; }
            set { _HighLimit = value; }
        }

        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public ReadbackChannel Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public ReadbackChannel Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public CommandChannel Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }

        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public CommandChannel DacOutput
        {
            get { return _DacOutput; }
            set { _DacOutput = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public double Velocity
        {
            get { return _Velocity; }
            set { _Velocity = value; }
        }



        public MotorSimulator () : base(0)
        {
        }

        public override void startAcquisition()
        {
            // Reset to true first, because a prior stopAcquisition left it false and the new loop
            // would otherwise exit at once; each call creates a fresh thread.
            threadsAlive = true;

            readValues = new Thread(new ThreadStart(this.updateReadBacks));
            readValues.Start();
        }

        public override void stopAcquisition()
        {
            if (readValues != null)
            {
                // Join waits for the thread to finish, so no further Position updates arrive after
                // this method returns.
                threadsAlive = false;
                readValues.Abort();
                readValues.Join();
            }
        }


        public override void assignChannels()
        {
            // Only DacOutput gets this instance as its controlHardware; the readback channels and
            // Enable are left as they are.
            if (_DacOutput != null) _DacOutput.controlHardware = this;
        }

        private void updateReadBacks ()
        {
            while (threadsAlive == true)
            {
                // Each 25 ms tick moves Velocity*0.025, which is Velocity units per second, and
                // the Min/Max clamp stops at the target without overshooting. Example: Velocity 10
                // gives 0.25 per tick; from 50 toward 50.1, Min(50.25, 50.1) lands exactly on
                // 50.1.
                if (CurrentPosition < TargetPosition) CurrentPosition = System.Math.Min(CurrentPosition + (Velocity * .025), TargetPosition);
                else if (CurrentPosition > TargetPosition) CurrentPosition = System.Math.Max(CurrentPosition - (Velocity * .025), TargetPosition);
                // The position is published on every tick, even when it already equals the target.
                _Position.updateChannel(new AnalogData(CurrentPosition));
                Thread.Sleep(25);
            }
        }

        public override void shutdownHardware()
        {
        }

        public override void InitializeHardware()
        {
        }

        /// <summary>
        /// The wire index is not used; data.data is cast to double and becomes the new target,
        /// which the running loop picks up on its next tick. The method reports success in every
        /// case.
        /// </summary>
        public override bool setValue(int wire, DataType data)
        {
            TargetPosition = (double)data.data;
            return true;
        }



    }
}
