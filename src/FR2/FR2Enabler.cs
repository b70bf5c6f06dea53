using System;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.FR2
{
	// extending the DataSDK factory class (by a new 'product' in the Factory method)
	// is not possible as listing the caseloader here (in the CaseProducer factory method)
	// would imply adding assembly references and unloadable classes into the factory class
	// and defeat the purpose of making the dataSDK extendible. So the listing may maintained
	// one layer higher, in the top assembly (DataSDK.VS2005.dll) where the singleton DSDK is defined
	// this way the info.av enabler can live in a separate assembly - which is initiated (by
	// dll loading and declaration in the (i.e. the FDR) calling process

	/// <summary>
	/// The ICaseLoader impl class for FR2 
	/// Defibrillator Status Report file support
	/// </summary>
	internal class FR2Enabler: ICaseLoader
	{
		/// <summary>
		/// ctor, called by the Main DataSDK object
		/// </summary>
		public FR2Enabler() {}

		/// <summary>
		/// Get the main ICaseLoader interface
		/// </summary>
		public ICaseLoader CaseLoader { get { return this; } }

		public int Priority { get { return 80; } }

		/// <summary>
		/// returns an FR2 case with the physical case files found in cod_file's
		/// directory, or null if cod_file is not an FR2_ file
		/// </summary>
		/// <param name="cod_file">The path to the FR2 case defibrillator file</param>
		/// <returns>a newly instantiated case</returns>
		public IIncidentCase LoadIncidentCase(string cod_file)
		{
			try
			{
				return new FR2IncidentCase(cod_file);
			}
			catch (UncongenialException) { /* not for us */	}
			catch (Exception e)
			{
				TraceLog.LogError("Error loading FR2 case file {0}, exception {1}", cod_file, e);
			}
			return null;
		}

		public bool LoadExternalCaseData(string data_store, string ext_path, string ext_file, string case_id,
			out string data_store_file)
		{
			// Only LoadIncidentCase and FerretForCases are used for this loader; reaching either
			// overload of LoadExternalCaseData is an internal error.
			throw new InternalException("FR2 Enabler.LoadExternalCaseData should have never been called");
		}

		public bool LoadExternalCaseData(string data_store, string ext_path, string ext_file,
			string case_id, DateTime? overriding_start_time, out string data_store_file)
		{
			throw new InternalException("FR2 Enabler.LoadExternalCaseData should have never been called");
		}

		public CaseCandidateCollection FerretForCases(string path, int level)
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(path);
				if (di != null && di.Exists)
				{
					return FerretForCases(di, level);
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogError("FR2Enabler, FerretForCases on {0}, exception {1}", path, ex);
			}
			// An absent, invalid or unreadable path gives an empty collection, never null.
			return new CaseCandidateCollection();
		}

		private CaseCandidateCollection FerretForCases(DirectoryInfo dir, int level)
		{
			CaseCandidateCollection c = new CaseCandidateCollection();

			// A negative level yields an empty collection without touching the file system.
			if (level >= 0)
			{
				try
				{
					if (dir.Exists)
					{
						// Only files ending in the incident extension are offered; CreateInstance
						// may still reject one by returning null, and that file is then skipped.
						FileInfo[] fl = dir.GetFiles("*" + FR2IncidentCase.IncidentFileExtension);
						foreach (FileInfo fi in fl)
						{
							FR2CaseCandidate cc = FR2CaseCandidate.CreateInstance(fi.FullName, this);
							if (cc != null)
							{
								c.Add(cc);
							}
						}
					}
					// Post-decrement: level is compared before it drops, so subdirectories are
					// searched only while level is at least 1, and each child gets one level less.
					// With level 0 only this directory is scanned.
					if (level-- > 0)
					{
						DirectoryInfo[] dl = dir.GetDirectories();
						foreach (DirectoryInfo di in dl)
						{
							c.Add(FerretForCases(di, level));
						}
					}
				}
				catch (Exception ex)
				{
					// A failure on one directory is logged and whatever was already collected is
					// returned, so one unreadable folder does not abort the wider search.
					TraceLog.LogWarning("FR2Enabler.FerretForCases on {0}, exception {1}", dir.FullName, ex);
				}
			}
			return c;
		}
	}
}
