using System;
using System.Windows.Forms;
using System.Xml;
using PrivoVan.UI.WindowsForms;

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

        public MainWindow()
        {
            Text = "PSI Diagnostic v" + PSIApp.DiagnosticVersion;
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;

            menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&Add Loop...", null, delegate { new AddNewLoop(PSIApp.SelectedSystem).ShowDialog(this); });
            file.DropDownItems.Add("&Open...", null, delegate { OpenSystem(); });
            file.DropDownItems.Add("&Save...", null, delegate { SaveSystem(); });
            file.DropDownItems.Add("E&xit", null, delegate { Close(); });
            ToolStripMenuItem mode = new ToolStripMenuItem("&Mode");
            expertModeItem = new ToolStripMenuItem("&Expert Mode", null, delegate { PSIApp.ExpertMode = expertModeItem.Checked = !expertModeItem.Checked; });
            testerModeItem = new ToolStripMenuItem("&Tester Mode", null, delegate { PSIApp.TesterMode = testerModeItem.Checked = !testerModeItem.Checked; });
            factoryModeItem = new ToolStripMenuItem("&Factory Mode", null, delegate { PSIApp.FactoryMode = factoryModeItem.Checked = !factoryModeItem.Checked; });
            mode.DropDownItems.AddRange(new ToolStripItem[] { expertModeItem, testerModeItem, factoryModeItem });
            menu.Items.AddRange(new ToolStripItem[] { file, mode });
            MainMenuStrip = menu;
            Controls.Add(menu);

            Activated += delegate { PSIApp.OnPSILibActivated(); };
        }

        private void OpenSystem()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = "System files|*.xml" };
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            XmlDocument document = new XmlDocument();
            document.Load(dialog.FileName);
            PSIApp.SelectedSystem.StopAllLoops();
            PSIApp.SelectedSystem.LoadXML(document.DocumentElement);
            PSIApp.SelectedSystem.Filepath = dialog.FileName;
        }

        private void SaveSystem()
        {
            SaveFileDialog dialog = new SaveFileDialog { Filter = "System files|*.xml", FileName = PSIApp.SelectedSystem.Filepath };
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            using (XmlWriter writer = XmlWriter.Create(dialog.FileName, new XmlWriterSettings { Indent = true }))
                PSIApp.SelectedSystem.SaveXML(writer);
            PSIApp.SelectedSystem.Filepath = dialog.FileName;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The docked windows only hide themselves unless the program is closing.
            PSIApp.Closing = true;
            e.Cancel = false;
            PSIApp.SelectedSystem.StopAllLoops();
            base.OnFormClosing(e);
        }
    }
}
