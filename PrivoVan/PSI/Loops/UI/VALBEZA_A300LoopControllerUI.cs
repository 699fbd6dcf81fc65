namespace PrivoVan.PSI.Loops.UI
{
    /// <summary>
    /// The A300 loop controller's window: the loop-controller window's Loop Properties page (IP
    /// address, serial number, versions, counters, heartbeat).
    /// </summary>
    public class VALBEZA_A300LoopControllerUI : VALBEZALoopUI
    {
        public VALBEZA_A300LoopControllerUI(VALBEZA_A300LoopController loop)
            : base(loop)
        {
            ResumeLayout(false);    // suspended by the base constructor: the form scales for the font once, here
        }
    }
}
