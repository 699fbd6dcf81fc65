using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PrivoVan.UI.WindowsForms
{
    /// <summary>
    /// Saves a picture of a control (a result grid, graph or tab page) for the test reports.
    /// </summary>
    public static class FormPrint
    {
        public static void Save(Control control, ImageFormat format, string file)
        {
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            {
                Draw(control, bitmap, new Rectangle(0, 0, control.Width, control.Height));
                // Through a file stream, so the path is taken as System.IO takes it (MONO_IOMAP).
                using (System.IO.Stream stream = System.IO.File.Create(file))
                    bitmap.Save(stream, format);
            }
        }

        // Mono's DrawToBitmap paints the control alone, so its visible children are painted
        // over it in turn, back to front.
        private static void Draw(Control control, Bitmap bitmap, Rectangle bounds)
        {
            control.DrawToBitmap(bitmap, bounds);
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                Control child = control.Controls[i];
                if (child.Visible)
                    Draw(child, bitmap, new Rectangle(bounds.X + child.Left, bounds.Y + child.Top, child.Width, child.Height));
            }
        }
    }
}
