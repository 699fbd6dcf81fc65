// Stand-in for NationalInstruments.NI4882 (NI-488.2 GPIB): a Device is the link to a Keithley 238 source-measure unit that runs the commands written to it.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.NI4882
{
    /// <summary>
    /// The instrument at one GPIB address. Written commands (a letter and its comma-separated numbers) wait until an
    /// X executes them, as on the Keithley 238: F source,function; B level,range,delay; L compliance,range;
    /// N operate; J restore defaults; the others (O, P, Z, S, W, M, H ...) are taken without changing the source.
    /// </summary>
    public class Device
    {
        private readonly List<KeyValuePair<char, double[]>> pending = new List<KeyValuePair<char, double[]>>();

        public Device(int boardNumber, byte primaryAddress)
        {
        }

        /// <summary>True when sourcing current (F1), false when sourcing voltage (F0).</summary>
        public bool SourceCurrent { get; private set; }
        /// <summary>The source set point (B), in volts or amps.</summary>
        public double Level { get; private set; }
        /// <summary>The compliance (L), in amps or volts.</summary>
        public double Compliance { get; private set; }
        /// <summary>Operate (N1) puts Level on the output; standby (N0) takes it off.</summary>
        public bool Operating { get; private set; }

        public void Write(string data)
        {
            int i = 0;
            while (i < data.Length)
            {
                char command = char.ToUpperInvariant(data[i++]);
                int start = i;
                while (i < data.Length && (char.IsDigit(data[i]) || ".,+-".IndexOf(data[i]) >= 0
                    || (char.ToUpperInvariant(data[i]) == 'E' && i > start && i + 1 < data.Length
                        && (char.IsDigit(data[i - 1]) || data[i - 1] == '.') && (char.IsDigit(data[i + 1]) || "+-".IndexOf(data[i + 1]) >= 0))))
                    i++;
                if (command == 'X')
                    Execute();
                else if (char.IsLetter(command))
                    pending.Add(new KeyValuePair<char, double[]>(command, Arguments(data.Substring(start, i - start))));
            }
        }

        private static double[] Arguments(string text)
        {
            if (text.Length == 0)
                return new double[0];
            return Array.ConvertAll(text.Split(','), s => s.Length == 0 ? 0 : double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        private void Execute()
        {
            foreach (KeyValuePair<char, double[]> c in pending)
            {
                double first = c.Value.Length > 0 ? c.Value[0] : 0;
                switch (c.Key)
                {
                    case 'J': SourceCurrent = false; Level = 0; Compliance = 0; Operating = false; break;
                    case 'F': SourceCurrent = first == 1; break;
                    case 'B': Level = first; break;
                    case 'L': Compliance = first; break;
                    case 'N': Operating = first == 1; break;
                }
            }
            pending.Clear();
        }
    }
}
