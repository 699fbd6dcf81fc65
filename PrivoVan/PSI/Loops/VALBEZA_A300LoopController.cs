/*
 * Drives an A300-type loop controller board over an IOStream. The public request methods queue
 * short 9-bit LOOPSTANDARD messages to loop 0 and return without waiting. Replies come back
 * through the overridden ProcessLoopMessage, which adds program counters into running totals or
 * copies loop-error frames into shared fields, then raises GetProgramCountersIn or GetLoopErrorIn.
 * FilterLoopControllerErrors turns a decoded reply's status into connection, timeout and
 * diagnostic events and tracks the board state exposed by State. A firmware upload runs on its own
 * thread and sets LockedOut. It sends DownloadStart, then 120 fixed 260-byte DownloadData blocks
 * built from text lines of programBytes, then DownloadStop, writing directly to Comms and reading
 * each reply itself.
 */
using System;
using PrivoVan.PSI.Boards;
using System.Threading;
using System.Xml;

namespace PrivoVan.PSI.Loops
{
    /// <summary>
    /// Inherits Comms, Type, LockedOut, Timeout_ms, the explicit message queue and the On... event
    /// raisers from VALBEZALoopController, and adds A300 commands and the upload sequence.
    /// </summary>
    public class VALBEZA_A300LoopController : VALBEZALoopController
    {

        #region Public Declarations

        public const byte MaxWaveforms = 5;

        /// <summary>
        /// The numeric values must match the loop-state byte in replies, because
        /// FilterLoopControllerErrors casts that byte straight into this enum.
        /// </summary>
        public enum A300States
        {
            ResetState = 0,

            BootState = 1,

            IdleState = 2,

            RunState = 3,

            ErrorState = 4,
            FatalState = 5
        }

        /// <summary>
        /// Each value is sent as the command byte of an outgoing message, and ProcessLoopMessage
        /// switches on the same values in a reply's Command; the value's ToString() name is passed
        /// as the last constructor argument.
        /// </summary>
        public enum StandardMessageCodes : int
        {
            CreateDevice = 0xE0,
            Boot = 0xE1,
            DownloadStart = 0xE2,
            DownloadData = 0xE3,
            DownloadStop = 0xE4,
            SetPoll = 0xE5,
            GetOutput = 0xE6,
            GetStatus = 0xE7,
            GetLoopBreaks = 0xE8,
            GetProgramCounters = 0xE9,
            GetLoopError = 0xEA
        }

        /// <summary>
        /// GetUpdateBytes serializes it as programNumber followed by program.
        /// </summary>
        public struct UpdateInfo
        {
            public byte programNumber;

            public byte[] program;
        }

        public enum StandardWaveformTypes
        {
            Square,
            Triangle,
            Sine
        }

        /// <summary>
        /// Filled from the first six bytes of a GetLoopError reply in field order; data receives
        /// whatever bytes follow.
        /// </summary>
        public struct LoopErrorData
        {
            public byte errorType;
            public byte loop;
            public byte loopConsecutiveFast;
            public byte lastCommand;
            public byte status;
            public byte count;
            public Byte[] data;
        }

        /// <summary>
        /// ResetProgramErrors sizes each array at 10 entries, and each reply adds to these totals
        /// rather than replacing them.
        /// </summary>
        public struct ProgramCountersData
        {
            public UInt32 ethernetMessages;
            public UInt32 ethernetSyncErrors;
            public UInt32 ethernetTagErrors;
            public UInt32[] loopPollMessages;
            public UInt32[] loopPollErrors;
            public Byte[] lastError;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetProgramCountersDelegate(VALBEZABoard.ErrorCodes error, ProgramCountersData data);

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void GetLoopErrorDelegate(VALBEZABoard.ErrorCodes error, LoopErrorData data);

        /// <summary>
        /// Raised only when a reply with the matching command arrives and a handler is already
        /// attached; replies that arrive with no handler are not kept for later subscribers.
        /// </summary>
        public event GetProgramCountersDelegate GetProgramCountersIn;
        public event GetLoopErrorDelegate GetLoopErrorIn;
      
