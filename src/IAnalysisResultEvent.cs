namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A result of the rhythm analysis.
	/// </summary>
	public interface IAnalysisResultEvent : IAnalysisEvent
	{
		string Result { get; }
	}
}
