// Stand-in for one board on a serial loop or behind a loop controller: keeps what set commands write and answers gets and IO polls from it.
using System;
using System.Collections.Generic;

namespace DeviceSim
{
    public class LoopBoard
    {
        // Blocks a board's gets return: GETOUTPUT, GETCONFIGURATION, GETVALUE, GETCALIBRATION, and the IO poll.
        private const int OUT = 0, CONF = 1, VAL = 2, CAL = 3, IO = 4;
        private const int DataOutOfRange = -222;

        /// <summary>
        /// How a board-specific set command lands in a block: data[from..from+length) goes to block[offset]; with a stride the
        /// command names a channel in data[0] (below count) and the offset moves by stride per channel. Length 0 sets bit data[0]
        /// (below count) of the bits from block[offset] on to data[1].
        /// </summary>
        private class Rule
        {
            public byte Command; public int Block, Offset, From, Length, Stride, Count;
            public Rule(byte command, int block, int offset, int from, int length, int stride = 0, int count = 0)
            {
                Command = command; Block = block; Offset = offset; From = from; Length = length; Stride = stride; Count = count;
            }
        }

        /// <summary>Sizes of the blocks, the set commands, the commands answered with a 4-byte float (temperature), and IO bytes
        /// copied from the outputs (io offset, block, offset, length) per device type.</summary>
        private class Spec
        {
            public int[] Sizes; public Rule[] Rules = new Rule[0]; public byte[] Fetch = new byte[0]; public int[] LoopBack = new int[0];
            public byte IoCommand = 0xF0;
            public int[] Answers = new int[0];  // (command, block) pairs: gets answered with a block past the standard five
            public Action<byte[][]> Preset;     // what the blocks hold at power-up, where not zeros
            public int MeasuringAt = -1;        // the IO status byte whose bit 0 INITIATE sets and ABORT clears
        }

