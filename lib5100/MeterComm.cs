/*
 * Wraps the native USB5100 library for one meter. Construction opens the device through Connect
 * and, unless disabled, starts a background thread. Every poll interval that thread fetches a
 * reading and an LCD snapshot, then raises ReadingAvailable with values scaled by GetReading. Most
 * native calls are bracketed by a static mutex shared by every instance in the process, so the
 * polling thread and other callers take turns. A -1 status from the reading, snapshot or EEPROM
 * read raises MeterDisconnected. DummyMeterComm builds the same object without opening a device.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;

namespace lib5100
{
	/// <summary>
	/// Sequential layout keeps the fields in declaration order so fwbGetReading fills them by
	/// position. value is a raw count that GetReading scales by range, units and probe.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct MeterReading 
	{
		public short value;
		public byte range;
		public byte units;
		public byte mode;
		public byte probeType;

	}

	[StructLayout(LayoutKind.Sequential)]
	public struct LcdData
	{
		public int decimalPlace;

		/// <summary>
		/// Marshalled as an inline string of 8 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=8)] 
		public string digits;

		/// <summary>
		/// Marshalled inline as 13 ints, one per display byte. MeterComm allocates the array with
		/// 13 elements (KeyAutoZero) to match.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=13)]
		public int[] lcdBits;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct DiagMeterReading
	{
		public float value;
		public byte range;
		public byte probeType;
		public byte valid;
	}

	public class MeterComm : System.ComponentModel.Component
	{
		/// <summary>
		/// Static, so every MeterComm and DummyMeterComm instance in the process shares one lock.
		/// The thread that owns a Mutex may enter it again.
		/// </summary>
		static protected Mutex _usbMutex = new Mutex();
		private int _usb5100ID = 0;

		protected MeterReading _lastRead;
		protected LcdData _lcdData;
		protected Thread _periodicReader;
		/// <summary>
		/// Kept in milliseconds, but set and read in whole seconds through SetPollInterval and
		/// GetPollInterval.
		/// </summary>
		protected int _periodicReadInterval = 1000; // msec
		private bool _runPeriodicReader = true;
		/// <summary>
		/// Set by a successful transfer start and cleared when the native reader reports the last
		/// packet.
		/// </summary>
		private bool _dataAvailableForTransfer = false;

		public const int Range300 = 0;
		public const int Range3K = 1;
		public const int Range30K = 2;

		public const int UnitsGauss = 0;
		public const int UnitsTesla = 1;
		public const int UnitsAmpmeter = 2;

		public const int DcMode = 0;
		public const int AcMode = 1;

		public const int HoldOff = 0;
		public const int HoldMin = 1;
		public const int HoldMax = 2;
		public const int HoldPeak = 3;

		public const int AnalogOutOff = 0;
		public const int AnalogOutLow = 1;
		public const int AnalogOutHigh = 2;

		public const int ProbeTypeNone 			= 0;
		public const int ProbeTypeStandard 		= 1;
		public const int ProbeTypeLowField 		= 2;
		public const int ProbeTypeUltraThinFilm 	= 3;
		public const int ProbeTypeCurrent100A 		= 4;
		public const int ProbeTypeCurrent1000A 		= 5;

		public const int KeyNone = 0;
		public const int KeyZero = 1;
		public const int KeyUp = 2;
		public const int KeyHold = 3;
		public const int KeyRel = 4;
		public const int KeyDown = 5;
		public const int KeyReset = 6;
		public const int KeyRange = 7;
		public const int KeyShift = 8;
		public const int KeyACDC = 9;
		public const int KeyPower = 10;
		public const int KeyUnits = 11;
		public const int KeyOutput = 12;
		public const int KeyAutoZero = 13;
		public const int KeyAutoRel = 14;
		public const int KeyAutoRange = 15;
		public const int KeyLeft = 16;
		public const int KeyRight = 17;


		/// <summary>
		/// Only the transfer start compares against these names; other calls test for -1 or a
		/// negative value directly.
		/// </summary>
		public const int USB5100_SUCCESS = 0;
		public const int USB5100_FAILURE = -1;

		#region DLL Imports
		[DllImport("usb5100.dll")]
		public static extern int fwbResetHold(int usb5100ID);

		[DllImport("usb5100.dll")]
		public static extern int fwbSetHold(int usb5100ID,int mode);

		[DllImport("usb5100.dll")]
		public static extern int fwbAutoRange(int usb5100ID, int onoff);

		[DllImport("usb5100.dll")]
		public static extern int fwbAutoZero(int usb5100ID);

		[DllImport("usb5100.dll")]
		public static extern int fwbSetAnalogOut(int usb5100ID, int mode);

		[DllImport("usb5100.dll")]
		public static extern int fwbSetRange(int usb5100ID,int range);

		[DllImport("usb5100.dll")]
		public static extern int fwbGetReading(int usb5100ID, ref MeterReading data);

		[DllImport("usb5100.dll")]
		public static extern int fwbGetLCDSnapshot(int usb5100ID, ref LcdData data);

		[DllImport("usb5100.dll")]
		public static extern int fwbGetUnits(int usb5100ID);

		[DllImport("usb5100.dll")]
		public static extern int fwbDspGetVersion(int usb5100ID, ref int version);

		[DllImport("usb5100.dll")]
		public static extern int fwbSetUnits(int usb5100ID, int unit, int acdc);

		[DllImport("usb5100.dll")]
		public static extern int openUSB5100();

		[DllImport("usb5100.dll")]
		public static extern int closeUSB5100(int usb5100ID);

		[DllImport("usb5100.dll")]
		public static extern int fwbReadEEPROM(int usb5100ID, int eepromAddr,
			int byteCount, [In, Out] int[] contents);

		[DllImport("usb5100.dll")]
		public static extern int fwbWriteEEPROM(int usb5100ID, int eepromAddr,
			int byteCount, [In, Out] int[] contents);

		[DllImport("usb5100.dll")]
		public static extern int fwbSetDiagMode(int usb5100ID, int mode);

		[DllImport("usb5100.dll")]
		public static extern int fwbSendKey(int usb5100ID, int key);

		[DllImport("usb5100.dll")]
		public static extern int fwbStartDataTransfer(int usb4100ID,
			int type, int filterBits, int sampleInterval,
			ref DiagMeterReading data);

		[DllImport("usb5100.dll")]
		public static extern int fwbReadNextDataPacket(int usb4100ID,
			ref int wordsRead, [In, Out] int[] buf);

		[DllImport("usb5100.dll")]
		public static extern int fwbDspSetRange(int usb5100ID,int range);

		[DllImport("usb5100.dll")]
		public static extern int fwbDspSetAnalogOut(int usb5100ID, int mode);

		[DllImport("usb5100.dll")]
		public static extern int fwbDspSetDacFilterBits(int usb5100ID, int filterBits);

		[DllImport("usb5100.dll")]
		public static extern int fwbDspGetReadingDiag(int usb5100ID, 
			ref DiagMeterReading realReading,
			ref DiagMeterReading firstReading,
			ref DiagMeterReading secondReading,
			ref DiagMeterReading thirdReading);

		[DllImport("usb5100.dll")]
		public static extern int fwbDspDiagOperation(int usb5100ID, 
			int operation, int arg1, int arg2, [In, Out] int[] results);

		[DllImport("usb5100.dll")]
		public static extern int fwbDspSetDiagMode(int usb5100ID, int mode);
		#endregion

		public event System.EventHandler MeterDisconnected;
		public event ReadingAvailableEventHandler ReadingAvailable;
		private System.ComponentModel.IContainer components;

		#region constructor
		/// <summary>
		/// Designer constructor: it registers with the container only, without opening the device,
		/// starting the thread or allocating lcdBits.
		/// </summary>
		public MeterComm(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// The default constructor connects and starts polling.
		/// </summary>
		public MeterComm() : this(true) {}

		public MeterComm(bool runPeriodicReader)
		{
			_runPeriodicReader = runPeriodicReader;
			InitializeComponent();
			_lastRead = new MeterReading();
			_lcdData = new LcdData();
			// KeyAutoZero is 13, the length of the LcdData array.
			_lcdData.lcdBits = new int[KeyAutoZero];
			// Connect is virtual, so a subclass override runs here, before the subclass
			// constructor body.
			Connect();
		}
		#endregion 


		protected virtual void Connect() 
		{
			System.Console.WriteLine("MeterComm.Connect()");
			// A zero handle means no meter was opened, and the exception leaves construction
			// unfinished.
			if ((_usb5100ID = openUSB5100()) == 0)
			{
				System.Console.WriteLine("MeterComm.Connect: openUSB5100 returned 0");
				throw new ApplicationException("USB5100 Not Found on USB 1");
			}
			System.Console.WriteLine("MeterComm.Connect: openUSB5100 returned " + _usb5100ID);
			if (_runPeriodicReader)
			{
				// Default thread settings make this a foreground thread, which runs until
				// disconnect or Dispose aborts it.
				_periodicReader = new Thread(new ThreadStart(this.PeriodicRead));
				// The loop that follows spins until the thread reports it has started.
				_periodicReader.Start();
				while (_periodicReader.IsAlive == false);
			}
		}

		protected virtual void OnMeterDisconnected(EventArgs e) 
		{
			// The read methods pass null event args to these handlers.
			if (MeterDisconnected != null) 
			{
				MeterDisconnected(this, e);
			}
		}

		protected virtual void OnReadingAvailable(ReadingAvailableEventArgs e)
		{
			if (ReadingAvailable != null)
			{
				ReadingAvailable(this, e);
			}
		}


		protected void PeriodicRead()
		{
			do
			{
				// Order matters: GetReading uses both the fresh reading and the LCD snapshot (for
				// the AC and analog indicators). The event is raised on this worker thread, so
				// handlers that touch controls must marshal the work to the UI thread.
				readData();
				readLCD();
				OnReadingAvailable(GetReading());
				Thread.Sleep(_periodicReadInterval);
			} while (true);
		}

		public void SetPollInterval(int secs)
		{
			// Passing 5 gives 5000 ms. GetPollInterval divides back by 1000 using integer
			// division.
			_periodicReadInterval = secs * 1000; // convert to msec here
		}

		public int GetPollInterval()
		{
			return _periodicReadInterval / 1000;
		}
		
		public ReadingAvailableEventArgs GetReading()
		{
			float convertedData = _lastRead.value;
			// en-US formatting keeps '.' as the decimal separator. The 'f' specifier below takes
			// its digit count from NumberDecimalDigits, which the chosen case sets.
			NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat; 
			// These defaults apply when range or units match no case: the value stays unscaled,
			// the units are 'G', and en-US gives two decimals.
			string units = "G";

			// Range300 with Tesla and raw 1234 gives 12.34 'mT'. Range3K with Gauss on a standard
			// probe gives 1.234 'kG'. Range30K with Gauss gives 12.34 'kG'.
			switch (_lastRead.range)
			{
				case Range300:
					switch(_lastRead.units)
					{
						case UnitsAmpmeter:
							// For current units the probe type chooses the scale, and any other
							// probe falls to the final branch.
							if (_lastRead.probeType == ProbeTypeCurrent100A)
							{
								convertedData /= 1000;
								nfi.NumberDecimalDigits = 3;
								units = "A";
							}
							else if (_lastRead.probeType == ProbeTypeCurrent1000A)
							{
								convertedData /= 100;
								nfi.NumberDecimalDigits = 2;
								units = "A";
							}
							else // default assume Hall probe
							{
								convertedData /= 100;
								nfi.NumberDecimalDigits = 2;
								units = "kAm";  // in kAmpere/meter
							}
							break;
						case UnitsTesla:
							convertedData /= 100;
							nfi.NumberDecimalDigits = 2;
							units = "mT";   // mTesla
							break;
						case UnitsGauss:
							convertedData /= 10;
							nfi.NumberDecimalDigits = 1;
							units = "G";
							break;
					}
					break;
				case Range3K:
					switch(_lastRead.units)
					{
						case UnitsAmpmeter:
							if (_lastRead.probeType == ProbeTypeLowField)
							{
								convertedData /= 100;
								nfi.NumberDecimalDigits = 2;
								units = "Am"; // Ampmeter
							}
							else if (_lastRead.probeType == ProbeTypeCurrent100A)
							{
								convertedData /= 100;
								nfi.NumberDecimalDigits = 2;
								units = "A";
							}
							else if (_lastRead.probeType == ProbeTypeCurrent1000A)
							{
								convertedData /= 10;
								nfi.NumberDecimalDigits = 1;
								units = "A";
							}
							else // default assume Hall probe
							{
								convertedData /= 10;
								nfi.NumberDecimalDigits = 1;
								units = "kAm"; // in kAmpere/meter
							}
							break;
						case UnitsTesla:
							if (_lastRead.probeType == ProbeTypeLowField)
							{
								convertedData /= 10;
								nfi.NumberDecimalDigits = 1;
								units = "uT";
							}
							else
							{
								convertedData /= 10;	
								nfi.NumberDecimalDigits = 1;
								units = "mT"; // mTesla
							}
							break;
						case UnitsGauss:
							// Both branches divide by 1000; only the units text differs.
							if (_lastRead.probeType == ProbeTypeLowField)
							{
								convertedData /= 1000;
								nfi.NumberDecimalDigits = 3;
								units = "G";
							}
							else
							{
								convertedData /= 1000;
								nfi.NumberDecimalDigits = 3;
								units = "kG";
							}
							break;
					}
					break;
				case Range30K:
					switch(_lastRead.units)
					{
						case UnitsAmpmeter:
							if (_lastRead.probeType == ProbeTypeCurrent100A)
							{
								convertedData /= 10;
								nfi.NumberDecimalDigits = 1;
								units = "A";
							}
							else if (_lastRead.probeType == ProbeTypeCurrent1000A)
							{
								// This branch does no division: raw 250 stays 250 'A' with no
								// decimals.
								nfi.NumberDecimalDigits = 0;
								units = "A";
							}
							else // default assume Hall probe
							{
								nfi.NumberDecimalDigits = 0;
								units = "kAm"; // in kAmpere/meter
							}
							break;
						case UnitsTesla:
							convertedData /= 1000;
							nfi.NumberDecimalDigits = 3;
							units = "T"; // Tesla
							break;
						case UnitsGauss:
							convertedData /= 100;
							nfi.NumberDecimalDigits = 2;
							units = "kG";
							break;
					}
					break;
			}

			// With 3 digits, 1.234 formats as '1.234'.
			string valueString = string.Format(nfi, "{0:f}", convertedData);
			bool isAC;
			// isAC is derived from the AC annunciator on the LCD.
			if (isAcSet())
			{
				isAC = true;
			}
			else
			{
				isAC = false;
			}

			// Only Off or Low can be reported, taken from the single analog indicator at byte 11,
			// bit 2.
			int analogOutput;
			if (isAnalogSet())
			{
				analogOutput = lib5100.MeterComm.AnalogOutLow;
			}
			else
			{
				analogOutput = lib5100.MeterComm.AnalogOutOff;
			}

			ReadingAvailableEventArgs read = new ReadingAvailableEventArgs(convertedData, 
				valueString, units, isAC, analogOutput, _lastRead, _lcdData);

			return read;
		}

		public void disconnect()
		{
			// All subscribers are cleared first, so reads that fail during shutdown raise nothing.
			MeterDisconnected = null;  // remove invocations during shutdown
			if (_periodicReader != null)
			{
				// Abort is what stops the endless polling loop.
				_periodicReader.Abort(); // make sure we are not trying to read the data
				_periodicReader = null;
			}
			try
			{
				// Any failure on close is swallowed.
				closeUSB5100(_usb5100ID);
			}
			catch(Exception)
			{
			}
		}

		public short readData()
		{
			_usbMutex.WaitOne();
			try
			{
				// On -1 the event is raised while the mutex is still held. The method still
				// returns _lastRead.value afterwards.
				if (fwbGetReading(_usb5100ID,ref _lastRead) == -1)
				{
					OnMeterDisconnected(null);
				}
			}
			finally
			{
				_usbMutex.ReleaseMutex();
			}
			return _lastRead.value;
		}

		public int readLCD()
		{
			_usbMutex.WaitOne();
			int status;
			try
			{
				// The native status is returned to the caller; -1 also raises MeterDisconnected.
				if ((status = fwbGetLCDSnapshot(_usb5100ID, ref _lcdData)) == -1)
				{
					OnMeterDisconnected(null);
				}
			}
			finally
			{
				_usbMutex.ReleaseMutex();
			}
			return status;
		}

		public string getDigits()
		{
			StringBuilder buf = new StringBuilder();
	
			// Digits '1234' with decimalPlace 2 give '12.34', and decimalPlace 0 gives '1234' with
			// no point. digits needs at least four characters and decimalPlace must lie between 0
			// and 4.
			buf.Append(_lcdData.digits.Substring(0, _lcdData.decimalPlace));

			if (_lcdData.decimalPlace > 0)    // only display the decimal point if
			{
				buf.Append(".");         // decimal place is not in position 0
			}

			buf.Append(_lcdData.digits.Substring(_lcdData.decimalPlace, 4 - _lcdData.decimalPlace));
			return buf.ToString();
		}

		/// <summary>
		/// This and the setters that follow each wrap one native call under the mutex and ignore
		/// its status.
		/// </summary>
		public void SetUnitsAcDc(int units, int acdc) 
		{
			_usbMutex.WaitOne();
			fwbSetUnits(_usb5100ID, units, acdc);
			_usbMutex.ReleaseMutex();
		}

		public void SetRange(int range)
		{
			_usbMutex.WaitOne();
			fwbSetRange(_usb5100ID, range);
			_usbMutex.ReleaseMutex();
		}

		public void SetAutoRange(bool setting)
		{
			int onoff = setting ? 1 : 0;
			_usbMutex.WaitOne();
			fwbAutoRange(_usb5100ID, onoff);
			_usbMutex.ReleaseMutex();
		}

		public void SetHoldMode(int mode)
		{
			_usbMutex.WaitOne();
			fwbSetHold(_usb5100ID, mode);
			_usbMutex.ReleaseMutex();
		}

		public void ResetHold()
		{
			_usbMutex.WaitOne();
			fwbResetHold(_usb5100ID);	
			_usbMutex.ReleaseMutex();
		}

		public void SetAnalogOut(int mode)
		{
			_usbMutex.WaitOne();
			fwbSetAnalogOut(_usb5100ID, mode);
			_usbMutex.ReleaseMutex();
		}

		public void DoAutoZero()
		{
			_usbMutex.WaitOne();
			fwbAutoZero(_usb5100ID); 
			_usbMutex.ReleaseMutex();
		}

		public void DoAutoRelative() 
		{
			_usbMutex.WaitOne();
			// sendKey takes the mutex again. The owning thread can re-enter it, and each WaitOne
			// is matched by one ReleaseMutex.
			sendKey(KeyAutoRel);
			_usbMutex.ReleaseMutex();
		}

		public void SetDiagMode(int mode) 
		{
			_usbMutex.WaitOne();
			fwbSetDiagMode(_usb5100ID, mode);
			_usbMutex.ReleaseMutex();
		}

		public void SetDspRange(int range)
		{
			_usbMutex.WaitOne();
			fwbDspSetRange(_usb5100ID, range);
			_usbMutex.ReleaseMutex();
		}

		public void SetDspAnalogOut(int mode)
		{
			_usbMutex.WaitOne();
			fwbDspSetAnalogOut(_usb5100ID, mode);
			_usbMutex.ReleaseMutex();
		}

		public void SetDspDiagMode(int mode) 
		{
			_usbMutex.WaitOne();
			fwbDspSetDiagMode(_usb5100ID, mode);
			_usbMutex.ReleaseMutex();
		}

		public void SetDspDacFilterBits(int filterBits) 
		{
			_usbMutex.WaitOne();
			fwbDspSetDacFilterBits(_usb5100ID, filterBits);
			_usbMutex.ReleaseMutex();
		}

		private bool _isLcdBitSet(int index, int bit)
		{
			bool retVal = false;
			// Shift binds tighter than &, so this tests a single bit; bit 4, for example, is mask
			// 0x10.
			if ((_lcdData.lcdBits[index] & 0x01 << bit) != 0)
			{
				retVal = true;
			}
			return retVal;
		}
  
		public bool isMinusSet()
		{
			return _isLcdBitSet(0, 1);
		}
		
		public bool isAcSet()
		{
			return _isLcdBitSet(0, 2);
		}
  
		public bool isDcSet()
		{
			return _isLcdBitSet(0, 0);
		}
  
		/// <summary>
		/// The Key constants serve here as byte indexes: KeyOutput is 12, KeyUnits 11 and KeyPower
		/// 10. These match the bytes LCD.LoadImages uses for the same indicators.
		/// </summary>
		public bool isAutoSet()
		{
			return _isLcdBitSet(KeyOutput, 0);
		}
  
		public bool isRangeSet()
		{
			return _isLcdBitSet(KeyUnits, 4);
		}
  
		public bool isRelativeSet()
		{
			return _isLcdBitSet(KeyOutput, 1);
		}
  
		public bool isZeroSet()
		{
			return _isLcdBitSet(KeyOutput, 2);
		}
  
		public bool isProbeSet()
		{
			return _isLcdBitSet(KeyUnits, 6);
		}
  
		public bool isLoSet()
		{
			return _isLcdBitSet(KeyPower, 4);
		}
  
		public bool isHiSet()
		{
			return _isLcdBitSet(9, 4);
		}
  
		public bool isMinSet()
		{
			return _isLcdBitSet(KeyUnits, 1);
		}
  
		/// <summary>
		/// Byte 10, bit 5 and byte 9, bit 5 are the indicators LCD draws with holdlf.jpg and
		/// holdrt.jpg.
		/// </summary>
		public bool isH1Set()
		{
			return _isLcdBitSet(KeyPower, 5);
		}
  
		public bool isMaxSet()
		{
			return _isLcdBitSet(KeyPower, 1);
		}
  
		public bool isH2Set()
		{
			return _isLcdBitSet(9, 5);
		}
  
		public bool isPeakSet()
		{
			return _isLcdBitSet(9, 6);
		}
  
		public bool isAnalogSet()
		{
			return _isLcdBitSet(KeyUnits, 2);
		}
  
		public bool isOnSet()
		{
			return _isLcdBitSet(KeyPower, 6);
		}
  
		public bool isOffSet()
		{
			return _isLcdBitSet(KeyPower, 2);
		}
  
		public bool isKamSet()
		{
			return _isLcdBitSet(6, 4);
		}
  
		public bool isAamSet()
		{
			return _isLcdBitSet(6, 5);
		}
  
		public bool isMamSet()
		{
			return _isLcdBitSet(6, 6);
		}
  
		public bool isUtSet()
		{
			return _isLcdBitSet(7, 4);
		}
  
		public bool isMtSet()
		{
			return _isLcdBitSet(7, 5);
		}
  
		public bool isTtSet()
		{
			return _isLcdBitSet(7, 6);
		}
  
		public bool isMgSet()
		{
			return _isLcdBitSet(8, 0);
		}
  
		public bool isKgSet()
		{
			return _isLcdBitSet(8, 1);
		}
  
		public bool isGgSet()
		{
			return _isLcdBitSet(8, 2);
		}

		/// <summary>
		/// Returns 0 unless the native call writes a version.
		/// </summary>
		public int getDspVersion() 
		{
			int version = 0;
			fwbDspGetVersion(_usb5100ID, ref version);
			return version;
		}

		/// <summary>
		/// Reports the cached last reading without querying the device.
		/// </summary>
		public int getUnits()
		{
			return _lastRead.units;
		}

		public int getRange()
		{
			return _lastRead.range;
		}

		public int getMode()
		{
			return _lastRead.mode;
		}

		public int[] readEEPROM(int addr, int count) 
		{
			// Sized to count ints for the native call to fill. On -1 the array is still returned
			// after MeterDisconnected is raised.
			int[] data = new int[count];
			_usbMutex.WaitOne();
			if (fwbReadEEPROM(_usb5100ID, addr, count, data) == -1)
			{
				OnMeterDisconnected(null);
			}
			_usbMutex.ReleaseMutex();
			return data;
		}

		public void writeEEPROM(int addr, int count, int[] data)
		{
			_usbMutex.WaitOne();
			fwbWriteEEPROM(_usb5100ID, addr, count, data);
			_usbMutex.ReleaseMutex();
		}

		public void sendKey(int key)
		{
			_usbMutex.WaitOne();
			fwbSendKey(_usb5100ID, key);
			_usbMutex.ReleaseMutex();
		}

		/// <summary>
		/// Only USB5100_SUCCESS counts as started, and it enables packet reads through
		/// _dataAvailableForTransfer.
		/// </summary>
		private bool _startDataTransfer(int type, int filterBits,
			int sampleInterval, ref DiagMeterReading data) {
			bool retVal = false;
			_usbMutex.WaitOne();
			int startVal = fwbStartDataTransfer(_usb5100ID,
				type, filterBits, sampleInterval, ref data);
			_usbMutex.ReleaseMutex();
			if (startVal == USB5100_SUCCESS) {
				retVal = true;
				_dataAvailableForTransfer = true;
			}
			return retVal;
		}

		private int[] _readNextDataPacket() {
			int[] buf2;
			// Each packet holds at most 24 words.
			int[] buf = new int[24];
			int numWordsRead = 0;
			if (_dataAvailableForTransfer) {
				_usbMutex.WaitOne();
				int result = fwbReadNextDataPacket(_usb5100ID,
					ref numWordsRead, buf);
				_usbMutex.ReleaseMutex();
				// A negative status throws. A status of 0 marks the last packet: its words are
				// still returned, but the flag is cleared so the next call returns an empty array.
				if (result < 0) {
					throw new Exception("Failure in readNextDataPacket");
				} else if (result == 0) {
					_dataAvailableForTransfer = false;
				}
				buf2 = new int[numWordsRead];
				Array.Copy(buf, buf2, numWordsRead);
			} else {
				buf2 = new int[0];
			}
			return buf2;
		}

		/// <summary>
		/// Starts a transfer, reads packets until an empty one arrives, then joins them. Packets of
		/// 24, 24 and 10 words, for example, give a 58-word array. Returns an empty array if the
		/// start fails.
		/// </summary>
		public int[] ReadDataBuffer(int type, int filterBits,
			int sampleInterval, ref DiagMeterReading data) {
			int[] totalResult = new int[0];
			if (_startDataTransfer(type, filterBits, 
					sampleInterval, ref data)) {
				System.Collections.ArrayList allResults = 
					new System.Collections.ArrayList();
				int[] currBuf;
				int totalNumWords = 0;

				while ((currBuf = _readNextDataPacket()).Length > 0) {
					allResults.Add(currBuf);
					totalNumWords += currBuf.Length;
				}
				totalResult = new int[totalNumWords];
				int currResultIndex = 0;
				for (int i=0; i < allResults.Count; i++) {
					int[] currArray = (int[]) allResults[i];
					Array.Copy(currArray, 0, totalResult,
						currResultIndex, currArray.Length);
					currResultIndex += currArray.Length;
				}
			}
			return totalResult;
		}

		public void GetReadingDiag(ref DiagMeterReading realReading,
			ref DiagMeterReading firstReading,
			ref DiagMeterReading secondReading,
			ref DiagMeterReading thirdReading) {
			_usbMutex.WaitOne();
			int result = fwbDspGetReadingDiag(_usb5100ID, 
				ref realReading, ref firstReading,
				ref secondReading, ref thirdReading);
			_usbMutex.ReleaseMutex();
			// The mutex is released before this check, so throwing leaves it free.
			if (result < 0) {
				throw new Exception("Failure in GetReadingDiag");
			}
		}

		public int[] DspDiagOperation(int operation, int arg1, int arg2) {
			// Eight result slots for the native call to fill; its status is not checked.
			int[] results = new int[8];
			_usbMutex.WaitOne();
			fwbDspDiagOperation(_usb5100ID, operation, arg1, arg2, results);
			_usbMutex.ReleaseMutex();
			return results;
		}

		protected override void Dispose( bool disposing )
		{
			// The polling thread is aborted on both the disposing and the finalizer paths.
			if (_periodicReader != null)
				_periodicReader.Abort();
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}

	/// <summary>
	/// Builds a MeterComm without a device. The inherited constructor chain still runs and
	/// allocates lcdBits, but Connect is a no-op, so no handle is opened and no thread starts.
	/// </summary>
	public class DummyMeterComm: MeterComm
	{
		public DummyMeterComm() {}

		protected override void Connect() {}
		
		/// <summary>
		/// 'new' hides the base method only for calls made through a DummyMeterComm reference.
		/// Calls made through a MeterComm reference reach the native reader.
		/// </summary>
		public new short readData()
		{
			return 0;
		}

		public new short readLCD()
		{
			return 0;
		}
	}

}
