using System;
using System.IO;
using System.Linq;
using Zentevik.LanmeBex.DataSDK.FR2;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.HS1;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.MRx;
using Zentevik.LanmeBex.DataSDK.XL;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The registry of the case loaders (the device enablers). Each loader is created once;
	/// CaseLoaders holds them in ascending order of their Priority, the order in which a stored
	/// case is offered to them.
	/// </summary>
	internal static class CaseLoader
	{
		static CaseLoader()
		{
			MRxTgzCaseLoader = new MRxTgzEnabler();
			MRxTsvCaseLoader = new MRxTsvEnabler();
			HS1CaseLoader = new HS1Enabler();
			ICaseLoader[] loaders = { new MRxEnabler(), MRxTgzCaseLoader, MRxTsvCaseLoader, HS1CaseLoader, new FR2Enabler(), new XLEnabler() };
			// OrderBy is stable: loaders of the same priority keep the order above.
			CaseLoaders = loaders.OrderBy(loader => loader.Priority).ToArray();
		}

		/// <summary>All the loaders, by ascending Priority.</summary>
		internal static ICaseLoader[] CaseLoaders { get; private set; }

		/// <summary>The loader of MRx .tgz transfer files.</summary>
		internal static ICaseLoader MRxTgzCaseLoader { get; private set; }

		/// <summary>The loader of MRx .tsv periodic vitals transfer files.</summary>
		internal static ICaseLoader MRxTsvCaseLoader { get; private set; }

		/// <summary>The loader of HS1-family patient uses.</summary>
		internal static ICaseLoader HS1CaseLoader { get; private set; }

		/// <summary>
		/// Writes the case's start time into the ancillary.xml member of the hic being written;
		/// IncidentCase reads it back when the case is loaded.
		/// </summary>
		internal static void SetIncidentCaseStartTime(IHicWriter writer, DateTime start_time, TimestampType type)
		{
			AncillaryFile ancillary = new AncillaryFile();
			ancillary.SetRealStartTime(start_time, type);
			using (Stream s = writer.Add(AncillaryFile.FileName))
			{
				ancillary.Serialize(s);
			}
		}
	}
}
