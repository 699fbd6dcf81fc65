// Stand-in for a serial (8-bit) loop of boards on a pseudo-terminal: passes every message round the loop and the boards answer theirs.
using System;
using System.Collections.Generic;
using System.Threading;

namespace DeviceSim
{
    /// <summary>
    /// Frames on the loop: a start byte (0xA0 | n request, 0xB0 | n trigger; 0xD0 | n reply), the payload as nibbles
    /// (high first, one per byte) and an end byte (0x80 | n after a request, 0x90 | n after a reply), n being the payload
    /// length modulo 16. Request payload: address, command, data, checksum; reply payload: address, command, status, error
    /// code (2 bytes LE), data, checksum; the checksum is the low byte of the sum of the bytes before it.
    /// </summary>
    public class SerialLoop
    {
        private const int ERROR_MODULE_BAD_SAFETY_LINE = -907;

        private readonly List<LoopBoard> boards;
        private readonly List<byte> frame = new List<byte>();
        private Pty pty;
        private Thread thread;
        private volatile bool running;
        private volatile int brokenBefore = -1;

        public SerialLoop(params LoopBoard[] boards)
        {
            this.boards = new List<LoopBoard>(boards);
        }

        public IList<LoopBoard> Boards { get { return boards; } }

        /// <summary>The serial port name to give the program (a /dev/pts path).</summary>
        public string SlavePath { get { return pty.SlavePath; } }

        /// <summary>
        /// Breaks the loop in front of the board at this position (-1: whole). Nothing then comes round; the board after the
        /// break reports it instead.
        /// </summary>
        public int BrokenBefore
        {
            get { return brokenBefore; }
            set { brokenBefore = value; }
        }

        public void Start()
        {
            pty = Pty.Open();
            running = true;
            thread = new Thread(Run) { IsBackground = true, Name = "SerialLoop" };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            thread.Join();
            pty.Dispose();
        }

        private void Run()
        {
            byte[] buffer = new byte[4096];
            pty.Master.ReadTimeout = 50;
            while (running)
            {
                int count = pty.Master.Read(buffer, 0, buffer.Length);
                if (count > 0 && brokenBefore < 0)
                    pty.Master.Write(buffer, 0, count);     // round the loop back to the host
                for (int i = 0; i < count; i++)
                    Take(buffer[i]);
            }
        }

        /// <summary>Collects a request frame byte by byte and answers it once complete.</summary>
        private void Take(byte b)
        {
            if ((b & 0xE0) == 0xA0)
                frame.Clear();
            else if (frame.Count == 0)
                return;
            frame.Add(b);
            if (frame.Count < 2 || b != (0x80 | (frame[0] & 0x0F)))
                return;

            byte[] request = frame.ToArray();
            frame.Clear();
            byte[] payload = Decode(request);
            if (payload == null)
                return;
            int broken = brokenBefore;
            if (broken >= 0 && broken < boards.Count)
            {
                // The board after the break reports it for as long as the message would have taken to come round.
                byte[] notice = Reply(boards[broken].Address, payload[1], 0x01, ERROR_MODULE_BAD_SAFETY_LINE, new byte[0]);
                for (int sent = 0; sent < request.Length; sent += notice.Length)
                    pty.Master.Write(notice, 0, notice.Length);
                return;
            }
            if ((request[0] & 0xF0) == 0xB0)
                return;     // a trigger: every board acts, none answers

            byte address = payload[0], command = payload[1];
            byte[] data = new byte[payload.Length - 3];
            Array.Copy(payload, 2, data, 0, data.Length);
            byte[] reply = null;
            if (address == 31 && command == 194)
            {
                List<byte> ids = new List<byte> { (byte)boards.Count };
                foreach (LoopBoard board in boards)
                    ids.AddRange(board.Identity());
                reply = Reply(31, command, 0x01, 0, ids.ToArray());
            }
            else
            {
                LoopBoard board = boards.Find(x => x.Address == address);
                int error = 0;
                byte[] answer = board == null ? null : board.Answer(command, data, false, out error);
                if (answer != null)
                    reply = Reply(address, command, board.Status, error, answer);
            }
            if (reply != null)
                pty.Master.Write(reply, 0, reply.Length);
        }

        /// <summary>The payload of a request frame, or null when it is malformed or its checksum is wrong.</summary>
        private static byte[] Decode(byte[] request)
        {
            if ((request.Length & 1) != 0)
                return null;
            byte[] payload = new byte[(request.Length - 2) / 2];
            byte sum = 0;
            for (int i = 0; i < payload.Length; i++)
            {
                payload[i] = (byte)((request[1 + 2 * i] << 4) | request[2 + 2 * i]);
                if (i < payload.Length - 1)
                    sum += payload[i];
            }
            if (payload.Length < 3 || sum != payload[payload.Length - 1] || (payload.Length & 0x0F) != (request[0] & 0x0F))
                return null;
            return payload;
        }

        private static byte[] Reply(byte address, byte command, byte status, int error, byte[] data)
        {
            List<byte> payload = new List<byte> { address, command, status, (byte)error, (byte)(error >> 8) };
            payload.AddRange(data);
            byte sum = 0;
            foreach (byte b in payload)
                sum += b;
            payload.Add(sum);

            byte n = (byte)(payload.Count & 0x0F);
            List<byte> reply = new List<byte> { (byte)(0xD0 | n) };
            foreach (byte b in payload)
            {
                reply.Add((byte)(b >> 4));
                reply.Add((byte)(b & 0x0F));
            }
            reply.Add((byte)(0x90 | n));
            return reply.ToArray();
        }
    }
}
