// Stand-in for the A500's own functions on loop 0: its ten-slot scope (outputs play uploaded waveforms, inputs read what is driven on the same board channel), the GC gate counter (a 1 kHz pulse on each enabled gate input) and the FPGA upload.
using System;
using System.Collections.Generic;

namespace DeviceSim
{
    public partial class LoopController
    {
        private const int DataOutOfRange = -222, HardwareMissing = -241, DataNotAvailable = -401;
        private const double FastestSampleTime = 10e-6;    // s, time base 0

        private class Slot
        {
            public int Kind;    // 0 unassigned, 1 input, 2 output, 3 clock, 4 trigger
            public byte Loop, Address, Channel;
            public float[] Samples = new float[0];
        }

        private readonly Slot[] slots = { new Slot(), new Slot(), new Slot(), new Slot(), new Slot(), new Slot(), new Slot(), new Slot(), new Slot(), new Slot() };
        private uint scopeSize = 1024;
        private short timeBase;

        private readonly byte[] gates = new byte[24];
        private uint triggerPoints = uint.MaxValue, cycles;
        private float period = 0.1f;
        private byte source = 1, falling;
        private bool measuring;
        private DateTime scalerStart;
        private int reported, retries;

        /// <summary>FPGA blocks written with FpgaData, by address.</summary>
        public Dictionary<uint, byte[]> Fpga = new Dictionary<uint, byte[]>();

        /// <summary>Board channels a multi-channel (255) scope slot reads, by device type: F3200 32, B10 2.</summary>
        private static int ChannelCount(byte type)
        {
            return type == 12 ? 32 : type == 10 ? 2 : 1;
        }

        private byte[] ScopeOutput()
        {
            List<byte> reply = new List<byte>();
            reply.AddRange(BitConverter.GetBytes((short)scopeSize));
            reply.AddRange(BitConverter.GetBytes(timeBase));
            return reply.ToArray();
        }

        private LoopBoard Board(byte loop, byte address)
        {
            return loop >= 1 && loop <= loops.Length ? loops[loop - 1].Find(b => b.Address == address) : null;
        }

        /// <summary>What an output slot drives on the board channel at sample m, else 0.</summary>
        private float Driven(byte loop, byte address, int channel, int m)
        {
            foreach (Slot s in slots)
                if (s.Kind == 2 && s.Loop == loop && s.Address == address && (s.Channel == channel || s.Channel == 255) && m < s.Samples.Length)
                    return s.Samples[m];
            return 0;
        }

