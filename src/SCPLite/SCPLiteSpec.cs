namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
	/// <summary>
	/// Numbers of the SCPLite format, which follows SCP-ECG.
	/// </summary>
	internal static class SCPLiteSpec
	{
		/// <summary>
		/// Tags of the incident information section (section 1). The SCP-ECG numbers where the
		/// standard names the field; the others lie in its manufacturer range (200-254).
		/// </summary>
		internal enum IncidentInfoSection : byte
		{
			DeviceID = 14,
			IncidentDate = 25,
			IncidentTime = 26,
			IncidentID = 200,
			ElapsedTime = 201,
			CaseID = 202,
			EventCode = 203,
			EngineerID = 204,
			SWVersion = 205,
			HWVersion = 206,
			CharSet = 207,
			Language = 208,
			ReleaseLevel = 209,
			ModelNumber = 210,
			SectionEnd = 255
		}
	}
}
