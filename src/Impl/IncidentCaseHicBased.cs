/*
 * Incident case backed by one HIC archive, whose member files are read through an IHicReader by
 * name or by index. The case id is the archive's file name without its extension, so "case17.hic"
 * gives "case17". The reader comes either from a file name through HicUtility or directly from the
 * caller. A clone opens its own reader on the same file instead of sharing the original's reader.
 * The sub-data accessors give the base class its raw member streams and lengths.
 */
using System;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl {
    internal abstract class IncidentCaseHicBased : IncidentCase {

        protected IncidentCaseHicBased(string hic_file_name) {
            // A null name is logged before being thrown, so the failure also appears in the trace
            // log.
            if (hic_file_name == null) {
                ArgumentException arg_exc = new ArgumentNullException("hic_file_name");
                TraceLog.LogException(arg_exc);

                throw arg_exc;
            }

            mHicFilename = hic_file_name;

            mCaseId = Path.GetFileNameWithoutExtension(hic_file_name);
            mHicReader = HicUtility.GetReader(mHicFilename);
        }

        // CLONE/Copy contructor
        //
        protected IncidentCaseHicBased(IncidentCaseHicBased another) : base(another) {
            mHicFilename = another.mHicFilename;
            // The clone gets a new reader for the same file name instead of sharing the original's
            // reader.
            mHicReader = HicUtility.GetReader(mHicFilename);
        } // CLONE

        protected IncidentCaseHicBased(IHicReader hic_reader) {
            if (hic_reader == null) {
                ArgumentException arg_exc = new ArgumentNullException("hic_reader");
                TraceLog.LogException(arg_exc);
                throw arg_exc;
            }

            mHicReader = hic_reader;
            // The file name and case id come from the reader's own HicName.
            mHicFilename = hic_reader.HicName;
            mCaseId = Path.GetFileNameWithoutExtension(mHicFilename);
        }

        // private data
        //
        private string mHicFilename;
        private IHicReader mHicReader;
        public override string Filename {
            get {
                return mHicFilename;
            }
        }
        
        internal override Stream SubDataStream(string subdata_filename) 
        {
            if (mHicReader != null) 
            {
                // Looks the member up by name; -1 means the archive has no such member, which is
                // logged as a warning before null is returned.
                int member_index = mHicReader.IndexOf(subdata_filename);

                if (member_index != -1) 
                {
                    return mHicReader.GetStream(member_index);
                } 
                else 
                {
                    TraceLog.LogWarning("Subdata file {0} not found in case hic file {1}",
                                   subdata_filename, mHicFilename);
                }
            }

            return null;
        }

        internal override long SubDataStreamLength(string subdata_filename) 
        {
            if (mHicReader != null) 
            {
                int member_index = mHicReader.IndexOf(subdata_filename);

                if (member_index != -1) 
                {
                    // A missing member or missing reader gives length 0 without a warning, which
                    // lets callers such as LoadAncillaryInformation test for a member quietly
                    // before opening it.
                    return mHicReader.GetFileSize(member_index);
                }
            }

            return 0;
        }

        

        internal string[] GetMembersOfExtension(string ext) {
	        if (mHicReader!=null) {
                return mHicReader.GetMembersOfExtension(ext);
	        }

	        return null;
        }

        protected override void CopyOriginalFiles(IErXmlFileSet out_fileset) {
	        if (mHicReader!=null) {
		        string [] member_names = mHicReader.MemberNames;
		        // Members are copied by index in MemberNames order, each under its own name in the
		        // output fileset; both streams are disposed after each copy.
		        for (int i=0;i<member_names.Length;i++) {
			        using (Stream src = mHicReader.GetStream(i)) {
				        using (Stream dest = out_fileset.CreateFile(member_names[i])) {
					        IoUtil.Copy(src,dest);
				        }
			        }
		        }
	        }
        } // CopyOriginalFiles
    }
}
