/*
 * Searches the folder named by the single argument for case candidates, imports each into the
 * local store, passing over ones already there, then prints every stored case with its device,
 * start time, events and data counts.
 */
using System;
using Zentevik.LanmeBex.DataSDK;

namespace Zentevik.LanmeBex.DataSDK.Examples
{
	/// <summary>
	/// Finds the case candidates in a folder, imports each into the local store, and prints the
	/// stored cases with their events.
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: CaseList.exe <folder>");
				// Any argument count other than one prints the usage and exits with 2.
				return 2;
			}

			IDataStore store = Api.LocalDataStore;
			// Level 2 searches the folder and two levels of its sub-folders.
			foreach (ICaseCandidate candidate in Api.FindCaseCandidates(args[0], 2))
			{
				try
				{
					candidate.Load(store);
					Console.WriteLine("imported {0}", candidate.CandidateId);
				}
				catch (AlreadyExistException)
				{
					Console.WriteLine("{0} is already in the store", candidate.CandidateId);
				}
			}

			store.Refresh();
			foreach (IIncidentCase incident in store.IncidentCases)
			{
				Console.WriteLine("case {0}: {1} {2}, started {3:u}", incident.IncidentCaseId,
					incident.DeviceInfo.Model, incident.DeviceInfo.SerialNumber, incident.Epoch);
				foreach (IMonitorEvent evt in incident.Events)
				{
					Console.WriteLine("  {0,8} ms  {1}", evt.Milliseconds, evt.Caption);
				}
				Console.WriteLine("  {0} trends, {1} ECG segments", incident.TrendingData.Count, incident.ECGDataSegments.Count);
			}
			return 0;
		}
	}
}
