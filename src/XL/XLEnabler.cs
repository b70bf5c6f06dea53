/*
 * Opens XL-family case files and walks directory trees for candidate index files with the ".s00"
 * extension.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Impl;
using System.IO;
using Zentevik.LanmeBex.DataSDK.SCPLite;

namespace Zentevik.LanmeBex.DataSDK.XL
{
    internal class XLEnabler : SCPLiteEnabler
    {
        /// <summary>
        /// Returns null on any failure; UncongenialException, thrown when the file is not an
        /// accepted XL case, is dropped without logging, other errors are logged.
        /// </summary>
        public override IIncidentCase LoadIncidentCase(string hic_file)
        {
            try
            {
                IIncidentCase result = new XLIncidentCase(hic_file);
                return result;
            }
            catch (UncongenialException)
            {
            }
            catch (Exception ex)
            {
                TraceLog.LogError("Error loading XL case file {0}, exception {1}", hic_file, ex);
            }
            return null;
        }

		/// <summary>
		/// level is the remaining depth: 0 scans only this folder, a negative value returns an
		/// empty collection. An exception ends this folder's scan but keeps the candidates
		/// collected before it.
		/// </summary>
		protected override CaseCandidateCollection FerretForCases(DirectoryInfo dir, int level)
		{
			CaseCandidateCollection cccf = new CaseCandidateCollection();

			if (level >= 0)
			{
				try 
				{
					if (dir.Exists)
					{
						FileInfo[] index_files = dir.GetFiles("*.s00");
						foreach (FileInfo fi in index_files)
						{
							string file_name = fi.Name;
							XLCaseCandidate xlccnd = XLCaseCandidate.CreateInstance(dir.FullName, file_name, this);
							if (xlccnd != null)
							{
								cccf.Add(xlccnd);
							}
						}
					}

					// search subdirectories
					if (level-- > 0)
					{
						// level is decremented after its test, so level 2 scans children at level
						// 1 and grandchildren at 0, which recurse no further.
						DirectoryInfo[] subdirs = dir.GetDirectories();
						foreach (DirectoryInfo subdir in subdirs)
						{
							cccf.Add(FerretForCases(subdir, level));
						}
					}
				}
				catch (Exception ex)
				{
					TraceLog.LogWarning("SCPLiteEnabler.FerretForCases on {0}, exception {1}", dir.FullName, ex);
				}
			}
			return cccf;
		}

    }
}
