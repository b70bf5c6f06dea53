namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pause of the rhythm analysis.
	/// </summary>
	public interface IAnalysisPauseEvent : IAnalysisEvent
	{
		AnalysisPauseType TypeOfPause { get; }
	}
}
