// Stand-in for the GrayIris.Utilities.UI.Controls tab control library (YaTabControl, YaTabPage), written from its callers.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GrayIris.Utilities.UI.Controls
{
    public enum YaScrollButtonStyle { }

    /// <summary>A page of a YaTabControl; its Text is the tab's title.</summary>
    public class YaTabPage : Panel
    {
        public int ImageIndex { get; set; } = -1;
    }

    /// <summary>A tab control: a row of tabs on top, one per YaTabPage among its controls; clicking a tab
    /// selects it and shows only that page.</summary>
    public class YaTabControl : Control
    {
        int selectedIndex = -1;

        public YaTabControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color ActiveColor { get; set; } = SystemColors.Control;
        public Color InactiveColor { get; set; } = SystemColors.ControlDark;
        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public Font TabFont { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ImageList ImageList { get; set; }
        public YaScrollButtonStyle ScrollButtonStyle { get; set; }
        public object TabDrawer { get; set; }
        public DockStyle TabDock { get; set; } = DockStyle.Top;

        List<YaTabPage> Pages
        {
            get
            {
                List<YaTabPage> pages = new List<YaTabPage>();
                foreach (Control c in Controls) if (c is YaTabPage) pages.Add((YaTabPage)c);
                return pages;
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { selectedIndex = value; ShowSelected(); Invalidate(); }
        }

        public YaTabPage SelectedTab
        {
            get { List<YaTabPage> p = Pages; return selectedIndex >= 0 && selectedIndex < p.Count ? p[selectedIndex] : null; }
            set { SelectedIndex = Pages.IndexOf(value); }
        }

        int HeaderHeight { get { return (TabFont ?? Font).Height + 8; } }

        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(1, HeaderHeight + 1, System.Math.Max(0, Width - 2), System.Math.Max(0, Height - HeaderHeight - 2)); }
        }

        void ShowSelected()
        {
            List<YaTabPage> pages = Pages;
            if (selectedIndex >= pages.Count) selectedIndex = pages.Count - 1;
            if (selectedIndex < 0 && pages.Count > 0) selectedIndex = 0;
            for (int i = 0; i < pages.Count; i++)
                if (pages[i].Visible != (i == selectedIndex)) pages[i].Visible = i == selectedIndex;
        }

        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); ShowSelected(); Invalidate(); }
        protected override void OnControlRemoved(ControlEventArgs e) { base.OnControlRemoved(e); ShowSelected(); Invalidate(); }
        protected override void OnLayout(LayoutEventArgs e) { ShowSelected(); base.OnLayout(e); }

        List<Rectangle> TabBounds(Graphics g)
        {
            List<Rectangle> tabs = new List<Rectangle>();
            int x = 2;
            foreach (YaTabPage p in Pages)
            {
                int w = TextRenderer.MeasureText(g, p.Text, TabFont ?? Font).Width + 16;
                tabs.Add(new Rectangle(x, 0, w, HeaderHeight));
                x += w + 2;
            }
            return tabs;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            List<YaTabPage> pages = Pages;
            List<Rectangle> tabs = TabBounds(e.Graphics);
            using (Pen border = new Pen(BorderColor))
            {
                for (int i = 0; i < tabs.Count; i++)
                {
                    using (Brush b = new SolidBrush(i == selectedIndex ? ActiveColor : InactiveColor)) e.Graphics.FillRectangle(b, tabs[i]);
                    e.Graphics.DrawRectangle(border, tabs[i]);
                    TextRenderer.DrawText(e.Graphics, pages[i].Text, TabFont ?? Font, tabs[i], ForeColor);
                }
                e.Graphics.DrawRectangle(border, 0, HeaderHeight, Width - 1, Height - HeaderHeight - 1);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                List<Rectangle> tabs = TabBounds(g);
                for (int i = 0; i < tabs.Count; i++) if (tabs[i].Contains(e.Location)) SelectedIndex = i;
            }
            base.OnMouseDown(e);
        }
    }
}