        /// <summary>
        /// Read-only; only FilterLoopControllerErrors changes the backing value.
        /// </summary>
        public A300States State
        {
            get { return _LoopState; }
        }

        #endregion Public Declarations



        #region Private Declarations

        /// <summary>
        /// Starts as ErrorState, so the first reply reporting any other state counts as a change
        /// and raises OnLoopStateChanged in diagnostic mode.
        /// </summary>
        private A300States _LoopState = A300States.ErrorState;

        /// <summary>
        /// Running totals that persist between replies; each accepted GetProgramCounters reply adds
        /// to them until ResetProgramErrors rebuilds the arrays.
        /// </summary>
        private ProgramCountersData _programCounters = new ProgramCountersData();
        /// <summary>
        /// Reused for every loop-error reply, but its data array is replaced each time, so a
        /// handler that keeps an earlier array still sees the old bytes.
        /// </summary>
        private LoopErrorData _loopErrorData = new LoopErrorData();

        #endregion Private Declarations

        
        
        #region Methods

        /// <summary>
        /// Defaults the device type to DEVICE_TYPE_A300.
        /// </summary>
        public VALBEZA_A300LoopController(IOStream Comms)
            : this(Comms, VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A300)
        {

        }

        /// <summary>
        /// A null Comms throws a plain System.Exception after Type has been set, so no usable
        /// controller is produced.
        /// </summary>
        public VALBEZA_A300LoopController(IOStream Comms, VALBEZABoard.PSIDeviceTypes type)
        {
            ResetProgramErrors();

            Type = type;
            if (Comms != null)
            {
                this.Comms = Comms;
            }
            else
            {
                throw new Exception("IOStream object is null");
            }
        }


        /// <summary>
        /// gets the VALBEZA-A300 output mode
        /// </summary>
        public void GetOutput(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            // Sends two zero data bytes to loop 0 through the explicit queue; the reply is handled
            // later by ProcessLoopMessage.
            VALBEZALoopOutMessage9Bit outMessage = new VALBEZALoopOutMessage9Bit(0, priority, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, (byte)StandardMessageCodes.GetOutput, new byte[2], StandardMessageCodes.GetOutput.ToString());
            outMessage.LoopNumber = 0;
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitMessageEnqueue(outMessage);
        }




        /// <summary>
        /// Same request shape as GetOutput; the reply is added into _programCounters and delivered
        /// through GetProgramCountersIn.
        /// </summary>
        public void GetProgramCounters(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage9Bit outMessage = new VALBEZALoopOutMessage9Bit(0, priority, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, (byte)StandardMessageCodes.GetProgramCounters, new byte[2], StandardMessageCodes.GetProgramCounters.ToString());
            outMessage.LoopNumber = 0;
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitMessageEnqueue(outMessage);
        }

        /// <summary>
        /// The reply is parsed into _loopErrorData and delivered through GetLoopErrorIn, and only
        /// if a handler is attached when it arrives.
        /// </summary>
        public void GetLoopError(PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage9Bit outMessage = new VALBEZALoopOutMessage9Bit(0, priority, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, (byte)StandardMessageCodes.GetLoopError, new byte[2], StandardMessageCodes.GetLoopError.ToString());
            outMessage.LoopNumber = 0;
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitMessageEnqueue(outMessage);
        }

        
        /// <summary>
        /// Replaces the three arrays with fresh 10-entry arrays, so arrays already handed to
        /// GetProgramCountersIn handlers keep their old values and stop being updated.
        /// </summary>
        public void ResetProgramErrors()
        {
            _programCounters.loopPollMessages = new UInt32[10]; // 40 bytes
            _programCounters.loopPollErrors = new UInt32[10]; // 40 bytes
            _programCounters.lastError = new Byte[10]; // 10 bytes
            _programCounters.ethernetMessages = 0;
            _programCounters.ethernetSyncErrors = 0;
            _programCounters.ethernetTagErrors = 0;

            for (byte i = 0; i < 10; i++)
            {
                _programCounters.loopPollMessages[i] = 0;
                _programCounters.loopPollErrors[i] = 0;
                _programCounters.lastError[i] = 0;
            }

        }



