/*
 * Serial line settings as enums whose members carry explicit values, so the numbers define each
 * setting.
 */
using PrivoVan.PSI.Loops;

namespace PrivoVan
{
	/* Enums from FTD2XX.h for the parameters of SetDataCharacteristics */
	public enum USBDataBits
	{
		FT_BITS_8 = 8,
		FT_BITS_7 = 7
	}
	public enum USBStopBits
	{
		STOP_BITS_1 = 0,
		STOP_BITS_1_5 = 1,
		STOP_BITS_2 = 2
	}
	public enum USBParity
	{
		NONE = 0,
        ODD=1,
        EVEN=2,
        MARK=3,
        SPACE=4
	}
	public enum USBFlowControl
	{
		/// <summary>
		/// Each non-zero flow control value is a distinct single bit.
		/// </summary>
		NONE = 0x0000,
		RTS_CTS = 0x0100,
		DTR_DSR = 0x0200,
		XON_XOFF = 0x0400
	}
}
