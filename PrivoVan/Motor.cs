/*
 * Motor runs a MotionControl servo loop from hardware channels. InitializeHardware must be called
 * after the channels are assigned: it requires Position, Enable and DacOutput, and it subscribes
 * positionUpdate to Position. From then on, each sample is scaled to a position, fed to
 * UpdateServo, and answered with a DAC write. The DataServo object that UpdateServo returns is
 * kept in dataServo and shared with the status thread started by startAcquisition, which publishes
 * it to any assigned screen channels until stopAcquisition. Enabling goes through EnableAll, which
 * writes the amplifier output and zeroes the DAC before enabling the servo state.
 */
using PrivoVan;
using System.Runtime.InteropServices;
using System.Threading;

namespace PrivoVan
{
    /// <summary>
    /// Connects MotionControl to hardware channels. Position samples drive the servo and the result
    /// is written to the DAC. A separate thread publishes the status to screen channels.
    /// </summary>
    [ComVisible(false)]
    public class Motor : PhysicalHardware
    {
        // channels
        private ReadbackChannel _LowLimit;
        private ReadbackChannel _HighLimit;
        private ReadbackChannel _Enabled;
        private ReadbackChannel _Position;

        /// <summary>
        /// _Enable and _DacOutput are the only channels this class writes to hardware.
        /// </summary>
        private CommandChannel _Enable;
        private CommandChannel _DacOutput;
        /// <summary>
        /// The readback channels from here through _TargetPositionScreen are written only by
        /// updateValueChannel, and each one is skipped when null.
        /// </summary>
        private ReadbackChannel _ActualPosition;
        private ReadbackChannel _DacOut;
        private ReadbackChannel _SoftEnabled;
        private ReadbackChannel _VelocityActual;
        private ReadbackChannel _FollowingError;
        private ReadbackChannel _LowLimitHit;
        private ReadbackChannel _HighLimitHit;
        private ReadbackChannel _InPosition;
        private ReadbackChannel _FFLExceeded;
        private ReadbackChannel _TargetPositionScreen;

        /// <summary>
        /// The latest converted position, in the units set by cmPerVolt and zeroOffset. It is
        /// written on the sample path in positionUpdate and read by the status thread.
        /// </summary>
        private double currentPosition;
        
        public override void InitializeHardware()
        {
            // Position, Enable and DacOutput are required. The servo reads one and writes the
            // other two.
            if (_Position == null || _Enable == null || _DacOutput == null)
            {
                throw new valbezaException(base.uniqueID + " Control Hardware Channels Not Set");
            }
            // Each Position update runs positionUpdate, so the servo rate equals the sample rate.
            Position.updateControls += new controlUpdate(this.positionUpdate);
            Position.connectedToControl = true;
            // The servo's own limit trips do not depend on these inputs: UpdateServo compares each
            // position against the values given to SetLimits.
            if (_LowLimit != null) _LowLimit.updateControls += new controlUpdate(this.lowLimitHit);
            if (_HighLimit != null) _HighLimit.updateControls += new controlUpdate(this.highLimitHit);
            if (_Enabled != null) _Enabled.updateControls += new controlUpdate(this.enabled);

            // The status thread only loops if at least one screen channel is assigned.
            if (_ActualPosition != null || _DacOut != null || _SoftEnabled != null || _VelocityActual != null || _FollowingError != null || _LowLimitHit != null || HighLimitHit != null || 
                InPosition != null || FFLExceeded != null || _TargetPositionScreen != null)
            connectedToUserChannel = true;
        }
        /// <summary>
        /// These record only the last requested state. SoftEnabled publishes their AND, so it reads
        /// true only when both the amplifier and the servo were last set on.
        /// </summary>
        bool _EnableAmp = false;
        bool _EnableServo = false;

        /// <summary>
        /// Before the first sample this reads from a fresh DataServo, so it returns 0.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double PositionTarget { get { return dataServo.positionTarget; } }

        /// <summary>
        /// UpdateServo sets inPosition when the absolute difference between actual and target is at
        /// most this value. At the default of 0, only an exact match counts.
        /// </summary>
        public double positionTolerance
        {
            get { return motionControl.positionTolerance; }
            set { motionControl.positionTolerance = value; }
        }

        /// <summary>
        /// Returns the same HistoryData object on every call. Its count and arrays change as
        /// samples arrive and are reset by each accepted SetPosition.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public MotionControl.HistoryData HistoryData { get { return motionControl.History; } }

        /// <summary>
        /// The gain properties below pass straight through to the MotionControl configuration
        /// without checks. All gains start at 0, so dacOutput stays 0 until at least one of them is
        /// set.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double kDeriv { get { return motionControl.kDerivIn; } set { motionControl.kDerivIn = value; } }

