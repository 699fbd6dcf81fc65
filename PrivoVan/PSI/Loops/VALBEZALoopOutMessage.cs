/*
 * Extends the base loop message with a message kind, an optional source board and a text name for
 * the command, all set by one of two constructors. Subclasses turn the message into bytes through
 * GetByteArray.
 */
using System.Runtime.InteropServices;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Loops
{
#region UART PORT/GERNERIC CLASS

  [ComVisible(false)]
  public abstract class VALBEZALoopOutMessage : VALBEZALoopMessage
  {
    // Fields   
    protected MessageType _messageType;
    protected VALBEZABoard _SourceBoard;

    //Property
    public MessageType messageType
    {
      get { return _messageType; }
    }


    public VALBEZABoard SourceBoard
    {
      get { return _SourceBoard; }
    }

    public string CommandString
    {
      get { return _CommandString; }
    }

    /// <summary>
    /// Addresses the message by a raw byte with no originating board, so SourceBoard stays null.
    /// </summary>
    public VALBEZALoopOutMessage( byte address, MessageType type, PSIMessagePriority priority, byte command, byte[] data, string commandString )
    {
      _SourceBoard = null;
      _messageType = type;
      _Address = address;
      _Command = command;
      _Data = data;
      _CommandString = commandString;
      _Priority = priority;
    }

    /// <summary>
    /// Reads the address from the board, so a null source throws here.
    /// </summary>
    public VALBEZALoopOutMessage( VALBEZABoard source, MessageType type, PSIMessagePriority priority, byte command, byte[] data, string commandString )
    {
      _SourceBoard = source;
      _messageType = type;
      _Address = source.Address;
      _Command = command;
      _Data = data;
      _CommandString = commandString;
      _Priority = priority;
    }

    /// <summary>
    /// Each subclass chooses how the fields are laid out.
    /// </summary>
    public abstract byte[] GetByteArray();

    public enum MessageType
    {
      LOOPSTANDARD,            // command with generic byte[] 
      EXPLICITBOARDLEVEL,
      EXPLICITBOARDSPECIFIC,// command with specific explicit board 
      SENDIO,                  // a board's IO poll
      TEST,                    // framed as a board's reply, for the simulator
      /// <summary>
      /// STANDARD has the same value as LOOPSTANDARD, so the two compare equal.
      /// </summary>
      STANDARD = LOOPSTANDARD,
    }
  }

  #endregion
}
