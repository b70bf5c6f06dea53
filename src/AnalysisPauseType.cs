namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The kind of pause of the rhythm analysis: by protocol, SMART, or after no shock was advised
	/// (NSA), standard or SMART.
	/// </summary>
	public enum AnalysisPauseType
	{
		pauseProtocol,
		pauseSmart,
		pauseNSAStandard,
		pauseNSASmart
	}
}
