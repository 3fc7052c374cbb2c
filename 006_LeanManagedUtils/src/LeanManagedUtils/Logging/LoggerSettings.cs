namespace LeanManagedUtils.Logging
{
    public static class LoggerSettings
    {
        /// <summary>
        /// Default logs from Info up; Verbose logs everything.
        /// </summary>
        public enum LogMode
        {
            Default,
            Verbose
        }
    }
}