        private static readonly Dictionary<byte, Spec> Specs = new Dictionary<byte, Spec>
        {
            { 1, new Spec { Sizes = new[] { 38, 4, 10, 66, 38, 12 }, Fetch = new byte[] { 15, 16, 17, 18, 19, 20, 21 },
                Rules = new[] { new Rule(9, OUT, 7, 0, 4), new Rule(9, OUT, 11, 4, 1), new Rule(8, OUT, 3, 0, 4), new Rule(8, OUT, 11, 4, 1),
                    new Rule(6, OUT, 0, 0, 1), new Rule(5, OUT, 1, 0, 1), new Rule(2, OUT, 2, 0, 1), new Rule(7, OUT, 20, 0, 1),
                    new Rule(12, OUT, 24, 0, 2), new Rule(14, OUT, 26, 0, 2), new Rule(11, CONF, 0, 0, 2), new Rule(13, CONF, 2, 0, 2),
                    new Rule(10, OUT, 28, 0, 2), new Rule(10, OUT, 32, 2, 2), new Rule(10, OUT, 36, 4, 2), new Rule(24, 5, 0, 0, 12) },
                LoopBack = new[] { 18, OUT, 3, 4 },
                // HV calibration read back as written (GETEXTRA); a 1 s period, capacitors of 10 and 1000 pF, user gains
                // 1 + n/100 (capacitor-major), all valid; 1, 2, 3 and 4 nA on its inputs
                Answers = new[] { 25, 5 },
                Preset = b => { BitConverter.GetBytes(1f).CopyTo(b[OUT], 3); BitConverter.GetBytes((ushort)10).CopyTo(b[VAL], 2); BitConverter.GetBytes((ushort)1000).CopyTo(b[VAL], 4);
                    b[CAL][0] = b[CAL][33] = 0x0F; for (int n = 0; n < 8; n++) BitConverter.GetBytes(1 + n / 100f).CopyTo(b[CAL], 34 + 4 * n);
                    for (int n = 0; n < 4; n++) BitConverter.GetBytes((n + 1) * 1e-9f).CopyTo(b[IO], 22 + 4 * n); } } },
            { 2, new Spec { Sizes = new[] { 69, 29, 12, 128, 52 }, Fetch = new byte[] { 7 },
                Rules = new[] { new Rule(10, OUT, 1, 1, 4, 4, 8), new Rule(8, OUT, 0, 0, 0, 0, 8), new Rule(4, OUT, 33, 0, 4),
                    new Rule(3, CONF, 0, 0, 0, 0, 8), new Rule(1, CAL, 0, 0, 128) },
                LoopBack = new[] { 18, OUT, 0, 1, 20, OUT, 1, 32 } } },
            { 3, new Spec { Sizes = new[] { 28, 12, 0, 100, 198 }, IoCommand = 21,
                Rules = new[] { new Rule(1, OUT, 0, 0, 1), new Rule(4, OUT, 1, 0, 4), new Rule(19, OUT, 5, 0, 1), new Rule(17, OUT, 6, 0, 1),
                    new Rule(8, OUT, 7, 0, 4), new Rule(7, OUT, 11, 0, 1), new Rule(10, OUT, 14, 0, 2), new Rule(10, OUT, 12, 2, 2),
                    new Rule(9, OUT, 16, 0, 2), new Rule(13, OUT, 18, 0, 2), new Rule(12, OUT, 20, 0, 1), new Rule(11, OUT, 21, 0, 1),
                    new Rule(14, OUT, 22, 0, 1), new Rule(15, OUT, 23, 0, 1), new Rule(23, OUT, 24, 0, 2), new Rule(24, OUT, 26, 0, 2),
                    new Rule(5, CONF, 0, 0, 4), new Rule(6, CONF, 4, 0, 4), new Rule(25, CONF, 8, 0, 4) } } },
            { 4, new Spec { Sizes = new[] { 0, 8, 0, 0, 0 },
                Rules = new[] { new Rule(2, CONF, 0, 0, 4), new Rule(4, CONF, 4, 0, 2), new Rule(3, CONF, 6, 0, 1), new Rule(5, CONF, 7, 0, 1) } } },
            { 5, new Spec { Sizes = new[] { 41, 2, 8, 132, 153 }, Rules = new[] { new Rule(10, OUT, 3, 0, 4) },
                // each sample's time is the period set
                LoopBack = new[] { 21, OUT, 3, 4 } } },
            { 6, new Spec { Sizes = new[] { 46, 2, 68, 72, 23 }, MeasuringAt = 16,
                Rules = new[] { new Rule(7, OUT, 0, 0, 4), new Rule(8, OUT, 8, 0, 1), new Rule(6, OUT, 18, 0, 1), new Rule(3, OUT, 21, 0, 1),
                    new Rule(10, OUT, 22, 0, 2), new Rule(1, OUT, 24, 0, 1), new Rule(16, OUT, 25, 0, 1), new Rule(14, OUT, 26, 0, 4),
                    new Rule(15, OUT, 30, 0, 4), new Rule(17, OUT, 34, 0, 12), new Rule(9, CONF, 0, 0, 2), new Rule(0xD9, OUT, 14, 0, 4),
                    new Rule(0xDA, OUT, 19, 0, 1) },
                // a 20 ms period on range 1 (1 uA); no bias supply; the 1 M ranges of 1, 2, 5 and 10 uA fitted, the others off
                // (-1); factory calibration gain 1 and zero offsets, all valid; a steady 2.5 nA on its input
                Preset = b => { BitConverter.GetBytes(0.02f).CopyTo(b[OUT], 0); BitConverter.GetBytes(1e-6f).CopyTo(b[OUT], 4);
                    Ranges(b[VAL], 4, -1f, 1, 16); Ranges(b[VAL], 4, 1e-6f, 2, 2); Ranges(b[VAL], 12, 5e-6f, 2, 2);
                    BitConverter.GetBytes(0x1FFFFu).CopyTo(b[CAL], 0); BitConverter.GetBytes(1f).CopyTo(b[CAL], 4); BitConverter.GetBytes(2.5e-9f).CopyTo(b[IO], 19); } } },
            { 7, new Spec { Sizes = new[] { 25, 2, 68, 72, 23 }, Fetch = new byte[] { 13 },
                Rules = new[] { new Rule(7, OUT, 0, 0, 4), new Rule(8, OUT, 8, 0, 1), new Rule(6, OUT, 18, 0, 1), new Rule(3, OUT, 21, 0, 1),
                    new Rule(10, OUT, 22, 0, 2), new Rule(1, OUT, 24, 0, 1), new Rule(9, CONF, 0, 0, 2), new Rule(0xD9, OUT, 14, 0, 4),
                    new Rule(0xDA, OUT, 19, 0, 1) },
                LoopBack = new[] { 17, OUT, 8, 1 },
                // 1000 V bias supply, 16 ranges from 2 nA up, each double the one before, and a steady 2.5 nA on its input
                Preset = b => { BitConverter.GetBytes((short)1000).CopyTo(b[VAL], 2); Ranges(b[VAL], 4, 2e-9f, 2, 16); BitConverter.GetBytes(2.5e-9f).CopyTo(b[IO], 19); } } },
            { 8, new Spec { Sizes = new[] { 45, 52, 24, 80, 28 }, Fetch = new byte[] { 7 },
                Rules = new[] { new Rule(10, OUT, 1, 1, 4, 4, 2), new Rule(8, OUT, 0, 0, 0, 0, 4), new Rule(4, OUT, 9, 0, 4),
                    new Rule(6, CONF, 0, 1, 1, 1, 2), new Rule(3, CONF, 2, 0, 0, 0, 4), new Rule(5, CONF, 3, 0, 13),
                    new Rule(11, CONF, 16, 1, 4, 4, 2), new Rule(1, CAL, 0, 0, 80) },
                LoopBack = new[] { 17, OUT, 0, 1, 20, OUT, 1, 8 },
                // model 4
                Preset = b => { b[VAL][1] = (byte)'4'; } } },
            { 9, new Spec { Sizes = new[] { 45, 2, 12, 17, 32, 32, 29 }, Fetch = new byte[] { 14, 15 },
                Rules = new[] { new Rule(6, OUT, 0, 0, 1), new Rule(5, OUT, 1, 0, 1), new Rule(2, OUT, 2, 0, 1), new Rule(8, OUT, 3, 0, 4),
                    new Rule(8, OUT, 11, 4, 1), new Rule(9, OUT, 7, 0, 4), new Rule(9, OUT, 11, 4, 1), new Rule(19, OUT, 12, 0, 1),
                    new Rule(7, OUT, 21, 0, 1), new Rule(12, OUT, 25, 0, 2), new Rule(17, OUT, 27, 0, 4), new Rule(10, OUT, 31, 0, 2),
                    new Rule(10, OUT, 35, 2, 2), new Rule(10, OUT, 39, 4, 2), new Rule(10, OUT, 41, 6, 2), new Rule(22, OUT, 43, 0, 1),
                    new Rule(24, OUT, 44, 0, 1), new Rule(11, CONF, 0, 0, 2), new Rule(20, 5, 0, 0, 32), new Rule(0xD9, OUT, 17, 0, 4),
                    new Rule(0xDA, OUT, 22, 0, 1) },
                // PID setup (read back as written) and PID data; a steady 2.5 nA and 5 nA on its inputs, 1 s samples
                Answers = new[] { 21, 5, 23, 6 },
                Preset = b => { BitConverter.GetBytes(1f).CopyTo(b[IO], 20); BitConverter.GetBytes(2.5e-9f).CopyTo(b[IO], 24); BitConverter.GetBytes(5e-9f).CopyTo(b[IO], 28); } } },
            { 10, new Spec { Sizes = new[] { 5, 14, 4, 2, 46 }, LoopBack = new[] { 17, OUT, 0, 1 },
                // model A, 8 inputs and 8 outputs, on its test plug (see B10Plug)
                Preset = b => { b[VAL][1] = (byte)'A'; b[VAL][2] = b[VAL][3] = 8; } } },
            { 11, new Spec { Sizes = new[] { 4, 4, 2, 0, 28 }, Rules = new[] { new Rule(1, OUT, 0, 0, 0, 0, 24) },
                LoopBack = new[] { 12, CONF, 0, 4, 16, OUT, 0, 4 },
                // the 24 mode switches, kept in the unused configuration block, stand at Auto
                Preset = b => { b[CONF][0] = b[CONF][1] = b[CONF][2] = 0xFF; } } },
            { 12, new Spec { Sizes = new[] { 29, 2, 68, 199, 150 }, Fetch = new byte[] { 13 },
                Rules = new[] { new Rule(7, OUT, 0, 0, 4), new Rule(8, OUT, 8, 0, 1), new Rule(14, OUT, 9, 0, 1), new Rule(6, OUT, 18, 0, 1),
                    new Rule(3, OUT, 21, 0, 1), new Rule(10, OUT, 26, 0, 2), new Rule(1, OUT, 28, 0, 1), new Rule(9, CONF, 0, 0, 2) },
                LoopBack = new[] { 17, OUT, 8, 1 },
                // 1000 V bias supply, 16 ranges from 2 uA up, each double the one before, a 1 ms period, every channel
                // calibrated with gain 1 + n/100, channel n reading n+1 nA
                Preset = b => { BitConverter.GetBytes((short)1000).CopyTo(b[VAL], 2); Ranges(b[VAL], 4, 2e-6f, 2, 16); BitConverter.GetBytes(0.001f).CopyTo(b[OUT], 0);
                    for (int n = 0; n < 32; n++) { BitConverter.GetBytes(1 + n / 100f).CopyTo(b[CAL], 5 + 4 * n); BitConverter.GetBytes((n + 1) * 1e-9f).CopyTo(b[IO], 22 + 4 * n); }
                    b[CAL][1] = b[CAL][2] = b[CAL][3] = b[CAL][4] = 0xFF; } } },
            { 13, new Spec { Sizes = new[] { 8, 2, 9, 86, 26 }, Fetch = new byte[] { 4 }, MeasuringAt = 16,
                Rules = new[] { new Rule(1, CAL, 0, 0, 86), new Rule(2, OUT, 0, 0, 4), new Rule(3, CONF, 0, 1, 1, 1, 2) },
                // an MFP-2.5 probe (model A); input gains 1; small steady offsets on its two inputs
                Preset = b => { b[VAL][0] = (byte)'A'; Ranges(b[CAL], 0, 1f, 1, 4);
                    BitConverter.GetBytes(0.001f).CopyTo(b[IO], 18); BitConverter.GetBytes(0.002f).CopyTo(b[IO], 22); } } },
            { 14, new Spec { Sizes = new[] { 66, 22, 28, 94, 42 },
                Rules = new[] { new Rule(6, OUT, 0, 0, 1), new Rule(8, OUT, 2, 0, 4), new Rule(9, OUT, 6, 0, 4), new Rule(12, OUT, 20, 0, 2),
                    new Rule(0xD9, OUT, 14, 0, 4), new Rule(0xDA, OUT, 19, 0, 1), new Rule(11, CONF, 0, 0, 2), new Rule(20, CAL, 81, 0, 1),
                    new Rule(20, CAL, 49, 1, 32) },
                // 1000 pF and 10 pF capacitors, a 1000 V bias supply, all four channels calibrated with gain 1; channel n reading
                // n+1 nA, the beam at (0.25, -0.5)
                Preset = b => { BitConverter.GetBytes((ushort)1000).CopyTo(b[VAL], 2); BitConverter.GetBytes((ushort)10).CopyTo(b[VAL], 4);
                    BitConverter.GetBytes((short)1000).CopyTo(b[VAL], 6); b[CAL][0] = 0x0F; Ranges(b[CAL], 1, 1f, 1, 8);
                    for (int n = 0; n < 4; n++) BitConverter.GetBytes((n + 1) * 1e-9f).CopyTo(b[IO], 18 + 4 * n);
                    BitConverter.GetBytes(0.25f).CopyTo(b[IO], 34); BitConverter.GetBytes(-0.5f).CopyTo(b[IO], 38); } } },
            { 15, new Spec { Sizes = new[] { 55, 2, 8, 13, 22 }, Fetch = new byte[] { 15 },
                Rules = new[] { new Rule(6, OUT, 0, 0, 1), new Rule(2, OUT, 1, 0, 1), new Rule(8, OUT, 2, 0, 4), new Rule(9, OUT, 6, 0, 4),
                    new Rule(7, OUT, 18, 0, 1), new Rule(12, OUT, 20, 0, 2), new Rule(10, OUT, 22, 0, 2), new Rule(10, OUT, 30, 2, 2),
                    new Rule(10, OUT, 36, 4, 2), new Rule(5, OUT, 38, 0, 2), new Rule(17, OUT, 40, 0, 1), new Rule(13, OUT, 41, 0, 1),
                    new Rule(18, OUT, 42, 0, 1), new Rule(19, OUT, 43, 0, 4), new Rule(20, OUT, 47, 0, 1), new Rule(11, CONF, 0, 0, 2) },
                // a 1 s period, capacitors of 10 and 1000 pF, a 1000 V bias supply, calibrated with gains 1, 2.5 nC a period
                Preset = b => { BitConverter.GetBytes(1f).CopyTo(b[OUT], 2); BitConverter.GetBytes((ushort)10).CopyTo(b[VAL], 2);
                    BitConverter.GetBytes((ushort)1000).CopyTo(b[VAL], 4); BitConverter.GetBytes((short)1000).CopyTo(b[VAL], 6);
                    b[CAL][0] = 1; BitConverter.GetBytes(1f).CopyTo(b[CAL], 1); BitConverter.GetBytes(1f).CopyTo(b[CAL], 5);
                    BitConverter.GetBytes(2.5e-9f).CopyTo(b[IO], 18); } } },
            { 16, new Spec { Sizes = new[] { 96, 96, 92, 192, 60 }, Fetch = new byte[] { 10 }, MeasuringAt = 16,
                Rules = new[] { new Rule(5, CONF, 0, 0, 4), new Rule(4, CONF, 4, 1, 5, 44, 2), new Rule(6, CONF, 9, 1, 1, 44, 2),
                    new Rule(7, CONF, 10, 1, 1, 44, 2), new Rule(8, CONF, 12, 1, 36, 44, 2), new Rule(1, CAL, 0, 1, 40, 96, 2),
                    new Rule(2, CAL, 48, 1, 20, 96, 2), new Rule(3, CAL, 76, 1, 20, 96, 2), new Rule(13, OUT, 4, 0, 1),
                    new Rule(14, IO, 20, 1, 4, 4, 2), new Rule(15, IO, 28, 1, 4, 4, 2) },
                // probes at 25 and 24 C in steady fields of 1.5 and -0.5
                Preset = b => { BitConverter.GetBytes(25f).CopyTo(b[IO], 36); BitConverter.GetBytes(1.5f).CopyTo(b[IO], 40);
                    BitConverter.GetBytes(24f).CopyTo(b[IO], 44); BitConverter.GetBytes(-0.5f).CopyTo(b[IO], 48); } } },
        };

