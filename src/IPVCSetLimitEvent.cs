namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The PVC alarm limit was set.
	/// </summary>
	public interface IPVCSetLimitEvent : IMonitorEvent
	{
		/// <summary>
		/// PVCs per minute.
		/// </summary>
		int HighLimit { get; }
	}
}
