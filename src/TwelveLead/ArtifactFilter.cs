using System;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Muscle and impulse artifact filter: each sample becomes the median of itself and its two
    /// neighbours, which takes out one-sample spikes and keeps the slower ECG waves. The first
    /// and last samples are kept.
    /// </summary>
    internal sealed class ArtifactFilter : Filter
    {
        public override void Apply(Int16[] data, int offset, int len)
        {
            short prev = len > 0 ? data[offset] : (short)0;
            for (int i = offset + 1; i < offset + len - 1; i++)
            {
                short cur = data[i];
                short next = data[i + 1];
                data[i] = Math.Max(Math.Min(prev, cur), Math.Min(Math.Max(prev, cur), next));
                prev = cur;
            }
        }
    }
}
