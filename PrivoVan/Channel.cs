using System.ComponentModel;

namespace PrivoVan
{
    /// <summary>
    /// A wire between a piece of hardware and whatever shows or drives it. The hardware pushes
    /// readings in with updateChannel, which raises updateControls; a control writes with setValue,
    /// which the hardware receives on its wire.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class Channel
    {
        public string uniqueID;
        public int wire;
        public Hardware controlHardware;
        public bool connectedToControl;
        public event controlUpdate updateControls;

        public virtual void updateChannel(DataType data)
        {
            controlUpdate handler = updateControls;
            if (handler != null)
                handler(data);
        }

        public virtual bool setValue(DataType data)
        {
            return controlHardware != null && controlHardware.setValue(wire, data);
        }
    }

    /// <summary>Carries readings from the hardware.</summary>
    public class ReadbackChannel : Channel { }

    /// <summary>Carries commands to the hardware.</summary>
    public class CommandChannel : Channel { }

    /// <summary>Carries the bytes a serial stream receives.</summary>
    public class SerialReadbackChannel : ReadbackChannel { }

    /// <summary>Carries the bytes to send on a serial stream.</summary>
    public class SerialCommandChannel : CommandChannel { }
}
