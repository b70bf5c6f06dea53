using System;
using System.Text;

namespace Zentevik.LanmeBex.DataSDK.Common {
  /// <summary>
  /// Helper class used to de-serialize a given buffer in binary form to 
  /// relevant types.
  /// Should only be used if there is no easy way to de-serialize it to
  /// our format other wise.
  /// </summary>
  internal abstract class ByteBuffer {
    // raw buffer to deserialize
    protected byte[] theBuffer;

    // virtual functions supported by derived classes
    public abstract short GetValueAt(int offset, out Int16 val);
    public abstract UInt16 GetValueAt(int offset, out UInt16 val);
    public abstract Int32 GetValueAt(int offset, out Int32 val);
    public abstract UInt32 GetValueAt(int offset, out UInt32 val);

    // protected constructor, want only derived classes
    protected ByteBuffer(byte[] buf) { theBuffer = buf; }

    #region realization of public/common methods
    // easier accessors for byte

    /// <summary>
    /// Gets a byte value from the instance
    /// </summary>
    /// <param name="offset">offset in bytes of the value</param>
    /// <param name="val">Output val</param>
    /// <exception cref="System.ArgumentOutOfRangeException">parameters are incorrect</exception>
    /// <exception cref="System.NullReferenceException">the internal buffer is null</exception>
    /// <returns>The value read</returns>
    public byte GetValueAt(int offset, out byte val)
    {
      checkOffset(offset, 1);

      val = theBuffer[offset];
      return val;
    }

    public byte[] GetValueAt(int offset, ref byte[] val) {
      // Fills the caller's array to its own length. A null val throws when its Length is read.
      checkOffset(offset, val.Length);

      for (int i = 0; i < val.Length; ++i)
        val[i] = theBuffer[offset++];

      return val;
    }

    public byte[] GetValueAt(int offset, int len, out byte[] val) {
      // A zero-length read is rejected rather than returning an empty array.
      if (len > 0) {
        val = new byte[len];
        return GetValueAt(offset, ref val);
      } else {
        Exception e = new ArgumentOutOfRangeException("number of byte requested <= 0");
        throw e;
      }
    }

    /// <summary>
    /// Gets the size of the byte stream in this instance
    /// </summary>
    public int Length {
      get { return (theBuffer != null) ? theBuffer.Length : 0; }
    }

    /// <summary>
    /// Shows whether this instance has been initialized with [possibly empty] data
    /// or was created as a no-raw-data one by the default constructor.
    /// </summary>
    public bool IsNullBuffer {
      // Null and empty both give Length 0. Only this tells them apart.
      get { return (theBuffer == null); }
    }

    #endregion

    #region helpers
    protected void checkOffset(int offset, int data_len) {
      if (theBuffer == null) {
        Exception e = new NullReferenceException("Internal Buffer is null");
        throw e;
      }

      // Even a zero-length read needs an offset inside the buffer.
      if (offset < 0 || offset >= theBuffer.Length) {
        Exception e = new ArgumentOutOfRangeException("offset out of range for the buffer");
        throw e;
      }

      // For example, with Length 10, offset 6 and length 4 pass, but offset 8 and length 4 (ending
      // at 12) are rejected.
      if (offset + data_len > theBuffer.Length) {
        Exception e = new ArgumentOutOfRangeException("data runs beyond buffer end");
        throw e;
      }
    }
    #endregion

    #region Hex Dump

    public static string ToHexDump(
      byte[] buf,
      int offset,
      int len,
      uint start_address) {
      StringBuilder sb = new StringBuilder();

      // Bad arguments come back as message text instead of exceptions. An empty buffer hits the
      // offset-beyond-end message, not an empty string.
      if (buf == null) {
        sb.Append("buf is null");
      } else if (offset < 0) {
        sb.Append("offset is negative = ").Append(offset);
      } else if (offset >= buf.Length) {
        sb.Append("offset = ").Append(offset).Append(" is beyond end of buffer, length = ").Append(buf.Length);
      } else if (len < 0) {
        sb.Append("len is negative = ").Append(len);
      } else {
        ASCIIEncoding enc = new ASCIIEncoding();

        // Clips len to the bytes actually available after offset.
        len = Math.Min(len, buf.Length - offset);
        while (len > 0) {
          int no_to_print = Math.Min(16, len);
          sb.Append(start_address.ToString("x4")).Append("  ");

          for (int i = 0; i < no_to_print; ++i) {
            sb.Append(buf[offset + i].ToString("x2")).Append(" ");
          }

          // Pads a short last line with three spaces per missing byte, so the text column stays
          // aligned.
          for (int x = no_to_print; x < 16; ++x)
            sb.Append("   ");

          // Control characters show as '.', and ASCIIEncoding turns bytes above 127 into '?'.
          char[] chars = enc.GetChars(buf, offset, no_to_print);
          for (int i = 0; i < chars.Length; ++i)
            if (Char.IsControl(chars[i]))
              chars[i] = '.';

          sb.Append("    ").Append(chars);

          sb.AppendLine();

          offset += no_to_print;
          len -= no_to_print;
          start_address += (uint)no_to_print;
        }
      }

      return sb.ToString();
    }

    public static string ToHexDump(byte[] buf) {
      return ToHexDump(buf, 0, (buf != null) ? buf.Length : 0, 0);
    }

    public static string ToHexDump(byte[] buf, int offset) {
      return ToHexDump(buf, offset, (buf != null) ? buf.Length - offset : 0, 0);
    }

    public static string ToHexDump(byte[] buf, int offset, int len) {
      return ToHexDump(buf, offset, len, 0);
    }
    #endregion
  }
}
