/*
 * Wraps a caller-supplied float sample array as an output waveform. Raw data requests return the
 * whole array, while GetWaveform trims it to NumberSamples and converts it to doubles.
 */
using System;
using NationalInstruments;

namespace PrivoVan
{
    public class CustomOutputWaveform : OutputWaveform
    {

        private float[] _waveform;
        private string _filename;
        /// <summary>
        /// Only caps the length in GetWaveform; it never pads the array.
        /// </summary>
        private int _NumberSamples = 1024;

        public override int NumberSamples
        {
            get
            {
                return _NumberSamples;
            }
            set
            {
                _NumberSamples = value;
            }
        }
        

        public string Filename
        {
            get
            {
                return _filename;
            }
        }

        public CustomOutputWaveform(string name, string filename, float[] waveform)
            : base(name)
        {
            _filename = filename;
            _waveform = waveform;
        }


        /// <summary>
        /// Returns the stored array reference without applying the NumberSamples cap.
        /// </summary>
        public override float[] GetWaveformData()
        {
            return _waveform;
        }

        public override AnalogWaveform<double> GetWaveform()
        {
            float[] waveformFloats = null;
            // A 4096-sample array with NumberSamples 1024 gives a 1024-sample copy, while a
            // 500-sample array is used whole.
            int length = Math.Min(_waveform.Length, _NumberSamples);
            if (length < _waveform.Length)
            {
                waveformFloats = new float[length];
                Array.Copy(_waveform, waveformFloats, length);
            }
            else
            {
                waveformFloats = _waveform;
            }

            return AnalogWaveform<Double>.FromArray1D(Array.ConvertAll<float, double>(waveformFloats, FloatToDouble));
        }
    }
}
