/*
 * Runs the built program under mono as a separate process and polls the X window tree until the
 * main window's quoted title appears. It then checks that no error window is listed and that the
 * process is still running. The process is killed in every case, so a failed check leaves no
 * program behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace PrivoVan.Tests
{
    public class StartTests
    {
        private static string Windows()
        {
            // Lists every window under the X root with its title in quotes, which is why the
            // caller searches for the title with its quotes.
            ProcessStartInfo info = new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }

        [Fact]
        public void ProgramStartsWithItsMainWindowAndVersionTable()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrivoVan.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            using (Process program = Process.Start(info))
            {
                try
                {
                    string windows = "";
                    // Polls up to 60 times at 500 ms, about 30 seconds, and stops as soon as the
                    // title is listed.
                    for (int i = 0; i < 60 && !windows.Contains("\"PSI Diagnostic v1.91\""); i++)
                    {
                        Thread.Sleep(500);
                        windows = Windows();
                    }
                    Assert.Contains("\"PSI Diagnostic v1.91\"", windows);
                    // A version table that fails to load shows an error box instead.
                    Assert.DoesNotContain("valbezaException", windows);
                    Assert.False(program.HasExited);
                }
                finally
                {
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }
    }
}
