/*
 * Sends the A500's scope, gate counter and scaler commands as controller messages and turns their
 * replies into typed structs that are raised through events. Outgoing commands go through Send,
 * while replies come back through the overridden ProcessLoopMessage, which lets the base class
 * handle each message first and then switches on its command byte. Firmware and FPGA uploads each
 * run on a new thread as a chain of Requests. Each Request enqueues a critical message and blocks
 * on _replyIn until ProcessLoopMessage sees a reply with the same command byte. _pendingCommand,
 * _pendingReply and _replyIn are the state shared between an upload thread and the reply path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Loops
{
    /// <summary>
    /// The A500 loop controllers (all its device types share this class): the A300's loop
    /// commands, plus a ten-slot scope (each slot reads a board's input channels, drives an output
    /// with an uploaded waveform, or takes a digital clock or trigger), the gate counter of the GC
    /// type, and code and FPGA uploads.
    /// </summary>
    public class VALBEZA_A500LoopController : VALBEZA_A300LoopController
    {
        /// <summary>
        /// Loop-0 commands of the scope, the gate counter and the FPGA upload.
        /// </summary>
        public enum A500MessageCodes
        {
            /// <summary>
            /// The values are the command bytes on the wire, and ProcessLoopMessage switches on
            /// them cast to byte, so changing one changes which reply each case decodes.
            /// </summary>
            SetGateConfiguration = 0xA0,
            GetGCOutput = 0xA1,
            InitiateScaler = 0xA2,
            AbortScaler = 0xA3,
            SetScalerConfiguration = 0xA4,
            ReadScaler = 0xA5,
            FpgaErase = 0xA8,
            FpgaData = 0xA9,
            FpgaEnd = 0xAA,
            ScopeAssign = 0xB0,
            ScopeUnassign = 0xB1,
            ScopeSetWaveformSize = 0xB2,
            ScopeUploadWaveform = 0xB3,
            ScopeDigitalClock = 0xB4,
            ScopeDigitalTrigger = 0xB5,
            ScopeTimeBase = 0xB6,
            ScopeTrigger = 0xB7,
            ScopeRead = 0xB8
        }

        /// <summary>
        /// Samples read back: waveformNumber is the scope slot, 255 for the time axis (seconds).
        /// </summary>
        public struct ScopeReadData
        {
            /// <summary>
            /// Taken from reply byte 0, which echoes the first byte of the ScopeRead request.
            /// </summary>
            public byte waveformNumber;
            /// <summary>
            /// Reply bytes 1 to 4.
            /// </summary>
            public int startIndex;
            /// <summary>
            /// Reply bytes 5 and 6, read as a 16-bit value; it is not used to size data.
            /// </summary>
            public int numSamples;
            /// <summary>
            /// Holds as many floats as the bytes after the 7-byte header allow; it stays null when
            /// the read failed or the reply was short.
            /// </summary>
            public float[] data;
        }

        /// <summary>
        /// Samples per capture and the time between them in microseconds (0: the fastest rate).
        /// </summary>
        public struct DeviceScopeOutput
        {
            /// <summary>
            /// Decoded from bytes 1 to 2 of the GetOutput reply, with sampleTime from bytes 3 to 4.
            /// </summary>
            public short sampleCount;
            public short sampleTime;
        }

        /// <summary>
        /// One gate's inputs: the internal counter, then fibers 1 to 5.
        /// </summary>
        public struct GateConfiguration
        {
            /// <summary>
            /// Six flags. SetGateConfiguration reads indices 0 to 5, so a null array sends six zero
            /// bytes and a shorter array throws while the payload is built.
            /// </summary>
            public bool[] inputs;
        }

        /// <summary>
        /// The gate counter's setup: gates A to D and the scaler configuration.
        /// </summary>
        public struct DeviceGCOutput
        {
            /// <summary>
            /// Decoded as exactly four gates from reply bytes 0 to 23, six bytes per gate, in the
            /// layout SetGateConfiguration sends.
            /// </summary>
            public GateConfiguration[] gates;
            /// <summary>
            /// Reply bytes 24 to 33 hold triggerPoints, period, source and falling, in the same
            /// order and layout as SetScalerConfiguration's payload.
            /// </summary>
            public uint triggerPoints;
            public float period;
            public byte source;
            public bool falling;
        }

        /// <summary>
        /// A scaler read: the ten latest values, and entries[channel, n] for the numEntries periods
        /// completed since the last read. retries counts the reads that found no new period.
        /// </summary>
        public struct ScalerDataArray
        {
            /// <summary>
            /// The ten floats in reply bytes 2 to 41, widened to double.
            /// </summary>
            public double[] data;
            public int numEntries;
            public int retries;
            /// <summary>
            /// Each period takes 40 bytes, one float per channel, starting at byte 42; values the
            /// reply does not reach stay 0.
            /// </summary>
            public double[,] entries;
        }

        /// <summary>
        /// ComVisible(false) keeps this delegate type out of COM type export.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void ScopeReadDelegate(VALBEZABoard.ErrorCodes error, ScopeReadData data);

        /// <summary>
        /// Each event fires only from ProcessLoopMessage when a reply with its command byte
        /// arrives. The CommandReceived events carry only the error code.
        /// </summary>
        public event Action<DeviceScopeOutput> DeviceScopeOutputIn;
        public event ScopeReadDelegate ScopeReadIn;
        public event PSIElement.CommandReceived ScopeTriggerIn, ScopeDigitalClockIn, ScopeDigitalTriggerIn, ScopeUploadWaveformIn,
            ScopeAssignIn, ScopeTimeBaseIn, ScopeSetWaveformSizeIn, SetGCConfigurationIn;
        public event Action<DeviceGCOutput> DeviceGCOutputIn;
        public event Action<ScalerDataArray> ScalerDataIn;
        /// <summary>
        /// Raised with true when the FPGA upload thread starts and with false before success or
        /// failure is reported.
        /// </summary>
        public event Action<bool> FpgaUploadActiveToggled;
        public event PSIElement.UploadProgressDelegate FpgaUploadProgressChanged;
        public event Action FpgaUploadSuccess;

        /// <summary>
        /// The scope output last reported.
        /// </summary>
        public DeviceScopeOutput scopeOutput;

        /// <summary>
        /// The command byte that Request is waiting for; ProcessLoopMessage compares every incoming
        /// message against it.
        /// </summary>
        private byte _pendingCommand;
        /// <summary>
        /// Cleared before each request so that a reply from an earlier request cannot count as the
        /// answer.
        /// </summary>
        private VALBEZALoopInMessage _pendingReply;
        /// <summary>
        /// Set by ProcessLoopMessage on a matching reply. It auto-resets, so each WaitOne consumes
        /// one signal.
        /// </summary>
        private readonly AutoResetEvent _replyIn = new AutoResetEvent(false);

        /// <summary>
        /// Defaults the device type to DEVICE_TYPE_A500; other device types use the two-argument
        /// constructor.
        /// </summary>
        public VALBEZA_A500LoopController(IOStream Comms)
            : this(Comms, VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500)
        {
        }

        public VALBEZA_A500LoopController(IOStream Comms, VALBEZABoard.PSIDeviceTypes type)
            : base(Comms, type)
        {
        }

        #region Scope

        public void ScopeAssignWaveform(byte slot, byte loop, byte address, byte channel, bool output, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Five-byte payload: slot, loop, address and channel, then 1 to drive an output with
            // the slot's waveform or 0 to read inputs.
            Send(A500MessageCodes.ScopeAssign, new byte[] { slot, loop, address, channel, (byte)(output ? 1 : 0) }, background, priority);
        }

        public void ScopeUnassignWaveform(byte slot, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Send(A500MessageCodes.ScopeUnassign, new byte[] { slot }, background, priority);
        }

        public void ScopeSetWaveformSize(uint size, PSIMessageConcurrency background = PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            // The size goes out as four bytes in the host byte order that BitConverter uses.
            Send(A500MessageCodes.ScopeSetWaveformSize, BitConverter.GetBytes(size), background, priority);
        }

        public void ScopeUploadWaveformSegment(byte slot, short offset, short length, float[] samples, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Layout: byte 0 is the slot, bytes 1 to 2 the offset, bytes 3 to 4 the length, then
            // length floats of four bytes each. For example, length 10 gives 45 bytes. samples
            // must hold at least length values.
            byte[] data = new byte[5 + 4 * length];
            data[0] = slot;
            BitConverter.GetBytes(offset).CopyTo(data, 1);
            BitConverter.GetBytes(length).CopyTo(data, 3);
            for (int i = 0; i < length; i++)
                BitConverter.GetBytes(samples[i]).CopyTo(data, 5 + 4 * i);
            Send(A500MessageCodes.ScopeUploadWaveform, data, background, priority);
        }

        /// <summary>
        /// channel is the digital input from 1; slot the scope slot that keeps it.
        /// </summary>
        public void ScopeDigitalClock(byte channel, int slot, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The cast keeps only the low 8 bits of slot.
            Send(A500MessageCodes.ScopeDigitalClock, new byte[] { channel, (byte)slot }, background, priority);
        }

        public void ScopeDigitalTrigger(byte channel, int slot, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Send(A500MessageCodes.ScopeDigitalTrigger, new byte[] { channel, (byte)slot }, background, priority);
        }

        /// <summary>
        /// Microseconds between samples; 0 for the fastest rate.
        /// </summary>
        public void SetScopeTimeBase(short microseconds, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Send(A500MessageCodes.ScopeTimeBase, BitConverter.GetBytes(microseconds), background, priority);
        }

        /// <summary>
        /// Asks for the scope output (sample count and time), which GetOutput's reply carries.
        /// </summary>
        public void ScopeOutput(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The reply is decoded in the GetOutput case of ProcessLoopMessage, which updates
            // scopeOutput and raises DeviceScopeOutputIn.
            GetOutput(background, priority);
        }

        /// <summary>
        /// Starts a capture; the reply comes once it is taken or timeout ms have passed.
        /// </summary>
        public void ScopeTrigger(uint timeout, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Send(A500MessageCodes.ScopeTrigger, BitConverter.GetBytes(timeout), background, priority);
        }

        public void ScopeRead(byte waveform, int start, int count, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Seven-byte header: waveform, start as four bytes from offset 1, and count cut to 16
            // bits at offset 5. The reply echoes this header before the samples.
            byte[] data = new byte[7];
            data[0] = waveform;
            BitConverter.GetBytes(start).CopyTo(data, 1);
            BitConverter.GetBytes((short)count).CopyTo(data, 5);
            Send(A500MessageCodes.ScopeRead, data, background, priority);
        }

        #endregion

        #region Gate counter

        public void SetGateConfiguration(GateConfiguration[] gates, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Six bytes per gate, one per input. Four gates give 24 bytes, the same layout as the
            // first 24 bytes of the GetGCOutput reply.
            byte[] data = new byte[gates.Length * 6];
            for (int g = 0; g < gates.Length; g++)
                for (int i = 0; i < 6; i++)
                    data[g * 6 + i] = (byte)(gates[g].inputs != null && gates[g].inputs[i] ? 1 : 0);
            Send(A500MessageCodes.SetGateConfiguration, data, background, priority);
        }

        public void GetGCOutput(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // The request carries a two-byte zero payload; the reply is decoded into
            // DeviceGCOutput.
            Send(A500MessageCodes.GetGCOutput, new byte[2], background, priority);
        }

        /// <summary>
        /// Starts counting for the given number of periods (0: until aborted).
        /// </summary>
        public void InitiateScaler(uint cycles, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Send(A500MessageCodes.InitiateScaler, BitConverter.GetBytes(cycles), background, priority);
        }

        public void AbortScaler(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Send(A500MessageCodes.AbortScaler, new byte[2], background, priority);
        }

        /// <summary>
        /// triggerPoints UInt32.MaxValue is infinite; source is 1, 3 or 5.
        /// </summary>
        public void SetScalerConfiguration(uint triggerPoints, float period, byte source, bool falling, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Ten bytes: triggerPoints (0 to 3), period as a float (4 to 7), source (8) and the
            // falling flag (9).
            byte[] data = new byte[10];
            BitConverter.GetBytes(triggerPoints).CopyTo(data, 0);
            BitConverter.GetBytes(period).CopyTo(data, 4);
            data[8] = source;
            data[9] = (byte)(falling ? 1 : 0);
            Send(A500MessageCodes.SetScalerConfiguration, data, background, priority);
        }

        /// <summary>
        /// Reads the periods counted since the last read (ScalerDataIn comes only when there are
        /// any); UInt32.MaxValue stops the counting.
        /// </summary>
        public void ReadScaler(uint read, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            Send(A500MessageCodes.ReadScaler, BitConverter.GetBytes(read), background, priority);
        }

        #endregion

        #region Uploads

        /// <summary>
        /// Writes a binary firmware image to the controller in 256-byte blocks (DownloadStart,
        /// DownloadData with the block's address, DownloadStop) on its own thread; BootApplication
        /// then starts it.
        /// </summary>
        public new void UploadCode(byte[] codeBytes)
        {
            // Runs on its own thread because each Request can block for up to three master
            // timeouts.
            new Thread(delegate()
            {
                OnProgramUploadActiveToggled(true);
                OnFileUploadMessage("Sending Data...");
                // ok carries the chain forward: the first failed request ends the block loop and
                // skips DownloadStop.
                bool ok = Request(StandardMessageCodes.DownloadStart, new byte[1]);
                for (int address = 0; ok && address < codeBytes.Length; address += 256)
                {
                    // Each block is a 4-byte address followed by 256 data bytes. The data part is
                    // pre-filled with 0xFF so that a short last block is padded. For a 600-byte
                    // image, blocks go at 0, 256 and 512, and the last copies 88 bytes and pads
                    // 168.
                    byte[] block = new byte[260];
                    for (int i = 4; i < block.Length; i++)
                        block[i] = 0xFF;
                    BitConverter.GetBytes((uint)address).CopyTo(block, 0);
                    Array.Copy(codeBytes, address, block, 4, Math.Min(256, codeBytes.Length - address));
                    ok = Request(StandardMessageCodes.DownloadData, block);
                    // Progress is taken after each block. For 600 bytes, the first block gives
                    // (0+256)/600*100 = 42.
                    OnProgramUploadProgressChanged((int)((address + 256.0) / codeBytes.Length * 100.0));
                }
                // DownloadStop is sent only if every block succeeded.
                ok = ok && Request(StandardMessageCodes.DownloadStop, new byte[0]);
                if (ok)
                    OnFileUploadMessage("Upload complete");
                else
                    OnDownloadTimeoutError("Error uploading the application to the A500.");
                // Cleared on both success and failure.
                OnProgramUploadActiveToggled(false);
            }).Start();
        }

        /// <summary>
        /// Writes an FPGA image (Intel HEX records; other lines are skipped) in 128-byte blocks on
        /// its own thread: FpgaErase, FpgaData with address and length, FpgaEnd.
        /// </summary>
        public void UploadFpga(string path)
        {
            // Maps absolute byte addresses to values. It is sorted so that the last key is the
            // highest address used.
            SortedDictionary<uint, byte> image = new SortedDictionary<uint, byte>();
            try
            {
                // The upper 16 address bits from the latest type 04 record, added to each data
                // record's address.
                uint upper = 0;
                foreach (string text in File.ReadAllLines(path))
                {
                    string line = text.Trim();
                    if (!line.StartsWith(":"))
                        continue;
                    // Record fields in hex: count at 1 to 2, address at 3 to 6, type at 7 to 8,
                    // data from 9. For example, ":10010000…" is 16 data bytes at 0x0100.
                    int count = Convert.ToByte(line.Substring(1, 2), 16);
                    uint address = Convert.ToUInt16(line.Substring(3, 4), 16);
                    byte type = Convert.ToByte(line.Substring(7, 2), 16);
                    // Only types 04 and 00 change the image; every other record type is passed
                    // over.
                    if (type == 0x04)
                        upper = (uint)Convert.ToUInt16(line.Substring(9, 4), 16) << 16;
                    else if (type == 0x00)
                        for (int i = 0; i < count; i++)
                            image[upper + address + (uint)i] = Convert.ToByte(line.Substring(9 + 2 * i, 2), 16);
                }
            }
            catch (Exception)
            {
                // Any parse failure, such as a short line or bad hex, reports one error and starts
                // no upload thread.
                OnHexFileParseError("Error parsing HEX file.  It may be corrupted.");
                return;
            }
            // A file with no data records is reported and not uploaded.
            if (image.Count == 0)
            {
                OnHexFileParseError("No data in HEX file.");
                return;
            }

            new Thread(delegate()
            {
                if (FpgaUploadActiveToggled != null)
                    FpgaUploadActiveToggled(true);
                OnFpgaUploadText("Erasing...");
                bool ok = Request(A500MessageCodes.FpgaErase, new byte[2]);
                // Ends as the highest key, since SortedDictionary enumerates keys in ascending
                // order.
                uint last = 0;
                foreach (uint a in image.Keys)
                    last = a;
                // Blocks cover address 0 through last in 128-byte steps, and addresses missing
                // from the image are sent as 0xFF. For example, last = 0x1FF gives blocks at 0,
                // 128, 256 and 384.
                for (uint address = 0; ok && address <= last; address += 128)
                {
                    // 133 bytes: a 4-byte address, the length byte 128, then 128 data bytes.
                    byte[] block = new byte[133];
                    BitConverter.GetBytes(address).CopyTo(block, 0);
                    block[4] = 128;
                    for (uint i = 0; i < 128; i++)
                    {
                        byte value;
                        block[5 + i] = image.TryGetValue(address + i, out value) ? value : (byte)0xFF;
                    }
                    ok = Request(A500MessageCodes.FpgaData, block);
                    if (FpgaUploadProgressChanged != null)
                        FpgaUploadProgressChanged((int)((address + 128.0) / (last + 1) * 100.0));
                }
                // FpgaEnd is sent only if the erase and every block succeeded.
                ok = ok && Request(A500MessageCodes.FpgaEnd, new byte[2]);
                if (FpgaUploadActiveToggled != null)
                    FpgaUploadActiveToggled(false);
                if (ok)
                {
                    if (FpgaUploadSuccess != null)
                        FpgaUploadSuccess();
                }
                else
                {
                    OnFpgaUploadText("FPGA upload failed");
                    OnDownloadTimeoutError("Error uploading the FPGA image to the A500.");
                }
            }).Start();
        }

        /// <summary>
        /// Sends one upload request and waits for its reply: true when it came without an error.
        /// </summary>
        private bool Request(Enum command, byte[] data)
        {
            // Built for address 0 at HIGH priority as a LOOPSTANDARD message. Convert.ToByte
            // accepts both StandardMessageCodes and A500MessageCodes, and the enum name becomes
            // the message label.
            VALBEZALoopOutMessage9Bit outMessage = new VALBEZALoopOutMessage9Bit(0, PSIMessagePriority.HIGH, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, Convert.ToByte(command), data, command.ToString());
            outMessage.Critical = true;
            outMessage.BackgroundMessage = true;
            // The pending state is set before the message is enqueued so that a fast reply is
            // still matched.
            _pendingCommand = outMessage.Command;
            _pendingReply = null;
            _replyIn.Reset();
            ExplicitMessageEnqueue(outMessage);
            // True only if a matching reply signals within three master timeouts and carries error
            // code 0; a timeout gives false.
            return _replyIn.WaitOne(VALBEZALoop.MasterTimeout * 3) && _pendingReply != null && _pendingReply.ErrorCode == 0;
        }

        #endregion

        private void Send(A500MessageCodes command, byte[] data, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Does not wait; ProcessLoopMessage routes the reply to the matching event.
            ControllerMessageOut((byte)command, data, command.ToString(), background, priority);
        }

        protected override void ProcessLoopMessage(VALBEZALoopInMessage message)
        {
            // Runs the base handling first, so the A300 commands are still processed before the
            // A500 cases.
            base.ProcessLoopMessage(message);

            // Any incoming message with the pending command byte is taken as the reply, whether or
            // not an upload is running.
            if (message.Command == _pendingCommand)
            {
                _pendingReply = message;
                _replyIn.Set();
            }

            VALBEZABoard.ErrorCodes error = (VALBEZABoard.ErrorCodes)message.ErrorCode;
            byte[] data = message.Data;
            switch (message.Command)
            {
                case (byte)StandardMessageCodes.GetOutput:
                    // Needs at least 5 bytes: byte 0 is skipped, then count and time. Shorter
                    // replies change nothing and raise no event.
                    if (data.Length >= 5)
                    {
                        scopeOutput.sampleCount = BitConverter.ToInt16(data, 1);
                        scopeOutput.sampleTime = BitConverter.ToInt16(data, 3);
                        if (DeviceScopeOutputIn != null)
                            DeviceScopeOutputIn(scopeOutput);
                    }
                    break;
                case (byte)A500MessageCodes.ScopeRead:
                    // On an error or a short reply, read stays default, but ScopeReadIn still
                    // fires with the error.
                    ScopeReadData read = new ScopeReadData();
                    if (error == VALBEZABoard.ErrorCodes.None && data.Length >= 7)
                    {
                        read.waveformNumber = data[0];
                        read.startIndex = BitConverter.ToInt32(data, 1);
                        read.numSamples = BitConverter.ToInt16(data, 5);
                        // The sample count comes from the remaining length. For example, a 47-byte
                        // reply holds 10 floats, and a trailing partial float is dropped by the
                        // integer division.
                        read.data = new float[(data.Length - 7) / 4];
                        for (int i = 0; i < read.data.Length; i++)
                            read.data[i] = BitConverter.ToSingle(data, 7 + 4 * i);
                    }
                    if (ScopeReadIn != null)
                        ScopeReadIn(error, read);
                    break;
                case (byte)A500MessageCodes.GetGCOutput:
                    // 34 bytes are needed: 24 gate bytes, 4 for triggerPoints, 4 for period, then
                    // source and falling. Nothing is decoded without a subscriber.
                    if (error == VALBEZABoard.ErrorCodes.None && data.Length >= 34 && DeviceGCOutputIn != null)
                    {
                        DeviceGCOutput output = new DeviceGCOutput();
                        output.gates = new GateConfiguration[4];
                        for (int g = 0; g < 4; g++)
                        {
                            output.gates[g].inputs = new bool[6];
                            for (int i = 0; i < 6; i++)
                                output.gates[g].inputs[i] = data[g * 6 + i] != 0;
                        }
                        output.triggerPoints = BitConverter.ToUInt32(data, 24);
                        output.period = BitConverter.ToSingle(data, 28);
                        output.source = data[32];
                        output.falling = data[33] != 0;
                        DeviceGCOutputIn(output);
                    }
                    break;
                case (byte)A500MessageCodes.ReadScaler:
                    // 42 bytes are the minimum: the two count bytes plus ten 4-byte latest values.
                    if (error == VALBEZABoard.ErrorCodes.None && data.Length >= 42 && ScalerDataIn != null)
                    {
                        ScalerDataArray scaler = new ScalerDataArray();
                        scaler.numEntries = data[0];
                        scaler.retries = data[1];
                        scaler.data = new double[10];
                        // Sized from the numEntries byte (0 to 255), so a reply with no new
                        // periods gives zero columns.
                        scaler.entries = new double[10, scaler.numEntries];
                        for (int c = 0; c < 10; c++)
                        {
                            scaler.data[c] = BitConverter.ToSingle(data, 2 + 4 * c);
                            // The bound stops any read that would pass the end of the reply. For
                            // example, numEntries 2 needs 42 + 80 = 122 bytes, and values beyond a
                            // short reply stay 0.
                            for (int n = 0; n < scaler.numEntries && 42 + 40 * n + 4 * c + 4 <= data.Length; n++)
                                scaler.entries[c, n] = BitConverter.ToSingle(data, 42 + 40 * n + 4 * c);
                        }
                        ScalerDataIn(scaler);
                    }
                    break;
                // These replies carry nothing but their error code, which is passed to the
                // matching event.
                case (byte)A500MessageCodes.ScopeTrigger: Raise(ScopeTriggerIn, error); break;
                case (byte)A500MessageCodes.ScopeDigitalClock: Raise(ScopeDigitalClockIn, error); break;
                case (byte)A500MessageCodes.ScopeDigitalTrigger: Raise(ScopeDigitalTriggerIn, error); break;
                case (byte)A500MessageCodes.ScopeUploadWaveform: Raise(ScopeUploadWaveformIn, error); break;
                case (byte)A500MessageCodes.ScopeAssign: Raise(ScopeAssignIn, error); break;
                case (byte)A500MessageCodes.ScopeTimeBase: Raise(ScopeTimeBaseIn, error); break;
                case (byte)A500MessageCodes.ScopeSetWaveformSize: Raise(ScopeSetWaveformSizeIn, error); break;
                case (byte)A500MessageCodes.SetGateConfiguration: Raise(SetGCConfigurationIn, error); break;
            }
        }

        /// <summary>
        /// The null check skips events that have no subscribers.
        /// </summary>
        private static void Raise(PSIElement.CommandReceived handler, VALBEZABoard.ErrorCodes error)
        {
            if (handler != null)
                handler(error);
        }

        /// <summary>
        /// The A500 reads no extra settings.
        /// </summary>
        public override void LoadXML(XmlNode loopNode)
        {
        }
    }
}
