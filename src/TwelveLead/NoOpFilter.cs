using System;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Leaves the samples unchanged; stands in where no filter is to be applied.
    /// </summary>
    internal sealed class NoOpFilter : Filter
    {
        public override void Apply(Int16[] data, int offset, int len)
        {
        }
    }
}
