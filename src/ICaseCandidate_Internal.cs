namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The library's own side of a case candidate.
	/// </summary>
	internal interface ICaseCandidate_Internal
	{
	}
}
