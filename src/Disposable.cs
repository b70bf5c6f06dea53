using System;
using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The base of the classes that hold resources: Dispose runs Dispose(true) once and
	/// suppresses finalization; a derived class releases its resources in Dispose(bool).
	/// </summary>
	public abstract class Disposable : IDisposable
	{
		private bool mDisposed;

		/// <summary>
		/// Releases the resources of this instance.
		/// </summary>
		public void Dispose()
		{
			if (!mDisposed)
			{
				mDisposed = true;
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Releases the resources; disposing is false when called from a finalizer.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Disposes each item of a sequence; null items are skipped.
		/// </summary>
		public static void Dispose<T>(IEnumerable<T> items) where T : IDisposable
		{
			if (items == null)
				return;
			foreach (T item in items)
			{
				if (item != null)
					item.Dispose();
			}
		}
	}
}
