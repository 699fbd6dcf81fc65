/*
 * Combo box that raises UserChangeEvent when the user commits a value: on a selection change, on
 * Enter or Tab, or on leaving the control after editing the text. selectedIndexChanged tells
 * handlers which kind of commit it was, and previousText holds the Text stored by the last
 * ValidateUserChange.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace PrivoVan.Screen_Controls {
    [ToolboxItem(true), ComVisible(false)]
    public class valbezaCombo : ComboBox {
        /// <summary>
        /// True after a text edit that has not been reported yet; cleared after each raise, so
        /// Leave does not report the same edit twice.
        /// </summary>
        bool textChanged;
        string _previousText;        
        /// <summary>
        /// True when the last raise came from a selection change, false when it came from a key
        /// press or from Leave.
        /// </summary>
        bool _selectedIndexChanged;

        [ComVisible(false)]
        public delegate void UserChange();

        UserChange rw;

        public event UserChange UserChangeEvent {
            add { rw += value; }
            remove { rw -= value; }
        }

        public string previousText {
            get { return _previousText; }
        }

        public bool selectedIndexChanged {
            get { return _selectedIndexChanged; }
        }

        public valbezaCombo() {
            textChanged = false;
            this.TextChanged += new EventHandler(valbezaCombo_TextChanged);
            this.SelectedIndexChanged += new EventHandler(valbezaCombo_SelectedIndexChanged);
            this.KeyDown += new KeyEventHandler(valbezaCombo_KeyDown);
            this.Leave += new EventHandler(valbezaCombo_Leave);
        }

        /// <summary>
        /// Selections made in code also raise this event, so they reach UserChangeEvent too.
        /// </summary>
        void valbezaCombo_SelectedIndexChanged(object sender, EventArgs e) {
            _selectedIndexChanged = true;
            if (rw != null) {
                rw();
            }
            textChanged = false;
         }

        void valbezaCombo_TextChanged(object sender, EventArgs e) {
            textChanged = true;
        }

        void valbezaCombo_KeyDown(object sender, KeyEventArgs e) {
            // Enter and Tab raise the event even when the text is unchanged.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab) {
                _selectedIndexChanged = false;
                if (rw != null) {
                    rw();
                }
                textChanged = false;
            }
        }

        void valbezaCombo_Leave(object sender, EventArgs e) {
            if (textChanged) {
                _selectedIndexChanged = false;
                if (rw != null) {
                    rw();
                }
                textChanged = false;
            }
        }

        public void RemoveAll() {
            Items.Clear();
        }

        public void AddItems(params object[] items) {
            Items.AddRange(items);
        }

        /// <summary>
        /// Replaces the items with these values.
        /// </summary>
        public double[] AddList {
            // Each double is added as a boxed item, so SelectedItem returns a double.
            set {
                Items.Clear();
                foreach (double v in value) {
                    Items.Add(v);
                }
            }
        }

        /// <summary>
        /// Stores the full Text as previousText.
        /// </summary>
        public void ValidateUserChange() {
            // Nothing else in the control sets this field, so it stays null until the first call.
            _previousText = base.Text;
        }
    }
}
