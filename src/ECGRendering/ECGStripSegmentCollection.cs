using System;

namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    /// <summary>
    /// The strips of a layout; disposing the collection disposes its strips.
    /// </summary>
    internal class ECGStripSegmentCollection : Collection_CommonImpl<ECGStripSegment>, IDisposable
    {
        public void Dispose()
        {
            Disposable.Dispose(this);
        }
    }
}
