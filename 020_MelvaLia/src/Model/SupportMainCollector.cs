 /*
  * Runs every collector in a fixed order and zips the results into one archive. Collectors that
  * produce files write them to the application folder returned by Utils.GetDalmeDexPath. Their
  * paths go into one list of files to zip, and the files generated here also go into a second list
  * that is deleted after zipping. Existing log, .db and .dmp files are zipped but not deleted.
  * Each step reports progress through OnProgressChanged. Any exception is logged and rethrown, so
  * a failed run returns no path.
  */
 using LeanManagedUtils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using MelvaLia.Properties;

namespace MelvaLia.Model
{
	public class SupportMainCollector
	{
		/// <summary>
		/// Raised with each progress message by WriteLine, called directly. A handler must be
		/// attached before CollectAndZipAllSupportInfo runs.
		/// </summary>
		public event ProgressChangedEventHandler OnProgressChanged;

		public string CollectAndZipAllSupportInfo(bool onlyUploaderLogs, bool onlyInstallerLogs, string targetZipPath, int logLimitMB)
		{
			string supportInfoFilePath = null;
			try
			{
				List<string> logFilesCollection = new List<string>();

				List<string> additionalFilesToCleanList = new List<string>();
				
				string dalmeDexPath = Utils.GetDalmeDexPath(true);

				////Get Logs

				WriteLine("Collecting Logs...", true);
				DalmeDexLogsCollector collector = new DalmeDexLogsCollector()
				{
					OnlyUploaderLogs = onlyUploaderLogs,
					OnlyInstallerLogs = onlyInstallerLogs,
					LimitInBytes = logLimitMB * 1024 * 1024
				};

				string[] logs = collector.CollectInfo();
				// These are existing log files, so they are zipped but left out of the cleanup
				// list.
				logFilesCollection.AddRange(logs);

				////Get System Info File WDSystemInfo.txt

				string systemInfoFile = Path.Combine(dalmeDexPath, "WDSystemInfo.txt");
				// Written to the DalmeDex folder first because the zip step takes file paths, not
				// strings.
				CollectAndWriteSystemInfoFile(systemInfoFile);
				logFilesCollection.Add(systemInfoFile);
				additionalFilesToCleanList.Add(systemInfoFile);


				////Get Registry WDReg.txt
				WriteLine("Collecting Registry Info...", true);
				string regFilePath = Path.Combine(dalmeDexPath, "WDReg.txt");
				RegistryCollector regCollector = new RegistryCollector(regFilePath);
				// The returned path is ignored, because it is regFilePath, which is already known.
				regCollector.CollectInfo();
				logFilesCollection.Add(regFilePath);
				additionalFilesToCleanList.Add(regFilePath);

				////Get Event Logs WDApplication.evtx, WDSystem.evtx

				WriteLine("Collecting Event Log Info...", true);

				EventLogCollector eventLogCollector = new EventLogCollector(dalmeDexPath);
				string[] events = eventLogCollector.CollectInfo();
				logFilesCollection.AddRange(events);

				// Event log exports are created here, so each one is both zipped and deleted
				// afterwards.
				foreach (var s in events)
				{
					additionalFilesToCleanList.Add(s);
				}

				////Get Sync Dir WDSyncFolderDir.txt

				WriteLine("Collecting Sync Dir Info...", true);
				string syncDirScanFilePath = Path.Combine(dalmeDexPath, "WDSyncFolderDir.txt");
				SyncDirCollector syncDirCollector = new SyncDirCollector(syncDirScanFilePath);
				syncDirCollector.CollectInfo();
				logFilesCollection.Add(syncDirScanFilePath);
				additionalFilesToCleanList.Add(syncDirScanFilePath);

				////Get Archive Dir WDArchiveFolderDir.txt

				WriteLine("Collecting Archive Dir Info...", true);
				string archiveDirScanFilePath = Path.Combine(dalmeDexPath, "WDArchiveFolderDir.txt");
				ArchiveFolderCollector archiveDirCollector = new ArchiveFolderCollector(archiveDirScanFilePath);
				archiveDirCollector.CollectInfo();
				logFilesCollection.Add(archiveDirScanFilePath);
				additionalFilesToCleanList.Add(archiveDirScanFilePath);

				////Get Logs Dir LogsDir.txt

				WriteLine("Collecting Logs Dir Info...", true);
				string logsDir = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DalmeDex"), "Logs");
				string logsDirScanFilePath = Path.Combine(dalmeDexPath, "LogsDir.txt");
				// "/o-d" adds newest-first ordering to the recursive listing of the Logs folder
				// under the roaming application data.
				DirCollector logsDirCollector = new DirCollector(logsDir, logsDirScanFilePath, "/o-d");
				logsDirCollector.CollectInfo();
				logFilesCollection.Add(logsDirScanFilePath);
				additionalFilesToCleanList.Add(logsDirScanFilePath);


				////Add additional files

				WriteLine("Collecting Additional Files...", true);
				// Database and dump files already in the folder are included as they are. They are
				// never deleted.
				logFilesCollection.AddRange(Directory.GetFiles(dalmeDexPath, "*.db"));
				logFilesCollection.AddRange(Directory.GetFiles(dalmeDexPath, "*.dmp"));

				WriteLine("Zipping Files...", true);
				// An empty or null targetZipPath falls back to a time-stamped name inside the
				// DalmeDex folder.
				supportInfoFilePath = !string.IsNullOrEmpty(targetZipPath) ? targetZipPath :
							Path.Combine(dalmeDexPath, string.Format("{0} for Windows Logs {1}.zip", Resources.CompanyName, DateTime.Now.ToString("dd_MM_yy_HH_mm_ss")));
				// Cleanup runs only after zipping succeeds. If anything earlier throws, the
				// generated files stay in the folder.
				Utils.ZipFiles(logFilesCollection.ToArray(), supportInfoFilePath);


				////Cleanup
				foreach (string file in additionalFilesToCleanList)
				{
					try
					{
						// Each delete has its own try, so one failure is logged and the remaining
						// files are still removed.
						File.Delete(file);
					}
					catch (Exception ex)
					{
						Console.WriteLine(string.Format("Failed deleting {0}. exMsg = {1}.", file, ex.Message));
					}
				}
				
				WriteLine("Completed Successfully. Opening Mail App.", true);

				// Sent with updateProgress false, so this diagnostic line goes only to the console
				// and the debugger.
				WriteLine(string.Format("CollectAndZipAllSupportInfo completed. supportInfoFilePath = '{0}'.", supportInfoFilePath), false);
			}
			catch (Exception ex)
			{
				WriteLine(ex.Message, true);
				// Rethrowing keeps the original exception for the caller after the message has
				// been reported.
				throw;
			}

			return supportInfoFilePath;
		}

