using System;
using System.Xml;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Loops
{
    /// <summary>
    /// The A500 loop controllers (all its device types share this class).
    /// </summary>
    public class VALBEZA_A500LoopController : VALBEZALoopController
    {
        public VALBEZA_A500LoopController(IOStream Comms)
            : this(Comms, VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500)
        {
        }

        public VALBEZA_A500LoopController(IOStream Comms, VALBEZABoard.PSIDeviceTypes type)
        {
            Type = type;
            if (Comms != null)
            {
                this.Comms = Comms;
            }
            else
            {
                throw new Exception("IOStream object is null");
            }
        }

        /// <summary>
        /// The A500 reads no extra settings.
        /// </summary>
        public override void LoadXML(XmlNode loopNode)
        {
        }
    }
}
