using System.Collections.Generic;
using System.Runtime.InteropServices;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Loops
{
  /// <summary>
  /// A request on the 8-bit loop, framed as VALBEZALoopInMessage8Bit describes.
  /// </summary>
  [ComVisible(false)]
  public class VALBEZALoopOutMessage8Bit : VALBEZALoopOutMessage
  {
    private bool _TriggerMessage = false;

    /// <summary>
    /// Sent with the trigger start byte, which every board on the loop acts on.
    /// </summary>
    public bool TriggerMessage
    {
      get { return _TriggerMessage; }
      set { _TriggerMessage = value; }
    }

    public VALBEZALoopOutMessage8Bit(byte address, PSIMessagePriority priority, MessageType type, byte command, byte[] data, string commandString)
      : base(address, type, priority, command, data, commandString)
    {
    }

    public VALBEZALoopOutMessage8Bit(VALBEZABoard source, PSIMessagePriority priority, MessageType type, byte command, byte[] data, string commandString)
      : base(source, type, priority, command, data, commandString)
    {
    }

    /// <summary>
    /// A TEST message is framed as a board's reply (status connected, no error), which is how a
    /// simulated board answers.
    /// </summary>
    public override byte[] GetByteArray()
    {
      List<byte> payload = new List<byte>();
      payload.Add(_Address);
      payload.Add(_Command);
      if (_messageType == MessageType.TEST)
      {
        payload.Add(VALBEZALoopInMessage.STATUS_CONNECTED);
        payload.Add(0);
        payload.Add(0);
      }
      if (_Data != null)
        payload.AddRange(_Data);

      byte kind = VALBEZALoopInMessage8Bit.REQUEST;
      if (_messageType == MessageType.TEST)
        kind = VALBEZALoopInMessage8Bit.BOM;
      else if (_TriggerMessage)
        kind = VALBEZALoopInMessage8Bit.TRIGGER;
      return VALBEZALoopInMessage8Bit.Frame(kind, payload);
    }
  }
}
