using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using System.Diagnostics.Eventing.Reader;

namespace MelvaLia.Model
{
	/// <summary>
	/// Exports the Application and System event logs to .evtx files and returns only the paths that
	/// were written.
	/// </summary>
	internal class EventLogCollector : IInfoCollector<string[]>
	{
		string outputFilesDirectory { get; set; }

		

		public EventLogCollector(string outputFilesDirectory)
		{
			this.outputFilesDirectory = outputFilesDirectory;
		}
		public string[] CollectInfo()
		{
			List<string> outputFilesList = new List<string>();
			// The event log exists only on Windows; elsewhere no files are exported. (Mono lacks the
			// Eventing.Reader types, so they stay in a method of their own that is never compiled there.)
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				ExportLogs(outputFilesList);

			return outputFilesList.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportLogs(List<string> outputFilesList)
		{
			var session = new EventLogSession();

			foreach (var evtName in new[] {"Application", "System"})
			{
				try
				{
					string outputFilePath = Path.Combine(outputFilesDirectory, string.Format("WD{0}.evtx", evtName));
					// ExportLog fails if the target exists, so a leftover file from an earlier run
					// is removed first.
					File.Delete(outputFilePath);
					// 604800000 ms is 7 days, so only events from the last week are exported.
					session.ExportLog(evtName, PathType.LogName, "*[System[TimeCreated[timediff(@SystemTime) <= 604800000]]]", outputFilePath);
					outputFilesList.Add(outputFilePath);
				}
				catch
				{
				}
			}
		}


	}
}
