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
    }
}

namespace PrivoVan.UI.WindowsForms
{
    public delegate void MaskChangedEventHandler(Object sender, uint mask);
}
