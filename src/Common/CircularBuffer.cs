using System;
namespace Zentevik.LanmeBex.DataSDK.Common
{
	/// <summary>
	/// A "circular"/ring byte buffer.
	///
	/// Data is read/written in an "clumped" fashion as opposed to byte-by-byte.
	/// To read or write a single byte can just copy into/out of an array. Please
	/// note that reading and writing for "whole chunk" will be far more efficient
	/// than either using this class for single bytes or even using a MemoryStream
	/// for such a purpose.
	///
	/// Note that while there is much in common between the code for reading and
	/// writing, it is better to have them separate rather than sharing code because
	/// this makes possible to have "synchronized" versions that can also fully
	/// utilize the underlying "wait handles" of different types.
	/// </summary>
	internal class CircularBuffer
	{
		/// <summary>
		/// End of buffer may be declared when no more data is coming in for reading.
		/// </summary>
		public virtual bool EOB
		{
			get { return mEOB && IsEmpty; }
			// The flag is one-way: once set it can never be cleared, and assigning false later has
			// no effect.
			set { if (!mEOB) { mEOB = value; } }
		}

		/// <summary>
		/// Drained state is declared when no more writing is to occur.
		/// </summary>
		protected virtual bool Drained
		{
			get { return mDrained; }
			set { if (!mDrained) { mDrained = value; } }
		}

		/// <summary>
		/// Whether the buffer is "empty"  - nothing can be currently read.
		/// </summary>
		public virtual bool IsEmpty { get { return mOut == mIn; } }

		/// <summary>
		/// Whether buffer is "full"  - nothing can be currently written.
		/// </summary>
		public virtual bool IsFull
		{
			// One slot always stays unused, so full is when mIn sits just behind mOut. The second
			// test covers wrap-around, where mOut is 0 and mIn is at the last index.
			get { return mIn == mOut-1 || (mOut == 0 && mIn == mSize-1) ; }
		}

		/// <summary>
		/// Contains the total size (capacity) of the buffer.
		/// </summary>
		public int Capacity
		{
			// The backing array holds size+1 bytes, so Capacity gives back the size the caller
			// asked for.
			get { return mSize-1; }
		}

		/// <summary>
		/// Returns currently bytes inside the buffer.
		/// </summary>
		public virtual int Count {
			get
			{
				// When the write index has wrapped behind the read index, the data spans the array
				// end. With mSize 5, mIn 1 and mOut 3, the count is 1-3+5 = 3.
				if (mIn < mOut) {
					return mIn-mOut+mSize;
				}
				else
				{
					return mIn-mOut;
				}
			}
		}

		/// <summary>
		/// Accepts size of the buffer. Actual buffer has
		/// a little more capacity to track borders/overflow condition.
		/// </summary>
		public CircularBuffer(int size)
		{
			// A size of zero is rejected as well, even though the message mentions only negative
			// sizes.
			if (size > 0) {
				mSize = size+1;
				mBuffer = new byte[mSize];
			}
			else
			{
				Exception ex = new ArgumentOutOfRangeException("circular buffer size cannot be negative");
				TraceLog.LogException(ex);
				throw ex;
			}
		}

		/// <summary>
		/// Creates a 4K buffer.
		/// </summary>
		public CircularBuffer() : this(4096)
		{
		}

		/// <summary>
		/// Validates common arguments.
		/// </summary>
		protected static void ValidateArguments(byte[] buf, int offset, ref int length)
		{
			if (buf == null) {
				Exception ex = new ArgumentNullException("buf", "buffer is null");
				TraceLog.LogException(ex);
				throw ex;
			}

			if (offset < 0 || offset >= buf.Length) {
				Exception ex = new ArgumentOutOfRangeException("offset is beyond buffer end");
				TraceLog.LogException(ex);
				throw ex;
			}

			if (length <= 0) {
				Exception ex = new ArgumentOutOfRangeException("length must be > 0");
				TraceLog.LogException(ex);
				throw ex;
			}

			// A length that runs past the array is shortened to fit rather than rejected, so
			// callers must use the returned count.
			if (offset+length > buf.Length) {
				length = buf.Length-offset;
			}
		}

