/*
 * Sets up and runs the PSI application on the GUI thread: it names the thread, fixes the user data
 * and startup-folder paths, selects the VALBEZA system in diagnostic mode and loads version
 * compatibility data, then runs the main window until it closes.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PrivoVan.PSI.Boards;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // valbezaForm runs delegates inline only on the thread named "GUI".
            Thread.CurrentThread.Name = "GUI";
            Application.EnableVisualStyles();

            PSIApp.UserDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrivoVan");
            // CreateDirectory does nothing when the folder already exists, so this is safe on
            // every start.
            Directory.CreateDirectory(PSIApp.UserDataPath);
            PSIApp.TestParametersIniFile = Path.Combine(Application.StartupPath, "TestParameters.ini");
            PSIApp.SelectedSystem = new VALBEZASystem();
            VALBEZABoard.DiagnosticMode = true;
            VersionCompatibility.DiagnosticVersion = PSIApp.DiagnosticVersion;
            try
            {
                // A failed load is shown to the user but does not stop start-up; the main window
                // still opens.
                VersionCompatibility.LoadDocument(Path.Combine(Application.StartupPath, "version.xml"));
            }
            catch (valbezaException e)
            {
                valbezaForm.displayException(e);
            }

            Application.Run(new MainWindow());
        }
    }
}
