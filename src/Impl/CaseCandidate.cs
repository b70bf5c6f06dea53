using System;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
  internal abstract class CaseCandidate : ICaseCandidate, ICaseCandidate_Internal {
    protected string mIncidentCaseId;

    protected System.Nullable<System.DateTime> mTimestampDevice = default(System.Nullable<System.DateTime>);
    protected System.Nullable<System.DateTime> mTimestamp = default(System.Nullable<System.DateTime>);
    protected TimestampType mTimestampType;
    protected IDeviceInfo mDeviceInfo;

    protected string mReferenceID;
    protected string mInstitutionName;
    

    // ------------------------------------------
    protected abstract ICaseLoader CaseLoader { get; }

    /// <summary>
    /// not empty string
    /// </summary>
    public abstract string CandidateId { get; }
    public abstract string FolderPath { get; }
    public abstract string CaseFile { get; }
    public abstract string Source { get; }

    internal void SetTimestampType(TimestampType t) {
        mTimestampType = t;
    }

    public bool Load() {
      return Load(IncidentCaseId);
    }

    /// <summary>
    /// A case id alone loads from the local data store.
    /// </summary>
    public bool Load(string case_id) {
      return Load(Api.LocalDataStore, case_id);
    }

    public bool Load(IDataStore data_store) {
      return Load(data_store, IncidentCaseId);
    }
    public virtual bool Load(IDataStore data_store, string case_id) {
      bool ok = false;

      // With no loader the result is false; the container name returned by the loader is dropped.
      if (this.CaseLoader != null) {
        string container;
        // The override timestamp mTimestamp, not IncidentTimestamp, is passed, so the loader gets
        // null when no override was set.
        ok = this.CaseLoader.LoadExternalCaseData(data_store.Path, this.FolderPath, this.CaseFile,
          case_id, mTimestamp, out container);
      }
      return ok;
    }


    /// <summary>
    /// Incident Case Id defaults to candidate id, but can be changed using this setter
    /// </summary>
    public virtual string IncidentCaseId {
      get {
        // Only null falls back to the candidate id; an empty string set here is returned
        // unchanged.
        if (mIncidentCaseId == null) {
          return CandidateId;
        }
        return mIncidentCaseId;
      }

      set {
        mIncidentCaseId = value;
      }
    }

	  /// <summary>
	  /// Point in time for the incident as provided by the device.
	  /// </summary>
	  public DateTime? IncidentTimestampByDevice {
		  get {
			  return mTimestampDevice;
		  }
		  internal set {
			  mTimestampDevice = value;
		  }
	  }

    /// <summary>
    /// Point in time for the incident, this is device time if the overriden timestamp is null
    /// </summary>
    public DateTime? IncidentTimestamp {
		  get {
			  // A load-time override takes precedence; with none set the device timestamp is
			  // returned, and it may be null too.
			  if (mTimestamp != null) {
				  return mTimestamp;
			  }

			  return mTimestampDevice;
		  }
	  }

	  /// <summary>
	  /// Overrides the incident timestamp with the specified DateTime
	  /// </summary>
	  public void SetTimestamp(DateTime t) {
		  // Setting the override also marks the timestamp type, so the two stay in step.
		  mTimestamp = t;
		  mTimestampType =  TimestampType.LoadtimeOverride;
	  }

    /// <summary>
    /// The device information for the incident case.
    /// </summary>
    public IDeviceInfo DeviceInfo {
      get { return mDeviceInfo; }
    }

    /// <summary>
    /// The institution specific reference id for the incident case.
    /// </summary>
    public string ReferenceID {
      get { return mReferenceID??string.Empty; }
    }

    /// <summary>
    /// The institution name associated with the incident case.
    /// </summary>
    public string InstitutionName {
      get { return mInstitutionName??string.Empty; }
    }
  }
}
