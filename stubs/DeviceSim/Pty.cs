// Pseudo-terminal for the device stand-ins: the device keeps the master side; the program opens SlavePath as its serial port.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace DeviceSim
{
    public class Pty : IDisposable
    {
        private const int O_RDWR = 2, O_NOCTTY = 0x100, TCSANOW = 0;

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);

        private int slave;

        public PtyStream Master { get; private set; }
        public string SlavePath { get; private set; }

        /// <summary>
        /// Opens a raw pseudo-terminal. The slave side is held open here as well, so the master keeps working while the
        /// program closes and reopens its port.
        /// </summary>
        public static Pty Open()
        {
            int master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("posix_openpt failed, errno " + Marshal.GetLastWin32Error());
            Pty pty = new Pty();
            pty.SlavePath = Marshal.PtrToStringAnsi(ptsname(master));
            pty.slave = open(pty.SlavePath, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(pty.slave, termios);
            cfmakeraw(termios);
            tcsetattr(pty.slave, TCSANOW, termios);
            pty.Master = new PtyStream(master);
            return pty;
        }

        public void Dispose()
        {
            Master.Dispose();
            close(slave);
        }
    }

    /// <summary>
    /// The master side as a stream. Read waits at most ReadTimeout ms (-1: no limit) and gives 0 when nothing came.
    /// </summary>
    public class PtyStream : Stream
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int fd; public short events, revents; }
        private const short POLLIN = 1;
        private const int EINTR = 4;

        [DllImport("libc", SetLastError = true)] private static extern int poll(ref PollFd fd, uint count, int timeout);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern int close(int fd);

        private int fd;

        public PtyStream(int fd) { this.fd = fd; ReadTimeout = -1; }

        public override int ReadTimeout { get; set; }
        public override bool CanTimeout { get { return true; } }
        public override bool CanRead { get { return true; } }
        public override bool CanWrite { get { return true; } }
        public override bool CanSeek { get { return false; } }

        public override int Read(byte[] buffer, int offset, int count)
        {
            PollFd p = new PollFd { fd = fd, events = POLLIN };
            int ready;
            // A signal (the runtime's, when the device runs inside the program) is no time-out.
            while ((ready = poll(ref p, 1, ReadTimeout)) < 0 && Marshal.GetLastWin32Error() == EINTR)
                ;
            // A time-out gives 0 here, whereas a .NET Stream's Read returns 0 only at the end of
            // the stream or when count is 0, so a caller that reads until it gets 0 stops at the
            // first quiet spell.
            if (ready <= 0)
                return 0;
            byte[] b = new byte[count];
            int n = (int)read(fd, b, (IntPtr)count);
            if (n < 0)
                throw new IOException("read failed, errno " + Marshal.GetLastWin32Error());
            Array.Copy(b, 0, buffer, offset, n);
            return n;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] rest = new byte[count];
            Array.Copy(buffer, offset, rest, 0, count);
            while (rest.Length > 0)
            {
                int n = (int)write(fd, rest, (IntPtr)rest.Length);
                if (n < 0)
                    throw new IOException("write failed, errno " + Marshal.GetLastWin32Error());
                byte[] left = new byte[rest.Length - n];
                Array.Copy(rest, n, left, 0, left.Length);
                rest = left;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (fd >= 0)
                close(fd);
            fd = -1;
            base.Dispose(disposing);
        }

        public override void Flush() { }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
