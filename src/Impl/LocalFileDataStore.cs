using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Hic;

namespace Zentevik.LanmeBex.DataSDK.Impl
   {
       internal class LocalFileDataStore :  IDataStore
        {
        #region private members
        /// <summary> The directory to store the incident case files</summary>
        private DirectoryInfo mStore;

        /// <summary>
        /// Cached incident cases loaded from mStore
        /// </summary>
        private IncidentCaseCollection mIncidentCases;

        #endregion private members

        #region constructors
        /// <summary>
        /// A missing directory is created. If creation fails, the wrapped exception is logged and
        /// thrown, so no instance exists without a store.
        /// </summary>
        internal LocalFileDataStore(string path)
            {
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists)
                {
                try
                    {
                    dir.Create();
                    TraceLog.LogInfo("Local Data Store {0} did not exist, created", path);
                    }
                catch (Exception ex)
                    {
                    Exception new_ex = new LanmeBexException(ex, "Local Store {0} does not exisit and creation failed", path);
                    TraceLog.LogException(new_ex);
                    throw new_ex;
                    }
                }
            else
                {
                TraceLog.LogInfo("Local Data Store is {0}", path);
                }

            mStore = dir;
            mIncidentCases = null;
            }

        #endregion constructors

        #region IDataStore Members

        /// <summary>
        /// Determines Whether this instance is of the specified path.
        /// </summary>
        /// <param name="path">Path of the destination</param>
        /// <returns>true if yes, false otherwise</returns>
        public bool IsOfPath(string path)
            {
            if (mStore == null)
                return false;
            // The comparison ignores case. The path is not normalized, so a trailing separator or
            // a relative form will not match.
            return string.Compare(mStore.FullName, path, true) == 0;
            }
        /// <summary>
        /// Gets the incident cases.
        /// </summary>
        /// <value>The incident cases.</value>
        public IncidentCaseCollection IncidentCases
            {
            get
                {
                if (mStore == null) return null;

                // The cache is filled lazily on first read and again after Refresh clears it.
                lock (this)
                    {
                    if (mIncidentCases == null)
                        {
                        mIncidentCases = new IncidentCaseCollection();

                        string[] hp = Zentevik.LanmeBex.DataSDK.Hic.HicUtility.GetHicPathList(mStore.FullName);
                        foreach (var p in hp)
                            {
                            // Files that no loader can read are skipped, so the count covers only
                            // loadable cases.
                            var data = LocalFileDataStore.Load(p);
                            if (data != null)
                                {
                                mIncidentCases.Add(data);
                                }
                            }
                        }

                    // Returns a copy, so callers can change the result without touching the cache.
                    return new IncidentCaseCollection(mIncidentCases);
                    }
                }
            }

        /// <summary>
        /// return the number of casese in the local data store
        /// </summary>
        public int IncidentCaseCount
            {
            get
                {
                lock (this)
                    {
                    if (mIncidentCases != null) return mIncidentCases.Count;
                    // Calling IncidentCases while holding the lock is fine because C# locks are
                    // re-entrant on the same thread.
                    return this.IncidentCases.Count;
                    }
                }
            }

        /// <summary>
        /// Gets a case by case Id.
        /// </summary>
        /// <param name="case_id">The case id.</param>
        /// <returns>The case, or null if not found.</returns>
        public IIncidentCase GetCase(string case_id)
            {
            IncidentCaseByIDSelector selector = new IncidentCaseByIDSelector(case_id);
            // If several cases share an id, the first one in load order is returned.
            IncidentCaseCollection cases = this.IncidentCases.Select(selector.matchCaseID);
            if (cases.Count != 0)
                {
                return cases[0];
                }
            return null;
            }

        /// <summary>
        /// Gets cases by a predicate.
        /// </summary>
        /// <param name="predicate">The predicate.</param>
        /// <returns>The matching cases.</returns>
        public IncidentCaseCollection GetCases(Predicate<IIncidentCase> predicate)
            {
            return this.IncidentCases.Select(predicate);
            }

        /// <summary>
        /// Removes cases by a predicate.
        /// </summary>
        /// <param name="predicate">The predicate.</param>
        /// <returns>number of cases removed.</returns>
        public int DeleteCases(Predicate<IIncidentCase> predicate)
            {
            int count = 0;

            IncidentCaseCollection cases = GetCases(predicate);
            // Loops over a snapshot copy, so each DeleteCase clearing the cache does not disturb
            // this loop.
            foreach (var entry in cases)
                {
                IncidentCase c = (IncidentCase)entry; // accepted as safe
                this.DeleteCase(c.IncidentCaseId);
                // Counts every attempt, whether or not DeleteCase returned true.
                ++count;
                }
            return count;
            }

        /// <summary>
        /// Deletes a case
        /// </summary>
        /// <param name="case_id">Case Id of the case</param>
        /// <returns>true if the case file was deleted</returns>
        public bool DeleteCase(string case_id)
            {
            return DeleteFileUsingCaseId( case_id , null);
            }

        public bool DeleteCase(string case_id, string password)
            {
            return DeleteFileUsingCaseId(case_id, password);
            }

        internal bool DeleteCaseFile(string filename, string password)
           {
            try
               {
               if( mStore != null )
                  {
                  // The file name is built as <case_id>.hic directly under the store directory.
                  string file = System.IO.Path.Combine(mStore.FullName, filename);
                  if( HicUtility.Exists(file) )
                     {
                     HicUtility.Delete(file);
                     // Clears the cache so the next read reloads the cases from disk.
                     this.Refresh();
                     return true;
                     }
                  }
               }
            catch( Exception ex )
               {
               TraceLog.LogWarning("Error deleting case file {0}, exception {1}", filename, ex);
               }
            // Returns false on a delete failure, and also when the store is null.
            return false;
            }
        internal bool DeleteFileUsingCaseId(string case_id, string password)
           {
           string filename = case_id + FILE_EXT;
           return DeleteCaseFile(filename, password);
           }

        /// <summary>
        /// Refreshes this data store.
        /// </summary>
        public void Refresh()
            {
            lock (this)
                {
                mIncidentCases = null;
                }
            }

        /// <summary>
        /// Gets the path of the store.
        /// </summary>
        /// <value>The path.</value>
        public string Path
            {
            get
                {
                if (mStore != null)
                    return mStore.FullName;
                return "";
                }
            }
        internal static readonly string FILE_EXT = ".hic";
        #endregion IDataStore Members

        #region helper functions

        internal static IIncidentCase Load(string hic_file_path)
            {
            ICaseLoader[] loaders = CaseLoader.CaseLoaders;

            TraceLog.LogVerbose("Trying to load {0}", hic_file_path);

            // Loaders are tried in order. The first non-null result wins.
            foreach (ICaseLoader loader in loaders)
                {
                try
                    {
                    TraceLog.LogVerbose("Trying to load {0} with loader {1}", hic_file_path, loader.GetType().FullName);

                    IIncidentCase ic = loader.LoadIncidentCase(hic_file_path);

                    if (ic != null)
                        {
                        TraceLog.LogVerbose("Incident Case {0} loaded from file {1}", ic.IncidentCaseId, hic_file_path);
                        return ic;
                        }
                    }

                catch (UncongenialException)
                    {
                    // the loader doesn't know what to do with the source. Find another one
                    }
                catch (Exception ex)
                    {
                    // An unexpected exception stops the search, so later loaders are not tried for
                    // this file.
                    TraceLog.LogError("Unexpected error on loading case from {0}, exception: {1}", hic_file_path, ex);
                    break;
                    }
                }
            TraceLog.LogError("incident case {0} not loaded by any loader", hic_file_path);
            return null;
            }
        #endregion helper functions

        }
   }
