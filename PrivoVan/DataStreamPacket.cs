/*
 * Channel values and the time they were integrated over travel as packets through a DataStream
 * queue that producer and consumer threads can share. Every member locks the queue itself.
 * ReadRange, GetFirst and ClearData remove packets, while TestSafeArray and GetStrings copy what
 * is queued and leave it in place.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PrivoVan
{
    /// <summary>
    /// One sample of a board's data stream: a value per channel and the time it was integrated over.
    /// </summary>
    [ComVisible(false)]
    public class DataStreamPacket
    {
        public double[] data;
        public double time;
    }

    /// <summary>
    /// A bounded first-in first-out store of packets, as the _DataStream interface describes.
    /// </summary>
    [ComVisible(false)]
    public class DataStream : _DataStream
    {
        /// <summary>
        /// Every member locks on this queue, so a count, a run of dequeues or a snapshot is one
        /// step as far as other threads are concerned.
        /// </summary>
        private readonly Queue<DataStreamPacket> packets = new Queue<DataStreamPacket>();
        private readonly int capacity;

        public DataStream(int capacity)
        {
            this.capacity = capacity;
        }

        public Int32 AvailableData()
        {
            lock (packets) return packets.Count;
        }

        public void ClearData()
        {
            lock (packets) packets.Clear();
        }

        public DataStreamPacket[] ReadRange(Int32 range, Int32 increment)
        {
            List<DataStreamPacket> taken = new List<DataStreamPacket>();
            lock (packets)
            {
                // Every packet looked at is dequeued, whether or not it is kept. With range 3 and
                // increment 2, packets 0 to 4 are removed and 0, 2 and 4 are returned. An
                // increment of 0 or less keeps every packet.
                for (int i = 0; taken.Count < range && packets.Count > 0; i++)
                {
                    DataStreamPacket packet = packets.Dequeue();
                    if (i % Math.Max(increment, 1) == 0)
                        taken.Add(packet);
                }
            }
            return taken.ToArray();
        }

        public DataStreamPacket[] TestSafeArray()
        {
            lock (packets) return packets.ToArray();
        }

        public DataStreamPacket GetFirst()
        {
            lock (packets) return packets.Count > 0 ? packets.Dequeue() : null;
        }

        public string[] GetStrings()
        {
            List<string> lines = new List<string>();
            lock (packets)
                foreach (DataStreamPacket packet in packets)
                    lines.Add(string.Join(",", Array.ConvertAll(packet.data, d => d.ToString())));
            return lines.ToArray();
        }
    }
}
