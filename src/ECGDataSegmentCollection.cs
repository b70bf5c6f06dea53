using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides ECGDataSegments. Dispose disposes the segments it holds.
	/// </summary>
	public sealed class ECGDataSegmentCollection : Collection_CommonImpl<IECGDataSegment>, IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:ECGDataSegmentCollection" />.
		/// </summary>
		public ECGDataSegmentCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ECGDataSegmentCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow), so both collections share the segments.</remarks>
		/// <param name="another">The instance to be copied.</param>
		public ECGDataSegmentCollection(ECGDataSegmentCollection another) { Add(another); }

		/// <summary>
		/// Disposes every segment that is disposable.
		/// </summary>
		public void Dispose()
		{
			foreach (IECGDataSegment segment in members)
			{
				IDisposable disposable = segment as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}
	}
}
