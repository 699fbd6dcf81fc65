using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PrivoVan.PSI
{
    /// <summary>
    /// Signature for an event handler to respond to a Functional Test Active Event.
    /// Used for Automated Tests
    /// </summary>
    [ComVisible(false)]
    public delegate void Active();

    /// <summary>
    /// signature for an event handler that toggles expert mode on/off
    /// </summary>
    /// <param name="state">true to enable the mode, false to disable</param>
    [ComVisible(false)]
    public delegate void SetExpertMode(bool state);

}
