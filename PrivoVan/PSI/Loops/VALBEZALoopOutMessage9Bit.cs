using System.Runtime.InteropServices;
using System.Threading;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Loops
{
  /// <summary>
  /// A request to a loop controller or to a board on one of its loops, framed as
  /// VALBEZALoopInMessage9Bit describes. Each message gets its own tag, which its reply repeats.
  /// </summary>
  [ComVisible(false)]
  public class VALBEZALoopOutMessage9Bit : VALBEZALoopOutMessage
  {
    private static int lastTag = 0;

    private byte _LoopNumber;
    private uint _Tag = (uint)Interlocked.Increment(ref lastTag);

    public byte LoopNumber
    {
      get { return _LoopNumber; }
      set { _LoopNumber = value; }
    }

    public uint Tag
    {
      get { return _Tag; }
    }

    public VALBEZALoopOutMessage9Bit(byte address, PSIMessagePriority priority, MessageType type, byte command, byte[] data, string commandString)
      : base(address, type, priority, command, data, commandString)
    {
    }

    public VALBEZALoopOutMessage9Bit(VALBEZABoard source, PSIMessagePriority priority, MessageType type, byte command, byte[] data, string commandString)
      : base(source, type, priority, command, data, commandString)
    {
    }

    public override byte[] GetByteArray()
    {
      return VALBEZALoopInMessage9Bit.Frame(VALBEZALoopInMessage8Bit.REQUEST, _LoopNumber, _Address, 0, _Tag, _Command, 0, 0, _Data);
    }
  }
}
