/*
 * Entry point of the engine process. It first may stop an earlier engine whose PID arrives as a
 * "-channel=" argument, then loads install properties and settings, and VerifyRun decides whether
 * this process goes on. VerifyRun may relaunch itself at a lower integrity level, or signal
 * uninstall or unhook to a running engine through named events, or refuse a second instance. On a
 * normal run it builds the tray form, runs the services on their own thread, starts the
 * association watcher and COM server, and blocks in the UI message loop. Any exception ends with
 * the process killing itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using LeanManagedUtils;
using ManagedEngine.Logic;
using Microsoft.Win32;
using SQLiteDal;
using DalmeDex.Engine.Crypto;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Dialogs;
using GarriRex;
using DalmeDex.UI.Registry;
using System.ComponentModel;

namespace ManagedEngine
{
	static class Program
	{
		private const string SD_ENGINE_PROCESS_NAME = @"SollaNo";
		private const string SD_RUNNER_PROCESS_NAME = @"DalmeDexRunner";
		private const string SD_WATCHDOG_PROCESS_NAME = @"DalmeDexWatchDog";

		private const string SD_UNINSTALL_SERVER_PARAMETER = @"/uninstall";
		private const string SD_FIRSTTIME_PARAMETER = @"/firsttime";
		private const string SD_UPGRADE_PARAMETER = @"/upgrade";
		private const string SD_UNHOOK_PARAMETER = @"/unhook";
		private const string SD_ENGINE_PARAMETERS = @"/watchdog";
		private const string SD_SILENT_PARAMETER = @"/SilentSignIn";
		private const string SD_CHANNEL_PARAMETER = @"-channel=";
		private const int    SD_GRACEFUL_KILL_OTHER_ENGINE_TIMEOUT_MS = 5000;
		private const int    SD_WAIT_AFTER_KILL_OTHER_ENGINE_TIMEOUT_MS = 500;

		private const string SD_PROXY_VALIDATION_DISABLED_PARAMETER = @"/DisableProxyValidation";
		private const string SD_INSTALLPROPS_PARAMETER = @"/installprops";

		private const int SD_UNINSTALL_TIMEOUT = 60000;
		private const int SD_UNHOOK_TIMEOUT = 10000;
		public const int E_ACCESS_DENIED = unchecked((int)0x80004005);

		[STAThread]
		static void Main(string[] args)
		{
			try
			{
#pragma warning disable 0618
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
#pragma warning restore 0618
                // Application.Run later runs on this same thread, so the UI message loop also runs
                // at this priority.
                Thread.CurrentThread.Priority = ThreadPriority.Highest;

				// verify these parameters come first

				if (!args.Contains(SD_UNINSTALL_SERVER_PARAMETER, StringComparer.InvariantCultureIgnoreCase)
					&& !args.Contains(SD_UNHOOK_PARAMETER, StringComparer.InvariantCultureIgnoreCase))
				{
					// Case-sensitive and first match only; e.g. "-channel=1234" hands 1234 to the
					// PID parser. Uninstall and unhook runs skip this, because they signal the
					// running engine instead.
					var channelArg = args.Where(x => x.StartsWith(SD_CHANNEL_PARAMETER)).FirstOrDefault();
					if (!String.IsNullOrEmpty(channelArg))
					{
						// need to try to kill other engines before we proceed
						HandleKillOtherEngineInstances(channelArg);
					}
				}

				Logger.Log.Info($@"Engine started with args: {String.Join(" ", args)}");

				Logger.Log.Info(string.Format(@"Setting current dir from {0} to {1}",
					Environment.CurrentDirectory, AppDomain.CurrentDomain.BaseDirectory));

				// A failure is only logged and startup continues.
				CreateWDAppDataFolder();
				// load install properties
				LoadInstallProperties(args);
				// Runs after LoadInstallProperties has stored the parsed properties in
				// Sessions.Instance.
				ApplyConfigSettings();
				// From here relative paths resolve against the executable's folder, before
				// VerifyRun and everything after it.
				Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

				bool isFirstTime;
				bool isUpgrade;
				bool isSilent;

				// False covers low integrity, a relaunch, a handled uninstall or unhook, and a
				// second instance; Main then returns without showing any UI.
				if (!VerifyRun(args, out isFirstTime, out isUpgrade, out isSilent))
				{
					return;
				}

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				// start ui
				var systemTrayForm = new SystemTrayIconForm(isFirstTime, isUpgrade, isSilent);
				// Kept on the shared Sessions singleton so other code can reach the form.
				Sessions.Instance.SystemTrayIconForm = systemTrayForm;

				// Passes true only on first-time or upgrade runs.
				SyncUtils.Instance.RestartExplorerIfNeeded(isFirstTime || isUpgrade);

				// start services in a thread
				var servicesThread = new Thread(() => StartServices(isFirstTime, isUpgrade, isSilent));
				// Services run off the UI thread so Application.Run below is not held up by them.
				servicesThread.Start();

				// start association watcher
				WispAssociator.StartAssociationWatcher();

                // start COM Server
				TelbeTro.COMServer server = new TelbeTro.COMServer();
				// Started before the message loop and stopped only after Application.Run returns.
				server.Run();
				
                // start ui msg loop
				Application.Run(systemTrayForm);
				server.Stop();
				Application.Exit();
			}
			catch (Exception ex)
			{
				// Catches failures from startup and from the message loop; after a one-second
				// pause the process kills itself, which also ends other threads such as the
				// services thread.
				Logger.Log.FatalException("Engine run stopped for unknown reason", ex);
				Application.Exit();
				Thread.Sleep(1000);
				var pid = Process.GetCurrentProcess();
				pid.Kill();
				pid.Close();
			}
		}

		/// <summary>
		/// Directory.CreateDirectory leaves an existing folder untouched; errors are logged and
		/// startup continues.
		/// </summary>
		private static void CreateWDAppDataFolder()
		{
			try
			{
				// make sure directory is created
				Directory.CreateDirectory(SysFolders.DalmeDexDirectoryInAppData);
			}
			catch (Exception ex)
			{
				Logger.Log.ErrorException(@"Creating DalmeDex appdata folder failed", ex);
			}
		}

		#region main run verification
		/// <summary>
		/// Checks run in this order: low integrity, relaunch, uninstall, unhook, single instance,
		/// then flags. All switch matches ignore case. /firsttime wins over /upgrade, so
		/// "/firsttime /upgrade" sets only isFirstTime; isSilent is independent of both.
		/// </summary>
		static bool VerifyRun(string[] flags, out bool isFirstTime, out bool isUpgrade, out bool isSilent)
		{
			isUpgrade = false;
			isFirstTime = false;
			isSilent = false;

			// check for low integrity level processes
			if (ProcessUtils.IsProcessIfRunningWithLowIntegrity())
			{
				Logger.Log.Fatal("Aborting engine since it's running with low integrity");
				return false;
			}

			if (!flags.Contains(SD_UNINSTALL_SERVER_PARAMETER, StringComparer.InvariantCultureIgnoreCase)
				&& !flags.Contains(SD_UNHOOK_PARAMETER, StringComparer.InvariantCultureIgnoreCase))
			{
				// True means a copy with the same arguments was launched, so this one stops.
				if (RestartProcessIfNecessary(flags))
				{
					// new process was started. kill current process.
					return false;
				}
			}

			// get current number of instances (also counting current)
			int processesCount = GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length;

			// check if requested for uninstall
			if (flags.Contains(SD_UNINSTALL_SERVER_PARAMETER, StringComparer.InvariantCultureIgnoreCase))
			{
				RaiseUnInstallEventToMainProcess(processesCount);
				return false;
			}

			if (flags.Contains(SD_UNHOOK_PARAMETER, StringComparer.InvariantCultureIgnoreCase))
			{
				RaiseUnHookEventToMainProcess(processesCount);
				return false;
			}

			// verify only one instance is currently running
			if (processesCount > 1)
			{
				Logger.Log.Fatal(@"Aborting engine since there's an instance already running");
				return false;
			}

			if (flags.Contains(SD_FIRSTTIME_PARAMETER, StringComparer.InvariantCultureIgnoreCase))
			{
				isFirstTime = true;
			}
			else if (flags.Contains(SD_UPGRADE_PARAMETER, StringComparer.InvariantCultureIgnoreCase))
			{
				isUpgrade = true;
			}

			if (flags.Contains(SD_SILENT_PARAMETER, StringComparer.InvariantCultureIgnoreCase))
			{
				isSilent = true;
			}

			return true;
		}

		/// <summary>
		/// Returns true only when it has launched a replacement. Older systems (major version below
		/// 6) and a failed Explorer lookup both return false, so the current process carries on.
		/// </summary>
		static bool RestartProcessIfNecessary(string[] args)
		{
			if (Environment.OSVersion.Version.Major < 6)
			{
				// Not supported on Non-Vista or higher
				return false;
			}

			int myIntegrityLevel, explorerIntegrityLevel;

			// get integrity level of current process
			myIntegrityLevel = ProcessUtils.GetProcessIntegrityLevel(null);

			try
			{
				// get integrity level of Explorer
				explorerIntegrityLevel = ProcessUtils.GetProcessIntegrityLevel("explorer");
			}
			catch (Exception ex)
			{
				Logger.Log.ErrorException(@"Got exception trying to get Explorer.exe integrity level. Assuming not low.", ex);
				// The popup is shown only for a Win32Exception whose ErrorCode equals
				// E_ACCESS_DENIED; any other exception is just logged.
				if (ex is Win32Exception && (ex as Win32Exception).ErrorCode == E_ACCESS_DENIED)
				{
					SystemTrayIconForm.UnexpectedErrorPopup();
				}

				return false;
			}

			// if current process integrity is higher than Explorer, then restart myself
			if (myIntegrityLevel > explorerIntegrityLevel)
			{
				// start me with a lower integrity level
				ProcessUtils.CreateLowIntegrityProcess(Application.ExecutablePath + @" " + String.Join(" ", args), 0x00002000);
				Logger.Log.Info(string.Format("Engine IL: {0}, Explorer IL: {1} -- Restarting process with lower integrity level",
					myIntegrityLevel, explorerIntegrityLevel));
				return true;
			}

			return false;
		}

		/// <summary>
		/// Sets the begin event that a running engine can wait on. Only when another engine exists
		/// does it wait, up to 60 s, for the end event. It then goes on whether or not that wait
		/// timed out: it terminates the remaining processes and deletes user data. A named
		/// EventWaitHandle opens the existing system event if one with that name exists.
		/// </summary>
		static void RaiseUnInstallEventToMainProcess(int processesCount)
		{
			// first tell engine to do cleanup
			var uninstallStartEvent = new EventWaitHandle(false, EventResetMode.AutoReset, EngineConsts.SD_STR_UNINSTALL_BEGIN_EVENT_NAME);
			uninstallStartEvent.Set();

			// if another engine is running, then wait on end event.
			// otherwise skip 
			if (processesCount > 1)
			{
				var uninstallEndEvent = new EventWaitHandle(false, EventResetMode.AutoReset, EngineConsts.SD_STR_UNINSTALL_END_EVENT_NAME);
				uninstallEndEvent.WaitOne(SD_UNINSTALL_TIMEOUT);
			}

			TerminateLannetoProcesses();

			// handle rest from here
			CleanUpUserFilesAndRegKeys();
		}

		/// <summary>
		/// Kills every watchdog process and every engine process except this one, waiting for each
		/// to exit. A failure on one process is logged and the loop moves on; each Process object
		/// is disposed.
		/// </summary>
		static void TerminateLannetoProcesses()
		{
			string processNameSD = SD_WATCHDOG_PROCESS_NAME;
			string processNameEngine = SD_ENGINE_PROCESS_NAME;

			foreach (var sdProcess in GetProcessesByName(processNameSD))
			{
				try
				{
					sdProcess.Kill();
					sdProcess.WaitForExit();
				}
				catch (Exception ex)
				{
					Logger.Log.ErrorException(@"Failed to terminate watchdog process", ex);
				}
				finally
				{
					sdProcess?.Dispose();
				}
			}

			var currentPid = Process.GetCurrentProcess().Id;

			foreach (var engProcess in GetProcessesByName(processNameEngine))
			{
				try
				{
					// This process must survive, since CleanUpUserFilesAndRegKeys still runs after
					// this.
					if (engProcess.Id != currentPid)
					{
						engProcess.Kill();
						engProcess.WaitForExit();
					}
				}
				catch (Exception ex)
				{
					Logger.Log.ErrorException(@"Failed to terminate engine process", ex);
				}
				finally
				{
					engProcess?.Dispose();
				}
			}
		}

		/// <summary>
		/// Same begin/end handshake as uninstall, with a 10 s wait, but nothing is killed or
		/// deleted afterwards.
		/// </summary>
		static void RaiseUnHookEventToMainProcess(int processesCount)
		{
			// first tell engine to do cleanup
			var unhookStartEvent = new EventWaitHandle(false, EventResetMode.AutoReset, EngineConsts.SD_STR_UNHOOK_BEGIN_EVENT_NAME);
			unhookStartEvent.Set();

			// if another engine is running, then wait on end event.
			// otherwise skip 
			if (processesCount > 1)
			{
				var unhookEndEvent = new EventWaitHandle(false, EventResetMode.AutoReset, EngineConsts.SD_STR_UNHOOK_END_EVENT_NAME);
				unhookEndEvent.WaitOne(SD_UNHOOK_TIMEOUT);
			}
		}

		static void StartServices(bool isFirstTime, bool isUpgrade, bool isSilent)
		{
			ServiceModel.Instance.RunServices(isFirstTime, isUpgrade, isSilent);
		}

		// Under Mono every other managed process is named after the runtime ("mono-sgen"); only the
		// current process carries its program's name. Off Windows another process's name is the
		// program that the runtime on its command line runs.
		internal static Process[] GetProcessesByName(string processName)
		{
			// On Windows the framework lookup is used as is.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return Process.GetProcessesByName(processName);
			}

			// Elsewhere every process is scanned; names that resolve to null never match.
			return Process.GetProcesses().Where(p => String.Equals(GetProcessName(p), processName, StringComparison.OrdinalIgnoreCase)).ToArray();
		}

		/// <summary>
		/// On Windows, and for this process, ProcessName is used. Otherwise it reads the
		/// NUL-separated /proc/&lt;pid&gt;/cmdline, requires the first entry's file name to start
		/// with "mono", and returns the first ".exe" entry without its extension. For example,
		/// "/usr/bin/mono-sgen", "/opt/app/SollaNo.exe" gives "SollaNo". A non-Mono process, a
		/// missing .exe or any read error gives null.
		/// </summary>
		static string GetProcessName(Process p)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT || p.Id == Process.GetCurrentProcess().Id)
			{
				return p.ProcessName;
			}

			try
			{
				var args = File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0');
				if (!Path.GetFileName(args[0]).StartsWith("mono", StringComparison.Ordinal))
				{
					return null;
				}

				var program = args.FirstOrDefault(x => x.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
				return program == null ? null : Path.GetFileNameWithoutExtension(program);
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion

		#region clean ups

		/// <summary>
		/// Each deletion has its own try, so one failure does not stop the others. Failures go to
		/// Debugger.Log, not NLog. It recursively deletes the data set folder and the updates
		/// folder, then the database file, then the HKCU key tree.
		/// </summary>
		static void CleanUpUserFilesAndRegKeys()
		{
			// cleanup only sd-related registry keys
			try
			{
				DirectoryInfo di = new DirectoryInfo(Sessions.Instance.UserDataSetPath);
				if (di.Exists)
				{
					di.Delete(true);
				}
			}
			catch (Exception ex)
			{
				Debugger.Log(0, @"WD", @"Failed to delete user data set path " + ex);
			}

			try
			{
				DirectoryInfo di = new DirectoryInfo(Sessions.Instance.UserDataUpdatesPath);
				if (di.Exists)
				{
					di.Delete(true);
				}
			}
			catch (Exception ex)
			{
				Debugger.Log(0, @"WD", @"Failed to delete user data updates path " + ex);
			}

			try
			{
				FileInfo fi = new FileInfo(Sessions.Instance.DatabasePath);
				if (fi.Exists)
				{
					fi.Delete();
				}
			}
			catch (Exception ex)
			{
				Debugger.Log(0, @"WD", @"Failed to delete user db " + ex);
			}

			// don't call ResetAssociations, it only gets invoked by the engine in the main flow

			// delete WD registry keys
			try
			{
				// A missing key makes DeleteSubKeyTree throw, which lands in the catch below.
				Registry.CurrentUser.DeleteSubKeyTree(@"Software\DalmeDex");
			}
			catch (Exception ex)
			{
				Debugger.Log(0, @"WD", @"Failed to delete WD registry key " + ex);
			}
		}

		#endregion

		#region Install properties

		/// <summary>
		/// Takes the first argument starting with "/installprops=", ignoring case, and parses the
		/// text after '='. For example, "/installprops=X" cuts 14 characters and parses "X".
		/// Without that argument, InstallProperties is left as it was.
		/// </summary>
		private static void LoadInstallProperties(string[] args)
		{
			var installProps = args.FirstOrDefault(x => x.StartsWith(SD_INSTALLPROPS_PARAMETER + "=", StringComparison.InvariantCultureIgnoreCase));
			if (!String.IsNullOrEmpty(installProps))
			{
				installProps = installProps.Substring(SD_INSTALLPROPS_PARAMETER.Length + 1);
				Sessions.Instance.InstallProperties = SysFolders.ParsePropertiesDictionary(installProps);
			}
		}
		#endregion

		private static void ApplyConfigSettings()
		{
			// apply logging settings first
			Sessions.Instance.SetLoggingSettings();

			// set balloon cycle time
			Sessions.Instance.ApplyBalloonCycleInstallProperty();

			// enable/disable RMS creation (BoB only)
			Sessions.Instance.ApplyEnableRMSCreationInstallProperty();
		}

		/// <summary>
		/// Parses the text after "-channel=" (9 characters), trimmed, as a PID; only positive
		/// integers go on, e.g. "-channel= 4321 " gives 4321. A PID with no process makes
		/// GetProcessById throw, which is logged at debug level. The process is stopped only when
		/// its name, resolved through GetProcessName, equals this process's name exactly.
		/// </summary>
		private static void HandleKillOtherEngineInstances(string channelArg)
		{
			var divLength = SD_CHANNEL_PARAMETER.Length;
			var maybePidString = channelArg.Substring(divLength);
			maybePidString = maybePidString?.Trim();

			int maybePid;
			if (Int32.TryParse(maybePidString, out maybePid) && maybePid > 0)
			{
				try
				{
					// so we got a valid PID, let's try to open the process
					using (var p = Process.GetProcessById(maybePid))
					{
						if (p != null)
						{
							var curProcName = Process.GetCurrentProcess().ProcessName;
							var otherProcName = GetProcessName(p);

							// make sure we're working against an engine process (Sanity)
							if (String.Equals(curProcName, otherProcName))
							{
								if (WaitForSingleProcess(p, SD_GRACEFUL_KILL_OTHER_ENGINE_TIMEOUT_MS, SD_WAIT_AFTER_KILL_OTHER_ENGINE_TIMEOUT_MS))
								{
									Logger.Log.Debug($"Successfully killed other engine ProcName = '{p.ProcessName}', ProcId = '{p.Id}'.");
								}
								else
								{
									Logger.Log.Warn($"Fail to kill other engine ProcName = '{p.ProcessName}', ProcId = '{p.Id}'.");
								}
							}
							else
							{
								Logger.Log.Warn($"Engine received kill other engine argument for non-engine process. skipping action. ProcName = '{p.ProcessName}', ProcId = '{p.Id}'.");
							}
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log.DebugException($"Exception caught trying to GetProcessById for Id = '{maybePid}'.", ex);
				}
			}
		}

		/// <summary>
		/// A process that has not exited and is not responding is killed at once. A responding one
		/// gets a CloseMainWindow request. If it is still alive, it waits up to timeOutMs and then
		/// kills it whatever the wait gave. For example, a window that closes after 2 s ends the
		/// wait early; the Kill that follows then fails silently and the method returns true. An
		/// exception from the final HasExited reaches the caller's catch.
		/// </summary>
		private static bool WaitForSingleProcess(Process p, int timeOutMs, int waitAfterKillMs)
		{
			if (!HasProcessExited(p))
			{
				if (!p.Responding)
				{
					ForceKillProcess(p, waitAfterKillMs);
				}
				else
				{
					// if is responding, we will try to close it
					p.CloseMainWindow();
				}
			}

			if (!HasProcessExited(p))
			{
				try
				{
					p.WaitForExit(timeOutMs);
				}
				catch
				{
				}

				// that failed. Let's send KILL signal
				ForceKillProcess(p, waitAfterKillMs);
			}

			return p.HasExited;
		}

		/// <summary>
		/// Any exception counts as "not exited", so the caller still tries to close or kill the
		/// process.
		/// </summary>
		private static bool HasProcessExited(Process p)
		{
			bool result = false;
			try
			{
				result = p.HasExited;
			}
			catch
			{
			}

			return result;
		}

		/// <summary>
		/// The pause runs only after Kill succeeds; every exception is swallowed.
		/// </summary>
		private static void ForceKillProcess(Process p, int waitAfterKillMs)
		{
			try
			{
				p.Kill();
				System.Threading.Thread.Sleep(waitAfterKillMs);
			}
			catch (Exception)
			{
			}
		}
	}
}
