// Stand-in for the CNMC dual-channel electrometer on RS-232: echoes each command character, answers the commands CNMC_PWS sends, and sends each reply a character at a time, each after the program echoes the one before.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace DeviceSim
{
    public class Cnmc : SerialDevice
    {
        private const int Address = 1;
        private const long IntervalMs = 50;

        /// <summary>Counts each channel integrates per 50 ms interval: its input signal, and its offset (the count with the input shorted).</summary>
        public int SignalA = 200, SignalB = 100, Offset = 3;

        /// <summary>The calibration memory: 256 characters of ':'-separated fields (model ... HV, 12 V and 5 V calibration, dead-time corrections).</summary>
        public string Eeprom = ":CNMC:dual channel electrometer:0001:2006-01-10:2006-01-10:2006-01-10:1.0:1.0:2006-01-10:1.0:1.0:2.5:1.0:1.0:0.0:0.0:".PadRight(256);

        private bool poweredUp;
        private double highVoltage;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private long integrated;
        private readonly int[] accumulated = new int[2], intervals = new int[2];
        private readonly bool[] offsetTaken = new bool[2];

        protected override void Run()
        {
            StringBuilder command = new StringBuilder();
            while (Running)
            {
                int b = ReadByte(100);
                if (b < 0)
                    continue;
                if (b == '\r')
                {
                    string reply = Answer(command.ToString());
                    command.Length = 0;
                    if (reply != null)
                        Send(reply + "\r");
                }
                else if (b == '\\')
                {
                    if (command.Length > 0)
                        command.Length--;                   // the program repeats the character it saw echoed wrong
                    Write("\\");
                }
                else
                {
                    command.Append((char)b);
                    Write(((char)b).ToString());
                }
            }
        }

        private void Send(string reply)
        {
            foreach (char c in reply)
            {
                Write(c.ToString());
                if (ReadByte(2000) != c)
                    return;                                 // no echo: the rest of the reply is dropped
            }
        }

        /// <summary>The reply to "{address}command", or null when the command is for another address.</summary>
        private string Answer(string command)
        {
            int close = command.IndexOf('}');
            int address;
            if (!command.StartsWith("{") || close < 0 || !int.TryParse(command.Substring(1, close - 1), out address)
                || (address != Address && address != 0))
                return null;
            string head = command.Substring(0, close + 1), c = command.Substring(close + 1);
            int n;
            if (c == "B1" || c == "B2")
                return head + "B" + Dose(c[1] - '1');
            if (c.StartsWith("ER") && int.TryParse(c.Substring(2), NumberStyles.HexNumber, null, out n) && n + 16 <= Eeprom.Length)
                return head + "ER" + Eeprom.Substring(n, 16);
            if (c.StartsWith("HN") && int.TryParse(c.Substring(2), out n))
                highVoltage = poweredUp ? n * 10 : 0;
            else if (c.StartsWith("R") && int.TryParse(c.Substring(1), out n))
                return head + c + Monitor(n).ToString("X4");
            else if (c == "PU")
                poweredUp = true;
            else if (c == "S")
                return head + "S" + ((poweredUp ? 1 : 0) | (highVoltage > 0 ? 2 : 0)).ToString("X2");
            else if (c == "V")
                return head + "V1.0";
            else if (c == "M")
                offsetTaken[0] = offsetTaken[1] = true;     // the inputs are shorted for one interval
            else if (!(c.StartsWith("B") && int.TryParse(c.Substring(1), out n)))   // B<baud/100> changes no line speed on a pty
                return head + "?";
            return head + c;
        }

        /// <summary>
        /// The running 24-bit total of a channel, the intervals and shorts since the channel was last read; after M, the
        /// count of the one shorted interval instead.
        /// </summary>
        private string Dose(int channel)
        {
            long now = clock.ElapsedMilliseconds / IntervalMs;
            int elapsed = (int)(now - integrated);
            integrated = now;
            for (int k = 0; k < 2; k++)
            {
                accumulated[k] = (accumulated[k] + elapsed * ((k == 0 ? SignalA : SignalB) + Offset)) & 0xFFFFFF;
                intervals[k] += elapsed;
            }
            int value = accumulated[channel], count = Math.Min(intervals[channel], 255);
            if (offsetTaken[channel])
            {
                value = Offset;
                count = 1;
                offsetTaken[channel] = false;
            }
            else
                intervals[channel] = 0;
            return value.ToString("X6") + count.ToString("X2") + count.ToString("X2");
        }

        /// <summary>The monitor ADC: 6 the high voltage, 2 the 12 V and 3 the 5 V supply, in counts of calibration/100 volts.</summary>
        private int Monitor(int n)
        {
            string[] fields = Eeprom.Split(':');
            int field = n == 6 ? 12 : n == 2 ? 13 : n == 3 ? 14 : 0;
            double volts = n == 6 ? highVoltage : n == 2 ? 12 : n == 3 ? 5 : 0;
            return field == 0 ? 0 : (int)Math.Round(volts / (double.Parse(fields[field], CultureInfo.InvariantCulture) / 100));
        }
    }
}