		private void CollectAndWriteSystemInfoFile(string systemInfoFilePath)
		{
			List<string> systemInfoStringCollection = new List<string>();

			WriteLine("Collecting OS Info...", true);
			// Each collector returns one text section. The sections are kept in this order and
			// joined below.
			systemInfoStringCollection.Add(new OSInfoCollector().CollectInfo());

			WriteLine("Collecting User Info...", true);
			systemInfoStringCollection.Add(new UserInfoCollector().CollectInfo());

			WriteLine("Collecting System Drives Info...", true);
			systemInfoStringCollection.Add(new DriveInfoCollector().CollectInfo());

			WriteLine("Collecting Basic Office Info...", true);
			systemInfoStringCollection.Add(new BasicOfficeInfoCollector().CollectInfo());

			WriteLine("Collecting Plugin Info...", true);
			systemInfoStringCollection.Add(new DalmeDexPluginInfoCollector().CollectInfo());

			WriteLine("Collecting Installed Applications Info...", true);
			systemInfoStringCollection.Add(new InstalledApplicationsCollector().CollectInfo());

			WriteLine("Collecting Running Processes Info...", true);
			// This step can block until the process helper exits, because that collector waits
			// without a timeout.
			systemInfoStringCollection.Add(new RunningProcessesCollector().CollectInfo());
			



			// Sections are separated by a blank line.
			string systemInfoString = string.Join(Environment.NewLine + Environment.NewLine, systemInfoStringCollection.ToArray());

			File.WriteAllText(systemInfoFilePath, systemInfoString);
		}

		private void WriteLine(string s, bool updateProgress = true)
		{
			s += Environment.NewLine;
			Console.WriteLine(s);
			Debugger.Log(0, "WD", s);

			if (updateProgress)
			{
				// The message sent to handlers includes the trailing newline added above.
				this.OnProgressChanged.Invoke(this, s);
			}
		}


	}
}
