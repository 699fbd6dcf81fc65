using System;
using NationalInstruments;

namespace PrivoVan
{
    /// <summary>
    /// A named waveform that an A500 scope channel can drive on an output. The samples come from
    /// the subclass: generated (StandardOutputWaveform) or loaded from a file (CustomOutputWaveform).
    /// </summary>
    public abstract class OutputWaveform
    {
        private string _name;

        /// <summary>
        /// The name FindNamedWaveform looks for.
        /// </summary>
        public static string SearchForName;

        public OutputWaveform(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        public abstract int NumberSamples { get; set; }

        public abstract float[] GetWaveformData();

        public abstract AnalogWaveform<double> GetWaveform();

        public static double FloatToDouble(float value)
        {
            return value;
        }

        /// <summary>
        /// Predicate for List.Find and Exists: true for the waveform named SearchForName.
        /// </summary>
        public static bool FindNamedWaveform(OutputWaveform waveform)
        {
            return waveform.Name == SearchForName;
        }
    }
}
