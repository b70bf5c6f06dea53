using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The front door of the DataSDK: the local data store of imported cases, and the search for
	/// case candidates in a folder.
	/// </summary>
	public static class Api
	{
		private static readonly object sLock = new object();
		private static IDataStore sLocalDataStore;

		/// <summary>
		/// The local store of imported (.hic) cases, created on first use. Its folder is the app
		/// setting "Zentevik.LanmeBex.DataSDK.Api.LocalDataStorePath", by default
		/// LanmeBex\DataSDK\LocalDataStore under the user's local application data.
		/// </summary>
		public static IDataStore LocalDataStore
		{
			get
			{
				lock (sLock)
				{
					if (sLocalDataStore == null)
					{
						string default_path = Path.Combine(Path.Combine(Path.Combine(
							Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
							"LanmeBex"), "DataSDK"), "LocalDataStore");
						string path = AppConfigUtil.GetAppSetting(typeof(Api).FullName + ".LocalDataStorePath", default_path);
						sLocalDataStore = new LocalFileDataStore(path);
					}
					return sLocalDataStore;
				}
			}
		}

		/// <summary>
		/// Finds the case candidates in a folder with every registered case loader.
		/// </summary>
		/// <param name="path">The folder to search.</param>
		/// <param name="level">How many levels of sub-folders to search; 0 searches the folder only.</param>
		/// <returns>The candidates found, possibly none.</returns>
		public static CaseCandidateCollection FindCaseCandidates(string path, int level)
		{
			CaseCandidateCollection candidates = new CaseCandidateCollection();
			foreach (ICaseLoader loader in CaseLoader.CaseLoaders)
			{
				CaseCandidateCollection found = loader.FerretForCases(path, level);
				if (found != null)
					candidates.Add(found);
			}
			return candidates;
		}
	}
}
