/*
 * Slash-prefixed option strings, an event name, file search patterns, a zip name format and
 * numeric limits for collecting and sending logs, shared as compile-time constants.
 */
namespace MelvaLia
{
    public static class Consts
    {
         public const string UPLOADER_LOGS_ONLY = "/UPLOADER_ONLY";

        public const string INSTALLER_LOGS_ONLY = "/INSTALLER_ONLY";

        /// <summary>
        /// Ends with '=', so the count is expected right after the sign.
        /// </summary>
        public const string LOGS_COUNT = "/LOGS_COUNT=";
        public const string ONLY_ZIP = "/ONLY_ZIP";
        public const string QUIET_MODE = "/Q";

        public const string LOGS_COLLECTED_EVENT = "LOGS_COLLECTED_EVENT";

        public const string CONFIG_FILES_PATTERN = @"Windows Plugin\*.config";
        public const string ARCHIVE_LOG_FILES_PATTERN = @"Logs\*.log";
        public const string LOG_FILE_NAME = "{0} for Windows Logs {1}.zip";
        /// <summary>
        /// 2 * 60 * 1000 = 120000 ms, two minutes.
        /// </summary>
        public const int TimeOutExitAppAfterLaunchOutlookMs = 2 * 60 * 1000; 
        public const int DefaultLogsLimitMB = 3;
        public const int SEND_RETRIES = 2;
        public const int SEND_RETRIES_MS_BETWEEN_RETRIES = 200;
    }
}
