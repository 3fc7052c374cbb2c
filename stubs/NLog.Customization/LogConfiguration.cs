// Stand-in for the product's logging set-up (NLog.Customization), which no part of this
// repository holds. Every part's Logger class asks it for its NLog logger. Written from those
// callers: a logger named after the calling assembly, plus the engine's download, upload and
// sync-error loggers, all writing real log files through NLog 4.7, where the support tool (020)
// collects them.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using NLog.Config;
using NLog.Targets;

namespace NLog.Customization
{
    public static class LogConfiguration
    {
        private static readonly object ConfigLock = new object();

        /// <summary>The folder the log files go to: NLOG_CUSTOMIZATION_DIR, else %APPDATA%/DalmeDex; a file
        /// of an earlier run is archived into its Logs folder.</summary>
        public static string LogFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DalmeDex");
                }
                return folder;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Logger GetAssemblyLogger()
        {
            return GetFileLogger(Assembly.GetCallingAssembly().GetName().Name);
        }

        public static Logger GetDownloadLogger()
        {
            return GetFileLogger("Download");
        }

        public static Logger GetUploadLogger()
        {
            return GetFileLogger("Upload");
        }

        public static Logger GetSyncErrorLogger()
        {
            return GetFileLogger("SyncErrors");
        }

        /// <summary>Returns the logger of that name, adding once the file target that writes every logger to a file of its name.</summary>
        private static Logger GetFileLogger(string name)
        {
            lock (ConfigLock)
            {
                LoggingConfiguration config = LogManager.Configuration ?? new LoggingConfiguration();
                string targetName = "file_logger";
                if (config.FindTargetByName(targetName) == null)
                {
                    var target = new FileTarget(targetName)
                    {
                        // One file per logger name, also for the records the engine relays for other processes.
                        FileName = Path.Combine(LogFolder, "${logger}.log"),
                        ArchiveFileName = Path.Combine(LogFolder, "Logs", "${logger}.{#}.log"),
                        ArchiveOldFileOnStartup = true,
                        MaxArchiveFiles = 10,
                        Layout = "${longdate}|${level:uppercase=true}|${threadid}|${logger}|${message}${onexception:|${exception:format=tostring}}"
                    };
                    config.AddTarget(target);
                    config.AddRule(LogLevel.Debug, LogLevel.Fatal, target, "*");
                    LogManager.Configuration = config;
                }
            }
            return LogManager.GetLogger(name);
        }
    }
}
