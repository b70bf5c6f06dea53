/*
 * Case candidate for one patient use of an HS1 device. It holds the parsed event file and the ECG,
 * CMC and impedance lead files, plus device history and ECZ files that SetDeviceFiles can attach
 * later. Its ID is built from serial number, use sequence and use id, and each stored file is
 * named from it with a fixed extension. Load writes every present file into a new case archive in
 * the data store. AddExtraEventData appends events and decodes them again to pick up a device
 * timestamp.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class PatientUse : CaseCandidate
	{
		string mID;
		PatientEventsFile mPatientEventData;
		ECGDataFile mECG;
		CMCDataFile mCMC;
		ZDataFile mZ;
		DeviceEventHistoryFile mD20;
		ECZDataFile mECZ;

		string mDeviceId;
		uint mUseId;
		uint mUseSeq;

		string mFolderPath;
		string mCaseFile;

		/// <summary>
		/// Event and ECG files are required; CMC and impedance files may be null and are then left
		/// out of the archive.
		/// </summary>
		internal PatientUse(PatientEventsFile ev_file, ECGDataFile ecg_file, CMCDataFile cmc_file, ZDataFile z_file)
		{
			if (ev_file == null)
				throw new ArgumentNullException("ev_file is required");
			if (ecg_file == null)
				throw new ArgumentNullException("ecg_file is required");

			mPatientEventData = ev_file;
			mECG = ecg_file;
			mCMC = cmc_file;
			mZ = z_file;

			// mDeviceInfo is a base-class field, filled from the event file's device info record.
			mDeviceInfo = new HS1DeviceInfo(ev_file.DeviceInfoRec);

			mDeviceId = ev_file.SerialNum;
			mUseId = ev_file.UseRecordId;
			mUseSeq = ev_file.PatientUseSequenceCount;
			// The ID is computed once here, so later changes to the event file do not rename the
			// case files.
			mID = PatientUseID(mDeviceId, mUseId, mUseSeq);
		}

		public void SetDeviceFiles(DeviceEventHistoryFile d20, ECZDataFile ecz)
		{
			mD20 = d20;
			mECZ = ecz;
		}

		#region Implement abstract base properties and methods

		public string ID
		{
			get { return mID; }
		}

		public uint UseId
		{
			get { return mUseId; }
		}

		public uint UseSequence
		{
			get { return mUseSeq; }
		}

		internal PatientEventsFile PatientEventData
		{
			get { return mPatientEventData; }
		}

		internal ECGDataFile ECGData
		{
			get { return mECG; }
		}

		internal ZDataFile ImpedanceData
		{
			get { return mZ; }
		}

		internal CMCDataFile CMCData
		{
			get { return mCMC; }
		}

		internal string PatientEventFilename
		{
			get { return mID + ".d23"; }
		}

		internal string ECGDataFilename
		{
			get { return mID + ".d06"; }
		}

		internal string ImpedanceDataFilename
		{
			get { return mID + ".d07"; }
		}

		internal string CMCDataFilename
		{
			get { return mID + ".d30"; }
		}

		internal string DeviceEventHistoryFilename
		{
			get { return mID + ".d20"; }
		}

		internal string ECZFilename
		{
			get { return mID + ".ecz"; }
		}

		protected override ICaseLoader CaseLoader
		{
			get { return DataSDK.CaseLoader.HS1CaseLoader; }
		}

		public override string CandidateId
		{
			get { return ID; }
		}

		public override string FolderPath
		{
			// Empty until SetCandidateFilePathInfo supplies a folder.
			get { return mFolderPath == null ? string.Empty : mFolderPath; }
		}

		public override string CaseFile
		{
			// Defaults to the patient event file name until SetCandidateFilePathInfo supplies a
			// case file.
			get { return mCaseFile == null ? PatientEventFilename : mCaseFile; }
		}

		public override string Source
		{
			get { return mDeviceId; }
		}

		#endregion

		#region ICaseCandidate methods

		internal void SetCandidateFilePathInfo(string folder_path, string case_file)
		{
			mFolderPath = folder_path;
			mCaseFile = case_file;
		}

		public override bool Load(IDataStore data_store, string case_id)
		{
			string fname = null;

			// A null case id returns false without touching the store.
			if (case_id == null)
				return false;

			try
			{
				// Case path is the store folder joined with the case id and the store's file
				// extension.
				fname = Path.Combine(data_store.Path, case_id + LocalFileDataStore.FILE_EXT);
				// Files go in a fixed order with the event file first; AddFile skips any that are
				// null, such as device files never attached.
				using (IHicWriter hic = HicUtility.GetWriter(fname))
				{
					AddFile(hic, PatientEventFilename, mPatientEventData);
					AddFile(hic, ECGDataFilename, mECG);
					AddFile(hic, ImpedanceDataFilename, mZ);
					AddFile(hic, CMCDataFilename, mCMC);
					AddFile(hic, DeviceEventHistoryFilename, mD20);
					AddFile(hic, ECZFilename, mECZ);
				}
				return true;
			}
			catch (AlreadyExistException aex)
			{
				AlreadyExistException ex = new AlreadyExistException(aex, "case {0} already exists in local store {1}", case_id, data_store.Path);
				TraceLog.LogException(ex);
				throw ex;
			}
			catch (Exception ex)
			{
				TraceLog.LogError("HS1 load patient use id {0} into {1}, exception {2}", case_id, fname, ex);
				throw;
			}
		}

		public void AddExtraEventData(byte[] ev_data)
		{
			// Nothing happens when ev_data is null or no event file is held.
			if (ev_data != null && mPatientEventData != null)
			{
				mPatientEventData.AddExtraEvents(ev_data);
				// Appended events stay in the event file even if decoding then fails. The whole
				// file is decoded again, and an epoch that passes the validity check becomes the
				// device timestamp.
				try
				{
					HS1Event hs1_ev = new HS1Event();
					hs1_ev.DecodeEvents(mPatientEventData);
					DateTime device_time = hs1_ev.Epoch;
					if (!IncidentCase.TimeIsInvalid(device_time))
					{
						mTimestampDevice = device_time;
						SetTimestampType(TimestampType.DeviceInternal);
					}
				}
				catch (Exception)
				{
					// Ignore any decoding error
				}
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// Each file gets its own archive entry stream, which is disposed after the file serializes
		/// into it; null writers or files are skipped.
		/// </summary>
		static void AddFile(IHicWriter hic, string file_name, FileHeader f)
		{
			if (hic != null && f != null)
			{
				using (Stream s = hic.Add(file_name))
					f.Serialize(s);
			}
		}
		#endregion

		#region static methods

		/// <summary>
		/// The sequence comes before the use id despite the parameter order: device "SN1", use id
		/// 12, sequence 3 gives "SN1-3-12".
		/// </summary>
		public static string PatientUseID(string device_id, uint use_id, uint use_seq)
		{
			return string.Format("{0}-{1}-{2}", device_id, use_seq, use_id);
		}

		/// <summary>
		/// Returns the first PatientUse with the given use id, skipping other candidate types; null
		/// when none matches or the collection is null.
		/// </summary>
		public static PatientUse FindByUseId(CaseCandidateCollection candidates, uint use_id)
		{
			if (candidates != null)
			{
				for (int ix = 0; ix < candidates.Count; ix++)
				{
					PatientUse c = candidates[ix] as PatientUse;
					if (c != null && c.UseId == use_id)
						return c;
				}
			}
			return null;
		}
		#endregion
	}

}