        private byte[] A500Own(byte command, byte[] data, ref int error)
        {
            List<byte> reply = new List<byte>();
            Slot slot;
            switch (command)
            {
                case 0xB0:  // ScopeAssign: slot, loop, address, channel (255 all), output
                    if (Board(data[1], data[2]) == null)
                    {
                        error = HardwareMissing;
                        break;
                    }
                    slot = slots[data[0]];
                    slot.Kind = data[4] != 0 ? 2 : 1;
                    slot.Loop = data[1];
                    slot.Address = data[2];
                    slot.Channel = data[3];
                    slot.Samples = new float[slot.Kind == 2 ? scopeSize : 0];
                    break;
                case 0xB1:  // ScopeUnassign
                    slots[data[0]].Kind = 0;
                    break;
                case 0xB2:  // ScopeSetWaveformSize
                    scopeSize = BitConverter.ToUInt32(data, 0);
                    foreach (Slot s in slots)
                        if (s.Kind == 2)
                            Array.Resize(ref s.Samples, (int)scopeSize);
                    break;
                case 0xB3:  // ScopeUploadWaveform: slot, offset, length, samples
                    slot = slots[data[0]];
                    int offset = BitConverter.ToInt16(data, 1), length = BitConverter.ToInt16(data, 3);
                    if (slot.Kind != 2 || offset + length > slot.Samples.Length)
                    {
                        error = DataOutOfRange;
                        break;
                    }
                    for (int i = 0; i < length; i++)
                        slot.Samples[offset + i] = BitConverter.ToSingle(data, 5 + 4 * i);
                    break;
                case 0xB4:  // ScopeDigitalClock: channel, slot
                case 0xB5:  // ScopeDigitalTrigger
                    slots[data[1]].Kind = command == 0xB4 ? 3 : 4;
                    slots[data[1]].Channel = data[0];
                    break;
                case 0xB6:  // ScopeTimeBase, us (0 fastest)
                    timeBase = BitConverter.ToInt16(data, 0);
                    break;
                case 0xB7:  // ScopeTrigger: every input slot captures what its board channels carry
                    foreach (Slot s in slots)
                    {
                        if (s.Kind != 1)
                            continue;
                        int n = s.Channel == 255 ? ChannelCount(Board(s.Loop, s.Address).Type) : 1;
                        s.Samples = new float[scopeSize * n];
                        for (int k = 0; k < s.Samples.Length; k++)
                            s.Samples[k] = Driven(s.Loop, s.Address, s.Channel == 255 ? k % n : s.Channel, k / n);
                    }
                    break;
                case 0xB8:  // ScopeRead: slot (255 the time axis), start, count
                    int start = BitConverter.ToInt32(data, 1), count = BitConverter.ToInt16(data, 5);
                    if (data[0] != 255 && (data[0] >= slots.Length || slots[data[0]].Kind != 1))
                    {
                        error = DataNotAvailable;
                        break;
                    }
                    reply.Add(data[0]);
                    reply.AddRange(BitConverter.GetBytes(start));
                    reply.AddRange(BitConverter.GetBytes((short)count));
                    double sampleTime = timeBase == 0 ? FastestSampleTime : timeBase * 1e-6;
                    for (int k = start; k < start + count; k++)
                    {
                        float[] samples = data[0] == 255 ? null : slots[data[0]].Samples;
                        float value = samples == null ? (float)(k * sampleTime) : k < samples.Length ? samples[k] : 0;
                        reply.AddRange(BitConverter.GetBytes(value));
                    }
                    break;
                case 0xA0:  // SetGateConfiguration: 4 gates x (counter, fibers 1-5)
                    Array.Copy(data, gates, Math.Min(24, data.Length));
                    break;
                case 0xA1:  // GetGCOutput
                    reply.AddRange(gates);
                    reply.AddRange(BitConverter.GetBytes(triggerPoints));
                    reply.AddRange(BitConverter.GetBytes(period));
                    reply.Add(source);
                    reply.Add(falling);
                    break;
                case 0xA4:  // SetScalerConfiguration: trigger points, period, source, edge
                    triggerPoints = BitConverter.ToUInt32(data, 0);
                    period = BitConverter.ToSingle(data, 4);
                    source = data[8];
                    falling = data[9];
                    break;
                case 0xA2:  // InitiateScaler: periods (0 until aborted)
                    cycles = BitConverter.ToUInt32(data, 0);
                    scalerStart = DateTime.Now;
                    reported = retries = 0;
                    measuring = period > 0;
                    break;
                case 0xA3:  // AbortScaler
                    measuring = false;
                    break;
                case 0xA5:  // ReadScaler: the periods counted since the last read, if any (UInt32.MaxValue stops)
                    if (BitConverter.ToUInt32(data, 0) == uint.MaxValue)
                        measuring = false;
                    int completed = reported;
                    if (measuring)
                    {
                        completed = (int)((DateTime.Now - scalerStart).TotalSeconds / period);
                        if (cycles > 0 && completed >= cycles)
                        {
                            completed = (int)cycles;
                            measuring = false;
                        }
                    }
                    int entries = Math.Min(30, completed - reported);
                    reported = completed;
                    if (entries == 0)
                    {
                        retries = Math.Min(255, retries + 1);
                        break;  // nothing new: an empty reply
                    }
                    float[] counts = new float[10];
                    for (int g = 0; g < 4; g++)
                        for (int i = 0; i < 6; i++)
                            counts[g] += gates[g * 6 + i] != 0 ? (float)Math.Round(1000 * period) : 0;
                    reply.Add((byte)entries);
                    reply.Add((byte)retries);
                    retries = 0;
                    for (int e = -1; e < entries; e++)
                        foreach (float c in counts)
                            reply.AddRange(BitConverter.GetBytes(c));
                    break;
                case 0xA8:  // FpgaErase
                    Fpga.Clear();
                    break;
                case 0xA9:  // FpgaData: address, length, data
                    byte[] block = new byte[data[4]];
                    Array.Copy(data, 5, block, 0, block.Length);
                    Fpga[BitConverter.ToUInt32(data, 0)] = block;
                    break;
            }
            return reply.ToArray();
        }
    }
}
