using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using DeviceSim;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Loops;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>
    /// The loop jobs against the loop stand-ins: a serial loop on a pseudo-terminal and Ethernet loop
    /// controllers on UDP 127.0.0.1 (each test its own ports). The loops are found with Discover, as the program finds them.
    /// </summary>
    public class LoopJobsTests
    {
        /// <summary>
        /// Polls the condition every 10 ms until it holds or the time runs out, then asserts it
        /// once more. The condition is therefore evaluated at least twice, which matters when it
        /// has side effects, as in the echo count of the simulator test.
        /// </summary>
        private static void WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(10);
            // This final call, not the loop's exit, decides the result, so a condition that turns
            // true just at the deadline still passes.
            Assert.True(condition());
        }

        /// <summary>
        /// Gives one string per board, its runtime type name and address: an M10 at address 1 gives
        /// "VALBEZA_M10Board@1". Comparing these lists checks both the order and the addresses of
        /// the boards that discovery created.
        /// </summary>
        private static IEnumerable<string> Layout(VALBEZALoop loop)
        {
            return loop.VALBEZABoardCollection.Select(b => b.GetType().Name + "@" + b.Address);
        }

        [Fact]
        public void DiscoverFindsTheSerialLoopAndTheControllerAndSkipsWhatDoesNotAnswer()
        {
            // Each LoopBoard.Parse text is a board type and an address, as the expected layout
            // "VALBEZA_M10Board@1" for "M10:1" shows.
            SerialLoop serial = new SerialLoop(LoopBoard.Parse("M10:1"), LoopBoard.Parse("I400:2"));
            // A serial loop with no boards: it is scanned but, as the count of two below shows,
            // yields no loop.
            SerialLoop empty = new SerialLoop();
            DeviceSim.LoopController a300 = new DeviceSim.LoopController(5611, DeviceSim.LoopController.A300,
                new[] { LoopBoard.Parse("M10:1"), LoopBoard.Parse("H10:3") }, new[] { LoopBoard.Parse("I404:4") });
            serial.Start();
            empty.Start();
            a300.Start();
            try
            {
                List<string> errors = new List<string>();
                // The broadcast address reaches this machine through the setting BroadcastAddress (tests/App.config).
                List<VALBEZALoop> found = StandIns.Detect(new List<string> { serial.SlavePath, "/dev/pts/999", empty.SlavePath },
                    new[] { new UriBuilder("255.255.255.255:5611"), new UriBuilder("127.0.0.1:5612") }, errors);

                // Found loops come in scan order, the serial port first and then the controller;
                // the unopenable port and the empty loop add nothing.
                Assert.Equal(2, found.Count);
                VALBEZALoop8Bit loop = Assert.IsType<VALBEZALoop8Bit>(found[0]);
                Assert.Equal(serial.SlavePath, loop.Name);
                Assert.Equal(new[] { "VALBEZA_M10Board@1", "VALBEZA_I400Board@2" }, Layout(loop));

                VALBEZA_A300LoopController controller = Assert.IsType<VALBEZA_A300LoopController>(found[1]);
                Assert.Equal("SIMCTRL001", controller.SerialNumber());
                Assert.Equal(2, controller.loops.Length);
                Assert.Equal(new[] { "VALBEZA_M10Board@1", "VALBEZA_H10Board@3" }, Layout(controller.loops[0]));
                Assert.Equal(new[] { "VALBEZA_I404Board@4" }, Layout(controller.loops[1]));
                // The second sub-loop reports loop number 2, so sub-loop numbers start at 1 while
                // the array index starts at 0.
                Assert.Equal(2, ((VALBEZALoop9Bit)controller.loops[1]).LoopNumber);
                // The port that cannot be opened is reported; the scan went on past it.
                Assert.Contains(errors, e => e.Contains("/dev/pts/999"));
            }
            finally
            {
                // Stopped in finally so the pseudo-terminals and the UDP port are released even
                // when an assertion fails.
                serial.Stop();
                empty.Stop();
                a300.Stop();
            }
        }

        /// <summary>Discovers the serial loop, adds it to a system and starts it; the body runs while it polls.</summary>
        private static void WithSerialLoop(SerialLoop serial, Action<VALBEZALoop8Bit> body)
        {
            StandIns.WithSystem(serial, null, delegate(VALBEZASystem system)
            {
                system.StartAllLoops();
                body((VALBEZALoop8Bit)Assert.Single(system.Loops));
            });
        }

        [Fact]
        public void EightBitLoopPollsItsBoardsAndReportsWhereTheLoopBreaks()
        {
            SerialLoop serial = new SerialLoop(LoopBoard.Parse("M10:1"), LoopBoard.Parse("I400:2"));
            WithSerialLoop(serial, delegate(VALBEZALoop8Bit loop)
            {
                VALBEZA_M10Board m10 = (VALBEZA_M10Board)loop.VALBEZABoardCollection[0];
                VALBEZA_I400Board i400 = (VALBEZA_I400Board)loop.VALBEZABoardCollection[1];
                int m10Samples = 0, i400Samples = 0;
                string broken = null;
                int breaks = 0;
                // The handlers run on the loop's polling thread, hence Interlocked for counters
                // that WaitFor reads on the test thread.
                m10.DeviceIOIn += delegate { Interlocked.Increment(ref m10Samples); };
                i400.DeviceIOIn += delegate { Interlocked.Increment(ref i400Samples); };
                loop.LoopBroken += delegate(string error) { broken = error; breaks++; };

                // More than three samples from each board shows that polling goes round
                // repeatedly, not just once after the start.
                WaitFor(() => m10Samples > 3 && i400Samples > 3);
                Assert.True(m10.Connected && i400.Connected);
                Assert.Equal("1.0", m10.DeviceVersion);
                // The serial number arrives only after the board has read its configuration during
                // polling, so it is waited for rather than asserted at once.
                WaitFor(() => m10.SystemConfiguration.serialNumber != null && m10.SerialNumber() == "SIM008-001");

                serial.BrokenBefore = 1;
                WaitFor(() => broken != null);
                Assert.Equal("Loop broken between BOARD ADD 1 and BOARD ADD 2", broken);
                // A break is reported once, however many polls meet it; mended, the loop polls again, and a new break is
                // reported once more.
                Thread.Sleep(500);
                // After half a second of further polls against the same break, the count must
                // still be one.
                Assert.Equal(1, breaks);
                serial.BrokenBefore = -1;
                // Reset so the next wait proves that the second board, cut off by the break,
                // answers again after the mend.
                i400Samples = 0;
                WaitFor(() => i400Samples > 3);
                serial.BrokenBefore = 0;
                WaitFor(() => breaks == 2);
                Assert.Equal("Loop broken between HOST and BOARD ADD 1", broken);
            });
        }

        [Fact]
        public void BoardCommandsGoOutAndTheirRepliesComeBackAsTheBoardsEvents()
        {
            SerialLoop serial = new SerialLoop(LoopBoard.Parse("M10:1"), LoopBoard.Parse("I400:2"));
            WithSerialLoop(serial, delegate(VALBEZALoop8Bit loop)
            {
                VALBEZA_M10Board m10 = (VALBEZA_M10Board)loop.VALBEZABoardCollection[0];
                VALBEZA_I400Board i400 = (VALBEZA_I400Board)loop.VALBEZABoardCollection[1];
                List<VALBEZABoard.ErrorCodes> analogReplies = new List<VALBEZABoard.ErrorCodes>();
                VALBEZA_M10Board.DeviceOutput? output = null;
                VALBEZA_M10Board.DeviceDataOut? io = null;
                // Locked because the list is filled on the polling thread while WaitFor reads its
                // Count.
                m10.SetAnalogIn += delegate(VALBEZABoard.ErrorCodes error) { lock (analogReplies) analogReplies.Add(error); };
                m10.DeviceOutputIn += delegate(VALBEZA_M10Board.DeviceOutput o) { output = o; };
                m10.DeviceIOIn += delegate(VALBEZA_M10Board.DeviceDataOut d) { io = d; };

                m10.SetAnalog(0, 2.5f);
                m10.SetDigital(2, true);
                // Channel 5 is out of range for the board, so this reply is DataOutOfRange while
                // channel 0 gets None; the replies arrive in the order the commands were sent.
                // SetDigital has no reply handler here, and its effect is seen in the inputs
                // below.
                m10.SetAnalog(5, 1.0f);
                // The output state arrives through DeviceOutputIn; 2.5 in DAC 0 shows that the
                // first SetAnalog was applied.
                m10.GetOutput();
                WaitFor(() => output != null && analogReplies.Count == 2);
                Assert.Equal(new[] { VALBEZABoard.ErrorCodes.None, VALBEZABoard.ErrorCodes.DataOutOfRange }, analogReplies.ToArray());
                Assert.Equal(2.5f, output.Value.dac[0]);
                // The stand-in's inputs read what its outputs were set to.
                WaitFor(() => io != null && io.Value.volts[0] == 2.5f && io.Value.digIn[2]);

                bool rangeSet = false;
                VALBEZA_I400Board.DeviceOutput? range = null;
                // rangeSet is true only for a None reply.
                i400.SetRangeIn += delegate(VALBEZABoard.ErrorCodes error) { rangeSet = error == VALBEZABoard.ErrorCodes.None; };
                i400.DeviceOutputIn += delegate(VALBEZA_I400Board.DeviceOutput o) { range = o; };
                // Range 2e-6 and 3 sub-samples, which GetOutput reads back as range and
                // subSamples.
                i400.SetRange(2e-6f, 3);
                i400.GetOutput();
                WaitFor(() => rangeSet && range != null);
                Assert.Equal(2e-6f, range.Value.range);
                Assert.Equal(3, range.Value.subSamples);
            });
        }

        /// <summary>S-record text as the controller's code files hold it: a header line, 32-byte data lines, CR LF.</summary>
        private static byte[] CodeFile(int lines)
        {
            // The first line is the fixed S0 header record.
            StringBuilder text = new StringBuilder("S00F000068656C6C6F202020202000003C\r\n");
            for (int line = 0; line < lines; line++)
            {
                text.AppendFormat("S325{0:X8}", line * 32);
                for (int i = 0; i < 32; i++)
                    text.AppendFormat("{0:X2}", (line + i) & 0xFF);
                text.Append("00\r\n");
            }
            // The closing S7 record.
            text.Append("S70500000000FA\r\n");
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        [Fact]
        public void LoopControllerPollsItsSubLoopsAndRunsItsOwnRequests()
        {
            DeviceSim.LoopController a300 = new DeviceSim.LoopController(5613, DeviceSim.LoopController.A300,
                new[] { LoopBoard.Parse("M10:1"), LoopBoard.Parse("H10:3") }, new[] { LoopBoard.Parse("I404:4") });
            a300.Start();
            VALBEZASystem system = new VALBEZASystem();
            // Static, so it is reset in finally to keep it from carrying over into later tests.
            VALBEZABoard.DiagnosticMode = true;
            try
            {
                // No serial ports are given; only the controller's address is scanned, and no
                // error list is passed.
                system.AddLoops(StandIns.Detect(new List<string>(), new[] { new UriBuilder("127.0.0.1:5613") }));
                VALBEZA_A300LoopController controller = (VALBEZA_A300LoopController)Assert.Single(system.Loops);
                VALBEZA_M10Board m10 = (VALBEZA_M10Board)controller.loops[0].VALBEZABoardCollection[0];
                VALBEZA_I404Board i404 = (VALBEZA_I404Board)controller.loops[1].VALBEZABoardCollection[0];
                // A board the controller's loop does not hold: nothing answers it.
                VALBEZA_M10Board absent = new VALBEZA_M10Board();
                absent.Address = 9;
                controller.loops[1].AddNewBoard(absent);
                bool absentTimedOut = false;
                // With |= the flag stays true once any timeout error has come, even if a later
                // event reports false.
                absent.TimeoutErrorEvent += delegate(bool error) { absentTimedOut |= error; };
                int m10Samples = 0, i404Samples = 0;
                m10.DeviceIOIn += delegate { Interlocked.Increment(ref m10Samples); };
                i404.DeviceIOIn += delegate { Interlocked.Increment(ref i404Samples); };
                VALBEZA_M10Board.DeviceOutput? output = null;
                m10.DeviceOutputIn += delegate(VALBEZA_M10Board.DeviceOutput o) { output = o; };
                VALBEZA_A300LoopController.ProgramCountersData? counters = null;
                VALBEZA_A300LoopController.LoopErrorData? loopError = null;
                controller.GetProgramCountersIn += delegate(VALBEZABoard.ErrorCodes e, VALBEZA_A300LoopController.ProgramCountersData d) { counters = d; };
                controller.GetLoopErrorIn += delegate(VALBEZABoard.ErrorCodes e, VALBEZA_A300LoopController.LoopErrorData d) { loopError = d; };

                system.StartAllLoops();
                // All three must hold: both real boards polled several times and the absent board
                // timed out.
                WaitFor(() => m10Samples > 3 && i404Samples > 3 && absentTimedOut);
                m10.SetAnalog(1, 1.5f);
                m10.GetOutput();
                // DAC 1 reading 1.5 shows that the command went through the controller to the
                // sub-loop's board and came back.
                WaitFor(() => output != null && output.Value.dac[1] == 1.5f);

                controller.GetProgramCounters(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                controller.GetLoopError(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                controller.BootApplication(2, PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.MEDIUM);
                WaitFor(() => counters != null && loopError != null && a300.Booted == 2);
                // Loop 1 has been polled, and loop 2, where address 9 never answers, has poll
                // errors; the counter arrays are indexed by loop number.
                Assert.True(counters.Value.loopPollMessages[1] > 0 && counters.Value.loopPollErrors[2] > 0);
                Assert.Equal(2, loopError.Value.loop);
                Assert.Equal(0xF2, loopError.Value.lastCommand);
                // The error carries 9, the address of the board that did not answer.
                Assert.Equal(new byte[] { 9 }, loopError.Value.data);

                List<bool> active = new List<bool>();
                List<string> messages = new List<string>();
                int progress = 0;
                controller.ProgramUploadActiveToggled += delegate(bool on) { lock (active) active.Add(on); };
                controller.FileUploadMessage += delegate(string message) { lock (messages) messages.Add(message); };
                // Only the highest percent reported is kept.
                controller.ProgramUploadProgressChanged += delegate(int percent) { progress = Math.Max(progress, percent); };
                // 20 lines of 32 bytes; the upload is slow, hence the 40-second wait that follows.
                controller.UploadCode(CodeFile(20));
                WaitFor(() => active.Count == 2, 40000);
                Assert.Equal(new[] { true, false }, active.ToArray());
                Assert.Contains("Writing to Flash...", messages);
                Assert.True(progress >= 99);
                Assert.Equal(120, a300.Code.Count);
                // The first block: 32 bytes of 0xFF, then the data of the first lines.
                Assert.Equal(0xFF, a300.Code[0][31]);
                Assert.Equal(new byte[] { 0, 1, 2, 3 }, a300.Code[0].Skip(32).Take(4).ToArray());
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, a300.Code[0].Skip(64).Take(4).ToArray());
            }
            finally
            {
                // Reset before stopping, in finally, so a failure leaves the static switch off.
                VALBEZABoard.DiagnosticMode = false;
                system.StopAllLoops();
                a300.Stop();
            }
        }

        /// <summary>The shipped version table, loaded once per process (VersionTableTests loads it).</summary>
        private static void LoadVersionTable()
        {
            // RunClassConstructor runs a type's static constructor at most once per process.
            // Calling this from several tests therefore loads the table once, whichever test comes
            // first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VersionTableTests).TypeHandle);
        }

        /// <summary>A firmware file: the device type and version lines, then Intel HEX records of the bytes at the address.</summary>
        private static string HexFile(int deviceType, string version, uint address, byte[] bytes, string extra = "")
        {
            StringBuilder text = new StringBuilder();
            // The device type and version lines come first. Then extra, so a record placed there
            // is parsed before any data record.
            text.AppendFormat("deviceType={0}\r\nversion={1}\r\n{2}", deviceType, version, extra);
            // One data record per 16 bytes, the last holding what is left: 65 bytes give four
            // records of 16 and one of 1.
            for (int at = 0; at < bytes.Length; at += 16)
            {
                byte[] record = bytes.Skip(at).Take(16).ToArray();
                // Only the low 16 bits of the address go into the record, high byte first,
                // followed by record type 00 (data).
                uint where = (uint)(address + at);
                List<byte> fields = new List<byte> { (byte)record.Length, (byte)(where >> 8), (byte)where, 0 };
                fields.AddRange(record);
                // Intel HEX checksum: the two's complement of the low byte of the field sum. One
                // byte 0x05 at 0x1000 has fields 01 10 00 00 05, which sum to 0x16, and 0x100 -
                // 0x16 = 0xEA.
                fields.Add((byte)(0x100 - fields.Sum(b => b) & 0xFF));
                text.Append(":" + string.Concat(fields.Select(b => b.ToString("X2"))) + "\r\n");
            }
            // The end-of-file record.
            text.Append(":00000001FF\r\n");
            // Written to a temporary file because the upload methods take a path.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text.ToString());
            return path;
        }

        private static byte[] Pattern(int length)
        {
            // Values repeat every 200 bytes, so in a pattern of up to 200 bytes each byte equals
            // its index: byte 64 is 64, byte 128 is 0x80.
            return Enumerable.Range(0, length).Select(i => (byte)(i % 200)).ToArray();
        }

        [Fact]
        public void FirmwareAndFpgaUploadSendTheFileBlockByBlock()
        {
            LoadVersionTable();
            SerialLoop serial = new SerialLoop(LoopBoard.Parse("M10:1"));
            WithSerialLoop(serial, delegate(VALBEZALoop8Bit loop)
            {
                VALBEZA_M10Board m10 = (VALBEZA_M10Board)loop.VALBEZABoardCollection[0];
                WaitFor(() => m10.Connected);
                List<bool> active = new List<bool>();
                m10.ProgramUploadActiveToggled += delegate(bool on) { lock (active) active.Add(on); };
                // 65 bytes: the last one alone at the start of the second 64-byte block.
                byte[] program = Pattern(65);
                // Device type 8 with version 1.0 is accepted here, while the refusal test shows
                // 9.9 and type 1 rejected; the program is loaded at 0x1000.
                Assert.True(m10.UploadProgram(HexFile(8, "1.0", 0x1000, program)));
                WaitFor(() => active.Count == 2, 10000);
                Assert.Equal(new[] { true, false }, active.ToArray());
                Dictionary<uint, byte[]> blocks = serial.Boards[0].Program;
                // 65 bytes at 0x1000 fill the 64-byte block there and put one byte into the block
                // at 0x1040.
                Assert.Equal(new uint[] { 0x1000, 0x1040 }, blocks.Keys.OrderBy(k => k).ToArray());
                Assert.Equal(program, blocks[0x1000].Concat(blocks[0x1040].Take(1)).ToArray());
                // The rest of that partial block is filled with 0xFF.
                Assert.Equal(0xFF, blocks[0x1040][1]);

                bool fpgaDone = false;
                string fpgaError = null;
                m10.FpgaUploadSuccess += delegate { fpgaDone = true; };
                m10.FpgaUploadError += delegate(string error) { fpgaError = error; };
                // The FPGA image is checked by reading each block back.
                Assert.True(m10.UploadFpga(HexFile(8, "1.0", 0, Pattern(129))));
                // Either FPGA event ends the wait; the error must then be null.
                WaitFor(() => fpgaDone || fpgaError != null, 15000);
                Assert.Null(fpgaError);
                // Read back, the image holds the last byte too, alone in the second 128-byte block.
                bool reading = true;
                string readBack = Path.GetTempFileName();
                // Set false when the read-back toggles off, which ends the wait below.
                m10.FpgaDownloadActiveToggled += delegate(bool on) { reading = on; };
                Assert.True(m10.ReadFpga(readBack));
                WaitFor(() => !reading, 15000);
                string[] lines = File.ReadAllLines(readBack);
                // Each read-back record holds 128 bytes (0x80). The first, at address 0000, starts
                // 00 01 02 03; lines[0] is not checked.
                Assert.StartsWith(":80000000" + "00010203", lines[1]);
                // The second record, at 0x0080, holds byte 128 (0x80) followed by 0xFF fill.
                Assert.StartsWith(":80008000" + "80FFFF", lines[2]);
            });
        }

        [Fact]
        public void UploadRefusesAFileOfAnotherVersionOrBoardOrWithACorruptRecord()
        {
            LoadVersionTable();
            // No loop is needed: each refusal is returned by the upload call itself and reported
            // through HexFileParseError.
            VALBEZA_M10Board m10 = new VALBEZA_M10Board();
            List<string> errors = new List<string>();
            m10.HexFileParseError += delegate(string error) { errors.Add(error); };

            // Version 9.9 is refused for both the program and the FPGA image, and device type 1
            // for the program.
            Assert.False(m10.UploadProgram(HexFile(8, "9.9", 0x1000, Pattern(16))));
            Assert.False(m10.UploadFpga(HexFile(8, "9.9", 0, Pattern(16))));
            Assert.False(m10.UploadProgram(HexFile(1, "1.0", 0x1000, Pattern(16))));
            // A bad record is found while parsing: the upload stops there and polling goes on.
            Assert.False(m10.UploadProgram(HexFile(8, "1.0", 0x1000, Pattern(16), ":10100000ZZ\r\n")));
            Assert.True(m10.sendIO);
            // So does an FPGA record past the end of the image (base 0x60000 from a type 04 record).
            Assert.False(m10.UploadFpga(HexFile(8, "1.0", 0, Pattern(16), ":020000040006F4\r\n")));
            Assert.True(m10.sendIO);
            // Five refusals give five messages, in the order of the calls.
            Assert.Equal(5, errors.Count);
            Assert.Contains("incompatible version", errors[0]);
            Assert.Contains("incompatible version", errors[1]);
            Assert.Contains("incorrect device type", errors[2]);
            Assert.Contains("Error parsing HEX file", errors[3]);
            Assert.Contains("Error parsing HEX file", errors[4]);
        }

        /// <summary>The system as the main window's Save writes it.</summary>
        private static string Saved(VALBEZASystem system)
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { Indent = true }))
                system.SaveXML(writer);
            return xml.ToString();
        }

        private static IEnumerable<string> Describe(VALBEZASystem system)
        {
            foreach (VALBEZALoop loop in system.Loops)
            {
                VALBEZALoopController controller = loop as VALBEZALoopController;
                // A controller is listed first, then each of its sub-loops; a plain loop is listed
                // alone.
                IEnumerable<VALBEZALoop> loops = controller == null ? new[] { loop } : new[] { loop }.Concat(controller.loops);
                foreach (VALBEZALoop part in loops)
                {
                    // Type, name and comms class per loop, then type, name and address per board,
                    // so the comparison covers how each loop talks as well as what it holds.
                    yield return part.GetType().Name + " " + part.Name + " " + part.Comms.GetType().Name;
                    foreach (VALBEZABoard board in part.VALBEZABoardCollection)
                        yield return board.GetType().Name + " " + board.Name + " " + board.Address;
                }
            }
        }

        [Fact]
        public void SavedSystemLoadsBackIntoTheSameLoopsAndBoards()
        {
            SerialLoop serial = new SerialLoop(LoopBoard.Parse("M10:1"), LoopBoard.Parse("I400:2"));
            DeviceSim.LoopController a500 = new DeviceSim.LoopController(5614, DeviceSim.LoopController.A500,
                new[] { LoopBoard.Parse("M10:1") }, new[] { LoopBoard.Parse("H20:2") });
            serial.Start();
            a500.Start();
            VALBEZASystem loaded = new VALBEZASystem();
            try
            {
                VALBEZASystem system = new VALBEZASystem();
                system.AddLoops(StandIns.Detect(new List<string> { serial.SlavePath }, new[] { new UriBuilder("127.0.0.1:5614") }));
                VALBEZA_M400Board m400 = new VALBEZA_M400Board();
                m400.Name = "M400(5)";
                m400.Address = 5;
                system.Loops[0].AddNewBoard(m400);
                string xml = Saved(system);

                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);
                loaded.LoadXML(document.DocumentElement);
                Assert.Equal(Describe(system).ToArray(), Describe(loaded).ToArray());
                // Saving the loaded system gives the same XML text, so nothing is lost or
                // reordered on the round trip.
                Assert.Equal(xml, Saved(loaded));
                VALBEZA_A500LoopController controller = Assert.IsType<VALBEZA_A500LoopController>(loaded.Loops[1]);
                // Each loaded sub-loop points back to the loaded controller object itself.
                Assert.All(controller.loops, l => Assert.Same(controller, ((VALBEZALoop9Bit)l).LoopController));

                // The loaded system runs: its boards poll on both loops.
                int serialSamples = 0, controllerSamples = 0;
                ((VALBEZA_M10Board)loaded.Loops[0].VALBEZABoardCollection[0]).DeviceIOIn += delegate { Interlocked.Increment(ref serialSamples); };
                ((VALBEZA_M10Board)controller.loops[0].VALBEZABoardCollection[0]).DeviceIOIn += delegate { Interlocked.Increment(ref controllerSamples); };
                loaded.StartAllLoops();
                WaitFor(() => serialSamples > 0 && controllerSamples > 0, 10000);
                // The loaded controller reads its connect reply as it starts: it has the versions discovery read (the testers check them).
                WaitFor(() => controller.properties.Equals(((VALBEZALoopController)system.Loops[1]).properties) && controller.properties.versionHardware == "1", 10000);
                // Its boards, as the serial loop's, read their configuration (the testers check the M10's serial number).
                WaitFor(() => loaded.Loops[0].VALBEZABoardCollection[0].SystemConfiguration.serialNumber != null
                    && controller.loops[0].VALBEZABoardCollection[0].SystemConfiguration.serialNumber != null, 10000);
            }
            finally
            {
                // Only the loaded system was started, so only it needs stopping.
                loaded.StopAllLoops();
                serial.Stop();
                a500.Stop();
            }
        }

        [Fact]
        public void ProjectsBoardSimulatorComesFromASavedSystemAndAnswersOnItsLoop()
        {
            // Only a saved system names the simulator as a loop's comms; it answers the board at its address (0 unless set).
            XmlDocument document = new XmlDocument();
            // One type-8 loop whose comms type is Sim, holding one I400 at address 0.
            document.LoadXml("<system><control/><loopcontrollers><loop><type>8</type><name>Simulated</name><comms><type>Sim</type></comms>"
                + "<boards><board><type>I400</type><name>I400(0)</name><address>0</address></board></boards></loop></loopcontrollers></system>");
            VALBEZASystem system = new VALBEZASystem();
            system.LoadXML(document.DocumentElement);
            Assert.IsType<VALBEZABoardSim>(system.Loops[0].Comms);
            VALBEZABoard i400 = system.Loops[0].VALBEZABoardCollection[0];
            int successes = 0;
            bool echoError = false;
            i400.MessageSuccessEvent += delegate { Interlocked.Increment(ref successes); };
            i400.EchoErrorEvent += delegate(bool error) { echoError |= error; };
            VALBEZABoard.DiagnosticMode = true;
            try
            {
                system.StartAllLoops();
                // Several successes with no echo error show that the simulator echoed each
                // request.
                WaitFor(() => successes > 3);
                Assert.False(echoError);
            }
            finally
            {
                VALBEZABoard.DiagnosticMode = false;
                system.StopAllLoops();
            }
            // The Sim comms type is written back on save.
            Assert.Contains("<type>Sim</type>", Saved(system));

            // Requests written while its monitor takes earlier ones off the queue are each echoed once, none lost.
            VALBEZABoardSim sim = new VALBEZABoardSim { ReceiveChannel = new SerialReadbackChannel(), TransmitChannel = new SerialCommandChannel() };
            // Hardware is initialized and the channels assigned before the first Write or Read.
            sim.InitializeHardware();
            sim.assignChannels();
            // One 8-bit TEST request to address 3 carrying two data bytes; its byte form is
            // written 3000 times.
            byte[] request = new VALBEZALoopOutMessage8Bit(3, PSIMessagePriority.PSI_MESSAGE_PRIORITY_HIGH, VALBEZALoopOutMessage.MessageType.TEST, 0, new byte[] { 1, 2 }, "NULL").GetByteArray();
            for (int i = 0; i < 3000; i++)
            {
                sim.Write(request);
                // The 1 ms pause spreads the writes so they overlap the monitor taking earlier
                // requests off the queue.
                Thread.Sleep(1);
            }
            int echoed = 0;
            // Each call adds the bytes Read returns, none when it returns null, so the total
            // builds up across polls and must reach exactly 3000 times the request length. Because
            // WaitFor evaluates once more at the end, an extra echo also fails the wait.
            WaitFor(() => (echoed += (sim.Read() ?? new byte[0]).Length) == 3000 * request.Length, 20000);
            sim.shutdownHardware();
            sim.stopAcquisition();
        }
    }
}
