// Runs one device stand-in: mono DeviceSim.exe keithley2000|cnmc|serialloop|loopcontroller prints the serial port path to give the program, then serves it until killed.
using System;
using System.Threading;

namespace DeviceSim
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "keithley2000": Serve(new Keithley2000()); break;
                case "cnmc": Serve(new Cnmc()); break;
                case "serialloop": LoopMain.SerialLoop(args); break;
                case "loopcontroller": LoopMain.LoopController(args); break;
                default:
                    Console.Error.WriteLine("usage: mono DeviceSim.exe keithley2000|cnmc|serialloop BOARD:ADDRESS...|loopcontroller PORT A300|A500 BOARD:ADDRESS,...");
                    return 2;
            }
            return 0;
        }

        private static void Serve(SerialDevice device)
        {
            device.Start();
            Console.WriteLine(device.SlavePath);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
