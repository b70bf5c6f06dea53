/*
 * Three sealed placeholder classes keep the old collection names, marked obsolete with the error
 * flag so any use fails to compile and points to the replacement type; their private constructors
 * block instantiation.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK
{
	[Obsolete("Interface IBP is obsolete, so is the collection class BPCollection. Use INBP3 and NPB3Collection instead.", true)]
	public sealed class BPCollection
	{
		private BPCollection() { }
	}

	[Obsolete("Interface IBPEvent is obsolete, so is the collection class BPEventCollection. Use INBP3Event and NPB3EventCollection instead.", true)]
	public sealed class BPEventCollection
	{
		private BPEventCollection() { }
	}

	[Obsolete("Interface IBPAlarmEvent is obsolete, so is the collection class BPEventCollection. Use INBP3AlarmEvent and NPB3AlarmEventCollection instead.", true)]
	public sealed class BPAlarmEventCollection
	{
		private BPAlarmEventCollection() { }
	}
}
