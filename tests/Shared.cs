using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DeviceSim;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>The loops of the device stand-ins, found with Discover as the program finds them.</summary>
    public static class StandIns
    {
        /// <summary>Runs Discover over the serial ports and addresses and gives what DetectFinished reports.</summary>
        public static List<VALBEZALoop> Detect(List<string> ports, UriBuilder[] ips, List<string> errors = null)
        {
            List<VALBEZALoop> found = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            Discover discover = new Discover();
            discover.DetectFinished += delegate(List<VALBEZALoop> loops) { found = loops; finished.Set(); };
            if (errors != null)
                discover.DeviceDetectError += delegate(string error) { lock (errors) errors.Add(error); };
            discover.DetectAllLoops(ports, new string[0], ips);
            Assert.True(finished.WaitOne(20000));
            return found;
        }

        /// <summary>
        /// Starts the serial loop and the loop controller (on UDP 127.0.0.1; either may be null), puts the loops Discover
        /// finds on them in a new system and runs body with it (body starts it); then stops the system and the stand-ins.
        /// </summary>
        public static void WithSystem(SerialLoop serial, DeviceSim.LoopController controller, Action<VALBEZASystem> body)
        {
            if (serial != null) serial.Start();
            if (controller != null) controller.Start();
            VALBEZASystem system = new VALBEZASystem();
            try
            {
                system.AddLoops(Detect(serial == null ? new List<string>() : new List<string> { serial.SlavePath },
                    controller == null ? new UriBuilder[0] : new[] { new UriBuilder("127.0.0.1:" + controller.Port) }));
                body(system);
            }
            finally
            {
                system.StopAllLoops();
                if (serial != null) serial.Stop();
                if (controller != null) controller.Stop();
            }
        }
    }

    /// <summary>Puts files the program ships beside its exe (copied beside the test assembly) where Application.StartupPath
    /// points while testing; Dispose takes back those it added.</summary>
    public sealed class Shipped : IDisposable
    {
        private readonly List<string> added = new List<string>();

        public Shipped(params string[] files)
        {
            foreach (string file in files)
            {
                string target = Path.Combine(Application.StartupPath, file);
                if (!File.Exists(target))
                    added.Add(target);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), target, true);
            }
        }

        public void Dispose()
        {
            foreach (string file in added)
                File.Delete(file);
        }
    }
}