        /// <summary>
        /// The M400 answers as device type 2, like the M40, with its own blocks: digital outputs wired back to its digital
        /// inputs and its four analog outputs to its first four analog inputs; input ranges of 10, 5, 2.5 and 1.25 V.
        /// </summary>
        private static readonly Spec M400 = new Spec { Sizes = new[] { 18, 34, 16, 0, 46 },
            Rules = new[] { new Rule(4, OUT, 2, 1, 4, 4, 4), new Rule(3, OUT, 0, 0, 0, 0, 16), new Rule(1, CONF, 0, 1, 4, 4, 8),
                new Rule(2, CONF, 32, 0, 0, 0, 16) },
            LoopBack = new[] { 12, OUT, 0, 2, 14, OUT, 2, 16 }, Preset = b => Ranges(b[VAL], 0, 10f, 0.5f, 4) };

        /// <summary>Writes count range floats from offset on, the first given and each next one factor times the one before.</summary>
        private static void Ranges(byte[] block, int offset, float first, float factor, int count)
        {
            for (int i = 0; i < count; i++)
                BitConverter.GetBytes(first * (float)Math.Pow(factor, i)).CopyTo(block, offset + 4 * i);
        }

        /// <summary>Device type numbers by board name, for the command line.</summary>
        public static readonly string[] Names = { "", "I400", "M40", "D100", "S100", "I3200", "F100", "E1223", "M10", "I200", "B10",
            "N2400", "F3200", "H10", "I404", "IC101", "H20" };

