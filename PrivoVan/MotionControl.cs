using System;
using System.Runtime.InteropServices;

namespace PrivoVan
{
    /// <summary>
    /// Summary description for MotionControl.
    /// </summary>
    [ComVisible(false)]
    public class MotionControl
    {
        /// <summary>
        /// Live state of one axis, refreshed on every UpdateServo call and handed back to the
        /// caller by reference.
        /// </summary>
        [ComVisible(false)]
        public class DataServo
        {
            public bool    active	 =	false;
            public double  dacOutput =	0;
            public double  acceleration,followingError;
            public double  positionActual, positionActualLast;
            public double  positionDemand, positionDemandLast;
            public double  positionTarget;
            public double  speedDemand, speedTarget;
            public double  velocityDemand,velocityActual,velocityActualLast;
            public double  fSumOfErrors,fDeltaError,followingErrorLast;
            public double  timeDelta,timeLast;
            public int     direction;
            public bool    flagReverseLimit;
            public bool    flagForwardLimit;
            public bool    flagFollowingError;
            public bool    inPosition;
        }
        [ComVisible(false)] // not to export to VBA
        public class Configuration     // private as such to VBA and VC++
        {
            public   double     kInt;
            public   double     kIntLimit;
            public   double     kDeriv;
            public   double     kProp;
            public   double     kVel;
            public   double     kVelFF;
            public   double     reverseLimit;					// reverse end of travel (inch)
            public   double     forwardLimit;					// forward end of travel (inch)
            public   double     dacLimit;
            public   double     acceleration;
            public   double     deceleration;
            public   double     fatalFollowingError;
            public   double     positionTolerance;
        }
        [ComVisible(false)] // not to export to VBA
        public class HistoryData
        {
            public const int HistorySize = 500;
            public int count = 0;
            public double timeStart;
            public double[] time = new double[HistorySize];
            public double[] positionActual = new double[HistorySize];
            public double[] positionDemand = new double[HistorySize];
            public double[] velocityActual = new double[HistorySize];
            public double[] velocityDemand = new double[HistorySize];
            public double[] dacOutput = new double[HistorySize];
        }
		private Configuration configuration;
		private DataServo     dataServo;
		public HistoryData _History = new HistoryData();
		public HistoryData History { get { return _History; } }

		private bool          abortMove;
        
        public double kVel
        {
            get { return configuration.kVel; }
            set { configuration.kVel = value; }
        }
        public double kVelFF
        {
            get { return configuration.kVelFF; }
            set { configuration.kVelFF = value; }
        }
		public double kIntIn
		{
			get { return configuration.kInt; }
			set { configuration.kInt = value; }
		}
        
		public double kIntLimitIn
		{
			get { return configuration.kIntLimit; }
			set { configuration.kIntLimit = value; }
		}
        
		public double kDerivIn
		{
			get { return configuration.kDeriv; }
			set { configuration.kDeriv = value; }
		}
        
		public double kPropIn
		{
			get { return configuration.kProp; }
			set { configuration.kProp = value; }
		}
		public double fatalFollowingError
		{
			get { return configuration.fatalFollowingError	; }
			set { configuration.fatalFollowingError = value; }
		}
		public double positionTolerance
		{
			get { return configuration.positionTolerance; }
			set { configuration.positionTolerance = value; }
		}

		/// <summary>
		/// MotionControl constructor.
		/// </summary>
		public MotionControl()
		{
			configuration = new Configuration();
			dataServo	= new DataServo();
			// initialize the public members
			dataServo.active = false;
			configuration.kInt	= 0;						// int gain
			configuration.kIntLimit = 0;						// int gain
			configuration.kDeriv	= 0;						// deriv gain
			configuration.kProp = 0;						// prop gain
			configuration.dacLimit = 5;                     // max DAC value (volts)
			configuration.reverseLimit = 0;					// reverse end of travel (counts)
			configuration.forwardLimit = 0;					// forward end of travel (counts)
			configuration.acceleration = 0;					// acceleration (counts/second/second)
			configuration.deceleration = 0;					// deceleration (counts/second/second)
			configuration.fatalFollowingError = 0;			// following error to trigger and axis event
			configuration.positionTolerance = 0;			// in-position tolerance (counts)

			_History.count = 0;								// no history
		}

		public bool SetAccel(double accelIn)
		{
			if (accelIn >= 0)
			{
				configuration.acceleration = accelIn;
				return true;
			}
			else
				return false;
		}

