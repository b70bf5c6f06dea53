namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A non-invasive blood pressure reading.
	/// </summary>
	public interface INBP3 : IBP3
	{
		/// <summary>
		/// How long the measurement took, in milliseconds.
		/// </summary>
		int TimeTakenMS { get; }
	}
}
