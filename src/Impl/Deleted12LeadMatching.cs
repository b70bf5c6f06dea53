/*
 * Decides whether an acquired 12-lead event's file appears in a held collection of deleted-file
 * events by comparing filenames.
 */
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class Deleted12LeadMatching
	{
		private TwelveLeadDataDeletedEventCollection mDeleted;
		
		public Deleted12LeadMatching(TwelveLeadDataDeletedEventCollection dels) {
			mDeleted = dels;
		}

		/// <summary>
		/// Scans linearly using case-sensitive ordinal string equality; a null or empty collection
		/// yields false.
		/// </summary>
		public bool FileInDeletedList(ITwelveLeadDataAcquiredEvent ev) {
			if (mDeleted != null && mDeleted.Count > 0)
			{
				string f = ev.Filename;
				for (int i = 0; i < mDeleted.Count; ++i)
				{
					if (f == mDeleted[i].Filename)
						return true;
				}
			}
			
			return false;
		}
		
		public bool FileNotInDeletedList(ITwelveLeadDataAcquiredEvent ev) { return !FileInDeletedList(ev); }
	}
}
