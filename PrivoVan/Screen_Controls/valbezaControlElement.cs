using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrivoVan.Screen_Controls
{
    /// <summary>
    /// Base of the screen controls that show or drive a Channel. When the control loads it calls
    /// valbezaInitializeControl and then linkChannelEvents once, so the channels must be assigned
    /// before the control is shown.
    /// </summary>
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class valbezaControlElement : UserControl
    {
        protected Channel _channel;
        protected bool canSendToChannel = false;
        private bool _readback = true;
        private string _channelUniqueID;

        [Category("VALBEZA Control Channel Linking")]
        public virtual Channel channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// When true, the default linkChannelEvents shows every update of the channel.
        /// </summary>
        [Category("VALBEZA Control Channel Linking")]
        public virtual bool Readback
        {
            get { return _readback; }
            set { _readback = value; }
        }

        [Category("VALBEZA Control Channel Linking")]
        public string channelUniqueID
        {
            get { return _channelUniqueID; }
            set { _channelUniqueID = value; }
        }

        public virtual void valbezaInitializeControl()
        {
        }

        /// <summary>
        /// Shows a value received on the channel.
        /// </summary>
        public abstract void updateField(DataType data);

        public virtual void linkChannelEvents()
        {
            if (_channel != null && Readback)
            {
                _channel.updateControls += new controlUpdate(this.updateField);
                _channel.connectedToControl = true;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                valbezaInitializeControl();
                linkChannelEvents();
            }
        }
    }
}
