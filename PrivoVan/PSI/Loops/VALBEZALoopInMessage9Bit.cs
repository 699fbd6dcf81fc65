using System;
using System.Runtime.InteropServices;

namespace PrivoVan.PSI.Loops
{
  /// <summary>
  /// Framing of the 9-bit loops behind an Ethernet loop controller. One UDP datagram holds one
  /// message: a ControllerMessage (VALBEZALoop.MessageToBytes), then the data, then one checksum
  /// byte (low byte of the sum of every byte before it). In the ControllerMessage:
  ///   header     = kind | loop number &lt;&lt; 8 | address &lt;&lt; 16 | status &lt;&lt; 24
  ///                (kind as on the 8-bit loop: 0xA0 request, 0xD0 reply; status 0 in a request)
  ///   lengthSend = number of data bytes
  ///   tag        = the request's tag, repeated in its reply
  ///   command    = command byte
  ///   flags      = error code (signed, low 16 bits) | loop state &lt;&lt; 16 (0 in a request)
  /// Loop number 0 is the loop controller itself.
  /// </summary>
  [ComVisible(false)]
  public class VALBEZALoopInMessage9Bit : VALBEZALoopInMessage
  {
    private uint _Tag;
    private byte _LoopState;
    private byte _LoopNumber;

    public uint Tag
    {
      get { return _Tag; }
    }

    /// <summary>
    /// State of the loop controller when it sent the reply.
    /// </summary>
    public byte LoopState
    {
      get { return _LoopState; }
    }

    public byte LoopNumber
    {
      get { return _LoopNumber; }
    }

    public VALBEZALoopInMessage9Bit()
    {
    }

    /// <summary>
    /// Builds the datagram for the given fields.
    /// </summary>
    public static byte[] Frame(byte kind, byte loopNumber, byte address, byte status, uint tag, byte command, int errorCode, byte loopState, byte[] data)
    {
      if (data == null)
        data = new byte[0];
      ControllerMessage header;
      header.header = kind | (loopNumber << 8) | (address << 16) | (status << 24);
      header.lengthSend = data.Length;
      header.tag = (int)tag;
      header.command = command;
      header.flags = (errorCode & 0xFFFF) | (loopState << 16);

      byte[] head = VALBEZALoop.MessageToBytes(header);
      byte[] frame = new byte[head.Length + data.Length + 1];
      head.CopyTo(frame, 0);
      data.CopyTo(frame, head.Length);
      byte sum = 0;
      for (int i = 0; i < frame.Length - 1; i++)
        sum += frame[i];
      frame[frame.Length - 1] = sum;
      return frame;
    }

    /// <summary>
    /// Decodes one datagram. A reply whose tag is not the tag of OutMessage (when set) answers an
    /// earlier request and gives TAG_ERROR.
    /// </summary>
    public override VALBEZALoop.ResponseMessageError DecodeMessage(byte[] message)
    {
      if (message == null || message.Length < 21)
        return VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR;
      ControllerMessage header = VALBEZALoop.BytesToMessage(message);
      if (header.lengthSend != message.Length - 21)
        return VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR;

      byte sum = 0;
      for (int i = 0; i < message.Length - 1; i++)
        sum += message[i];
      if (sum != message[message.Length - 1])
        return VALBEZALoop.ResponseMessageError.CHECKSUM_ERROR;

      VALBEZALoopOutMessage9Bit request = _OutMessage as VALBEZALoopOutMessage9Bit;
      if (request != null && request.Tag != (uint)header.tag)
        return VALBEZALoop.ResponseMessageError.TAG_ERROR;

      _RawMessage = message;
      _Tag = (uint)header.tag;
      _LoopNumber = (byte)(header.header >> 8);
      _Address = (byte)(header.header >> 16);
      _Status = (byte)(header.header >> 24);
      _Command = (byte)header.command;
      SetErrorCode((short)(header.flags & 0xFFFF));
      _LoopState = (byte)(header.flags >> 16);
      _Data = new byte[header.lengthSend];
      Array.Copy(message, 20, _Data, 0, _Data.Length);
      return VALBEZALoop.ResponseMessageError.SUCCESS;
    }
  }
}
