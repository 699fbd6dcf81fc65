using System;
using System.Windows.Forms;
using System.Xml;
using PrivoVan.UI.WindowsForms;
using PrivoVan.PSI.UI.WindowsForms.PSI.Boards;
using PrivoVan.SOLRENEX.UI.WindowsForms.SOLRENEX.Boards;

namespace PrivoVan.PSI
{
    /// <summary>
    /// The program's main window: an MDI container into which the system tree, the board windows
    /// and the loop-controller windows dock.
    /// </summary>
    public class MainWindow : valbezaForm
    {
        private MenuStrip menu;
        private ToolStripMenuItem expertModeItem;
        private ToolStripMenuItem testerModeItem;
        private ToolStripMenuItem factoryModeItem;
        private ToolStripMenuItem tcModeItem;
        private VALBEZASystemUI systemUI;
        private DiscoverUI discoverUI;

        public MainWindow()
        {
            Text = "PSI Diagnostic v" + PSIApp.DiagnosticVersion;
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;

            menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&New System...", null, delegate { systemUI.NewSystemUI(); });
            file.DropDownItems.Add("&Add Loop...", null, delegate { systemUI.NewLoopUI(); });
            file.DropDownItems.Add("&Discover...", null, delegate { discoverUI.Discover(); });
            file.DropDownItems.Add("&Open...", null, delegate { OpenSystem(); });
            file.DropDownItems.Add("&Save...", null, delegate { SaveSystem(); });
            file.DropDownItems.Add("E&xit", null, delegate { Close(); });
            ToolStripMenuItem mode = new ToolStripMenuItem("&Mode");
            expertModeItem = new ToolStripMenuItem("&Expert Mode", null, delegate { PSIApp.ExpertMode = expertModeItem.Checked = !expertModeItem.Checked; });
            testerModeItem = new ToolStripMenuItem("&Tester Mode", null, delegate { PSIApp.TesterMode = testerModeItem.Checked = !testerModeItem.Checked; });
            factoryModeItem = new ToolStripMenuItem("&Factory Mode", null, delegate { PSIApp.FactoryMode = factoryModeItem.Checked = !factoryModeItem.Checked; });
            tcModeItem = new ToolStripMenuItem("T&C Mode", null, delegate { PSIApp.TCMode = tcModeItem.Checked = !tcModeItem.Checked; });
            mode.DropDownItems.AddRange(new ToolStripItem[] { expertModeItem, testerModeItem, factoryModeItem, tcModeItem });
            // Start and Stop act on the element selected in the system tree. Their keys are set as ShortcutKeys:
            // Mono's constructor with keys drops them.
            ToolStripMenuItem run = new ToolStripMenuItem("&Run");
            run.DropDownItems.Add(new ToolStripMenuItem("&Start", null, delegate { systemUI.StartSystem(); }) { ShortcutKeys = Keys.F1 });
            run.DropDownItems.Add(new ToolStripMenuItem("S&top", null, delegate { systemUI.StopSelected(false); }) { ShortcutKeys = Keys.F2 });
            // The production testers with no board window of their own, open in tester mode.
            ToolStripMenuItem testers = new ToolStripMenuItem("&Testers");
            testers.DropDownItems.Add("FOC", null, delegate { OpenTester(new VALBEZA_FOCBoardTester(), "FOC Tester"); });
            testers.DropDownItems.Add("FOT", null, delegate { OpenTester(new VALBEZA_FOTBoardTester(), "FOT Tester"); });
            testers.DropDownItems.Add("ILK", null, delegate { OpenTester(new VALBEZA_ILKBoardTester(), "ILK Tester"); });
            testers.DropDownItems.Add("X14", null, delegate { OpenTester(new VALBEZA_X14BoardTester(), "X14 Tester"); });
            testers.DropDownItems.Add("XM02", null, delegate { OpenTester(new VALBEZA_XM02BoardTester(), "XM02 Tester"); });
            testers.DropDownOpening += delegate
            {
                foreach (ToolStripItem item in testers.DropDownItems)
                    item.Enabled = PSIApp.TesterMode;
            };
            menu.Items.AddRange(new ToolStripItem[] { file, run, mode, testers });
            MainMenuStrip = menu;
            Controls.Add(menu);

            Activated += delegate { PSIApp.OnPSILibActivated(); };
            Load += delegate
            {
                // The tree hooks the system's events when it loads, so it is shown first.
                systemUI = new VALBEZASystemUI(PSIApp.SelectedSystem);
                systemUI.SetMdiParent(this);
                systemUI.Dock = DockStyle.Left;
                systemUI.Show();
                // Discovery is a modal dialog, not docked.
                discoverUI = new DiscoverUI(systemUI);
                discoverUI.LoadXML();
            };
            Shown += delegate { discoverUI.Discover(); };
        }

        private void OpenTester(Control tester, string title)
        {
            Form form = new Form();
            form.Text = title;
            form.ClientSize = tester.Size;
            tester.Dock = DockStyle.Fill;
            form.Controls.Add(tester);
            form.MdiParent = this;
            form.Show();
        }

        private void OpenSystem()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = "System files|*.xml" };
            if (dialog.ShowDialog(this) == DialogResult.OK)
                OpenSystem(dialog.FileName);
        }

        private void OpenSystem(string file)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(file);
                PSIApp.SelectedSystem.LoadXML(document.DocumentElement);
            }
            catch (Exception e)
            {
                // A file that is no system (no XML, or not a system's layout) is shown; the system goes on as it was.
                displayException(new valbezaException("Could not open " + file + " as a system\n" + e.Message, e));
                return;
            }
            PSIApp.SelectedSystem.Filepath = file;
        }

        private void SaveSystem()
        {
            SaveFileDialog dialog = new SaveFileDialog { Filter = "System files|*.xml", FileName = PSIApp.SelectedSystem.Filepath };
            if (dialog.ShowDialog(this) == DialogResult.OK)
                SaveSystem(dialog.FileName);
        }

        private void SaveSystem(string file)
        {
            using (XmlWriter writer = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
                PSIApp.SelectedSystem.SaveXML(writer);
            PSIApp.SelectedSystem.Filepath = file;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The docked windows only hide themselves unless the program is closing.
            PSIApp.Closing = true;
            e.Cancel = false;
            PSIApp.SelectedSystem.StopAllLoops();
            // A modal dialog's close only hides it: disposing the discovery dialog ends its cleanup thread.
            discoverUI.Dispose();
            base.OnFormClosing(e);
        }
    }
}
