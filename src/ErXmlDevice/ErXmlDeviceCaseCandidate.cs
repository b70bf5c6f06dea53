using System;

using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.ErXmlDevice {
    /// <summary>
    /// Implementation of ICaseCandidate for Erxml device incident cases.
    /// </summary>
  internal abstract class ErXmlDeviceCaseCandidate : CaseCandidate {
    protected string mCandidateId;
    protected string mPath;
    protected ICaseLoader mCaseLoader;

    protected ErXmlDeviceCaseCandidate(string case_id, string path, ICaseLoader case_loader, IDeviceInfo device_info) {
      this.mCandidateId = case_id;
      this.mPath = path;
      this.mCaseLoader = case_loader;

      this.mDeviceInfo = device_info;
    }

    /// <summary>
    /// Case loader supplied to the ctor.
    /// </summary>
    protected override ICaseLoader CaseLoader {
      get { return mCaseLoader; }
    }

    /// <summary>
    /// Not empty
    /// </summary>
    public override string CandidateId {
      get { return mCandidateId; }
    }

    public override string FolderPath {
      get { return mPath; }
    }

    public override string CaseFile {
      // Every candidate of this kind reads the same fixed index file name inside its folder.
      get { return mIndexFileName; }
    }

    /// <summary>
    /// Shared by every candidate instance; a change here changes CaseFile for all of them.
    /// </summary>
    protected static string mIndexFileName = "Index.xml";

  }
}
