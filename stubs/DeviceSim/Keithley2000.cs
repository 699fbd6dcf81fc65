// Stand-in for the Keithley 2000 DMM on RS-232: measures the current into its input (DC, or the rms of the AC part) on the range the commands set, and answers Keithley2000DMM's queries in the meter's format.
using System;
using System.Globalization;
using System.Text;

namespace DeviceSim
{
    public class Keithley2000 : SerialDevice
    {
        private static readonly double[] Ranges = { 0.01, 0.1, 1, 3 };
        /// <summary>The command headers it knows, longest first where one begins another.</summary>
        private static readonly string[] Headers = { "conf:curr:dc", "conf:curr:ac", "curr:rang:auto", "curr:rang", "read" };

        /// <summary>The current into the input, in amps: its DC part and the rms of its AC part.</summary>
        public double DcCurrent = 12.5e-6;
        public double AcCurrent = 0;

        private bool dc = true, auto = true;
        private int range;

        /// <summary>
        /// A command ends at CR, LF or a pause in the input; commands that arrive back to back without a
        /// terminator are split by their headers.
        /// </summary>
        protected override void Run()
        {
            StringBuilder input = new StringBuilder();
            while (Running)
            {
                int b = ReadByte(input.Length > 0 ? 20 : 100);
                if (b >= 0 && b != '\r' && b != '\n')
                    input.Append((char)b);
                else if (input.Length > 0)
                {
                    Execute(input.ToString().ToLowerInvariant());
                    input.Length = 0;
                }
            }
        }

        private void Execute(string text)
        {
            int i = 0;
            while (i < text.Length)
            {
                if (" :;".IndexOf(text[i]) >= 0) { i++; continue; }
                string header = Array.Find(Headers, h => string.CompareOrdinal(text, i, h, 0, h.Length) == 0);
                if (header == null)
                {
                    while (i < text.Length && text[i] != ';') i++;     // undefined header: the meter drops it
                    continue;
                }
                i += header.Length;
                bool query = i < text.Length && text[i] == '?';
                if (query) i++;
                while (i < text.Length && text[i] == ' ') i++;
                int start = i;
                while (i < text.Length && (char.IsDigit(text[i]) || ".+-e".IndexOf(text[i]) >= 0)) i++;
                double value;
                bool hasValue = double.TryParse(text.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                Answer(header, query, hasValue, value);
            }
        }

        private void Answer(string header, bool query, bool hasValue, double value)
        {
            switch (header)
            {
                case "conf:curr:dc":
                case "conf:curr:ac":
                    dc = header.EndsWith("dc");
                    auto = true;
                    break;
                case "curr:rang:auto":
                    if (query) Write((auto ? "1" : "0") + "\r");
                    else if (hasValue) auto = value != 0;
                    break;
                case "curr:rang":
                    if (query) Write(Ranges[Range()].ToString("0.0000", CultureInfo.InvariantCulture) + "\r");
                    else if (hasValue)
                    {
                        auto = false;
                        for (range = 0; range < Ranges.Length - 1 && Ranges[range] < value; range++) ;
                    }
                    break;
                case "read":
                    if (query) Write(Reading() + "\r");
                    break;
            }
        }

        private double Input { get { return dc ? DcCurrent : AcCurrent; } }

        /// <summary>The range in use: with autorange, the lowest that holds the input (ranges read to 120 %).</summary>
        private int Range()
        {
            if (auto)
                for (range = 0; range < Ranges.Length - 1 && Math.Abs(Input) > Ranges[range] * 1.2; range++) ;
            return range;
        }

        private string Reading()
        {
            if (Math.Abs(Input) > Ranges[Range()] * 1.2)
                return "+9.90000000E+37";                   // overflow
            return Input.ToString("+0.00000000E+00;-0.00000000E+00", CultureInfo.InvariantCulture);
        }
    }
}
