// Command-line entries of the loop stand-ins (see Program.cs).
using System;
using System.Linq;
using System.Threading;

namespace DeviceSim
{
    public static class LoopMain
    {
        /// <summary>
        /// serialloop M10:1 I400:2 ...: prints the pty path, then reads commands from stdin: "break N" breaks the loop in front
        /// of the Nth board (from 0), "mend" mends it.
        /// </summary>
        public static void SerialLoop(string[] args)
        {
            SerialLoop loop = new SerialLoop(args.Skip(1).Select(LoopBoard.Parse).ToArray());
            loop.Start();
            Console.WriteLine(loop.SlavePath);
            Console.Out.Flush();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ');
                if (words[0] == "break")
                    loop.BrokenBefore = words.Length > 1 ? int.Parse(words[1]) : 0;
                else if (words[0] == "mend")
                    loop.BrokenBefore = -1;
            }
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// loopcontroller 5000 A300 M10:1,I400:2 H10:1 ...: a controller on 127.0.0.1:5000 whose loop 1 holds an M10 at 1 and an
        /// I400 at 2, loop 2 an H10 at 1 (A500 for an A500; a number for another type).
        /// </summary>
        public static void LoopController(string[] args)
        {
            byte type = args[2] == "A300" ? DeviceSim.LoopController.A300 : args[2] == "A500" ? DeviceSim.LoopController.A500 : byte.Parse(args[2]);
            LoopBoard[][] loops = args.Skip(3).Select(l => l.Split(',').Select(LoopBoard.Parse).ToArray()).ToArray();
            new LoopController(int.Parse(args[1]), type, loops).Start();
            Console.WriteLine("127.0.0.1:" + args[1]);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
