using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards
{
	public enum ActuatorModes
	{
		/// <summary>
		/// Explicit values keep Manual and Automatic stable for stored or sent settings.
		/// </summary>
		Manual = 0,
		Automatic = 1,
		// The actuator control's Auto; Stable, the N2400 designer's resting mode, is the control's default Manual.
		Auto = Automatic, Stable = Manual
	}
}