        private readonly Spec spec;
        private readonly byte[][] blocks = new byte[5][];
        private readonly byte[] system = new byte[67];
        private readonly List<byte> received = new List<byte>();
        private readonly Dictionary<uint, byte[]> fpga = new Dictionary<uint, byte[]>();
        private readonly Dictionary<byte, byte[]> registers = new Dictionary<byte, byte[]>();
        private readonly DateTime started = DateTime.Now;
        private byte versionMajor = 1, versionMinor = 0, uploadMajor, uploadMinor;
        private uint samples;
        private DateTime pendingUntil = DateTime.MinValue;
        private readonly int[] encoders = new int[2];
        private bool setupChanged;
        private byte roiLength = 50;
        private int profileAt;

        public byte Address { get; private set; }
        public byte Type { get; private set; }

        /// <summary>What its output and configuration blocks hold, as GETOUTPUT and GETCONFIGURATION read them.</summary>
        public byte[] Outputs { get { lock (this) return (byte[])blocks[OUT].Clone(); } }
        public byte[] Configuration { get { lock (this) return (byte[])blocks[CONF].Clone(); } }

        /// <summary>Program blocks written with DLDATA, by address.</summary>
        public Dictionary<uint, byte[]> Program = new Dictionary<uint, byte[]>();

        public LoopBoard(byte type, byte address) : this(type, address, null)
        {
        }