		public bool SetDacLimit(double dacLimitIn)
		{
			if (dacLimitIn >= 0)
			{
				configuration.dacLimit = dacLimitIn;
				return true;
			}
			else
				return false;
		}

		public bool SetDecel(double decelIn)
		{
			if (decelIn >= 0)
			{
				configuration.deceleration = decelIn;
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// The limits are stored even when they are inverted. The return value only reports whether
		/// forward is greater than reverse.
		/// </summary>
		public bool SetLimits(double reverseLimitIn, double forwardLimitIn)
		{
			configuration.reverseLimit = reverseLimitIn;
			configuration.forwardLimit = forwardLimitIn;
			if (configuration.forwardLimit > configuration.reverseLimit)
				return true;
			else
				return false;
		}

		public bool SetPosition(double positionTargetIn)
		{
            // Targets must lie strictly inside the limits. With both limits at the default of 0,
            // every target is rejected until SetLimits is called.
            if ((positionTargetIn > configuration.reverseLimit) && (positionTargetIn < configuration.forwardLimit))
            {
                _History.count = 0;
                // New arrays are allocated rather than cleared, so a caller still holding the old
                // arrays keeps the previous move's data.
                _History.time = new double[HistoryData.HistorySize];
                _History.positionActual = new double[HistoryData.HistorySize];
                _History.positionDemand = new double[HistoryData.HistorySize];
                _History.velocityActual = new double[HistoryData.HistorySize];
                _History.velocityDemand = new double[HistoryData.HistorySize];
                _History.dacOutput = new double[HistoryData.HistorySize];
                abortMove = false;
                dataServo.positionTarget = positionTargetIn;
                return true;
            }
            else
                return false;
		}

        public bool Abort()
        {
            abortMove = true;
            return true;
        }
        /// <summary>
        /// positionActualIn is not used. The target is set from the last sample seen by
        /// UpdateServo.
        /// </summary>
        public bool SetServoState(bool stateIn, double positionActualIn)
		{
			dataServo.positionTarget = dataServo.positionActual;

			if (stateIn)
			{
				dataServo.fSumOfErrors = 0;
				dataServo.velocityActualLast = 0;
				dataServo.followingErrorLast = 0;
				dataServo.positionActualLast = dataServo.positionActual;
				dataServo.speedDemand = 0;
                // timeLast is reset so the first delta after enabling does not span the whole
                // inactive period.
                dataServo.timeLast = GetTimeInSeconds();
                dataServo.direction = 1;
				dataServo.active = stateIn;
				return true;
			}
			else
			{
				dataServo.active = false;
				return false;
			}
		}

		public bool SetServoParameters(double kIntIn, double kIntLimitIn, double kDerivIn, double kPropIn)
		{
			configuration.kInt = kIntIn;
			configuration.kIntLimit = kIntLimitIn;
			configuration.kDeriv = kDerivIn;
			configuration.kProp = kPropIn;
			return true;
		}

		public bool SetSpeed(double speedIn)
		{
            if (speedIn >= 0)
            {
                dataServo.speedTarget = speedIn;
                return true;
            }
            else
                return false;
		}

		/// <summary>
		/// Advances the trapezoidal profile by one timeDelta. It moves positionDemand toward
		/// positionTarget and never past it.
		/// </summary>
		private bool UpdateTargetProfile()
		{
			double	decel;                                      // local variable
			double	speedDemand;                                // local variable
			double	speedTarget;                                // local variable
			
			dataServo.positionDemandLast = dataServo.positionDemand;                // update position history
			
			double traveling = (dataServo.positionTarget - dataServo.positionDemandLast); // traveling = direction

			// Direction only flips once speed has reached zero, so a target behind the axis first
			// brakes to a stop and then reverses.
			if (((traveling)*dataServo.direction) < 0 && dataServo.speedDemand == 0)         // if moving wrong way
				dataServo.direction = 0 - dataServo.direction;                           //  then change direction

			if (((traveling)*dataServo.direction) > 0)                              // if traveling desired direction
				speedTarget = dataServo.speedTarget;                               //  then goto target speed
			else                                                    //    else
				speedTarget = 0;                               //      slow to stop

            double distanceToTarget = System.Math.Abs(dataServo.positionTarget - dataServo.positionDemandLast);         // load distance vs velocity
            if (abortMove)
                speedTarget = 0; // abort, stop now
			decel = configuration.deceleration;                      // load decel before updating target position                               
			speedDemand = dataServo.speedDemand;                                // load until updated below

			// Stopping distance at the current speed is v*v/(2*decel). For example, 4 units/s at
			// decel 8 gives 1 unit, so braking starts once the target is 1 unit away. A zero
			// deceleration divides to infinity, so this branch is taken whenever speedTarget is
			// above zero.
			if ((dataServo.speedDemand*dataServo.speedDemand*0.5 * (1/configuration.deceleration)) >= distanceToTarget && speedTarget>0)  // if not aborting and not stopping..
			{
				// The rate is recomputed from the distance that remains, so the demand lands on
				// the target rather than stopping short or overshooting. For example, 4 units/s
				// with 0.5 left gives 16.
				decel = dataServo.speedDemand*dataServo.speedDemand/(2*distanceToTarget);      // last minute calculated deceleration        
				dataServo.speedDemand -= (decel * dataServo.timeDelta);                    // load next target speed
				if (dataServo.speedDemand <= 0)                                 // if stopping
					dataServo.speedDemand = 0;                                  // stop & no magic
			}
			else                                                    // else not close to target 
			{
				if (speedDemand < speedTarget)                                        // if accelerating to target speed
				{
					dataServo.speedDemand += configuration.acceleration * dataServo.timeDelta;            // load next increment to speed
					if (dataServo.speedDemand > speedTarget)                              // if accelerating past target speed
						dataServo.speedDemand = speedTarget;                              // dont go past the max speed
				}
				else if (speedDemand > speedTarget)                                     // else if slowing to target speed
				{
					dataServo.speedDemand -= decel * dataServo.timeDelta;              // load next decrement to speed
					if (dataServo.speedDemand < speedTarget)                                // if slowing past target speed
						dataServo.speedDemand = speedTarget;                                // stop there
				}
			}

			// The step is average speed times dt, which is exact for constant acceleration. For
			// example, speed going 2 to 3 over 0.1 s moves 0.25.
			speedDemand = (dataServo.timeDelta * ((double)speedDemand + dataServo.speedDemand) * 0.5); // update position demand

			if (speedDemand < 0)                                            // if to slow out                         
				speedDemand = 0;                                            //  dont do it
            // Clamping the step to the remaining distance keeps the demand from crossing the
            // target when dt is large.
            if (speedDemand > distanceToTarget)                             // if trying to overshoot target                              
                speedDemand = distanceToTarget;                             //  limit to target



			dataServo.positionDemand = (double)dataServo.positionDemandLast + speedDemand * dataServo.direction;      // next target position based const accel/decel
			dataServo.velocityDemand  = (double)dataServo.speedDemand * (double)dataServo.direction;           // next target speed with sign

			return true;
		}


		/// <summary>
		/// This is called once per position sample. It updates the flags, profile, PID and history,
		/// and returns the shared state object. Limit and following-error trips latch the servo
		/// off.
		/// </summary>
		public DataServo UpdateServo(double  positionActualIn)
		{
			double    fDComSigTemp;
			double    fkDEr;
			double    fkSEr;

			dataServo.positionActual	= positionActualIn;
			dataServo.flagForwardLimit = dataServo.positionActual >= configuration.forwardLimit;
			dataServo.flagReverseLimit = dataServo.positionActual <= configuration.reverseLimit;
			dataServo.inPosition	= (Math.Abs((double)dataServo.positionActual - (double)dataServo.positionTarget)<=configuration.positionTolerance);

	        if (dataServo.active)																	// if servo loop is active
		    {
				double	timeNow = GetTimeInSeconds();
		        // GetTimeInSeconds is already divided by the clock frequency, so the delta is in
		        // seconds.
		        dataServo.timeDelta	= (timeNow - dataServo.timeLast);	// elapsed time (no need to scale to seconds)
				dataServo.timeLast	= timeNow;
				
				// A zero or negative delta skips the whole loop, so no division by zero happens in
				// the velocity terms.
				if (dataServo.timeDelta>0)
				{
					UpdateTargetProfile();                              // find next trapezoidal velocity profile and target position
                    
					dataServo.velocityActual	=	 (double)((double)dataServo.positionActual - (double)(dataServo.positionActualLast))/dataServo.timeDelta;	// find axis velocity                

					// This is last minus current, so the sign is the opposite of the usual
					// acceleration sign.
					dataServo.acceleration = (dataServo.velocityActualLast - dataServo.velocityActual) / dataServo.timeDelta;	// find axis acceleration
                    
					dataServo.followingError =	dataServo.positionDemand - dataServo.positionActual;                // calculate position error
                
					dataServo.positionActualLast = dataServo.positionActual;				// update position error last
					dataServo.velocityActualLast	 = dataServo.velocityActual;			// update axis velocity last

					fDComSigTemp	= dataServo.followingError;							// load position error for servo

					// The history fills to 500 samples and then stops recording until SetPosition
					// clears it.
					if (_History.count < HistoryData.HistorySize)								// check for room in history
					{
						if (_History.count == 0)												// if first record
							_History.timeStart = timeNow;											// save timestamp for time zero
						
						_History.time[_History.count] = timeNow - _History.timeStart;				// save history data for scope display
						_History.positionActual[_History.count] = dataServo.positionActual;
						_History.positionDemand[_History.count] = dataServo.positionDemand;
						_History.velocityActual[_History.count] = dataServo.velocityActual;
						_History.velocityDemand[_History.count] = dataServo.velocityDemand;
						_History.dacOutput[_History.count] = dataServo.dacOutput;
						_History.count++;
					}
 
					dataServo.fSumOfErrors += fDComSigTemp;                                // update servo errors integral
					
					// The sum of errors is clamped to ±kIntLimit. With kIntLimit at its default of
					// 0, the integral term never contributes.
					if (Math.Abs(dataServo.fSumOfErrors) > configuration.kIntLimit)       // limit integral gain output               
						dataServo.fSumOfErrors = dataServo.fSumOfErrors > 0 ? configuration.kIntLimit : -(configuration.kIntLimit);	// limiting
						
					dataServo.fDeltaError = fDComSigTemp - dataServo.followingErrorLast;					// update servo errors gradient

					dataServo.followingErrorLast	= fDComSigTemp;                    // update servo errors last

					dataServo.flagFollowingError = Math.Abs(fDComSigTemp) > configuration.fatalFollowingError;

					fkDEr = configuration.kDeriv * dataServo.fDeltaError;             // calculate servo gradient effort
					
					fkSEr = configuration.kInt * dataServo.fSumOfErrors;			// calculate servo integral effort

					// The kVel and kVelFF terms are scaled by 0.01. The velocity term is
					// subtracted, so it acts as damping, and the feedforward term is added.
					dataServo.dacOutput = configuration.kProp * fDComSigTemp + fkDEr + fkSEr - configuration.kVel * 0.01 * dataServo.velocityActual + configuration.kVelFF * 0.01 * dataServo.velocityDemand;	// compose valve command

					if (dataServo.dacOutput <= -configuration.dacLimit )       // if output lower then lower limit            
						dataServo.dacOutput = -configuration.dacLimit;                         // use lower limit
					else                                                // else
					{
						if (dataServo.dacOutput >= configuration.dacLimit)   						// if output higher then higher limit
							dataServo.dacOutput = configuration.dacLimit;                          // use higher limit
					}

                    // check/safe limit sensors, fatal errors etc...
                    if ( (dataServo.flagFollowingError || dataServo.flagReverseLimit || dataServo.flagForwardLimit))
                    {
                        dataServo.active = false;
                        dataServo.dacOutput = 0;
                    }
                    // On abort the target snaps to where the axis is now, so the profile brakes to
                    // a stop there.
                    if ( abortMove) 
                    {                                                  
                        dataServo.positionTarget = dataServo.positionActual;
                    }
				}
			}
	        else																					 // else servo not active, just track position
		    {
				// While inactive, the target and demand follow the axis. Re-enabling then starts
				// from zero error and gives no jump.
				dataServo.positionTarget = dataServo.positionActual;             // keyhole while inactive
				dataServo.positionDemand = dataServo.positionActual;							 // load position demand
				dataServo.dacOutput = 0;                               // nice and safe
				dataServo.fSumOfErrors = 0;                                                   // clear servo due to lost error count
                dataServo.followingError = (double)(dataServo.positionDemand) - (double)(dataServo.positionActual);                // calculate position error
				dataServo.followingErrorLast = 0;
			}

	        return dataServo;																		// also return servo state
		}

		/// <summary>
		/// The frequency is queried on each call. The result is in seconds since the counter
		/// origin.
		/// </summary>
		private double GetTimeInSeconds()
		{
			Int64 x = 0, iHertz = 0;									// long int
			iHertz = System.Diagnostics.Stopwatch.Frequency;						// clock frequency

			x = System.Diagnostics.Stopwatch.GetTimestamp();							// high resolution counter as int

			double seconds = (double)x / (double)iHertz;		// in seconds

			return seconds;
		}

	}
}
