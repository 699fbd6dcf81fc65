using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace lib5100 {
	/// <summary>
	/// Sequential layout with fixed-size fields. Field order and sizes must match the structure
	/// usb5100.dll fills, or the data will be marshalled into the wrong fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
		public struct LCD_DATA
	{
		/// <summary>
		/// The digit string is at most 5 characters including the terminator, so at most four
		/// digits come back, which is what getDigits uses.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=5)]
		public string digits;
		public int decimalPlace;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=13)]
		public int[] lcdBits;
	}

	[StructLayout(LayoutKind.Sequential)]
		public struct READING_DATA
	{
		public float value;
		public int units;
		public int range;
		public int mode;
	}
	
	public class ReadingAvailableEventArgs : EventArgs
	{
		public readonly float Reading;
		public readonly string ReadingString;
		public readonly string UnitsString;
		public readonly bool AutoRange;
		public readonly int AnalogOut;
		public readonly MeterReading rawReading;
		public readonly LcdData lcdBits;

		public ReadingAvailableEventArgs(float reading, string str, 
			string units, bool autorange, int analogOut, 
			MeterReading mr, LcdData bits)
		{
			Reading = reading;
			ReadingString = str;
			UnitsString = units;
			AutoRange = autorange;
			AnalogOut = analogOut;
			rawReading = mr;
			lcdBits = bits;
		}
	}

	public delegate void ReadingAvailableEventHandler(Object sender, ReadingAvailableEventArgs e);
	
	/// <summary>
	/// Component that wraps usb5100.dll. It holds one device handle plus cached copies of the last
	/// reading and the last LCD snapshot.
	/// </summary>
	public class Meter1 : System.ComponentModel.Component
	{
		public const int Range300 = 0;
		public const int Range3K =  1;
		public const int Range30K = 2;

		public const int UnitsGauss = 	0;
		public const int UnitsTesla =	1;
		public const int UnitsAmpmeter=	2;

		public const int ModeNone = 0;  // not an actual bit; used for parameter passing
		public const int ModeDC = 1;
        public const int ModeAC = 2;
        public const int ModeMin = 3;
        public const int ModeMax = 4;
        public const int ModePeak = 5;

		public const int KeyNone = 		0;
		public const int KeyZero =		1;
		public const int KeyUp =		2;
		public const int KeyHold =		3;
		public const int KeyRel =		4;
		public const int KeyDown =		5;
		public const int KeyReset =		6;
		public const int KeyRange =		7;
		public const int KeyShift =		8;
		public const int KeyACDC =		9;
		public const int KeyPower = 	10;
		public const int KeyUnits =		11;
		public const int KeyOutput = 	12;
		public const int KeyAutoZero =	13;
		public const int KeyAutoRel = 	14;
		public const int KeyAutoRange = 15;
		public const int KeyLeft = 		16;
		public const int KeyRight = 	17;

		private READING_DATA _lastRead;
		private LCD_DATA _lcdData;


		// ---------------------------------------------
		// C routine interface stuff (in usb5100.dll)
		// ---------------------------------------------
		[DllImport("usb5100.dll")]
		public static extern float fwbGetReading(int usb5100ID, ref READING_DATA data);

		[DllImport("usb5100.dll")]
		public static extern int fwbGetLCDSnapshot(int usb5100ID, ref LCD_DATA data);

		[DllImport("usb5100.dll")]
		public static extern int fwbGetUnits(int usb5100ID);

		[DllImport("usb5100.dll")]
		public static extern void fwbSetUnits(int usb5100ID, int unit);

		[DllImport("usb5100.dll")]
		public static extern int openUSB5100();

		[DllImport("usb5100.dll")]
		public static extern int closeUSB5100(int usb5100ID);

		[DllImport("usb5100.dll")]
		public static extern int fwbReadEEPROM(int usb5100ID, int eepromAddr, int byteCount, [In, Out] int [] contents);

		[DllImport("usb5100.dll")]
		public static extern int fwbWriteEEPROM(int usb5100ID, int eepromAddr, int byteCount, [In, Out] int [] contents);

		[DllImport("usb5100.dll")]
		public static extern void fwbSendKey(int usb5100ID, int key);

		

		private System.ComponentModel.Container components = null;
		
		public Meter1(System.ComponentModel.IContainer container) : this()
		{
			container.Add(this);
		}

		public Meter1()
		{
			InitializeComponent();

			_lastRead = new READING_DATA();
			_lcdData = new LCD_DATA();
			// KeyAutoZero is 13, which matches the SizeConst of 13 on lcdBits, so the array length
			// agrees with what the driver marshals back.
			_lcdData.lcdBits = new int[KeyAutoZero];

			// openUSB5100 returns 0 when no device is found. Any other value is kept as the
			// handle for all later calls.
			if ((_usb5100ID = openUSB5100()) == 0) // no success
				throw new ApplicationException("USB5100 Not Found on USB");

			try	// to read the connected USB device
			{	
				// good connection...do some initial reads
				readLCD();
				readLCD();
			}
			catch(Exception)
			{
				// A read that throws leaves the mutex held: reset it back to the initial state
				// to ensure no deadlock when a second attempt is made to open USB.
				_usbMutex.ReleaseMutex();
				
				// In case some unexpected exception was raised, always re-throw
				// the new exception in this instance
				throw new ApplicationException("USB5100 Not Found on USB");
			}
		}

		/// <summary>
		/// This should be called by whoever creates this object. Dispose is not called by
		/// the object.
		/// </summary>
		public void shutdown()
		{
			try
			{
				// Exceptions from the native close are swallowed, so shutdown never throws.
				closeUSB5100(_usb5100ID);
			}
			catch(Exception)
			{}
		}

		/// <summary>
		/// Get a reading from the meter and put it in the stored data.
		/// Also returns the data for convenience (sometimes)
		/// </summary>
		/// <returns></returns>
		public float readData()
		{
			_usbMutex.WaitOne();
			// Overwrites _lastRead. getUnits, getRange and getMode return fields from this last
			// call and do not talk to the meter themselves.
			fwbGetReading(_usb5100ID, ref _lastRead);
			_usbMutex.ReleaseMutex();
			return _lastRead.value;
		}

		/// <summary>
		/// Read the LCD contents, put in private data storage
		/// and return a 1 or a 0 for success.
		/// </summary>
		/// <returns></returns>
		public int readLCD()
		{
			_usbMutex.WaitOne();
			// Fills _lcdData in place. Every getDigits and is...Set call reads this snapshot, so
			// they show the state as of the last readLCD.
			int ret = fwbGetLCDSnapshot(_usb5100ID, ref _lcdData);
			_usbMutex.ReleaseMutex();
			return ret;
		}

		/// <summary>
		/// Get a string with the current digits - with decimal point inserted in right place
		/// </summary>
		/// <returns></returns>
		public string getDigits()
		{
			StringBuilder sb = new StringBuilder();
			// Worked example: digits "12345" with decimalPlace 2 gives "12" + "." + "34" =
			// "12.34". Only the first four characters are ever used, and decimalPlace must be
			// between 0 and 4 or Substring throws.
			sb.Append(_lcdData.digits.Substring(0, _lcdData.decimalPlace));
			// With decimalPlace 0 no point is added and the four digits are returned as they are.
			if(_lcdData.decimalPlace > 0)
				sb.Append(".");
			// The tail is the 4 - decimalPlace characters after the point, so the whole number
			// always uses exactly four digit characters.
			sb.Append(_lcdData.digits.Substring(_lcdData.decimalPlace, 4 - _lcdData.decimalPlace));
			return sb.ToString();
		}

		private bool _isLcdBitSet(int index, int bit)
		{
			bool ret = false;
			// Tests one bit of one lcdBits word. index must be 0..12 and bit counts from 0 at the
			// least significant bit, so (12, 1) checks mask 0x2 of the last word.
			if((_lcdData.lcdBits[index] & (1 << bit)) != 0)
				ret = true;
			return ret;
		}

		/// <summary>
		/// Return a boolean indicating whether or not the minus sign is being displayed
		/// on the LCD
		/// </summary>
		/// <returns></returns>
		public bool isMinusSet()
		{
			return(_isLcdBitSet(0, 1));
		}

		public bool isAcSet()
		{
			return(_isLcdBitSet(0, 2));
		}

		public bool isDcSet()
		{
			return(_isLcdBitSet(0, 0));
		}

		public bool isAutoSet()
		{
			// KeyOutput is used here as a plain word index (12) into lcdBits, not as a key code.
			// The same holds for KeyUnits (11) and KeyPower (10) in the checks below.
			return(_isLcdBitSet(KeyOutput, 0));  // Autorange
		}

		public bool isRangeSet()
		{
			return(_isLcdBitSet(KeyUnits, 4));
		}

		public bool isRelativeSet()
		{
			return(_isLcdBitSet(KeyOutput, 1));
		}

		public bool isZeroSet()
		{
			return(_isLcdBitSet(KeyOutput, 2));
		}

		public bool isProbeSet()
		{
			return(_isLcdBitSet(KeyUnits, 6));
		}

		public bool isLoSet()
		{
			return(_isLcdBitSet(KeyPower, 4));
		}

		public bool isHiSet()
		{
			return(_isLcdBitSet(9, 4));
		}

		public bool isMinSet()	// -MIN will take precedence
		{
			return(_isLcdBitSet(KeyUnits, 1));
		}

		public bool isH1Set()
		{
			return(_isLcdBitSet(KeyPower, 5));
		}

		public bool isMaxSet()	// Max becomes precedence if not in -MIN mode
		{
			return(_isLcdBitSet(KeyPower, 1));
		}

		public bool isH2Set()
		{
			return(_isLcdBitSet(9, 5));
		}

		public bool isPeakSet()
		{
			return(_isLcdBitSet(9, 6));
		}

		public bool isAnalogSet()
		{
			return(_isLcdBitSet(KeyUnits, 2));
		}

		public bool isOnSet()
		{
			return(_isLcdBitSet(KeyPower, 6));
		}

		public bool isOffSet()
		{
			return(_isLcdBitSet(KeyPower, 2));
		}

		public bool isKamSet()
		{
			return(_isLcdBitSet(6, 4));
		}

		public bool isAamSet()
		{
			return(_isLcdBitSet(6, 5));
		}

		public bool isMamSet()
		{
			return(_isLcdBitSet(6, 6));
		}

		public bool isUtSet()
		{
			return(_isLcdBitSet(7, 4));
		}

		public bool isMtSet()
		{
			return(_isLcdBitSet(7, 5));
		}

		public bool isTtSet()
		{
			return(_isLcdBitSet(7, 6));
		}

		public bool isMgSet()
		{
			return(_isLcdBitSet(8, 0));
		}

		public bool isKgSet()
		{
			return(_isLcdBitSet(8, 1));
		}

		public bool isGgSet()
		{
			return(_isLcdBitSet(8, 2));
		}

		/// <summary>
		/// Get the current units from the meter
		/// </summary>
		/// <returns>units indicator code (0-5)</returns>
		public int getUnits()
		{
			// Cached value from the last readData. It stays at its default of 0 until readData has
			// been called.
			return _lastRead.units;
		}

		/// <summary>
		/// Get the current range from the meter
		/// </summary>
		/// <returns>range indicator</returns>
		public int getRange()
		{
			return _lastRead.range;
		}

		/// <summary>
		/// Get the current mode from the meter
		/// </summary>
		/// <returns>mode indicator</returns>
		public int getMode()
		{
		    return _lastRead.mode;
		}

		public int[] readEEPROM(int addr, int count)
		{
			// The driver writes into this caller-sized buffer. count sets both the array length
			// and the byte count passed to the driver.
			int[] data = new int[count];
			_usbMutex.WaitOne();
			fwbReadEEPROM(_usb5100ID, addr, count, data);
			_usbMutex.ReleaseMutex();
			return data;
		}

		public void writeEEPROM(int addr, int count, int [] data)
		{
			_usbMutex.WaitOne();
			// count is passed as given, so it should not exceed data.Length.
			fwbWriteEEPROM(_usb5100ID, addr, count, data);
			_usbMutex.ReleaseMutex();
		}

		public void sendKey(int key)
		{
			_usbMutex.WaitOne();
			fwbSendKey(_usb5100ID, key);
			_usbMutex.ReleaseMutex();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		private int _usb5100ID = 0;


		/// <summary>
		/// Static, so every Meter1 instance in the process shares this one lock. Each native call
		/// below is wrapped in WaitOne/ReleaseMutex so only one caller uses USB at a time.
		/// </summary>
		private static Mutex _usbMutex = new Mutex(false);
	}
}
