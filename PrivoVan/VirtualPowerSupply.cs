using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;

namespace PrivoVan
{
    [ComVisible(false)]
	#region VirtualPowerSupply
	/// <summary>
	/// Summary description for VirtualPowerSupply
	/// </summary>
	public class VirtualPowerSupply : ControlHardware
	{
		// channel reading the power supply potential
		[Category("VALBEZA Screen Control Channels")]
		public ReadbackChannel ReadVoltage
		{
			// Slot 0 is the voltage readback, slot 1 the command, slots 2 and 3 the current and
			// fault readbacks; base(4) reserves exactly these four.
			get { return (ReadbackChannel)wires[0]; }
			set { wires[0] = value; }
		}
		
		[Category("VALBEZA Screen Control Channels")]
		public CommandChannel BaseVoltage
		{
			get { return (CommandChannel)wires[1]; }
			set { wires[1] = value; }
		}
		
		// channel reading the current the supply drives into its load
		[Category("VALBEZA Screen Control Channels")]
		public ReadbackChannel ReadCurrent
		{
			get { return (ReadbackChannel)wires[2]; }
			set { wires[2] = value; }
		}
		
		// channel reading the fault line, set while the current is over the limit
		[Category("VALBEZA Screen Control Channels")]
		public ReadbackChannel Fault
		{
			get { return (ReadbackChannel)wires[3]; }
			set { wires[3] = value; }
		}
		
		// the load in ohms, and the current in amps over which the fault line is set
		[Category("Power Supply Parameters")]
		public double loadResistance { get; set; } = 100;
		
		[Category("Power Supply Parameters")]
		public double currentLimit { get; set; } = 0.5;
		
		[Category("Power Supply Parameters")]
		public double baseVoltage
		{
			get { return _baseVoltage; }
			set { _baseVoltage = value; }
		}
		
		private double _baseVoltage = 15;
		
		private Thread readVoltage;
		
		private bool read = false;
		
		public VirtualPowerSupply() : base(4) {}
		
		#region Virtual/Abstract Methods
		public override void assignChannels()
		{
			for(int ii = 0; ii < wires.Length; ii++)
			{
				if(wires[ii] != null)
					wires[ii].controlHardware = this;
			}
		}
		
		public override void InitializeHardware() {}
		
		public override void shutdownHardware() {}
		
		public override void startAcquisition() 
		{
			readVoltage = new Thread(new ThreadStart(generateVoltage));
			read = true;
			readVoltage.Start();
		}
		
		public override void stopAcquisition()
		{
			read = false;
			// Abort also interrupts the one-second sleep, so stopping does not wait for the next
			// tick.
			readVoltage.Abort();
		}
		
		private void generateVoltage()
		{
			while(read)
			{
				if(ReadVoltage != null)
				{
					ReadVoltage.updateChannel(new AnalogData(_baseVoltage));
				}
				// The load draws voltage / resistance; over the limit the fault line is set.
				double current = _baseVoltage / loadResistance;
				if(ReadCurrent != null)
					ReadCurrent.updateChannel(new AnalogData(current));
				if(Fault != null)
					Fault.updateChannel(new DigitalData(current > currentLimit));
				Thread.Sleep(1000);
			}
		}
		
		/// <summary>
		/// Ignores which wire is given and sets the voltage from any data. The cast throws unless
		/// data.data is a boxed double.
		/// </summary>
		public override bool setValue(int wire, DataType data)
		{
			_baseVoltage = (double)data.data;
			return true;
		}
		
		#endregion
	} //VirtualPowerSupply
	#endregion
}
