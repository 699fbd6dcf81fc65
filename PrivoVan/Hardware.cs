/*
 * Abstract base for hardware devices that hold a fixed-size array of Channel slots and join the
 * component model as an IComponent, with a site, a Disposed notification and an editable
 * identifier. Subclasses supply the device lifecycle and write values to a wire by index.
 * ControlHardware only passes its wire count through.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

namespace PrivoVan
{
    [ToolboxItem(false),
     DesignTimeVisible(false),
     ComVisible(false)]
    public abstract class Hardware : IComponent, IDisposable
    {
        protected Channel[] wires;
        protected ISite _site = null;
        protected string _uniqueID;

        public Hardware(int numWires)
        {
            // numWires fixes the array length and each entry starts null; a negative count throws.
            wires = new Channel[numWires];
        }

        #region interface
        public abstract bool setValue(int wire, DataType data);
        public abstract void InitializeHardware();
        public abstract void shutdownHardware();
        public abstract void startAcquisition();
        public abstract void stopAcquisition();
        #endregion

        #region ISite Interface Implementation
        [Browsable(false)]
        public virtual ISite Site
        {
            get
            {
                return _site;
            }
            set
            {
                _site = value;
            }
        }
        #endregion

        #region idisposable
        public event EventHandler Disposed;

        /// <summary>
        /// Only raises Disposed to its listeners with empty arguments; this base releases nothing
        /// else.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.Disposed != null)
                this.Disposed(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Does nothing here; subclasses can override it to fill the wires slots.
        /// </summary>
        public virtual void assignChannels() { }

        [Category("Hardware Parameters")]
        public string uniqueID
        {
            get { return _uniqueID; }
            set { _uniqueID = value; }
        }
    }

    [ToolboxItem(false),
    ComVisible(false)]
    public abstract class ControlHardware : Hardware
    {
        public ControlHardware(int numWires)
            : base(numWires)
        {

        }
    }

}
