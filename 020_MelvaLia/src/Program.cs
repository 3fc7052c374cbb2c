using System;
using System.Threading;
using MelvaLia.Model;

namespace MelvaLia
{
	/// <summary>
	/// The support tool: collects the support information into a zip and hands it to the mail
	/// program, or with /ONLY_ZIP "&lt;file&gt;" only writes the zip there. Switches are compared
	/// without case. Exit code 0 on success.
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			bool onlyZip = false;
			string targetZipPath = null;
			bool onlyUploaderLogs = false;
			bool onlyInstallerLogs = false;
			int logLimitMB = Consts.DefaultLogsLimitMB;

			for (int i = 0; i < args.Length; i++)
			{
				string arg = args[i];
				if (arg.Equals(Consts.QUIET_MODE, StringComparison.OrdinalIgnoreCase))
				{
					// Quiet: no window. The tool has no window in any mode; progress goes to the
					// console only.
				}
				else if (arg.Equals(Consts.ONLY_ZIP, StringComparison.OrdinalIgnoreCase))
				{
					onlyZip = true;
					if (i + 1 < args.Length)
					{
						targetZipPath = args[++i];
					}
				}
				else if (arg.Equals(Consts.UPLOADER_LOGS_ONLY, StringComparison.OrdinalIgnoreCase))
				{
					onlyUploaderLogs = true;
				}
				else if (arg.Equals(Consts.INSTALLER_LOGS_ONLY, StringComparison.OrdinalIgnoreCase))
				{
					onlyInstallerLogs = true;
				}
				else if (arg.StartsWith(Consts.LOGS_COUNT, StringComparison.OrdinalIgnoreCase))
				{
					int limit;
					if (int.TryParse(arg.Substring(Consts.LOGS_COUNT.Length), out limit))
					{
						logLimitMB = limit;
					}
				}
			}

			try
			{
				SupportMainCollector collector = new SupportMainCollector();
				collector.OnProgressChanged += (sender, msg) => { };
				string zipPath = collector.CollectAndZipAllSupportInfo(onlyUploaderLogs, onlyInstallerLogs, targetZipPath, logLimitMB);

				SignalLogsCollected();

				if (onlyZip)
				{
					return 0;
				}

				// The mail program may keep the hand-off open while its compose window is up: wait
				// for it at most TimeOutExitAppAfterLaunchOutlookMs, then leave it running.
				bool sent = true;
				Thread mailThread = new Thread(() => sent = MailSender.SendSupportMail(zipPath));
				mailThread.SetApartmentState(ApartmentState.STA);
				mailThread.IsBackground = true;
				mailThread.Start();
				mailThread.Join(Consts.TimeOutExitAppAfterLaunchOutlookMs);
				return sent ? 0 : 1;
			}
			catch (Exception ex)
			{
				Console.WriteLine(string.Format("Collecting support info failed: {0}", ex));
				return 1;
			}
		}

		/// <summary>
		/// Tells the waiting Generate-logs dialog that the zip is ready: sets its named event if
		/// the dialog created one.
		/// </summary>
		private static void SignalLogsCollected()
		{
			try
			{
				EventWaitHandle logsCollectedEvent;
				if (EventWaitHandle.TryOpenExisting(Consts.LOGS_COLLECTED_EVENT, out logsCollectedEvent))
				{
					using (logsCollectedEvent)
					{
						logsCollectedEvent.Set();
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(string.Format("Could not signal {0}: {1}", Consts.LOGS_COLLECTED_EVENT, ex.Message));
			}
		}
	}
}
