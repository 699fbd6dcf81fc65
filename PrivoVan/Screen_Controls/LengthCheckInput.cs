/*
 * Reports through UserChangeEvent whether the text length exactly equals Length. Edits only mark
 * the box as dirty. The check runs on every Enter or Tab, or on leaving focus after an edit. Each
 * check clears the dirty mark, so a value is not reported twice.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace PrivoVan.Screen_Controls
{
    [ComVisible(false)]
    [ToolboxItem(true)]
    public class LengthCheckInput : TextBox
    {
        [Category("Parameters")]
        public uint Length { get; set; } = 10;

        /// <summary>
        /// Dirty mark set by any TextChanged, including text set from code, and cleared after each
        /// check.
        /// </summary>
        bool textChanged = false;

        [ComVisible(false)]
        public delegate void UserChange(bool valid);

        public event UserChange UserChangeEvent;
        public LengthCheckInput()
        {
            TextChanged += new EventHandler(LengthCheckInput_TextChanged);

            KeyDown += new KeyEventHandler(LengthCheckInput_KeyDown);

            Leave += new EventHandler(LengthCheckInput_Leave);
        }

        private void LengthCheckInput_TextChanged(object sender, EventArgs e)
        {
            // Set dirty condition on change
            textChanged = true;
        }

        private void LengthCheckInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Check for enter or tab key
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                ProcessValue();
                // Clearing here stops the Leave that follows a Tab from reporting the same text
                // again.
                textChanged = false;
            }
        }

        private void LengthCheckInput_Leave(object sender, EventArgs e)
        {
            // Only process if changed
            if (textChanged)
            {
                ProcessValue();
                textChanged = false;
            }
        }

        private void ProcessValue()
        {
            // Only an exact match counts. With Length 10, both 9 and 11 characters report false.
            if (Text.Length != Length)
            {
                if (UserChangeEvent != null) UserChangeEvent(false);
            }
            else
            {
                if (UserChangeEvent != null) UserChangeEvent(true);
            }
        }
    }
}
