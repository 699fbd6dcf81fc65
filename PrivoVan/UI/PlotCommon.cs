using System;
using System.Windows.Forms;
using PrivoVan.UI;

namespace PrivoVan.UI
{
    /// <summary>
    /// The numeric values are fixed, so stored or compared settings keep their meaning.
    /// </summary>
    public enum ContourMapMode
    {
        Grayscale = 0,
        Muliticolor = 1,
    }

    /// <summary>
    /// Histogram mode shows a fixed data point rather than the newest one in the legend.
    /// </summary>
    public enum PlotMode
    {
        Strip = 0,
        Scope = 1,
        Histogram = 2,
        // The names the windows give the modes: a running strip chart, or a sweep that starts
        // again once the screen is full.
        Running = Strip, Stack = Strip, STRIP_CHART = Strip, Scroll = Strip, Continuous = Strip,
        continuousSignal = Strip, Free = Strip, Averaging = Strip, Y = Strip, Displacement = Strip,
        Sweep = Scope, Overlay = Scope, ContinuousPaging = Scope,
    }
}

namespace PrivoVan.UI.WindowsForms
{
    public delegate void MaskChangedEventHandler(Object sender, uint mask);
}
