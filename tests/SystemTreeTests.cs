/*
 * Drives the main window end to end against DeviceSim's LoopController and SerialLoop, which
 * answer on local ports or serial paths. Each test writes a discovery list and starts the window
 * through InMainWindow. It then answers or skips the start's Discover dialog and works the tree,
 * menus and dialogs as a user would. Private controls and handlers are reached by name through
 * Parts, and Gui.Pump is given conditions and timeouts so that asynchronous polling can show up.
 * PSIApp's static settings are state shared by every test, so each test sets them and restores
 * them around its body.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceSim;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards.UI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Loops.UI;
using PrivoVan.PSI.Panels;
using PrivoVan.UI.WindowsForms;
using Xunit;

namespace PrivoVan.Tests
{
    /// <summary>
    /// The system tree and discovery, from the main window as Program starts it: the Discover dialog opens
    /// when the window is shown, and every job runs from the window's menu and the tree.
    /// </summary>
    public class SystemTreeTests
    {
        /// <summary>
        /// Starts the main window with discover.xml holding the given entries in a new user data folder; answer runs
        /// while the Discover dialog of the start is open, body once it has closed.
        /// </summary>
        private static void InMainWindow(string discover, Action<DiscoverUI> answer, Action<MainWindow, VALBEZASystemUI> body)
        {
            // A fresh folder per call keeps one test's saved discover.xml from feeding the next.
            // The user data path and a new system are set before the window is built, so the start
            // reads this list and not the user's own.
            string dir = Path.Combine(Path.GetTempPath(), "SystemTreeTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "discover.xml"), "<discover>" + discover + "</discover>");
            PSIApp.UserDataPath = dir;
            PSIApp.SelectedSystem = new VALBEZASystem();
            try
            {
                Exception failure = null;
                Gui.Run(delegate
                {
                    // A 100 ms timer looks for the visible DiscoverUI and hands it to answer. It
                    // stops before calling answer, so a slow answer is never entered a second
                    // time.
                    Timer dialog = new Timer { Interval = 100 };
                    dialog.Tick += delegate
                    {
                        DiscoverUI open = Application.OpenForms.OfType<DiscoverUI>().FirstOrDefault(f => f.Visible);
                        if (open != null)
                        {
                            dialog.Stop();
                            // A failing answer is kept and the dialog is closed, so the start can
                            // go on. The failure is rethrown after the dialog is gone, outside the
                            // timer's tick.
                            try { answer(open); }
                            catch (Exception e) { failure = e; open.Close(); }
                        }
                    };
                    // With no answer the timer never starts, and the dialog must close by itself,
                    // as the autodetect scans of the tests that pass null do.
                    if (answer != null)
                        dialog.Start();
                    MainWindow main = new MainWindow();
                    main.Show();
                    try
                    {
                        // Single fails unless the window holds exactly one system tree child.
                        VALBEZASystemUI tree = main.MdiChildren.OfType<VALBEZASystemUI>().Single();
                        // Waits up to 30 s for every Discover dialog to be hidden before the
                        // answer's failure is checked and the body runs.
                        Assert.True(Gui.Pump(() => !Application.OpenForms.OfType<DiscoverUI>().Any(f => f.Visible), 30000));
                        if (failure != null)
                            throw failure;
                        body(main, tree);
                    }
                    finally
                    {
                        // Runs even when an assertion throws, so the timer and the window never
                        // outlive the test.
                        dialog.Dispose();
                        main.Close();
                    }
                });
            }
            finally
            {
                // Loops left polling by a test are stopped and the folder is removed, whether the
                // window ran or threw.
                PSIApp.SelectedSystem.StopAllLoops();
                Directory.Delete(dir, true);
            }
        }

        private static TreeView Tree(VALBEZASystemUI ui)
        {
            // The tree control is a private field of the system window, reached by its name.
            return Parts.Get<valbezaTreeControl>(ui, "valbezaTreeControl1").Tree;
        }

        private static PSITreeNode Node(VALBEZASystemUI ui, string text)
        {
            return All(Tree(ui).Nodes).Single(n => n.Text == text);
        }

        private static System.Collections.Generic.IEnumerable<PSITreeNode> All(TreeNodeCollection nodes)
        {
            // Flattens the tree depth first, with each node before its children. For example, a
            // controller with one loop holding M10 gives controller, loop, M10, which is the order
            // every text comparison below expects. The cast fails if a node is not a PSITreeNode.
            return nodes.Cast<PSITreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        /// <summary>A left click on the node, as the tree control reports it.</summary>
        private static void Click(VALBEZASystemUI ui, string text, bool twice = false)
        {
            valbezaTreeControl control = Parts.Get<valbezaTreeControl>(ui, "valbezaTreeControl1");
            // Builds the event by hand at point 5,5, with a click count of 2 for a double click.
            // It then calls the control's handler directly, since no real mouse input reaches the
            // tree.
            TreeNodeMouseClickEventArgs e = new TreeNodeMouseClickEventArgs(Node(ui, text), MouseButtons.Left, twice ? 2 : 1, 5, 5);
            Parts.Call(control, twice ? "tree_NodeMouseDoubleClick" : "tree_NodeMouseClick", control.Tree, e);
            // DoEvents lets whatever the handler posted, such as a window opening, take effect
            // before the caller looks.
            Application.DoEvents();
        }

        private static void Menu(MainWindow main, string menu, string item)
        {
            // Menu and item texts carry the & mnemonic markers as the callers pass them. Single
            // fails if a text is missing or appears twice.
            ToolStripMenuItem top = Parts.Get<MenuStrip>(main, "menu").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == menu);
            top.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>A key pressed where control has the focus, as the message loop hands it on.</summary>
        private static void Key(Control control, Keys key)
        {
            // PreProcessMessage gives the form's shortcut handling the key first, which is where
            // F1 and F2 are tested below.
            Message down = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            control.PreProcessMessage(ref down);
            Application.DoEvents();
        }

        private static string Entries(DiscoverUI ui)
        {
            CheckedListBox list = Parts.Get<CheckedListBox>(ui, "CommList");
            return string.Join(",", list.Items.Cast<string>().Select(i => (list.CheckedItems.Contains(i) ? "+" : "-") + i));
        }

        [Fact]
        public void DiscoverAtTheStartListsThePortsFindsTheControllerAndTheTreeShowsItRunning()
        {
            // Two controllers: one on port 5640 with M10 and I400 on its first loop and H10 on its
            // second, and one on port 100 with a single M10. Only the LAN broadcast finds the
            // second one later.
            LoopController a300 = new LoopController(5640, LoopController.A300, new[] { LoopBoard.Parse("M10:1"), LoopBoard.Parse("I400:2") }, new[] { LoopBoard.Parse("H10:3") });
            LoopController lan = new LoopController(100, LoopController.A300, new[] { LoopBoard.Parse("M10:1") });
            a300.Start();
            lan.Start();
            string listed = null;
            try
            {
                // With autodetect off, the dialog waits for the answer, and only the IP entry is
                // saved as checked.
                InMainWindow("<autodetect>false</autodetect><checkedcomm>IP 127.0.0.1:5640</checkedcomm><ip>127.0.0.1:5640</ip>", delegate(DiscoverUI ui)
                {
                    // Recorded while the dialog is open and compared in body, where the machine's
                    // serial ports are known.
                    listed = Entries(ui);
                    Parts.Get<Button>(ui, "StartButton").PerformClick();
                }, delegate(MainWindow main, VALBEZASystemUI ui)
                {
                    // The machine's serial ports come first, all unchecked, then the saved IP
                    // entry checked, then LAN Broadcast unchecked.
                    string ports = string.Concat(System.IO.Ports.SerialPort.GetPortNames().Select(p => "-" + p + ","));
                    Assert.Equal(ports + "+IP 127.0.0.1:5640,-LAN Broadcast", listed);
                    Assert.Equal(DockStyle.Left, ui.Dock);
                    // Waits until the controller is the only root and every node with children
                    // shows image 0 and every leaf image 2. These are the running icons, as the
                    // Start and Stop checks in a later test show.
                    Assert.True(Gui.Pump(() => All(Tree(ui).Nodes).All(n => n.ImageIndex == (n.Nodes.Count > 0 ? 0 : 2)) && Tree(ui).Nodes.Count == 1, 10000));
                    Assert.Equal(new[] { "A300 127.0.0.1:5640", "A300 127.0.0.1:5640 Loop 1", "M10(1)", "I400(2)", "A300 127.0.0.1:5640 Loop 2", "H10(3)" },
                        All(Tree(ui).Nodes).Select(n => n.Text));
                    // The boards behind the controller are the system's, as the testers' helper lists ask for them.
                    Assert.Equal(new[] { "H10(3)" }, PSIApp.SelectedSystem.GetAllBoards(PrivoVan.PSI.Boards.VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_H10).Select(b => b.Name));
                    // Stop on a loop behind the controller (the context menu's) stops its polling only; Start brings it back.
                    VALBEZALoop[] loops = ((VALBEZALoopController)PSIApp.SelectedSystem.Loops.Single()).loops;
                    // Replacing each first board's readback channel counts every successful
                    // message. The first loop's first board is the M10 and the second loop's is
                    // the H10.
                    int m10In = 0, h10In = 0;
                    (loops[0].VALBEZABoardCollection[0].MessageSuccess = new ReadbackChannel()).updateControls += delegate { m10In++; };
                    (loops[1].VALBEZABoardCollection[0].MessageSuccess = new ReadbackChannel()).updateControls += delegate { h10In++; };
                    Click(ui, "A300 127.0.0.1:5640 Loop 1");
                    Parts.Get<MenuItem>(ui, "StopMenuItem").PerformClick();
                    // The counters are reset after Stop, so only later messages count: the H10 on
                    // the other loop keeps answering while the M10's count must stay at zero.
                    m10In = h10In = 0;
                    Assert.True(Gui.Pump(() => h10In > 5));
                    Assert.Equal(0, m10In);
                    Assert.False(loops[0].IsActive());
                    Parts.Get<MenuItem>(ui, "StartMenuItem").PerformClick();
                    // Start on the loop that is still selected brings the M10's messages back.
                    Assert.True(Gui.Pump(() => m10In > 5));
                    Assert.Equal("System", ui.Text);
                    // The start's scan saved the list again with the choices the dialog ended
                    // with.
                    string saved = File.ReadAllText(Path.Combine(PSIApp.UserDataPath, "discover.xml"));
                    Assert.Contains("<autodetect>false</autodetect>", saved);
                    Assert.Contains("<checkedcomm>IP 127.0.0.1:5640</checkedcomm>", saved);
                    Assert.Contains("<ip>127.0.0.1:5640</ip>", saved);

                    // A second Discover, after the dialog's cleanup pass (every 4 s at most), ends as the first: its scan
                    // closes the dialog (else Cancel, after 20 s, would). Its LAN Broadcast (255.255.255.255:100) reaches
                    // the controller on this machine's port 100 through the setting BroadcastAddress (App.config).
                    Gui.Pump(() => false, 4500);
                    // Cancels after 20 s if the scan never closes the dialog. Its tick stops it,
                    // so it is still enabled afterwards only if the scan closed the dialog first.
                    Timer stuck = new Timer { Interval = 20000 };
                    // The saved IP entry is unchecked and LAN Broadcast checked, so only the
                    // controller on port 100 can answer.
                    Parts.WithModal<DiscoverUI>(() => Menu(main, "&File", "&Discover..."), delegate(DiscoverUI again)
                    {
                        stuck.Tick += delegate { stuck.Stop(); Parts.Get<Button>(again, "CancelButton1").PerformClick(); };
                        stuck.Start();
                        CheckedListBox list = Parts.Get<CheckedListBox>(again, "CommList");
                        list.SetItemChecked(list.Items.IndexOf("IP 127.0.0.1:5640"), false);
                        list.SetItemChecked(list.Items.IndexOf("LAN Broadcast"), true);
                        Parts.Get<Button>(again, "StartButton").PerformClick();
                    });
                    Assert.True(stuck.Enabled);
                    stuck.Dispose();
                    // The new scan replaces the system, so only the port-100 controller and its
                    // single loop remain.
                    Assert.True(Gui.Pump(() => All(Tree(ui).Nodes).Select(n => n.Text).SequenceEqual(new[] { "A300 127.0.0.1:100", "A300 127.0.0.1:100 Loop 1", "M10(1)" }), 10000));
                    Assert.True(PSIApp.SelectedSystem.Loops.Single().IsActive());
                    // Exit stops the running loop before it returns, as the next check shows.
                    Menu(main, "&File", "E&xit");
                    Assert.False(PSIApp.SelectedSystem.Loops.Single().IsActive());
                    // Exit ends the process: no foreground thread is left, as the discovery dialog's cleanup thread was.
                    Assert.True(Parts.Get<System.Threading.Thread>(Parts.Get<DiscoverUI>(main, "discoverUI"), "BeginInvokeCleanupThread").Join(10000));
                });
            }
            finally
            {
                // Runs even if an assertion failed, so the ports are free for the other tests.
                a300.Stop();
                lan.Stop();
            }
        }

        [Fact]
        public void CancelStopsAScanAndLeavesTheSystemAsItWas()
        {
            // found starts as a list, so null afterwards means the event fired with no result
            // rather than never firing. finished records that it fired.
            System.Collections.Generic.List<VALBEZALoop> found = new System.Collections.Generic.List<VALBEZALoop>();
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            // No controller listens on 5641 or 5642, so the scan is still busy when Cancel is
            // pressed.
            InMainWindow("<autodetect>false</autodetect><checkedcomm>IP 127.0.0.1:5641</checkedcomm><checkedcomm>IP 127.0.0.1:5642</checkedcomm><ip>127.0.0.1:5641</ip><ip>127.0.0.1:5642</ip>",
                delegate(DiscoverUI ui)
                {
                    // Subscribed before Start so that this scan's event is caught.
                    Parts.Get<Discover>(ui, "discover").DetectFinished += delegate(System.Collections.Generic.List<VALBEZALoop> loops) { found = loops; finished.Set(); };
                    Parts.Get<Button>(ui, "StartButton").PerformClick();
                    // A disabled Start shows that the scan is running when Cancel comes.
                    Assert.False(Parts.Get<Button>(ui, "StartButton").Enabled);
                    Parts.Get<Button>(ui, "CancelButton1").PerformClick();
                }, delegate(MainWindow main, VALBEZASystemUI ui)
                {
                    // The scan ends at the next address with no result (a finished scan gives a list, and a new system).
                    Assert.True(finished.WaitOne(20000));
                    Assert.Null(found);
                    Application.DoEvents();
                    // The title is still that of the system set before the start, because no
                    // result replaced it.
                    Assert.Equal("Empty", ui.Text);
                });
        }

        [Fact]
        public void BoardNodesOpenOneWindowEachControllersOpenOnDoubleClickAndPassiveDevicesInFactoryMode()
        {
            LoopController a300 = new LoopController(5643, LoopController.A300, new[] { LoopBoard.Parse("M10:1") });
            a300.Start();
            // Factory mode is static and is turned off in finally, so it does not carry over into
            // later tests.
            PSIApp.FactoryMode = true;
            try
            {
                // Autodetect starts the scan of the saved entries as soon as the dialog opens.
                InMainWindow("<autodetect>true</autodetect><checkedcomm>IP 127.0.0.1:5643</checkedcomm><ip>127.0.0.1:5643</ip>", null, delegate(MainWindow main, VALBEZASystemUI ui)
                {
                    Assert.True(Gui.Pump(() => All(Tree(ui).Nodes).Any(n => n.Text == "M10(1)"), 10000));
                    Click(ui, "M10(1)");
                    // Single fails if the first click opened no M10 window or more than one.
                    VALBEZABoardUI board = main.MdiChildren.OfType<VALBEZA_M10BoardUI>().Single();
                    board.Hide();
                    // Clicking the node of the hidden window shows that same window again rather
                    // than opening a second one.
                    Click(ui, "M10(1)");
                    Assert.Same(board, main.MdiChildren.OfType<VALBEZA_M10BoardUI>().Single());
                    Assert.True(board.Visible);
                    board.Close();
                    Application.DoEvents();
                    // After Close, the next click must give a live window, not the disposed one.
                    Click(ui, "M10(1)");
                    Assert.False(main.MdiChildren.OfType<VALBEZA_M10BoardUI>().Single().IsDisposed);

                    // A controller opens its window on a double click, and Single shows only one
                    // window is opened.
                    Click(ui, "A300 127.0.0.1:5643", twice: true);
                    Assert.Single(main.MdiChildren.OfType<VALBEZA_A300LoopControllerUI>());
                    Click(ui, "Passive Devices");
                    Assert.Single(main.MdiChildren.OfType<PassiveDevices>());
                });
            }
            finally
            {
                PSIApp.FactoryMode = false;
                a300.Stop();
            }
        }

        [Fact]
        public void NewSystemAndAddLoopBuildASystemWithTheBoardsThatAnswerAndStartAndStopChangeTheIcons()
        {
            // A serial loop with one M10. Its SlavePath is the port typed into Add Loop below.
            SerialLoop serial = new SerialLoop(LoopBoard.Parse("M10:1"));
            serial.Start();
            // The controller for the Ethernet part listens on 5652. Nothing listens on 5653, the
            // address used below as one with no controller.
            LoopController a300 = new LoopController(5652, LoopController.A300, new[] { LoopBoard.Parse("M10:1"), LoopBoard.Parse("I400:2") }, new[] { LoopBoard.Parse("H10:3") });
            a300.Start();
            try
            {
                // With no entry checked, the start finds nothing and leaves an empty tree to build
                // on.
                InMainWindow("<autodetect>true</autodetect><checkedcomm>none</checkedcomm>", null, delegate(MainWindow main, VALBEZASystemUI ui)
                {
                    Menu(main, "&File", "&New System...");
                    // The New System dialog is a field of the tree window, not a form opened on
                    // its own.
                    NewSystem name = Parts.Get<NewSystem>(ui, "newSystem");
                    Parts.Get<TextBox>(name, "NameInput").Text = "Bench";
                    Parts.Get<Button>(name, "OkButton").PerformClick();
                    Assert.True(Gui.Pump(() => ui.Text == "Bench"));

                    Menu(main, "&File", "&Add Loop...");
                    AddNewLoop add = Parts.Get<AddNewLoop>(ui, "addNewLoop");
                    // With the port left empty, OK shows an error and the dialog stays open.
                    Assert.Contains("Please enter a valid port", Gui.Message(() => Parts.Get<Button>(add, "OkButton").PerformClick()));
                    Assert.True(add.Visible);
                    // So does an Ethernet address that is no address.
                    Parts.Get<RadioButton>(add, "EthernetRadio").Checked = true;
                    Parts.Get<TextBox>(add, "AddressInput").Text = "no such host:x";
                    Assert.Contains("Please enter a valid host and port", Gui.Message(() => Parts.Get<Button>(add, "OkButton").PerformClick()));
                    Assert.True(add.Visible);
                    // And one with no port, none, or where no controller answers; the field shows its default text whole.
                    TextBox address = Parts.Get<TextBox>(add, "AddressInput");
                    // The default address must fit the box without clipping.
                    Assert.True(TextRenderer.MeasureText("127.0.0.1:100", address.Font).Width < address.ClientSize.Width);
                    // No port, an empty address and an address with no controller each show a
                    // message and keep the dialog open.
                    foreach (string wrong in new[] { "abc", "", "127.0.0.1:5653" })
                    {
                        address.Text = wrong;
                        Assert.NotNull(Gui.Message(() => Parts.Get<Button>(add, "OkButton").PerformClick()));
                        Assert.True(add.Visible);
                    }
                    Parts.Get<RadioButton>(add, "SerialRadio").Checked = true;
                    Parts.Get<TextBox>(add, "NameInput").Text = "Bench loop";
                    Parts.Get<ComboBox>(add, "PortInput").Text = serial.SlavePath;
                    Parts.Get<Button>(add, "OkButton").PerformClick();
                    Assert.True(Gui.Pump(() => All(Tree(ui).Nodes).Count() == 2));
                    // Node text plus image index: 1 and 3 are the stopped loop and board icons,
                    // and Start below changes them to 0 and 2.
                    Assert.Equal(new[] { "Bench loop1", "M10(1)3" }, All(Tree(ui).Nodes).Select(n => n.Text + n.ImageIndex));

                    Click(ui, "Bench loop");
                    Menu(main, "&Run", "&Start");
                    Assert.Equal(new[] { "Bench loop0", "M10(1)2" }, All(Tree(ui).Nodes).Select(n => n.Text + n.ImageIndex));

                    // A board window under a plain loop, closed, opens anew on the next click.
                    Click(ui, "M10(1)");
                    main.MdiChildren.OfType<VALBEZA_M10BoardUI>().Single().Close();
                    Application.DoEvents();
                    Click(ui, "M10(1)");
                    Assert.False(main.MdiChildren.OfType<VALBEZA_M10BoardUI>().Single().IsDisposed);

                    // Stop on a board stops only its I/O; on the loop (the context menu's Stop) the loop.
                    Menu(main, "&Run", "S&top");
                    // Run Stop acted on M10(1), still selected from its last click. Only the board
                    // shows the stopped icon, while its loop stays active.
                    Assert.Equal(3, Node(ui, "M10(1)").ImageIndex);
                    Assert.True(PSIApp.SelectedSystem.Loops[0].IsActive());
                    Click(ui, "Bench loop");
                    // Start is disabled while the selected loop runs.
                    Assert.False(Parts.Get<MenuItem>(ui, "StartMenuItem").Enabled);
                    Parts.Get<MenuItem>(ui, "StopMenuItem").PerformClick();
                    Application.DoEvents();
                    Assert.Equal(1, Node(ui, "Bench loop").ImageIndex);
                    Assert.False(PSIApp.SelectedSystem.Loops[0].IsActive());

                    // F1 and F2 are Start and Stop, in the tree or in a board window.
                    Key(Tree(ui), Keys.F1);
                    // F1 with the focus in the tree started the selected loop; F2 in the board
                    // window then stops it.
                    Assert.True(PSIApp.SelectedSystem.Loops[0].IsActive());
                    Key(main.MdiChildren.OfType<VALBEZA_M10BoardUI>().Single(), Keys.F2);
                    Assert.False(PSIApp.SelectedSystem.Loops[0].IsActive());

                    // On Ethernet, a controller's address adds the controller with its loops and boards; Start polls them.
                    Menu(main, "&File", "&Add Loop...");
                    add = Parts.Get<AddNewLoop>(ui, "addNewLoop");
                    Parts.Get<RadioButton>(add, "EthernetRadio").Checked = true;
                    Parts.Get<TextBox>(add, "AddressInput").Text = "127.0.0.1:5652";
                    Parts.Get<Button>(add, "OkButton").PerformClick();
                    // Eight nodes: the two of the serial loop, then the six of the controller,
                    // which is why the comparison skips two.
                    Assert.True(Gui.Pump(() => All(Tree(ui).Nodes).Count() == 8));
                    Assert.Equal(new[] { "A300 127.0.0.1:5652", "A300 127.0.0.1:5652 Loop 1", "M10(1)", "I400(2)", "A300 127.0.0.1:5652 Loop 2", "H10(3)" },
                        All(Tree(ui).Nodes).Skip(2).Select(n => n.Text));
                    // Counts successful messages of the only H10, which sits on the controller's
                    // second loop.
                    int polled = 0;
                    (PSIApp.SelectedSystem.GetAllBoards(PrivoVan.PSI.Boards.VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_H10).Single().MessageSuccess = new ReadbackChannel()).updateControls += delegate { polled++; };
                    // Start with the controller selected must reach the boards of its second loop
                    // too.
                    Click(ui, "A300 127.0.0.1:5652");
                    Menu(main, "&Run", "&Start");
                    Assert.True(Gui.Pump(() => polled > 5));
                });
            }
            finally
            {
                serial.Stop();
                a300.Stop();
            }
        }

        [Fact]
        public void SaveWritesTheSystemAndOpenReadsItBackIntoTheTree()
        {
            // One loop with M10 and H10 gives four nodes: controller, loop and two boards.
            LoopController a300 = new LoopController(5644, LoopController.A300, new[] { LoopBoard.Parse("M10:1"), LoopBoard.Parse("H10:3") });
            a300.Start();
            string file = Path.Combine(Path.GetTempPath(), "SystemTreeTests" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                InMainWindow("<autodetect>true</autodetect><checkedcomm>IP 127.0.0.1:5644</checkedcomm><ip>127.0.0.1:5644</ip>", null, delegate(MainWindow main, VALBEZASystemUI ui)
                {
                    Assert.True(Gui.Pump(() => All(Tree(ui).Nodes).Count() == 4, 10000));
                    string[] nodes = All(Tree(ui).Nodes).Select(n => n.Text).ToArray();
                    // A file that is no system (a text file, the discovery list) shows an error; the system goes on, running.
                    File.WriteAllText(file, "notes");
                    // OpenSystem and SaveSystem are private methods of the main window. They are
                    // called by name with a path, bypassing the file dialogs.
                    Assert.Contains("Could not open", Gui.Message(() => Parts.Call(main, "OpenSystem", file)));
                    Assert.Contains("Could not open", Gui.Message(() => Parts.Call(main, "OpenSystem", Path.Combine(PSIApp.UserDataPath, "discover.xml"))));
                    Assert.Equal(nodes, All(Tree(ui).Nodes).Select(n => n.Text));
                    Assert.True(PSIApp.SelectedSystem.Loops.Single().IsActive());
                    // Save, then a new empty system, then Open must give back the same node texts
                    // and record the file as the system's path.
                    Parts.Call(main, "SaveSystem", file);
                    ui.NewSystem("Other");
                    Assert.True(Gui.Pump(() => Tree(ui).Nodes.Count == 0));
                    Parts.Call(main, "OpenSystem", file);
                    Assert.True(Gui.Pump(() => All(Tree(ui).Nodes).Count() == 4));
                    Assert.Equal(nodes, All(Tree(ui).Nodes).Select(n => n.Text));
                    Assert.Equal(file, PSIApp.SelectedSystem.Filepath);
                });
            }
            finally
            {
                a300.Stop();
                File.Delete(file);
            }
        }

        [Fact]
        public void ExpertModeFromTheMenuShowsTheExpertControlsOfTheI400I404AndIC101Windows()
        {
            LoopController a300 = new LoopController(5645, LoopController.A300, new[] { LoopBoard.Parse("I400:1"), LoopBoard.Parse("I404:2"), LoopBoard.Parse("IC101:3") });
            a300.Start();
            try
            {
                InMainWindow("<autodetect>true</autodetect><checkedcomm>IP 127.0.0.1:5645</checkedcomm><ip>127.0.0.1:5645</ip>", null, delegate(MainWindow main, VALBEZASystemUI ui)
                {
                    // Five nodes: controller, loop and three boards.
                    Assert.True(Gui.Pump(() => All(Tree(ui).Nodes).Count() == 5, 10000));
                    // Each board window is opened first, so the mode switch has to reach windows
                    // that already exist.
                    Click(ui, "I400(1)");
                    Click(ui, "I404(2)");
                    Click(ui, "IC101(3)");
                    // Whether each expert control is set visible (is_visible: its own flag, whichever tab shows).
                    Func<bool[]> expert = () => new[]
                    {
                        Parts.Get<bool>(Parts.Get<Control>(main.MdiChildren.OfType<VALBEZA_I400BoardUI>().Single(), "SetupSignalBias"), "is_visible"),
                        Parts.Get<bool>(Parts.Get<Control>(main.MdiChildren.OfType<VALBEZA_I404BoardUI>().Single(), "ResetPanel"), "is_visible"),
                        Parts.Get<bool>(Parts.Get<Control>(main.MdiChildren.OfType<VALBEZA_IC101BoardUI>().Single(), "ResetPanel"), "is_visible"),
                    };
                    // Expert mode turns on with the first click of the menu item and off with the
                    // second.
                    Assert.Equal(new[] { false, false, false }, expert());
                    Menu(main, "&Mode", "&Expert Mode");
                    Assert.Equal(new[] { true, true, true }, expert());
                    Menu(main, "&Mode", "&Expert Mode");
                    Assert.Equal(new[] { false, false, false }, expert());
                });
            }
            finally
            {
                // ExpertMode is static and is reset here, so a failure midway leaves the other
                // tests in normal mode.
                PSIApp.ExpertMode = false;
                a300.Stop();
            }
        }
    }
}