        private LoopBoard(byte type, byte address, Spec model)
        {
            Type = type;
            Address = address;
            spec = model;
            if (spec == null && !Specs.TryGetValue(type, out spec))
                spec = new Spec { Sizes = new int[5] };
            blocks = new byte[spec.Sizes.Length][];
            for (int i = 0; i < blocks.Length; i++)
                blocks[i] = new byte[spec.Sizes[i]];
            if (spec.Preset != null)
                spec.Preset(blocks);
            byte[] serial = System.Text.Encoding.ASCII.GetBytes(string.Format("SIM{0:D3}-{1:D3}", type, address));
            Array.Copy(serial, system, 10);
            system[10] = 5;     // comm timeout, s
            system[14] = 60;    // line frequency
        }

        /// <summary>"M10:3" or "8:3": board type (name or number) and address; "M400:3" for an M400.</summary>
        public static LoopBoard Parse(string text)
        {
            string[] parts = text.Split(':');
            if (parts[0].ToUpperInvariant() == "M400")
                return new LoopBoard(2, byte.Parse(parts[1]), M400);
            int type = Array.IndexOf(Names, parts[0].ToUpperInvariant());
            return new LoopBoard(type > 0 ? (byte)type : byte.Parse(parts[0]), byte.Parse(parts[1]));
        }

