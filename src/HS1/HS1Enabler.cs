using System;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Hic;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	internal class HS1Enabler : ICaseLoader
	{
		/// <summary>
		/// A list of file extensions related to a HS1 case that may live outside the .hic file
		/// </summary>
		static string[] extensions = new string[] {
			".d23", ".d06", ".d07", ".d30"
		};

		#region ICaseLoader Members

		public ICaseLoader CaseLoader { get { return this; } }

		public int Priority { get { return 10; } }

		/// <summary>
		/// Attempt to load a HS1 case.
		/// </summary>
		/// <param name="hic_file">Path to the .hic file.</param>
		/// <returns></returns>
		public IIncidentCase LoadIncidentCase(string hic_file)
		{
			try
			{
				IIncidentCase ic = new HS1IncidentCase(hic_file);
				return ic;
			}
			catch (UncongenialException) { /* someone else's */ }
			catch(Exception e) // quietly ignore failure
			{
				TraceLog.LogError("Error loading HS1 case file {0}, exception {1}", hic_file, e);
			}
			// Null tells the caller this loader could not open the file.
			return null;
		}

		/// <summary>
		/// Obtain the 3 HS1 extended files and import them into a hic file.
		/// </summary>
		/// <param name="data_store">The local data store this case will be imported into.</param>
		/// <param name="ext_path">The path of the 3 HS1 extended files.</param>
		/// <param name="case_id">The case id.</param>
		/// <param name="data_store_file">OUT PARAM, The hic file that the 3 extended files were imported into.</param>
		/// <returns>true, if the files were gathered and imported; false, otherwise.</returns>
		public bool LoadExternalCaseData(string data_store, string ext_path, string ext_file, string case_id, out string data_store_file)
		{
			return LoadExternalCaseData(data_store, ext_path, ext_file, case_id, null, out data_store_file);
		}

		public bool LoadExternalCaseData(string data_store, string ext_path, string ext_file, string case_id, DateTime? overriding_start_time, out string data_store_file)
		{
			data_store_file = null;
			if (case_id == null)
				return false;
			try
			{
				DirectoryInfo dir_info = new DirectoryInfo(ext_path);
				if (dir_info.Exists)
				{
					try
					{
						HicMemberFilenameMap map = HicUtility.GetMemberFilenameMap();
						// Only data files that exist are mapped, so the archive can hold fewer
						// than all four extensions.
						foreach (string ext in extensions)
						{
							string file_name = case_id + ext;
							string fully_qualified_path = Path.Combine(ext_path, file_name);
							if (File.Exists(fully_qualified_path))
								map.Add(fully_qualified_path, file_name);
						}

						// The archive is named from case_id in the store folder, so an existing
						// archive for the same case raises AlreadyExistException.
						data_store_file = Path.Combine(data_store, case_id + LocalFileDataStore.FILE_EXT);
						using (IHicWriter hic_writer = HicUtility.GetWriter(data_store_file))
						{
							hic_writer.Create(map);
							// The start time is written only after Create, while the writer is
							// still open.
							if (overriding_start_time != null)
								Zentevik.LanmeBex.DataSDK.CaseLoader.SetIncidentCaseStartTime(hic_writer, ((DateTime)overriding_start_time), TimestampType.LoadtimeOverride);
						}
						return true;
					}
					catch (AlreadyExistException e)
					{
						// The rethrown exception adds the case id so callers can report which case
						// clashed.
						AlreadyExistException adonee = new AlreadyExistException(e, "case {0} already exists in local store", case_id, data_store);
						TraceLog.LogException(adonee);
						throw adonee;
					}
					catch(Exception e)
					{
						TraceLog.LogError("HS1 LoadExternalData for case {0}, path {1}, file {2} into {3}, exception {4}", case_id, ext_path, ext_file, data_store, e);
						throw;
					}
				}
			}
			catch (Exception)
			{
				throw;
			}

			// Reached only when ext_path is not an existing folder; a null case_id also returns
			// false before any file access.
			return false;
		}
		#endregion
		#region Case Candidate Functions
		/// <summary>
		/// Gets list of d23 HS1 cases in the passed path
		/// </summary>
		/// <param name="path">File Path to the directory to search for cases in</param>
		/// <param name="level">Number of levels deeper to search for cases in (-1 == infinite)</param>
		/// <returns>a collection of HS1Case Candidates.</returns>
		public CaseCandidateCollection FerretForCases(string path, int level)
		{
			try
			{
				DirectoryInfo dir_info = new DirectoryInfo(path);

				if (dir_info != null && dir_info.Exists)
				{
					return FerretForCases(dir_info, level);
				}
			}
			catch (Exception e) // quietly ignore failure
			{
				TraceLog.LogError("HS1Enabler, FerretForCases on {0}, exception {1}", path, e);
			}
			// A bad or missing path gives an empty collection, never null.
			return new CaseCandidateCollection();
		}
	
		/// <summary>
		/// Gets list of d23 HS1 cases in the passed directory
		/// </summary>
		/// <param name="dir">DirectoryInfo class defining where to search</param>
		/// <param name="level">number of levels deeper in the local directory to search for cases</param>
		/// <returns>a collection of HS1Case Candidates.</returns>
		private CaseCandidateCollection FerretForCases(DirectoryInfo dir, int level)
		{
			CaseCandidateCollection candidates = new CaseCandidateCollection();

			if (level >= 0)
			{
				try
				{
					if (dir.Exists)
					{
						FileInfo [] d23_files = dir.GetFiles("*.d23");
						foreach(FileInfo f in d23_files)
						{
							string extension = Path.GetExtension(f.Name);
							// GetFiles with "*.d23" can also match longer extensions that start
							// with d23, so only an exact four-character extension is accepted.
							if(extension.Length == "d23".Length + 1)
							{
								ICaseCandidate candidate = null;
								candidate = HS1CaseCandidate.CreateInstance(f.FullName, this);
								if(candidate != null)
									candidates.Add(candidate);
							}
						}

						FileInfo [] d20_files = dir.GetFiles("*.d20");
						foreach(FileInfo f in d20_files)
						{
							string filename = f.Name;

							// if there is a matching .ecz, this is a candidate usage, but not necessarily a case
							string ecz_filename  = Path.ChangeExtension(filename, ".ecz");
							// A .d20 without a same-named .ecz beside it is skipped.
							FileInfo[] ecz_files = dir.GetFiles(ecz_filename);
							if (ecz_files.Length == 0)
								continue;

							using (FileStream eho = new FileStream(f.FullName, FileMode.Open, FileAccess.Read))
							{
								DeviceEventHistoryFile device_event_history_file = new DeviceEventHistoryFile(eho);
								using (FileStream fs = new FileStream(ecz_files[0].FullName, FileMode.Open, FileAccess.Read))
								{
									ECZDataFile ecz_data_file = new ECZDataFile(fs);

									// for each ArchiveUseEvent, add to collection
									CaseCandidateCollection cases = device_event_history_file.DivideUsage(ecz_data_file);
									for (int i = 0; i < cases.Count; i++)
									{
										// DivideUsage can yield other candidate kinds; only
										// PatientUse entries are kept, tagged with the .d20 folder
										// and name.
										PatientUse pu = cases[i] as PatientUse;
										if (pu == null)
											continue;

										pu.SetCandidateFilePathInfo(f.DirectoryName, f.Name);
										candidates.Add(pu);
									}
								}
							}
						}

						// The post-decrement compares the old depth, so level 0 scans only this
						// folder and each child gets one level less; a negative level scans
						// nothing.
						if (level-- > 0)
						{
							DirectoryInfo [] subdirs = dir.GetDirectories();
							foreach(DirectoryInfo s in subdirs)
							{
								candidates.Add(FerretForCases(s, level));
							}
						}
					}
				} catch(Exception e) // quietly ignore failure
				{
					TraceLog.LogWarning("HS1Enabler.FerretForCases on {0}, exception {1}", dir.FullName, e);
				}
			}
			
			return candidates;
		}
		#endregion
	}
}
