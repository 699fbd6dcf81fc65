/*
 * Covers the core that needs no window. The version table is checked for the firmware and FPGA
 * versions it accepts per device type. The system is checked as a container raising events as
 * loops and boards are added or cleared. The framing tests cover how 8-bit requests are encoded
 * and 8-bit and 9-bit replies are decoded, including checksum, format and tag errors. The last
 * test covers the loop's priority queues for explicit messages, with per-priority limits and a
 * high-priority mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Loops;
using Xunit;

namespace PrivoVan.Tests
{
    public class VersionTableTests
    {
        // The table is static and can be loaded once per process.
        static VersionTableTests()
        {
            // The diagnostic version must be set before the document loads, and both are static
            // for the whole process.
            VersionCompatibility.DiagnosticVersion = PSIApp.DiagnosticVersion;
            // version.xml is read from the test assembly's folder.
            VersionCompatibility.LoadDocument(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "version.xml"));
        }

        [Fact]
        public void ShippedTableAnswersFirmwareAndFpgaVersions()
        {
            int i400 = (int)VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I400;
            Assert.True(VersionCompatibility.ValidDeviceVersion(i400, "1.0"));
            Assert.False(VersionCompatibility.ValidDeviceVersion(i400, "9.9"));
            // Only the first two parts of an FPGA version count.
            Assert.True(VersionCompatibility.ValidFPGAVersion(i400, "1.0.7"));
            Assert.False(VersionCompatibility.ValidFPGAVersion(i400, "1.1.0"));
            // A device type absent from the table is rejected for any version.
            Assert.False(VersionCompatibility.ValidDeviceVersion(99, "1.0"));
        }
    }

    public class SystemTests
    {
        [Fact]
        public void SystemAddsFindsAndClearsLoopsAndBoards()
        {
            VALBEZASystem system = new VALBEZASystem();
            List<PSIElement> added = new List<PSIElement>();
            bool cleared = false;
            // Records every element added, in order, to show that a board added to a loop that is
            // already in the system is reported too.
            system.ElementAdded += delegate(PSIElement e) { added.Add(e); };
            system.SystemCleared += delegate { cleared = true; };

            VALBEZALoop8Bit loop = new VALBEZALoop8Bit();
            loop.Comms = new RS232SerialPort();
            system.AddLoop(loop);
            VALBEZA_M10Board m10 = new VALBEZA_M10Board();
            loop.AddNewBoard(m10);

            // The loop is reported first, then the board added to it.
            Assert.Equal(new PSIElement[] { loop, m10 }, added);
            Assert.Equal(new VALBEZABoard[] { m10 }, system.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10));
            // With no board of the asked type, the result is null, not an empty array.
            Assert.Null(system.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I400));

            // Clearing raises SystemCleared and empties Loops.
            system.ClearLoops();
            Assert.True(cleared);
            Assert.Empty(system.Loops);
        }
    }
}

namespace PrivoVan.Tests
{
    public class FramingTests
    {
        /// <summary>
        /// An M10 board whose address is the only field the framing reads.
        /// </summary>
        private static VALBEZA_M10Board BoardAt(byte address)
        {
            VALBEZA_M10Board board = new VALBEZA_M10Board();
            board.Address = address;
            return board;
        }

        [Fact]
        public void EightBitRequestEncodesAndReplyDecodesWithStatusAndError()
        {
            VALBEZALoopOutMessage8Bit request = new VALBEZALoopOutMessage8Bit(BoardAt(5), PSIMessagePriority.HIGH,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC, 0x21, new byte[] { 0x3C, 0x01 }, "");
            // Address, command, data and checksum, each byte sent as two nibbles between the
            // start byte (kind | size) and the end byte.
            byte sum = (byte)(5 + 0x21 + 0x3C + 0x01);
            // Each byte splits into high and low nibbles: 5 gives 0,5; 0x21 gives 2,1; 0x3C gives
            // 3,0xC; 0x01 gives 0,1. The sum is 5 + 33 + 60 + 1 = 99 = 0x63, which gives 6,3.
            Assert.Equal(new byte[] { 0xA5, 0, 5, 2, 1, 3, 0xC, 0, 1, (byte)(sum >> 4), (byte)(sum & 0xF), 0x85 }, request.GetByteArray());

            // The board's reply: address, command, status, error code (2 bytes), data.
            List<byte> payload = new List<byte> { 5, 0x21, VALBEZALoopInMessage.STATUS_CONNECTED, 3, 0, 0x7F };
            // Frame wraps the payload in an acknowledge frame, which is then decoded as a received
            // reply.
            byte[] reply = VALBEZALoopInMessage8Bit.Frame(VALBEZALoopInMessage8Bit.ACKNOWLEDGE, payload);
            VALBEZALoopInMessage8Bit decoded = new VALBEZALoopInMessage8Bit();
            Assert.Equal(VALBEZALoop.ResponseMessageError.SUCCESS, decoded.DecodeMessage(reply));
            Assert.Equal(5, decoded.Address);
            Assert.Equal(0x21, decoded.Command);
            Assert.True(decoded.Connected);
            Assert.True(decoded.Error);
            // The two error-code bytes 3, 0 decode to 3, low byte first.
            Assert.Equal(3, decoded.ErrorCode);
            Assert.Equal(new byte[] { 0x7F }, decoded.Data);

            byte[] corrupt = (byte[])reply.Clone();
            // Flipping one bit near the end of the frame breaks the checksum check, and decoding
            // reports CHECKSUM_ERROR.
            corrupt[corrupt.Length - 2] ^= 1;
            Assert.Equal(VALBEZALoop.ResponseMessageError.CHECKSUM_ERROR, new VALBEZALoopInMessage8Bit().DecodeMessage(corrupt));
            // A three-byte input is rejected as a format error.
            Assert.Equal(VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR, new VALBEZALoopInMessage8Bit().DecodeMessage(new byte[] { 0xC6, 1, 2 }));
        }

        [Fact]
        public void NineBitReplyMustCarryItsRequestsTag()
        {
            VALBEZALoopOutMessage9Bit request = new VALBEZALoopOutMessage9Bit(BoardAt(7), PSIMessagePriority.MEDIUM,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, 0xF8, new byte[2], "");
            // The loop number set on the request is the one the framed reply carries back, and it
            // is checked after decoding.
            request.LoopNumber = 2;
            // The reply is built with this request's own tag, so it matches only this request.
            byte[] reply = VALBEZALoopInMessage9Bit.Frame(VALBEZALoopInMessage8Bit.ACKNOWLEDGE, 2, 7, 1, request.Tag, 0xF8, 0, 4, new byte[] { 9, 8 });

            VALBEZALoopInMessage9Bit decoded = new VALBEZALoopInMessage9Bit();
            decoded.OutMessage = request;
            Assert.Equal(VALBEZALoop.ResponseMessageError.SUCCESS, decoded.DecodeMessage(reply));
            Assert.Equal(2, decoded.LoopNumber);
            Assert.Equal(4, decoded.LoopState);
            Assert.Equal(new byte[] { 9, 8 }, decoded.Data);

            // A new request gets a tag of its own, so the same reply fails against it with
            // TAG_ERROR.
            VALBEZALoopInMessage9Bit stale = new VALBEZALoopInMessage9Bit();
            stale.OutMessage = new VALBEZALoopOutMessage9Bit(BoardAt(7), PSIMessagePriority.MEDIUM,
                VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, 0xF8, new byte[2], "");
            Assert.Equal(VALBEZALoop.ResponseMessageError.TAG_ERROR, stale.DecodeMessage(reply));
        }

        [Fact]
        public void LoopServesExplicitMessagesByPriorityWithinQueueLimits()
        {
            VALBEZALoop8Bit loop = new VALBEZALoop8Bit();
            VALBEZA_M10Board board = BoardAt(1);
            loop.AddNewBoard(board);
            VALBEZALoopOutMessage low = loop.GetLoopOutMessage(board, PSIMessagePriority.LOW, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, 1, new byte[2], "");
            VALBEZALoopOutMessage medium = loop.GetLoopOutMessage(board, PSIMessagePriority.MEDIUM, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, 2, new byte[2], "");
            VALBEZALoopOutMessage high = loop.GetLoopOutMessage(board, PSIMessagePriority.HIGH, VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL, 3, new byte[2], "");

            // LOW is limited to one queued message, so a second LOW message is refused while the
            // first is still queued.
            loop.SetQueueSizeLimit(PSIMessagePriority.LOW, 1);
            Assert.True(loop.ExplicitMessageEnqueue(low));
            Assert.False(loop.ExplicitMessageEnqueue(low));
            Assert.True(loop.ExplicitMessageEnqueue(medium));
            Assert.True(loop.ExplicitMessageEnqueue(high));

            // Dequeue takes the highest priority first, whatever the order of enqueue, and returns
            // null once every queue is empty.
            Assert.Same(high, loop.ExplicitMessageDequeue());
            Assert.Same(medium, loop.ExplicitMessageDequeue());
            Assert.Same(low, loop.ExplicitMessageDequeue());
            Assert.Null(loop.ExplicitMessageDequeue());

            // In high-priority mode only HIGH messages are taken.
            loop.operatingMode = VALBEZALoop.OperatingMode.HighPriority;
            Assert.False(loop.ExplicitMessageEnqueue(medium));
            Assert.True(loop.ExplicitMessageEnqueue(high));
        }
    }
}