        /// <summary>
        /// Parses command message received from the specified loop controller board and raises the corresponding event
        /// </summary>
        /// <param name="message">The message.</param>
        protected override void ProcessLoopMessage(VALBEZALoopInMessage message)
        {
            // Base processing runs first for every message; this override then handles only the
            // two A300 replies below and ignores all other commands.
            base.ProcessLoopMessage(message);

            switch (message.Command)
            {
                // 0xE9 - Get program counters
                case (byte)StandardMessageCodes.GetProgramCounters:
                    // Without a handler the reply is dropped entirely, so the counters are not
                    // accumulated either.
                    if (GetProgramCountersIn != null)
                    {
                        // initialize
                        Int32 index;
                        Byte lastErrorIn;
                        ProgramCountersData onData = new ProgramCountersData();

                        // 92 bytes is three 4-byte totals plus ten 4-byte poll counts and ten
                        // 4-byte poll errors (12 + 40 + 40); a non-zero error code or a shorter
                        // payload skips both accumulation and the event.
                        if ((message.ErrorCode == 0) && (message.Data.Length >= 92))
                        {
                            index = 0;
                            if (message.Data.Length >= 4 + 4 + 4 + 40 + 40)
                            {
                                // Values are added, not assigned, and BitConverter reads them in
                                // the machine's byte order; for example, a stored 100 plus a
                                // received 5 gives 105.
                                _programCounters.ethernetMessages += BitConverter.ToUInt32(message.Data, index); index += 4;
                                _programCounters.ethernetSyncErrors += BitConverter.ToUInt32(message.Data, index); index += 4;
                                _programCounters.ethernetTagErrors += BitConverter.ToUInt32(message.Data, index); index += 4;

                                for (int n = 0; n < 10; n++) { _programCounters.loopPollMessages[n] += BitConverter.ToUInt32(message.Data, index); index += 4; }
                                for (int n = 0; n < 10; n++) { _programCounters.loopPollErrors[n] += BitConverter.ToUInt32(message.Data, index); index += 4; }
                            }

                            // Only a payload of exactly 102 bytes carries the ten trailing
                            // last-error bytes after the first 92.
                            if (message.Data.Length == 102)
                            {
                                for (int n = 0; n < 10; n++)
                                {
                                    lastErrorIn = message.Data[index++];
                                    // A zero byte leaves the stored error in place, so each
                                    // lastError entry keeps the most recent non-zero value
                                    // received for it.
                                    if (lastErrorIn > 0)
                                    {
                                        _programCounters.lastError[n] = lastErrorIn;
                                    }
                                }
                            }

                            // Passes the shared struct, and its arrays are references, so the
                            // handler sees the same arrays that later replies keep adding to; the
                            // error code here is always zero because of the check above.
                            GetProgramCountersIn((VALBEZABoard.ErrorCodes)message.ErrorCode, _programCounters);
                        }
                    }
                    break;

                // 0xEA - Get loop error: type, loop, consecutive count, last command, status, count, then its data
                case (byte)StandardMessageCodes.GetLoopError:
                    // A payload of fewer than six bytes cannot hold the header, so that reply is
                    // dropped.
                    if ((GetLoopErrorIn != null) && (message.Data.Length >= 6))
                    {
                        _loopErrorData.errorType = message.Data[0];
                        _loopErrorData.loop = message.Data[1];
                        _loopErrorData.loopConsecutiveFast = message.Data[2];
                        _loopErrorData.lastCommand = message.Data[3];
                        _loopErrorData.status = message.Data[4];
                        _loopErrorData.count = message.Data[5];
                        // The trailing bytes go into a new array; for example, a 10-byte payload
                        // yields 4 data bytes, and a 6-byte payload yields an empty array.
                        _loopErrorData.data = new byte[message.Data.Length - 6];
                        Array.Copy(message.Data, 6, _loopErrorData.data, 0, _loopErrorData.data.Length);
                        GetLoopErrorIn((VALBEZABoard.ErrorCodes)message.ErrorCode, _loopErrorData);
                    }
                    break;
            }
        }
        #endregion Methods



