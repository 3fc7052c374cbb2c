using NLog.Customization;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// A NLog.Logger wrapper
    /// </summary>
    class Logger
    {
        /// <summary>
        /// The assembly logger
        /// </summary>
        public static NLog.Logger Log = LogConfiguration.GetAssemblyLogger();
        /// <summary>
        /// A logger instance to be used by the download Modules
        /// </summary>
        public static NLog.Logger DownloadLogger = LogConfiguration.GetDownloadLogger();
        /// <summary>
        /// A logger instance to be used by the upload Modules
        /// </summary>
        public static NLog.Logger UploadLogger = LogConfiguration.GetUploadLogger();
        /// <summary>
        /// A logger instance to be used for sync errors
        /// </summary>
        public static NLog.Logger SyncErrorsLogger = LogConfiguration.GetSyncErrorLogger();
    }
}