        /// <summary>The record the identify reply holds for this board.</summary>
        public byte[] Identity()
        {
            return new byte[] { Address, (byte)(Type < 16 ? Type << 4 : 0), Type, 0, 0 };
        }

        /// <summary>Connected, pending while an FPGA erase runs, and setup changed from a set of its outputs until they are read.</summary>
        public byte Status
        {
            get { return (byte)(0x01 | (DateTime.Now < pendingUntil ? 0x02 : 0) | (setupChanged ? 0x08 : 0)); }
        }

        /// <summary>
        /// Carries out a command and gives the reply data, or null for a command that has no reply. With header the IO reply
        /// starts with the 12-byte time and sample header a loop controller adds; on a serial loop the host adds it.
        /// </summary>
        public byte[] Answer(byte command, byte[] data, bool header, out int errorCode)
        {
            errorCode = 0;
            lock (this)
            {
                switch (command)
                {
                    case 0xF0:  // SENDIO
                    case 0xD4:  // DATASTREAM
                        return spec.IoCommand == 0xF0 ? Io(header) : new byte[0];
                    case 0xF2:  // CONNECT
                        return new byte[] { 0, Type, versionMinor, versionMajor, 0, 0, 1, 1, (byte)spec.Sizes[IO], (byte)spec.Sizes[OUT], 0 };
                    case 0xF9:
                        setupChanged = false;
                        return (byte[])blocks[OUT].Clone();
                    case 0xF8: return (byte[])blocks[CONF].Clone();
                    case 0xFB: return (byte[])blocks[VAL].Clone();
                    case 0xF6: return (byte[])blocks[CAL].Clone();
                    case 0xF7: return (byte[])system.Clone();   // GETCONFIGURATIONSYSTEM
                    case 0xFA:  // GETSTATUS
                        byte[] status = new byte[20];
                        status[5] = Status;
                        return status;
                    case 0xBF: return new byte[1];              // GETERRORREASON: none
                    case 0xC8: Copy(data, 0, system, 0, 10); return new byte[0];   // SYSTEMSERIALNUMBER
                    case 0xC4: Copy(data, 0, system, 10, 1); return new byte[0];   // SYSTEMCOMMTIMEOUT
                    case 0xC7: Copy(data, 0, system, 11, 1); return new byte[0];   // SYSTEMSAFESTATE
                    case 0xC3: Copy(data, 0, system, 12, 1); return new byte[0];   // SYSTEMCOMMTERMINAL
                    case 0xC0: Copy(data, 0, system, 13, 1); return new byte[0];   // SYSTEMCOMMCHECKSUM
                    case 0xC5: Copy(data, 0, system, 14, 1); return new byte[0];   // SYSTEMFREQUENCY
                    case 0xC1: return null;                     // SYSTEMCOMMECHO: the loop passes everything on anyway
                    case 0xF3:  // DLSTART: version minor, major
                        uploadMinor = data[0];
                        uploadMajor = data[1];
                        Program.Clear();
                        return new byte[0];
                    case 0xF4:  // DLDATA: address, 64 bytes
                        Program[BitConverter.ToUInt32(data, 0)] = Slice(data, 4, data.Length - 4);
                        return new byte[0];
                    case 0xF5:  // DLEND: the new program runs; no reply
                        versionMajor = uploadMajor;
                        versionMinor = uploadMinor;
                        return null;
                    case 0xE8:  // FPGAERASE: busy (pending) for a while
                        fpga.Clear();
                        pendingUntil = DateTime.Now.AddMilliseconds(600);
                        return new byte[0];
                    case 0xEA:  // DLFPGADATA: address, length, data
                        fpga[BitConverter.ToUInt32(data, 0)] = Slice(data, 5, data[4]);
                        return new byte[0];
                    case 0xE9:  // ULFPGADATA: address, length
                        byte[] block;
                        if (!fpga.TryGetValue(BitConverter.ToUInt32(data, 0), out block))
                        {
                            block = new byte[data[4]];
                            for (int i = 0; i < block.Length; i++)
                                block[i] = 0xFF;
                        }
                        return block;
                    case 0xE6:  // FPGA_WRITE_REGISTER: address, type, value
                        registers[data[0]] = (byte[])data.Clone();
                        return (byte[])data.Clone();
                    case 0xE5:  // FPGA_READ_REGISTER: address, type
                        byte[] register;
                        return registers.TryGetValue(data[0], out register) ? register : new byte[] { data[0], data[1], 0, 0, 0, 0 };
                }
                if ((command == 0xD6 || command == 0xD0) && spec.MeasuringAt >= 0)    // INITIATE, ABORT
                {
                    if (command == 0xD6)
                        blocks[IO][spec.MeasuringAt] |= 0x01;
                    else
                        blocks[IO][spec.MeasuringAt] &= 0xFE;
                    return new byte[0];
                }
                return BoardSpecific(command, data, header, ref errorCode);
            }
        }

