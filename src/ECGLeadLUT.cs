using System;
using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Lead ids and their names. Ids below 128 are electrode leads (numbered as in SCP-ECG); their
	/// ErXml wave type is "lead" + name. Ids from 128 on are pads, paddles, other waves and vital
	/// waves, whose ErXml wave type is the name itself. Names are plain ASCII, so the name and the
	/// ASCII name of a lead are the same. An unknown name gives id 0.
	/// </summary>
	internal static class ECGLeadLUT
	{
		private const string ERXML_LEAD_PREFIX = "lead";
		private const int FIRST_NON_ELECTRODE_LEAD = 128;
		private const int LAST_ECG_LEAD = 130;
		private const int FIRST_VITAL_LEAD = 160;

		private static readonly Dictionary<int, string> sNames = new Dictionary<int, string>
		{
			{ 1, "I" }, { 2, "II" }, { 3, "V1" }, { 4, "V2" }, { 5, "V3" }, { 6, "V4" }, { 7, "V5" }, { 8, "V6" },
			{ 61, "III" }, { 62, "aVR" }, { 63, "aVL" }, { 64, "aVF" }, { 127, "V" },
			{ 128, "pads" }, { 129, "paddles" }, { 130, "padsUnfiltered" },
			{ 131, "pci" }, { 132, "cO2" }, { 133, "chestForce" }, { 134, "chestAccel" }, { 135, "comp" }, { 136, "vent" },
			{ 160, "hr" }, { 161, "spo2" }, { 162, "pulseRate" }, { 163, "respRate" }, { 164, "etco2" }
		};

		private static readonly Dictionary<string, int> sIds = new Dictionary<string, int>();

		static ECGLeadLUT()
		{
			foreach (KeyValuePair<int, string> lead in sNames)
			{
				sIds.Add(lead.Value, lead.Key);
			}
		}

		/// <summary>
		/// True for electrode leads, pads and paddles.
		/// </summary>
		public static bool IsECGLead(int lead_id)
		{
			return lead_id <= LAST_ECG_LEAD && sNames.ContainsKey(lead_id);
		}

		/// <summary>
		/// True when the ErXml wave type names a vital wave.
		/// </summary>
		public static bool IsVitalLead(string name)
		{
			return Lookup(name) >= FIRST_VITAL_LEAD;
		}

		/// <summary>
		/// The id of a lead name or ErXml wave type (e.g. "II" or "leadII"); 0 when unknown.
		/// </summary>
		public static int Lookup(string name)
		{
			int id = LookupAsciiName(name);
			if (id == 0 && name != null && name.StartsWith(ERXML_LEAD_PREFIX, StringComparison.Ordinal))
			{
				id = LookupAsciiName(name.Substring(ERXML_LEAD_PREFIX.Length));
				if (id >= FIRST_NON_ELECTRODE_LEAD)
				{
					id = 0;
				}
			}
			return id;
		}

		/// <summary>
		/// The id of a lead name; 0 when unknown.
		/// </summary>
		public static int LookupAsciiName(string name)
		{
			int id;
			return name != null && sIds.TryGetValue(name, out id) ? id : 0;
		}

		/// <summary>
		/// The name of a lead id; null when unknown.
		/// </summary>
		public static string Lookup(int lead_id)
		{
			return LookupAsciiName(lead_id);
		}

		/// <summary>
		/// The name of a lead id; null when unknown.
		/// </summary>
		public static string LookupAsciiName(int lead_id)
		{
			string name;
			return sNames.TryGetValue(lead_id, out name) ? name : null;
		}
	}
}
