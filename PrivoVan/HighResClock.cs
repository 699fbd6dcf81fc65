using System.Diagnostics;

namespace PrivoVan
{
    /// <summary>
    /// Monotonic high-resolution clock used to time loop messages.
    /// </summary>
    public static class HighResClock
    {
        public static long NowTicks
        {
            get { return Stopwatch.GetTimestamp(); }
        }

        public static long TicksToMs(long ticks)
        {
            return ticks * 1000 / Stopwatch.Frequency;
        }
    }
}
