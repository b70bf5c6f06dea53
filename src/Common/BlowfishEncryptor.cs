/*
 * Wraps a Blowfish cipher in write-only streams. These streams buffer the bytes written to them,
 * encrypt or decrypt them in 8-byte blocks and pass the result on to an inner stream. Each
 * concrete reader or writer picks the direction by assigning mBf in its constructor, while
 * BlowfishStream holds the buffer, the inner stream and the cipher. Write fills the buffer and
 * pushes out whole blocks. Dispose flushes, zero-pads any final partial block, and then closes the
 * inner stream unless LeaveOpen is set.
 */
using System;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.Common {

  internal class BlowfishEncryptor : Blowfish
  {
    #region ~/structors

    public BlowfishEncryptor(byte[] key) : base(key) { }

    #endregion
  }

  internal class BlowfishDecryptor : Blowfish
  {
    #region ~/structors

    public BlowfishDecryptor(byte[] key)
        : base(key) {
      // Blowfish decryption runs the same rounds with the subkeys in reverse order, so reversing
      // mP after the base constructor builds them makes Process decrypt.
      Array.Reverse(mP);
    }

    #endregion
  }

  internal abstract class BlowfishStream : Stream
  {
    #region Constants
    internal const int BUFFER_SIZE = 8192;
    #endregion
    #region Fields
    /// <summary>
    /// Write drains this in multiples of 8 after every CopyIn, so between calls it holds at most 7
    /// leftover bytes.
    /// </summary>
    internal CircularBuffer mBuffer = new CircularBuffer(BUFFER_SIZE + 1);
    internal Stream mStream;
    internal Blowfish mBf;
    private bool mLeaveOpen;
    #endregion

    #region ~/structors

    protected BlowfishStream(Stream stream) {
      if (stream == null) {
        throw new ArgumentNullException("stream");
      }
      mStream = stream; // hook the data stream
    }

    protected override void Dispose(bool disposing) {
      if (disposing && mStream != null) {
        if (!mLeaveOpen) {
          mStream.Close(); //Dispose the data stream
        }
        // Clearing the reference makes a second Dispose skip closing the inner stream.
        mStream = null;
      }

      base.Dispose(disposing);
    }

    #endregion

    #region Properties

    public bool LeaveOpen {
      get { return mLeaveOpen; }
      set { mLeaveOpen = value; }
    }

    #endregion
  }

  internal abstract class BlowfishWriter : BlowfishStream
  {
    #region ~/structors

    protected BlowfishWriter(Stream stream)
        : base(stream) { }

    /// <summary>
    /// Flushing before base.Dispose lets the padded last block reach mStream before it may be
    /// closed. Nulling mBuffer makes a repeated Dispose skip the flush.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && mBuffer != null) {
        Flush();
        mBuffer.Drain();
      }

      mBuffer = null;

      base.Dispose(disposing);
    }

    #endregion

    #region Methods

    private void FlushBuffer() {
      int u = mBuffer.Count;      //Drain the buffer
      // Rounds down to whole blocks. For example, 21 buffered bytes give 16 to process, and 5 wait
      // for later data or Flush.
      int count = u/8*8;
      if (count != 0) {
        byte[] inData = new byte[count];
        //CopyOut removes data from the buffer
        u = mBuffer.CopyOut(inData, 0, count);
        // Transforms the block data in place before writing it out.
        mBf.Process(inData, 0, inData, 0, count);
        mStream.Write(inData, 0, count);
      }
    }

    #endregion

    #region Overrides

    public override bool CanRead {
      get { return false; }
    }

    public override bool CanSeek {
      get { return false; }
    }

    public override bool CanWrite {
      get { return true; }
    }

    public override void Flush() {
      if (!mBuffer.IsEmpty) //No need to do anything if the buffer is empty
      {
        FlushBuffer(); //Always processes a multiple of 8
        // Remainder after the whole-block flush. For example, 5 bytes left produce 3 zero bytes of
        // padding, so the output grows to a multiple of 8 and the padding is written like ordinary
        // data.
        int u = mBuffer.Count%8;
        if (u != 0) //Buffer now has < 8 bytes
        {
          byte[] padding = new byte[8 - u];
          Array.Clear(padding, 0, padding.Length);
          mBuffer.CopyIn(padding);
          FlushBuffer();
        }
      }
    }

    /// <summary>
    /// Reports the inner stream's length, which leaves out any bytes still waiting in mBuffer.
    /// </summary>
    public override long Length {
      get { return mStream.Length; }
    }

    public override long Position {
      get { return Seek(0, SeekOrigin.Current); }
      set { Seek(value, SeekOrigin.Begin); }
    }

    public override int Read(byte[] buffer, int offset, int count) {
      throw new NotSupportedException("this is a write-only stream");
    }

    public override long Seek(long offset, SeekOrigin origin) {
      throw new NotSupportedException();
    }

    public override void SetLength(long value) {
      throw new NotSupportedException();
    }

    /// <summary>
    /// CopyIn can accept fewer bytes than offered when the buffer is full, so each pass flushes
    /// whole blocks to free space before copying the rest.
    /// </summary>
    public override void Write(byte[] buffer, int offset, int count) {
      while (count > 0) {
        int transferred = mBuffer.CopyIn(buffer, offset, count);
        count -= transferred;
        offset += transferred;
        FlushBuffer();
      }
    }

    public long CopyFrom(Stream src) {
      return IoUtil.Copy(src, this);
    }

    #endregion
  }

  internal class BlowfishEncryptionReader : BlowfishReader
  {
    #region ~/structors

    public BlowfishEncryptionReader(byte[] key, Stream stream)
        : base(stream) {
      mBf = new BlowfishEncryptor(key);
    }

    #endregion
  }

  internal class BlowfishEncryptionWriter : BlowfishWriter
  {
    #region ~/structors

    public BlowfishEncryptionWriter(byte[] key, Stream stream)
        : base(stream) {
      mBf = new BlowfishEncryptor(key);
    }

    #endregion
  }

  internal class BlowfishDecryptionReader : BlowfishReader
  {
    #region ~/structors

    public BlowfishDecryptionReader(byte[] key, Stream stream)
        : base(stream) {
      mBf = new BlowfishDecryptor(key);
    }

    #endregion
  }

  internal class BlowfishDecryptionWriter : BlowfishWriter
  {
    #region ~/structors

    public BlowfishDecryptionWriter(byte[] key, Stream stream)
        : base(stream) {
      mBf = new BlowfishDecryptor(key);
    }

    #endregion
  }
}
