using System;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.Hic {
    /// <summary>
    /// Base of the hic writers: holds the hic name; the derived writer stores the members.
    /// </summary>
    internal abstract class HicWriterBase: Disposable, IHicWriter {
        protected string mHicName;

        /// <summary>
        /// With members the hic is created holding them; with null only the name is kept, and
        /// Create or Add makes the hic later.
        /// </summary>
        protected HicWriterBase(string hic_name, HicMemberFilenameMap members) {
            mHicName = hic_name;
            if( members != null) {
                Create( members);
            }
        }
        public string Name {
            get { return mHicName; }
        }
        public abstract void Create(HicMemberFilenameMap members);
        public abstract void Add(HicMemberFilenameMap members);
        public abstract Stream Add(string member_name);
    }
}
