using System;
using System.Windows.Forms;

namespace PrivoVan.Screen_Controls
{
    [System.ComponentModel.ToolboxItem(true)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class InfiniteUINT32Input : TextBox
    {
        private uint _Value;

        public uint Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                _previousValue = _Value;
                // Setting Text raises TextChanged, which marks the box as changed. A later Leave
                // will then reprocess the value and notify listeners even though the user typed
                // nothing.
                this.Text = value.ToString();
                _previousValueText = this.Text;
            }
        }

        /// <summary>
        /// Shows a value read from the board. Unlike an entry it notifies no listener, now or on
        /// a later Leave.
        /// </summary>
        public uint ValueIn
        {
            set
            {
                _Value = value;
                _previousValue = value;
                this.Text = (value == uint.MaxValue) ? "INFINITE" : value.ToString();
                _previousValueText = this.Text;
                textChanged = false;
            }
        }

        private uint _previousValue;
        private InfiniteUINT32Input.UserChange ur;

        // Keeps track of whether or not the contents of the box has been
        // changed by a user.  It's necessary for the ProcessValue() function
        // to check this value because the Leave trigger works regardless of a
        // change in content.
        private bool textChanged;
        private string _previousValueText;
        public event UserChange UserChangeEvent
        {
            add
            {
                ur += value;
            }
            remove
            {
                ur -= value;
            }
        }

        public InfiniteUINT32Input() :
            base()
        {
            this.TextChanged += new EventHandler(InfiniteUINT32Input_TextChanged);
            this.KeyDown += new KeyEventHandler(InfiniteUINT32Input_KeyDown);
            this.Leave += new EventHandler(InfiniteUINT32Input_Leave);
        }

        public void SetInfinite()
        {
            // uint.MaxValue doubles as infinite, so a typed 4294967295 is stored the same way but
            // keeps showing as digits.
            _Value = uint.MaxValue;
            _previousValue = _Value;
            this.Text = "INFINITE";
            _previousValueText = this.Text;
            if (ur != null)
                ur(true);
        }

        #region Events
        /// <summary>
        /// Changes the textChanged flag to true when the contents of the box
        /// change.
        /// </summary>
        private void InfiniteUINT32Input_TextChanged(object sender, EventArgs e)
        {
            textChanged = true;
        }

        /// <summary>
        /// Processes the input value if the enter or tab key is pressed.
        /// </summary>
        private void InfiniteUINT32Input_KeyDown(object sender,
            KeyEventArgs e)
        {

            // Enter and Tab always commit, even when the text is unchanged, so listeners can be
            // notified repeatedly.
            if (e.KeyCode == Keys.Enter ||
                e.KeyCode == Keys.Tab)
            {
                ProcessValue();
                // Cleared after processing because ProcessValue rewrites Text, which sets the flag
                // again.
                textChanged = false;
            }
        }

        /// <summary>
        /// Processes the input value if the box loses focus.
        /// </summary>
        private void InfiniteUINT32Input_Leave(object sender,
            EventArgs e)
        {
            if (textChanged)
            {
                ProcessValue();
                textChanged = false;
            }

        }
        #endregion

        /// <summary>
        /// Interprets the input content, determines whether or not the
        /// content is valid, assigns a new value if so, and notifies the
        /// listeners whether or not the input is valid.
        /// </summary>
        private void ProcessValue()
        {
            // Check whether or not the input corresponds to INFINITE
            if (this.Text == "INF" ||
                this.Text == "INFINITE" ||
                this.Text == "Infinite" ||
                this.Text == "Inf" ||
                this.Text == "inf")
            {
                // Only these exact five spellings are accepted. Forms such as "iNf" fall through
                // to numeric parsing and are rejected.
                _Value = uint.MaxValue;
                _previousValue = _Value;
                this.Text = "INFINITE";
                _previousValueText = this.Text;
                if (ur != null)
                    ur(true);
            }
            else
            {
                // Guard for a valid input. Since the field is a uint32, 
                // the conversion will all fail if the number is outside the
                // bounds; this prevents negative values or values too large.
                try
                {
                    // Make sure there are no upper / lowercase letters in
                    // in the input and convert it to a uint32
                    _Value = Convert.ToUInt32(this.Text);

                    _previousValue = _Value;
                    // For example, "007" parses to 7 and is shown as "7".
                    this.Text = _Value.ToString();    // removes any leading 0's
                    _previousValueText = this.Text;
                    if (ur != null)
                        ur(true);
                }
                catch (Exception)
                {
                    // Don't draw attention to the exception if an invalid
                    // value has been entered; simply restore the old
                    // value.
                    this.Text = _previousValueText;
                    // Empty text, letters, negatives and numbers above 4294967295 all land here.
                    // The previous text is put back and listeners get false, with _Value left
                    // unchanged.
                    if (ur != null)
                        ur(false);
                }
            }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void UserChange(bool valid);
    }
}
