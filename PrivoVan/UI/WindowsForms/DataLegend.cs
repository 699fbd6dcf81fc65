using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.UI;

namespace PrivoVan.UI.WindowsForms
{
    /// <summary>
    /// The scope's legend: one DataLegendItem per channel, stacked top to bottom. An item's
    /// checkbox shows or hides its channel, and the scope's overrange mask (bit i for channel i)
    /// marks the items.
    /// </summary>
    [ToolboxItem(false)]
    public class DataLegend : UserControl
    {
        List<DataLegendItem> _items = new List<DataLegendItem>();
        PlotMode _plotMode = PlotMode.Strip;
        valbezaScope _scope;

        [Category("Data")]
        public ScatterGraph Graph { get; set; }

        [Category("Data")]
        public valbezaScope Scope
        {
            get { return _scope; }
            set
            {
                if (_scope != null) _scope.OverrangeChanged -= Scope_OverrangeChanged;
                _scope = value;
                if (_scope != null) _scope.OverrangeChanged += Scope_OverrangeChanged;
            }
        }

        /// <summary>
        /// Setting it replaces the items with one per plot of Graph, 0 to value - 1.
        /// </summary>
        [Category("Data")]
        public int PlotCount
        {
            get { return _items.Count; }
            set
            {
                SuspendLayout();
                foreach (DataLegendItem item in _items)
                {
                    Controls.Remove(item);
                    item.Dispose();
                }
                _items.Clear();
                for (int i = 0; i < value && Graph != null && i < Graph.Plots.Count; i++)
                {
                    DataLegendItem item = new DataLegendItem(this, Graph.Plots[i], i);
                    item.Location = new Point(0, i * (item.Height + item.Margin.Vertical));
                    item.Checked = Graph.Plots[i].Visible;
                    item.SetPlotMode(_plotMode);
                    _items.Add(item);
                    Controls.Add(item);
                }
                ResumeLayout();
            }
        }

        public void SetPlotMode(PlotMode plotMode)
        {
            _plotMode = plotMode;
            foreach (DataLegendItem item in _items)
                item.SetPlotMode(plotMode);
        }

        /// <summary>
        /// From an item's checkbox: the channel's mask for the current mode follows it.
        /// </summary>
        public void SetChannel(int channel, bool state)
        {
            if (_scope == null) return;
            if (_plotMode == PlotMode.Histogram)
                _scope.SetChannelHistogram(channel, state);
            else
                _scope.SetChannel(channel, state);
        }

        void Scope_OverrangeChanged(object sender, uint mask)
        {
            for (int i = 0; i < _items.Count; i++)
                _items[i].Overrange = ((mask >> i) & 1) != 0;
        }
    }
}
