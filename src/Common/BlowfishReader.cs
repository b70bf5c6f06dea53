using System;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.Common {

  /// <summary>
  /// Read-only stream that runs the data read from the wrapped stream through the cipher. A
  /// short last block is zero-padded, as BlowfishWriter pads it.
  /// </summary>
  internal abstract class BlowfishReader : BlowfishStream
  {
    #region ~/structors

    protected BlowfishReader(Stream stream)
        : base(stream) { }

    #endregion

    #region Methods

    /// <summary>
    /// Reads up to BUFFER_SIZE bytes (whole blocks) from the data stream into the buffer;
    /// returns false at the end of the data stream.
    /// </summary>
    private bool FillBuffer() {
      byte[] data = new byte[BUFFER_SIZE];
      int count = 0;
      int n;
      while (count < data.Length && (n = mStream.Read(data, count, data.Length - count)) > 0) {
        count += n;
      }
      if (count == 0) {
        return false;
      }
      count = (count + 7)/8*8; // the rest of a short last block stays zero
      mBf.Process(data, 0, data, 0, count);
      mBuffer.CopyIn(data, 0, count);
      return true;
    }

    #endregion

    #region Overrides

    public override bool CanRead {
      get { return true; }
    }

    public override bool CanSeek {
      get { return false; }
    }

    public override bool CanWrite {
      get { return false; }
    }

    public override void Flush() { }

    public override long Length {
      get { throw new NotSupportedException(); }
    }

    public override long Position {
      get { return Seek(0, SeekOrigin.Current); }
      set { Seek(value, SeekOrigin.Begin); }
    }

    /// <summary>
    /// Fills the request unless the data stream ends first.
    /// </summary>
    public override int Read(byte[] buffer, int offset, int count) {
      int total = 0;
      while (count > 0 && (!mBuffer.IsEmpty || FillBuffer())) {
        int transferred = mBuffer.CopyOut(buffer, offset, count);
        count -= transferred;
        offset += transferred;
        total += transferred;
      }
      return total;
    }

    public override long Seek(long offset, SeekOrigin origin) {
      throw new NotSupportedException();
    }

    public override void SetLength(long value) {
      throw new NotSupportedException();
    }

    public override void Write(byte[] buffer, int offset, int count) {
      throw new NotSupportedException("this is a read-only stream");
    }

    #endregion
  }
}