        private byte[] BoardSpecific(byte command, byte[] data, bool header, ref int errorCode)
        {
            if (command == spec.IoCommand)
            {
                byte[] io = Io(header);
                io[1] = data[0];    // the block asked for
                return io;
            }
            if (Type == 10 && (command == 3 || command == 4))
                return B10Plug(command, data);
            if (Type == 4 && command == 1)  // S100 Write: a loop-back plug on its serial port
            {
                received.AddRange(data);
                return new byte[0];
            }
            if (Type == 3 && command == 22) // D100 SETROI: the number of bins, then the bins
            {
                roiLength = data[0];
                return new byte[0];
            }
            if (Type == 3 && command == 18) // D100 GETROI: the count of each ROI bin after the average current; nothing is counted
            {
                byte[] roi = new byte[5 + 4 * roiLength];
                roi[0] = roiLength;
                return roi;
            }
            if (Type == 14 && command == 15) // I404 FETCHEXTERNAL: the bias supply reads back the bias set
                return BitConverter.GetBytes((float)BitConverter.ToInt16(blocks[OUT], 20));
            if (Type == 9 && command == 25) // I200 PROFILEREAD
                return Profile();
            if (Type == 9 && command == 24) // I200 PROFILE: a new sweep starts from its first point
                profileAt = 0;
            for (int i = 0; i + 1 < spec.Answers.Length; i += 2)
                if (spec.Answers[i] == command)
                    return (byte[])blocks[spec.Answers[i + 1]].Clone();
            if (Array.IndexOf(spec.Fetch, command) >= 0)
                return BitConverter.GetBytes(25.0f);
            // The setup counts as changed when a set command changes the outputs (not when it writes what they hold).
            byte[] outputs = (byte[])blocks[OUT].Clone();
            foreach (Rule rule in spec.Rules)
            {
                if (rule.Command != command)
                    continue;
                byte[] target = blocks[rule.Block];
                if (rule.Length == 0)
                {
                    if (data[0] >= rule.Count)
                    {
                        errorCode = DataOutOfRange;
                        break;
                    }
                    if (data[1] != 0)
                        target[rule.Offset + data[0] / 8] |= (byte)(1 << (data[0] % 8));
                    else
                        target[rule.Offset + data[0] / 8] &= (byte)~(1 << (data[0] % 8));
                    continue;
                }
                int offset = rule.Offset;
                if (rule.Stride > 0)
                {
                    if (data[0] >= rule.Count)
                    {
                        errorCode = DataOutOfRange;
                        break;
                    }
                    offset += data[0] * rule.Stride;
                }
                Copy(data, rule.From, target, offset, rule.Length);
            }
            setupChanged |= !System.Linq.Enumerable.SequenceEqual(outputs, blocks[OUT]);
            return new byte[0];
        }

