/*
 * Drives the loop-controller, board and tester windows through their controls against a DeviceSim
 * LoopController on the local UDP ports, then checks what reaches the simulated device, the
 * screens and the files written. Start discovers the controller and makes it the only loop of a
 * fresh PSIApp.SelectedSystem. Open and WithA500Window show a window inside an MDI main form on
 * the GUI thread. AssignScopeChannel, AcceptFileDialog, AnswerMessageBox and Raise act as a user
 * would. PSIApp and WaveformEditor.NumSamples are static and shared across tests, so each test
 * sets what it needs and puts back what it changes, mostly in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceSim;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Loops.UI;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>
    /// The loop-controller windows against the stand-in controller on UDP 127.0.0.1 (ports 5620-5629).
    /// </summary>
    public class LoopWindowsTests
    {
        /// <summary>Finds the controller on the port, its loops and boards, and starts it in a new selected system.</summary>
        private static T Start<T>(int port) where T : VALBEZALoopController
        {
            // Assert.Single fails unless discovery on this port finds exactly one controller. The
            // sub-loops are discovered before the controller joins a system, so its boards are
            // known by the time StartAllLoops runs.
            VALBEZALoopController controller = Assert.Single(VALBEZALoopController.DiscoverLoopController("127.0.0.1", port));
            controller.DiscoverSubLoops();
            // This replaces the static selected system, so each test starts with a system that
            // holds only this controller. StopAllLoops in the callers' finally blocks acts on this
            // same object.
            PSIApp.SelectedSystem = new VALBEZASystem();
            PSIApp.SelectedSystem.AddLoop(controller);
            PSIApp.SelectedSystem.StartAllLoops();
            // Assert.IsType checks the exact runtime type rather than assignability. A caller
            // expecting an A500 therefore fails at this point if discovery built another
            // controller class.
            return Assert.IsType<T>(controller);
        }

        /// <summary>Opens a loop-controller window as the system tree does, in an MDI main window.</summary>
        private static Form Open(VALBEZALoopUI ui)
        {
            // The main form must be an MDI container and be shown before the window is parented to
            // it. SetMdiParent needs that container as its target.
            Form main = new Form();
            main.IsMdiContainer = true;
            main.Show();
            ui.SetMdiParent(main);
            ui.ShowUI();
            // DoEvents lets the pending handle creation, layout and load events of the new child
            // run, so the controls are ready when the test reads them.
            Application.DoEvents();
            return main;
        }

        /// <summary>Sets a scope channel up in its window (type, board, channel 1 and on, first waveform) and assigns it.</summary>
        private static void AssignScopeChannel(VALBEZA_A500LoopControllerUI ui, int slot, ScopeChannel.ChannelType type, int board = 0, int channels = 1)
        {
            // Turning the slot's switch on is what makes its ScopeChannel panel visible, and the
            // next assert depends on that. Slot n pairs the switch "ScopeSwitch" + n with
            // scopeChannels[n].
            Parts.Get<Switch>(ui, "ScopeSwitch" + slot).Value = true;
            ScopeChannel channel = Parts.Get<ScopeChannel[]>(ui, "scopeChannels")[slot];
            Assert.True(channel.Visible);
            // The enum value doubles as the combo index, so the ChannelType members must stay in
            // the same order as the combo's items.
            Parts.Get<ComboBox>(channel, "TypeCombo").SelectedIndex = (int)type;
            Parts.Get<ComboBox>(channel, "BoardCombo").SelectedIndex = board;
            Parts.Get<NumericUpDown>(channel, "ChannelCountEdit").Value = channels;
            ComboBox waveforms = Parts.Get<ComboBox>(channel, "WaveformCombo");
            // The first waveform is taken when the editor has any. An empty list leaves no
            // selection (-1), which is the case for input and trigger channels before any waveform
            // exists.
            waveforms.SelectedIndex = waveforms.Items.Count > 0 ? 0 : -1;
            Parts.Get<Button>(channel, "AssignButton").PerformClick();
        }

        /// <summary>Runs open, which shows a file dialog, and accepts the file name set on the dialog once it has settled
        /// (Mono's file dialog hangs when its Open button is pressed while it still fills its file view).</summary>
        private static void AcceptFileDialog(Action open)
        {
            // ticks counts only the timer ticks during which a modal dialog is visible. Because of
            // the short-circuit in the test below, ticks before the dialog appears are not
            // counted.
            int ticks = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            // At 50 ms a tick and 20 counted ticks, the dialog is accepted about one second after
            // it first shows.
            timer.Interval = 50;
            // A Windows Forms timer raises Tick on the GUI thread, and the modal dialog's own
            // message loop keeps pumping it while open() is blocked in ShowDialog.
            timer.Tick += delegate
            {
                // The dialog is found as the first visible modal form among the application's open
                // forms. If two modal forms are up, the one listed first is taken.
                Form dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                if (dialog == null || ++ticks < 20)
                    return;
                // The timer is stopped before the click so that no later tick can press the button
                // a second time while the dialog closes.
                timer.Stop();
                ((IButtonControl)dialog.AcceptButton).PerformClick();
            };
            // The timer must be running before open() is called, because open() does not return
            // until the dialog has been closed.
            timer.Start();
            open();
            // Disposal happens once the dialog has closed. If no dialog ever showed, open() has
            // already returned and the timer never fired.
            timer.Dispose();
        }

        /// <summary>Closes the message box code opens, pressing the button with the given text if there is one.</summary>
        private static void AnswerMessageBox(Action open, string button = null)
        {
            // Parts.WithModal hands the modal form that open raises to the delegate. With no
            // button text the box is closed as its close box would close it. Otherwise exactly one
            // button must carry that text, or Single throws.
            Parts.WithModal<Form>(open, delegate(Form box)
            {
                if (button == null)
                    box.Close();
                else
                    All(box).OfType<Button>().Single(b => b.Text == button).PerformClick();
            });
        }

        /// <summary>
        /// Enumerates a control's descendants depth first: each child comes before the children
        /// nested inside it. This reaches controls inside panels and tab pages that parent.Controls
        /// alone does not list.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in All(c))
                    yield return inner;
            }
        }

        /// <summary>Raises a control's event as a user's action would, through its On... method.</summary>
        private static void Raise(Control target, string handler)
        {
            // Looks up the non-public instance method with this name that takes a single
            // EventArgs, such as OnLeave or OnClick, and calls it with EventArgs.Empty. This runs
            // the control's own handling as well as its subscribers. GetMethod returns null for a
            // name without such an overload, so Invoke would then throw.
            target.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null)
                .Invoke(target, new object[] { EventArgs.Empty });
        }

        /// <summary>A new folder for a test's files.</summary>
        private static string TempDir()
        {
            // The GUID in "N" form gives each call a new, unique folder under the temp path. Tests
            // delete the folder themselves when they finish.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LoopWindows" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>Starts a stand-in A500 of the type whose loop 1 holds the boards ("M10:1,B10:3"), finds it, opens its window
        /// as the system tree does and runs body on the GUI thread; then closes the window and stops everything.</summary>
        private static void WithA500Window(int port, byte type, string boards, Action<VALBEZA_A500LoopControllerUI, VALBEZA_A500LoopController, LoopController> body)
        {
            // The flag is static on VALBEZABoard and stays set for the later tests as well.
            VALBEZABoard.DiagnosticMode = true;     // as Program sets it
            // boards lists one "type:address" entry per board, separated by commas, for example
            // "F100:1,F3200:2,B10:3". Each entry is parsed on its own, and the DeviceSim
            // controller serves them on its loop 1.
            LoopController sim = new LoopController(port, type, boards.Split(',').Select(LoopBoard.Parse).ToArray());
            // The simulated device must be listening before Start<T> runs its discovery on the
            // same port.
            sim.Start();
            try
            {
                // Discovery and loop start run on the test thread. Only the window's construction
                // and the body run inside Gui.Run.
                VALBEZA_A500LoopController a500 = Start<VALBEZA_A500LoopController>(port);
                Gui.Run(delegate
                {
                    VALBEZA_A500LoopControllerUI ui = new VALBEZA_A500LoopControllerUI(a500);
                    Form main = Open(ui);
                    try
                    {
                        // body receives the window, the PSI controller object and the simulated
                        // device, so a test can act on the screen and check what the device
                        // received.
                        body(ui, a500, sim);
                    }
                    finally
                    {
                        // Closing stops the window's threads, also after a failure.
                        ui.Close();
                        // The window is closed before its MDI container. The outer finally then
                        // stops the loops and the simulated device even when Start or the body
                        // failed.
                        main.Close();
                    }
                });
            }
            finally
            {
                PSIApp.SelectedSystem.StopAllLoops();
                sim.Stop();
            }
        }

        [Fact]
        public void A500ScopeDrivesAnEditorWaveformReadsItBackPlotsAndSavesTheCsv()
        {
            // The CSV goes into its own temp folder, which is deleted once the window test has
            // finished.
            string csv = Path.Combine(TempDir(), "scope.csv");
            // Port 5621 and the plain A500 type with one M10 at address 1, whose channel 1 is the
            // only channel used below.
            WithA500Window(5621, LoopController.A500, "M10:1", delegate(VALBEZA_A500LoopControllerUI ui, VALBEZA_A500LoopController a500, LoopController sim)
            {
                // No gate counter on a plain A500.
                Assert.DoesNotContain(Parts.Get<Control>(ui, "GCTab"), Parts.Get<Control>(ui, "PagesTabControl").Controls.Cast<Control>());

                // A sine from the waveform editor, driven on the M10's channel 1 and read back from it.
                Parts.Get<Button>(ui, "WaveformEditButton").PerformClick();
                // The editor form is the window's waveFormEdit field, created or shown by the Edit
                // button click above.
                WaveformEditor editor = Parts.Get<WaveformEditor>(ui, "waveFormEdit");
                Parts.Get<TextBox>(editor, "NameEdit").Text = "LoopWindowsSine";
                Parts.Get<RadioButton>(editor, "SineCheck").Checked = true;
                Parts.Get<NumericEdit>(editor, "AmplitudeEdit").Value = 1000;
                // Adding the sine makes it the first waveform in the scope channels' waveform
                // combos, so AssignScopeChannel selects it for the output.
                Parts.Get<Button>(editor, "AddButton").PerformClick();
                editor.Hide();
                // The input is assigned while the output still uploads (held after its first segment): the upload stays on its slot.
                ManualResetEvent held = new ManualResetEvent(false), go = new ManualResetEvent(false);
                // The handler blocks the thread that raises ScopeUploadWaveformIn: it signals held
                // and waits for go, so the output's upload stops after its first segment.
                PSIElement.CommandReceived hold = delegate { held.Set(); go.WaitOne(); };
                a500.ScopeUploadWaveformIn += hold;
                AssignScopeChannel(ui, 0, ScopeChannel.ChannelType.Output);
                // Once held is set, the upload is known to be paused partway through. The handler
                // is removed before the input is assigned, so later segments do not block.
                Assert.True(held.WaitOne(10000), "no segment uploaded");
                a500.ScopeUploadWaveformIn -= hold;
                AssignScopeChannel(ui, 1, ScopeChannel.ChannelType.Input);
                // Releasing go lets the paused upload finish. The label checks below show the
                // output assignment kept slot 0 even though the input was assigned in the middle
                // of it.
                go.Set();
                RichTextBox label0 = Parts.Get<RichTextBox>(ui, "Switch0Label");
                // Labels read "board(loop:address)-type", so M10(1:1) is the M10 on loop 1 at
                // address 1. The first wait allows 10 s because the upload still has to complete.
                Assert.True(Gui.Pump(() => label0.Text == "M10(1:1)-Output", 10000), label0.Text);
                RichTextBox label1 = Parts.Get<RichTextBox>(ui, "Switch1Label");
                Assert.True(Gui.Pump(() => label1.Text == "M10(1:1)-Input"), label1.Text);
                // A trigger on the board's digital input: it carries no trace.
                AssignScopeChannel(ui, 2, ScopeChannel.ChannelType.Trigger);
                RichTextBox label2 = Parts.Get<RichTextBox>(ui, "Switch2Label");
                Assert.True(Gui.Pump(() => label2.Text == "M10(1:1)-Trigger"), label2.Text);

                // One capture (Once is checked): trigger, time axis, the input, plotted.
                Switch run = Parts.Get<Switch>(ui, "RunStopSwitch");
                run.Value = true;
                // The switch turns itself off when the single capture ends. Waiting for it to drop
                // is how the test knows the run finished.
                Assert.True(Gui.Pump(() => !run.Value, 20000));
                // scopeData is the window's list of traces. It is read here and again after the
                // later runs, so the assertions further down see its updated contents.
                List<float[]> traces = Parts.Get<List<float[]>>(ui, "scopeData");
                float[] sine = editor.GetWaveformList().Single(w => w.Name == "LoopWindowsSine").GetWaveformData();
                // Two traces, each equal to the sine: the driven output and the input reading it
                // back. The trigger slot adds no trace.
                Assert.Equal(new[] { sine, sine }, traces);

                // The CSV: the two traces' columns after the time, none for the trigger.
                Parts.Get<SaveFileDialog>(ui, "SaveScopeFileDialog").FileName = csv;
                AcceptFileDialog(() => Parts.Get<Button>(ui, "FileDataButton").PerformClick());
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal("Time,M10(1:1),M10(1:1)", lines[5]);
                Assert.Equal("(s),CH1Output,CH1Input", lines[6]);
                // One row per sample: with the editor's 1024-sample sine that makes 7 + 1024 =
                // 1031 lines.
                Assert.Equal(7 + sine.Length, lines.Length);
                string[] row = lines[7 + 256].Split(',');
                Assert.Equal(3, row.Length);
                // The output column must parse back exactly to the sine value at that sample. The
                // next line requires the input column to hold the same text.
                Assert.Equal(sine[256], float.Parse(row[1]));
                Assert.Equal(row[1], row[2]);

                // The sine deleted in the editor: its output is no longer assigned, and a run reads only the input, undriven.
                editor.Show();
                // The sine's row is found by its name in the first column of the editor's grid and
                // selected before Delete is pressed.
                Parts.Get<DataGridView>(editor, "StandardWaveformDataGrid").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "LoopWindowsSine").Selected = true;
                // Delete asks for confirmation, and "Yes" is pressed on that box so the waveform
                // is removed.
                AnswerMessageBox(() => Parts.Get<Button>(editor, "DeleteButton").PerformClick(), "Yes");
                editor.Hide();
                run.Value = true;
                Assert.True(Gui.Pump(() => !run.Value, 20000), "the run did not end");
                // Only the input trace is left, all zeros, because nothing drives the M10 any
                // more. Its length still follows the editor's sample count.
                Assert.Equal(new[] { new float[sine.Length] }, traces);
                Assert.Equal("UNASSIGNED", label0.Text);
                // Unassigned from its dialog (a click on its switch, which is on, opens it), the trigger reads UNASSIGNED too.
                Parts.Get<Switch>(ui, "ScopeSwitch2").Value = false;
                AssignScopeChannel(ui, 2, ScopeChannel.ChannelType.Unassigned);
                Assert.True(Gui.Pump(() => label2.Text == "UNASSIGNED"), label2.Text);

                // 351 samples, one past a read of 350: the time axis is read to its last sample.
                NumericEdit samples = Parts.Get<NumericEdit>(ui, "ScopeNumberSamplesEdit");
                // 351 is one sample more than 350, so the run must read the time axis through its
                // last index, 350.
                samples.Value = 351;
                // The new size is only taken when the edit loses focus, which is why OnLeave is
                // raised here.
                Raise(samples, "OnLeave");
                Assert.True(Gui.Pump(() => WaveformEditor.NumSamples == 351), "the size was not taken");
                run.Value = true;
                Assert.True(Gui.Pump(() => !run.Value, 20000), "the run did not end");
                Assert.Equal(new[] { new float[351] }, traces);
                float[] time = Parts.Get<float[]>(ui, "scopeAcquisitionTime");
                // The time axis is linear from zero, so time[350] / time[1] rounds to 350 only
                // when the last sample has been filled as well.
                Assert.Equal(350.0, Math.Round(time[350] / time[1]));
                // WaveformEditor.NumSamples is static, so it is set back to 1024 here. Other tests
                // that use the scope or the editor rely on that size.
                samples.Value = 1024;
                Raise(samples, "OnLeave");
                Assert.True(Gui.Pump(() => WaveformEditor.NumSamples == 1024));
            });
            // The folder is deleted only after the window has closed, so nothing in it is still
            // open. A failing assert skips this line.
            Directory.Delete(Path.GetDirectoryName(csv), true);
        }

        [Fact]
        public void GateCounterSetsItsGatesAndShowsTheScalerCounts()
        {
            // Controller type 244 is the one whose window has the gate counter tab, as the first
            // assertion checks.
            WithA500Window(5622, 244, "M10:1", delegate(VALBEZA_A500LoopControllerUI ui, VALBEZA_A500LoopController a500, LoopController sim)
            {
                Assert.Contains(Parts.Get<Control>(ui, "GCTab"), Parts.Get<Control>(ui, "PagesTabControl").Controls.Cast<Control>());
                // The controller's setup fills the setup page: trigger points infinite, the first source, 0.1 s periods.
                Assert.True(Gui.Pump(() => Parts.Get<ComboBox>(ui, "TriggerSourceCombo").SelectedIndex == 0));
                // The setup page shows the integration period in scientific notation. "1.000E-001"
                // is the 0.1 s period sent in the controller's setup.
                Assert.Equal("1.000E-001", Parts.Get<Control>(ui, "IntegrationPeriodCombo").Text);

                // Gate A counts on its counter, gate B on its counter and fiber 2: each enabled input carries 1000 pulses a second.
                Parts.Get<CheckBox>(ui, "GCCounterRadio_1").Checked = true;
                Parts.Get<CheckBox>(ui, "GCCounterRadio_2").Checked = true;
                Parts.Get<CheckBox>(ui, "GCFiber2Radio_2").Checked = true;
                Parts.Get<NumericEdit>(ui, "CycleNumberEdit").Value = 3;
                // The condition never holds, so this pumps messages for the full 300 ms, letting
                // the gate and cycle settings reach the controller before Initiate.
                Gui.Pump(() => false, 300);
                Parts.Get<Button>(ui, "GCInitiateButton").PerformClick();
                NumericEdit gateA = Parts.Get<NumericEdit>(ui, "ScalerData1Edit"), gateB = Parts.Get<NumericEdit>(ui, "ScalerData2Edit");
                // Each enabled input counts 1000 pulses a second over a 0.1 s period, giving 100.
                // Gate A has one input (100) and gate B has two, counter and fiber 2 (200).
                Assert.True(Gui.Pump(() => gateA.Value == 100 && gateB.Value == 200), gateA.Value + " " + gateB.Value);
                // Gate 3 has no input enabled, so its scaler stays at zero.
                Assert.Equal(0, Parts.Get<NumericEdit>(ui, "ScalerData3Edit").Value);
            });
        }

        [Fact]
        public void TargetComputationIntegratesTheF100AndF3200OverTheB10EncoderOnlyForATcRun()
        {
            // TC mode from the main window's Mode menu.
            Gui.Run(delegate
            {
                // Clicking the menu item sets PSIApp.TCMode, which is static and outlives the
                // disposed main window. It is turned off again at the end of the test.
                using (MainWindow main = new MainWindow())
                    Parts.Get<MenuStrip>(main, "menu").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Mode").DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "T&C Mode").PerformClick();
            });
            // Shipped provides tc_profile.ini next to the application for the duration of the
            // using block.
            using (new Shipped("tc_profile.ini"))
            {
                // Three boards on loop 1: an F100 at address 1, an F3200 at 2 and a B10 at 3.
                // Their window indices are 0, 1 and 2.
                WithA500Window(5623, LoopController.A500, "F100:1,F3200:2,B10:3", delegate(VALBEZA_A500LoopControllerUI ui, VALBEZA_A500LoopController a500, LoopController sim)
                {
                    // Inputs are assigned as 1 channel on the F100, 32 on the F3200 and 2 on the
                    // B10: 1 + 32 + 2 = 35 columns for one capture.
                    AssignScopeChannel(ui, 0, ScopeChannel.ChannelType.Input, 0);
                    AssignScopeChannel(ui, 1, ScopeChannel.ChannelType.Input, 1, 32);
                    AssignScopeChannel(ui, 2, ScopeChannel.ChannelType.Input, 2, 2);
                    RichTextBox label2 = Parts.Get<RichTextBox>(ui, "Switch2Label");
                    Assert.True(Gui.Pump(() => label2.Text == "B10(1:3)-Input"), label2.Text);

                    // A zero diameter in tc_profile.ini: its message on the window's thread, then the run ends.
                    string ini = Path.Combine(Application.StartupPath, "tc_profile.ini"), constants = File.ReadAllText(ini);
                    // Replacing DiameterF100=10 with 0 produces the invalid constant. The original
                    // text is kept in constants and written back after this check.
                    File.WriteAllText(ini, constants.Replace("DiameterF100=10", "DiameterF100=0"));
                    Switch acquire = Parts.Get<Switch>(ui, "TC_Acquire");
                    // Gui.Message returns the text of the message box raised while the delegate
                    // runs. The box appears on the window's thread.
                    Assert.Equal("INVALID CONSTANT", Gui.Message(delegate
                    {
                        acquire.Value = true;
                        // The run counts as over only when the switch is off and the window's
                        // RunThread has also exited, so no run is still active when the file is
                        // restored.
                        Assert.True(Gui.Pump(() => !acquire.Value && !Parts.Get<Thread>(ui, "RunThread").IsAlive, 20000), "the TC run did not end");
                    }).Trim());
                    File.WriteAllText(ini, constants);

                    // Acquire: one capture of the 35 columns, then the profiles from tc_profile.ini.
                    acquire.Value = true;
                    NationalInstruments.UI.WaveformPlot yProfile = Parts.Get<WaveformGraph>(ui, "YProfilePlot").Plots[0];
                    NationalInstruments.UI.ScatterPlot f100 = Parts.Get<ScatterGraph>(ui, "XProfileF100Plot").Plots[0];
                    // The switch going off alone is not enough. The test also waits until the F100
                    // plot has points, which marks that the profiles have been computed.
                    Assert.True(Gui.Pump(() => !acquire.Value && f100.HistoryCount > 0, 20000), "no TC profile");
                    // The 32-channel Y profile is all zeros, since the simulated inputs are not
                    // driven.
                    Assert.Equal(new double[32], yProfile.GetYData());
                    // 1024 points, one per sample of the capture, following the size restored by
                    // the first test.
                    Assert.Equal(1024, f100.HistoryCount);
                    Assert.Equal(0, Parts.Get<NumericEdit>(ui, "TotalF3200").Value);

                    // A plain run afterwards is no TC run: the integral shown stays.
                    Parts.Get<NumericEdit>(ui, "TotalF100").Value = 7;
                    Switch run = Parts.Get<Switch>(ui, "RunStopSwitch");
                    run.Value = true;
                    Assert.True(Gui.Pump(() => !run.Value, 20000), "the run did not end");
                    // A fixed 300 ms pump after the run ends leaves time for any late update of
                    // the totals to show before the check.
                    Gui.Pump(() => false, 300);
                    Assert.Equal(7, Parts.Get<NumericEdit>(ui, "TotalF100").Value);

                    // Auto Start listens to the system's first B10 while it is on, once however often it is switched.
                    VALBEZALoop8Bit serial = new VALBEZALoop8Bit();
                    // A B10 at address 5 on a new 8-bit serial loop, added to the system so Auto
                    // Start has a B10 to listen to.
                    VALBEZA_B10Board b10 = new VALBEZA_B10Board();
                    b10.Address = 5;
                    serial.AddNewBoard(b10);
                    PSIApp.SelectedSystem.Loops.Add(serial);
                    CheckBox auto = Parts.Get<CheckBox>(ui, "AutoStart_TC");
                    // Reads the board's private DeviceIOIn delegate field and counts the
                    // subscribers whose target is this window. A null field is replaced by an
                    // empty delegate, so the count is zero instead of an exception.
                    Func<int> listeners = () => ((Delegate)typeof(VALBEZA_B10Board).GetField("DeviceIOIn", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(b10) ?? (Action)delegate { }).GetInvocationList().Count(d => d.Target == ui);
                    Raise(auto, "OnClick");
                    // Two clicks turn Auto Start on and off again. Turning it off must remove the
                    // handler that the first click added.
                    Raise(auto, "OnClick");
                    Assert.Equal(0, listeners());
                    Raise(auto, "OnClick");
                    Assert.True(auto.Checked);
                    // After the third click it is on, with exactly one handler, so switching it on
                    // again does not subscribe twice.
                    Assert.Equal(1, listeners());
                    // The extra loop is removed so StopAllLoops in WithA500Window sees only the
                    // controller's loops.
                    PSIApp.SelectedSystem.Loops.Remove(serial);
                });
            }
            // Reached only when the test passes, so a failure leaves TC mode set for the tests
            // that follow.
            PSIApp.TCMode = false;
        }

        [Fact]
        public void SetupPageUploadsFirmwareAndFpgaBootsShowsTheStateAndCountsTheLoops()
        {
            string dir = TempDir();
            WithA500Window(5624, LoopController.A500, "M10:1", delegate(VALBEZA_A500LoopControllerUI ui, VALBEZA_A500LoopController a500, LoopController sim)
            {
                // The Setup page: the versions of the stand-in's connect reply, each label high enough for Mono to draw its
                // line, within their panel, which lies clear of the utilities beside it; Reset Counters clear of Timeouts.
                Label[] versions = new[] { "DeviceVersionLabel", "FPGAVersionLabel", "HardwareVersionLabel" }.Select(n => Parts.Get<Label>(ui, n)).ToArray();
                // The versions come from the device's connect reply and are filled in
                // asynchronously, so the test pumps messages until all three labels match.
                Assert.True(Gui.Pump(() => versions.Select(l => l.Text).SequenceEqual(new[] { "1.0", "1.0.0", "1" })));
                // Each version label must be at least one font line tall, so its text is drawn.
                Assert.All(versions, l => Assert.True(l.Height >= l.Font.Height, l.Name + " " + l.Height));
                Gui.ShownWithin(new[] { "PropertiesPanel", "UtilitiesPanel", "groupBox11", "ResetCountersButton" }.Select(n => Parts.Get<Control>(ui, n)).ToArray());
                // The two panels and the button pair must not overlap on screen. ShownWithin has
                // already checked the four controls above.
                Assert.False(Parts.Get<Control>(ui, "PropertiesPanel").Bounds.IntersectsWith(Parts.Get<Control>(ui, "UtilitiesPanel").Bounds));
                Assert.False(Parts.Get<Control>(ui, "ResetCountersButton").Bounds.IntersectsWith(Parts.Get<Control>(ui, "groupBox11").Bounds));

                // Firmware: a .bin in 256-byte blocks, then boot it; the state lamps follow boot, idle and run.
                byte[] code = Enumerable.Range(0, 600).Select(i => (byte)i).ToArray();
                string bin = Path.Combine(dir, "a500.bin");
                File.WriteAllBytes(bin, code);
                Parts.Get<OpenFileDialog>(ui, "BinFileDialog").FileName = bin;
                AcceptFileDialog(() => Parts.Get<Button>(ui, "UploadCodeButton").PerformClick());
                Led idle = Parts.Get<Led>(ui, "IdleStateLED"), run = Parts.Get<Led>(ui, "RunStateLED");
                Button upload = Parts.Get<Button>(ui, "UploadCodeButton");
                // The upload is finished when the idle lamp lights and the upload button is
                // enabled again.
                Assert.True(Gui.Pump(() => idle.Value && upload.Enabled, 10000));
                // 600 bytes in 256-byte blocks are sent at offsets 0, 256 and 512. The last block
                // holds 600 - 512 = 88 bytes of code.
                Assert.Equal(new uint[] { 0, 256, 512 }, sim.Code.Keys.OrderBy(k => k).ToArray());
                Assert.Equal(code.Skip(512), sim.Code[512].Take(88));
                // The rest of the last block is padded with 0xFF, starting at index 88.
                Assert.Equal(0xFF, sim.Code[512][88]);
                Parts.Get<Button>(ui, "BootButton").PerformClick();
                Assert.True(Gui.Pump(() => run.Value && !idle.Value));
                Assert.Equal(0, sim.Booted);

                // FPGA: the records of a .fhex in 128-byte blocks.
                string fhex = Path.Combine(dir, "a500.fhex");
                // One Intel HEX data record of four bytes, 01 02 03 04, at address 0x0080,
                // followed by the end-of-file record.
                File.WriteAllText(fhex, ":040080000102030472\r\n:00000001FF\r\n");
                Parts.Get<OpenFileDialog>(ui, "UploadCodeDialog").FileName = fhex;
                AcceptFileDialog(() => Parts.Get<Button>(ui, "UploadFpgaButton").PerformClick());
                // The window tells of the success in a message box on the upload's thread.
                Form done = null;
                // The Info box runs on the upload's thread, so it is found by polling the open
                // forms for a visible form titled "Info".
                Assert.True(Gui.Pump(() => (done = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Info")) != null, 10000));
                // Invoke closes the box on the thread that owns it, because it does not belong to
                // the GUI thread the test runs on.
                done.Invoke((MethodInvoker)done.Close);
                // The four data bytes land at block 0x80, followed by 0xFF padding.
                Assert.Equal(new byte[] { 1, 2, 3, 4, 0xFF }, sim.Fpga[0x80].Take(5));

                // Initiate Devices starts the boards on the loops.
                bool initiated = false;
                // Subscribes to the first board of the controller's first loop. Its InitiateIn
                // event marks the initiate message the board received.
                a500.loops[0].VALBEZABoardCollection[0].InitiateIn += delegate { initiated = true; };
                Parts.Get<Button>(ui, "InitiateButton").PerformClick();
                Assert.True(Gui.Pump(() => initiated));

                // The counters, polled while the setup page is shown.
                Parts.Get<CheckBox>(ui, "RunCounters").Checked = true;
                NumericEdit ethernet = Parts.Get<NumericEdit>(ui, "EthernetMessages");
                // The counters are polled only while RunCounters is checked and the setup page is
                // shown, so some Ethernet messages must be counted within 5 s.
                Assert.True(Gui.Pump(() => ethernet.Value > 0, 5000));
                // The messages over the ten loop counters add up to more than zero. Which loop
                // carries them is not checked.
                Assert.True(Enumerable.Range(1, 10).Sum(n => Parts.Get<NumericEdit>(ui, "Loop" + n + "Messages").Value) > 0);
            });
            Directory.Delete(dir, true);
        }

        [Fact]
        public void A500TesterOnTheTestTabWritesTheProductionRecord()
        {
            string dir = TempDir();
            // A TestParameters.ini in the temp folder, pointed to by the static
            // PSIApp.TestParametersIniFile.
            string ini = Path.Combine(dir, "TestParameters.ini");
            // The report folder as the shipped parameters name it: Reports in the working folder.
            File.WriteAllText(ini, "[A500]\r\nprocedureFilePath=C:\\Procedures\\A500 Procedure.doc\r\nreportFileFolder=Reports\r\n");
            // reportFileFolder is relative, so the report goes to Reports under the current
            // directory. The test therefore switches to dir before filing and restores working
            // afterwards.
            string reports = Directory.CreateDirectory(Path.Combine(dir, "Reports")).FullName, working = Directory.GetCurrentDirectory();
            PSIApp.TestParametersIniFile = ini;
            // Tester mode adds the Test tab to the A500 window. It is static and reset once the
            // window has closed.
            PSIApp.TesterMode = true;
            // Shipped provides the A500 report template and the logo it links to for as long as
            // the window is open.
            using (new Shipped("ReportTemplates/A500ReportTemplate.html", "ReportTemplates/ptclogo.gif"))
            {
                WithA500Window(5625, LoopController.A500, "M10:1", delegate(VALBEZA_A500LoopControllerUI first, VALBEZA_A500LoopController a500, LoopController sim)
                {
                    Assert.Contains(Parts.Get<Control>(first, "TestTab"), Parts.Get<Control>(first, "PagesTabControl").Controls.Cast<Control>());
                    // The controller's configuration, including its serial number, arrives after
                    // connecting. The test waits for it before closing the first window.
                    Assert.True(Gui.Pump(() => a500.configuration.serialNumber != null));
                    // Closed and opened again, the window's tester takes its setup from the controller.
                    first.Close();
                    VALBEZA_A500LoopControllerUI ui = new VALBEZA_A500LoopControllerUI(a500);
                    Form main = Open(ui);
                    try
                    {
                        PrivoVan.PSI.UI.WindowsForms.PSI.Boards.VALBEZA_A500BoardTester tester = Parts.Get<PrivoVan.PSI.UI.WindowsForms.PSI.Boards.VALBEZA_A500BoardTester>(ui, "valbeZa_A500BoardTester1");
                        // The reopened tester takes its serial number, device type and FPGA
                        // version from the controller's configuration and properties, not from the
                        // first window.
                        Assert.Equal("SIMCTRL001", Parts.Get<TextBox>(tester, "SerialNumberInput").Text);
                        Assert.Equal("A500", Parts.Get<TextBox>(tester, "DeviceTypeInput").Text);
                        Assert.Equal(a500.properties.versionFPGA, Parts.Get<TextBox>(tester, "A500_FPGARev").Text);
                        Parts.Get<GrayIris.Utilities.UI.Controls.YaTabControl>(ui, "PagesTabControl").SelectedTab = Parts.Get<GrayIris.Utilities.UI.Controls.YaTabPage>(ui, "TestTab");
                        TabControl pages = Parts.Get<TabControl>(tester, "TesterTabControl");
                        // Trying to leave Setup with empty fields raises this message, and the
                        // tester stays on the Setup page.
                        Assert.Contains("Please fill in all fields in Setup.", Gui.Message(() => pages.SelectedIndex = 1));
                        Assert.True(pages.TabPages[0].Visible, "Setup shown");

                        Parts.Get<TextBox>(tester, "TesterInput").Text = "QA";
                        Parts.Get<TextBox>(tester, "A500_BootRev").Text = "2.1";
                        Parts.Get<TextBox>(tester, "A500_A30HWRev").Text = "HW-C";
                        Parts.Get<TextBox>(tester, "A500_A30FirmwareRev").Text = "FW-7";
                        Parts.Get<CheckBox>(tester, "TestVisualInspection").Checked = true;
                        Parts.Get<CheckBox>(tester, "Test24HourBurnIn").Checked = true;
                        // POST and loops 1 to 5 are checked. Loop6 is left alone and appears in
                        // the report as N/A.
                        foreach (string check in new[] { "POST", "Loop1", "Loop2", "Loop3", "Loop4", "Loop5" })
                            Parts.Get<CheckBox>(tester, "A500_Test" + check).Checked = true;
                        pages.SelectedIndex = 1;
                        Assert.True(pages.TabPages[1].Visible);
                        Directory.SetCurrentDirectory(dir);
                        // The report is filed with the current directory set to dir, and the
                        // confirmation box is closed.
                        AnswerMessageBox(() => Parts.Get<Button>(tester, "FileButton").PerformClick());
                    }
                    finally
                    {
                        // The working directory is restored before anything else, so a failure
                        // while filing does not leave later tests resolving paths in the deleted
                        // folder.
                        Directory.SetCurrentDirectory(working);
                        ui.Close();
                        main.Close();
                    }
                });
            }
            PSIApp.TesterMode = false;
            // The report name is device type, serial number and a suffix. Exactly one such file
            // must exist in Reports.
            string report = Assert.Single(Directory.GetFiles(reports, "A500_SIMCTRL001_*.html")), html = File.ReadAllText(report);
            // The logo is copied to a folder named after the report without its extension plus
            // "_images".
            Assert.True(File.Exists(Path.Combine(Path.ChangeExtension(report, null) + "_images", "ptclogo.gif")));
            Assert.Contains("<title>A500 Test Report - serial number: SIMCTRL001</title>", html);
            Assert.Contains("<td>A30 Hardware Revision</td><td>HW-C</td>", html);
            Assert.Contains("<td>Features</td><td>NONE</td>", html);
            Assert.Contains("<td>Test Result</td><td>PASSED</td>", html);
            Assert.Contains("<td>Loop6</td><td>N/A</td>", html);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void A300WindowSetsTheIpAddressAndSerialNumberAndCountsItsHeartbeat()
        {
            // An A300 without boards. It is started and stopped here directly instead of through
            // WithA500Window.
            LoopController sim = new LoopController(5626, LoopController.A300);
            sim.Start();
            try
            {
                VALBEZA_A300LoopController a300 = Start<VALBEZA_A300LoopController>(5626);
                Gui.Run(delegate
                {
                    VALBEZA_A300LoopControllerUI ui = new VALBEZA_A300LoopControllerUI(a300);
                    Form main = Open(ui);
                    try
                    {
                        Assert.Equal(a300.Name, ui.Text);
                        Assert.Equal(a300.properties.versionPSI, Parts.Get<Label>(ui, "DeviceVersionLabel").Text);
                        NumericEdit ip1 = Parts.Get<NumericEdit>(ui, "IpAddressEdit1");
                        TextBox serial = Parts.Get<TextBox>(ui, "SerialNumberTextBox");
                        Assert.True(Gui.Pump(() => ip1.Value == 127 && serial.Text == "SIMCTRL001"));

                        ip1.Value = 192;
                        serial.Text = "NEWSERIAL1";
                        // Leaving the serial text box sends the new configuration. The IP field
                        // changed above goes out with it.
                        Raise(serial, "OnLeave");
                        Assert.True(Gui.Pump(() => a300.configuration.serialNumber != null
                            && System.Text.Encoding.ASCII.GetString(a300.configuration.serialNumber) == "NEWSERIAL1"
                            && a300.configuration.ip[3] == 192));

                        // With no boards on its loops, the window keeps the link alive: each heartbeat counts as a message.
                        NumericEdit sent = Parts.Get<NumericEdit>(ui, "MessagesSentCounter");
                        double before = sent.Value;
                        // With nothing to poll, only heartbeats are sent. At least two within 3 s
                        // shows they go out steadily.
                        Assert.True(Gui.Pump(() => sent.Value >= before + 2, 3000));
                        Assert.True(Parts.Get<Led>(ui, "ConnectedLED").Value);
                    }
                    finally
                    {
                        ui.Close();
                        main.Close();
                    }
                });
            }
            finally
            {
                PSIApp.SelectedSystem.StopAllLoops();
                sim.Stop();
            }
        }

        [Fact]
        public void WaveformEditorAddsRefusesDeletesSavesAndFeedsTheScopeChannels()
        {
            // waveforms.xml is provided and its text kept in shipped. The editor saves into this
            // file, and the finally writes the original back.
            Shipped files = new Shipped("waveforms.xml");
            string xml = Path.Combine(Application.StartupPath, "waveforms.xml");
            string shipped = File.ReadAllText(xml);
            string dir = TempDir();
            // The file name contains an ampersand, so the saved XML must escape it, as the
            // assertion after the window checks.
            string custom = Path.Combine(dir, "r&d ramp.csv");
            File.WriteAllText(custom, "0\r\n0.5\r\n1\r\n");
            // This controller is built on an unconnected EthernetSocket. The messages the editor
            // queues are read back with ExplicitMessageDequeue instead of being sent to a device.
            VALBEZA_A500LoopController a500 = new VALBEZA_A500LoopController(new EthernetSocket());
            try
            {
                Gui.Run(delegate
                {
                    WaveformEditor editor = new WaveformEditor(a500);
                    editor.Show();
                    ScopeChannel channel = new ScopeChannel();
                    // The channel subscribes to the editor's UpdateWaveform event, which keeps its
                    // waveform combo in step with the editor's list.
                    editor.UpdateWaveform += channel.UpdateAvailableWaveforms;
                    TextBox name = Parts.Get<TextBox>(editor, "NameEdit");
                    Button add = Parts.Get<Button>(editor, "AddButton");
                    DataGridView standard = Parts.Get<DataGridView>(editor, "StandardWaveformDataGrid");

                    name.Text = "Square1";
                    Parts.Get<RadioButton>(editor, "SquareCheck").Checked = true;
                    Parts.Get<NumericEdit>(editor, "AmplitudeEdit").Value = 2;
                    add.PerformClick();
                    name.Text = "Square1";
                    // A second "Square1" is refused with a message box. After it is closed the
                    // grid still has only one row.
                    AnswerMessageBox(() => add.PerformClick());
                    Assert.Equal(1, standard.Rows.Count);
                    name.Text = "Ramp";
                    Parts.Get<RadioButton>(editor, "CustomCheck").Checked = true;
                    Parts.Get<TextBox>(editor, "FileEdit").Text = custom;
                    add.PerformClick();
                    Assert.Equal(new[] { "Square1", "Ramp" }, editor.GetWaveformList().Select(w => w.Name));
                    Assert.Equal(new[] { "Square1", "Ramp" }, Parts.Get<ComboBox>(channel, "WaveformCombo").Items.Cast<string>());
                    // The custom waveform takes one sample per line of the CSV: 0, 0.5 and 1.
                    Assert.Equal(new float[] { 0, 0.5f, 1 }, editor.GetWaveformList()[1].GetWaveformData());

                    // A new size goes to the controller.
                    Parts.Get<NumericEdit>(editor, "WaveformSizeEdit").Value = 512;
                    // Changing the size queues a ScopeSetWaveformSize message. Its data is 512 as
                    // a four-byte unsigned int in BitConverter's byte order.
                    VALBEZALoopOutMessage size = a500.ExplicitMessageDequeue();
                    Assert.Equal((byte)VALBEZA_A500LoopController.A500MessageCodes.ScopeSetWaveformSize, size.Command);
                    Assert.Equal(BitConverter.GetBytes(512u), size.Data);

                    standard.Rows[0].Selected = true;
                    AnswerMessageBox(() => Parts.Get<Button>(editor, "DeleteButton").PerformClick(), "Yes");
                    Assert.Equal(new[] { "Ramp" }, editor.GetWaveformList().Select(w => w.Name));
                    // Deleting the square removes it from the editor and, through UpdateWaveform,
                    // from the channel's combo.
                    Assert.Equal(new[] { "Ramp" }, Parts.Get<ComboBox>(channel, "WaveformCombo").Items.Cast<string>());
                    // A name or file path with an ampersand, a quote or a µ is saved so that it loads again.
                    name.Text = "Sine \"A&B\" µ";
                    Parts.Get<RadioButton>(editor, "SineCheck").Checked = true;
                    add.PerformClick();
                    // Exit hides the editor instead of closing it, and saves the list that the
                    // next editor reads back.
                    Parts.Get<Button>(editor, "ExitButton").PerformClick();
                    Assert.False(editor.Visible);
                    editor.Close();
                    channel.Close();

                    // What was saved comes back in the next editor.
                    WaveformEditor again = new WaveformEditor(a500);
                    // The reloaded list keeps the quote, ampersand and µ, with the new sine ahead
                    // of Ramp.
                    Assert.Equal(new[] { "Sine \"A&B\" µ", "Ramp" }, again.GetWaveformList().Select(w => w.Name));
                    again.Close();
                });
                // The file path is written as an attribute value, with & escaped as &amp;.
                Assert.Contains("<customwaveform name=\"Ramp\" filesource=\"" + custom.Replace("&", "&amp;") + "\" />", File.ReadAllText(xml));
            }
            finally
            {
                // The shipped XML is written back before Shipped is disposed, so the added
                // waveforms do not carry over.
                File.WriteAllText(xml, shipped);
                files.Dispose();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void BoardWindowDevicePageSendsThePasswordAndUploadsAnApplicationWithProgress()
        {
            // One D100 at address 2 on loop 1, the only board on the controller, so it is
            // VALBEZABoardCollection[0].
            LoopController sim = new LoopController(5627, LoopController.A500, new[] { LoopBoard.Parse("D100:2") });
            sim.Start();
            // Forces VersionTableTests' static constructor to run before the board window is
            // built.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VersionTableTests).TypeHandle);
            string dir = TempDir();
            try
            {
                VALBEZA_A500LoopController a500 = Start<VALBEZA_A500LoopController>(5627);
                VALBEZA_D100Board d100 = (VALBEZA_D100Board)a500.loops[0].VALBEZABoardCollection[0];
                Gui.Run(delegate
                {
                    PrivoVan.PSI.Boards.UI.VALBEZA_D100BoardUI ui = new PrivoVan.PSI.Boards.UI.VALBEZA_D100BoardUI(d100);
                    ui.Show();
                    try
                    {
                        Parts.Get<TabControl>(ui, "PagesTabControl").SelectedTab = Parts.Get<TabPage>(ui, "DevicePage");
                        // Selecting the tab and pumping once builds the Device page's controls
                        // before its buttons are used.
                        Application.DoEvents();

                        // The password dialog's number goes to the board, which acknowledges it.
                        VALBEZABoard.ErrorCodes? password = null;
                        d100.SetPasswordIn += delegate(VALBEZABoard.ErrorCodes e) { password = e; };
                        Parts.WithModal<PrivoVan.PSI.Boards.UI.CheckPassword>(() => Parts.Get<Button>(ui, "PasswordButton").PerformClick(), delegate(PrivoVan.PSI.Boards.UI.CheckPassword dialog)
                        {
                            Parts.Get<TextBox>(dialog, "PasswordInput").Text = "4321";
                            Parts.Get<Button>(dialog, "OKButton").PerformClick();
                        });
                        // The board answers the password with ErrorCodes.None. The nullable stays
                        // null until the SetPasswordIn event fires.
                        Assert.True(Gui.Pump(() => password == VALBEZABoard.ErrorCodes.None));

                        // The upload dialog refuses a file for another device type and sends one for the D100 with its progress.
                        Parts.Get<Button>(ui, "UploadApplicationButton").PerformClick();
                        PrivoVan.PSI.Boards.UI.UploadApplication upload = Parts.Get<PrivoVan.PSI.Boards.UI.UploadApplication>(ui, "uploadDialog");
                        Assert.True(upload.Visible);
                        OpenFileDialog files = Parts.Get<OpenFileDialog>(upload, "UploadCodeDialog");
                        // A file with device type 8 is refused by the dialog, which reports it in
                        // UserMessage. The simulated device receives no code.
                        files.FileName = HexFile(Path.Combine(dir, "m10.hex"), 8, new byte[16]);
                        AcceptFileDialog(() => upload.UploadCodeButton.PerformClick());
                        RichTextBox message = Parts.Get<RichTextBox>(upload, "UserMessage");
                        Assert.True(Gui.Pump(() => message.Text == "Program is incorrect device type."), message.Text);
                        Assert.Empty(sim.Code);

                        List<int> progress = new List<int>();
                        // Progress is reported from the upload thread, so the list is locked while
                        // adding. It is read only after the upload has finished.
                        d100.ProgramUploadProgressChanged += delegate(int percent) { lock (progress) progress.Add(percent); };
                        // A file with device type 3 and 1000 bytes is accepted: 63 records of 16
                        // bytes and a last record of 8.
                        files.FileName = HexFile(Path.Combine(dir, "d100.hex"), 3, Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray());
                        AcceptFileDialog(() => upload.UploadCodeButton.PerformClick());
                        Assert.True(Gui.Pump(() => upload.FileUploadProgressBar.Visible, 5000));
                        // The bar shows during the upload and hides when it ends, with the button
                        // enabled again. Both waits are needed to see the whole upload.
                        Assert.True(Gui.Pump(() => !upload.FileUploadProgressBar.Visible && upload.UploadCodeButton.Enabled, 20000));
                        // The label's final text must match one of the percentages the board
                        // reported.
                        Assert.Contains(upload.FileUploadProgressLabel.Text, progress.Select(p => p + "% complete"));
                        Assert.True(progress.Max() > 0);
                    }
                    finally
                    {
                        ui.Close();
                        // The upload dialog is its own form, so any still open are closed too.
                        // ToList copies the list first because closing changes OpenForms.
                        foreach (Form dialog in Application.OpenForms.OfType<PrivoVan.PSI.Boards.UI.UploadApplication>().ToList())
                            dialog.Close();
                    }
                });
            }
            finally
            {
                PSIApp.SelectedSystem.StopAllLoops();
                sim.Stop();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>A firmware file: the device type and version lines, then Intel HEX records of the bytes from address 0x1000,
        /// where a board's program starts.</summary>
        private static string HexFile(string path, int deviceType, byte[] bytes)
        {
            // Two header lines carry the device type and version. The upload dialog checks the
            // type against the board.
            System.Text.StringBuilder text = new System.Text.StringBuilder("deviceType=" + deviceType + "\r\nversion=1.0\r\n");
            for (int at = 0; at < bytes.Length; at += 16)
            {
                // Record fields: byte count (16, or the rest for the last record), address high
                // and low bytes from 0x1000 + at, and record type 0. For at = 992 the address is
                // 0x13E0, giving 0x13 and 0xE0.
                List<byte> fields = new List<byte> { (byte)Math.Min(16, bytes.Length - at), (byte)((0x1000 + at) >> 8), (byte)at, 0 };
                fields.AddRange(bytes.Skip(at).Take(16));
                // The checksum is the two's complement of the field sum. For 16 zero bytes at
                // 0x1000 the sum is 0x10 + 0x10 + 0 + 0 = 0x20, so the checksum is 0x100 - 0x20 =
                // 0xE0.
                fields.Add((byte)(0x100 - fields.Sum(b => b) & 0xFF));
                text.Append(":" + string.Concat(fields.Select(b => b.ToString("X2"))) + "\r\n");
            }
            // The end-of-file record closes the file, and the path is returned for the file
            // dialog.
            File.WriteAllText(path, text.Append(":00000001FF\r\n").ToString());
            return path;
        }

        [Fact]
        public void MainWindowOpensTheChecklistTestersInTesterModeAndEachWritesItsReport()
        {
            string dir = TempDir();
            string[] boards = { "FOC", "FOT", "ILK", "X14", "XM02" };
            string ini = Path.Combine(dir, "TestParameters.ini");
            // The report folder as the shipped parameters name it: Reports in the working folder.
            File.WriteAllText(ini, string.Concat(boards.Select(b => "[" + b + "]\r\nprocedureFilePath=Procedures\\" + b + " Procedure.doc\r\nreportFileFolder=Reports\r\n")));
            string reports = Directory.CreateDirectory(Path.Combine(dir, "Reports")).FullName, working = Directory.GetCurrentDirectory();
            // The current directory is set to dir for the whole test and restored in the finally.
            Directory.SetCurrentDirectory(dir);
            PSIApp.TestParametersIniFile = ini;
            PSIApp.SelectedSystem = new VALBEZASystem();
            // The Discover dialog of the start scans nothing and closes.
            File.WriteAllText(Path.Combine(dir, "discover.xml"), "<discover><autodetect>true</autodetect><checkedcomm>none</checkedcomm></discover>");
            PSIApp.UserDataPath = dir;
            Shipped files = new Shipped(boards.Select(b => "ReportTemplates/" + b + "ReportTemplate.html").Concat(new[] { "ReportTemplates/ptclogo.gif" }).ToArray());
            try
            {
                Gui.Run(delegate
                {
                    MainWindow main = new MainWindow();
                    main.Show();
                    try
                    {
                        ToolStripMenuItem testers = Parts.Get<MenuStrip>(main, "menu").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Testers");
                        testers.ShowDropDown();
                        // Without tester mode every Testers item is disabled.
                        Assert.All(testers.DropDownItems.Cast<ToolStripItem>(), i => Assert.False(i.Enabled));
                        testers.HideDropDown();
                        PSIApp.TesterMode = true;
                        testers.ShowDropDown();
                        foreach (string board in boards)
                        {
                            testers.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == board).PerformClick();
                            Application.DoEvents();
                            // Each tester opens as a new MDI child, taken as the last child, and
                            // holds exactly one board tester control.
                            PrivoVan.PSI.Boards.Test.VALBEZABoardTester tester = main.MdiChildren.Last().Controls.OfType<PrivoVan.PSI.Boards.Test.VALBEZABoardTester>().Single();
                            Assert.Equal(board, Parts.Get<TextBox>(tester, "DeviceTypeInput").Text);
                            // Setup not filled in: the other page is refused and Setup stays; filled, the other page opens.
                            TabControl pages = Parts.Get<TabControl>(tester, "TesterTabControl");
                            Assert.Contains("Please fill in all fields in Setup.", Gui.Message(() => pages.SelectedIndex = 1));
                            Assert.True(pages.TabPages[0].Visible, "Setup shown");
                            Parts.Get<TextBox>(tester, "TesterInput").Text = "QA";
                            Parts.Get<TextBox>(tester, "SerialNumberInput").Text = board + "-7";
                            // Only some testers have a hardware revision field, so it is filled
                            // only when present.
                            TextBox revision = All(tester).OfType<TextBox>().FirstOrDefault(t => t.Name == "HardwareRevEdit");
                            if (revision != null)
                                revision.Text = "B";
                            foreach (string box in new[] { "TestVisualInspection", "Test24HourBurnIn" })
                            {
                                Assert.True(Parts.Get<CheckBox>(tester, box).Visible, box);
                                Parts.Get<CheckBox>(tester, box).Checked = true;
                            }
                            pages.SelectedIndex = 1;
                            Assert.True(pages.TabPages[1].Visible);
                            // The checklist: every check of the board ticked, as a click does.
                            List<CheckBox> checks = All(tester).OfType<CheckBox>().Where(c => c.Name.StartsWith(board + "_")).ToList();
                            Assert.NotEmpty(checks);
                            foreach (CheckBox check in checks)
                                Raise(check, "OnClick");
                            Assert.All(checks, c => Assert.True(c.Checked));
                            // Filing with every check ticked writes the -7 report, which the loop
                            // after the window expects to read PASSED.
                            AnswerMessageBox(() => Parts.Get<Button>(tester, "FileButton").PerformClick());
                            // Reset after the passed board: the next board, its checks not ticked, is no pass.
                            Parts.Get<Button>(tester, "ResetButton").PerformClick();
                            Parts.Get<TextBox>(tester, "SerialNumberInput").Text = board + "-8";
                            AnswerMessageBox(() => Parts.Get<Button>(tester, "FileButton").PerformClick());
                            // The tester is closed before the next board opens, so
                            // MdiChildren.Last() finds the new one.
                            main.MdiChildren.Last().Close();
                        }
                    }
                    finally
                    {
                        main.Close();
                    }
                });
                foreach (string board in boards)
                {
                    // Each board must have exactly one report for serial -7, named
                    // board_serial_*.html.
                    string html = File.ReadAllText(Assert.Single(Directory.GetFiles(reports, board + "_" + board + "-7_*.html")));
                    Assert.Contains("<title>" + board + " Test Report - serial number: " + board + "-7</title>", html);
                    Assert.Contains("<td>Test Result</td><td>PASSED</td>", html);
                    Assert.Contains(board + " Procedure.doc", html);
                    Assert.DoesNotContain("FAILED", html);
                    // The -8 report of the reset tester reads FAILED.
                    Assert.Contains("<td>Test Result</td><td>FAILED</td>", File.ReadAllText(Assert.Single(Directory.GetFiles(reports, board + "_" + board + "-8_*.html"))));
                }
            }
            finally
            {
                // The static tester mode and the working directory are restored even when the test
                // fails, before its folder is deleted.
                PSIApp.TesterMode = false;
                files.Dispose();
                Directory.SetCurrentDirectory(working);
                Directory.Delete(dir, true);
            }
        }
    }
}
