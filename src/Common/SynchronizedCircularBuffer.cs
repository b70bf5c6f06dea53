using System;
using System.Threading;

namespace Zentevik.LanmeBex.DataSDK.Common
{
	/// <summary>
	/// Adds a synchronized blocking read+write when no space for
	/// reading as well as blocking read while no data is available.
	///
	/// Also note that the synchronization only occurs over access
	/// to read/write position indicators. This is a designed feature
	/// (as opposed to locking entire chunk over copy operation for
	/// example) because intent is to use such buffer to queue
	/// data from UI thread without locking U/I while data is copied
	/// for outside processing. Thus a thread doing out-buffer of data
	/// will only access buffer from inside the thread that performs
	/// the copying.
	///
	/// Important Note: One can lock out the entire class from any
	/// outside access by locking given instance of class. By design
	/// no internal resource acquisition occurs such as memory allocation,
	/// thus the lock will cause waiting, but will not result in deadlock.
	/// </summary>
	internal sealed class SynchronizedCircularBuffer : CircularBuffer, IDisposable
	{
		/// <summary>
		/// Both events start signalled, so the first wait on either returns at once.
		/// </summary>
		public SynchronizedCircularBuffer(int size) : base(size)
		{
		}

		public SynchronizedCircularBuffer()
		{
		}

		/// <summary>
		/// Whether buffer is "empty"  - nothing can be currently read.
		/// </summary>
		public override bool IsEmpty
		{
			// Each property locks on the instance, the same lock the NoWait copies use, so indices
			// are never seen half-updated.
			get
			{
				lock (this) {
					return base.IsEmpty;
				}
			}
		}

		/// <summary>
		/// Whether buffer is "full"  - nothing can be currently written.
		/// </summary>
		public override bool IsFull
		{
			get
			{
				lock (this) {
					return base.IsFull;
				}
			}
		}

		/// <summary>
		/// Returns currently bytes inside the buffer.
		/// </summary>
		public override int Count
		{
			get
			{
				lock (this) {
					return base.Count;
				}
			}
		}

		/// <summary>
		/// End of file may still be declared.
		/// Declaration would unlock a potentially
		/// blocked reader.
		/// </summary>
		public override bool EOB
		{
			get
			{
				lock (this) {
					return base.EOB;
				}
			}
			set
			{
				// Setting EOB wakes a reader blocked in CopyOut so it can see EOB and stop. The
				// Set may throw after Dispose has closed the handles.
				lock (this) {
					base.EOB = value;

					try {
						mDataAvailable.Set();
					}
					catch(Exception) {
						// If closed that's still ok
					}
				}
			}
		}

		/// <summary>
		/// Declaring the drained state unlocks a
		/// potentially blocked writer.
		/// </summary>
		protected override bool Drained
		{
			get
			{
				lock (this) {
					return base.Drained;
				}
			}
			set
			{
				lock (this) {
					base.Drained = value;

					try {
						mSpaceAvailable.Set();
					}
					catch(Exception) {
						// If closed that's still ok
					}
				}
			}
		}

		/// <summary>
		/// Generic version blindly unlocks the object
		/// when either everything was written or no
		/// more space is available. Only the remaining
		/// parts of write are actually locked for writing.
		/// </summary>
		public override int CopyIn(byte[] buf, int offset, int length)
		{
			// Arguments are checked here once, and the NoWait calls check them again for each
			// chunk.
			ValidateArguments(buf, offset, ref length);

			int total_length = 0;

			try {
				// The loop writes what fits, then waits for a reader to free space. The lock is
				// held only inside CopyInNoWait, never across the wait.
				while (length > 0) {
					int sub_length = CopyInNoWait(buf, offset, length);

					total_length += sub_length;
					offset += sub_length;
					length -= sub_length;

					// Base EOB is true only when data has ended and the buffer is empty, so the
					// writer keeps waiting while unread data remains.
					if (length > 0 && !EOB) {
						mSpaceAvailable.WaitOne();
					}
				}
			}
			catch(Exception) {
			}

			return total_length;
		}

		/// <summary>
		/// Same idea as write, only otherway around.
		/// </summary>
		public override int CopyOut(byte[] buf, int offset, int length)
		{
			ValidateArguments(buf, offset, ref length);

			int total_length = 0;

			try {
				while (length > 0) {
					int sub_length = CopyOutNoWait(buf, offset, length);

					total_length += sub_length;
					offset += sub_length;
					length -= sub_length;

					// A reader returns with a partial count once EOB or Drained is seen, instead
					// of blocking for bytes that will not arrive.
					if (EOB || Drained) {
						break;
					}

					if (length > 0) {
						mDataAvailable.WaitOne();
					}
				}
			}
			catch(Exception) {
			}

			return total_length;
		}

		/// <summary>
		/// Generic helper which obtains locks once and notifies that
		/// there is data available at the end.
		/// </summary>
		public int CopyInNoWait(byte[] buf, int offset, int length)
		{
			// The event is signalled even when nothing was copied. Because it is auto-reset, only
			// one waiting reader wakes per signal.
			lock (this) {
				int result = base.CopyIn(buf, offset, length);

				try {
					mDataAvailable.Set();
				}
				catch(Exception) {
				}

				return result;
			}
		}

		public int CopyInNoWait(byte[] buf)
		{
		    return CopyInNoWait(buf, 0, buf.Length);
		}

		public int CopyInNoWait(byte[] buf, int offset)
		{
		    return CopyInNoWait(buf, offset, buf.Length-offset);
		}

		/// <summary>
		/// Generic helper which obtains locks once and notifies that
		/// there is "space" available at the end.
		/// </summary>
		public int CopyOutNoWait(byte[] buf, int offset, int length)
		{
			lock (this) {
				int result = base.CopyOut(buf, offset, length);

				try {
					mSpaceAvailable.Set();
				}
				catch(Exception) {
				}

				return result;
			}
		}

		public int CopyOutNoWait(byte[] buf)
		{
		    return CopyOutNoWait(buf, 0, buf.Length);
		}

		public int CopyOutNoWait(byte[] buf, int offset)
		{
		    return CopyOutNoWait(buf, offset, buf.Length-offset);
		}

		/// <summary>
		/// Declare that no more writes are coming and
		/// release a waiting writer.
		/// </summary>
		public override void Drain()
		{
			// Base.Drain sets Drained through the virtual setter, which signals too. Re-entering
			// this lock on the same thread is allowed.
			lock (this) {
				base.Drain();
				try {
					mSpaceAvailable.Set();
				}
				catch(Exception) {
				}
			}
		}

		/// <summary>
		/// Implementation of IDisposable - will declare
		/// EOB (if not declared) and close the wait handles.
		/// </summary>
		public void Dispose()
		{
			// Handles are closed once, and EOB is declared first so that blocked readers can leave
			// their loop.
			if (!disposed) {
				disposed = true;
				Dispose(true);
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Actual disposing method.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing) {
				EOB = true;
				try {
					mSpaceAvailable.Set();
					mDataAvailable.Close();
					mSpaceAvailable.Close();
				}
				catch(Exception) {
				}
			}
		}

		/// <summary>
		/// Dispose() has already been called.
		/// </summary>
		private bool disposed;
        private AutoResetEvent mDataAvailable = new AutoResetEvent(true);
        private AutoResetEvent mSpaceAvailable = new AutoResetEvent(true);
	}
}
