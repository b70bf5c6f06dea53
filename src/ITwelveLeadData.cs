using System;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK
{
    /// <summary>
    /// A twelve-lead XML record; whoever reads DataStream disposes the stream.
    /// </summary>
    public interface ITwelveLeadData
    {
        Stream DataStream { get; }

        string DataName { get; }
    }

    /// <summary>
    /// A twelve-lead record that carries its own identifier and time, as opposed to a record of a
    /// transfer.
    /// </summary>
    public interface ITwelveLeadECG : ITwelveLeadData
    {
        string ID { get; }

        /// <summary>
        /// An int of milliseconds holds about 24.8 days at most (int.MaxValue is 2,147,483,647).
        /// </summary>
        int Milliseconds { get; }

        DateTime Timestamp { get; }
    }

    /// <summary>
    /// A twelve-lead record keyed by when it was transferred rather than by an identifier.
    /// </summary>
    public interface ITwelveLeadXfer : ITwelveLeadData
    {
        DateTime XferTime { get; }
    }
}
