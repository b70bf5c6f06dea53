/*
 * Turns an FR2 incident file into a case candidate, and later copies that case's files into a
 * local data store. CreateInstance parses the incident file and accepts it only when the device
 * model is FR2. It records the folder, the filename, the incident id and a device-internal
 * timestamp. Load then returns to that folder, takes one file for each listed extension and writes
 * them all into a single archive named after the case id. It also adds an ancillary XML entry when
 * a pediatric-pad flag or a timestamp is present, so WithPediatricPads must be set before Load.
 */
using System;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.FR2
{
	internal class FR2CaseCandidate : CaseCandidate, IFR2CaseCandidate
	{
		internal FR2CaseCandidate ( string case_id, string path, string incident_file, ICaseLoader case_loader, IDeviceInfo device_info )
		{
			mCandidateId = case_id;
			mPath = path;
			mIncidentFilename = incident_file;
			mCaseLoader = case_loader;
			mDeviceInfo = device_info;
		}

		/// <summary>
		/// Returns null when the file is missing or from another model, or when parsing throws;
		/// such exceptions are logged only verbosely, so any file can be probed.
		/// </summary>
		internal static FR2CaseCandidate CreateInstance ( string incident_file, ICaseLoader case_loader )
		{
			if ( File.Exists ( incident_file ) )
			{
				try
				{
					FR2IncidentInformation dii = new FR2IncidentInformation ( incident_file );

					if ( FR2DeviceInfo.IsOfDevice ( dii.DeviceInfo ) )
					{
						string case_id = dii.IncidentID;
						// The path is split because Load scans the whole folder, not just this
						// file.
						string folder_path = Path.GetDirectoryName ( incident_file );
						string filename = Path.GetFileName ( incident_file );
						FR2CaseCandidate candidate = new FR2CaseCandidate ( case_id, folder_path, filename, case_loader, dii.DeviceInfo );

						candidate.IncidentTimestampByDevice = dii.IncidentTimestamp;

						candidate.SetTimestampType ( TimestampType.DeviceInternal );

						return candidate;
					}
					else
					{
						TraceLog.LogVerbose ( "incident file {0} is not from FR2", incident_file );

						return null;
					}
				}
				catch ( Exception exp )
				{
					TraceLog.LogVerbose ( "FR2 Checking for case candidate on file {0}, exception {1}", incident_file, exp );
				}
			}

			return null;
		}

		protected override ICaseLoader CaseLoader
		{
			get
			{
				return mCaseLoader;
			}
		}

		/// <summary>
		/// Returns false only when the folder no longer exists; every other failure is logged and
		/// rethrown.
		/// </summary>
		public override bool Load ( IDataStore data_store, string case_id )
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo ( mPath );

				if ( di.Exists )
				{
					try
					{
						HicMemberFilenameMap file_map = HicUtility.GetMemberFilenameMap ();
						foreach ( string extension in FR2FileExtensions )
						{
							FileInfo [ ] finfos = di.GetFiles ( "*" + extension );
							if ( finfos != null && finfos.Length > 0 )
							{
								// When several files share an extension, only the first one
								// GetFiles returns is archived, and that order is not guaranteed.
								if ( finfos.Length > 1 )
								{
									TraceLog.LogWarning ( "FR2: there are more than one file with extension {0} in {1}, using only {2}", extension, mPath, finfos [ 0 ].Name );
								}

								// Pairs the file's full source path with its bare file name.
								file_map.Add ( finfos [ 0 ].FullName, finfos [ 0 ].Name );
							}
						}

						string dest_hic_file = Path.Combine ( data_store.Path, case_id + LocalFileDataStore.FILE_EXT );
						using ( IHicWriter writer = HicUtility.GetWriter ( dest_hic_file ) )
						{
							writer.Create ( file_map );

							// The ancillary entry is written only if at least one of the two
							// values is present.
							if ( mWithPediatricPads.HasValue || mTimestamp.HasValue )
							{
								AncillaryFile af = new AncillaryFile ();
								af.WithPediatricPads = mWithPediatricPads;
								if ( mTimestamp.HasValue )
								{
									af.SetRealStartTime ( mTimestamp.Value, mTimestampType );
								}

								using ( Stream s = writer.Add ( "ancillary.xml" ) )
								{
									af.Serialize ( s );
								}
							}
						}

						return true;
					}
					catch ( AlreadyExistException erp )
					{
						// Wraps the store's exception with the case id so the log names the case.
						AlreadyExistException ex = new AlreadyExistException ( erp, "case {0} already exists in local store", case_id, data_store.Path ); 
						TraceLog.LogException ( ex );

						throw ex;
					}
					catch ( Exception exp )
					{
						TraceLog.LogError ( "FR2 LoadExternalData for case {0}, path {1}, file {2} into {3}, exception {4}", case_id, mPath, CaseFile, data_store.Path, exp );
						throw;
					}
				}
			}
			catch ( Exception )
			{
				throw;
			}

			return false;
		}

		public override string CandidateId 
		{
			get
			{
				return mCandidateId;
			}
		}

		public override string FolderPath 
		{ 
			get
			{
				return mPath;
			}
		}

		public override string CaseFile 
		{
			get
			{
				return mIncidentFilename;
			}
		}

		public override string Source 
		{
			get
			{
				return "FR2";
			}
		}


		/// <summary>
		/// Includes .s01, which is SCPLiteIncidentInformation.FileExtension, so an incident file
		/// with that extension in the folder is archived as well.
		/// </summary>
		static readonly string[] FR2FileExtensions = new string[]  { ".d06", ".d10", ".d23", ".d19", ".d32", ".d07", ".d44", ".d11", ".d88", ".s01" };


		string mCandidateId;

		string mPath;

		string mIncidentFilename;

		ICaseLoader mCaseLoader;

		// IFR2CaseCandidate
		public bool WithPediatricPads 
		{
			set
			{
				mWithPediatricPads = value;
			}
		}

		/// <summary>
		/// Null means the flag was never set, and then it is left out of the ancillary file.
		/// </summary>
		bool? mWithPediatricPads   = null;

	}
}