        /// <summary>
        /// Sends a single data byte, the program number, to loop 0 through the explicit queue.
        /// </summary>
        public void BootApplication(byte number, PSIMessageConcurrency background, PSIMessagePriority priority)
        {
            VALBEZALoopOutMessage9Bit outMessage = new VALBEZALoopOutMessage9Bit(0, priority, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, (byte)StandardMessageCodes.Boot, new byte[] { number }, StandardMessageCodes.Boot.ToString());
            outMessage.LoopNumber = 0;
            outMessage.BackgroundMessage = (background == PSIMessageConcurrency.BackgroundMessage);
            ExplicitMessageEnqueue(outMessage);
        }

        /// <summary>
        /// Example: programNumber 2 with a 3-byte program returns 4 bytes, 2 followed by the three
        /// program bytes; a null program throws.
        /// </summary>
        private byte[] GetUpdateBytes(UpdateInfo update)
        {
            byte[] newBytes = new byte[1 + update.program.Length];

            newBytes[0] = update.programNumber;
            Array.Copy(update.program, 0, newBytes, 1, update.program.Length);

            return newBytes;    
        }

        /// <summary>
        /// Holds the caller's own array, not a copy, so changing it while an upload runs changes
        /// what is sent; ULCode and GetNextDataLine read it on the upload thread.
        /// </summary>
        byte[] programBytes;
        /// <summary>
        /// Returns at once and reports only through the On... events; codeBytes is parsed as text
        /// lines of hex characters, not as raw binary.
        /// </summary>
        public void UploadCode(byte[] codeBytes)
        {
            programBytes = codeBytes;
            new Thread(ULCode).Start();
        }

