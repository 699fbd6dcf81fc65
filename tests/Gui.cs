using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrivoVan.PSI.Boards.UI;
using Xunit;

// Mono's Windows Forms is not safe with several UI threads at once: test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PrivoVan.Tests
{
    /// <summary>
    /// Runs test code on a thread set up as the program's UI thread: STA and named "GUI".
    /// </summary>
    public static class Gui
    {
        public static void Run(Action body)
        {
            Exception failure = null;
            Thread thread = new Thread(delegate()
            {
                try { body(); }
                catch (Exception e) { failure = e; }
            });
            thread.Name = "GUI";
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception("On the GUI thread: " + failure.Message, failure);
        }

        /// <summary>Lets the form's posted work run until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>Opens the window as the system tree does (in an MDI parent) and runs body on the GUI thread.</summary>
        public static void InWindow<T>(Func<T> create, Action<T> body) where T : VALBEZABoardUI
        {
            Run(delegate
            {
                Form main = new Form();
                main.IsMdiContainer = true;
                main.Show();
                T ui = create();
                ui.SetMdiParent(main);
                ui.ShowUI();
                Application.DoEvents();
                try
                {
                    body(ui);
                }
                finally
                {
                    ui.Close();
                    main.Close();
                }
            });
        }

        /// <summary>Asserts that each control given, and each shown control in it, has a size a user sees (8 pixels at least each
        /// way) and lies whole on its parent's client area.</summary>
        public static void ShownWithin(params Control[] controls)
        {
            foreach (Control c in controls)
            {
                Assert.True(c.Width >= 8 && c.Height >= 8 && c.Parent.ClientRectangle.Contains(c.Bounds),
                    c.Name + " " + c.Bounds + " on " + c.Parent.Name + " " + c.Parent.ClientRectangle);
                ShownWithin(c.Controls.Cast<Control>().Where(k => k.Visible).ToArray());
            }
        }

        /// <summary>Whether the control, as the screen shows it, has a pixel of the colour.</summary>
        public static bool ShowsColor(Control control, System.Drawing.Color color)
        {
            using (System.Drawing.Bitmap seen = new System.Drawing.Bitmap(control.Width, control.Height))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(seen))
            {
                g.CopyFromScreen(control.PointToScreen(System.Drawing.Point.Empty), System.Drawing.Point.Empty, seen.Size);
                return Enumerable.Range(0, seen.Width * seen.Height).Any(n => seen.GetPixel(n % seen.Width, n / seen.Width).ToArgb() == color.ToArgb());
            }
        }

        /// <summary>The caption and text of the message box that open shows (it is closed, with answer if given), or null if
        /// none opens; led by "off the GUI thread:" if another thread shows it.</summary>
        public static string Message(Action open, DialogResult answer = DialogResult.None)
        {
            string text = null;
            Parts.WithModal<Form>(open, delegate(Form box)
            {
                text = (box.InvokeRequired ? "off the GUI thread:" : "") + box.Text;
                for (Type t = box.GetType(); t != typeof(Form); t = t.BaseType)
                    foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                        if (f.FieldType == typeof(string))
                            text += " " + f.GetValue(box);
                if (answer != DialogResult.None)
                    box.DialogResult = answer;
                else
                    box.Close();
            });
            return text;
        }
    }
}
