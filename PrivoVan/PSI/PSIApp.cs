using System;

namespace PrivoVan.PSI
{
    /// <summary>
    /// The program's shared state: the system it drives, where it keeps its files, and the modes
    /// the windows follow.
    /// </summary>
    public static class PSIApp
    {
        public static VALBEZASystem SelectedSystem;
        public static string DiagnosticVersion = "1.91";
        public static string UserDataPath;
        public static string TestParametersIniFile;
        public static bool TesterMode;
        public static bool TesterModeM40;
        public static bool TCMode;
        public static bool FactoryMode;
        public static bool Closing;

        /// <summary>Raised when the main window is activated.</summary>
        public static event Active PSILibActivated;

        /// <summary>Raised when expert mode is switched.</summary>
        public static event SetExpertMode SetExpertModeIn;

        private static bool _expertMode;

        public static bool ExpertMode
        {
            get { return _expertMode; }
            set
            {
                _expertMode = value;
                SetExpertMode handler = SetExpertModeIn;
                if (handler != null)
                    handler(value);
            }
        }

        public static void OnPSILibActivated()
        {
            Active handler = PSILibActivated;
            if (handler != null)
                handler();
        }
    }
}
