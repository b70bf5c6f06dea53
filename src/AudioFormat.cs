namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The encoding of an audio segment. ErXml names the format as text, matched to these names
	/// ignoring case; unknown is 0, the value of an unset field.
	/// </summary>
	public enum AudioFormat
	{
		unknown,
		oki,
		wav,
		pcm,
		g726
	}
}
