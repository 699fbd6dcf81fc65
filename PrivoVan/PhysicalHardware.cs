using System;
using System.Runtime.InteropServices;

namespace PrivoVan
{
	/// <summary>
	/// A hardware object which represents a real piece of hardware on the computer.
	/// Beyond simple construction, the object also allows you to query what hardware
	/// it was able to link to physically on the PC. 
	/// </summary>
	[ComVisible(false)]
	public abstract class PhysicalHardware : Hardware
	{
		/// <summary>
		/// Initializes the hardware object to the required number of Wires
		/// </summary>
		/// <param name="numWires"></param>
		public PhysicalHardware(Int32 numWires): base(numWires)
		{
		}
	}
}
