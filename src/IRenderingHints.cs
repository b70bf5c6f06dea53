namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// How an ECG strip is scaled on paper.
	/// </summary>
	public interface IRenderingHints
	{
		float Xmsec_per_mm { get; }
		float Ymax { get; }
		float Ymin { get; }
		float Yunit_per_mm { get; }
		int Yheight_mm { get; }
		int Ymax_mm { get; }
		int Ymin_mm { get; }
		string Yunit { get; }
	}
}
