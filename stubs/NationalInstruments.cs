// Stand-in for the National Instruments Measurement Studio libraries NationalInstruments (waveform) and NationalInstruments.Analysis (signal types), written from their callers.
namespace NationalInstruments
{
    /// <summary>A waveform of samples.</summary>
    public class AnalogWaveform<T>
    {
        readonly T[] samples;
        AnalogWaveform(T[] samples) { this.samples = samples; }
        public static AnalogWaveform<T> FromArray1D(T[] samples) { return new AnalogWaveform<T>((T[])samples.Clone()); }
    }
}

namespace NationalInstruments.Analysis.SignalGeneration
{
    public enum BasicFunctionGeneratorSignal { Sine, Square, Triangle, Sawtooth }
}
