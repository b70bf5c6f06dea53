using System;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.Hic.DfHic {
    /// <summary>
    /// This class manages a hic directory in support of
    /// - creation - placing member collection in the directory
    /// - adding members intc existing directory
    /// </summary>
    internal class DfHicWriter: HicWriterBase {
        /// <summary>
        /// Creates a stub hic with just a directory name
        /// </summary>
        public DfHicWriter(string hic_name): base(hic_name, null) {
        }

        /// <summary>
        /// All unmanaged resources are released
        /// </summary>
        protected override void Dispose(bool disposing) {
            // call base-class version
            base.Dispose(disposing);
        }

        /// <summary>
        /// Create the original container from with the initial hic members are populated.
        /// The directory is guaranteed not to exist - no enticing files lying about.
        /// </summary>
        public override void Create(HicMemberFilenameMap members) {
            // Refuses a directory that already exists, so a new hic never mixes with old files.
            try {
                mHic = new DirectoryInfo( mHicName);
                if( mHic.Exists) {
                    Exception ex = new AlreadyExistException("Hic {0} already exists", mHicName, null);
                    TraceLog.LogException(ex);
                    throw ex;
                }
                mHic.Create();
                Add(members);
            }
            catch( Exception ex) {
                // LanmeBexExceptions are rethrown unchanged, and any other exception is wrapped
                // in one.
                if( ex is LanmeBexException) {
                    TraceLog.LogException(ex);
                    throw;
                }
                LanmeBexException hsx = new LanmeBexException(ex, "DfHicWriter.Create for {0} failed", mHicName);
                TraceLog.LogException(hsx);
                throw hsx;
            }
        }
        /// <summary>
        /// Add members to an already existing hic. mHic has been set.
        /// Any member with the name of an existing member gets copied in anyway
        /// </summary>
        public override void Add(HicMemberFilenameMap members) {
            // Each key is a source file path and each value is the member name inside the hic.
            for( int i=0; i<members.Count; i++) {
                string src_fn = members.GetKey(i);
                string m_tgt_fn = members.Get(i).Replace('/', '\\');
                if( m_tgt_fn.StartsWith(".\\")) {
                    m_tgt_fn = m_tgt_fn.Substring(2);
                }
                string tgt_fn = mHic.FullName + Path.DirectorySeparatorChar + m_tgt_fn.Replace('\\', Path.DirectorySeparatorChar);
                FileInfo fi = new FileInfo(src_fn);
                // A missing source throws FileNotFoundException, and members copied before it stay
                // in the hic.
                if( fi.Exists) {
                    try {
                        string dir_path = Path.GetDirectoryName( tgt_fn);
                        if( dir_path != null && dir_path.Length != 0) {
                            Directory.CreateDirectory( dir_path);
                        }
                        // Overwrites a member with the same name.
                        fi.CopyTo( tgt_fn, true);
                    }
                    catch( Exception ex) {
                        LanmeBexException hsx = new LanmeBexException(ex,"Loading member {0} from {1} to {2}", src_fn, fi.FullName, tgt_fn);
                        TraceLog.LogException(hsx);
                        throw hsx;
                    }
                }
                else {
                    Exception ex = new FileNotFoundException("DfHicWriter.Add, Hic member src file: " + src_fn);
                    TraceLog.LogException(ex);
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Add a member by opening a write stream on a new file.
        /// </summary>
        public override Stream Add(string member_name) {
            // create the directory if it does not exist
            if( mHic == null) {
                // Unlike Add(map), which relies on mHic being set by Create, this creates the hic
                // directory on demand.
                try {
                    mHic = new DirectoryInfo(mHicName);
                    if( !mHic.Exists){
                        mHic.Create();
                    }
                }
                catch( Exception ex) {
                    TraceLog.LogError("Exception createing/accessing hic directory {0}: {1}", mHicName, ex);
                    throw;
                }
            }
            // normalize the member path
            string np = member_name.Replace('/', '\\');
            if( np.StartsWith(".\\")) {
                np = np.Substring(2);
            }
            string fullpath = Path.Combine( mHic.FullName, np.Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
            FileInfo fi = new FileInfo(fullpath);
            // An existing member throws. FileMode.CreateNew also fails if the file appears after
            // this check.
            if( fi.Exists) {
                Exception ex = new AlreadyExistException("Hic member {0} already exists in {1}", member_name, mHic.FullName);
                TraceLog.LogException(ex);
                throw ex;
            }
            // make sure the directory exists
            string d = Path.GetDirectoryName(fullpath);
            if( d != null && d.Length != 0 && !Directory.Exists(d)) {
                Directory.CreateDirectory(d);
            }
            // open up the write stream
            return new FileStream( fullpath, FileMode.CreateNew, FileAccess.Write);
        }

        private DirectoryInfo mHic;
    }
}
