/*
 * Represents the electrometer as physical hardware. InitializeHardware subscribes receiveReply to
 * the serial receive channel, and each incoming string is forwarded to the current CNMCState,
 * which the state chain replaces through changeState. The chain stores the EEPROM calibration
 * record and the channel offsets here. During measurement it calls receiveDose, which turns raw
 * accumulator readings into currents on CurrentA and CurrentB. sendRaw and ChangeBaudRate act on
 * the transmit channel and its port.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace PrivoVan
{
    [ComVisible(false)]
	#region CNMC_PWS
	/// <summary>
	/// Summary description for CNMC_PWS
	/// </summary>
	public class CNMC_PWS : PhysicalHardware
	{
        //NONVISIBLE PROPERITIES //
        ////////////////////////////

		private double _offsetA;
		
		[Browsable(false)]
		public double offsetA
		{
			get { return _offsetA; }
			set { _offsetA = value; }
		}
		private double _offsetB;

        [Browsable(false)]
        public double offsetB
        {
			get { return _offsetB; }
			set { _offsetB = value; }
		}

		private ElectrometerEEPROM _electrometerEEPROM;

        [Browsable(false)]
        public PrivoVan.CNMC_PWS.ElectrometerEEPROM electrometerEEPROM
        {
            get { return _electrometerEEPROM; }
            set { _electrometerEEPROM = value; }
        }

		
        //VISIBLE PROPERTIES //
        ///////////////////////


        ////CHANNEL PROPERTIES

        private ReadbackChannel _CurrentA;

		[Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel CurrentA
        {
            get { return _CurrentA; }
            set { _CurrentA = value; }
        }
		
        private ReadbackChannel _CurrentB;

        [Category("VALBEZA Screen Control Channels")]
        public ReadbackChannel CurrentB
        {
            get { return _CurrentB; }
            set { _CurrentB = value; }
        }
		
		private SerialReadbackChannel _ReceiveChannel;
		
        [Category("VALBEZA Control Hardware Connection Channels")]
        public SerialReadbackChannel ReceiveChannel
        {
            get { return _ReceiveChannel; }
            set { _ReceiveChannel = value; }
        }
		
        private SerialCommandChannel _TransmitChannel;
		
        [Category("VALBEZA Control Hardware Connection Channels")]
        public SerialCommandChannel TransmitChannel
        {
            get { return _TransmitChannel; }
            set { _TransmitChannel = value; }
        }

        
		//PRIVATE MEMBERS//
        ///////////////////

        private double lastAccumA = 0;
		/// <summary>
		/// The device reports running accumulations, so the previous and present values are kept
		/// and each call works on their difference.
		/// </summary>
		private double lastAccumB = 0;
		private double presentAccumA = 0;
		private double presentAccumB = 0;
		
		private CNMCState cnmcState;
		
		private bool connectedToUserChannel = false;
		
		public CNMC_PWS() : base(5)
		{			
			connectedToUserChannel = false;
            // Starts idle; constructing the idle state already starts a sending comm state with
            // its polling thread.
            cnmcState = new CNMCIdleState(this);
		}
		
		public void receiveDose(int rawDoseA, int rawDoseB, byte numIntA, byte numIntB, byte numShortsA, byte numShortsB)
		{
			// On the first call the previous value is zero, so the dose is the whole raw reading.
			lastAccumA = presentAccumA;
			lastAccumB = presentAccumB;
			presentAccumA = rawDoseA;
			presentAccumB = rawDoseB;
			
			double doseA = presentAccumA - lastAccumA;
			double doseB = presentAccumB - lastAccumB;
			
			double offsetContributionA = (double)numShortsA * _offsetA;
			double offsetContributionB = (double)numShortsB * _offsetB;
			
			// Each interval counts as 50 units of dwell time. A zero interval count gives zero
			// dwell, and the double divisions below then yield infinity or NaN rather than
			// throwing.
			double dwellTimeA = (double)numIntA * 50.0;
			double dwellTimeB = (double)numIntB * 50.0;
			
			double adcCContributionA = doseA / dwellTimeA;
			double adcCContributionB = doseB / dwellTimeB;
			
			double deadTimeContributionA = _electrometerEEPROM.CH1DTCorrection * adcCContributionA * (double)numShortsA;
			double deadTimeContributionB = _electrometerEEPROM.CH2DTCorrection * adcCContributionB * (double)numShortsB;
			
			// Worked example with both calibration factors at 1: raw 1000 then 1600 gives a dose
			// of 600. With 2 intervals (dwell 100), 1 short, offset 10 and DT correction 0.5, the
			// dead-time term is 0.5*6*1 = 3. The signal is 600-10+3 = 593, and the current is
			// 5.93.
			double sigA1 = (doseA - offsetContributionA + deadTimeContributionA) * _electrometerEEPROM.CH1FactoryCal * _electrometerEEPROM.CH1ADCLCal;
			double sigB1 = (doseB - offsetContributionB + deadTimeContributionB) * _electrometerEEPROM.CH2FactoryCal * _electrometerEEPROM.CH2ADCLCal;
			
			double currentA = sigA1 / dwellTimeA;
			double currentB = sigB1 / dwellTimeB;
			// Currents are published only if InitializeHardware found at least one current channel
			// set.
			if (connectedToUserChannel)
			{
				if (_CurrentA != null) _CurrentA.updateChannel(new AnalogData(currentA));
				if (_CurrentB != null) _CurrentB.updateChannel(new AnalogData(currentB));
			}
		}
		
		private void receiveReply(DataType data)
		{
			// Each received string goes to whichever state is current when it arrives.
			cnmcState.receive((string)data.data);
		}
		
		/// <summary>
		/// Filled by CNMCWOIState from the EEPROM read. The calibration and dead-time fields feed
		/// receiveDose, and HVCal feeds the high-voltage check.
		/// </summary>
		public struct ElectrometerEEPROM
		{
			public string address;
			public string model;
			public string description;
			public string serial;
			public string date1;
			public string date2;
			public string date3;
			public double CH1FactoryCal;
			public double CH2FactoryCal;
			public string ADCLCalDate;
			public double CH1ADCLCal;
			public double CH2ADCLCal;
			public double HVCal;
			public double Cal12Volt;
			public double Cal5Volt;
			public double CH1DTCorrection;
			public double CH2DTCorrection;
		}
		
		public void sendRaw(string raw)
		{
			_TransmitChannel.setValue(new StringData(raw));
		}
		
		/// <summary>
		/// The transmit channel's control hardware must be an RS232SerialPort, or the cast throws
		/// InvalidCastException. The port is reset after the rate is set.
		/// </summary>
		public void ChangeBaudRate(int baudRate)
		{
			((RS232SerialPort)_TransmitChannel.controlHardware).BaudRate = baudRate;
			((RS232SerialPort)_TransmitChannel.controlHardware).ResetPort();
		}
		
		#region Virtual/Abstract Methods
		
		public override void InitializeHardware()
		{
			// Both serial channels are required, since commands go out on one and echoes and
			// replies come back on the other.
			if (_ReceiveChannel == null || _TransmitChannel == null)
			{
				throw new valbezaException(uniqueID + " Control Hardware Channels Not Set");
			}
			_ReceiveChannel.updateControls += new controlUpdate(receiveReply);
			_ReceiveChannel.connectedToControl = true;
			if (_CurrentA != null || _CurrentB != null)
			{
				connectedToUserChannel = true;
			}
		}
		public override void assignChannels() {}
		public override void startAcquisition() {}
		public override void stopAcquisition() {}

		/// <summary>
		/// Writes to this hardware are accepted and have no effect.
		/// </summary>
		public override bool setValue(int wire, DataType data)
		{
			return true;
		}

		public override void shutdownHardware() {}
		#endregion
		
		public void changeState(CNMCState cnmcState)
		{
			this.cnmcState = cnmcState;
		}

		[Browsable(false)]
		public CNMCState currentState
		{
			get { return cnmcState; }
		}
		
		public void initalizeCNMC()
		{
			// Entry point for the start-up chain; it runs from whatever state is current, which
			// after construction is the idle one.
			cnmcState.initializeCNMC();
		}
		
	} //CNMC_PWS
	#endregion
}