        /// <summary>
        /// The B10 on its test plug: OutputDigital (3) sets output data[0] (255: all) to data[1], the outputs are wired back to
        /// its inputs, and outputs 0-1 and 4-5 are the phases of encoders A and B, whose counts EncoderReset (4) clears.
        /// </summary>
        private byte[] B10Plug(byte command, byte[] data)
        {
            byte outputs = blocks[OUT][0];
            if (command == 4)
                encoders[data[0] & 1] = 0;
            else if (data[0] == 0xFF)
                outputs = (byte)(data[1] != 0 ? 0xFF : 0);
            else
                outputs = (byte)(data[1] != 0 ? outputs | 1 << data[0] : outputs & ~(1 << data[0]));
            for (int e = 0; e < 2; e++)
            {
                int step = (Phase(outputs, 4 * e) - Phase(blocks[OUT][0], 4 * e) + 4) % 4;
                encoders[e] += step == 1 ? 1 : step == 3 ? -1 : 0;
                BitConverter.GetBytes(encoders[e]).CopyTo(blocks[IO], 18 + 4 * e);
            }
            blocks[OUT][0] = outputs;
            return new byte[0];
        }

        /// <summary>
        /// The I200's profile: its DAC swept over the points and limits of its PID setup (block 5), read up to 16 points at a
        /// time as the count, the first point's index, then each point's input current and DAC monitor; after the last point
        /// the sweep starts over.
        /// </summary>
        private byte[] Profile()
        {
            byte[] setup = blocks[5];
            int points = BitConverter.ToUInt16(setup, 22);
            if (profileAt >= points)
                profileAt = 0;
            int count = Math.Min(16, points - profileAt);
            float low = BitConverter.ToSingle(setup, 24), step = (BitConverter.ToSingle(setup, 28) - low) / Math.Max(1, points);
            byte[] reply = new byte[3 + 8 * count];
            reply[0] = (byte)count;
            BitConverter.GetBytes((ushort)profileAt).CopyTo(reply, 1);
            for (int i = 0; i < count; i++)
            {
                Array.Copy(blocks[IO], 24, reply, 3 + 8 * i, 4);
                BitConverter.GetBytes(low + (profileAt + i) * step).CopyTo(reply, 7 + 8 * i);
            }
            profileAt += count;
            return reply;
        }

        /// <summary>Where a quadrature encoder stands with phase A on output bit and B on the next: 00, 10, 11, 01.</summary>
        private static int Phase(byte outputs, int bit)
        {
            int a = outputs >> bit & 1, b = outputs >> bit + 1 & 1;
            return b == 0 ? a : 3 - a;
        }

        /// <summary>The IO block: a new sample each poll (trigger count), inputs looped back from the outputs.</summary>
        private byte[] Io(bool header)
        {
            if (Type == 4)
            {
                // the bytes its serial port received since the last poll, after the time header a controller adds
                byte[] bytes = new byte[(header ? 12 : 0) + received.Count];
                if (header)
                    BitConverter.GetBytes((uint)((DateTime.Now - started).TotalMilliseconds * 10)).CopyTo(bytes, 0);
                received.CopyTo(bytes, bytes.Length - received.Count);
                received.Clear();
                return bytes;
            }
            byte[] io = blocks[IO];
            samples++;
            if (io.Length >= 16 && spec.IoCommand == 0xF0)
            {
                BitConverter.GetBytes((uint)((DateTime.Now - started).TotalMilliseconds * 10)).CopyTo(io, 0);
                BitConverter.GetBytes(samples).CopyTo(io, 4);
                BitConverter.GetBytes(samples).CopyTo(io, 8);
                BitConverter.GetBytes(samples).CopyTo(io, 12);
            }
            for (int i = 0; i + 3 < spec.LoopBack.Length; i += 4)
                Array.Copy(blocks[spec.LoopBack[i + 1]], spec.LoopBack[i + 2], io, spec.LoopBack[i], spec.LoopBack[i + 3]);
            if (header || spec.IoCommand != 0xF0)
                return (byte[])io.Clone();
            return Slice(io, 12, io.Length - 12);
        }

        private static void Copy(byte[] source, int from, byte[] target, int offset, int length)
        {
            Array.Copy(source, from, target, offset, Math.Min(length, Math.Min(source.Length - from, target.Length - offset)));
        }

        private static byte[] Slice(byte[] source, int from, int length)
        {
            byte[] part = new byte[Math.Max(0, Math.Min(length, source.Length - from))];
            Array.Copy(source, from, part, 0, part.Length);
            return part;
        }
    }
}