        /// <summary>
        /// Runs wait and clear, DownloadStart, 120 DownloadData blocks, DownloadStop and then a
        /// timed flash wait in that order, writing each message with Comms.Write and reading its
        /// reply here instead of using the queue; every exit path clears the explicit queue and
        /// resets LockedOut.
        /// </summary>
        private void ULCode()
        {
            byte[] receivedBytes;
            UpdateInfo pNumber;
            Byte loop = 0;
           
            if (VALBEZABoard.DiagnosticMode)
            {
                OnFileUploadMessage("Getting Ready...");
                OnProgramUploadActiveToggled(true);
            }

            // LockedOut stays true until one of the exit paths resets it; the wait of two timeouts
            // and the buffer clear discard bytes already pending before DownloadStart is sent.
            LockedOut = true;
            Thread.Sleep(Timeout_ms*2);
            Comms.ClearInBuffer();
            
            // pnumber = 0
            pNumber.programNumber = 0;
            pNumber.program = new byte[0];

            // start download
            VALBEZALoopOutMessage9Bit outMessage = new VALBEZALoopOutMessage9Bit(loop, PSIMessagePriority.HIGH, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, (byte)StandardMessageCodes.DownloadStart, GetUpdateBytes(pNumber), StandardMessageCodes.DownloadStart.ToString());
            outMessage.LoopNumber = loop;
            if (!Comms.Write(outMessage.GetByteArray()))
            {
                // A write failure always reports an error, while the read timeouts below raise
                // events only in diagnostic mode.
                ExplicitMessageQueueClear();
                LockedOut = false;
                OnProgramUploadActiveToggled(false);
                OnDownloadTimeoutError("Communication error writing to device.");
            }
            else
            {
                // Reads once after a fixed 500 ms, so a reply that arrives later counts as a
                // timeout.
                Thread.Sleep(500);
                receivedBytes = Comms.Read();
                VALBEZALoopInMessage9Bit inMessage = new VALBEZALoopInMessage9Bit();
                inMessage.OutMessage = outMessage;
                VALBEZALoop.ResponseMessageError error;
                if (receivedBytes != null)
                {
                    error = inMessage.DecodeMessage(receivedBytes);
                    // Its returned status is ignored; the check below uses the decoded error and
                    // inMessage.Error directly.
                    FilterLoopControllerErrors(error, inMessage);
                }
                else
                {
                    ExplicitMessageQueueClear();
                    LockedOut = false;
                    if (VALBEZABoard.DiagnosticMode)
                    {
                        OnProgramUploadActiveToggled(false);
                        OnDownloadTimeoutError("Timeout Error on DownloadStart");
                    }
                    return;
                }

                // A rejected DownloadStart ends the upload with no error message; in diagnostic
                // mode only the active flag is cleared.
                if ((error != VALBEZALoop.ResponseMessageError.OK) || inMessage.Error)
                {
                    ExplicitMessageQueueClear();
                    LockedOut = false;
                    if (VALBEZABoard.DiagnosticMode)
                    {
                        OnProgramUploadActiveToggled(false);
                    }
                }
                else
                {
                    if (VALBEZABoard.DiagnosticMode)
                    {
                        OnFileUploadMessage("Sending Data...");
                    }
                    // sending data
                    Byte[] flash = new Byte[programBytes.Length];
                    UInt32 line;
                    UInt32 value = 0;
                    UInt32 address;
                    // Each block is a 4-byte address followed by 256 data bytes.
                    UInt32 len = 260;
                    Boolean valid = true;
                    Boolean first = true;
                    Int32 dataLine, dataNext;
                    // Starts at the second line, so the first line of programBytes is never
                    // converted into data.
                    dataLine = GetNextDataLine(programBytes, 0);

                    // pNumber = 0
                    pNumber.programNumber = 0;
                    pNumber.program = new byte[len];

                    // loop through the lines
                    line = 0;
                    // line is the block address 0, 256, … 30464, giving 120 blocks; it is advanced
                    // right after the address is written, so inside the loop line == 30720 marks
                    // the last block.
                    while (line < 30720)
                    {
                        address = 0;

                        // add the address 
                        pNumber.program[address++] = (Byte)(line & 0xFF);
                        pNumber.program[address++] = (Byte)((line >> 8) & 0xFF);
                        pNumber.program[address++] = (Byte)((line >> 16) & 0xFF);
                        pNumber.program[address++] = (Byte)((line >> 24) & 0xFF);

                        line += 256;

                        // Once valid is false, every later block carries no data and consists only
                        // of padding.
                        if (valid)
                        {
                            // The first block starts with 32 bytes of 0xFF and then takes only
                            // seven lines, so 32 + 7 × 32 fills its 256 data bytes; later blocks
                            // take eight 32-byte lines.
                            if (first)
                            {
                                // add preset 32 bytes
                                for (int i = 0; i < 32; i++)
                                {
                                    pNumber.program[address++] = 0xFF;
                                }
                            }

                            // add 256 bytes 
                            for (int j = (first ? 1 : 0); j < 8; j++)
                            {
                                dataNext = GetNextDataLine(programBytes, dataLine);
                                // A line shorter than 12 characters or the end of input stops this
                                // block early; dataLine is not advanced, so the next block retries
                                // from the same position.
                                if (dataNext <= 0)
                                {
                                    break;
                                }
                                else
                                {
                                    // The first 12 characters of each line are skipped, and 16
                                    // characters per line, line ending included, are treated as
                                    // non-data; for example, a line spanning 80 characters from
                                    // dataLine to dataNext gives (80 − 16) / 2 = 32 bytes from 64
                                    // hex characters.
                                    Int32 chars = 12 + dataLine;
                                    Int32 bytes = ((dataNext - dataLine - 16) / 2);
                                    for (int i = 0; i < bytes; i++)
                                    {
                                        pNumber.program[address++] = DataToHex16(programBytes[chars], programBytes[chars + 1]);
                                        chars += 2;
                                    }
                                    // A line with fewer than 32 bytes is taken as the end of the
                                    // data, so this block is finished and later blocks carry only
                                    // padding.
                                    if (bytes < 32)
                                    {
                                        valid = false;
                                    }
                                }
                                dataLine = dataNext;
                            }
                            first = false;
                        }

                        // pad the rest with 0xFF
                        while (address < len)
                        {
                            // Only the final block is padded with 0x00 instead of 0xFF.
                            pNumber.program[address++] = (Byte)((line == 30720) ? 0x00 : 0xFF);
                        }

                        // value is never reset, so it sums the 64 little-endian words at offsets
                        // 4–259 of every block built so far, wrapping modulo 2^32.
                        for (int i = 4; i < len; i += 4)
                        {
                            value = unchecked(value + (UInt32)(pNumber.program[i + 0] + (pNumber.program[i + 1] * 256) + (pNumber.program[i + 2] * 65536) + (pNumber.program[i + 3] * 16777216)));
                        }

                        // On the last block the word at offsets 4–7 is replaced; when that word
                        // was zero padding, all words sent then sum to 0x12345678 modulo 2^32, and
                        // a running sum of 0x10, for example, writes 0x12345668.
                        if (line == 30720)
                        {
                            value = unchecked(0x12345678 - value);
                            address = 4;
                            pNumber.program[address++] = (Byte)(value & 0xFF);
                            pNumber.program[address++] = (Byte)((value >> 8) & 0xFF);
                            pNumber.program[address++] = (Byte)((value >> 16) & 0xFF);
                            pNumber.program[address++] = (Byte)((value >> 24) & 0xFF);
                        }

                        // send data
                        outMessage = new VALBEZALoopOutMessage9Bit(0, PSIMessagePriority.HIGH, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, (byte)StandardMessageCodes.DownloadData, pNumber.program, StandardMessageCodes.DownloadData.ToString());
                        outMessage.LoopNumber = 0;
                        inMessage.OutMessage = outMessage;

                        byte[] updateValues = GetUpdateBytes(pNumber);

                        if (!Comms.Write(outMessage.GetByteArray()))
                        {
                            ExplicitMessageQueueClear();
                            LockedOut = false;
                            OnProgramUploadActiveToggled(false);
                            OnDownloadTimeoutError("Communication error writing to device.");
                            return;
                        }
                        else
                        {
                            long time = 0;
                            // Polls about once per millisecond and gives up after roughly 1000
                            // empty reads; Thread.Sleep(1) can take longer than a millisecond, so
                            // the real wait may exceed a second.
                            while ((receivedBytes = Comms.Read()) == null)
                            {
                                if (time++ > 1000)
                                {
                                    ExplicitMessageQueueClear();
                                    LockedOut = false;
                                    if (VALBEZABoard.DiagnosticMode)
                                    {
                                        OnProgramUploadActiveToggled(false);
                                        OnDownloadTimeoutError("Timeout Error on DownloadData");
                                    }
                                    return;
                                }
                                Thread.Sleep(1);
                            }

                            if (receivedBytes != null)
                            {
                                error = inMessage.DecodeMessage(receivedBytes);
                                FilterLoopControllerErrors(error, inMessage);
                            }
                            else
                            {
                                ExplicitMessageQueueClear();
                                LockedOut = false;
                                if (VALBEZABoard.DiagnosticMode)
                                {
                                    OnProgramUploadActiveToggled(false);
                                }
                                return;
                            }

                            // Any rejected block aborts the whole upload, and DownloadStop is not
                            // sent in that case.
                            if ((error != VALBEZALoop.ResponseMessageError.OK) || inMessage.Error)
                            {
                                ExplicitMessageQueueClear();
                                LockedOut = false;
                                if (VALBEZABoard.DiagnosticMode)
                                {
                                    OnProgramUploadActiveToggled(false);
                                }
                                return;
                            }
                        }
                        if (VALBEZABoard.DiagnosticMode)
                        {
                            // Progress is counted in blocks: after the first block line is 256,
                            // giving 0.83, which truncates to 0, and after the last block it gives
                            // 100.
                            Double temp = (line / 30720.0) * 100.0;
                            OnProgramUploadProgressChanged((int)temp);
                        }
                    }

                    // pNumber = 0
                    pNumber.programNumber = 0;
                    pNumber.program = new byte[0];

                    // end download
                    outMessage = new VALBEZALoopOutMessage9Bit(0, PSIMessagePriority.HIGH, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, (byte)StandardMessageCodes.DownloadStop, new byte[0], StandardMessageCodes.DownloadStop.ToString());
                    outMessage.LoopNumber = 0;
                    if (!Comms.Write(outMessage.GetByteArray()))
                    {
                        ExplicitMessageQueueClear();
                        LockedOut = false;
                        OnProgramUploadActiveToggled(false);
                        OnDownloadTimeoutError("Communication error writing to device.");
                    }
                    else
                    {
                        // Waits a fixed second and reads once.
                        Thread.Sleep(1000);
                        receivedBytes = Comms.Read();
                        inMessage = new VALBEZALoopInMessage9Bit();
                        inMessage.OutMessage = outMessage;
                        if (receivedBytes != null)
                        {
                            error = inMessage.DecodeMessage(receivedBytes);
                            FilterLoopControllerErrors(error, inMessage);
                        }
                        else
                        {
                            ExplicitMessageQueueClear();
                            LockedOut = false;
                            if (VALBEZABoard.DiagnosticMode)
                            {
                                OnProgramUploadActiveToggled(false);
                                OnDownloadTimeoutError("Timeout Error on DownloadStop");
                            }
                            return;
                        }

                        if ((error != VALBEZALoop.ResponseMessageError.OK) || inMessage.Error)
                        {
                            ExplicitMessageQueueClear();
                            LockedOut = false;
                            if (VALBEZABoard.DiagnosticMode)
                            {
                                OnProgramUploadActiveToggled(false);
                            }
                        }
                        else
                        {
                            // LockedOut is cleared before the flash wait, not after it.
                            Comms.ClearInBuffer();
                            ExplicitMessageQueueClear();
                            LockedOut = false;
                            if (VALBEZABoard.DiagnosticMode)
                            {
                                OnFileUploadMessage("Writing to Flash...");
                            }
                            
                            // writing to flash wait
                            for (int i = 0; i < 100; i++)
                            {
                                // Reports 0 to 99 in 200 ms steps, about 20 seconds in all,
                                // whether or not diagnostic mode is on.
                                OnProgramUploadProgressChanged(i);
                                Thread.Sleep(200);
                            }
                            
                            if (VALBEZABoard.DiagnosticMode)
                            {
                                OnProgramUploadActiveToggled(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// h1 gives the high nibble and h0 the low one, and only '0'–'9' and uppercase 'A'–'F' map
        /// to 0–15; for example, '3' and 'F' give 3 × 16 + 15 = 63.
        /// </summary>
        private Byte DataToHex16(Byte h1, Byte h0)
        {
            Byte v0 = (Byte)((h1 >= (Byte)'0' && h1 <= (Byte)'9') ? (h1 - (Byte)'0') : ((10) + (h1 - (Byte)'A')));
            Byte v1 = (Byte)((h0 >= (Byte)'0' && h0 <= (Byte)'9') ? (h0 - (Byte)'0') : ((10) + (h0 - (Byte)'A')));
            return (Byte)(v1 + (v0 * 16));
        }

        /// <summary>
        /// Reads from the programBytes field, and ULCode passes that same array as inputData. It
        /// returns the start of the line after the one at index, skipping any run of CR and LF, or
        /// -1 when the current line has under 12 characters, which includes the end of the data;
        /// for example, index 0 in "ABCDEFGHIJKLMN\r\nX" returns 16.
        /// </summary>
        private Int32 GetNextDataLine(Byte[] inputData, Int32 index)
        {
            Int32 count = 0;
            Int32 start = index;

            // read characters until end of line
            while ((index < programBytes.Length) && (programBytes[index] != '\n') && (programBytes[index] != '\r'))
            {
                count++;
                index++;
            }

            // move to start of next line
            while ((index < programBytes.Length) && ((programBytes[index] == '\n') || (programBytes[index] == '\r')))
            {
                index++;
            }

            if (count < 12)
            {
                return -1;
            }

            return index;
        }

        /// <summary>
        /// The return value is the status callers see, but the upload ignores it and checks the
        /// decoded status and message.Error itself.
        /// </summary>
        public override VALBEZALoop.ResponseMessageError FilterLoopControllerErrors(VALBEZALoop.ResponseMessageError status, VALBEZALoopInMessage message)
        {
            // A timeout or a malformed frame marks the board disconnected and raises the timeout
            // event.
            if ((status == VALBEZALoop.ResponseMessageError.TIMEOUT_ERROR) || (status == VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR))
            {
                OnConnectedToggled(false);
                OnTimeoutErrorEvent(true);
            }
            else if (status == VALBEZALoop.ResponseMessageError.CHECKSUM_ERROR)
            {
                if (VALBEZABoard.DiagnosticMode)
                {
                    OnChecksumErrorEvent(true);
                }
            }
            else if (status == VALBEZALoop.ResponseMessageError.TAG_ERROR)
            {
                if (VALBEZABoard.DiagnosticMode)
                {
                    OnTagErrorEvent(true);
                }
            }
            else if ((status == VALBEZALoop.ResponseMessageError.OK) && (message.Error) && (message.ErrorCode == -902))
            {
                // do not consider this as a timeout error
                OnConnectedToggled(true);
                OnMessageSuccessEvent();
                OnTimeoutErrorEvent(false);
                // The board is still reported as connected and the message as a success, yet the
                // returned status becomes TIMEOUT_ERROR, so a caller that uses the result treats
                // error code -902 as a timeout.
                status = VALBEZALoop.ResponseMessageError.TIMEOUT_ERROR;
            }
            else
            {
                //check for state change
                if (((VALBEZALoopInMessage9Bit)message).LoopState != (byte)_LoopState)
                {
                    // This branch runs for OK and for any status not matched above, and message
                    // must be a VALBEZALoopInMessage9Bit or the casts throw InvalidCastException;
                    // the state byte is stored without checking that it is one of the six defined
                    // values.
                    _LoopState = (A300States)((VALBEZALoopInMessage9Bit)message).LoopState;

                    if (VALBEZABoard.DiagnosticMode)
                    {
                        OnLoopStateChanged((byte)_LoopState);
                    }
                }


                OnConnectedToggled(message.Connected);

                OnMessageSuccessEvent();

                OnTimeoutErrorEvent(false);

                // Only an error flagged on loop 0 is turned into LOOP_CONTROLLER_ERROR; errors on
                // other loops keep the incoming status.
                if ((message.Error) && (((VALBEZALoopInMessage9Bit)message).LoopNumber == 0))
                {
                    if (VALBEZABoard.DiagnosticMode)
                    {
                        String time = DateTime.Now.ToLongTimeString();
                        OnDeviceError(message, time);
                    }
                    status = VALBEZALoop.ResponseMessageError.LOOP_CONTROLLER_ERROR;
                }
            }

            return status;
        }


        /// <summary>
        /// Adds nothing to the base behavior.
        /// </summary>
        public override void startAcquisition() { 
            base.startAcquisition();
        }

        /// <summary>
        /// The node is never read, so any value, including null, is accepted.
        /// </summary>
        public override void LoadXML(XmlNode loopNode)
        {

            //Currently no additional parameters to load for the A300 board.
            return;
        }


    }
}
