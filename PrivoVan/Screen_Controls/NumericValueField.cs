using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.Screen_Controls
{
	[System.Runtime.InteropServices.ComVisible(false)]
	[ToolboxItem(true)]
	public class NumericValueField : valbezaValuefield
	{
    /// <summary>
    /// Sets the periodic update rate of the screen.
    /// </summary>
    [Category("Update Rate")]
    public uint UpdatesPerSecond
    {
      get
      {
        return _UpdatesPerSecond;
      }
      set
      {
        // Rates above 1000 are clamped to 1000, so PauseTime is at least 1 ms. For example, 3
        // updates per second gives 1000 / 3 = 333 ms. A rate of 0 would divide by zero.
        if (value > 1000)
        {
          _UpdatesPerSecond = 1000;
        }
        else
        {
          _UpdatesPerSecond = value;
        }
        // Calculate the pause between updates.  This is the value we care most about.
        // (pause will never be > 1000ms, so a uint is OK)
        PauseTime = (uint)(1000 / _UpdatesPerSecond);
      }
    }

    private uint _UpdatesPerSecond = 1;
    private uint PauseTime = 1000;  // 1 second (1 update/second)


		private long updateTime;
		
    protected int precision;
    protected string precisionString;
    protected System.Globalization.NumberFormatInfo _formatProvider;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public NumericValueField()
		{
		}
    /// <summary>
    /// Updates the field from received data
    /// </summary>
    /// <param name="data">received data</param>
		public override void updateField(DataType data)
		{
			// Incoming data is throttled: values that arrive within PauseTime milliseconds of the
			// last shown update are dropped, not queued.
			long ticks = HighResClock.TicksToMs(HighResClock.NowTicks);
			if ((ticks - updateTime) < PauseTime)
				return;
			updateTime = ticks;
			numericEdit1.Value = (double)((AnalogData)data).data;
		}
	}
}
