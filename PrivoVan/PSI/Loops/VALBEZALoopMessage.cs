using System;
using System.Runtime.InteropServices;

namespace PrivoVan.PSI.Loops
{
  [ComVisible(false)]
  public abstract class VALBEZALoopMessage
  {
    #region FIELDS

    // Byte array containing actual message
    // Message Protocol : Address(Byte); Command(Byte); Data(Variable Length)
    protected Byte _Address;
    /// <summary>
    /// May be null or empty; nothing here checks it before a subclass serialises it.
    /// </summary>
    protected Byte[] _Data;
    protected Byte _Command;

    // Text representation of the command
    protected string _CommandString;


    // Message Priority & Modes
    protected bool _BackgroundMessage = false;

    // Messages marked as critical get processed even for non-critical boards
    protected bool _Critical = false;
    /// <summary>
    /// Has no default and is always set by the derived constructors.
    /// </summary>
    protected PSIMessagePriority _Priority;

    // Only messages in master mode get processed.
    protected bool _MasterMode = true;

    // messages with this flat set do not expect replies
    protected bool _NoReply = false;

    #endregion  // FIELDS

    #region PROPERTIES

    public PSIMessagePriority Priority
    {
      get { return _Priority; }
      set { _Priority = value; }
    }

    public bool BackgroundMessage
    {
      get { return _BackgroundMessage; }
      set { _BackgroundMessage = value; }
    }

    public bool MasterMode
    {
      get { return _MasterMode; }
      set { _MasterMode = value; }
    }
    public bool NoReply
    {
      get { return _NoReply; }
      set { _NoReply = value; }
    }

    public bool Critical
    {
      get { return _Critical; }
      set { _Critical = value; }
    }

    /// <summary>
    /// Read-only after construction, unlike Command and Data, which can be changed later.
    /// </summary>
    public byte Address
    {
      get { return _Address; }
    }

    public byte[] Data
    {
      get { return _Data; }
      set { _Data = value; }
    }


    public Byte Command
    {
      get { return _Command; }
      set { _Command = value; }
    }


    #endregion  //PROPERTIES
  }
}
