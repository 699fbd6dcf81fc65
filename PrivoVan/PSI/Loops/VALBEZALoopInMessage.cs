using System.Runtime.InteropServices;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Loops
{
  /// <summary>
  /// A reply read back from the loop. Each loop width decodes its own wire layout into Address,
  /// Command, Status, ErrorCode and Data.
  /// </summary>
  [ComVisible(false)]
  public abstract class VALBEZALoopInMessage : VALBEZALoopMessage
  {
    // Bits of the status byte every board reply carries.
    public const byte STATUS_CONNECTED = 0x01;
    public const byte STATUS_PENDING = 0x02;
    public const byte STATUS_DEVICE_ERROR = 0x04;
    public const byte STATUS_SETUP_CHANGED = 0x08;

    protected byte _Status;
    protected int _ErrorCode;
    protected bool _Error;
    protected string _ErrorMessage;
    protected byte[] _RawMessage;
    protected VALBEZALoopOutMessage _OutMessage;

    public string CommandString
    {
      get { return _CommandString; }
      set { _CommandString = value; }
    }

    /// <summary>
    /// The request this reply answers.
    /// </summary>
    public VALBEZALoopOutMessage OutMessage
    {
      get { return _OutMessage; }
      set { _OutMessage = value; }
    }

    public byte Status
    {
      get { return _Status; }
    }

    public bool Connected
    {
      get { return (_Status & STATUS_CONNECTED) != 0; }
    }

    public bool Pending
    {
      get { return (_Status & STATUS_PENDING) != 0; }
    }

    public bool DeviceError
    {
      get { return (_Status & STATUS_DEVICE_ERROR) != 0; }
    }

    public bool SetupChanged
    {
      get { return (_Status & STATUS_SETUP_CHANGED) != 0; }
    }

    /// <summary>
    /// The board's error code (VALBEZABoard.ErrorCodes) or one of the loop's (VALBEZAErrorCode).
    /// </summary>
    public int ErrorCode
    {
      get { return _ErrorCode; }
      set { _ErrorCode = value; }
    }

    public bool Error
    {
      get { return _Error; }
      set { _Error = value; }
    }

    public string ErrorMessage
    {
      get { return _ErrorMessage; }
      set { _ErrorMessage = value; }
    }

    /// <summary>
    /// The bytes of the frame as they were decoded.
    /// </summary>
    public byte[] RawMessage
    {
      get { return _RawMessage; }
    }

    /// <summary>
    /// Fills the message from the received bytes; Error and ErrorCode then hold the board's own
    /// error, the return value how the exchange went.
    /// </summary>
    public abstract VALBEZALoop.ResponseMessageError DecodeMessage(byte[] message);

    /// <summary>
    /// Takes the board's error code from the reply and sets Error and ErrorMessage from it.
    /// </summary>
    protected void SetErrorCode(int errorCode)
    {
      _ErrorCode = errorCode;
      _Error = (errorCode != 0);
      _ErrorMessage = _Error ? ((VALBEZABoard.ErrorCodes)errorCode).ToString() : "";
    }
  }
}
