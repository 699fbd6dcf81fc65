using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;

using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards
{
    /// <summary>
    /// Pocket X-Ray Spectrometer (400 eV - 23 keV)
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALBEZA_D100Board : VALBEZABoard
    {
        /// <summary>
        /// Size of the complete histogram.
        /// </summary>
        public const int SpectrumSize = 1024;
        /// <summary>
        /// Number of blocks of SpectrumSize bins per AcquisitionQuantum.
        /// </summary>
        public const int Blocks = 22;
        /// <summary>
        /// Size of a histogram transfer block.
        /// </summary>
        public const int BlockSize = 48;
        /// <summary>
        /// Size of the ROI histogram.
        /// </summary>
        public const int RoiSize = 50;
        /// <summary>
        /// ADC sample time in ns.
        /// </summary>
        public const double BinaryToUs = 12.5;

        public const int CHANNEL_COUNT = 1; //number of DataChannel counted from STATUSLED to SETCALIBRATIONON
        public const int RANGE_COUNT = 16; //number of Ranges, used for spectrum and physics offset shifting
        public const int CalibrationCount = 10;
        
        /// <summary>
        /// The acquistion modes the D100 supports.
        /// </summary>
        public enum AcquistionModes
        {
            /// <summary>
            /// Return the full histogram. A standard, and brightness limited, spectrum.
            /// </summary>
            SPECTRUM = 1,
            /// <summary>
            /// Return the XFlash Roi Histogram.
            /// </summary>
            ROI = 2,
            /// <summary>
            /// Lock to physics counter and write height and width to the Histogram.
            /// </summary>
            WIDTH = 3,
            /// <summary>
            /// Return the full histogram. This is the new raw mode.
            /// </summary>
            RAW = 4,
            /// <summary>
            /// Return the full histogram. This is the new raw mode, Hardware ROI, simulated by calcROI, 10/1/18
            /// </summary>
            RAWH = 5,
            Spectrum = SPECTRUM, Width = WIDTH, Raw = RAW, RawH = RAWH,
        }

        /// <summary>
        /// Detector performance counters.
        /// </summary>
        public struct Counters
        {
            /// <summary>
            /// Valid event count.
            /// </summary>
            public uint Valid;
            /// <summary>
            /// Close Rejection count.
            /// </summary>
            public uint CloseRejection;
            /// <summary>
            /// Narrow Rejection count.
            /// </summary>
            public uint NarrowRejection;
            /// <summary>
            /// Wide Rejection count.
            /// </summary>
            public uint WideRejection;
            /// <summary>
            /// Elapsed Time of last query in 10 microsecond counts.
            /// </summary>
            public uint Timer;
            /// <summary>
            /// Saturated Rejection count.
            /// </summary>
            public uint SaturatedRejection;
            /// <summary>
            /// Count of Total histogram since reset or since last read.
            /// </summary>
            public uint Total;
            /// <summary>
            /// Count of Total histogram bins, since reset of since last read, restarted at 4,194,304.
            /// </summary>
            public uint TotalInput;
            /// <summary>
            /// Count of Total histogram possitions, since reset of since last read, restarted at 4,194,304.
            /// </summary>
            public uint TotalOutput;
            /// <summary>
            /// Total number of input events to the X-ray Counters based on Valid + WideRejection + NarrowRejection + CloseRejection and Elapsed time.
            /// </summary>
            public double InputRate;
            /// <summary>
            /// Total number of valid events output to the spectrum based on Valid and Elapsed time.
            /// </summary>
            public double OutputRate;
            /// <summary>
            /// 100 * (Valid / InputRate) 0 when saturated or input low, and to 100 when rejection is low.
            /// </summary>
            public double LivePct;
            /// <summary>
            /// Ratio reducting from Poor to GoodDetector, 100 * [Saturated / (Elapsed Time * InputRate)]
            /// </summary>
            public double SaturatedPct;

            /// Following are calculated from the above, for Software side use.
            /// <summary>
            /// Count of Valid and Histogram Displays since counters were cleared
            /// </summary>
            public uint ValidTotal;
            /// <summary>
            /// Count of Close Rejections and Histogram Displays since counters were cleared
            /// </summary>
            public uint CloseRejectionTotal;
            /// <summary>
            /// Count of Narrow Rejections and Histogram Displays since counters were cleared
            /// </summary>
            public uint NarrowRejectionTotal;
            /// <summary>
            /// Count of Wide Rejections and Histogram Displays since counters were cleared
            /// </summary>
            public uint WideRejectionTotal;
            /// <summary>
            /// Count of Saturations and Histogram Displays since counters were cleared
            /// </summary>
            public uint SaturatedRejectionTotal;
        }

        /// <summary>
        /// Calibration data.
        /// </summary>
        public struct DeviceCalibration
        {
            /// <summary>
            /// 0 for invalid calibration data, else valid.
            /// </summary>
            public byte valid;
            /// <summary>
            /// 0 to disable, 1 to apply calibration coefficients to output.
            /// </summary>
            public byte apply;
            /// <summary>
            /// Numebr of datapoints in the calibration, 1 to CalibrationCount.
            /// </summary>
            public byte count;
            /// <summary>
            /// Not used.
            /// </summary>
            public byte unused;
            /// <summary>
            /// Not used.
            /// </summary>
            public float bias;
            /// <summary>
            /// Offset calibration coefficient.
            /// </summary>
            public float offset;
            /// <summary>
            /// Linear calibration coefficient.
            /// </summary>
            public float linear;
            /// <summary>
            /// Quadratic calibration coefficient.
            /// </summary>
            public float quadratic;
            /// <summary>
            /// Actual histogram bin values for the calibration datapoints.
            /// </summary>
            public float[] bin;
            /// <summary>
            /// Actual energy values for the calibration datapoints in eV.
            /// </summary>
            public float[] energy;
        };

        /// <summary>
        /// Configuration data.
        /// </summary>
        public struct DeviceConfiguration
        {
            /// <summary>
            /// XFlash detector bias voltage limit.
            /// </summary>
            public float biasMax;
            /// <summary>
            /// XFlash detector bias voltage limit configuration.
            /// </summary>
            public float biasScale;
            /// <summary>
            /// Current monitor scale.
            /// </summary>
            public float currentScale;
        };

        /// <summary>
        /// Data input values.
        /// </summary>
        public struct DeviceDataIn
        {
            /// <summary>
            /// Reserved input data value.
            /// </summary>
            public byte reserved1;
            /// <summary>
            /// Reserved input data value.
            /// </summary>
            public byte reserved2;
        };

        /// <summary>
        /// Reserved data.
        /// </summary>
        public struct DeviceDataOut
        {
            /// <summary>
            /// Must be null.
            /// </summary>
            public byte[] reserved;
        };

        /// <summary>
        /// Digital device state information.
        /// </summary>
        public struct DeviceDigital
        {
            /// <summary>
            /// True if measurements are active.
            /// </summary>
            public bool measuring;
            /// <summary>
            /// True if the system is triggering.
            /// </summary>
            public bool triggering;
            /// <summary>
            /// True if calibration is active.
            /// </summary>
            public bool calibrated;
        };

        /// <summary>
        /// Reserved jumper settings.
        /// </summary>
        public struct DeviceJumper
        {
            /// <summary>
            /// Reserved jumper flags.
            /// </summary>
            public byte reserved;
        };

        /// <summary>
        /// Device Output data values.
        /// </summary>
        public struct DeviceOutput
        {
          public AcquistionModes acquireMode;
          public float bias;
          public bool pulseLed;
          public bool gate;
          public int decayTime;
          public byte derivativeDiscriminator;
          public ushort gain;
          public ushort offset;
          public ushort offsetAverage;
          public byte peakWidthMinimum;
          public byte peakWidthMaximum;
          public byte pileUpTime;
          public byte pulseDiscriminator;
          public byte peakThreshold;
          public byte shapingTimeConstant;
          public ushort currentDenominator;
          public ushort currentTime;
        };

        /// <summary>
        /// Reserved value placeholder.
        /// </summary>
        public struct DeviceValue
        {
            /// <summary>
            /// Reserved, must be 0xAAAA.
            /// </summary>
            public ushort reserved;
        };

        /// <summary>
        /// Standard message codes.
        /// </summary>
        public enum StandardBSMessageCodes : int
        {
            /// <summary>
            /// SetAcquisitionMode
            /// </summary>
            ACQUIRE = 1,
            /// <summary>
            /// SetCalibration
            /// </summary>
            CALIBRATE = 2,
            /// <summary>
            /// ClearSpectrum
            /// </summary>
            CLEARSPECTRUM = 3,
            /// <summary>
            /// SetBias
            /// </summary>
            CONFIGUREBIAS = 4,
            /// <summary>
            /// SetBiasMax
            /// </summary>
            CONFIGUREBIASMAX = 5,
            /// <summary>
            /// SetBiasScale
            /// </summary>
            CONFIGUREBIASSCALE = 6,
            /// <summary>
            /// Set Derivative Discriminator Denominator
            /// </summary>
            CONFIGUREKDD = 7,
            /// <summary>
            /// Set Decay Time Constant
            /// </summary>
            CONFIGUREKDT = 8,
            /// <summary>
            /// Set Offset Average
            /// </summary>
            CONFIGUREKOA = 9,
            /// <summary>
            /// Set Offset and Gain
            /// </summary>
            CONFIGUREKOG = 10,
            /// <summary>
            /// Set Pulse Discriminator Denominator
            /// </summary>
            CONFIGUREKPD = 11,
            /// <summary>
            /// Set Peak Width Maximum
            /// </summary>
            CONFIGUREKPU = 12,
            /// <summary>
            /// Set Peak Width Minimum
            /// </summary>
            CONFIGUREKPW = 13,
            /// <summary>
            /// Set Pile Up Time
            /// </summary>
            CONFIGUREKPT = 14,
            /// <summary>
            /// Set Shaping Time Constant
            /// </summary>
            CONFIGUREKST = 15,
            FETCHTEMPERATURE = 16,
            GATE = 17,
            GETROI = 18,
            PULSELED = 19,
            READCOUNTERS = 20,
            READDATA = 21,
            SETROI = 22,
            /// <summary>
            /// Set Current Denominator
            /// </summary>
            CONFIGUREKCD = 23,
            /// <summary>
            /// Set Current Time
            /// </summary>
            CONFIGUREKCT = 24,
            /// <summary>
            /// SetCurrentScale
            /// </summary>
            CONFIGURECURRENTSCALE = 25,

        }


        /// <summary>
        /// Delegate to process D100 count data.
        /// </summary>
        /// <param name="counters">Detector performance counters.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetCountersDelegate(Counters counters);

        /// <summary>
        /// Delegate to process D100 data.
        /// </summary>
        /// <param name="value">Device value data.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetValueDelegate(DeviceValue value);

        /// <summary>
        /// Delegate to process D100 configuration data.
        /// </summary>
        /// <param name="configuration">Device configuration data.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetConfigurationDelegate(DeviceConfiguration configuration);

        /// <summary>
        /// Delegate to process D100 calibration data.
        /// </summary>
        /// <param name="calibration">Device calibration data.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetCalibrationDelegate(DeviceCalibration calibration);

        /// <summary>
        /// Delegate to process D100 output data.
        /// </summary>
        /// <param name="output">Device output data.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetOutputDelegate(DeviceOutput output);

        /// <summary>
        /// Delegate to process D100 spectrum data.
        /// </summary>
        /// <param name="errorCode">Operation error code.</param>
        /// <param name="spectrum">SpectrumSize histogram bin values.</param>
        /// <param name="counters">Device counter data.</param>
        /// <param name="averageCurrent">Average monitored current in pA.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void SpectrumInDelegate(ErrorCodes errorCode, double[] spectrum, Counters counters, Single averageCurrent);

        /// <summary>
        /// Delegate to process D100 temperature data.
        /// </summary>
        /// <param name="errorCode">Operation error code.</param>
        /// <param name="boardTemp">Board temperature in C.</param>
        /// <param name="pmtTemp">PMT temperature in C.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void TemperatureInDelegate(ErrorCodes errorCode, Single boardTemp, Single pmtTemp);

        /// <summary>
        /// Delegate to process D100 ROI data.
        /// </summary>
        /// <param name="errorCode">Operation error code.</param>
        /// <param name="data">Up to 50 ROI counts.</param>
        /// <param name="averageCurrent">Average monitored current in pA.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void ROIInDelegate(ErrorCodes errorCode, UInt32[] data, Single averageCurrent);


        /// <summary>
        /// D100 counter callback
        /// </summary>
        public event GetCountersDelegate CountersIn;
        /// <summary>
        /// D100 value callback.
        /// </summary>
        public event GetValueDelegate DeviceValueIn;
        /// <summary>
        /// D100 configuration callback.
        /// </summary>
        public event GetConfigurationDelegate DeviceConfigurationIn;
        /// <summary>
        /// D100 calibration callback.
        /// </summary>
        public event GetCalibrationDelegate DeviceCalibrationIn;
        /// <summary>
        /// D100 output callback.
        /// </summary>
        public event GetOutputDelegate DeviceOutputIn;
        /// <summary>
        /// D100 spectrum callback.
        /// </summary>
        public event SpectrumInDelegate SpectrumIn;
        /// <summary>
        /// D100 temperature callback.
        /// </summary>
        public event TemperatureInDelegate TemperatureIn;
        /// <summary>
        /// D100 ROI callback.
        /// </summary>
        public event ROIInDelegate GetROIIn;
        /// <summary>
        /// D100 ROI setting cpallback.
        /// </summary>
        public event CommandReceived SetROIIn;
        /// <summary>
        /// D100 offset and gain setting callback.
        /// </summary>
        public event CommandReceived SetOffsetGainIn;
        /// <summary>
        /// D100 bias setting callback.
        /// </summary>
        public event CommandReceived SetBiasIn;
        /// <summary>
        /// D100 bias maximum setting callback.
        /// </summary>
        public event CommandReceived SetBiasMaxIn;
        /// <summary>
        /// D100 bias scale setting callback.
        /// </summary>
        public event CommandReceived SetBiasScaleIn;
        /// <summary>
        /// D100 current scale setting callback.
        /// </summary>
        public event CommandReceived SetCurrentScaleIn;
        /// <summary>
        /// D100 calibration computation  setting callback.
        /// </summary>
        public event CommandReceived SetCalibrationIn;

        /// <summary>
        /// D100 counter data.
        /// </summary>
        public Counters counters;

        /// <summary>
        /// Hisogram data array.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Double[] Histogram
        {
            get {
                // The getter returns a copy, so callers cannot alter the accumulated histogram
                // through it. The setter copies in and needs at least SpectrumSize values.
                Double[] copy = new Double[SpectrumSize];
                Spectrum.CopyTo(copy, 0);
                return copy;
            }
            set {
                value.CopyTo(Spectrum, 0);
            }
        }
        /// <summary>
        /// Spectrum accumulates across complete reads. SpectrumBuffer holds the blocks of the
        /// spectrum currently being assembled.
        /// </summary>
        private Double[] Spectrum = new Double[SpectrumSize];
        private Double[] SpectrumBuffer = new Double[SpectrumSize];
        public Double[] RawBuffer1 = new Double[SpectrumSize];
        public Double[] RawBuffer2 = new Double[SpectrumSize];

        private Byte SpectrumIndex = 0;
        private Boolean ProcessingData = false;
        private Int32 SpectrumTimeout = 0;
        private Boolean SpectrumSync = false;
        private Single AverageCurrent = 0.0f;

        /// <summary>
        /// ROI hisogram data array.
        /// </summary>
        public UInt32[] HistogramRoi
        {
            get {
                // This throws if no ROI has been received yet, because ROIData is still null.
                UInt32[] copy = new UInt32[ROIData.Length];
                ROIData.CopyTo(copy, 0);
                return copy;
            }
            set {
                // Takes the values given with their own length (a loaded file's ROI), not the board's.
                ROIData = (UInt32[])value.Clone();
            }
        }
        private UInt32[] ROIData;

        /// <summary>
        /// The board calibration settings.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DeviceCalibration calibration
        {
            get { return _calibration; }
        }
        /// <summary>
        /// The board output settings..
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DeviceOutput output
        {
            get { return _output; }
        }
        /// <summary>
        /// The board configuration settings.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DeviceConfiguration configuration
        {
            get { return _configuration; }
        }
        /// <summary>
        /// A device value, currently not used.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DeviceValue value
        {
            get { return _value; }
        }
        /// <summary>
        /// True if a calibration is applied.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Boolean Calibrated {
            get { return _Calibrated; }
        }
        /// <summary>
        /// The board calibration data.
        /// </summary>
        public DeviceCalibration _calibration;
        /// <summary>
        /// Saved copy of the calibration data.
        /// </summary>
        public DeviceCalibration _calibrationSave;
        private DeviceConfiguration _configuration;
        private DeviceOutput _output;
        private DeviceValue _value;
        private Boolean _Calibrated = false;
        private Boolean StopHistogram = false;
        private Boolean HistogramStopped = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="VALBEZA_D100Board"/> class.
        /// </summary>
        public VALBEZA_D100Board()
        {
            DeviceType = PSIDeviceTypes.DEVICE_TYPE_D100;
            _calibration.bin = new float[CalibrationCount];
            _calibration.energy = new float[CalibrationCount];
        }

        /// <summary>
        /// Generate a histogram data request when needed.
        /// </summary>
        /// <returns>Null if idle, else histogram data request.</returns>
        public override VALBEZALoopOutMessage GetIORequest()
        {
            VALBEZALoopOutMessage messageOut = null;
            // Only one READDATA request is outstanding at a time. ProcessIOResponse clears
            // ProcessingData when any response arrives.
            if (!ProcessingData) 
            {
                SpectrumTimeout = 0;
                messageOut = Loop.GetLoopOutMessage(this, PSIMessagePriority.HIGH, VALBEZALoopOutMessage.MessageType.STANDARD, (byte)StandardBSMessageCodes.READDATA, new Byte[] { SpectrumIndex }, StandardBSMessageCodes.READDATA.ToString());

                ProcessingData = true;
            }
            else
            {
                // If no response arrives within about 101 idle polls, the pending flag is dropped
                // so that polling can resume. The same SpectrumIndex is then requested again.
                if (SpectrumTimeout++ > 100)
                {
                    SpectrumTimeout = 0;
                    ProcessingData = false;
                }
            }
            return messageOut;
        }

        /// <summary>
        /// Process a histogram response, accumulating a complete spectrum if valid and then notifying the application.
        /// </summary>
        /// <param name="IOmessage">Response data.</param>
        protected override void ProcessIOResponse(VALBEZALoopInMessage IOmessage)
        {
            // Detect Disconnect
            if (!_Connected) {
              SpectrumSync = false;
            }
            // Responses are accepted only at exactly 198 bytes: one status byte, one sync byte, a
            // 4-byte current and 48 four-byte bins. Any other length or an error leaves the state
            // untouched, apart from clearing ProcessingData at the end.
            if ((!IOmessage.Error) && (IOmessage.Data.Length == (1+1+4+48*4))) {
                Int32 index = 0; //DataChannel[0] CHANNEL_COUNT
                _Measuring      = (Byte)(IOmessage.Data[index] & 0x01) == 0x01;
                _Triggering     = (Byte)(IOmessage.Data[index] & 0x02) == 0x02;
                _Calibrated     = (Byte)(IOmessage.Data[index] & 0x04) == 0x04;
                ++index;

                Byte messageSync = IOmessage.Data[index++];
                AverageCurrent = BitConverter.ToSingle(IOmessage.Data, index); //4 bytes
                index += 4;

                // A block is kept only once the stream has been seen at block 0. After a
                // disconnect or a clear, blocks are dropped until the board sends sync 0, so a
                // spectrum never starts part way through.
                if (SpectrumSync || (messageSync == 0)) {
                    SpectrumSync = true;
                    Int32 endIndex = index + 48 * 4;
                    // This is the first bin index for the block. For example, block 3 starts at 3
                    // * 48 = 144. Block 21 starts at 1008, so only 16 of its 48 bins fit before
                    // SpectrumSize stops the loop.
                    Int32 microsecond = SpectrumIndex * BlockSize;
                    switch(_output.acquireMode)
                    {
                      case AcquistionModes.SPECTRUM:
                      case AcquistionModes.ROI:
                      case AcquistionModes.WIDTH:
                      case AcquistionModes.RAWH: //HW ROI enabled, 10/1/18
                        for (; (index < endIndex) && (microsecond < SpectrumSize); index += 4)
                        {
                            // Each bin is a 24-bit little-endian count taken from the low three
                            // bytes of its 4-byte slot. The fourth byte is ignored.
                            Int32 datapoint = (IOmessage.Data[index + 2] << 16)
                                            + (IOmessage.Data[index + 1] << 8)
                                            +  IOmessage.Data[index + 0];
                            SpectrumBuffer[microsecond++] = datapoint;
                        }
                        break;
                      case AcquistionModes.RAW:
                        // Raw samples are stored only while the board reports that it is
                        // measuring. Otherwise the block is skipped, but the index still advances.
                        if(_Measuring)
                        {
                          for (; (index < endIndex) && (microsecond < SpectrumSize); index += 4)
                          {
                            Int32 datapoint = (IOmessage.Data[index + 1] << 8)
                                            +  IOmessage.Data[index + 0];
                            // Each slot holds two 16-bit little-endian samples. Shifting left 16
                            // and back sign-extends them, so 0xFFFF becomes -1 and not 65535.
                            RawBuffer1[microsecond] = (datapoint << 16) >> 16;

                            datapoint = (IOmessage.Data[index + 3] << 8)
                                            +  IOmessage.Data[index + 2];
                            RawBuffer2[microsecond++] = (datapoint << 16) >> 16;
                          }
                        }
                        break;
                    }

                    // The next request index comes from the board's own sync byte, not from a
                    // local counter, so a lost reply cannot shift later blocks. Reaching Blocks
                    // (22) means every block of the spectrum has arrived.
                    SpectrumIndex = (Byte)(messageSync + 1);
                    if (SpectrumIndex == Blocks)
                    {
                        switch(_output.acquireMode)
                        {
                          case AcquistionModes.SPECTRUM:
                          case AcquistionModes.ROI:
                          case AcquistionModes.WIDTH:
                          case AcquistionModes.RAWH: //HW ROI enabled, 10/1/18
                            // A complete set of blocks is added into Spectrum, so the histogram
                            // accumulates across reads until ClearSpectrum. Total adds the same
                            // counts and wraps as a uint.
                            for (Int32 n = 0; n < SpectrumSize; ++n)
                            {
                                Spectrum[n] += SpectrumBuffer[n];
                                counters.Total += (UInt32)SpectrumBuffer[n];
                            }
                            break;
                          case AcquistionModes.RAW:
                            // In RAW mode Spectrum is overwritten with SpectrumBuffer, not
                            // accumulated. The raw samples stay in RawBuffer1 and RawBuffer2.
                            for (Int32 n = 0; n < SpectrumSize; ++n)
                            {
                              Spectrum[n] = SpectrumBuffer[n];
                            }
                            break;
                        }

                        // ROI and counter reads are queued once for each completed spectrum, so
                        // their replies arrive after the SpectrumIn callback below.
                        GetROI(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                        ReadCounters(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);

                        if(SpectrumIn!=null)
                        {
                            // The callback receives the live Spectrum array, not a copy. Later
                            // blocks change it in place.
                            SpectrumIn(ErrorCodes.None, Spectrum, counters, AverageCurrent);
                        }
                        SpectrumIndex = 0;
                    }
                }
                else
                {
                    // An unsynchronised block with a non-zero sync byte sends the next request
                    // back to block 0.
                    SpectrumIndex = 0;
                }
            }
            ProcessingData = false;
        }
        /// <summary>
        /// Set the ROI region. up to 50 bins, maximum of SpectrumSize each.
        /// </summary>
        /// <param name="ROI">Array of up to RoiSize bins.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetROI(UInt16[] ROI, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The first byte carries the number of ROI entries, followed by each entry as a 2-byte
            // value. Lengths above 255 wrap in that first byte.
            List<Byte> packedROI = new List<byte>();
            packedROI.Add((Byte)ROI.Length);
            for (Int32 n = 0; n < ROI.Length; ++n)
            {
                packedROI.AddRange(BitConverter.GetBytes(ROI[n]));
            }
            // The value Blocks (22) is used as the command code here. It equals SETROI in
            // StandardBSMessageCodes.
            SendExplicitMessageBS(Blocks, packedROI.ToArray(), background, StandardBSMessageCodes.SETROI.ToString(), priority);
        }
        /// <summary>
        /// Request the ROI region histogram.
        /// </summary>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void GetROI(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 18;
            Byte[] data = new Byte[2];

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.GETROI.ToString(), priority);
            return;
        }
        /// <summary>
        /// Request the current temperature readings.
        /// </summary>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void GetTemperature(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 16;
            Byte[] data = new Byte[2];

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.FETCHTEMPERATURE.ToString(), priority);
        }
        /// <summary>
        /// Set the current acquisition mode.
        /// </summary>
        /// <param name="mode">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetAcquistionMode(AcquistionModes mode, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 1;
            Byte[] data = new Byte[2];

            data[0] = (Byte)mode;

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.ACQUIRE.ToString(), priority);
        }
        /// <summary>
        /// Set the current XFlash bias voltage.
        /// </summary>
        /// <param name="bias">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetBias(Single bias, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            SendExplicitMessageBS(4, BitConverter.GetBytes(bias), background, StandardBSMessageCodes.CONFIGUREBIAS.ToString(), priority);
        }
        /// <summary>
        /// Set the current XFlash bias voltage limit.
        /// </summary>
        /// <param name="biasMax">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetBiasMax(Single biasMax, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            SendExplicitMessageBS(5, BitConverter.GetBytes(biasMax), background, StandardBSMessageCodes.CONFIGUREBIASMAX.ToString(), priority);
        }
        /// <summary>
        /// Set the current XFlash bias voltage target.
        /// </summary>
        /// <param name="scale">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetBiasScale(Single scale, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            SendExplicitMessageBS(6, BitConverter.GetBytes(scale), background, StandardBSMessageCodes.CONFIGUREBIASSCALE.ToString(), priority);
        }
        /// <summary>
        /// Set the current monitor scale.
        /// </summary>
        /// <param name="scale">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetCurrentScale(Single scale, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            SendExplicitMessageBS(25, BitConverter.GetBytes(scale), background, StandardBSMessageCodes.CONFIGURECURRENTSCALE.ToString(), priority);
        }
        /// <summary>
        /// Set the current monitor denominator.
        /// </summary>
        /// <param name="kcd">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKCD(UInt16 kcd, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            SendExplicitMessageBS(23, BitConverter.GetBytes(kcd), background, StandardBSMessageCodes.CONFIGUREKCD.ToString(), priority);
        }
        /// <summary>
        /// Set the current monitor time.
        /// </summary>
        /// <param name="kct">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKCT(UInt16 kct, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            SendExplicitMessageBS(24, BitConverter.GetBytes(kct), background, StandardBSMessageCodes.CONFIGUREKCT.ToString(), priority);
        }
        /// <summary>
        /// Set the filter decay time constant.
        /// </summary>
        /// <param name="kdt">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKDT(Int32 kdt, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            SendExplicitMessageBS(8, BitConverter.GetBytes(kdt), background, StandardBSMessageCodes.CONFIGUREKDT.ToString(), priority);
        }
        /// <summary>
        /// Set the filter derivative discriminator.
        /// </summary>
        /// <param name="kdd">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKDD(Byte kdd, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 7;
            Byte[] data = new Byte[2];

            data[0] = kdd;

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.CONFIGUREKDD.ToString(), priority);
        }
        /// <summary>
        /// Set the filter offset average.
        /// </summary>
        /// <param name="koa">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKOA(UInt16 koa, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            SendExplicitMessageBS(9, BitConverter.GetBytes(koa), background, StandardBSMessageCodes.CONFIGUREKOA.ToString(), priority);
        }
        /// <summary>
        /// Set the current output filter offset and gain.
        /// </summary>
        /// <param name="offset">The requested mode.</param>
        /// <param name="gain">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKOG(Int16 offset, Int16 gain, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            List<Byte> packedCalibration = new List<byte>();
            packedCalibration.AddRange(BitConverter.GetBytes(offset));
            packedCalibration.AddRange(BitConverter.GetBytes(gain));

            SendExplicitMessageBS(10, packedCalibration.ToArray(), background, StandardBSMessageCodes.CONFIGUREKOG.ToString(), priority);
        }
        /// <summary>
        /// Set the filter peak discriminator.
        /// </summary>
        /// <param name="kpd">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKPD(Byte kpd, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 11;
            Byte[] data = new Byte[2];

            data[0] = kpd;

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.CONFIGUREKPD.ToString(), priority);
        }
        /// <summary>
        /// Set the filter peak pile up interval.
        /// </summary>
        /// <param name="kpt">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKPT(Byte kpt, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 14;
            Byte[] data = new Byte[2];

            data[0] = kpt;

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.CONFIGUREKPT.ToString(), priority);
        }
        /// <summary>
        /// Set the filter peak width maximum.
        /// </summary>
        /// <param name="kpu">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKPU(Byte kpu, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 12;
            Byte[] data = new Byte[2];

            data[0] = kpu;

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.CONFIGUREKPU.ToString(), priority);
        }
        /// <summary>
        /// Set the filter peak width minimum and maximum limits.
        /// </summary>
        /// <param name="kpwMin">The requested minimum.</param>
        /// <param name="kpwMax">The requested maximum.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKPW(Byte kpwMin, Byte kpwMax, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            SendExplicitMessageBS(13, new Byte[]{ kpwMin, kpwMax }, background, StandardBSMessageCodes.CONFIGUREKPW.ToString(), priority);
        }
        /// <summary>
        /// Set the filter shaping time.
        /// </summary>
        /// <param name="kst">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetKST(Byte kst, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 15;
            Byte[] data = new Byte[2];

            data[0] = kst;

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.CONFIGUREKST.ToString(), priority);
        }
        /// <summary>
        /// Read the detector counters.
        /// </summary>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void ReadCounters(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 20;
            Byte[] data = new Byte[2];

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.READCOUNTERS.ToString(), priority);
        }
        /// <summary>
        /// Clear the spectrum and counters.
        /// </summary>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void ClearSpectrum(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Local buffers and counters are zeroed before the board command is sent. Listeners
            // therefore see an empty spectrum at once.
            if (Spectrum != null)
            {
                for (Int32 n = 0; n < SpectrumSize; ++n)
                {
                    Spectrum[n] = 0;
                    SpectrumBuffer[n] = 0;
                }
            }
            counters.Total = 0;
            if (ROIData != null)
            {
                for (Int32 n = 0; n < ROIData.Length; ++n)
                {
                    ROIData[n] = 0;
                }
            }

            SpectrumIndex = 0;
            // Sync is cleared so that blocks already in flight are ignored until the board
            // restarts at block 0.
            SpectrumSync = false;
            
            counters.TotalInput = 0;
            counters.TotalOutput = 0;

            if(SpectrumIn!=null)
            {
                // The average current is reported as 0 for this synthetic empty spectrum.
                SpectrumIn(ErrorCodes.None, Spectrum, counters, 0);
            }

            Byte messageCode = 3;
            Byte[] data = new Byte[2];

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.CLEARSPECTRUM.ToString(), priority);
        }
        /// <summary>
        /// Turn the front panel LED on or off.
        /// </summary>
        /// <param name="pulse">The requested mode.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void PulseLED(bool pulse, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 19;
            Byte[] data = new Byte[2];

            // BitConverter encodes bool as one byte, 1 or 0. The second byte of the payload stays
            // 0.
            data[0] = BitConverter.GetBytes(pulse)[0];

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.PULSELED.ToString(), priority);
        }
        /// <summary>
        /// Set the acquire gate in firmware and net.
        /// </summary>
        /// <param name="gate">True to open the gate.</param>
        /// <param name="background">Command concurrency.</param>
        /// <param name="priority">Command loop priority.</param>
        public void SetGate(bool gate, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Byte messageCode = 17;
            Byte[] data = new Byte[2];

            data[0] = BitConverter.GetBytes(gate)[0];

            SendExplicitMessageBS(messageCode, data, background, StandardBSMessageCodes.GATE.ToString(), priority);
        }

        /// <summary>
        /// Process the board value request.
        /// </summary>
        /// <param name="value">Board value.</param>
        protected override void ProcessBoardValue(VALBEZALoopInMessage value)
        {
        }

        /// <summary>
        /// Process the board output request.
        /// </summary>
        /// <param name="output">Board output.</param>
        protected override void ProcessBoardOutput(VALBEZALoopInMessage output)
        {
            // The output block must be exactly 28 bytes. It is decoded field by field in the order
            // of DeviceOutput, all little-endian as BitConverter reads it on this platform.
            if ((!output.Error) && (output.Data.Length == 28)) {

              Int32 index = 0; //DataChannel[0] CHANNEL_COUNT
              _output.acquireMode                 = (AcquistionModes)output.Data[index++];
              _output.bias                        = BitConverter.ToSingle(output.Data, index);
              index += 4;
              _output.pulseLed                    = Convert.ToBoolean(output.Data[index++]);
              _output.gate                        = Convert.ToBoolean(output.Data[index++]);
              _output.decayTime                   = BitConverter.ToInt32(output.Data, index);
              index += 4;
              _output.derivativeDiscriminator     = output.Data[index++];
              _output.gain                        = BitConverter.ToUInt16(output.Data, index);
              index += 2;
              _output.offset                      = BitConverter.ToUInt16(output.Data, index);
              index += 2;
              _output.offsetAverage               = BitConverter.ToUInt16(output.Data, index);
              index += 2;
              _output.peakWidthMinimum            = output.Data[index++];
              _output.peakWidthMaximum            = output.Data[index++];
              _output.pileUpTime                  = output.Data[index++];
              _output.pulseDiscriminator          = output.Data[index++];
              _output.peakThreshold               = output.Data[index++];
              _output.shapingTimeConstant         = output.Data[index++];
              _output.currentDenominator          = BitConverter.ToUInt16(output.Data, index);
              index += 2;
              _output.currentTime                 = BitConverter.ToUInt16(output.Data, index);
              index += 2;

              if(DeviceOutputIn != null)
              {
                 DeviceOutputIn(_output);
              }
            }
        }

        /// <summary>
        /// Process the board calibration request.
        /// </summary>
        /// <param name="calibration">Board calibration.</param>
        protected override void ProcessBoardCalibration(VALBEZALoopInMessage calibration)
        {
            Int32 index = 0;
            // Valid calibration replies are exactly 100 bytes: 4 flag bytes, 4 floats, then 10
            // bins and 10 energies as floats.
            if ((!calibration.Error) && (calibration.Data.Length == 100))
            {
                _calibration.valid      = calibration.Data[index++];
                _calibration.apply      = calibration.Data[index++];
                _calibration.count      = calibration.Data[index++];
                // The received count is overwritten with 0, so no datapoints are considered loaded
                // after a board read. CalibrateAdd then starts filling from slot 0.
                _calibration.count      = 0;
                index++;
                _calibration.bias       = BitConverter.ToSingle(calibration.Data, index); index += 4;
                _calibration.offset     = BitConverter.ToSingle(calibration.Data, index); index += 4;
                _calibration.linear     = BitConverter.ToSingle(calibration.Data, index); index += 4;
                _calibration.quadratic  = BitConverter.ToSingle(calibration.Data, index); index += 4;
                for (Int32 n = 0; n < CalibrationCount; ++n)
                {
                    _calibration.bin[n] = BitConverter.ToSingle(calibration.Data, index); index += 4;
                }
                for (Int32 n = 0; n < CalibrationCount; ++n)
                {
                    _calibration.energy[n] = BitConverter.ToSingle(calibration.Data, index); index += 4;
                }
                if (DeviceCalibrationIn != null)
                {
                    DeviceCalibrationIn(_calibration);
                }
            }
        }

        /// <summary>
        /// Process the board configuration request.
        /// </summary>
        /// <param name="configuration">Board configuration.</param>
        protected override void ProcessBoardConfiguration(VALBEZALoopInMessage configuration)
        {
            Int32 index = 0;
            // Exactly three floats are expected: biasMax, biasScale and currentScale.
            if ((!configuration.Error) && (configuration.Data.Length == 3 * sizeof(float)))
            {
                _configuration.biasMax       = BitConverter.ToSingle(configuration.Data, index);
                index += 4;
                _configuration.biasScale     = BitConverter.ToSingle(configuration.Data, index);
                index += 4;
                _configuration.currentScale   = BitConverter.ToSingle(configuration.Data, index);
                index += 4;

                if (DeviceConfigurationIn != null)
                {
                    DeviceConfigurationIn(_configuration);
                }
            }
        }

        /// <summary>
        /// Procesa an explicit message response.
        /// </summary>
        /// <param name="BSmessage">The response.</param>
        protected override void ProcessExplicitBSResponse(VALBEZALoopInMessage BSmessage)
        {
            switch ((StandardBSMessageCodes)BSmessage.Command)
            {
                case StandardBSMessageCodes.SETROI:
                    if (SetROIIn != null)
                    {
                        SetROIIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                case StandardBSMessageCodes.GETROI:
                    if (GetROIIn != null)
                    {
                        UInt32[] data = null;
                        ErrorCodes errorCode = (ErrorCodes)BSmessage.ErrorCode;
                        if (!BSmessage.Error)
                        {
                            Int32 index = 0;
                            // The expected length is one count byte, a 4-byte current and 4 bytes
                            // per ROI value. For example, a count of 50 gives 50 * 4 + 5 = 205
                            // bytes.
                            if (BSmessage.Data.Length == (Int32)(BSmessage.Data[0] * sizeof(UInt32) + 5))
                            {
                                data = new UInt32[BSmessage.Data[0]];
                                index = 1;
                                AverageCurrent = BitConverter.ToSingle(BSmessage.Data, index);
                                index += 4;

                                // ROIData is reallocated only when the ROI length changes. That
                                // also discards the sums so far. Otherwise values are added to the
                                // existing sums.
                                if ((ROIData == null) || (ROIData.Length != data.Length))
                                {
                                    ROIData = new UInt32[data.Length];
                                }
                                for (Int32 n = 0; n < BSmessage.Data[0]; ++n)
                                {
                                    data[n] = BitConverter.ToUInt32(BSmessage.Data, index);
                                    index += 4;
                                    // ROI counts accumulate across reads as uint and wrap on
                                    // overflow. Only ClearSpectrum zeroes them.
                                    ROIData[n] += data[n];
                                }
                            }
                            else
                            {
                                errorCode = ErrorCodes.NumericDataError;
                            }
                        }
                        // The accumulated ROIData array itself is passed, not the per-read values.
                        // It can be null if no valid reply has arrived yet, even when errorCode is
                        // NumericDataError.
                        GetROIIn(errorCode, ROIData, AverageCurrent);
                    }
                    break;
                case StandardBSMessageCodes.CONFIGUREKOG:
                    if (SetOffsetGainIn != null)
                    {
                        SetOffsetGainIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                case StandardBSMessageCodes.CALIBRATE:
                    if (SetCalibrationIn != null)
                    {
                        SetCalibrationIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                case StandardBSMessageCodes.FETCHTEMPERATURE:
                    if (TemperatureIn != null)
                    {
                        // A temperature reply whose length is not two floats raises no callback at
                        // all, even when it carries an error code.
                        if ((BSmessage.Data != null) && (BSmessage.Data.Length == 2 * sizeof(Single)))
                        {
                            Int32 index = 0;
                            Single boardTemp = BitConverter.ToSingle(BSmessage.Data, index);
                            index += 4;
                            Single pmtTemp = BitConverter.ToSingle(BSmessage.Data, index);
                            index += 4;
                            TemperatureIn((ErrorCodes)BSmessage.ErrorCode, boardTemp, pmtTemp);
                        }
                    }
                    break;
                case StandardBSMessageCodes.CONFIGUREBIAS:
                    if (SetBiasIn != null)
                    {
                        SetBiasIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                case StandardBSMessageCodes.CONFIGUREBIASMAX:
                    if (SetBiasMaxIn != null)
                    {
                        SetBiasMaxIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                case StandardBSMessageCodes.CONFIGUREBIASSCALE:
                    if (SetBiasScaleIn != null)
                    {
                        SetBiasScaleIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                case StandardBSMessageCodes.CONFIGURECURRENTSCALE:
                    if (SetCurrentScaleIn != null)
                    {
                        SetCurrentScaleIn((ErrorCodes)BSmessage.ErrorCode);
                    }
                    break;
                case StandardBSMessageCodes.READCOUNTERS:
                    // Counters are decoded only while a CountersIn handler exists and the board is
                    // measuring. Otherwise the reply is dropped and the totals are not advanced.
                    if ((CountersIn != null) && (BSmessage.Data != null) && (BSmessage.Data.Length == 24) && _Measuring)
                    {
                        Int32 index = 0;
                        counters.Valid               = BitConverter.ToUInt32(BSmessage.Data, index);
                        index += 4;
                        counters.CloseRejection      = BitConverter.ToUInt32(BSmessage.Data, index);
                        index += 4;
                        counters.NarrowRejection     = BitConverter.ToUInt32(BSmessage.Data, index);
                        index += 4;
                        counters.WideRejection       = BitConverter.ToUInt32(BSmessage.Data, index);
                        index += 4;
                        counters.Timer               = BitConverter.ToUInt32(BSmessage.Data, index);
                        index += 4;
                        counters.SaturatedRejection  = BitConverter.ToUInt32(BSmessage.Data, index);
                        index += 4;

                        // These are the three rejection counts. Adding Valid gives every event
                        // seen in the interval. Each uint sum wraps on overflow.
                        UInt32 InputEvents = counters.CloseRejection + counters.NarrowRejection + counters.WideRejection;
                        UInt32 OutputEvents = InputEvents + counters.Valid;
                        // LivePct is the share of valid events among all counted events. For
                        // example, 800 valid and 200 rejected give 80.0.
                        counters.LivePct = (OutputEvents > 0) ? 100.0 * counters.Valid / OutputEvents : 0.0f;
                        // Timer is in 10 us units, and the product wraps as a uint for large
                        // timers. For example, Timer = 1000 gives 8,000,000.
                        UInt32 Saturation = counters.Timer * 100 * 80;
                        counters.SaturatedPct = (Saturation > 0) ? 100.0 * counters.SaturatedRejection / Saturation : 0.0f;

                        if (counters.Timer != 0)
                        {
                            // Timer counts in 10 us steps, so 10000 / Timer converts counts per
                            // interval into counts per second. For example, Timer = 5000 (50 ms)
                            // gives a factor of 2.
                            Double rateFactor = 10000.0 / counters.Timer;
                            counters.InputRate  = rateFactor * OutputEvents;
                            counters.OutputRate = rateFactor * counters.Valid;
                        }
                        else
                        {
                            counters.InputRate  = 0.0;
                            counters.OutputRate = 0.0;
                        }

                        // These running totals are cleared only partly by ClearSpectrum.
                        // ValidTotal and the rejection totals are never reset here.
                        counters.TotalInput  += OutputEvents;  
                        counters.TotalOutput += counters.Valid;
                        counters.ValidTotal  += counters.Valid;
                        counters.CloseRejectionTotal += counters.CloseRejection;
                        counters.NarrowRejectionTotal += counters.NarrowRejection;
                        counters.WideRejectionTotal += counters.WideRejection;
                        counters.SaturatedRejectionTotal += counters.SaturatedRejection;

                        CountersIn(counters);
                    }
                    break;
                case StandardBSMessageCodes.CLEARSPECTRUM:
                    break;
                case StandardBSMessageCodes.CONFIGUREKDD:
                    break;
                case StandardBSMessageCodes.CONFIGUREKDT:
                    break;
                case StandardBSMessageCodes.CONFIGUREKOA:
                    break;
                case StandardBSMessageCodes.GATE:
                    break;
                case StandardBSMessageCodes.PULSELED:
                    break;
                case StandardBSMessageCodes.READDATA:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// XML configuration load.
        /// </summary>
        /// <param name="loopNode">Configuration data.</param>
        public override void LoadXML(XmlNode loopNode)
        {
        }

        /// <summary>
        /// Communication error callback.
        /// </summary>
        protected override void TimeoutErrorBS()
        {
        }
        /// <summary>
        /// Communication error callback.
        /// </summary>
        protected override void EchoErrorBS()
        {
        }
        /// <summary>
        /// Communication error callback.
        /// </summary>
        protected override void ChecksumErrorBS()
        {
        }
        /// <summary>
        /// Communication success callback.
        /// </summary>
        protected override void MessageSuccessBS()
        {
        }

        /// <summary>
        /// Add a calibration data point, as many as CalibrationCount maximum, then update the computation.
        /// </summary>
        /// <param name="bin">Calibration datapoint histrogram bin value.</param>
        /// <param name="energy">Calibration datapoint energy in eV.</param>
        public void CalibrateAdd(float bin, float energy)
        {
            // A point beyond CalibrationCount (10) is silently dropped, but the fit is still
            // recomputed.
            if (_calibration.count < CalibrationCount)
            {
                _calibration.bin[_calibration.count] = bin;
                _calibration.energy[_calibration.count] = energy;
                _calibration.count++;
            }
            CalibrateCompute();
        }
        /// <summary>
        /// Enable or disable the calibration coefficients.
        /// </summary>
        /// <param name="apply">False to disable the calibration coefficients, True to enable</param>
        public void CalibrateApply(bool apply)
        {
            _calibration.apply = (Byte)(apply ? 1 : 0);
        }

        /// <summary>
        /// Delete a calibration datapoint, from index 0 to CalibrationCount, or -1 to delete all.
        /// </summary>
        /// <param name="index"></param>
        public void CalibrateDelete(Int32 index)
        {
            if ((index >= 0) && (index < _calibration.count))
            {
                // Later points shift down one slot to keep the list packed. The stale last slot is
                // left in place but falls outside count.
                for (Int32 n = index; n < _calibration.count - 1; ++n)
                {
                    _calibration.bin[n] = _calibration.bin[n + 1];
                    _calibration.energy[n] = _calibration.energy[n + 1];
                }
                _calibration.count--;
            }
            else if (index == -1)
            {
                // Index -1 clears all ten slots. Any other out-of-range index only triggers a
                // recompute.
                for (Int32 n = 0; n < CalibrationCount; ++n)
                {
                    _calibration.bin[n] = 0;
                    _calibration.energy[n] = 0;
                }
                _calibration.count = 0;
            }
            CalibrateCompute();
        }

        private void CalibrateCompute()
        {
            float[] calibrationCoefficients = new float[3];
            float[] xData = new float[_calibration.count];
            float[] yData = new float[_calibration.count];

            for (int n = 0; n < _calibration.count; ++n)
            {
                xData[n] = _calibration.bin[n];
                yData[n] = _calibration.energy[n];
            }
            _calibration.valid = 1;
            // This asks for a three-coefficient (quadratic) fit over count points. The
            // coefficients are taken whatever the result, and stay 0 if the fit leaves them unset.
            if (Fit.ComputePolynomialCoeff(xData, yData, _calibration.count, calibrationCoefficients, 3))
            {
                _calibration.valid = 1;
            }
            _calibration.offset = calibrationCoefficients[0];
            _calibration.linear = calibrationCoefficients[1];
            _calibration.quadratic = calibrationCoefficients[2];
            // With no datapoints the calibration is marked invalid and is no longer applied.
            if (_calibration.count == 0)
            {
                _calibration.valid = 0;
                _calibration.apply = 0;
            }
        }
        /// <summary>
        /// Recall the Calibration parameters.
        /// </summary>
        public void CalibratePop()
        {
            // This is a struct copy, and the bin and energy arrays are copied from the saved copy.
            _calibration = _calibrationSave;
            _calibration.bin = (float[])_calibrationSave.bin.Clone();
            _calibration.energy = (float[])_calibrationSave.energy.Clone();
        }
        /// <summary>
        /// Save the Calibration parameters.
        /// </summary>
        public void CalibratePush()
        {
            _calibrationSave = _calibration;
            _calibrationSave.bin = (float[])_calibration.bin.Clone();
            _calibrationSave.energy = (float[])_calibration.energy.Clone();
        }

        /// <summary>
        /// Format a floating point number with units.
        /// </summary>
        /// <param name="data">The number.</param>
        /// <param name="decimals">Number of mantissa decimals.</param>
        public static string FormatNumber(Double data, int decimals)
        {
            string value;
            string format = "{0:f" + decimals.ToString() + "}";
            // The thresholds are strict. For example, exactly 1000 prints as "1000", while 1500
            // with 1 decimal prints "1.5K".
            if (data > 1000000.0)
            {
                value = string.Format(format + "M", data / 1000000.0);
            }
            else if (data > 1000.0)
            {
                value = string.Format(format + "K", data / 1000.0);
            }
            else
            {
                value = string.Format(format, data);
            }
            return value;
        }

        /// <summary>
        /// Format an unsigned number with units.
        /// </summary>
        /// <param name="data">The number.</param>
        /// <param name="decimals">Number of mantissa decimals.</param>
        public static string FormatNumber(UInt32 data, int decimals)
        {
            string value;
            string format = "{0:f" + decimals.ToString() + "}";
            if (data > 1000000)
            {
                value = string.Format(format + "M", data / 1000000.0);
            }
            else if (data > 1000)
            {
                value = string.Format(format + "K", data / 1000.0);
            }
            else
            {
                value = string.Format(format, data);
            }
            return value;
        }

        /// <summary>
        /// Convert an integer to decay time in us.
        /// </summary>
        /// <param name="value">8-bit count.</param>
        public static Double ConvertTimeToUs(Byte value)
        {
            // One count is 12.5 ns, so the result is in us. For example, 80 counts give 1.0 us.
            return ((value * BinaryToUs) / 1000.0);
        }
        /// <summary>
        /// Convert an integer to decay time in us.
        /// </summary>
        /// <param name="value">16-bit count.</param>
        public static Double ConvertTimeToUs(UInt16 value)
        {
            return ((value * BinaryToUs) / 1000.0);
        }
        /// <summary>
        /// Convert an integer time in us to an 8-bit count.
        /// </summary>
        /// <param name="value">decay time in us.</param>
        public static Byte ConvertTimeToBinary(Double value)
        {
            // The result is rounded to the nearest count and clamped to 255. For example, 1.0 us
            // gives 80. Negative input is not clamped before the uint cast.
            UInt32 count = (UInt32)(0.5 + ((value * 1000.0) / BinaryToUs));
            return (Byte)Math.Min(255, count);
        }
        /// <summary>
        /// Convert an integer time in us to an 16-bit count.
        /// </summary>
        /// <param name="value">decay time in us.</param>
        public static UInt16 ConvertTimeToBinary16(Double value)
        {
            UInt32 count = (UInt32)(0.5 + ((value * 1000.0) / BinaryToUs));
            // The result is clamped to 65535. For example, 819.2 us gives 65536, which clamps to
            // 65535.
            return (UInt16)Math.Min(65535, count);
        }
        /// <summary>
        /// Convert the decay time register to percentage.
        /// </summary>
        /// <param name="value">Decay time counxt.</param>
        public static Double ConvertDecayTimeToPct(Int32 value)
        {
            // Full scale is 64 * 2048 = 131072 counts, which is 100 %. For example, 65536 gives 50
            // %. The result is clamped to plus or minus 100.
            Double percent = 100.0 * value / (64.0 * 2048.0);
            percent = Math.Max(-100.0, percent);
            percent = Math.Min(100.0, percent);
            return percent;
        }
        /// <summary>
        /// Convert decay time in % to integer count.
        /// </summary>
        /// <param name="value">Decay time %.</param>
        public static Int32 ConvertDecayTimeToBinary(Double value)
        {
            Int32 count;
            // The value is rounded away from zero. For example, 50 % gives 65536, and -100 % gives
            // -131072.
            if (value > 0)
                count = (Int32)(0.5 + (value * 0.01 * (64.0 * 2048.0)));
            else
                count = (Int32)(-0.5 + (value * 0.01 * (64.0 * 2048.0)));
            count = (Int32)Math.Max(-131072, count);
            // The upper bound is 131071, one below full scale, so +100 % maps to 131071 while -100
            // % reaches -131072.
            count = (Int32)Math.Min(131071, count);
            return count;
        }
    }
}
