/*
 * Drives a board window and a board tester through their controls, found by name, inside Gui.Run,
 * and checks what they show and send. Each test builds an 8-bit loop with one addressed board and
 * feeds the board canned replies through its In methods. It then clicks buttons and reads labels,
 * counters and check-box colours. Queued drains the loop's explicit-message queue, so each check
 * sees only what was sent since the last drain. The tester test writes its ini and report folder
 * before the GUI runs and reads the HTML report after the GUI work ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.UI.WindowsForms.PSI.Boards;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>
    /// The board window and board tester bases, through windows built on them: a board window (the D100's) and a board tester (the
    /// S100's). The boards sit on a loop that is not started, so what they send stays in the loop's queue.
    /// </summary>
    public class BoardBasesTests
    {
        /// <summary>
        /// Wraps raw bytes in an 8-bit in-message, the form the board's ConnectIn and
        /// ConfigurationIn take here.
        /// </summary>
        private static VALBEZALoopInMessage Reply(byte[] data)
        {
            VALBEZALoopInMessage8Bit message = new VALBEZALoopInMessage8Bit();
            message.Data = data;
            return message;
        }

        /// <summary>
        /// Dequeues until ExplicitMessageDequeue returns null, which leaves the queue empty, so a
        /// second call right after returns an empty list.
        /// </summary>
        private static List<VALBEZALoopOutMessage> Queued(VALBEZALoop loop)
        {
            List<VALBEZALoopOutMessage> sent = new List<VALBEZALoopOutMessage>();
            for (VALBEZALoopOutMessage m = loop.ExplicitMessageDequeue(); m != null; m = loop.ExplicitMessageDequeue())
                sent.Add(m);
            return sent;
        }

        [Fact]
        public void BoardWindowOpensWithItsTabsShowsVersionsAndCountersAndItsButtonsReachTheBoard()
        {
            Gui.Run(delegate
            {
                VALBEZABoard.DiagnosticMode = true;     // as Program sets it
                VALBEZALoop8Bit loop = new VALBEZALoop8Bit();
                VALBEZA_D100Board d100 = new VALBEZA_D100Board();
                d100.Address = 3;
                loop.AddNewBoard(d100);
                Form main = new Form();
                main.IsMdiContainer = true;
                main.Show();

                // As the system tree opens a board's window.
                VALBEZA_D100BoardUI ui = new VALBEZA_D100BoardUI(d100);
                ui.SetMdiParent(main);
                ui.ShowUI();
                // Lets pending window messages run before the parent and tabs are checked.
                Application.DoEvents();
                Assert.Same(main, ui.MdiParent);
                TabControl pages = Parts.Get<TabControl>(ui, "PagesTabControl");
                Assert.Equal(new[] { "Main", "Diagnostic", "Device", "Factory", "Test" }, pages.TabPages.Cast<TabPage>().Select(p => p.Text));

                // The board's connect reply: password level, type, device 1.2b, FPGA 5.4 build 9, hardware 7, IO 198 in, 28 out.
                d100.ConnectIn(Reply(new byte[] { 0, 3, 2, 1, (byte)'b', 4, 5, 7, 198, 28, 9 }));
                Assert.Equal("1.2b", Parts.Get<Label>(ui, "DeviceVersionLabel").Text);
                // The FPGA label adds the reply's last byte as a build number: 5.4 and build 9
                // show as 5.4.9.
                Assert.Equal("5.4.9", Parts.Get<Label>(ui, "FPGAVersionLabel").Text);
                Assert.Equal("7", Parts.Get<Label>(ui, "HardwareVersionLabel").Text);
                Assert.Equal("198", Parts.Get<Label>(ui, "IOInputLengthLabel").Text);

                d100.MessageSuccessNotify();
                d100.MessageSuccessNotify();
                d100.TimeoutErrorNotify();
                // Two successes and one timeout give three sent, so the sent counter counts failed
                // messages too, while the timeout counter counts only the one timeout.
                Assert.Equal(3, Parts.Get<NumericEdit>(ui, "MessagesSentCounter").Value);
                Assert.Equal(1, Parts.Get<NumericEdit>(ui, "TimeoutErrorCounter").Value);
                // The reset button sits on the Factory tab, and Button.PerformClick does nothing
                // on a control that cannot be selected, so its tab is brought forward first.
                pages.SelectedTab = Parts.Get<TabPage>(ui, "FactoryTab");
                Parts.Get<Button>(ui, "ResetCountersButton").PerformClick();
                Assert.Equal(0, Parts.Get<NumericEdit>(ui, "MessagesSentCounter").Value);

                // Back to the Main tab, for the same reason, before its Initiate and Abort buttons
                // are clicked.
                pages.SelectedIndex = 0;
                Parts.Get<Button>(ui, "InitiateButton").PerformClick();
                Parts.Get<Button>(ui, "AbortButton").PerformClick();
                // Each click queues one message, in click order, and the loop is never started, so
                // both are still waiting.
                Assert.Equal(new byte[] { (byte)VALBEZABoard.StandardBLMessageCodes.INITIATE, (byte)VALBEZABoard.StandardBLMessageCodes.ABORT },
                    Queued(loop).Select(m => m.Command));

                ui.Close();
                main.Close();
            });
        }

        [Fact]
        public void TesterValidatesItsSetupRunsCanBeCancelledAndWritesItsReport()
        {
            // A fresh folder per run, so the single-file match on the report name at the end sees
            // only this run's report.
            string dir = Path.Combine(Path.GetTempPath(), "BoardBasesTests" + Guid.NewGuid().ToString("N"));
            string reports = Path.Combine(dir, "reports");
            Directory.CreateDirectory(reports);
            string ini = Path.Combine(dir, "TestParameters.ini");
            // The report shows only the file name of procedureFilePath, "S100 Procedure.doc", and
            // is written into reportFileFolder.
            File.WriteAllText(ini, "[S100]\r\nprocedureFilePath=C:\\Procedures\\S100 Procedure.doc\r\nreportFileFolder=" + reports + "\r\n");
            // Set before Gui.Run, so it is in place before the tester is built.
            PSIApp.TestParametersIniFile = ini;
            Gui.Run(delegate
            {
                VALBEZALoop8Bit loop = new VALBEZALoop8Bit();
                VALBEZA_S100Board s100 = new VALBEZA_S100Board();
                s100.Address = 4;
                loop.AddNewBoard(s100);
                // A 0x43-byte configuration reply with the serial at its start and zeros after.
                byte[] system = new byte[0x43];
                Encoding.ASCII.GetBytes("S100-00042").CopyTo(system, 0);
                s100.ConfigurationIn(Reply(system));

                VALBEZA_S100BoardTester tester = new VALBEZA_S100BoardTester();
                tester.SetS100(s100);
                Form host = Parts.Host(tester, 800, 470);
                // Shown with no serial number, the tester resets its setup from the board.
                Assert.Equal("S100-00042", Parts.Get<TextBox>(tester, "SerialNumberInput").Text);
                Assert.Equal("S100", Parts.Get<TextBox>(tester, "DeviceTypeInput").Text);

                // ValidateSetup is private and is called by name. A tester name plus visual
                // inspection still fails, and adding the 24-hour burn-in makes it pass.
                Func<bool> valid = () => (bool)Parts.Call(tester, "ValidateSetup");
                Assert.False(valid());
                Parts.Get<TextBox>(tester, "TesterInput").Text = "QA";
                Parts.Get<CheckBox>(tester, "TestVisualInspection").Checked = true;
                Assert.False(valid());
                Parts.Get<CheckBox>(tester, "Test24HourBurnIn").Checked = true;
                Assert.True(valid());

                Parts.Get<Button>(tester, "StartButton").PerformClick();
                // Start moves the tester to its second tab.
                Assert.Equal(1, Parts.Get<TabControl>(tester, "TesterTabControl").SelectedIndex);
                List<VALBEZALoopOutMessage> sent = new List<VALBEZALoopOutMessage>();
                // Pumps until the run sends its first message. Each drain appends to sent, so
                // nothing already dequeued is lost.
                Assert.True(Gui.Pump(delegate { sent.AddRange(Queued(loop)); return sent.Count > 0; }));
                Assert.Equal((byte)VALBEZA_S100Board.StandardBSMessageCodes.SetBaudRate, sent[0].Command);
                // The rate is sent as a 4-byte unsigned integer in BitConverter's machine byte
                // order.
                Assert.Equal(BitConverter.GetBytes(1200u), sent[0].Data);

                // Cancelled, the run ends after the rate under way: no board answered, so 1200 fails and 2400 never starts.
                Parts.Get<Button>(tester, "CancelButton").PerformClick();
                CheckBox first = Parts.Get<CheckBox>(tester, "S100_Test1200");
                // Red marks the failed rate. The wait is bounded by the 10000 limit.
                Assert.True(Gui.Pump(() => first.BackColor == Color.Red, 10000));
                // A condition that never holds just pumps for 300, giving the run time to start
                // another rate before 2400 is checked.
                Gui.Pump(() => false, 300);
                Assert.Equal(SystemColors.Control, Parts.Get<CheckBox>(tester, "S100_Test2400").BackColor);
                sent.AddRange(Queued(loop));
                // Exactly one SetBaudRate across both drains, the one for 1200.
                Assert.Single(sent, m => m.Command == (byte)VALBEZA_S100Board.StandardBSMessageCodes.SetBaudRate);

                // The tester reads its report template beside the program (Application.StartupPath,
                // here the test host's folder): put the shipped one there.
                using (new Shipped("ReportTemplates/S100ReportTemplate.html", "ReportTemplates/ptclogo.gif"))
                    Parts.WithModal<Form>(() => Parts.Get<Button>(tester, "FileButton").PerformClick(), f => f.Close());
                host.Close();
            });

            // The report is named S100_, then the serial, then a variable part, with exactly one
            // such file.
            string report = Assert.Single(Directory.GetFiles(reports, "S100_S100-00042_*.html"));
            string html = File.ReadAllText(report);
            Assert.Contains("<td>Serial</td><td>S100-00042</td>", html);
            Assert.Contains("<td>Test Procedure</td><td>S100 Procedure.doc</td>", html);
            Assert.Contains("<td>Test Result</td><td>FAILED</td>", html);
            Assert.Contains("<td>1200 Baud</td><td>FAILED</td>", html);
            Assert.Contains("<title>S100 Test Report - serial number: S100-00042</title>", html);
            // Images go in a folder beside the report, named for its path without the extension
            // plus _images, and it holds the template's logo.
            Assert.True(File.Exists(Path.Combine(Path.ChangeExtension(report, null) + "_images", "ptclogo.gif")));
            Directory.Delete(dir, true);
        }
    }
}
