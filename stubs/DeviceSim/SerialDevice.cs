// Base of the serial device stand-ins: a device on a pseudo-terminal, answering on its own thread between Start and Stop.
using System.Text;
using System.Threading;

namespace DeviceSim
{
    public abstract class SerialDevice
    {
        private Pty pty;
        private Thread thread;
        private volatile bool running;

        /// <summary>The serial port name to give the program (a /dev/pts path).</summary>
        public string SlavePath { get { return pty.SlavePath; } }

        protected bool Running { get { return running; } }

        public void Start()
        {
            pty = Pty.Open();
            running = true;
            thread = new Thread(Run) { IsBackground = true, Name = GetType().Name };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            thread.Join();
            pty.Dispose();
        }

        /// <summary>Serves the program until Running turns false.</summary>
        protected abstract void Run();

        /// <summary>The next byte, or -1 when none came within timeoutMs.</summary>
        protected int ReadByte(int timeoutMs)
        {
            byte[] b = new byte[1];
            pty.Master.ReadTimeout = timeoutMs;
            return pty.Master.Read(b, 0, 1) == 1 ? b[0] : -1;
        }

        protected void Write(string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            pty.Master.Write(b, 0, b.Length);
        }
    }
}