        [System.ComponentModel.Browsable(false)]
        public double kIntLimit { get { return motionControl.kIntLimitIn; } set { motionControl.kIntLimitIn = value; } }

        [System.ComponentModel.Browsable(false)]
        public double kInt { get { return motionControl.kIntIn; } set { motionControl.kIntIn = value; } }

        [System.ComponentModel.Browsable(false)]
        public double kProp { get { return motionControl.kPropIn; } set { motionControl.kPropIn = value; } }

        [System.ComponentModel.Browsable(false)]
        public double kVel { get { return motionControl.kVel; } set { motionControl.kVel = value; } }

        [System.ComponentModel.Browsable(false)]
        public double kVelFF { get { return motionControl.kVelFF; } set { motionControl.kVelFF = value; } }

        /// <summary>
        /// Enabling resets the integral and derivative history in MotionControl and sets the target
        /// to the last sample, so the axis holds where it is.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        bool EnableServo
        {
            get { return _EnableServo; }
            set
            {
                // currentPosition is passed in, but MotionControl ignores it and uses its own last
                // sample.
                motionControl.SetServoState(value, currentPosition);
                // The flag records the request even when disabling, where SetServoState returns
                // false.
                _EnableServo = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        bool EnableAmp
        {
            get { return _EnableAmp; }
            set {
                _EnableAmp = value;
                // When the channel or its controlHardware is missing, the hardware write and the
                // DAC zeroing are skipped, but _EnableAmp still changes.
                if (_Enable != null && _Enable.controlHardware != null)
                {
                    _Enable.setValue(new DigitalData(value));
                    // The DAC is zeroed whenever the enable output is written, whether the
                    // amplifier is being turned on or off.
                    zeroDAC();
                }
            }
        }

        /// <summary>
        /// UpdateServo trips the servo off when the absolute following error exceeds this value. At
        /// the default of 0, any nonzero error trips it on the first active sample.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double fatalFollowingError
        {
            get { return motionControl.fatalFollowingError	; }
            set { motionControl.fatalFollowingError = value; }
        }

        /// <summary>
        /// This is computed once in InitializeHardware. A screen channel assigned later is
        /// published only if some screen channel was already assigned at that time.
        /// </summary>
        private bool connectedToUserChannel = false;
        /// <summary>
        /// Each Motor owns one controller, and every rate, limit and gain member here forwards to
        /// it.
        /// </summary>
        private MotionControl motionControl = new MotionControl();
        /// <summary>
        /// This is replaced by the object UpdateServo returns, so after the first sample it is the
        /// controller's live state.
        /// </summary>
        private MotionControl.DataServo dataServo = new MotionControl.DataServo();

        /// <summary>
        /// positionUpdate multiplies volts by this and then subtracts zeroOffset. For example,
        /// 16000 counts is 5 V, so with cmPerVolt 2 and zeroOffset 1 the position is 9.
        /// </summary>
        private double _cmPerVolt = 1.0;
        [System.ComponentModel.Category("MotorParams")]
        public double cmPerVolt
        {
            get { return _cmPerVolt; }
            set {
                _cmPerVolt = value;
            }
        }

        private double _zeroOffset = 0;
        [System.ComponentModel.Category("MotorParams")]
        public double zeroOffset
        {
            get { return _zeroOffset; }
            set
            {
                _zeroOffset = value;
            }
        }

        /// <summary>
        /// Motor Constructor - instance instance number set to zero.
        /// </summary>
        public Motor() : base(0) { }

        /// <summary>
        /// Set only by SimulationMode and never cleared. It changes both the input scaling and what
        /// is written to the DAC.
        /// </summary>
        private bool simulationMode = false;
        /// <summary>
        /// In simulation, the demanded target is written to the DAC directly and raw counts are
        /// treated as volts.
        /// </summary>
        public void SimulationMode()
        {
            // SetLimits is not called here, so SetPosition still rejects every target until limits
            // are set.
            fatalFollowingError = 50;
            SetSpeed(9);
            SetAccel(10);
            SetDecel(10);
            SetDacLimit(100);
            cmPerVolt = 1;
            zeroOffset = 0;
            simulationMode = true;
        }

        /// <summary>
        /// The amplifier is switched first, so the DAC is zeroed before the servo state changes.
        /// </summary>
        public void EnableAll(bool onoroff)
        {
            EnableAmp = onoroff; EnableServo = onoroff;
        }

        /// <summary>
        /// These forwarders return MotionControl's result. The rate and DAC-limit setters return
        /// false for negative values and leave the setting unchanged.
        /// </summary>
        public bool SetDecel(double decelIn)
        {
            return motionControl.SetDecel(decelIn);
        }

        public bool Abort()
        {
            return motionControl.Abort();
        }

        public bool SetAccel(double accelIn)
        {
            return motionControl.SetAccel(accelIn);
        }

        public bool SetDacLimit(double dacLimitIn)
        {
            return motionControl.SetDacLimit(dacLimitIn);
        }

        public bool SetSpeed(double speedIn)
        {
            return motionControl.SetSpeed(speedIn);
        }

        public bool SetLimits(double reverseLimitIn, double forwardLimitIn)
        {
            return motionControl.SetLimits(reverseLimitIn, forwardLimitIn);
        }

        /// <summary>
        /// Returns false and changes nothing unless the target lies strictly between the limits. On
        /// success it clears the history and cancels any earlier Abort.
        /// </summary>
        public bool SetPosition(double positionTargetIn)
        {
            return motionControl.SetPosition(positionTargetIn);
        }
        /// <summary>
        /// A shared sample counter across all motors. It only counts while collecting is true.
        /// </summary>
        public static bool collecting = false;
        /// <summary>
        /// Both statics are shared by every Motor and never reset here. hertz counts samples from
        /// all motors while collecting is true.
        /// </summary>
        public static int hertz = 0;
        
        private void positionUpdate(DataType data)
        {
            if (collecting == true)
            {
                hertz++;
            }
            // Counts become volts at 32000 counts per 10 V, then position is cmPerVolt times volts
            // minus zeroOffset. For example, 16000 counts gives 5 V.
            currentPosition= getVoltsFromBin((double)data.data)* cmPerVolt - zeroOffset;
            // After this assignment dataServo is MotionControl's own state object, so the status
            // thread sees each later update as it happens.
            dataServo = motionControl.UpdateServo(currentPosition);
            // Once the servo trips or is off, the amplifier and servo flags are cleared on every
            // sample.
            if (!dataServo.active) 
            {
                // This runs on every sample while the servo is inactive, rewriting the Enable
                // output and zeroing the DAC each time. The write below then sends dacOutput,
                // which UpdateServo has set to 0 whenever the servo is inactive or has just
                // tripped.
                EnableAll(false);
            }
            // In simulation the target is written unconverted, and the clamped servo output is not
            // used.
            if (simulationMode)
                _DacOutput.setValue(new AnalogData(dataServo.positionTarget));
            else
                _DacOutput.setValue(new AnalogData(getBinFromVolts(dataServo.dacOutput)));
        }

        /// <summary>
        /// Only EnableAmp calls this, after the hardware check. _DacOutput is non-null whenever
        /// InitializeHardware has succeeded, and 0 means the same in counts and in volts.
        /// </summary>
        private void zeroDAC()
        {
            _DacOutput.setValue(new AnalogData(0.0));
        }

        /// <summary>
        /// At the default dacLimit of 5, the clamped output spans −8000 to 8000 counts.
        /// </summary>
        private double getBinFromVolts(double volts)
        {
            // This uses 8000 counts per 5 V. For example, 2.5 V gives 4000.
            return (volts / 5.0) * 8000.0;
        }

        /// <summary>
        /// The input scale is 3200 counts per volt, while getBinFromVolts uses 1600 counts per volt
        /// for output.
        /// </summary>
        private double getVoltsFromBin(double bin)
        {
            if (simulationMode)
            {
                return bin;
            }
            else
                return (bin / 32000.0) * 10.0;
        }


        private void lowLimitHit(DataType data)
        {
               
        }

        private void highLimitHit(DataType data)
        {
        }

        private void enabled(DataType data)
        {
        }//
        // Control Configuration Channels
        //
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel TargetPositionScreen
        {
            get { return _TargetPositionScreen;}
            set { _TargetPositionScreen = value;}
        }
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel LowLimitHit
        {
            get { return _LowLimitHit;}
            set { _LowLimitHit = value;}
        }
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel HighLimitHit
        {
            get { return _HighLimitHit;}
            set { _HighLimitHit = value;}
        }
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel InPosition
        {
            get { return _InPosition;}
            set { _InPosition = value;}
        }
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel FFLExceeded
        {
            get { return _FFLExceeded;}
            set { _FFLExceeded = value;}
        }
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel ActualPosition
        {
            get { return _ActualPosition;}
            set { _ActualPosition = value;}
        }
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel DacOut
        {
            get { return _DacOut;}
            set { _DacOut = value;}
        }
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel SoftEnabled
        {
            get { return _SoftEnabled;}
            set { _SoftEnabled = value;}
        }
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel VelocityActual
        {
            get { return _VelocityActual;}
            set { _VelocityActual = value;}
        }
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel FollowingError
        {
            get { return _FollowingError;}
            set { _FollowingError = value;}
        }

        /// <summary>
        /// At the default of 0, startAcquisition starts no thread, so no screen channel is ever
        /// updated.
        /// </summary>
        int _UpdatesPerSecond = 0;
        [System.ComponentModel.Category("VALBEZA Screen Control Channels")]
        public int UpdatesPerSecond
        {
            get { return _UpdatesPerSecond; }
            set 
            { _UpdatesPerSecond = value;}
        }
        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public ReadbackChannel LowLimit
        {
            get { return _LowLimit;}
            set { _LowLimit = value;}
        }
        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public ReadbackChannel HighLimit
        {
            get { return _HighLimit;}
            set { _HighLimit = value;}
        }
        [System.ComponentModel.Category("VALBEZA Control Hardware Connection Channels")]
        public ReadbackChannel Enabled
        {
            get { return _Enabled;}
            set { _Enabled = value;}
        }
        /// <summary>
        /// Position must be assigned before InitializeHardware, which subscribes positionUpdate to
        /// it only at that time.
        /// </summary>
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
        /// <summary>
        /// pauseMs and interval are derived from UpdatesPerSecond in startAcquisition.
        /// updateControls keeps the status loop running, and stopAcquisition clears it.
        /// </summary>
        private double pauseMs;
        private double interval;
        private bool updateControls;
        private Thread updateThread;

        /// <summary>
        /// Channels are assigned through the properties instead, before InitializeHardware.
        /// </summary>
        public override void assignChannels()
        {
            // Does Nothing
		}

		public override void startAcquisition()
		{
            if (_UpdatesPerSecond > 0)
            {
                // For example, 10 updates per second gives a 100 ms pause between publishes.
                interval = 1.0 / _UpdatesPerSecond;
                pauseMs = interval * 1000.0;

                updateControls = true;
                // A new Thread is a foreground thread by default, so it keeps the process alive
                // until stopAcquisition ends its loop.
                updateThread = new Thread(new ThreadStart(updateValueChannel));
                updateThread.Start();
            }
        }
        private void updateValueChannel()
        {
            // The pause is truncated to whole milliseconds. Rates above 1000 per second give 0 and
            // the loop spins.
            int iPause = (int)pauseMs;
            // With no screen channel assigned, the thread returns immediately.
            if (connectedToUserChannel)
            {
                while (updateControls)
                {
                    // The values read here are written by positionUpdate on the sample path, so
                    // one publish may mix fields from different samples.
                    if (_ActualPosition != null)
                        _ActualPosition.updateChannel(new AnalogData(currentPosition));
                    if (_DacOut != null)
                        _DacOut.updateChannel(new AnalogData(dataServo.dacOutput));
                    if (_SoftEnabled != null)
                        _SoftEnabled.updateChannel(new DigitalData(_EnableAmp & _EnableServo));
                    if (_VelocityActual != null)
                        _VelocityActual.updateChannel(new AnalogData(dataServo.velocityActual));
                    if (_FollowingError != null)
                        _FollowingError.updateChannel(new AnalogData(dataServo.followingError));
                    if (_LowLimitHit != null)
                        _LowLimitHit.updateChannel(new DigitalData(dataServo.flagReverseLimit));
                    if (_HighLimitHit != null)
                        _HighLimitHit.updateChannel(new DigitalData(dataServo.flagForwardLimit));
                    if (_InPosition != null)
                        _InPosition.updateChannel(new DigitalData(dataServo.inPosition));
                    if (_FFLExceeded != null)
                        _FFLExceeded.updateChannel(new DigitalData(dataServo.flagFollowingError));
                    if (_TargetPositionScreen != null)
                        _TargetPositionScreen.updateChannel(new AnalogData(dataServo.positionTarget));

                    // The sleep sets the publish rate, but the time spent publishing adds to each
                    // cycle, so the real rate is somewhat below UpdatesPerSecond.
                    Thread.Sleep(iPause);
                }
            }
        }
		
		public override void stopAcquisition()
		{
            // This only clears the loop flag. The thread exits after its current sleep.
            updateControls = false;
		}
		
		/// <summary>
		/// The wire and the data are ignored, and the call always reports success.
		/// </summary>
		public override bool setValue(int wire, DataType data)
		{
            // Does Nothing (could send data to drivers)
			return true;
		}
		
		public override void shutdownHardware()
		{
            // Does Nothing (could close drivers)
		}
	}
}
