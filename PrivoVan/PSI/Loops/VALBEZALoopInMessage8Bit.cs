using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PrivoVan.PSI.Loops
{
  /// <summary>
  /// Framing of the 8-bit (RS232/USB) loop. A frame is a start byte, a body and an end byte. Only
  /// the start and end bytes have the top bit set: the body carries every payload byte as two
  /// bytes, high nibble first (0x00-0x0F). The low nibble of the start and end bytes is the payload
  /// length modulo 16. The high nibble gives the kind:
  ///   request  0xA0 (0xB0 for a trigger) ... 0x80   payload: address, command, data, checksum
  ///   reply    0xD0 (BOM)                ... 0x90 (EOM)   payload: address, command, status,
  ///   acknowledge (non-master) 0xC0      ... 0x80     error code (2 bytes LE), data, checksum
  /// The checksum is the low byte of the sum of the payload bytes before it.
  /// </summary>
  [ComVisible(false)]
  public class VALBEZALoopInMessage8Bit : VALBEZALoopInMessage
  {
    public const byte BOM = 0xD0;
    public const byte EOM = 0x90;
    public const byte REQUEST = 0xA0;
    public const byte TRIGGER = 0xB0;
    public const byte ACKNOWLEDGE = 0xC0;
    public const byte REQUEST_END = 0x80;

    public VALBEZALoopInMessage8Bit()
    {
    }

    /// <summary>
    /// Frames a payload (without its checksum, which is added here) as the given kind.
    /// </summary>
    public static byte[] Frame(byte kind, List<byte> payload)
    {
      byte sum = 0;
      foreach (byte b in payload)
        sum += b;
      payload.Add(sum);

      byte size = (byte)(payload.Count & 0x0F);
      byte end = (byte)((kind == BOM) ? EOM : REQUEST_END);
      byte[] frame = new byte[2 + 2 * payload.Count];
      int i = 0;
      frame[i++] = (byte)(kind | size);
      foreach (byte b in payload)
      {
        frame[i++] = (byte)(b >> 4);
        frame[i++] = (byte)(b & 0x0F);
      }
      frame[i] = (byte)(end | size);
      return frame;
    }

    /// <summary>
    /// Decodes the first reply frame in the bytes; bytes in front of it (the loop's echo of the
    /// request) are skipped. Bytes holding only a request are decoded as that request.
    /// </summary>
    public override VALBEZALoop.ResponseMessageError DecodeMessage(byte[] message)
    {
      int start = FindStart(message, 0xC0);
      if (start < 0)
        start = FindStart(message, 0xA0);
      if (start < 0)
        return VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR;

      byte kind = (byte)(message[start] & 0xF0);
      byte size = (byte)(message[start] & 0x0F);
      byte end = (byte)(((kind == BOM) ? EOM : REQUEST_END) | size);
      int stop = Array.IndexOf(message, end, start + 1);
      if (stop < 0 || ((stop - start - 1) & 1) != 0)
        return VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR;

      byte[] payload = new byte[(stop - start - 1) / 2];
      for (int i = 0; i < payload.Length; i++)
      {
        byte high = message[start + 1 + 2 * i];
        byte low = message[start + 2 + 2 * i];
        if (high > 0x0F || low > 0x0F)
          return VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR;
        payload[i] = (byte)((high << 4) | low);
      }
      bool reply = (kind == BOM || kind == ACKNOWLEDGE);
      if ((payload.Length & 0x0F) != size || payload.Length < (reply ? 6 : 3))
        return VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR;

      byte sum = 0;
      for (int i = 0; i < payload.Length - 1; i++)
        sum += payload[i];
      if (sum != payload[payload.Length - 1])
        return VALBEZALoop.ResponseMessageError.CHECKSUM_ERROR;

      _RawMessage = new byte[stop - start + 1];
      Array.Copy(message, start, _RawMessage, 0, _RawMessage.Length);
      _Address = payload[0];
      _Command = payload[1];
      int data = 2;
      if (reply)
      {
        _Status = payload[2];
        SetErrorCode((short)(payload[3] | (payload[4] << 8)));
        data = 5;
      }
      _Data = new byte[payload.Length - 1 - data];
      Array.Copy(payload, data, _Data, 0, _Data.Length);
      return VALBEZALoop.ResponseMessageError.SUCCESS;
    }

    /// <summary>
    /// Index of the first byte whose top three bits are the given pattern, or -1.
    /// </summary>
    private static int FindStart(byte[] message, byte pattern)
    {
      for (int i = 0; i < message.Length; i++)
      {
        if ((message[i] & 0xE0) == pattern)
          return i;
      }
      return -1;
    }
  }
}
