// Stand-in for an Ethernet loop controller (A300, A500) on UDP 127.0.0.1: carries messages to the boards of its loops and answers its own requests.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceSim
{
    /// <summary>
    /// One datagram is one message: a 20-byte header of five little-endian ints (header = kind | loop &lt;&lt; 8 | address &lt;&lt; 16
    /// | status &lt;&lt; 24, kind 0xA0 request / 0xD0 reply; data length; tag; command; flags = error code (low 16 bits) | controller
    /// state &lt;&lt; 16), the data and a checksum byte (low byte of the sum of the bytes before it). Loop 0 is the controller.
    /// </summary>
    public partial class LoopController
    {
        public const byte A300 = 240, A500 = 241;
        private const int ERROR_COMM_TIMEOUT = -902;
        private const byte BootState = 1;
        // The A500 counts a Connect state between Boot and Idle.
        private readonly byte RunState = 3, IdleState = 2;

        private readonly List<LoopBoard>[] loops;
        private readonly byte type;
        private UdpClient udp;
        private Thread thread;
        private volatile bool running;
        private byte state;
        private byte[] serial = System.Text.Encoding.ASCII.GetBytes("SIMCTRL001");
        private byte[] ip = { 0, 0, 0, 127 };     // as SetIpAddress sends it: 0, o3, o2, o1
        private uint ethernetMessages, syncErrors;
        private readonly uint[] pollMessages = new uint[10], pollErrors = new uint[10];
        private readonly byte[] lastError = new byte[10];
        private byte[] loopError = new byte[6];

        /// <summary>Code blocks written with DownloadData, by address; Booted is the program last booted.</summary>
        public Dictionary<uint, byte[]> Code = new Dictionary<uint, byte[]>();
        public int Booted = -1;

        /// <summary>A controller of the given type (240 A300, 241..244 A500) whose loop n (from 1) holds loops[n-1].</summary>
        public LoopController(int port, byte type, params LoopBoard[][] loops)
        {
            Port = port;
            this.type = type;
            this.loops = new List<LoopBoard>[loops.Length];
            for (int i = 0; i < loops.Length; i++)
                this.loops[i] = new List<LoopBoard>(loops[i]);
            if (type != A300)
            {
                IdleState = 3;
                RunState = 4;
            }
            state = RunState;
        }

        public int Port { get; private set; }

        public void Start()
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, Port));
            udp.Client.ReceiveTimeout = 50;
            running = true;
            thread = new Thread(Run) { IsBackground = true, Name = "LoopController" };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            thread.Join();
            udp.Close();
        }

        private void Run()
        {
            while (running)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] request;
                try
                {
                    request = udp.Receive(ref from);
                }
                catch (SocketException)
                {
                    continue;
                }
                byte[] reply = Answer(request);
                if (reply != null)
                    udp.Send(reply, reply.Length, from);
            }
        }

        private byte[] Answer(byte[] request)
        {
            ethernetMessages++;
            byte sum = 0;
            for (int i = 0; i < request.Length - 1; i++)
                sum += request[i];
            if (request.Length < 21 || sum != request[request.Length - 1] || BitConverter.ToInt32(request, 4) != request.Length - 21)
            {
                syncErrors++;
                return null;
            }
            int header = BitConverter.ToInt32(request, 0);
            byte loop = (byte)(header >> 8), address = (byte)(header >> 16);
            int tag = BitConverter.ToInt32(request, 8);
            byte command = (byte)BitConverter.ToInt32(request, 12);
            byte[] data = new byte[request.Length - 21];
            Array.Copy(request, 20, data, 0, data.Length);

            if (loop == 0)
            {
                int ownError = 0;
                byte[] own = Own(command, data, ref ownError);
                return Reply(0, 0, 0x01, tag, command, ownError, own);
            }
            if (loop < 10)
                pollMessages[loop]++;
            List<LoopBoard> boards = loop <= loops.Length ? loops[loop - 1] : new List<LoopBoard>();
            if (address == 31 && command == 194)
            {
                List<byte> ids = new List<byte> { (byte)boards.Count };
                foreach (LoopBoard b in boards)
                    ids.AddRange(b.Identity());
                return Reply(loop, 31, 0x01, tag, command, 0, ids.ToArray());
            }
            if (address == 31 && command == 193)
                return Reply(loop, 31, 0x01, tag, command, 0, new byte[0]);

            LoopBoard board = boards.Find(x => x.Address == address);
            if (board == null)
            {
                // Nothing answered on the loop: the controller reports the timeout and keeps it as the loop error.
                if (loop < 10)
                {
                    pollErrors[loop]++;
                    lastError[loop] = 1;
                }
                loopError = new byte[] { 1, loop, (byte)Math.Min(255, loopError[2] + 1), command, 0, 1, address };
                return Reply(loop, address, 0, tag, command, ERROR_COMM_TIMEOUT, new byte[0]);
            }
            int error;
            byte[] answer = board.Answer(command, data, true, out error);
            return answer == null ? null : Reply(loop, address, board.Status, tag, command, error, answer);
        }

        /// <summary>The controller's own requests (loop 0).</summary>
        private byte[] Own(byte command, byte[] data, ref int error)
        {
            List<byte> reply = new List<byte>();
            switch (command)
            {
                case 0xF2:  // CONNECT (discovery): connect layout, number of loops, serial number
                    reply.AddRange(new byte[] { 0, type, 0, 1, 0, 0, 1, 1, 0, 0, 0, (byte)loops.Length });
                    reply.AddRange(serial);
                    break;
                case 0xF8:  // GETCONFIGURATION: IP address, serial number
                    reply.AddRange(ip);
                    reply.AddRange(serial);
                    break;
                case 0xCB:  // SetIpAddress
                    Array.Copy(data, ip, Math.Min(4, data.Length));
                    break;
                case 0xC8:  // SYSTEMSERIALNUMBER
                    serial = new byte[10];
                    Array.Copy(data, serial, Math.Min(10, data.Length));
                    break;
                case 0xE9:  // GetProgramCounters: counts since the last report
                    reply.AddRange(BitConverter.GetBytes(ethernetMessages));
                    reply.AddRange(BitConverter.GetBytes(syncErrors));
                    reply.AddRange(BitConverter.GetBytes(0u));
                    foreach (uint count in pollMessages)
                        reply.AddRange(BitConverter.GetBytes(count));
                    foreach (uint count in pollErrors)
                        reply.AddRange(BitConverter.GetBytes(count));
                    reply.AddRange(lastError);
                    ethernetMessages = syncErrors = 0;
                    Array.Clear(pollMessages, 0, 10);
                    Array.Clear(pollErrors, 0, 10);
                    Array.Clear(lastError, 0, 10);
                    break;
                case 0xEA:  // GetLoopError: type, loop, consecutive, last command, status, count, data
                    reply.AddRange(loopError);
                    break;
                case 0xE1:  // Boot
                    Booted = data.Length > 0 ? data[0] : 0;
                    state = RunState;
                    break;
                case 0xE2:  // DownloadStart
                    Code.Clear();
                    state = BootState;
                    break;
                case 0xE3:  // DownloadData: address, 256 bytes
                    byte[] block = new byte[data.Length - 4];
                    Array.Copy(data, 4, block, 0, block.Length);
                    Code[BitConverter.ToUInt32(data, 0)] = block;
                    break;
                case 0xE4:  // DownloadStop
                    state = IdleState;
                    break;
                case 0xE6:  // GetOutput: the state (an A500 adds its scope's sample count and time)
                    reply.Add(state);
                    if (type != A300)
                        reply.AddRange(ScopeOutput());
                    break;
                default:
                    if (type != A300)
                        reply.AddRange(A500Own(command, data, ref error));
                    break;
            }
            return reply.ToArray();
        }

        private byte[] Reply(byte loop, byte address, byte status, int tag, byte command, int error, byte[] data)
        {
            byte[] reply = new byte[21 + data.Length];
            BitConverter.GetBytes(0xD0 | (loop << 8) | (address << 16) | (status << 24)).CopyTo(reply, 0);
            BitConverter.GetBytes(data.Length).CopyTo(reply, 4);
            BitConverter.GetBytes(tag).CopyTo(reply, 8);
            BitConverter.GetBytes((int)command).CopyTo(reply, 12);
            BitConverter.GetBytes((error & 0xFFFF) | (state << 16)).CopyTo(reply, 16);
            data.CopyTo(reply, 20);
            byte sum = 0;
            for (int i = 0; i < reply.Length - 1; i++)
                sum += reply[i];
            reply[reply.Length - 1] = sum;
            return reply;
        }
    }
}