		/// <summary>
		/// Copies data from buffer to the circular buffer for subsequent reading.
		///
		/// There are three main steps in performing the actual copy:
		/// 1. first copy from the user buffer to the circular buffer
		/// 2. if overflow occurs, copy from overflowing to the beginning of the buffer
		/// 3. if copy is across the circular border, recursively copy
		///    rest of the data in a different call.
		/// </summary>
		public virtual int CopyIn(byte[] buf, int offset, int length)
		{
			if (mEOB) {
				Exception ex = new InvalidOperationException("buffer is in EOB state");
				TraceLog.LogException(ex);
				throw ex;
			}

			ValidateArguments(buf, offset, ref length);

			// Note that we will really pretend there were no errors
			if (mDrained) {
				return length;
			}

			if (IsFull) {
				return 0;
			}

			// First do a basic check if we need to truncate the amount of copied data
			int free_space = mOut-mIn-1;
			if (free_space < 0) {
				free_space += mSize;
			}

			// Now we know exactly the free space
			if (length > free_space) {
				length = free_space;
			}

			// Now see if copy goes across the edge
			// and if so copy the first part, then recursively copy the rest
			free_space = mSize-mIn;
			// A write that crosses the array end fills up to the end, resets mIn to 0, and
			// recurses at most once for the rest.
			if (free_space < length) {
				Array.Copy(buf, offset, mBuffer, mIn, free_space);
				mIn = 0;
				return free_space + CopyIn(buf, offset+free_space, length-free_space);
			}
			else
			{
				Array.Copy(buf, offset, mBuffer, mIn, length);
				mIn += length;
				// Landing exactly on the end wraps to 0, so mIn stays below mSize.
				if (mIn == mSize) {
					mIn = 0;
				}
				return length;
			}
		}

		/// <summary>
		/// A shortcut overload that treats entire buffer as a source.
		/// </summary>
		public int CopyIn(byte[] buf)
		{
			return CopyIn(buf, 0, buf.Length);
		}

		/// <summary>
		/// A shortcut overload where only the starting offset is provided
		/// and thus the entire buffer past starting position is copied.
		/// </summary>
		public int CopyIn(byte[] buf, int offset)
		{
			return CopyIn(buf, offset, buf.Length-offset);
		}

		/// <summary>
		/// This method requires that data be already "in" the buffer.
		/// </summary>
		public virtual int CopyOut(byte[] buf, int offset, int length)
		{
			ValidateArguments(buf, offset, ref length);

			if (IsEmpty) {
				return 0;
			}

			// First do a quick adjustment in case of buffer overflow
			int available = mIn-mOut;
			if (available < 0) {
				available += mSize;
			}

			if (length > available) {
				length = available;
			}

			// Test if the copy will go across buffer edge
			available = mSize-mOut;
			// A read that crosses the end copies the tail part, resets mOut to 0, and then
			// recurses once for the rest.
			if (available < length) {
				Array.Copy(mBuffer, mOut, buf, offset, available);
				mOut = 0;
				return available + CopyOut(buf, offset+available, length-available);
			}
			else
			{
				Array.Copy(mBuffer, mOut, buf, offset, length);
				mOut += length;
				if (mOut == mSize) {
					mOut = 0;
				}
				return length;
			}
		}

		/// <summary>
		/// Shortcut to fill in the entire buffer.
		/// </summary>
		public int CopyOut(byte[] buf)
		{
			return CopyOut(buf, 0, buf.Length);
		}

		/// <summary>
		/// Shortcut to fill in from starting offset to the end of buffer.
		/// </summary>
		public int CopyOut(byte[] buf, int offset)
		{
			return CopyOut(buf, offset, buf.Length-offset);
		}

		/// <summary>
		/// Empties the buffer and declares the drained state, after
		/// which further writes are silently discarded.
		/// </summary>
		public virtual void Drain()
		{
			// Resetting both indices discards any unread data, not only future writes.
			mIn = 0;
			mOut = 0;
			Drained = true;
		}

		private byte[] mBuffer;
		private int mIn;
		private int mOut;
		private int mSize;
		private bool mEOB;
		private bool mDrained;
	}
}
