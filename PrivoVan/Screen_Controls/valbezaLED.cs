/*
 * Wraps a single National Instruments Boolean LED in a panel and shows its look and lit state as
 * this control's own designer properties, each forwarding straight to the inner LED. The
 * ReadbackChannel property stores its channel in the base class's _channel field, which the
 * read-only channel override hands back. updateField lights or darkens the LED from the data value
 * passed to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace PrivoVan.Screen_Controls
{
    /// <summary>
    /// A customized NI LED of type Boolean.  This LED is linked to a VALBEZA
    /// ReadbackChannel object.
    /// </summary>
    [ToolboxItem(true)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class valbezaLED : valbezaControlElement
    {
        private NationalInstruments.UI.WindowsForms.Led led1;

        #region Overloaded Properties
        /// <summary>
        /// Hidden from the property grid, so the designer links a channel only through
        /// ReadbackChannel below.
        /// </summary>
        [Browsable(false)]
        public override Channel channel
        {
            get
            {
                return _channel;
            }
        }
        #endregion
        #region Overloaded Properties
        [Category("VALBEZA LED Appearance + Behavior")]
        public Border Border
        {
            set
            {
                led1.Border = value;
            }
            get
            {
                return led1.Border;
            }
        }

        [Category("VALBEZA LED Appearance + Behavior")]
        public LedStyle LEDStyle
        {
            set
            {
                led1.LedStyle = value;
            }
            get
            {
                return led1.LedStyle;
            }
        }

        /// <summary>
        /// Reads and writes the inner LED directly, so a value set here lasts only until the next
        /// updateField call.
        /// </summary>
        [Category("VALBEZA LED Appearance + Behavior")]
        public bool Value
        {
            set
            {
                led1.Value = value;
            }
            get
            {
                return led1.Value;
            }
        }

        [Category("VALBEZA LED Appearance + Behavior")]
        public Color OffColor
        {
            set
            {
                led1.OffColor = value;
            }
            get
            {
                return led1.OffColor;
            }
        }

        [Category("VALBEZA LED Appearance + Behavior")]
        public Color OnColor
        {
            set
            {
                led1.OnColor = value;
            }
            get
            {
                return led1.OnColor;
            }

        }
        #endregion

        [Category("VALBEZA Control Channel Linking")]
        public ReadbackChannel ReadbackChannel
        {
            set
            {
                // Kept in the shared base field so that channel and ReadbackChannel always return
                // the same object.
                _channel = value;
            }
            get
            {
                // The cast gives null while no channel has been linked.
                return (ReadbackChannel)_channel;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes the LED.
        /// </summary>
        public valbezaLED() :
            base()
        {
            // Must run before any property is touched, since every forwarding property
            // dereferences led1, which is created here.
            InitializeComponent();
        }

        /// <summary>
        /// Changes the contents of the LED.
        /// </summary>
        /// <param name="data">The derived class object.</param>
        public override void updateField(DataType data)
        {
            // The cast succeeds only when the data value holds a Boolean; any other value throws
            // an invalid cast exception.
            led1.Value = (bool)data.data;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose; the base call still runs in
            // both cases and disposes led1 along with the other child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.led1 = new NationalInstruments.UI.WindowsForms.Led();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
            this.SuspendLayout();
            // 
            // led1
            // 
            this.led1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.led1.Location = new System.Drawing.Point(0, 0);
            this.led1.Name = "led1";
            this.led1.Size = new System.Drawing.Size(48, 48);
            this.led1.TabIndex = 0;
            // 
            // valbezaLED
            // 
            this.Controls.Add(this.led1);
            this.Name = "valbezaLED";
            this.Size = new System.Drawing.Size(48, 48);
            ((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
