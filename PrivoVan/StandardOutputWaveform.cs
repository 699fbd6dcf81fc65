/*
 * Generates one period of a standard waveform as float samples, computed on each call from the
 * stored type, amplitude, offset and sample count. GetWaveformData maps each sample index to a
 * phase in [0, 1) and computes a shape value between -1 and 1. It then scales that value as Offset
 * + Amplitude·unit. GetWaveform wraps the same samples, converted to double, in an AnalogWaveform.
 */
using System;
using NationalInstruments;
using NationalInstruments.Analysis.SignalGeneration;

namespace PrivoVan
{
    /// <summary>
    /// One period of a sine, square, triangle or sawtooth over NumberSamples samples, swinging
    /// Amplitude about Offset. Sine, triangle and sawtooth start at Offset and rise; the square
    /// is high for the first half.
    /// </summary>
    public class StandardOutputWaveform : OutputWaveform
    {
        private BasicFunctionGeneratorSignal _type;
        private double _amplitude;
        private double _offset;
        private int _NumberSamples;

        /// <summary>
        /// Taking numSamples as short limits the constructor to 32767 samples, while the
        /// NumberSamples setter accepts any int.
        /// </summary>
        public StandardOutputWaveform(string name, BasicFunctionGeneratorSignal type, double amplitude, double offset, short numSamples)
            : base(name)
        {
            _type = type;
            _amplitude = amplitude;
            _offset = offset;
            _NumberSamples = numSamples;
        }

        public BasicFunctionGeneratorSignal Type
        {
            get { return _type; }
        }

        public double Amplitude
        {
            get { return _amplitude; }
        }

        public double Offset
        {
            get { return _offset; }
        }

        public override int NumberSamples
        {
            get { return _NumberSamples; }
            set { _NumberSamples = value; }
        }

        public override float[] GetWaveformData()
        {
            float[] data = new float[_NumberSamples];
            for (int i = 0; i < _NumberSamples; i++)
            {
                // phase runs 0 to 1 over the period
                double phase = (double)i / _NumberSamples;
                double unit;
                switch (_type)
                {
                    case BasicFunctionGeneratorSignal.Sine:
                        unit = Math.Sin(2 * Math.PI * phase);
                        break;
                    case BasicFunctionGeneratorSignal.Square:
                        unit = phase < 0.5 ? 1 : -1;
                        break;
                    case BasicFunctionGeneratorSignal.Triangle:
                        // The shape rises from 0 to 1 at phase 0.25, falls to -1 at 0.75, and
                        // climbs back toward 0. For example, N = 8 gives 0, 0.5, 1, 0.5, 0, -0.5,
                        // -1, -0.5.
                        unit = phase < 0.25 ? 4 * phase : (phase < 0.75 ? 2 - 4 * phase : 4 * phase - 4);
                        break;
                    // Any type not matched above gets the sawtooth shape.
                    default: // Sawtooth
                        // The shape rises from 0 to 1 over the first half, jumps to -1 at phase
                        // 0.5, and rises toward 0. For example, N = 4 gives 0, 0.5, -1, -0.5.
                        unit = phase < 0.5 ? 2 * phase : 2 * phase - 2;
                        break;
                }
                data[i] = (float)(_offset + _amplitude * unit);
            }
            return data;
        }

        public override AnalogWaveform<double> GetWaveform()
        {
            // Builds on GetWaveformData, so both methods always return the same samples.
            return AnalogWaveform<double>.FromArray1D(Array.ConvertAll<float, double>(GetWaveformData(), FloatToDouble));
        }
    }
}
